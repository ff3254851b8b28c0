using PelreVik;

namespace ZBUS
{
    /// <summary>
    /// Values are explicit and not in numeric order. New members must not reuse a code already
    /// taken, for example 1..19, 21 and 22, or 0x14, 0x17..0x19, 0x81..0x91 and 0xC1..0xD0.
    /// </summary>
    public enum COMMANDS
    {
        /// <summary>
        /// команда не определена
        /// </summary>
        UNKNOWN = 0,

        ///<summary> Определение типа устройства. </summary>
        CONFIG_GET_TYPE = 10,

        ///<summary> Определение серийного номера устройства. </summary>
        CONFIG_GET_SERIAL_NUMBER = 13,        
        
        ///<summary> Запрос страницы конфигурации устройства. значение: 1..28 </summary>
        CONFIG_GET_CONFIGURATION_PAGE = 1,

        ///<summary> конфигурирование устройства. значение: 1..28 </summary>
        CONFIG_SET_CONFIGURATION_PAGE = 0x81,

        ///<summary> Запрос страницы пользовательских настроек устройства. значение: 1..26 </summary>
        CONFIG_GET_USER_PAGE = 0x17,

        ///<summary> Конфигурирование пользовательских настроек устройства. значение: 1..26 </summary>
        CONFIG_SET_USER_PAGE = 0x18,
                
        ///<summary> Автоконфигурация. </summary>
        CONFIG_SET_AUTOCONFIGURATION = 0xC1,

        ///<summary> Перевод НС в режим конфигурирования. значение: 0x72 - войти в режим конфигурирования, 0x77 - выйти из режима конфигурирования (сохраняет конфигурацию). </summary>
        CONFIG_SET_CONFIGURATION_MODE = 0x8C,
        
        ///<summary> задание режима работы slave. Пар: 1 - master, 2 - slave </summary>
        CONFIG_SET_SLAVE = 0x14,

        ///<summary> Переключение между обычным и резервированным режимом работы. Пар: 0 = обычный, 1 = резервированный </summary>        
        CONFIG_CHANGE_RESERVE_MODE = 0x19,

        // управление
        ///<summary> Активизировать зону. </summary>
        ACTIV_ACTIVATE = 0xC3,

        ///<summary> Выключить активную зону. </summary>
        ACTIV_DEACTIVATE = 0x83,        

        ///<summary> заблокировать зону.. </summary>
        MASK_MASK = 0xC4,

        ///<summary> разблокировать зону.. </summary>
        MASK_UNMASK = 0x84,
        
        ///<summary> Сброс "Пожар". </summary>
        RESET_FIRE = 0x85,

        ///<summary> Сброс "Неисправность". </summary>
        RESET_FAULT = 0x86,

        ///<summary> Сброс "ТРЕВОГА ГОТОВНОСТИ 03.05..."  (кномка "Тревога Готов..."). The Corresponding normal Reset command is not implemented, i.e. the end of the Quality Assurance Alarm is solely based on the external detection circuit, e.g. if an CALVANEX P detection line is used, this detection circuit is also monitoring the State of inner CALVANEX P = General Series Alarm. </summary>
        RESET_TALARM = 0x87,

        ///<summary> Сброс всех состояний зон. </summary>
        RESET_FULL = 0xD0,

        ///<summary> Сброс сообщения о тревоге из очереди (на сам шлейф не влияет). </summary>
        RESET_ALARM = 11,

        ///<summary> Сброс сообщения о саботаже из очереди (на сам шлейф не влияет). </summary>
        RESET_SABOTAGE = 12,

        ///<summary> Разблокировка клавиатуры. </summary>
        RESET_PANEL_LOCK = 15,

        ///<summary> Запуск калибровки шлейфной платы. </summary>
        CALIB_CALIBRATE = 0x88,
        
        ///<summary> Установить текущее время в часах. </summary>
        CLOCK_SET_CURRENT = 0x8A,

        /// <summary> Получить текущее время в часах. </summary>
        CLOCK_GET_CURRENT = 6,

        /// <summary> Запрос состояния НС. </summary>
        STATE_READ_ADDRESS = 14,
        
        /// <summary> Запрос состояния НС. </summary>
        STATE_READ_ZONE = 18,

        /// <summary> Запрос состояния НС. </summary>
        STATE_READ_GROUP = 19,

