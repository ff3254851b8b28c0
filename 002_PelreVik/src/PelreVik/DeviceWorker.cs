/*
 * Per-port worker that lets ReadWriteForm start or stop the ZBUS server connection and queue
 * device commands. DoTask is the main entry point. With flagDoUndo true it checks StateDriveProg,
 * calls SrvThread_Task when needed, fills a BaseAction with target devices, resets the form's
 * progress through the UI SynchronizationContext and enqueues the action in taskOpis. With
 * flagDoUndo false it maps the command to a RunThreadAbort flag, which sets abort flags and starts
 * a separate thread running SrvThreadAbort. Most state is read and written through properties that
 * lock on this, while the queues and the device wait list each use their own lock object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace PelreVik
{

    public partial class DeviceWorker
    {
 
        #region переменные свойства
 
        /// <summary>
        /// Context used to post work to the UI thread. DoTask posts progress resets through it, and
        /// RunThreadAbort passes it as the parameter of the abort thread.
        /// </summary>
        private SynchronizationContext uiContext = null;

        //Ссылка на родительскую форму
        private ReadWriteForm parent;

        public BaseDevice DeviceLinkToCom;

        //номер порта
        private int port;

        //адрес
        private byte adresListener;
		
		//блокировка окна параметров отправки сообщения
        private bool skipmessages;
	

        /// <summary>
        /// Read by GetCurrentTask, which reports NOT_SELECTED while this is null.
        /// </summary>
        private BaseAction currentTask = null;//Выполняемая задача
        private object lockCurrentTask = new Object();

        //Свойства порта
        public ZBUSServer.PortPropertie propAll = null;

        //_srv соединение
        private ZBUSServer.SrvObjClass _srv = null;
        private object lockSrv = new Object();

        #region  для srvThread
        //поток._srv
        private Thread _srvThreadRead = null;
        private Thread _srvThreadInfoRead = null;
        private Thread _srvThreadWrite = null;
        //потоки
        private Thread _srvThreadTask = null;
        /// <summary>
        /// True from the constructor. DoTask, SetPort and SetProperty treat this flag, or a missing
        /// or finished _srvThreadTask, as permission to call SrvThread_Task.
        /// </summary>
        private bool srvThread_canStart = true;
        /// <summary>
        /// Set to false by every RunThreadAbort branch that creates an abort thread. It is set back
        /// to true there only when starting that thread throws.
        /// </summary>
        private bool abortThread_canStart = true;
        private Thread threadAbort = null;
        //флаги прерываний задач и потоков
        private bool abortFlag;
        private bool abortTaskFlag;
        private bool abortZBusServerFlag;
        private bool newStartZBusServer;
        /// <summary>
        /// Set only by RunThreadAbort, with flags 2 and 3, and only when adresListener is not 0.
        /// </summary>
        private bool clearListenedAdres;
        #endregion

        //статус порта
        private bool portConnected;
        /// <summary>
        /// SetPort and SetProperty reset this to false before starting the server again.
        /// </summary>
        private bool errorCreate;
        private uint errorCode;
        private uint errorCodeDop;
   
        /// <summary>
        /// Started and stopped are separate flags and are not opposites. Both are false after
        /// construction.
        /// </summary>
        private bool isZBusServerStarted;
        private bool isZBusServerStopped;

        #region для управляющего устрйства и команд
        //флаг таймера
        private bool flagRepeatWaitTimerStart = false;
        /// <summary>
        /// Each property in this class copies its backing field inside lock(this), so UI and worker
        /// threads see a whole value. Monitor locks are re-entrant, so RunThreadAbort can call
        /// these setters while it already holds lock(this).
        /// </summary>
        public bool FlagRepeatWaitTimerStart
        {
            get 
            {
                bool CurrentValue = false;
                lock (this) 
                    { CurrentValue = flagRepeatWaitTimerStart; }
                return CurrentValue;   
            }
            set 
            {
                lock (this) 
                    { flagRepeatWaitTimerStart = value; }
            }
        }
        //слушатель
        public bool AbortThread_canStart
        {
            get
            {
                bool CurrentValue = false;
                lock (this)
                { CurrentValue = abortThread_canStart; }
                return CurrentValue;
            }
            set
            {
                lock (this)
                { abortThread_canStart = value; }
            }
        }

        //признак приема записи
        private ZBUS_NOTICES_OWN writeWaitComFlag = ZBUS_NOTICES_OWN.UNKNOWN;
        private ZBUS_NOTICES_OWN writeWaitComFlagDop = ZBUS_NOTICES_OWN.UNKNOWN;

        //признак приема запроса7
        private bool a2_reseived = false;
       

        //признак приема блока "Оперативная информация"(7)
        private bool inLstReport = false;
        public bool InLstReport
        {
            get
            {
                bool CurrentValue = false;
                lock (this)
                { CurrentValue = inLstReport; }
                return CurrentValue;
            }
            set
            {
                lock (this)
                { inLstReport = value; }
            }
        }

        #region переполнение
        //статистика переполнения входного буфера
        private uint kolBufferOverlow = 0;
        private uint kolQueryBufferOverlov = 0;
        #endregion

        #region  для srvThreadWrite

        //очередь выполнения
        private Queue<BaseAction> taskOpis = new Queue<BaseAction>();
        /// <summary>
        /// taskOpis is first-in, first-out. DoTask adds each accepted BaseAction at the tail, so
        /// actions queued by several DoTask calls keep their call order.
        /// </summary>
        private object lockTask = new Object();

        #endregion
        #endregion
        #endregion
        //================================================

        #region Методы

        #region конструктор
        public DeviceWorker(ReadWriteForm _parent, int _port)
        {
            // Everything that follows is guarded. Any exception is passed to
            // PelreVikMain.AddException, and the object is still constructed.
            try
            {
                port = _port;
                DeviceLinkToCom = null;
                // propAll is still null at this point, so the log entry always shows the port
                // number.
                PelreVikMain.AddUserLogEntry(String.Format("DeviceWorker: Инициализация подключения через {0}", (propAll!=null)?propAll.GetOPisConnect():port.ToString()));

                parent = _parent;

                // 0 means no listener address is set. In that case RunThreadAbort flag 2 creates
                // no thread, and flag 3 does not set clearListenedAdres.
                adresListener = 0;
                
                skipmessages = false;

                srvThread_canStart = true;
                portConnected = false;
                errorCreate = false;
                isZBusServerStarted = false;
                isZBusServerStopped = false;
             

                abortFlag = false;
                abortTaskFlag = false;
                abortZBusServerFlag = false;
                newStartZBusServer = false;
                clearListenedAdres = false;
               
                // Each queue is paired with its own lock object. If an earlier step throws, these
                // stay null.
                outQueue = new Queue<byte[]>();
                lockerOutQueue =  new Object();
                inQueueCorrected = new Queue<byte[]>();
                lockerInQueue = new Object();

                outInfErrQueue = new Queue<InfoErrorMessage>();
                lockerOutInfQueue = new Object();
               
                // The lock object is created before the list, and every wait-list method locks on
                // it.
                lockDeviceInizializeWaitList = new Object();
                DeviceInizializeWaitList = new List<UInt64>();


                // Port 0 means no port has been chosen yet. In that case the server start is left
                // to a later SetPort call.
                if (port != 0) SrvThread_Task(SELECTED_ACTION.START_ZBUSSERVER);

            }
            catch (Exception ex)
            {
                // The exception is swallowed. Fields assigned after the failing step keep their
                // default values.
                PelreVikMain.AddException(ex);
            }
        
        }
        #endregion
        //--------------------------
        #region Свойства
        //------------------------------------------------------------------------------
        //context
        public SynchronizationContext UiContext
        {
            // Uses the same lock(this) pattern as the other properties. DoTask and RunThreadAbort
            // read the uiContext field directly, not through this property.
            get
            {
                SynchronizationContext CurrentContext;
                lock (this)
                {
                    CurrentContext = this.uiContext;
                }

                return CurrentContext;
            }
            set
            {
                lock (this)
                {
                    this.uiContext = value;
                }
            }
        }

        //Соединение
        public ZBUSServer.SrvObjClass Srv
        {
            // Guarded by lock(this) like the other properties, not by lockSrv.
            get
            {
                ZBUSServer.SrvObjClass CurrentValue;
                lock (this)
                {
                    CurrentValue = this._srv;
                }
                return CurrentValue;
            }
            set
            {
                lock (this)
                {
                    this._srv = value;
                }
            }
        }

        public bool IsZBusServerStarted
        {
            get
            {
                bool CurrentValue = false;
                lock (this)
                {
                    CurrentValue = this.isZBusServerStarted;
                }
                return CurrentValue;
            }
            set
            {
                lock (this)
                {
                    this.isZBusServerStarted = value;
                }
            }
        }

        public bool IsZBusServerStopped
        {
            get
            {
                bool CurrentValue = false;
                lock (this)
                {
                    CurrentValue = this.isZBusServerStopped;
                }
                return CurrentValue;
            }
            set
            {
                lock (this)
                {
                    this.isZBusServerStopped = value;
                }
            }
        }
      
        
        public bool AbortFlag
        {
            get
            {
                bool CurrentValue = false;
                lock (this)
                {
                    CurrentValue = this.abortFlag;
                }
                return CurrentValue;
            }
            set
            {
                lock (this)
                {
                    this.abortFlag = value;
                }
            }
        }

        public bool AbortZBusServerFlag
        {
            get
            {
                bool CurrentValue = false;
                lock (this)
                {
                    CurrentValue = this.abortZBusServerFlag;
                }
                return CurrentValue;
            }
            set
            {
                lock (this)
                {
                    this.abortZBusServerFlag = value;
                }
            }
        }

        public bool AbortTaskFlag
        {
            get
            {
                bool CurrentValue = false;
                lock (this)
                {
                    CurrentValue = this.abortTaskFlag;
                }
                return CurrentValue;
            }
            set
            {
                lock (this)
                {
                    this.abortTaskFlag = value;
                }
            }
        }


        public bool PortConnected
        {
            get
            {
                bool port_connected;
                lock (this)
                {
                    port_connected = this.portConnected;
                }

                return port_connected;
            }
            set
            {
                lock (this)
                {
                    this.portConnected = value;
                }
            }
        }


        public int Port
        {
            get
            {
                int port_num;
                lock (this)
                {
                    port_num = this.port;
                }

                return port_num;
            }
            set
            {
                lock (this)
                {
                    this.port = value;
                }
            }
        }


        public bool ErrorCreate
        {
            get
            {
                bool error_create;
                lock (this)
                {
                    error_create = this.errorCreate;
                }

                return error_create;
            }
            set
            {
                lock (this)
                {
                    this.errorCreate = value;
                }
            }
        }


        public UInt32 ErrorCode
        {
            get
            {
                UInt32 error_code;
                lock (this)
                {
                    error_code = this.errorCode;
                }

                return error_code;
            }
            set
            {
                lock (this)
                {
                    this.errorCode = value;
                }
            }
        }


        public UInt32 ErrorCodeDop
        {
            get
            {
                UInt32 error_code;
                lock (this)
                {
                    error_code = this.errorCodeDop;
                }

                return error_code;
            }
            set
            {
                lock (this)
                {
                    this.errorCodeDop = value;
                }
            }
        }

        /// <summary>
        /// DoTask uses this value to decide whether a command may run. RunThreadAbort flags 0 and 3
        /// set it to ABSENT.
        /// </summary>
        public ZBUS_NOTICES_PROG StateDriveProg
        {
            get
            {
                ZBUS_NOTICES_PROG CurrentValue;
                lock (this)
                {
                    CurrentValue = this.stateDriveProg;
                }
                return CurrentValue;
            }
            set
            {
                lock (this)
                {
                    this.stateDriveProg = value;
                }
            }
        }

        public ZBUS_NOTICES_OWN WriteWaitComFlagDop
        {
            get
            {
                ZBUS_NOTICES_OWN CurrentValue;
                lock (this)
                {
                    CurrentValue = this.writeWaitComFlagDop;
                }
                return CurrentValue;
            }
            set
            {
                lock (this)
                {
                    this.writeWaitComFlagDop = value;
                }
            }
        }

        public ZBUS_NOTICES_OWN WriteWaitComFlag
        {
            get
            {
                ZBUS_NOTICES_OWN CurrentValue;
                lock (this)
                {
                    CurrentValue = this.writeWaitComFlag;
                }
                return CurrentValue;
            }
            set
            {
                lock (this)
                {
                    this.writeWaitComFlag = value;
                }
            }
        }
       
        
        public bool NewStartZBusServer
        {
            get
            {
                bool CurrentValue = false;
                lock (this)
                {
                    CurrentValue = this.newStartZBusServer;
                }
                return CurrentValue;
            }
            set
            {
                lock (this)
                {
                    this.newStartZBusServer = value;
                }
            }
        }

        #endregion
        //----------------------
        #region Методы
        //------------------------------------------------------------------------------

        public void Clear()
        {
            // Flag 0 is the full shutdown: it sets all three abort flags and marks the driver
            // ABSENT.
            RunThreadAbort(0);
            // With propAll null, a later SetProperty call takes its apply branch instead of only
            // logging the requested change.
            propAll = null;
        }

        /// <summary>
        /// Builds a tree-update message for the form and posts it through the given context, not
        /// through the uiContext field.
        /// </summary>
        public void ModifiTreeNode(SynchronizationContext uiTContext, BaseAction task, BaseDevice dev)
        {
            // The flag is cleared before the message is built, so the message always carries
            // false.
            task.ModifyCurrent = false;
            ModifiTreeNod sendArgs = new ModifiTreeNod(
                task.ModifyCurrent,
                dev,
                task.lockdevList,
                task.GetRefToList());
            // Post is asynchronous. The form's handler runs later on the UI thread, while this
            // method returns at once.
            uiTContext.Post(parent.ModifiSelectNodeTree, sendArgs);
        }


		/// <summary>
		/// Convenience overload with no prepared action. The main overload then builds a new
		/// BaseAction and asks the form to find its devices.
		/// </summary>
		public bool DoTask(SELECTED_ACTION task, bool flagDoUndo)
        {
            return DoTask(task, flagDoUndo, null);
        }


        /// <summary>
        /// flagDoUndo true queues the command. flagDoUndo false aborts it. Returns true only when
        /// the command was queued or an abort was started.
        /// </summary>
        public bool DoTask(SELECTED_ACTION task, bool flagDoUndo,BaseAction taskFor)
        {
            bool TaskAccept = false;
            
            PelreVikMain.AddUserLogEntry(String.Format(
                " DeviceWorker.DoTask: Команда {1}  Порт  {0} . Флаг(выполнить)  {2} Задача {3}  is taskForNull {4}",
                port, task, flagDoUndo, parent.CurrentCommand, taskFor == null));
            //включить
            if (flagDoUndo)
            {

                // && binds tighter than ||. The command is refused when the state is not OK and
                // the task is neither START_ZBUSSERVER nor CHANGE_LISTENERADRES, or when the state
                // is ABSENT and the task is CHANGE_LISTENERADRES. Examples: UNKNOWN with
                // START_ZBUSSERVER passes, UNKNOWN with CHANGE_LISTENERADRES passes, ABSENT with
                // CHANGE_LISTENERADRES is refused, and UNKNOWN with any other command is refused.
                if (StateDriveProg != ZBUS_NOTICES_PROG.OK && task != SELECTED_ACTION.START_ZBUSSERVER
                    && task != SELECTED_ACTION.CHANGE_LISTENERADRES || StateDriveProg == ZBUS_NOTICES_PROG.ABSENT
                    && task == SELECTED_ACTION.CHANGE_LISTENERADRES)
                {
                    PelreVikMain.AddUserLogEntry(String.Format(
                        "{2}- Команда {1} не будет выполнена. Порт  {0} недоступен статус {3}",
                        port, task, "_DRV_WARNING_ ", StateDriveProg));
                    return TaskAccept;
                }

                // After a shutdown leaves the state ABSENT, a start request moves it back to
                // UNKNOWN. Other commands stay refused until the state becomes OK.
                if (StateDriveProg == ZBUS_NOTICES_PROG.ABSENT && task == SELECTED_ACTION.START_ZBUSSERVER)
                    StateDriveProg = ZBUS_NOTICES_PROG.UNKNOWN;

                // SrvThread_Task is called only when the flag allows it or the task thread is
                // missing or finished. Otherwise the running thread is left alone and the action
                // only goes into the queue.
                if (srvThread_canStart || _srvThreadTask == null ||
                (_srvThreadTask != null && !_srvThreadTask.IsAlive))
                {
                    SrvThread_Task(task);
                }

                BaseAction taskOp = null;
                bool findDeviceForCommand=false;

                // A caller-supplied action is reused as it is. It counts as found only if it
                // already holds at least one device, for example a GetDevCount of 0 means
                // rejection.
                if (taskFor == null)
                {
                    taskOp = new BaseAction(task);
                    findDeviceForCommand = parent.FindDevciceForCommand(true, task, taskOp, this);
                }
                else
                {
                    taskOp = taskFor;
                    findDeviceForCommand = (taskOp.GetDevCount() > 0);
                }

                // Three checks must all pass: the action exists, devices were found, and the form
                // allows this command now.
                if (taskOp != null && findDeviceForCommand != false && parent.CanDoSelectedCommand(task))
                {
                    // Timing is cleared before queuing. new DateTime() is DateTime.MinValue, so
                    // startTime has no real start time yet.
                    taskOp.TimeDo = 0;
                    taskOp.TimeAll = 0;
                    taskOp.startTime=new DateTime();

                    ModifiProgressBar sendArgs = new ModifiProgressBar(
                        taskOp.Command,
                        taskOp.TimeDo,
                        taskOp.TimeAll,
                        GetString.GetTextForProgressLabel(1, taskOp),
                        taskOp.GetDevCount(),
                        taskOp.CurrentDeviceInList,
                        taskOp.GetRefDevFromList(0),
                        taskOp.startTime);

                    // The progress reset is posted before the enqueue, so the form's progress bar
                    // is reset for this action before the action is queued.
                    uiContext.Post(parent.ResetProgress, sendArgs);

                    // The enqueue takes lockTask, the lock that guards taskOpis.
                    lock (lockTask) { taskOpis.Enqueue(taskOp); }
                    TaskAccept = true;
                }
                else
                {
                    // taskOp is always set here because both branches above assign it. When no
                    // current device is known, the log shows 0 as the address.
                    PelreVikMain.AddUserLogEntry(String.Format(
                        "{2}- Команда {1} не будет выполнена. Порт  {0} . Устройство не найдено {3} ",
                        port, task, "_DRV_WARNING_ ", (taskOp.DevCurrent != null) ? taskOp.DevCurrent.FullAdress : 0));
                 }
            
            }//выключить

            else
            {
                // Stop requests map to abort flags. START_ZBUSSERVER uses 3, which stops the task
                // and the server. CHANGE_LISTENERADRES uses 2, which only clears the listener
                // address. Any other command uses 1, which stops the task only.
                if (task == SELECTED_ACTION.START_ZBUSSERVER)
                {
                    RunThreadAbort(3);
                    TaskAccept = true;
                }
                else
                    if (task == SELECTED_ACTION.CHANGE_LISTENERADRES)
                    {
                        RunThreadAbort(2);
                        TaskAccept = true;

                    }
                    else
                    {
                        // A plain command can be aborted only if it is the one the form is running
                        // now.
                        if (parent.CurrentCommand == task)
                        {
                            RunThreadAbort(1);
                            TaskAccept = true;
                        }
                        else
                        {
                            PelreVikMain.AddUserLogEntry(String.Format(
                                "Ошибка - указанная для прерывания команда {1} не выполнялась  порт{0} выполняемая {2}",
                                port, task, parent.CurrentCommand));

                            parent.SafeAddEntry(String.Format(
                                "Ошибка - указанная для прерывания команда {1} не выполнялась  порт{0} выполняемая {2}",
                                port, task, parent.CurrentCommand), 0);
                            // On a mismatch, the form's running-command state is cleared anyway
                            // and false is returned.
                            parent.Flag_do_command = false;
                            parent.CurrentCommand = SELECTED_ACTION.NOT_SELECTED;
                            TaskAccept = false;
                        }
                    }

            }

            return TaskAccept;
        }

        //Вывести в лог нужное имя устройства
        public void SelectNodeTreeTolog(string str_prefix)
        {
            parent.SelectNodeTreeTolog(str_prefix);
        }

        //вызов функции из формы владельца
        public BaseDevice FindTagInTree(UInt64 adr, bool flag,ZBUS.DEVICES tdev)
        {
            return parent.FindDeviceInTree(adr, flag, tdev,false);
        }
        
        //вызов функции из формы владельца
        public BaseDevice FindTagInTree(UInt64 adr, bool flag, ZBUS.DEVICES tdev,bool isNoMain)
        {
            return parent.FindDeviceInTree(adr, flag, tdev, isNoMain);
        }

        
        //вызов функции из формы владельца
        public List<UInt64> GetAllChildrnAdresNotExistInLst(UInt64 Adress, List<UInt64> NAdr)
        {
            return GetAllChildrnAdresNotExistInLst(Adress, NAdr, false); 
        }


        //вызов функции из формы владельца
        public List<UInt64> GetAllChildrnAdresNotExistInLst(UInt64 FullAdress, List<UInt64> NAdr, bool MainA)
        {
            return parent.GetAllChildrnAdresNotExistInLst(FullAdress, NAdr, MainA);
        }


        /// <summary>
        /// Applies a port only when none is set yet (port is 0) and the task thread is free.
        /// Returns whether the port was applied and the server start was requested.
        /// </summary>
        public bool SetPort(int newport)
        {
            bool pSet = false;

            // A nonzero port is never replaced here. The request is only logged and false is
            // returned, so port must first be set back to 0, for example through the Port setter.
            if (port != 0)
            {
                PelreVikMain.AddUserLogEntry(String.Format("DeviceWorker.SetPort: запрошена смена Com с {0} на {1} ", port, newport));
            }
            else
            {
                // The same thread check as in DoTask. If a server task is still running, nothing
                // changes and false is returned.
                if (srvThread_canStart == true || _srvThreadTask == null ||
                    (_srvThreadTask != null && !_srvThreadTask.IsAlive))
                {
                    PelreVikMain.AddUserLogEntry(String.Format("DeviceWorker.SetPort: запрошена установка Com  {0} ", newport));
                    port = newport;
                    ErrorCreate = false;
                    StateDriveProg = ZBUS_NOTICES_PROG.UNKNOWN;
                    SrvThread_Task(SELECTED_ACTION.START_ZBUSSERVER);
                    pSet = true;
                }
            }

            return pSet;
        }


        /// <summary>
        /// Works like SetPort but for connection properties. It applies newport only when no
        /// properties are set yet or the new ones are equal, and only if the task thread is free.
        /// </summary>
        public bool SetProperty(ZBUSServer.PortPropertie newport)
        {
            bool pSet = false;
            
            // Different properties while propAll is set are only logged, and false is returned.
            // Equal properties fall through and start the server again.
            if (propAll != null && !propAll.isEqual(newport))
            {
                PelreVikMain.AddUserLogEntry(String.Format("DeviceWorker.Property: запрошена смена соединения с {0} на {1} ", propAll.GetOPisConnect(), newport.GetOPisConnect()));
            }
            else
            {
                if (srvThread_canStart == true || _srvThreadTask == null ||
                    (_srvThreadTask != null && !_srvThreadTask.IsAlive))
                {
                    PelreVikMain.AddUserLogEntry(String.Format("DeviceWorker.Property: запрошена установка   {0} ", newport.GetOPisConnect()));
                    propAll = newport;
                    ErrorCreate = false;
                    StateDriveProg = ZBUS_NOTICES_PROG.UNKNOWN;
                    SrvThread_Task(SELECTED_ACTION.START_ZBUSSERVER);
                    pSet = true;
                }
            }

            return pSet;
        }


        /// <summary>
        /// Returns the command of the action being executed, or NOT_SELECTED when there is none.
        /// </summary>
        public SELECTED_ACTION GetCurrentTask()
        {
            SELECTED_ACTION currentTask = SELECTED_ACTION.NOT_SELECTED;
            if (this.currentTask != null)
                currentTask = this.currentTask.Command;
            return currentTask;
        }
		
		#endregion
        //----------------------------
		#region Поток обменом

        private ZBUS_NOTICES_PROG stateDriveProg = ZBUS_NOTICES_PROG.UNKNOWN;

        //очередь отправляемых сообщений
        private Queue<byte[]> outQueue;
        private object lockerOutQueue;

        //очередь сообщений об ошибках
        private Queue<InfoErrorMessage> outInfErrQueue;
        private object lockerOutInfQueue;

        #region при событии DataRecever  OnSrvReceiveMessageHandler
        //контроль освобождения входящего сообщения
        public Queue<byte[]> inQueueCorrected;
        /// <summary>
        /// Public queue and lock pair, created in the constructor. Callers must take lockerInQueue
        /// before touching the queue.
        /// </summary>
        public Object lockerInQueue;

      

        #region отладочная информация
        //1.очистка стека srvThreadWrite
        public void DeviceInizializeWaitListClear()
        {
            // All wait-list methods lock on lockDeviceInizializeWaitList, so adds, removes and
            // reads from different threads are serialized.
            lock (this.lockDeviceInizializeWaitList)
            {
                if (DeviceInizializeWaitList != null)
                    DeviceInizializeWaitList.Clear();
            }
        }
        //получить число отправленных сообщений
        public int DeviceInizializeWaitListCount()
        {
             int ret=0; 
            lock (this.lockDeviceInizializeWaitList)
            {
                if (DeviceInizializeWaitList != null)
                     ret = DeviceInizializeWaitList.Count;
            }
            return ret;
        }
        //получить первый
        public UInt64 DeviceInizializeWaitListGetFirst()
        {
            // Returns 0 when the list is empty, so an address of 0 cannot be told apart from an
            // empty list.
            UInt64 ret = 0;
            lock (this.lockDeviceInizializeWaitList)
            {
                if (DeviceInizializeWaitList != null && DeviceInizializeWaitList.Count>0)
                    ret = DeviceInizializeWaitList[0];
            }
            return ret;
        }

        //получить очередь параллельных начальных параметров
        public Object lockDeviceInizializeWaitList;
        /// <summary>
        /// List of device addresses, held as UInt64 values. The constructor creates it empty.
        /// </summary>
        protected List<UInt64> DeviceInizializeWaitList;
        //1.сообщить что буфер не пуст
        public bool IsDeviceInizializeWaitListAll()
        {
            // Unlike the methods above, this one has no null check. It relies on the constructor
            // having created the list.
            bool ret = false;
            lock (this.lockDeviceInizializeWaitList)
            {
                if (DeviceInizializeWaitList.Count > 0)
                    ret = true;
            }
            return ret;
        }
        //2.есть ли в списке 
        public bool IsDeviceInizializeWaitList(UInt64 adr)
        {
            // Lookup only: the list is not changed.
            return IsDeviceInizializeWaitList(adr,false);
            
        }

        /// <summary>
        /// Returns whether adr is in the list. With del true each match found is removed and
        /// logged, and the scan continues instead of stopping at the first match.
        /// </summary>
        public bool IsDeviceInizializeWaitList(UInt64 adr, bool del)
        {
            bool ret = false;
            UInt64 adrp = 0;
            lock (this.lockDeviceInizializeWaitList)
            {
                for (int ik = 0; ik < DeviceInizializeWaitList.Count; ik++)
                {
                    if (DeviceInizializeWaitList[ik] == adr)
                    {
                        // Monitor locks are re-entrant, so taking lockDeviceInizializeWaitList
                        // again inside the outer lock does not block.
                        if(del)
                            lock (this.lockDeviceInizializeWaitList)
                            { DeviceInizializeWaitList.Remove(adr); }
                        if (del) PelreVikMain.AddUserLogEntry(String.Format("IsDeviceInizializeWaitList-> удалили {0}{1} count {2}", " _ADR:", ZBUS.StaticFunction.getAddressText(adr), DeviceInizializeWaitList.Count));
                        ret = true;
                        if (!del)
                        {
                            break;
                        }
                    }
                }
                // The second address in this log is adrp, which stays 0 in this method.
                if ((!ret)||(del))
                {
                    if(del)
                    {
                        PelreVikMain.AddUserLogEntry(String.Format("IsDeviceInizializeWaitList->{0}{1} парная  {2}{3} null", " _ADR:", ZBUS.StaticFunction.getAddressText(adr), " _ADR:", ZBUS.StaticFunction.getAddressText(adrp)));
                    }
                }
            }
            return ret;
        }
       //3.добавить сообщение в конец очереди
        public bool DeviceInizializeWaitListAdd(UInt64 adr, BaseAction task)
        {
            bool ret = false;
            UInt64 RespAdr = 0;
            
            
            try
            {
               
               
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0}{1}DeviceInizializeWaitListAdd у DescriptionEnumCPDop->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:");
                sb.AppendFormat("{5} Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}",
                    ex.TargetSite, ex.Message, ex.Source, ex.TargetSite.DeclaringType, ex.StackTrace, " _DRV_EXCEPTION_ ");
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }
            return ret;
        }
      
        //4.удалить сообщение из очереди, которое соответствует отправленному сообщению newtask
        public bool DeviceInizializeWaitListRemove(UInt64 adr, BaseAction task)
        {
            bool ret = false;
            // The removal and its result both come from IsDeviceInizializeWaitList with del set to
            // true. False means the address was not in the list.
            ret = IsDeviceInizializeWaitList(adr, true);
            if (ret)
            {
                if (task != null)
                {
                    lock (task)
                    {
                    }
                    if (task.DevCurrent != null)
                        PelreVikMain.AddUserLogEntry(String.Format("{0}{1}DeviceInizializeWaitListRemove->{2}{3} Kod {4:x} Res {5:x} state {6} own {7}", " %%", " _F:", " _ADR:", ZBUS.StaticFunction.getAddressText(task.DevCurrent.FullAdress), task.GetKodSend(), task.GetKodReceive(), task.GetStateOpisCommand(), task.GetStateOwn()));
                }
                // The log entry also records the port and the calling thread's name and hash code,
                // which show which thread removed the address.
                PelreVikMain.AddUserLogEntry(String.Format("{1} {6}{7} {8}{9} {2}DeviceInizializeWaitListRemove->{4}{5} {3}{0}", ZBUS.StaticFunction.getAddressText(adr), " _DRV_INF_ ", " _F:", " _ADR:", " _COM:", port," _TN:",Thread.CurrentThread.Name, " _TI:",Thread.CurrentThread.GetHashCode()));
            }
            return ret;
        }

        #endregion
        #endregion

        #region Управление потоками
      
        /// <summary>
        /// Sets abort flags for flag 0, 1, 2 or 3, then starts the SrvThreadAbort thread and passes
        /// it uiContext as its parameter. The flags are set inside lock(this), so other threads
        /// reading them through the properties see the whole set change at once.
        /// </summary>
        private void RunThreadAbort(byte flag)
        {
            try
            {
                PelreVikMain.AddUserLogEntry(String.Format("DeviceWorker.RunThreadAbort: запрoшено  прерывание процесса флаг {0}", flag));

                lock (this)
                {
                    switch (flag)
                    {
                        // Full shutdown: the driver is marked ABSENT and the task, general and
                        // server abort flags are all raised.
                        case 0:
                            StateDriveProg = ZBUS_NOTICES_PROG.ABSENT;
                            AbortTaskFlag = true;
                            AbortFlag = true;
                            AbortZBusServerFlag = true;
                            AbortThread_canStart = false;
                            threadAbort = new Thread(new ParameterizedThreadStart(SrvThreadAbort));
                            break;
                        // Task-only abort. The server and the driver state are left unchanged.
                        case 1:
                            AbortTaskFlag = true;
                            AbortThread_canStart = false;
                            threadAbort = new Thread(new ParameterizedThreadStart(SrvThreadAbort));
                            break;
                        // Clears the listener address only if one is set. With adresListener at 0
                        // this case creates no new thread.
                        case 2:
                            if (adresListener != (byte)0)
                            {
                                clearListenedAdres = true;
                                AbortThread_canStart = false;
                                threadAbort = new Thread(new ParameterizedThreadStart(SrvThreadAbort));
                            }
                            break;
                        // Server stop. Unlike case 0 it leaves AbortFlag as it was, and it clears
                        // the listener address only when one is set.
                        case 3:
                            StateDriveProg = ZBUS_NOTICES_PROG.ABSENT;
                            AbortTaskFlag = true;

                            AbortZBusServerFlag = true;
                            if (adresListener != (byte)0) clearListenedAdres = true;
                            AbortThread_canStart = false;
                            threadAbort = new Thread(new ParameterizedThreadStart(SrvThreadAbort));
                            break;

                    }

                    // The abort thread is named, which makes it easy to pick out among the threads
                    // in a debugger.
                    if (threadAbort != null)
                    {
                        threadAbort.Name = "RunThreadAbort";
                        threadAbort.Start(uiContext);
                    }

                }
                PelreVikMain.AddUserLogEntry("DeviceWorker: запрошено прерывание процесса");
            }
            catch (Exception)
            {
                // If creating or starting the thread throws, the flag is set back to true so it
                // does not stay false after the failure.
                AbortThread_canStart = true;
            }
        }

		#endregion
        #endregion
        #endregion
    }
}
