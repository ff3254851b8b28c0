/*
 * Declares the numeric code sets of the ZBUS namespace as enums, with no logic of their own.
 * Several sets overlap by number. Every member of NORM_EVENTABLE_NOTICES_MaptSh8 and of
 * PUMP_STATION_NOTICES has the same value as a NOTICES member, so a cast between these types keeps
 * the code. Zero is what an uninitialized enum field holds. Several sets, such as
 * ZEUS_RELAY_ALGORITHMS and ZEUS_USER_ACCESS, have no zero member, so a field that was never set
 * holds no named value.
 */
namespace ZBUS
{
    /// <summary>
    /// Holds only the zero code, so any nonzero value cast to this type has no member name.
    /// </summary>
    public enum NORM_EVENTABLE_NOTICES_AMB
{
    NO_NOTICES=0
};
    /// <summary>
    /// Each member here repeats both the name and the number of a NOTICES member. For example,
    /// EVENT_VALVE_OPENED is 216 in both, so casting the value to NOTICES gives the same name.
    /// </summary>
    public enum NORM_EVENTABLE_NOTICES_MaptSh8
{
    NO_NOTICES=0,
    EVENT_INPUT_INACTIVE=197,
    EVENT_OUTPUT_INACTIVE=195,
    EVENT_VALVE_CLOSED=75,
    EVENT_VALVE_OPENED=216,
    EVENT_PUSK_COMMAND_CANCEL=76,
    EVENT_TO_CLOSED=79,
    EVENT_TO_OPENED=80,
    EVENT_MAINS_POWER_RESTORE=217,
    EVENT_RESERVE_POWER_RESTORE=218
};
    /// <summary>
    /// Codes fall into numeric bands: faults at 1–40 plus 63, events at 64–88 and 144–148, errors
    /// at 161–169, states at 176–190, events at 192–240, and fire, alarm and start codes at
    /// 241–249. Declaration order is not value order, and Enum.GetValues returns members sorted by
    /// value, not as listed.
    /// </summary>
    public enum NOTICES
{
    NO_NOTICES=0,
    FAULT_INNER=1,
    FAULT_USER=2,
    FAULT_NOT_ACTIVE=3,
    FAULT_NOT_INACTIVE=4,
    FAULT_SHORT_CIRCUIT=5,
    FAULT_OPEN_CIRCUIT=6,
    FAULT_SHORT_OR_OPEN_CIRCUIT=7,
    FAULT_MAINS_POWER=8,
    FAULT_EXTENDED_POWER=9,
    FAULT_CALIBRATION_OR_OPERATION=10,
    FAULT_RESERVE_POWER=11,
    FAULT_UNAUTHORIZED_ACCESS=12,
    FAULT_BAD_CONNECTION_LINE=13,
    FAULT_DRIVE_CONTROL_BOX=14,
    FAULT_BAD_TYPE=15,
    FAULT_DOUBLE_ADDRESS=16,
    FAULT_UNKNOWN_DEVICE=17,
    FAULT_CONNECTION_LOST=18,
    FAULT_BAD_CONFIG=19,
    FAULT_OPENING=20,
    FAULT_DRIVE_CIRCUITS=21,
    FAULT_VALVE_BLOCKED=22,
    FAULT_WATER_LEAKING=23,
    FAULT_NOT_ENOUGH_EXTINGUISHER=24,
    FAULT_DRIVE_FAIL=25,
    FAULT_DRIVE_BLOCKED=26,
    FAULT_EXTINGUISHER_OVERFLOW=27,
    FAULT_MAIN_POWER_SOURCE_FAIL=28,
    FAULT_RESERVE_POWER_SOURCE_FAIL=29,
    FAULT_PUMP_STATION=30,
    FAULT_WATER_LEVEL_ALARM=31,
    FAULT_AIR_PRESSURE_ALARM=32,
    FAULT_D_CONTROL_NOT_GO=33,
    FAULT_POWER_FAIL=34,
    FAULT_WATER_GO=35,
    FAULT_COMMON=36,
    FAULT_TEMPERATURE=37,
    FAULT_WEIGHT_ALARM_LEVEL=38,
    FAULT_FOAM_ALARM_LEVEL=39,
    FAULT_MAINTENANCE_REQUIRED=63,
    EVENT_CONFIG_ERASED=64,
    EVENT_RESERVE_MODE_CHANGED=65,
    EVENT_ZEUS_ZONE_CHANGED=66,
    EVENT_NOT_ENOUGH_EXTINGUISHER=67,
    EVENT_UNAUTHORIZED_ACCESS=68,
    EVENT_CORRECT_WATER_LEVEL=69,
    EVENT_FIRE_OFF_SUBSTANCE=70,
    EVENT_CLOSED_DOOR=71,
    EVENT_D_CONTROL_GO=72,
    EVENT_PUSK_STOP=73,
    EVENT_POWER_RESTORE=74,
    EVENT_VALVE_CLOSED=75,
    EVENT_PUSK_COMMAND_CANCEL=76,
    EVENT_EQUIPMENT_CONFIRM_WAIT=77,
    EVENT_RESET_TO_END=78,
    EVENT_TO_CLOSED=79,
    EVENT_TO_OPENED=80,
    EVENT_TO_NOT_CLOSED=81,
    FIRE_RESET_DO=82,
    EVENT_POROG1=144,
    EVENT_POROG1_DEACTIVATE=145,
    EVENT_POROG2=146,
    EVENT_GA_OTKAZ=147,
    EVENT_GA_STOP=148,
    FIRE_1=241,
    FIRE_2=242,
    FIRE_3=243,
    ALARM=244,
    ALARM_SILENT=245,
    ALARM_AGGRESSION=246,
    PUMP_STATION_START=247,
    ERROR_BAD_COMMAND=161,
    ERROR_COMMAND_BUFFER_OVERFLOW=162,
    ERROR_BAD_MODE=163,
    ERROR_LOGIN=164,
    ERROR_BAD_ADDRESS=165,
    ERROR_UNCONFIGURABLE_ADDRESS=166,
    ERROR_UNDER_PRIVILIGIES=167,
    ERROR_MODE_ALREADY_SET=168,
    ERROR_PAROL_SET=169,
    STATE_MEASURED_DATA=176,
    STATE_ADDRESS=177,
    STATE_CONFIG_PAGE=178,
    STATE_DATETIME=179,
    STATE_LOG_PAGE=180,
    STATE_ZONE=181,
    STATE_GROUP=182,
    STATE_LOG=183,
    STATE_USER_PAGE=184,
    STATE_QUERY=185,
    GET_REJIM_CHANGE=186,
    STATE_TYPE=187,
    STATE_SERIAL_NUMBER=188,
    STATE_TO_ON=189,
    STATE_TO_OFF=190,
    EVENT_RESET=192,
    EVENT_MASK_SET=193,
    EVENT_OUTPUT_ACTIVE=194,
    EVENT_OUTPUT_INACTIVE=195,
    EVENT_INPUT_ACTIVE=196,
    EVENT_INPUT_INACTIVE=197,
    EVENT_MASK_CLEAR=198,
    EVENT_FIRE_RESET_RESULT=199,
    EVENT_PRIMARY_START_CONFIRM=200,
    EVENT_START_COUNTDOWN=201,
    EVENT_EQUIPMENT_CONFIRM=202,
    EVENT_EQUIPMENT_CONFIRM_TIMEOUT=203,
    EVENT_CONFIG_MODE_SET=204,
    EVENT_DATETIME_CHANGED=205,
    EVENT_INITIALIZATION_DONE=206,
    EVENT_AUTOSUMMER_CHANGED=207,
    EVENT_AUTOSTART_OFF=208,
    EVENT_AUTOSTART_ON=209,
    EVENT_AUTOSTART_BLOCKED=210,
    EVENT_AUTOSTART_UNBLOCKED=211,
    EVENT_EXTINGUISH_DONE=212,
    EVENT_EXTINGUISH_FAIL=213,
    EVENT_START_COMMAND=214,
    EVENT_VALVE_NOT_CLOSED=215,
    EVENT_VALVE_OPENED=216,
    EVENT_MAINS_POWER_RESTORE=217,
    EVENT_RESERVE_POWER_RESTORE=218,
    EVENT_FIRST_LEVEL_PASSWORD_CHANGED=219,
    EVENT_SECOND_LEVEL_PASSWORD_CHANGED=220,
    EVENT_PROTECTION_SET=221,
    EVENT_PROTECTION_RESET=222,
    EVENT_FIRE_RESET=223,
    EVENT_FAULT_RESET=224,
    EVENT_SABOTAGE=225,
    EVENT_PANEL_LOCKED=226,
    EVENT_ALARM_RESET_RESULT=227,
    EVENT_SABOTAGE_RESET_RESULT=228,
    EVENT_PANEL_LOCK_RESET_RESULT=229,
    EVENT_FAULT_RESET_RESULT=230,
    EVENT_CONNECTION_RESTORE=231,
    EVENT_TEST_STARTED=232,
    EVENT_PUMP_STATION_FAIL=233,
    EVENT_PUMP_STATION_STOP=234,
    EVENT_DRENAGE_LEVEL_FAIL=235,
    EVENT_DRIVE_STARTED=236,
    EVENT_DRIVE_STOPPED=237,
    EVENT_CONTROL_POINT_PASS=238,
    EVENT_USER_LOGIN=239,
    EVENT_USER_LOGOUT=240,
    /// <summary>
    /// FAULT_GAZ_IN_C belongs in the fault band just after FAULT_FOAM_ALARM_LEVEL=39, although it
    /// is declared here. The members from here to the end fill gaps in the bands above: 83–88
    /// follow FIRE_RESET_DO=82, and 248–249 follow PUMP_STATION_START=247.
    /// </summary>
    FAULT_GAZ_IN_C=40,
    EVENT_LOCAL_R_CONTROL=83,
    EVENT_D_R_CONTROL=84,
    EVENT_LOCAL_R_CONTROL_DO=85,
    EVENT_D_R_CONTROL_DO=86,
    EVENT_CONTUD_OFF=87,
    EVENT_CONTUR_ON=88,
    EVENT_PUSK_FL=248,
    EVENT_PUSK_R=249
};
    /// <summary>
    /// Shares both of its numbers with NUM_PR_CB_TYPE. PR_T_ASK and PR_0_ASK are both 0x1389, and
    /// PR_K_ASK and PR_3_ASK are both 0x138b, so a cast between the two types maps each pair onto
    /// the other.
    /// </summary>
    public enum NUM_PR_AM_TYPE
{
	PR_T_ASK = 0x1389,
	PR_K_ASK = 0x138b
};
    public enum NUM_PR_CB_TYPE
{
	PR_0_ASK = 0x1389,
	PR_3_ASK = 0x138b
};
    public enum PH_CB_TYPE
{
	PHE0_C = 15,
	PHE0_E = 20
};
    public enum PH_WORK_MODE
	{
		PH_MODE_RESERVE		= 0,
		PH_MODE_BASIC		= 1
	};
    /// <summary>
    /// Values 0 to 17 run without gaps. PSMODE_UNKNOWN=0xFF is declared before the two HALF modes
    /// even though its value is higher than theirs.
    /// </summary>
    public enum PUMP_STATION_MODE
{
    PSMODE_BASE                     = 0,
    PSMODE_VALVE_ON_INPUT           = 1,
    PSMODE_CIRCULATION_PUMP_1       = 2,
    PSMODE_CIRCULATION_PUMP_2       = 3,
    PSMODE_CIRCULATION_PUMP_3       = 4,
    PSMODE_BUTCHER_PUMP_1           = 5,
    PSMODE_BUTCHER_PUMP_2           = 6,
    PSMODE_2MFP_RPN_3VALVES         = 7,
    PSMODE_3MFP_RFP_JOCKEY_DRENAGE  = 8,
    PSMODE_4MFP_RFP_DRENAGE         = 9,
    PSMODE_4MFP_RFP_JOCKEY          = 10,
    PSMODE_5MFP_RFP                 = 11,
    PSMODE_DRENAGE_TANK_VALVE       = 12,
    PSMODE_AIR_DIRECTION            = 13,
    PSMODE_ACCUMULATOR_TANK         = 14,
    PSMODE_2OPN_RPN_JOCKEY          = 15,
    PSMODE_OPN_RPN_2JOCKEY          = 16,
    PSMODE_OPN2_RPN_JOCKEY_DP2      = 17,
    PSMODE_UNKNOWN                  = 0xFF,
    /// <summary>
    /// Each HALF mode equals its base counterpart plus 0x20. PSMODE_BASE (0) becomes 0x20, and
    /// PSMODE_VALVE_ON_INPUT (1) becomes 0x21.
    /// </summary>
    PSMODE_HALF_BASE                = 0x20,
    PSMODE_HALF_VALVE_ON_INPUT      = 0x21
};
    /// <summary>
    /// Every value here matches a NOTICES member with the same number. The only name that differs
    /// is EVENT_EVENT_INPUT_ACTIVE, whose 196 is NOTICES.EVENT_INPUT_ACTIVE.
    /// </summary>
    public enum PUMP_STATION_NOTICES
{
    NO_NOTICES=0,
    EVENT_PRIMARY_START_CONFIRM=200,
    EVENT_START_COUNTDOWN=201,
    EVENT_EXTINGUISH_DONE=212,
    EVENT_START_COMMAND=214,
    EVENT_VALVE_NOT_CLOSED=215,
    EVENT_VALVE_OPENED=216,
    FIRE_1=241,
    FIRE_2=242,
    FIRE_3=243,
    PUMP_STATION_START=247,
    EVENT_PUMP_STATION_FAIL=233,
    EVENT_VALVE_CLOSED=75,
    EVENT_PUSK_COMMAND_CANCEL=76,
    EVENT_EVENT_INPUT_ACTIVE=196
};
    public enum REMOTE_TABLE_MODES
	{
		UNKNOWN		= 0,
		FIRE_ALARM	= 1,
		FIRE_EXT	= 2,
		PUMP_STATION= 3,
		ZEUS		= 4,
		FIRE_TC		= 5

	};
    /// <summary>
    /// Values are neither contiguous nor sorted. UNKNOWN=0xFF is the only fallback member, and 0
    /// has no name here.
    /// </summary>
    public enum UNITESTDEVICES
{
    Ip435		= 75,//Radon-IP
    Ip212		= 73,//PI-1N
    Ip101		= 72,//Copy PI-1N
    A16_Ipr		= 33,//Radon-K
    A16_Tk		= 80,//TK-MRO
    Makc_U		= 88,//MAKC-U
    A16_Uop		= 34,//MAKC-TEK
    A16_UOP_B	= 35,//UOP-B
    A16_Tk_3	= 43,//TK-3
    UNKNOWN     = 0xFF
};
    /// <summary>
    /// Twelve members numbered from 0 to 11 without gaps, so a value fits directly as an index into
    /// a twelve-entry table.
    /// </summary>
    public enum ZEUS_CB_TYPE	// Number from A016.ZEUSSystemTester.DeviceType
{
    CB_100 = 0,
    CB_200 = 1,
    CB_300 = 2,
    CB_110 = 3,
    CB_220 = 4,
    CB_330 = 5,
    CB_101 = 6,
    CB_201 = 7,
    CB_301 = 8,
    CB_111 = 9,
    CB_221 = 10,
    CB_331 = 11
};
    /// <summary>
    /// Eight members numbered 0 to 7 without gaps. KLO_303 and KLO_333 come last, at 6 and 7, after
    /// the 1xx, 2xx and 3xx series.
    /// </summary>
    public enum ZEUS_KLO_TYPE
	{
		KLO_101	= 0,
		KLO_202	= 1,
		KLO_302	= 2,
		KLO_111	= 3,
		KLO_222	= 4,
		KLO_332	= 5,
		KLO_303	= 6,
		KLO_333	= 7
	};
    /// <summary>
    /// Zero marks an unused loop, which is also what an uninitialized field of this type holds.
    /// </summary>
    public enum ZEUS_LOOP_TYPE
	{
	ZEUSLOOP_NOT_USED		= 0, 
	ZEUSLOOP_GUARD			= 1,
	ZEUSLOOP_ENTEREXIT		= 2,
	ZEUSLOOP_PASS			= 3,
	ZEUSLOOP_ALARM			= 4,
	ZEUSLOOP_QUIET_ALARM	= 5,
	ZEUSLOOP_CONTROL		= 6,
	ZEUSLOOP_INFORMATION	= 7
};
    public enum ZEUS_PR_KLO_TYPE
{
    PR_ONE_D_CONT = 19,
    PR_D_CONT = 20
};
    /// <summary>
    /// NO_USE is 15 rather than 0, so a default-initialized field holds 0, which no member names.
    /// The algorithms in use are numbered 1 to 10.
    /// </summary>
    public enum ZEUS_RELAY_ALGORITHMS
	{
	NO_USE			= 15, //не используется
	PCN				= 1, // ПКН, способ управления реле ПЦН
	LIGHT_ANNOUNCIATOR= 2, // Световое табло “2 порога“, способ управления реле Светоое табло ВЫХ1, ВЫХ2
	SOUND_ANNOUNCIATOR = 3, // Звуковой сигнал ”2 порога”, способ управления реле Звуковое табло ВЫХ1, ВЫХ2
	ALARM			= 4, // Тревога, общее сигнализация тревоги(независимо от типа тревоги и ШС)
	FAULT			= 5, // Неисправность, общий сигнал неисправности (независимо от типа неисправности и ШС)
	GUARDING_ON		= 6, // Взятие под охрану, способ управления реле взятие под охрану ВЫХ1, ВЫХ2
	GUARDING_OFF	= 7, // Снятие с охраны, способ управления реле снятие с охраны ВЫХ1, ВЫХ2
	SABOTAGE		= 8,	// Вскрытие корпуса
	INFORMATION_FAULT= 9,	// Неисправность информационного ШС, способ управления реле неисправность информационного ШС
	REMOTE_CONTROL	= 10	// Дистанционное управление
}	;
    /// <summary>
    /// Level 5 has no member, and ZEUS_USER_ADMINISTRATOR skips to 6, so a value of 5 cast to this
    /// type prints as a bare number.
    /// </summary>
    public enum ZEUS_USER_ACCESS
	{
	ZEUS_USER_USER			= 1,
	ZEUS_USER_PROTECTION	= 2,
	ZEUS_USER_SYSTEM_OPERATOR= 3,
	ZEUS_USER_OPERATOR		= 4,
	ZEUS_USER_ADMINISTRATOR	= 6
};
    public enum ZEUS_ZONE_TYPE
	{
	ZEUSZONE_UNKNOWN = 0,
	ZEUSZONE_GUARD = 1,
	ZEUSZONE_ALARM = 2,
	ZEUSZONE_INFORMATIONAL = 3,
	ZEUSZONE_CONTROL = 4
};
    /// <summary>
    /// Zone_Not is declared last, but its value of 0 makes it the default for an unset field.
    /// </summary>
    public enum Zone_Type_in_ModBus
        {
        Zone_Kontrol = 1,       // 3 байт зоны
        Zone_Work = 2,
        Zone_Not = 0
    }

    /// <summary>
    /// Коды ответа UART; REPEAT_COMMAND - команда повторена (тот же код 206 проверяется при записи)
    /// </summary>
    public enum UART_KOD_ANSW
    {
        /// <summary>
        /// 206 is also the number of NOTICES.EVENT_INITIALIZATION_DONE, so two raw integers
        /// compared without their enum types cannot tell these two codes apart.
        /// </summary>
        REPEAT_COMMAND = 206
    }
}
