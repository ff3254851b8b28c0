/*
 * Steps one device through reading its configuration, one state-machine transition per call of
 * ReadOneDeviceConf, with the current step held in task.DevCurrent.StatOwn. Each step either
 * queues UART queries with task.FormWaitCommand, or reads the reply status from task.ClearStatus
 * or task.GetOpisCommandParam and then moves on, stays put, or drops to an error state. The path
 * goes from a type read, through identification and status reads, to queuing every configuration
 * page, and then waits until no page is left in S_WAIT. Once dev.IsSelfConfOwn() returns true, the
 * final StatOwn is mapped onto the device's StatProg and the task is set to END_CONF.
 * SendIdentSize registers and requests the three fixed identification pages.
 */
#region Using directives

using System;

using System.Text;

using System.Windows.Forms;
using System.Threading;

using ZBUS;
using ZBUSServer;
#endregion
namespace PelreVik
{
    public partial class DeviceWorker
    {
        /// <summary>
        /// Does at most one switch transition per call, so it has to be called again until
        /// task.StatOwnbaseAction becomes END_CONF or ERROR. Local variables are recreated on every
        /// call, so nothing carries over between calls except the task and device state.
        /// </summary>
        public void ReadOneDeviceConf(BaseAction task)
        {
            object lk = null;
            SizeConf sc;
            // The three identification page keys. Each key puts a number in the high byte and a
            // page number in the low byte, matching temp_Key = numTrans + (numIdentifKl << 8).
            UInt32[] keyIdent = new UInt32[] { 0x0101, 0x0102, 0x0103 };
            // The eight fixed page keys. Because this array is rebuilt on every call,
            // WAIT_IDENT_BEG reads allState from these keys and not from whatever dev.GetKeyAll()
            // returned on an earlier call.
            UInt32[] keyAll = new UInt32[] { 0x0101, 0x0102, 0x0103,
                                             0x0201, 0x0202, 0x0203, 0x0204, 0x0205 };

            // Holds one status per fixed key in keyAll[0..7], so its size must stay equal to the
            // number of fixed keys.
            PH_DRV_STATE_CONF_SIZE[] allState = new PH_DRV_STATE_CONF_SIZE[8];
            // Number of commands still in the task's send list. Most states only act when this is
            // 0 or when task.GetKodSend() is nonzero. For example, KodSend 0 with 2 queued
            // commands means the step does nothing this call.
            int kolQuery = 0;
            BaseDevice dev = null;
            bool retRec;
            bool need_to_send_no_ident = false;
            byte numTrans = 0;
            byte numIdentifKl = 0;

            PH_DRV_STATE_CONF_SIZE temp_state;

            byte temp_Red;
            byte temp_Event;
            byte temp_NomForVector;
            uint temp_Key;
            int kolAllRazmer;
            uint i;
            // Verdict of the WAIT_ALL_CONFSIZE scan: -1 keeps waiting, 0 or 1 leads to
            // SAVECOMPLETE, 2 leads to ERROR_SAVECOMPLETE. In the ERROR_INITCOMPLETE debug block
            // it is reused as a counter of unread pages.
            int flagChangeConf = 0;
            ModifiProgressBar rec;
            // Set to 1 only for a one-device task whose command is READ_CONFIG_CHECKED_OBJECT or
            // READ_CONFIG_SELECTED_OBJECT. It is passed through unchanged to
            // dev.FormAllEmptySizeConf.
            byte flagDo = 0;
            // With no current device nothing is sent, and the task is set to ERROR, which is the
            // else branch at the end.
            if (task.DevCurrent != null)
            {
                if (task.GetDevCount() == 1 && ((task.Command == SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT) ||
                                                (task.Command == SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT)))
                    flagDo = 1;


                dev = task.DevCurrent;
                // Logs only on the first call for a device, while its StatOwn is still UNKNOWN.
                if (task.DevCurrent.StatOwn == ZBUS_NOTICES_OWN.UNKNOWN) PelreVikMain.AddUserLogEntry(string.Format("ReadOneDeviceConf->Command {0} Count {1} flagDo {2}", task.Command, task.GetDevCount(), flagDo));
                try
                {
                    if (task.DevCurrent.StatProg != StateProg.NOT_EXIST)
                    {
                        if (task.DevCurrent.StatDev != StateDev.OFFLINE)
                        {
                            if (!dev.IsSelfConfOwn())
                            {

                                #region проверка на повторную попытку инициализации устройства
                                // For a device in the initialization wait list, a REPEAT_COMMAND
                                // reply is handled before the switch. This check runs before the
                                // switch on purpose.
                                if (IsDeviceInizializeWaitList(task.DevCurrent.FullAdress))
                                {
                                    // Returns at once while the repeated command's status is still
                                    // S_WAIT. This also skips the final NewCommandCanOrNotCanSend
                                    // call.
                                    if (task.GetKodReceive() == (int)ZBUS.UART_KOD_ANSW.REPEAT_COMMAND &&
                                           task.GetStateOpisCommand() == PH_DRV_STATE_CONF_SIZE.S_WAIT) return;

                                    // A repeated command that ended in S_FAULT forces
                                    // ERROR_SAVECOMPLETE. The switch below then turns this into
                                    // ERROR_INITCOMPLETE in the same call.
                                    if (task.GetKodReceive() == (int)ZBUS.UART_KOD_ANSW.REPEAT_COMMAND &&
                                           task.GetStateOpisCommand() == PH_DRV_STATE_CONF_SIZE.S_FAULT)//если статус не обновлялся
                                    {
                                        temp_state = task.ClearStatus();
                                        task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;//следующий шаг ERROR_INITCOMPLETE уже определить
                                    }
                                }
                                #endregion
                                // The send-list count is read under task.lockCommandList, the same
                                // lock used for NewCommandCanOrNotCanSend at the end.
                                lock (lk = task.lockCommandList)
                                {
                                    kolQuery = task.ListCommandSendCount();
                                }
                                // Each case handles one step. A case that needs a reply leaves
                                // StatOwn unchanged while the status is still S_WAIT, so the same
                                // case runs again on the next call.
                                switch (task.DevCurrent.StatOwn)
                                {
                                    // The first call only moves to RESET_INIZIALISE. A device that
                                    // is MASKED (or OFFLINE) goes straight to ERROR_INITCOMPLETE,
                                    // and no command is sent to it.
                                    case ZBUS_NOTICES_OWN.UNKNOWN:
                                        task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.RESET_INIZIALISE;
                                        if (task.DevCurrent.StatDev == StateDev.OFFLINE ||
                                               task.DevCurrent.StatDev == StateDev.MASKED)
                                        {
                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                        }
                                        break;
                                    // Waits until the task status is no longer S_WAIT, then queues
                                    // a device-type read and moves to WAIT_TYPE_READ.
                                    case ZBUS_NOTICES_OWN.RESET_INIZIALISE:
                                        temp_state = task.ClearStatus();
                                        if (temp_state != PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                        {
                                            retRec = task.FormWaitCommand(dev, false, 0x0A, (byte)UART_COMM_QUERY._02_DEVICE_TYPE_READ, 0xff, 0x00, 0x00, null, ZBUS_NOTICES_OWN.WAIT_READ_DEVICE);
                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_TYPE_READ;
                                        }
                                        break;
                                    // Reacts to the device-type read. S_FAULT and S_NOT_ both end
                                    // in ERROR_SAVECOMPLETE. Any other non-wait status queues the
                                    // next two reads.
                                    case ZBUS_NOTICES_OWN.WAIT_TYPE_READ:
                                        // Goes on only once a send code is set or the send list is
                                        // empty. Otherwise the reply is still pending.
                                        if ((task.GetKodSend() != 0) || (kolQuery == 0))
                                        {
                                            temp_state = task.ClearStatus();
                                            if (temp_state != PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                            {
                                                if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                                {
                                                    PelreVikMain.AddUserLogEntry(string.Format("{2}  {3}ReadConf->Ошибка при чтении типа {4}{0} {1} ", StaticFunction.getAddressText(dev.FullAdress), dev.DevType, "_DRV_WARNING_ ", " _F:", " _ADR:"));
                                                    task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                                }
                                                else if (temp_state == PH_DRV_STATE_CONF_SIZE.S_NOT_)
                                                {
                                                    task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                                    // need_to_send_no_ident is set here, but nothing
                                                    // later in this method reads it.
                                                    need_to_send_no_ident = true;
                                                }
                                                else
                                                {
                                                    // Queues the identification read and then the
                                                    // status-config read. Their replies are judged
                                                    // together in WAIT_STATE_READ through the single
                                                    // task status.
                                                    retRec = task.FormWaitCommand(dev, false, 0x0D, (byte)UART_COMM_QUERY._028_IDENTIFICATION_READ, 0xff, 0x00, 0x00, null, ZBUS_NOTICES_OWN.WAIT_READ_DEVICE);
                                                    retRec = task.FormWaitCommand(dev, false, 0x0E, (byte)UART_COMM_QUERY._11_GET_STATUS_CONFIG, 0xff, 0x00, 0x00, null, ZBUS_NOTICES_OWN.WAIT_READ_DEVICE);
                                                    task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_STATE_READ;
                                                }
                                            }
                                        }
                                        break;

                                    // S_FAULT leads to ERROR_SAVECOMPLETE. Any other non-wait
                                    // status leads to MASK_INITCOMPLETE for a MASKED device, or to
                                    // TYPE_READ for any other device.
                                    case ZBUS_NOTICES_OWN.WAIT_STATE_READ:
                                        //если получен от устройства ответ
                                        if ((task.GetKodSend() != 0) || (kolQuery == 0))
                                        {
                                            temp_state = task.ClearStatus();
                                            if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                            {
                                                if (task.DevCurrent.StatOwn != ZBUS_NOTICES_OWN.MASK_INITCOMPLETE) task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                            }
                                            else if (temp_state != PH_DRV_STATE_CONF_SIZE.S_WAIT)//45.4
                                            {
                                                if (task.DevCurrent.StatDev == StateDev.MASKED) task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.MASK_INITCOMPLETE;
                                                else task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.TYPE_READ;
                                            }
                                            // This runs whenever the gate above passes, even if
                                            // the status was still S_WAIT, so a device that is
                                            // neither OFFLINE nor MASKED is always reset to
                                            // NOT_DEFINED here.
                                            if (task.DevCurrent.StatDev != StateDev.OFFLINE && task.DevCurrent.StatDev != StateDev.MASKED)
                                                task.DevCurrent.StatDev = StateDev.NOT_DEFINED;
                                        }
                                        break;
                                    // Clears the device's stored page descriptions and read
                                    // results first, so each reread starts from an empty page set.
                                    // Then it requests identification again and waits in
                                    // WAIT_UART.
                                    case ZBUS_NOTICES_OWN.TYPE_READ:
                                        if ((task.GetKodSend() != 0) || (kolQuery == 0))
                                        {
                                            //clear конфигурацию при перечитывании каждой странице 10.04.15
                                            dev.SizeOpisKonfClear();
                                            // Both clears must come before FormAllEmptySizeConf or
                                            // FormUartSize rebuilds the page list in WAIT_UART.
                                            dev.ReadSizeConfClear();
                                            retRec = task.FormWaitCommand(dev, false, 0x0D, (byte)UART_COMM_QUERY._028_IDENTIFICATION_READ, 0xff, 0x00, 0x00, null, ZBUS_NOTICES_OWN.WAIT_READ_DEVICE);
                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_UART;
                                        }
                                        break;
                                    // Reads the reply to the identification read. The status is
                                    // cleared only on S_FAULT or S_SUCCESS, so any other status
                                    // stays in place for later checks.
                                    case ZBUS_NOTICES_OWN.WAIT_UART:
                                        if ((task.GetKodSend() != 0) || (kolQuery == 0))
                                        {
                                            // numTrans and numIdentifKl are returned here as well,
                                            // but this step only uses temp_state.
                                            task.GetOpisCommandParam(ref numTrans, ref numIdentifKl, out temp_state, out temp_Red, out temp_Event, out temp_NomForVector);
                                            //если получен ответ устройства о переходе в состояние конфигурация
                                            if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT ||
                                                temp_state == PH_DRV_STATE_CONF_SIZE.S_SUCCESS) task.ClearStatus();
                                            // S_FAULT ends in ERROR_SAVECOMPLETE. S_WAIT does
                                            // nothing. Every other status starts the page reads.
                                            if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                            {
                                                if (task.DevCurrent.StatOwn != ZBUS_NOTICES_OWN.MASK_INITCOMPLETE) task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                            }
                                            else if (temp_state != PH_DRV_STATE_CONF_SIZE.S_WAIT)//45.4
                                            {
                                                // MODBUS_ADAPTER_RW builds its page list with
                                                // FormUartSize and goes through WAIT_IDENT_BEG. All
                                                // other types build it with FormAllEmptySizeConf and
                                                // go straight to WAIT_ALL_CONFSIZE.
                                                if (dev.DevType == ZBUS.DEVICES.MODBUS_ADAPTER_RW)
                                                {
                                                    SendIdentSize(task, keyIdent, dev);
                                                    dev.FormUartSize();
                                                    keyAll = dev.GetKeyAll();
                                                    // Starts at index 3 because SendIdentSize has
                                                    // already queued keyAll[0..2]. It stops at the first
                                                    // key without a SizeConf, so pages after a gap are
                                                    // not requested.
                                                    for (int k = 3; k < keyAll.Length; k++)
                                                    {
                                                        sc = dev.GetOneSizeConf(keyAll[k]);
                                                        if (sc != null)
                                                        {
                                                            retRec = task.FormWaitCommand(
                                                                    (byte)(k + 1),
                                                                    dev,
                                                                    false,
                                                                    1,
                                                                    (byte)UART_COMM_QUERY._08_CONFIG_READ,
                                                                    0xff,
                                                                    sc.A0,
                                                                    sc.A1,
                                                                    null,
                                                                    ZBUS_NOTICES_OWN.WAIT_READ_DEVICE);
                                                            // Sleeps 1 ms after every tenth queued page (k = 10,
                                                            // 20, ...) while a long page list is being queued.
                                                            if (k % 10 == 0) Thread.Sleep(1);
                                                        }
                                                        else
                                                        {
                                                            break;
                                                        }
                                                    }
                                                    task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_IDENT_BEG;
                                                }
                                                else
                                                {
                                                    // The identification pages are queued first and the
                                                    // remaining pages afterwards, with command numbers k
                                                    // + 1 taken from each page's index in keyAll.
                                                    if (task.DevCurrent.StatOwn != ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE)
                                                    {
                                                        SendIdentSize(task, keyIdent, dev);
                                                        // flagDo is passed in here. keyAll is then taken
                                                        // from the rebuilt list, so its length decides how
                                                        // many pages are queued.
                                                        dev.FormAllEmptySizeConf(flagDo);
                                                        kolAllRazmer = 0;
                                                        keyAll = dev.GetKeyAll();
                                                        task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE;
                                                        // Resets the progress display on the UI thread
                                                        // through uiContext.Post before the page reads are
                                                        // queued.
                                                        rec = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, GetString.GetTextForProgressLabel(TaskViewStatus.READCONF, task), task.GetDevCount(), task.CurrentDeviceInList, dev, task.startTime);
                                                        uiContext.Post(parent.ResetProgress, rec);
                                                        // Same pattern as the adapter branch: it skips the
                                                        // three identification keys and stops at the first
                                                        // missing SizeConf.
                                                        for (int k = 3; k < keyAll.Length; k++) //+1 1-->+3 можно было не делать здесь а выше тоже
                                                        {

                                                            sc = dev.GetOneSizeConf(keyAll[k]);
                                                            if (sc != null)
                                                            {
                                                                retRec = task.FormWaitCommand(
                                                                        (byte)(k + 1),
                                                                        dev,
                                                                        false,
                                                                        1,
                                                                        (byte)UART_COMM_QUERY._08_CONFIG_READ,
                                                                        0xff,
                                                                        sc.A0,
                                                                        sc.A1,
                                                                        null,
                                                                        ZBUS_NOTICES_OWN.WAIT_READ_DEVICE);
                                                                if (k % 10 == 0) Thread.Sleep(1);
                                                            }
                                                            else
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        break;

                                    // For the adapter path only. It waits until none of the eight
                                    // fixed pages is still S_WAIT, then rebuilds the full page
                                    // list and queues every page from index 8 on.
                                    case ZBUS_NOTICES_OWN.WAIT_IDENT_BEG:
                                        if ((task.GetKodSend() != 0) || (kolQuery == 0))
                                        {
                                            task.GetOpisCommandParam(ref numTrans, ref numIdentifKl, out temp_state, out temp_Red, out temp_Event, out temp_NomForVector);
                                            PelreVikMain.AddUserLogEntry(string.Format("ReadOneDeviceConf->KodSend {0}, kolQuery {1}, DevCurrent.StatOwn {2} temp_state {3}",
                                                        task.GetKodSend(), kolQuery, task.DevCurrent.StatOwn, temp_state));
                                            if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                            {
                                                PelreVikMain.AddUserLogEntry(string.Format("{3} {4}ReadConf-> {7}{8} страница  не прочитано StateDriveOwn {0} {5}{1} {6}{2}",
                                                                            task.DevCurrent.StatOwn,
                                                                            numIdentifKl,
                                                                            numTrans,
                                                                            "_DRV_WARNING_ ",
                                                                            " _F:",
                                                                            " _NT:",
                                                                            " _NS:",
                                                                            " _ADR:",
                                                                            StaticFunction.getAddressText(dev.FullAdress)
                                                                            ));
                                                // Rebuilds the page key from the reply. For example,
                                                // numIdentifKl 2 and numTrans 5 give 5 + 0x200 =
                                                // 0x0205, the last fixed key.
                                                temp_Key = (uint)(numTrans + (numIdentifKl << 8));
                                                dev.SetStateSizeConf(temp_Key, PH_DRV_STATE_CONF_SIZE.S_FAULT);
                                            }

                                            //проверяем прочитаны ли все страницы
                                            for (i = 0; i < 8; i++)
                                                allState[i] = dev.GetStateSizeConf(keyAll[i]);
                                            // Logs the eight fixed page states before the status
                                            // is cleared and possibly overridden below.
                                            PelreVikMain.AddUserLogEntry(string.Format("ReadOneDeviceConf->state_c {0}, state_c {1}, state_c {2} state_c {3} state_c {4}, state_c {5} state_c {6} state_c {7}",
                                                        allState[0], allState[1], allState[2], allState[3], allState[4], allState[5], allState[6], allState[7]));
                                            // A fault on the task status, as opposed to a fault on
                                            // one page, abandons the read. It drops the send list
                                            // and sends the device to ERROR_SAVECOMPLETE.
                                            temp_state = task.ClearStatus();
                                            if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                            {
                                                PelreVikMain.AddUserLogEntry(string.Format("{2}  {3}ReadConf->Ошибка при чтении страниц {4}{0} {1} ", StaticFunction.getAddressText(dev.FullAdress), dev.DevType, "_DRV_WARNING_ ", " _F:", " _ADR:"));
                                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;
                                                task.ListCommandSendClear();
                                                // Every fixed page is forced to S_FAULT here, so
                                                // after a bus fault the all-pages check below no
                                                // longer waits on any of them.
                                                allState[0] = allState[1] = allState[2] = allState[3] = allState[4] = allState[5] = allState[6] = allState[7] = PH_DRV_STATE_CONF_SIZE.S_FAULT;//добавил 6 странюу с 45
                                            }
                                            // Goes on only when each of the eight fixed pages has
                                            // left S_WAIT, whether it ended in success or fault.
                                            if (allState[0] != PH_DRV_STATE_CONF_SIZE.S_WAIT &&
                                                allState[1] != PH_DRV_STATE_CONF_SIZE.S_WAIT &&
                                                allState[2] != PH_DRV_STATE_CONF_SIZE.S_WAIT &&
                                                allState[3] != PH_DRV_STATE_CONF_SIZE.S_WAIT &&
                                                allState[4] != PH_DRV_STATE_CONF_SIZE.S_WAIT &&
                                                allState[5] != PH_DRV_STATE_CONF_SIZE.S_WAIT &&
                                                allState[6] != PH_DRV_STATE_CONF_SIZE.S_WAIT &&
                                                allState[7] != PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                            {
                                                retRec = true;
                                                for (i = 0; i < 8; i++)
                                                {
                                                    retRec = retRec && (allState[i] == PH_DRV_STATE_CONF_SIZE.S_SUCCESS);
                                                }
                                                // FormAllEmptySizeConf runs here after FormUartSize
                                                // already ran in WAIT_UART, so keyAll is taken again
                                                // from the rebuilt list before queuing.
                                                dev.FormAllEmptySizeConf(flagDo);
                                                kolAllRazmer = 0;
                                                keyAll = dev.GetKeyAll();
                                                task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE;
                                                rec = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, GetString.GetTextForProgressLabel(TaskViewStatus.READCONF, task), task.GetDevCount(), task.CurrentDeviceInList, dev, task.startTime);
                                                uiContext.Post(parent.ResetProgress, rec);
                                                // Starts at index 8 because the eight fixed pages
                                                // were already handled. It stops at the first
                                                // missing SizeConf.
                                                for (int k = 8; k < keyAll.Length; k++)
                                                {

                                                    sc = dev.GetOneSizeConf(keyAll[k]);
                                                    if (sc != null)
                                                    {
                                                        retRec = task.FormWaitCommand(
                                                                (byte)(k + 1),
                                                                dev,
                                                                false,
                                                                1,
                                                                (byte)UART_COMM_QUERY._08_CONFIG_READ,
                                                                0xff,
                                                                sc.A0,
                                                                sc.A1,
                                                                null,
                                                                ZBUS_NOTICES_OWN.WAIT_READ_DEVICE);
                                                        if (k % 10 == 0) Thread.Sleep(1);
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    // Runs on every call without the send-code gate. It records
                                    // one page fault, and on a task-level fault gives up on all
                                    // pages still waiting. Then it decides whether the read is
                                    // finished.
                                    case ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE:
                                        kolAllRazmer = dev.SizeConfSizeCount();
                                        flagChangeConf = 0;
                                        keyAll = dev.GetKeyAll();
                                        // Each call reads the status of the most recent reply.
                                        // Only a reply with S_FAULT marks its own page as faulted
                                        // here.
                                        task.GetOpisCommandParam(ref numTrans, ref numIdentifKl, out temp_state, out temp_Red, out temp_Event, out temp_NomForVector);
                                        temp_Key = (uint)(numTrans + (numIdentifKl << 8));
                                        if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                        {
                                            PelreVikMain.AddUserLogEntry(string.Format("{3}  {4}ReadConf-> {7}{8} страница  не прочитано StateDriveOwn {0} {5}{1} {6}{2}",
                                                                            task.DevCurrent.StatOwn,
                                                                            numIdentifKl,
                                                                            numTrans,
                                                                            "_DRV_WARNING_ ",
                                                                            " _F:",
                                                                            " _NT:",
                                                                            " _NS:",
                                                                            " _ADR:",
                                                                            StaticFunction.getAddressText(dev.FullAdress)
                                                                            ));
                                            dev.SetStateSizeConf(temp_Key, PH_DRV_STATE_CONF_SIZE.S_FAULT);
                                        }
                                        // The send-list count is refreshed here without the lock,
                                        // after the fault bookkeeping and before the completion
                                        // check.
                                        kolQuery = task.ListCommandSendCount();
                                        // ClearStatus is needed here to reset the shared task
                                        // status.
                                        temp_state = task.ClearStatus();//это нужно для других устройств
                                        // On a task-level fault, the page that just failed and
                                        // every page still in S_WAIT become S_UNKNOWN, and the
                                        // send list is cleared, so nothing more is expected for
                                        // them.
                                        if (temp_state == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                        {
                                            //тоже может быть не вполне пиавильно
                                            for (i = 0; i < kolAllRazmer; i++)
                                            {
                                                // Only the first kolAllRazmer keys are checked. That
                                                // count comes from dev.SizeConfSizeCount() at the
                                                // start of this case.
                                                if (keyAll[i] == temp_Key) dev.SetStateSizeConf(keyAll[i], PH_DRV_STATE_CONF_SIZE.S_UNKNOWN);
                                                if (dev.GetStateSizeConf(keyAll[i]) == PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                                {
                                                    dev.SetStateSizeConf(keyAll[i], PH_DRV_STATE_CONF_SIZE.S_UNKNOWN);
                                                }
                                            }
                                            task.ListCommandSendClear();
                                        }
                                        // While the status is still S_WAIT the verdict stays -1,
                                        // so StatOwn does not change.
                                        if (temp_state != PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                        {
                                            // Any page still in S_WAIT keeps the verdict at -1
                                            // unless the send list is already empty. In that case
                                            // the remaining waits are not expected to be answered,
                                            // and the scan goes on as if finished.
                                            for (i = 0; i < kolAllRazmer; i++)
                                            {
                                                if (dev.GetStateSizeConf(keyAll[i]) == PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                                {
                                                    flagChangeConf = -1;
                                                    if (kolQuery == 0) flagChangeConf = 0;
                                                    break;
                                                }
                                            }
                                            // The first S_UNKNOWN or S_FAULT page found sets the
                                            // verdict. For example, if the first non-success page
                                            // is S_FAULT, the result is 1 and the read still
                                            // completes. If it is S_UNKNOWN, the result is 2 and
                                            // the read fails.
                                            if (flagChangeConf == 0)
                                            {
                                                for (i = 0; i < kolAllRazmer; i++)
                                                {
                                                    if (dev.GetStateSizeConf(keyAll[i]) == PH_DRV_STATE_CONF_SIZE.S_UNKNOWN)
                                                    {
                                                        //должно быть иначе Наверное
                                                        flagChangeConf = 2;
                                                        break;
                                                    }
                                                    else if (dev.GetStateSizeConf(keyAll[i]) == PH_DRV_STATE_CONF_SIZE.S_FAULT)
                                                    {
                                                        flagChangeConf = 1;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else flagChangeConf = -1;
                                        // Individually faulted pages (verdict 1) still count as a
                                        // completed read. Only S_UNKNOWN pages (verdict 2) make
                                        // the read fail.
                                        if (flagChangeConf == 0 || flagChangeConf == 1)
                                        {
                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.SAVECOMPLETE;
                                        }
                                        // A verdict of -1 matches neither branch, so the state
                                        // stays WAIT_ALL_CONFSIZE for the next call.
                                        if (flagChangeConf == 2)
                                        {
                                            task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE;//чуть не пришлось поставить ERROR_INITCOMPLETE;
                                        }
                                        break;
                                    // Success finish: it sets INITCOMPLETE, empties the send list
                                    // and sets the command status to S_UNKNOWN so no stale reply
                                    // status carries over.
                                    case ZBUS_NOTICES_OWN.SAVECOMPLETE:
                                        task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.INITCOMPLETE;
                                        //обнуление информации
                                        task.ListCommandSendClear();
                                        task.SetStateOpisCommand(PH_DRV_STATE_CONF_SIZE.S_UNKNOWN);
                                        //Для ПО тут обрабатываем из-за прерывания
                                        if (GetString.isPoType(dev.DevType))
                                        {
                                            // For types matched by GetString.isPoType, the child
                                            // list is handled here, right after a successful read.
                                            dev.AddAllTotestPOChildrLst(true, true);
                                        }
                                        if (GetString.isCuType(dev.DevType))
                                        {
                                            parent.ProverkaChildrnListEqual(dev, true, true);
                                        }
                                        break;
                                    // Every error path goes through here once, so it is logged a
                                    // single time before reaching the terminal ERROR_INITCOMPLETE.
                                    case ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE:
                                        task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                                        PelreVikMain.AddUserLogEntry(string.Format("{2}  {3}ReadConf->Ошибка ERROR_SAVECOMPLETE (beg){4}{0} {1} ", StaticFunction.getAddressText(dev.FullAdress), dev.DevType, "_DRV_WARNING_ ", " _F:", " _ADR:"));
                                        break;
                                    // Masked finish: it moves to MASK_DO_INITCOMPLETE and clears
                                    // the pending status. After the switch, this state sets
                                    // StatDev to MASKED and StatProg to READED_ERROR.
                                    case ZBUS_NOTICES_OWN.MASK_INITCOMPLETE:
                                        task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.MASK_DO_INITCOMPLETE;
                                        temp_state = task.ClearStatus();
                                        PelreVikMain.AddUserLogEntry(string.Format("{2}  {3}ReadConf->Ошибка MASK_DO_INITCOMPLETE (beg){4}{0} {1} ", StaticFunction.getAddressText(dev.FullAdress), dev.DevType, "_DRV_WARNING_ ", " _F:", " _ADR:"));
                                        break;
                                }
                            }

                            // Checked after the switch, so a terminal state reached in this call
                            // is mapped onto StatProg in the same call. Every branch here ends the
                            // task with END_CONF.
                            if (dev.IsSelfConfOwn())
                            {
                                if (task.DevCurrent.StatOwn == ZBUS_NOTICES_OWN.INITCOMPLETE)
                                {
                                    task.ClearCommandList();
                                    task.DevCurrent.ReadSizeConfChangeAll();
                                    task.DevCurrent.StatProg = StateProg.READED_OK;
                                }
                                // Before marking READED_ERROR, it counts and logs the pages still
                                // in S_WAIT, each shown by its A1 and A0 values in hex.
                                if (task.DevCurrent.StatOwn == ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE)
                                {
                                    #region отладка
                                    kolAllRazmer = 0;
                                    flagChangeConf = 0;
                                    kolAllRazmer = dev.SizeConfSizeCount();
                                    keyAll = dev.GetKeyAll();
                                    StringBuilder dbgInfo = new StringBuilder("ReadConf");
                                    // SizeConf entries that are null are skipped. Only S_WAIT
                                    // pages are counted as unread.
                                    for (i = 0; i < kolAllRazmer; i++)
                                    {
                                        sc = dev.GetOneSizeConf(keyAll[i]);
                                        if (sc != null)
                                        {
                                            if (sc.State == PH_DRV_STATE_CONF_SIZE.S_WAIT)
                                            {
                                                dbgInfo.AppendFormat(" нет-[т-0x{0:x}с-0x{1:x}] ", sc.A1, sc.A0);
                                                flagChangeConf++;
                                            }
                                        }
                                    }
                                    // Logs only when at least one page was left unread.
                                    if (flagChangeConf > 0)
                                    {
                                        PelreVikMain.AddUserLogEntry(string.Format("{3}  {4}ReadConf->НЕ СМОГЛИ ПРАВИЛЬНО ПРОЧИТАТЬ {0} СТРАНИЦ для устройства {1} {2}",
                                            flagChangeConf,
                                            dev.DevType, StaticFunction.getAddressText(dev.FullAdress),
                                            "_DRV_WARNING_ ", " _F:"));

                                        PelreVikMain.AddUserLogEntry(dbgInfo.ToString());
                                    }
                                    #endregion

                                    task.ClearCommandList();
                                    task.DevCurrent.StatProg = StateProg.READED_ERROR;

                                }
                                // NOT_INITCOMPLETE is not set anywhere in this method, but it is
                                // still mapped to NOT_READED here.
                                if (task.DevCurrent.StatOwn == ZBUS_NOTICES_OWN.NOT_INITCOMPLETE)
                                {
                                    task.DevCurrent.StatProg = StateProg.NOT_READED;
                                    task.ClearCommandList();
                                }
                                // MASK_DO_INITCOMPLETE is only reached through MASK_INITCOMPLETE.
                                // The device is marked MASKED and its read counts as an error.
                                if (task.DevCurrent.StatOwn == ZBUS_NOTICES_OWN.MASK_DO_INITCOMPLETE)
                                {
                                    dev.StatDev = StateDev.MASKED;
                                    task.ClearCommandList();
                                    task.DevCurrent.StatProg = StateProg.READED_ERROR;
                                }
                                // END_CONF is set whichever terminal StatOwn matched above.
                                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.END_CONF;
                            }
                        }
                        else
                        {
                            // An offline device ends the task at once, and its read is recorded as
                            // READED_ERROR.
                            task.StatOwnbaseAction = ZBUS_NOTICES_OWN.END_CONF;
                            PelreVikMain.AddUserLogEntry(string.Format("ReadOneDeviceConf (change to EndConf) для {1:x} task.statOwn {0} devCurrent.statOwn {2} task.CurrentDeviceInList {3} state {4} statProg {5}",
                            task.StatOwnbaseAction, task.DevCurrent.FullAdress, task.DevCurrent.StatOwn, task.CurrentDeviceInList, task.DevCurrent.StatDev, task.DevCurrent.StatProg));
                            task.DevCurrent.StatProg = StateProg.READED_ERROR;
                        }
                    }
                    else
                    {
                        // A device whose StatProg is NOT_EXIST ends the task without changing
                        // StatProg.
                        task.StatOwnbaseAction = ZBUS_NOTICES_OWN.END_CONF;
                        PelreVikMain.AddUserLogEntry(string.Format("ReadOneDeviceConf (change to EndConf) для {1:x} task.statOwn {0} devCurrent.statOwn {2} task.CurrentDeviceInList {3} state {4} statProg {5}",
                        task.StatOwnbaseAction, task.DevCurrent.FullAdress, task.DevCurrent.StatOwn, task.CurrentDeviceInList, task.DevCurrent.StatDev, task.DevCurrent.StatProg));
                    }

                    // Runs after every path that neither returned early nor threw. It is done
                    // under the same lock that guards the send-list count.
                    lock (lk = task.lockCommandList)
                    {
                        task.NewCommandCanOrNotCanSend(dev);
                    }
                }
                catch (Exception e)
                {
                    // The log names either the connection description from propAll or, when
                    // propAll is null, the port.
                    PelreVikMain.AddUserLogEntry(string.Format("{0} {1} {2}", "DoReadConf", (this.propAll != null) ? this.propAll.GetOPisConnect() : port.ToString(), e.ToString()));
                    PelreVikMain.AddException(e);
                    // After an exception the device is forced to ERROR_INITCOMPLETE.
                    // NewCommandCanOrNotCanSend is skipped for this call.
                    task.DevCurrent.StatOwn = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                }
            }
            else
            {
                // ERROR rather than END_CONF marks a task that had no device to read.
                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
                PelreVikMain.AddUserLogEntry(string.Format("ReadOneDeviceConf->(task.DevCurrent==null"));
            }
        }
        /// <summary>
        /// For each of the three identification pages it builds a SizeConf in S_WAIT from the
        /// device's stored identification data, stores it under key[i], and queues a config read
        /// with command number i + 1. key must therefore hold at least three entries.
        /// </summary>
        private static void SendIdentSize(BaseAction task, uint[] key, BaseDevice dev)
        {
            // 20 is the page size given to each SizeConf and the upper limit for its KolByte.
            byte size = 20;
            SizeConf sc;
            bool retRec;
            for (byte i = 0; i < 3; i++)
            {
                // The constructor receives 1 and i + 1, the same pair that key[i] carries in its
                // high and low bytes (0x0101 + i).
                sc = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, (byte)1, (byte)(i + 1), size, 0);
                // KolByte is the length of the stored identification data, capped at 20. For
                // example, 25 bytes give 20 and 8 bytes give 8.
                sc.KolByte = (byte)((dev.IdentifConfGet(i).Length > 20) ? 20 : dev.IdentifConfGet(i).Length);
                sc.Data = dev.IdentifConfGet(i);
                dev.ChangeSizeConf(key[i], sc);
                // The queued read uses the A0 and A1 of the SizeConf just stored. Its reply status
                // is later matched to that page through the rebuilt key.
                retRec = task.FormWaitCommand((byte)(i + 1), dev, false, 1, (byte)UART_COMM_QUERY._08_CONFIG_READ, 0xff, sc.A0, sc.A1, null, ZBUS_NOTICES_OWN.WAIT_READ_DEVICE);
            }
        }
    }
}
