namespace PelreVik
{
    /// <summary>
    /// The underlying type is byte, so every member must lie within 0..255. Values cast to int
    /// elsewhere stay in that range.
    /// </summary>
    public enum ZBUS_NOTICES : byte
    {
        /// <summary>
        /// The same value as NOTICE_UNKNOWN (0xFF). For values shared by two names, ToString and
        /// Enum.GetName may return either name, so compare by value.
        /// </summary>
        UNKNOWN = 0xFF,

        /// <summary>
        /// The same value as MY_NOTICE_ONLINE (0xFE).
        /// </summary>
        NORM = 0xFE,

        /// <summary>
        /// 0 is named NULL, so default(ZBUS_NOTICES) is NULL, not UNKNOWN.
        /// </summary>
        NULL = 0x00,

        // неисправности здания.
        /// <summary>
        /// неисправность здания. значение: 1.
        /// </summary>
        MF_INNER = 1,

        /// <summary>
        /// в течение времени установления активного состояния зоны по входу, зона не перешла в активное состояние.. значение: 2.
        /// </summary>
        MF_INPUT_LATCH_ACTIVE = 2,

        /// <summary>
        /// В выход не поступил управляющий сигнал. значение: 3.
        /// </summary>
        MF_OUTPUT_NO_ACTIVATION = 3,

        /// <summary>
        /// В выходе не отключился управляющий сигнал. значение: 4.
        /// </summary>
        MF_OUTPUT_NO_DEACTIVATION = 4,

        /// <summary>
        /// КЗ. значение: 5.
        /// </summary>
        MF_SHORT_CIRCUIT = 5,

        /// <summary>
        /// ОБРЫВ. значение: 6.
        /// </summary>
        MF_BREAK = 6,

        /// <summary>
        /// КЗ(ОБРЫВ?). значение: 7.
        /// </summary>
        MF_SHORT_CIRCUIT_OR_BREAK = 7,

        /// <summary>
        /// Неисправность. Напряжение основного источника питания ниже допустимого. значение: 8.
        /// </summary>
        MF_POWER_MAIN = 8,

        /// <summary>
        /// Неисправность. Напряжение дополнительного источника питания ниже допустимого. значение: 9.
        /// </summary>
        MF_POWER_EXTENDED = 9,

        /// <summary>
        /// ОШИБКА КАЛИБРОВКИ. значение: 10.
        /// </summary>
        MF_CALIBRATION_ERROR = 10,

        /// <summary>
        /// Неисправность. Напряжение резервного аккумулятора ниже допустимого. значение: 11.
        /// </summary>
        MF_POWER_ACCUMULATOR = 11,

        /// <summary>
        /// Изоляция шлейфа. значение: 12.
        /// </summary>
        MF_ISOLATION = 12,

        /// <summary>
        /// Вскрытие квартиры/этажа. значение: 13.
        /// </summary>
        MF_BAD_CONNECTION = 13,

        /// <summary>
        /// Невозможно опросить ни одного датчика или извещателя, подключенного к шлейфу. значение: 14.
        /// </summary>
        MF_BAD_SHY = 14,

        /// <summary>
        /// Неисправность. В шлейф включен устаревший равработанный ранее пожарный извещатель. значение: 15.
        /// </summary>
        MF_BAD_TYPE = 15,

        /// <summary>
        /// конфликт адресов. значение: 16.
        /// </summary>
        MF_DOUBLE_ADDRESS = 16,

        /// <summary>
        /// не определяемое устройство, к шлейфу подключено устройство которое не распознается как исправное. значение: 17.
        /// </summary>
        MF_UNKNOWN_DEVICE = 17,

        /// <summary>
        /// нет связи с шлейфа, ошибка связи, ошибка CRC или потеря связи. значение: 18.
        /// </summary>
        MF_CONNECTION_LOST = 18,

        /// <summary>
        /// конфигурация обнаружила ошибку. значение: 19.
        /// </summary>
        MF_BAD_CONFIG = 19,

        /// <summary>
        /// проникиовение, открыт ввод основного источника питания или приступка. значение: 20.
        /// </summary>
        MF_OPENING = 20,

        /// <summary>
        /// ???. значение: 21.
        /// </summary>
        MF_CYCLONE_BAD = 21,

        /// <summary>
        /// Клапан не открыт! значение: 22.
        /// </summary>
        MF_VALVE_BLOCKED = 22,

        /// <summary>
        /// неисправность. течь воды. значение: 23.
        /// </summary>
        MF_WATER_LEAKING = 23,

