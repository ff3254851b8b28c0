#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace ZBUS
{   
    /// <summary>
    /// Обнаруженные устройства
    /// </summary>
    public enum HOCHIKIDEVICES
    {
        /// <summary>
        /// CHQ_CP_HCP_E holds 0, so it is the default of this enum. A fresh field or
        /// default(HOCHIKIDEVICES) reads as this device, not as UNKNOWN, so code that must tell an
        /// unset value from this device cannot rely on the default.
        /// </summary>
        CHQ_CP_HCP_E = 0,                       //  0x00    Пульт контроля и управления
        /// <summary>
        /// Members are not in numeric order: 0x41 here, 0x39 two lines down. Because each value is
        /// explicit, moving or inserting members changes nothing. Enum.GetValues returns them
        /// sorted by value, not in declaration order.
        /// </summary>
        CHQ_AB = 0x41,                          //  0x41
        CHQ_BS_WS = 0x5E,                       //  0x5E
        CHQ_S = 0x39,                           //  0x39
        CHQ_B = 0x78,                           //  0x78
        CHQ_Z_IS = 0x19,                        //  0x19
        CHQ_MZ = 0x15,                          //  0x15
        /// <summary>
        /// Every code in this enum is at most 0xFF, so a cast to byte and back keeps the member.
        /// </summary>
        ACB_E_ATG_E = 0x98,                     //  0x98
        AIE_E = 0xA8,                           //  0xA8
        ACA_E = 0xD8,                           //  0xD8
        ALG_E = 0x88,                           //  0x88
        CHQ_R = 0x7C,                           //  0x7C    Реле выходов
        CHQ_SIO = 0x7D,                         //  0x7D    Устройство базовых входов выходов
        /// <summary>
        /// UNKNOWN holds 0xFF, the same number as KCHU_TEMPERATUTE_CLASS.NOT. A number that is not
        /// listed, for example (HOCHIKIDEVICES)0x10, does not turn into UNKNOWN, because C# enum
        /// casts do no checking. The result is an unnamed value whose ToString is the number;
        /// Enum.IsDefined is needed to detect it.
        /// </summary>
        UNKNOWN = 0xff
    }

    /// <summary>
    /// Тип извещателя температурного класса (КЧУ-О)
    /// </summary>
    public enum KCHU_TEMPERATUTE_CLASS
    {
        /// <summary>
        /// AOR is declared first, but A1R holds 0, so default(KCHU_TEMPERATUTE_CLASS) is A1R and
        /// not NOT. A field left unset therefore reads as a real class.
        /// </summary>
        AOR = 0x04,
        A1R = 0x00,
        A2R = 0x01,
        BR = 0x06,
        /// <summary>
        /// The named classes use 0x00, 0x01, 0x04, 0x06 and 0xFF, so casting 0x02, 0x03 or 0x05 to
        /// this type gives an unnamed value.
        /// </summary>
        NOT = 0xFF,
    }

    /// <summary>
    /// Тип адресной линии (КЧУ)
    /// </summary>
    public enum KCHU_ADDRESS_LINE
    {
        /// <summary>
        /// No member is 0, so default(KCHU_ADDRESS_LINE) is an unnamed value, and a switch over
        /// this enum needs a default branch to handle an unset field.
        /// </summary>
        AL1 = 1,
        AL2 = 2,
        /// <summary>
        /// BOTH is 3, which equals AL1 | AL2 bitwise, so OR-ing the two single lines gives BOTH.
        /// RING is 4 and shares no bit with them. The enum has no Flags attribute, so a combination
        /// such as 5 has no name.
        /// </summary>
        BOTH = 3,
        RING = 4,
    }

    /// <summary>
    /// Список оповещений для события БУ (обычное пожаротушение)
    /// </summary>
    public enum FIRE_EVENTABLE_NOTICES_OUT
    {
        /// <summary>
        /// In this list and in every other notice list that has a zero member, that member is
        /// NO_NOTICES, so the default of those lists means no notice.
        /// </summary>
        NO_NOTICES = 0x00,
        /// <summary>
        /// In this list the FAULT_ members use codes 2 to 36 and every other named code is 75 or
        /// higher, so a numeric boundary separates the faults from the rest here.
        /// </summary>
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
        FAULT_DRIVE_CONTROL_BOX = 14,
        FAULT_OPENING = 20,
        FAULT_DRIVE_CIRCUITS = 21,
        FAULT_VALVE_BLOCKED = 22,
        FAULT_WATER_LEAKING = 23,
        FAULT_NOT_ENOUGH_EXTINGUISHER = 24,
        FAULT_DRIVE_FAIL = 25,
        /// <summary>
        /// FAULT_COMMON (36) is declared before 26 and 27, and the list ends with 75 and 76 after
        /// 237; none of this affects the values.
        /// </summary>
        FAULT_COMMON = 36,
        FAULT_DRIVE_BLOCKED = 26,
        FAULT_EXTINGUISHER_OVERFLOW = 27,
        /// <summary>
        /// FIRE_1 to FIRE_3 are 241, 242 and 243 in every list that names them. For example,
        /// (FIRE_EVENTABLE_NOTICES_UNITEST1)(int)FIRE_EVENTABLE_NOTICES_OUT.FIRE_2 is
        /// UNITEST1.FIRE_2.
        /// </summary>
        FIRE_1 = 241,
        FIRE_2 = 242,
        FIRE_3 = 243,
        /// <summary>
        /// PUMP_STATION_START is 247. Lists without it, such as INF_EVENTABLE_NOTICES_AMB, give an
        /// unnamed value for 247.
        /// </summary>
        PUMP_STATION_START = 247,
        EVENT_OUTPUT_ACTIVE = 194,
        EVENT_OUTPUT_INACTIVE = 195,
        EVENT_INPUT_ACTIVE = 196,
        EVENT_INPUT_INACTIVE = 197,
        EVENT_PRIMARY_START_CONFIRM = 200,
        EVENT_START_COUNTDOWN = 201,
        EVENT_EQUIPMENT_CONFIRM = 202,
        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = 203,
        EVENT_AUTOSTART_OFF = 208,
        EVENT_AUTOSTART_ON = 209,
        EVENT_AUTOSTART_BLOCKED = 210,
        EVENT_AUTOSTART_UNBLOCKED = 211,
        EVENT_EXTINGUISH_DONE = 212,
        EVENT_EXTINGUISH_FAIL = 213,
        EVENT_START_COMMAND = 214,
        EVENT_VALVE_NOT_CLOSED = 215,
        EVENT_VALVE_OPENED = 216,
        EVENT_MAINS_POWER_RESTORE = 217,
        /// <summary>
        /// Codes 233 to 235 appear only in this list and in the three FIRE_EVENTABLE_NOTICES_OUT
        /// lists further down.
        /// </summary>
        EVENT_PUMP_STATION_FAIL = 233,
        EVENT_PUMP_STATION_STOP = 234,
        EVENT_DRENAGE_LEVEL_FAIL = 235,
        EVENT_DRIVE_STARTED = 236,
        EVENT_DRIVE_STOPPED = 237,
        EVENT_VALVE_CLOSED = 75,
        EVENT_PUSK_COMMAND_CANCEL = 76,
    }

    /// <summary>
    /// Names only the zero member and FIRE_1 (241); any other number cast to it, such as 242, is
    /// unnamed.
    /// </summary>
    public enum FIRE_EVENTABLE_NOTICES_UNITEST_F1
    {
        NO_NOTICES = 0x00,
        FIRE_1 = 241,
    }
    /// <summary>
    /// Holds the zero member and all three fire levels, with the same numbers as
    /// FIRE_EVENTABLE_NOTICES_OUT.
    /// </summary>
    public enum FIRE_EVENTABLE_NOTICES_UNITEST1
    {
        NO_NOTICES = 0x00,
        FIRE_1 = 241,
        FIRE_2 = 242,
        FIRE_3 = 243,
    }
    /// <summary>
    /// Holds only the zero member, FIRE_1 and FIRE_2. The value 243, which is FIRE_3 in other
    /// lists, has no name here.
    /// </summary>
    public enum FIRE_EVENTABLE_NOTICES_UNITEST_ONE_F3
    {
        NO_NOTICES = 0x00,
        FIRE_1 = 241,
        FIRE_2 = 242,
    }

    /// <summary>
    /// Список оповещений для события БУ (Управление)
    /// </summary>
    public enum MANAGEMENT_TO_NOTICES
    {
        /// <summary>
        /// Keeps three of the shared event codes, 201, 214 and 212, with the same numbers as in the
        /// full lists, so a matching value from FIRE_EVENTABLE_NOTICES_OUT casts across by number.
        /// </summary>
        NO_NOTICES = 0x00,
        EVENT_START_COUNTDOWN = 201,
        EVENT_START_COMMAND = 214,
        EVENT_EXTINGUISH_DONE = 212,
    }

    /// <summary>
    /// Список оповещений для события ИБ
    /// </summary>
    public enum INF_EVENTABLE_NOTICES_AMB
    {
        /// <summary>
        /// This list lacks the drive faults 14, 21, 25 and 26, FAULT_COMMON (36), the fire levels
        /// and the codes 233 to 237 and 247 that FIRE_EVENTABLE_NOTICES_OUT has. Any of those codes
        /// cast here is unnamed.
        /// </summary>
        NO_NOTICES = 0x00,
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
        EVENT_OUTPUT_ACTIVE = 194,
        EVENT_OUTPUT_INACTIVE = 195,
        EVENT_INPUT_ACTIVE = 196,
        EVENT_INPUT_INACTIVE = 197,
        EVENT_PRIMARY_START_CONFIRM = 200,
        EVENT_START_COUNTDOWN = 201,
        EVENT_EQUIPMENT_CONFIRM = 202,
        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = 203,
        EVENT_AUTOSTART_OFF = 208,
        EVENT_AUTOSTART_ON = 209,
        EVENT_AUTOSTART_BLOCKED = 210,
        EVENT_AUTOSTART_UNBLOCKED = 211,
        EVENT_EXTINGUISH_DONE = 212,
        EVENT_EXTINGUISH_FAIL = 213,
        EVENT_START_COMMAND = 214,
        EVENT_VALVE_NOT_CLOSED = 215,
        EVENT_VALVE_OPENED = 216,
        EVENT_MAINS_POWER_RESTORE = 217,
        /// <summary>
        /// EVENT_VALVE_CLOSED and EVENT_PUSK_COMMAND_CANCEL use 75 and 76, well below the other
        /// event codes, even though they are declared last.
        /// </summary>
        EVENT_VALVE_CLOSED = 75,
        EVENT_PUSK_COMMAND_CANCEL = 76,
    }

    /// <summary>
    /// список оповещений ИБ-ПТ[ДОП]
    /// </summary>
    public enum INF_EVENTABLE_NOTICES_AMB_DOP
    {
        /// <summary>
        /// Besides the shared codes, this list adds the faults 28 to 32, 37 and 63. It also adds
        /// the codes 144, 189 and 190, the EVENT_TO_ codes 79 to 81, and the faults 38 to 40.
        /// </summary>
        NO_NOTICES = 0x00,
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
        FAULT_DRIVE_CONTROL_BOX = 14,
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
        FAULT_TEMPERATURE = 37,
        FAULT_MAINTENANCE_REQUIRED = 63,
        EVENT_OUTPUT_ACTIVE = 194,
        EVENT_OUTPUT_INACTIVE = 195,
        EVENT_INPUT_ACTIVE = 196,
        EVENT_INPUT_INACTIVE = 197,
        EVENT_PRIMARY_START_CONFIRM = 200,
        EVENT_START_COUNTDOWN = 201,
        EVENT_EQUIPMENT_CONFIRM = 202,
        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = 203,
        EVENT_AUTOSTART_OFF = 208,
        EVENT_AUTOSTART_ON = 209,
        EVENT_AUTOSTART_BLOCKED = 210,
        EVENT_AUTOSTART_UNBLOCKED = 211,
        EVENT_EXTINGUISH_DONE = 212,
        EVENT_EXTINGUISH_FAIL = 213,
        EVENT_START_COMMAND = 214,
        EVENT_VALVE_NOT_CLOSED = 215,
        EVENT_VALVE_OPENED = 216,
        EVENT_MAINS_POWER_RESTORE = 217,
        EVENT_DRIVE_STARTED = 236,
        EVENT_DRIVE_STOPPED = 237,
        /// <summary>
        /// These two events are written in hex, 0x43 and 0x45, which are 67 and 69 in decimal. A
        /// search by decimal code must use those numbers.
        /// </summary>
        EVENT_NOT_ENOUGH_EXTINGUISHER = 0x43,
        EVENT_CORRECT_WATER_LEVEL = 0x45,
        EVENT_VALVE_CLOSED = 75,
        EVENT_PUSK_COMMAND_CANCEL = 76,
        /// <summary>
        /// EVENT_POROG1 (144) is present here. The -N and -2 lists instead use 145 for
        /// EVENT_POROG1_DEACTIVATE, so 144 cast into either of them is unnamed.
        /// </summary>
        EVENT_POROG1 = 144,
        STATE_TO_ON = 189,
        STATE_TO_OFF = 190,
        EVENT_TO_CLOSED = 79,
        EVENT_TO_OPENED = 80,
        EVENT_TO_NOT_CLOSED = 81,
        /// <summary>
        /// These three faults take 38 to 40, between FAULT_TEMPERATURE (37) and
        /// FAULT_MAINTENANCE_REQUIRED (63), even though they are declared last.
        /// </summary>
        FAULT_WEIGHT_ALARM_LEVEL = 38,
        FAULT_FOAM_ALARM_LEVEL = 39,
        FAULT_GAZ_IN_C = 40,
    }
    /// <summary>
    /// список оповещений ИБ-ПТ[ДОП]-Н
    /// </summary>
    public enum INF_EVENTABLE_NOTICES_AMB_DOP_N
    {
        /// <summary>
        /// Compared with INF_EVENTABLE_NOTICES_AMB_DOP, this list has no drive events 236 and 237,
        /// no 0x43 or 0x45 events, no 189 and no 144. In their place it names 145 as
        /// EVENT_POROG1_DEACTIVATE.
        /// </summary>
        NO_NOTICES = 0x00,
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
        FAULT_DRIVE_CONTROL_BOX = 14,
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
        FAULT_TEMPERATURE = 37,
        FAULT_MAINTENANCE_REQUIRED = 63,
        EVENT_OUTPUT_ACTIVE = 194,
        EVENT_OUTPUT_INACTIVE = 195,
        EVENT_INPUT_ACTIVE = 196,
        EVENT_INPUT_INACTIVE = 197,
        EVENT_PRIMARY_START_CONFIRM = 200,
        EVENT_START_COUNTDOWN = 201,
        EVENT_EQUIPMENT_CONFIRM = 202,
        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = 203,
        EVENT_AUTOSTART_OFF = 208,
        EVENT_AUTOSTART_ON = 209,
        EVENT_AUTOSTART_BLOCKED = 210,
        EVENT_AUTOSTART_UNBLOCKED = 211,
        EVENT_EXTINGUISH_DONE = 212,
        EVENT_EXTINGUISH_FAIL = 213,
        EVENT_START_COMMAND = 214,
        EVENT_VALVE_NOT_CLOSED = 215,
        EVENT_VALVE_OPENED = 216,
        EVENT_MAINS_POWER_RESTORE = 217,
        EVENT_VALVE_CLOSED = 75,
        EVENT_PUSK_COMMAND_CANCEL = 76,
        EVENT_POROG1_DEACTIVATE = 145,
        /// <summary>
        /// Only STATE_TO_OFF (190) is named here. The value 189, which is STATE_TO_ON in the other
        /// DOP lists, has no name in this one.
        /// </summary>
        STATE_TO_OFF = 190,
        EVENT_TO_CLOSED = 79,
        EVENT_TO_OPENED = 80,
        EVENT_TO_NOT_CLOSED = 81,
        FAULT_WEIGHT_ALARM_LEVEL = 38,
        FAULT_FOAM_ALARM_LEVEL = 39,
        FAULT_GAZ_IN_C = 40,
    }

    /// <summary>
    /// список оповещений ИБ-ПТ[ДОП]-2
    /// </summary>
    public enum INF_EVENTABLE_NOTICES_AMB_DOP2
    {
        /// <summary>
        /// Holds every code of INF_EVENTABLE_NOTICES_AMB_DOP except 144, and adds 145, 146 and 147.
        /// </summary>
        NO_NOTICES = 0x00,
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
        FAULT_DRIVE_CONTROL_BOX = 14,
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
        FAULT_TEMPERATURE = 37,
        FAULT_MAINTENANCE_REQUIRED = 63,
        EVENT_OUTPUT_ACTIVE = 194,
        EVENT_OUTPUT_INACTIVE = 195,
        EVENT_INPUT_ACTIVE = 196,
        EVENT_INPUT_INACTIVE = 197,
        EVENT_PRIMARY_START_CONFIRM = 200,
        EVENT_START_COUNTDOWN = 201,
        EVENT_EQUIPMENT_CONFIRM = 202,
        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = 203,
        EVENT_AUTOSTART_OFF = 208,
        EVENT_AUTOSTART_ON = 209,
        EVENT_AUTOSTART_BLOCKED = 210,
        EVENT_AUTOSTART_UNBLOCKED = 211,
        EVENT_EXTINGUISH_DONE = 212,
        EVENT_EXTINGUISH_FAIL = 213,
        EVENT_START_COMMAND = 214,
        EVENT_VALVE_NOT_CLOSED = 215,
        EVENT_VALVE_OPENED = 216,
        EVENT_MAINS_POWER_RESTORE = 217,
        EVENT_DRIVE_STARTED = 236,
        EVENT_DRIVE_STOPPED = 237,
        EVENT_NOT_ENOUGH_EXTINGUISHER = 0x43,
        EVENT_CORRECT_WATER_LEVEL = 0x45,
        EVENT_VALVE_CLOSED = 75,
        EVENT_PUSK_COMMAND_CANCEL = 76,
        /// <summary>
        /// Codes 145 to 147 appear with the same names in the two _AM lists below, which also add
        /// EVENT_GA_STOP (148).
        /// </summary>
        EVENT_POROG1_DEACTIVATE = 145,
        EVENT_POROG2 = 146,
        EVENT_GA_OTKAZ = 147,
        STATE_TO_ON = 189,
        STATE_TO_OFF = 190,
        EVENT_TO_CLOSED = 79,
        EVENT_TO_OPENED = 80,
        EVENT_TO_NOT_CLOSED = 81,
        FAULT_WEIGHT_ALARM_LEVEL = 38,
        FAULT_FOAM_ALARM_LEVEL = 39,
        FAULT_GAZ_IN_C = 40,
    }

    /// <summary>
    /// Holds only FAULT_ codes and no zero member, so default(INF_EVENTABLE_NOTICES_AMB_CD) is
    /// unnamed.
    /// </summary>
    public enum INF_EVENTABLE_NOTICES_AMB_CD
    {
        FAULT_NOT_ENOUGH_EXTINGUISHER = 24,
        FAULT_AIR_PRESSURE_ALARM = 32,
        /// <summary>
        /// Here 22 is FAULT_POWER_FAIL, while every other list that has 22 calls it
        /// FAULT_VALVE_BLOCKED. A cast by number therefore renames it:
        /// (INF_EVENTABLE_NOTICES_AMB_CD)(int)INF_EVENTABLE_NOTICES_AMB.FAULT_VALVE_BLOCKED is
        /// FAULT_POWER_FAIL.
        /// </summary>
        FAULT_POWER_FAIL = 22,
        FAULT_WATER_LEVEL_ALARM = 31,
        FAULT_TEMPERATURE = 37,
        FAULT_WEIGHT_ALARM_LEVEL = 38,
        FAULT_FOAM_ALARM_LEVEL = 39,
    }

    /// <summary>
    /// список оповещений ИБ............3-е число "УПР" МКТУ В ИБ-М-0.5
    /// </summary>
    public enum INF_EVENTABLE_NOTICES_MaptSh8
    {
        /// <summary>
        /// A narrower set. Of the circuit faults it keeps only 7, not 3 to 6, and it has no 11. It
        /// drops the events 195, 197, 201, 203, 208 to 211 and 217.
        /// </summary>
        NO_NOTICES = 0x00,
        FAULT_USER = 2,
        FAULT_SHORT_OR_OPEN_CIRCUIT = 7,
        FAULT_MAINS_POWER = 8,
        FAULT_EXTENDED_POWER = 9,
        FAULT_UNAUTHORIZED_ACCESS = 12,
        FAULT_OPENING = 20,
        FAULT_VALVE_BLOCKED = 22,
        FAULT_WATER_LEAKING = 23,
        FAULT_NOT_ENOUGH_EXTINGUISHER = 24,
        EVENT_OUTPUT_ACTIVE = 194,
        EVENT_INPUT_ACTIVE = 196,
        EVENT_PRIMARY_START_CONFIRM = 200,
        EVENT_EQUIPMENT_CONFIRM = 202,
        EVENT_VALVE_CLOSED = 75,
        EVENT_PUSK_COMMAND_CANCEL = 76,
        EVENT_VALVE_NOT_CLOSED = 215,
        EVENT_VALVE_OPENED = 216,
        EVENT_EXTINGUISH_DONE = 212,
        EVENT_EXTINGUISH_FAIL = 213,
        EVENT_START_COMMAND = 214,
        /// <summary>
        /// These faults (28, 29, 31, 32, 37, 63, 38, 39) keep the numbers used in the DOP lists.
        /// FAULT_PUMP_STATION (30) and FAULT_GAZ_IN_C (40) are not included.
        /// </summary>
        FAULT_MAIN_POWER_SOURCE_FAIL = 28,
        FAULT_RESERVE_POWER_SOURCE_FAIL = 29,
        FAULT_WATER_LEVEL_ALARM = 31,
        FAULT_AIR_PRESSURE_ALARM = 32,
        FAULT_TEMPERATURE = 37,
        FAULT_MAINTENANCE_REQUIRED = 63,
        FAULT_WEIGHT_ALARM_LEVEL = 38,
        FAULT_FOAM_ALARM_LEVEL = 39,
        EVENT_TO_CLOSED = 79,
        EVENT_TO_OPENED = 80,
        EVENT_TO_NOT_CLOSED = 81,
    }

    /// <summary>
    /// Список оповещений для КЧУ (вых)
    /// </summary>
    public enum INF_EVENTABLE_NOTICES_KCHU_IN
    {
        /// <summary>
        /// Has the same codes as INF_EVENTABLE_NOTICES_AMB plus 79 to 81, so every AMB value casts
        /// to this list with the same name.
        /// </summary>
        NO_NOTICES = 0x00,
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
        EVENT_OUTPUT_ACTIVE = 194,
        EVENT_OUTPUT_INACTIVE = 195,
        EVENT_INPUT_ACTIVE = 196,
        EVENT_INPUT_INACTIVE = 197,
        EVENT_PRIMARY_START_CONFIRM = 200,
        EVENT_START_COUNTDOWN = 201,
        EVENT_EQUIPMENT_CONFIRM = 202,
        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = 203,
        EVENT_AUTOSTART_OFF = 208,
        EVENT_AUTOSTART_ON = 209,
        EVENT_AUTOSTART_BLOCKED = 210,
        EVENT_AUTOSTART_UNBLOCKED = 211,
        EVENT_EXTINGUISH_DONE = 212,
        EVENT_EXTINGUISH_FAIL = 213,
        EVENT_START_COMMAND = 214,
        EVENT_VALVE_NOT_CLOSED = 215,
        EVENT_VALVE_OPENED = 216,
        EVENT_MAINS_POWER_RESTORE = 217,
        EVENT_VALVE_CLOSED = 75,
        EVENT_PUSK_COMMAND_CANCEL = 76,
        EVENT_TO_CLOSED = 79,
        EVENT_TO_OPENED = 80,
        EVENT_TO_NOT_CLOSED = 81,
    }

    /// <summary>
    /// список событий БУ-ФК-1121 (ВЫходы)
    /// </summary>
    public enum FIRE_EVENTABLE_NOTICES_OUT1_AM
    {
        /// <summary>
        /// Holds every code of FIRE_EVENTABLE_NOTICES_OUT_AM and also EVENT_RESET_TO_END (78),
        /// which is the only difference between the two lists.
        /// </summary>
        NO_NOTICES = 0x00,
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
        FAULT_DRIVE_CONTROL_BOX = 14,
        FAULT_OPENING = 20,
        FAULT_DRIVE_CIRCUITS = 21,
        FAULT_VALVE_BLOCKED = 22,
        FAULT_WATER_LEAKING = 23,
        FAULT_NOT_ENOUGH_EXTINGUISHER = 24,
        FAULT_DRIVE_FAIL = 25,
        FAULT_COMMON = 36,
        FAULT_DRIVE_BLOCKED = 26,
        FAULT_EXTINGUISHER_OVERFLOW = 27,
        FAULT_MAIN_POWER_SOURCE_FAIL = 28,
        FAULT_RESERVE_POWER_SOURCE_FAIL = 29,
        FAULT_PUMP_STATION = 30,
        FAULT_WATER_LEVEL_ALARM = 31,
        FAULT_AIR_PRESSURE_ALARM = 32,
        FAULT_TEMPERATURE = 37,
        FAULT_MAINTENANCE_REQUIRED = 63,

        FIRE_1 = 241,
        FIRE_2 = 242,
        FIRE_3 = 243,

        PUMP_STATION_START = 247,

        EVENT_OUTPUT_ACTIVE = 194,
        EVENT_OUTPUT_INACTIVE = 195,
        EVENT_INPUT_ACTIVE = 196,
        EVENT_INPUT_INACTIVE = 197,
        EVENT_PRIMARY_START_CONFIRM = 200,
        EVENT_START_COUNTDOWN = 201,
        EVENT_EQUIPMENT_CONFIRM = 202,
        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = 203,
        EVENT_AUTOSTART_OFF = 208,
        EVENT_AUTOSTART_ON = 209,
        EVENT_AUTOSTART_BLOCKED = 210,
        EVENT_AUTOSTART_UNBLOCKED = 211,
        EVENT_EXTINGUISH_DONE = 212,
        EVENT_EXTINGUISH_FAIL = 213,
        EVENT_START_COMMAND = 214,
        EVENT_VALVE_NOT_CLOSED = 215,
        EVENT_VALVE_OPENED = 216,
        EVENT_MAINS_POWER_RESTORE = 217,
        EVENT_PUMP_STATION_FAIL = 233,
        EVENT_PUMP_STATION_STOP = 234,
        EVENT_DRENAGE_LEVEL_FAIL = 235,
        EVENT_DRIVE_STARTED = 236,
        EVENT_DRIVE_STOPPED = 237,
        EVENT_VALVE_CLOSED = 75,
        EVENT_PUSK_COMMAND_CANCEL = 76,
        EVENT_TO_CLOSED = 79,
        EVENT_TO_OPENED = 80,
        EVENT_TO_NOT_CLOSED = 81,
        FIRE_RESET_DO = 82,
        EVENT_POROG1 = 144,
        EVENT_POROG1_DEACTIVATE = 145,
        EVENT_POROG2 = 146,
        EVENT_GA_OTKAZ = 147,
        EVENT_GA_STOP = 148,
        STATE_TO_ON = 189,
        STATE_TO_OFF = 190,
        /// <summary>
        /// EVENT_RESET_TO_END is declared last among the events, but at 78 it falls between 76 and
        /// 79 in number, and Enum.GetValues lists it there.
        /// </summary>
        EVENT_RESET_TO_END = 78,

        FAULT_WEIGHT_ALARM_LEVEL = 38,
        FAULT_FOAM_ALARM_LEVEL = 39,
        FAULT_GAZ_IN_C = 40,
    }

    /// <summary>
    /// список событий БУ-ФК-1121 (ВЫходы)
    /// </summary>
    public enum FIRE_EVENTABLE_NOTICES_OUT_AM
    {
        /// <summary>
        /// Holds every code of FIRE_EVENTABLE_NOTICES_OUT, plus the faults 28 to 32, 37, 63 and 38
        /// to 40. It also adds 79 to 81, EVENT_POROG1 to EVENT_GA_STOP (144 to 148), 189, 190 and
        /// FIRE_RESET_DO (82). Unlike the DOP lists, it lacks 0x43 and 0x45.
        /// </summary>
        NO_NOTICES = 0x00,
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
        FAULT_DRIVE_CONTROL_BOX = 14,
        FAULT_OPENING = 20,
        FAULT_DRIVE_CIRCUITS = 21,
        FAULT_VALVE_BLOCKED = 22,
        FAULT_WATER_LEAKING = 23,
        FAULT_NOT_ENOUGH_EXTINGUISHER = 24,
        FAULT_DRIVE_FAIL = 25,
        FAULT_COMMON = 36,
        FAULT_DRIVE_BLOCKED = 26,
        FAULT_EXTINGUISHER_OVERFLOW = 27,
        FAULT_MAIN_POWER_SOURCE_FAIL = 28,
        FAULT_RESERVE_POWER_SOURCE_FAIL = 29,
        FAULT_PUMP_STATION = 30,
        FAULT_WATER_LEVEL_ALARM = 31,
        FAULT_AIR_PRESSURE_ALARM = 32,
        FAULT_TEMPERATURE = 37,
        FAULT_MAINTENANCE_REQUIRED = 63,

        FIRE_1 = 241,
        FIRE_2 = 242,
        FIRE_3 = 243,

        PUMP_STATION_START = 247,

        EVENT_OUTPUT_ACTIVE = 194,
        EVENT_OUTPUT_INACTIVE = 195,
        EVENT_INPUT_ACTIVE = 196,
        EVENT_INPUT_INACTIVE = 197,
        EVENT_PRIMARY_START_CONFIRM = 200,
        EVENT_START_COUNTDOWN = 201,
        EVENT_EQUIPMENT_CONFIRM = 202,
        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = 203,
        EVENT_AUTOSTART_OFF = 208,
        EVENT_AUTOSTART_ON = 209,
        EVENT_AUTOSTART_BLOCKED = 210,
        EVENT_AUTOSTART_UNBLOCKED = 211,
        EVENT_EXTINGUISH_DONE = 212,
        EVENT_EXTINGUISH_FAIL = 213,
        EVENT_START_COMMAND = 214,
        EVENT_VALVE_NOT_CLOSED = 215,
        EVENT_VALVE_OPENED = 216,
        EVENT_MAINS_POWER_RESTORE = 217,
        EVENT_PUMP_STATION_FAIL = 233,
        EVENT_PUMP_STATION_STOP = 234,
        EVENT_DRENAGE_LEVEL_FAIL = 235,
        EVENT_DRIVE_STARTED = 236,
        EVENT_DRIVE_STOPPED = 237,
        EVENT_VALVE_CLOSED = 75,
        EVENT_PUSK_COMMAND_CANCEL = 76,
        EVENT_TO_CLOSED = 79,
        EVENT_TO_OPENED = 80,
        EVENT_TO_NOT_CLOSED = 81,
        EVENT_POROG1 = 144,
        EVENT_POROG1_DEACTIVATE = 145,
        EVENT_POROG2 = 146,
        EVENT_GA_OTKAZ = 147,
        EVENT_GA_STOP = 148,
        STATE_TO_ON = 189,
        STATE_TO_OFF = 190,
        FIRE_RESET_DO = 82,

        FAULT_WEIGHT_ALARM_LEVEL = 38,
        FAULT_FOAM_ALARM_LEVEL = 39,
        FAULT_GAZ_IN_C = 40,
    }

    /// <summary>
    /// список событий БУ-ФК-1121 (ВЫходы)
    /// </summary>
    public enum FIRE_EVENTABLE_NOTICES_OUT_BLK
    {
        /// <summary>
        /// Has the same codes as FIRE_EVENTABLE_NOTICES_OUT plus 79 to 81. It lacks the extra
        /// fault, POROG, GA and state codes of the _AM lists, so 144 cast here, for example, is
        /// unnamed.
        /// </summary>
        NO_NOTICES = 0x00,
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
        FAULT_DRIVE_CONTROL_BOX = 14,
        FAULT_OPENING = 20,
        FAULT_DRIVE_CIRCUITS = 21,
        FAULT_VALVE_BLOCKED = 22,
        FAULT_WATER_LEAKING = 23,
        FAULT_NOT_ENOUGH_EXTINGUISHER = 24,
        FAULT_DRIVE_FAIL = 25,
        FAULT_COMMON = 36,
        FAULT_DRIVE_BLOCKED = 26,
        FAULT_EXTINGUISHER_OVERFLOW = 27,

        FIRE_1 = 241,
        FIRE_2 = 242,
        FIRE_3 = 243,

        PUMP_STATION_START = 247,

        EVENT_OUTPUT_ACTIVE = 194,
        EVENT_OUTPUT_INACTIVE = 195,
        EVENT_INPUT_ACTIVE = 196,
        EVENT_INPUT_INACTIVE = 197,
        EVENT_PRIMARY_START_CONFIRM = 200,
        EVENT_START_COUNTDOWN = 201,
        EVENT_EQUIPMENT_CONFIRM = 202,
        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = 203,
        EVENT_AUTOSTART_OFF = 208,
        EVENT_AUTOSTART_ON = 209,
        EVENT_AUTOSTART_BLOCKED = 210,
        EVENT_AUTOSTART_UNBLOCKED = 211,
        EVENT_EXTINGUISH_DONE = 212,
        EVENT_EXTINGUISH_FAIL = 213,
        EVENT_START_COMMAND = 214,
        EVENT_VALVE_NOT_CLOSED = 215,
        EVENT_VALVE_OPENED = 216,
        EVENT_MAINS_POWER_RESTORE = 217,
        EVENT_PUMP_STATION_FAIL = 233,
        EVENT_PUMP_STATION_STOP = 234,
        EVENT_DRENAGE_LEVEL_FAIL = 235,
        EVENT_DRIVE_STARTED = 236,
        EVENT_DRIVE_STOPPED = 237,
        EVENT_VALVE_CLOSED = 75,
        EVENT_PUSK_COMMAND_CANCEL = 76,
        EVENT_TO_CLOSED = 79,
        EVENT_TO_OPENED = 80,
        EVENT_TO_NOT_CLOSED = 81,
    }

    /// <summary>
    /// список событий для БУ-ФК-1481
    /// </summary>
    public enum FIRE_EVENTABLE_NOTICES_UNITEST2
    {
        /// <summary>
        /// Has no zero member and no FIRE_1, so both default(FIRE_EVENTABLE_NOTICES_UNITEST2) and
        /// 241 give unnamed values; only 242 and 243 have names.
        /// </summary>
        FIRE_2 = 242,
        FIRE_3 = 243
    }
}
