/*
 * Loads and saves a login and password in an XML settings file named after the entry assembly and
 * kept in the current working directory. ReadDataConfig picks the Login and Password elements out
 * of the root's children. WriteDataConfig builds a fresh Settings document with those two elements
 * and overwrites the file. The password passes through XorCrypt on both paths, and since XOR with
 * one key undoes itself, a value written and read back comes out unchanged. Errors are logged
 * through LogEx, not rethrown.
 */
using System;
using System.Xml;
using Fenralin.Logging;
using System.IO;

namespace PelreVik
{
    class ConfigXML
    {
        private readonly string _aplname = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
        private const short KEY = 727;
        internal DataProperties ReadDataConfig()
        {
            DataProperties dp = new DataProperties();
            try
            {
                LogEx.AddInfo("Чтение XML файла конфигурации.");
                string assembly = System.IO.Directory.GetCurrentDirectory();
                // A missing file yields null, but a file that fails to load or parse yields a
                // DataProperties holding whatever was set before the exception, so callers must
                // handle null and a partly filled object separately.
                if (!System.IO.File.Exists(string.Format("{0}\\{1}Setting.xml", assembly, _aplname))) return null;
                XmlDocument settingXml = new XmlDocument();
                settingXml.XmlResolver = null;
                settingXml.Load(string.Format("{0}\\{1}Setting.xml", assembly, _aplname));
                XmlNode root = settingXml.DocumentElement;
                var result = string.Empty;

                if (root != null)
                    foreach (XmlElement firstNode in root.ChildNodes)
                    {
                        // Only Login and Password are read and other element names are skipped.
                        // The loop variable is typed XmlElement, so a comment or text node
                        // directly under the root throws InvalidCastException, which the catch
                        // logs.
                        switch (firstNode.Name)
                        {
                            case "Login":
                                dp.Login = firstNode.InnerText;
                                break;
                            case "Password":
                                // An empty element gives an empty password without XorCrypt,
                                // matching the write side, which stores an empty password as
                                // empty.
                                dp.Password = firstNode.InnerText != string.Empty ? XorCrypt(firstNode.InnerText, KEY) : string.Empty;
                                break;
                        }
                    }
                LogEx.AddInfo("Чтение XML файла конфигурации. УСПЕХ!!!");
            }
            catch (Exception ex)
            {
                LogEx.AddException(ex);
            }
            return dp;

        }

        internal void WriteDataConfig(DataProperties dp)
        {
            try
            {
                var Directory = System.IO.Directory.GetCurrentDirectory();
                LogEx.AddInfo("Сохранение настроек подключения.");
                XmlDocument settingXml = new XmlDocument();
                XmlElement firstNode = settingXml.CreateElement("Settings");
                settingXml.AppendChild(firstNode);
                XmlNode  root = settingXml.DocumentElement;
                XmlElement secondNode = settingXml.CreateElement("Login");
                secondNode.InnerText = dp.Login;
                if(root!=null)   root.AppendChild(secondNode);
                XmlElement threeNode = settingXml.CreateElement("Password");
                threeNode.InnerText = dp.Password == string.Empty ? string.Empty : XorCrypt(dp.Password, KEY);
                if (root != null) root.AppendChild(threeNode);
                settingXml.Save(string.Format("{0}\\{1}Setting.xml", Directory, _aplname));

                LogEx.AddInfo("Сохранение настроек подключения. УСПЕХ!!!!");
            }
            catch (Exception ex)
            {
                LogEx.AddException(ex);
            }

        }

        private static void ExistCreateFolder(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Works per UTF-16 code unit, XORing each with key: 'A' (65) ^ 727 = 662 and 662 ^ 727 =
        /// 65, so the same call both encodes and decodes.
        /// </summary>
        private static string XorCrypt(string text, short key)
        {
            string cryptstr = string.Empty;
            for (var i = 0; i < text.Length; i++)
            {
                var temp = Convert.ToInt32(text[i]);
                temp = temp ^ key;
                cryptstr += char.ConvertFromUtf32(temp);
            }
            return (cryptstr);
        }

    }
}
