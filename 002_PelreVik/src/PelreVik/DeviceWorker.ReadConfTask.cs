/*
 * Sends ZBUS commands to the devices held in a task and reads their configuration, posting
 * progress and tree changes to the UI through synchronization contexts. DoOneCommandWaitAnswer
 * sends the task's command to each device in a single pass. DoArrayCommandWaitAnswer is a state
 * machine whose state lives in task.StatOwnbaseAction, and each call performs one step. The states
 * run from UNKNOWN to WAIT_READ_DEVICE, then through END_CONF for each existing device, and end in
 * INITCOMPLETE then OK, or ERROR_INITCOMPLETE then ERROR. Because the method returns after every
 * step, the state advances only when it is called again. Errors are logged with the connection
 * description from propAll, or with the port when propAll is null.
 */
using System;
using System.Threading;
using ZBUSServer;


namespace PelreVik
{
    public partial class DeviceWorker
    {
        #region Отправляет команду устройствам задачи
        /// <summary>
        /// Отправляет команду задачи каждому устройству из её списка
        /// </summary>
        /// <param name="task">Задача с командой и списком устройств</param>
        public void DoOneCommandWaitAnswer(BaseAction task)
        {
            // Any exception ends the whole pass: devices after the failing one get no command, and
            // the error is only logged.
            try
            {
                if (task.GetDevCount() > 0)
                {
                    for (int j = 0; j < task.GetDevCount(); j++)
                    {
                        BaseDevice refdev = task.GetRefDevFromList(j);
                        // CurrentDeviceInList is set before the null check, so it follows the loop
                        // index even for null entries and is left at the last index when the loop
                        // ends.
                        task.CurrentDeviceInList = j;
                        if (refdev != null)
                        {
                            // Меняет прогрессбар перед выполнением команды
                            ModifiProgressBar mpb = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll
                                , GetString.GetTextForProgressLabel(2, task), task.GetDevCount(), j, refdev, task.startTime);
                            // Post queues the progress update on the UI context without waiting,
                            // so the command below is sent without waiting for the bar to redraw.
                            uiContext.Post(parent.UpdateProgress, mpb);

                            PelreVikMain.AddUserLogEntry(string.Format(" cmd {0:x} fAdr {1:x} a1 {2:x} a0 {3:x}",
                                GetString.GetZBUSCommandFromTask(task.Command),
                                refdev.FullAdress, refdev.A1, refdev.A0));

                            // The device object is locked while the command is formed, so other
                            // code that locks the same instance has to wait until the send is
                            // done.
                            lock (refdev)
                            {
                                bool isadapt;
                                if (GetString.isAdapterType(refdev.DevType)) isadapt = true; else isadapt = false;
                                // Commands that map to CMD_UNKNOWN are skipped, and only the log
                                // entry above records that they were reached.
                                ZBUS_COMMANDS zCom = GetString.GetZBUSCommandFromTask(task.Command);
                                // Отправляем команду датчику
                                if (zCom != ZBUS_COMMANDS.CMD_UNKNOWN)
                                    task.FormCommandCOM(refdev, zCom, refdev.A0, refdev.A1, null);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The log names the connection from propAll when it is set, and the port number
                // otherwise.
                PelreVikMain.AddUserLogEntry(
                     string.Format("DoOneCommandWaitAnswer {0} {1}"
                     , propAll != null ? propAll.GetOPisConnect() : port.ToString()
                     , e.ToString()));

            }
        }
        #endregion
        #region Читает конфигурацию устройств в фоновом режиме
        /// <summary>
        /// Читает конфигурацию устройств в фоновом режиме
        /// </summary>
        /// <param name="task">Задача чтения конфигурации</param>
        /// <param name="uiTContext">Контекст синхронизации для обновления дерева</param>
        public void DoArrayCommandWaitAnswer(BaseAction task, SynchronizationContext uiTContext)
        {
            // mpb and j are declared once here because several switch cases assign them.
            ModifiProgressBar mpb;
            int j;
            try
            {
                // Every state except UNKNOWN reads DevCurrent's fields, so DevCurrent must be set.
                // UNKNOWN is let through because it is the step that loads DevCurrent.
                if (task.DevCurrent != null || task.StatOwnbaseAction == ZBUS_NOTICES_OWN.UNKNOWN)
                {
                    switch (task.StatOwnbaseAction)
                    {
                        #region**************************************                                
                        case ZBUS_NOTICES_OWN.UNKNOWN:
                            #region считывание конфигурации 
                            if (task.GetDevCount() > 0)
                            {
                                task.CurrentDeviceInList = 0;
                                // If the first list entry is null, this line throws, and the outer
                                // catch sets the state to ERROR.
                                task.GetRefDevFromList(0).StatOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                                // GetDevFromList(0) is expected to fill DevCurrent. The null check
                                // after it decides between starting the read and
                                // ERROR_INITCOMPLETE.
                                task.GetDevFromList(0);
                                if (task.DevCurrent != null)
                                {
                                    PelreVikMain.AddUserLogEntry(string.Format("DoArrayCommandWaitAnswer для {1:x} task.statOwn {0} devCurrent.statOwn {2}",
                                        task.StatOwnbaseAction, task.DevCurrent.FullAdress, task.DevCurrent.StatOwn));

                                    task.StatOwnbaseAction = ZBUS_NOTICES_OWN.WAIT_READ_DEVICE;

                                    mpb = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, GetString.GetTextForProgressLabel(2, task),
                                                 task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
                                    // At the start the bar is reset with ResetProgress; later
                                    // steps use UpdateProgress.
                                    uiContext.Post(parent.ResetProgress, mpb);
                                }
                                else task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                            }
                            else task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                            #endregion
                            break;
                        case ZBUS_NOTICES_OWN.WAIT_READ_DEVICE:
                            // читаем конфиг устройства
                            if (parent.oneFileAdres || task.Command == SELECTED_ACTION.READ_CONFIG_ALL)
                            {
                                // The actual read is done in ReadOneDeviceConf, and both branches
                                // make the same call.
                                ReadOneDeviceConf(task);
                            }
                            else
                            {
                                ReadOneDeviceConf(task);
                            }
                            // прочитали интересуем сь ошибкой
                            if (task.DevCurrent.StatOwn == ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE)
                            {
                                string tee = string.Format("DoArrayCommandWaitAnswer (change to EndConf) для {1:x} task.statOwn {0} devCurrent.statOwn {2} task.CurrentDeviceInList {3} "
                                                       , task.StatOwnbaseAction
                                                       , task.DevCurrent.FullAdress
                                                       , task.DevCurrent.StatOwn
                                            , task.CurrentDeviceInList
                                                       );
                                PelreVikMain.AddUserLogEntry(tee);
                                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.END_CONF;
                            }
                            break;
                        case ZBUS_NOTICES_OWN.END_CONF:
                            string te = string.Format("DoArrayCommandWaitAnswer для {1:x} task.statOwn {0} devCurrent.statOwn {2} task.CurrentDeviceInList {3} "
                                                   , task.StatOwnbaseAction
                                                   , task.DevCurrent.FullAdress
                                                   , task.DevCurrent.StatOwn
                                                   , task.CurrentDeviceInList
                                                   );
                            PelreVikMain.AddUserLogEntry(te);
                            // The flag passed to AddNewDeviceInList is true only for the two
                            // config-read commands. Every other command passes false.
                            if (task.Command == SELECTED_ACTION.READ_CONFIG_ALL || task.Command == SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT)
                            {
                                task.AddNewDeviceInList(task.DevCurrent, true);
                            }
                            else
                            {
                                task.AddNewDeviceInList(task.DevCurrent, false);

                            }
                            #region **** Смена текущего устройства

                            // следующее существующее устрво после текущего
                            j = task.CurrentDeviceInList + 1;
                            // The skip loop tests entry i, so j advances past every NOT_EXIST
                            // entry after the current device and stops at the first existing one;
                            // the bound GetDevCount() keeps j at most equal to the count.
                            for (int i = j; i < task.GetDevCount(); i++)
                            {
                                // For example, with five devices, current index 1, entries 2 and 3
                                // NOT_EXIST and entry 4 existing, j goes 2, 3, 4 and stops at 4.
                                // If entry 4 were also NOT_EXIST, j would reach 5, which equals
                                // the count.
                                if (task.GetRefDevFromList(i).StatProg == StateProg.NOT_EXIST) j++;
                                else
                                    break;
                            }
                            // UPDATETREVIEW если текущее последнее, изменяем его и закарчиваем
                            if (task.CurrentDeviceInList == task.GetDevCount() - 1 || j == task.GetDevCount())
                            {
                                // This finishing branch runs when the current device is the last
                                // one, or when only NOT_EXIST entries follow it. Its break leaves
                                // the switch, so the advance code below runs only when an existing
                                // device remains.
                                task.ModifyCurrent = true;
                                // The read device is written back into its slot before the tree
                                // update is posted, so the tree sees the new configuration.
                                task.SetDevInList(task.DevCurrent, task.CurrentDeviceInList);

                                // The tree message also carries lockdevList and the list
                                // reference, so the tree handler can reach the whole list and its
                                // lock.
                                ModifiTreeNod mtr = new ModifiTreeNod(task.ModifyCurrent, task.DevCurrent, task.lockdevList, task.GetRefToList());
                                uiTContext.Post(parent.ModifiSelectNodeTree, mtr);

                                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.INITCOMPLETE;
                                // For READ_CONFIG_ALL the bar is not reset here and ModifyCurrent
                                // stays true. The INITCOMPLETE step on the next call resets the
                                // bar in both cases.
                                if (!(task.Command == SELECTED_ACTION.READ_CONFIG_ALL))
                                {
                                    task.ModifyCurrent = false;
                                    mpb = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, "", task.GetDevCount(),
                                                 task.CurrentDeviceInList, task.DevCurrent, task.startTime);
                                    uiContext.Post(parent.ResetProgress, mpb);
                                }
                                break;
                            }
                            try
                            {
                                #region UPDATETREVIEW
                                // изменение devnow в дереве
                                task.ModifyCurrent = true;
                                task.SetDevInList(task.DevCurrent, task.CurrentDeviceInList);

                                ModifiTreeNod mtr = new ModifiTreeNod(task.ModifyCurrent, task.DevCurrent, task.lockdevList, task.GetRefToList());
                                uiTContext.Post(parent.ModifiSelectNodeTree, mtr);

                                mpb = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, "", task.GetDevCount(),
                                                   task.CurrentDeviceInList, task.DevCurrent, task.startTime);
                                // This progress update is posted through uiTContext, while the
                                // other steps post through uiContext.
                                uiTContext.Post(parent.UpdateProgress, mpb);

                                #endregion UPDATETREVIEW

                                task.CurrentDeviceInList = task.CurrentDeviceInList + 1;
                                // The bound is GetDevCount() - 1, so the index never goes past the
                                // last entry. Take five devices, an old index of 1, and entries 2
                                // and 3 NOT_EXIST. The index moves 2, 3, 4, and the loop stops
                                // because 4 is not below 4. This gives the same index as the first
                                // skip loop, which already proved an existing entry remains.
                                for (j = task.CurrentDeviceInList; j < task.GetDevCount() - 1; j++)
                                {
                                    if (task.GetRefDevFromList(task.CurrentDeviceInList).StatProg == StateProg.NOT_EXIST) task.CurrentDeviceInList++;
                                    else
                                        break;
                                }
                                // The next device's StatOwn is reset to UNKNOWN and the device is
                                // loaded into DevCurrent. Moving to WAIT_READ_DEVICE makes the
                                // next call read it.
                                task.GetRefDevFromList(task.CurrentDeviceInList).StatOwn = ZBUS_NOTICES_OWN.UNKNOWN;
                                task.GetDevFromList(task.CurrentDeviceInList);
                                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.WAIT_READ_DEVICE;
                            }
                            catch (Exception e)
                            {
                                PelreVikMain.AddUserLogEntry(string.Format("{0} DoArrayCommandWaitAnswer смена текущего устройства {1},{2}",
                                    " _DRV_EXCEPTION_ ", propAll != null ? propAll.GetOPisConnect() : port.ToString(), e.ToString()));
                                // A failure while switching devices goes to ERROR_INITCOMPLETE, so
                                // the next call resets the progress bar and ends in ERROR.
                                task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE;
                            }
                            #endregion
                            break;

                        case ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE:
                            // Label 6 is shown when the bar is reset on failure, and ERROR is the
                            // final state for this path.
                            mpb = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, GetString.GetTextForProgressLabel(6, task),
                                            task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
                            uiContext.Post(parent.ResetProgress, mpb);
                            task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
                            break;
                        case ZBUS_NOTICES_OWN.INITCOMPLETE:
                            // Label 5 is shown when the bar is reset on success, and OK is the
                            // final state for this path.
                            mpb = new ModifiProgressBar(task.Command, task.TimeDo, task.TimeAll, GetString.GetTextForProgressLabel(5, task),
                                            task.GetDevCount(), task.CurrentDeviceInList, task.DevCurrent, task.startTime);
                            uiContext.Post(parent.ResetProgress, mpb);
                            task.StatOwnbaseAction = ZBUS_NOTICES_OWN.OK;
                            break;
                        default:
                            // OK and ERROR have no case of their own. A call made after the task
                            // has ended therefore reaches this warning whenever DevCurrent is
                            // still set.
                            PelreVikMain.AddUserLogEntry(string.Format("{0} DoArrayCommandWaitAnswer Неожидаемое состояние ожидания port {1},task.StatOwnbaseAction {2}"
                                     , "_DRV_WARNING_ ", propAll != null ? propAll.GetOPisConnect() : port.ToString(), task.StatOwnbaseAction));
                            break;
                        #endregion**************************************

                    }
                }
                else
                {
                    // This branch is reached when DevCurrent is null in any state other than
                    // UNKNOWN. OK is excluded, so a finished task stays quiet. Any other state,
                    // ERROR included, is set to ERROR again, and the box is shown on every such
                    // call.
                    if (task.StatOwnbaseAction != ZBUS_NOTICES_OWN.OK)
                    {
                        task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;
                        PelreVikMain.AddUserLogEntry(string.Format("DoArrayCommandWaitAnswer : Не нашли текущего устройств"));
                        // MessageBox.Show blocks this thread until the user closes the box, with
                        // parent as its owner window.
                        System.Windows.Forms.MessageBox.Show(parent, "НЕ выбрано устройство для чтения", Properties.Resources._str_Warning,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                }
            }
            catch (Exception e)
            { PelreVikMain.AddUserLogEntry(string.Format("{0} DoArrayCommandWaitAnswer {1},{2}", " _DRV_EXCEPTION_ ", propAll != null ? propAll.GetOPisConnect() : port.ToString(), e.ToString())); task.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR; }
        }
        #endregion
    }
}
