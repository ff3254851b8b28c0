using System;
using System.Text;

namespace PelreVik
{
    /// <summary>
    /// Коды ошибок  исключений
    /// </summary>
    public enum PH_DRV_ERROR_EXCEPTION
    {
        /// <summary>
        /// Неизвестно
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// Длина сообщения меньше минимально возможной
        /// </summary>
        LENGHT_SMALL = 1, 
        /// <summary>
        /// Задано недопустимое (0) количество утройств в блоке подключения.
        /// </summary>
        OUT_OF_RANGE_PU = 2, 
        /// <summary>
        /// Не полный пакет задания таблицы адресов (Не для всех COM)
        /// </summary>
        NOT_FOR_ALL_COM = 3,    

        /// <summary>
        /// Имеется дублирующий адрес
        /// </summary>
        DOUBLE_ADRESS = 4,      

        /// <summary>
        /// Имеется дублирующий идентификатор
        /// </summary>
        DOUBLE_ID = 5,          
        /// <summary>
        /// Задан недопустимый тип
        /// </summary>
        ERROR_TYPE = 6,         
        /// <summary>
        /// Таблица адресов дважды задана для одного COM. 
        /// </summary>
        DOUBLE_FOR_COM = 7,     
        /// <summary>
        /// Не получен завершающий пакет описания блоков подключения.
        /// </summary>
        TREE_END_CONF = 8,      
        /// <summary>
        /// Не получен завершающий пакет описания зон.
        /// </summary>
        ZONE_END_CONF = 9,      
        /// <summary>
        /// Описания зоны произведено дважды
        /// </summary>
        ZONE_DOUBLE_CONF = 10,  
        /// <summary>
        /// Попытка подключения извещателей к устройству отличному от КШ.
        /// </summary>
        TREE_KSCH_CONF = 11,     
        /// <summary>
        /// Указанное число входов(выходов) недопустимо.
        /// </summary>
        IO_NUM_CONF = 12, 
        /// <summary>
        /// Указанное число расширений ВТ недопустимо.
        /// </summary>
        BT_NUM_CONF = 13,        
        /// <summary>
        /// Недопустимый номер зоны.
        /// </summary>
        ZONE_NUM_CONF = 14,     
        /// <summary>
        /// Задано 0 число зон  в блоке
        /// </summary>
        ZONE_EMPTY_BLOK_CONF = 15, 
        /// <summary>
        /// Недопустимый номер зоны
        /// </summary>
        ZONE_PO_EMPTY = 16,        
        /// <summary>
        /// Идентификатор управляющего устройства  для набора зон нет в списку описаний устройств.
        /// </summary>
        ZONE_PO_FAUL = 17,         
        /// <summary>
        /// В качестве Идентификатора управляющего устройства задан не идентификатор родительской платы
        /// </summary>
        ZONE_PO_ANOTER = 18, 
        /// <summary>
        /// Идентификатор управляющего устройчства для набора зон, задан для устройства недопустимого типа.
        /// </summary>
        ZONE_PO_TYPE_FAUL = 19,           
        /// <summary>
        /// Идентификатора, заданного для зоны, нет в списке описанных устройств. 
        /// </summary>
        ZONE_ID_FAUL = 20,           
        /// <summary>
        /// Число зон в блоке контроля не соответствует числу полученных описаний
        /// </summary>
        ZONE_KOLPO_FAULT_CONF = 21, 
        /// <summary>
        /// Для входа задано несколько зон контроля.
        /// </summary>
        ZONE_I_ERROR = 22,           
        /// <summary>
        /// Для устройства нет родителя, являющегося управляющим устройством
        /// </summary>
        ZONE_BT_PARENT = 23,       
        /// <summary>
        /// Указанный адрес входа выхода невозможен
        /// </summary>
        IO_ADR_CONF = 24,         
        /// <summary>
        /// Недопустимый тип извещения
        /// </summary>
        NOTE_H_CONF = 25,          
        /// <summary>
        /// Идентификатор не определен в блоках подключения (разрыв в дереве устройств.
        /// </summary>
        TREE_KSCH_NODE_CONF = 26, 
        /// <summary>
        /// Некорректное задание дерева устройств.
        /// </summary>
        TREE_KSCH_FORM_CONF = 27,   
        /// <summary>
        /// Количество адресов превышает максимально допустимое.
        /// </summary>
        OUT_OF_RANGE_A2 = 28,     
        /// <summary>
        /// Количество адресов в шлейфе превышает максимально допустимое или шлейф пустой.
        /// </summary>
        OUT_OF_RANGE_A1 = 29,      
        /// <summary>
        /// Индекс элемента в списке превышает количество элементов в нем.
        /// </summary>
        OUT_OF_RANGE_CURRENT = 30, 
        /// <summary>
        /// номер COM не был задан при конфигурации COM портов (недопустимый номер)
        /// </summary>
        OUT_OF_RANGE_COM = 31,     
        /// <summary>
        /// Адрес не найден в таблице адресов
        /// </summary>
        NOT_FIND_ITEM = 32,       
        /// <summary>
        /// Количество извещателей в шлейфе превышает максимально допустимое.
        /// </summary>
        OUT_OF_RANGE_H = 33,          
        /// <summary>
        /// Вызываем метод или получакм данные от не созданного объекта(0 ссылка)
        /// </summary>
        NOT_CREATED_OBJECT = 34,   
        /// <summary>
        /// Схема подключения устройств недопустима.
        /// </summary>
        NOT_EGAL_SEQUENCE_ADRES = 35,    
        /// <summary>
        /// Вложенность БУ превысила максимально возможную.
        /// </summary>
        OUT_OF_RANGE_SEQUENCE_CU = 36,  
        /// <summary>
        /// Входная величена дана вне допустимых для ее физического значения границ.
        /// </summary>
        INPUT_OUT_OF_RANGE = 37,          
        /// <summary>
        /// Описание извещателя типа ACB_E произведено некорректно.
        /// </summary>
        INPUT_ERROR_ACB_E = 38,           
        /// <summary>
        /// Извещатель неизвестного типа.
        /// </summary>
        INPUT_TYPE_A1_UNKNOWN = 39,       
        /// <summary>
        /// Описание извещателя типа ALG_E произведено некорректно.
        /// </summary>
        INPUT_ERROR_ALG_E = 40,           
        /// <summary>
        /// Описание извещателя типа ACA_E произведено некорректно.
        /// </summary>
        INPUT_ERROR_ACA_E = 41,          
        /// <summary>
        /// Описание извещателя типа AIE_E произведено некорректно.
        /// </summary>
        INPUT_ERROR_AIE_E = 42,          
        /// <summary>
        /// Описание извещателя типа CHQ_CP произведено некорректно.
        /// </summary>
        INPUT_ERROR_CHQ_CP = 43,         
        /// <summary>
        /// Описание извещателя типа CHQ_AB произведено некорректно.
        /// </summary>
        INPUT_ERROR_CHQ_AB = 44,        
        /// <summary>
        /// Описание извещателя типа CHQ_BS произведено некорректно.
        /// </summary>
        INPUT_ERROR_CHQ_BS = 45,         
        /// <summary>
        /// Описание извещателя типа CHQ_MZ произведено некорректно.
        /// </summary>
        INPUT_ERROR_CHQ_MZ = 46,         
        /// <summary>
        /// Описание извещателя типа CHQ_Z произведено некорректно.
        /// </summary>
        INPUT_ERROR_CHQ_Z = 47,         
        /// <summary>
        /// Описание извещателя типа CHQ_S произведено некорректно.
        /// </summary>
        INPUT_ERROR_CHQ_S = 48,          
        /// <summary>
        /// Описание извещателя типа CHQ_R произведено некорректно.
        /// </summary>
        INPUT_ERROR_CHQ_R = 49,         
        /// <summary>
        /// Описание извещателя типа CHQ_B произведено некорректно.
        /// </summary>
        INPUT_ERROR_CHQ_B = 50,         
        /// <summary>
        /// Описание извещателя типа CHQ_SIO произведено некорректно.
        /// </summary>
        INPUT_ERROR_CHQ_SIO = 51,        
        /// <summary>
        /// Описание извещателя типа ATG_E произведено некорректно.
        /// </summary>
        INPUT_ERROR_ATG_E = 52,           
        /// <summary>
        /// Обрыв связи с TCP
        /// </summary>
        TCP_LOST = 53,                //обрыв связи с TCP
        /// <summary>
        /// Имеется дублирующий идентификатор
        /// </summary>
        DOUBLE_BLOCK,            // Имеется дублирующий идентификатор
        /// <summary>
        /// Указанное число кбб недопустимо
        /// </summary>
        KBB_NUM_CONF,          //Указанное число кбб недопустимо
        /// <summary>
        /// Указанный адрес кбб невозможен
        /// </summary>
        KBB_ADR_CONF,            //Указанный адрес кбб невозможен
        /// <summary>
        /// Попытка подключения блоков подключения к устройству отличному от КШ.
        /// </summary>
        TREE_NODE_CONF,     //Попытка подключения блоков подключения к устройству отличному от КШ.
        /// <summary>
        /// Не полный пакет задания таблицы адресов (Не для всех блоков подключения)
        /// </summary>
        NOT_FOR_ALL_BLOK,     //Не полный пакет задания таблицы адресов (Не для всех блоков подключения)
        /// <summary>
        /// Для обьекта неверный обьекта
        /// </summary>
        ID_OBJ_D,           //для обьекта неверный обьекта
        /// <summary>
        /// Число идентификаторов в конфигурации обьекта не равно обьявленному количеству
        /// </summary>
        OBJ_KOL_CONF,        //число идентификаторов в конфигурации обьекта не равно обьявленному количеству
        /// <summary>
        /// Для устройства в обьекте неверный тип устройства
        /// </summary>
        UD_NUM_CONF,          //для устройства в обьекте неверный тип устройства
        /// <summary>
        /// Для устройства в обьекте повторное описание
        /// </summary>
        UD_DOUBLE_CONF,       //для устройства в обьекте повторное описание
        /// <summary>
        /// Ошибка задания соединения. Невозможно определить место NET в обьекте
        /// </summary>
        NET_ERROR_PHIS_CONF,     //ошибка задания соединения. не возможно определить место NET в обьекте
        /// <summary>
        /// Ошибка задания соединения. Невозможно определить место KSh в обьекте
        /// </summary>
        KSH_ERROR_PHIS_CONF,       //ошибка задания соединения. не возможно определить место KSh в обьекте
        /// <summary>
        /// Ошибка задания соединения. Невозможно определить место zone в обьекте
        /// </summary>
        ZONE_ERROR_PHIS_CONF,      //ошибка задания соединения. не возможно определить место zone в обьекте
        /// <summary>
        /// Ошибка задания соединения для устройства в обьекте
        /// </summary>
        UD_ERROR_SOEDINENIE_CONF   //ошибка задания соединения для устройства в обьекте
    }


