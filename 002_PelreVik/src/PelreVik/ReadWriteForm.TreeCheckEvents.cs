/*
 * Runs the read/write form's log, task menus, connection outcome and the two device trees. Log
 * lines go through SafeAddEntry, which moves the call onto the list box's UI thread and can also
 * copy the line to the history file and to the two-port report list. FillCmbTasksList and
 * FillCmbReportsList fill lstTask and lstReport, and FillCmdTask and FillCmdReport turn those
 * collections into ribbon drop-down items. The TargetNetworkTree handlers spread check marks to
 * child nodes and take them off again when a node's ancestors are unchecked. Those handlers and
 * ChangeDeviceInclude lock on the form instance, and the lock is re-entrant, so nested check
 * events raised on the same thread do not block.
 */
using System;
using ZBUS;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using PelreVik.Properties;
using System.Drawing;
using CynoVio;

namespace PelreVik
{
    /// <summary>
    /// Matches AddEntry and SafeAddEntry, so either can be passed as a string-plus-position
    /// callback.
    /// </summary>
    public delegate void AddEntry(string str,int pos);
    /// <summary>
    /// Matches ChangeButtonTextCommand and ChangeButtonTextAdr, which ignore their state argument.
    /// </summary>
    public delegate void ChangeButtonText(object state);
    /// <summary>
    /// Matches FillCmdTask and FillCmdReport, which also ignore their state argument.
    /// </summary>
    public delegate void FillCmd(object state);

    public partial class ReadWriteForm : BaseForm 
    {
        /// <summary>
        /// Only one of btnTaskBreak and btnTaskMake is ever enabled. While a command runs, only
        /// Break is available; when idle, Make is enabled only if Flag_do_adres is set.
        /// </summary>
        public void ChangeButtonTextCommand(object state)
        {
            if (Flag_do_command)
            {
                btnTaskBreak.Enabled = true;
                btnTaskMake.Enabled = false;
            }
            else
            {
                btnTaskBreak.Enabled = false;
                if (Flag_do_adres) btnTaskMake.Enabled = true;                    
                else btnTaskMake.Enabled = false;
               
            }
            // The same Flag_do_command test sets the tool-strip caption to either the cancel text
            // or the run text.
            if (Flag_do_command) toolStripDoCommand.Text = GetString.GetTextFlagByCode(FlagSetText.CancelCommand);
            else toolStripDoCommand.Text = GetString.GetTextFlagByCode(FlagSetText.DoCommand);
        }
        public void ChangeButtonTextAdr(object state)
        {
            // Saving is allowed in both the YES and DO states of flag_do_filesave; every other
            // value disables the button.
            if ( flag_do_filesave == FlagDoSaveTRee.YES || flag_do_filesave == FlagDoSaveTRee.DO)
                btnSave.Enabled = true;
            else
                btnSave.Enabled = false;
        }

        /// <summary>
        /// заполнить выпадающий список задач
        /// </summary>
        public void FillCmdTask(object state)
        {
            // The combo stays disabled while its items are rebuilt and is enabled again at the
            // end, even when lstTask is empty and no item gets selected.
            cmbTasks.Enabled = false;
            // The keys are copied out first so that each value can be looked up by key. The items
            // appear in the order the collection enumerates its keys, not in numeric key order.
            byte[] keys = new byte[lstTask.Count];
            lstTask.Keys.CopyTo(keys, 0);
            cmbTasks.DropDownItems.Clear();
            for (byte i = 0; i < keys.Length; i++)
            {
                // Each item's Tag holds the SELECTED_ACTION itself, and its Text holds the display
                // string for that action.
                RibbonItem item = new RibbonButton();
                item.Tag = lstTask[keys[i]];
                item.Text = GetString.GetStringBySELECTED_ACTION(lstTask[keys[i]]);
                cmbTasks.DropDownItems.Add(item);
                // The first item built becomes the default selection.
                if (i == 0) cmbTasks.SelectedItem = item;
            }
            cmbTasks.Enabled = true;
        }

        /// <summary>
        /// заполнить выпадающий список отчетов
        /// </summary>
        public void FillCmdReport(object state)
        {
            // Same rebuild pattern as FillCmdTask, applied to lstReport and SELECTED_REPORT
            // values.
            btnReports.Enabled = false;
            byte[] keys = new byte[lstReport.Count];
            lstReport.Keys.CopyTo(keys, 0);
            btnReports.DropDownItems.Clear();
            for (byte i = 0; i < keys.Length; i++)
            {
                RibbonItem item = new RibbonButton();
                item.Tag = lstReport[keys[i]];
                item.Text = GetString.GetStringBySELECTED_REPORT(lstReport[keys[i]]);
                btnReports.DropDownItems.Add(item);
                if (i == 0) btnReports.SelectedItem = item;
            }
            btnReports.Enabled = true;
        }

