/*
 * Declares the shared vocabulary of the ZBUS connector: an output-message delegate and enums for
 * device types, command bytes, task and report selections, journal-reading progress, configuration
 * and device states, and message kinds. Several enums declare aliases that share a number with
 * another member, so comparisons by either name succeed and Enum.ToString may return either name.
 * Values are often non-contiguous or out of declaration order. Many enums start at 1, so
 * default(T) or an unassigned field holds 0, which is no named member of those types.
 */
using System;
using MODBUS;
using ZBUS;


namespace PelreVik
{
    /// <summary>
    /// Callback that receives one text line; the delegate fixes only the signature, not where the
    /// text goes.
    /// </summary>
    public delegate void OutputMessageDelegate(string str);

    /// <summary>
    /// Byte-backed device type codes: NO (0) means no type, and codes run 0x01 to 0x0E, then jump
    /// to POWER at 0x10, leaving 0x0F unnamed.
    /// </summary>
    [CLSCompliant(false)]
    public enum ZBUS_MAPT_TYPE_SH : byte
    {
        NO = 0x00,
        SHC_1_3 = 0x01,
        SHC5 = 0x02,
        SHC8 = 0x03,
        SHC3 = 0x04,
        SHC6_OTB = 0x05,
        SHC6_CDU = 0x06,
        SHC7 = 0x07,
        SHC4 = 0x08,
        OP4 = 0x09,
        OP2 = 0x0A,
        OP3 = 0x0B,
        OP1 = 0x0C,
        PT1 = 0x0D,
        PT2 = 0x0E,
        POWER = 0x10
    }
    /// <summary>
    /// Codes start at 0x01 with no zero member, so a default value is unnamed; ONE sits at 0x0F
    /// after a gap from RHD at 0x09.
    /// </summary>
    [CLSCompliant(false)]
    public enum ZBUS_BUNC_TYPE_SH : byte
    {
        OPH = 0x01,
        RPH = 0x02,
        JOKEI = 0x03,
        KOMPRESSOR = 0x04,
        DRENAJ = 0x05,
        ZADVIJ = 0x06,
        CH = 0x07,
        OHD = 0x08,
        RHD = 0x09,
        ONE = 0x0F,
    }
    /// <summary>
    /// Command byte codes. Several on/off or read/write pairs differ by one high bit, e.g.
    /// CMD_CFG_VOLUME_PAGE_RD 0x01 and _WR 0x81 (bit 0x80), CMD_ACT_DEACTIVATE 0x83 and _ACTIVATE
    /// 0xC3 (bit 0x40), CMD_AUTO_OFF 0x11 and _ON 0x91.
    /// </summary>
    [CLSCompliant(false)]
    public enum ZBUS_COMMANDS : byte
    {
        /// <summary>
        /// запрос короткого пакета
        /// </summary>
        CMD_SHORT_POLL = 0x00,
        CMD_CFG_GET_TYPE = 0x0A,
        CMD_CFG_GET_SN = 0x0D,
        /// <summary>
        /// запрос страницы памяти
        /// </summary>
        CMD_CFG_VOLUME_PAGE_RD = 0x01,
        CMD_CFG_VOLUME_PAGE_WR = 0x81,
        CMD_CFG_WORKER_R = 0x17,
        CMD_CFG_WORKER_W = 0x18,
        /// <summary>
        /// Переход в автоматический режим работы
        /// </summary>
        CMD_CFG_AUTO = 0xC1,
        /// <summary>
        /// Блокировка ПЛС
        /// </summary>
        CMD_CFG_MASK = 0x8C,
        /// <summary>
        /// Переход в automatic-man
        /// </summary>
        CMD_MODE_RESERV = 0x19,
        CMD_ACT_ACTIVATE = 0xC3,
        CMD_ACT_DEACTIVATE = 0x83,
        CMD_CRO_ACTIVATE = 0x1A,
        CMD_MASK_MASK = 0xC4,
        CMD_MASK_UNMASK = 0x84,
        CMD_RST_FIRE = 0x85,
        CMD_RST_FAULT = 0x86,
        CMD_RST_RESET = 0xD0,
        /// <summary>
        /// Отключение сирен
        /// </summary>
        CMD_RST_ALARM = 0x0B,
        /// <summary>
        /// Сброс СПТ и отключение сирен
        /// </summary>
        CMD_RST_CBT = 0x0C,
        /// <summary>
        /// Сброс блокировки
        /// </summary>
        CMD_RST_PULT_BLOKED = 0x0F,
        CMD_CLB_CALIBRATE = 0x88,
        CMD_CLK_DATETIME_WRITE = 0x8A,
        CMD_CLK_DATETIME_READ = 0x06,
        /// <summary>
        /// запрос короткого пакета
        /// </summary>
        CMD_STATE_READ = 0x0E,
        /// <summary>
        /// запрос короткого пакета
        /// </summary>
        CMD_STATE_READ_ZONE = 0x12,
        /// <summary>
        /// запрос группового короткого пакета
        /// </summary>
        CMD_STATE_READ_GROUP = 0x13,
        CMD_STATE_INFORMATION = 0x07,
        CMD_J_VOLUME_PAGE_RD = 0x08,
        CMD_J_VOLUME_PAGE_NUM = 0x10,
        CMD_DO_CONTROL = 0x1C,
        /// <summary>
        /// Включение автоматики
        /// </summary>
        CMD_AUTO_ON = 0x91,
        CMD_AUTO_OFF = 0x11,
        CMD_BLK_BLOCK = 0x04,
        CMD_BLK_UNBLOCK = 0x05,
        /// <summary>
        /// 0x08 is shared with CMD_J_VOLUME_PAGE_RD, so a byte 0x08 cannot tell the two apart and
        /// one switch cannot list both as cases.
        /// </summary>
        CMD_SOUND_ON = 0x08,
        CMD_SOUND_OFF = 0x09,
        CMD_CONTROL_ON = 0x02,
        CMD_CONTROL_OFF = 0x03,
        /// <summary>
        /// Перевод обнаружителя в режим "РАБОТА"
        /// </summary>
        CMD_WORKER_ON = 0x15,
        /// <summary>
        /// Перевод обнаружителя в режим "ОТСТУПЛЕНИЕ"
        /// </summary>
        CMD_WORKER_OFF = 0x16,