        /// <summary> Запрос состояния НС. </summary>
        STATE_INFORMATION = 7,

        /// <summary> Обратиться к определенной странице журнала событий НС. </summary>
        STATE_GET_LOG_PAGE = 8,

        /// <summary> Обратиться к текущей позиции в журнале событий НС. </summary>
        STATE_GET_LOG_CURRENT_POS = 16,

        /// <summary> Включить автозапуск. </summary>
        AUTO_ON = 0x91,

        /// <summary> Выключить автозапуск. </summary>
        AUTO_OFF = 17,

        /// <summary> Заблокировать автозапуск. </summary>
        AUTO_BLOCK = 4,

        /// <summary> Разблокировать автозапуск. </summary>
        AUTO_UNBLOCK = 5,

        /// <summary> Выключить звуковую сигнализацию. </summary>
        SOUND_OFF = 9,

        /// <summary> Установить группу охраны. </summary>
        ALARMGROUP_SET_PROTECTION = 2,

        /// <summary> Снять группу с охраны. </summary>
        ALARMGROUP_RESET_PROTECTION = 3,        

        /// <summary> Вход в режим пользователя. </summary>
        USER_LOGIN = 21,

        /// <summary> Выход из режима пользователя. </summary>
        USER_LOGOUT = 22
    }

    /// <summary>
    /// FAULT members reuse the ZBUS_NOTICES fault numbers as literals. 2 matches
    /// MF_INPUT_LATCH_ACTIVE and 27 matches MF_CYCLONE_LCIM.
    /// </summary>
    public enum ALL_EVENTABLE_NOTICES_UNITEST
    {
        NO_NOTICES = 0,

        FAULT_USER = 2,

        FAULT_NOT_ACTIVE = 3,

        FAULT_NOT_INACTIVE = 4,

        FAULT_SHORT_CIRCUIT = 5,

        FAULT_OPEN_CIRCUIT = 6,

        FAULT_SHORT_OR_OPEN_CIRCUIT = 7,

        FAULT_MAINS_POWER = 8,

        FAULT_EXTENDED_POWER = 9,

        FAULT_RESERVE_POWER = 11,

        FAULT_UNAUTHORIZED_ACCESS = 12,

        FAULT_OPENING = 20,

        FAULT_VALVE_BLOCKED = 22,

        FAULT_WATER_LEAKING = 23,

        FAULT_NOT_ENOUGH_EXTINGUISHER = 24,

        FAULT_EXTINGUISHER_OVERFLOW = 27,

        FIRE_1 = (int)ZBUS_NOTICES.FIRE_1,

        FIRE_2 = (int)ZBUS_NOTICES.FIRE_2,

        FIRE_3 = (int)ZBUS_NOTICES.FIRE_3,

        EVENT_OUTPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_ACTIVE,

        EVENT_OUTPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_NOT_ACTIVE,

        EVENT_INPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_ACTIVE,

        EVENT_INPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_NOT_ACTIVE,

        EVENT_PRIMARY_START_CONFIRM = (int)ZBUS_NOTICES.EVT_PRIMARY_START_CONFIRM,

        EVENT_START_COUNTDOWN = (int)ZBUS_NOTICES.EVT_START_COUNTDOWN,

        EVENT_EQUIPMENT_CONFIRM = (int)ZBUS_NOTICES.EVT_EQUIPMENT_CONFIRM,

        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = (int)ZBUS_NOTICES.EVT_EQUIPMENT_NO_CONFIRM,

        EVENT_AUTOSTART_OFF = (int)ZBUS_NOTICES.EVT_AUTO_OFF,

        EVENT_AUTOSTART_ON = (int)ZBUS_NOTICES.EVT_AUTO_ON,

        EVENT_AUTOSTART_BLOCKED = (int)ZBUS_NOTICES.EVT_START_BLOCKED,

        EVENT_AUTOSTART_UNBLOCKED = (int)ZBUS_NOTICES.EVT_START_UNBLOCKED,

        EVENT_EXTINGUISH_DONE = (int)ZBUS_NOTICES.EVT_EXTINGUISH_DONE,

        EVENT_EXTINGUISH_FAIL = (int)ZBUS_NOTICES.EVT_EXTINGUISH_FAIL,

