/*
 * Runs two long-lived worker loops for one port. ReadInfoInf polls a locked queue of server events
 * every 100 ms, handles the entry at its head by type, and removes it afterwards. SaveReadListen
 * takes commands from the locked taskOpis queue one at a time, runs them, and reports completion
 * to the form by posting through a SynchronizationContext. The two loops share state through
 * StateDriveProg: when a server error is fatal or a restart fails, ReadInfoInf sets it to ABSENT,
 * and SaveReadListen then raises AbortTaskFlag and leaves. On exit, SaveReadListen clears its
 * queue and sets srvThread_canStart back to true.
 */
using System;
using System.Windows.Forms;

using System.Threading;
using System.Collections.Generic;

using PelreVik.Properties;
using ZBUS;
using System.Text;
using ZBUSServer;

namespace PelreVik
{
    /// <summary>
    /// Класс для работы на протоколе
    /// </summary>
    public partial class DeviceWorker
    {
        /// <summary>
        /// Читает ошибку и сообщения от сервера
        /// </summary>
        public void ReadInfoInf()
        { PelreVikMain.AddUserLogEntry(string.Format("{0}  {1}ReadInfoInf->{2}{3} поток получения событий запущен", " _DRV_INF_ ", " _F:", " _COM:", (propAll != null) ? propAll.GetOPisConnect() : port.ToString()));
            // первоначальная очистка флагов и адреса
            InfoErrorMessage inferr = new InfoErrorMessage();
            // sa holds the event address shifted into its upper bits. It is recomputed for each
            // event and passed to the ZBUS address helpers in the Info_Off and Info_On cases.
            ulong sa = 0x0;
            // errorCode is cleared once, when the thread starts, not for each event.
            this.errorCode = 0x0;
            // One builder is reused for all log text. It is emptied at the top of every pass, so
            // several AppendFormat calls within one pass add up to a single log entry.
            StringBuilder sb = new StringBuilder();
            // Holds the timestamp from DBSystemTime.GetTime that goes with each offline or online
            // notice sent through MessageProg.
            byte[] timeUTCPack = null;
            // начало цикла
            while (!AbortFlag)
            {
                // The 100 ms pause sets the polling rate, so roughly ten events at most are
                // handled per second. An empty queue costs one lock per pass.
                Thread.Sleep(100);
                sb.Remove(0, sb.Length);

                // If the queue turns out to be empty, only TypMes is overwritten below (with
                // Info_Empty), which turns the rest of the pass into a no-op.
                inferr.TypMes = TypeMessage.Info_UNKNOWN;
                inferr.Err = 0;
                inferr.Address = 0;
                // проверка флага завершения работы
                if (AbortFlag)
                { break; }

                // Monitor.Enter with a ref flag lets the finally call Exit only when the lock was
                // actually taken. The same lockerOutInfQueue object guards the Dequeue at the end
                // of the pass.
                bool gotLock64 = false;
                try
                {
                    System.Threading.Monitor.Enter(this.lockerOutInfQueue, ref gotLock64);
                        if (this.outInfErrQueue.Count != 0)
                        {
                            // This is a Peek, not a Dequeue. The entry stays at the head while it
                            // is handled and is removed in the finally after the switch, including
                            // when a handler throws.
                            inferr = outInfErrQueue.Peek();
                        }
                        else
                            inferr.TypMes = TypeMessage.Info_Empty;
                }
                finally
                {
                    if (gotLock64) System.Threading.Monitor.Exit(this.lockerOutInfQueue);
                }
                
                // Info_Empty marks an empty queue; on such a pass nothing is logged or removed.
                if (inferr.TypMes != TypeMessage.Info_Empty)
                {
                    try
                    {
                        // Moves Address into bits 16 and up, leaving the lower 16 bits zero. For
                        // Address 5, sa is 5 << 16 = 0x50000 (327680).
                        sa = (ulong)inferr.Address << 16;
                        PelreVikMain.AddUserLogEntry(String.Format("Получено событие -  TypMes {0}, Type {1}, Address {2}, Err 0x{3:x}",
                                            inferr.TypMes, inferr.Type, inferr.Address, inferr.Err));

                        // определяем адресс и код сообщения
                        switch (inferr.TypMes)
                        {
                            // Completion of initialisation is only reported to the form's log; no
                            // state changes here.
                            case TypeMessage.Info_InitComplete:
                                this.parent.SafeAddEntry(String.Format("Получено событие - Завершение инициализации сервера"), 0);
                                break;

                            case TypeMessage.Info_Error:
                                // отправка ошибки драйвера - останов
                                uint SrvCodeError;
                                // Combines Type and Address into one code to compare with the
                                // CodeErrorForSendReseiv values. For Type 2 and Address 3, the
                                // result is 2 * 256 + 3 = 515. Err is only logged.
                                SrvCodeError = (uint)(inferr.Type * 256 + inferr.Address);
                                // Any server error marks the port disconnected before the error is
                                // classified.
                                PortConnected = false;
                                // When Srv is null, all of the handling below, including the
                                // restart logic, is skipped, and only PortConnected has been
                                // cleared.
                                if (this.Srv != null)
                                {
                                    // The three known codes only change the wording of the log and
                                    // form messages. The teardown and restart decision that follow
                                    // are the same for every code.
                                    if (SrvCodeError == (uint)(CodeErrorForSendReseiv.CodeErrorPort))
                                    {
                                        PelreVikMain.AddUserLogEntry(String.Format("Получено событие - Ошибка сервера {0:x} Com порт Не существует {1}", inferr.Err, CodeErrorForSendReseiv.CodeErrorPort));
                                        this.parent.SafeAddEntry(String.Format("Получено событие - Ошибка сервера {0:x}  {1}  Com порт Не существует", inferr.Err, CodeErrorForSendReseiv.CodeErrorPort), 0);
                                    }
                                    else if (SrvCodeError == (uint)(CodeErrorForSendReseiv.CodeErrorPortInUse))
                                    {
                                        PelreVikMain.AddUserLogEntry(String.Format("Получено событие - Ошибка сервера 0x{0:x} Com порт занят {1}", inferr.Err, CodeErrorForSendReseiv.CodeErrorPortInUse));
                                        this.parent.SafeAddEntry(String.Format("Получено событие - Ошибка сервера 0x{0:x}  {1} Com порт занят", inferr.Err, SrvCodeError), 0);
                                    }
                                    else if (SrvCodeError == (uint)(CodeErrorForSendReseiv.CodeErrorZBus))
                                    {
                                        PelreVikMain.AddUserLogEntry(String.Format("Получено событие - Ошибка сервера 0x{0:x} ZBus не запущен {1}", inferr.Err, CodeErrorForSendReseiv.CodeErrorZBus));
                                        this.parent.SafeAddEntry(String.Format("Получено событие - Ошибка сервера 0x{0:x}  {1} ZBus не запущен", inferr.Err, SrvCodeError), 0);
                                    }
                                    else
                                    {
                                        // For unknown codes, the message also says whether a
                                        // restart will be tried, based on newStartZBusServer as it
                                        // stands before the restart decision below.
                                        this.parent.SafeAddEntry(String.Format("Получено событие - Ошибка сервера {0:x} ", inferr.Err), 0);
                                        PelreVikMain.AddUserLogEntry(String.Format("{1} {2}ReadInfoInf-> ZBUS Сервер упал с ошибкой 0x{0:x}  dop {3}", inferr.Err, "_DRV_WARNING_ ", " _F:", SrvCodeError));
                                        if (this.newStartZBusServer)
                                        {
                                            // ss is the same builder as sb, so the text appended
                                            // here is what sb.ToString writes on the next line.
                                            StringBuilder ss = sb;
                                            ss.AppendFormat("{1}{2}ReadInfoInf->  ZBUS Сервер на {3}{4} остановлен. NewStartZBusServer={0}", NewStartZBusServer, "_DRV_WARNING_ ", " _F:", " _COM:", port);
                                            PelreVikMain.AddUserLogEntry(sb.ToString());
                                            this.parent.SafeAddEntry(String.Format("ZBUS Сервер на {0}{1} остановлен. ", " _COM:", propAll != null ? propAll.GetOPisConnect() : port.ToString()), 0);
                                        }
                                        else
                                        {
                                            // This is only the announcement; whether a restart
                                            // really happens is decided below from IsMortError and
                                            // NewStartZBusServer.
                                            PelreVikMain.AddUserLogEntry(String.Format("Производится перезапуск ZBUS Сервера на {0}{1}. ", " _COM:", propAll != null ? propAll.GetOPisConnect() : port.ToString()));
                                            this.parent.SafeAddEntry(String.Format("Производится перезапуск ZBUS Сервера на {0}{1}. ", " _COM:", propAll != null ? propAll.GetOPisConnect() : port.ToString()), 0);
                                        }
                                    }

                                    // Cancels the form's running command and disconnects before
                                    // any restart, so a new connection starts with Flag_do_command
                                    // and Flag_do_adres false and no current command.
                                    // CancelCurrentTask runs only when a command is both flagged
                                    // and selected. If any call here throws, NewStartZBusServer is
                                    // set, which rules out the restart below.
                                    try
                                    {
                                        // гашение задачи при ошибке в порту
                                        if (this.parent.Flag_do_command && this.parent.CurrentCommand != SELECTED_ACTION.NOT_SELECTED)
                                            this.parent.CancelCurrentTask(false);
                                        this.parent.Flag_do_command = false;
                                        this.parent.UnDoConnect();
                                        this.parent.CurrentCommand = SELECTED_ACTION.NOT_SELECTED;
                                        this.parent.Flag_do_adres = false;
                                    }
                                    catch (Exception)
                                    { this.NewStartZBusServer = true; }

                                    // The old listener address is kept only for the failure log
                                    // entry; the field itself is zeroed.
                                    byte olddelar = adresListener;
                                    this.adresListener = 0;
                                    try
                                    {
                                        // IsMortError decides between giving up on the port for
                                        // good and a single restart attempt.
                                        if (inferr.IsMortError())
                                        {
                                            // если неустранимая ошибка в порту - отказ от перезапуска
                                            this.NewStartZBusServer = true;
                                            // ABSENT also stops SaveReadListen, which checks
                                            // StateDriveProg on every pass and raises
                                            // AbortTaskFlag when it sees ABSENT.
                                            this.StateDriveProg = ZBUS_NOTICES_PROG.ABSENT;
                                            this.parent.SafeAddEntry(String.Format("Сервер остановлен в результате критической ошибке. Работа с портом продолжаться не может"), 0);
                                            PelreVikMain.AddUserLogEntry(String.Format("Сервер остановлен в результате критической ошибке. Работа с портом продолжаться не может"));
                                        }
                                        else
                                        {
                                            // если ошибка устранима - запуск сервера
                                            if (!this.NewStartZBusServer)
                                            {
                                                // This method only ever sets NewStartZBusServer to
                                                // true. Once this restart has set it, a later
                                                // recoverable error goes to the else branch and
                                                // marks the port ABSENT instead of restarting again.
                                                this.parent.SafeAddEntry(String.Format("Сервер остановлен в результате ошибке. "), 0);
                                                PelreVikMain.AddUserLogEntry(String.Format("Сервер остановлен в результате ошибке. "));
                                                // The four-second pause runs on this event thread,
                                                // so no other events are handled until the reconnect
                                                // has been attempted.
                                                Thread.Sleep(4000);
                                                this.parent.SafeAddEntry(String.Format("Производится попытка запуска сервера. "), 0);
                                                PelreVikMain.AddUserLogEntry(String.Format("Производится попытка запуска сервера. "));
                                                // The state is set to UNKNOWN rather than ABSENT, so
                                                // the task loop's ABSENT check does not fire during
                                                // the reconnect.
                                                this.StateDriveProg = ZBUS_NOTICES_PROG.UNKNOWN;
                                                // With TypMes set to Info_Empty, the finally block
                                                // skips its Dequeue on this pass, so the error entry
                                                // is still at the head when the next pass peeks.
                                                inferr.TypMes = TypeMessage.Info_Empty;
                                                // DoConnect is called directly from this thread, not
                                                // posted to the form.
                                                this.parent.DoConnect();

                                                this.NewStartZBusServer = true;
                                            }
                                            else
                                            {
                                                // если неудачный перезапуск то сервер будет потерян для порта
                                                this.StateDriveProg = ZBUS_NOTICES_PROG.ABSENT;
                                                // In this branch the outcome goes only to the user
                                                // log; the form gets no entry.
                                                PelreVikMain.AddUserLogEntry(String.Format("{0}  {1}ReadInfoInf-> Перезапуск ZBUSSERVER на {2}{3} не будет производиться",
                                                                                           " _DRV_INF_ ", " _F:",
                                                                                           " _COM:", (propAll != null) ? propAll.GetOPisConnect() : port.ToString()));
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // Any exception during the restart handling also disables
                                        // further restarts and marks the port ABSENT.
                                        this.NewStartZBusServer = true;
                                        try
                                        {
                                            this.StateDriveProg = ZBUS_NOTICES_PROG.ABSENT;
                                            // This entry reads propAll and port again. Its own try
                                            // keeps a failure while building it from escaping the
                                            // outer handler; such a failure is logged with the
                                            // exception details instead.
                                            PelreVikMain.AddUserLogEntry(String.Format("{0} {4}{5} {6}{7} {1}ReadInfoInf-> Перезапуск ZBUSSERVER на {2}{3} не прошел", " _DRV_INF_ ", " _F:", " _COM:", (propAll != null) ? propAll.GetOPisConnect() : port.ToString(), " _ADR:", string.Format("{0}", this.adresListener), "Delar=", olddelar));
                                        }
                                        catch (Exception iu)
                                        {
                                            StringBuilder sb1 = new StringBuilder();
                                            sb1.AppendFormat("{0}{1}TypeSay->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:");
                                            sb1.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}",
                                                             iu.TargetSite,
                                                             iu.Message,
                                                             iu.Source,
                                                             iu.TargetSite.DeclaringType,
                                                             iu.StackTrace);
                                            PelreVikMain.AddUserLogEntry(sb1.ToString());
                                        }
                                    }

                                }

                                break;

                            // Address events are only logged; no device or state is updated.
                            case TypeMessage.Info_Addr:
                                // "Событие - от прибора получен адрес"
                                sb.AppendFormat("{0}{1}{2}ReadInfoOnf-> Инициализация сверху автоконфигурирование дописать - ничего не делаем", " %%", "_DRV_WARNING_ ", " _F:");
                                PelreVikMain.AddUserLogEntry(sb.ToString());
                                break;

                            // The log line uses the event address from sa, while the form message
                            // shows the adresListener field.
                            case TypeMessage.Info_Off:
                                // "Событие - прибор не отвечает на запрос"
                                PelreVikMain.AddUserLogEntry(String.Format("{6}{0}  {1}ReadInfoInf-> Потеря связи  на {2}{3} c {4}{5}", "_DRV_WARNING_ ", " _F:", " _COM:",
                                (propAll != null) ? propAll.GetOPisConnect() : port.ToString(), " _ADR:", ZBUS.StaticFunction.getAddressText(sa), " _COM_R_ "));
                                this.parent.SafeAddEntry(String.Format("Потеря связи с адресом {0} для порта {1} ", adresListener, (propAll != null) ? propAll.GetOPisConnect() : port.ToString()), 0);
                                try
                                {
                                    try
                                    {
                                        // Оповещает базу данных о потере связи
                                        timeUTCPack = DBSystemTime.GetTime();
                                        // Sends the offline notice with the address fields decoded
                                        // from sa and the timestamp. Any exception from GetTime or
                                        // MessageProg is logged and does not stop the loop.
                                        MessageProg(null, ZBUS_NOTICES.MY_NOTICE_OFFLINE, ZBUS.StaticFunction.getAddressFields(sa), 0, 0, null, timeUTCPack);
                                    }
                                    catch (Exception iu)
                                    {
                                        // This appends to sb, so the entry also carries anything
                                        // already appended in this pass.
                                        sb.AppendFormat("{6}{0}{1}ReadInfoInf-> на {2}{3} Потеря связи. Неизвестный (не описанный в конфигурации)адрес устройства {4}{5} ", "_DRV_WARNING_ ", " _F:", " _COM:", (propAll != null) ? propAll.GetOPisConnect() : port.ToString(), " _ADR:", ZBUS.StaticFunction.getAddressText(sa), " _COM_R_ ");
                                        PelreVikMain.AddUserLogEntry(sb.ToString());
                                    }
                                }
                                finally
                                {
                                }

                                break;

                            case TypeMessage.Info_On:
                                // "Событие - восстановление связи с прибором"
                                try
                                {
                                    try
                                    {
                                        sb.AppendFormat("{6}{0}{1}ReadInfoInf-> Восстановление связи на {2}{3} с {4}{5}", " _DRV_INF_ ", " _F:", " _COM:", (propAll != null) ? propAll.GetOPisConnect() : port.ToString(), " _ADR:", ZBUS.StaticFunction.getAddressText(sa), " _COM_R_ ");
                                        PelreVikMain.AddUserLogEntry(sb.ToString());
                                        this.parent.SafeAddEntry(String.Format("Восстановление связи с адресом {0} для порта {1} ", adresListener, (propAll != null) ? propAll.GetOPisConnect() : port.ToString()), 0);
                                        // Восстанавливает связть с БД
                                        timeUTCPack = DBSystemTime.GetTime();
                                        MessageProg(null, ZBUS_NOTICES.NORM, ZBUS.StaticFunction.getAddressFields(sa), 0, 0, null, timeUTCPack);
                                        // StateDriveProg becomes OK only after MessageProg
                                        // returns; if it throws, this line is skipped and the
                                        // state stays as it was.
                                        this.StateDriveProg = ZBUS_NOTICES_PROG.OK;
                                    }
                                    catch (Exception iu)
                                    {
                                        sb.AppendFormat("{0}{1}ReadInfoInf-> на {2}{3}Восстановление связи.  Неизвестный (не описанный в конфигурации)адрес устройства {4}{5} ", "_DRV_WARNING_ ", " _F:", " _COM:", (propAll != null) ? propAll.GetOPisConnect() : port.ToString(), " _ADR:", ZBUS.StaticFunction.getAddressText(sa));
                                        PelreVikMain.AddUserLogEntry(sb.ToString());
                                    }
                                }
                                finally
                                {
                                }

                                break;
                            // An emptied send queue clears the write-wait flag, but only when the
                            // flag is SET_WRITE_FLAG; any other value is left alone.
                            case TypeMessage.Info_PutDequeEmpty:
                                //работа с очередью
                                if (this.WriteWaitComFlag == ZBUS_NOTICES_OWN.SET_WRITE_FLAG)
                                {
                                    this.WriteWaitComFlag = ZBUS_NOTICES_OWN.UNKNOWN;
                                }
                                break;
                            // Unrecognised types are logged and still dequeued in the finally, so
                            // one such entry does not stay at the head.
                            default:
                                sb.AppendFormat("{0}{1}{2}ReadInfoOnf-> неизвестная команда (сбой в очереди отправки)", " %%", "_DRV_WARNING_ ", " _F:");
                                PelreVikMain.AddUserLogEntry(sb.ToString());
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from any handler is logged and the loop carries on; the
                        // finally still runs the Dequeue.
                        StringBuilder sb1 = new StringBuilder();
                        sb1.AppendFormat("{0}{1}TypeSay->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:");
                        // This reads ex.TargetSite.DeclaringType, which assumes TargetSite is set
                        // on the exception.
                        sb1.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}",
                                         ex.TargetSite,
                                         ex.Message,
                                         ex.Source,
                                        ex.TargetSite.DeclaringType,
                                         ex.StackTrace);
                        PelreVikMain.AddUserLogEntry(sb1.ToString());
                    }
                    finally
                    {
                        //Определяем есть ли действия с прибором или портом
                        // если пустой приймем - анализировать нечего
                        if (inferr.TypMes != TypeMessage.Info_Empty)
                        {


                            // The count is checked again under the lock, so a queue that is empty
                            // at this point does not make Dequeue throw.
                            bool gotLock62 = false;
                            try
                            {
                                System.Threading.Monitor.Enter(this.lockerOutInfQueue, ref gotLock62);
                                if (outInfErrQueue.Count > 0)
                                {
                                    outInfErrQueue.Dequeue();
                                    PelreVikMain.AddUserLogEntry(String.Format("ReadInfoinf  outInfErrQueue.Dequeue()"));
                                }
                            }
                            finally
                            {
                                if (gotLock62) System.Threading.Monitor.Exit(this.lockerOutInfQueue);
                            }
                        }
                    }

                }

            }  // конец цикла
            // Reached once AbortFlag is seen set. sb is cleared only at the top of the loop, so it
            // may still hold text from the last pass.
            sb.AppendFormat("{0}{1}ReadInfoIn ->на {2}{3} поток закрыт", "_DRV_WARNING_ ", " _F:", " _COM:", (propAll != null) ? propAll.GetOPisConnect() : port.ToString());
            PelreVikMain.AddUserLogEntry(sb.ToString());
        }

