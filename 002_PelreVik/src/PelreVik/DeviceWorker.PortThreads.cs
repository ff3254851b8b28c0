/*
 * Runs the worker threads of one device port and the teardown that stops them. WriteInfo takes
 * frames from inQueueCorrected and sends them through Srv. ReadInfo takes received frames from
 * outQueue, logs them, and either updates the service-notice counters or hands them to
 * MessageProg. SrvThread_Task starts the task thread on SaveReadListen, and SrvThreadAbort closes
 * the task at the head of taskOpis, resets the parent's flags and UI, then optionally resets the
 * listener, closes the port or calls AbortThreat. Every loop polls the shared AbortFlag and
 * touches a queue only under lockerInQueue or lockerOutQueue, and a long outQueue makes WriteInfo
 * hold back sends until ReadInfo has drained it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ZBUS;
using ZBUSServer;
using System.Reflection;
using System.Data;
using System.Threading;

namespace PelreVik
{
    public partial class DeviceWorker
    {
        /// <summary>
        /// Teardown entry point. state must be the SynchronizationContext used for UI callbacks; if
        /// it is not, sc is null, the first sc.Post throws, and the outer catch skips every
        /// remaining step up to the final flag resets. The order below is fixed: clear the outgoing
        /// queue, close the head task, stop the task thread, then act on clearListenedAdres,
        /// AbortZBusServerFlag and AbortFlag in that sequence.
        /// </summary>
        public void SrvThreadAbort(object state)
        {
            ///если я здесь то
            /// выполнить событие на дисконеект порта
            try
            {
                SynchronizationContext sc = state as SynchronizationContext;
                PelreVikMain.AddUserLogEntry(String.Format("SrvThreadAbort: запрoшено  прерывание процесса флаг task {0}  all {1} clearListenedAdres {2} AbortZBusServerFlag {3}", abortTaskFlag, AbortFlag, clearListenedAdres, AbortZBusServerFlag));
                /// очиста очередей
                if (inQueueCorrected != null && lockerInQueue != null)
                {
                    // Emptying the queue first means WriteInfo finds nothing left to send for the
                    // task being dropped, even before the task thread is stopped.
                    lock (lockerInQueue)
                    {
                        inQueueCorrected.Clear();
                    }
                }
                /// операции прерывания 
                try
                {
                    // The task cleanup runs only when AbortTaskFlag is set; otherwise control goes
                    // straight to the listener, port and thread-abort steps after the catch.
                    if (AbortTaskFlag)/// если процесс закончен нормально
                    /// вызов функции завершения процесса для обработчика
                    /// с продолжением процесса чтения в остальных потоках
                    {

                        /// определение состояния очереди 
                        /// если больше нуля то удаление задачи
                        /// завершение формирования и весь код процесса ниже 
                        if (_srvThreadTask != null && _srvThreadTask.IsAlive)
                        {
                            // When AbortFlag is set, the head task is not closed one by one; the
                            // queue is only cleared below and AbortThreat later stops every
                            // thread.
                            if (!AbortFlag)
                            {

                                /// текущая задача 
                                BaseAction currentTask = (taskOpis.Count > 0) ? taskOpis.Peek() : null;
                                // Peek leaves the task at the head so its fields can still be
                                // read; its wait timer is stopped only when it is running.
                                if (currentTask != null && currentTask.WaitReceivCommandTimer.Enabled == true)
                                {
                                    /// остановка и очистка
                                    currentTask.ClearCommandList();
                                    currentTask.WaitReceivCommandTimer.Stop();
                                }
                                if (currentTask != null && currentTask.Command != SELECTED_ACTION.NOT_SELECTED)
                                {
                                    // Forcing ERROR means the test below always passes, the
                                    // journal flag becomes ERROR_READ, and the
                                    // CHANGE_LISTENERADRES branch keeps Flag_do_adres unchanged.
                                    currentTask.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
                                    parent.Flag_do_command = false;
                                    if (currentTask.StatOwnbaseAction == ZBUS_NOTICES_OWN.OK || currentTask.StatOwnbaseAction == ZBUS_NOTICES_OWN.ERROR)
                                    {
                                        /// разрыв процесса обмена
                                        ActiveStateJur jur = GetString.isJurnalReadTask(currentTask);
                                        if (jur != null)
                                        {
                                            // Example: a task whose status were OK would mark the
                                            // journal ERROR_PREPARE; with ERROR, as set above, it
                                            // is ERROR_READ.
                                            jur.ReadFlag = currentTask.StatOwnbaseAction == ZBUS_NOTICES_OWN.OK ? FlagReadJur.ERROR_PREPARE : FlagReadJur.ERROR_READ;
                                        }
                                        // Removes the task that was peeked; taskOpis.Clear further
                                        // down drops any tasks still queued behind it.
                                        taskOpis.Dequeue();

                                        #region тeкущая задача прервана по таймауту
                                        if (currentTask.Command == SELECTED_ACTION.START_ZBUSSERVER)
                                            parent.Flag_do_adres = false;
                                        if (currentTask.Command == SELECTED_ACTION.CHANGE_LISTENERADRES)
                                        {

                                            // Flag_do_adres is toggled only for an OK outcome, and
                                            // the two UI callbacks are posted only when the value
                                            // actually changed, so the button and status bar are
                                            // not refreshed for no effect.
                                            bool isStartFlag = parent.Flag_do_adres;
                                            /// изменить состояние 
                                            if (currentTask.StatOwnbaseAction == ZBUS_NOTICES_OWN.OK)
                                                parent.Flag_do_adres = !isStartFlag;
                                            /// если состояние после прерывания будет отличатся 
                                            /// от преедыдущего происходит измение в главном клиенте
                                            if (isStartFlag != parent.Flag_do_adres)
                                            { /// отправка зааверщения 
                                                // Post is asynchronous: the handlers run later on
                                                // the context's thread and receive currentTask as
                                                // state, so clearing the local variable further down
                                                // does not affect them.
                                                sc.Post(new SendOrPostCallback(parent.ChangeButtonTextAdr), currentTask);
                                                // отобразить в соответсввии сконфигурированным
                                                sc.Post(new SendOrPostCallback(parent.ChangetoolStripStatusAdres), currentTask);
                                            }
                                        }
                                        else
                                        {
                                            //// остальные обработчики каждый раз отключают 
                                            parent.Flag_do_command = false;
                                        }
                                        // Both the config-read commands and the config-write
                                        // commands refresh the device's tree node through
                                        // ModifiTreeNode with the same arguments.
                                        if (currentTask.Command == SELECTED_ACTION.READ_CONFIG_ALL ||
                                            currentTask.Command == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT ||
                                            currentTask.Command == SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT)
                                        {
                                            ModifiTreeNode(sc, currentTask, currentTask.DevCurrent);
                                        }
                                        if (currentTask.Command == SELECTED_ACTION.WRITE_CONFIG || currentTask.Command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                                        {
                                            ModifiTreeNode(sc, currentTask, currentTask.DevCurrent);
                                        }
                                        #region Progress статус отключения
                                        PelreVikMain.AddUserLogEntry(String.Format("Очистка статусов Progress "));
                                        // Progress reset and the command status bar go through
                                        // uiContext, while the button text goes through sc; both
                                        // contexts must be usable here.
                                        uiContext.Post(new SendOrPostCallback(parent.ResetProgress), null);
                                        parent.CurrentCommand = SELECTED_ACTION.NOT_SELECTED;
                                        sc.Post(new SendOrPostCallback(parent.ChangeButtonTextCommand), currentTask);
                                        //отобразить на панели в соответсввии сконфигурированным
                                        uiContext.Post(new SendOrPostCallback(parent.ChangetoolStripStatusLCommand), currentTask);
                                        #endregion
                                        #endregion

                                        currentTask = null;
                                    
                                    }

                                }
                            }
                            /// очистка очереди задачь
                            taskOpis.Clear();
                            /// пауза
                             Thread.Sleep(500);
                            // Checked again after the 500 ms pause because the task thread may
                            // have finished on its own during it.
                            if (_srvThreadTask != null && _srvThreadTask.IsAlive)
                            {
                                /// уничтожить поток описываемый методом
                                Thread curthrd = _srvThreadTask;
                                // The field is nulled and srvThread_canStart is set only when an
                                // abort was actually issued; if the thread had already ended, the
                                // field keeps its reference.
                                curthrd.Abort();
                                _srvThreadTask=null;
                                srvThread_canStart = true;
                            }
                            PelreVikMain.AddUserLogEntry(String.Format(" процесс на {0} порту прерван", propAll != null ? propAll.GetOPisConnect() : port.ToString()));

                            // Resetting the flag stops a later call from repeating the task
                            // teardown for the same stop request.
                            AbortTaskFlag = false;
                        }
                        else
                        {
                            // The task thread is already gone, so only the flag is reset and the
                            // stale thread reference dropped.
                            AbortTaskFlag = false;/// очистка 
                            _srvThreadTask = null;
                        }

                    }
                }
                catch (Exception ex)
                {
                    PelreVikMain.AddException(ex);
                    // A failure in the task teardown is logged and the state set to UNKNOWN, but
                    // the listener, port and abort steps below still run.
                    StateDriveProg = ZBUS_NOTICES_PROG.UNKNOWN;
                }
                /// стирание установка мест
                if (clearListenedAdres)
                {
                    ///обнуление места
                    DoResetZbusServer(adresListener, 0);
                    // Unlike the task-level callback above, the state passed here is the
                    // SELECTED_ACTION value itself, not a task object.
                    parent.Flag_do_adres = false;
                    sc.Post(new SendOrPostCallback(parent.ChangeButtonTextAdr), SELECTED_ACTION.CHANGE_LISTENERADRES);
                }
                /// закрытие если нужно
                if (AbortZBusServerFlag)
                {
                    // The closing notice is shown only for a port close that is not part of a full
                    // shutdown.
                    if (!AbortFlag) parent.SafeAddEntry(String.Format("{0} закрыт ", propAll != null ? propAll.GetOPisConnect() : port.ToString()),0);
                    DisconnectPort();
                    AbortZBusServerFlag = false;
                }
                // AbortThreat leaves AbortFlag set; it is cleared only after the threads are
                // stopped so that loops started later do not exit on their first check.
                if (AbortFlag)
                {
                    AbortThreat();
                    AbortFlag = false;
                    StateDriveProg = ZBUS_NOTICES_PROG.UNKNOWN;
                }
                else parent.SafeAddEntry("Процесс выполнения задачи прерван", 0);
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
                StateDriveProg = ZBUS_NOTICES_PROG.UNKNOWN;
            }
            PelreVikMain.AddUserLogEntry(" SrvThreadAbort Процесс завершен");
            // These final resets run whether or not an exception was caught above, so a failed
            // teardown still marks the abort thread as finished.
            parent.Flag_do_command = false;
            threadAbort = null;
            AbortThread_canStart = true;
        }
        /// <summary>
        /// остановка всех потоков ZBUSServer
        /// </summary>
        public void AbortThreat()
        {
            // Stops the port's four worker threads: read, write, task and info-read.
            try
            {

                // Setting the flag first lets WriteInfo and ReadInfo leave their loops at their
                // next check. The 500 ms grace period is spent only if at least one thread is
                // still alive, and Abort is then used only on threads that did not exit in time.
                AbortFlag = true;
                // The non-short-circuit & evaluates all four terms, which is harmless because none
                // of them has side effects.
                if ((_srvThreadRead == null || !_srvThreadRead.IsAlive) &
                    (_srvThreadWrite == null || !_srvThreadWrite.IsAlive) &
                    (_srvThreadTask == null || !_srvThreadTask.IsAlive) &
                    (_srvThreadInfoRead == null || !_srvThreadInfoRead.IsAlive)
                    )
                { }
                else Thread.Sleep(500);
                if (_srvThreadRead != null && _srvThreadRead.IsAlive) _srvThreadRead.Abort();
                if (_srvThreadWrite != null &&_srvThreadWrite.IsAlive) _srvThreadWrite.Abort();
                if (_srvThreadTask != null && _srvThreadTask.IsAlive) _srvThreadTask.Abort();
                if (_srvThreadInfoRead != null && _srvThreadInfoRead.IsAlive) _srvThreadInfoRead.Abort();


            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }
        /// <summary>
        /// задача выполнения определенная в task для данного устройства
        /// </summary>
        public void SrvThread_Task(SELECTED_ACTION task)
        {
            //////////обработчик определенной задачи 
            if (_srvThreadTask != null && _srvThreadTask.IsAlive)
            {
                // A previous task thread that is still running is aborted and given 200 ms before
                // the field is overwritten, so the old thread is not left running unreferenced.
                PelreVikMain.AddUserLogEntry(String.Format("{0} SrvThread_Task не был уничтожен перед его созданием, уничтожаем принудительно {1}", "_DRV_WARNING_ ", propAll != null ? propAll.GetOPisConnect() : port.ToString()));
                _srvThreadTask.Abort();
                Thread.Sleep(200);
            }
            // Thread name: "PH_COM" + port text + "_SaveReadLst". For a port whose ToString gives
            // "3", the name is "PH_COM3_SaveReadLst".
            StringBuilder sb = new StringBuilder("PH_COM");
            sb.AppendFormat("{0}", port.ToString());
            int SERVER_NAME_Length = sb.Length;

            _srvThreadTask = new Thread(new ParameterizedThreadStart(SaveReadListen));
            _srvThreadTask.Name = sb.Append("_SaveReadLst").ToString();
            // uiContext is passed as the start argument, so SaveReadListen receives the UI
            // synchronization context as its object parameter.
            _srvThreadTask.Start(uiContext);
        }
        /// <summary>
        /// Writer loop for one port. It sends frames from inQueueCorrected one at a time, throttled
        /// by WriteWaitComFlagDop, and leaves PortConnected false when it exits.
        /// </summary>
        public void WriteInfo()
        {
            PelreVikMain.AddUserLogEntry(String.Format("{0}  {1}WriteInfo->{2}{3} поток запущен", " _DRV_INF_ ", " _F:", " _COM:", propAll!=null? propAll.GetOPisConnect():port.ToString()));
            byte[] commandBuffer = new byte[9];
            bool localPortGood = false;
            int sizeAdr = 8;
            // Reused buffer for the 8 address bytes of each frame; it is fully overwritten from
            // the frame before being partly zeroed.
            byte[] messageAdres = new byte[sizeAdr];
            UInt64 dstAdres = 0;
            StringBuilder sb1 = new StringBuilder();
            bool abort = false;
            int cycledeleymess = 0;
            // Reading AbortFlag before the loop means a thread started while shutdown is pending
            // skips the loop entirely.
            abort = AbortFlag;
            int qoutLast = 0;
            int qoutCurrent = 0; int qinquantity = 0;
            /////////////////////////////////////////
            Thread.Sleep(200);
            while (!abort)
            {
                try
                {
                    int qoutLast_ = qoutCurrent;
                    abort = AbortFlag;
                    if (abort) 
                    { break; }
                    /// ожидать загрузки сообщение для  ПУ из очереди сообщений или конца работы 
                    Thread.Sleep(10);
                    abort = AbortFlag;
                    if (abort) 
                    { break; }
                    // The two counts are taken under separate locks, so they are snapshots; the
                    // queues can change before the frame is peeked below.
                    lock (lockerInQueue)
                    {
                        qinquantity = inQueueCorrected.Count;
                    }
                    lock (lockerOutQueue)
                    {
                         qoutCurrent = outQueue.Count;
                    }
                    // Back-pressure with hysteresis: more than 20 received frames waiting in
                    // outQueue block sending, and the block is lifted in the idle branch only once
                    // the count drops below 10. Example: 25 waiting sets the flag; at 15 it stays
                    // set; at 9 it clears. Counts from 10 to 20 leave it as it was.
                    if (qoutCurrent > 20) WriteWaitComFlagDop = ZBUS_NOTICES_OWN.SET_WRITE_FLAG;
                    if (qoutLast != qoutCurrent && qoutCurrent != 0) qoutLast = qoutCurrent;
                    /// если задача в т.е установлен флаг записи блокировка preview
                    if (qinquantity != 0 && WriteWaitComFlagDop == ZBUS_NOTICES_OWN.UNKNOWN)
                    {
                        // Reached only when a frame is waiting and WriteWaitComFlagDop is UNKNOWN;
                        // while it is SET_WRITE_FLAG, the idle branch runs even with frames
                        // queued.
                        byte[] command;
                        /// очередь с данными для записи в порт
                        lock (lockerInQueue)
                        {
                            // Peek rather than Dequeue: the frame stays at the head until it has
                            // been sent, so an exception thrown by Send leaves it to be retried on
                            // the next pass.
                            command = inQueueCorrected.Peek();
                        }
                        /// если подключен
                        if (PortConnected)
                        {
                            // Cleared on every connected pass so that the next loss of connection
                            // produces its notice again.
                            localPortGood = false;
                            // если есть достаем значения данных для отправки в ПУ и формируем путем вызова метода обертки класса устройства для записи в очередь ожидавыода 
                            int mlength = command.Length;
                            // Frames shorter than 10 bytes cannot hold mode, command and address;
                            // the frame is removed from the head of inQueueCorrected, and the
                            // exception is caught below and logged.
                            if (mlength < 10)
                            {
                                lock (lockerInQueue)
                                {
                                    if (inQueueCorrected.Count > 0) inQueueCorrected.Dequeue();
                                }
                                throw new PH_DRV_Exception((byte)port, PH_DRV_ERROR_EXCEPTION.LENGHT_SMALL);
                            }
                            // Command code 255 or a mode other than 1 or 2 only writes a notice to
                            // the user; the frame is then dequeued without being sent.
                            if (command[1] == 255 || (command[0] != 2 && command[0] != 1))
                            {
                                parent.SafeAddEntry(String.Format("сбой программы"), 0);
                                lock (lockerInQueue)
                                {
                                    if (inQueueCorrected.Count > 0) inQueueCorrected.Dequeue();
                                }
                            }
                            else
                            {
                                // Frame layout: byte 0 is the mode (1 or 2), byte 1 the command
                                // code, bytes 2 to 9 the address, and bytes 10 onward the
                                // parameters. Example: a 12-byte frame gives a 2-byte mess taken
                                // from indexes 10 and 11.
                                byte[] mess = new byte[mlength - 10];
                                System.Array.Copy(command, 2, messageAdres, 0, 8);
                                // For command code 140, the first two address bytes are zeroed
                                // before the address value is built.
                                if (command[1] == 140)
                                {
                                    messageAdres[0] = 0;
                                    messageAdres[1] = 0;
                                }
                                // In mode 2, only address bytes 0 to 2 are kept; the zone number
                                // shown to the user is later taken from bits 16 to 23 of dstAdres.
                                if (command[0] == 2)
                                {
                                    messageAdres[3] = 0;
                                    messageAdres[4] = 0;
                                    messageAdres[5] = 0;
                                    messageAdres[6] = 0;
                                    messageAdres[7] = 0;
                                }
                                dstAdres = StaticFunction.setAddressFields(messageAdres);
                                // mlength - 2 - 8 equals mess.Length, so every parameter byte is
                                // copied. A 10-byte frame gives an empty mess, never null, so the
                                // parameter text is always appended.
                                System.Array.Copy(command, 10, mess, 0, mlength - 2 - 8);
                                sb1.Remove(0, sb1.Length);
                                sb1.AppendFormat("{3}  {4}WriteInfo-> (SEND)(0x{0:x} {5}{1} {6}{2:x}  ",
                                    command[0],
                                    StaticFunction.getAddressText(dstAdres),
                                    command[1], " _COM_S_ ", " _F:", " _ADR:", " _K:");
                                if (mess != null)
                                {
                                    sb1.AppendFormat("{0}{1} Параметры:{2}", " _L_PARAM:", mess.Length, StaticFunction.getDataText(mess));
                                }
                                /// отправка к устройству 
                                Srv.Send(command[0], dstAdres, command[1], mess);
                                // Logged only after Send returns; a throwing Send skips the log
                                // and the dequeue, and control goes to the catch below.
                                PelreVikMain.AddUserLogEntry(sb1.ToString());
                                /// отобразить в переписке информацию об отправленной команде
                                string text = String.Format("Прошла команда \" {0} \"", ZBUSBase.GetCommandStringByCode((COMMANDS)command[1]));
                                text += command[0] == 1 ? " в адрес " : " в зону ";
                                // Mode 1 shows the full address; any other mode shows the zone
                                // byte. Example: dstAdres 0x00050000 shows zone "5".
                                text += command[0] == 1 ? ZBUSBase.GetAddressString(dstAdres) : ((dstAdres & 0x00FF0000) >> 16).ToString();
                                if (mess != null) text += String.Format(" параметры ({0})", StaticFunction.getDataText(mess));
                                // skipmessages is a field, so its state persists across frames.
                                // Frames taking the first branch are always shown with 0 and, once
                                // skipmessages is set, increment cycledeleymess.
                                if (isNotAdresInA1A0(command[1], messageAdres))
                                {
                                    parent.SafeAddEntry(text, 0);
                                    if (skipmessages) cycledeleymess++;
                                    else cycledeleymess = 0;
                                }
                                else
                                {
                                    // The first frame that takes this branch is shown with 0 and
                                    // sets skipmessages. Later frames in this branch pass
                                    // -cycledeleymess, the count of first-branch frames seen since
                                    // skipping began.
                                    if (!skipmessages)
                                    {
                                        parent.SafeAddEntry(text, 0);
                                        skipmessages = true;
                                    }
                                    else
                                    {                                        
                                        parent.SafeAddEntry(text, -cycledeleymess);
                                    }
                                }
                                PelreVikMain.AddUserLogEntry("Send->"+ text);
                                /// удаление из очереди на отправку COM порт ///////////////////////////////////////////////////////////////////////////////////////
                                lock (lockerInQueue)
                                {
                                    // The frame leaves the queue only here, after a successful
                                    // Send; frames rejected by the checks above are dequeued at
                                    // those checks.
                                    if (inQueueCorrected.Count > 0) inQueueCorrected.Dequeue();
                                }
                                Thread.Sleep(10);
                            }
                        }
                        else
                        {
                            // With the port disconnected, the frame stays queued and the loss
                            // notice is written once per outage; the loop keeps polling at the 10
                            // ms pace.
                            if (!localPortGood)
                            {

                                parent.SafeAddEntry(String.Format("потеря связи с ПУ"), 0);
                                localPortGood = true;
                            }
                        }
                    }
                    else
                    {
                        // Idle branch, taken when there is nothing to send or sending is blocked.
                        // It is the only place the back-pressure flag is cleared, followed by a
                        // 200 ms back-off.
                        if (qoutCurrent < 10) WriteWaitComFlagDop = ZBUS_NOTICES_OWN.UNKNOWN;
                        Thread.Sleep(200);
                        continue;
                    }
                }
                catch (PH_DRV_Exception ex)
                {
                    // форматирование ошибок COM 
                    PelreVikMain.AddUserLogEntry(String.Format("{2}{3}WriteInfo-> Модуль порта {4}{0} -> ошибка сгенерированная программой {1}", port, ex.ToString(), " _DRV_EXCEPTION_ ", " _F:", " _COM:"));
                }
                catch (Exception ex)
                {
                    // The catch logs and the loop continues, so a failing frame does not stop the
                    // writer thread.
                    sb1 = new StringBuilder(); sb1.AppendFormat("{0}{1}TypeSay->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:"); sb1.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", ex.TargetSite, ex.Message, ex.Source, ex.TargetSite.DeclaringType, ex.StackTrace);
                    PelreVikMain.AddUserLogEntry(sb1.ToString());
                }
                finally
                {
                }
            }
            // Clearing PortConnected on exit makes ReadInfo discard further received frames
            // instead of processing them.
            PortConnected = false;
            PelreVikMain.AddUserLogEntry(String.Format("{1}  {2}WriteInfo Модуль порта {3}{0}  -> поток закрыт", propAll != null ? propAll.GetOPisConnect() : port.ToString(), "_DRV_WARNING_ ", " _F:", " _COM:"));


        }
        /// <summary>
        /// Reader loop for one port. It takes the head of outQueue, parses it with
        /// DoMessageToArray, logs it for the user, and then either counts service notices or passes
        /// the message to MessageProg. The head is always removed in finally, so a frame that
        /// throws cannot block the queue.
        /// </summary>
        public void ReadInfo()
        {
            PelreVikMain.AddUserLogEntry(String.Format("{0} {4}{5} {6}{7} {1}ReadInfo->{2}{3} поток получения извещений запущен", " _DRV_INF_ ", " _F:", " _COM:", propAll != null ? propAll.GetOPisConnect() : port.ToString(), " _TN:", Thread.CurrentThread.Name, " _TI:", Thread.CurrentThread.GetHashCode()));
            byte[] REC_ADDRESS = new byte[9];
            byte[] command1=null;
            byte[] messageAdres = new byte[8];
            byte[] temp = new byte[6];
            byte srcAddrIndex=0;
            byte command=0;
            byte command_s=0;
            // Holds the parsed code of the previous frame, used to detect runs of repeated service
            // notices.
            byte command_s_last = 0;
            bool abort = false;
            bool localPortGood=false;
            // Length of the current run of repeated notices with code 162; the longest run seen is
            // kept in kolQueryBufferOverlov.
            UInt32 p_notice2 = 0;
            bool answerA2 = false;
            abort = AbortFlag;
            byte[] detectCommand = new byte[0];
            StringBuilder sb1 = new StringBuilder();
            int qqoutcount = 0;
            // Both overflow counters start from zero each time the reader thread starts.
            kolBufferOverlow = 0;
            kolQueryBufferOverlov = 0;
            int qoutWhile = 0;
            #region чтение служебных сообщений идущих в PEWATCHER
            while (!abort)
            {
                try
                {
                    abort = AbortFlag;
                    if (abort) 
                    { break; }
                    sb1.Remove(0, sb1.Length);
                    /// ожидать загрузки сообщение из ПУ или конца работы 
                    Thread.Sleep(1); 
                    abort = AbortFlag;
                    if (abort) 
                    { break; }
                    lock (lockerOutQueue)
                    {
                        qqoutcount = outQueue.Count;
                        
                    }
                    Array.Clear(messageAdres, 0, 8);
                    command1 = null;

                    // The head is peeked rather than removed, so outQueue.Count, which WriteInfo
                    // uses for back-pressure, still includes the frame being processed.
                    if (qqoutcount>0)
                    {
                        lock (lockerOutQueue)
                        {
                            command1 = outQueue.Peek();
                        }
                    }
                    // Byte 7 of the raw frame holds the notice code used below, so frames of 7
                    // bytes or fewer are not parsed and are discarded in the else branch.
                    if (qqoutcount > 0 && command1 != null && command1.Length > 7)
                    {
                        #region обработка сообщений считаных 
                        try
                        {
                            if (PortConnected)
                            {
                                 // Saved before DoMessageToArray overwrites command with this
                                 // frame's code.
                                 command_s_last = command;
                                // Fills command, the parameter bytes in detectCommand, and the
                                // reused messageAdres and temp buffers; messageAdres was zeroed
                                // above so no bytes carry over from the previous frame.
                                DoMessageToArray(command1, out command, out detectCommand, ref messageAdres, ref temp);
                                /// СООБЩЕНИЕ ОТ ПУ MESSAGEADRESS[0]---ИСТОЧНИК
                                #region  вывод пришедшей информации
                                
                                sb1 = new StringBuilder("");
                                sb1.AppendFormat("{2}  {3}ReadInfo  {4}{0} ->{5}{1} {6} ", (propAll != null ? propAll.GetOPisConnect() : port.ToString()), command1.Length, " %%", " _F:", " _COM:", " _L:", " _ACS_R_ ");
                                // Enum.IsDefined only chooses the log wording; unknown codes are
                                // still processed below.
                                if (Enum.IsDefined(typeof(ZBUS_NOTICES), command))
                                    sb1.AppendFormat("{0}{1:x} {2}", " _I:", command, " _ADR:");
                                else
                                    sb1.AppendFormat("{0}{1:x} Код неизвестен {2}", " _I:", command, " _ADR:");
                                 
                                sb1.AppendFormat("{0}", StaticFunction.getAddressText(StaticFunction.setAddressFields(messageAdres)));

                                if (detectCommand != null)
                                {
                                    sb1.AppendFormat(" Параметры: {0}{1} {2}", " _L_PARAM:", detectCommand.Length, StaticFunction.getDataText(detectCommand));
                                }
                                PelreVikMain.AddUserLogEntry(sb1.ToString());
                                sb1.Remove(0, sb1.Length);
                                sb1.AppendFormat("Сообщение от адреса  {0} : {1}",
                                    ZBUSBase.GetAddressString(StaticFunction.setAddressFields(messageAdres)), ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)command));
                                if (detectCommand != null && detectCommand.Length > 0)
                                {
                                    sb1.AppendFormat(". Параметры: ");
                                    // Each parameter byte is written in uppercase hex without
                                    // padding, so byte 10 appears as "0xA ".
                                    for (int paramindex = 0; paramindex < detectCommand.Length; paramindex++)
                                    {
                                        byte commandByte = (byte)detectCommand.GetValue(paramindex);
                                        sb1.AppendFormat("0x{0} ", commandByte.ToString("X"));
                                    }
                                }

                                if (isNotAdresInA1A0(command1[7], messageAdres))
                                {
                                    parent.SafeAddEntry(sb1.ToString(), 0);
                                }
                                else
                                {
                                    parent.SafeAddEntry(sb1.ToString(), 0);
                                }
                                #endregion
                                
                               #region обработка сообщений которые пришли
                                // Source bytes 0 and 1 are captured here because the non-service
                                // branch zeroes them before calling MessageProg.
                                srcAddrIndex = messageAdres[1];
                                command_s = messageAdres[0];

                                #region сообщения не обработчиков
                                try
                                {
                                    // The service check and the 162 test use the raw byte 7, not
                                    // the parsed command.
                                    if (IsServiceNotify(command1[7]))
                                    {
                                        if (command1[7] == 162)
                                        {

                                            a2_reseived = true;
                                            lock (this) kolBufferOverlow++;
                                            // Example: if three 162 frames arrive in a row after a
                                            // frame of another kind, the first resets the run to 1
                                            // and the next two raise it to 3; at the next break, 3
                                            // is stored if it exceeds the recorded maximum.
                                            if (command_s_last == command) p_notice2++;
                                            else
                                            {
                                                // The counters are updated under lock(this), so
                                                // readers holding the same lock see the maximum and
                                                // the run reset together.
                                                lock (this) { if (kolQueryBufferOverlov < p_notice2) kolQueryBufferOverlov = p_notice2; p_notice2 = 1; }
                                            }
                                            if (WriteWaitComFlag == ZBUS_NOTICES_OWN.SET_WRITE_FLAG)
                                            {
                                            }
                                            else
                                            {
                                                // Sets WriteWaitComFlag, a separate field from the
                                                // WriteWaitComFlagDop that WriteInfo checks.
                                                WriteWaitComFlag = ZBUS_NOTICES_OWN.SET_WRITE_FLAG;
                                            }
                                        }



                                    }
                                    else
                                    {
                                        // Handler messages get address bytes 0 and 1 cleared; the
                                        // original values are passed separately as command_s and
                                        // srcAddrIndex.
                                        messageAdres[1] = messageAdres[0] = 0;
                                        MessageProg(currentTask,
                                              GetString.getMessageByCode(command1[7]),
                                              messageAdres, command_s, srcAddrIndex, detectCommand, temp);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    StringBuilder sbErr = new StringBuilder(); sbErr.AppendFormat("{0}{1}ReadInfo->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:"); sbErr.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", ex.TargetSite, ex.Message, ex.Source, ex.TargetSite.DeclaringType, ex.StackTrace);
                                    PelreVikMain.AddUserLogEntry(sbErr.ToString());
                                }
                                #endregion
                               #endregion
                            }
                            else
                            {
                                // With the port disconnected, the frame is only logged; the
                                // finally below still removes it.
                                PelreVikMain.AddUserLogEntry(String.Format("{0}{1}  {2}ReadInfo->Извещение удаляется из очереди(потеря связи с COM)", " %%", "_DRV_WARNING_ ", " _F:"));
                            }
                        }
                        catch (Exception ex)
                        {
                            StringBuilder sbErr = new StringBuilder(); sbErr.AppendFormat("{0}{1}ReadInfo->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:"); sbErr.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", ex.TargetSite, ex.Message, ex.Source, ex.TargetSite.DeclaringType, ex.StackTrace);
                            PelreVikMain.AddUserLogEntry(sbErr.ToString());
                        }
                        finally
                        {
                            try
                            {
                                // Runs on success, failure and disconnection alike, so each peeked
                                // frame is removed exactly once from the head.
                                lock (lockerOutQueue)
                                {
                                    if (outQueue.Count > 0) outQueue.Dequeue();
                                }
                                Thread.Sleep(1);
                            }
                            catch { }
                        }
                        #endregion
                    }
                    else
                    {
                        // A head frame too short to parse is removed without being processed.
                        if (qqoutcount > 0 && command1!=null)
                        {
                            
                            lock (lockerOutQueue)
                            {
                                if (outQueue.Count > 0) outQueue.Dequeue();
                            }
                        }

                        abort = AbortFlag;
                        if (abort) 
                        { break; }
                        // 200 ms back-off when there is nothing usable to read.
                        Thread.Sleep(200);
                    }
                    abort = AbortFlag;
                    if (abort) 
                    { break; }
                    
                }
                catch (Exception ex)
                {
                    StringBuilder sbErr = new StringBuilder(); sbErr.AppendFormat("{0}{1}ReadInfo->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:"); sbErr.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}", ex.TargetSite, ex.Message, ex.Source, ex.TargetSite.DeclaringType, ex.StackTrace);
                    PelreVikMain.AddUserLogEntry(sbErr.ToString());
                    
                }
                finally
                {
                }
            }
            // Final log line when the loop exits on AbortFlag.
            sb1.AppendFormat("{0}{1}ReadInfo  ->{2}{3} поток закрыт ", "_DRV_WARNING_ ", " _F:", " _COM:", (propAll != null ? propAll.GetOPisConnect() : port.ToString()));
            PelreVikMain.AddUserLogEntry(sb1.ToString());
            #endregion
        }
    }
}