        /// <summary>
        /// 0xFF is used by no other member of this enum.
        /// </summary>
        CMD_UNKNOWN = 0xFF,
    }

    /// <summary>
    /// Starts at 1, so default(ZBUS_ABONENTS) is 0 and matches neither member.
    /// </summary>
    public enum ZBUS_ABONENTS
    {
        ADDRESS = 1,
        ZONE = 2,
    }

    public enum FlagDoSaveTRee
    {
        NO = 0,
        YES = 1,
        DO = 2,
        NotCan = 3,
    }

    /// <summary>
    /// Progress values run 1 to 7; the FLAG_READ_* names are aliases, and 8 and 9 are not named
    /// before the error codes at 10 and 11.
    /// </summary>
    public enum FlagReadJur
    {
        Unknown = 1,
        SendQueryKolPageJur = 2,
        WaitReseivedQueryKolPageJur = 3,
        WaitReseivedQueryAllSizeJur = 4,
        AllSizeJurReseived = 5,
        FirstSAizeJurReseived = 6,
        AllSizeJurErrorReseived = 7,
        // отметка о завершении задачи чтения журнала (DeviceWorker) - журнал считан (isJurReseived)
        FLAG_READ_OK = AllSizeJurReseived,
        /// <summary>
        /// Equals AllSizeJurErrorReseived (7), so a status of 7 matches both names.
        /// </summary>
        FLAG_READ_ERROR = AllSizeJurErrorReseived,
        ERROR_PREPARE = 10,
        ERROR_READ = 11,
    }

    public enum FlagSetText
    {
        AdresListenDo = 1,
        AdresListenUnDo = 2,
        DoCommand = 3,
        CancelCommand = 4,
        DoReport = 5,
        DoReportAs = 6,
    }

    public enum PH_DRV_DEVICE_TYP_ERROR
    {
        UNKNOWN = 0,
        WARNING = 1,
        ERROR = 2,
        SUSSES = 3,
    }

    /// <summary>
    /// Values are out of declaration order and leave 1 and 4 unnamed; S_UNKNOWN is 0, so a default
    /// value reads as unknown.
    /// </summary>
    public enum PH_DRV_STATE_CONF_SIZE
    {
        S_UNKNOWN = 0,
        S_FAULT = 6,
        S_WAIT = 3,
        S_SUCCESS = 5,
        S_NOT_VERIFI = 2,
        S_NOT_ = 7,
        S_ERROR_ANSWER = 8,
        USED = 9,
    }