        /// <summary>
        /// Меньше нормы!. значение: 24.
        /// </summary>
        MF_NOT_ENOUGH_EXTINGUISHER = 24,

        /// <summary>
        /// Привод неисправен, после комманды открытия не открыт по датчику. значение: 25.
        /// </summary>
        MF_CYCLONE_RU = 25,

        /// <summary>
        /// Привод неисправен, после комманды открытия закрыт по датчику. значение: 26.
        /// </summary>
        MF_CYCLONE_BALLONS = 26,

        /// <summary>
        /// ???. значение: 27.
        /// </summary>
        MF_CYCLONE_LCIM = 27,

        /// <summary>
        /// Неисправность. Напряжение основного источника питания ниже допустимого. значение: 28.
        /// </summary>
        MF_CYCLONE_LCIM_POWER_MAIN = 28,

        /// <summary>
        /// Неисправность. Напряжение резервного источника питания ниже допустимого. значение: 29.
        /// </summary>
        MF_CYCLONE_LCIM_POWER_RESERVE = 29,

        /// <summary>
        /// неисправен насосная станция. значение: 30.
        /// </summary>
        MF_BUNC = 30,

        /// <summary>
        /// неисправен, уровень воды  ниже/выше заданного. значение: 31.
        /// </summary>
        MF_WATER_NOT_ENOUG = 31,

        /// <summary>
        /// неисправен, давление воздуха ниже заданного. значение: 32.
        /// </summary>
        MF_BAK_ALL = 32,

        /// <summary>
        /// ???. значение: 33.
        /// </summary>
        DO_NOT_COMTROL = 33,

        /// <summary>
        /// неисправен, основной источник питания. значение: 34.
        /// </summary>
        MF_LCIM_POWER_MAIN = 34,

        /// <summary>
        /// неисправен, блок управления дренажным насосом. значение: 35.
        /// </summary>
        MF_LCIM_POWER_BLOK = 35,

        /// <summary>
        /// Требуется обслуживание: один из датчиков загрязнился и требует очистки.. значение: 36.
        /// </summary>
        FAULT_COMMON = 0x24,

        /// <summary>
        /// Температура датчика вне допустимого диапазона.. значение: 37.
        /// </summary>
        FAULT_TEMPERATURE = 0x25,

        /// <summary>
        /// обслуживание: В одном из датчиков заканчивается ресурс.. значение: 63.
        /// </summary>
        MF_NEED_SERVICING = 0x3F,

        // события, получаемые при сбросе, потере связи со шлейфом, изменении режима работы НС
        EVT_DELETE_FILE = 0x40,

        /// <summary>
        /// 0x41 = 65 and 0x42 = 66, between EVT_DELETE_FILE (64) and EVT_NOT_ENOUGH_EXTINGUISHER
        /// (67).
        /// </summary>
        EVT_REJIM_CHANGE = 0x41,

        EVT_STATE_ZONE_Z = 0x42,

        // events по ZEUS.Blokator_3.3/AM-1
        /// <summary>
        /// недостаточное кол-во огнетушащего вещества. значение: 67.
        /// </summary>
        EVT_NOT_ENOUGH_EXTINGUISHER = 0x43,

        /// <summary>
        /// проникновение (в частности вскрытие ввода питания 1). значение: 68.
        /// </summary>
        EVT_ISOLATION = 0x44,

        /// <summary>
        /// узвраще норма по уровню воды. значение: 69.
        /// </summary>
        EVT_BUNC_NORMA = 0x45,

        /// <summary>
        /// огнушащего вещества достаточно. значение: 70.
        /// </summary>
        EVT_ENOUGH_EXTINGUISHER = 0x46,

        /// <summary>
        /// проникновение. дверь заперта. значение: 71.
        /// </summary>
        EVT_NORMA_ISOLATION = 0x47,

        /// <summary>
        /// Управление (например, включить усправление НС). значение: 72.
        /// </summary>
        DO_CONTROL = 0x48,

        /// <summary>
        /// Команда отмены срабатывания пожаротушения события по кн. "отмена приказов и пуска". беспотенциальный выход опций "NO paro" и "NS" извещателя ИПГ-1. значение: 73.
        /// </summary>
        PUSK_STOP = 0x49,

        EVT_LCIM_POWER_MAIN = 0x4A,

        //  события ИПГ-2 
        /// <summary>
        /// события "Клапан закрылся" и "клапан не закрылся" извещателя ИПГ-2 (GetNoticeString возращает одинаковое сообщение на входящие события). значение: 75.
        /// </summary>
        EVT_VALVE_CLOSED = 0x4B,

