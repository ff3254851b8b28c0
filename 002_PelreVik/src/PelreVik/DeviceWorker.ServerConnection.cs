/*
 * Connects this worker to a ZBUS server over either a serial port or a network link, and turns the
 * server's events into queued items. ConnectPort first creates the server and subscribes its
 * handlers through InitZBUSServer, then InitPort starts three worker threads (ReadInfo, WriteInfo,
 * ReadInfoInf) and starts the server. The NewMessage handler packs each incoming message into a
 * byte frame on outQueue, and DoMessageToArray unpacks that frame layout. The other server events
 * become InfoErrorMessage records on outInfErrQueue, each queue guarded by its own lock object.
 * DisconnectPort closes the server and empties the queues, and DoResetZbusServer switches the
 * address the server listens on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZBUSServer;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using ZBUS;
using CynoVio;
using System.Net.NetworkInformation;
using System.Net;

namespace PelreVik
{
    public partial class DeviceWorker
    {
        /// <summary>
        /// Returns true only for codes 0xB2, 0xB4 and 0xB7 and false for every other code; adrl is
        /// not read.
        /// </summary>
        public bool isNotAdresInA1A0(byte kod, byte[] adrl)
        {
            switch (kod)
            {
                case 0xB2:
                case 0xB4:
                case 0xB7:
                    break;
                default: return false;
            }
            return true;
        }
        /// <summary>
        /// True only for message code 0xA2.
        /// </summary>
        public bool IsServiceNotify(byte mes)
        {
              bool isBeginProg = false;
            if (mes == 0xa2) isBeginProg = true;
            return isBeginProg;
        }

        /// <summary>
        /// Unpacks a frame laid out the way _srv_NewMessage builds it: bytes 0..5 are the time
        /// stamp, byte 7 is the code, bytes 8..15 hold the address fields and bytes 16 onward hold
        /// the data. dtb must hold at least 6 bytes and adrl at least 8, because both are written
        /// in place and not allocated here.
        /// </summary>
        public static void DoMessageToArray(byte[] outTCP, out byte kodNew, out byte[] adrf, ref byte[] adrl, ref byte[] dtb)
        {
            adrf = null;
            kodNew = 0;
            // A frame shorter than 16 bytes copies nothing and leaves kodNew at 0 and adrf null.
            if (outTCP.Length >= 16)
                {
                    Array.Copy(outTCP, dtb, 6);
                    kodNew = outTCP[7];
               
            
                    if (outTCP.Length > 16)
                    {
                        // The data part is everything after the 16-byte header. For example, a
                        // 19-byte frame gives a 3-byte adrf holding bytes 16..18, while a frame of
                        // exactly 16 bytes gives a null adrf.
                        adrf = new byte[outTCP.Length - 8 - 2 - 6];
                        Array.Copy(outTCP, 16, adrf, 0, outTCP.Length - 8 - 2 - 6);
                    }
                    else adrf = null; 
                    // Bytes 8..15 are copied whole into adrl, even when the address fields used
                    // fewer than 8 of them.
                    Array.Copy(outTCP, 8, adrl, 0, 8);
                }                            
        }

        /// <summary>
        /// True for codes 0x8C, 1, 129, 16 and 8, false otherwise.
        /// </summary>
        public bool isDopA1A0Command(byte kod)
        {
            bool isOk = false;
            switch (kod)
            {
                case 0x8C:
                case 1:
                case 129:
                case 16:
                case 8:
                    isOk = true;
                    break;
               
            }
            return isOk;
        }
       
        /// <summary>
        /// Two-stage start: a failure while creating the server sets ErrorCreate, and InitPort is
        /// then skipped and the state is set to ABSENT. ConnectPort never clears ErrorCreate
        /// itself, so a failure from an earlier call also makes this call skip InitPort.
        /// </summary>
        public void ConnectPort()
        {
            PelreVikMain.AddUserLogEntry(string.Format("ConnectPort {0}", 
                (propAll != null) ? propAll.GetOPisConnect() : port.ToString()));
                     
            try
            {
                // The state is set to UNKNOWN before creation. It moves to OK only after the
                // server reports error code 0 with extra code 0 (see _srv_SystemError).
                StateDriveProg = ZBUS_NOTICES_PROG.UNKNOWN;
                    InitZBUSServer();
            }
            catch (Exception e)
            {
                ErrorCreate = true;
               PelreVikMain.AddUserLogEntry(new StringBuilder().AppendFormat("{0}{1}InitZBUSServer->  Исключение!!!!!! ",
                    " _DRV_EXCEPTION_ ", " _F:")
                    .AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}",
                               e.TargetSite, e.Message, e.Source, e.TargetSite.DeclaringType, e.StackTrace).ToString());

                PelreVikMain.AddUserLogEntry(string.Format("{2}{3}ConnectPort-> Ошибка при инициализации ZBUSServer {4}{0}-> {1}",
                (propAll != null) ? propAll.GetOPisConnect() : port.ToString(), e.ToString(), "_DRV_WARNING_ ", " _F:", " _COM:"));
           }

            try
            {
                if (!ErrorCreate)
                {
                    InitPort();
                }
                else StateDriveProg = ZBUS_NOTICES_PROG.ABSENT; 

            }
            catch (System.Exception e)
            {
                PelreVikMain.AddUserLogEntry(new StringBuilder()
                    .AppendFormat("{0}{1}ConnectPort->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:")
                    .AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}",
                    e.TargetSite, e.Message, e.Source, e.TargetSite.DeclaringType, e.StackTrace).ToString());
                PortConnected = false;
                StateDriveProg = ZBUS_NOTICES_PROG.ABSENT; 
            }
        }

       

     
        /// <summary>
        /// Starts the three worker threads and the server under lock(this). A thread is recreated
        /// only if it is missing or has finished, so repeated calls do not start duplicates.
        /// </summary>
        public void InitPort()
        {
            StringBuilder sBuch = new StringBuilder("PH_COM");
            sBuch.AppendFormat("{0}", (propAll != null)?propAll.GetOPisConnect():port.ToString());
            
            try
            {
                // PortConnected is set before the threads start and is put back to false if any
                // step below throws.
                PortConnected = true;
               
                lock (this)
                {
                    if (_srvThreadRead == null || !_srvThreadRead.IsAlive)
                    {
                        _srvThreadRead = new Thread(ReadInfo);
                        _srvThreadRead.Name = sBuch.Append("_Read").ToString();
                        _srvThreadRead.Start();
                    }
                    //метод записи
                    if (_srvThreadWrite == null || !_srvThreadWrite.IsAlive)
                    {
                        _srvThreadWrite = new Thread(WriteInfo);
                        // The shared builder is renamed in place. For connection "3" the names
                        // become PH_COM3_Read, then PH_COM3_Write, then PH_COM3_ReadInf.
                        _srvThreadWrite.Name = sBuch.Replace("_Read", "_Write").ToString();
                        _srvThreadWrite.Start();
                    }

                    if (_srvThreadInfoRead == null || !_srvThreadInfoRead.IsAlive)
                    {
                        _srvThreadInfoRead = new Thread(ReadInfoInf);
                        _srvThreadInfoRead.Name = sBuch.Replace("_Write", "_ReadInf").ToString();
                        _srvThreadInfoRead.Start();
                    }

                    IsZBusServerStopped = false;
                    // IsZBusServerStarted keeps Start from being called twice. The overload
                    // without an argument is used when propAll is set, and the port number form is
                    // used otherwise.
                    if (!IsZBusServerStarted)
                    {
                        if(propAll != null)  Srv.Start();
                        else  Srv.Start((byte)port);
                    }


                  
                    IsZBusServerStarted = true;
                  
                }
            }
            catch (System.Exception e)
            {
                PortConnected = false;
                StateDriveProg = ZBUS_NOTICES_PROG.ABSENT;
                PelreVikMain.AddUserLogEntry(string.Format("Модуль порта COM{0} {1}",port,e.ToString()));
            }
        }

        /// <summary>
        /// Stops the server and discards every pending frame and notice, then marks the device
        /// ABSENT and sets port to 0.
        /// </summary>
        public void DisconnectPort()
        {
            StringBuilder sbb = new StringBuilder("" );
            sbb.AppendFormat("( {0} Disconnect begin) ", 
                (propAll != null) ? propAll.GetOPisConnect() : port.ToString());
            PelreVikMain.AddUserLogEntry(sbb.ToString());
            try
            {
                if (Srv != null)
                {
                    sbb.AppendFormat("{1}  {2}DisconnectPort ->{3}{4}  наличие соединения {0}", PortConnected, " _DRV_INF_ ", " _F:", " _COM:", port);
                    PelreVikMain.AddUserLogEntry(sbb.ToString());

                    // PortConnected is cleared before the server closes, so DoResetZbusServer,
                    // which checks it, stops changing addresses during teardown.
                    PortConnected = false;
                    CloseZBUSServer();
                }
                Srv = null;
                // Each queue is cleared under the same lock object its producers use when they
                // enqueue.
                lock (lockerOutQueue)
                {
                    outQueue.Clear();
                }
                lock (lockerOutInfQueue)
                {
                    outInfErrQueue.Clear();
                }
                lock (lockerInQueue)
                {
                    inQueueCorrected.Clear();
                }
                StateDriveProg = ZBUS_NOTICES_PROG.ABSENT;
                sbb.AppendFormat("(COM {0} Disconnect end) ", port.ToString());
                port = 0;
            }
            catch (System.Exception e)
            {
                PelreVikMain.AddUserLogEntry(new StringBuilder()
                    .AppendFormat("{0}{1}DisconnectPort->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:")
                    .AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}",
                    e.TargetSite, e.Message, e.Source, e.TargetSite.DeclaringType, e.StackTrace).ToString());
            }
        }

        /// <summary>
        /// Returns false when propAll is null, when a serial PortName is 0, or when a check throws.
        /// A serial link is checked against the system port list, and any other connection type is
        /// checked with a ping.
        /// </summary>
        public bool isPortExist()
        {
            bool bt = false;
            try
            {
                if (propAll != null)
                {
                     if (propAll.CType == ConnectType.Serial)
                    {
                        if (propAll.PortName != 0)
                          bt =  isPortExistC(propAll.PortName);
                    }
                    else
                    {
                        bt = isPortExistT();
                    }
                }
            }
            catch (Exception e)
            {
               PelreVikMain.AddException(e);
            }
            return bt; //существование порта
        }

        public bool isPortExistT()
        {

            Ping pingSender = new Ping();
            try
            {
                IPAddress ipa = IPAddress.Parse(propAll.IPName.ToString());

                PelreVikMain.AddUserLogEntry(string.Format("isPortExist->adr {0}", propAll.IPName));

                // Waits at most 1000 ms. Any status other than Success is logged and gives false,
                // and so does an address that IPAddress.Parse rejects.
                PingReply reply = pingSender.Send(ipa, 1000);
                if (reply.Status == IPStatus.Success)   return true;

                    PelreVikMain.AddUserLogEntry(string.Format("isPortExist: {0} {1}",
                        propAll.PortSendName, reply.Status.ToString()));
            }
            catch (Exception e)
            {
                PelreVikMain.AddExceptionStr("isPortExist->", e);
            }
            return false;
        }

        /// <summary>
        /// Starts as true and becomes false only if no listed port matches or the lookup throws.
        /// </summary>
        public bool isPortExistC(int portP)
        {
            bool bt;

            bt = true;
            try
            {
                List<string> sl = SrvObjClass.GetSerialPorts();
                // TrimStart strips any leading C, O or M characters, so "COM12" becomes 12. A
                // listed name that int.Parse rejects throws, and then the whole check returns
                // false.
                if (!sl.Exists(x => int.Parse(x.TrimStart("COM".ToCharArray())) == portP)) bt = false;
            }
            catch (Exception)
            {
                bt = false;
            }
            return bt;
        }

      

        /// <summary>
        /// Returns true when the address is already set, when the swap succeeds, or when there is
        /// no port connection (the swap is then skipped and parent.Flag_do_adres is cleared).
        /// Returns false only when the server throws during the swap.
        /// </summary>
        private bool DoResetZbusServer(byte AdrOld, byte AdrHome)
        {
            bool reset = true;
            if (AdrOld == AdrHome) {
                PelreVikMain.AddUserLogEntry(string.Format("Изменения адреса не производили поскольку он уже установлен {0}",AdrOld));
                return true;
            }
            if (!ErrorCreate && PortConnected)
            {
                try
                {
                    lock (lockSrv)
                    {
                       // The server is stopped before the old device is removed, then restarted the
                       // same way InitPort starts it. Address 0 means no listener was registered, so nothing is
                       // removed.
                       if (AdrOld != 0 && _srv != null) {
                         
                        _srv.Stop();
                        _srv.RemoveDevice(AdrOld);
                        adresListener = 0;
                        if (propAll != null) _srv.Start();
                        else _srv.Start((byte)port);
                       }
                    }


                    // The new address is added outside lockSrv, after the restart. An AdrHome of 0
                    // leaves adresListener at 0 when an old device was removed.
                    if (AdrHome != 0)
                    {
                        _srv.AddDevice(AdrHome);
                        adresListener = AdrHome;
                        PelreVikMain.AddUserLogEntry(string.Format("Изменили прослушивание с адреса {0} на адрес {1} ", AdrOld, AdrHome));
                    }
             
                }
                catch (Exception exp)
                {
                    StringBuilder sbb = new StringBuilder();
                    sbb.AppendFormat("{0} DoResetZbusServer-> Дополнительно Метод {1}{4} Сообщение {2}  Источник {3} Стек {5}",
                    "_F", exp.TargetSite, exp.Message, exp.Source, exp.TargetSite.DeclaringType, exp.StackTrace);
                    PelreVikMain.AddUserLogEntry(sbb.ToString());
                    reset = false;
                }
            }
            else
            {
                PelreVikMain.AddUserLogEntry(string.Format("Изменения адреса не производили поскольку нет связи с портом {0}", port));
                parent.Flag_do_adres = false;
            }
            return reset;
        }

        /// <summary>
        /// Создание сервера ZBUS и подписка на его события
        /// </summary>
        private void InitZBUSServer()
        {
            string str_path = "";
            // Creates and configures the server but does not start it; InitPort calls Start
            // afterwards. adresListener is reset because the new server has no device registered
            // yet.
            lock (lockSrv)
            {
                adresListener = 0;
                PelreVikMain.AddUserLogEntry(string.Format("Поток инициализации ZBusServer запущен на порту COM{0}", port));
                parent.SafeAddEntry(string.Format("Поток инициализации ZBusServer запущен на порту COM{0}", port), 0);
                _srv = new ZBUSServer.SrvObjClass(Properties.Settings.Default.LogPath, propAll);
                _srv.LogMaxCount = (int)Properties.Settings.Default.LogFilesCount;
                // LogFileSize is multiplied by 1024, so a setting of 512 gives a limit of 524288.
                _srv.LogMaxSize = (int)(Properties.Settings.Default.LogFileSize * 1024);
                _srv.LogNameTemplate = Properties.Settings.Default.LogNameTemplate;
                str_path = _srv.LogPath;
                _srv.TrafficLog = Properties.Settings.Default.DoLog;
                _srv.OneLevelNetwork = false;

                // All six handlers are attached here, and CloseZBUSServer detaches the same six.
                _srv.NewAddress += new EventHandler<NewAddressEventArgs>(_srv_NewAddress);

                _srv.NewMessage += new EventHandler<NewMessageEventArgs>(_srv_NewMessage);
                _srv.OwnDeviceOffline += new EventHandler<OwnDeviceEventArgs>(_srv_OwnDeviceOffline);

                _srv.OwnDeviceOnline += new EventHandler<OwnDeviceEventArgs>(_srv_OwnDeviceOnline);
                _srv.PutDequeEmpty += new EventHandler(_srv_PutDequeEmpty);
                _srv.SystemError += new EventHandler<SystemErrorEventArgs>(_srv_SystemError);
                parent.SafeAddEntry("Основной сервер создан. Запуск...", 0);

            }
            PelreVikMain.AddUserLogEntry(string.Format("InitZBUSServer {0} путь к файлам лога {1} adresListener {2}",port, str_path, adresListener));
        }

        /// <summary>
        /// Detaches the handlers, stops the server if it is running, closes it and drops the
        /// reference, all under lockSrv, so it cannot interleave with InitZBUSServer or an address
        /// swap.
        /// </summary>
        private void CloseZBUSServer()
        {
            try
            {
                lock (lockSrv)
                {
                    if (_srv != null)
                    {
                        // Removing a new delegate works because delegates compare equal when they
                        // share the same target and method.
                        _srv.NewAddress -= new EventHandler<NewAddressEventArgs>(_srv_NewAddress);
                        _srv.NewMessage -= new EventHandler<NewMessageEventArgs>(_srv_NewMessage);
                        _srv.OwnDeviceOffline -= new EventHandler<OwnDeviceEventArgs>(_srv_OwnDeviceOffline);
                        _srv.OwnDeviceOnline -= new EventHandler<OwnDeviceEventArgs>(_srv_OwnDeviceOnline);
                        _srv.PutDequeEmpty -= new EventHandler(_srv_PutDequeEmpty);
                        _srv.SystemError -= new EventHandler<SystemErrorEventArgs>(_srv_SystemError);
                        // isZBusServerStopped is set before Stop, so a second close does not call
                        // Stop again.
                        if (isZBusServerStarted && !isZBusServerStopped)
                        {
                            isZBusServerStopped = true;
                            _srv.Stop();
                            isZBusServerStarted = false;
                        }
                        _srv.CloseSrvObj();
                        _srv = null;
                    }
                    DeviceInizializeWaitListClear();
                    adresListener = 0;
                    PelreVikMain.AddUserLogEntry(string.Format("CloseZBUSServer {0} ", port));
                }

            }
            catch (System.Exception e)
            {
                PelreVikMain.AddException(e);
            }
        }



        /// <summary>
        /// Called from _srv_SystemError when the server reports codes 0 and 0. It clears
        /// newStartZBusServer under the same lock(this) that InitPort takes, and marks the device
        /// OK.
        /// </summary>
        public void OnStartComplete()
        {
            
            lock (this) newStartZBusServer = false;
            StateDriveProg = ZBUS_NOTICES_PROG.OK;
            PelreVikMain.AddUserLogEntry(string.Format("{0}  {1}OnStartComplete->{2}{3} adresListener {4} Старт ZBUSSErver", " _DRV_INF_ ", " _F:", " _COM:", port, adresListener));
        
        }
        
        /// <summary>
        /// Returns false for extra codes 1 through 7 and 60 through 64, and true for every other
        /// value, including 0.
        /// </summary>
        private bool isClosingError(uint ErrorCodeDop)
        {
            bool isClosing = true;

            if (ErrorCodeDop == 60u) isClosing = false;
            if (ErrorCodeDop == 63u) isClosing = false;
            if (ErrorCodeDop == 62u) isClosing = false;
            if (ErrorCodeDop == 64u) isClosing = false;
            if (ErrorCodeDop == 61u) isClosing = false;


            if (ErrorCodeDop == 1u) isClosing = false;
            if (ErrorCodeDop == 2u) isClosing = false;
            if (ErrorCodeDop == 3u) isClosing = false;
            if (ErrorCodeDop == 7u) isClosing = false;
            if (ErrorCodeDop == 6u) isClosing = false;
            if (ErrorCodeDop == 5u) isClosing = false;
            if (ErrorCodeDop == 4u) isClosing = false;


            return isClosing;
        }

        

        void _srv_SystemError(object Sender, SystemErrorEventArgs evt)
        {
            InfoErrorMessage err;

            // && binds tighter than ||. The error is only logged and ignored if its extra code is
            // non-closing, or if the code is 40 and the previous event's stored extra code was 121
            // or 122.
            if (!isClosingError(evt.ErrorCodeDop) || (errorCodeDop == 122 || errorCodeDop == 121) && evt.ErrorCodeDop == 40)
            {
                PelreVikMain.AddUserLogEntry(string.Format("{1}  {2}OnError-> ZBUS Сервер сгенирировал  ошибку с кодом {0} dop {3} ошибку игнорируем ", 
                    evt.ErrorCode.ToString(), "_DRV_WARNING_ ", " _F:", evt.ErrorCodeDop ));
            }
            else
            {
                // Codes 0 and 0 pass the filter above because isClosingError(0) is true, and here
                // they mean the server finished starting.
                if (evt.ErrorCode == (byte)0 && evt.ErrorCodeDop == 0)
                {
                    PelreVikMain.AddUserLogEntry(string.Format("in query {0}  stateThread {1} stateDriveProg {2}",
                        outInfErrQueue.Count, _srvThreadInfoRead.ThreadState, stateDriveProg ));
                    OnStartComplete();
                }
                else
                {
                    PelreVikMain.AddUserLogEntry(string.Format("{1}  {2}OnError->{4}{5} Сервер упал с ошибкой {3}0x{0:x} dop {6} ",
                        evt.ErrorCode,"_DRV_WARNING_ "," _F:"," _E:"," _COM:",port,evt.ErrorCodeDop));

                    err = new InfoErrorMessage();
                    err.TypMes = TypeMessage.Info_Error;
                    err.Err = evt.ErrorCode;
                    // The extra code is split into a high part and a low byte. For example, 786
                    // (0x0312) gives Type 3 and Address 0x12, and the quotient is cut to its low 8
                    // bits by the byte cast.
                    err.Type = (byte)(evt.ErrorCodeDop / 256);
                    err.Address = (byte)(evt.ErrorCodeDop % 256);

                    lock (lockerOutInfQueue)
                    {
                        outInfErrQueue.Enqueue(err);
                    }
                }
            }

            // Stored after every event, ignored or not, so the next event can test the 121/122
            // followed by 40 case.
            errorCodeDop = evt.ErrorCodeDop;
            ErrorCode = evt.ErrorCode;
        }



        /// <summary>
        /// Queues a notice that the server's command queue is empty, with all fields zero.
        /// </summary>
        void _srv_PutDequeEmpty(object sender, EventArgs evt)
        {
            PelreVikMain.AddUserLogEntry(string.Format("{0}  {1}OnPutDequeEmpty->{2}{3} от ZBUSServer ->Очередь команд пустая ",
                " _Z_EMPTY_Q_ ", " _F:", " _COM:", port));

            InfoErrorMessage err = new InfoErrorMessage();
            err.TypMes = TypeMessage.Info_PutDequeEmpty;
            err.Err = 0;
            err.Type = 0;
            err.Address = 0;

            lock (lockerOutInfQueue)
            {
                outInfErrQueue.Enqueue(err);
            }


        }

        /// <summary>
        /// Queues an Info_On notice carrying the device's own address.
        /// </summary>
        void _srv_OwnDeviceOnline(object sender, OwnDeviceEventArgs evt)
        {
            InfoErrorMessage err = new InfoErrorMessage();
            err.TypMes = TypeMessage.Info_On;
            err.Err = 0;
            err.Type = 0;
            err.Address = evt.OwnAdr;

            lock (lockerOutInfQueue)
            {
                outInfErrQueue.Enqueue(err);
            }

            PelreVikMain.AddUserLogEntry(string.Format("_______ZBUSSERVER__________OnDeviceOnline->извещение от ZBUSServerСервер восстановил связь с адресом ->{0} на порту {1}", evt.OwnAdr.ToString(), port));

        }

        /// <summary>
        /// Queues an Info_Off notice carrying the device's own address.
        /// </summary>
        void _srv_OwnDeviceOffline(object sender, OwnDeviceEventArgs evt)
        {
            InfoErrorMessage err = new InfoErrorMessage();
            err.TypMes = TypeMessage.Info_Off;
            err.Err = 0;
            err.Type = 0;
            err.Address = evt.OwnAdr;

            lock (lockerOutInfQueue)
            {
                outInfErrQueue.Enqueue(err);
            }
            PelreVikMain.AddUserLogEntry(string.Format("{1}  {2}ON_DeviceOffline->{4}{5} от ZBUSServer-> потеря связи  c {3}{0:x}", 
                evt.OwnAdr," _COM_R_ "," _F:"," _ADR:"," _COM:",port));

        }



        /// <summary>
        /// Пришло новое сообщение
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evt"></param>
        void _srv_NewMessage(object sender, NewMessageEventArgs evt)
        {
            try
            {
                StringBuilder sbm = new StringBuilder();
                sbm.AppendFormat("{3}  {4}OnNewMessage->{5}{6} от ZBUSServer {0}{1:x} {7}{2}", " _I:", evt.Code, ZBUS.StaticFunction.getAddressText(evt.Fulladr),
                    " _COM_R_ ", " _F:"," _COM:",port, " _ADR:" );

                byte[] z1;

               
                // Builds the frame that DoMessageToArray unpacks: 16 header bytes followed by the
                // data, so 3 data bytes give a 19-byte frame.
                z1 = DBSystemTime.GetTime();


                byte[] yy = new byte[evt.data.Length + 8 + 2 + 6];

                byte[] _adrf = ZBUS.StaticFunction.getAddressFields(evt.Fulladr);

                // Only the first 6 bytes of the time value are copied, into bytes 0..5.
                for (int i = 0; i < 6; i++) yy[i] = z1[i];


                // The address fields start at offset 8 in the slot that runs to byte 15.
                for (int i = 0; i < _adrf.Length; i++) yy[i + 8] = _adrf[i];

                // Byte 6 is always 1 for frames built here, and byte 7 carries the message code.
                yy[6] = 1;
                yy[7] = evt.Code;

                if (evt.data.Length > 0)
                {
                  sbm.AppendFormat("{0}{1} Параметры {2}", " _L_PARAM:", evt.data.Length, ZBUS.StaticFunction.getDataText(evt.data));
                    
                    for (int i = 0; i < evt.data.Length; i++)
                    {
                        // GetValue reads each element as an object, and the cast turns it back
                        // into a byte at offset 16 plus its index.
                        yy[i + 8 + 2 + 6] = (byte)(evt.data.GetValue(i));
                    }
                }

                PelreVikMain.AddUserLogEntry(sbm.ToString());

                // If anything above throws, the exception is logged and the message is not queued.
                lock (lockerOutQueue)
                {
                    outQueue.Enqueue(yy);
                }
            }
            catch (System.Exception e)
            {
                PelreVikMain.AddUserLogEntry(new StringBuilder()
                    .AppendFormat("{0}{1}OnNewMessage->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:")
                    .AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}",
                    e.TargetSite, e.Message, e.Source, e.TargetSite.DeclaringType, e.StackTrace).ToString());
            }

        }
        /// <summary>
        /// Новый адрес  в сети
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="evt"></param>
        void _srv_NewAddress(object sender, NewAddressEventArgs evt)
        {

            // Queues an Info_Addr notice with the device type and own address. Any exception,
            // including one thrown while logging before the enqueue, is swallowed, so the notice
            // can be dropped without a log entry.
            try
            {
                InfoErrorMessage err = new InfoErrorMessage();
                err.TypMes = TypeMessage.Info_Addr;
                err.Err = 0;
                err.Type = evt.TypeDev;
                err.Address = evt.OwnAdr;

                PelreVikMain.AddUserLogEntry(String.Format("Найдено устройство {0}  с собственным адресом {1} ",
                            ZBUSBase.GetTypeStringByCodeP((DEVICES)evt.TypeDev), evt.OwnAdr.ToString()));

                lock (lockerOutInfQueue)
                {
                    outInfErrQueue.Enqueue(err);
                }

            }
            catch (Exception)
            {
            }

        }

    }
}