    /// <summary>
    /// исключения библиотеки PH_DRV
    /// </summary>
    public class PH_DRV_Exception : Exception
    {
        /// <summary>
        /// The error code is never changed after construction, so KodErr has no setter. A
        /// parameterless instance keeps the default UNKNOWN (0).
        /// </summary>
        private PH_DRV_ERROR_EXCEPTION kodErr;
        /// <summary>
        /// Zero means "no port". Message omits the port phrase when it is 0, so a real port must be
        /// 1 or higher to appear in the text.
        /// </summary>
        private byte numberPort = 0;
        /// <summary>
        /// Zero means "no full address". It is only stored for callers to read and never appears in
        /// Message.
        /// </summary>
        private ulong fullAdr = 0;
        /// <summary>
        /// Zero means "no identifier". Like fullAdr, it is exposed through ID but not included in
        /// Message.
        /// </summary>
        private uint iD = 0;

        /// <summary>
        /// пустой конструктор
        /// </summary>
        public PH_DRV_Exception()
        {
            // These reset the fields to the values their initializers already gave. kodErr stays
            // UNKNOWN, so Message falls back to base.Message.
            numberPort = 0;
            fullAdr = 0;
            iD = 0;
        }

        ///<summary>
        ///исключение
        ///</summary>
        ///<param name="kod">код ошибки</param>
        public PH_DRV_Exception(PH_DRV_ERROR_EXCEPTION kod)
        {
            fullAdr = 0;
            iD = 0;
            // Goes through the property, so the write takes the same instance lock as later reads.
            // The result matches a direct field write.
            NumberPort = 0;
            kodErr = kod;
        }
        ///<summary>
        ///исключение
        ///</summary>
        ///<param name="num">номер порта</param>
        ///<param name="kod">код ошибки</param>
        public PH_DRV_Exception(byte num, PH_DRV_ERROR_EXCEPTION kod)
        {
            fullAdr = 0;
            iD = 0;
            // Port 0 here gives the same Message as the code-only constructor, because the port
            // phrase is skipped for 0.
            NumberPort = num;
            kodErr = kod;
        }