        EVENT_START_COMMAND = (int)ZBUS_NOTICES.EVT_START_COMMAND,

        EVENT_VALVE_NOT_CLOSED = (int)ZBUS_NOTICES.EVT_VALVE_NOT_CLOSED,

        EVENT_VALVE_OPENED = (int)ZBUS_NOTICES.EVT_VALVE_OPENED,

        EVENT_MAINS_POWER_RESTORE = (int)ZBUS_NOTICES.EVT_POWER_MIAN_RESTORE,

        EVENT_VALVE_CLOSED = (int)ZBUS_NOTICES.EVT_VALVE_CLOSED,

        EVENT_PUSK_COMMAND_CANCEL = (int)ZBUS_NOTICES.EVENT_PUSK_COMMAND_CANCEL,

        // события не входят в конфигурационную таблицу зоны
        // не входят в типы зоны, а уравление зонами
        // требуют дополнительных обработок
        EVENT_TO_CLOSED = (int)ZBUS_NOTICES.EVENT_TO_CLOSED, // 79

        /// <summary>
        /// 0x50 in ZBUS_NOTICES, which is decimal 80.
        /// </summary>
        EVENT_TO_OPENED = (int)ZBUS_NOTICES.EVENT_TO_OPENED, // 80

        /// <summary>
        /// 0x51 in ZBUS_NOTICES, which is decimal 81.
        /// </summary>
        EVENT_TO_NOT_CLOSED = (int)ZBUS_NOTICES.EVENT_TO_NOT_CLOSED, // 81
    }

    /// <summary>
    /// Unlike the other sets, FIRE_1..3, PUMP_STATION_START and FAULT_MAINTENANCE_REQUIRED are
    /// written as literals. They must be kept equal to ZBUS_NOTICES by hand.
    /// </summary>
    public enum FIRE_EVENTABLE_ADAPTER
    {
        NO_NOTICES = 0,

        FAULT_NOT_ACTIVE = 3,

        FAULT_NOT_INACTIVE = 4,

        FAULT_SHORT_CIRCUIT = 5,

        FAULT_OPEN_CIRCUIT = 6,

        FAULT_SHORT_OR_OPEN_CIRCUIT = 7,

        FAULT_MAINS_POWER = 8,

        FAULT_EXTENDED_POWER = 9,

        FAULT_RESERVE_POWER = 11,

        FAULT_UNAUTHORIZED_ACCESS = 12,

        FAULT_DRIVE_CONTROL_BOX = 14,

        FAULT_CONNECTION_LOST = 18,

        FAULT_OPENING = 20,

        FAULT_DRIVE_CIRCUITS = 21,

        FAULT_VALVE_BLOCKED = 22,

        FAULT_WATER_LEAKING = 23,

        FAULT_NOT_ENOUGH_EXTINGUISHER = 24,

        FAULT_DRIVE_FAIL = 25,

        FAULT_DRIVE_BLOCKED = 26,

        FAULT_EXTINGUISHER_OVERFLOW = 27,

        FAULT_MAIN_POWER_SOURCE_FAIL = 28,

        FAULT_RESERVE_POWER_SOURCE_FAIL = 29,

        FAULT_PUMP_STATION = 30,

        FAULT_WATER_LEVEL_ALARM = 31,

        FAULT_AIR_PRESSURE_ALARM = 32,

        /// <summary>
        /// 63 matches ZBUS_NOTICES.MF_NEED_SERVICING (0x3F).
        /// </summary>
        FAULT_MAINTENANCE_REQUIRED = 63,

        /// <summary>
        /// 241, 242 and 243 match ZBUS_NOTICES.FIRE_1..FIRE_3 (0xF1..0xF3).
        /// </summary>
        FIRE_1 = 241,

        FIRE_2 = 242,

        FIRE_3 = 243,

        /// <summary>
        /// 247 matches ZBUS_NOTICES.BUNC_START (0xF7).
        /// </summary>
        PUMP_STATION_START = 247,

        EVENT_OUTPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_ACTIVE,

        EVENT_OUTPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_NOT_ACTIVE,

        EVENT_INPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_ACTIVE,

        EVENT_INPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_NOT_ACTIVE,

        EVENT_PRIMARY_START_CONFIRM = (int)ZBUS_NOTICES.EVT_PRIMARY_START_CONFIRM,