        /// <summary>
        ///  событие  "Отмена пуска" извещателя ИПГ-2 (GetNoticeString возращает одинаковое сообщение на входящие события). значение: 76.
        /// </summary>
        EVENT_PUSK_COMMAND_CANCEL = 0x4C,

        /// <summary>
        /// 0x4D..0x52 are 77..82. EVENT_TO_CLOSED through EVENT_TO_NOT_CLOSED (79..81) are
        /// referenced by value in ALL_EVENTABLE_NOTICES_UNITEST.
        /// </summary>
        EVENT_EQUIPMENT_CONFIRM_WAIT = 0x4D,

        EVENT_RESET_TO_END = 0x4E,

        EVENT_TO_CLOSED = 0x4F,

        EVENT_TO_OPENED = 0x50,

        EVENT_TO_NOT_CLOSED = 0x51,

        FIRE_RESET_DO = 0x52,

        // event события ИПД-3.3 
        /// <summary>
        /// МЕНЬШЕ НОРМЫ!. значение: 144; -> значени in-state флагов меняется с 0x00 на 0x53.
        /// </summary>
        EVENT_POROG1 = 0x90,

        /// <summary>
        /// МЕНЬШЕ НОРМЫ! -> БОЛЬШЕ. значение: 145; -> значени in-state флагов меняется с 0x00 на 0x53.
        /// </summary>
        EVENT_POROG1_DEACTIVATE = 0x91,

        /// <summary>
        /// МЕНЬШЕ НОРМЫ!. значение: 146; -> значени in-state флагов меняется с 0x00 на 0x53.
        /// </summary>
        EVENT_POROG2 = 0x92,

        /// <summary>
        /// перестала идтиостановился поток газа огнетушащего средства. значение: 147; -> значени in-state флагов меняется с 0x50 на 0x51.
        /// </summary>
        EVENT_GA_OTKAZ = 0x93,

        /// <summary>
        /// поток газа огнетушащего средства. значение: 148; -> значени in-state флагов меняется с 0x51 на 0x50.
        /// </summary>
        EVENT_GA_STOP = 0x94,

        // codes(event codes???)
        /// <summary>
        /// пожар первый. значение: 241.
        /// </summary>
        FIRE_1 = 0xF1,

        /// <summary>
        /// пожар второй. значение: 242.
        /// </summary>
        FIRE_2 = 0xF2,

        /// <summary>
        /// пожар третий. значение: 243.
        /// </summary>
        FIRE_3 = 0xF3,

        /// <summary>
        /// тревога первая. значение: 244.
        /// </summary>
        ALARM1 = 0xF4,

        /// <summary>
        /// тревога вторая. значение: 245.
        /// </summary>
        ALARM2 = 0xF5,

        // код на БУНС
        /// <summary>
        /// тревога третья; переход в обработку события "тревога". значение: 246.
        /// </summary>
        ALARM3 = 0xF6,

        /// <summary>
        /// Включить насос пожаротушения. значение: 247.
        /// </summary>
        BUNC_START = 0xF7,

        /// <summary>
        /// The 0xA1..0xA9 error codes and 0xB1..0xBE state codes sit between the threshold events
        /// (0x90..0x94) and the event block starting at 0xC0.
        /// </summary>
        ERR_CMD = 0xA1,

        ERR_CMD_BUFFER_OVERFLOW = 0xA2,

        ERR_CMD_NOT_CFGMODE = 0xA3,

        ERR_CMD_LOGON = 0xA4,

        ERR_ADR = 0xA5,

        ERR_ADR_UNCONFIGURABLE = 0xA6,

        ERR_NO_RIGHT = 0xA7,

        ERR_NOT_DO = 0xA8,

        ERR_PASSWORT_FAULT = 0xA9,

        STATE = 0xB1,

        STATE_CFG_VOLUME_PAGE = 0xB2,

        CMD_CLK_DATETIME_READ = 0xB3,

        STATE_J_VOLUME_PAGE = 0xB4,

        STATE_ZONE = 0xB5,

        STATE_GROUP = 0xB6,

        STATE_J_CURRENT_PAGE = 0xB7,

        STATE_USER_SIZE = 0xB8,

        STATE_QUERY = 0xB9,

        REJIM_RESERVIRED_QUERY = 0xBA,

        STATE_TYPE = 0xBB,

        STATE_SN = 0xBC,

        STATE_TO_ON = 0xBD,

        STATE_TO_OFF = 0xBE,

        /// <summary>
        /// Event codes run without gaps from 0xC0 to 0xF0. FIRE_1..BUNC_START (0xF1..0xF7) follow
        /// them numerically but are declared earlier.
        /// </summary>
        EVT_RESET = 0xC0,