        ///<summary>
        ///исключение
        ///</summary>
        ///<param name="id">id устройства</param>
        ///<param name="kod">код ошибки</param>
        public PH_DRV_Exception(uint id, PH_DRV_ERROR_EXCEPTION kod)
        {
            fullAdr = 0;
            // The id is kept for the catcher to inspect. Message text does not change with it.
            iD = id;
            NumberPort = 0;
            kodErr = kod;
        }

        ///<summary>
        ///исключение
        ///</summary>
        ///<param name="id">id устройства</param>
        ///<param name="num">номер порта</param>
        ///<param name="kod">код ошибки</param>
        public PH_DRV_Exception(uint id, byte num, PH_DRV_ERROR_EXCEPTION kod)
        {
            fullAdr = 0;
            // The field assignments can happen in any order, since the constructor reads none of
            // them.
            NumberPort = num;
            kodErr = kod;
            iD = id;
        }

        ///<summary>
        ///исключение
        ///</summary>
        ///<param name="fAdr">полный адрес устройства</param>
        ///<param name="kod">код ошибки</param>
        public PH_DRV_Exception(ulong fAdr, PH_DRV_ERROR_EXCEPTION kod)
        {
            NumberPort = 0;
            kodErr = kod;
            iD = 0;
            // The full address is stored as is. A value of 0 reads the same as "not given".
            fullAdr = fAdr;
        }

