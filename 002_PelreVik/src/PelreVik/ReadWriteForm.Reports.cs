/*
 * Builds HTML report files for this form and handles the device menu and the address-selection
 * tree. DoReport picks a panel journal or the device tree and gets a file name.
 * Jurnal_WriteFileBeg then opens the SpReports.HtmlWrite and writes the header rows, and
 * Jurnal_WriteFile or Tree_WriteFile writes the data rows. DoReport then closes the table and
 * document and writes the file. Report_WriteFile adds write-result rows to a writer that its
 * caller has already opened. The tree handlers show a context menu by device type, owner-draw
 * nodes with a red frame on homeNodeSelectTree, and enable the address button.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ZBUS;
using System.Collections.Generic;


namespace PelreVik
    {
    public partial class ReadWriteForm : BaseForm
        {
        #region Свойства
        /// <summary>
        /// Builds an HTML report of the chosen kind. Journal kinds need the panel at
        /// homeNodeOsnPHTree; READ_TrereDevice needs a device at homeNodeTree. If the needed node
        /// is null, or no journal matches, nothing is written and nothing is logged. Any exception
        /// is passed to PelreVikMain.AddException and not rethrown.
        /// </summary>
        public void DoReport(SELECTED_REPORT currentWorkReport, int flag_file){
            // GetString.NameFile fills this through ref; a null or empty name afterwards is
            // treated as the user refusing the report.
            string fileReport="";  // имя файла отчета
            // Stays empty unless a report was written or refused, so the logging at the end runs
            // only in those cases.
            string msgReport="";

            BaseDevice device;
            BaseDevice deviceInTree;
            SpReports.HtmlWrite hr=null;

            try{

                // Both Tags are cast to BaseDevice; a Tag of another type throws, and the catch
                // below passes that to AddException. Journal reports read device, while the tree
                // report uses deviceInTree only to check that a node is present.
                device = (homeNodeOsnPHTree!=null)?(BaseDevice)homeNodeOsnPHTree.Tag:null;
                deviceInTree = (homeNodeTree!=null)?(BaseDevice)homeNodeTree.Tag:null;
                hr = null;



                // The six journal kinds share one branch, and an inner switch picks which journal
                // of the panel to report.
                switch(currentWorkReport){
                    case SELECTED_REPORT.READ_JURNAL_A_ALL:
                    case SELECTED_REPORT.READ_JURNAL:
                    case SELECTED_REPORT.READ_JURNAL_FAULT:
                    case SELECTED_REPORT.READ_JURNAL_FIRE:
                    case SELECTED_REPORT.READ_JURNAL_MASK:
                    case SELECTED_REPORT.READ_JURNAL_A:
                        ActiveStateJur currJur=null;

                        // Each kind maps to one journal property; READ_JURNAL_A_ALL takes
                        // AutomaticJur while READ_JURNAL_A takes AbJur, and READ_JURNAL_FAULT
                        // takes MJur.
                        if(device!=null){
                            switch(currentWorkReport){
                                case SELECTED_REPORT.READ_JURNAL: currJur = device.CommonJur;break;
                                case SELECTED_REPORT.READ_JURNAL_A_ALL: currJur = device.AutomaticJur;break;
                                case SELECTED_REPORT.READ_JURNAL_A: currJur = device.AbJur;break;
                                case SELECTED_REPORT.READ_JURNAL_FAULT: currJur = device.MJur;break;
                                case SELECTED_REPORT.READ_JURNAL_FIRE: currJur = device.FJur;break;
                                case SELECTED_REPORT.READ_JURNAL_MASK: currJur = device.MaskJurr;break;
                            }
                        }
                        if(currJur !=null){

                            // A journal still being read is not reported; the user is only warned,
                            // and flag_do_report and the save buttons are left as they were.
                            if(!currJur.isJurReseived()){
                                MessageBox.Show(string.Format("Чтение журнала не было завершено.\r\n {1}","",
                                                              "Перед формированием отчета дождитесь завершения его чтения либо прервите процесс"),
                                                              "Предупреждение",MessageBoxButtons.OK);

                            }else{

                            // The flag and both save buttons are cleared before the file name is
                            // chosen, so they stay off even if the user then declines.
                            flag_do_report=false;
                            btnsaveReports.Enabled = false;
                            btnsaveReportAs.Enabled =false;

                            // формируем имя файла по умолчанию


                            GetString.NameFile( GetString.GetDefaultSmalNameFileForReport(currentWorkReport), ref fileReport);

                            // Only flag_file 2 replaces the default name with one the user picks,
                            // starting from the ReportPathTextBox setting; any other value keeps
                            // the default name.
                            if(flag_file == 2){
                                    fileReport=MainForm.GetTargetFileNameFromUser("html",
                                                                          PelreVik.Properties.Settings.Default.ReportPathTextBox,
                                                                          GetString.GetDefaultSmalNameFileForReport(currentWorkReport));
                            }

                            if((fileReport !=null) && (fileReport.Length>0)){
                                // Locking currJur keeps any other code that locks the same journal
                                // object from working on it while its rows are copied into the
                                // report.
                                lock(currJur){
                                    // hr comes back null when the user declines to overwrite an
                                    // existing file or the file cannot be opened; the body and
                                    // closing calls are then skipped.
                                    Jurnal_WriteFileBeg(currentWorkReport, fileReport, out hr);
                                    if(hr != null){

                                        Jurnal_WriteFile(currentWorkReport,device,currJur,hr);
                                        // Closing order matters: the table is closed, then the
                                        // document, and only then does OutDocument create the
                                        // output file.
                                        hr.EndTable();
                                        hr.EndDocument();
                                        hr.OutDocument(fileReport); // создание выходного файла
                                        hr = null;

                                    }
                                }
                                msgReport=string.Format(" Отчет {0} сформирован в файле {1}", GetString.GetStringBySELECTED_REPORT(currentWorkReport), fileReport);
                            }else
                                msgReport=string.Format(" От формирования отчета {0} отказались ",currentWorkReport);

                            }// end else чтение журнала было завершено
                        }// end if currJur!=null
                        break;
                    // The tree report always uses the default file name, with no dialog and no
                    // lock.
                    case SELECTED_REPORT.READ_TrereDevice:
                        if(deviceInTree !=null){
                            flag_do_report=false;
                            btnsaveReports.Enabled = false;
                            btnsaveReportAs.Enabled =false;
                            GetString.NameFile( GetString.GetDefaultSmalNameFileForReport(currentWorkReport), ref fileReport);
                            if((fileReport !=null) && (fileReport.Length>0)){

                                Jurnal_WriteFileBeg(currentWorkReport, fileReport, out hr);

                                if(hr != null){

                                    // Tree_WriteFile collects its own device list, so deviceInTree
                                    // is used only to check that a node is present.
                                    Tree_WriteFile(currentWorkReport,hr);
                                    hr.EndTable();
                                    hr.EndDocument();
                                    hr.OutDocument(fileReport); // создание выходного файла
                                    hr = null;

                                }
                                msgReport=string.Format(" Отчет {0} сформирован в файле {1}", GetString.GetStringBySELECTED_REPORT(currentWorkReport), fileReport);
                            }else
                                msgReport=string.Format(" От формирования отчета {0} отказались ",currentWorkReport);
                        }
                        break;// case for currentWorkReport=SELECTED_REPORT.READ_TrereDevice:
                }
                // One message goes both to the user log and to the form's own log through
                // SafeAddEntry.
                if(msgReport.Length>0){
                    PelreVikMain.AddUserLogEntry(msgReport);
                    SafeAddEntry(msgReport,0);

                }
            }catch (Exception ee)
                    {
                    PelreVikMain.AddException(ee);
                    }finally{

                    }
        }
        #endregion

        /// <summary>
        /// Returns false when the user declines to overwrite or StartDocument fails, and hr is then
        /// null. Otherwise hr is open with the document title, table title and header rows written,
        /// and the caller must write rows and close it. The callers in this file test hr rather
        /// than the return value.
        /// </summary>
        public bool Jurnal_WriteFileBeg(SELECTED_REPORT currentWorkReport, string fileNameForSave, out SpReports.HtmlWrite hr){

            string  titleForDoc="";
            string  titleForTable="";
            hr=null;
            bool ret_val = true;
            try{
                // The document title and the table caption come from two separate GetString
                // lookups for the same report kind.
                titleForDoc=GetString.GetTitleForReport(currentWorkReport);
                titleForTable=GetString.GetTitle1ForReport(currentWorkReport);

                // An existing file is deleted only after the user answers Yes; No sets ret_val to
                // false, so no writer is created.
                if((fileNameForSave !=null) && System.IO.File.Exists(fileNameForSave))
                {
                    if(MessageBox.Show(this,string.Format("Файл отчета {0} уже существовал, он будет перезаписан. Продолжить ?",fileNameForSave),
                                       "Предупреждение",
                                       MessageBoxButtons.YesNo)==DialogResult.Yes)
                    {
                        PelreVikMain.AddUserLogEntry(string.Format("Старый файл удален {0}",fileNameForSave));
                        System.IO.File.Delete(fileNameForSave);
                    }else{
                        ret_val =false;
                    }
                }
                if(ret_val){

                    List<string> headerGroup=null; // заголовок
                    List<string> headerFields=null; // заголовок
                    byte[] ws,ss, wf,sf;
                    // headerGroup becomes the first header row and headerFields the second. Each
                    // cell's two byte values come from ws/ss or wf/sf at the same index. For the
                    // tree kinds, the ss values 3 and 2 add up to the five field cells below them.
                    switch(currentWorkReport){
                        case SELECTED_REPORT.READ_TrereDevice:
                            headerGroup=new List<string>{"Устройство" ,"Состояние"};
                            headerFields=new List<string>{"Адрес ([A].[П].[К].A2)", "Тип устройства", "Версия", "Актуальность", "Работоспособность"};
                            ws=new byte[]{1,1};
                            ss=new byte[]{3,2};
                            wf=new byte[]{1,1,1,1,1};
                            sf=new byte[]{1,1,1,1,1};
                            break;
                        case SELECTED_REPORT.WRITE_TreeDevice:
                            headerGroup=new List<string>();
                            headerGroup=new List<string>{"Устройство" ,"Результат"};
                            headerFields=new List<string>{"Адрес ([A].[П].[К].A2)", "Тип устройства", "Версия", "Результат записи"," Уточнения"};
                            ws=new byte[]{1,1};
                            ss=new byte[]{3,2};
                            wf=new byte[]{1,1,1,1,1};
                            sf=new byte[]{1,1,1,1,1};

                            break;
                            // All journal kinds use one seven-cell header row, matching the seven
                            // strings Jurnal_WriteFile writes for each row; headerFields stays
                            // null, so no second row is written.
                            default:
                            headerGroup=new List<string>{"№ ", "Дата", "Время", "Зона", "Адрес ([К].[A2].[A1].[A0])", "Тип устройства"};
                            headerGroup.Add("Событие");
                            ws=new byte[]{1,1,1,1,1,1,1 };
                            ss=new byte[]{1,1,1,1,1,1,1 };
                            wf=new byte[]{1,1,1,1,1 };
                            sf=new byte[]{1,1,1,1,1 };
                            break;
                        }// end switch
                    // The writer is created for the file name, but nothing is usable until
                    // StartDocument succeeds.
                    hr=new SpReports.HtmlWrite(fileNameForSave);
                    if(!hr.StartDocument(titleForDoc)){
                        MessageBox.Show(String.Format( "При открытии файла {0} произошла ошибка.\r\n {1}",fileNameForSave,
                                                       "Либо запускается второй экземпляр приложения, либо отсутствуют права на запись файлов"),
                                        "Ошибка",MessageBoxButtons.OK);
                        ret_val =false;
                        hr=null;
                    }else{

                        // The table gets the second title and a white background.
                        hr.StartTable(titleForTable,"#FFFFFF");

                        if(headerGroup != null){
                            hr.StartRow();
                            // ws and ss are indexed by the same i, so each must be at least as
                            // long as headerGroup (two entries for the tree kinds, seven for
                            // journals).
                            for (int i=0;i <headerGroup.Count;i ++)
                                hr.WriteCell(headerGroup[i],HorizontalAlignment.Center,true, ws[i], ss[i]);
                            hr.EndRow();
                        }
                        if(headerFields != null){
                            hr.StartRow();
                            for (int i=0;i <headerFields.Count;i ++)
                                hr.WriteCell(headerFields[i],HorizontalAlignment.Center,true, wf[i], sf[i]);

                            hr.EndRow();
                        }

                    }

                }

            }catch (Exception ee)
            {
                PelreVikMain.AddException(ee);
            }


            return ret_val;
        }

        /// <summary>
        /// Expects hr to have been opened by Jurnal_WriteFileBeg and leaves closing it to the
        /// caller. It writes a summary line and then one seven-cell row for each journal row read;
        /// a null journal writes nothing.
        /// </summary>
        public void Jurnal_WriteFile( SELECTED_REPORT currentWorkReport,
                                     BaseDevice devPl,
                                     ActiveStateJur currJur,
                                     SpReports.HtmlWrite hr){

            if (currJur!=null){
                // Arguments {2} and {3} put the current date and time first, followed by the page
                // count KolPage and the count of rows read, KolRow.
                hr.WriteText(string.Format( "{2} {3} Всего страниц в журнале {0}  Из них прочитано {1}",
                                           currJur.KolPage,  currJur.KolRow,
                                            DateTime.Now.ToShortDateString(),DateTime.Now.ToShortTimeString()),HorizontalAlignment.Left);

                if(currJur.KolRow>0){
                    ActiveStateJurRow row;
                    // Journal rows are fetched 1-based, GetJurRow(1) up to GetJurRow(KolRow).
                    for (int i=0;i< currJur.KolRow ;i ++){
                        row = currJur.GetJurRow(i+1);
                        int nstr=row.N_str;
                        int zone=row.Zone;
                        // Day, month and year are each padded to at least two digits, so 5 March
                        // 2021 prints as 05.03.2021.
                        string data=string.Format("{2:d2}.{1:d2}.{0:d2}",row.DT.Year,row.DT.Month,row.DT.Day);
                        string time=string.Format("{0:d2}:{1:d2}:{2:d2}",row.DT.Hour,row.DT.Minute,row.DT.Second);

                        string adress="";
                        if(row.CU!=0)
                            adress=string.Format("{0}.{1}.{2}.{3}",row.CU,row.A2,row.A1,row.A0);
                        else
                            adress=string.Format("{0}.{1}.{2}", row.A2,row.A1,row.A0);



                        // span starts a new line and an opening bracket, so the extra event text
                        // appears under the main one in parentheses.
                        string messEV="", span="\r\n(";

                        // If the lookup throws, the code is logged and messEV stays empty, but the
                        // row is still written.
                        try{
                            NOTICES  ev_code=(NOTICES)row.Event_kod;
                            messEV= ZBUSBase.GetNoticeStringByCode(ev_code);
                        }catch(Exception ee){
                            PelreVikMain.AddUserLogEntry(string.Format("Неизвестный код сообщения {0}",row.Event_kod));
                        }
                        // A Kod_dop of zero means there is no extra event and nothing is appended.
                        if(row.Kod_dop!=0){
                            try{
                                NOTICES  ev_code=(NOTICES)row.Kod_dop;
                                messEV+=span;
                                messEV+= ZBUSBase.GetNoticeStringByCode(ev_code);
                                messEV+=")";
                            }catch(Exception ee){
                                PelreVikMain.AddUserLogEntry(string.Format("Неизвестный код сообщения {0}",row.Kod_dop));
                            }
                        }

                        // Zone 0 is shown as "-".
                        string sZone="-";
                        if(zone!=0) sZone=zone.ToString();

                        DEVICES typeDev=row.Typ_dev;
                        string typeDevStr=ZBUSBase.GetSmallStringByCodeP_J(typeDev);
                        // An unknown device type is shown as the raw byte row.Row[3] in
                        // parentheses.
                        if(typeDev==DEVICES.UNKNOWN) typeDevStr=String.Format("({0})", row.Row[3]);

                        try{
                            typeDev=(DEVICES)row.Type_dop; // это может оказаться автоматичсеким обьектом !!!
                        }catch(Exception ee){
                            typeDev=DEVICES.UNKNOWN;
                        }
                        string typeDevStr1=ZBUSBase.GetSmallStringByCodeP_J(typeDev);
                        if(typeDev==DEVICES.UNKNOWN) typeDevStr1=String.Format("({0})", row.Type_dop);



                        // The seven cells follow the default header order: number, date, time,
                        // zone, address, device type, event.
                        hr.WriteRow(new string[]{ nstr.ToString(), data, time,sZone,adress,typeDevStr, messEV});
                    }// end for i
                }//end if

            }


        }
        /// <summary>
        /// Writes a summary line and one five-cell row per device onto a writer that is already
        /// open; the caller closes it.
        /// </summary>
        public void Tree_WriteFile(SELECTED_REPORT currentWorkReport,
                                     SpReports.HtmlWrite hr){
            StringBuilder sbInfo=new StringBuilder(
                "Tree_WriteFile-> Устройства,  которых надо добавлять :");

            // sbInfo, which starts with its heading, is passed to AllDeviceInTree and logged after
            // the call, whether or not any devices come back.
            List<BaseDevice> deviceList=AllDeviceInTree(true,sbInfo);
            PelreVikMain.AddUserLogEntry(sbInfo.ToString());

            // With no devices, not even the summary line is written, so the table keeps only its
            // header rows.
            if(deviceList !=null && deviceList.Count>0)
            {

                // A device counts as read when StatProg is READED_OK or NEW_DEVICE_OK.
                int okRead=0;
                for(int i=0;i<deviceList.Count;i++){
                    if( deviceList[i].StatProg==StateProg.READED_OK
                       || deviceList[i].StatProg==StateProg.NEW_DEVICE_OK)
                        okRead++;
                }

                hr.WriteText(string.Format(
                    "{2} {3} Всего устройств {0}  Из них прочитано {1}", deviceList.Count(),  okRead,
                     DateTime.Now.ToShortDateString(),
                     DateTime.Now.ToShortTimeString()),
                     HorizontalAlignment.Left);



                for(int i=0;i<deviceList.Count;i++){
                    // Address fields are walked from last to first, zero fields are skipped, and
                    // the rest are joined with dots; fields {3,0,2,1} give 1, then 2, skip 0, then
                    // 3, so "1.2.3".
                    byte[] Ad= StaticFunction.getAddressFields(deviceList[i].FullAdress);
                    sbInfo=new StringBuilder();
                    for(int j=Ad.Length-1;j>=0;j--)
                        if(Ad[j]!=0){
                        if(sbInfo.Length>0)
                            sbInfo.AppendFormat(".{0}", Ad[j] );
                        else
                            sbInfo.AppendFormat("{0}", Ad[j] );
                    }
                    string sAdress=sbInfo.ToString();
                    string typeDev=ZBUSBase.GetTypeStringByCodeP(deviceList[i].DevType);
                    // The version prints as "prefix,version", or empty when ver is null.
                    string versionDev=deviceList[i].ver!=null?String.Format("{0},{1}", deviceList[i].ver.VersijaPrefix,deviceList[i].ver.Versija):"";
                    string actuallityDev="";

                    // NOT_DEFINED leaves the text empty rather than printing a state name.
                    if(deviceList[i].StatDev!=StateDev.NOT_DEFINED)
                        actuallityDev=GetString.GetStringByStateDev(deviceList[i].StatDev);
                    string serviceDev="" ;
                    serviceDev=GetString.GetStringByStateProg(deviceList[i].StatProg);

                    // Cells go in this order: address, type, version, program state text, then
                    // device state text.
                    hr.WriteRow(new string[]{sAdress, typeDev, versionDev, serviceDev, actuallityDev});
                }
            }

        }

        /// <summary>
        /// Lists the devices of task followed by those of task_dop on a writer the caller opened.
        /// The five cells match the WRITE_TreeDevice header. task_dop may be null and then counts
        /// as zero devices. Exceptions are passed to AddException.
        /// </summary>
        public void Report_WriteFile(BaseAction task,
                                   SpReports.HtmlWrite hr ,BaseAction task_dop)
                                   {
            StringBuilder sbInfo;
            try{
                int kol_dop = task_dop==null?0:task_dop.GetDevCount();
                // Nothing is written when task has no devices, whatever task_dop holds.
                if(task.GetDevCount()>0)
			        {
                        int okTask=0;
                        for(int i=0;i<task.GetDevCount()+kol_dop;i++){
                            // Indexes below task's count read from task, and the rest from
                            // task_dop at an offset; with 3 and 2 devices, i = 3 reads task_dop
                            // index 0.
                            BaseDevice device= i<task.GetDevCount()  ?   task.GetRefDevFromList(i) : task_dop.GetRefDevFromList(i-task.GetDevCount());
                            // A write counts as successful when StatWriteProg is WRITED or
                            // WRITED_VERIFI_YES.
                            if( device.StatWriteProg==StateProg.WRITED_VERIFI_YES
                               || device.StatWriteProg==StateProg.WRITED)
                                okTask++;
                        }

                        hr.WriteText(string.Format(
                            "{2} {3} Всего устройств выбранных для записи конфигурации: {0}  Из них успешно записано:  {1}", task.GetDevCount()+kol_dop,
                              okTask ,
                             DateTime.Now.ToShortDateString(),
                             DateTime.Now.ToShortTimeString()),
                              HorizontalAlignment.Left);



                        for(int i=0;i<task.GetDevCount()+kol_dop;i++){
                            BaseDevice device= i<task.GetDevCount()  ?   task.GetRefDevFromList(i) : task_dop .GetRefDevFromList(i-task.GetDevCount());
                            byte[] Ad= StaticFunction.getAddressFields(device.FullAdress);
                            sbInfo=new StringBuilder();
                            for(int j=Ad.Length-1;j>=0;j--)
                                if(Ad[j]!=0){
                                if(sbInfo.Length>0)
                                    sbInfo.AppendFormat(".{0}", Ad[j] );
                                else
                                    sbInfo.AppendFormat("{0}", Ad[j] );
                            }
                            string sAdress=sbInfo.ToString();
                            string typeDev=ZBUSBase.GetTypeStringByCodeP(device.DevType);
                            string versionDev=device.ver!=null?string.Format("{0},{1}", device.ver.VersijaPrefix,device.ver.Versija):"" ;

                            string actuallityDev="";
                            if(device.StatDev!=StateDev.NOT_DEFINED)
                                        actuallityDev=GetString.GetStringByStateDev(device.StatDev);

                            // The device state text and the write-state text are joined with a
                            // space; the first part is empty for NOT_DEFINED.
                            string serviceDev=actuallityDev+" ";

                            serviceDev+=GetString.GetStringByStateWriteProg(device.StatWriteProg);
                            // Two spaces stay in the last cell unless verification errors are
                            // found below.
                            string verifyErrorText=@"  ";
                            if(device.ErrorVerifiSizeConfCount()>0){
                               // Key 0 carries a device type in its first byte. Any other key
                               // packs volume*256 + page, so key 770 prints as Том 3 Страница 2
                               // (770/256 = 3, 770%256 = 2).
                               UInt32[] SizeConfKey=device.GetErrorVerifiConfSizeKeyAll();//  SIZETOM_NOM
                                if (SizeConfKey!=null ){
                                    sbInfo=new StringBuilder( String.Format("Число страниц, для которых не пройдена верификация {0} :\n\r",
                                                                                  SizeConfKey.Length));
                                    for(int j=0;j<SizeConfKey.Length;j++)
                                        {
                                        byte[] ss=device.GetOneErrorVerifiConfSize(SizeConfKey[j]);
                                        // If the type cast or lookup throws, the UNKNOWN type text
                                        // is kept. A later non-zero key replaces this text with
                                        // the page list.
                                        if(SizeConfKey[j]==0 &&ss!=null &&ss.Length >0 ){
                                            string sPageErr=ZBUSBase.GetTypeStringByCodeP(DEVICES.UNKNOWN);
                                            try{
                                                DEVICES r=(DEVICES)ss[0];
                                                sPageErr=ZBUSBase.GetTypeStringByCodeP(r);
                                            }catch(Exception ee){
                                            }
                                            verifyErrorText=String.Format( "от устройств получен тип {0}", sPageErr);
                                            }
                                        if(SizeConfKey[j]!=0 &&ss!=null &&ss.Length >0 ){
                                            sbInfo.AppendFormat(" Том {0} Страница {1} {2} ",
                                                                SizeConfKey[j]/256, SizeConfKey[j]%256,  StaticFunction.getDataText(ss));
                                            // sbInfo grows with each failed page, so verifyErrorText ends up
                                            // with the header line plus every page listed so far.
                                            verifyErrorText=sbInfo.ToString();
                                        }

                                    }
                                }
                            }
                            hr.WriteRow(new string[]{sAdress, typeDev, versionDev, serviceDev, verifyErrorText});
                        }
                    }

            }catch(Exception ee)
                    {
                PelreVikMain.AddException(ee);
                    }

        }



        #region События главного меню Устройство
        /// <summary>
        /// Logs the sender and event types, and connects only when ChangeConnectAdress returns
        /// true.
        /// </summary>
        void tSMenuItemDoConnect_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(string.Format("DoConnect_Click-> {0} {1}",sender.GetType(),e.GetType()));
            if(ChangeConnectAdress()){
                DoConnectAdress();
            }
        }

        void tSMItemUndoConnect_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(string.Format("UndoConnect_Click-> {0} {1}",sender.GetType(),e.GetType()));
            // The disconnect runs after the log entry, with no check of its own.
            UnDoConnect();
        }


        void tSMenuItemGetVer_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(string.Format("GetVer_Click->{0} {1}",sender.GetType(),e.GetType()));
            // The command is passed through the currentCommand field rather than as an argument,
            // so it is set before DoSelectedCommand is called.
            this.currentCommand=SELECTED_ACTION.READ_VERSION;
            DoSelectedCommand();
        }




        #endregion

        void DoReadJurFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same pattern as the version read, except that the log entry is written after the
            // command runs.
            currentCommand = SELECTED_ACTION.READ_JURNAL_FAULT;
            DoSelectedCommand();
            PelreVikMain.AddUserLogEntry(string.Format("DoReadJurFToolStripMenuItem_Click-> {0} {1}",sender.GetType(),e.GetType()));
        }



        #region Выделение адреса для подключения









        /// <summary>
        /// A right click selects the node under the cursor before showing a menu. Panel types get
        /// cMStripNodePLat and all others get cMenuStripTreeNode. The node's Tag is cast to
        /// BaseDevice.
        /// </summary>
        private void SelectNodeTree_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button==System.Windows.Forms.MouseButtons.Right){
                Point position=new Point(e.X,e.Y);
                TreeNode node=SelectNodeTree.GetNodeAt(position);
                if(node!=null){
                    SelectNodeTree.SelectedNode=node;
                    switch(((BaseDevice)node.Tag).DevType){
                        case DEVICES.PHE_C_PANEL:
                        case  DEVICES.PHE_E_PANEL:
                            cMStripNodePLat.Show(SelectNodeTree,position);
                            break;
                        default:
                            cMenuStripTreeNode.Show(SelectNodeTree,position);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the node text at the top-left of its bounds. A selected node gets a highlight fill
        /// with white text, and the homeNodeSelectTree node gets a red frame.
        /// </summary>
        private void SelectNodeTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            Font nodeFont = e.Node.NodeFont;
            if (nodeFont == null) nodeFont = ((TreeView)sender).Font;


            Pen p1 = new Pen(Brushes.Black);

            // Inflating by 0,0 keeps the bounds unchanged, so nb is just a copy of e.Bounds.
            Rectangle nb=System.Drawing.Rectangle.Inflate(e.Bounds,0,0);
            System.Drawing.Point pLeftTop=new System.Drawing.Point(nb.Location.X,nb.Location.Y);

            // The measured size is narrowed by 2 and raised by 2; text measuring 80x15 gives a
            // 78x17 frame.
            System.Drawing.Size si=System.Windows.Forms.TextRenderer.MeasureText(e.Node.Text,nodeFont);
            si.Width-=2;
            si.Height+=2;
            System.Drawing.Rectangle newRect=new Rectangle(pLeftTop,si);
            // r1 moves in by one pixel and shrinks by one, so 78x17 becomes 77x16 at x+1,y+1, and
            // the fill stays inside the red frame.
            Rectangle r1=newRect;
            r1.X+=1;r1.Y+=1;
            r1.Size=new Size(r1.Width-1,r1.Height-1);
            if((e.State & TreeNodeStates.Selected) != 0)
            {
                // Выделенная
                SolidBrush b=new SolidBrush(System.Drawing.SystemColors.Highlight);
                e.Graphics.FillRectangle(b,r1);

                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, pLeftTop,Color.White);







            } else
            {
                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, pLeftTop,Color.Black);
            }
            if(homeNodeSelectTree==e.Node){
                Pen p=new Pen(Brushes.Red);
                e.Graphics.DrawRectangle(p, newRect);
            }
        }

        private void SelectNodeTree_MouseDown(object sender, MouseEventArgs e)
        {

            // Only a left click inside the node's own text bounds selects it; a click elsewhere on
            // the row does not.
            if(e.Button==System.Windows.Forms.MouseButtons.Left)
            {
                TreeNode node=SelectNodeTree.GetNodeAt(e.X,e.Y);
                if(node!=null && node.Bounds.Contains(e.X,e.Y)){
                    SelectNodeTree.SelectedNode=node;
                }

            }
        }

        void  SelectNodeTree_AfterSelect(System.Object sender, TreeViewEventArgs e)
        {
            // The select button is on only when a home node exists and a different node is
            // selected.
            if(homeNodeSelectTree!=null && homeNodeSelectTree!=SelectNodeTree.SelectedNode){
                this.btnSelectAddress.Enabled=true;
            }else
                this.btnSelectAddress.Enabled=false;

        }

        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on explicit disposal, not from
            // the finalizer path.
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
        }



}