    public enum PH_DRV_TYPE_CONF_SIZE
    {
        NOT = 0,
        ALL_BIT = 1,
        ONE_NULL = 2,
    }

    public enum QueryDataSetString
    {
        PlAllTypeUndoAdapter = 1,
        PlAllType = 2,
        PlRezFroOffset = 3,
        AdressOneTYpeSmall = 4,
        AdressOneTYpeChildrn = 5,
    }

    /// <summary>
    /// P1 skips 4, which is ZEUS in REMOTE_TABLE_MODES_Z1, so apart from UNKNOWN (0) no number
    /// appears in both mode enums.
    /// </summary>
    public enum REMOTE_TABLE_MODES_P1
    {
        UNKNOWN = 0,
        FIRE_ALARM = 1,
        FIRE_EXT = 2,
        PUMP_STATION = 3,
        FIRE_TC = 5,
    }

    public enum REMOTE_TABLE_MODES_Z1
    {
        UNKNOWN = 0,
        ZEUS = 4,
    }

    public enum RejimQork
    {
        Devices = 1,
        Users = 2,
    }

    /// <summary>
    /// ushort as the underlying type is not CLS-compliant, hence the attribute. Codes group by high
    /// nibble: 0x0_ port and write tasks, 0x1_ configuration reads, 0x2_ version and journals, 0x3_
    /// and 0x4_ state and control.
    /// </summary>
    [CLSCompliant(false)]
    public enum SELECTED_ACTION : ushort
    {
        NOT_SELECTED = 0x01,
        START_ZBUSSERVER = 0x02,
        CHANGE_LISTENERADRES = 0x03,
        // открыть порт и подключиться к устройству - те же задачи, что запуск сервера и смена адреса прослушивания
        OPEN_PORT = START_ZBUSSERVER,
        DO_OPEN_COM = START_ZBUSSERVER,
        CONNECT_TO_DEVICE = CHANGE_LISTENERADRES,
        WRITE_CONFIG_AND_VERIFI = 0x08,
        WRITE_CONFIG = 0x09,
        READ_CONFIG_ALL = 0x10,
        READ_CONFIG_CHECKED_OBJECT = 0x11,
        READ_CONFIG_SELECTED_OBJECT = 0x12,
        READ_VERSION = 0x20,
        READ_JURNAL = 0x21,
        READ_JURNAL_FAULT = 0x22,
        READ_JURNAL_FIRE = 0x23,
        READ_JURNAL_MASK = 0x24,
        READ_JURNAL_A = 0x25,
        READ_JURNAL_A_ALL = 0x26,
        READ_STATE = 0x30,
        READ_STATE_A1A0 = 0x31,
        ACTIVATE_CHILDRN = 0x32,
        DEACTIVATE_CHILDRN = 0x33,
        MASKED = 0x34,
        MASKED_CHILDRN = 0x35,
        UNMASKED = 0x36,
        UNMASKED_CHILDRN = 0x37,
        RESET = 0x38,
        // задачи без реализации (нужны только для компиляции; в списке задач не предлагаются)
        SCAN_ZONE = 0x39,
        INIT_ACTIVATE = 0x3A,
        CLEAR_ACTIVATE = 0x3B,
        INIT_ALARM = 0x3C,
        CLEAR_ALARM = 0x3D,
        DIG_GROUP_CONTROL = 0x3E,
        DIG_GROUP_OFF = 0x3F,
        RELE_ON = 0x40,
        RELE_OFF = 0x41,
        ANALOG_SIMULATE = 0x42,
        READ_FIRE_STATISTIC_VOICE = 0x43,
        VOICE_STATON = 0x44,
        WRITE_PARAM = 0x45,
        READ_DATE_BUILD = 0x46,
        WRITE_PRG = 0x47,
        WRITE_BOOT = 0x48,
        WRITE_PACK_PRG = 0x49,
        ERASE_MEMORY_0 = 0x4A,
        ERASE_MEMORY_1 = 0x4B,
        WRITE_CONFIGURATION = 0x4C,
        ERASE_CONFIGURATION = 0x4D,
    }

