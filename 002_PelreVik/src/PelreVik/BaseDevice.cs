/*
 * Holds the runtime picture of one bus device, keyed by a 64-bit full address: its address bytes,
 * device type, online and configuration read/write states, firmware version, identifier blocks,
 * configuration chunk lists and activity journals. Nearly every property reads or writes its field
 * inside lock(this), so single values stay consistent across threads, and SetErrType updates two
 * fields in one locked step. InitCopy builds a copy that shares the source's lists, lock objects,
 * journals and identifier arrays by reference, but gets its own version object and its own wait
 * timer. The rest of the class builds display strings for tree nodes and progress windows, and
 * writes four-byte IP values into a three-level byte array indexed as file[tom][str][byte].
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using ZBUS;
using System.Collections;
using System.Linq;

namespace PelreVik
{
    public partial class BaseDevice
    {
        public const string PH_MASTER_ID_STRING = "PH_PANEL_MASTER";
        public const string PH_MATE_ID_STRING = "PH_PANEL_MATE";

        //собственные парамерты интерфейса использовать их
        uint iD;
        /// <summary>
        /// Full bus address of this device; the Forming* methods compare it with the adapter
        /// address passed in to decide whether to print an adapter prefix.
        /// </summary>
        ulong fullAddress;
        /// <summary>
        /// High and low address bytes; both constructors set them through the A1/A0 properties
        /// rather than directly.
        /// </summary>
        byte a1;
        byte a0;
        /// <summary>
        /// Device type; setting it through DevType can also create the journals, so it is more than
        /// a plain field.
        /// </summary>
        ZBUS.DEVICES typDev;
        StateDev statDev;
        StateProg statProg;
        StateProg statWriteProg;
        ZBUS_NOTICES_OWN statOwn;
        /// <summary>
        /// Last received notice code; InitCopy starts the wait timer when this is anything other
        /// than UNKNOWN.
        /// </summary>
        ZBUS_NOTICES kod_received;
        bool isConfigMode;
        /// <summary>
        ///  версия прошивки устройства 2 байтовое
        /// </summary>
        public VersijaPR ver;
        /// <summary>
        /// Флаг видимости версии
        /// </summary>
        bool isvisibleVersion;
       
        /// <summary>
        /// Three identifier blocks of 20 bytes each, indexed 0 to 2 as described on IdentifConfGet.
        /// </summary>
        byte[][] identifConf;
        /// <summary>
        /// Each configuration list below is paired with its own lock object, and InitCopy copies
        /// both references together, so a copy and its source keep the same lock for the same list.
        /// </summary>
        SortedList<int, SizeConf> writeConfSelectSize;
        object lockWriteConfSelectList;
        
        SortedList<uint, byte[]> initConfSize;
        object lockInitConfList;

        /// <summary>
        /// Configuration size descriptions, paired with lockList.
        /// </summary>
        SortedDictionary<uint, SizeConf> SizeOpisKonf;
        object lockList;
        /// <summary>
        /// Read and verify-error chunk lists keyed by a uint; lockReadList is the lock object
        /// declared next to them.
        /// </summary>
        SortedList<uint,byte[]> readConfSize;
        SortedList<uint, byte[]> errorVerifiConfSize;
        object lockReadList;
        bool existinFile;
        /// <summary>
        /// One-shot timer (AutoReset is false), 1000 ms in the address constructor and 30000 ms
        /// after InitCopy; its Elapsed handler is WaitReceivTimerElapsed.
        /// </summary>
        public System.Timers.Timer WaitReceivTimer;
        /// <summary>
        /// Journal objects stay null until DevType is set to a type that GetString.isPoType
        /// accepts.
        /// </summary>
        ActiveStateJur mJur;
        ActiveStateJur fJur;
        ActiveStateJur maskJur;
        ActiveStateJur abJur;
        ActiveStateJur commonJur;
        ActiveStateJur automaticJur;
        byte mod_Ver;
        
        /// <summary>
        /// Default baud rates, followed by Russian text labels for parity, line mode, port and
        /// master/slave choices.
        /// </summary>
        private const uint default_rate = 19200;
        private const uint default_rate1 = 9600;
        private const string change_parity0 = "Не задан";
        private const string default_parity ="Чет";
        private const string change_parity = "Нечет";
        private const string error_parity = "Отключен";
        private const string change_parity4 = "Всегда 0";
        private const string change_parity5 = "Всегда 1";
        private const string rejim_0 = "с ретранслятором";
        private const string rejim_1 = "без ретранслятора";
        private const string rejim_2 = "со схемой защитного смещения";
        private const string md_port3 = "Порт3";
        private const string md_port2 = "Порт2";
        private const string default_mode = "Slave";
        private const string default_modeN ="Master";
        /// <summary>
        /// Last buffer error and the type byte received with it; SetErrType always sets both
        /// together under lock.
        /// </summary>
        PH_DRV_DEVICE_TYP_ERROR errType;
        byte receivedType;
        /// <summary>
        /// BR - байты выдержек
        /// </summary>
        byte[][] BR;
        /// <summary>
        /// Network parameters kept as raw bytes and a port number; the port and KolDopBT start at 0
        /// through their initializers.
        /// </summary>
        byte[] IPAdressDown;
        byte[] MaskaDown;
        ushort PortDown=0;
        byte[] ShlusDown;
        byte kolDopBT = 0;
        /// <summary>
        /// Public list with no lock of its own; callers reach it directly.
        /// </summary>
        public List<Byte> lstByteLastStateDev = new List<Byte>();
        /// <summary>
        /// Maps a 64-bit key to a list of ChildrnDeviceFind entries; lockTestPoChildrt is the lock
        /// object declared alongside it.
        /// </summary>
        SortedList<ulong, List<ChildrnDeviceFind>> testPoChildrt = new SortedList<ulong, List<ChildrnDeviceFind>>();
        object lockTestPoChildrt = new object();

        uint countError = 0;
        /// <summary>
        /// Five descriptors created by the address constructor, so indexes 0 to 4 are non-null on a
        /// fresh device.
        /// </summary>
        public IndexBegForAdaperRW[] uartOpis;
       

        //сериализация кода ошибки и ошибочных адресов
        bool error_interface_param = false;
        /// <summary>
        /// Error flag and a text list of addresses kept together with it, both starting empty or
        /// false.
        /// </summary>
        string listAdrForerror_interface_param = "";

        /// <summary>
        /// конструктор, можно добавить мак адрес и IP адрес
        /// </summary>
        /// <param name="_fullAddress">полный адрес</param>
        public BaseDevice(ulong _fullAddress)
        {
            // Sets every field to its "not yet known" value, so a freshly created device reads as
            // address 0.0, type UNKNOWN, configuration NOT_READED and write NOT_WRITED.
            iD = 0;
            A1 = 0;
            A0 = 0;
            ver = new VersijaPR();
            // Each slot gets its own IndexBegForAdaperRW, so code indexing uartOpis[0..4] does not
            // meet a null.
            uartOpis = new IndexBegForAdaperRW[5];
            isvisibleVersion = false;
            for (int i = 0; i < 5; i++)
                uartOpis[i] = new IndexBegForAdaperRW();
            // Version 0.0 means "unknown"; FormingTextForNode prints no version while both parts
            // are zero.
            ver.VersijaPrefix = 0;
            ver.Versija = 0;
            
            mod_Ver = 0;
            countError=0;
            errType = PH_DRV_DEVICE_TYP_ERROR.UNKNOWN;
            typDev = ZBUS.DEVICES.UNKNOWN;
            fullAddress = _fullAddress;
            statDev = StateDev.NOT_DEFINED;
            statProg = StateProg.NOT_READED;
            statOwn = ZBUS_NOTICES_OWN.UNKNOWN;
            statWriteProg = StateProg.NOT_WRITED;
            // Fresh lists and fresh lock objects give each device built this way its own
            // independent configuration state.
            writeConfSelectSize = new SortedList<int, SizeConf>();
            SizeOpisKonf = new SortedDictionary<uint, SizeConf>();
            lockList = new object();
            lockInitConfList = new object();
            lockReadList = new object();
            lockWriteConfSelectList = new object();
            this.readConfSize = new SortedList<uint, byte[]>();
            this.initConfSize = new SortedList<uint, byte[]>();
            this.errorVerifiConfSize = new SortedList<uint, byte[]>();
            mJur = null;
            fJur = null;
            existinFile = true;
            kod_received = ZBUS_NOTICES.UNKNOWN;
            maskJur = null;
            abJur = null;
            commonJur = null;
            automaticJur = null;
            // Set through the property, which locks the instance like the other accessors.
            IsConfigMode = false;
            
            //записано пустое
            identifConf = new byte[3][];
            // Builds three 20-byte identifier blocks filled with zeros; IdentifConfGet returns
            // these arrays to callers.
            for (byte i = 0; i < 3; i++)
            {
                identifConf[i] = new byte[20];
                for (byte j = 0; j < 20; j++)
                    identifConf[i][j] = 0;
            }
            // The timer is created disabled, and because AutoReset is false it fires once per
            // Enabled = true and then stays stopped until enabled again.
            WaitReceivTimer = new System.Timers.Timer(1000);
            WaitReceivTimer.Elapsed += new ElapsedEventHandler(WaitReceivTimerElapsed);
            WaitReceivTimer.AutoReset = false;
            WaitReceivTimer.Enabled = false;
        }
        /// <summary>
        /// Копирующий конструктор
        /// </summary>
        /// <param name="source"></param>
        public BaseDevice(BaseDevice source)
        {
            // InitCopy does not touch isvisibleVersion, so a copied device starts with its version
            // hidden whatever the source showed.
            isvisibleVersion = false;
            InitCopy(source);
                
        }
        /// <summary>
        /// Метод, необходимый для копирующего конструктора
        /// </summary>
        /// <param name="source"></param>
        public void InitCopy(BaseDevice source)
        {
            // Plain values are copied, but most reference fields are shared with the source, so a
            // change to a list, journal or identifier array made through either object is seen by
            // both.
            iD = source.iD;
            A1 = source.A1;
            A0 = source.A0;
            // The version object is new, so later version changes on the copy do not reach the
            // source; a null source.ver gives 0.0.
            ver = new VersijaPR();
            if (source.ver == null)
            {
                ver.VersijaPrefix = 0;
                ver.Versija = 0;
            }
            else
            {
                ver.VersijaPrefix = source.ver.VersijaPrefix;
                ver.Versija = source.ver.Versija;
            }
            countError = source.countError;

            if (source.ver != null)
            {
                ver.VersijaPrefix = source.ver.VersijaPrefix;
                ver.Versija = source.ver.Versija;
            }
            // The same uartOpis array is shared, not a new array of five descriptors.
            uartOpis = source.uartOpis;
            existinFile = source.existinFile;
            typDev = source.typDev;
            mod_Ver = source.mod_Ver;
            fullAddress = source.fullAddress;
            statDev = source.statDev;
            statProg = source.statProg;

            statWriteProg = source.statWriteProg;
            statOwn = source.statOwn;
            errType = source.errType;
            writeConfSelectSize = source.writeConfSelectSize;
            errorVerifiConfSize = source.errorVerifiConfSize;
            SizeOpisKonf = source.SizeOpisKonf;
            // The lock objects are shared along with their lists, so the copy and the source still
            // exclude each other when they lock them.
            lockList = source.lockList;


            readConfSize =source.readConfSize;
            initConfSize = source.initConfSize;
            lockInitConfList = source.lockInitConfList;
            mJur = source.mJur;
            fJur = source.fJur;
            maskJur = source.maskJur;
            abJur = source.abJur;
            commonJur = source.commonJur;
            automaticJur = source.automaticJur;
            this.identifConf = source.identifConf;
            this.testPoChildrt = source.testPoChildrt;
            lockWriteConfSelectList = source.lockWriteConfSelectList;
            lockReadList = source.lockReadList;
            IsConfigMode = source.IsConfigMode;
            kod_received = source.kod_received;
            // The copy gets its own 30-second one-shot timer instead of the source's timer; if a
            // notice is pending, the wait starts again from the moment of copying.
            WaitReceivTimer = new System.Timers.Timer(30000);
            WaitReceivTimer.Elapsed += new ElapsedEventHandler(WaitReceivTimerElapsed);
            WaitReceivTimer.AutoReset = false;
            if (kod_received != ZBUS_NOTICES.UNKNOWN)
                WaitReceivTimer.Enabled = true;
            else
                WaitReceivTimer.Enabled = false;
        }

        #region Getters and setters

        /// <summary>
        /// Старший адрес
        /// </summary>
        public byte A1
        {
            // Every accessor in this region locks the instance itself, so these reads and writes
            // are serialized with each other and with SetErrType.
            get
            {
                lock (this)
                    return this.a1;
            }
            set
            {
                lock (this)
                    this.a1 = value;
            }
        }
        /// <summary>
        /// Младший адрес
        /// </summary>
        public byte A0
        {
            get
            {
                lock (this)
                    return this.a0;
            }
            set
            {
                lock (this)
                    this.a0 = value;
            }
        }
        /// <summary>
        /// свойство кол-ва остановок
        /// </summary>
        public UInt32 CountError
        {
            get { lock (this) { return countError; } }
            set { lock (this) { this.countError = value; } }
        }
        /// <summary>
        /// подверсия прошивки
        /// </summary>
        public Byte Mod_Ver
        {
            get { lock (this) { return mod_Ver; } }
            set { lock (this) { this.mod_Ver = value; } }
        }
        /// <summary>
        /// Видимость версии прошивки устройства
        /// </summary>
        public bool IsvisibleVersion
        {
            get { lock (this) { return isvisibleVersion; } }
            set { lock (this) { this.isvisibleVersion = value; } }
        }
        /// <summary>
        /// признак режима конфигурирования
        /// </summary>
        public bool IsConfigMode
        {
            get
            {
                lock (this)
                    return this.isConfigMode;
            }
            set
            {
                lock (this)
                    this.isConfigMode = value;
            }
        }
        /// <summary>
        /// Установить флаг последней ошибки в записи\чтении буфера
        /// </summary>
        /// <param name="err"></param>
        /// <param name="recT"></param>
        public void SetErrType(PH_DRV_DEVICE_TYP_ERROR err, byte recT)
        {
            // Both values change inside one lock, so a reader holding the same lock never sees a
            // new error paired with an old type byte.
            lock (this)
            {
                errType = err;
                this.receivedType = recT;
            }
        }
        /// <summary>
        /// Получить флаг последней ошибки в записи\чтении буфера
        /// </summary>
        /// <returns></returns>
        public PH_DRV_DEVICE_TYP_ERROR GetErrType()
        {
            // Returns only the error kind; the received type byte stored with it has no accessor
            // in this class.
            lock (this)

                return errType;
        }

        /// <summary>
        /// полный адрес адаптера
        /// </summary>
        public UInt64 FullAdress
        {
            get
            {
                
                lock (this)
                    return fullAddress;
            }
            set
            {
                lock (this)
                    fullAddress = value;
            }
        }
        /// <summary>
        /// ИД панели (порядковый номер в списке который формируется при опросе)
        /// </summary>
        public uint ID
        {
            get
            {
                lock (this)
                    return iD;
            }
            set
            {
                lock (this)
                    iD = value;
            }
        }
        /// <summary>
        /// признак наличия файла конфигурации
        /// </summary>
        public bool ExistinFile
        {
            get
            {
                lock (this)
                    return existinFile;
            }
            set
            {
                lock (this)
                    existinFile = value;
            }
        }
        /// <summary>
        /// последняя поступившая команда
        /// </summary>
        public ZBUS_NOTICES Kod_received
        {
            get
            {
                lock (this)
                    return kod_received;
            }
            set
            {
                lock (this)
                    kod_received = value;
            }
        }
        /// <summary>
        /// тип устройства
        /// </summary>
        public ZBUS.DEVICES DevType
        {

            get
            {
                lock (this)
                    return typDev;
            }
            // Stores the type, and for a type that GetString.isPoType accepts, creates each
            // missing journal with its own Type_Active_Jurnal kind; journals that already exist
            // are kept. Example: the first time a fresh device is set to such a type, all six are
            // created, and setting it again creates none. Setting a type that isPoType rejects
            // leaves any existing journals in place.
            set
            {
                lock (this)
                {
                    this.typDev = value;
                    if (GetString.isPoType(typDev))
                    {
                        if (maskJur == null)
                            maskJur = new ActiveStateJur(Type_Active_Jurnal.Mask);
                        if (fJur == null)
                            fJur = new ActiveStateJur(Type_Active_Jurnal.Fire);
                        if (abJur == null)
                            abJur = new ActiveStateJur(Type_Active_Jurnal.Avtomatic);
                        if (mJur == null)
                            mJur = new ActiveStateJur(Type_Active_Jurnal.Moult);
                        if (commonJur == null)
                            commonJur = new ActiveStateJur(Type_Active_Jurnal.Common);
                        if (automaticJur == null)
                            automaticJur = new ActiveStateJur(Type_Active_Jurnal.AutomaticAll);
                    }
                }
            }
        }
        
        /// <summary>
        /// Состояние объекта
        /// </summary>
        public StateDev StatDev
        {
            get
            {
                lock (this)
                {
                    return statDev;
                }
            }
            set
            {
                lock (this)
                {
                    statDev = value;
                    
                }
            }
        }

        /// <summary>
        /// состояние чтения конфигурации
        /// </summary>
        public StateProg StatProg
        {
            get
            {
                lock (this)
                    return statProg;
            }
            set
            {
                lock (this)
                    statProg = value;
            }
        }
        /// <summary>
        /// состояние записи конфигурации
        /// </summary>
        public StateProg StatWriteProg
        {
            get
            {
                lock (this)
                    return statWriteProg;
            }
            set
            {

                lock (this)
                    statWriteProg = value;
            }
        }
        /// <summary>
        /// статус доменной команды. необходимо использовать, если команда реализована по шагам 
        /// и нужно ждать выполнения на конкретном шаге
        /// </summary>
        public ZBUS_NOTICES_OWN StatOwn
        {
            get
            {
                lock (this)
                    return statOwn;
            }
            set
            {
                lock (this)
                    statOwn = value;
            }
        }

        /// <summary>
        /// The journal accessors hand out the shared ActiveStateJur objects themselves; the lock
        /// guards only the field reference, not the journal's contents.
        /// </summary>
        public ActiveStateJur AbJur
        {
            get { 
                lock (this)
                    return abJur; }
            set { lock (this) { this.abJur = value; } }
        }

        public ActiveStateJur MaskJurr
        {
            get { 
                lock (this)
                    return maskJur; }
            set { lock (this) { this.maskJur = value; } }
        }
        public ActiveStateJur FJur
        {
            get { 
                lock (this)
                    return fJur; }
            set { lock (this) { this.fJur = value; } }
        }
        public ActiveStateJur MJur
        {
            
            get {
                lock (this)
                    return mJur; }
            set { lock (this) { this.mJur = value; } }
        }
        public ActiveStateJur AutomaticJur
        {

            get {
                lock (this)
                    return automaticJur; }
            set { lock (this) { this.automaticJur = value; } }
        }
        public ActiveStateJur CommonJur
        {

            get {
                lock (this)
                    return commonJur; }
            set { lock (this) { this.commonJur = value; } }
        }
        /// <summary>
        /// кол-во выдержек на входе   
        /// </summary>
        public byte KolDopBT
        {
            get
            {
                lock (this)
                    return kolDopBT;
            }
            set
            {
                lock (this)
                {
                    kolDopBT = value;
                }
            }
        }
        /// <summary>
        /// Получение идентификатора
        /// Three IDENTIF data is available for every device
        /// </summary>
        /// <param name="i">0-hardware/config identifier, 1- bootloader identifier, 2 - factory identifier</param>
        /// <returns></returns>
        public byte[] IdentifConfGet(byte i)
        {
            // Returns the stored array itself, so a caller writing into it changes this device's
            // identifier; an index above 2 throws IndexOutOfRangeException.
            lock (this)
                return identifConf[i];
        }
        #endregion

        /// <summary>
        /// формирование строки для отображения окна прогресса
        /// </summary>
        /// <param name="AdapterAddress"></param>
        /// <returns></returns>
        public string FormingTextForProgress(ulong AdapterAddress)
        {
            StringBuilder sb = new StringBuilder();
            // The "adapter: " prefix is left out when AdapterAddress is 0, or when it equals this
            // device's own address and this device is an adapter type. Example: adapter 5 and
            // device 5 of adapter type print no prefix, while adapter 5 and device 1280 print "5:
            // ".
            if (AdapterAddress > 0 && (AdapterAddress != FullAdress || !GetString.isAdapterType(DevType)))
            {
                sb.AppendFormat("{0}: ", AdapterAddress);
            }

            // The address text and type text come from ZBUS, so their format is set there.
            sb.AppendFormat("{0} : {1}", ZBUS.ZBUSBase.GetAddressString(FullAdress), ZBUS.ZBUSBase.GetTypeStringByCodeP(DevType));

            return sb.ToString();
        }
        /// <summary>
        /// формирование строки для отображения в поле записи
        /// </summary>
        /// <param name="AdapterAddress"></param>
        /// <returns></returns>
        public string FormingTextForWriteNode(ulong AdapterAddress)
        {
            StringBuilder sb = new StringBuilder();
            // Same prefix rule as FormingTextForProgress.
            if (AdapterAddress > 0 && (AdapterAddress != FullAdress || !GetString.isAdapterType(DevType)))
            {
                sb.AppendFormat("{0}: ", AdapterAddress);
            }

            sb.AppendFormat("{0} : {1}", ZBUS.ZBUSBase.GetAddressString(FullAdress), ZBUS.ZBUSBase.GetTypeStringByCodeP(DevType));
            // The write state is always shown in brackets after the address and type.
            sb.AppendFormat(" [ {0} ]",GetString.GetStringByStateWriteProg(StatWriteProg));
            // The device state is added only for offline, masked or faulted devices; other states
            // add nothing.
            if (StatDev == StateDev.OFFLINE || StatDev == StateDev.MASKED || StatDev==StateDev.FAULED)
                sb.AppendFormat(" [ {0} ]", GetString.GetStringByStateDev(StatDev));
            return sb.ToString();
        }
        /// <summary>
        /// формирование строки для отображения вузла в дереве
        /// </summary>
        /// <param name="AdapterAddress"></param>
        /// <returns></returns>
        public string FormingTextForNode(ulong AdapterAddress)
        {
            StringBuilder sb = new StringBuilder();
            if (AdapterAddress > 0 && (AdapterAddress != FullAdress || !GetString.isAdapterType(DevType)))
            {
                sb.AppendFormat("{0}: ", AdapterAddress);
            }

            sb.AppendFormat("{0} : {1}", ZBUS.ZBUSBase.GetAddressString(FullAdress), ZBUS.ZBUSBase.GetTypeStringByCodeP(DevType));
            // The version appears only when it is non-zero and IsvisibleVersion is set. A zero
            // prefix with a non-zero Versija prints "?.?"; for example, prefix 2 and Versija 15
            // print " [2.15]".
            if (ver != null&&(ver.Versija!=0||ver.VersijaPrefix!=0))
            {
                if (isvisibleVersion)
                {
                    if (ver.VersijaPrefix == 0)
                        sb.AppendFormat(" [{0}]", "?.?");
                    else
                        sb.AppendFormat(" [{0}.{1}]", ver.VersijaPrefix, ver.Versija);
                }
            }
            // Same state suffix rule as FormingTextForWriteNode.
            if(StatDev==StateDev.OFFLINE||StatDev==StateDev.MASKED||StatDev==StateDev.FAULED)
                sb.AppendFormat(" [ {0} ]",GetString.GetStringByStateDev(StatDev));

            return sb.ToString();
        }
        /// <summary>
        /// формирование имени узла в дереве
        /// </summary>
        /// <param name="AdapterAddress"></param>
        /// <returns></returns>
        public string FormingNameForNode(ulong AdapterAddress)
        {
            // Delegates to GetString with this device's address and type, so the node name follows
            // the same data as the node text.
            return GetString.FormingNameForNode(AdapterAddress, FullAdress, DevType);
        }

        /// <summary>
        /// Заполнения списка устройств по дочерним адресам.
        /// </summary>
        /// <param name="devrows"></param>
        /// <param name="devList"></param>
        /// <param name="doCU"></param>
        /// <param name="srvdata"></param>
        void AddSeviceInInitSortList(CfgDataSet.devicesRow[] devrows, List<CfgDataSet.devicesRow> devList, bool doCU, CfgDataSet srvdata)
        {
            try
            {
                // Adds every row to devList in order. When doCU is true and a row is a router or
                // E-router, it also adds the rows whose address lies strictly between address << 8
                // and (address + 1) << 8. Example: router address 3 gives "address > 768 AND
                // address < 1024", which picks rows 769 to 1023 in ascending order.
                if (devrows != null)
                {
                    foreach (CfgDataSet.devicesRow r in devrows)
                    {
                        devList.Add(r);
                        if (doCU)
                        {
                            if (ZBUSBase.GetCodeByTypeStringP(r.type) == DEVICES.PH_ROUTER ||
                                ZBUSBase.GetCodeByTypeStringP(r.type) == DEVICES.PH_E_ROUTER)
                            {
                                // Both bounds are strict, so the row at exactly address << 8 is
                                // not picked up.
                                string strSearch = "((address > " + (r.address << 8).ToString() + ") AND (address < " + ((r.address + 1) << 8).ToString() + "))";
                                CfgDataSet.devicesRow[] dr = (CfgDataSet.devicesRow[])srvdata.devices.Select(strSearch, "address ASC");
                                if (dr != null && dr.Length > 0)
                                {
                                    // The recursive call passes doCU as false, so only one level
                                    // of sub-addresses is expanded, even if a picked row is itself
                                    // a router.
                                    AddSeviceInInitSortList(dr, devList, false, srvdata);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure is logged and swallowed; rows already added to devList stay there, and
                // the caller gets no exception.
                PelreVikMain.AddException(e);
            }
        }
        /// <summary>
        /// установка адреса 
        /// </summary>
        /// <param name="file"></param>
        /// <param name="n_tom"></param>
        /// <param name="n_str"></param>
        /// <param name="n_first_num_byte"></param>
        /// <param name="IPAdres"></param>
        private void SetIPAdress(byte[][][] file, int n_tom, int n_str, int n_first_num_byte, string IPAdres)
        {
            byte[] resultByte = null;
            try
            {
                // MainForm.IPMaskrdString converts the string. The four bytes are written in the
                // order returned only when exactly four come back; otherwise file is left
                // unchanged.
                resultByte = MainForm.IPMaskrdString(IPAdres);
                if (resultByte != null && resultByte.Length==4)
                {
                    file[n_tom][n_str][n_first_num_byte] = resultByte[0];
                    file[n_tom][n_str][n_first_num_byte + 1] = resultByte[1];
                    file[n_tom][n_str][n_first_num_byte + 2] = resultByte[2];
                    file[n_tom][n_str][n_first_num_byte + 3] = resultByte[3];
                }
            }
            catch (Exception e)
            {
                // Bad indexes into file are caught here and logged as text, so the caller sees no
                // exception and the target bytes stay as they were.
                PelreVikMain.AddUserLogEntry(e.ToString());
                 
            }
        }

        /// <summary>
        /// Установка адреса
        /// </summary>
        /// <param name="file"></param>
        /// <param name="n_tom"></param>
        /// <param name="n_str"></param>
        /// <param name="n_first_num_byte"></param>
        /// <param name="IPAdres"></param>
        private void SetIPAdress(byte[][][] file, int n_tom, int n_str,
            int n_first_num_byte, uint IPAdres)
        {
            byte[] resultByte = null;
            try
            {
                // Same as the string overload, but takes the address as a uint; the byte order
                // written is the order IPMaskrdString returns for that value.
                resultByte = MainForm.IPMaskrdString(IPAdres);
                if (resultByte != null && resultByte.Length == 4)
                {
                    file[n_tom][n_str][n_first_num_byte] = resultByte[0];
                    file[n_tom][n_str][n_first_num_byte + 1] = resultByte[1];
                    file[n_tom][n_str][n_first_num_byte + 2] = resultByte[2];
                    file[n_tom][n_str][n_first_num_byte + 3] = resultByte[3];
                }
            }
            catch (Exception e)
            {
                PelreVikMain.AddUserLogEntry(e.ToString());
                 
            }
        }
        /// <summary>
        /// Writes the four converted bytes in reverse order. Example: if the conversion returns
        /// {192, 168, 1, 10}, the file receives 10, 1, 168, 192 starting at n_first_num_byte.
        /// </summary>
        private void SetIPAdressReverse(byte[][][] file, int n_tom, int n_str,
            int n_first_num_byte, uint IPAdres)
        {
            byte[] resultByte = null;
            try
            {
                resultByte = MainForm.IPMaskrdString(IPAdres);
                if (resultByte != null && resultByte.Length == 4)
                {
                    file[n_tom][n_str][n_first_num_byte] = resultByte[3];
                    file[n_tom][n_str][n_first_num_byte + 1] = resultByte[2];
                    file[n_tom][n_str][n_first_num_byte + 2] = resultByte[1];
                    file[n_tom][n_str][n_first_num_byte + 3] = resultByte[0];
                }
            }
            catch (Exception e)
            {
                PelreVikMain.AddUserLogEntry(e.ToString());
                 
            }
        }
        private void SetIPAdress(byte[][][] file, int n_tom, int n_str, 
            int n_first_num_byte, string IPAdres, uint Maska)
        {
            byte[] resultByte = null;
            byte[] maska = null;
            // resF starts as four zeros, which is what the log line shows when the address does
            // not convert.
            byte[] resF = new byte[] { 0,0,0,0};
            try
            {
                resultByte = MainForm.IPMaskrdString(IPAdres);
                maska = MainForm.IPMaskrdString(Maska);
                if (maska == null || maska.Length != 4)
                {
                    maska = new byte[4];
                    maska[0] = 255;
                    maska[1] = 255;
                    maska[2] = 255;
                    maska[3] = 0;
                }
                if (resultByte != null && resultByte.Length == 4)
                {
                    // CalcBroarCast fills resF from the address bytes and the mask, and those
                    // bytes, not the address itself, are written to file.
                    MainForm.CalcBroarCast(resultByte, maska, resF);
                    file[n_tom][n_str][n_first_num_byte] = resF[0];
                    file[n_tom][n_str][n_first_num_byte + 1] = resF[1];
                    file[n_tom][n_str][n_first_num_byte + 2] = resF[2];
                    file[n_tom][n_str][n_first_num_byte + 3] = resF[3];
                }
                    // This log entry is written whether or not the address converted; it is
                    // skipped only when an exception is thrown before it.
                    PelreVikMain.AddUserLogEntry(string.Format(" пересчет адреса подсети в адрес групповой рассылки n_first_num_byte {6} IP {0} Maska {1} -{2}.{3}.{4}.{5}",
                            IPAdres, Maska, resF[0], resF[1], resF[2], resF[3], n_first_num_byte));
            }
            catch (Exception e)
            {
                PelreVikMain.AddUserLogEntry(e.ToString());
                 
            }
        }
    }
}
