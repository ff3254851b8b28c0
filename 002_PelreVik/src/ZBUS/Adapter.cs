/*
 * Holds four enums of adapter notice codes: one for a fault reset, one for a fire reset, and one
 * each for an activated and a blocked zone. Most members take their number from ZBUS_NOTICES
 * through an (int) cast, so an incoming notice byte converts to the matching member by a plain
 * cast and back. The fault members are literals that equal the MF_ codes of ZBUS_NOTICES by
 * number. Every value fits in a byte, the largest being 247.
 */
using PelreVik;

namespace ZBUS
{
    /// <summary>
    /// событий, ожидаемая от адаптера после снятия активной зоны (после ATART_COMMAND_WAIT)
    /// </summary>
    public enum ADAPTER_NOTICES_RESET_FAULT
    {                          
        /// <summary>
        /// The literal fault codes line up with ZBUS_NOTICES by value only, for example 3 with
        /// MF_OUTPUT_NO_ACTIVATION and 5 with MF_SHORT_CIRCUIT, so renumbering that enum would not
        /// carry over here, unlike the cast members further down.
        /// </summary>
        FAULT_NOT_ACTIVE = 3,

        FAULT_NOT_INACTIVE = 4,

        FAULT_SHORT_CIRCUIT = 5,

        FAULT_OPEN_CIRCUIT = 6,

        FAULT_SHORT_OR_OPEN_CIRCUIT = 7,

        FAULT_MAINS_POWER = 8,

        FAULT_EXTENDED_POWER = 9,

        /// <summary>
        /// Code 10 is skipped, so 11 matches MF_POWER_ACCUMULATOR and the calibration error code 10
        /// has no member in this set.
        /// </summary>
        FAULT_RESERVE_POWER = 11,

        FAULT_UNAUTHORIZED_ACCESS = 12,

        FAULT_DRIVE_CONTROL_BOX = 14,

        /// <summary>
        /// 18 matches MF_CONNECTION_LOST; it appears in this reset set but not in the activated or
        /// blocked zone sets below.
        /// </summary>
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
        /// From here on, members are cast from ZBUS_NOTICES: MF_NEED_SERVICING is 0x3F, so this
        /// member is 63.
        /// </summary>
        FAULT_MAINTENANCE_REQUIRED = (int)ZBUS_NOTICES.MF_NEED_SERVICING,

        /// <summary>
        /// The two restore events are 0xD9 and 0xDA, that is 217 and 218.
        /// </summary>
        EVENT_MAINS_POWER_RESTORE = (int)ZBUS_NOTICES.EVT_POWER_MIAN_RESTORE,

        EVENT_RESERVE_POWER_RESTORE = (int)ZBUS_NOTICES.EVT_POWER_RESERVE_RESTORE,

        EVENT_DRENAGE_LEVEL_FAIL = (int)ZBUS_NOTICES.EVT_BUNC_FAULT,
                                
        /// <summary>
        /// These five events come from ZBUS_NOTICES 0x43 to 0x47, so they form the consecutive run
        /// 67 to 71.
        /// </summary>
        EVENT_NOT_ENOUGH_EXTINGUISHER = (int)ZBUS_NOTICES.EVT_NOT_ENOUGH_EXTINGUISHER,

        EVENT_UNAUTHORIZED_ACCESS = (int)ZBUS_NOTICES.EVT_ISOLATION,
        
        EVENT_CORRECT_WATER_LEVEL = (int)ZBUS_NOTICES.EVT_BUNC_NORMA,
        
        EVENT_FIRE_OFF_SUBSTANCE = (int)ZBUS_NOTICES.EVT_ENOUGH_EXTINGUISHER,

        EVENT_CLOSED_DOOR = (int)ZBUS_NOTICES.EVT_NORMA_ISOLATION,
    }

    /// <summary>
    /// Has no member worth 0, and neither has the fault-reset enum above, so an unset field of
    /// either type holds an unnamed value for which Enum.IsDefined returns false.
    /// </summary>
    public enum ADAPTER_NOTICES_RESET_FIRE
    {        
        /// <summary>
        /// FIRE_1 to FIRE_3 are 241 to 243 and PUMP_STATION_START is 247, so a byte of 0xF1 to 0xF3
        /// or 0xF7 casts straight to these members.
        /// </summary>
        FIRE_1 = (int)ZBUS_NOTICES.FIRE_1,