        ///<summary>
        ///исключение
        ///</summary>
        ///<param name="fAdr">полный адрес устройства</param>
        ///<param name="num">номер порта</param>
        ///<param name="kod">код ошибки</param>
        public PH_DRV_Exception(ulong fAdr, byte num, PH_DRV_ERROR_EXCEPTION kod)
        {
            NumberPort = num;
            kodErr = kod;
            iD = 0;
            fullAdr = fAdr;
        }

        ///<summary>
        ///исключение
        ///</summary>
        ///<param name="fAdr">полный адрес устройства</param>
        ///<param name="id">id устройства</param>
        ///<param name="kod">код ошибки</param>
        public PH_DRV_Exception(ulong fAdr, uint id, PH_DRV_ERROR_EXCEPTION kod)
        {
            // All three detail fields are set explicitly, so no value is left over from an earlier
            // assignment.
            fullAdr = fAdr;
            iD = id;
            NumberPort = 0;
            kodErr = kod;
        }

        ///<summary>
        ///исключение
        ///</summary>
        ///<param name="fAdr">полный адрес устройства</param>
        ///<param name="id">id устройства</param>
        ///<param name="num">номер порта</param>
        ///<param name="kod">код ошибки</param>
        public PH_DRV_Exception(ulong fAdr, uint id, byte num, PH_DRV_ERROR_EXCEPTION kod)
        {
            // This is the most complete form. The port is the only one of the three detail values
            // that reaches Message.
            fullAdr = fAdr;
            iD = id;
            NumberPort = num;
            kodErr = kod;
        }

        /// <summary>
        /// номер порта вызвавшего ошибку
        /// </summary>
        public byte NumberPort
        {
            get
            {
                // Every accessor locks on the exception instance itself. Any outside code that
                // locks the same object will contend with these reads and writes.
                lock (this)
                    return (numberPort);
            }
            set
            {
                lock (this)
                    numberPort = value;
            }
        }

