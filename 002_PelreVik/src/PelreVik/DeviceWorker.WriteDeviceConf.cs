/*
 * Writes configuration to one device as a step machine whose current step is kept in
 * task.DevCurrent.StatOwn. Each call runs at most one step of the switch, queues commands on the
 * task through FormWaitCommand, and stores the next step so that later calls continue from it. A
 * waiting step acts only when the task reports a nonzero send code or an empty send list, and
 * ClearStatus returns something other than S_WAIT; it then branches on fault or success. The
 * sequence reads the device state, brings the device into configuration mode, writes every
 * configuration page, reads the pages back, and for some device types ends with a reset or a
 * repeated mode command. Once IsSelfConfOwn reports true, the END_CONF block maps the final
 * StatOwn to StatWriteProg and TaskDoResult and sets task.StatOwnbaseAction to END_CONF, while the
 * send list is only counted or handed to NewCommandCanOrNotCanSend under task.lockCommandList.
 */
using System;


namespace PelreVik
{
    public partial class DeviceWorker
    {
        /// <summary>
        /// Advances the configuration write of task.DevCurrent by one step and returns nothing;
        /// progress is reported only through device fields, task.StatOwnbaseAction, TaskDoResult,
        /// the status panel and the user log. A null DevCurrent ends the task at once. Any
        /// exception inside the main block is logged, the device is set to ERROR_INITCOMPLETE and
        /// the task to END_CONF.
        /// </summary>
        public void WriteOneDeviceConf(BaseAction task)
        {
            // Keys of the device's configuration pages, taken from GetKeyAll wherever pages are
            // written, read back or reported. The loops index it with a count taken from
            // SizeConfSizeCount, not with confKey.Length.
            uint[] confKey;
            // The count i is reused. It first holds the number of commands in the send list, read
            // under the lock, which the step gates compare with zero. The page-handling steps
            // overwrite it with the page count, and WAIT_ALL_CONFSIZE may refresh it from the send
            // list again.
            int i = 0;

            BaseDevice devCur = null;
            // Set only to pick a parent device whose address goes into the log text: ParentPlat
            // when it is present, otherwise the first device from GetRefDevFromList(0).
            BaseDevice plat = null;
            // Receives the FormWaitCommand results, none of which are examined. It is later reused
            // as the lock-taken flag for the final Monitor.Enter.
            bool b;
            // Holds the result of ClearStatus or GetOpisCommandParam. S_WAIT means the last queued
            // command has not finished, and every step treats S_WAIT as "do nothing yet".
            PH_DRV_STATE_CONF_SIZE temp_state;
            // GetOpisCommandParam fills these with the parameters of the last described command.
            // In WAIT_ALL_CONFSIZE, A0 and A1 identify the page whose read failed.
            byte A0 = 0, A1 = 0, A2 = 0, A3 = 0, A4 = 0;
            if (task.DevCurrent != null)
            {
                {
                    // devCur holds the DevCurrent reference taken at entry. The code below sets
                    // StatOwn and StatDev through both names.
                    devCur = task.DevCurrent;
                    // Everything up to the final NewCommandCanOrNotCanSend sits inside one try. An
                    // exception anywhere, for example from Array.Copy or from indexing confKey,
                    // lands in the catch at the end.
                    try
                    {
                        // A device whose StatProg is NOT_EXIST skips the step machine. The else
                        // branch ends the task without touching the device's StatOwn or
                        // StatWriteProg.
                        if (!(task.DevCurrent.StatProg == StateProg.NOT_EXIST))
                        {
                            // A device with a parent problem runs no step at all. The else branch
                            // fails it outright.
                            if (!(task.DevCurrent.StatDev == StateDev.UNKNOWN_PARENTPROBLEM))
                            {
                                // The switch runs only while IsSelfConfOwn is false. The END_CONF
                                // region tests it again after the switch, so a step that reaches a
                                // final state is wrapped up in the same call rather than the next
                                // one.
                                if (!devCur.IsSelfConfOwn())
                                {

                                    // Extra handling for devices in the initialization wait list
                                    // whose last answer code was REPEAT_COMMAND, checked before
                                    // the regular step runs.
                                    if (IsDeviceInizializeWaitList(task.DevCurrent.FullAdress))
                                    {
                                        if ((task.GetKodReceive() == (int)ZBUS.UART_KOD_ANSW.REPEAT_COMMAND) && task.GetStateOpisCommand() == PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                        {
                                            // A repeat answer while the command is still S_WAIT
                                            // returns at once. This skips the switch, END_CONF and
                                            // the final NewCommandCanOrNotCanSend, so nothing
                                            // changes until a later call.
                                            return;
                                        }

                                        if ((task.GetKodReceive() == (int)ZBUS.UART_KOD_ANSW.REPEAT_COMMAND) && task.GetStateOpisCommand() == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                        {
                                            // A repeat answer on a faulted command clears the
                                            // status and forces ERROR_SAVECOMPLETE. The switch
                                            // below then turns that into ERROR_INITCOMPLETE in
                                            // this same call.
                                            temp_state = task.ClearStatus();
                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                        }
                                    }
                                    // Monitor.Enter with a ref flag needs the flag to be false on
                                    // entry. The finally block releases the monitor only if Enter
                                    // actually took it, so the count is read consistently with
                                    // other users of lockCommandList.
                                    bool isLockCommandList = false;
                                    try
                                    {
                                        System.Threading.Monitor.Enter(task.lockCommandList, ref isLockCommandList);
                                        i = task.ListCommandSendCount();
                                    }
                                    finally
                                    {
                                        if (isLockCommandList)
                                            System.Threading.Monitor.Exit(task.lockCommandList);
                                    }

                                    // Each case handles one step. Most waiting steps act only when
                                    // GetKodSend() is nonzero or the send list was empty (i == 0),
                                    // and then only once ClearStatus returns something other than
                                    // S_WAIT. A pending command therefore leaves StatOwn unchanged
                                    // for the next call.
                                    switch (task.DevCurrent.StatOwn)
                                    {
                                        // Starting step. Devices that are offline, masked or with
                                        // a parent problem go straight to ERROR_INITCOMPLETE. The
                                        // switch has no case for that state; END_CONF picks it up
                                        // once IsSelfConfOwn reports true.
                                        case ZBUS_NOTICES_OWN.UNKNOWN:
                                            {
                                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.RESET_INIZIALISE;
                                                if (task.DevCurrent.StatDev == StateDev.OFFLINE || task.DevCurrent.StatDev == StateDev.MASKED || task.DevCurrent.StatDev == StateDev.UNKNOWN_PARENTPROBLEM)
                                                {
                                                    task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                                }

                                                // The panel is reset here and again when page
                                                // writing starts, whereas the other steps only
                                                // update it through InStatusPanel.
                                                InStatusPanelReset(task);
                                                break;
                                            }
                                        case ZBUS_NOTICES_OWN.RESET_INIZIALISE:
                                            {
                                                // Nothing happens while the previous command is
                                                // still S_WAIT.
                                                temp_state = task.ClearStatus();
                                                if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                {
                                                    
                                                    // Earlier verification-size errors are cleared
                                                    // before the first command is queued. The step moves
                                                    // to WAIT_TYPE_READ whatever FormWaitCommand
                                                    // returns.
                                                    devCur.ErrorVerifiSizeConfClear();
                                                    b = task.FormWaitCommand(devCur, false, 10, 187, 255, 0, 0, null, ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE);

                                                    task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_TYPE_READ;
                                                    InStatusPanel(task);
                                                }
                                                break;
                                            }
                                        // Evaluates the first read. S_FAULT logs a warning with
                                        // address and type, and S_NOT_ fails silently; both go to
                                        // ERROR_SAVECOMPLETE. Any other finished state queues the
                                        // command with arguments 14 and 177 and moves to
                                        // WAIT_STATE_READ.
                                        case ZBUS_NOTICES_OWN.WAIT_TYPE_READ:
                                            {
                                                if (task.GetKodSend() != 0 || i == 0)
                                                {
                                                    // The log line begins with the send code in hex, the
                                                    // send-list count and the current StatOwn. The
                                                    // result and the new StatOwn are appended after the
                                                    // decision, so one entry shows the whole transition.
                                                    var sbState = new System.Text.StringBuilder(String.Format("WriteOneDeviceConf->KodSend {0:x}, kolQuery {1}, DevCurrent.StatOwn {2} ",
                                                        task.GetKodSend(), i, task.DevCurrent.StatOwn));
                                                    temp_state = task.ClearStatus();
                                                    if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                    {
                                                        if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                                        {
                                                            PelreVikMain.AddUserLogEntry(String.Format("{2}  {3}WriteOneDeviceConf->Ошибка при чтении типа {4}{0} {1} ",
                                                                ZBUS.StaticFunction.getAddressText(devCur.FullAdress), devCur.DevType,
                                                                "_DRV_WARNING_ ", " _F:", " _ADR:"));
                                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                                        }
                                                        else if (temp_state == PH_DRV_STATE_CONF_SIZE.S_NOT_)
                                                        {
                                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                                        }
                                                        else
                                                        {
                                                            b = task.FormWaitCommand(devCur, false, 14, 177, 255, 0, 0, null, ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE);
                                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_STATE_READ;
                                                        }
                                                        sbState.AppendFormat(" temp_state {0} DevCurrent.StatOwn {1} ", temp_state, task.DevCurrent.StatOwn);
                                                        PelreVikMain.AddUserLogEntry(sbState.ToString());
                                                        InStatusPanel(task);
                                                    }
                                                }
                                                break;
                                            }
                                        // Evaluates the state read. A fault leads to
                                        // ERROR_SAVECOMPLETE. Any other finished result chooses
                                        // MASK_INITCOMPLETE for a masked device and TYPE_READ
                                        // otherwise.
                                        case ZBUS_NOTICES_OWN.WAIT_STATE_READ:
                                            {
                                                if (task.GetKodSend() != 0 || i == 0)
                                                {
                                                    var sbState = new System.Text.StringBuilder(String.Format("WriteOneDeviceConf->KodSend {0:x}, kolQuery {1}, DevCurrent.StatOwn {2} ",
                                                        task.GetKodSend(), i, task.DevCurrent.StatOwn));
                                                    temp_state = task.ClearStatus();
                                                    if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                    {
                                                        if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                                        {
                                                            if (task.DevCurrent.StatOwn != ZBUS_NOTICES_OWN.MASK_INITCOMPLETE)
                                                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                                            sbState.AppendFormat(" temp_state {0} DevCurrent.StatOwn {1} ", temp_state, task.DevCurrent.StatOwn);
                                                            PelreVikMain.AddUserLogEntry(sbState.ToString());
                                                        }
                                                        else if ( ! ( temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT ))
                                                        {
                                                            if (task.DevCurrent.StatDev == StateDev.MASKED)
                                                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.MASK_INITCOMPLETE;
                                                            else
                                                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.TYPE_READ;
                                                            PelreVikMain.AddUserLogEntry(sbState.ToString());
                                                        }
                                                        sbState.AppendFormat(" temp_state {0} DevCurrent.StatOwn {1} ", temp_state, task.DevCurrent.StatOwn);
                                                        PelreVikMain.AddUserLogEntry(sbState.ToString());
                                                        InStatusPanel(task);
                                                    }
                                                    // This reset of StatDev to NOT_DEFINED runs whenever
                                                    // the gate passes, even when ClearStatus returned
                                                    // S_WAIT. OFFLINE, MASKED and UNKNOWN_PARENTPROBLEM
                                                    // are left untouched.
                                                    if (task.DevCurrent.StatDev != StateDev.OFFLINE && task.DevCurrent.StatDev != StateDev.MASKED && task.DevCurrent.StatDev != StateDev.UNKNOWN_PARENTPROBLEM)
                                                    {
                                                        task.DevCurrent.StatDev = StateDev.NOT_DEFINED;


                                                    }
                                                }
                                                break;
                                            }
                                        // TYPE_READ does not look at ClearStatus. Once the gate
                                        // passes, it queues the command with arguments 13 and 188
                                        // and moves to WAIT_UART.
                                        case ZBUS_NOTICES_OWN.TYPE_READ:
                                            {
                                                if (task.GetKodSend() != 0 || i == 0)
                                                {
                                                    b = task.FormWaitCommand(devCur, false, 13, 188, 255, 0, 0, null, ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE);
                                                    task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_UART;
                                                }
                                                break;
                                            }
                                        case ZBUS_NOTICES_OWN.WAIT_UART:
                                            {
                                                if (task.GetKodSend() != 0 || i == 0)
                                                {
                                                    // Reads the described command's state without
                                                    // clearing it first. Only S_FAULT and S_SUCCESS are
                                                    // cleared afterwards, so another finished state such
                                                    // as S_NOT_ stays set for the next ClearStatus.
                                                    task.GetOpisCommandParam(ref A0, ref A1, out temp_state, out A2, out A3, out A4);
                                                    if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT || temp_state == PH_DRV_STATE_CONF_SIZE.S_SUCCESS)
                                                        task.ClearStatus();

                                                    if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                    {
                                                        // A device already in configuration mode skips the
                                                        // mode command and is moved on to CONFCOMMANDSEND2
                                                        // further down.
                                                        if (!devCur.IsConfigMode)
                                                        {
                                                            bool do_conf_comm = true;
                                                            // With DoSendParendReceiveConfig set, the parent is
                                                            // given time to switch the device. On the first call
                                                            // the timer is off and Kod_received is UNKNOWN, so
                                                            // Kod_received becomes EVT_CONFIG_MODE, the timer
                                                            // starts and nothing is sent. Calls while the timer
                                                            // is enabled also send nothing. Once the timer is no
                                                            // longer enabled and Kod_received is not UNKNOWN,
                                                            // do_conf_comm stays true and the command is sent
                                                            // here.
                                                            if (task.DoSendParendReceiveConfig)
                                                            {
                                                                if (!devCur.WaitReceivTimer.Enabled && devCur.Kod_received == ZBUS_NOTICES.UNKNOWN)
                                                                {
                                                                    devCur.Kod_received = ZBUS_NOTICES.EVT_CONFIG_MODE;
                                                                    devCur.WaitReceivTimer.Start();
                                                                    do_conf_comm = false;
                                                                }
                                                                if (devCur.WaitReceivTimer.Enabled)
                                                                    do_conf_comm = false;
                                                            }
                                                            if (do_conf_comm)
                                                            {
                                                                // Kod_received is reset, the command with arguments
                                                                // 140 and 204 is queued, and CONFCOMMANDSEND
                                                                // evaluates its answer on a later call.
                                                                devCur.Kod_received = ZBUS_NOTICES.UNKNOWN;
                                                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.CONFCOMMANDSEND;
                                                                ZBUS_NOTICES_OWN temp = ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE;
                                                                PelreVikMain.AddUserLogEntry(String.Format("{3}  {4}WriteOneDeviceConf->(команда Переход в режим конфигурирования  для {5}{0} Send {6}{1} Reseive {7}{2})",
                                                                    ZBUS.StaticFunction.getAddressText(devCur.FullAdress), ZBUS_COMMANDS.CMD_CFG_MASK, ZBUS_NOTICES.EVT_CONFIG_MODE,
                                                                    " %%", " _F:", " _ADR:", " _K:", " _I:"));

                                                                b = task.FormWaitCommand(devCur, false, 140, 204, 255, 0, 0, null, temp);
                                                            }
                                                            else
                                                            {
                                                                // While waiting, StatOwn stays WAIT_UART so the same
                                                                // check repeats on the next call. The parent chosen
                                                                // here is used only in the log text.
                                                                plat = task.ParentPlat != null ? task.ParentPlat : task.GetRefDevFromList(0);
                                                                PelreVikMain.AddUserLogEntry(String.Format("{3}  {4}WriteOneDeviceConf->(команда Ждем от верхнего {8} перевода в режим конфигурирования   для {5}{0} Send {6}{1:x} Reseive {7}{2:x})",
                                                                    ZBUS.StaticFunction.getAddressText(devCur.FullAdress), ZBUS_COMMANDS.CMD_CFG_MASK, ZBUS_NOTICES.EVT_CONFIG_MODE,
                                                                    " %%", " _F:", " _ADR:", " _K:", " _I:", ZBUS.StaticFunction.getAddressText(plat.FullAdress)));

                                                            }
                                                        }

                                                        // Checked after the send branch, so a device
                                                        // reporting configuration mode moves on to page
                                                        // erasure in this call.
                                                        if (devCur.IsConfigMode)
                                                        {
                                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.CONFCOMMANDSEND2;
                                                        }

                                                        InStatusPanel(task);
                                                    }
                                                }
                                                break;
                                            }
                                        // A fault while the device still does not report
                                        // configuration mode ends with NOT_CAN_INITCOMPLETE, which
                                        // END_CONF turns into WRITED_ERROR and TaskDoResult 3. Any
                                        // other finished result, including a fault when the device
                                        // does report configuration mode, goes on to
                                        // CONFCOMMANDSEND2.
                                        case ZBUS_NOTICES_OWN.CONFCOMMANDSEND:
                                            {
                                                if (task.GetKodSend() != 0 || i == 0)
                                                {
                                                    var sbState = new System.Text.StringBuilder(String.Format("WriteOneDeviceConf->KodSend {0:x}, kolQuery {1}, DevCurrent.StatOwn {2} ",
                                                        task.GetKodSend(), i, task.DevCurrent.StatOwn));
                                                    temp_state = task.ClearStatus();
                                                    if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                    {
                                                        
                                                        if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT &&  ! devCur.IsConfigMode)
                                                        {
                                                            devCur.StatOwn = ZBUS_NOTICES_OWN.NOT_CAN_INITCOMPLETE;
                                                        }
                                                        else if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                        {
                                                            devCur.StatOwn = ZBUS_NOTICES_OWN.CONFCOMMANDSEND2;
                                                        }
                                                        sbState.AppendFormat(" temp_state {0} DevCurrent.StatOwn {1} ", temp_state, task.DevCurrent.StatOwn);
                                                        PelreVikMain.AddUserLogEntry(sbState.ToString());
                                                        InStatusPanel(task);


                                                    }
                                                }

                                                break;
                                            }
                                        // This step has no gate. It always logs the wait for the
                                        // parent, queues the command with arguments 129 and 64,
                                        // and moves to CONFCOMMANDRESEIVED2 in the same call.
                                        case ZBUS_NOTICES_OWN.CONFCOMMANDSEND2:
                                            {

                                                plat = task.ParentPlat != null ? task.ParentPlat : task.GetRefDevFromList(0);
                                                PelreVikMain.AddUserLogEntry(String.Format("{3} {4}WriteOneDeviceConf->(команда Ждем от платы {8} стирания файла конфигурации для {5}{0} Send {6}{1:x} Reseive {7}{2:x})",
                                                    ZBUS.StaticFunction.getAddressText(devCur.FullAdress), ZBUS_COMMANDS.CMD_CFG_VOLUME_PAGE_WR, ZBUS_NOTICES.EVT_DELETE_FILE,
                                                    " %%", " _F:", " _ADR:", " _K:", " _I:", ZBUS.StaticFunction.getAddressText(plat.FullAdress)));

                                                b = task.FormWaitCommand(devCur, false, 129, 64, 255, 0, 0, null, ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE);


                                                devCur.StatOwn = ZBUS_NOTICES_OWN.CONFCOMMANDRESEIVED2;
                                                InStatusPanel(task);


                                                break;
                                            }
                                        // Waits for the answer to that command. A fault becomes
                                        // ERROR_SAVECOMPLETE; any other finished result becomes
                                        // CONFCOMMANDRESEIVED, which writes the pages.
                                        case ZBUS_NOTICES_OWN.CONFCOMMANDRESEIVED2:
                                            {
                                                if (task.GetKodSend() != 0 || i == 0)
                                                {
                                                    var sbState = new System.Text.StringBuilder(String.Format("WriteOneDeviceConf->KodSend {0:x}, kolQuery {1}, DevCurrent.StatOwn {2} ",
                                                        task.GetKodSend(), i, task.DevCurrent.StatOwn));
                                                    temp_state = task.ClearStatus();
                                                    if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                    {

                                                        if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                                        {
                                                            devCur.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                                            sbState.AppendFormat(" temp_state {0} DevCurrent.StatOwn {1} ", temp_state, task.DevCurrent.StatOwn);
                                                            PelreVikMain.AddUserLogEntry(sbState.ToString());
                                                        }
                                                        else if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                        {
                                                            devCur.StatOwn = ZBUS_NOTICES_OWN.CONFCOMMANDRESEIVED;
                                                            sbState.AppendFormat(" temp_state {0} DevCurrent.StatOwn {1} ", temp_state, task.DevCurrent.StatOwn);
                                                            PelreVikMain.AddUserLogEntry(sbState.ToString());
                                                        }
                                                        InStatusPanel(task);
                                                    }

                                                }

                                                break;
                                            }
                                        // This step has no gate. Every page is first set to
                                        // S_WAIT, then a write command is queued for each page
                                        // that is found while the device is not offline. With
                                        // three pages, commands numbered 1, 2 and 3 are queued in
                                        // this one call.
                                        case ZBUS_NOTICES_OWN.CONFCOMMANDRESEIVED:
                                            {
                                                // From here i holds the page count, not the
                                                // send-list count.
                                                i = devCur.SizeConfSizeCount();
                                                confKey = devCur.GetKeyAll();
                                                InStatusPanelReset(task);
                                                if (confKey.Length > 0)
                                                {
                                                    for (int ii = 0; ii < i; ii++)
                                                        devCur.SetStateSizeConf(confKey[ii], PH_DRV_STATE_CONF_SIZE.S_WAIT);

                                                    for (int ii = 0; ii < i; ii++)
                                                    {
                                                        // GetOneSizeConf may return null for a key. Such a
                                                        // page gets no write command but stays at S_WAIT, so
                                                        // the later read-back still waits for it.
                                                        var temp_size_conf = devCur.GetOneSizeConf(confKey[ii]);
                                                        if (temp_size_conf != null && devCur.StatDev != StateDev.OFFLINE)
                                                        {
                                                            // Copies only the first KolByte bytes of the page
                                                            // data. Array.Copy throws if KolByte exceeds the
                                                            // length of Data, which ends in the outer catch.
                                                            byte[] by = new byte[temp_size_conf.KolByte];
                                                            Array.Copy(temp_size_conf.Data, by, temp_size_conf.KolByte);

                                                            // Each write carries its page's A0 and A1 and the
                                                            // copied bytes, with the target state UNKNOWN where
                                                            // the earlier commands pass WAIT_WRITE_DEVICE.
                                                            b = task.FormWaitCommand((byte)(ii + 1), devCur, false, 129, 255, 255, temp_size_conf.A0, temp_size_conf.A1,by, ZBUS_NOTICES_OWN.UNKNOWN);
                                                        }
                                                    }
                                                }
                                                // An offline device fails here. Otherwise read-back
                                                // starts in WAIT_IDENT_BEG.
                                                if (!(devCur.StatDev == StateDev.OFFLINE))
                                                {

                                                    devCur.StatOwn = ZBUS_NOTICES_OWN.WAIT_IDENT_BEG;
                                                }
                                                else
                                                    devCur.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                                break;
                                            }
                                        case ZBUS_NOTICES_OWN.WAIT_IDENT_BEG:
                                            {
                                                // Read-back starts only when the send list was empty
                                                // at the start of this call, that is after all
                                                // queued page writes have left the list.
                                                if (i == 0)
                                                {
                                                    i = devCur.SizeConfSizeCount();
                                                    confKey = devCur.GetKeyAll();
                                                    if (confKey.Length > 0)
                                                    {
                                                        for (int ii = 0; ii < i; ii++)
                                                        {
                                                            devCur.SetStateSizeConf(confKey[ii], PH_DRV_STATE_CONF_SIZE.S_WAIT);
                                                        }
                                                        
                                                        // WaitReadAfterSave gives a delay for the device
                                                        // type. A positive value blocks this thread with
                                                        // Thread.Sleep for that many milliseconds before any
                                                        // read is queued.
                                                        int waitIdentBeginLink =  GetString.WaitReadAfterSave(devCur.DevType);
                                                        if (waitIdentBeginLink > 0)
                                                        {
                                                            PelreVikMain.AddUserLogEntry("Ждем перед чтением");
                                                            System.Threading.Thread.Sleep(waitIdentBeginLink);
                                                        }
                                                        // StatOwn is set to WAIT_ALL_CONFSIZE before the
                                                        // reads are queued, and again after the loop unless
                                                        // the device went offline.
                                                        devCur.StatOwn = ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE;
                                                        for (int ii = 0; ii < i; ii++)
                                                        {
                                                            var temp_size_conf = devCur.GetOneSizeConf(confKey[ii]);
                                                            if (temp_size_conf != null && devCur.StatDev != StateDev.OFFLINE)
                                                            {
                                                                ZBUS_NOTICES_OWN temp = ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE;

                                                                // For adapter types, the page with A0 0x03 and A1
                                                                // 0x01 is marked S_NOT_ before its read is queued.
                                                                // While it keeps that state, the WAIT_ALL_CONFSIZE
                                                                // scan counts it as done rather than as waiting,
                                                                // unknown or faulted.
                                                                if (GetString.isAdapterType ( devCur.DevType ))
                                                                {
                                                                    if (temp_size_conf.A0 == 0x03 && temp_size_conf.A1 == 0x01)
                                                                        temp_size_conf.State = PH_DRV_STATE_CONF_SIZE.S_NOT_;
                                                                }

                                                                // Read commands use arguments 1 and 178 and are
                                                                // numbered ii + 1, like the writes.
                                                                b = task.FormWaitCommand((byte)(ii + 1), devCur, false, 1, 178, 255, temp_size_conf.A0, temp_size_conf.A1, null, temp);
                                                            }
                                                            // Without verification the loop stops after the
                                                            // first page, so only one read is queued.
                                                            // WAIT_ALL_CONFSIZE then settles the other pages
                                                            // without reading them.
                                                            if ( ! task.DoVerifi)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        
                                                    }
                                                    if (!(devCur.StatDev == StateDev.OFFLINE))
                                                    {
                                                        devCur.StatOwn = ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE;
                                                    }
                                                    else
                                                        devCur.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                                }

                                                break;
                                            }
                                        case ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE:
                                            {
                                                if (task.GetKodSend() != 0 || i == 0)
                                                {
                                                    // The flag encodes the outcome: -1 means still
                                                    // pending, 0 means every page settled without fault,
                                                    // 1 means a page faulted and 2 means a page is still
                                                    // unknown.
                                                    int flag = 0;
                                                    uint i_uint = 0;
                                                    i = devCur.SizeConfSizeCount();
                                                    confKey = devCur.GetKeyAll();
                                                    
                                                    // The failed command's page is marked before
                                                    // ClearStatus is called. With verification, an
                                                    // S_NOT_VERIFI result counts as a failure as well.
                                                    task.GetOpisCommandParam(ref A0, ref A1, out temp_state, out A2, out A3, out A4);
                                                    if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT || ( task.DoVerifi && temp_state == PH_DRV_STATE_CONF_SIZE.S_NOT_VERIFI))
                                                    {
                                                        PelreVikMain.AddUserLogEntry(String.Format("{1}  {2}WriteOneDeviceConf->страница конфигурации  не прочитано {3}{0}  {4}{5} {6}{7}",
                                                            ZBUS.StaticFunction.getAddressText(devCur.FullAdress), "_DRV_WARNING_ ", " _F:", " _ADR:",
                                                            " _NT:", A1, " _NS:", A0));
                                                        // Builds the page key from the failed command, with
                                                        // A0 as the low byte and A1 as the high byte. For
                                                        // example, A0 0x05 and A1 0x02 give key 0x0205.
                                                        UInt32 key = (uint)A0 + (((uint)A1) << 8);
                                                        devCur.SetStateSizeConf(key, PH_DRV_STATE_CONF_SIZE.S_FAULT);
                                                    }
                                                    temp_state = task.ClearStatus();
                                                    if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                    {

                                                        
                                                        // On a fault, or when not verifying, every page
                                                        // still S_WAIT is settled at once: S_FAULT when
                                                        // verifying, S_SUCCESS otherwise. The send list is
                                                        // then cleared so no further reads run. Without
                                                        // verification, pages never read are therefore
                                                        // reported as successful.
                                                        if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT || !task.DoVerifi)
                                                        {
                                                            i_uint = 0;
                                                            while (i_uint < devCur.SizeConfSizeCount()) // ожидающие страницы помечаем ошибкой или успехом
                                                            {
                                                                if (devCur.GetStateSizeConf(confKey[i_uint]) == PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                                                {
                                                                    if ( task.DoVerifi )
                                                                        devCur.SetStateSizeConf(confKey[i_uint], PH_DRV_STATE_CONF_SIZE.S_FAULT);
                                                                    else
                                                                        devCur.SetStateSizeConf(confKey[i_uint], PH_DRV_STATE_CONF_SIZE.S_SUCCESS);
                                                                }
                                                                i_uint++;
                                                            }
                                                            task.ListCommandSendClear();
                                                        }
                                                    }
                                                    // Scans the pages in order. Any S_WAIT page means
                                                    // still pending, so the flag becomes -1 and i is
                                                    // refreshed from the send list. Otherwise the first
                                                    // S_UNKNOWN or S_FAULT page met sets the flag to 2
                                                    // or 1, and any other state counts as done. If
                                                    // ClearStatus returned S_WAIT, the flag becomes -1
                                                    // without scanning.
                                                    if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                    {
                                                        i_uint = 0;
                                                        while (i_uint < devCur.SizeConfSizeCount()) // проверяем нет не прочитанных 
                                                        {
                                                            if (devCur.GetStateSizeConf(confKey[i_uint]) == PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                                            {
                                                                flag = -1;
                                                                i = task.ListCommandSendCount();
                                                                break;
                                                            }
                                                            i_uint++;
                                                        }
                                                        if (flag == 0)
                                                        {
                                                            i_uint = 0;
                                                            while (i_uint < devCur.SizeConfSizeCount()) // проверяем нет неизвестных или ошибочных
                                                            {
                                                                if (devCur.GetStateSizeConf(confKey[i_uint]) == PH_DRV_STATE_CONF_SIZE.S_UNKNOWN)
                                                                {
                                                                    flag = 2;
                                                                    break;
                                                                }
                                                                if (devCur.GetStateSizeConf(confKey[i_uint]) == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                                                {
                                                                    flag = 1;
                                                                    break;
                                                                }
                                                                i_uint++;
                                                            }
                                                        }
                                                    }
                                                    else
                                                        flag = -1;


                                                    
                                                    // On success StatWriteProg is chosen from DoVerifi.
                                                    // END_CONF sets it again from task.Command once the
                                                    // device reaches INITCOMPLETE.
                                                    if (flag == 0) // все страницы прочитали успешно    
                                                    {
                                                        devCur.StatOwn = ZBUS_NOTICES_OWN.SAVECOMPLETE;
                                                        if(task.DoVerifi)
                                                            devCur.StatWriteProg = StateProg.WRITED;
                                                        else
                                                            devCur.StatWriteProg = StateProg.WRITED_VERIFI_YES;
                                                    }
                                                    // Any faulted or unknown page fails the write,
                                                    // though an existing WRITED_VERIFI_NO is kept. With
                                                    // flag -1 nothing changes and this step runs again
                                                    // on the next call.
                                                    if (flag == 2 || flag == 1) // какое-то чтение завершилось с ошибкой 
                                                    {
                                                        devCur.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                                        
                                                        if (task.DevCurrent.StatWriteProg != StateProg.WRITED_VERIFI_NO)
                                                            task.DevCurrent.StatWriteProg = StateProg.WRITED_ERROR;
                                                    }
                                                }
                                                break;
                                            }
                                        case ZBUS_NOTICES_OWN.SAVECOMPLETE:
                                            {
                                                // After a successful write, the follow-up depends on
                                                // the type. An adapter whose FullAdress is below
                                                // 256, or any adapter when parent.isMainInFile is
                                                // false and the task holds exactly one device, gets
                                                // the reset command and waits in
                                                // WAIT_AFTER_RESET_SEND. A Po type gets the
                                                // configuration-mode command again. Everything else
                                                // completes at once.
                                                PelreVikMain.AddUserLogEntry("WriteOneDeviceConf ->!!!!!!ZBUS_NOTICES_OWN.SAVECOMPLETE " + ZBUS.StaticFunction.getAddressText(devCur.FullAdress) + " " + devCur.DevType + " " + GetString.isAdapterType(devCur.DevType));
                                                // запись завершилась успешно 
                                                // адаптеру надо послать команду сброса модуля 
                                                if (GetString.isAdapterType(devCur.DevType) && (devCur.FullAdress < 256 || ( ! parent.isMainInFile && task.GetDevCount () == 1)))
                                                {
                                                    // For example, an adapter at 0x7F (127) always takes
                                                    // this branch. One at 0x1234 takes it only when
                                                    // parent.isMainInFile is false and GetDevCount()
                                                    // returns 1; otherwise it falls through to the Po
                                                    // test.
                                                    InStatusPanel(task);
                                                    PelreVikMain.AddUserLogEntry(String.Format("{3}  {4}SendResetForEndWriteConf->(команда Сброса  для {5}{0} Send {6}{1} Reseive {7}{2})",
                                                        ZBUS.StaticFunction.getAddressText(devCur.FullAdress), ZBUS_COMMANDS.CMD_RST_RESET, ZBUS_NOTICES.EVT_RESET,
                                                        " %%", " _F:", " _ADR:", " _K:", " _I:"));
                                                    // The reset uses arguments 208 and 192, the same
                                                    // command END_CONF queues for a failed adapter.
                                                    b = task.FormWaitCommand(devCur, false, 208, 192, 255, 0, 0, null, ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE);
                                                    task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_AFTER_RESET_SEND;
                                                }
                                                
                                                else if (GetString.isPoType(devCur.DevType))
                                                {
                                                    // Kod_received is reset, as in WAIT_UART, before the
                                                    // mode command is queued again. Its answer is
                                                    // evaluated in CONFCOMMANDSEND_REPEAT, and the
                                                    // device's children are added through
                                                    // AddAllTotestPOChildrLst.
                                                    devCur.Kod_received = ZBUS_NOTICES.UNKNOWN;
                                                    PelreVikMain.AddUserLogEntry(String.Format("{3}  {4}WriteOneDeviceConf->(команда Переход в режим конфигурирования (повторно)  для {5}{0} Send {6}{1} Reseive {7}{2})",
                                                        ZBUS.StaticFunction.getAddressText(devCur.FullAdress), ZBUS_COMMANDS.CMD_CFG_MASK, ZBUS_NOTICES.EVT_CONFIG_MODE,
                                                        " %%", " _F:", " _ADR:", " _K:", " _I:"));
                                                    b = task.FormWaitCommand(devCur, false, 140, 204, 255, 0, 0, null, ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE);
                                                    task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.CONFCOMMANDSEND_REPEAT;
                                                    devCur.AddAllTotestPOChildrLst(false, true);
                                                }
                                                else
                                                {
                                                    InStatusPanel(task);
                                                    // Completion sets StatOwn to INITCOMPLETE, clears
                                                    // the send list and resets the described-command
                                                    // state to S_UNKNOWN, so no command status is left
                                                    // pending.
                                                    task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.INITCOMPLETE;
                                                    task.ListCommandSendClear();
                                                    task.SetStateOpisCommand(PH_DRV_STATE_CONF_SIZE.S_UNKNOWN);
                                                }
                                                break;
                                            }
                                        case ZBUS_NOTICES_OWN.CONFCOMMANDSEND_REPEAT:
                                            {
                                                if (task.GetKodSend() != 0 || i == 0)
                                                {
                                                    var sbState = new System.Text.StringBuilder(String.Format("WriteOneDeviceConf->KodSend {0:x}, kolQuery {1}, DevCurrent.StatOwn {2} ",
                                                        task.GetKodSend(), i, task.DevCurrent.StatOwn));
                                                    // Any finished result completes the device, a fault
                                                    // included. Only S_WAIT keeps this step waiting.
                                                    temp_state = task.ClearStatus();
                                                    if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                    {
                                                        InStatusPanel(task);
                                                        task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.INITCOMPLETE;
                                                        task.ListCommandSendClear();
                                                        task.SetStateOpisCommand(PH_DRV_STATE_CONF_SIZE.S_UNKNOWN);
                                                        sbState.AppendFormat(" temp_state {0} DevCurrent.StatOwn {1} ", temp_state, task.DevCurrent.StatOwn);
                                                        PelreVikMain.AddUserLogEntry(sbState.ToString());
                                                    }
                                                }
                                                break;
                                            }
                                        case ZBUS_NOTICES_OWN.WAIT_AFTER_RESET_SEND:
                                            {
                                                if (task.GetKodSend() != 0 || i == 0)
                                                {
                                                    var sbState = new System.Text.StringBuilder(String.Format("WriteOneDeviceConf->KodSend {0:x}, kolQuery {1}, DevCurrent.StatOwn {2} ",
                                                        task.GetKodSend(), i, task.DevCurrent.StatOwn));
                                                    temp_state = task.ClearStatus();
                                                    if (!(temp_state == PH_DRV_STATE_CONF_SIZE.S_WAIT))
                                                    {
                                                        
                                                        // An adapter fails if the reset answer is a fault
                                                        // and completes otherwise. Other types complete on
                                                        // any finished result, without a log entry.
                                                        if (GetString.isAdapterType(devCur.DevType))
                                                        {
                                                            if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                                            {
                                                                PelreVikMain.AddUserLogEntry(String.Format("{2}  {3}WriteOneDeviceConf->Ошибка при отправки команды сброса {4}{0} {1} ",
                                                                    ZBUS.StaticFunction.getAddressText(devCur.FullAdress), devCur.DevType,
                                                                    "_DRV_WARNING_ ", " _F:", " _ADR:"));
                                                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                                            }
                                                            else
                                                            {
                                                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.INITCOMPLETE;
                                                                task.ListCommandSendClear();
                                                                task.SetStateOpisCommand(PH_DRV_STATE_CONF_SIZE.S_UNKNOWN);
                                                            }
                                                            sbState.AppendFormat(" temp_state {0} DevCurrent.StatOwn {1} ", temp_state, task.DevCurrent.StatOwn);
                                                            PelreVikMain.AddUserLogEntry(sbState.ToString());
                                                            InStatusPanel(task);
                                                        }
                                                        else
                                                        {//если не устройство U приставка 
                                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.INITCOMPLETE;
                                                            task.ListCommandSendClear();
                                                            task.SetStateOpisCommand(PH_DRV_STATE_CONF_SIZE.S_UNKNOWN);
                                                        }
                                                    }
                                                }

                                                break;
                                            }
                                        case ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE:
                                            {
                                                // ERROR_SAVECOMPLETE is an intermediate error step.
                                                // It becomes ERROR_INITCOMPLETE, the final state
                                                // that END_CONF handles.
                                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                                InStatusPanel(task);
                                                PelreVikMain.AddUserLogEntry(String.Format("{2}  {3}WriteOneDeviceConf->Ошибка ERROR_SAVECOMPLETE (beg){4}{0} {1} ",
                                                    ZBUS.StaticFunction.getAddressText(devCur.FullAdress), devCur.DevType,
                                                    "_DRV_WARNING_ ", " _F:", " _ADR:"));
                                                break;
                                            }
                                        case ZBUS_NOTICES_OWN.MASK_INITCOMPLETE:
                                            {
                                                // MASK_INITCOMPLETE becomes MASK_DO_INITCOMPLETE and
                                                // the pending status is cleared. END_CONF then marks
                                                // the device MASKED with TaskDoResult 1.
                                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.MASK_DO_INITCOMPLETE;
                                                InStatusPanel(task);
                                                temp_state = task.ClearStatus();
                                                PelreVikMain.AddUserLogEntry(String.Format("{2}  {3}WriteOneDeviceConf->Ошибка MASK_DO_INITCOMPLETE (beg){4}{0} {1} ",
                                                    ZBUS.StaticFunction.getAddressText(devCur.FullAdress), devCur.DevType,
                                                    "_DRV_WARNING_ ", " _F:", " _ADR:"));
                                                break;
                                            }
                                    }
                                }

                                #region END_CONF

                                // The checks below are separate ifs evaluated in order, so a state
                                // set by an earlier one can match a later one. For example, the
                                // offline block sets ERROR_INITCOMPLETE, and the error block then
                                // runs in the same call. Whatever the final state,
                                // task.StatOwnbaseAction ends as END_CONF.
                                if (task.DevCurrent.IsSelfConfOwn())
                                {
                                    InStatusPanel(task);

                                    // Offline or parent-problem devices fail with TaskDoResult 1.
                                    // For adapter, Cu and Po types their children are removed
                                    // through RemoveAllChidr.
                                    if (task.DevCurrent.StatDev == StateDev.OFFLINE || task.DevCurrent.StatDev == StateDev.UNKNOWN_PARENTPROBLEM)
                                    {
                                        task.TaskDoResult = 1;
                                        task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                        InStatusPanel(task);
                                        if (GetString.isAdapterType(task.DevCurrent.DevType) || GetString.isCuType(task.DevCurrent.DevType) || GetString.isPoType(task.DevCurrent.DevType))
                                            RemoveAllChidr(task);
                                        PelreVikMain.AddUserLogEntry("WriteOneDeviceConf Offline (change to EndConf) для " + String.Format("{0:x}", task.DevCurrent.FullAdress) + " task.statOwn " + task.StatOwnbaseAction + " devCurrent.statOwn "
                                            + task.DevCurrent.StatOwn + " task.CurrentDeviceInList " + task.CurrentDeviceInList + " state " + task.DevCurrent.StatDev + " statWProg " + task.DevCurrent.StatWriteProg);
                                        
                                    }
                                    // For INITCOMPLETE, StatWriteProg is taken from the task's
                                    // command and overrides the value set in WAIT_ALL_CONFSIZE.
                                    // WRITE_CONFIG_AND_VERIFI gives WRITED_VERIFI_YES; any other
                                    // command gives WRITED.
                                    if (task.DevCurrent.StatOwn == ZBUS_NOTICES_OWN.INITCOMPLETE)
                                    {
                                        task.ClearCommandList();
                                        if (task.Command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                                            task.DevCurrent.StatWriteProg = StateProg.WRITED_VERIFI_YES;
                                        else
                                            task.DevCurrent.StatWriteProg = StateProg.WRITED;
                                    }
                                    if (task.DevCurrent.StatOwn == ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE)
                                    {
                                        i = 0;

                                        // Pages still at S_WAIT are listed in one entry as their
                                        // A1 and A0 in hex, after a count line. For two such pages
                                        // the count line shows 2; with none, nothing is logged.
                                        i = devCur.SizeConfSizeCount();
                                        confKey = devCur.GetKeyAll();
                                        var sb = new System.Text.StringBuilder("ReadConf");
                                        int sbCount = 0;
                                        for (int ii = 0; ii < i; ii++)
                                        {
                                            
                                            var temp_size_conf = devCur.GetOneSizeConf(confKey[ii]);
                                            if ( temp_size_conf != null && temp_size_conf.State == PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                            {
                                                sb.AppendFormat(" нет-[т-0x{0:x}с-0x{1:x}] ", temp_size_conf.A1 , temp_size_conf.A0 );
                                                sbCount++;
                                            }
                                        }
                                        if (sbCount > 0)
                                        {
                                            PelreVikMain.AddUserLogEntry(String.Format("{3}  {4}ReadConf->НЕ СМОГЛИ ПРАВИЛЬНО ПРОЧИТАТЬ {0} СТРАНИЦ для устройства {1} {5} {2}",
                                                sbCount, devCur.DevType, ZBUS.StaticFunction.getAddressText(devCur.FullAdress),
                                                "_DRV_WARNING_ ", " _F:", " _ADR:"));
                                            PelreVikMain.AddUserLogEntry(sb.ToString());
                                        }
                                        task.ClearCommandList();
                                        // WRITED_VERIFI_NO and Type_Error are kept. Any other
                                        // StatWriteProg becomes WRITED_ERROR.
                                        if (task.DevCurrent.StatWriteProg != StateProg.WRITED_VERIFI_NO && task.DevCurrent.StatWriteProg != StateProg.Type_Error)
                                            task.DevCurrent.StatWriteProg = StateProg.WRITED_ERROR;
                                        task.TaskDoResult = 1;
                                        // A failed adapter still gets the reset command, and
                                        // StatOwn moves to WAIT_AFTER_RESET_SEND.
                                        // StatOwnbaseAction is set to END_CONF below regardless.
                                        if (GetString.isAdapterType(devCur.DevType))
                                        {
                                            PelreVikMain.AddUserLogEntry(String.Format("{3}  {4}SendResetForEndWriteConf->(команда Сброса  для {5}{0} Send {6}{1} Reseive {7}{2})",
                                                ZBUS.StaticFunction.getAddressText(devCur.FullAdress), ZBUS_COMMANDS.CMD_RST_RESET, ZBUS_NOTICES.EVT_RESET,
                                                " %%", " _F:", " _ADR:", " _K:", " _I:"));
                                            b = task.FormWaitCommand(devCur, false, 208, 192, 255, 0, 0, null, ZBUS_NOTICES_OWN.WAIT_WRITE_DEVICE);
                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_AFTER_RESET_SEND;
                                        }
                                        
                                    }
                                    // NOT_INITCOMPLETE marks the device as not written and clears
                                    // the command list. TaskDoResult is left as it was.
                                    if (task.DevCurrent.StatOwn == ZBUS_NOTICES_OWN.NOT_INITCOMPLETE)
                                    {
                                        task.DevCurrent.StatWriteProg = StateProg.NOT_WRITED;
                                        task.ClearCommandList();
                                    }
                                    if (task.DevCurrent.StatOwn == ZBUS_NOTICES_OWN.NOT_CAN_INITCOMPLETE)
                                    {
                                        task.DevCurrent.StatWriteProg = StateProg.WRITED_ERROR;
                                        // TaskDoResult 3 marks a failure to enter configuration
                                        // mode. The other failures in this region use 1.
                                        task.TaskDoResult = 3;

                                        task.ClearCommandList();
                                    }
                                    if (task.DevCurrent.StatOwn == ZBUS_NOTICES_OWN.MASK_DO_INITCOMPLETE)
                                    {
                                        // A device that finished through the mask path is set to
                                        // MASKED and counted as a failed write.
                                        task.TaskDoResult = 1;
                                        devCur.StatDev = StateDev.MASKED;
                                        task.ClearCommandList();
                                        task.DevCurrent.StatWriteProg = StateProg.WRITED_ERROR;
                                    }
                                    task.StatOwnbaseAction = ZBUS_NOTICES_OWN.END_CONF;
                                }

                                #endregion END_CONF
                            }
                            else
                            {
                                // A parent problem fails the device without running any step.
                                // Children of adapter, Cu and Po types are removed, and
                                // StatWriteProg becomes WRITED_ERROR.
                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                InStatusPanel(task);
                                if (GetString.isAdapterType(task.DevCurrent.DevType) || GetString.isCuType(task.DevCurrent.DevType) || GetString.isPoType(task.DevCurrent.DevType))
                                    RemoveAllChidr(task);
                                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.END_CONF;
                                task.DevCurrent.StatWriteProg = StateProg.WRITED_ERROR;

                                PelreVikMain.AddUserLogEntry("WriteOneDeviceConf (change to EndConf) для " + String.Format("{0:x}", task.DevCurrent.FullAdress) + " task.statOwn " + task.StatOwnbaseAction + " devCurrent.statOwn "
                                    + task.DevCurrent.StatOwn + " task.CurrentDeviceInList " + task.CurrentDeviceInList + " state " + task.DevCurrent.StatDev + " statWProg " + task.DevCurrent.StatWriteProg);
                            }
                        }
                        else
                        {
                            // For NOT_EXIST only the task is ended. The log shows StatProg instead
                            // of StatWriteProg.
                            task.StatOwnbaseAction = ZBUS_NOTICES_OWN.END_CONF;
                            PelreVikMain.AddUserLogEntry("WriteOneDeviceConf (change to EndConf) для " + String.Format("{0:x}", task.DevCurrent.FullAdress) + " task.statOwn " + task.StatOwnbaseAction + " devCurrent.statOwn "
                                + task.DevCurrent.StatOwn + " task.CurrentDeviceInList " + task.CurrentDeviceInList + " state " + task.DevCurrent.StatDev + " statProg " + task.DevCurrent.StatProg);

                        }
                        // The flag is reset to false because Monitor.Enter with a ref flag
                        // requires it to be false on entry. On every path except the early return,
                        // NewCommandCanOrNotCanSend is then called for the device while
                        // lockCommandList is held.
                        b = false;

                        try
                        {
                            System.Threading.Monitor.Enter(task.lockCommandList, ref b);
                            task.NewCommandCanOrNotCanSend(devCur);
                        }
                        finally
                        {
                            if (b)
                                System.Threading.Monitor.Exit(task.lockCommandList);
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is logged through AddException, the device becomes
                        // ERROR_INITCOMPLETE and the task END_CONF. StatWriteProg and TaskDoResult
                        // are not set here, and the lock is not taken if the exception came
                        // earlier.
                        PelreVikMain.AddException(e);
                        task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                        task.StatOwnbaseAction = ZBUS_NOTICES_OWN.END_CONF;
                    }

                }
            }
            else
            {
                // Without a current device there is nothing to step. The task is ended, and both
                // the lock and NewCommandCanOrNotCanSend are skipped.
                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.END_CONF;
                PelreVikMain.AddUserLogEntry("WriteOneDeviceConf->(task.DevCurrent==null");
            }
        }
    }
}