        FIRE_2 = (int)ZBUS_NOTICES.FIRE_2,

        FIRE_3 = (int)ZBUS_NOTICES.FIRE_3,        

        PUMP_STATION_START = (int)ZBUS_NOTICES.BUNC_START,

        /// <summary>
        /// The four output and input events are 194 to 197, from ZBUS_NOTICES 0xC2 to 0xC5.
        /// </summary>
        EVENT_OUTPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_ACTIVE,

        EVENT_OUTPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_NOT_ACTIVE,

        EVENT_INPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_ACTIVE,

        EVENT_INPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_NOT_ACTIVE,

        /// <summary>
        /// Start confirmation, countdown, and equipment confirm and its timeout are the consecutive
        /// codes 200 to 203.
        /// </summary>
        EVENT_PRIMARY_START_CONFIRM = (int)ZBUS_NOTICES.EVT_PRIMARY_START_CONFIRM,

        EVENT_START_COUNTDOWN = (int)ZBUS_NOTICES.EVT_START_COUNTDOWN,

        EVENT_EQUIPMENT_CONFIRM = (int)ZBUS_NOTICES.EVT_EQUIPMENT_CONFIRM,

        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = (int)ZBUS_NOTICES.EVT_EQUIPMENT_NO_CONFIRM,
        
        /// <summary>
        /// Extinguish done and failed, start command, valve not closed and valve opened take 212 to
        /// 216.
        /// </summary>
        EVENT_EXTINGUISH_DONE = (int)ZBUS_NOTICES.EVT_EXTINGUISH_DONE,

        EVENT_EXTINGUISH_FAIL = (int)ZBUS_NOTICES.EVT_EXTINGUISH_FAIL,

        EVENT_START_COMMAND = (int)ZBUS_NOTICES.EVT_START_COMMAND,

        EVENT_VALVE_NOT_CLOSED = (int)ZBUS_NOTICES.EVT_VALVE_NOT_CLOSED,

        EVENT_VALVE_OPENED = (int)ZBUS_NOTICES.EVT_VALVE_OPENED,

        /// <summary>
        /// Pump station fail and stop are 233 and 234, and drive started and stopped follow at 236
        /// and 237.
        /// </summary>
        EVENT_PUMP_STATION_FAIL = (int)ZBUS_NOTICES.EVT_BUNC_FAILURE,

        EVENT_PUMP_STATION_STOP = (int)ZBUS_NOTICES.EVT_BUNC_STOP,

        EVENT_DRIVE_STARTED = (int)ZBUS_NOTICES.EVT_CYCLONE_START,

        EVENT_DRIVE_STOPPED = (int)ZBUS_NOTICES.EVT_CYCLONE_STOP,

        /// <summary>
        /// These two are 75 and 76, from 0x4B and 0x4C, well below the other cast events of this
        /// set.
        /// </summary>
        EVENT_VALVE_CLOSED = (int)ZBUS_NOTICES.EVT_VALVE_CLOSED,

        EVENT_PUSK_COMMAND_CANCEL = (int)ZBUS_NOTICES.EVENT_PUSK_COMMAND_CANCEL,
    }


    /// <summary>
    /// события, получаемые при Зона сработала
    /// </summary>
    public enum ADAPTER_NOTICES_ZONE_ACTIVATED
    {
        /// <summary>
        /// 0 stands for no notice and is also the value of an unset field of this type.
        /// </summary>
        NO_NOTICES = 0,

        /// <summary>
        /// 2 has no counterpart in the reset-fault enum; in ZBUS_NOTICES that number is
        /// MF_INPUT_LATCH_ACTIVE.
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
        /// 36 equals FAULT_COMMON (0x24) in ZBUS_NOTICES. It is declared between 25 and 26, but
        /// Enum.GetValues lists it after 27 because that order follows value, not declaration.
        /// </summary>
        FAULT_COMMON = 36,