        EVT_DEVICE_MASKED = 0xC1,

        EVT_OUTPUT_ACTIVE = 0xC2,

        EVT_OUTPUT_NOT_ACTIVE = 0xC3,

        EVT_INPUT_ACTIVE = 0xC4,

        EVT_INPUT_NOT_ACTIVE = 0xC5,

        EVT_DEVICE_UNMASKED = 0xC6,

        EVT_FIRE_RESET_RESULT = 0xC7,

        EVT_PRIMARY_START_CONFIRM = 0xC8,

        EVT_START_COUNTDOWN = 0xC9,

        EVT_EQUIPMENT_CONFIRM = 0xCA,

        EVT_EQUIPMENT_NO_CONFIRM = 0xCB,

        EVT_CONFIG_MODE = 0xCC,

        EVT_DATETIME_CORRECTION = 0xCD,

        EVT_POWERUP_DONE = 0xCE,

        EVT_SUMMERTIME_CORRECTION = 0xCF,

        /// <summary>
        /// 0xD0 also equals COMMANDS.RESET_FULL. The two enums are distinct types, and the values
        /// are unrelated.
        /// </summary>
        EVT_AUTO_OFF = 0xD0,

        EVT_AUTO_ON = 0xD1,

        EVT_START_BLOCKED = 0xD2,

        EVT_START_UNBLOCKED = 0xD3,

        EVT_EXTINGUISH_DONE = 0xD4,

        EVT_EXTINGUISH_FAIL = 0xD5,

        EVT_START_COMMAND = 0xD6,

        EVT_VALVE_NOT_CLOSED = 0xD7,

        EVT_VALVE_OPENED = 0xD8,

        EVT_POWER_MIAN_RESTORE = 0xD9,

        EVT_POWER_RESERVE_RESTORE = 0xDA,

        EVT_LEVEL1PWD_CHANGE = 0xDB,

        EVT_LEVEL2PWD_CHANGE = 0xDC,

        EVT_ZONE_DO = 0xDD,

        EVT_ZONE_UNDO = 0xDE,

        EVT_FIRE_RESET_DONE = 0xDF,

        EVT_FAULT_RESET_DONE = 0xE0,

        EVT_ALARM = 0xE1,

        EVT_USER_BLOKED = 0xE2,

        EVT_ALARM1_DO = 0xE3,

        EVT_ALARM_DO = 0xE4,

        EVT_USER_BLOKED_DO = 0xE5,

        EVT_MF_DO = 0xE6,

        EVT_CONNECT_SET = 0xE7,

        EVT_RESET_TEST_DONE = 0xE8,

        EVT_BUNC_FAILURE = 0xE9,

        EVT_BUNC_STOP = 0xEA,

        EVT_BUNC_FAULT = 0xEB,

        EVT_CYCLONE_START = 0xEC,

        EVT_CYCLONE_STOP = 0xED,

        EVT_GO_POINT = 0xEE,

        EVT_USER_DO_IN = 0xEF,

        EVT_USER_DO_OUT = 0xF0,

        /// <summary>
        /// 0xFD = 253. MY_NOTICE_ONLINE (0xFE) and NOTICE_UNKNOWN (0xFF) share values with NORM and
        /// UNKNOWN above.
        /// </summary>
        MY_NOTICE_OFFLINE = 0xFD,

        MY_NOTICE_ONLINE = 0xFE,

        NOTICE_UNKNOWN = 0xFF,
    }