        /// <summary>
        /// Метод потока для выполнения очереди команд
        /// </summary>
        /// <param name="state">Объект, на котором будет выполнен метод (основная форма драйвера)</param>
        public void SaveReadListen(object state)
        { StringBuilder sb = new StringBuilder(" ");
            // localAbort is the loop's own copy of AbortTaskFlag. It is refreshed several times
            // per pass so the loop can leave between steps.
            bool localAbort = false;
          // The form's SynchronizationContext arrives as state. UI updates below are posted to it
          // so that form controls are changed on the form's thread.
          SynchronizationContext uiContext = state as SynchronizationContext;
            PelreVikMain.AddUserLogEntry(String.Format("{0} {1}SaveReadListen->{2}{3} поток обработки запущен", " _DRV_INF_ ", " _F:", " _COM:", (propAll != null) ? propAll.GetOPisConnect() : port.ToString()));
        
            // цикл работы
            BaseAction currTask = null;

            // srvThread_canStart stays false while this loop runs and is set back to true when it
            // exits.
            srvThread_canStart = false;

            while (!localAbort)
            {
                // A short pause at the top of every pass; the longer waits come at the end of the
                // pass.
                Thread.Sleep(10);
                // обработка реакции сервера  и обработка ошибок
                try
                {

                    // Если есть блокировка действия с портом - то создаем задание
                    {
                        // Under lockTask, a new task is taken only when none is in progress. It is
                        // peeked, not removed, and stays at the head of taskOpis until it
                        // finishes.
                        bool gotLock81 = false;
                        try
                        {
                            System.Threading.Monitor.Enter(this.lockTask, ref gotLock81);
                            if (currTask == null && taskOpis.Count > 0)
                            {
                                // The task is also stored in currentTask and bound to this worker
                                // as its Parent, with its status starting at UNKNOWN.
                                currentTask = currTask = taskOpis.Peek();
                                currTask.Parent = this;
                                currTask.StatOwnbaseAction = ZBUS_NOTICES_OWN.UNKNOWN;
                                // The device index starts at 0 when the task has devices, and at
                                // -1 when its device list is empty.
                                currTask.CurrentDeviceInList = currTask.GetDevCount() > 0 ? 0 : -1;
                            }
                        }
                        finally
                        {
                            if (gotLock81) System.Threading.Monitor.Exit(this.lockTask);
                        }

                        // Checked after the pick and before running the task, so an abort
                        // requested while waiting starts no new work.
                        localAbort = AbortTaskFlag;
                        if (localAbort) { break; }
                        // ABSENT is set by ReadInfoInf after a fatal error or a failed restart.
                        // The loop then raises AbortTaskFlag itself and exits.
                        if (StateDriveProg == ZBUS_NOTICES_PROG.ABSENT)
                        {
                            AbortTaskFlag = true; localAbort = true; break;
                        }
                        // выполняем задание
                        if (currTask != null)
                        {
                            // выделяем и определяем код действия
                            try
                            {
                                // The switch runs on every pass while currTask is set. A task
                                // whose status is not yet OK or ERROR after the switch is run
                                // again on the next pass.
                                switch (currTask.Command)
                                {
                                    case SELECTED_ACTION.NOT_SELECTED:
                                        currTask.StatOwnbaseAction = ZBUS_NOTICES_OWN.OK;
                                        break;
                                    // Starting the server is handled entirely inside this case,
                                    // including the dequeue and clearing currTask. The completion
                                    // block below skips START_ZBUSSERVER.
                                    case SELECTED_ACTION.START_ZBUSSERVER:
                                        {
                                            try
                                            {
                                                PelreVikMain.AddUserLogEntry(String.Format("SaveReadListen-> инициализация запущена {0}", propAll != null ? propAll.GetOPisConnect() : port.ToString()));
                                                //Выполняем соединение с портом и ожидание в случаи ошибки
                                                ConnectPort();

                                                // Gives the start 300 ms before isZBusServerStarted
                                                // and StateDriveProg are checked.
                                                Thread.Sleep(300);
                                                // проверяем удалось ли запустить
                                                if (this.isZBusServerStarted && StateDriveProg == ZBUS_NOTICES_PROG.OK)
                                                {
                                                    parent.SafeAddEntry(String.Format("Сервер успешно запущен на порту {0}", (propAll != null) ? propAll.GetOPisConnect() : port.ToString()), 0);
                                                    PelreVikMain.AddUserLogEntry(String.Format("Сервер успешно запущен на порту {0}", (propAll != null) ? propAll.GetOPisConnect() : port.ToString()));
                                                }
                                                else
                                                {
                                                    //получаем код ошибки 
                                                    string str = "";

                                                    // ErrorCodeDop picks one of the two known port
                                                    // messages; any other value produces a generic
                                                    // message with ErrorCode and ErrorCodeDop.
                                                    if (ErrorCodeDop == (uint)(CodeErrorForSendReseiv.CodeErrorPort))
                                                    {
                                                        str = String.Format("Сервер не смог запуститься на порту {0}. COM порт не существует ", (propAll != null) ? propAll.GetOPisConnect() : port.ToString());
                                                    }
                                                    else if (ErrorCodeDop == (uint)(CodeErrorForSendReseiv.CodeErrorPortInUse))
                                                    {
                                                        str = String.Format("Сервер не смог запуститься на порту {0}. COM порт занят ", (propAll != null) ? propAll.GetOPisConnect() : port.ToString());
                                                    }
                                                    else
                                                    {
                                                        str = String.Format("Сервер не смог запуститься на порту {0}. Код ошибки {1:x} dop {2}", (propAll != null) ? propAll.GetOPisConnect() : port.ToString(), ErrorCode, ErrorCodeDop);
                                                    }
                                                    // сообщение - в потоке окна: этот поток прерывается отключением от порта
                                                    uiContext.Post(s => MessageBox.Show(this.parent, str, Resources._str_Message, MessageBoxButtons.OK, MessageBoxIcon.Error), null);
                                                    parent.SafeAddEntry(String.Format("Сервер не смог запуститься на порту {0}", (propAll != null) ? propAll.GetOPisConnect() : port.ToString()), 0);
                                                    // пишем в лог
                                                    PelreVikMain.AddUserLogEntry(String.Format("Сервер не смог запуститься на порту {0} , ErrorCreate {1}, ErrorCode {2}", (propAll != null) ? propAll.GetOPisConnect() : port.ToString(), ErrorCreate, ErrorCode));

                                                }

                                                // Logged after either outcome of the start attempt.
                                                PelreVikMain.AddUserLogEntry(String.Format("Поток для произведения инициализации завершен {0}", port));
                                            }
                                            catch (Exception ex)
                                            {
                                                PelreVikMain.AddException(ex);
                                            }
                                            finally
                                            {
                                                // EndComPortConnected runs whether the start
                                                // succeeded, failed or threw, and its own exceptions
                                                // are logged rather than rethrown.
                                                try
                                                {
                                                    //Выполняем оканчание действия
                                                    parent.EndComPortConnected();
                                                }
                                                catch (Exception ex)
                                                {
                                                    PelreVikMain.AddException(ex);
                                                }
                                            }
                                            // The task leaves the queue right here, under
                                            // lockTask, because the completion block below does
                                            // not handle START_ZBUSSERVER.
                                            currTask = null; lock (this.lockTask) { taskOpis.Dequeue(); }
                                            break;
                                        }
                                    // Only the first device of the task is used. If there is none,
                                    // the status becomes ERROR_INITCOMPLETE.
                                    case SELECTED_ACTION.CHANGE_LISTENERADRES:
                                        {
                                            BaseDevice dd = currTask.GetRefDevFromList(0);
                                            if (dd != null)
                                            {
                                                bool gotLock82 = false;
                                                BaseDevice dd_tLock = null;
                                                try
                                                {
                                                    // The device object itself is locked while the
                                                    // listener address changes, which serialises this
                                                    // step with any other code locking the same device.
                                                    System.Threading.Monitor.Enter(dd_tLock = dd, ref gotLock82);
                                                    // The new listener address is the low byte of
                                                    // FullAdress. For FullAdress 0x1234 (4660), delar is
                                                    // 0x34 (52).
                                                    byte delar = (byte)(dd.FullAdress % 256);
                                                    PelreVikMain.AddUserLogEntry(String.Format("After DoResetZbusServer {0}  флаг возможности работы с портoм {1} был {2} полный {3} стал {4}", currTask.Command, this.StateDriveProg, this.adresListener, dd.FullAdress, delar));
                                                    // DoResetZbusServer receives both the current
                                                    // listener address and the new one.
                                                    DoResetZbusServer(this.adresListener, delar);
                                                    currTask.StatOwnbaseAction = ZBUS_NOTICES_OWN.OK;
                                                }
                                                finally
                                                {
                                                    if (gotLock82) System.Threading.Monitor.Exit(dd_tLock);
                                                }
                                            }
                                            else
                                                currTask.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                            break;
                                        }
                                    // The three configuration reads share DoArrayCommandWaitAnswer
                                    // and pass it the UI context. This case sets no status itself,
                                    // so completion depends on the status the call leaves on the
                                    // task.
                                    case SELECTED_ACTION.READ_CONFIG_ALL:
                                        {
                                            // предположительно длинная команда
                                            DoArrayCommandWaitAnswer(currTask, uiContext);
                                            break;
                                        }
                                    case SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT:
                                        {
                                            // предположительно длинная команда 
                                            DoArrayCommandWaitAnswer(currTask, uiContext);
                                            break;
                                        }
                                    case SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT:
                                        {
                                            // предположительно длинная команда 
                                            DoArrayCommandWaitAnswer(currTask, uiContext);
                                            break;
                                        }
                                    // список исполняется как массив.
                                    case SELECTED_ACTION.READ_JURNAL:
                                    case SELECTED_ACTION.READ_JURNAL_A_ALL:
                                        {
                                            // Journal reads run the task's list through
                                            // DoArrayCommandList without the UI context; here too,
                                            // the status is left to that call.
                                            DoArrayCommandList(currTask);
                                            break;
                                        }
                                    case SELECTED_ACTION.READ_JURNAL_FAULT:
                                    case SELECTED_ACTION.READ_JURNAL_FIRE:
                                    case SELECTED_ACTION.READ_JURNAL_MASK:
                                    case SELECTED_ACTION.READ_JURNAL_A:
                                        DoArrayCommandList(currTask);
                                        break;
                                    // Short commands make one DoOneCommandWaitAnswer call and
                                    // pause 100 ms, then the status is set to OK whatever the
                                    // answer. They therefore complete on the same pass unless the
                                    // call throws.
                                    case SELECTED_ACTION.READ_VERSION:
                                    case SELECTED_ACTION.READ_STATE:
                                    case SELECTED_ACTION.READ_STATE_A1A0:
                                    case SELECTED_ACTION.ACTIVATE_CHILDRN:
                                    case SELECTED_ACTION.DEACTIVATE_CHILDRN:
                                    case SELECTED_ACTION.MASKED:
                                    case SELECTED_ACTION.MASKED_CHILDRN:
                                    case SELECTED_ACTION.UNMASKED:
                                    case SELECTED_ACTION.UNMASKED_CHILDRN:
                                    case SELECTED_ACTION.RESET:
                                        {
                                            //выполнили короткую команду
                                            DoOneCommandWaitAnswer(currTask);
                                            Thread.Sleep(100);
                                            currTask.StatOwnbaseAction = ZBUS_NOTICES_OWN.OK;
                                            break;
                                        }
                                    // Writes use DoArrayCommandWaitWAnswer, with the same status
                                    // handling as the configuration reads.
                                    case SELECTED_ACTION.WRITE_CONFIG:
                                        {
                                            // длинная команда
                                            DoArrayCommandWaitWAnswer(currTask, uiContext);
                                            break;
                                        }
                                    case SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI:
                                        {
                                            // длинная команда
                                            DoArrayCommandWaitWAnswer(currTask, uiContext);
                                            break;
                                        }
                                }
                            }
                            catch (Exception ene)
                            {
                                //ошибка короткой команды
                                PelreVikMain.AddUserLogEntry(String.Format("Задача {0} не может быть выполнена", currTask.Command));
                                parent.SafeAddEntry(String.Format("Задача {0} не может быть выполнена", GetString.GetStringBySELECTED_ACTION(currTask.Command)), 0);
                                // A throw from any case marks the task ERROR. The completion block
                                // below then finishes it and marks a journal task as read with an
                                // error.
                                currTask.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
                            }

                            // анализ хода тперации
                            if (currTask != null && currTask.Command != SELECTED_ACTION.NOT_SELECTED && currTask.Command != SELECTED_ACTION.START_ZBUSSERVER)
                            {
                                // Only a final OK or ERROR completes the task; any other status
                                // keeps currTask for another pass.
                                if (currTask.StatOwnbaseAction == ZBUS_NOTICES_OWN.OK || currTask.StatOwnbaseAction == ZBUS_NOTICES_OWN.ERROR)
                                {
                                    // Установка отметки о том, что объект по журналу уже считан
                                    ActiveStateJur isJurnal = GetString.isJurnalReadTask(currTask);
                                    // isJurnalReadTask returns an object only for journal-read
                                    // tasks. Its ReadFlag records whether the read ended OK or
                                    // with an error.
                                    if (isJurnal != null)
                                    {
                                        if (currTask.StatOwnbaseAction == ZBUS_NOTICES_OWN.OK)
                                        {
                                            isJurnal.ReadFlag = FlagReadJur.FLAG_READ_OK;
                                        }
                                        else
                                            isJurnal.ReadFlag = FlagReadJur.FLAG_READ_ERROR;
                                    }

                                    // Removes the finished task, which has stayed at the head of
                                    // the queue since it was peeked.
                                    lock (this.lockTask)
                                    if (taskOpis.Count > 0)
                                    {
                                        PelreVikMain.AddUserLogEntry(String.Format(" Завершена  команда {0}", currTask.Command));
                                        taskOpis.Dequeue();
                                    }

                                    // Flag_do_command is released for every completed command
                                    // except the listener-address change, which toggles
                                    // Flag_do_adres instead.
                                    if (currTask.Command != SELECTED_ACTION.CHANGE_LISTENERADRES)
                                    {
                                        parent.Flag_do_command = false;
                                    }
                                    else
                                    {
                                        bool f = parent.Flag_do_adres;
                                        // The toggle needs OK status and at least one of these:
                                        // this port equals PortNumberRes, rezPLExist is false, or
                                        // rezPLTwoPort is false. With both rez flags true on a
                                        // port other than PortNumberRes, the flag keeps its value
                                        // and no UI update is posted.
                                        if (currTask.StatOwnbaseAction == ZBUS_NOTICES_OWN.OK &&
                                        (this.port == parent.PortNumberRes || !parent.rezPLExist || !parent.rezPLTwoPort))
                                            parent.Flag_do_adres = !f;
                                        if (f != parent.Flag_do_adres)
                                        {
                                            uiContext.Post(parent.ChangeButtonTextAdr, currTask);
                                            uiContext.Post(parent.ChangetoolStripStatusAdres, currTask);
                                        }

                                        PelreVikMain.AddUserLogEntry(String.Format(" Завершена SELECTED_ACTION.CHANGE_LISTENERADRES флаг {0}", parent.Flag_do_adres));
                                    }
                                    // After a configuration read, ModifyCurrent is cleared. The
                                    // task's current device, device-list lock and list are then
                                    // packed up and posted to ModifiSelectNodeTree, which runs on
                                    // the UI thread.
                                    if (currTask.Command == SELECTED_ACTION.READ_CONFIG_ALL || currTask.Command == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT || currTask.Command == SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT)
                                    {
                                        currTask.ModifyCurrent = false;
                                        ModifiTreeNod mtn = new ModifiTreeNod(currTask.ModifyCurrent, currTask.DevCurrent, currTask.lockdevList, currTask.GetRefToList());
                                        uiContext.Post(this.parent.ModifiSelectNodeTree, mtn);
                                    }
                                    // Writes are reported the same way, through ModifiWTreeNod and
                                    // ModifiTargetNodeTree.
                                    if (currTask.Command == SELECTED_ACTION.WRITE_CONFIG || currTask.Command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                                    {
                                        currTask.ModifyCurrent = false;
                                        ModifiWTreeNod mtn = new ModifiWTreeNod(currTask.ModifyCurrent, currTask.DevCurrent, currTask.lockdevList, currTask.GetRefToList());
                                        uiContext.Post(this.parent.ModifiTargetNodeTree, mtn);
                                    }


                                    // The form's current command is reset on this thread before
                                    // the button and status-strip updates are posted.
                                    parent.CurrentCommand = SELECTED_ACTION.NOT_SELECTED;
                                    // Уведомление форму о том что команда выполнена
                                    uiContext.Post(parent.ChangeButtonTextCommand, currTask);
                                    // This post goes through the worker's uiContext field, while
                                    // the line above uses the local taken from state.
                                    this.uiContext.Post(this.parent.ChangetoolStripStatusLCommand, currTask);
                                    // done work with task
                                    currTask = null;

                                }
                            }

                        }
                    }

                    // The abort flag is read before and after the idle wait, which is 500 ms when
                    // no task is running and 200 ms while one is still pending, so a stop request
                    // waits at most one of these pauses.
                    localAbort = AbortTaskFlag;
                    if (localAbort) { break; }
                    // wait next command
                    if (currTask == null)
                        Thread.Sleep(500);
                    else
                        Thread.Sleep(200);
                    localAbort = AbortTaskFlag;
                    if (localAbort) { break; }
                }
                catch (Exception ez)
                {
                    // An exception is logged only when no abort has been requested; during
                    // shutdown it is dropped and the loop exits below.
                    if (this != null)
                    { localAbort = AbortTaskFlag; }
                    if (!localAbort)
                    {
                        StringBuilder sb2 = new StringBuilder();
                        sb2.AppendFormat("{0}{1}SaveReadListen->{2}{3}  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:", " _COM:", (propAll != null) ? propAll.GetOPisConnect() : port.ToString());
                        sb2.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}",
                                         ez.TargetSite,
                                         ez.Message,
                                         ez.Source,
                                         ez.TargetSite.DeclaringType,
                                         ez.StackTrace);
                        PelreVikMain.AddUserLogEntry(sb2.ToString());
                    }

                }
                // обработка флага на остановку работы
                if (localAbort)
                    break;
            }

            // попытка закрыть сервер
            try
            {
                // Any tasks still in taskOpis are discarded when the loop ends, and
                // srvThread_canStart returns to true.
                taskOpis.Clear();
                srvThread_canStart = true;
                sb.AppendFormat("{0}{1}SaveReadListen ->поток закрыт", "_DRV_WARNING_ ", " _F:");
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }
            catch (Exception ez)
            {
                PelreVikMain.AddException(ez);
            }
        }
    }
}