        EVENT_START_COUNTDOWN = (int)ZBUS_NOTICES.EVT_START_COUNTDOWN,

        EVENT_EQUIPMENT_CONFIRM = (int)ZBUS_NOTICES.EVT_EQUIPMENT_CONFIRM,

        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = (int)ZBUS_NOTICES.EVT_EQUIPMENT_NO_CONFIRM,

        EVENT_AUTOSTART_OFF = (int)ZBUS_NOTICES.EVT_AUTO_OFF,

        EVENT_AUTOSTART_ON = (int)ZBUS_NOTICES.EVT_AUTO_ON,

        EVENT_AUTOSTART_BLOCKED = (int)ZBUS_NOTICES.EVT_START_BLOCKED,

        EVENT_AUTOSTART_UNBLOCKED = (int)ZBUS_NOTICES.EVT_START_UNBLOCKED,

        EVENT_EXTINGUISH_DONE = (int)ZBUS_NOTICES.EVT_EXTINGUISH_DONE,

        EVENT_EXTINGUISH_FAIL = (int)ZBUS_NOTICES.EVT_EXTINGUISH_FAIL,

        EVENT_START_COMMAND = (int)ZBUS_NOTICES.EVT_START_COMMAND,

        EVENT_VALVE_NOT_CLOSED = (int)ZBUS_NOTICES.EVT_VALVE_NOT_CLOSED,

        EVENT_VALVE_OPENED = (int)ZBUS_NOTICES.EVT_VALVE_OPENED,

        EVENT_MAINS_POWER_RESTORE = (int)ZBUS_NOTICES.EVT_POWER_MIAN_RESTORE,

        EVENT_RESERVE_POWER_RESTORE = (int)ZBUS_NOTICES.EVT_POWER_RESERVE_RESTORE,

        EVENT_PUMP_STATION_FAIL = (int)ZBUS_NOTICES.EVT_BUNC_FAILURE,

        EVENT_PUMP_STATION_STOP = (int)ZBUS_NOTICES.EVT_BUNC_STOP,

        EVENT_DRENAGE_LEVEL_FAIL = (int)ZBUS_NOTICES.EVT_BUNC_FAULT,

        EVENT_DRIVE_STARTED = (int)ZBUS_NOTICES.EVT_CYCLONE_START,

        EVENT_DRIVE_STOPPED = (int)ZBUS_NOTICES.EVT_CYCLONE_STOP,

        EVENT_NOT_ENOUGH_EXTINGUISHER = (int)ZBUS_NOTICES.EVT_NOT_ENOUGH_EXTINGUISHER,

        EVENT_UNAUTHORIZED_ACCESS = (int)ZBUS_NOTICES.EVT_ISOLATION,

        EVENT_CORRECT_WATER_LEVEL = (int)ZBUS_NOTICES.EVT_BUNC_NORMA,

        EVENT_VALVE_CLOSED = (int)ZBUS_NOTICES.EVT_VALVE_CLOSED,

        EVENT_PUSK_COMMAND_CANCEL = (int)ZBUS_NOTICES.EVENT_PUSK_COMMAND_CANCEL,
    }

    public enum FIRE_EVENTABLE_NOTICES_AMB
    {
        NO_NOTICES = 0,
        
        FIRE_1 = 241,

        FIRE_2 = 242,

        FIRE_3 = 243,
    }

    /// <summary>
    /// FIRE_1 is absent, so 241 is not a member of this set.
    /// </summary>
    public enum FIRE_EVENTABLE_NOTICES_HCP_E
    {
        NO_NOTICES = 0,

        FIRE_2 = 242,

        FIRE_3 = 243,

        /// <summary>
        /// EVENT_PUSK_COMMAND_CANCEL resolves to 76 (0x4C).
        /// </summary>
        EVENT_PUSK_COMMAND_CANCEL = (int)ZBUS_NOTICES.EVENT_PUSK_COMMAND_CANCEL,

    }

    /// <summary>
    /// No member has value 0, so default(FIRE_EVENTABLE_NOTICES_HOCHIKI) holds an unnamed value.
    /// </summary>
    public enum FIRE_EVENTABLE_NOTICES_HOCHIKI
    {
        FIRE_1 = 241,

        FIRE_2 = 242,

        FIRE_3 = 243,
    }

