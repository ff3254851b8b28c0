/*
 * Drives one read or write command across the main and reserve device panels of a ReadWriteForm.
 * The constructor stores the two BaseAction tasks. DoTask then forwards to whichever panel has a
 * task, or starts both at once. For configuration writes with both tasks present, it runs
 * SaveReadListenAll on a worker thread instead. That worker is a polled state machine: it starts
 * the reserve task and waits for it to end with OK or ERROR, then starts the main task. When the
 * main task ends, it shows a summary dialog and can write an HTML report that includes lines
 * gathered by AddlstReport. AbortTaskFlag is the stop signal shared between DoTask and the worker.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace PelreVik
{
    public class TaskForTwoPort
    {
        /// <summary>
        /// Контекст
        /// </summary>
        private SynchronizationContext uiContext;
        /// <summary>
        /// Очередь дополнительных команд
        /// </summary>
        private Queue<BaseAction> lstTaskDop = new Queue<BaseAction>();

        //ссылка на родительскую задачу
        private ReadWriteForm parent;
        //основная задача
        private BaseAction task_osn;
        //резервная задача
        private BaseAction task_rez;

        /// <summary>
        /// Command fixed at construction; DoTask and the worker pass this value to the panels and
        /// branch on it, whatever action argument they are given.
        /// </summary>
        private SELECTED_ACTION CurrentCommand;
        /// <summary>
        ///флаг состояния задач записи  state  машины
        /// </summary>
        private ZBUS_NOTICES_OWN flagDoTask = ZBUS_NOTICES_OWN.UNKNOWN;
        // внешний поток для обработки задачи запись
        private Thread _srvThreadAllTask = null;
        /// <summary>
        /// Cleared while SaveReadListenAll runs and set back to true when it exits.
        /// </summary>
        private bool srvThread_canStart = true;
        /// <summary>
        /// Set to true by DoTask's stop path or through AbortTaskFlag; the worker loop reads it
        /// several times per pass and ends once it is true. Only the property setter can clear it
        /// again.
        /// </summary>
        private bool abortFlag = false;
        /// <summary>
        /// Free-text lines appended after the table in the write report; the worker clears the list
        /// when it exits.
        /// </summary>
        private List<string> lstReport = new List<string>();
        public TaskForTwoPort(SELECTED_ACTION _CurrentCommand, BaseAction _one, BaseAction _two, ReadWriteForm _p)
        {
            task_osn = _one;
            task_rez = _two;
            parent = _p;
            CurrentCommand = _CurrentCommand;
            srvThread_canStart = true;

            // The reserve context is taken first and then overwritten by the main one, so with
            // both tasks present the worker thread receives the main panel's context. Each
            // non-null task gets AllPortopistask set to this instance.
            if (task_rez != null)
            {
                task_rez.AllPortopistask = this;
                uiContext = parent.rez_pl.UiContext; // регистрируем контект второго окна (для него это экран)
            }
            if (task_osn != null)
            {
                task_osn.AllPortopistask = this;
                uiContext = parent.osn_pl.UiContext; // регистрируем контект первого окна (для него это экран)
            }
        }
        /// <summary>
        /// очистка текущей задачи
        /// </summary>
        public void ClearTask()
        {
            try
            {
                // Both panels are told to stop the current command, then a 200 ms pause gives the
                // worker time to see the abort flag; the worker thread is aborted only if it is
                // still alive after that.
                parent.osn_pl.DoTask(CurrentCommand, false);
                parent.rez_pl.DoTask(CurrentCommand, false);
                System.Threading.Thread.Sleep(200);
                //ожидаем закрытия потока
                if (_srvThreadAllTask != null)
                    if (_srvThreadAllTask.IsAlive)
                    {
                        PelreVikMain.AddUserLogEntry(String.Format("{0} SrvThreadAll_Task не был уничтожен перед его созданием, уничтожаем принудительно {1} {2}",
                                                                           "_DRV_WARNING_ ",
                                                                           parent.PortNumber, parent.PortNumberRes));
                        _srvThreadAllTask.Abort();
                    }
            }
            catch (Exception e)
            {
               PelreVikMain.AddException(e);
            }
        }
        // запускаем потоком обработку задачи на чтение
        /// <summary>
        /// потоком обработка задачи
        /// </summary>
        /// <param name="task">какое задание выполняем</param>
        public bool DoTask(SELECTED_ACTION task, bool flagDoUndo)
        {
            // Both flags start true, so a branch that makes one panel call, or none, is decided by
            // that call alone.
            bool result = true, result2=true;
            try
            {
                // flagDoUndo true starts the command and false stops it. Which panels are called
                // depends on which tasks are non-null: main only, reserve only, or both.
                if (flagDoUndo)
                {
                    if (task_rez == null)
                    {//основной контроллер
                        result=parent.osn_pl.DoTask(CurrentCommand, true, task_osn);
                    }
                    else
                    {
                        if (task_osn == null)
                        {//резервный контроллер
                            result = parent.rez_pl.DoTask(CurrentCommand, true, task_rez);
                        }
                        else
                        {//расширители времени
                            // With both tasks present, configuration writes go to the worker
                            // thread so the reserve device is written before the main one; other
                            // commands start on both panels at once.
                            if ((CurrentCommand == SELECTED_ACTION.WRITE_CONFIG) || (CurrentCommand == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI))
                                SrvThread_Task(CurrentCommand);
                            else
                            {
                                //запускаем оба
                                result=parent.osn_pl.DoTask(CurrentCommand, true, task_osn);
                                result2 = parent.rez_pl.DoTask(CurrentCommand, true, task_rez);
                            }
                        }
                    }//расширитель времени
                }//do task
                else
                {//undotask
                    // Raised before any stop call so a running SaveReadListenAll leaves its loop
                    // at its next check.
                    abortFlag = true;
                    if (task_rez == null)
                    {//основной контроллер
                        result = parent.osn_pl.DoTask(CurrentCommand, false);
                    }
                    else
                    {
                        if (task_osn == null)
                        {//резервный контроллер
                            result = parent.rez_pl.DoTask(CurrentCommand, false);
                        }
                        else
                        {//расширители времени
                            if ((CurrentCommand == SELECTED_ACTION.WRITE_CONFIG) || (CurrentCommand == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI))
                                ClearTask();
                            else
                            {
                                //запускаем оба
                                result = parent.osn_pl.DoTask(CurrentCommand, false);
                                result2 = parent.rez_pl.DoTask(CurrentCommand, false);
                            }
                        }
                    }//расширитель времени
                }//undo task

            }
            catch (System.Exception e)
            {
                PelreVikMain.AddException(e);
            }
            // True only if every panel call made returned true; in the worker-thread and ClearTask
            // branches neither flag changes, so the result is true. After a logged exception,
            // whatever the flags held at that point is returned.
            return result && result2;//шлем первый и второй пакет (на обоих устройсватах
        }
        /// <summary>
        /// проверяет нужно ли посылать сброс и перезагрузку
        /// </summary>
        /// <param name="task">текущая задача</param>
        /// <returns></returns>
        public bool DoResetSend(BaseAction task)
        {
            //попадаем сюда только тогда когда запускается 2 порта сразу, так как 1 не может начать, пока не закончился второй (и на оборот)
            bool result = true;
            // Reset is skipped only for the reserve task when both tasks exist, matched by
            // reference through the object casts; a lone task, or the main task of a pair, gets
            // true.
            if (task_osn != null && task_rez != null)
		    if ((object)task == (object)task_rez) result = false;//если второе устройство, то сбрасывать не нужно т.к. первое сбосит после выполнения
            return result;
        }
        /// <summary>
        /// флаг остановки задачи
        /// </summary>
        public bool AbortTaskFlag
        {
            get{return this.abortFlag;}
            set{this.abortFlag=value;}
        }
        /// <summary>
        /// обработать что только либо первый либо второй канал
        /// </summary>
        public bool isOneTask
        {
            get
            {
                bool result = true;
                // False only when both a main and a reserve task are present.
                if (task_osn != null && task_rez != null)
                    result = false;//делаем два пакета одновременно
                return result;
            }
        }
        /// <summary>
        /// посмотреть какая задача, резервная либо нет
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        public bool isRezTask (BaseAction task)
        {
            bool result = true;
            // Compares the argument with the stored reserve task; when there is no reserve task, a
            // null argument also yields true.
            if (task_rez != task)
                result = false;
            return result;
        }
        public void  FormingErrorWriteReport()
{
    string _name_file="";
            // The user picks a file, starting from the default report name; a null or empty name
            // means nothing is written or logged.
            GetString.NameFile(GetString.GetDefaultSmalNameFileForReport( SELECTED_REPORT.WRITE_TreeDevice), ref _name_file);
            if (_name_file != null && _name_file.Length > 0)
            {
                SpReports.HtmlWrite doc_file;
                // If Jurnal_WriteFileBeg hands back no document, nothing is written, but the
                // completion line below is still logged.
                parent.Jurnal_WriteFileBeg(SELECTED_REPORT.WRITE_TreeDevice, _name_file, out doc_file);
                if (doc_file != null)
                {
                    // Both tasks are passed, the reserve task first and then the main one, and the
                    // collected lstReport lines are written after the table is closed.
                    parent.Report_WriteFile(task_rez, doc_file,task_osn);
                    doc_file.EndTable();
                    for (int i = 0; i < lstReport.Count; i++)
                    {
                        doc_file.WriteText(lstReport[i]);
                    }
                    doc_file.EndDocument();
                    doc_file.OutDocument(_name_file);
                    doc_file = null;
                }
                String str = String.Format(" Отчет {0} сформирован в файле {1}", GetString.GetStringBySELECTED_REPORT(SELECTED_REPORT.WRITE_TreeDevice), _name_file);
                PelreVikMain.AddUserLogEntry(str);
            }
        }

         /// <summary>
         /// Builds the same report as the parameterless overload but for a single task, with null
         /// passed in place of the second one.
         /// </summary>
         public void FormingErrorWriteReport(BaseAction task)
        {
            string _name_file = "";
            GetString.NameFile(GetString.GetDefaultSmalNameFileForReport(SELECTED_REPORT.WRITE_TreeDevice), ref _name_file);
            if (_name_file != null && _name_file.Length > 0)
            {
                SpReports.HtmlWrite doc_file;
                parent.Jurnal_WriteFileBeg(SELECTED_REPORT.WRITE_TreeDevice, _name_file, out doc_file);
                if (doc_file != null)
                {
                    parent.Report_WriteFile(task, doc_file, null);
                    doc_file.EndTable();
                    for (int i = 0; i < lstReport.Count; i++)
                    {
                        doc_file.WriteText(lstReport[i]);
                    }
                    doc_file.EndDocument();
                    doc_file.OutDocument(_name_file);
                    doc_file = null;
                }
                String str = String.Format(" Отчет {0} сформирован в файле {1}", GetString.GetStringBySELECTED_REPORT(SELECTED_REPORT.WRITE_TreeDevice), _name_file);
                PelreVikMain.AddUserLogEntry(str);
            }
        }

        public void LstClear()
        {
            lstReport.Clear();
        }
        /// <summary>
        /// для ошибочных задач вывод отчетности
        /// </summary>
        /// <param name="str"></param>
        public void AddlstReport(string  str)
        {
            // Locked on the list itself so additions coming from different threads do not
            // interleave.
            lock (lstReport)
            {
                lstReport.Add( str);
            }
        }
        #region Операции обработки команды для 2 устройств
         /// <summary>
         /// старт задачи обработки 2 записей в потоке
         /// </summary>
         /// <param name="task"></param>
        public void SrvThread_Task(SELECTED_ACTION task)
        {
            // A live worker from an earlier run is aborted and given 200 ms before the new thread
            // replaces the field.
            if (_srvThreadAllTask != null)
                if (_srvThreadAllTask.IsAlive)
                {
                    PelreVikMain.AddUserLogEntry(String.Format("{0} SrvThreadAll_Task не был уничтожен перед его созданием, уничтожаем принудительно {1} {2}",
                                                                       "_DRV_WARNING_ ",
                                                                       parent.PortNumber, parent.PortNumberRes));
                    _srvThreadAllTask.Abort();
                    System.Threading.Thread.Sleep(200);

                }
            System.Text.StringBuilder stThreadName = new System.Text.StringBuilder("PH_COM");
            stThreadName.AppendFormat("{0}", parent.PortNumber.ToString());
           int lenStartThread = stThreadName.Length;

            _srvThreadAllTask = new Thread(SaveReadListenAll);

            // The thread name joins the main port number with a suffix; for example, port 3 gives
            // PH_COM3_SaveReadLst.
            _srvThreadAllTask.Name = stThreadName.Append("_SaveReadLst").ToString();
            // The captured UI context is handed to the thread as its start argument.
            _srvThreadAllTask.Start(uiContext);
        }

       /// <summary>
       /// процедура записи одновременно в два устройства
       /// </summary>
       /// <param name="state"></param>
        public void SaveReadListenAll(object state)
        {
            System.Text.StringBuilder sb = new StringBuilder(" ");
            int len_begin = sb.Length;
            bool cancelflag = false;
            System.Threading.SynchronizationContext itemUiContext = state as System.Threading.SynchronizationContext;
            PelreVikMain.AddUserLogEntry(String.Format("{0} {1}SaveReadListenAll-> поток обработки запущен",
                                                                " _DRV_INF_ ", " _F:"));
                // запрещаем повторный запуск потока, обработки сообщений
            srvThread_canStart = false;
            // Every run restarts the state machine from UNKNOWN.
            flagDoTask = ZBUS_NOTICES_OWN.UNKNOWN;//состояние отсылки 
            //параллельно идет запись во 2 устройства
            while (!cancelflag)
            {
                //задержка для работы с COM портом
                System.Threading.Thread.Sleep(10);
                try
                {
                    cancelflag = AbortTaskFlag;
                    if (cancelflag) { break; }
                    // Abort is checked at the top of each pass. The loop also ends once both tasks
                    // are null, which is what WAIT_SEND_BLOK leaves behind.
                    if (task_osn == null && task_rez == null) break;//ничего не запускаем
                    //метка на то что первый конфиг отослан, можно отослать и второй конфиг
                    if ((task_rez != null) && (flagDoTask == ZBUS_NOTICES_OWN.WAIT_READ_DEVICE) && (task_rez.StatOwnbaseAction == ZBUS_NOTICES_OWN.OK || task_rez.StatOwnbaseAction == ZBUS_NOTICES_OWN.ERROR))
                        flagDoTask = ZBUS_NOTICES_OWN.CONFCOMMANDSEND_REPEAT; //повторная отсылка команд конфигурации
                    //метка на то что основное устройство завершило задачу
                    if ((task_osn != null) && (task_osn.StatOwnbaseAction == ZBUS_NOTICES_OWN.OK || task_osn.StatOwnbaseAction == ZBUS_NOTICES_OWN.ERROR)) 
                        flagDoTask =ZBUS_NOTICES_OWN.WAIT_SEND_BLOK;
                    
                    try
                    {
                        // The two checks above run before the switch on every pass. The reserve
                        // ending while in WAIT_READ_DEVICE moves to CONFCOMMANDSEND_REPEAT. The
                        // main task ending, in any state, jumps straight to WAIT_SEND_BLOK and
                        // overrides the current step.
                        switch (flagDoTask)
                        {
                            // The first four states only advance one step per pass. With the 10 ms
                            // and 200 ms sleeps, the reserve start happens on the fifth pass,
                            // roughly 840 ms after the loop begins.
                            case ZBUS_NOTICES_OWN.UNKNOWN:
                                flagDoTask = ZBUS_NOTICES_OWN.WAIT_TYPE_READ;//запрос типа связи и версии драйвера
                                break;
                            case ZBUS_NOTICES_OWN.WAIT_TYPE_READ:
                                flagDoTask = ZBUS_NOTICES_OWN.WAIT_STATE_READ;//запрос состояния у основного драйвера
                                break;
                            case ZBUS_NOTICES_OWN.WAIT_STATE_READ:
                                flagDoTask = ZBUS_NOTICES_OWN.WAIT_UART;//запрос UART/ERC состояния
                                break;
                            case ZBUS_NOTICES_OWN.WAIT_UART:
                                flagDoTask = ZBUS_NOTICES_OWN.CONFCOMMANDSEND;//отсылка команд конфигурации
                                break;
                            case ZBUS_NOTICES_OWN.CONFCOMMANDSEND:
                                // The reserve device is started first; its progress is then
                                // followed through StatOwnbaseAction.
                                parent.rez_pl.DoTask(CurrentCommand, true, task_rez);
                                flagDoTask = ZBUS_NOTICES_OWN.WAIT_READ_DEVICE;//отсылка команд конфигурации
                                break;
                            // Stays here until the pre-switch check sees the reserve task reach OK
                            // or ERROR.
                            case ZBUS_NOTICES_OWN.WAIT_READ_DEVICE:// ничего не делаем ждем ответа
                                break;
                            case ZBUS_NOTICES_OWN.CONFCOMMANDSEND_REPEAT:
                                PelreVikMain.AddUserLogEntry(String.Format("SaveReadListenAll->rez {0} osn {1} flagDoTask {2}",task_rez.StatOwnbaseAction,task_osn.StatOwnbaseAction,flagDoTask));
                                // The main device is started only after the reserve device
                                // finishes. WAIT_QUERY has no case, so the loop idles until the
                                // main task ends or abort is raised.
                                parent.osn_pl.DoTask(CurrentCommand, true, task_osn);
                                flagDoTask = ZBUS_NOTICES_OWN.WAIT_QUERY;//готовность к выполнению задачи
                                break;
                            case ZBUS_NOTICES_OWN.WAIT_SEND_BLOK:
                                //задание выполнено, проверяем результат
                                int result = task_osn.TaskDoResult + task_rez.TaskDoResult;
                                // The two TaskDoResult values are summed before being turned into
                                // text. For example, 0 and 0 give 0 and an information box titled
                                // with _str_Message, while 0 and 2 give 2 and a warning box.
                                String message = GetString.GetResultWriteString(result);
                                System.Windows.Forms.DialogResult res;
                                if (result == 0)
                                {
                                    // Each box is owned by a new TopMost form, which keeps it
                                    // above other windows while it is shown from this worker
                                    // thread.
                                    res = System.Windows.Forms.MessageBox.Show(new Form() { TopMost = true }, message,
                                              PelreVik.Properties.Resources._str_Message, System.Windows.Forms.MessageBoxButtons.OKCancel,
                                              System.Windows.Forms.MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    res = System.Windows.Forms.MessageBox.Show(new Form() { TopMost = true }, message,
                                              PelreVik.Properties.Resources._str_Warning, System.Windows.Forms.MessageBoxButtons.OKCancel,
                                              System.Windows.Forms.MessageBoxIcon.Exclamation);
                                }
                                // OK writes the report for both devices and Cancel skips it.
                                // Either way both tasks are cleared and nulled, which ends the
                                // loop on the next pass.
                                if ((res == System.Windows.Forms.DialogResult.OK))
                                {
                                   FormingErrorWriteReport();
                                }
                                if (task_osn != null)
                                {
                                    task_osn.ClearTask();
                                    task_osn = null;
                                }
                                if (task_rez != null)
                                {
                                    task_rez.ClearTask();
                                    task_rez = null;
                                }
                                flagDoTask = ZBUS_NOTICES_OWN.WAIT_QUERY;//готовность к выполнению задачи
                                break;
                        }

                    }
                    catch (System.Exception e)
                    {//какие то проблемы
                        // When a step fails, both tasks are marked ERROR, so the next pass sees
                        // the main task as ended and goes to WAIT_SEND_BLOK to report it.
                        PelreVikMain.AddUserLogEntry(String.Format("Задача {0} не может быть выполнена", task_osn.Command));
                        parent.SafeAddEntry(String.Format("Задача {0} не может быть выполнена", GetString.GetStringBySELECTED_ACTION(task_osn.Command)), (int)JURNAL_RECORD_COLOR.CLR_ERROR);
                        task_osn.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;//сделанно с ошибкой
                        task_rez.StatOwnbaseAction = ZBUS_NOTICES_OWN.ERROR;//сделанно с ошибкой
                    }
                    // Abort is checked both before and after the 200 ms pause, so a stop request
                    // is acted on without waiting a full extra pass.
                    cancelflag = AbortTaskFlag;
                    if (cancelflag) { break; }
                    System.Threading.Thread.Sleep(200);
                    cancelflag = AbortTaskFlag;
                    if (cancelflag) { break; }
                }
                catch (System.Exception ex)
                {
                    if (this != null) //без этого проверка cancelflag может бросить исключения
                        cancelflag = AbortTaskFlag;
                    // Exceptions are logged only when no stop was requested; after logging, the
                    // loop carries on with the next pass.
                    if (!cancelflag)
                    {
                        System.Text.StringBuilder logText = new StringBuilder(); ;
                        logText.AppendFormat("{0}{1}SaveReadListenAll->  Исключение!!!!!!", " _DRV_EXCEPTION_ ", " _F:");
                        logText.AppendFormat(" Дополнительно Метод {0}{3} Сообщение {1}  Источник {2} Стек {4}",
                                        ex.TargetSite, ex.Message, ex.Source,
                                        ex.TargetSite.DeclaringType, ex.StackTrace);
                        PelreVikMain.AddUserLogEntry(logText.ToString());
                    }
                }
                if (cancelflag) { break; }

            }//while
            try
            {

                // Cleanup runs however the loop ended: any remaining task is cleared and nulled,
                // the extra report lines are dropped, and srvThread_canStart is set again.
                if (task_osn != null)
                {
                    task_osn.ClearTask();
                    task_osn = null;
                }

                if (task_rez != null)
                {
                    task_rez.ClearTask();
                    task_rez = null;
                }
                lstReport.Clear();
                srvThread_canStart = true;//откр заново
                sb.AppendFormat("{0}{1}SaveReadListenAll ->поток закрыт", "_DRV_WARNING_ ", " _F:");
                PelreVikMain.AddUserLogEntry(sb.ToString());
            }

            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }

        }
        #endregion


    }
}