        /// <summary>
        /// Callable from any thread. The list box update is marshalled through Invoke when needed,
        /// but the history and report copies run on the calling thread.
        /// </summary>
        public void SafeAddEntry(string str, int pos)
        {
            // Off the UI thread, the call goes through the outerAddEntry delegate with str and pos
            // packed in that order, and Invoke blocks until the UI thread has run it.
            if (logListBox.InvokeRequired)
            {
                object[] paramm=new object[]{str,pos};
                logListBox.Invoke(outerAddEntry, paramm);
            }
            else
                AddEntry(str, pos);
            // A null str here makes SaveInHistoryFile reopen the history file instead of writing a
            // line.
            if (saveHistory)
            {
                SaveInHistoryFile(str);
            }
            // Each reporting worker whose InLstReport flag is set adds its own timestamped copy of
            // the line to taskTwoPort.
            if (osn_pl.InLstReport)
            {
                // Gives day.month.year followed by hours:minutes:seconds. "00" is only a minimum
                // width, so the year prints in full and a time of 9:07:03 prints as "09:07:03".
                string res = string.Format("{0:00}.{1:00}.{2:00}  {3:00}:{4:00}:{5:00}",
                    DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year,
                    DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                taskTwoPort.AddlstReport(res + "   " + str);
            }
            if (rez_pl != null && rez_pl.InLstReport)
            {
                string res = string.Format("{0:00}.{1:00}.{2:00}  {3:00}:{4:00}:{5:00}",
                    DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year,
                    DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                taskTwoPort.AddlstReport(res + "   " + str);
            }
        }
        /// <summary>
        /// Set one from string to log file
        /// </summary>
        /// <param name="entry">log string</param>
        private void SaveInHistoryFile(string entry)
        {
            // Does two jobs, chosen by entry: null opens the file, and any other value appends a
            // line.
            try
            {
                // FileMode.Create empties an existing history file. FileShare.Read lets other
                // readers open it while this writer holds it.
                if (entry == null)
                {
                    f = System.IO.File.Open(fileNameForHistory, System.IO.FileMode.Create,
                                System.IO.FileAccess.ReadWrite, System.IO.FileShare.Read);                        
                    // The file is written as UTF-16 through the writer held in swr, and swr stays
                    // open for all later calls.
                    swr = new StreamWriter(f, System.Text.Encoding.Unicode);
                }
                else
                {
                    string t = string.Format("{0:00}.{1:00}.{2:00}  {3:00}:{4:00}:{5:00}", DateTime.Now.Day,
                        DateTime.Now.Month, DateTime.Now.Year,
                        DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                    // If the file was never opened, swr is null and the entry is dropped without
                    // any error.
                    if (swr != null)
                    {
                        // Locking on swr serialises writes from different logging threads. The
                        // Flush after each line puts it on disk at once.
                        lock (swr)
                        {
                            swr.WriteLine(t + "   " + entry);
                            swr.Flush();
                        }
                    }
                }
            }
            catch (Exception )
            {
                // Every exception in either branch ends here.
                MessageBox.Show(string.Format("При открытии файла {0} произошла ошибка.\r\n {1}", fileNameForHistory, 
                    "Либо запускается второй экземпляр приложения, либо отсутствуют права на запись файлов"), "Ошибка", MessageBoxButtons.OK);
                // Turning saveHistory off makes SafeAddEntry stop calling this method, so the
                // message box appears only once.
                saveHistory = false;
            }
        }
        
        /// <summary>
        /// pos 0 appends a new line. A negative pos overwrites the line that many places from the
        /// end, for example -1 replaces the last line, which allows an in-place progress line.
        /// </summary>
        private void AddEntry(string str,int pos)
        {
            string res = string.Format("{0:00}.{1:00}.{2:00}  {3:00}:{4:00}:{5:00}",
                              DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year,
                              DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            // bLock records whether Monitor.Enter actually took the lock, so the finally block
            // releases it only if it did.
            bool bLock=false;
            try
            {
                Monitor.Enter(logListBox, ref bLock);
                if (pos == 0)
                    logListBox.Items.Add(res + "   " + str);
                else
                    logListBox.Items[logListBox.Items.Count + pos] = res + "   " + str;
                // The last line is selected after each change, which keeps the newest entry
                // scrolled into view.
                logListBox.SetSelected(logListBox.Items.Count - 1, true);
            }
            finally
            {
                if (bLock)
                    Monitor.Exit(logListBox);
            }
        }

        /// <summary>
        /// проверка, что список дочерних устройств приписанных к платам совпадает в основном и резервом коммуникаторах ПО
        /// </summary>
        public bool ProverkaChildrnListEqual(BaseDevice dev, bool fromsizaConf, bool sendWarning)
        {
            // Starts as true, so it stays true whenever a check cannot be made: no home tree node,
            // null dev, a board of another type, no stored list, either list null, or an
            // exception.
            bool is_complete = true;
            try
            {
                
                // The reference list comes from the device in the home node of the main tree.
                if (homeNodeOsnPHTree != null && dev != null)
                {
                    BaseDevice osnDev = (BaseDevice)homeNodeOsnPHTree.Tag;
                    // Only PHE_C_PANEL and PHE_E_PANEL boards keep per-concentrator child lists to
                    // compare against.
                    if (osnDev.DevType == DEVICES.PHE_C_PANEL || osnDev.DevType == DEVICES.PHE_E_PANEL)
                    {
                        if (osnDev.TestPoChildrtCount() != 0)
                        {
                            UInt64 fAdress = dev.FullAdress;
                            // Fetches the list the board stores for the concentrator at
                            // dev.FullAdress.
                            List<ChildrnDeviceFind> lstOneGroup = osnDev.GetOneTestPoChildrt(fAdress);
                            // The device's own list is requested with true when it was read from
                            // the device (READED_OK or READED_NOT_EQUAL) or when fromsizaConf is
                            // set, and with false otherwise.
                            List<ChildrnDeviceFind> lstOne = dev.StatProg == StateProg.READED_OK ||
                                dev.StatProg == StateProg.READED_NOT_EQUAL || fromsizaConf ? dev.GetChildrnList(true) : dev.GetChildrnList(false);
                            // Worked example: board list {1,2} and concentrator list {2,3}.
                            // Address 1 is not found in the first loop and address 3 is not found
                            // in the second, so the result is false.
                            if (lstOneGroup != null && lstOne != null)
                            {
                                StringBuilder strb = new StringBuilder(String.Format("В плате для концентратора {0} :", StaticFunction.getAddressText(fAdress)));
                                
                                ChildrnDeviceFind fndOne;
                                
                                // The two lists are compared by Adress in both directions, so
                                // a child missing from either side makes the result false;
                                // duplicate addresses are not detected.
                                foreach (ChildrnDeviceFind one in lstOneGroup)
                                {
                                    strb.Append(one.AddInLog());
                                    if ((fndOne = lstOne.Find(uu => uu.Adress == one.Adress)) == null) is_complete = false;
                                }
                                // Each list is written to the user log as a single line, built
                                // from every entry's AddInLog text.
                                PelreVikMain.AddUserLogEntry(strb.ToString());
                                strb = new StringBuilder(String.Format("У концентратора {0} :", StaticFunction.getAddressText(fAdress)));
                                foreach (ChildrnDeviceFind one in lstOne)
                                {
                                    strb.Append(one.AddInLog());
                                    if ((fndOne = lstOneGroup.Find(uv => uv.Adress == one.Adress)) == null) is_complete = false;
                                }
                                PelreVikMain.AddUserLogEntry(strb.ToString());
                            }
                            if (sendWarning)
                            {
                                PelreVikMain.AddUserLogEntry("Список дочерних устройств, сформированных для записи в концентратор не совпадает со списком сщхраненном для него в плате");
                            }

                        }
                        else
                        {
                            // With no stored list there is nothing to compare, so the method
                            // returns true, optionally after logging that the list is absent.
                            if (sendWarning)
                            {
                                PelreVikMain.AddUserLogEntry("Отсутствуют сведения о прописанному в плату списку устройств");
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged, not rethrown, and the value of is_complete at that point
                // is returned.
                PelreVikMain.AddException(e);
            }
            return is_complete;
        }

        /// <summary>
        /// Creates a new reserve worker, rez_pl, only when some board has a reserve-side row and
        /// has no adapter address. Otherwise any existing rez_pl is left untouched.
        /// </summary>
        private void SetOptionForReserveDevice()
        {
            // проверка, что платы возможно записывать двумя коммуникаторами
            CfgDataSet.devicesRow[] rowD = null;
            string sel;
            // A nonzero AdapterAddress switches to the query that selects boards through the
            // adapter.
            if (AdapterAddress != 0)
            {
                sel = GetString.GetStringByQueryDataSetString(QueryDataSetString.PlAllTypeUndoAdapter);
                rowD = (CfgDataSet.devicesRow[])srvdataW.devices.Select(sel);
            }
            else
            {
                sel = GetString.GetStringByQueryDataSetString(QueryDataSetString.PlAllType);
                rowD = (CfgDataSet.devicesRow[])srvdataW.devices.Select(sel);
            }
            //----- проверить на уровни в дереве
            foreach (CfgDataSet.devicesRow one1 in rowD)
            {
                // For each candidate board, this looks up rows that match the reserve offset
                // query.
                sel = GetString.GetStringByQueryDataSetString(QueryDataSetString.PlRezFroOffset, one1, 0);
                CfgDataSet.devicesRow[] devParentD = (CfgDataSet.devicesRow[])srvdataW.devices.Select(sel);
                if (devParentD.Length > 0 && one1.adapter_address==0)
                {
                    // Any earlier reserve worker is cleared before it is replaced. The method
                    // returns at the first match, so at most one worker is created.
                    if (rez_pl != null) rez_pl.Clear();
                    rez_pl = new DeviceWorker(this,0);                    
                    return;
                }
            }
            //объект взаимодействия не создается где пропишем платы    
        }
       
       
        /// <summary>
        /// Only the journal-reading tasks are checked. They need the main board to be found in the
        /// tree, and every other task passes.
        /// </summary>
        public bool CanDoSelectedCommand(SELECTED_ACTION task)
        {
            bool ret = true;
            switch(task)
            {                
                case SELECTED_ACTION.READ_JURNAL:
                case SELECTED_ACTION.READ_JURNAL_FAULT:
                case SELECTED_ACTION.READ_JURNAL_FIRE:
                case SELECTED_ACTION.READ_JURNAL_MASK:
                case SELECTED_ACTION.READ_JURNAL_A:
                case SELECTED_ACTION.READ_JURNAL_A_ALL:
                    // The first journal case falls through to this shared check, so all six
                    // journal actions apply the same condition.
                    BaseDevice dev=FindOsnPHDeviceInTree(true,false);
                    if(dev==null) ret=false;                   
                    break;
            }
            // The user sees a warning whenever the answer is false, so callers do not need to
            // report it again.
            if(!ret)
            {
                System.Windows.Forms.MessageBox.Show(this, " Задача не может быть выполнена из-за отсутствия доступа к основной плате",
                     "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return ret;
        }

        /// <summary>
        /// Called when port opening finishes. Success leads straight to UpdateData; failure first
        /// resets the connection controls and task lists.
        /// </summary>
        public void EndComPortConnected()
        {
            bool resPLConnected = false;
            // The reserve port counts only if a reserve board exists, it uses its own second port
            // and its worker exists. Success needs the main port connected without a creation
            // error, plus the same for the reserve port when it counts.
            if (rezPLExist && rezPLTwoPort && rez_pl != null)
                resPLConnected = true;
            //-------
            if (osn_pl.PortConnected && !osn_pl.ErrorCreate &&
                (!resPLConnected || ( rez_pl.PortConnected && !rez_pl.ErrorCreate)))
            {
                // On success, each port that connected is logged with its COM number, error flag,
                // state and Flag_do_adres.
                if (osn_pl.PortConnected)
                    PelreVikMain.AddUserLogEntry(string.Format("EndComPortConnected->" +
                            " и подключились к порту  COM{0} error {1} cстатус {2} флаг {3}  {4}",
                        portNumber, osn_pl.ErrorCreate, osn_pl.PortConnected,
                        osn_pl.StateDriveProg, Flag_do_adres));
                if (resPLConnected && rez_pl != null && rez_pl.PortConnected)
                    PelreVikMain.AddUserLogEntry(string.Format("EndComPortConnected->" +
                            " и подключились к порту  COM{0} error {1} cстатус {2} флаг {3}  {4}",
                        portNumberRes, rez_pl.ErrorCreate, rez_pl.PortConnected,
                        rez_pl.StateDriveProg, Flag_do_adres));
                UpdateData();
            }
            else
            {               
                // On failure, only the side or sides that failed are logged.
                if (!osn_pl.PortConnected || osn_pl.ErrorCreate)
                    PelreVikMain.AddUserLogEntry(string.Format("EndComPortConnected->" +
                            " не смогли подключиться к порту  COM{0} ошибка создания объекта ZBUSServer {1} cстатус {2} флаг {3} ",
                        portNumber, osn_pl.ErrorCreate, osn_pl.PortConnected,
                        osn_pl.StateDriveProg));
                if (resPLConnected && (!rez_pl.PortConnected || rez_pl.ErrorCreate))
                    PelreVikMain.AddUserLogEntry(string.Format("EndComPortConnected->" +
                            " не смогли подключиться к порту  COM{0} ошибка создания объекта ZBUSServer {1} cстатус {2} флаг {3} ",
                        portNumberRes, rez_pl.ErrorCreate, rez_pl.PortConnected,
                        rez_pl.StateDriveProg));
                // Both workers are sent DO_OPEN_COM with false, the main one before the reserve
                // one, and the main worker is marked disconnected.
                osn_pl.DoTask(SELECTED_ACTION.DO_OPEN_COM, false);
                osn_pl.PortConnected = false;
                currentCommand = SELECTED_ACTION.NOT_SELECTED;
                cmbTasks.SelectedValue = GetString.GetStringBySELECTED_ACTION(SELECTED_ACTION.NOT_SELECTED);
                if(resPLConnected &&  rez_pl!=null)
                    rez_pl.DoTask(SELECTED_ACTION.DO_OPEN_COM, false);
                // Puts the form back into its not-connected state: only Connect is enabled, the
                // task combo is disabled, lstTask and lstReport are emptied, and Flag_do_adres is
                // cleared.
                btnDeviceConnect.Enabled = true;
                btnDeviceDisconnect.Enabled = false;
                btnTaskMake.Enabled = false;
                cmbTasks.Enabled = false;
                lstTask.Clear();
                lstReport.Clear();
                Flag_do_adres = false;
                UpdateData();
            }
        }

        /// <summary>
        /// заполнить список задач для платы
        /// </summary>
        public void FillCmbTasksList()
        {
                // общие действия с платой
                lstTask.Add((byte)1, SELECTED_ACTION.READ_CONFIG_ALL);
                // Keys are byte values and are appended to lstTask without clearing it first; the
                // failure path of EndComPortConnected is one place where it gets emptied. Keys 5
                // and 6 follow the rule given below.
                lstTask.Add((byte)2, SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT);
                
                lstTask.Add((byte)3, SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT);
                lstTask.Add((byte)4, SELECTED_ACTION.READ_VERSION);
                // With oneFileAdres set, the configuration write tasks (keys 5 and 6)
                // are left out, so the keys are not contiguous.
                if (!oneFileAdres)
                {
                    lstTask.Add((byte)5, SELECTED_ACTION.WRITE_CONFIG);
                    lstTask.Add((byte)6, SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI);
                }
                // общие действия с концентратором
                if (homeNodeOsnPHTree != null && (homeNodeSelectTree == homeNodeTree ||
                        GetString.isAdapterType(((BaseDevice)homeNodeTree.Tag).DevType)))
                {                          
                    // выборочное
                    lstTask.Add((byte)7, SELECTED_ACTION.READ_JURNAL);
                    lstTask.Add((byte)8, SELECTED_ACTION.READ_JURNAL_MASK);
                    lstTask.Add((byte)9, SELECTED_ACTION.READ_JURNAL_FIRE);
                    lstTask.Add((byte)10, SELECTED_ACTION.READ_JURNAL_FAULT);
                    lstTask.Add((byte)11, SELECTED_ACTION.READ_JURNAL_A);
                    lstTask.Add((byte)12, SELECTED_ACTION.READ_JURNAL_A_ALL);     
                }
                // состояние, отключение, активация и сброс
                lstTask.Add((byte)22, SELECTED_ACTION.READ_STATE);
                lstTask.Add((byte)23, SELECTED_ACTION.READ_STATE_A1A0);
                lstTask.Add((byte)24, SELECTED_ACTION.MASKED);
                lstTask.Add((byte)25, SELECTED_ACTION.UNMASKED);
                lstTask.Add((byte)26, SELECTED_ACTION.MASKED_CHILDRN);
                lstTask.Add((byte)27, SELECTED_ACTION.UNMASKED_CHILDRN);
                lstTask.Add((byte)28, SELECTED_ACTION.ACTIVATE_CHILDRN);
                lstTask.Add((byte)29, SELECTED_ACTION.DEACTIVATE_CHILDRN);
                lstTask.Add((byte)30, SELECTED_ACTION.RESET);
                // Tasks 13–21, including loading programs and erasing memory or configuration,
                // appear only with ACCESSTYPE.FULL. Their keys sit between the journal keys (7–12)
                // and the state keys (22–30).
                if (access == (int)ACCESSTYPE.FULL)
                {
                    lstTask.Add((byte)13, SELECTED_ACTION.WRITE_PARAM); 
                    lstTask.Add((byte)14, SELECTED_ACTION.READ_DATE_BUILD);                    
                    lstTask.Add((byte)15, SELECTED_ACTION.WRITE_PRG); // Загрузка программы
                    lstTask.Add((byte)16, SELECTED_ACTION.WRITE_BOOT); // Загрузка загрузчика
                    lstTask.Add((byte)17, SELECTED_ACTION.WRITE_PACK_PRG); // Загрузка программы
                    lstTask.Add((byte)18, SELECTED_ACTION.ERASE_MEMORY_0); // ERASE_MEMORY_0,  //  очистить область данных
                    lstTask.Add((byte)19, SELECTED_ACTION.ERASE_MEMORY_1); // Обнулить все признаки запись-не записано и 0000h ошибки - очистить
                    lstTask.Add((byte)20, SELECTED_ACTION.WRITE_CONFIGURATION);
                    lstTask.Add((byte)21, SELECTED_ACTION.ERASE_CONFIGURATION);
                }
                // The log records the final task count, so a missing group can be spotted.
                PelreVikMain.AddUserLogEntry(string.Format("FillCmbTasksList->всего {0} oneFileAdres {1}", lstTask.Count, oneFileAdres));
        }
        /// <summary>
        /// заполнить список отчетов для платы
        /// </summary>
        public void FillCmbReportsList()
        {
                // общие действия с платой
                lstReport.Add((byte)1, SELECTED_REPORT.CURRENT_ADRESS);
                // Reports 1 and 2 are always offered. In oneFileAdres mode they are the only ones.
                lstReport.Add((byte)2, SELECTED_REPORT.ADAPTER_ADR_READ);
                // Reports 7–12 need oneFileAdres to be off and the same home-node condition that
                // FillCmbTasksList uses for the journal tasks.
                if (!oneFileAdres)
                {
                    //// общие действия с концентратором
                    if (homeNodeOsnPHTree != null && (homeNodeSelectTree == homeNodeTree ||
                        GetString.isAdapterType(((BaseDevice)homeNodeTree.Tag).DevType)))
                    {
                    lstReport.Add((byte)7, SELECTED_REPORT.PLATES_CUR);
                    lstReport.Add((byte)8, SELECTED_REPORT.JURNAL_MASK);
                    lstReport.Add((byte)9, SELECTED_REPORT.JURNAL_FIRE);
                    lstReport.Add((byte)10, SELECTED_REPORT.JURNAL_FAULT);
                    lstReport.Add((byte)11, SELECTED_REPORT.JURNAL_A);
                    lstReport.Add((byte)12, SELECTED_REPORT.JURNAL_A_ALL);
                    }
                }
            // The log records the final report count together with the oneFileAdres flag.
            PelreVikMain.AddUserLogEntry(string.Format("FillCmbReportsList->всего {0} oneFileAdres {1}", lstReport.Count, oneFileAdres));

        }

        private void ReadWriteForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shutdown order is: clear both workers, clear the form, wait for each worker in turn,
        /// then dispose.
        /// </summary>
        private void ReadWriteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ReadWriteForm: форму закрываем");
            if (rez_pl != null) rez_pl.Clear();
            if (osn_pl != null) osn_pl.Clear();
            Clear();
            // Each loop polls every 100 ms, up to 30 times, until the worker reports READY_OK or
            // ABSENT. That is up to about 3 s per worker and 6 s in total on the UI thread.
            int iii = 0;
            while (rez_pl != null && iii < 30 && rez_pl.StateDriveProg != ZBUS_NOTICES_PROG.READY_OK 
                && rez_pl.StateDriveProg != ZBUS_NOTICES_PROG.ABSENT)
            {
                Thread.Sleep(100);
                iii++;
            }
            iii = 0;
            while (osn_pl != null && iii < 30 && osn_pl.StateDriveProg != ZBUS_NOTICES_PROG.READY_OK 
                && osn_pl.StateDriveProg != ZBUS_NOTICES_PROG.ABSENT)
            {
                Thread.Sleep(100);
                iii++;
            }
            PelreVikMain.AddUserLogEntry("ReadWriteForm: форма закрыта.");
            // The form is disposed even if a worker never reaches READY_OK or ABSENT within its 30
            // tries.
            Dispose();
        }

        private void TasksToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void TargetNetworkTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Any button other than the left one, for example a right click, toggles whether the
            // device is excluded from configuration.
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                // ChangeDeviceInclude returns true when the node has just been struck out, which
                // is logged as configuration being forbidden.
                bool con_include = ChangeDeviceInclude(e.Node);
                if (con_include)
                    PelreVikMain.AddUserLogEntry("ReadFormForm: запрещено конфигурирование устройства " + e.Node.Text);
                else
                    PelreVikMain.AddUserLogEntry("ReadFormForm: запрет конфигурирование устройстваотменен " + e.Node.Text);
            }
        }

        /// <summary>
        /// Setting Checked inside this handler raises AfterCheck again on the same thread with an
        /// action other than ByMouse. The re-entrant lock allows those nested calls, and they skip
        /// the propagation branch.
        /// </summary>
        private void TargetNetworkTree_AfterCheck(object sender, TreeViewEventArgs e)
        {            
            bool lockWas = false;
            try
            {
                Monitor.Enter(this, ref lockWas);
                // The node Tag is read as WriteTreeNodeState; branch nodes get theirs created on
                // the first mouse click below.
                WriteTreeNodeState jj = (WriteTreeNodeState)e.Node.Tag;
                // PO-type nodes with a full address from 31 to 255 (0x1F–0xFF) cannot be
                // unchecked: an uncheck is reversed at once. These nodes skip ResetChekDown.
                if (jj != null && GetString.isPoType(jj.DevType) && jj.Fulladdress < 0x100 && jj.Fulladdress > 30)
                {
                    if (!e.Node.Checked)
                    {
                        e.Node.Checked = true;
                    }                    

                }
                else
                {                    
                    // Only branch nodes (nodes with children) spread their state downward. Leaf
                    // nodes go straight to ResetChekDown.
                    if (e.Node.GetNodeCount(false) != 0) // уровни не листовые
                    {

                        // Only a user click spreads the state. Programmatic changes, including the
                        // ones made below, do not.
                        if (e.Action == TreeViewAction.ByMouse)
                        {
                            // The first click on a branch only creates the WriteTreeNodeState counters for it
                            // and its child branches, without propagating.
                            if (e.Node.Tag == null)
                            {
                                // Child branches get their own counters here, so they can be
                                // counted on later clicks.
                                e.Node.Tag = new WriteTreeNodeState();
                                foreach (object y in e.Node.Nodes)
                                {
                                    TreeNode tL1 = (TreeNode)y;
                                    if (tL1.GetNodeCount(false) != 0)
                                    {
                                        if (tL1.Tag == null)
                                            tL1.Tag = new WriteTreeNodeState();
                                    }
                                }
                            }
                            else
                            {
                                // Unchecking counts the click, resets the counters of the child
                                // branches, and always clears up to three levels below the node.
                                if (e.Node.Checked == false)
                                {
                                    // кол-во признаков проставленных в узлах  меньших на уровень вниз
                                    ((WriteTreeNodeState)e.Node.Tag).NumCheck = ((WriteTreeNodeState)e.Node.Tag).NumCheck + 1;
                                    // Zeroing the child branches' counters means their next check
                                    // restarts the count from zero.
                                    foreach (object y in e.Node.Nodes)
                                    {
                                        TreeNode tL1 = (TreeNode)y;
                                        if (tL1.GetNodeCount(false) != 0)
                                        {
                                            WriteTreeNodeState tN1 = (WriteTreeNodeState)tL1.Tag;
                                            if (tN1 != null)
                                                if (tN1.NumCheck != 0)
                                                    tN1.NumCheck = 0;
                                        }
                                    }
                                    // распространяем вниз
                                    foreach (object y in e.Node.Nodes)
                                    {
                                        // Covers children, grandchildren and great-grandchildren.
                                        // Deeper levels are not touched here.
                                        TreeNode tL1 = (TreeNode)y;
                                        tL1.Checked = e.Node.Checked;
                                        if (tL1.GetNodeCount(false) != 0)
                                        {
                                            foreach (object x in tL1.Nodes)
                                            {
                                                TreeNode tL2 = (TreeNode)x;
                                                tL2.Checked = e.Node.Checked;
                                                if (tL2.GetNodeCount(false) != 0)
                                                {
                                                    foreach (object u in tL2.Nodes)
                                                    {
                                                        TreeNode tL4 = (TreeNode)u;
                                                        tL4.Checked = e.Node.Checked;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // кол-во признаков проставленных в узлах  меньших на уровень вниз
                                    ((WriteTreeNodeState)e.Node.Tag).NumCheck = ((WriteTreeNodeState)e.Node.Tag).NumCheck + 1;
                                    // Checking also counts the click and resets the counters of
                                    // the child branches.
                                    foreach (object y in e.Node.Nodes)
                                    {
                                        TreeNode tL1 = (TreeNode)y;
                                        if (tL1.GetNodeCount(false) != 0)
                                        {
                                            WriteTreeNodeState tN1 = (WriteTreeNodeState)tL1.Tag;
                                            if (tN1 != null)
                                                if (tN1.NumCheck != 0)
                                                    tN1.NumCheck = 0;
                                        }
                                    }

                                    // флажок стал в значение TRUE
                                    if (((WriteTreeNodeState)e.Node.Tag).NumCheck == 4 || ((WriteTreeNodeState)e.Node.Tag).NumCheck == 5)
                                    {
                                        // A check spreads downward only when the node's counter
                                        // has reached 4 or 5. For example, a counter of 3 becomes
                                        // 4 on this click, so the subtree is checked and the
                                        // counter goes back to 0.
                                        foreach (object y in e.Node.Nodes)
                                        {
                                            TreeNode tL1 = (TreeNode)y;
                                            tL1.Checked = e.Node.Checked;
                                            if (tL1.GetNodeCount(false) != 0)
                                            {
                                                foreach (object x in tL1.Nodes)
                                                {
                                                    TreeNode tL2 = (TreeNode)x;
                                                    tL2.Checked = e.Node.Checked;
                                                    if (tL2.GetNodeCount(false) != 0)
                                                    {
                                                        foreach (object u in tL2.Nodes)
                                                        {
                                                            TreeNode tL4 = (TreeNode)u;
                                                            tL4.Checked = e.Node.Checked;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        ((WriteTreeNodeState)e.Node.Tag).NumCheck = 0;
                                    }
                                }
                            }
                        }
                    }
                    // Runs for every node outside the PO range, including the nodes changed by the
                    // propagation above.
                    ResetChekDown(e.Node);
                }
                
            }
            finally
            {
                if (lockWas) Monitor.Exit(this);
            }           
        }

        /// <summary>
        /// Takes the check off a node whose ancestors do not allow it, or whose settings have not
        /// been saved (IsNotConSave). Taking it off raises AfterCheck again for that node.
        /// </summary>
        private static void ResetChekDown(TreeNode eNode)
        {
            // Root nodes are never changed.
            if (eNode.Parent != null)
            {
                // проверить цепочку вверх
                if (eNode.Parent.Parent != null)
                {
                    // Grandparents that are Modbus adapters (RW or RO) do not need to be checked
                    // themselves.
                    WriteTreeNodeState pn = (WriteTreeNodeState)eNode.Parent.Parent.Tag;
                    // && binds tighter than ||, so the node is unchecked if its parent is
                    // unchecked, or if its grandparent is an unchecked non-adapter device.
                    if (pn.DevType != DEVICES.MODBUS_ADAPTER_RW && pn.DevType != DEVICES.MODBUS_ADAPTER_RO &&
                        !eNode.Parent.Parent.Checked || !eNode.Parent.Checked)
                    {
                        // если узел не сконфигурирован - снять флаг - возмодно он был устаналвиен выше
                        if (eNode.Checked)
                            eNode.Checked = false;
                    }
                    // A node whose settings have not been saved is never left checked, whatever
                    // its ancestors' state.
                    if (((WriteTreeNodeState)eNode.Tag).IsNotConSave && eNode.Checked)
                        eNode.Checked = false;
                }
                else
                {
                    // On the second level, only the parent matters, and a Modbus adapter parent
                    // does not need to be checked.
                    WriteTreeNodeState pn = (WriteTreeNodeState)eNode.Parent.Tag;
                    if (pn.DevType != DEVICES.MODBUS_ADAPTER_RO && pn.DevType != DEVICES.MODBUS_ADAPTER_RW && 
                        !eNode.Parent.Checked)
                    {
                        // если узел не сконфигурирован - снять флаг - возмодно он был устаналвиен выше
                        if (eNode.Checked)
                            eNode.Checked = false;
                    }
                    // Same unsaved-settings rule as on deeper levels.
                    if (((WriteTreeNodeState)eNode.Tag).IsNotConSave && eNode.Checked)
                        eNode.Checked = false;
                }

            }
        }

        /// <summary>
        /// Only warns; e.Cancel is never set, so the check still happens and ResetChekDown in
        /// AfterCheck takes it off again.
        /// </summary>
        private void TargetNetworkTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
           
            Thread.Sleep(10);
            // проверить связь с родителем и использование        
            bool lockWas = false;
            try
            {
                Monitor.Enter(this, ref lockWas);
                // This branch applies to a user click that checks a node whose parent is
                // unchecked. It warns unless the parent is a Modbus adapter.
                if (!e.Node.Checked && e.Node.Parent != null && !e.Node.Parent.Checked && e.Action == TreeViewAction.ByMouse)
                {
                    WriteTreeNodeState pn = (WriteTreeNodeState)e.Node.Parent.Tag;
                    if (pn.DevType != DEVICES.MODBUS_ADAPTER_RW && pn.DevType != DEVICES.MODBUS_ADAPTER_RO)
                        MessageBox.Show(this, "Перед установкой флажка на устройство надо установить флажок на его родителя\r\n",
                            "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                if (!e.Node.Checked && e.Action == TreeViewAction.ByMouse)
                {
                    // Otherwise, checking a node whose settings have not been saved produces a
                    // warning.
                    WriteTreeNodeState pn = (WriteTreeNodeState)e.Node.Tag;
                    if (pn != null && pn.IsNotConSave)
                        MessageBox.Show(this, "Устройство не может быть отмечено для записи, поскольку настройка его параметров не завершена\r\n",
                            "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
            }
            finally
            {
                if (lockWas) Monitor.Exit(this);
            }
       
        }

        private void SelectNodeTree_BeforeCheck_1(object sender, TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// When the reserve board exists but shares the main COM port, only devices reachable over
        /// the current link may be checked. Each refusal sets Checked back to false, which raises
        /// this handler again with nothing to do.
        /// </summary>
        private void SelectNodeTree_AfterCheck_1(object sender, TreeViewEventArgs e)
        {
            // объект взаимодействия создается где пропишем платы
            if (e.Node.Checked)
            {
                if (rezPLExist && !rezPLTwoPort)  // только подключено  одно основное устройство
                {                           // каналы едины
                    // When the link device is the reserve board's home node, that home node is the
                    // only node that can be checked.
                    if (osn_pl!=null && osn_pl.DeviceLinkToCom != null && homeNodeResPHTree != null && 
                        osn_pl.DeviceLinkToCom==(BaseDevice) homeNodeResPHTree.Tag)
                    {
                        if (e.Node != homeNodeResPHTree)
                        {
                            // выдать предупреждение и отменить отметку об опрашиваемости выбранного узла
                            MessageBox.Show(this, "Невозможно обратиться к данному устройству при текущем подключении по com- порту.", Resources._str_Warning,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Node.Checked = false;
                        }
                    }
                    else 
                        if (osn_pl != null && osn_pl.DeviceLinkToCom != null && homeNodeResPHTree != null && 
                                osn_pl.DeviceLinkToCom != (BaseDevice)homeNodeResPHTree.Tag)
                    {
                        // When the link device is a different device, the reserve board's home
                        // node is the one node that cannot be checked.
                        if (e.Node == homeNodeResPHTree)
                        {
                            // выдать предупреждение и отменить отметку об опрашиваемости выбранного узла
                            MessageBox.Show(this, "Невозможно обратиться к данному устройству при текущем подключении по com- порту.", Resources._str_Warning,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Node.Checked = false;
                        }
                    }
                    else
                        if (osn_pl != null && osn_pl.DeviceLinkToCom != null &&
                            ((BaseDevice)e.Node.Tag).FullAdress < osn_pl.DeviceLinkToCom.FullAdress)
                    {
                            // выдать предупреждение и отменить отметку об опрашиваемости выбранного узла
                            MessageBox.Show(this, "Невозможно обратиться к данному устройству при текущем подключении по com- порту.", Resources._str_Warning,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // This case is reached only when there is no reserve home node. Nodes
                            // whose full address is below the link device's full address are
                            // refused.
                            e.Node.Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// сделать изменения для cтруктуры дерева - в случае если объект был исключен из конфигурации - отметить его зачеркиванием
        /// </summary>
        /// <param name="node"></param>
        private bool ChangeDeviceInclude(TreeNode node)
        {
            // Toggles strikeout on the node and then toggles every descendant with the same rules.
            // Returns true only if the node has just been struck out.
            Boolean isNowNotInclud = false;
            bool lockWas = false;
            try
            {
                // The lock is re-entrant, so the recursive calls below enter it again without
                // blocking.
                Monitor.Enter(this, ref lockWas);
                if (node.NodeFont != null)
                {
                    // A struck-out node returns to regular text only if its parent is not struck
                    // out. Under a struck-out parent it stays struck out and the method returns
                    // false.
                    if (node.NodeFont.Strikeout )
                    {
                        if (node.Parent != null)
                        {
                            if (node.Parent.NodeFont == null || node.Parent.NodeFont != null && !node.Parent.NodeFont.Strikeout)
                            {
                                node.NodeFont = new Font(node.NodeFont, FontStyle.Regular);
                            }
                        }
                        else
                        {
                            node.NodeFont = new Font(node.NodeFont, FontStyle.Regular);
                        }
                    }
                    else
                    {
                        // A node with its own regular font becomes struck out.
                        node.NodeFont = new Font(node.NodeFont, FontStyle.Strikeout);
                        isNowNotInclud = true;
                    }
                }
                else
                {
                    // A node with no font of its own takes the tree's font with strikeout.
                    node.NodeFont = new Font(TargetNetworkTree.Font, FontStyle.Strikeout);
                    isNowNotInclud = true;
                }                        
                // Children take the node's current Checked value. This raises check events for
                // them, and ResetChekDown then applies to each one.
                foreach (TreeNode one in node.Nodes)
                {
                    one.Checked = node.Checked;
                }
                if (node.Nodes != null)
                {
                    // Each child is toggled, not set to match the parent. For example, a regular
                    // child under a parent that has just been restored becomes struck out.
                    foreach (TreeNode n in node.Nodes)
                    {
                        // смена отображения 
                        ChangeDeviceInclude(n);  
                    }
                }
            }
            finally
            {
                if (lockWas) Monitor.Exit(this);
            }
            // Only the top-level caller uses this value; the results of the recursive calls are
            // ignored.
            return isNowNotInclud;
        }
    }
}
