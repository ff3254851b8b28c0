/*
 * Runs one read or write task over a tree of bus devices. It keeps the list of devices the task
 * covers, a working copy of the device being processed, a FIFO of CommandSend entries and one
 * in-flight command descriptor, opisCommand. The ModifySizeConf_* methods turn configuration pages
 * just read from a device into expected pages plus queued read commands, or remove pages and
 * neutralise queued commands that no longer apply. SendWaitCommand moves the queue head into
 * opisCommand, arms WaitReceivCommandTimer and hands a byte packet to the parent worker's outgoing
 * queue through FormCommandCOM or FormMessageCOMZone. OpisCommandReceived marks the in-flight
 * command as succeeded or failed, NewCommandCanOrNotCanSend frees it and starts the next one, and
 * the timer handler either waits again, resends once or marks failure. AuditSizeConf checks pages
 * read back, and AddNewDeviceInList derives child devices from a parent's pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Four monitors are in use: the instance itself guards the scalar properties and changes to
    /// opisCommand, lockdevList guards devLst, lockCommandList guards listCommandSend and
    /// lockStrickedList guards strickedList.
    /// </summary>
    public class BaseAction
    {
        #region массивы описанием задач и принимаемых и передаваемых устройством сообщений

        /// <summary>
        /// The owning DeviceWorker. It supplies tree lookups, the device-initialisation wait list,
        /// the outgoing packet queue inQueueCorrected with its lockerInQueue, and tree updates.
        /// SetDevInList, the timer handler, FormCommandCOM, FormMessageCOMZone and SendWaitCommand
        /// use it without a null check, so it must be assigned before any of them runs.
        /// </summary>
        private DeviceWorker parent = null;
        /// <summary>
        /// Общая задача для портов
        /// </summary>
        private TaskForTwoPort allPortopistask;
        private SELECTED_ACTION command;// содержит признак типа задачи чтение/запись 
        /// <summary>
        /// FormAllWriteSizeConf hands this adapter address unchanged to every device in the list.
        /// </summary>
        private byte adapteradres;
        /// <summary>
        /// Only SetRefParentPlat sets it, and it stays null unless the device passes
        /// GetString.isPoType.
        /// </summary>
        private BaseDevice parentPlat;
        /// <summary>
        /// SendWaitCommand and the timer handler index devLst with this value. If it is out of
        /// range, both throw before doing their work, and their catch blocks only log the
        /// exception.
        /// </summary>
        private int currentDeviceInList = 0;
        /// <summary>
        /// The devices this task walks. AddInDevList creates the list on first use. CleadDevList,
        /// GetDevCount, GetRefDevFromList, GetDevFromList and SetDevInList accept a null list.
        /// ChangeStateChildrnDevice, FormAllWriteSizeConf and AddChildrDeviceInLst need it to
        /// exist.
        /// </summary>
        private List<BaseDevice> devLst;
        /// <summary>
        /// Замок на запись списка
        /// </summary>
        public object lockdevList;
        private int timeDo;
        private int timeAll;
        public DateTime startTime;
        /// <summary>
        /// The device being processed. GetDevFromList sets it to a copy of a list entry, so changes
        /// made through DevCurrent stay off the list until SetDevInList copies them back.
        /// SetDevCurrent stores the given object itself.
        /// </summary>
        private BaseDevice devCurrent;
        /// <summary>
        /// Notice-ownership state of the task. SendWaitCommand overwrites it with the StateOwn of
        /// each new command that has one.
        /// </summary>
        private ZBUS_NOTICES_OWN statOwnbaseAction;
        /// <summary>
        /// Descriptor of the command now in flight. S_UNKNOWN means the slot is free and
        /// SendWaitCommand may take the next queue entry. S_WAIT means a reply is awaited.
        /// S_ERROR_ANSWER asks SendWaitCommand to resend the same command. Any other state means
        /// the command has finished and waits for ChangeStatusWaitCommand.
        /// </summary>
        private CommandSend opisCommand;
        /// <summary>
        /// Список команд для конфигурирования устройства
        /// </summary>
        protected Queue<CommandSend> listCommandSend;
        /// <summary>
        /// Guards listCommandSend. The ModifySizeConf methods hold it while they rewrite fields of
        /// queued entries in place. That is how obsolete commands are neutralised without removing
        /// entries from the middle of the queue.
        /// </summary>
        public object lockCommandList;
        /// <summary>
        /// Starts true. The temporary task built in AddNewDeviceInList sets it again before passing
        /// that task to the tree update.
        /// </summary>
        private bool modifyCurrent = true;
        /// <summary>
        /// Таймер ожидания ответа.
        /// Таймаут таймера устанавливается исходя из кода ответа
        /// </summary>
        public System.Timers.Timer WaitReceivCommandTimer;
        /// <summary>
        /// Overall task outcome. The constructor zeroes it; otherwise it is only read and written
        /// through TaskDoResult.
        /// </summary>
        private int taskDoResult;
        private bool doVerifi;
        /// <summary>
        /// Starts false in the constructor and is only accessed through its locked property here.
        /// </summary>
        private bool doSendParendReceiveConfig;
        /// <summary>
        /// Byte lists keyed by a device's full address. GetStrickedChildrn hands out the stored
        /// list object itself, so changes made through it change the entry held here.
        /// </summary>
        public SortedList<ulong, List<byte>> strickedList;
        public object lockStrickedList;
        #endregion массивы описанием задач и принимаемых и передаваемых устройством сообщений

        #region свойства класса
        /// <summary>
        /// общая задача для   устройства
        /// </summary>
        public TaskForTwoPort AllPortopistask
        {
            set
            {
                // Every locked accessor uses the instance itself as its monitor. SendWaitCommand,
                // ChangeStatusWaitCommand, the timer handler and OpisCommandReceived take the same
                // monitor while they change opisCommand, so a property call can briefly wait on
                // those blocks.
                lock (this)
                {
                    allPortopistask = value;
                }
            }
            get
            {
                // The getter reads without the lock, unlike the other locked properties.
                return allPortopistask;
            }
        }

        /// <summary>
        /// тип выполняемого действия
        /// </summary>
        public SELECTED_ACTION Command
        {
            set
            {
                lock (this)
                {
                    command = value;
                }
            }
            get
            {
                // Methods inside this class read the command field directly and without the lock;
                // this property is the locked route for outside callers.
                SELECTED_ACTION tmp;
                lock (this)
                {
                    tmp = command;
                }
                return tmp;
            }
        }

        public byte Adapteradres
        {
            set
            {
                lock (this)
                {
                    adapteradres = value;
                }
            }
            get
            {
                byte tempp;
                lock (this)
                {
                    tempp = adapteradres;
                }
                return tempp;
            }
        }

        public int CurrentDeviceInList
        {
            set
            {
                lock (this)
                {
                    currentDeviceInList = value;
                }
            }
            get
            {
                int tempp;
                lock (this)
                {
                    tempp = currentDeviceInList;
                }
                return tempp;
            }
        }
        public ZBUS_NOTICES_OWN StatOwnbaseAction
        {
            set
            {
                lock (this)
                {
                    statOwnbaseAction = value;
                }
            }
            get
            {
                ZBUS_NOTICES_OWN stat;
                lock (this)
                {
                    stat = statOwnbaseAction;
                }
                return stat;
            }
        }

        public BaseDevice DevCurrent
        {
            get
            {

                // Returns the stored reference. The lock keeps the read consistent with the
                // assignment in GetDevFromList, but it does not protect the device's own fields.
                BaseDevice dev;
                lock (this)
                {
                    dev = devCurrent;
                }
                return dev;

            }
        }
        public BaseDevice ParentPlat
        {
            get
            {
                BaseDevice dev;
                lock (this)
                {
                    dev = parentPlat;
                }
                return dev;
            }

        }

        public bool ModifyCurrent
        {
            get
            {
                bool tmp;
                lock (this)
                {
                    tmp = modifyCurrent;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    modifyCurrent = value;
                }
            }
        }

        /// <summary>
        /// общий результат выполнения задачи
        /// </summary>
        public int TaskDoResult
        {
            get
            {
                int tmp;
                lock (this)
                {
                    tmp = taskDoResult;
                }
                return tmp;
            }
            set
            {
                lock (this)
                {
                    taskDoResult = value;
                }
            }
        }

        public int TimeDo
        {
            set
            {
                lock (this)
                {
                    timeDo = value;
                }
            }
            get
            {
                int tempp;
                lock (this)
                {
                    tempp = timeDo;
                }
                return tempp;
            }
        }

        public int TimeAll
        {
            set
            {
                lock (this)
                {
                    timeAll = value;
                }
            }
            get
            {
                int tempp;
                lock (this)
                {
                    tempp = timeAll;
                }
                return tempp;
            }
        }

        public bool DoSendParendReceiveConfig
        {
            set
            {
                lock (this)
                {
                    doSendParendReceiveConfig = value;
                }
            }
            get
            {
                bool tempp;
                lock (this)
                {
                    tempp = doSendParendReceiveConfig;
                }
                return tempp;
            }
        }

        /// <summary>
        /// Работать с задачей без записных функций в файл
        /// </summary>
        public bool DoVerifi
        {
            // DoVerifi and Parent are plain fields behind their properties, with no locking,
            // unlike the neighbouring properties.
            set
            {
                doVerifi = value;
            }
            get
            {
                return doVerifi;
            }
        }

        /// <summary>
        /// Обработчик устройств, от которого работает сейчас задача
        /// </summary>
        public DeviceWorker Parent
        {
            set
            {
                parent = value;
            }

            get
            {
                return parent;
            }
        }

        #endregion свойства класса

        /// <summary>
        /// Construction order: flags and the command type first, then the lock objects and empty
        /// containers, then a placeholder descriptor, and last the reply timer, created stopped.
        /// Nothing is sent until commands are queued and SendWaitCommand is called.
        /// </summary>
        public BaseAction(SELECTED_ACTION task)
        {
            doVerifi = true;
            doSendParendReceiveConfig = false;
            PelreVikMain.AddUserLogEntry("Конструктор BaseAction ");
            command = task;
            statOwnbaseAction = ZBUS_NOTICES_OWN.UNKNOWN;
            strickedList = new SortedList<ulong, List<byte>>();
            lockStrickedList = new object();
            lockCommandList = new object();
            lockdevList = new object();
            listCommandSend = new Queue<CommandSend>();
            // The placeholder has zero codes and state S_UNKNOWN, which marks the in-flight slot
            // as free, so the first SendWaitCommand call can take the queue head.
            opisCommand = new CommandSend(false, PH_DRV_STATE_CONF_SIZE.S_UNKNOWN, 0, 0,
                0, 0, 0);
  
            devCurrent = null;
            currentDeviceInList = 0;

            // Starts with the default reply interval. SelectTimeWait replaces it from the expected
            // reply code before each command is sent.
            WaitReceivCommandTimer = new System.Timers.Timer(PHConst.WAIT_RECEIVE_MESSAGE_SEND_INTERVAL);
            WaitReceivCommandTimer.Elapsed += WaitReceivCommandTimerElapsed;
            // One-shot timer: each Start gives one Elapsed event. The handler calls Start again
            // itself when it decides to keep waiting.
            WaitReceivCommandTimer.AutoReset = false;
            WaitReceivCommandTimer.Enabled = false;
            TaskDoResult = 0;
           
        }

        public void ClearTask()
        {
            // First stops a pending reply wait so no new timeout is raised for a command that is
            // being thrown away. Then it empties the queue, frees the descriptor, and clears the
            // device list in place.
            if ((WaitReceivCommandTimer != null) && (WaitReceivCommandTimer.Enabled))
                WaitReceivCommandTimer.Stop();
            ClearCommandList();
            CleadDevList();


        }

       

        #region работа с деревом устройствами

        /// <summary>
        /// Сделать ссылку на родительское устройство
        /// </summary>
        /// <param name="dev"></param>
        public void SetRefParentPlat(BaseDevice dev)
        {
            lock (this)
            {
                // Only a device for which GetString.isPoType holds becomes the parent platform; a
                // null device or any other type clears the reference.
                if ((dev != null) && (GetString.isPoType(dev.DevType)))
                    parentPlat = dev; // ссылка на тот же экземпляр
                else
                    parentPlat = null;
            }
        }

        /// <summary>
        /// Очистка дерева 
        /// </summary>
        public void CleadDevList()
        {
            lock (lockdevList)
            {
                // Clears in place, so references obtained earlier through GetRefToList see the
                // empty list.
                if (devLst != null)
                    devLst.Clear();
            }
        }

        /// <summary>
        /// Добавление в список устройств в дерево
        /// </summary>
        /// <param name="dev"></param>
        /// <returns></returns>
        public bool AddInDevList(BaseDevice dev)
        {
            bool result = false;

            lock (lockdevList)
            {
                // Creates the list on first use. A null device is ignored, and a device already
                // present by List.Contains is not added twice. The returned value is false on
                // every path.
                if (devLst == null)
                    devLst = new List<BaseDevice>();
                if (dev != null)
                {
                    if (!devLst.Contains(dev))
                        devLst.Add(dev);
                }
            }
            return result;
        }

        /// <summary>
        /// Получить размер главного списка
        /// </summary>
        /// <returns></returns>
        public int GetDevCount()
        {
            int result = 0;

            // Returns 0 both for an empty list and before the list exists.
            lock (lockdevList)
            {
                if (devLst != null)
                    result = devLst.Count();
            }
            return result;
        }

        /// <summary>
        /// Получить ссылку на объект из списка
        /// </summary>
        /// <param name="ind"></param>
        /// <returns></returns>
        public BaseDevice GetRefDevFromList(int ind)
        {
            BaseDevice result = null;
            lock (lockdevList)
            {
                // Only the upper bound is checked. An index at or past Count gives null, while a
                // negative index throws from the List indexer.
                if ((devLst != null) && (devLst.Count > ind))
                    result = devLst[ind];
            }
            return result;
        }


        /// <summary>
        /// взять и клонировать  устройство из списка и поставить его текущим
        /// </summary>
        /// <param name="ind"></param>
        public void GetDevFromList(int ind)
        {
            // The steps never hold two locks at once. The reference is taken under lockdevList,
            // copied with BaseDevice's copy constructor while the source device is locked, and
            // only then published as devCurrent under the instance monitor. An index out of range
            // leaves devCurrent unchanged rather than clearing it.
            BaseDevice tmpDev = null;
            BaseDevice clonnedDevCurrent = null;
            //взяли ссылку
            lock (lockdevList)
            {
                if ((devLst != null) && (devLst.Count > ind))
                    tmpDev = devLst[ind];
            }
            // клонировали
            if (tmpDev != null)
            {
                lock (tmpDev)
                {
                    clonnedDevCurrent = new BaseDevice(tmpDev);
                }
            }
            if (clonnedDevCurrent != null)
            {
                lock (this)
                {
                    devCurrent = clonnedDevCurrent;
                }
            }
        }
        /// <summary>
        /// Установить DevCurrent
        /// </summary>
        /// <param name="dev"></param>
        // не lock!
        public void SetDevCurrent(BaseDevice dev)
        {
            // Assigns without the instance monitor. AddNewDeviceInList uses it on a task it has
            // just created.
            devCurrent = dev;
        }
        /// <summary>
        /// Скопировать устройство в существующий элемент списка
        /// </summary>
        /// <param name="dev"></param>
        /// <param name="ind"></param>
        public void SetDevInList(BaseDevice dev, int ind)
        {
            // Counterpart of GetDevFromList: copies the working device back into the entry at ind
            // through InitCopy, under lockdevList. An index out of range only skips the copy. The
            // log line before the lock reads devLst without it and dereferences dev, so dev must
            // be non-null whenever the index is valid.
            parent.SelectNodeTreeTolog("SetDevInList beg"); 
            if ((devLst != null) && (devLst.Count > ind))
                 PelreVikMain.AddUserLogEntry(string.Format("SetDevInList-> ind {0} in list {1} {2} ставим {3} {4}",
                     ind, devLst[ind].FullAdress,devLst[ind].DevType, dev.FullAdress,dev.DevType));

            BaseDevice existchildrIn = null;
            //взяли ссылку c lock
            lock (lockdevList)
            {
                if ((devLst != null) && (devLst.Count > ind))
                   existchildrIn = devLst[ind];
                if (existchildrIn != null)
                {
                    //существующее устройство в дереве
                   existchildrIn.InitCopy(dev);
                }
            }
            parent.SelectNodeTreeTolog("SetDevInList end");
        }

        public string ListAdrInLog(int flag)
        {
            // Only flag 1 produces the dump of index, hexadecimal address and type for every
            // entry. Any other flag, or a missing list, returns just the "---" prefix.
            StringBuilder sb = new StringBuilder("---");
            if (flag == 1)
            {
                if (devLst != null)
                {
                    lock (lockdevList)
                    {
                        for (int i = 0; i < devLst.Count; i++)
                        {
                            sb.AppendFormat(" [i {0} adr {1:x} typ {2} ]", i, devLst[i].FullAdress, devLst[i].DevType);
                        }
                    }
                }
            }
            return sb.ToString();
        }

        public List<BaseDevice> GetRefToList()
        {
            // Hands out the live list object. Callers that iterate or change it get no protection
            // from lockdevList unless they take it themselves, and AddChildrDeviceInLst and
            // AddNewDeviceInList also append to this list.
            return devLst;
        }

        public void ChangeConfigMode(ulong adr, bool isCongigMode)
        {
            // Looks the device up by full address under lockdevList and switches its
            // configuration-mode flag. An unknown address does nothing. A missing list throws
            // inside the try and is only logged.
            try
            {
                lock (lockdevList)
                {
                    BaseDevice dev = devLst.Find(x => x.FullAdress == adr);
                    if (dev != null)
                        dev.IsConfigMode = isCongigMode;
                }
            }
            catch (Exception err)
            {
                PelreVikMain.AddException(err);
            }
        }

        public void ChangeStateChildrnDevice(BaseDevice current, StateDev stat)
        {
            // Sets the given state on every list entry that GetString.isChildrn reports as lying
            // under current's address. The list and current must both exist, as neither is checked
            // for null.
            lock (lockdevList)
            {
                for (int i = 0; i < devLst.Count; i++)
                {
                    if (GetString.isChildrn(current.FullAdress, devLst[i].FullAdress))
                        devLst[i].StatDev = stat;
                }
            }
        }
        #endregion работа с деревом устройствами

        #region работа со списком команд и задачей
        /// <summary>
        /// На случай ошибки очистка списка задач
        /// если остались застрявшие команды
        /// </summary>
        public void ClearCommandList()
        {
            // Recovery step: drops every queued command, puts the descriptor back to free
            // (S_UNKNOWN, StateOwn UNKNOWN) so SendWaitCommand can start afresh, and lets the
            // descriptor clear the current device's status.
            PelreVikMain.AddUserLogEntry("ClearCommandList->очистка listCommandSendесли остались застрявшие команды");
            ListCommandSendClear();
            opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;
            opisCommand.StateOwn = ZBUS_NOTICES_OWN.UNKNOWN;
            ClearStatus();
        }

        public PH_DRV_STATE_CONF_SIZE ClearStatus()
        {
            // devCurrent is read once into a local, so the null check, the lock and the call all
            // use the same object even if GetDevFromList replaces the field meanwhile. Without a
            // current device the result is S_UNKNOWN and nothing is cleared.
            PH_DRV_STATE_CONF_SIZE result = PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;
            BaseDevice dev = devCurrent;
            if (dev != null)
            {
                lock (dev)
                {
                    result = opisCommand.ClearStatus(dev);
                }
            }
            return result;
        }

        /// <summary>
        /// This accessor and the ones after it read fields of the in-flight descriptor without
        /// locking. They return whatever SendWaitCommand, the timer handler or
        /// ChangeStatusWaitCommand last wrote there.
        /// </summary>
        public byte GetKodSend()
        {
            return opisCommand.KodSend;
        }

        public byte GetKodReceive()
        {
            return opisCommand.KodReceive;
        }

        public ZBUS_NOTICES_OWN GetStateOwn()
        {
            return opisCommand.StateOwn;
        }

        public void SetStateOpisCommand(PH_DRV_STATE_CONF_SIZE st)
        {
            opisCommand.State = st;
        }

        public PH_DRV_STATE_CONF_SIZE GetStateOpisCommand()
        {
            return opisCommand.State;
        }

        public byte GetOpisCommandData(int ind)
        {
            byte result = 0;
            // An index past the end, or a descriptor without data, yields 0, which a caller cannot
            // tell apart from a real zero byte.
            if ((opisCommand.Data != null) && (opisCommand.Data.Length > ind))
                result = opisCommand.Data[ind];
            return result;
        }

        public byte GetOpisCommandA1()
        {
            return opisCommand.A1;
        }

        public byte GetOpisCommandA0()
        {
            return opisCommand.A0;
        }

        public byte GetOpisCommandNumberInList()
        {
            // Yields the descriptor's NumberInList, or 0 for a null descriptor; the initial 1 is
            // always overwritten. The number is the progress index FormWaitCommand stored, for
            // example 11 for the first read queued when the device already had 10 pages.
            byte result = 1;
            result = (opisCommand != null) ? opisCommand.NumberInList : (byte)0;
            PelreVikMain.AddUserLogEntry(string.Format("GetOpisCommandNumberInList {0} ", result));
            return result;
        }

        public List<byte> GetStrickedChildrn(ulong adr)
        {
            List<byte> result = null;
            // Returns null for an unknown address. Otherwise it returns the very list stored in
            // strickedList, so callers that change it change the stored entry.
            lock (lockStrickedList)
            {
                if (strickedList.ContainsKey(adr))
                {
                    strickedList.TryGetValue(adr, out result);
                }
            }
            return result;
        }

        #endregion работа со списком команд и задачей

        /// <summary>
        /// Событие на окончание ожидания ответа,
        /// если таймер закончил свою работу - ответа не будет
        /// </summary>
        private void WaitReceivCommandTimerElapsed(Object source, ElapsedEventArgs e)
        {
            // Runs when no matching reply arrived in time. It stops the timer, calls
            // Parent.WorkOfflineMaskStateInActiveJur, then reads the in-flight descriptor and
            // picks one outcome: wait again without resending, resend once, accept the command
            // (send code 0x0d), or mark it S_FAULT. A fault left in opisCommand.State is picked up
            // by the next ChangeStatusWaitCommand, which frees the slot when StateOwn is UNKNOWN.
            bool restart = false; //признак того что таймер нужно перезапустить
            byte[] data = new byte[1];
            byte pNom = 0;
            byte vzoneK = 0;
            byte byteK_send;
            byte byteInd;
            byte kolbyteSize;
            byte kod_s_r;
            byte kolData = 0;
            byte kol_repeat = 0;
            bool send_adr = true;
            bool ownSend = false;
            PH_DRV_STATE_CONF_SIZE pstArray;
            ZBUS_NOTICES_OWN resN = ZBUS_NOTICES_OWN.UNKNOWN;
            // Stopping first keeps the one-shot timer idle while the handler decides. Every path
            // that keeps waiting calls Start again further down.
            WaitReceivCommandTimer.Stop();
            try
            {
                // This log line indexes devLst with currentDeviceInList. An empty list or a bad
                // index throws here, and the catch below only logs, so none of the retry logic
                // runs in that case.
                PelreVikMain.AddUserLogEntry(string.Format("{0}  {1}{2}{3}{4:x}{5}WaitReceivCommandTimerElapsed->_____таймер не был остановлен во-время",
                    "_DRV_WARNING_ ", " _ID:", 0, " _ADR:", devLst[currentDeviceInList].FullAdress, " _F:"));
                Parent.WorkOfflineMaskStateInActiveJur(this);

                bool AdapterType;
                if (GetString.isAdapterType(DevCurrent.DevType))
                    AdapterType = true;
                else
                    AdapterType = false;
                // The arguments follow GetOpisCommandParam's order (A0, A1, state, reply code,
                // send code, wait code). So pNom gets A0, vzoneK gets A1, kod_s_r gets the
                // expected reply code, byteK_send the sent code and byteInd the wait code.
                GetOpisCommandParam(ref pNom, ref vzoneK, out pstArray, out kod_s_r, out byteK_send, out byteInd);
                send_adr = opisCommand.Send_adr;
                kolbyteSize = opisCommand.KolByte;
                resN = opisCommand.StateOwn;
                ownSend = opisCommand.Owner;
                // Kol_repeat counts resends of the current descriptor. It is compared with 1
                // below, so a command is resent at most once until something sets the counter back
                // to 0.
                kol_repeat = opisCommand.Kol_repeat;
                
                PelreVikMain.AddUserLogEntry(string.Format("{0}  {1}{2:x}{3}WaitReceivCommandTimerElapsed->BEGIN ID   stateOwn-{4} state {5} owner {6}  {7}{8:x} {9}{10:x} DevCurrent.StatDev {11}, DevCurrent.StatOwn {12}, DevCurrent.StatProg {13}",
                    " %%", " _ADR:", ZBUS.StaticFunction.getAddressText(DevCurrent.FullAdress), " _F:",
                    resN, pstArray, ownSend, " _K:", byteK_send, " _I:", kod_s_r, DevCurrent.StatDev, DevCurrent.StatOwn, DevCurrent.StatProg));


                // Both the send and the reply code must be real for the retry logic. An entry that
                // only sends or only waits has 0xff in one of them and takes the else branch,
                // which never resends.
                if ((byteK_send != 0xff) && (kod_s_r != 0xff))
                {

                    // With KolByte zero the resend carries no payload. Otherwise the descriptor's
                    // own Data array is passed on.
                    if (kolbyteSize != 0)
                    {
                        data = new byte[kolbyteSize];
                        kolData = kolbyteSize;
                        data = opisCommand.Data;
                    }
                    else
                    {
                        data = null;
                        kolData = 0;
                    }
                    // Only a command still marked S_WAIT is handled. If a reply already set
                    // S_SUCCESS or S_FAULT, this timeout changes nothing apart from the log lines.
                    if (pstArray == PH_DRV_STATE_CONF_SIZE.S_WAIT)
                    // отсутствует ответ на команду
                    {
                        // An offline device is not retried. The descriptor goes straight back to
                        // free (S_UNKNOWN, StateOwn UNKNOWN), so the next SendWaitCommand can take
                        // another command.
                        if (DevCurrent.StatDev == StateDev.OFFLINE)
                        {
                            pstArray = PH_DRV_STATE_CONF_SIZE.S_FAULT;
                            opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;
                            opisCommand.StateOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                        }
                        else
                        {
                            // The device is still in the parent's initialisation wait list and
                            // GetString.isPoType does not hold for it. While the awaited reply is
                            // anything other than EVT_POWERUP_DONE, the handler just waits again,
                            // with no resend and no retry counted.
                            if ((Parent.IsDeviceInizializeWaitList(DevCurrent.FullAdress))
                                && (!GetString.isPoType(DevCurrent.DevType)))
                            {// для устройства происходила инициализация 
                                if (kod_s_r != (byte)ZBUS_NOTICES.EVT_POWERUP_DONE)
                                {
                                    restart = true;
                                    PelreVikMain.AddUserLogEntry(string.Format(" WaitReceivCommandTimerElapsed->инициализация устройства не была завершена"));
                                }
                                else
                                {
                                    // The wait for EVT_POWERUP_DONE ran out. The command is
                                    // failed, any ownership state of the descriptor is copied to
                                    // the device, the device leaves the wait list, and the parent
                                    // gets an EVT_POWERUP_DONE message for the device's address
                                    // fields with A0 and A1.
                                    opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_FAULT;
                                    if (resN != ZBUS_NOTICES_OWN.UNKNOWN)
                                        DevCurrent.StatOwn = opisCommand.StateOwn;
                                    Parent.DeviceInizializeWaitListRemove(DevCurrent.FullAdress, this);
                                    Parent.MessageProg(this, ZBUS_NOTICES.EVT_POWERUP_DONE,
                                        ZBUS.StaticFunction.getAddressFields(DevCurrent.FullAdress), pNom, vzoneK, null, null);
                                }
                            }
                            else if (Parent.DeviceInizializeWaitListCount() != 0)
                            {
                                // Some other device is still initialising. The handler keeps
                                // waiting and zeroes the retry counter, both in the descriptor and
                                // in the local copy, so the single resend is still available once
                                // initialisation ends.
                                restart = true;
                                lock (this)
                                {
                                    opisCommand.Kol_repeat = 0;
                                }
                                kol_repeat = 0;
                                PelreVikMain.AddUserLogEntry(string.Format(" WaitReceivCommandTimerElapsed->инициализация устройства  {0} не была завершена", 
                                    ZBUS.StaticFunction.getAddressText(Parent.DeviceInizializeWaitListGetFirst())));
                            }
                            else if (Parent.FlagRepeatWaitTimerStart)
                            {
                                // The parent asked for one extra wait period. The flag is consumed
                                // here, so the next timeout for the same command falls through to
                                // the later branches.
                                restart = true;
                                Parent.FlagRepeatWaitTimerStart = false;
                                lock (this)
                                {
                                    opisCommand.Kol_repeat = 0;
                                }
                                kol_repeat = 0;
                                PelreVikMain.AddUserLogEntry(string.Format(" WaitReceivCommandTimerElapsed->FlagRepeatWaitTimerStart повторно"));
                            }
                            else if (byteK_send == 0x0d)
                            {
                                // A command sent with code 0x0d counts as done when no reply
                                // comes: no resend and no fault.
                                opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_SUCCESS;
                            }
                            else
                            {
                                // Reading Parent.Srv.LogPath only feeds a log line. Any exception
                                // from it is swallowed so the retry decision below still runs.
                                string str = "";
                                try
                                {
                                    str = Parent.Srv.LogPath;
                                    PelreVikMain.AddUserLogEntry(string.Format("{0}{1}WaitReceivCommandTimerElapsed->get_LogPath-{2}",
                                        " %%", " _F:", str));
                                }
                                catch (Exception)
                                {
                                }
                              
                                // Resend only when the device is online, this descriptor has not
                                // been resent yet and it is not an owner command. Example: the
                                // first timeout finds Kol_repeat 0, resends and raises it to 1;
                                // the second timeout finds 1 and ends in S_FAULT.
                                if ((DevCurrent.StatDev != StateDev.OFFLINE) && (kol_repeat < 1)
                                    && (!ownSend))
                                {
                                    restart = true;

                                    // Address-targeted commands are rebuilt with the descriptor's
                                    // A0 and A1. Zone commands go out with zone 0 and owner false,
                                    // since this branch is only reached for non-owner commands.
                                    if (send_adr)
                                        FormCommandCOM(DevCurrent, (ZBUS_COMMANDS)(byteK_send), pNom, vzoneK, data);
                                    else
                                    {
                                        FormMessageCOMZone(ownSend, (ZBUS_COMMANDS)(byteK_send),
                                            (byte)(0), data);

                                    }
                                    // The counter lives in the descriptor, so it lasts until
                                    // SendWaitCommand copies a new queue entry over it or a branch
                                    // above zeroes it.
                                    lock (this)
                                    {
                                        opisCommand.Kol_repeat += 1;
                                    }
                                    PelreVikMain.AddUserLogEntry(string.Format(
                                        "WaitReceivCommand Повторно !!!!-> Отправлена команда Код:0x{0:x} в Адрес:  0x{1:x}",
                                      byteK_send, ZBUS.StaticFunction.getAddressText(DevCurrent.FullAdress)));
                                }
                                else
                                {
                                    // Retry used up, or an owner command: the command is marked
                                    // S_FAULT and left for ChangeStatusWaitCommand to settle.
                                    CommandSend cs = new CommandSend(this.opisCommand);
                                    opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_FAULT;// результат плохой
                                }
                            }
                        }
                    }
                    // The restart reuses the Interval that SelectTimeWait set for this reply code,
                    // so the extra wait is as long as the first.
                    if (restart)
                    {
                        WaitReceivCommandTimer.Start();
                        PelreVikMain.AddUserLogEntry(string.Format(" WaitReceivCommandTimerElapsed->таймер перезапущен"));
                    }
                }
                else
                {
                    // Send-only or wait-only entry, with one code 0xff. A timeout fails it
                    // straight away and sets KodWait to 0xFF; there is no resend.
                    if (pstArray == PH_DRV_STATE_CONF_SIZE.S_WAIT)
                    {
                        opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_FAULT;// результат плохой
                        
                        opisCommand.KodWait = 0xFF;
                        if (resN != ZBUS_NOTICES_OWN.UNKNOWN)
                            resN = opisCommand.StateOwn;

                    }
                    // An expired wait for EVT_POWERUP_DONE always takes the device out of the
                    // initialisation wait list, whatever the command's state. After that, later
                    // timeouts no longer take the "another device is initialising" branch because
                    // of this device.
                    if (kod_s_r == (byte)ZBUS_NOTICES.EVT_POWERUP_DONE)
                    {
                        Parent.DeviceInizializeWaitListRemove(DevCurrent.FullAdress, this);
                    }
                }

                PelreVikMain.AddUserLogEntry(string.Format("{0}  {1}{2:x}{3}WaitReceivCommandTimerElapsed->END  stateOwn {4}  opisCommand.(state,stateown) {5} {6}", 
                    " %%", " _ADR:", ZBUS.StaticFunction.getAddressText(DevCurrent.FullAdress), 
                    " _F:", resN,opisCommand.State,opisCommand.StateOwn));
            }
            catch (Exception err)
            {
                // Any exception, such as a null DevCurrent or Parent, ends the handler with only a
                // log entry. The timer stays stopped, so no further timeout is raised for this
                // command until something calls Start again.
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0}{1}-> WaitReceivedCommandTime Исключение!!!!!!"
                              , " _DRV_EXCEPTION_ ", " _F:");
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", err.TargetSite, err.Message, err.Source,
                    err.TargetSite.DeclaringType, err.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }
        }

        /// <summary>
        /// Empties the queue under lockCommandList. The in-flight descriptor is untouched;
        /// ClearCommandList frees that as well.
        /// </summary>
        public void ListCommandSendClear()
        {
            lock (lockCommandList)
            {
                listCommandSend.Clear();
            }
        }
        /// <summary>
        /// Вернуть длину очереди
        /// </summary>
        /// <returns></returns>
        public int ListCommandSendCount()
        {
            // A snapshot of the count: the queue can change as soon as the lock is released.
            int res = 0;
            lock (lockCommandList)
            {
                res = listCommandSend.Count;
            }
            return res;

        }
        /// <summary>
        /// Проверка полученной страницы конфигурации
        /// </summary>
        public bool AuditSizeConf(byte NStr, byte NTom, byte[] data)
        {
            // Checks one configuration page read back from the device and records the outcome in
            // DevCurrent's page map. Returns true only when the page matches what DevCurrent
            // expected and is not an all-zero page during a write.
            uint key_temp;
            bool result = false;
            StringBuilder rezStr = new StringBuilder("");
            // The page key is A1*256 + A0, with NTom as A1 and NStr as A0. Example: NStr 5 and
            // NTom 3 give 0x0305 (773), the same key layout the ModifySizeConf methods use.
            key_temp = (uint)(NStr + (NTom << 8));
            try
            {
                rezStr.AppendFormat("{0}  {3}AUDISizeConf-> Результат проверки (A0){6}{4} (A1){7}{5}  у устройства {1}{2} "
                    , " _DRV_INF_ ", " _ADR:", ZBUS.StaticFunction.getAddressText(DevCurrent.FullAdress), " _F:"
                   , NStr, NTom, " _NS:", " _NT:");
                // All-zero and all-0xff pages are noted in the log text. Only the all-zero case
                // changes the outcome further down, and only during a write.
                if ((data != null) && (ZBUS.StaticFunction.IsUneChar(data, 0, 0)))
                {
                    rezStr.AppendFormat(" {0}{1} {2} состоит из одних 0 {3} ", " _L_PARAM:", data.Length,
                        ZBUS.StaticFunction.getDataText(data), ZBUS.StaticFunction.IsUneChar(data, 0, 0));
                }
                if ((data != null) && (ZBUS.StaticFunction.IsUneChar(data, 255, 0)))
                {
                    rezStr.AppendFormat(" {0}{1} {2} состоит из одних 0xff {3} ", " _L_PARAM:", data.Length, 
                        ZBUS.StaticFunction.getDataText(data), ZBUS.StaticFunction.IsUneChar(data, 255, 0));
                }
                bool comparison = true;

                // The third argument of CompareSizeConfData is 1 when the port is linked through a
                // device for which GetString.isCuType holds. It is 0 otherwise, including when
                // there is no linked device.
                if ((Parent.DeviceLinkToCom == null) || (!GetString.isCuType(Parent.DeviceLinkToCom.DevType)))
                {
                    comparison = DevCurrent.CompareSizeConfData(key_temp, data, 0, true);
                }
                else
                {
                    comparison = DevCurrent.CompareSizeConfData(key_temp, data, 1, true);
                }

                if (comparison)
                {// конфигурация соответствует ожидаемой
                    // During WRITE_CONFIG or WRITE_CONFIG_AND_VERIFI, a page that reads back as
                    // all zeros is not accepted even if it compares equal. It is marked
                    // S_NOT_VERIFI and the method returns false.
                    if (((command == SELECTED_ACTION.WRITE_CONFIG)
                       || (command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)) && (ZBUS.StaticFunction.IsUneChar(data, 0, 0)))
                    {
                        DevCurrent.SetStateSizeConf(key_temp, PH_DRV_STATE_CONF_SIZE.S_NOT_VERIFI);
                        rezStr.AppendFormat("1 страница при записи из одних 0 {0}", " _ERR_");
                        PelreVikMain.AddUserLogEntry(rezStr.ToString());
                        result = false;
                    }
                    else
                    {
                        // Matching page: it is marked S_SUCCESS and the bytes read replace the
                        // stored page data.
                        DevCurrent.SetStateSizeConf(key_temp, PH_DRV_STATE_CONF_SIZE.S_SUCCESS);
                        DevCurrent.ChangeSizeConfData(key_temp, data);
                        rezStr.AppendFormat(" {0}", " _SUS_");
                        PelreVikMain.AddUserLogEntry(rezStr.ToString());
                        result = true;
                    }
                }
                else
                {
                    // Mismatch: the page is first marked S_NOT_VERIFI. A read task then adopts the
                    // device's bytes as the new page with state S_SUCCESS, while a write task
                    // records a verification failure.
                    DevCurrent.SetStateSizeConf(key_temp, PH_DRV_STATE_CONF_SIZE.S_NOT_VERIFI);
                    if ((command != SELECTED_ACTION.WRITE_CONFIG) &&  (command != SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI))
                    {
                        DevCurrent.ChangeSizeConfData(key_temp, data);
                        DevCurrent.SetStateSizeConf(key_temp, PH_DRV_STATE_CONF_SIZE.S_SUCCESS);
                        rezStr.AppendFormat("Read {0}", " _SUS_"); 
                        PelreVikMain.AddUserLogEntry(rezStr.ToString());
                    }
                    else
                    {
                        // Write mismatch: the device's write status becomes WRITED_VERIFI_NO and
                        // the difference text from AddInLogSizeConf goes to the log. The page ends
                        // in S_FAULT, and the bytes read are stored and passed to
                        // ErrorVerifiSizeConfChange.
                        DevCurrent.SetStateSizeConf(key_temp, PH_DRV_STATE_CONF_SIZE.S_NOT_VERIFI);
                        DevCurrent.StatWriteProg = StateProg.WRITED_VERIFI_NO;
                        string errTMP =DevCurrent.AddInLogSizeConf(true, key_temp, data);
                        rezStr.AppendFormat(errTMP);
                        DevCurrent.SetStateSizeConf(key_temp, PH_DRV_STATE_CONF_SIZE.S_FAULT);
                     
                        PelreVikMain.AddUserLogEntry(rezStr.ToString());

                        DevCurrent.ChangeSizeConfData(key_temp, data);
                        DevCurrent.ErrorVerifiSizeConfChange(key_temp, data);
                    }
                    // Every mismatch returns false, including the read case that accepted the new
                    // data.
                    result = false;
                }
                // Every task except plain WRITE_CONFIG also passes the bytes to
                // ReadSizeConfChange, whether they matched or not.
                if (!(command == SELECTED_ACTION.WRITE_CONFIG))
                DevCurrent.ReadSizeConfChange( key_temp, data);

            }
            catch (Exception err)
            {
                // The exception text is appended to the same log text. The method then returns
                // whatever result had been set, which is still false if the failure came before
                // the comparison.
                rezStr.AppendFormat("**** ОШИБКА! Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", err.TargetSite, err.Message,
                                    err.Source, err.TargetSite.DeclaringType, err.StackTrace);
                PelreVikMain.AddUserLogEntry(rezStr.ToString());
            }


            return result;
        }

        public void ModifySizeConf_AdpRTU(byte A1, byte A0, byte[] data, BaseDevice dev)
        {
            // Handles a page of group 3 read from an adapter. Each non-zero byte names the type
            // assigned to a slot, and slot i (counting from 0) gets page group i+4 in dev's map.
            // Other A1 values and null data change nothing. The new pages are then queued as reads
            // from DevCurrent's map, and there is no try block here.
            List<uint> keyPlcList = new List<uint>();
            if (data != null)
            {
                int oldConfSizw = DevCurrent.SizeConfSizeCount();
                PelreVikMain.AddUserLogEntry(string.Format(" {0} ModifySizeConf_AdpRTU  {1} {2} A1 {3} A0 {4} oldConfSizw {5}",
                    " _DRV_INF_ ", StaticFunction.getAddressText(dev.FullAdress), 
                    data != null ? StaticFunction.getDataText(data) : "",A1,A0, oldConfSizw));
                // This log line fetches page 0x201 from DevCurrent and reads its Data, so that
                // page must exist for the method to go on.
                PelreVikMain.AddUserLogEntry(string.Format("ModifySizeConf_AdpRTU-> {0:x} {1:x} {2}  nom2 str1 {3}",
                    A1, A0, StaticFunction.getDataText(data),
                     StaticFunction.getDataText(DevCurrent.GetOneSizeConf(0x201).Data)));

                if (A1 == 3)
                {
                    for (int i = 0; i < data.Length; i++)// перебрать все назначенные устройства:
                    {
                        if (data[i]!=0) // если назначено 
                        {
                            // Example: data[2] = 0x01 gives nom 3 and page group ii = 6, so its
                            // keys start at 0x601.
                            int nom = i+1;
                            int ii = 3+nom;
                            byte devTyp = data[i];
                            switch (devTyp)
                            {
                                case 0x01: // регистратор
                                    {
                                        // Type 0x01 gets 65 expected pages: A0 1 and A0 3 to 66,
                                        // because j = 1 (A0 2) is skipped. Other types add
                                        // nothing.
                                        for (int j = 0; j < 66; j++)
                                        {
                                            if (j != 1)
                                            {
                                                SizeConf uad = new SizeConf(
                                                               PH_DRV_STATE_CONF_SIZE.S_WAIT, (byte)ii, (byte)(j + 1), ConstConf.sizeByteConcOneStr, 0);
                                                // key = group*256 + A0. For example, group 4 with j
                                                // 2 gives 4*256 + 3 = 1027 (0x403).
                                                uint key_get_2 = (uint)(ii * 256 + j + 1);
                                                dev.ChangeSizeConf(key_get_2, uad);
                                                keyPlcList.Add(key_get_2);
                                            }
                                        }
                                        break;
                                    }

                                default:
                                    {
                                        break;
                                    }
                            }
                        }
                    }
                    // Reads are queued in key order with the fixed read parameters used elsewhere:
                    // send code 1, expected reply 178, wait code 0xff, owner false, sent by
                    // address. The lookups go to DevCurrent while the pages were added to dev, and
                    // the loop stops at the first key DevCurrent does not return.
                    for (int i = 0 ; i < keyPlcList.Count; i++)
                    {

                        SizeConf uad = DevCurrent.GetOneSizeConf(keyPlcList[i]);
                        if (uad != null)
                        {
                            // Progress numbers continue after the page count taken before the
                            // change: with 10 pages before, the first read is number 11. The byte
                            // cast wraps numbers past 255.
                            FormWaitCommand((byte)(i + 1+oldConfSizw), DevCurrent, false, 
                               (byte)1, (byte)178, (byte)0xff, uad.A0, uad.A1, null, ZBUS_NOTICES_OWN.WAIT_READ_DEVICE);
                        }
                        else break;
                    }
                    // Once the reads are queued, the device is marked as waiting for all its
                    // configuration pages.
                    DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE;
                }
            }
        }
       

        public void ModifySizeConf_Adp(byte A1, byte A0, byte[] data, BaseDevice dev)
        {
            // Handles pages read from an adapter. A group-2 page describes UART A0-1, with data[0]
            // as its type, and may record the UART in dev.uartOpis and add expected pages. A
            // group-3 page of a MODBUS_ADAPTERMB_RW adds per-slot groups. Pages of a Modbus-slave
            // UART that carry an end marker remove the rest of that UART's range and neutralise
            // the queued reads for it. No reads are queued here.
            SizeConf uad;
            uint key_get;
            int exCOunt = -1;
            byte num = 0;
            byte begConf;
            int ii;
            List<uint> keyPlcList = new List<uint>();
            PelreVikMain.AddUserLogEntry(string.Format("temp ModifySizeConf adr {0} a1 {3} a0 {1}  Count for{2}",
                StaticFunction.getAddressText(DevCurrent.FullAdress), A0, DevCurrent.SizeConfSizeCount(), A1));
            int oldConfSizw = dev.SizeConfSizeCount();
            if (data != null)
            {
                // data[0] is read for any non-empty group-2 page. A0 must be at least 1 because
                // uartOpis is indexed with A0-1.
                if ((A1 == 2) && (data.Length > 0))
                {

                    // Types 0 and 1 change nothing here.
                    switch (data[0])
                    {
                        case 0:

                            break;
                        case 1:

                            break;
                        case 2:
                            // Type 2 is accepted only when data[1] is non-zero and equals the low
                            // byte of dev's address; for example, dev 0x105 needs data[1] = 5. The
                            // UART is then enabled as SleivZBUS.
                            if ((data.Length >= 2) && (data[1] != 0) && (data[1] == dev.FullAdress % 256))
                            {
                                dev.uartOpis[A0 - 1].isEnabled_Uart = true;
                                dev.uartOpis[A0 - 1].typUart = Type_UART_FOR_ADAPTER_RW.SleivZBUS;

                            }
                            else
                            {
                                PelreVikMain.AddUserLogEntry(string.Format("{0} Получено мало данных или не те- " + 
                            " тип {1} имеем {2} ожидали {3} вдреса не совпали {4} != {5}", "_DRV_WARNING_ ",
                                             data[0], data.Length, 2, (data.Length>=2)?data[1]:0, dev.FullAdress%256));
                            }
                            break;

                        case 3: 
                            // Type 3 needs at least 32 bytes. The UART becomes MasterZBUS, and
                            // data[1] is expected to be 1 or 30; other values only log a warning.
                            // FormNewDevice's flag-3 scan reads the same layout.
                            if (data.Length < 32)
                            {
                                PelreVikMain.AddUserLogEntry(string.Format("{0} Получено мало данных-  тип {1} имеем {2} ожидали {3}", "_DRV_WARNING_ ",
                                             data[0], data.Length, 32));

                            }
                            else {
                                dev.uartOpis[A0 - 1].isEnabled_Uart = true;
                                dev.uartOpis[A0 - 1].typUart = Type_UART_FOR_ADAPTER_RW.MasterZBUS;
                                if (data[1] == 1)
                                { }
                                else if (data[1] == 30)
                                { }
                                else
                                    PelreVikMain.AddUserLogEntry(string.Format("{0} для типа не то значение имеем {1} ожидали {2} или {3}", "_DRV_WARNING_ ",
                                             data[0], data[1], 1, 30));
                            }
                            break;
                        case 4:
                            // Type 4 with non-zero data[1]: bytes 4 to 7 describe the UART's page
                            // ranges and go into a new IndexBegForAdaperRW together with data[1].
                            // A 7-byte page gets 0 for byte 7, and a shorter page is only logged,
                            // with typBegPoll set false. data[1] is read before any length check.
                            bool typBegPoll = true;
                            if (data[1]!= 0)
                            {
                                byte valueD7_kodModificationConfiguration=0;
                                byte ind485_in_conf_adap = 0;
                           
                                if (data.Length >= 8)
                                {
                                    valueD7_kodModificationConfiguration = data[7];
                                    ind485_in_conf_adap = data[4];
                                    dev.uartOpis[A0-1] = new IndexBegForAdaperRW(data[4], data[5],data[6], data[7], data[1]);
                                }
                                else if (data.Length == 7)
                                        dev.uartOpis[A0 - 1] = new IndexBegForAdaperRW(data[4], data[5], data[6],0, data[1]);
                                else
                                {
                                    typBegPoll = false;
                                    PelreVikMain.AddUserLogEntry(string.Format("{0} Получено мало данных-  тип {1} имеем {2} ожидали {3}", "_DRV_WARNING_ ",
                                                 data[0], data.Length, 7));

                                }
                              
                                // Byte 7 equal to 0 selects the full layout: 32 pages in group 3,
                                // 254 pages in each of the 8 groups starting at data[5], and 2
                                // pages in each of the 2 groups starting at data[6].
                                if ((valueD7_kodModificationConfiguration ==0) && (typBegPoll)) 
                                {
                                    num = 32;
                                    // Example: data[4] = 1 gives begConf 32 and keys 768+33 to
                                    // 768+64 (0x321 to 0x340). begConf is a byte, so data[4] of 8
                                    // or more wraps.
                                    begConf = (byte)(data[4] * 32);
                                    for (ii = 0; ii < num; ii++)
                                    {
                                        uad = new SizeConf(
                                                       PH_DRV_STATE_CONF_SIZE.S_WAIT, 3, (byte)(begConf + ii + 1), ConstConf.sizeByteConcOneStr, 0);
                                        key_get = (uint)(768 + begConf + ii + 1);
                                        dev.ChangeSizeConf(key_get, uad);
                                        keyPlcList.Add(key_get);
                                    }
                                    // конфигурация каждого из СМЦС
                                    num = (255 - 1);
                                    // Example: data[5] = 10 adds groups 10 to 17, each with A0 1
                                    // to 254, that is keys 0xA01 to 0xAFE up to 0x1101 to 0x11FE,
                                    // 2032 pages in all.
                                    begConf = data[5];
                                    for (byte j = begConf; j < begConf + 8; j++)
                                    {
                                        for (ii = 0; ii < num; ii++)
                                        {
                                            uad = new SizeConf(
                                                           PH_DRV_STATE_CONF_SIZE.S_WAIT, j, (byte)(ii + 1), ConstConf.sizeByteConcOneStr, 0);
                                            key_get = (uint)(256 * j + ii + 1);
                                            dev.ChangeSizeConf(key_get, uad);
                                            keyPlcList.Add(key_get);
                                        }
                                    }
                                    num = (2);
                                    // Two groups starting at data[6], each with only A0 1 and A0
                                    // 2.
                                    begConf = data[6];
                                    for (byte j = begConf; j < begConf + 2; j++)
                                    {
                                        for (ii = 0; ii < num; ii++)
                                        {
                                            uad = new SizeConf(
                                                           PH_DRV_STATE_CONF_SIZE.S_WAIT, j, (byte)(ii + 1), ConstConf.sizeByteConcOneStr, 0);
                                            key_get = (uint)(256 * j + ii + 1);
                                            dev.ChangeSizeConf(key_get, uad);
                                            keyPlcList.Add(key_get);
                                        }
                                    }
                                }
                                // A non-zero byte 7 selects the compact layout in group 3: one
                                // 4-byte page at key 769, then for each adapter slot one header
                                // page, three more pages and eight pages. A dev address below 256
                                // gives three slots, otherwise two.
                                if ((valueD7_kodModificationConfiguration > 0)&&(typBegPoll))
                                {
                                    uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 3, 1, 4, 0);
                                    key_get = 769;
                                    dev.ChangeSizeConf(key_get, uad);
                                    keyPlcList.Add(key_get);
                                    int adapeters = 2;
                                    if (dev.FullAdress < 256)
                                        adapeters = 3;
                                    byte btbegSizeConfCmts = 0;
                                    for (ii = 0; ii < adapeters; ii++)
                                    {
                                        // The first set of offsets applies when byte 4 of the page
                                        // was 0, the second set otherwise. Example for slot 0:
                                        // with byte 4 = 0 the header key is 768+11 = 779 and the
                                        // pages are 768+70 to 768+72; with byte 4 non-zero they
                                        // are 780 and 768+73 to 768+75.
                                        if (ind485_in_conf_adap == 0)
                                        {
                                            switch (ii)
                                            {
                                                case 0:
                                                    begConf = 11;
                                                    break;
                                                case 1:
                                                    begConf = 31;
                                                    break;
                                                default:
                                                    begConf = 51;
                                                    break;
                                            }
                                            switch (ii)
                                            {
                                                case 0:
                                                    btbegSizeConfCmts = 70;
                                                    break;
                                                case 1:
                                                    btbegSizeConfCmts = 76;
                                                    break;
                                                default:
                                                    btbegSizeConfCmts = 82;
                                                    break;
                                            }
                                        }
                                        else
                                        {

                                            switch (ii)
                                            {
                                                case 0:
                                                    begConf = 12;
                                                    break;
                                                case 1:
                                                    begConf = 32;
                                                    break;
                                                default:
                                                    begConf = 52;
                                                    break;
                                            }
                                            switch (ii)
                                            {
                                                case 0:
                                                    btbegSizeConfCmts = 73;
                                                    break;
                                                case 1:
                                                    btbegSizeConfCmts = 79;
                                                    break;
                                                default:
                                                    btbegSizeConfCmts = 85;
                                                    break;
                                            }
                                        }

                                        uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 3, begConf, ConstConf.sizeByteConcOneStr, 0);
                                        key_get = 768 + (uint)begConf;
                                        dev.ChangeSizeConf(key_get, uad);
                                        keyPlcList.Add(key_get);
                                        
                                        for (int j = 0; j < 3; j++)
                                        {
                                            uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 3, (byte)(btbegSizeConfCmts + j), ConstConf.sizeByteConcOneStr, 0);
                                            key_get = (uint)(768 + btbegSizeConfCmts + j);
                                            dev.ChangeSizeConf(key_get, uad);
                                            keyPlcList.Add(key_get);
                                        }
                                       
                                    }
                                    // Eight pages per slot. They start at 21, 41 or 61 when byte 4
                                    // was 0, and at 13, 33 or 53 otherwise. For example, slot 1
                                    // with byte 4 = 0 gives keys 768+41 to 768+48.
                                    for (ii = 0; ii < adapeters; ii++)
                                    {
                                        for (int j = 0; j < 8; j++)
                                        {
                                            if (ind485_in_conf_adap == 0)
                                            {
                                                switch (ii)
                                                {
                                                    case 0:
                                                        begConf = 21;
                                                        break;
                                                    case 1:
                                                        begConf = 41;
                                                        break;
                                                    default:
                                                        begConf = 61;
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                switch (ii)
                                                {
                                                    case 0:
                                                        begConf = 13;
                                                        break;
                                                    case 1:
                                                        begConf = 33;
                                                        break;
                                                    default:
                                                        begConf = 53;
                                                        break;
                                                }
                                            }
                                            uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 3, (byte)(begConf + j), ConstConf.sizeByteConcOneStr, 0);
                                            key_get = (uint)(768 + begConf + j);
                                            dev.ChangeSizeConf( key_get, uad);
                                   
                                            keyPlcList.Add(key_get);
                                        }
                                    }

                                }
                            }
                            break;
                        case 5:
                            // Type 5 retypes dev as MODBUS_ADAPTERMB_RW and expects pages 1 to 4
                            // of group 3 (keys 769 to 772). The new type also switches on the
                            // group-3 handling below for later pages.
                            dev.DevType = ZBUS.DEVICES.MODBUS_ADAPTERMB_RW;
                            num = 4;
                            for (ii = 0; ii < num; ii++)
                            {
                                uad = new SizeConf(
                                               PH_DRV_STATE_CONF_SIZE.S_WAIT, 3, (byte)(ii + 1), ConstConf.sizeByteConcOneStr, 0);
                                key_get = (uint)(768 + ii + 1);
                                dev.ChangeSizeConf(key_get, uad);
                                keyPlcList.Add(key_get);
                            }
                            break;
                    }
                    // Checks that only log. UART0 (A0 1) should be type 2. UART1 (A0 2) logs a
                    // warning unless it is type 3, with a different message when DevCurrent's
                    // address is 256 or more and the type is non-zero. Nothing else changes.
                    switch ((A0 - 1))
                    {
                        case 0:
                            if (data[0] != 2)
                            {
                                PelreVikMain.AddUserLogEntry(string.Format("{0} UART0 - не того типа имеем {1} ожидали {2}", "_DRV_WARNING_ ",
                                                          data[0], 2));

                            }
                            break;
                        case 1:
                            if ((DevCurrent.FullAdress >= 256) && (data[0] != 0))
                                PelreVikMain.AddUserLogEntry(string.Format("{0} UART1 - не должен конфигурироваться при подключении адаптера не на верхним" 
                                    + " уровни получили тип {1} ожидали {2}",
                                                          "_DRV_WARNING_ ",
                                                          data[0], 0));
                            else if (data[0] != 3)
                                PelreVikMain.AddUserLogEntry(string.Format("{0} UART1 - не того типа имеем {1} ожидали {2}",
                                    "_DRV_WARNING_ ", data[0], 3));
                            break;
                    }
                }
                // For a MODBUS_ADAPTERMB_RW, a group-3 page lists slots. Each byte equal to 1 at
                // index n adds group n+4 with A0 1 to 65; for example, index 0 gives keys 0x401 to
                // 0x441.
                if (dev.DevType == ZBUS.DEVICES.MODBUS_ADAPTERMB_RW)
                {
                    if ((A1 == 3)
                        && (data != null))
                    {
                        for (int ii1 = 0; ii1 < data.Length; ii1++)// перебрать все назначенные устройства:
                        {
                            if (data[ii1] == 1)
                            {
                                int i1 = ii1 + 1;
                                int i2 = 3 + i1;
                                for (int i = 0; i < 65; i++)
                                {
                                    uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, (byte)(i2),
                                                       (byte)(i + 1), ConstConf.sizeByteConcOneStr, 0);

                                    uint key_2 = (uint)((i2) * 256 + (i + 1));
                                    dev.ChangeSizeConf(key_2, uad);
                                    keyPlcList.Add(key_2);
                                }
                            }
                        }
                    }
                }
                // Truncation pass over UART descriptors 0 to 4. Only enabled Modbus-slave UARTs
                // with byte 7 zero are checked. A page inside that UART's 8-group range, with A0
                // other than 1 and more than 15 bytes, counts as an end marker when its first
                // byte, or else byte 15, is 0 or 255.
                for (ii = 0; ii < 5; ii++)
                {
                    if ((dev.uartOpis[ii] != null)
                       && (dev.uartOpis[ii].isEnabled_Uart)
                       && (dev.uartOpis[ii].typUart == Type_UART_FOR_ADAPTER_RW.SleivModbas)
                       && (dev.uartOpis[ii].valueD7_kodModificationConfiguration == 0))
                    {
                        begConf = dev.uartOpis[ii].BegTomKey_Uart;
                        exCOunt = -1;
                        if ((A1 >= begConf) && (A1 < begConf + 8) && (A0 != 1) && (data.Length > 15))
                        {// адрес попадает в диапазон
                            if ((data[0] == 255) || (data[0] == 0))
                                exCOunt = 0;
                            else if ((data[15] == 255) || (data[15] == 0))
                            {
                                exCOunt = 15;
                            }
                        }
                        if (exCOunt > -1)
                        {
                            keyPlcList.Clear();
                            // Removes the pages after the marker. In the first group of the range
                            // (begConf) it goes from A0+1 to 254, and in the other seven groups
                            // from 1 to 254, whichever group the marker page came from. Example:
                            // begConf 20 and A0 4 remove 20*256+5 to 20*256+254, then groups 21 to
                            // 27 in full.
                            for (int i485 = begConf; i485 < begConf + 8; i485++)
                            {
                                int beggN = (i485 == begConf) ? A0 + 1 : 1;
                                for (int keys = beggN; keys <= 254; keys++)
                                {
                                    key_get = (uint)((i485) * 256 + keys);
                                    dev.RemoveSizeOpisConf(key_get);
                                    keyPlcList.Add(key_get);
                                }
                            }
                            // и все команды по этой конфигурации
                            lock (lockCommandList)
                            {
                                // Queued reads (send code 1) for any removed key are neutralised
                                // in place: both codes become 0xff and the state UNKNOWN.
                                // SendWaitCommand drops such entries when they reach the head with
                                // more entries behind them.
                                foreach (CommandSend cf in listCommandSend)
                                {
                                    for (int j = 0; j < keyPlcList.Count; j++)
                                    {
                                        if ((cf.KodSend == 1)
                                            && (cf.A1 == keyPlcList[j] / 256)
                                            && (cf.A0 == keyPlcList[j] % 256))
                                        {
                                            cf.State = PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;
                                            cf.StateOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                                            cf.KodSend = 0xff;
                                            cf.KodReceive = 0xff;
                                            cf.KodWait = 0;
                                            
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        public void ModifySizeConf_Plat(byte A1, byte A0, byte[] data)
        {
            // Trims DevCurrent's page map when a page of a platform device shows where a list
            // ends. It also neutralises queued reads and writes for the removed pages. Four cases
            // are recognised: group 4, group 7, groups 11 and up except 34, and group 34.
            uint key_get;
            int ii = 0;
            int exCOunt = -1;
            int exCount2 = -1;
            int kol;
            // Removal bases: index 0 is used for group 4 and index 1 for group 7. Groups 11 and up
            // use their own group times 256 instead.
            uint[] beginIndSizeConf = { ConstConf.KeyAdapterConf, ConstConf.KeyAdapterConf + 0x700, (uint)0x2300};
            PelreVikMain.AddUserLogEntry(string.Format("temp ModifySizeConf adr {0} a1 {3} a0 {1}  Count for{2}", StaticFunction.getAddressText(DevCurrent.FullAdress), A0,
                DevCurrent.SizeConfSizeCount(), A1));
           
            if (data != null)
            {
                // Group 4 is read as 3-byte records. The first record whose leading byte is 255
                // puts its offset in exCOunt; below, only whether exCOunt is set matters.
                if (A1 == 4)
                {
                    for (int i = 0; i < data.Length; i+=3)
                    {
                        if (data[i] == 255)
                        {
                            exCOunt = i;
                            break;
                        }
                    }
                }

                // Group 7, page other than A0 1, more than 15 bytes: a 255 at byte 0 or at byte 15
                // marks the end.
                if ((A1 == 7) && (A0 != 1) && (data.Length > 15))
                {
                    if (data[0] == 255)
                        exCOunt = 0;
                    if ((data[15] == 255))
                    {
                        exCOunt = 15;
                    }
                }
                // Groups 11 and up except 34, page other than A0 1, at least 15 bytes: a page made
                // entirely of 0xff or entirely of 0x00 marks the end, and exCOunt takes A0.
                if ((A1 != 34) && ((A1 >= 11) && (A0 != 1) && (data.Length >= 15)))
                {
                    if ((ZBUS.StaticFunction.IsUneChar(data, 0xff, 0))
                        || ((ZBUS.StaticFunction.IsUneChar(data, 0x00, 0))))
                    {

                        exCOunt = A0;
                    }
                }

                // Group 34 with an empty page or a leading 255 triggers removal of group 35
                // further down.
                if (A1 == 34)
                {
                    if ((data == null) || (data.Length == 0) || (data[0]== 255))
                    {
                        PelreVikMain.AddUserLogEntry(string.Format("Получили 34 удаляем 35"));
                        exCount2 = 0;
                    } 
                }
            }
            if (exCOunt > -1)
            {
                // Removal ranges: group 4 clears A0 up to 30 from base index 0. Group 7 clears A0
                // up to 16 for a PH_E_ROUTER and up to 33 otherwise, from base index 1.
                key_get = beginIndSizeConf[(A1 == 4) ? 0 : 1];
                if (A1 == 4)
                {
                    ii = 30;
                }
                if (A1 == 7)
                {
                    ii = ((DevCurrent.DevType == ZBUS.DEVICES.PH_E_ROUTER) ? 16 : 33);
                }

                kol = 1;
                if ((A1 >= 11))
                {
                    key_get = (uint)(A1 * 256);
                    ii = 17;
                    // Groups 11 and up clear A0 up to 17 in their own group and in the following
                    // ones, kol = 31 - A1 groups in all. Example: A1 12 and A0 5 give 19 groups,
                    // keys 0xC06 to 0xC11 in group 12, then A0 1 to 17 in groups 13 to 30. An A1
                    // of 31 or more gives kol 0 or less and removes nothing.
                    kol = 20 - A1 + 11;
                }
                for (byte numi = 0; numi < kol; numi++)
                {
                    // Only the first group starts after the marker page, at A0+1; later groups are
                    // cleared from A0 1.
                    uint beg_A0 = (uint)(A0 + 1);
                    if (numi!=0)
                        beg_A0 = 1;
                    for (uint j = beg_A0; j <= ii; j++)
                    {
                        uint key_2 = (uint)(key_get + numi*256 + j);
                        DevCurrent.RemoveSizeOpisConf(key_2);
                    }
                }
                // и все команды по этой конфигурации
                for (byte numi = 0; numi < kol; numi++)
                {
                    lock (lockCommandList)
                    {
                        // Queued reads (code 1) and writes (code 129) in the same groups and A0
                        // ranges are neutralised in place: codes 0xff, state UNKNOWN, KodWait 0.
                        // SendWaitCommand then skips them.
                        foreach (CommandSend cf in listCommandSend)
                        {
                            CommandSend cfm = cf;
                            if (((cf.KodSend == 1)
                                || (cf.KodSend == 129))
                                && (cf.A1 == A1 + numi))
                            {
                                int beg_A0 = A0 + 1;
                                if (numi != 0)
                                    beg_A0 = 1;
                                for (int j = beg_A0; j <= ii; j++)
                                {
                                    if (j == cfm.A0)
                                    {
                                        cfm.State = PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;
                                        cfm.StateOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                                        cfm.KodSend = 0xff;
                                        cfm.KodReceive = 0xff;
                                        cfm.KodWait = 0;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (exCount2 > -1)
            {
                // Removes keys (A1+1)*256+1 .. (A1+1)*256+64; queued reads with A1 equal to A1+1 are
                // reset.
                key_get = (uint)((A1 + 1) * 256);
                ii = 64;
                for (uint j = 1; j <= ii; j++)
                {
                    uint key_2 = key_get + j;
                    DevCurrent.RemoveSizeOpisConf(key_2);
                }
                // и все команды по этой конфигурации
                lock (lockCommandList)
                {
                    foreach (CommandSend cf in listCommandSend)
                    {
                        CommandSend cfm = cf;
                        if (((cf.KodSend == 1)
                            || (cf.KodSend == 129))
                            && (cf.A1 == A1 + 1))
                        {
                            // Every matching command is reset whatever its A0. The 64 passes all
                            // write the same values.
                            for (int j = 1; j <= 64; j++)
                            {
                                cfm.State = PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;
                                cfm.StateOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                                cfm.KodSend = 0xff;
                                cfm.KodReceive = 0xff;
                                cfm.KodWait = 0;
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Изменить конфигурацию для линейных контроллеров
        /// </summary>
        /// <param name="A0"> адрес контроллера</param>
        /// <param name="typ">тип контроллера</param>
        /// <param name="flag"> флаг конфигурации</param>
        public void ModifySizeConf_LC(byte A0, byte typ, byte flag)
        {
            // Removes pages of the linear controller at address A0 from DevCurrent's map and
            // neutralises the matching queued commands. typ 0xff drops all of that controller's
            // pages above group 2. Any other type drops only the pages that its GetKolOut/GetKolIn
            // counts and conf_flag select.
            uint key_get;
            byte out_col;
            int keyPlcList_ind = 0;
           
            StringBuilder sb = new StringBuilder("Deleted :");
            // Keys are base + A0, so each base is a page group times 256: 512 is group 2, 768
            // group 3, 1024 group 4, 1536 group 6 and 1280 group 5. Adding 4096*k moves to group
            // 16k plus that group.
            uint[] beginIndSizeConf = { 512, 768, 1024, 1536, 1280 };
            PelreVikMain.AddUserLogEntry(string.Format("temp ModifySizeConf adr {0} a0 {1} Count for{2}",
                StaticFunction.getAddressText(DevCurrent.FullAdress), A0, DevCurrent.SizeConfSizeCount()));

             bool conf_flag = false;
            // conf_flag is bit 1 of flag: flag 2 or 3 sets it, flag 0 or 1 leaves it false.
            if ((flag / 2) % 2 == 1)
                conf_flag = true;
            try
            {
                    // полная актуализация
                    if (typ == 0xff)
                    {
                        for (byte jj = 1; jj < 5; jj++)
                        {
                            int beg_A0 = ((jj < 3) ? 1 : 4);
                            for (int za = 0; za < beg_A0; za++)
                            {
                                // Example with A0 5: keys 0x305 and 0x405, then 0x1605, 0x2605,
                                // 0x3605, 0x4605 and 0x1505, 0x2505, 0x3505, 0x4505.
                                key_get = (uint)(beg_A0 == 1 ? beginIndSizeConf[jj] + A0 : beginIndSizeConf[jj] + 4096 * (za + 1) + A0);
                                DevCurrent.RemoveSizeOpisConf(key_get);
                                sb.AppendFormat("{0:x}, ", key_get);
                            }
                        }
                        keyPlcList_ind = 0;
                        // Every queued read or write for this A0 in a group above 2 is
                        // neutralised.
                        lock (lockCommandList)
                        {
                            foreach (CommandSend cf in listCommandSend)
                            {
                                CommandSend cfm = cf;
                                if (((cf.KodSend == 1)
                                    || (cf.KodSend == 129))
                                   && (cf.A0 == A0) && (cf.A1 > 2))
                                {
                                    cfm.State = PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;
                                    cfm.StateOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                                    cfm.KodSend = 0xff;
                                    cfm.KodReceive = 0xff;
                                    cfm.KodWait = 0;
                                }
                                keyPlcList_ind++;
                            }
                        }
                    }
                    else
                    {
                        // As written, col_in comes from GetString.GetKolOut and out_col from
                        // GetKolIn. If GetKolOut throws, col_in stays 2. If either call throws,
                        // out_col becomes 0.
                        byte col_in = 2;
                        try
                        {
                            col_in = GetString.GetKolOut((ZBUS.HOCHIKIDEVICES)typ);
                            out_col = GetString.GetKolIn((ZBUS.HOCHIKIDEVICES)typ);
                        }
                        catch (Exception)
                        {
                            out_col = 0;
                        }

                        // When the two counts sum to less than 3, pages from group 4 downward are
                        // removed, with z running from 2 down to the sum. Example: sum 1 removes
                        // 1024+A0 and 768+A0; sum 2 removes only 1024+A0; sum 0 also reaches
                        // 512+A0.
                        if (col_in + out_col < 3)
                        { //вспомогательных нет
                            for (int z = 2; z >= (col_in + out_col); z--)
                            {
                                key_get = beginIndSizeConf[z] + A0;
                                lock (lockCommandList)
                                {
                                    DevCurrent.RemoveSizeOpisConf(key_get);
                                    sb.AppendFormat("{0:x} ", key_get);
                                }

                            }
                            keyPlcList_ind = 0;
                            lock (lockCommandList)
                            {
                                foreach (CommandSend cf in listCommandSend)
                                {
                                    CommandSend cfm = cf;
                                    // With the sum below 3, the condition reduces to group 4, or
                                    // group 3 when the sum is below 2. Matching commands are
                                    // marked S_SUCCESS with codes 0, and SendWaitCommand drops
                                    // them without sending.
                                    if (((cf.KodSend == 1)
                                        || (cf.KodSend == 129))
                                       && (cf.A0 == A0) && !(((cf.A1 != 4) || (col_in + out_col >= 3))
                                       && ((cf.A1 != 3) || (col_in + out_col >= 2))))
                                    {
                                        cfm.State = PH_DRV_STATE_CONF_SIZE.S_SUCCESS;
                                        cfm.KodSend = 0x00;
                                        cfm.KodReceive = 0x00;
                                    }
                                    keyPlcList_ind++;
                                }
                            }
                        }
                        // Fewer than 2 outputs from GetKolOut. Groups with base 1280 are removed
                        // when col_in is 0, or when it is 1 and conf_flag is false. Groups with
                        // base 1536 are removed when col_in is 0, or when it is 1 and conf_flag is
                        // true. Each removal covers k = 1 to 4, for example 0x1505 to 0x4505 for
                        // A0 5.
                        if (col_in < 2)
                        {

                            for (int z = 3; z < 5; z++)
                            {
                                if ((((col_in == 0) || ((col_in == 1) && !conf_flag)) && (z == 4))
                                    || (((col_in == 0) || ((col_in == 1) && conf_flag)) && (z == 3)))
                                {
                                    for (uint j = 1; j <= 4; j++)
                                    {
                                        key_get = beginIndSizeConf[z] + 4096 * j + A0;
                                        DevCurrent.RemoveSizeOpisConf(key_get);
                                        sb.AppendFormat("{0:x}, ", key_get);
                                    }
                                }
                            }
                            keyPlcList_ind = 0;
                            // и все команды по этой конфигурации
                            lock (lockCommandList)
                            {
                                foreach (CommandSend cf in listCommandSend)
                                {
                                    CommandSend cfm = cf;
                                    // The condition selects the commands of exactly those removed
                                    // groups: A1 % 16 == 5 under the first rule and A1 % 16 == 6
                                    // under the second, for example A1 0x25 or 0x36. They are
                                    // marked S_SUCCESS with codes 0xff and KodWait 0.
                                    if (((cf.KodSend == 1)
                                        || (cf.KodSend == 129))
                                       && (cf.A0 == A0)
                                       && !(((cf.A1 % 16 != 5) || (col_in != 0 && (col_in != 1 || conf_flag)))
                                        && ((cf.A1 % 16 != 6) || (col_in != 0 && (col_in != 1 || !conf_flag)))))
                                    {
                                        cfm.State = PH_DRV_STATE_CONF_SIZE.S_SUCCESS;
                                        cfm.KodSend = 0xff;
                                        cfm.KodReceive = 0xff;
                                        cfm.KodWait = 0;
                                    }
                                    keyPlcList_ind++;
                                }
                            }
                        }
                    }
               // Logs the list of removed keys, then the page count after the change, for
               // comparison with the count logged at the start.
               PelreVikMain.AddUserLogEntry(sb.ToString());
               PelreVikMain.AddUserLogEntry(string.Format("temp ModifySizeConf adr {0} a0 {1} Count after{2}",
                StaticFunction.getAddressText(DevCurrent.FullAdress), A0, DevCurrent.SizeConfSizeCount()));

            
            }
            catch (Exception e)
            {
                // An exception stops the update partway; keys already removed stay removed and
                // commands already rewritten stay rewritten.
                PelreVikMain.AddUserLogEntry(string.Format("{0}{1} ModifySizeConf (МАПТ)-> Ошибка", " _DRV_EXCEPTION_ ", " _F:"));
                StringBuilder sb1 = new StringBuilder();
                sb1.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", e.TargetSite, e.Message, e.Source,
                    e.TargetSite.DeclaringType, e.StackTrace);
                PelreVikMain.AddUserLogEntry(sb1.ToString());
            }
            }

        /// <summary>
        /// Заполнить конфигурацию для линейных контроллеров по списку подключенных устройств
        /// </summary>
        /// <param name="A0"> адрес страницы</param>
        /// <param name="data"> массив байт</param>
        public void ModifySizeConf_UNITEST_LC(byte A0, byte[] data)
        {
            // Reads a page that lists up to five devices attached to a linear controller. For each
            // device it adds the pages its output count needs and queues reads for them. A device
            // type of 255 instead removes the group-2 pages after A0. An A0 above 26 is ignored.
            SizeConf uad;
            uint key_get;
            byte kolOut;
            int oldConfSize = DevCurrent.SizeConfSizeCount();
            if (A0 > 26)
                return;
            uint[] beginIndSizeConf = { 512, 768, 1024, 1280, 1536, 1792, 2048 };
            if (data != null)
            {
                PelreVikMain.AddUserLogEntry(string.Format("temp ModifySizeConf_UNITEST_LC adr {0} a0  {1} Count for {2} {3}",
                    StaticFunction.getAddressText(DevCurrent.FullAdress), A0, DevCurrent.SizeConfSizeCount(), StaticFunction.getDataText(data)));
                // data is read as five 6-byte records, with the address at offset 0 and the type
                // at offset 1, so it needs at least 26 bytes.
                for (int i = 0; i < 30; i += 6)
                {
                    byte adr = data[i];
                    byte typ = data[i + 1];
                    // Type 255 removes pages 512+m for m from A0+1 to 26 and neutralises queued
                    // group-2 reads and writes whose A0 is in that range. This repeats for every
                    // record of type 255.
                    if (typ == 255)
                    {
                        for (byte m = (byte)(A0 + 1); m < 27; m++)
                        {
                            key_get = beginIndSizeConf[0] + m;
                            DevCurrent.RemoveSizeOpisConf(key_get);
                        }
                        lock (lockCommandList)
                        {
                            foreach (CommandSend cf in listCommandSend)
                            {
                                if (((cf.KodSend == 1) || (cf.KodSend == 129))
                                    && (cf.A0 > A0) && (cf.A0 < 27) && (cf.A1 == 2))
                                {
                                    cf.State = PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;
                                    cf.StateOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                                    cf.KodSend = 0xff;
                                    cf.KodReceive = 0xff;
                                    cf.KodWait = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Output count from GetKolOut for the UNITEST type; it stays 1 if that
                        // lookup throws.
                        kolOut = 1;
                        try
                        {
                            kolOut = GetString.GetKolOut((ZBUS.UNITESTDEVICES)typ);
                            PelreVikMain.AddUserLogEntry(string.Format("ModifySizeConf_UNITEST_LC->число входов выходов для adr {0} typ {1} kol {2}",
                                adr, (ZBUS.UNITESTDEVICES)typ, kolOut));
                        }
                        catch (Exception err)
                        {
                            PelreVikMain.AddException(err);
                        }
                        // The page count is read again for each record, so progress numbers
                        // continue after the pages added by earlier records.
                        oldConfSize = DevCurrent.SizeConfSizeCount();
                        List<uint> keyPlcList = new List<uint>();
                        if (kolOut > 0)
                        {
                            // One page per output, in groups 4 upward: m 2 gives base 1024 and A1
                            // 4, m 3 gives 1280 and A1 5. For example, kolOut 2 and adr 7 give
                            // keys 0x407 and 0x507. The page's A0 is the device address.
                            for (byte m = 2; m < 2 + kolOut; m++)
                            {
                                key_get = beginIndSizeConf[m] + adr;
                                uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, (byte)(m + 2), adr, ConstConf.sizeByteConcOneStr, 0);
                                DevCurrent.ChangeSizeConf(key_get, uad);
                                keyPlcList.Add(key_get);
                            }
                            // For each output accepted by GetString.ishasOutTyp, four more pages
                            // are added at base 1792 or 2048 plus 4096*x. Output 1 (m 0) gives A1
                            // 0x17, 0x27, 0x37 and 0x47; output 2 gives 0x18 to 0x48.
                            for (byte m = 0; m < kolOut; m++)
                            {
                                for (byte x = 1; x <= 4; x++)
                                {
                                    if (GetString.ishasOutTyp(typ, (byte)(m + 1)))
                                    {
                                        key_get = beginIndSizeConf[m + 5] + 4096u * x + adr;
                                        uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, (byte)(m + 7 + x * 16), adr, ConstConf.sizeByteConcOneStr, 0);
                                        DevCurrent.ChangeSizeConf(key_get, uad);
                                        keyPlcList.Add(key_get);
                                    }
                                }
                            }
                        }
                        // Reads are queued for the new keys in order, stopping at the first key
                        // missing from the map.
                        for (int ij = 0; ij < keyPlcList.Count; ij++)
                        {
                            uad = DevCurrent.GetOneSizeConf(keyPlcList[ij]);
                            if (uad != null)
                            {
                                FormWaitCommand((byte)(ij + 1 + oldConfSize), DevCurrent, false,
                                    (byte)1, (byte)178, (byte)0xff, uad.A0, uad.A1, null, ZBUS_NOTICES_OWN.WAIT_READ_DEVICE);
                            }
                            else break;
                        }
                        // Set after each record that is not of type 255, once its reads are
                        // queued.
                        DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE;
                    }
                }
            }
        }

        /// <summary>
        /// Заполнить конфигурацию для  контроллера МАПТ
        /// </summary>
        /// <param name="data"> данные</param>
        public void ModifySizeConf_MAPT(byte[] data)
        {

            // Builds the fixed page layout of a MAPT controller in DevCurrent's map and queues a
            // read for every page; data is only logged. The bases are groups 2, 4, 5 and 3 (512,
            // 1024, 1280 and 768).
            uint[] beginIndSizeConf = { 512, 1024, 1280, 768 };

            uint key_get;
            List<uint> keyPlcList;
            byte end;
            int oldDataLenght;
            SizeConf uad;
            byte k_str_text, beg_str_txt;
            try
            {
                oldDataLenght = DevCurrent.SizeConfSizeCount();
                if (data != null)
                    PelreVikMain.AddUserLogEntry(string.Format("МАПТ ModifySizeConf adr {0}  Count for {1} data {2}",
               StaticFunction.getAddressText(DevCurrent.FullAdress), DevCurrent.SizeConfSizeCount(), ZBUS.StaticFunction.getDataText(data)));
                else
                    PelreVikMain.AddUserLogEntry(string.Format("МАПТ ModifySizeConf adr {0}  Count for{1}",
                  StaticFunction.getAddressText(DevCurrent.FullAdress), DevCurrent.SizeConfSizeCount()));
                // The text layout is fixed: 15 text pages starting at A0 3, preceded by one
                // 28-byte page at A0 2. Mod_Ver is forced to 1, so the group-3 pages below are
                // added for every type except FEM_STORY.
                k_str_text = 14;
                beg_str_txt = 3;
                DevCurrent.Mod_Ver = 1;
                keyPlcList = new List<uint>();
                PelreVikMain.AddUserLogEntry(string.Format("k_str_text {0} beg_str_txt {1}", k_str_text, beg_str_txt));
                if (beg_str_txt == 3)
                {
                    uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, (byte)(beg_str_txt - 1), 28, 0);
                    key_get = beginIndSizeConf[0] + (byte)(beg_str_txt - 1);
                    keyPlcList.Add(key_get);
                    DevCurrent.ChangeSizeConf(key_get, uad);
                }
                // ij runs from 0 to 14 inclusive, giving keys 512+3 to 512+17, each 20 bytes long.
                for (int ij = 0; ij <= k_str_text; ij++)
                {
                    uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, (byte)(beg_str_txt + ij), 20, 0);
                    key_get = beginIndSizeConf[0] + (byte)(beg_str_txt + ij);
                    keyPlcList.Add(key_get);
                    devCurrent.ChangeSizeConf(key_get, uad);
                }
                if ((DevCurrent.Mod_Ver == 1) && (DevCurrent.DevType != ZBUS.DEVICES.FEM_STORY))
                {
                    for (int ij = 0; ij < 4; ij++)
                    {
                        key_get = (uint)(beginIndSizeConf[3] + 1 + ij);
                        uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT,
                            (byte)3, (byte)(1 + ij), ConstConf.sizeByteConcOneStr, 0);
                        DevCurrent.ChangeSizeConf(key_get, uad);
                        keyPlcList.Add(key_get);
                        PelreVikMain.AddUserLogEntry(string.Format("Add for MAPT key_temp {0} A1 {1} A0 {2} Data {3} i-{4}", key_get,
                            uad.A1, uad.A0, ZBUS.StaticFunction.getDataText(uad.Data), ij));
                    }
                }
                // Group 4 gets 34 pages, or 8 for FEM_STORY, and group 5 always gets 32. That
                // makes 86 pages (1+15+4+34+32) for other types and 56 (1+15+8+32) for FEM_STORY.
                end = (DevCurrent.DevType != ZBUS.DEVICES.FEM_STORY) ? (byte)(34) : (byte)8;
                for (int ij = 0; ij < end; ij++)
                {
                    key_get = (uint)(beginIndSizeConf[1] + ij + 1);
                    uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT,
                        (byte)(4), (byte)(ij + 1), ConstConf.sizeByteConcOneStr, 0);
                    DevCurrent.ChangeSizeConf(key_get, uad);
                    keyPlcList.Add(key_get);
                    PelreVikMain.AddUserLogEntry(string.Format("Add for MAPT key_temp {0} A1 {1} A0 {2} Data {3} ", key_get,
                        uad.A1, uad.A0, ZBUS.StaticFunction.getDataText(uad.Data)));
                }

                end = 32;
                for (int ij = 0; ij < end; ij++)
                {
                    key_get = (uint)(beginIndSizeConf[2] + ij + 1);
                    uad = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT,
                        (byte)(5), (byte)(ij + 1), ConstConf.sizeByteConcOneStr, 0);
                    DevCurrent.ChangeSizeConf(key_get, uad);
                    keyPlcList.Add(key_get);
                    PelreVikMain.AddUserLogEntry(string.Format("Add for MAPT key_temp {0} A1 {1} A0 {2} Data {3} ", key_get,
                        uad.A1, uad.A0, ZBUS.StaticFunction.getDataText(uad.Data)));
                }
                // Reads are queued in the order the keys were added, numbered from the previous
                // page count plus 1, stopping at the first key the map does not return.
                for (int ij = 0; ij < keyPlcList.Count; ij++)
                {
                    uad = DevCurrent.GetOneSizeConf(keyPlcList[ij]);
                    if (uad != null)
                    {
                        FormWaitCommand((byte)(ij + 1 + oldDataLenght), DevCurrent, false, 
                            (byte)1, (byte)178, (byte)0xff, uad.A0, uad.A1, null, ZBUS_NOTICES_OWN.WAIT_READ_DEVICE);
                    }
                    else break;
                }
                DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE;
            }
            catch (Exception e)
            {
                // A failure partway leaves the pages and reads added so far in place, and StatOwn
                // unchanged.
                PelreVikMain.AddUserLogEntry(string.Format("{0}{1} ModifySizeConf (МАПТ)-> Ошибка", " _DRV_EXCEPTION_ ", " _F:"));
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", e.TargetSite, e.Message, e.Source,
                    e.TargetSite.DeclaringType, e.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }
        }

        #region Работа с очередью команд
        /// <summary>
        /// Сформировать команду и поставить ее в очередь
        /// </summary>
        /// <param name="numberCommand"></param>
        /// <param name="dev"></param>
        /// <param name="owner"></param>
        /// <param name="kod_s"></param>
        /// <param name="kod_r"></param>
        /// <param name="kod_w"></param>
        /// <param name="A0"></param>
        /// <param name="A1"></param>
        /// <param name="data"></param>
        /// <param name="stateOwn"></param>
        /// <param name="begin_do"></param>
        /// <returns></returns>
        public bool FormWaitCommand(BaseDevice dev, bool owner, byte kod_s, byte kod_r, byte kod_w,
            byte A0, byte A1, byte[] data, ZBUS_NOTICES_OWN stateOwn)
        {
            // Shortest form: progress number 1, appended at the tail, sent to the device address.
            return FormWaitCommand((byte)1,dev,false,true, owner, kod_s, kod_r, kod_w, A0, A1, data, stateOwn);
        }
        public bool FormWaitCommand(BaseDevice dev,bool cansend, bool owner, byte kod_s, byte kod_r, byte kod_w,
    byte A0, byte A1, byte[] data, ZBUS_NOTICES_OWN stateOwn)
        {
            // Same as the shortest form, but the caller chooses address sending (true) or zone
            // sending (false).
            return FormWaitCommand((byte)1, dev, false, cansend, owner, kod_s, kod_r, kod_w, A0, A1, data, stateOwn);
        }
        public bool FormWaitCommand(byte number, BaseDevice dev,bool owner, byte kod_s, byte kod_r, byte kod_w,
              byte A0, byte A1, byte[] data, ZBUS_NOTICES_OWN stateOwn)
        {
            // Caller-supplied progress number, appended at the tail, sent to the device address.
            return FormWaitCommand(number, dev, false, true, owner, kod_s, kod_r, kod_w, A0, A1, data, stateOwn);
        }
        public bool FormWaitCommand(byte number, BaseDevice dev, bool cansend, bool owner, byte kod_s, byte kod_r, byte kod_w,
              byte A0, byte A1, byte[] data, ZBUS_NOTICES_OWN stateOwn)
        {
            // Caller-supplied progress number and sending mode, appended at the tail. Only the
            // full overload can put a command at the front.
            return FormWaitCommand(number, dev, false, cansend, owner, kod_s, kod_r, kod_w, A0, A1, data, stateOwn);
        }
        public bool FormWaitCommand(byte numberCommand, BaseDevice dev, bool begin_do, bool cansend, bool owner, byte kod_s, byte kod_r, byte kod_w,
            byte A0, byte A1, byte[] data, ZBUS_NOTICES_OWN stateOwn)
        {
            // Builds a CommandSend from the arguments and queues it. begin_do puts it ahead of
            // everything else; otherwise it is appended. Nothing is sent here: SendWaitCommand
            // takes the entry when the in-flight slot is free. The return value is false on both
            // the normal and the exception path.
            bool result = false;
            int elements = 0;
            lock (lockCommandList)
            {
                elements = listCommandSend.Count;
            }
            PH_DRV_STATE_CONF_SIZE stat = opisCommand.State;

            try
            {
                // The expression reduces to S_SUCCESS when no reply is expected (kod_r 0xff) and
                // kod_s is non-zero, and to S_WAIT otherwise. A read with kod_s 1 and kod_r 178
                // starts in S_WAIT. kod_s 5 with kod_r 0xff starts in S_SUCCESS, and
                // SendWaitCommand drops such an entry without sending unless kod_s is 129.
                PH_DRV_STATE_CONF_SIZE stat_tmp = (((kod_r == 0xff) && ((kod_r != 0xff) || (kod_s != 0))) ?
                            PH_DRV_STATE_CONF_SIZE.S_SUCCESS : PH_DRV_STATE_CONF_SIZE.S_WAIT);
                CommandSend tmp = new CommandSend(owner, stat_tmp, kod_s, kod_r, kod_w, 0, 0);
                tmp.NumberInList = numberCommand;
                tmp.StateOwn = stateOwn;
                tmp.KolByte = 0;
                tmp.Send_adr = cansend;
                // A0 and A1 are stored only when at least one of them is non-zero; otherwise the
                // values set by the CommandSend constructor remain.
                if ((A0 != 0) || (A1 != 0))
                {
                    tmp.A0 = A0;
                    tmp.A1 = A1;
                }
                // An empty array is treated like null and not attached.
                if ((data != null) && (data.Length > 0))
                {
                    tmp.Data = data;
                    PelreVikMain.AddUserLogEntry(string.Format("FormWaitCommand-> результат {0} исходный {1}  NumberInList {2}",
                        ZBUS.StaticFunction.getDataText(tmp.Data), ZBUS.StaticFunction.getDataText(data), tmp.NumberInList));
                }
                if (begin_do)
                {
                    PelreVikMain.AddUserLogEntry("Добавляем в начало очереди ");
                    lock (lockCommandList)
                    {
                        // GetString.AddInBeginQueue receives the queue by reference. An empty
                        // queue just gets a plain Enqueue.
                        if (listCommandSend.Count > 0)
                            GetString.AddInBeginQueue(ref listCommandSend, tmp);
                        else
                            listCommandSend.Enqueue(tmp);
                    }
                }
                else
                {
                    int end = 0; 
                    lock (lockCommandList)
                    {
                        listCommandSend.Enqueue(tmp);
                        end = listCommandSend.Count;
                    }
                    PelreVikMain.AddUserLogEntry(string.Format(
                             "FormWaitCommand->добавлено  KodSend {0:x} KodReceive {1:x}  A0 {2:x}  A1 {3:x} KodWait {4:x} в адрес {5}  State {6}  StateOwn {7} {8} всего {9} NumberInList {10}"
                             , tmp.KodSend, tmp.KodReceive, tmp.A0, tmp.A1, tmp.KodWait, tmp.Send_adr, tmp.State, tmp.StateOwn
                             , StaticFunction.getAddressText(dev.FullAdress), end, tmp.NumberInList));
                }
                result = false;
            }
            catch (Exception)
            {
                PelreVikMain.AddUserLogEntry(string.Format("{0}{1}{2}{3:x}{4}FormWaitCommand неожиданная ощибка ",
                " %%", " _ID:", " _ADR:", dev.FullAdress, " _F:"));

                result = false;
            }
            return result;
        }

        public void ClearStateCurrentOpisCommand(BaseDevice dev, PH_DRV_STATE_CONF_SIZE stat, byte A0, byte A1, byte kod_wait, bool owner)
        {
            // Only logs: when a wait code other than 0xff was set, it records the state the
            // command ended in, with its A1, A0 and wait code.
            if (kod_wait!=0xff)
            {
                PelreVikMain.AddUserLogEntry(string.Format("{0} {1}{2}{3:x}{4}ClearStateCurrentOpisCommand->___ЖДАЛИ РЕЗУЛЬТАТА  A1 {6} A0 {7} ждали выполнения команды  {7} результат {4}", 
                    " %%", " _ID:", " _ADR:", StaticFunction.getAddressText(dev.FullAdress), " _F:",
                   stat, A1, A0, kod_wait));
            }
        }

        public void ChangeStatusWaitCommand(BaseDevice dev, PH_DRV_STATE_CONF_SIZE stat, byte A0, byte A1, byte kod_wait)
        {
            // Called before each send attempt with the descriptor's current state. S_UNKNOWN only
            // stops a running timer. S_WAIT and S_ERROR_ANSWER leave everything as it is. Any
            // other state means a finished command: the timer is stopped and, when StateOwn is
            // UNKNOWN, the descriptor is reset to free.
            try
            {
                if (stat == PH_DRV_STATE_CONF_SIZE.S_UNKNOWN)
                {
                    if (WaitReceivCommandTimer.Enabled)
                    {
                        WaitReceivCommandTimer.Stop();
                        PelreVikMain.AddUserLogEntry(string.Format("{0}  {1}{2}{3:x}{4}ChangeStatusWaitCommand->освобождаю таймер для "+
                            " a0 0x{5:x} a1 0x{6:x} send 0x{7:x} res 0x{8:x} wait 0x{9:x} own {10}",
                        " %%", " _ID:", " _ADR:", StaticFunction.getAddressText(dev.FullAdress), " _F:",
                        opisCommand.A0, opisCommand.A1, opisCommand.KodSend, opisCommand.KodReceive, opisCommand.KodWait, opisCommand.StateOwn));
                    }
                }

                switch (stat)
                {
                    case PH_DRV_STATE_CONF_SIZE.S_UNKNOWN:
                    case PH_DRV_STATE_CONF_SIZE.S_WAIT:
                    case PH_DRV_STATE_CONF_SIZE.S_ERROR_ANSWER:
                        break;
                    default:
                        {
                            //очистка состояния для тех задач которые завершились
                            bool pr = false;
                            bool owner;
                            ZBUS_NOTICES_OWN oldStat = ZBUS_NOTICES_OWN.UNKNOWN;
                            PH_DRV_STATE_CONF_SIZE oldStateOpisCommand;
                            oldStateOpisCommand = opisCommand.State;
                            oldStat = opisCommand.StateOwn;
                            owner = opisCommand.Owner;

                            // The timer state is sampled before the log call, so the stop below
                            // happens, and is logged, only when a wait was actually running.
                            pr = WaitReceivCommandTimer.Enabled;
                            ClearStateCurrentOpisCommand(dev, stat, A0, A1, kod_wait, owner);

                            if (pr)
                            {
                                WaitReceivCommandTimer.Stop();
                                PelreVikMain.AddUserLogEntry(string.Format("{7} {8}ChangeStatusWaitCommand->освобождаю таймер для "
                                    + "{9}{0} a0 0x{1:x} a1 0x{2:x} send 0x{3:x} res 0x{4:x} wait 0x{5:x} own {6} stat {10}",
                                                                    ZBUS.StaticFunction.getAddressText(dev.FullAdress),
                                                                    opisCommand.A0, opisCommand.A1, opisCommand.KodSend, opisCommand.KodReceive, opisCommand.KodWait,
                                                                        opisCommand.StateOwn, 
                                                                        " %%", 
                                                                        " _F:", 
                                                                        " _ADR:", opisCommand.State));
                            }
                            // A command whose StateOwn is not UNKNOWN keeps its final state here.
                            // SendWaitCommand then starts nothing new until something else, such
                            // as ClearCommandList, sets State back to S_UNKNOWN.
                            if (oldStat == ZBUS_NOTICES_OWN.UNKNOWN)
                            {
                                PelreVikMain.AddUserLogEntry(string.Format("{0}  {1}{2}{3:x}{4}ChangeStatusWaitCommand->сброс статуса отправки для "+
                                    " a0 0x{5:x} a1 0x{6:x} send 0x{7:x} res 0x{8:x} wait 0x{9:x}", " %%", " _ID:", " _ADR:",
                                    StaticFunction.getAddressText(dev.FullAdress), " _F:",
                                   opisCommand.A0, opisCommand.A1, opisCommand.KodSend, opisCommand.KodReceive, opisCommand.KodWait));
                                // Codes go back to 0xff, the address to 0 and Send_adr to true,
                                // under the instance monitor that SendWaitCommand also holds while
                                // copying a new entry in.
                                lock (this)
                                {
                                    opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;
                                    opisCommand.A0 = 0;
                                    opisCommand.A1 = 0;
                                    opisCommand.KodSend = 0xff;
                                    opisCommand.KodReceive = 0xff;
                                    opisCommand.KodWait = 0xff;
                                    opisCommand.Owner = false;
                                    opisCommand.StateOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                                    opisCommand.Send_adr = true;
                                    opisCommand.KolByte = 0;
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception err)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", err.TargetSite, err.Message, err.Source,
                    err.TargetSite.DeclaringType, err.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }
        }

        public void SelectTimeWait(byte KodReceive)
        {
            // Sets the wait in milliseconds for the reply about to be awaited. 0x40, 0xb1, 0xbc
            // and 0xce have their own constants; 0xc1, 0xc6, 0xcc and 0xe0 wait 60000 ms; every
            // other code gets the default. SendWaitCommand calls it after stopping the timer and
            // before starting it.
            switch (KodReceive)
            {
                case 0x40:
                     WaitReceivCommandTimer.Interval = PHConst.WAIT_RECEIVE_MESSAGE_SEND_INTERVAL_40;
                    break;
                case 0xc1:
                case 0xc6:
                case 0xcc:
                case 0xe0:
                    WaitReceivCommandTimer.Interval = 60000;
                    break;
                case 0xb1:
                    WaitReceivCommandTimer.Interval = PHConst.WAIT_RECEIVE_MESSAGE_SEND_B1_INTERVAL;
                    break;
                case 0xbc:
                    WaitReceivCommandTimer.Interval = PHConst.WAIT_RECEIVE_MESSAGE_SEND_BC_INTERVAL;
                    break;
                case 0xce:
                    WaitReceivCommandTimer.Interval = PHConst.WAIT_RECEIVE_MESSAGE_SEND_INTERVAL_CE;
                    break;
                default:
                    WaitReceivCommandTimer.Interval = PHConst.WAIT_RECEIVE_MESSAGE_SEND_INTERVAL;
                    break;
            }
        }
        /// <summary>
        /// Достать из очереди очередную команду и отправить ее устройству
        /// </summary>
        public void SendWaitCommand(BaseDevice dev)
        {
            #region описания локальных переменных
            // One scheduling step for the task, decided by the descriptor's state. S_UNKNOWN takes
            // the queue head, S_ERROR_ANSWER resends the current command, and any other state does
            // nothing. A taken entry is copied into opisCommand, the timer is armed for its reply,
            // the packet is queued to the parent and the entry is dequeued.
            // NewCommandCanOrNotCanSend calls this after ChangeStatusWaitCommand has settled the
            // previous state.
            byte[] data = null;
            PH_DRV_STATE_CONF_SIZE stat = PH_DRV_STATE_CONF_SIZE.S_WAIT;
            PH_DRV_STATE_CONF_SIZE stat_old = PH_DRV_STATE_CONF_SIZE.S_WAIT;
            byte kod_r = 0;
            byte kod_s = 0;
            byte A0 = 0;
            byte A1 = 0;
            byte kod_wait = 0;
            bool newCommand = false;
            bool send_adr = true;
            int count = 0;
            CommandSend t = null;
            #endregion  описания локальных переменных
            try
            {
                newCommand = false;
                bool AdapterType;
                // Indexes devLst with currentDeviceInList before anything else. An empty list or a
                // bad index throws into the catch, and the step sends nothing.
                if (GetString.isAdapterType(devLst[currentDeviceInList].DevType))
                    AdapterType = true;
                else
                    AdapterType = false;
                // The queue is inspected under lockCommandList. The descriptor's state is also
                // read there, but it is read again after the lock is released.
                lock (lockCommandList)
                {
                    count = listCommandSend.Count;
                    stat_old = opisCommand.State;
                    if (count > 0)
                    {
                        t = listCommandSend.Peek();
                    }
                    //зависшие сообщения необходимо выкинуть
                    {
                        int i = 0;
                        // Entries neutralised elsewhere (both codes 255) are dropped from the head
                        // while more than one entry remains, yielding for 1 ms after every 30
                        // drops. A single remaining neutralised entry stays and is handled like
                        // any other.
                        while ((count > 1) && (t.KodSend == 255) && (t.KodReceive == 255))
                        {
                            listCommandSend.Dequeue();
                            count = listCommandSend.Count;
                            t = listCommandSend.Peek();
                            i++;
                            if (i == 30)
                            {
                                i = 0;
                                Thread.Sleep(1);
                            }
                        }
                    }
                }
                stat=opisCommand.State;
                // Free slot: the queue head, if there is one, becomes the candidate, and its
                // fields are copied for the log and the send below.
                if (stat == PH_DRV_STATE_CONF_SIZE.S_UNKNOWN)
                {
                    if ((count > 0) && (t != null))
                    {
                        newCommand = true;
                        kod_r = t.KodReceive;
                        kod_s = t.KodSend;
                        kod_wait = t.KodWait;
                        stat_old = t.State;
                        A1 = t.A1;
                        A0 = t.A0;
                        send_adr = t.Send_adr;
                        PelreVikMain.AddUserLogEntry(string.Format("{0}  {1}{2}{3:x}{4} a1 {7:x} a0 {8:x} SendWaitCommand-> newCommand  код  Send 0x{5:x} Received  0x{6:x}",
                            " %%", " _ID:", " _ADR:", ZBUS.StaticFunction.getAddressText(dev.FullAdress), " _F:",
                        t.KodSend, t.KodReceive, t.A1, t.A0));
                    }
                }

                // Error answer: the in-flight command itself is resent with its stored codes and
                // address. Its state goes back to S_WAIT and t is cleared, so the queue is not
                // touched.
                if (stat == PH_DRV_STATE_CONF_SIZE.S_ERROR_ANSWER)
                {
                    newCommand = true;
                    kod_r = opisCommand.KodReceive;
                    kod_s = opisCommand.KodSend;
                    kod_wait = opisCommand.KodWait;
                    A1 = opisCommand.A1;
                    A0 = opisCommand.A0;
                    send_adr = opisCommand.Send_adr;
                    opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_WAIT;
                    t = null;
                    PelreVikMain.AddUserLogEntry(string.Format("SendWaitCommand->__S_ERROR_ANSWER___ Adress {0:x} Type {1} состояние команды {2} A1 {3:x} A0 {4:x} kod_r {5:x} kod_s {6:x} kod_wait {7:x}  ",
                                dev.FullAdress,dev.DevType, 
                                    stat, A1, A0, kod_r,kod_s,kod_wait));
                }
                // Back-pressure: with more than 20 packets waiting in the parent's outgoing queue,
                // nothing is sent. A queue head stays in place for a later call. An error-answer
                // command has already been put back to S_WAIT and is not resent.
                if (newCommand)
                {
                    lock (Parent.lockerInQueue)
                    {
                        if (Parent.inQueueCorrected.Count > 20)
                            newCommand = false;
                    }
                }
                if (newCommand)
                {
                    if (t != null)
                    {
                        // An entry already in S_SUCCESS is skipped without sending unless its send
                        // code is 129. Either way it is dequeued below.
                        if ((t.State != PH_DRV_STATE_CONF_SIZE.S_SUCCESS)
                                || (t.KodSend == 129))
                        {
                            // The copy and the new state are set under the instance monitor, which
                            // OpisCommandReceived also takes before comparing a reply with the
                            // descriptor. A command that expects no reply (KodReceive 0xff) is
                            // S_SUCCESS at once, so the next step frees it.
                            lock (this)
                            {
                                opisCommand.InitCopy(t);
                                A0 = opisCommand.A0;
                                A1 = opisCommand.A1;
                                send_adr = opisCommand.Send_adr;
                                if (t.KodReceive == 0xff)
                                    opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_SUCCESS;    //если ответ не нужен
                                else
                                    opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_WAIT;
                            }
                            // A wait that is still running belongs to the previous command, so it
                            // is stopped before this command's interval is chosen.
                            if (WaitReceivCommandTimer.Enabled)
                            {
                                WaitReceivCommandTimer.Stop();
                            }
                            data = null;
                            // A payload is forwarded only when the entry's KolByte is non-zero,
                            // and then the entry's Data array itself is passed on.
                            if (t.KolByte != 0)
                            {
                                data = new byte[t.KolByte];
                                data = t.Data;
                                PelreVikMain.AddUserLogEntry(string.Format("SendWaitCommand->параметры {0} A1 {1} A0 {2}",
                                  ZBUS.StaticFunction.getDataText(data), A1, A0));
                            }

                            // For an entry with a real code, the task's ownership state follows
                            // the entry's StateOwn when it has one; both arms of the inner test
                            // assign the same value. The reply interval is then chosen from the
                            // expected reply code.
                            if ((t.KodReceive != 0xff) || (t.KodSend != 0xff))
                            {
                                if (t.StateOwn != ZBUS_NOTICES_OWN.UNKNOWN)
                                {
                                    if (statOwnbaseAction != t.StateOwn)
                                        PelreVikMain.AddUserLogEntry(string.Format("SendWaitCommand->сменили {0} на соответствующий для новой команды {1}",
                                            statOwnbaseAction, t.StateOwn));
                                    if ((t.KodSend == 1) || (t.KodSend == 129)
                                                || (t.KodSend == 16) || (t.KodSend == 8))
                                        statOwnbaseAction = t.StateOwn;
                                    else
                                        statOwnbaseAction = t.StateOwn;
                                    
                                }

                                SelectTimeWait(t.KodReceive);
                            }
                            if (t.KodSend != 0xff)
                            {
                                PelreVikMain.AddUserLogEntry(string.Format("{0}  {1}{2:x}{3} a1 {6:x} a0 {7:x} SendWaitCommand-> Добавляем в"+
                                    " очередь отправки  код  Send 0x{4:x} Received  0x{5:x} Own {8}",
                                    " %%",
                                    " _ADR:", 
                                    ZBUS.StaticFunction.getAddressText(dev.FullAdress),
                                    " _F:",
                                    t.KodSend, t.KodReceive, t.A1, t.A0, t.StateOwn));
                                // Progress goes to the parent's status panel for every sent
                                // command of a WRITE_CONFIG task, but only for write commands
                                // (code 129) of a WRITE_CONFIG_AND_VERIFI task.
                                if ((command == SELECTED_ACTION.WRITE_CONFIG)
                                 || (command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI && (t.KodSend == 129)))
                                {
                                    Parent.InStatusPanel(this, t.NumberInList);
                                }

                                // The timer is started before the packet is queued, and only when
                                // a reply is expected.
                                if (t.KodReceive != 0xff)
                                {
                                    WaitReceivCommandTimer.Start();
                                }

                                // Address sending builds a targeted packet with the entry's A0 and
                                // A1. Zone sending passes zone 0 and the entry's owner flag.
                                if (send_adr)
                                    FormCommandCOM(dev, (ZBUS_COMMANDS)(t.KodSend), A0,
                                        A1, data);
                                else
                                {
                                    FormMessageCOMZone(t.Owner, (ZBUS_COMMANDS)(t.KodSend),
                                            (byte)(0), data);
 
                                }
                            }
                            else
                            {
                                // Send code 0xff: nothing is transmitted and the step only waits
                                // for a notice. The timer runs for EVT_CONFIG_MODE or any other
                                // non-zero reply code, and not at all for reply code 0.
                                if (t.KodReceive == (byte)ZBUS_NOTICES.EVT_CONFIG_MODE)
                                {
                                    WaitReceivCommandTimer.Start();
                                    PelreVikMain.AddUserLogEntry("SendWaitCommand->_____таймер запущен на ожидание 0xсс");
                                }
                                else if (t.KodReceive != 0x00)
                                {
                                    WaitReceivCommandTimer.Start();
                                    PelreVikMain.AddUserLogEntry(string.Format("SendWaitCommand->_____таймер запущен на ожидание {0:x}",
                                        t.KodReceive));
                                }
                            }
                        }
                        else
                        {
                            PelreVikMain.AddUserLogEntry(string.Format("{0}  {1}{2}{3:x}{4} a1 {7:x} a0 {8:x} SendWaitCommand-> del not send  код  Send 0x{5:x} Received  0x{6:x}",
                                " %%", " _ID:", " _ADR:", ZBUS.StaticFunction.getAddressText(dev.FullAdress), " _F:",
                            t.KodSend, t.KodReceive, t.A1, t.A0));
 
                        }
                        // The head is dequeued under a fresh lockCommandList; the lock was not
                        // held between the Peek and this point.
                        lock (lockCommandList)
                        {
                            if (listCommandSend.Count > 0)
                                listCommandSend.Dequeue();
                        }

                    }
                    else
                    {
                        // Resends an error-answer command, but only if it has a send code. A zone
                        // command is resent as CMD_RST_FIRE to zone 0 whatever its original code
                        // was, and no timer is started on this path.
                        if ((stat == PH_DRV_STATE_CONF_SIZE.S_ERROR_ANSWER) && (kod_s != 0xff))
                        {
                            PelreVikMain.AddUserLogEntry(string.Format("{0} {1}{2}{3:x}{4}SendWaitCommand-> Добавляем в " +
   "очередь отправки повторно код 0x{5:x}", " %%", " _ID:", " _ADR:", ZBUS.StaticFunction.getAddressText(dev.FullAdress),
                            " _F:", opisCommand.KodSend));
                            if (send_adr)
                                FormCommandCOM(dev, (ZBUS_COMMANDS)(opisCommand.KodSend), A0,
                                    A1, data);
                            else
                                FormMessageCOMZone(opisCommand.Owner, ZBUS_COMMANDS.CMD_RST_FIRE,
                                   (byte)(0), data);
                        }
                    }
                }
            }catch (Exception err)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", err.TargetSite, err.Message, err.Source,
                    err.TargetSite.DeclaringType, err.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }

        }

        public void GetOpisCommandParam(ref byte A0, ref byte A1,
             out PH_DRV_STATE_CONF_SIZE stat, out byte kod_r, out byte kod_s, out byte kod_wait)
        {
            // Reads the descriptor without locking. The parameter order is A0, A1, state, reply
            // code, send code, wait code, and the timer handler's argument names follow that
            // order.
            stat = opisCommand.State;
            kod_r = opisCommand.KodReceive;
            kod_s = opisCommand.KodSend;
            kod_wait = opisCommand.KodWait;
            A1 = opisCommand.A1;
            A0 = opisCommand.A0;
        }

        /// <summary>
        /// Обновить состояние текущей команды и отправить следующую
        /// </summary>
        public void NewCommandCanOrNotCanSend(BaseDevice dev)
        {
            PH_DRV_STATE_CONF_SIZE stat;
            byte kod_r = 0;
            byte kod_s;
            byte kod_wait;
            byte A0 = 0;
            byte A1 = 0;
            try
            {
                // Two-step advance: ChangeStatusWaitCommand settles the previous command (its
                // address arguments of 0 are only logged), then SendWaitCommand starts the next
                // one if the slot is free.
                GetOpisCommandParam(ref A0, ref A1, out stat, out kod_r, out  kod_s, out  kod_wait);
                ChangeStatusWaitCommand(dev, stat, 0x00, 0x00, kod_wait);

                SendWaitCommand(dev);
            }
            catch (Exception err)
            {
                PelreVikMain.AddUserLogEntry(string.Format("{0}{1} NewCommandCanOrNotCanSend-> Ошибка", " _DRV_EXCEPTION_ ", " _F:"));
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", err.TargetSite, err.Message, err.Source,
                    err.TargetSite.DeclaringType, err.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }
        }

        /// <summary>
        /// Сформировать пакет для выдачи в драйвер порта
        /// с отправкой по конкретному адресу
        /// </summary>
        public void FormCommandCOM(BaseDevice devC, ZBUS_COMMANDS mes, byte A0, byte A1,   byte[] data)
        {
            // Builds an addressed packet and queues it for the port. Byte 0 is 0x01, byte 1 the
            // command code, bytes 2 to 9 the address fields, then the payload. Before that, the
            // device's full address is rewritten relative to the device the port is linked through
            // (Parent.DeviceLinkToCom).
            bool result = true;
            byte[] data1 = null;
            ulong fullAdress = devC.FullAdress;
            byte A0_maket = 0;
            bool isAd = false;
            // The link is a non-adapter, or an adapter whose address is above 255. For a link
            // where GetString.isPoType does not hold, CorrAddresIfNotMainInFile recalculates the
            // address relative to the link's address. A Po-type link leaves the address unchanged.
            if ((Parent.DeviceLinkToCom != null) &&
                ((!GetString.isAdapterType(Parent.DeviceLinkToCom.DevType)) || ((GetString.isAdapterType(Parent.DeviceLinkToCom.DevType))
                && (Parent.DeviceLinkToCom.FullAdress >255))))
            {
                if (!GetString.isPoType(Parent.DeviceLinkToCom.DevType))
                {
                    ulong debugAdr = fullAdress;
                    fullAdress = GetString.CorrAddresIfNotMainInFile(Parent.DeviceLinkToCom.FullAdress, fullAdress, true);
                    PelreVikMain.AddUserLogEntry(string.Format("подключение не к адаптеру пересчет адрес из {0:x} в {1:x} базовый {2:x}",
                        debugAdr, fullAdress, Parent.DeviceLinkToCom.FullAdress));
                }
            }
            else
            if ((Parent.DeviceLinkToCom != null) && (GetString.isAdapterType(Parent.DeviceLinkToCom.DevType)))
            {
                // The link is an adapter with address 255 or less, and A0_maket is its low address
                // byte. The adapter itself, an adapter-type device whose full address equals that
                // byte, keeps its address. Any other device is recalculated by
                // CorrAddresIfAdapterExist. With no link at all the address stays as it is.
                ulong debugAdr = fullAdress;
                A0_maket = (byte)(Parent.DeviceLinkToCom.FullAdress % 256);
                isAd = false;
                if ((GetString.isAdapterType(devC.DevType)) && (devC.FullAdress == A0_maket))
                {
                    isAd = true;
                }
                else
                {
                    fullAdress = GetString.CorrAddresIfAdapterExist(A0_maket, fullAdress, isAd, true);
                }
                PelreVikMain.AddUserLogEntry(string.Format("подключение  к адаптеру пересчет адрес из {0:x} в {1:x} базовый {2:x} {3}, AdapterAdres {4} device  {5:x} {6}, isad {7}",
                   debugAdr, fullAdress, Parent.DeviceLinkToCom.FullAdress, Parent.DeviceLinkToCom.DevType, A0_maket, devC.FullAdress, devC.DevType, isAd));
            }

            // The device address is shifted up 16 bits with A1 and A0 below it; for example,
            // address 0x12, A1 3 and A0 5 give 0x120305.
            ulong sendAddress = ((fullAdress << 16) + (ulong)(A1 << 8) + A0);
            if (data != null)
                data1 = new byte[10 + data.Length];
            else
                data1 = new byte[10];
            data1[0] = (byte)0x01;
            data1[1] = (byte)mes;
            byte[] btmp = ZBUS.StaticFunction.getAddressFields(sendAddress);
            // Bytes 2 and 3 of the packet are forced to A0 and A1 whatever getAddressFields put
            // there. Eight field bytes are copied, so getAddressFields must return at least 8.
            btmp[0] = A0;
            btmp[1] = A1;
            Array.Copy(btmp, 0, data1, 2, 8);
            if (data != null)
                Array.Copy(data, 0, data1, 10, data.Length);
            if ((result) && (data1 != null))
            {
                StringBuilder sb = new StringBuilder("");
                sb.AppendFormat( "{1}{2}FormCommandCOM->  {3}{0} {4}", Parent.Port, " _DRV_INF_ ",
                    " _F:", " _COM:", StaticFunction.getDataText(data1));
                PelreVikMain.AddUserLogEntry(sb.ToString());
                // The packet is handed over under Parent.lockerInQueue, the same lock
                // SendWaitCommand takes for its queue-length check.
                lock (Parent.lockerInQueue)
                {
                    Parent.inQueueCorrected.Enqueue(data1);
                }
            }
        }
        /// <summary>
        /// Отсылка команды на зону управления
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="mes"></param>
        /// <param name="zone"></param>
        /// <param name="data"></param>
        public void FormMessageCOMZone( bool owner, ZBUS_COMMANDS mes, byte zone,  byte[] data)        {
            // Builds a zone packet. Byte 0 is 0x02, byte 1 the command code, bytes 2 and 3 zero,
            // byte 4 the zone, and bytes 5 to 9 stay zero.
            bool result = true;
            byte[] data1 = null;
            switch (mes)
            {
                // CMD_CFG_MASK, CMD_RST_RESET and CMD_RST_FIRE are always 10 bytes and ignore
                // data. Any other command appends data from byte 10.
                case ZBUS_COMMANDS.CMD_CFG_MASK:
                    data1 = new byte[10];
                    data1[1] = (byte)mes;
                    data1[0] = (byte)0x02;
                    data1[2] = (byte)0x00;
                    data1[3] = (byte)0x00;
                    data1[4] = zone;
                    break;
                case ZBUS_COMMANDS.CMD_RST_RESET:
                    data1 = new byte[10];
                    data1[1] = (byte)mes;
                    data1[0] = (byte)0x02;
                    data1[2] = (byte)0x00;
                    data1[3] = (byte)0x00;
                    data1[4] = zone;
                    break;
                case ZBUS_COMMANDS.CMD_RST_FIRE:
                    data1 = new byte[10];
                    data1[1] = (byte)mes;
                    data1[0] = (byte)0x02;
                    data1[2] = (byte)0x00;
                    data1[3] = (byte)0x00;
                    data1[4] = zone;
                    break;
                default:
                    if (data != null)
                        data1 = new byte[10 + data.Length];
                    else
                        data1 = new byte[10];
                    data1[0] = (byte)0x02;
                    data1[1] = (byte)mes;
                    data1[2] = (byte)0x00;
                    data1[3] = (byte)0x00;
                    data1[4] = zone;
                    if (data != null)
                        Array.Copy(data, 0, data1, 10, data.Length);
                    break;
            }
            
            if ((result) && (data1 != null))
            {
                PelreVikMain.AddUserLogEntry(string.Format("{3}FormMessageCOMZONE-> {4}{0}, {5}{1} {6}{2} {7}{8} {9}",
                    zone, mes, " _COM_S_ ", " _F:", " _COM:",
                    " _ZK:", " _K:",
                    " _L_PARAM:",data1.Length, ZBUS.StaticFunction.getDataText(data1)));
                lock (Parent.lockerInQueue)
                {
                    Parent.inQueueCorrected.Enqueue(data1);
                }
            }


        }

        public void OpisCommandReceived(ZBUS_NOTICES kod, byte A0, byte A1, byte[] data)
        {
            try
            {
                // Matches an incoming notice against the in-flight command while it is in S_WAIT.
                // ERR_CMD_NOT_CFGMODE with a payload fails the command and stops the timer when
                // data[0] equals the sent code and A1 and A0 match. Any other notice equal to the
                // expected reply code, with matching A1 and A0, marks it S_SUCCESS; the timer is
                // then left for ChangeStatusWaitCommand to stop. The new state takes effect at the
                // next NewCommandCanOrNotCanSend.
                bool konz_ack = false;
                if ((data != null)&&(data.Length > 0)
                && (kod == ZBUS_NOTICES.ERR_CMD_NOT_CFGMODE))
                
                {
                    lock (this)
                    {
                        if ((opisCommand != null)
                            && (opisCommand.KodSend == data[0])
                        && (opisCommand.State == PH_DRV_STATE_CONF_SIZE.S_WAIT)
                        && (A1 == opisCommand.A1)
                        && (A0 == opisCommand.A0))
                        {
                            opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_FAULT;
                            if (WaitReceivCommandTimer.Enabled)
                                WaitReceivCommandTimer.Stop();
                        }
                    }
                }
                else
                {
                    lock (this)
                    {
                        if ((opisCommand != null)
                        && (opisCommand.KodReceive == (byte)kod)
                        && (opisCommand.State == PH_DRV_STATE_CONF_SIZE.S_WAIT)
                        && (A1 == opisCommand.A1)
                        && (A0 == opisCommand.A0))
                        {
                            opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_SUCCESS;
                        }
                        
                        PelreVikMain.AddUserLogEntry(string.Format("OpisCommandReceived opisCommand KodSend {0:x} KodReceive {1:x} KodWait {2:x} stateOwn {3} A1 {7} A0 {8} state {9} параметры A1 {4} A0 {5}, kod {6} task.statOwn {10}",
                                                opisCommand.KodSend, opisCommand.KodReceive, opisCommand.KodWait, opisCommand.StateOwn, A1, A0, kod,opisCommand.A1,opisCommand.A0,opisCommand.State,
                                                statOwnbaseAction
                                                ));
                        // MF_CONNECTION_LOST with A1 and A0 both 0 fails the current descriptor
                        // whatever its codes or state. konz_ack is false throughout, so that test
                        // never holds it back.
                        if ((A1 == 0) && (A0 == 0)
                        && (kod == ZBUS_NOTICES.MF_CONNECTION_LOST)
                        && (!konz_ack))
                        {
                            opisCommand.State = PH_DRV_STATE_CONF_SIZE.S_FAULT;
                        }
                    }
                }

            }
            catch (Exception err)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0}{1}OpisCommandReceived(ADP)->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:");
                sb.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", err.TargetSite, err.Message, err.Source,
                    err.TargetSite.DeclaringType, err.StackTrace);
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }

        }
        #endregion Работа с очередью команд

        /// <summary>
        /// Разбор списка подчиненных устройств после чтения конфигурации родителя
        /// </summary>
        /// <param name="parentDev"></param>
        /// <param name="doAdd"></param>
        public bool AddNewDeviceInList(BaseDevice parentDev, bool doAdd)
        {
            // After a parent's configuration has been read, works out its child devices from
            // DevCurrent's pages. New children are registered in the tree, and children known from
            // the file but no longer listed are marked. The scan layout depends on DevCurrent's
            // type; parentDev only supplies the address. The return value is false on every path.
            bool resul = false;
            bool thisType = false;
            List<ulong> keyPlcList = null, AllOldChildre = null;
            List<BaseDevice> DevNew = new List<BaseDevice>();
            BaseDevice existchildrIn = null;
            // Children of panels and routers get addresses parentDev*256 + n; for example, parent
            // 0x12 with n 3 gives 0x1203. Adapter children use base 0.
            ulong childBaseAddress = parentDev.FullAdress * 256;
            bool AddPuskSearche = false;
            try
            {
                if (DevCurrent != null)
                {
                    if (GetString.isAdapterType(DevCurrent.DevType))
                    {
                        // MODBUS_ADAPTER_RO reads pages 1 and 2 of group 2 as byte lists (flag 1).
                        // Other adapters read pages 1 to 5 of group 2 as UART descriptors (flag
                        // 3).
                        if (DevCurrent.DevType == ZBUS.DEVICES.MODBUS_ADAPTER_RO)
                            keyPlcList = FormNewDevice(1, 0, 2, 2, doAdd, DevNew);
                        else
                            keyPlcList = FormNewDevice(3, 0, 2, 5, doAdd, DevNew);
                        thisType = true;
                        // A top-level adapter, with an address below 256, is compared against all
                        // children from address 0 instead of only those under parentDev.
                        if (DevCurrent.FullAdress < 256)
                        {
                            AddPuskSearche = true;
                        }
                    }
                    else if (GetString.isPoType(DevCurrent.DevType))
                    {
                        // Both panel types scan pages 1 to 30 of group 4 as 3-byte records (flag
                        // 2). Other Po-type devices leave keyPlcList null.
                        if (DevCurrent.DevType == ZBUS.DEVICES.PHE_E_PANEL)
                            keyPlcList = FormNewDevice(2, childBaseAddress, 4, 30, doAdd, DevNew);
                        if (DevCurrent.DevType == ZBUS.DEVICES.PHE_C_PANEL)
                            keyPlcList = FormNewDevice(2, childBaseAddress, 4, 30, doAdd, DevNew);

                        thisType = true;
                    }
                    else if (GetString.isCuType(DevCurrent.DevType))
                    {
                        // Both router types scan page 1 of group 4 as a byte list (flag 1). Other
                        // Cu-type devices leave keyPlcList null.
                        if (DevCurrent.DevType == ZBUS.DEVICES.PH_ROUTER)
                            keyPlcList = FormNewDevice(1, childBaseAddress, 4, 1, doAdd, DevNew);
                        if (DevCurrent.DevType == ZBUS.DEVICES.PH_E_ROUTER)
                            keyPlcList = FormNewDevice(1, childBaseAddress, 4, 1, doAdd, DevNew);
                        thisType = true;
                    }
                }
                else
                {
                    PelreVikMain.AddUserLogEntry(string.Format("{0} AddNewDeviceInList=>DevCurrent==null", "_DRV_WARNING_ "));
                }
                if (thisType)
                {
                    if (DevNew.Count > 0)
                    {
                        // Each new device reaches the tree through a throwaway task whose current
                        // device is that device object itself, not a copy.
                        BaseAction task_internal = new BaseAction(SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT);
                        foreach (BaseDevice aa1 in DevNew)
                        {
                            task_internal.SetDevCurrent(aa1);
                            task_internal.ModifyCurrent = true;
                            Parent.ModifiTreeNode(Parent.UiContext, task_internal, aa1);
                        }
                    }
                    // The parent returns children present in the tree whose addresses are missing
                    // from keyPlcList.
                    if (!AddPuskSearche)
                        AllOldChildre = Parent.GetAllChildrnAdresNotExistInLst(parentDev.FullAdress, keyPlcList);
                    else
                    {
                        AllOldChildre = Parent.GetAllChildrnAdresNotExistInLst(0, keyPlcList, true);
                    }
                    if ((AllOldChildre != null) && (AllOldChildre.Count > 0))
                    {
                        for (int i = 0; i < AllOldChildre.Count; i++)
                        {
                            existchildrIn = Parent.FindTagInTree(AllOldChildre[i], false, DEVICES.P_UNDEFINED, true);
                            if (existchildrIn != null)
                            {
                                lock (existchildrIn)
                                {
                                    // Such children become NOT_EXIST, or READED_ERROR when the
                                    // parent's own read failed, so a failed read does not make
                                    // them look removed. With doAdd they are also appended to
                                    // devLst for this task, without taking lockdevList.
                                    if (!(DevCurrent.StatProg == StateProg.READED_ERROR))
                                        existchildrIn.StatProg = StateProg.NOT_EXIST;
                                    else
                                        existchildrIn.StatProg = StateProg.READED_ERROR;
                                    if (doAdd)
                                        devLst.Add(existchildrIn);
                                    
                                    Parent.ModifiTreeNode(Parent.UiContext, this, existchildrIn);
                                }
                            }
                        }
                    }
                    StringBuilder logText = new StringBuilder("AddNewDeviceInList-> после чтения " +
                                                                " списка подчиненных устройств для ");
                    logText.AppendFormat(" {0:x} {1} получили адреса: [", parentDev.FullAdress,parentDev.DevType);
                    if (keyPlcList != null)
                    {
                        for (int i = 0; i < keyPlcList.Count; i++)
                        {
                            logText.AppendFormat(" {0:x},", keyPlcList[i]);
                        }
                    }
                    logText.AppendFormat("] а из файла также были получены получены :");
                    if (AllOldChildre != null)
                    {
                        for (int i = 0; i < AllOldChildre.Count; i++)
                        {
                            logText.AppendFormat(" {0:x} StateProg {1},", AllOldChildre[i],existchildrIn.StatProg);
                        }
                    }
                    PelreVikMain.AddUserLogEntry(logText.ToString());
                }
            }
            catch (Exception err)
            {
                PelreVikMain.AddException(err);

            }
            return resul;
        }

        /// <summary>
        /// Сравнить списки подчиненных устройств двух устройств
        /// </summary>
        /// <param name="osn"></param>
        /// <param name="rez"></param>
        /// <returns></returns>
        public bool CompareOsnRezChildrn(BaseDevice osn, BaseDevice rez)
        {
            // True only when both devices have the same type, GetString.isPoType holds for that
            // type, and their child lists compare equal. Two such devices with no children at all
            // count as equal. Differing child counts are unequal without calling
            // CompareBaseDeviceLst.
            bool result = true;
            if (osn.DevType != rez.DevType)
                result = false;
            else if (!GetString.isPoType(osn.DevType))
                result = false;
           
            else        
            {
                List<ChildrnDeviceFind> children = osn.GetChildrnList(false);
                List<ChildrnDeviceFind> children1 = rez.GetChildrnList(false);
                if ((children.Count != 0) || (children1.Count != 0))  
                {
                    if (children.Count != children1.Count)
                        result = false;
                    else
                        result = GetString.CompareBaseDeviceLst(children, children1);
                }
            }
            return result;
        }

        /// <summary>
        /// Сформировать список подчиненных устройств по конфигурации текущего устройства
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="adr"></param>
        /// <param name="nTom"></param>
        /// <param name="KolSize"></param>
        /// <param name="doAdd"></param>
        /// <param name="DevNew"></param>
        /// <returns></returns>
        private List<ulong> FormNewDevice(int flag, ulong adr,byte nTom, int KolSize, bool doAdd, List<BaseDevice> DevNew)
        {
            // Decodes DevCurrent's pages nTom*256+1 to nTom*256+KolSize into child addresses and
            // types, calling AddChildrDeviceInLst for each one. Returns every child address found
            // and fills DevNew with the devices that helper returns. DevNew is cleared first, so
            // it only holds the results of this call.
            List<ulong> result = new List<ulong>();
            DevNew.Clear();
            SizeConf uad = null;
            bool needBreak=false ;
            BaseDevice ch = null;
            try
            {
                // Flag 1: every byte of a page is a child type. The child's offset is its byte
                // index plus the page index times ConstConf.sizeByteConcOneStr, and byte 0 of the
                // first page is skipped.
                if (flag == 1)
                {
                    for (uint i = 0; i < KolSize; i++)
                    {
                        uint key_get = (uint)(nTom * 256 + 1 + i);
                        uad = DevCurrent.GetOneSizeConf(key_get);
                        if (uad != null)
                        {
                            for (int j = 0; j < ConstConf.sizeByteConcOneStr; j++)
                            {
                                if ((uad.Data.Length <= j))
                                    break;
                                else if ((i == 0) && (j == 0))
                                { //для своего адреса
                                    continue;
                                }
                                else
                                {
                                    // Example: a router at 0x12 (base 0x1200) with a type in byte
                                    // 3 of page 0x401 gives child 0x1203. An adapter (base 0)
                                    // reading byte 2 of its second page gets offset 2 +
                                    // sizeByteConcOneStr.
                                    ulong adr_temp = adr + (ulong)(j + i * ConstConf.sizeByteConcOneStr);
                                    ch = AddChildrDeviceInLst(adr_temp, uad.Data[j], result, doAdd ) ;
                                    if (ch != null)
                                        DevNew.Add(ch); 
                                }
                            }
                        }
                    }
                }
                // Flag 2: each page holds up to ten records of [marker, type, low address]. Marker
                // 0x00 defines a child at base + low address. Marker 0xff ends the whole scan,
                // including later pages. Other markers are skipped.
                if (flag == 2)
                {
                    for (int i = 0; i < KolSize; i++)
                    {
                        uint key_get = (uint)(nTom * 256 + 1 + i);
                        uad = DevCurrent.GetOneSizeConf(key_get);
                        if (uad != null)
                        {
                            for (int j = 0; j < 10; j++)
                            {
                                // A record is read only while the page is longer than 3*(j+1)
                                // bytes, so a 30-byte page yields records 0 to 8.
                                if ((uad.Data.Length <= 3 * (j + 1)))
                                    break;

                                else if ((uad.Data[3 * j] == 0xff))
                                {
                                    needBreak = true;
                                    break;
                                }
                                else if ((uad.Data[3 * j] == 0x00))
                                {
                                    ulong adr_temp = adr + uad.Data[3 * j + 2];
                                    ch = AddChildrDeviceInLst(adr_temp, uad.Data[3 * j + 1], result, doAdd);
                                    if (ch != null)
                                        DevNew.Add(ch);
                                }
                            }
                        }
                        if (needBreak)
                        {
                            break;
                        }
                    }
                }
                // Flag 3: only pages with UART type 3 and data[1] equal to 1 or 30 are used. Each
                // non-zero byte at index 2 to 31 is a child type at offset j-1, shifted by 30 when
                // data[1] is 30.
                if (flag == 3)
                {
                    for (uint i = 0; i < KolSize; i++)
                    {
                        uint key_get = (uint)(nTom * 256 + 1 + i);
                        uad = DevCurrent.GetOneSizeConf(key_get);
                        if ((uad != null) && (uad.Data.Length > 1) && (uad.Data[0] == 0x03)
                            //и для дополнительных устройств такого же типа
                            && ((uad.Data[1] == 0x01) || (uad.Data[1] == 30)))
                        {
                            for (int j = 2; j <32; j++)
                            {
                                if (!(uad.Data.Length > j))
                                    break;
                                else if ((uad.Data[j] != 0))
                                {
                                    // Example: data[1] = 30 and a type at index 2 give offset 1 +
                                    // 30 = 31; with data[1] = 1 the same byte gives offset 1.
                                    ulong adr_temp = adr + (ulong)(j - 1);
                                    if (uad.Data[1] == 30)
                                        adr_temp += uad.Data[1];
                                    ch = AddChildrDeviceInLst(adr_temp, uad.Data[j], result, doAdd);
                                    if (ch != null)
                                        DevNew.Add(ch);

                                    
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                PelreVikMain.AddException(err);
            }
            return result;
        }

        private BaseDevice AddChildrDeviceInLst(ulong adr_temp, byte addtypDev, List<ulong> OldLstAdr, bool doAdd)
        {
            // Resolves one child entry. Type 0 means an empty slot and returns null without
            // recording anything. Otherwise the address is appended to OldLstAdr. The result is a
            // new BaseDevice when the tree has nothing at that address or holds another type
            // there, else the existing tree device. With doAdd the device also goes into devLst
            // and an existing one is returned as null, so DevNew only receives new devices.
            BaseDevice result =null;
            bool newDev = false;
            if (addtypDev == 0)
                return null;

            {
                try
                {
                    result = Parent.FindTagInTree(adr_temp, false, (DEVICES)addtypDev);
                    if (result != null)
                    {

                        // Type conflict: the tree device gets a WARNING type error naming the
                        // configured type and is marked NOT_EXIST. A fresh device of the
                        // configured type takes its place in the results.
                        if (addtypDev != (int)result.DevType)
                        {
                            result.SetErrType(PH_DRV_DEVICE_TYP_ERROR.WARNING, addtypDev);
                            result.StatProg = StateProg.NOT_EXIST;
                            newDev = true;
                            PelreVikMain.AddUserLogEntry(string.Format("{3} FormNewDevice-> В дереве было устройство для адреса   {0:x} {1} но тип в родительском для данного адреса {2}",
                                result.FullAdress, result.DevType, (ZBUS.DEVICES)addtypDev, "_DRV_WARNING_ "));                            
                        }
                    }
                    else
                    {
                        newDev = true;
                    }
                    // A new device is marked as not taken from the file, with state
                    // NEW_DEVICE_NOT_READER and the type from the parent's page.
                    if (newDev)
                    {
                        result = new BaseDevice(adr_temp);
                        result.ExistinFile = false;
                        result.DevType = (ZBUS.DEVICES)addtypDev;
                        result.StatProg = StateProg.NEW_DEVICE_NOT_READER;
                    }
                    PelreVikMain.AddUserLogEntry(ListAdrInLog(1));
                   
                        // devLst.Add here runs without lockdevList. The empty catch below swallows
                        // any exception, so an address may or may not have been recorded,
                        // depending on where the failure happened.
                        if (doAdd)
                            devLst.Add(result);
                        OldLstAdr.Add(adr_temp);
                    if (doAdd)
                    {
                        if (newDev)
                            PelreVikMain.AddUserLogEntry(string.Format("FormNewDevice-> К списку для чтения конфигурации добавлено новое устройство {0:x} {1}",
                                result.FullAdress, result.DevType));
                        else
                        {
                            PelreVikMain.AddUserLogEntry(string.Format("FormNewDevice-> К списку для чтения конфигурации добавлено существующее устройствр {0:x} {1} ",
                                result.FullAdress, result.DevType));
                            result = null;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }


            return result;
        }

        /// <summary>
        /// Формирование записи конфигурации для всех устройств списка
        /// </summary>
        /// <param name="srvdata">сам список устройств</param>
        /// <param name="datetime"> дата запуска  программы</param>
        /// <param name="filename"> файл настроек</param>
        /// <param name="AdrStrickedDevice"> список привязанных адресов для устройства</param>
        /// <param name="FlagDo"></param>
        /// <param name="AdapterAdres"> адрес подключенного адаптера - не используется</param>
        public void FormAllWriteSizeConf(CfgDataSet srvdata, string datetime, string filename,
            SortedList<ulong, List<byte>> AdrStrickedDevice, byte FlagDo, ulong AdapterAdres)
        {
            // Asks every device in devLst, in list order and under lockdevList, to produce its
            // write configuration. Each device receives the task's Adapteradres value.
            lock (lockdevList)
            {
                for (int i = 0; i < devLst.Count; i++)
                {
                    devLst[i].FormAllWriteSizeConf(srvdata, datetime, filename, AdrStrickedDevice, FlagDo, Adapteradres);
                }
            }
        }
    }
}