    public enum FIRE_EVENTABLE_NOTICES_IN
    {
        NO_NOTICES = 0,

        FAULT_USER = 2,
        
        FAULT_NOT_ACTIVE = 3,

        FAULT_NOT_INACTIVE = 4,

        FAULT_SHORT_CIRCUIT = 5,

        FAULT_OPEN_CIRCUIT = 6,

        FAULT_SHORT_OR_OPEN_CIRCUIT = 7,

        FAULT_MAINS_POWER = 8,

        FAULT_EXTENDED_POWER = 9,

        FAULT_RESERVE_POWER = 11,

        FAULT_UNAUTHORIZED_ACCESS = 12,
        
        FAULT_OPENING = 20,

        FAULT_VALVE_BLOCKED = 22,

        FAULT_WATER_LEAKING = 23,

        FAULT_NOT_ENOUGH_EXTINGUISHER = 24,

        FAULT_EXTINGUISHER_OVERFLOW = 27,

        FIRE_1 = (int)ZBUS_NOTICES.FIRE_1,

        FIRE_2 = (int)ZBUS_NOTICES.FIRE_2,

        FIRE_3 = (int)ZBUS_NOTICES.FIRE_3,

        EVENT_OUTPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_ACTIVE,

        EVENT_OUTPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_NOT_ACTIVE,

        EVENT_INPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_ACTIVE,

        EVENT_INPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_NOT_ACTIVE,

        EVENT_PRIMARY_START_CONFIRM = (int)ZBUS_NOTICES.EVT_PRIMARY_START_CONFIRM,

        EVENT_START_COUNTDOWN = (int)ZBUS_NOTICES.EVT_START_COUNTDOWN,

        EVENT_EQUIPMENT_CONFIRM = (int)ZBUS_NOTICES.EVT_EQUIPMENT_CONFIRM,

        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = (int)ZBUS_NOTICES.EVT_EQUIPMENT_NO_CONFIRM,

        EVENT_AUTOSTART_OFF = (int)ZBUS_NOTICES.EVT_AUTO_OFF,

        EVENT_AUTOSTART_ON = (int)ZBUS_NOTICES.EVT_AUTO_ON,

        EVENT_AUTOSTART_BLOCKED = (int)ZBUS_NOTICES.EVT_START_BLOCKED,

        EVENT_AUTOSTART_UNBLOCKED = (int)ZBUS_NOTICES.EVT_START_UNBLOCKED,

        EVENT_EXTINGUISH_DONE = (int)ZBUS_NOTICES.EVT_EXTINGUISH_DONE,

        EVENT_EXTINGUISH_FAIL = (int)ZBUS_NOTICES.EVT_EXTINGUISH_FAIL,

        EVENT_START_COMMAND = (int)ZBUS_NOTICES.EVT_START_COMMAND,

        EVENT_VALVE_NOT_CLOSED = (int)ZBUS_NOTICES.EVT_VALVE_NOT_CLOSED,

        EVENT_VALVE_OPENED = (int)ZBUS_NOTICES.EVT_VALVE_OPENED,

        EVENT_MAINS_POWER_RESTORE = (int)ZBUS_NOTICES.EVT_POWER_MIAN_RESTORE,

        EVENT_VALVE_CLOSED = (int)ZBUS_NOTICES.EVT_VALVE_CLOSED,

        EVENT_PUSK_COMMAND_CANCEL = (int)ZBUS_NOTICES.EVENT_PUSK_COMMAND_CANCEL,
    }

    /// <summary>
    /// The literals 241..243 must stay equal to ZBUS_NOTICES.FIRE_1..FIRE_3.
    /// </summary>
    public enum FIRE_EVENTABLE_NOTICES_KCHU_UOP
    {
        NO_NOTICES = 0,
        
        FIRE_1 = 241,

        FIRE_2 = 242,

        FIRE_3 = 243,

        EVENT_INPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_ACTIVE,

        EVENT_INPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_NOT_ACTIVE,

        EVENT_OUTPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_ACTIVE,

        EVENT_OUTPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_NOT_ACTIVE,
    }

    public enum FIRE_EVENTABLE_NOTICES_MaptSh8
    {
        NO_NOTICES = 0,

        FIRE_1 = 241,

        FIRE_2 = 242,

        FIRE_3 = 243,
    }
}
