/*
 * These handlers load a configuration XML into the dataset srvdataW and build the device tree from
 * it. They choose which tree node acts as the top-level device, start and stop tasks on the main
 * board osn_pl (and on rez_pl when a second port is open), save a merged copy of the
 * configuration, and open or close the COM ports. They share form state: the task and address
 * flags, the root and selected tree nodes, TypeDev, Fulladress, AdapterAddress, doWriteAdapter,
 * isMainInFile, oneFileAdres and flag_do_filesave. Each mode-changing handler refuses while a task
 * runs or an address connection is active, and most finish with UpdateData. Saving always goes
 * merge, check, pick file, correct, AcceptChanges, ModBus correction, DiffGram write.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using PelreVik.Common_forms;
using ZBUS;
using CynoVio;
using ZBUSServer;

namespace PelreVik
{
    public partial class ReadWriteForm : BaseForm
    {
        /// <summary>
        /// Loads a configuration file picked by the user and makes the file's root device the top
        /// level. The finally block rebuilds the tree and mode flags even after a failed read, in
        /// which case the tree is built from the cleared dataset.
        /// </summary>
        private void toolStripButtonFileLoad_Click(object sender, EventArgs e)
        {
            
            // Changing the top-level device mid-task or while connected to an address would change
            // what the running code talks to, so both states are rejected with a warning first.
            if (Flag_do_command == true)
            { MessageBox.Show(this, string.Format("Перед сменой устройства верхнего уровня следует завершить выполняемую задачу и отключиться от адреса"), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            if (Flag_do_adres == true)
            { MessageBox.Show(this, string.Format("Перед сменой устройства верхнего уровня следует отключиться от адреса"), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            // A null result means the user cancelled the dialog; nothing has been changed yet, so
            // the handler can simply return.
            filePathName = MainForm.GetSourceFileNameFromUser();
            if (filePathName == null)
                return;

            try
            {
                // Clearing before ReadXml keeps rows from the previously loaded file from mixing
                // with the new ones.
                srvdataW.Clear();
                srvdataW.ReadXml(filePathName);
                // The display name is the part after the last backslash, cut to 20 characters:
                // "C:\cfg\station_north_building.xml" gives "station_north_buildi".
                string[] ss = filePathName.Split("\\".ToCharArray());
                filename = ss[ss.Length - 1];
                if (filename.Length > 20)
                {
                    filename = filename.Substring(0, 20);
                }
                // The "u" format writes the file's last-write time in the sortable yyyy-MM-dd
                // HH:mm:ssZ pattern; this string is later passed to InitWriteConfSize.
                datetime = System.IO.File.GetLastWriteTime(filePathName).ToString("u");
                PelreVikMain.AddUserLogEntry(@"REadWriteForm: открыт файл " + filePathName);
                SafeAddEntry("Открыт файл конфигурации: " + filePathName, 0);
                FileConfigTextBox.Text = filePathName;
            }
            catch (System.Exception ex)
            {
                // Any read or parse failure lands here; the dataset is cleared so the finally
                // block works on an empty configuration rather than a half-read one.
                MessageBox.Show(this,
                                 "Не удалось распознать структуру файла.\r\nФайл поврежден или не является файлом \"Олимп-конфигуратор\".",
                                  "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                srvdataW.Clear();
                PelreVikMain.AddUserLogEntry(@"REadWrite: " + ex.ToString());
            }
            finally
            {
                // The inner try keeps an error while building the tree from escaping the click
                // handler; such errors are only logged through AddException.
                try
                {
                    // AcceptChanges marks every loaded row as unchanged, so edits made afterwards
                    // are tracked against the file's content.
                    srvdataW.AcceptChanges();
                    // isMainInFile true with oneFileAdres false means the file's root device, not
                    // a typed-in single address, is the top level.
                    isMainInFile = true;
                    oneFileAdres = false;
                    // Root and selection point to the same node, which is what the "main in file"
                    // mode means; both may be null if the tree could not be built.
                    homeNodeSelectTree = FormSelectTreeFromFile();
                    homeNodeTree = homeNodeSelectTree;

                    if (homeNodeSelectTree != null)
                    {
                        // The node's Tag holds a BaseDevice; its type and full address become the
                        // current target for later connections.
                        TypeDev = ((BaseDevice)homeNodeSelectTree.Tag).DevType;
                        Fulladress = ((BaseDevice)homeNodeSelectTree.Tag).FullAdress;

                    }

                    // A nonzero AdapterAddress switches writing to the adapter path. With zero,
                    // reserve-device options are set up first and adapter writing is turned off.
                    if (AdapterAddress != 0)
                    {
                        doWriteAdapter = true;
                    }
                    else
                    {
                        SetOptionForReserveDevice();
                        doWriteAdapter = false;
                    }

                    // Passwords are cleared after the refresh so the newly loaded configuration
                    // starts without the ones entered for the previous one.
                    UpdateData();
                    inst_pswd = "";
                    admin_pswd = "";
                }
                catch (System.Exception ex)
                {
                    PelreVikMain.AddException(ex);
                }
            } 
        }

        /// <summary>
        /// Toolbar save. It follows the same steps as SaveForm but does not require
        /// flag_do_filesave to be DO or YES beforehand.
        /// </summary>
        private void toolStripButtonFileSave_Click(object sender, EventArgs e)
        {

            PelreVikMain.AddUserLogEntry(@"MainForm: Выбор команды ""Сохранить прочитанное""");

            if (Flag_do_command == true)
            { MessageBox.Show(this, string.Format("Перед сохранением файла следует завершить выполняемую задачу "), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            // A tree without the main board cannot be saved; FindOsnPHDeviceInTree returning null
            // stops the save before anything is merged.
            if (FindOsnPHDeviceInTree(true, true) == null)
            { MessageBox.Show(this, string.Format("В дереве отсутствует основная плата. Файл не ожет быть сохранен "), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }


            // srvdataR is rebuilt from srvdataW on every save. All checks and corrections below
            // work on this merged set, so srvdataW itself is not modified by them.
            srvdataR = MergeWRdata(srvdataW);

            if (homeNodeSelectTree != null && homeNodeSelectTree.Name == homeNodeTree.Name)
            {
            }

            string log_msg_com = "";
            string log_msg_bon = "";
            // TestDeviceConfig yields a code per form type: 0 passes, 1 means unconfigured
            // parameters, 2 means interface parameter errors (details in the out message), and 3,
            // checked only for the BUNS result, means a control-zone conflict. Each nonzero code
            // asks OK or Cancel in turn, so resps = 1 with respb = 3 shows two prompts.
            int resps = MainForm.TestDeviceConfig(typeof(PHNetForm), srvdataR, out log_msg_com);
            int respb = MainForm.TestDeviceConfig(typeof(BUNSForm), srvdataR, out log_msg_bon);

            if (resps != 0 || respb != 0)
            {
                if (resps == 1 || respb == 1)
                {
                    if (MessageBox.Show(this, "В системе присутствуют устройства с ненастроенными параметрами.\nСохранить данные в файл?" , "Внимание", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        // NotCan records the refusal; SaveForm then rejects saving until a later
                        // successful save or port connection sets the flag again.
                        flag_do_filesave = FlagDoSaveTRee.NotCan; 
                        return;
                    }
                }
                if (resps == 2 || respb == 2)
                {
                    if (MessageBox.Show(this, "Ошибка при задании интерфейсных параметров " + log_msg_com + log_msg_bon + "\nСохранить данные в файл?", "Внимание", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        flag_do_filesave = FlagDoSaveTRee.NotCan; 
                        return;
                    }
                }
                if (respb == 3)
                {
                    if (MessageBox.Show(this, "Ошибка - Зона контроля Бунс  " + log_msg_com + log_msg_bon + "\n Зона используется в качестве зоны контроля других приборов.\n При сохранении файла она будет сброшена. Сохранить файл?", "Внимание", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        flag_do_filesave = FlagDoSaveTRee.NotCan;
                        return;
                    }
                }
            }

            try
            {
                // Cancelling the file dialog returns without touching flag_do_filesave or
                // FilePath.
                string targetFile = MainForm.GetTargetFileNameFromUser("xml");
                if (targetFile == null) return;



                //Внесение версий ПО МК
                MainForm.AddVersionString(srvdataR, srvdataR);
                // Because AcceptChanges sits between them, the version and TCP corrections become
                // part of the rows' baseline. The ModBus correction stays a pending change, which
                // the DiffGram records with its before and after values.
                MainForm.CorrectTCPOrNOTTCPSelecttedType(srvdataR);
                srvdataR.AcceptChanges();
                MainForm.CorrectModBusInfo(0, srvdataR);

                // DiffGram mode stores row states and original values together with current ones,
                // not just the current data.
                srvdataR.WriteXml(targetFile, XmlWriteMode.DiffGram);

                // DO marks a completed save, which is one of the two states SaveForm accepts.
                FilePath = targetFile;
                flag_do_filesave = FlagDoSaveTRee.DO;
                PelreVikMain.AddUserLogEntry(@"ReadWrite: Файл конфигурации """+ "" + @""" успешно сохранена");
            }
            catch (System.Exception ex)
            {
                // Write failures, such as a directory without write access, end here; the flag
                // keeps its previous value.
                MessageBox.Show(this, "Не удается сохранить данные конфигурации в файл.\nВозможно доступ на запись в указанный каталог запрещен.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
                PelreVikMain.AddUserLogEntry(ex.ToString());
            }
        }

        /// <summary>
        /// Returns to the loaded file's root as the top-level device after a subtree was chosen.
        /// Unlike loading, it also links osn_pl to the root device and calls
        /// SetOptionForReserveDevice in both adapter branches.
        /// </summary>
        private void toolStripButtonMainInFile_Click(object sender, EventArgs e)
        {

            if (Flag_do_command == true)
            { MessageBox.Show(this, string.Format("Перед сменой устройства верхнего уровня следует завершить выполняемую задачу и отключиться от адреса"), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            if (Flag_do_adres == true)
            { MessageBox.Show(this, string.Format("Перед сменой устройства верхнего уровня с отключиться от адреса"), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            // A non-empty filename marks that a file was loaded. The one-address mode sets it to
            // "", so this handler then only warns that no file is open.
            if (filename != null && filename.Length > 0)
            {
                isMainInFile = true;
                oneFileAdres = false;
                homeNodeSelectTree = homeNodeTree;
                if (homeNodeSelectTree != null)
                {
                    TypeDev = ((BaseDevice)homeNodeSelectTree.Tag).DevType;
                    Fulladress = ((BaseDevice)homeNodeSelectTree.Tag).FullAdress;
                    osn_pl.DeviceLinkToCom = (BaseDevice)homeNodeSelectTree.Tag;
                }
                if (AdapterAddress != 0)
                {
                    doWriteAdapter = true;
                    SetOptionForReserveDevice();
                }
                else
                {
                    SetOptionForReserveDevice();
                    doWriteAdapter = false;
                }
                UpdateData();
            }
            else
                MessageBox.Show(this, "Файл не был открыт", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
  
        }

        /// <summary>
        /// Makes the node selected in the tree the top-level device, so only that subtree is worked
        /// with.
        /// </summary>
        private void toolStripButtonSelectInFile_Click(object sender, EventArgs e)
        {
            if (Flag_do_command == true)
            { MessageBox.Show(this, string.Format("Перед сменой устройства верхнего уровня следует завершить выполняемую задачу и отключиться от адреса"), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            if (Flag_do_adres == true)
            { MessageBox.Show(this, string.Format("Перед сменой устройства верхнего уровня с отключиться от адреса"), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            
                
            if (filename != null && filename.Length > 0)
            {
                // oneFileAdres is cleared before the choice is checked, so it stays false even
                // when the mode itself does not change.
                oneFileAdres = false;
                homeNodeSelectTree = SelectNodeTree.SelectedNode;
                // Choosing nothing, or choosing the root again, keeps the current mode and relinks
                // the main board to the root when a root exists.
                if (homeNodeSelectTree == homeNodeTree || homeNodeSelectTree == null)
                {
                    MessageBox.Show(this, "Выбор устройства в дереве не был произведен (режим не изменен)", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    homeNodeSelectTree = homeNodeTree;
                    if (homeNodeSelectTree != null)
                        osn_pl.DeviceLinkToCom = (BaseDevice)homeNodeSelectTree.Tag;
                }
                else 
                {
                    // isMainInFile false marks that a non-root node is the top level; its type and
                    // address become the target and osn_pl is linked to its device.
                    isMainInFile = false;
                    if (homeNodeSelectTree != null)
                    {
                        TypeDev = ((BaseDevice)homeNodeSelectTree.Tag).DevType;
                        Fulladress = ((BaseDevice)homeNodeSelectTree.Tag).FullAdress;
                        osn_pl.DeviceLinkToCom = (BaseDevice)homeNodeSelectTree.Tag;
                    }
                    UpdateData();
                }
            }
            else
                MessageBox.Show(this, "Файл не был открыт", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Switches to a single typed-in address with no file. On OK the file data is dropped and a
        /// one-node tree is built for that address.
        /// </summary>
        private void toolStripButtonOneFile_Click(object sender, EventArgs e)
        {
            if (Flag_do_command == true)
            { MessageBox.Show(this, string.Format("Перед сменой устройства верхнего уровня следует завершить выполняемую задачу и отключиться от адреса"), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            if (Flag_do_adres == true)
            { MessageBox.Show(this, string.Format("Перед сменой устройства верхнего уровня с отключиться от адреса"), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            
            
            Common_forms.AddHomeAdress f3 = new Common_forms.AddHomeAdress(1);
            
            
            if (f3.ShowDialog() == DialogResult.OK)
            {
                        Fulladress = f3.adr;
                        // Adapter writing is switched off and the file name is cleared, so the
                        // file-based selection handlers report that no file is open.
                        AdapterAddress = 0;
                        doWriteAdapter = false;
                        isMainInFile = true;
                        oneFileAdres = true;
                        filename = filePathName = "";
                        FileConfigTextBox.Text = filePathName;
                        // The device type is not known for a typed address, so the new node
                        // carries UNKNOWN.
                        TypeDev = DEVICES.UNKNOWN;
                        homeNodeSelectTree = null;

                        SelectNodeTree.Nodes.Clear();
                        // A failure in InitWriteConfSize is only logged; the node is still created
                        // and added to the tree. The adapter byte passed is 0, and datetime keeps
                        // the value from the last loaded file.
                        BaseDevice f1 = new BaseDevice(Fulladress);
                        try
                        {
                            f1.DevType = TypeDev;
                            f1.InitWriteConfSize((byte)AdapterAddress, srvdataW, datetime, filename, null);
                        }
                        catch (Exception  exz)
                        {
                            Fenralin.Logging.LogEx.AddException(exz);
                        }


                        // Node text and name are formed with adapter 0. The new node is both root
                        // and selection, matching the "main in file" flags set above.
                        homeNodeTree = new TreeNode(f1.FormingTextForNode(0));
                        homeNodeTree.Name = f1.FormingNameForNode(0);
                        homeNodeTree.Tag = f1;
                        homeNodeSelectTree = homeNodeTree;
                        SelectNodeTree.Nodes.Add(homeNodeTree);
                     
                        UpdateData();
             }
            
        }

       
        /// <summary>
        /// Toggles the selected task. It requires a nonzero address and an active address
        /// connection. A running task is stopped after confirmation; otherwise the task picked in
        /// currentCommand is started on the main board and, when a second port is open, on the
        /// reserve board.
        /// </summary>
        private void toolStripDoCommand_Click(object sender, EventArgs e)
        {

            if (Fulladress == 0)
                MessageBox.Show(this, "Не выбран адрес для подключения", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                if (flag_do_adres == false)
                    MessageBox.Show(this, "Подключение не было произведено", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                {
                    if (Flag_do_command == true && CurrentCommand != SELECTED_ACTION.NOT_SELECTED)
                    {
                        if (MessageBox.Show(this, "Прервать выполнение текущей задачи ?", "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                           
                            {
                                // Both boards are told to stop, then the handler polls every 100
                                // ms for Flag_do_command to clear, giving up after 1000 tries,
                                // which is 100 seconds.
                                osn_pl.DoTask(CurrentCommand, false);
                                // The reserve board is driven only when it exists, rezPLExist is
                                // set and its own port was opened (rezPLTwoPort).
                                if (rez_pl != null && rezPLExist && rezPLTwoPort)
                                {
                                    rez_pl.DoTask(CurrentCommand, false);
                                }
                                int cp = 0;
                                while (Flag_do_command == true && cp < 1000)
                                {
                                    Thread.Sleep(100);
                                    cp++;
                                }
                            }

                        }
                    }
                    else
                        if (currentCommand != SELECTED_ACTION.NOT_SELECTED)
                        {

                            // CurrentCommand receives the chosen task; the stop paths and the
                            // disconnect handler pass this value to DoTask.
                            CurrentCommand = currentCommand;


                            // The flag is raised before starting. If either board's DoTask returns
                            // false, both are told to stop and flag_do_command is cleared, so a
                            // half-started pair does not stay marked as running.
                            Flag_do_command = true;
                            bool resProg = osn_pl.DoTask(CurrentCommand, true);
                            bool resProgRez = true;
                            if (rez_pl != null && rezPLExist && rezPLTwoPort)
                            {
                                resProgRez = rez_pl.DoTask(CurrentCommand, true);
                            }

                            if (resProg == false || resProgRez == false)
                            {
                                osn_pl.DoTask(CurrentCommand, false);
                                if (rez_pl != null && rezPLExist && rezPLTwoPort)
                                    rez_pl.DoTask(CurrentCommand, false);
                                flag_do_command = false;
                            }
                        }
                        else
                            MessageBox.Show(this, "Задача не выбрана", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            // UpdateData runs on every path, including the warning branches, so the toolbar
            // reflects the current flags.
            UpdateData();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
             SaveForm();
        }

        /// <summary>
        /// Public save entry. It refuses unless flag_do_filesave is DO (after a successful save) or
        /// YES (set when a port connection loaded a file that has a main board); NotCan or any
        /// other value ends with an error message.
        /// </summary>
        public void SaveForm()
        {
            if (flag_do_filesave != FlagDoSaveTRee.DO 
                && flag_do_filesave != FlagDoSaveTRee.YES)
            { 
                MessageBox.Show(this, "Не  сохранить данные конфигурации в файл.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            PelreVikMain.AddUserLogEntry(@"MainForm: Выбор команды ""Сохранить прочитанное""");

            if (Flag_do_command == true)
            { MessageBox.Show(this, string.Format("Перед сохранением файла следует завершить выполняемую задачу "), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            if (FindOsnPHDeviceInTree(true, true) == null)
            { MessageBox.Show(this, string.Format("В дереве отсутствует основная плата. Файл не ожет быть сохранен "), "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }


            // From here the steps match the toolbar save handler: merge, device checks with a
            // prompt per result code, target file, corrections and the DiffGram write.
            srvdataR = MergeWRdata(srvdataW);

            if (homeNodeSelectTree != null)
                if (homeNodeSelectTree.Name == homeNodeTree.Name)
                {
                }

            string log_msg_com = "";
            string log_msg_bon = "";
            // The codes have the same meaning as in the toolbar save; a Cancel sets NotCan, so the
            // next SaveForm call is refused at the top.
            int resps = MainForm.TestDeviceConfig(typeof(PHNetForm), srvdataR, out log_msg_com);
            int respb = MainForm.TestDeviceConfig(typeof(BUNSForm), srvdataR, out log_msg_bon);

            if (resps != 0 || respb != 0)
            {
                if (resps == 1 || respb == 1)
                {
                    if (MessageBox.Show(this, "В системе присутствуют устройства с ненастроенными параметрами.\nСохранить данные в файл?", "Внимание", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        flag_do_filesave = FlagDoSaveTRee.NotCan;
                        return;
                    }
                }
                if (resps == 2 || respb == 2)
                {
                    if (MessageBox.Show(this, "Ошибка при задании интерфейсных параметров " + log_msg_com + log_msg_bon + "\nСохранить данные в файл?", "Внимание", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        flag_do_filesave = FlagDoSaveTRee.NotCan;
                        return;
                    }
                }
                if (respb == 3)
                {
                    if (MessageBox.Show(this, "Ошибка - Зона контроля Бунс  " + log_msg_com + log_msg_bon + "\n Зона используется в качестве зоны контроля других приборов.\n При сохранении файла она будет сброшена. Сохранить файл?", "Внимание", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        flag_do_filesave = FlagDoSaveTRee.NotCan;
                        return;
                    }
                }
            }



            try
            {
                string targetFile = MainForm.GetTargetFileNameFromUser("xml");
                if (targetFile == null) return;

                //Внесение версий ПО МК
                MainForm.AddVersionString(srvdataR, srvdataR);

                // As in the toolbar save, AcceptChanges comes after the version and TCP
                // corrections but before the ModBus correction, which leaves only the ModBus
                // change pending in the written DiffGram.
                MainForm.CorrectTCPOrNOTTCPSelecttedType(srvdataR);
                srvdataR.AcceptChanges();
                MainForm.CorrectModBusInfo(0, srvdataR);
                
                srvdataR.WriteXml(targetFile, XmlWriteMode.DiffGram);

                FilePath = targetFile;
                flag_do_filesave = FlagDoSaveTRee.DO;
                PelreVikMain.AddUserLogEntry(@"ReadWrite: Файл конфигурации """+ "" + @""" успешно сохранена");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, "Невозможно сохранить данные конфигурации в файл в данный момент.\nВозможно доступ на запись в указанный каталог запрещен.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
                PelreVikMain.AddUserLogEntry(ex.ToString());
            }

        }

        private void btnPortConnect_Click(object sender, EventArgs e)
        {
            DoConnectPort();
        }

       

        /// <summary>
        /// Opens the main port, and optionally the reserve port, as chosen in
        /// SelectComAndAdressForm. The dialog can also supply a configuration file, a typed address
        /// and a history file. The file branch runs first, then the address branch, then the port
        /// setup, so a typed address replaces any tree built from the file.
        /// </summary>
        public void DoConnectPort(){
            
                PelreVikMain.AddUserLogEntry(@"MainForm: Выбор команды ""Выбрать и открыть Сом порт""");
                Common_forms.SelectComAndAdressForm f2 = new Common_forms.SelectComAndAdressForm();
                if (f2.ShowDialog() == DialogResult.OK)
                {
                    // The buttons switch as soon as the dialog returns OK, before either port's
                    // SetProperty result is known.
                    btnPortConnect.Enabled = false;
                    btnPortDisconnect.Enabled = true;

                    // rezPLTwoPort starts false and is set again only when the reserve port opens
                    // below, so tasks skip the reserve board until then.
                    rezPLTwoPort = false;
                    saveHistory = f2.isSelectFileSave;
                    fileNameForHistory = f2.filenameForJurnal;
                    if (saveHistory) {SaveInHistoryFile(null);}

                    filePathName = f2.filename;
                    // The caller's synchronization context is stored only if osn_pl has none yet;
                    // when called from the WinForms UI thread this is the form's context.
                    if (osn_pl.UiContext == null)
                        osn_pl.UiContext = SynchronizationContext.Current;
                    if (f2.isSelectFile && filePathName != null)
                    {
                        try
                        {
                            // A missing file is reported and the dataset is cleared; the finally
                            // block still runs and builds the tree from the empty set.
                            if (System.IO.File.Exists(filePathName) == true)
                            {
                                srvdataW.Clear();
                                srvdataW.ReadXml(filePathName);
                                string[] ss = filePathName.Split("\\".ToCharArray());
                                filename = ss[ss.Length - 1];
                                if (filename.Length > 20)
                                {
                                    filename = filename.Substring(0, 20);
                                }
                                datetime = System.IO.File.GetLastWriteTime(filePathName).ToString("u");
                                PelreVikMain.AddUserLogEntry(@"REadWriteForm: открыт файл " + filePathName);
                                SafeAddEntry("Открыт файл конфигурации: " + filePathName, 0);
                                FileConfigTextBox.Text = filePathName;
                            }
                            else {


                                MessageBox.Show(this,
                                                "Файл не найден.\r\nФайл или каталог НЕ существует  ",
                                                 "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                srvdataW.Clear();
                                PelreVikMain.AddUserLogEntry(@"REadWrite: " + filePathName + " - Файл не найден.\r\n");
                                
                            }
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show(this,
                                            "Не удалось распознать структуру файла.\r\nФайл поврежден или не является файлом \"Олимп-конфигуратор\".",
                                             "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            srvdataW.Clear();
                            PelreVikMain.AddUserLogEntry(@"REadWrite: " + ex.ToString());
                        }
                        finally
                        {
                            try
                            {
                                srvdataW.AcceptChanges();
                                isMainInFile = true;
                                oneFileAdres = false;
                                {
                                    // The font of the old root is reset before the tree is
                                    // replaced, and the new root gets the COM-marking font; the
                                    // second call runs even when no tree was built.
                                    if (homeNodeSelectTree != null) SetFontForRootForComInTree(false);
                                    homeNodeSelectTree = FormSelectTreeFromFile();
                                    SetFontForRootForComInTree(true);
                                    homeNodeTree = homeNodeSelectTree;
                                    // The link is cleared first, so osn_pl stays unlinked when the
                                    // file yields no root node.
                                    osn_pl.DeviceLinkToCom = null;
                                    if (homeNodeSelectTree != null)
                                    {
                                        TypeDev = ((BaseDevice)homeNodeSelectTree.Tag).DevType;
                                        Fulladress = ((BaseDevice)homeNodeSelectTree.Tag).FullAdress;
                                        osn_pl.DeviceLinkToCom = (BaseDevice)homeNodeSelectTree.Tag;
                                    }
                                    // A tree containing the main board enables SaveForm by setting
                                    // YES.
                                    if (homeNodeOsnPHTree != null) {
                                        flag_do_filesave = FlagDoSaveTRee.YES;
                                    }
                                    // With an adapter at the top level, two-port configuration is
                                    // not supported: a reserve port choice is only logged and work
                                    // continues through the main port. SetOptionForReserveDevice
                                    // is not called in this branch.
                                    if (AdapterAddress != 0)
                                    {
                                        if (f2.IsSelectComRez()) {
                                            PelreVikMain.AddUserLogEntry(@"REadWriteForm: предупреждение при наличии в файле адаптера на верхнем уровне конфигурирование через 2 порта не поддерживается будем через COM"+ f2.port);
                                            SafeAddEntry(@"предупреждение при наличии в файле адаптера на верхнем уровне конфигурирование через 2 порта не поддерживается, будем работать через COM"+f2.port, 0);
                                        
                                        }
                                    
                                        doWriteAdapter = true;
                                    }
                                    else 
                                    {
                                        // Without an adapter, reserve options are set only if a
                                        // reserve port was chosen and the file has a reserve
                                        // board; otherwise a warning is logged and shown.
                                        if (f2.IsSelectComRez()) {
                                            if (rezPLExist) SetOptionForReserveDevice();
                                            else {
                                                PelreVikMain.AddUserLogEntry(@"REadWriteForm: предупреждение при отсутствии в файле резервной платы конфигурирование через 2 порта не поддерживается будем через COM" + f2.port);
                                                SafeAddEntry(@"предупреждение при отсутствии в файле резервной платы конфигурирование через 2 порта не поддерживается будем через COM" + f2.port, 0);
                                            }
                                        }
                                        doWriteAdapter = false;
                                    }

                                    inst_pswd = "";
                                    admin_pswd = "";

                                    
                            
                                }
                                
                            }
                            catch (System.Exception ex)
                            {
                                PelreVikMain.AddException(ex);
                            }

                        }
                    }
                    // Typed-address branch. It mirrors the one-address toolbar handler: file data
                    // dropped, adapter zeroed, type UNKNOWN, and a one-node tree for the address.
                    if (f2.isSelectAddres)
                    {
                        Fulladress = f2.adres;
                        isMainInFile = true;
                        oneFileAdres = true;
                        filename = filePathName = "";
                        FileConfigTextBox.Text = filePathName;
                        AdapterAddress = 0;
                        TypeDev = DEVICES.UNKNOWN;
                        if (homeNodeSelectTree != null) SetFontForRootForComInTree(false);
                        homeNodeSelectTree = null;

                        SelectNodeTree.Nodes.Clear();
                        BaseDevice f1 = new BaseDevice(Fulladress);
                        try
                        {

                            f1.ID = 0;
                            f1.DevType = TypeDev;

                            f1.InitWriteConfSize((byte)AdapterAddress, srvdataW, datetime, filename, null);
                        }
                        catch (Exception  ex)
                        {
                            Fenralin.Logging.LogEx.AddException(ex);
                        }


                        // AdapterAddress was zeroed just above, so the text and name are formed
                        // with 0.
                        homeNodeTree = new TreeNode(f1.FormingTextForNode(AdapterAddress));
                        homeNodeTree.Name = f1.FormingNameForNode(AdapterAddress);
                        homeNodeTree.Tag = f1;
                        // Unlike the toolbar handler, homeNodeSelectTree stays null here; the root
                        // is only selected in the tree view, while osn_pl is linked to the root's
                        // device directly.
                        homeNodeSelectTree = null;

                        if (homeNodeTree != null)
                        {
                            SetFontForRootForComInTree(true);
                            TypeDev = ((BaseDevice)homeNodeTree.Tag).DevType;
                            Fulladress = ((BaseDevice)homeNodeTree.Tag).FullAdress;
                            osn_pl.DeviceLinkToCom = (BaseDevice)homeNodeTree.Tag;
                        }

                        SelectNodeTree.Nodes.Add(homeNodeTree);
                        SelectNodeTree.SelectedNode = homeNodeTree;
                       
                    }



                    if (osn_pl.UiContext == null)
                        osn_pl.UiContext = SynchronizationContext.Current;
                    // SetProperty(true) builds the main port's properties and SetProperty(false)
                    // the reserve port's. A false result from the board means the port was not
                    // taken; the warning depends on whether a previous port number is still
                    // recorded.
                    PortPropertie pp = f2.SetProperty(true);
                    if (osn_pl.SetProperty(pp))
                    {
                        portNumber = f2.port;

                    }
                    else 
                    {
                        if (portNumber != 0)  MessageBox.Show(this, " Перед подключением к новому порту следует произвести и дождаться отключение от прежнего", "Ошибка при работе с портом ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else  MessageBox.Show(this, " Перед подключением к новому порту следует прервать текущую задачу", "Ошибка при работе с портом ", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                    }
                    
                    // The reserve board is linked to the reserve node's device before its port is
                    // set up.
                    if (rez_pl != null) {
                        if (rez_pl.UiContext == null)
                            rez_pl.UiContext = SynchronizationContext.Current; 
                        
                        rez_pl.DeviceLinkToCom = (BaseDevice)homeNodeResPHTree.Tag;
                        
                        PortPropertie pp1 = f2.SetProperty(false);
                        // Only a successful reserve SetProperty records portNumberRes and sets
                        // rezPLTwoPort, which lets task start and stop include the reserve board.
                        if (rez_pl.SetProperty(pp1))
                        {
                            portNumberRes = f2.portRes;
                            rezPLTwoPort = true;

                        }
                        else
                        {
                            if (portNumberRes != 0) MessageBox.Show(this, " Перед подключением к новому порту следует произвести и дождаться отключение от прежнего", "Ошибка при работе с портом ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            else MessageBox.Show(this, " Перед подключением к новому порту следует прервать текущую задачу", "Ошибка при работе с портом ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        PelreVikMain.AddUserLogEntry(String.Format("btnPortConnect_Click-> и подключились к порту для конфигурации резервной платы  COM{0} error {1} cстатус {2} флаг {3}  {4}", portNumberRes, rez_pl.ErrorCreate, rez_pl.PortConnected, rez_pl.StateDriveProg, Flag_do_adres));

                    }


                    // Opening the port does not connect to an address; that is a separate step
                    // enabled here.
                    btnDeviceConnect.Enabled = true;
                    btnDeviceDisconnect.Enabled = false;
                    PelreVikMain.AddUserLogEntry(String.Format("btnPortConnect_Click-> и подключились к порту  COM{0} ( резервный {5}) errorCreate {1} PortConnected {2} StateDriveProg {3} Flag_do_adres   {4}", portNumber, osn_pl.ErrorCreate, osn_pl.PortConnected, osn_pl.StateDriveProg, Flag_do_adres, portNumberRes));
                    UpdateData();
                    SelectNodeTree.ExpandAll();
                    if (SelectNodeTree.Nodes.Count > 0)
                    {
                        SelectNodeTree.SelectedNode = SelectNodeTree.Nodes[0];
                        SelectNodeTree.TopNode = SelectNodeTree.Nodes[0];
                    }
                    // HideSelection false keeps the selected node highlighted when the tree loses
                    // focus.
                    SelectNodeTree.HideSelection = false;
                    SetFontForRootForComInTree(false);
                }
        }

        /// <summary>
        /// Closes the ports. If a task is running, the user must confirm first; Cancel leaves
        /// everything untouched.
        /// </summary>
        private void btnPortDisconnect_Click(object sender, EventArgs e)
        {
            bool ok = true;
            PelreVikMain.AddUserLogEntry(@"MainForm: Выбор команды ""Закрыть, открытый Сом порт""");
            if (Flag_do_command == true && CurrentCommand != SELECTED_ACTION.NOT_SELECTED)
            {
                if (!(MessageBox.Show(this, "Выполнение  прервет запущенную задачу. Продолжить ?", "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK))
                {
                    ok = false;
                }


            }
            if (ok)
            {
                // DoTask(..., false) is sent even when no task was running, and the reserve board
                // gets it under the same conditions as in task start.
                osn_pl.DoTask(CurrentCommand, false);
                if (rez_pl != null && rezPLExist && rezPLTwoPort)
                    rez_pl.DoTask(CurrentCommand, false);
                int cp = 0;
                ResetProgress(null);
                // Waits at most 100 tries of 100 ms, which is 10 seconds, then forces
                // Flag_do_command false whether or not the boards reported stopping.
                while (Flag_do_command == true && cp < 100)
                {
                    Thread.Sleep(100);
                    cp++;
                }
                // The first entry of the task list is selected again, if the list has any.
                if (cmbTasks.DropDownItems.Count > 0) cmbTasks.SelectedItem = cmbTasks.DropDownItems.ElementAt(0);
                Flag_do_command = false;

                 ResetProgress(null);
                // The reserve board is cleared before the main board.
                if (rez_pl != null)
                    rez_pl.Clear();
                if (osn_pl != null)
                    osn_pl.Clear();

                // With history saving on, swr is closed and then f, each only if present.
                if (saveHistory) {
                if (swr != null) swr.Close();
                 if (f != null) f.Close();
                }

                // Clear() runs last, after both boards have been cleared and the history output
                // closed.
                Clear();
            }

            
        }

        

    }
    
}