        FAULT_DRIVE_BLOCKED = 26,

        FAULT_EXTINGUISHER_OVERFLOW = 27,

        FIRE_1 = (int)ZBUS_NOTICES.FIRE_1,

        FIRE_2 = (int)ZBUS_NOTICES.FIRE_2,

        FIRE_3 = (int)ZBUS_NOTICES.FIRE_3,
               
        PUMP_STATION_START = (int)ZBUS_NOTICES.BUNC_START,

        EVENT_OUTPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_ACTIVE,

        EVENT_OUTPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_OUTPUT_NOT_ACTIVE,

        EVENT_INPUT_ACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_ACTIVE,

        EVENT_INPUT_INACTIVE = (int)ZBUS_NOTICES.EVT_INPUT_NOT_ACTIVE,

        EVENT_PRIMARY_START_CONFIRM = (int)ZBUS_NOTICES.EVT_PRIMARY_START_CONFIRM,

        EVENT_START_COUNTDOWN = (int)ZBUS_NOTICES.EVT_START_COUNTDOWN,

        EVENT_EQUIPMENT_CONFIRM = (int)ZBUS_NOTICES.EVT_EQUIPMENT_CONFIRM,

        EVENT_EQUIPMENT_CONFIRM_TIMEOUT = (int)ZBUS_NOTICES.EVT_EQUIPMENT_NO_CONFIRM,

        /// <summary>
        /// The autostart off, on, blocked and unblocked events, 208 to 211, occur in the zone sets
        /// but not in the reset sets above.
        /// </summary>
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

        EVENT_PUMP_STATION_FAIL = (int)ZBUS_NOTICES.EVT_BUNC_FAILURE,

        EVENT_PUMP_STATION_STOP = (int)ZBUS_NOTICES.EVT_BUNC_STOP,

        EVENT_DRENAGE_LEVEL_FAIL = (int)ZBUS_NOTICES.EVT_BUNC_FAULT,

        EVENT_DRIVE_STARTED = (int)ZBUS_NOTICES.EVT_CYCLONE_START,

        EVENT_DRIVE_STOPPED = (int)ZBUS_NOTICES.EVT_CYCLONE_STOP,

        EVENT_VALVE_CLOSED = (int)ZBUS_NOTICES.EVT_VALVE_CLOSED,

        EVENT_PUSK_COMMAND_CANCEL = (int)ZBUS_NOTICES.EVENT_PUSK_COMMAND_CANCEL,
    }


    /// <summary>
    /// события, получаемые при Зона заблокирована
    /// </summary>
    public enum ADAPTER_NOTICES_ZONE_BLOCKED
    {
        /// <summary>
        /// Declares the same members with the same numbers as ADAPTER_NOTICES_ZONE_ACTIVATED, so a
        /// value cast between the two keeps its name; a change made to one is not reflected in the
        /// other.
        /// </summary>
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

        FIRE_1 = (int)ZBUS_NOTICES.FIRE_1,

        FIRE_2 = (int)ZBUS_NOTICES.FIRE_2,

        FIRE_3 = (int)ZBUS_NOTICES.FIRE_3,
               
        PUMP_STATION_START = (int)ZBUS_NOTICES.BUNC_START,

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

        EVENT_PUMP_STATION_FAIL = (int)ZBUS_NOTICES.EVT_BUNC_FAILURE,

        EVENT_PUMP_STATION_STOP = (int)ZBUS_NOTICES.EVT_BUNC_STOP,

        EVENT_DRENAGE_LEVEL_FAIL = (int)ZBUS_NOTICES.EVT_BUNC_FAULT,

        EVENT_DRIVE_STARTED = (int)ZBUS_NOTICES.EVT_CYCLONE_START,

        EVENT_DRIVE_STOPPED = (int)ZBUS_NOTICES.EVT_CYCLONE_STOP,

        EVENT_VALVE_CLOSED = (int)ZBUS_NOTICES.EVT_VALVE_CLOSED,

        EVENT_PUSK_COMMAND_CANCEL = (int)ZBUS_NOTICES.EVENT_PUSK_COMMAND_CANCEL,
    }
}