    /// <summary>
    /// The underlying type is int, not byte. SET_READ_FLAG, SET_WRITE_FLAG and ERROR (0x100..0x102)
    /// exceed 255 and would not fit ZBUS_NOTICES.
    /// </summary>
    public enum ZBUS_NOTICES_OWN
    {
        UNKNOWN = 0x00,
        // состояния на управление конфигурированием
        /// <summary>
        /// ждем первичное событие на команду запроса типа. значение: 9.
        /// </summary>
        WAIT_QUERY = 9,
        /// <summary>
        /// ждем первичное событие на команду чтения серийного номера. значение: 1.
        /// </summary>
        WAIT_TYPE_READ = 0x01,
        /// <summary>
        /// чтение серийного номера. значение: 16.
        /// </summary>
        TYPE_READ = 0x10,
        /// <summary>
        /// ждем первичное событие на команду чтения состояния. значение: 17.
        /// </summary>
        WAIT_STATE_READ = 0x11,
        /// <summary>
        /// чтение состояния. значение: 32.
        /// </summary>
        STATE_READ = 0x20,
        /// <summary>
        /// ждем первичное событие чтения текущего времени. значение: 100.
        /// </summary>
        WAIT_TIME_READ = 0x64,
        /// <summary>
        /// 0x65 = 101, next to WAIT_TIME_READ (100).
        /// </summary>
        WAIT_TIME_SEND = 0x65,
        /// <summary>
        /// команда чтения текущего времени. значение: 64.
        /// </summary>
        TIMEREAD = 0x40,
        /// <summary>
        /// 0x45 = 69, next to TIMEREAD (0x40 = 64).
        /// </summary>
        TIMEWRITE = 0x45,
        /// <summary>
        /// ждем передачу команды в UART. значение: 10.
        /// </summary>
        WAIT_UART = 0x0A,
        WAIT_IDENT_BEG = 0x02,
        /// <summary>
        /// команда на конфигурирование. значение: 3.
        /// </summary>
        CONFCOMMANDSEND = 0x03,
        /// <summary>
        /// повтор команды на конфигурирование. значение: 48.
        /// </summary>
        CONFCOMMANDSEND_REPEAT = 0x30,
        /// <summary>
        /// команда на конфигурирование принята. значение: 4.
        /// </summary>
        CONFCOMMANDRESEIVED = 0x04,
        /// <summary>
        /// команда2 на конфигурирование (при конфииурировании зоны). значение: 50.
        /// </summary>
        CONFCOMMANDSEND2 = 0x32,
        /// <summary>
        /// команда2 на конфигурирование принята (при конфииурировании зоны). значение: 49.
        /// </summary>
        CONFCOMMANDRESEIVED2 = 0x31,
        WAIT_ALL_CONFSIZE = 0x05,
        WAIT_IDENT_END = 0x06,
        /// <summary>
        /// использовался при автоконфигурации (УО-Прот-ПП, Болид). ???. значение: 8.
        /// </summary>
        WAIT_AFTER_RESET_SEND = 0x08,
        /// <summary>
        /// команда ответило, что конфигурация принята: конец выполнения "левых" команд. значение: 33.
        /// </summary>
        END_CONF = 0x21,
        SAVECOMPLETE = 0x07,
        /// <summary>
        /// 0xF7 = 247. These values overlap numerically with ZBUS_NOTICES codes such as BUNC_START,
        /// so the two enums must not be cast into each other.
        /// </summary>
        ERROR_SAVECOMPLETE = 0xF7,
        MASK_INITCOMPLETE = 0xED,
        /// <summary>
        /// значение: 15.
        /// </summary>
        INITCOMPLETE = 0x0F,
        /// <summary>
        /// 0xFF = 255. It is distinct from UNKNOWN, which is 0 in this enum.
        /// </summary>
        ERROR_INITCOMPLETE = 0xFF,
        NOT_INITCOMPLETE = 0xEF,
        /// <summary>
        /// возможно прерывание при чтении таблицы xstate. значение: 238.
        /// </summary>
        NOT_CAN_INITCOMPLETE = 0xEE,
        MASK_DO_INITCOMPLETE = 0xEC,
        RESET_INIZIALISE = 0xDF,
        WAIT_INIZIALISE = 0xDE,
        JURFORM = 0x47,
        JURSEND = 0x46,
        OK = 0x60,
        WAIT_READ_DEVICE = 0x50,
        WAIT_SEND_BLOK_FOR_READ = 0x49,
        WAIT_SEND_BLOK_FOR_WRITE = 0x48,
        WAIT_SEND_BLOK = 0x51,
        WAIT_RECEIVED_TABLE_ID = 0x52,
        WAIT_MESSAGE_SEND = 0x53,
        WAIT_WRITE_DEVICE = 0x54,
        WAIT_INIT_RECEIVED = 0x55,
        /// <summary>
        /// 0x100 = 256, the first value beyond the byte range.
        /// </summary>
        SET_READ_FLAG = 0x100,
        SET_WRITE_FLAG = 0x101,
        ERROR = 0x102,
    }

    /// <summary>
    /// UNKNOWN is 0, so a default-initialised value is UNKNOWN rather than ABSENT or OK.
    /// </summary>
    public enum ZBUS_NOTICES_PROG
    {
        UNKNOWN = 0x00,

        ABSENT = 0x01,

        OK = 0x02,

        READY_OK = 0x03,
    }

    /// <summary>
    /// Цвет записи журнала; передается в SafeAddEntry как позиция, 0 - новая строка.
    /// </summary>
    public enum JURNAL_RECORD_COLOR
    {
        CLR_ERROR = 0,
    }
}
