/*
 * Keeps the connection settings of a SelectComAndAdressForm dialog in connectParam.xml, in the
 * directory of the executing assembly. ReadSettingsFile walks the children of the "conninfo" root
 * element and hands each recognised value to a dialog setter. UpdateSettingsFile creates the file
 * with an empty root if it is missing, clears the root, rebuilds it from the dialog's getters and
 * saves it. The element names written by the update are the ones the read looks for, so a saved
 * file reads back into the same dialog state. A bool argument to the dialog methods selects the
 * primary (true) or reserve (false) connection, and the indexes 1, 2 and 3 select the COM, "P" and
 * "O" ports.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using PelreVik.Common_forms;
using System.Reflection;
using ZBUSServer;

namespace PelreVik
{
    /// <summary>
    /// класс доступа к XML-файлам
    /// </summary>
    class XMLFiles
    {
        /// <summary>
        /// This relative name is shared by all three methods, and each one joins it to the
        /// assembly's directory.
        /// </summary>
        private static string nameFil = "connectParam.xml";

        /// <summary>
        /// создать XML-файл
        /// </summary>
        /// <param name="path">путь к файлу</param>
        static void CreateSettingsFile(string path)
        {
            // Создание и запись в файл
            XmlTextWriter textWritter = new XmlTextWriter(Path.Combine(path, nameFil), Encoding.UTF8);
            textWritter.Formatting = Formatting.Indented;
            // WriteStartDocument emits the XML declaration, so doc.ChildNodes later holds that
            // declaration and this comment next to the root element.
            textWritter.WriteStartDocument();
            textWritter.WriteComment("Calvanex 3.1* connectParam file");
            // UpdateSettingsFile needs this empty root element. XmlDocument.Load rejects a file
            // without a root, and the update only fills an element named "conninfo".
            textWritter.WriteStartElement("conninfo");
            textWritter.WriteEndElement();
            // Close flushes the writer and releases the file, so the doc.Load call that follows
            // can open it.
            textWritter.Close();
        }
        /// <summary>
        /// Прочесть файл настроек и сохранить в форму
        /// </summary>
        /// <param name="dlg"></param>
        /// <returns></returns>
        public static bool ReadSettingsFile(SelectComAndAdressForm dlg)
        {
            // This stays false when the file is absent or a caught parse error occurs. It becomes
            // true only after the file has been loaded and walked.
            bool ret = false;
            try
            {
                string path = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // The path is cut after the last backslash and the file name appended. For
                // example, "C:\App\Prog.exe" becomes "C:\App\connectParam.xml".
                string nameFile = path.Substring(0, path.LastIndexOf("\\") + 1) + nameFil;
                // A missing file returns false without any message. The FileNotFoundException
                // handler below is reached only if the file disappears between this check and
                // Load.
                if (File.Exists(nameFile))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, external resources referenced by the document are not
                    // fetched while it loads.
                    doc.XmlResolver = null;
                    doc.Load(nameFile);
                    // The document's children include the declaration and the comment as well as
                    // the root, which is why each node is filtered by name.
                    System.Xml.XmlNodeList xmln = doc.ChildNodes;
                    // Перебор всех узлов в корне
                    foreach (XmlNode xml in xmln)
                    {
                        if (xml.Name != "conninfo")
                            continue;
                        // The outer foreach already holds its own enumerator, so reassigning xmln
                        // here does not change which root nodes it visits.
                        xmln = xml.ChildNodes;

                        // Each child is tested against every known name and unknown names are
                        // ignored. If an element appears twice, its setter runs twice and the
                        // later value wins.
                        foreach (XmlNode xml2 in xmln)
                        {
                            if (xml2.Name == "portRezExist")
                            {
                                // The flag is true only when the text parses to exactly 1. Values
                                // such as "0", "2", empty or non-numeric text all give false,
                                // because the parse exception is swallowed.
                                bool exist = false;
                                try
                                {
                                    int i = int.Parse(xml2.InnerText);
                                    if (i == 1)
                                        exist = true;
                                }
                                catch (Exception ex)
                                {
                                }
                                // The setter runs even when the value was unreadable, so the
                                // dialog receives false rather than keeping its previous state.
                                dlg.setRezExist(exist);
                            }
                            if (xml2.Name == "chekHistory")
                            {
                                bool check = false;
                                try
                                {
                                    int i = int.Parse(xml2.InnerText);
                                    if (i == 1)
                                        check = true;
                                }
                                catch (Exception ex)
                                {
                                }
                                dlg.setCheckHistory(check);
                            }
                            if (xml2.Name == "nameFileConf")
                            {
                                // The inner text is passed unchanged, so an empty element gives an
                                // empty file name.
                                dlg.SetFileName(xml2.InnerText);
                            }
                            if (xml2.Name == "nameFileHistoryConf")
                            {
                                dlg.SetHistoryFileName(xml2.InnerText);
                            }

                            if (xml2.Name == "portInfoOsn")
                            {
                                // Children of portInfoOsn describe the primary connection, which
                                // is why every setter below gets true.
                                XmlNodeList xmln_pr = xml2.ChildNodes;

                                foreach (XmlNode xml_pr in xmln_pr)
                                {
                                    switch (xml_pr.Name)
                                    {
                                        case "cType":
                                            ConnectType ct = ConnectType.serial;
                                            try
                                            {
                                                // Enum.TryParse does not throw. It accepts a member
                                                // name or numeric text, and on failure it sets ct to
                                                // the enum's zero value.
                                                Enum.TryParse<ConnectType>(xml_pr.InnerText, out ct);
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                            // The connection type is set whatever the parse result
                                            // was.
                                            dlg.SetCType(true, ct);
                                            break;
                                        case "portCOM":
                                            try
                                            {
                                                // If uint.Parse fails on text that is negative,
                                                // non-numeric or above 4294967295, the setter is
                                                // skipped and the dialog keeps its earlier port.
                                                // Flags behave differently: a bad flag is forced to
                                                // false.
                                                uint portCOM = uint.Parse(xml_pr.InnerText);
                                                dlg.SetNumPOrt(true, 1, portCOM);
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                            break;
                                        case "IPadrOsn":
                                            try
                                            {
                                                uint ipadrp = uint.Parse(xml_pr.InnerText);
                                                dlg.SetIPAdr(true, ipadrp);
                                            }
                                            catch (Exception ex)
                                            {
                                            }

                                            break;
                                        case "portP":
                                            try
                                            {
                                                uint portPin = uint.Parse(xml_pr.InnerText);
                                                // Index 2 refers to the "P" port, and index 3 below
                                                // refers to the "O" port, matching GetNumPOrt in
                                                // UpdateSettingsFile.
                                                dlg.SetNumPOrt(true, 2, portPin);

                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                            break;
                                        case "portO":
                                            try
                                            {
                                                uint portPOut = uint.Parse(xml_pr.InnerText);
                                                dlg.SetNumPOrt(true, 3, portPOut);
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            // The reserve block mirrors the primary one, with "Rez"-suffixed
                            // element names and false as the selector. These names must stay
                            // identical to the ones UpdateSettingsFile writes.
                            if (xml2.Name == "portInfoRez")
                            {
                                XmlNodeList xmln_pr = xml2.ChildNodes;
                                foreach (XmlNode xml_pr in xmln_pr)
                                {
                                    switch (xml_pr.Name)
                                    {
                                        case "cTypeRez":
                                            ConnectType ct = ConnectType.serial;
                                            try
                                            {
                                                Enum.TryParse<ConnectType>(xml_pr.InnerText, out ct);
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                            dlg.SetCType(false, ct);
                                            break;
                                        case "portCOMRez":
                                            try
                                            {
                                                uint portCOM = uint.Parse(xml_pr.InnerText);
                                                dlg.SetNumPOrt(false, 1, portCOM);
                                            }
                                            catch (Exception ex)
                                            {
                                            }

                                            break;
                                        case "IPadrOsnRez":
                                            try
                                            {
                                                uint ipadrp = uint.Parse(xml_pr.InnerText);
                                                dlg.SetIPAdr(false, ipadrp);
                                            }
                                            catch (Exception ex)
                                            {
                                            }

                                            break;
                                        case "portPRez":
                                            try
                                            {
                                                uint portPin = uint.Parse(xml_pr.InnerText);
                                                dlg.SetNumPOrt(false, 2, portPin);
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                            break;
                                        case "portORez":
                                            try
                                            {
                                                uint portPOut = uint.Parse(xml_pr.InnerText);
                                                dlg.SetNumPOrt(false, 3, portPOut);
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // This is set even when the file has no "conninfo" root or no recognised
                    // elements, because true only reports that the file was loaded.
                    ret = true;
                }
                
                return ret;
            }
            
            catch (FileNotFoundException ex)
            {
                // Malformed XML reaches the XmlException handler below. Other exceptions, such as
                // denied access, are not caught here and propagate to the caller.
                MessageBox.Show("Файл \"connectParam.xml\" не найден или поврежден. Переустановите приложение.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (XmlException ex)
            {
                MessageBox.Show("Файл \"connectParam.xml\" не найден или поврежден. Переустановите приложение.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached only after a caught exception, so the result is false.
            return ret;
        }

        /// <summary>
        /// Записать настройки в файл
        /// </summary>
        /// <param name="dlg"></param>
        public static void UpdateSettingsFile(SelectComAndAdressForm dlg)
        {
            string path = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string nameFile = path.Substring(0, path.LastIndexOf("\\") + 1) + nameFil;
            if (!File.Exists(nameFile))
            {
                // Файла настроек нет, создаем
                path = System.Reflection.Assembly.GetExecutingAssembly().Location;
                // The directory keeps its trailing backslash, so dir + nameFil gives the same path
                // as nameFile above.
                string dir = path.Substring(0, path.LastIndexOf("\\") + 1);
                CreateSettingsFile(dir);
                nameFile = dir + nameFil;
            }

            #region записать заново настройки в xml-файл
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // загрузка файла
            doc.Load(nameFile);
            System.Xml.XmlNodeList xmln = doc.ChildNodes;
            // Перебор всех узлов в корне
            foreach (XmlNode xml in xmln)
            {
                // Only a root named "conninfo" is rebuilt. Under any other root nothing is added,
                // and the file is saved back unchanged.
                if (xml.Name != "conninfo")
                    continue;
                XmlNode childnode = xml;
                // RemoveAll drops every child and attribute, including elements this code does not
                // know, so the whole content comes from the dialog.
                childnode.RemoveAll();

                // Порты для записи настроек в прибор
                XmlElement xmlelementPortData = doc.CreateElement("portInfoOsn");
                // The root element is the document's only element child, so doc.DocumentElement is
                // this same "conninfo" node.
                doc.DocumentElement.AppendChild(xmlelementPortData);

                XmlElement xmlelem = doc.CreateElement("cType");
                xmlelem.InnerText = dlg.GetCType(true);
                // LastChild is the block appended just before, so these elements nest inside
                // portInfoOsn. A new root-level element appended before this point would become
                // LastChild and receive the port elements instead.
                doc.DocumentElement.LastChild.AppendChild(xmlelem);
                xmlelem = doc.CreateElement("portCOM");
                xmlelem.InnerText = dlg.GetNumPOrt(true, 1);
                doc.DocumentElement.LastChild.AppendChild(xmlelem);
                xmlelem = doc.CreateElement("IPadrOsn");
                xmlelem.InnerText = dlg.GetIPAdr(true);
                doc.DocumentElement.LastChild.AppendChild(xmlelem);

                xmlelem = doc.CreateElement("portP");
                xmlelem.InnerText = dlg.GetNumPOrt(true, 2);
                doc.DocumentElement.LastChild.AppendChild(xmlelem);
                xmlelem = doc.CreateElement("portO");
                xmlelem.InnerText = dlg.GetNumPOrt(true, 3);
                doc.DocumentElement.LastChild.AppendChild(xmlelem);

                xmlelementPortData = doc.CreateElement("portRezExist");
                // "1" and "0" match the read side, which treats only the number 1 as true.
                xmlelementPortData.InnerText = dlg.isRezExist() ? "1" : "0";
                doc.DocumentElement.AppendChild(xmlelementPortData);
                xmlelementPortData = doc.CreateElement("portInfoRez");
                // portInfoRez is now the root's last child, so the reserve elements below nest
                // inside it.
                doc.DocumentElement.AppendChild(xmlelementPortData);

                xmlelem = doc.CreateElement("cTypeRez");
                xmlelem.InnerText = dlg.GetCType(false);
                doc.DocumentElement.LastChild.AppendChild(xmlelem);
                xmlelem = doc.CreateElement("portCOMRez");
                xmlelem.InnerText = dlg.GetNumPOrt(false, 1);
                doc.DocumentElement.LastChild.AppendChild(xmlelem);
                xmlelem = doc.CreateElement("IPadrOsnRez");
                xmlelem.InnerText = dlg.GetIPAdr(false);
                doc.DocumentElement.LastChild.AppendChild(xmlelem);
                xmlelem = doc.CreateElement("portPRez");
                xmlelem.InnerText = dlg.GetNumPOrt(false, 2);
                doc.DocumentElement.LastChild.AppendChild(xmlelem);
                xmlelem = doc.CreateElement("portORez");
                xmlelem.InnerText = dlg.GetNumPOrt(false, 3);
                doc.DocumentElement.LastChild.AppendChild(xmlelem);

                xmlelem = doc.CreateElement("nameFileConf");
                xmlelem.InnerText = dlg.GetFileName();
                // The file names and the history flag are appended straight to the root, as
                // siblings of the port blocks, which is where ReadSettingsFile looks for them.
                doc.DocumentElement.AppendChild(xmlelem);

                xmlelem = doc.CreateElement("chekHistory");
                // This uses the same 1/0 encoding as portRezExist, so the flag survives a save and
                // a read.
                xmlelem.InnerText = dlg.isCheckHistory() ? "1" : "0";
                doc.DocumentElement.AppendChild(xmlelem);

                xmlelem = doc.CreateElement("nameFileHistoryConf");
                xmlelem.InnerText = dlg.GetHistoryFileName();
                doc.DocumentElement.AppendChild(xmlelem);
            }
            
            #endregion
            try
            {
                // Сохранение файла
                doc.Save(nameFile);
            }
            catch (Exception e)
            {
                // A failed save, for example a read-only file or a folder without write
                // permission, only shows this message and is not rethrown. The rebuilt document is
                // discarded when the method returns.
                MessageBox.Show("Файл \"connectParam.xml\" невозможно изменить. Проверьте права доступа к файлу и папке установки приложения.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