        /// <summary>
        /// код ошибки
        /// </summary>
        public PH_DRV_ERROR_EXCEPTION KodErr
        {
            // Read-only under the same lock as the other properties, so it is consistent with them
            // when read from another thread.
            get
            {
                lock (this)
                    return (kodErr);
            }
        }
        /// <summary>
        /// идентификатор устройства
        /// </summary>
        public uint ID
        {
            get
            {
                lock (this)
                    return (iD);
            }
            // The setter allows a catcher to fill in the identifier after the exception was built,
            // for example before rethrowing.
            set
            {
                lock (this)
                    iD = value;
            }
        }
        /// <summary>
        /// полный адрес устройства
        /// </summary>
        public ulong FullAdr
        {
            get
            {
                lock (this)
                    return (fullAdr);
            }
            // Changing FullAdr later has no effect on Message, because Message never reads it.
            set
            {
                lock (this)
                    fullAdr = value;
            }
        }
        /// <summary>
        /// Сообщение об исключении 
        /// </summary>
        public override string Message
        {
            get
            {
                // The builder is only used on the second branch. The first branch returns before
                // anything is appended.
                StringBuilder sb = new StringBuilder();
                // With no port and no code there is nothing of our own to add, so the standard
                // text from Exception is returned unchanged.
                if ((NumberPort == 0) && (kodErr == PH_DRV_ERROR_EXCEPTION.UNKNOWN))
                    return (base.Message);
                else
                {
                    // With no code, the base text leads the message so the port phrase has
                    // something to follow. Example: port 2 and UNKNOWN give base.Message followed
                    // by " от COM порта с номером 2".
                    if (kodErr == PH_DRV_ERROR_EXCEPTION.UNKNOWN)
                        sb.AppendFormat("{0}", base.Message);
                    // The phrase starts with a space so it joins cleanly onto whatever came before
                    // it.
                    if (NumberPort != 0)
                    {
                        // NumberPort is read again here through the locked getter. A concurrent
                        // setter could make this value differ from the one tested above.
                        sb.AppendFormat(" от COM порта с номером {0}", NumberPort);
                    }
                    // When a code is set, base.Message is not used at all. The text is made of the
                    // port phrase, if any, and the table text only. Example: port 3 with
                    // DOUBLE_ADRESS gives " от COM порта с номером 3 Имеется дублирующий адрес.".
                    if (!(kodErr == PH_DRV_ERROR_EXCEPTION.UNKNOWN))
                    {
                        // Most table texts begin with a space, which acts as the separator after
                        // the port phrase. The result therefore usually begins with a space, even
                        // when no port is given.
                        sb.AppendFormat("{0}", getMessageTextByCode(kodErr));
                    }
                    // The message is rebuilt on every read, so it always reflects the current
                    // NumberPort rather than the value at throw time.
                    return (sb.ToString());
                }
            }
        }
        /// <summary>
        /// возвращает строку по коду
        /// </summary>
        /// <param name="code">код ошибки</param>
        /// <returns></returns>
        public static string getMessageTextByCode(PH_DRV_ERROR_EXCEPTION code)
        {

            // This maps a code to the display text. Codes from DOUBLE_BLOCK onward take the
            // implicit values 54, 55 and so on. They have their own cases after TCP_LOST.
            // Values that match no member get the fallback below.
            switch (code)
            {
                case PH_DRV_ERROR_EXCEPTION.UNKNOWN:
                    // UNKNOWN maps to a single space, the same as the fallback, so callers always
                    // get a non-null string.
                    return " ";
                case PH_DRV_ERROR_EXCEPTION.LENGHT_SMALL:
                    // Each text copies the summary of its enum member with a trailing period
                    // added. Keep the two in step when editing either one.
                    return " Длина сообщения меньше минимально возможной.";

                case PH_DRV_ERROR_EXCEPTION.OUT_OF_RANGE_PU:
                    return " Задано недопустимое (0) количество утройств в блоке подключения.";

                case PH_DRV_ERROR_EXCEPTION.NOT_FOR_ALL_COM:
                    return " Не полный пакет задания таблицы адресов (Не для всех COM).";

                case PH_DRV_ERROR_EXCEPTION.DOUBLE_ADRESS:
                    return " Имеется дублирующий адрес.";

                case PH_DRV_ERROR_EXCEPTION.DOUBLE_ID:
                    return " Имеется дублирующий идентификатор.";

                case PH_DRV_ERROR_EXCEPTION.ERROR_TYPE:
                    // This text, unlike most, has no leading space. After a port phrase it is
                    // appended directly, with no separator.
                    return "Задан недопустимый тип.";

                case PH_DRV_ERROR_EXCEPTION.DOUBLE_FOR_COM:
                    return " Таблица адресов дважды задана для одного COM. ";

                case PH_DRV_ERROR_EXCEPTION.TREE_END_CONF:
                    return " Не получен завершающий пакет описания блоков подключения.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_END_CONF:
                    return " Не получен завершающий пакет описания зон.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_DOUBLE_CONF:
                    return " Описания зоны произведено дважды.";

                case PH_DRV_ERROR_EXCEPTION.TREE_KSCH_CONF:
                    return " Попытка подключения извещателей к устройству отличному от КШ.";

                case PH_DRV_ERROR_EXCEPTION.IO_NUM_CONF:
                    return " Указанное число входов(выходов) недопустимо.";

                case PH_DRV_ERROR_EXCEPTION.BT_NUM_CONF:
                    return " Указанное число расширений ВТ недопустимо.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_NUM_CONF:
                    return " Недопустимый номер зоны.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_EMPTY_BLOK_CONF:
                    return " Задано 0 число зон  в блоке.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_PO_EMPTY:
                    // ZONE_NUM_CONF and ZONE_PO_EMPTY share the same text, so the message alone
                    // does not tell them apart. KodErr does.
                    return " Недопустимый номер зоны.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_PO_FAUL:
                    return " Идентификатор управляющего устройства  для набора зон нет в списку описаний устройств.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_PO_ANOTER:
                    // No leading space here either, so it joins directly onto a preceding port
                    // phrase.
                    return "В качестве Идентификатора управляющего устройства задан не идентификатор родительской платы.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_PO_TYPE_FAUL:
                    return " Идентификатор управляющего устройчства для набора зон, задан для устройства недопустимого типа.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_ID_FAUL:
                    return " Идентификатора, заданного для зоны, нет в списке описанных устройств. ";

                case PH_DRV_ERROR_EXCEPTION.ZONE_KOLPO_FAULT_CONF:
                    return " Число зон в блоке контроля не соответствует числу полученных описаний.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_I_ERROR:
                    return " Для входа задано несколько зон контроля.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_BT_PARENT:
                    return " Для устройства нет родителя, являющегося управляющим устройством.";

                case PH_DRV_ERROR_EXCEPTION.IO_ADR_CONF:
                    return " Указанный адрес входа выхода невозможен.";

                case PH_DRV_ERROR_EXCEPTION.NOTE_H_CONF:
                    return " Недопустимый тип извещения.";

                case PH_DRV_ERROR_EXCEPTION.TREE_KSCH_NODE_CONF:
                    // No leading space, like the entries above. The opening bracket in the text
                    // has no closing match, and the text is shown as written.
                    return "Идентификатор не определен в блоках подключения (разрыв в дереве устройств.";

                case PH_DRV_ERROR_EXCEPTION.TREE_KSCH_FORM_CONF:
                    // No leading space, so it follows the port phrase directly.
                    return "Некорректное задание дерева устройств.";

                case PH_DRV_ERROR_EXCEPTION.OUT_OF_RANGE_A2:
                    return " Количество адресов превышает максимально допустимое.";

                case PH_DRV_ERROR_EXCEPTION.OUT_OF_RANGE_A1:
                    return " Количество адресов в шлейфе превышает максимально допустимое или шлейф пустой.";

                case PH_DRV_ERROR_EXCEPTION.OUT_OF_RANGE_CURRENT:
                    return " Индекс элемента в списке превышает количество элементов в нем.";

                case PH_DRV_ERROR_EXCEPTION.OUT_OF_RANGE_COM:
                    return " номер COM не был задан при конфигурации COM портов (недопустимый номер).";

                case PH_DRV_ERROR_EXCEPTION.NOT_FIND_ITEM:
                    return " Адрес не найден в таблице адресов.";

                case PH_DRV_ERROR_EXCEPTION.OUT_OF_RANGE_H:
                    return " Количество извещателей в шлейфе превышает максимально допустимое.";

                case PH_DRV_ERROR_EXCEPTION.NOT_CREATED_OBJECT:
                    return " Вызываем метод или получакм данные от не созданного объекта(0 ссылка).";

                case PH_DRV_ERROR_EXCEPTION.NOT_EGAL_SEQUENCE_ADRES:
                    return " Схема подключения устройств недопустима.";

                case PH_DRV_ERROR_EXCEPTION.OUT_OF_RANGE_SEQUENCE_CU:
                    return " Вложенность БУ превысила максимально возможную.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_OUT_OF_RANGE:
                    return " Входная величена дана вне допустимых для ее физического значения границ.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_ACB_E:
                    return " Описание извещателя типа ACB_E произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_TYPE_A1_UNKNOWN:
                    return " Извещатель неизвестного типа.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_ALG_E:
                    return " Описание извещателя типа ALG_E произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_ACA_E:
                    return " Описание извещателя типа ACA_E произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_AIE_E:
                    return " Описание извещателя типа AIE_E произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_CHQ_CP:
                    return " Описание извещателя типа CHQ_CP произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_CHQ_AB:
                    return " Описание извещателя типа CHQ_AB произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_CHQ_BS:
                    return " Описание извещателя типа CHQ_BS произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_CHQ_MZ:
                    return " Описание извещателя типа CHQ_MZ произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_CHQ_Z:
                    return " Описание извещателя типа CHQ_Z произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_CHQ_S:
                    return " Описание извещателя типа CHQ_S произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_CHQ_R:
                    return " Описание извещателя типа CHQ_R произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_CHQ_B:
                    return " Описание извещателя типа CHQ_B произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_CHQ_SIO:
                    return " Описание извещателя типа CHQ_SIO произведено некорректно.";

                case PH_DRV_ERROR_EXCEPTION.INPUT_ERROR_ATG_E:
                    return " Описание извещателя типа ATG_E произведено некорректно.";

                // Any code added to the enum needs a new case here to get a readable message.
                case PH_DRV_ERROR_EXCEPTION.TCP_LOST:        // обрыв связи с TCP
                    return " Потеря связи с TCP.";

                case PH_DRV_ERROR_EXCEPTION.DOUBLE_BLOCK:
                    return " Имеется дублирующий идентификатор.";

                case PH_DRV_ERROR_EXCEPTION.KBB_NUM_CONF:
                    return " Указанное число кбб недопустимо.";

                case PH_DRV_ERROR_EXCEPTION.KBB_ADR_CONF:
                    return " Указанный адрес кбб невозможен.";

                case PH_DRV_ERROR_EXCEPTION.TREE_NODE_CONF:
                    return " Попытка подключения блоков подключения к устройству отличному от КШ.";

                case PH_DRV_ERROR_EXCEPTION.NOT_FOR_ALL_BLOK:
                    return " Не полный пакет задания таблицы адресов (Не для всех блоков подключения).";

                case PH_DRV_ERROR_EXCEPTION.ID_OBJ_D:
                    return " Для обьекта неверный обьекта.";

                case PH_DRV_ERROR_EXCEPTION.OBJ_KOL_CONF:
                    return " Число идентификаторов в конфигурации обьекта не равно обьявленному количеству.";

                case PH_DRV_ERROR_EXCEPTION.UD_NUM_CONF:
                    return " Для устройства в обьекте неверный тип устройства.";

                case PH_DRV_ERROR_EXCEPTION.UD_DOUBLE_CONF:
                    return " Для устройства в обьекте повторное описание.";

                case PH_DRV_ERROR_EXCEPTION.NET_ERROR_PHIS_CONF:
                    return " Ошибка задания соединения. Невозможно определить место NET в обьекте.";

                case PH_DRV_ERROR_EXCEPTION.KSH_ERROR_PHIS_CONF:
                    return " Ошибка задания соединения. Невозможно определить место KSh в обьекте.";

                case PH_DRV_ERROR_EXCEPTION.ZONE_ERROR_PHIS_CONF:
                    return " Ошибка задания соединения. Невозможно определить место zone в обьекте.";

                case PH_DRV_ERROR_EXCEPTION.UD_ERROR_SOEDINENIE_CONF:
                    return " Ошибка задания соединения для устройства в обьекте.";
            }

            // This is reached for every code without a case, including numeric values cast into
            // the enum that match no member. It never throws.
            return " ";
        }
    }
}
