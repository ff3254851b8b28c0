/*
 * Builds and manages a form for reading and writing device configuration. The form holds a main
 * DeviceWorker (osn_pl), an optional reserve worker (rez_pl), task and report lists, and the
 * configuration dataset srvdataW. The public constructor first resets every field through
 * InitFieldsClass, then creates the controls, the worker and the datasets.
 * FormTargetNetworkTreeFromFile turns srvdataW rows, starting from the device in
 * homeNodeSelectTree, into TargetNetworkTree nodes. Each node carries a WriteTreeNodeState flagged
 * by IsNotCanSave. The lookup methods rebuild a node's key from the same root, find the node, and
 * test whether it is checked or struck out; the shared flags and addresses are read through
 * properties that lock on the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ZBUS;
using CynoVio;

namespace PelreVik
{
    public partial class ReadWriteForm : BaseForm
    {
        static StreamWriter swr;
        static Stream f;

        int access = 0;
        /// <summary>
        /// Bound in the constructor, by name, to this form's AddEntry method with the
        /// stringintparamdelegate signature; Delegate.CreateDelegate throws at run time if no
        /// matching instance method exists.
        /// </summary>
        private Delegate outerAddEntry;
        string FilePath = "";

        #region Описание класса DeviceDescription

        private RejimQork devUserSelector;
        /// <summary>
        /// InitFieldsClass clears RsrvPortList but never touches OsnPortList, so OsnPortList keeps
        /// its entries across Clear().
        /// </summary>
        public List<string> RsrvPortList = new List<string>();
        public List<string> OsnPortList = new List<string>();

        /// <summary>
        /// Zero means no connection method was chosen: GetStringByStatusString treats 0 that way,
        /// and InitFieldsClass resets it to 0.
        /// </summary>
        int portNumber = 0;
        
        private string filePathName;
        string filename;
        string datetime;
        /// <summary>
        /// FormTargetNetworkTreeFromFile, CreateTargetNetworkNode, IsNotCanSave and isAdapterInner
        /// all query this dataset. Both datasets are created empty in the public constructor, and
        /// Clear() does not replace them.
        /// </summary>
        private CfgDataSet srvdataW;
        private CfgDataSet srvdataR;
        ulong adapterAddress;
        bool doWriteAdapter;

        /// <summary>
        /// Created in the constructor inside a try whose exceptions are swallowed, so it can stay
        /// null; GetStringByStatusString checks for null before using it.
        /// </summary>
        public DeviceWorker osn_pl;

        private bool flag_do_adres;
        private bool flag_do_command;
        private bool flag_do_report;

        
        /// <summary>
        /// Together with rezPLTwoPort and homeNodeResPHTree, rezPLExist decides whether
        /// FormTargetNetworkTreeFromFile adds a second root for the reserve device.
        /// </summary>
        public bool rezPLExist;
        public bool isMainInFile;
        public bool oneFileAdres;
      
        /// <summary>
        /// Address of the device currently worked with; SetTypeDev, ClearStatusDevInTree and the
        /// HomeAdresDevice status text all look devices up by it.
        /// </summary>
        ulong fulladress;

        ZBUS.DEVICES TypeDev;

        int portNumberRes = 0;

        /// <summary>
        /// The Tag of homeNodeSelectTree must hold a BaseDevice, because the write-tree builders
        /// and FindNodeDeviceInWriteTree cast it directly; homeNodeTree is only the fallback root
        /// for lookups.
        /// </summary>
        private TreeNode homeNodeSelectTree;
        private TreeNode homeNodeTree;
        private TreeNode homeNodeOsnPHTree;


        /// <summary>
        /// Keyed by byte and emptied and refilled by SetTypeDev each time the device type changes.
        /// </summary>
        private SortedList<byte, SELECTED_ACTION> lstTask;
        private SortedList<byte, SELECTED_REPORT> lstReport;

        SELECTED_ACTION currentCommand;
        SELECTED_REPORT currentWorkReport;

        FlagDoSaveTRee flag_do_filesave = FlagDoSaveTRee.NO;
        public bool rezPLTwoPort;

        /// <summary>
        /// Испонительное устройство для подключения к устройству указанному как резервное
        /// </summary>
        public DeviceWorker rez_pl;

        SortedList<SELECTED_ACTION, BaseAction> actionLst = new SortedList<SELECTED_ACTION, BaseAction>();
        /// <summary>
        /// Root of the reserve device; its Tag is cast to BaseDevice when the second part of the
        /// write tree is built.
        /// </summary>
        private TreeNode homeNodeResPHTree;

        private TaskForTwoPort taskTwoPort;
        private string inst_pswd = "";
        private string admin_pswd = "";

        /// <summary>
        /// Every locked property below follows one pattern: reads and writes lock on the form
        /// object itself, so access from several threads is serialized with the other lock(this)
        /// sections.
        /// </summary>
        public bool Flag_do_command
        {
            get { bool b = false; lock (this) b = flag_do_command; return b; }
            set { lock (this) flag_do_command = value; }
        }
        public ulong Fulladress
        {
            get { ulong b = 0; lock (this) b = fulladress; return b; }
            set { lock (this) fulladress = value; }
        }
        public ulong AdapterAddress
        {
            get { ulong b = 0; lock (this) b = adapterAddress; return b; }
            set { lock (this) adapterAddress = value; }
        }
        public bool Flag_do_adres
        {
            get { bool b = false; lock (this) b = flag_do_adres; return b; }
            set { lock (this) flag_do_adres = value; }
        }

        public int PortNumberRes
        {
            get { int b = 0; lock (this) b = portNumberRes; return b; }
        }
        
        public int PortNumber
        {
            get { int b = 0; lock (this) b = portNumber; return b; }
        }
        
        //Запрашиваемое действие
        public SELECTED_ACTION CurrentCommand
        {
            get { SELECTED_ACTION a = SELECTED_ACTION.NOT_SELECTED; lock (this) a = currentCommand; return a; }
            set { lock (this) currentCommand = value; }
        }

        /// <summary>
        /// Установка типа выбранного устройства
        /// </summary>
        /// <param name="tD">
        /// тип устройства</param>
        public void SetTypeDev(ZBUS.DEVICES tD)
        {
            bool fl = false;
            // On a switch from a non-PO type to a PO type, the main device's node is looked up
            // once by Fulladress with type UNKNOWN and cached. Later PO-to-PO changes keep the
            // node already cached.
            if (GetString.isPoType(tD) && !GetString.isPoType(TypeDev))
            {
                fl = true;
                if (homeNodeOsnPHTree == null)
                {
                    homeNodeOsnPHTree = FindNodeDeviceInTree(Fulladress, ZBUS.DEVICES.UNKNOWN);
                }
            }
            TypeDev = tD;
            // Both lists are emptied before the fill methods run, so entries from the previous
            // device type do not linger; the lock serializes this refill with the other lock(this)
            // sections.
            lock (this)
            {
                lstTask.Clear();
                lstReport.Clear();
                FillCmbTasksList();
                FillCmbReportsList();
            }
        }

        #endregion//Описание класса DeviceDescription

        /// <summary>
        /// Selects the history label text in CleadStatusString and in the StatusSaveHistory case;
        /// Clear() resets it to false.
        /// </summary>
        private bool saveHistory = false;

        private string fileNameForHistory = "";

        #region Конструкторы класса ReadWriteForm
        /// <summary>
        /// Only reachable through the public constructor's this() chain, so field defaults are
        /// always set before any control is created.
        /// </summary>
        private ReadWriteForm()
        {
            InitFieldsClass();
        }

        /// <summary>
        /// Resets the per-connection fields and replaces lstTask and lstReport with new empty
        /// lists. Controls, the datasets and osn_pl are left as they are. Where a field is assigned
        /// twice, the later line wins: isMainInFile ends true and oneFileAdres ends false.
        /// </summary>
        private void InitFieldsClass()
        {
            rezPLTwoPort = false;
            inst_pswd = "";
            admin_pswd = "";
            devUserSelector = RejimQork.Devices;
            AdapterAddress = 0lu;
            doWriteAdapter = false;
            rezPLExist = false;
            oneFileAdres = true;
            isMainInFile = false;
            fulladress = 0;
            rezPLExist = false;
            portNumber = 0;
            isMainInFile = true;
            oneFileAdres = false;
            fulladress = 0;
            filePathName = "";
            filename = "";
            datetime = "";
            FilePath = "";
            TypeDev = ZBUS.DEVICES.UNKNOWN;
            RsrvPortList.Clear();
            TypeDev = ZBUS.DEVICES.UNKNOWN;
            currentCommand = SELECTED_ACTION.NOT_SELECTED;
            currentWorkReport = SELECTED_REPORT.NOT_SELECTED;
            flag_do_filesave = FlagDoSaveTRee.NO;
            Flag_do_adres = false;
            Flag_do_command = false;
            flag_do_report = true;
            homeNodeSelectTree = null;
            homeNodeTree = null;
            homeNodeOsnPHTree = null;
            lstTask = new System.Collections.Generic.SortedList<byte, SELECTED_ACTION>();
            lstReport = new System.Collections.Generic.SortedList<byte, SELECTED_REPORT>();
           
        }

        /// <summary>
        /// The order matters: fields are initialized through this() first, and InitializeComponent
        /// must run before the ribbon and status controls are touched below.
        /// </summary>
        public ReadWriteForm(int port):this()
        {
            PelreVikMain.AddUserLogEntry("ReadWriteForm: Инициализация формы ");
            /////////////
            /// инициализация интерфейса формы элементами сгенерированными студией
            ////////////
            InitializeComponent();

            // Any exception from resetting the UI or creating the worker is swallowed. When that
            // happens, osn_pl may stay null and FillCmdReport may not run.
            try
            {
                ResetProgress(null);
                this.ClearRibbonButtonEnabled();
                this.CleadStatusString();
                osn_pl = new DeviceWorker(this, port);
                this.FillCmdReport(null);
            }
            catch (System.Exception e)
            {
            }


            outerAddEntry = Delegate.CreateDelegate(typeof(stringintparamdelegate), this, "AddEntry");
            this.Text = " Работа с устройствами";
            homeNodeSelectTree = null;
            homeNodeTree = null;
            // The datasets are created after the try block, so they exist even if worker creation
            // failed.
            srvdataW = new CfgDataSet();
            srvdataR = new CfgDataSet();
            CurrentCommand = SELECTED_ACTION.NOT_SELECTED;


            PelreVikMain.AddUserLogEntry(string.Format("ReadWriteForm: создание соединения c COM{0} выполнено",port));

        }
        #endregion

        #region Очистка полей класса и интерфейса формы работы с устройствами

        private void Clear()
        {
            // lstTask and lstReport are cleared here and then replaced again by InitFieldsClass;
            // actionLst is only cleared here.
            ResetProgress(null);
            if (lstTask != null)
                lstTask.Clear();
            if (lstReport != null)
                lstReport.Clear();
            if (actionLst != null)
                actionLst.Clear();
            // saveHistory must be false before CleadStatusString runs below, so the history label
            // shows the not-saving text.
            saveHistory = false;
            rezPLTwoPort = false;
            rezPLExist = false;
            InitFieldsClass();
            TargetNetworkTree.Nodes.Clear();
            SelectNodeTree.Nodes.Clear();
            CleadStatusString();
            ClearRibbonButtonEnabled();
        }

        /// <summary>
        /// Очистка кнопок интерфейса
        /// </summary>
        private void ClearRibbonButtonEnabled()
        {
            // Puts the ribbon back into its disconnected state: port connect and device selection
            // stay enabled, everything else is disabled, and the tasks menu is emptied.
            this.btnSave.Enabled = false;
            this.btnPortConnect.Enabled = true;
            this.btnPortDisconnect.Enabled = false;
            this.btnDeviceConnect.Enabled = false;
            this.btnDeviceDisconnect.Enabled = false;
            this.btnSelectAddress.Enabled = false;
            this.cmbTasks.Enabled = false;
            this.btnTaskBreak.Enabled = false;
            this.btnTaskMake.Enabled = false;
            this.btnsaveReports.Enabled = false;
            this.btnsaveReportAs.Enabled = false;
            this.btnReserveParams.Enabled = false;
            this.btnDevices.Enabled = true;
            this.btnUsers.Enabled = false;
            this.cmbTasks.DropDownItems.Clear();
            // The guard avoids indexing an empty drop-down; when items exist, the first one is
            // reselected before the button is disabled.
            if (this.btnReports.DropDownItems.Count > 0)
                this.btnReports.SelectedItem = this.btnReports.DropDownItems[0];
            this.btnReports.Enabled = false;

        }

        private void CleadStatusString()
        {
            toolStripStatusCom.Text = "Сom порт не выбран";
            toolStripStatusLabelAdres.Text = "Устройство подключения не выбрано";
            toolStripStatusAdres.Text = "Подключение не произведено";
            toolStripStatusLCommand.Text = "Задача не выполняется";
            // Uses the same two texts as the StatusSaveHistory case of GetStringByStatusString.
            if (!saveHistory)
                toolStripStatusHistory.Text = "Сохранение истории не производится";
            else
                toolStripStatusHistory.Text = "Производится сохранение истории ";

        }

        public void ClearStatusDevInTree()
        {
            // The device object and its tree node are found separately by the same address and
            // type; if the node is missing, the recursion does nothing, even when a device object
            // was found.
            BaseDevice b = this.FindDeviceInTree(this.Fulladress, false, TypeDev);
            TreeNode nd = this.FindNodeDeviceInTree(this.Fulladress, TypeDev);
            RecursijaClearStatusDev(nd, b);
        }

        /// <summary>
        /// Marks dev as NOT_DEFINED and walks the children depth-first. Children with a null Tag
        /// are skipped together with their whole subtree, and a Tag of any type other than
        /// BaseDevice makes the cast throw.
        /// </summary>
        private void RecursijaClearStatusDev(TreeNode nd, BaseDevice dev)
        {
            BaseDevice devV = null;
            if (nd != null)
            {
                if (dev != null) dev.StatDev = StateDev.NOT_DEFINED;
                foreach (TreeNode nd0 in nd.Nodes)
                {
                    devV = (BaseDevice)nd0.Tag;
                    if (devV != null) RecursijaClearStatusDev(nd0, devV);

                }
            }
        }
        
        public string GetStringByStatusString(StatusString code)
        {
            string ret = "";
            int treeFileMode = 1;
            if (oneFileAdres)
                treeFileMode = 3;
            else
                if (!isMainInFile)
                    treeFileMode = 2;
            // Codes with no case below return an empty string.
            switch (code)
            {
                ///Текст с информацией для какого именно устройства строится дерево
                case StatusString.HomeAdresDevice:
                    {
                        ret = string.Format(" {0} {1}", GetString.FormingNameForNode(AdapterAddress, Fulladress, TypeDev),ZBUSBase.GetTypeStringByCodeP(TypeDev));
                        break;
                    }
                case StatusString.StartListAdres:
                    {
                        // Reports a connection only when all four hold together: the address flag
                        // is set, the port is nonzero, the worker exists, and its port is
                        // connected.
                        if (Flag_do_adres && portNumber != 0 && osn_pl != null && osn_pl.PortConnected)
                            ret = string.Format("Подключение произведено");
                        else
                            ret = string.Format("Подключение не произведено");
                        break;
                    }
                case StatusString.StartCommand:
                    {
                        if (Flag_do_command)
                            ret = string.Format("Задача {0} выполняется", GetString.GetStringBySELECTED_ACTION(this.CurrentCommand));
                        else
                            ret = string.Format("Задача  не выполняется");
                        break;
                    }
                case StatusString.StatusCom:
                    {
                        // The reserve port appears in parentheses only when rez_pl exists, was
                        // created without error and portNumberRes is nonzero. Example: portNumber
                        // 3, rez_pl null, osn_pl.propAll null gives "Выбрано  COM3 "; osn_pl null
                        // with portNumber 0 gives "Способ соединения не выбран".
                        if (osn_pl != null && !osn_pl.ErrorCreate && portNumber != 0)
                        {
                            if (rez_pl != null && !rez_pl.ErrorCreate && portNumberRes != 0)
                            {
                                if(rez_pl.propAll!=null)
                                    ret = string.Format("Выбрано  {0} ( {1}) ",osn_pl.propAll.GetOPisConnect(),rez_pl.propAll.GetOPisConnect());
                                else
                                    ret = string.Format("Выбрано  COM{0} ( COM{1}) ", portNumber, portNumberRes);
                            }
                            else
                                if (osn_pl.propAll != null)
                                    ret = string.Format("Выбрано {0} ", osn_pl.propAll.GetOPisConnect());
                                else
                                    ret = string.Format("Выбрано  COM{0} ", portNumber);
                        }
                        else
                            if (portNumber == 0)
                                ret = string.Format("Способ соединения не выбран");
                            else
                                ret = string.Format("Подключение к Сom{0} не возможно ", portNumber);
                        break;
                    }
                case StatusString.StatusSaveHistory:
                    {
                        if(!saveHistory)
                                ret="Сохранение истории не производится";
                        else
                                ret="Производится сохранение истории ";
                        break;
                    }
            }
            return ret;
            
        }

        #endregion//Очистка полей класса и интерфейса формы работы с устройствами

        /// <summary>
        /// Формирование дерева устройств для записи по данным конфигурации
        /// (при наличии резервного пульта на втором порту дерево строится из двух частей)
        /// </summary>
        /// <returns>
        /// Последний добавленный корневой узел дерева
        /// </returns>
        public TreeNode FormTargetNetworkTreeFromFile()
        {
            TreeNode nd = null;
            int countSz = 1;
            // Collects the text, key and writability of every node added, and is logged once at
            // the end.
            StringBuilder sp = new StringBuilder(" Описание дерева - адрес: (ключ)(текст) (доступность записи),   ");
            TargetNetworkTree.Nodes.Clear();
            // Without a selected root, the tree is left empty and null is returned.
            if (homeNodeSelectTree != null)
            {
                BaseDevice baseD = (BaseDevice)homeNodeSelectTree.Tag;
                // For an adapter-type root, num_port is the low byte of its address, kept only if
                // the whole address fits in that byte. Example: FullAdress 5 gives 5; FullAdress
                // 0x105 gives 5, which differs from 261, so it becomes 0; non-adapter roots give
                // 0.
                byte num_port = GetString.isAdapterType(baseD.DevType) ? (byte)(baseD.FullAdress % 256) : (byte)0;
                if (num_port != baseD.FullAdress)
                    num_port = 0;
                // A second root is added only when all of these hold: the root is not an adapter
                // port, a reserve device exists on a second port, its node is known, and the
                // selected root is the cached main PO node.
                if (num_port == 0 && rezPLExist&& rezPLTwoPort && homeNodeResPHTree!=null &&
                    homeNodeSelectTree==homeNodeOsnPHTree) {
                    //Делаем дерево двумя частями
                    countSz = 2;
                }


                // Iteration 0 uses the selected root; iteration 1 switches baseD to the reserve
                // root. Each iteration adds one top-level node with its subtree.
                for(int i=0;i<countSz;i++)
                {
                    if(i==1)
                        baseD = (BaseDevice)homeNodeResPHTree.Tag;
                    //Добавляем на формирование для резервного пульста
                    WriteTreeNodeState strnew = new WriteTreeNodeState();
                    strnew.Fulladdress = baseD.FullAdress;
                    strnew.DevType = baseD.DevType;
                    strnew.IsNotConSave = this.IsNotCanSave(baseD.FullAdress, baseD.DevType);
                    nd = new TreeNode(GetString.FormingTextForWriteNode(baseD.DevType, baseD.FullAdress, strnew.Fulladdress, strnew.DevType, sp));
                    // The Name is the key that FindNodeDeviceInWriteTree later passes to
                    // Nodes.Find, so it must be formed the same way in both places.
                    nd.Name = GetString.FormingNameForWriteNode(baseD.DevType, baseD.FullAdress, strnew.Fulladdress, strnew.DevType, sp);
                    // Writability is logged as the inverse of IsNotConSave.
                    sp.AppendFormat("({0}) ,", !strnew.IsNotConSave);
                    nd.Tag = strnew;
                    nd.ImageIndex = 0;
                    nd.SelectedImageIndex = 0;
                    nd.NodeFont = new Font(TargetNetworkTree.Font, FontStyle.Regular);
                    TargetNetworkTree.Nodes.Add(nd);
                    /// Формируем список строк таблицы прийборов для адаптера или всех пультов
                    CfgDataSet.devicesRow[] arrDev;
                    
                    // For an adapter port, the child rows come from a query built without the root
                    // address; otherwise the query selects the children of the root's address.
                    if (num_port != 0)
                    {
                        arrDev = (CfgDataSet.devicesRow[])srvdataW.devices.Select(GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeSmall));
                    }
                    else
                    {
                        string sqlselect = GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeChildrn,baseD.FullAdress);
                        arrDev = (CfgDataSet.devicesRow[])srvdataW.devices.Select(sqlselect);
                    }
                    //Добавляем объекты на дерево
                    CreateTargetNetworkNode(nd, arrDev, num_port,sp);
                    
                }
                PelreVikMain.AddUserLogEntry(sp.ToString());
            }
            else
            {
                PelreVikMain.AddUserLogEntry(string.Format("FormTargetNetworkTreeFromFile-> НЕ установлено устройство подключенное к COM"));

            }
            // With a two-part tree this is the reserve root, the last one added.
            return nd;
        }
        
        
        /// <summary>
        /// Рекурсивное формирование дерева отображения для прибора (в таком варианте нужно для записи)
        /// </summary>
        /// <param name="parent"> Родительский прибор</param>
        /// <param name="slaverows">масив параметров достьутных для записи</param>
        /// <param name="adapter_addr">номер адаптера ,int(0) и больше чем 255 , если равно 0</param>
        /// <param name="sp"> строковый буфер для запроса в которой указываетяс структура дерева</param>
        private void CreateTargetNetworkNode(TreeNode parent, CfgDataSet.devicesRow[] slaverows, ulong adapter_addr, StringBuilder sp)
        {
            // Texts and keys are always formed relative to the device in homeNodeSelectTree, also
            // for the reserve part. This matches the root that FindNodeDeviceInWriteTree uses
            // first.
            BaseDevice parentZerout = (BaseDevice)homeNodeSelectTree.Tag;

            foreach (CfgDataSet.devicesRow r in slaverows)
            {
                TreeNode nd = null;
                bool isAll = true;
                WriteTreeNodeState strnew = new WriteTreeNodeState();
                strnew.Fulladdress = r.address;
                // The row stores its type as a string, which is converted to the device code used
                // by IsNotCanSave and the key builders.
                strnew.DevType = ZBUS.ZBUSBase.GetCodeByTypeStringP(r.type);
                strnew.IsNotConSave = this.IsNotCanSave(strnew.Fulladdress, strnew.DevType);
                nd = new TreeNode(GetString.FormingTextForWriteNode(parentZerout.DevType, parentZerout.FullAdress, strnew.Fulladdress, strnew.DevType, sp));
                nd.Name = GetString.FormingNameForWriteNode(parentZerout.DevType, parentZerout.FullAdress, strnew.Fulladdress, strnew.DevType, sp);
                sp.AppendFormat("({0}) ,", !strnew.IsNotConSave);
                
                nd.Tag = strnew;
                nd.ImageIndex = 0;
                nd.SelectedImageIndex = 0;
                nd.NodeFont = new Font(TargetNetworkTree.Font, FontStyle.Regular);

                // PO-type rows with an address above 30 are not added, and neither are their
                // children, though their text is still appended to sp. Example: address 30 is
                // kept, address 31 is dropped.
                if (GetString.isPoType(strnew.DevType))
                {
                    if (r.address > 30)
                        isAll = false;
                }

                if (isAll)
                {
                    // Each kept row's children are queried and built first, then the node is
                    // attached to its parent, so the recursion depth follows the nesting of rows
                    // in srvdataW.
                    string sqlselect = GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeChildrn, r,0);

                    CfgDataSet.devicesRow[] arrDev = (CfgDataSet.devicesRow[])srvdataW.devices.Select(sqlselect);
                    CreateTargetNetworkNode(nd, arrDev, adapter_addr, sp);
                    parent.Nodes.Add(nd);
                }
            }

        }

        /// <summary>
        /// Установка признака не сохранять (при записи в прибор этоо поля)
        /// </summary>
        /// <param name="fulladress"></param>
        /// <param name="typDev"></param>
        public bool IsNotCanSave(ulong fulladress, ZBUS.DEVICES typDev)
        {
            bool fl0 = false;
            // The row is looked up by address; it is null when srvdataW has no row for that
            // address, and it is passed to the checker as is.
            CfgDataSet.devicesRow r = srvdataW.devices.FindByaddress(fulladress);

            switch (typDev)
            {
                case DEVICES.FEM_GAS:
                case DEVICES.FEM_WATER:
                case DEVICES.FEM_FOAM:
                    fl0 = ZBUSBase.IsNotCanSaveMapt(this.srvdataW, typDev,r,0);
                    break;
                case DEVICES.PH_OUTPUT_VOLTAGE:
                case DEVICES.PH_OUTPUT_RELAY:
                    fl0 = ZBUSBase.IsNotCanSaveAmOutput(this.srvdataW, typDev, r, 0);
                    break;
                case DEVICES.PH_INPUT://пожарный искробезопасный извещатель "ДПИ-ИБ"
                    fl0 = ZBUSBase.IsNotCanSaveAmInput(this.srvdataW, typDev, r, 0);
                    break;
                case DEVICES.PH_INPUT_CD://пожарный извещатель дымовых датчиков «ДДИ-ЗР» для СВ
                    fl0 = ZBUSBase.IsNotCanSaveAmCDInput(this.srvdataW, typDev, r, 0);
                    break;

                case DEVICES.PUMP_STATION_6:
                case DEVICES.PUMP_STATION_3://Пожарный насос  - контроллер "БУН-НТ"
                    fl0 = ZBUSBase.IsNotCanSaveBuns(this.srvdataW, typDev, r, 0);
                    break;
                case DEVICES.UNITEST_LC:
                    fl0 = ZBUSBase.IsNotCanSaveUnitest_LC(this.srvdataW, typDev, r, 0);
                    break;
                case DEVICES.HOCHIKI_LC:
                    fl0 = ZBUSBase.IsNotCanSaveHochiki_LC(this.srvdataW, typDev, r, 0);
                    break;
                
                // Types not listed return false, so they are treated as writable.
                default:
                    break;
            }
            return fl0;
        }

        #region Методы поиска
        /// <summary>
        /// Поиск устройства в дереве описания, выводим в свойство, для того чтоб получить сообщение о том,
        /// что оно добавлено
        /// </summary>
        /// <param name="adress">адрес устройства</param>
        /// <param name="tDev">тип устройства</param>
        /// <returns>
        /// описывающее устройско
        /// </returns>
        public TreeNode FindNodeDeviceInWriteTree(ulong adress, ZBUS.DEVICES tDev)
        {
            TreeNode ret = null;
            string s0 = "";
            BaseDevice baseD = null;
            // One of the two roots must be set; if both are null, baseD stays null and the next
            // line throws NullReferenceException.
            if (homeNodeSelectTree != null)
                baseD = (BaseDevice)homeNodeSelectTree.Tag;
            else
                if (homeNodeTree != null)
                    baseD = (BaseDevice)homeNodeTree.Tag;
                    
            // The key is built the same way as in the tree builders, from the root's type and
            // address plus the target's. Find searches all levels, and the first match is
            // returned.
            s0 = GetString.FormingNameForWriteNode(baseD.DevType, baseD.FullAdress, adress, tDev, null);
            TreeNode[] tr = TargetNetworkTree.Nodes.Find(s0, true);
            if (tr != null && tr.Length > 0)
                ret = tr[0];
            return ret;
        }

        public bool isAdapterInner(ulong address)
        {
            bool fl0 = false;
            if (srvdataW != null)
            {
                // True only if a ph_panel row exists for the address and its portNum1 is neither 0
                // nor 255. Example: 2 gives true, 255 gives false.
                CfgDataSet.ph_panelRow r = srvdataW.ph_panel.FindByaddress(address);
                if (r != null)
                {
                    if (r.portNum1 != 255 && r.portNum1 != 0)
                        fl0 = true;
                }
            }
            return fl0;
        }

        public bool isCheck(BaseDevice dev)
        {
            bool fl = false;
            TreeNode nd = this.FindNodeDeviceInWriteTree(dev.FullAdress, dev.DevType);
            // A node that is not found counts as unchecked.
            if (nd != null && nd.Checked)
                fl = true;
            return fl;
        }

        public bool isStricked(BaseDevice dev)
        {
            // Starts as true, so a node that is not found counts as struck out. A found node with
            // no font, or a font without Strikeout, gives false.
            bool fl = true;
            TreeNode nd = this.FindNodeDeviceInWriteTree(dev.FullAdress, dev.DevType);
            if (nd != null && (nd.NodeFont == null || (nd.NodeFont != null && !nd.NodeFont.Strikeout)))
                fl = false;
            return fl;

        }

        public bool isCheketAndNotStricked(BaseDevice dev)
        {
            // A node that is not found gives false.
            TreeNode nd = this.FindNodeDeviceInWriteTree(dev.FullAdress, dev.DevType);
            return ProverkaCheckInTree(nd);

        }

        /// <summary>
        /// Проверка, что узел выбран и не зачёркнут
        /// </summary>
        /// <param name="node"></param>
        /// <returns>
        /// выбор и надо формировать</returns>
        private static bool ProverkaCheckInTree(TreeNode node)
        {
            bool fl = false;
            // A null NodeFont counts as not struck out; tree builders set every node to a regular
            // font when they create it.
            if (node != null && node.Checked && (node.NodeFont==null||(node.NodeFont!=null&&!node.NodeFont.Strikeout)))
                fl = true;
            return fl;
        }
        #endregion
    }

}
