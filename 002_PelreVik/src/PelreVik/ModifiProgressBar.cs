using System;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik
{/// <summary>
    /// класс для расчета времени выполнения операции 
    /// 
    /// расчет вроде простой но нюанов много - например, нужно отобразить команду и % выполнения 
    /// команды, но команда может иметь несколько состояний по выполнению (например - читаем версию)
    /// а может иметь заранее командное количество выполнения - например, если команда золожить в конфигурацию
    /// поэтому нужно иметь счетчик работы над командой
    /// плюс счетчик пройденного времени от запуска выполнения команды
    /// </summary>
    public class ModifiProgressBar
    {
        /// <summary>
        /// ///команда - подключить, прочитать журнал - и тп
        /// </summary>
        private SELECTED_ACTION command;
        /// <summary>
        /// /// время прошедшее с начала расчета команды - отображается отдельно в секудах
        /// </summary>
        private int elapsetSecund;
        /// <summary>
        /// время всего выполнения команды
        /// </summary>
        private int allSecond;
        /// <summary>
        /// текст для метки где он будет отображаться
        /// </summary>
        private string textForLabel;
         /// <summary>
        /// Общее количество устройств
        /// </summary>
        private int all_device; 
        /// <summary>
        /// Обрабатываемое в данный момент устройство
        /// </summary>
        private int current_device;
        /// <summary>
        /// текущее устройство - номер в списке  устройств -
        /// для получения полной информации - нужно обращаться к АДАПТЕРУ 
        /// </summary>
        private BaseDevice dev;
        /// <summary>/// счетчик ответов для того, чтобы за основе его можно было вычислить процессс после следующего ответа
        /// сравнивать с 0 не имеет смысла - ответ может прийти сразу же
        /// делать автоинкремент смысла не имеет - ответ может прийти с пропуском (хотя редко)
        /// поэтому она просто присваивается  после получения ответа и используется для расчета процессса
        /// </summary>
        public byte currentAnswer;
        /// <summary>
        /// вовремя когда началась выполняться команда
        /// </summary>
        public DateTime starttime;



        #region
        public SELECTED_ACTION Command
        {
            // Every property locks on this instance. The public fields currentAnswer and starttime
            // can still be reached without that lock.
            get { lock (this) { return command; } }
            set { lock (this) { command = value; } }
        }
        
        public int ElapsetSecund
        {
            get { lock (this) { return elapsetSecund; } }
            set { lock (this) { elapsetSecund = value; } }
        } 

        public string TextForLabel
        {
            get { lock (this) { return textForLabel; } }
            set { lock (this) { textForLabel = value; } }
        }
        public int AllSecond
        {
            get { lock (this) { return allSecond; } }
            set { lock (this) { allSecond = value; } }
        }

        public int All_device
        {
            get { lock (this) { return all_device; } }
            set { lock (this) { all_device = value; } }
        }

        public int Current_device
        {
            get { lock (this) { return current_device; } }
            set { lock (this) { current_device = value; } }
        }

        /// <summary>
        /// This property and the public field currentAnswer share the same storage. A write through
        /// the field skips the lock taken here.
        /// </summary>
        public byte CurrentAnswer
        {
            get { lock (this) { return currentAnswer; } }
            set { lock (this) { currentAnswer = value; } }
        }

        #endregion
        /// <summary>
        /// The constructor sets the fields directly without taking the lock that the properties
        /// use.
        /// </summary>
        public ModifiProgressBar(SELECTED_ACTION cmd, int el, int allS, string textF, int all_dev, int current_dev, BaseDevice _dev,DateTime _starttime)
        {
            command = cmd;
            starttime = _starttime;
            elapsetSecund = el;
            allSecond = allS;
            textForLabel = textF;
            all_device = all_dev;
            current_device = current_dev;
            dev = _dev;
        }

        /// <summary>
        /// Returns an empty string when there is no device, otherwise the address followed by the
        /// type name.
        /// </summary>
        public string GetCurrentDevice()
        {
            string res = ""; 
            if(dev!=null)
                res = string.Format("{0} {1}",ZBUSBase.GetAddressString(dev.FullAdress),ZBUSBase.GetTypeStringByCodeP(dev.DevType));
         
            return res; 
        }
        //команда (счетчик) - может иметь различное значение на одну и ту же команду
        // пример - команда - прочитать журнал
        // для журнала неисправностей запрос - ZBUSAdapter.GET_QUERY_KOL_PAGE_JUR
        // для журнала пожаров  запрос - ZBUSAdapter.GET_QUERY_KOL_PAGE_JUR
        // для журнала неисправностей масикровок  запрос - ZBUSAdapter.GET_QUERY_KOL_PAGE_JUR
        // для автоматического журнала  неисправностей запрос - ZBUSAdapter.GET_QUERY_JURNAL
        // для автоматического журнала  пожаров запрос - ZBUSAdapter.GET_QUERY_JURNAL
        // для автоматического журнала  масикровок запрос - ZBUSAdapter.GET_QUERY_JURNAL
        // для кол - ва страниц журнала количество запросов фиксировано = 1
        // для самого журнала - количество запросов - размер журнала
        // поэтому и вводитим это поле - вычисляющее их
        // если прочитать в память - то одна команда журнала  - так как он сразу будет прочитан все
        //старт команды (таймер) идет от первичного запроса
        public int GetCountCommandAll()
        {
            // Commands not listed in the switch also give 0.
            int count = 0; 
         
            switch(command)
            {
                case SELECTED_ACTION.READ_VERSION:
                    count = 1;
                    break;
                case SELECTED_ACTION.READ_JURNAL_FAULT:
                    // If there is no device or no such journal, the total is 0, so callers must be
                    // ready for a zero total when computing a percentage.
                    count = (dev != null && dev.MJur != null) ? dev.MJur.KolPage : 0;
                    break;
                case SELECTED_ACTION.READ_JURNAL_FIRE:
                    count = (dev != null && dev.FJur != null) ? dev.FJur.KolPage : 0;
                    break;
                case  SELECTED_ACTION.READ_JURNAL_MASK:
                    count = (dev != null&&dev.MaskJurr != null) ? dev.MaskJurr.KolPage : 0;
                    break;
                case SELECTED_ACTION.READ_JURNAL_A:
                    count = (dev != null&&dev.AbJur != null) ? dev.AbJur.KolPage : 0;
                    break;
                case SELECTED_ACTION.READ_JURNAL:
                    // The whole-journal reads take MAX_SIZE_JUR as their total, not KolPage. So
                    // their count is the journal's maximum size, not the number of pages reported
                    // by the device.
                    count = (dev != null&&dev.CommonJur != null) ? dev.CommonJur.MAX_SIZE_JUR : 0;
                    break;
                case SELECTED_ACTION.READ_JURNAL_A_ALL:
                    count = (dev != null&&dev.AutomaticJur != null) ? dev.AutomaticJur.MAX_SIZE_JUR : 0;
                           
                    break;
                case SELECTED_ACTION.READ_CONFIG_ALL:
                case SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT:
                case SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT:
                    // The three configuration reads share one total, which is the device's
                    // configuration size.
                    count=dev!=null?dev.SizeConfSizeCount():0;  
                    break;
                case SELECTED_ACTION.WRITE_CONFIG:
                    // A plain write counts one step more than the configuration size. For example,
                    // a SizeConfSizeCount of 10 gives 11.
                    count = dev != null ? dev.SizeConfSizeCount() + 1 : 0;
                    break;
                case SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI:
                    // Write with verify counts every configuration step twice, once for writing
                    // and once for reading back. A size of 10 gives 20.
                    count=dev!=null? 2*dev.SizeConfSizeCount():0;  
                    break;
                
            }
            return count;
        }
        /// <summary>
        /// текущее значение команды - нужен для метки и отображения текстового значения
        /// для некоторых команд - она всегда =1 - так как длится сравнительно день
        /// для команд чтения журнала - номер текущей страницы
        /// </summary>
        public int GetIndCurrentCommand()
        {
            // Version reads, configuration commands and the two whole-journal reads (READ_JURNAL,
            // READ_JURNAL_A_ALL) keep the default of 1. Only the page-wise journal reads take
            // their value from the device.
            int count = 1; 
            switch(command)
            {
                case SELECTED_ACTION.READ_JURNAL_FAULT:
                    // The index is KolRow plus one. For example, a KolRow of 4 gives 5.
                    if (dev != null && dev.MJur != null) count = dev.MJur.KolRow + 1;
                    break;
                case SELECTED_ACTION.READ_JURNAL_A:
                    if (dev != null && dev.AbJur != null) count = dev.AbJur.KolRow + 1;
                    break;
                case SELECTED_ACTION.READ_JURNAL_FIRE:
                    if (dev != null && dev.FJur != null) count = dev.FJur.KolRow + 1;
                    break;
                case SELECTED_ACTION.READ_JURNAL_MASK:
                    if (dev != null && dev.MaskJurr != null) count = dev.MaskJurr.KolRow + 1;
                    break;
                case SELECTED_ACTION.READ_JURNAL:
                    break;
                case SELECTED_ACTION.READ_JURNAL_A_ALL:
                    break;
            }

            return count;
        }
        /// <summary>
        /// флаг для того, чтобы сделать номер сотрйоства видимым или нет
        /// так как номер ожидания действия зависит от типа команды
        /// для некоторых команд может не раз возвращаться ответ
        /// например, если мы читаем журнал, нужно периодически делать его обновление
        /// и получать значени ширину полосы и т д
        /// </summary>
        public bool DoVisibleProgressBar()
        {
            // With no device the bar is never shown, whatever the command.
            bool res = false; 
            if (dev != null)
            {
                switch (command)
                {
                    case SELECTED_ACTION.READ_JURNAL_FAULT:
                        if (dev != null && dev.MJur != null)
                        {
                            if (dev.MJur.ReadFlag == FlagReadJur.WaitReseivedQueryKolPageJur || dev.MJur.ReadFlag == FlagReadJur.WaitReseivedQueryAllSizeJur)
                                res = true;
                        }
                        break;
                    case SELECTED_ACTION.READ_JURNAL_FIRE:
                        if (dev != null && dev.FJur != null)
                        {
                            if (dev.FJur.ReadFlag == FlagReadJur.WaitReseivedQueryKolPageJur || dev.FJur.ReadFlag == FlagReadJur.WaitReseivedQueryAllSizeJur)
                                res = true;
                        }
                        break;
                    case SELECTED_ACTION.READ_JURNAL_MASK:
                        if (dev != null && dev.MaskJurr != null)
                        {
                            if (dev.MaskJurr.ReadFlag == FlagReadJur.WaitReseivedQueryKolPageJur || dev.MaskJurr.ReadFlag == FlagReadJur.WaitReseivedQueryAllSizeJur)
                                res = true;
                        }
                        break;
                    case SELECTED_ACTION.READ_JURNAL_A:
                        if (dev != null && dev.AbJur != null)
                        {
                            if (dev.AbJur.ReadFlag == FlagReadJur.WaitReseivedQueryKolPageJur || dev.AbJur.ReadFlag == FlagReadJur.WaitReseivedQueryAllSizeJur)
                                res = true;
                        }
                        break;
                    case SELECTED_ACTION.READ_JURNAL:
                        if (dev != null && dev.CommonJur != null)
                        {
                            // The common and automatic journals show the bar after
                            // FirstSAizeJurReseived. The other four journals use
                            // WaitReseivedQueryAllSizeJur instead.
                            if (dev.CommonJur.ReadFlag == FlagReadJur.WaitReseivedQueryKolPageJur || dev.CommonJur.ReadFlag == FlagReadJur.FirstSAizeJurReseived)
                                res = true;
                        }
                        break;
                    case SELECTED_ACTION.READ_JURNAL_A_ALL:
                        if (dev != null && dev.AutomaticJur != null)
                        {
                            if (dev.AutomaticJur.ReadFlag == FlagReadJur.WaitReseivedQueryKolPageJur || dev.AutomaticJur.ReadFlag == FlagReadJur.FirstSAizeJurReseived)
                                res = true;
                        }
                        break;
                    case SELECTED_ACTION.READ_CONFIG_ALL:
                        // All three configuration reads show the bar only while the state is
                        // WAIT_ALL_CONFSIZE.
                        if (dev.StatOwn == ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE)
                            res = true;
                        break;
                    case SELECTED_ACTION.READ_CONFIG_CHECKED_OBJECT:
                        if (dev.StatOwn == ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE)
                            res = true;
                        break;
                    case SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT:
                        if (dev.StatOwn == ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE)
                            res = true;
                        break;
                    case SELECTED_ACTION.WRITE_CONFIG:
                        // Both write commands show the bar in the same three states. These are the
                        // states in which FormingTextForLabel prints the totals for them.
                        if (dev.StatOwn == ZBUS_NOTICES_OWN.CONFCOMMANDRESEIVED || dev.StatOwn == ZBUS_NOTICES_OWN.WAIT_IDENT_BEG || dev.StatOwn == ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE)
                            res = true;
                        break;
                    case SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI:
                        if (dev.StatOwn == ZBUS_NOTICES_OWN.CONFCOMMANDRESEIVED || dev.StatOwn == ZBUS_NOTICES_OWN.WAIT_IDENT_BEG || dev.StatOwn == ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE)
                            res = true;
                        break;
                }
            }


            return res; 
        }

        public string FormingTextForLabel(byte AdapterAdres)
        {
            // With no device the method returns the fixed "not found" text and never touches
            // StatOwn.
            if (dev != null)
            {
                 // This placeholder is what gets returned for WAIT_IDENT_END, WAIT_QUERY and any
                 // state without its own case, because those branches leave the text untouched.
                 string tmp_comm = "FormingTextForLabel";
           

            // StatOwn is read once into a local, so the whole switch works on one snapshot even if
            // the device state changes while the text is being built.
            ZBUS_NOTICES_OWN stat_own = dev.StatOwn; 
            switch(stat_own)
            {
                case ZBUS_NOTICES_OWN.UNKNOWN:
                    tmp_comm =string.Format( "Ожидаем окончания инициализации устройства {0}", dev.FormingTextForProgress(AdapterAdres));
                    break;
                case ZBUS_NOTICES_OWN.RESET_INIZIALISE:
                    tmp_comm = string.Format("Запросили тип  у устройства {0}", dev.FormingTextForProgress(AdapterAdres));
                    break;

                case ZBUS_NOTICES_OWN.WAIT_TYPE_READ:
                    tmp_comm = string.Format("Ждем получения типа у устройства {0}", dev.FormingTextForProgress(AdapterAdres));
                    break;
                case ZBUS_NOTICES_OWN.WAIT_STATE_READ:
                    tmp_comm = string.Format("Ждем получения состояния у устройства {0}", dev.FormingTextForProgress(AdapterAdres));
                    break;

                    
                case ZBUS_NOTICES_OWN.TYPE_READ:
                case ZBUS_NOTICES_OWN.WAIT_UART:
                        tmp_comm = string.Format("Ждем получения версии прошивки у устройства {0}", dev.FormingTextForProgress(AdapterAdres));
                    break;

               
                case ZBUS_NOTICES_OWN.WAIT_IDENT_BEG: 
                    // WAIT_IDENT_BEG means different things depending on the command. During
                    // WRITE_CONFIG or WRITE_CONFIG_AND_VERIFI it is the page-sending phase, so the
                    // text shows the totals. For any other command it is the wait for the UART
                    // description.
                    if (command != SELECTED_ACTION.WRITE_CONFIG && command != SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                        tmp_comm = string.Format("Ждем получения описания назначений UART у устройства {0} (конфигурируемый адаптер)", dev.FormingTextForProgress(AdapterAdres));
                    else
                        tmp_comm = string.Format("Отправляю страницы конфигурации на запись для устройства {0};  всего: {1}; отправлено: {2} ", dev.FormingTextForProgress(AdapterAdres),GetCountCommandAll(),CurrentAnswer);
                      
                    break;
                case ZBUS_NOTICES_OWN.CONFCOMMANDSEND:
                case ZBUS_NOTICES_OWN.CONFCOMMANDSEND_REPEAT:
                    tmp_comm = string.Format("Ожидание перехода в режим конфигурирования устройства {0}  ", dev.FormingTextForProgress(AdapterAdres));
                    break;
                case ZBUS_NOTICES_OWN.CONFCOMMANDSEND2:
                    tmp_comm = string.Format("Запрос полного стирания конфигурационного файла устройства {0}  ", dev.FormingTextForProgress(AdapterAdres));
                    break;
                case ZBUS_NOTICES_OWN.CONFCOMMANDRESEIVED2:
                    tmp_comm = string.Format("Ожидание полного стирания конфигурационного файла устройства {0}  ", dev.FormingTextForProgress(AdapterAdres));
                    break;

                    
                case ZBUS_NOTICES_OWN.CONFCOMMANDRESEIVED:
                    // CurrentAnswer is a byte, so it only holds 0 to 255. GetCountCommandAll
                    // returns an int and is not limited to that range.
                    tmp_comm = string.Format("Отправляю страницы конфигурации на запись для устройства {0}  всего: {1} отправлено: {2} ", dev.FormingTextForProgress(AdapterAdres), GetCountCommandAll(), CurrentAnswer);
                    break;
                case ZBUS_NOTICES_OWN.WAIT_ALL_CONFSIZE:
                    // Both write commands and read commands wait in WAIT_ALL_CONFSIZE. Only the
                    // wording differs; the counts shown come from the same two sources.
                    if (command == SELECTED_ACTION.WRITE_CONFIG || command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                        tmp_comm = string.Format("Ждем получения страниц конфигурации для устройства {0}; всего: {1};  получено: {2}", dev.FormingTextForProgress(AdapterAdres), GetCountCommandAll(), CurrentAnswer);
                    else
                        tmp_comm = string.Format("Ждем получения страниц конфигурации у устройства {0}; всего {1}; получено: {2}", dev.FormingTextForProgress(AdapterAdres), GetCountCommandAll(), CurrentAnswer);
                    break;
                case ZBUS_NOTICES_OWN.WAIT_IDENT_END:
                    break;
                case ZBUS_NOTICES_OWN.ERROR_SAVECOMPLETE:
                case ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE:
                    if (command == SELECTED_ACTION.WRITE_CONFIG || command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                        tmp_comm = string.Format("Конфигурации записана с ошибками у устройства {0}", dev.FormingTextForProgress(AdapterAdres));
                    else
                        tmp_comm = string.Format("Информация о конфигурации получена с ошибками у устройства {0}", dev.FormingTextForProgress(AdapterAdres));
                    break;
                case ZBUS_NOTICES_OWN.MASK_INITCOMPLETE:
                case ZBUS_NOTICES_OWN.MASK_DO_INITCOMPLETE:
                    if (command == SELECTED_ACTION.WRITE_CONFIG || command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                        tmp_comm = string.Format(" Конфигурации не может быть записана поскольку устройство {0} маскировано ", dev.FormingTextForProgress(AdapterAdres));
                    else
                        tmp_comm = string.Format("Информация о конфигурации не может быть получена, поскольку устройство {0} маскировано ", dev.FormingTextForProgress(AdapterAdres));
                    break;
                case ZBUS_NOTICES_OWN.SAVECOMPLETE:
                case ZBUS_NOTICES_OWN.INITCOMPLETE:
                   if (command == SELECTED_ACTION.WRITE_CONFIG || command == SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI)
                       tmp_comm = string.Format("Конфигурации записана успешно у устройства {0}", dev.FormingTextForProgress(AdapterAdres));
                    else
                       tmp_comm = string.Format("Информация о конфигурации получена успешно у устройства {0}", dev.FormingTextForProgress(AdapterAdres));
                    break;
                case ZBUS_NOTICES_OWN.WAIT_AFTER_RESET_SEND:
                    tmp_comm = string.Format("Ожидаем завершения  инициализации устройства {0} после сброса ", dev.FormingTextForProgress(AdapterAdres));
                    break;

                
                
                case ZBUS_NOTICES_OWN.WAIT_QUERY:
                default:
                        break;  
            }
            return tmp_comm;
            } 
            else return "Устройство не найдено";
        }
    }
}