    /// <summary>
    /// Reuses some SELECTED_ACTION names with other numbers: READ_JURNAL_A_ALL is 0x20 here but
    /// 0x26 there, and 0x26 here is READ_TrereDevice, so a numeric cast between the two enums does
    /// not keep the meaning.
    /// </summary>
    [CLSCompliant(false)]
    public enum SELECTED_REPORT : ushort
    {
        NOT_SELECTED = 0x01,
        History = 0x02,
        READ_JURNAL_A_ALL = 0x20,
        READ_JURNAL = 0x21,
        READ_JURNAL_FAULT = 0x22,
        READ_JURNAL_FIRE = 0x23,
        READ_JURNAL_MASK = 0x24,
        READ_JURNAL_A = 0x25,
        READ_TrereDevice = 0x26,
        WRITE_TreeDevice = 0x27,
        // отчеты списка FillCmbReportsList: по журналу - те же, что READ_JURNAL_* (ключи 8-12 списка совпадают с задачами чтения журналов)
        JURNAL_MASK = READ_JURNAL_MASK,
        JURNAL_FIRE = READ_JURNAL_FIRE,
        JURNAL_FAULT = READ_JURNAL_FAULT,
        JURNAL_A = READ_JURNAL_A,
        JURNAL_A_ALL = READ_JURNAL_A_ALL,
        // ключ 1 (задача 1 - чтение конфигурации) - отчет "Устройства" по дереву текущего адреса; ключ 7 (задача 7) - общий журнал платы
        CURRENT_ADRESS = READ_TrereDevice,
        /// <summary>
        /// 0x28 and 0x2A are left unnamed among the report codes.
        /// </summary>
        ADAPTER_ADR_READ = 0x29,
        PLATES_CUR = READ_JURNAL,
        ALARM = 0x2B,
    }

    /// <summary>
    /// NOT_DEFINED (0) is what a field of this type holds before it is set.
    /// </summary>
    public enum StateDev
    {
        NOT_DEFINED = 0,
        OK = 1,
        OFFLINE = 2,
        FAULED = 3,
        MASKED = 4,
        NOT_ANSWER = 5,
        UNKNOWN_PARENTPROBLEM = 6,
    }

    /// <summary>
    /// Values do not follow declaration order: READED_OK is 10 while READED_NOT_EQUAL and
    /// READED_ERROR are 5 and 6, so range or order checks on the number do not follow the list.
    /// </summary>
    public enum StateProg
    {
        NOT_READED = 0,
        WRITED = 1,
        WRITED_ERROR = 2,
        WRITED_VERIFI_NO = 3,
        WRITED_VERIFI_YES = 4,
        NOT_WRITED = 13,
        READED_OK = 10,
        READED_NOT_EQUAL = 5,
        READED_ERROR = 6,
        NOT_EXIST = 7,
        NEW_DEVICE_OK = 8,
        NEW_DEVICE_NOT_READER = 9,
        NEW_DEVICE_READER_ERROR = 11,
        Type_Error = 12,
        Type_Masked = 14,
    }

    public enum StatusString
    {
        HomeAdresDevice = 1,
        StartListAdres = 2,
        StartCommand = 3,
        StatusCom = 4,
        StatusSaveHistory = 5,
    }

    /// <summary>
    /// Byte codes; Info_Empty takes 0xFF while the rest run 0x00 to 0x07.
    /// </summary>
    public enum TypeMessage : byte
    {
        Info_UNKNOWN = 0x00,
        Info_InitComplete = 0x01,
        Info_Error = 0x02,
        Info_On = 0x03,
        Info_Off = 0x04,
        Info_Addr = 0x05,
        Info_Empty = 0xFF,
        Info_StartComplete = 0x06,
        Info_PutDequeEmpty = 0x07,
    }

    public enum TypeReadJur
    {
        Unknown = 1,
        CanRead = 2,
        AllReceived = 3,
        NotCanRead = 4,
        AllErrorReceived = 5,
    }

    /// <summary>
    /// Named values are 1, 2 and 5 to 8; casting 3 or 4 gives an unnamed value.
    /// </summary>
    public enum Type_Active_Jurnal
    {
        Common = 1,
        AutomaticAll = 2,
        Fire = 5,
        Moult = 6,
        Avtomatic = 7,
        Mask = 8,
    }

    /// <summary>
    /// NOT_ENABLED (0) is also the default value.
    /// </summary>
    public enum Type_UART_FOR_ADAPTER_RW
    {
        NOT_ENABLED = 0,
        SYSTEM_JUR = 1,
        SleivZBUS = 2,
        MasterZBUS = 3,
        SleivModbas = 4,
        MasterMidBas = 5,
        SleivModbas1 = 6,
    }

}
