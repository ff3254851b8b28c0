/*
 * Reads a device's active journals through a state machine that advances one step per call.
 * DoArrayCommandList is called repeatedly for a task and picks the journal that matches the task's
 * command. While the task is in WAIT_SEND_BLOK, it hands each step to DoReadActiveJur, which moves
 * the journal's ReadFlag forward by queuing page-count and page-read commands and checking the
 * returned status. The task's StatOwnbaseAction drives the outer method and the journal's ReadFlag
 * drives the inner one; the terminal flags are what turn the task into OK or ERROR. Progress
 * reaches the user interface only as ModifiProgressBar objects posted through uiContext, and the
 * remaining methods handle B1 replies by device type, guard inQueueCorrected with lockerInQueue,
 * and mark a device offline or masked from its parent board's journals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using CynoVio;
using ZBUS;
using PelreVik;
using PelreVik.Properties;

namespace PelreVik
{
    public partial class DeviceWorker
    {

        //*******************************-функции обработки комманд-***********************************


        public void InStatusPanel(BaseAction task)
        {
            // Reports the task's progress with CurrentAnswer left at zero.
            InStatusPanel(task, 0);
        }
        /// <summary>
        /// Builds a progress snapshot from the task's command, timing and device position with an
        /// empty label text. It posts the snapshot to the parent's UpdateProgress through uiContext
        /// instead of calling the parent directly, so the update is queued on that context rather
        /// than run on the worker's thread.
        /// </summary>
        public void InStatusPanel(BaseAction task, Byte number)
        {
            ModifiProgressBar paraProgr = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, "",
                                                                task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
            // number reaches the UI as CurrentAnswer; the one-argument overload always passes 0.
            paraProgr.CurrentAnswer = number;
            uiContext.Post(parent.UpdateProgress, paraProgr);
        }
        /// <summary>
        /// Builds the same snapshot as InStatusPanel but posts it to ResetProgress, and
        /// CurrentAnswer is not set.
        /// </summary>
        public void InStatusPanelReset(BaseAction task)
        {
            ModifiProgressBar paraProgr = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, "",
                                                                task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
            uiContext.Post(parent.ResetProgress, paraProgr);
        }
        //функция обработчик для моих комманд - расчитанна на 
        //использование комманд только в сторону устройств
        public void DoArrayCommandList(BaseAction task)
        {
            // Holds the DevCurrent journal that matches the command. It stays null for any other
            // command, which sends the UNKNOWN state to ERROR_INITCOMPLETE below.
            ActiveStateJur currentJur = null;
            try
            {
                // On the first pass (state UNKNOWN), the task is pointed at the first device of
                // its list before anything reads DevCurrent.
                if (task.StatOwnbaseAction == ZBUS_NOTICES_OWN.UNKNOWN)
                    task.GetDevFromList(0);

                if (task.DevCurrent != null)
                {
                    // Each read command maps to one journal object of the device:
                    // READ_JURNAL_FAULT to MJur, READ_JURNAL_MASK to MaskJurr, READ_JURNAL_FIRE to
                    // FJur, READ_JURNAL_A to AbJur, READ_JURNAL to CommonJur, READ_JURNAL_A_ALL to
                    // AutomaticJur.
                    switch (task.Command)
                    {
                        case SELECTED_ACTION.READ_JURNAL_FAULT:
                            currentJur = task.DevCurrent.MJur;
                            break;
                        case SELECTED_ACTION.READ_JURNAL_MASK:
                            currentJur = task.DevCurrent.MaskJurr;
                            break;
                        case SELECTED_ACTION.READ_JURNAL_FIRE:
                            currentJur = task.DevCurrent.FJur;
                            break;
                        case SELECTED_ACTION.READ_JURNAL_A:
                            currentJur = task.DevCurrent.AbJur;
                            break;
                        case SELECTED_ACTION.READ_JURNAL:
                            currentJur = task.DevCurrent.CommonJur;
                            break;
                        case SELECTED_ACTION.READ_JURNAL_A_ALL:
                            currentJur = task.DevCurrent.AutomaticJur;
                            break;
                        default:
                            break;
                    }
                    ModifiProgressBar paraProgr;
                    // States advance as UNKNOWN to WAIT_SEND_BLOK (or ERROR_INITCOMPLETE),
                    // WAIT_SEND_BLOK until the ReadFlag is terminal, then INITCOMPLETE to OK or
                    // ERROR_INITCOMPLETE to ERROR with a final progress post. Any other state,
                    // such as the WAIT_QUERY set by DoReadActiveJur while a command is
                    // outstanding, is left unchanged by this switch.
                    switch (task.StatOwnbaseAction)
                    {
                        case ZBUS_NOTICES_OWN.UNKNOWN:
                            // Only devices that pass isPoType are read. Resetting ReadFlag to
                            // Unknown makes the next DoReadActiveJur call start with Clear and a
                            // new page-count query.
                            if ((GetString.isPoType(task.DevCurrent.DevType)) && (currentJur != null))
                            {
                                PelreVikMain.AddUserLogEntry(string.Format("ActiveStateJur:Clear для {1} task.statOwn {0}",task.StatOwnbaseAction,currentJur.TJur));
                                currentJur.ReadFlag = FlagReadJur.Unknown;
                                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.WAIT_SEND_BLOK;
                                paraProgr = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, GetString.GetTextForProgressLabel(2, task),
                                                                                    task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
                                // Resets the UI progress with label text number 2 for the read
                                // that starts now.
                                uiContext.Post(parent.ResetProgress, paraProgr);
                            }
                            else
                                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                            break;
                        case ZBUS_NOTICES_OWN.WAIT_SEND_BLOK:
                            if (GetString.isPoType(task.DevCurrent.DevType))
                            {
                                
                                // DoReadActiveJur performs one step of the journal read. Only its
                                // terminal flags end this state, and AllSizeJurErrorReseived is
                                // the only one mapped to failure.
                                DoReadActiveJur(task);
                                if (currentJur.ReadFlag == FlagReadJur.AllSizeJurReseived)
                                    task.StatOwnbaseAction = ZBUS_NOTICES_OWN.INITCOMPLETE;
                                if (currentJur.ReadFlag == FlagReadJur.AllSizeJurErrorReseived)
                                    task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                

                            }
                            else
                                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;

                            break;
                        case ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE:
                            task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;

                            // Final failure report with label text number 6; the device shown
                            // comes from GetRefDevFromList at the current list position.
                            paraProgr = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, GetString.GetTextForProgressLabel(6, task),
                                                                                task.GetDevCount(), task.CurrentDeviceInList, task.GetRefDevFromList(task.CurrentDeviceInList), task.startTime);
                            uiContext.Post(parent.UpdateProgress, paraProgr);
                            break;
                        case ZBUS_NOTICES_OWN.INITCOMPLETE:
                            task.StatOwnbaseAction = ZBUS_NOTICES_OWN.OK;
                            // Success report with label text number 5, posted once as the state
                            // moves to OK.
                            paraProgr = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, GetString.GetTextForProgressLabel(5, task),
                                                                                    task.GetDevCount(), task.CurrentDeviceInList, task.GetRefDevFromList(task.CurrentDeviceInList), task.startTime);
                            uiContext.Post(parent.UpdateProgress, paraProgr);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // With no current device, even after GetDevFromList(0) on the first pass, the
                    // task fails at once.
                    task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
                }


            }
            catch (Exception ex)
            {
                // Any exception ends the task as ERROR. The log names the connection through
                // propAll when it is set, otherwise the port.
                PelreVikMain.AddUserLogEntry(string.Format("DoArrayCommandList-> {0} {1}", propAll != null ? propAll.GetOPisConnect() : port.ToString(), ex.ToString()));
                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;

            }
        }
        /// <summary>
        /// Advances the active journal read by one step per call, driven by the journal's ReadFlag.
        /// It queues at most one command per call through task.FormWaitCommand and learns the
        /// outcome on a later call from task.ClearStatus.
        /// </summary>
        public void DoReadActiveJur(BaseAction task)
        {
            ActiveStateJur aktiveJu=null;
            bool isAdd;
            // Two-byte payload for the page request, filled with the page number by BitConverter
            // in the machine's byte order.
            byte[] data_add = new byte[2];
            BaseDevice deviceJ = null;
            byte indexDevJ=0;
            PH_DRV_STATE_CONF_SIZE stat;
            // Number of commands still in the task's send list, read once per call. Zero lets a
            // sending step proceed even when GetKodSend returns 0.
            Int32 KolSendFirie;
            try
            {
                
                
                // Picks the same journal as DoArrayCommandList, but only for isPoType devices. For
                // any other command or device aktiveJu stays null, and the task is set to ERROR
                // below.
                if (task.Command == SELECTED_ACTION.READ_JURNAL_FAULT)
                    if (task.DevCurrent != null)
                        if (GetString.isPoType(task.DevCurrent.DevType))
                        {
                            aktiveJu = task.DevCurrent.MJur;
                            deviceJ = task.DevCurrent;
                        }
                if (task.Command == SELECTED_ACTION.READ_JURNAL_A)
                    if (task.DevCurrent != null)
                        if (GetString.isPoType(task.DevCurrent.DevType))
                        {
                            aktiveJu = task.DevCurrent.AbJur;
                            deviceJ = task.DevCurrent;
                        }
                if (task.Command == SELECTED_ACTION.READ_JURNAL_FIRE)
                    if (task.DevCurrent != null)
                        if (GetString.isPoType(task.DevCurrent.DevType))
                        {
                            aktiveJu = task.DevCurrent.FJur;
                            deviceJ = task.DevCurrent;
                        }

                if (task.Command == SELECTED_ACTION.READ_JURNAL_MASK)
                    if (task.DevCurrent != null)
                        if (GetString.isPoType(task.DevCurrent.DevType))
                        {
                            aktiveJu = task.DevCurrent.MaskJurr;
                            deviceJ = task.DevCurrent;
                        }
                if (task.Command == SELECTED_ACTION.READ_JURNAL)
                    if (task.DevCurrent != null)
                        if (GetString.isPoType(task.DevCurrent.DevType))
                        {
                            aktiveJu = task.DevCurrent.CommonJur;
                            deviceJ = task.DevCurrent;
                        }
                if (task.Command == SELECTED_ACTION.READ_JURNAL_A_ALL)
                    if (task.DevCurrent != null)
                        if (GetString.isPoType(task.DevCurrent.DevType))
                        {
                            aktiveJu = task.DevCurrent.AutomaticJur;
                            deviceJ = task.DevCurrent;
                        }

                if (aktiveJu != null)
                {
                    KolSendFirie = task.ListCommandSendCount();
                    // The journal's TJur enum value, cut to a byte, goes into each queued query as
                    // the journal selector.
                    indexDevJ = (Byte)Convert.ToInt32(aktiveJu.TJur);

                    switch (aktiveJu.ReadFlag)
                    {
                        // The first step only empties the journal; the count query is sent on the
                        // next call.
                        case FlagReadJur.Unknown:
                            aktiveJu.Clear();
                            aktiveJu.ReadFlag = FlagReadJur.SendQueryKolPageJur;
                            break;

                        case FlagReadJur.SendQueryKolPageJur:
                            // Each sending step waits until GetKodSend reports a nonzero code or
                            // the send list is empty, and then until ClearStatus no longer returns
                            // S_WAIT. A new command is therefore queued only after the previous
                            // exchange has settled.
                            if ((task.GetKodSend() != 0) || (KolSendFirie == 0))
                            {
                                stat = task.ClearStatus();
                                if (stat != PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                {
                                    // Setting WAIT_QUERY, queuing the page-count query and moving
                                    // the flag to the waiting state happen together under the
                                    // worker's lock, so the reply status is examined on a later
                                    // call.
                                    lock (this)
                                    {
                                        task.StatOwnbaseAction = ZBUS_NOTICES_OWN.WAIT_QUERY;
                                        //CB==0                                                     Number Command Get(1)          AP high all adresedat  A1(Type jur)           A0 Start point         D0 D1
                                        isAdd = task.FormWaitCommand(deviceJ, false, (Byte)0x10, (Byte)0xB7, 0xFF, 0x00,
                                        indexDevJ, null, ZBUS_NOTICES_OWN.WAIT_SEND_BLOK);
                                        aktiveJu.ReadFlag = FlagReadJur.WaitReseivedQueryKolPageJur;
                                    }
                                }
                            }
                            break;
                        case FlagReadJur.WaitReseivedQueryKolPageJur:
                            if ((task.GetKodSend() != 0) || (KolSendFirie == 0))
                            {
                                stat = task.ClearStatus();
                                if (stat != PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                {
                                    // A journal marked NotCanRead, or any status other than
                                    // S_SUCCESS, ends the read with AllSizeJurReseived, which
                                    // DoArrayCommandList treats the same as a full read.
                                    if ((aktiveJu.Can_read == TypeReadJur.NotCanRead) || (stat != PH_DRV_STATE_CONF_SIZE.S_SUCCESS))
                                    {
                                        aktiveJu.ReadFlag = FlagReadJur.AllSizeJurReseived;
                                    }
                                    else
                                    {
                                        // нет общего - нет автоматического
                                        if ((aktiveJu.TJur != Type_Active_Jurnal.Common) && (aktiveJu.TJur != Type_Active_Jurnal.AutomaticAll))
                                        {
                                            // For paged journals (all but Common and
                                            // AutomaticAll), the start time is reset to DateTime's
                                            // default value before the page loop is announced with
                                            // label text number 4.
                                            task.startTime = new DateTime();
                                            ModifiProgressBar paraProgr = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, GetString.GetTextForProgressLabel(4, task),
                                                                                task.GetDevCount(), task.CurrentDeviceInList, deviceJ, task.startTime);
                                            uiContext.Post(parent.UpdateProgress, paraProgr);

                                            // Pages are requested starting from 1; with KolPage 0
                                            // there is nothing to fetch and the read is complete.
                                            if (aktiveJu.KolPage > 0)
                                            {
                                                // Example: page 1 gives data_add {0x01, 0x00} on a
                                                // little-endian machine.
                                                BitConverter.GetBytes((Int16)1).CopyTo(data_add, 0);
                                                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.WAIT_QUERY;
                                                //CB==0                                                     Number Command Get(1)          AP high all adresedat  A1(Type jur)           A0 Start point         D0 D1
                                                isAdd = task.FormWaitCommand(deviceJ, false, (Byte)0x08, (Byte)0xB4, 0xFF, 0x00,
                                                    indexDevJ, data_add, ZBUS_NOTICES_OWN.WAIT_SEND_BLOK);
                                                aktiveJu.ReadFlag = FlagReadJur.WaitReseivedQueryAllSizeJur;
                                            }
                                            else
                                                aktiveJu.ReadFlag = FlagReadJur.AllSizeJurReseived;
                                        }
                                        else
                                        {
                                            // Common and AutomaticAll journals are not paged here.
                                            // TimeJur starts their read, and the
                                            // FirstSAizeJurReseived step then polls
                                            // AllSizeJurReseived until it reports done.
                                            aktiveJu.TimeJur(task);
                                            aktiveJu.ReadFlag = FlagReadJur.FirstSAizeJurReseived;
                                        }
                                    }
                                }
                            }
                            break;
                            case FlagReadJur.FirstSAizeJurReseived:
                            // Polled on every call; the flag stays unchanged until the journal
                            // reports its full size received.
                            if (aktiveJu.AllSizeJurReseived(task))
                            {
                                aktiveJu.ReadFlag = FlagReadJur.AllSizeJurReseived;
                            }            
                            break;
                        case FlagReadJur.WaitReseivedQueryAllSizeJur:
                            if ((task.GetKodSend() != 0) || (KolSendFirie == 0))
                            {
                                stat = task.ClearStatus();
                                if (stat != PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                {
                                    // Same rule as for the count reply: NotCanRead or a status
                                    // other than S_SUCCESS ends the page loop as a completed read.
                                    if ((aktiveJu.Can_read == TypeReadJur.NotCanRead) || (stat != PH_DRV_STATE_CONF_SIZE.S_SUCCESS))
                                    {
                                        aktiveJu.ReadFlag = FlagReadJur.AllSizeJurReseived;
                                    }
                                    else
                                    {
                                        // Requests the page after KolRow while KolPage exceeds it.
                                        // Example: KolPage 3 and KolRow 1 send page 2, and once
                                        // KolRow reaches 3 the read is complete. The flag stays
                                        // WaitReseivedQueryAllSizeJur, so each settled reply loops
                                        // back here.
                                        if (aktiveJu.KolPage > aktiveJu.KolRow)
                                        {
                                            BitConverter.GetBytes((Int16)(aktiveJu.KolRow + 1)).CopyTo(data_add, 0);
                                            task.StatOwnbaseAction = ZBUS_NOTICES_OWN.WAIT_QUERY;
                                            //CB==0                                                     Number Command Get(1)          AP high all adresedat  A1(Type jur)           A0 Start point         D0 D1
                                            isAdd = task.FormWaitCommand(deviceJ, false, (Byte)0x08, (Byte)0xB4, 0xFF, 0x00,
                                                indexDevJ, data_add, ZBUS_NOTICES_OWN.WAIT_SEND_BLOK);
                                            aktiveJu.ReadFlag = FlagReadJur.WaitReseivedQueryAllSizeJur;
                                        }
                                        else
                                            aktiveJu.ReadFlag = FlagReadJur.AllSizeJurReseived;
                                    }
                                }
                            }
                            break;
                        // Any flag without a case here, such as AllSizeJurReseived, fails the
                        // task. DoArrayCommandList stops calling this method once it has seen a
                        // terminal flag.
                        default:
                            task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
                            break;
                    }
                    bool taked = false;

                    try
                    {
                        // Runs after every step, whatever the flag, under task.lockCommandList.
                        // The taked flag makes sure Monitor.Exit is called only when Monitor.Enter
                        // actually took the lock.
                        Monitor.Enter(task.lockCommandList, ref taked);
                        //ответ на команду успешно получен - снимаем приоритетность комманды
                        task.NewCommandCanOrNotCanSend(deviceJ);
                    }
                    finally
                    {
                        if (taked)
                        {
                            Monitor.Exit(task.lockCommandList);
                        }
                    }
                    // Logs the selector, flag, page count, rows read and readability after each
                    // step, to trace the read.
                    PelreVikMain.AddUserLogEntry(string.Format("after send DoReadActiveJur-> A1 {0} ReadFlag {1} KP {2} rR {3} CanREad {4}",indexDevJ,aktiveJu.ReadFlag,aktiveJu.KolPage,aktiveJu.KolRow,aktiveJu.Can_read));
                }
                else
                {
                    // No journal was chosen (another command, no device, or a non-PO device), so
                    // the task fails.
                    task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
                }


            }
            catch (Exception ex)
            {
                PelreVikMain.AddUserLogEntry(string.Format("DoReadActiveJur-> {0} {1}", propAll != null ? propAll.GetOPisConnect() : port.ToString(), ex.ToString()));
                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;

            }
        }
        /// <summary>
        /// Shows a modal message box on the calling thread and returns the button the user pressed.
        /// </summary>
        public DialogResult MessageDBox(string errText, string strMess, MessageBoxButtons okC, MessageBoxIcon Inf)
        {
            return MessageBox.Show(errText, strMess, okC, Inf);
        }

        /// <summary>
        /// Empties inQueueCorrected under lockerInQueue. The taked flag makes Monitor.Exit follow
        /// only a successful Enter, even if Enter throws.
        /// </summary>
        public void ClearListCommandSend()
        {
            bool taked = false;
            try
            {
                Monitor.Enter(lockerInQueue, ref taked);
                inQueueCorrected.Clear();
            }
            finally
            {
                if (taked)
                {
                    Monitor.Exit(lockerInQueue);
                }
            }

        }
        /// <summary>
        /// Counts inQueueCorrected under the same lock, so it never reads the queue while another
        /// holder of lockerInQueue changes it. The returned count can be out of date as soon as the
        /// lock is released.
        /// </summary>
        public int  GetCountListCommandSend()
        {
            int result = 0;
            bool taked = false;
            try
            {
                Monitor.Enter(lockerInQueue, ref taked);
                result=inQueueCorrected.Count();
            }
            finally
            {
                if (taked)
                {
                    Monitor.Exit(lockerInQueue);
                }
            }
            return result;

        }

        /// <summary>
        /// Reacts to a B1 reply according to the type of the answering device. A0, A1 and data come
        /// from the reply, while currentTask's command decides which check applies. Other device
        /// types are ignored.
        /// </summary>
        public void MessageProg_B1(BaseDevice dev, ZBUS_NOTICES kod, byte A0, byte A1, byte[] data, byte[] dt)
        {
            // Ku is used only as an offset into data in the REMOTE_TABLE case.
            byte Ku = dev.KolParentCU();
            string messageBoxshowText;
            switch (dev.DevType)
            {
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:
                    //информация, пришедшая из платы, в запрос состояния, не включает информации о встроенном адаптере
                    if ((currentTask != null) && ((currentTask.Command == SELECTED_ACTION.WRITE_CONFIG)
                                        || (currentTask.Command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)))
                    {
                        // During a configuration write, a reply shorter than 7 bytes from a board
                        // that parent reports as having an inner adapter only logs and shows a
                        // warning; this method does not stop the write.
                        if ((data.Length < 7) && (parent.isAdapterInner(dev.FullAdress)))
                        {
                            //у платы ОВиП есть встроенный адаптер,
                            //при записи конфигурации требуется предупредить пользвателя, что адаптер конфигурироваться не будет
                            messageBoxshowText = "Плата не содержит встроенного адаптера, тома конфигурации адаптера записываться не будут";
                            PelreVikMain.AddUserLogEntry(string.Format("WARNING MessageProg_B1->  {0} {1}", StaticFunction.getAddressFields(dev.FullAdress), messageBoxshowText));
                            // The message box is modal and blocks this thread until the user
                            // closes it.
                            MessageBox.Show(messageBoxshowText,
                                            Resources._str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    // During configuration reads, the same short reply adjusts the board's
                    // expected configuration size through ModifySizeConf_Plat instead of warning
                    // the user.
                    if ((currentTask != null) && ((currentTask.Command == SELECTED_ACTION.READ_CONFIG_ALL)
                                        || (currentTask.Command == SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT)
                                        || (currentTask.Command == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT)))
                    {
                        //информация, пришедшая из платы, в запрос состояния, не включает информации о встроенном адаптере
                        if ((data.Length < 7) && (parent.isAdapterInner(dev.FullAdress)))
                        {
                            //у платы ОВиП есть встроенный адаптер,
                            currentTask.ModifySizeConf_Plat(34, 
                                                            0, null);
                        }
                    }
                    break;
                // KolDopBT is read from data at offset Ku + 2, so data must hold at least Ku + 3
                // bytes; for example, Ku 1 reads data[3].
                case ZBUS.DEVICES.REMOTE_TABLE:
                    //считаем кол расширителей 
                    dev.KolDopBT = data[Ku + 2];
                    PelreVikMain.AddUserLogEntry(string.Format("MessageProg_B1-> ДЛя ВТ с адресом {0} определили число ВТП {1}", StaticFunction.getAddressFields(dev.FullAdress), dev.KolDopBT));
                    break;
                case ZBUS.DEVICES.PH_INPUT_CD:
                    //обработка ошибочной записи - на ПСА-8 при записи во время сработки
                    if ((currentTask != null) && ((currentTask.Command == SELECTED_ACTION.WRITE_CONFIG)
                                        || (currentTask.Command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)))
                    {
                        // Checked only during configuration writes. The length test keeps data[2]
                        // readable before it is compared with 0xB3.
                        if ((data != null) && (data.Length > 2) && (data[2] == 0xB3))
                        {
                            //код 0xB3 - устройство отключено - надо сбросить счетчик записанных байт текущего задания
                            //и установить признак - ошибки записи
                            if ((A1 == 0) && (A0 == 0))
                            {
                                // Only a reply with A1 = A0 = 0 that belongs to the task's current
                                // device resets the write. Both the task's device and the
                                // answering dev are marked, which covers the case where they are
                                // not the same instance, and the task's send list is cleared.
                                if ((currentTask.DevCurrent != null) && (currentTask.DevCurrent.FullAdress == dev.FullAdress))
                                {
                                    currentTask.DevCurrent.StatWriteProg = StateProg.WRITED_ERROR;
                                    currentTask.DevCurrent.StatDev = StateDev.MASKED;
                                    currentTask.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                    dev.StatWriteProg = StateProg.WRITED_ERROR;
                                    dev.StatDev = StateDev.MASKED;
                                    dev.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                    currentTask.ListCommandSendClear();

                                }
                            }
                            // The warning is shown for every 0xB3 reply during a write, even when
                            // the address check above did not mark any device.
                            messageBoxshowText = "Запись не произведена. Устройство отключено";
                            PelreVikMain.AddUserLogEntry(string.Format("WARNING MessageProg_B1->  {0} {1} StatDev {2} StatWriteProg {3} StatOwn {4} ", StaticFunction.getAddressText(dev.FullAdress), messageBoxshowText, dev.StatDev, dev.StatWriteProg, dev.StatOwn));
                            MessageBox.Show(messageBoxshowText,
                                            Resources._str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Функция проверяет соответствиет флагов статуса журнала аварий, журнала сбоев и 
        /// журнала масок платы и текущего устройства
        /// Задача - в процессе опроса при первом чтении журналов состояния статус устройства может не 
        /// соответствовать статусу платы
        /// </summary>
        /// <param name="task"></param>
        public void WorkOfflineMaskStateInActiveJur(BaseAction task)
        {
            
            //если состояние платы <> состоянию устройства,является плата устройством - необходимо провести корректировку
            
            if (task.DevCurrent != null)
            {
                // task.ParentPlat supplies the board whose MJur and MaskJurr are queried; when it
                // is null, no check or change happens.
                BaseDevice parentDev=null;
                parentDev= task.ParentPlat;
                    
                
                // adrCUno stays 0 for CU-type devices and for addresses that fit in two bytes.
                byte adrCUno = 0;

                // PO and adapter devices are not checked and only produce a log entry.
                if (!(GetString.isPoType(task.DevCurrent.DevType))
                    && (!(GetString.isAdapterType(task.DevCurrent.DevType))))
                {
                    if (!(GetString.isCuType(task.DevCurrent.DevType)))
                    {
                        UInt64 ppP;
                        // The second byte of FullAdress is used as the CU number only when the
                        // address spans more than two bytes. Example: 0x0A0305 gives ppP 0x0A03,
                        // adrCUno 0x03 and Address 0x05, while 0x0305 gives ppP 0x03, so adrCUno
                        // stays 0.
                        ppP = task.DevCurrent.FullAdress / (0x100);
                        if (ppP > 0xff)
                        {
                            adrCUno = (byte)(ppP % 0x100);
                        }
                    }
                    
                    // Low byte of the address, passed together with adrCUno to the parent's
                    // journal checks with A1 and A0 fixed at 0.
                    byte Address = (byte)(task.DevCurrent.FullAdress % (0x100));
                    
                    
                    if (parentDev != null)
                    {
                        PelreVikMain.AddUserLogEntry(string.Format("WorkOfflineMaskStateInActiveJur->у {1} для платы {0} проверяем adrCU {2}, Address {3}, A1 {4}, A0 {5} ",
                            parentDev.FullAdress, StaticFunction.getAddressText(task.DevCurrent.FullAdress), adrCUno, Address, 0, 0));
                        // Offline in the parent's fault journal takes precedence and sets both
                        // ERROR_INITCOMPLETE and StatDev OFFLINE. The mask check runs only
                        // otherwise, and it changes StatOwn alone.
                        if ((parentDev.MJur != null) && (parentDev.isOfflineState(adrCUno, Address,0,0)))
                        {
                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                            task.DevCurrent.StatDev = StateDev.OFFLINE;
                            PelreVikMain.AddUserLogEntry(string.Format("WorkOfflineMaskStateInActiveJur-> in ERROR_INITCOMPLETE, STATE_OFFLINE"));
                        }
                        else
                        {
                            if ((parentDev.MaskJurr != null) && (parentDev.isMaskState(adrCUno, Address, 0, 0)))
                            {
                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                PelreVikMain.AddUserLogEntry(string.Format("WorkOfflineMaskStateInActiveJur-> in MASK_INITCOMPLETE"));
                            }
                        }
                    }
                }
                else
                {
                    // Reached for PO and adapter devices; the log entry is the only effect.
                    PelreVikMain.AddUserLogEntry(string.Format("WorkOfflineMaskStateInActiveJur-> проверка не производилась - родительская поата не найдена"));
                }
                

            }
            else
            {
                // Without a current device the task fails. With a device, this method never
                // changes StatOwnbaseAction.
                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
            }
        }

    }
}
