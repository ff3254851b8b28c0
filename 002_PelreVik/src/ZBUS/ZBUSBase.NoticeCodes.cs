
/*
 * Turns a notice text into its NOTICES code, so that the rest of the program can branch on an enum
 * value instead of comparing strings. GetCodeByNoticeString is a single switch over the NSTR_
 * string constants of ZBUSBase plus a few inline literals. It holds no state and needs no earlier
 * call. Several texts, usually a constant and its variant ending in 1, lead to the same code, so
 * the mapping is many-to-one and the text cannot be recovered from the result. Any text that
 * matches no case, null included, yields NOTICES.NO_NOTICES.
 */
namespace ZBUS
{
  /// <summary>
  /// Тут собраны все переменные уровня проги и некоторые методы.
  /// </summary>
  public static partial class ZBUSBase
  {
    /// <summary>
    /// Возвращает код типа уведомления по его строковому эквиваленту.
    /// </summary>
    /// <param name="str">Строка-эквивалент литерала NOTICES...</param>
    /// <returns>Код NOTICES</returns>
    public static NOTICES GetCodeByNoticeString(string str)
    {
      // C# compares the string with exact, case-sensitive ordinal equality, so the text must match
      // a label character for character: a different letter case, extra spaces or a trailing line
      // break all fall through to default. A null argument matches no case and does not throw, so
      // it also reaches default. The compiler rejects two case labels with equal constant values,
      // so every NSTR_ constant and literal here holds a distinct text, and a new label that
      // repeats an existing text will not compile.
      switch (str)
      {
        // Each case returns at once, and labels are distinct, so the order of cases sets no
        // priority: a text matches one label or none, wherever that label sits in the switch.
        case NSTR_FIRE_RESET_DO:
          return NOTICES.FIRE_RESET_DO;
        case NSTR_FAULT_INNER:
          return NOTICES.FAULT_INNER;
        case NSTR_FAULT_USER:
          return NOTICES.FAULT_USER;
        // The constant ending in 1 is a second accepted wording for the same notice:
        // NSTR_FAULT_USER and NSTR_FAULT_USER1 both give NOTICES.FAULT_USER, so the caller cannot
        // tell which wording arrived. The same pairing recurs below for power, calibration,
        // configuration, overflow, mode, password, pump station and other notices.
        case NSTR_FAULT_USER1:
          return NOTICES.FAULT_USER;
        case NSTR_FAULT_NOT_ACTIVE:
          return NOTICES.FAULT_NOT_ACTIVE;
        case NSTR_FAULT_NOT_INACTIVE:
          return NOTICES.FAULT_NOT_INACTIVE;
        case NSTR_FAULT_SHORT_CIRCUIT:
          return NOTICES.FAULT_SHORT_CIRCUIT;
        case NSTR_FAULT_OPEN_CIRCUIT:
          return NOTICES.FAULT_OPEN_CIRCUIT;
        case NSTR_FAULT_SHORT_OR_OPEN_CIRCUIT:
          return NOTICES.FAULT_SHORT_OR_OPEN_CIRCUIT;
        case NSTR_FAULT_MAINS_POWER:
          return NOTICES.FAULT_MAINS_POWER;
        case NSTR_FAULT_EXTENDED_POWER:
          return NOTICES.FAULT_EXTENDED_POWER;
        // The two variant power texts come after both base cases rather than beside them;
        // placement does not change the result.
        case NSTR_FAULT_MAINS_POWER1:
          return NOTICES.FAULT_MAINS_POWER;
        case NSTR_FAULT_EXTENDED_POWER1:
          return NOTICES.FAULT_EXTENDED_POWER;
        case NSTR_FAULT_CALIBRATION_OR_OPERATION:
          return NOTICES.FAULT_CALIBRATION_OR_OPERATION;
        case NSTR_FAULT_CALIBRATION_OR_OPERATION1:
          return NOTICES.FAULT_CALIBRATION_OR_OPERATION;
        case NSTR_FAULT_RESERVE_POWER:
          return NOTICES.FAULT_RESERVE_POWER;
        case NSTR_FAULT_RESERVE_POWER1:
          return NOTICES.FAULT_RESERVE_POWER;
        case NSTR_FAULT_UNAUTHORIZED_ACCESS:
          return NOTICES.FAULT_UNAUTHORIZED_ACCESS;
        case NSTR_FAULT_BAD_CONNECTION_LINE:
          return NOTICES.FAULT_BAD_CONNECTION_LINE;
        case NSTR_FAULT_DRIVE_CONTROL_BOX:
          return NOTICES.FAULT_DRIVE_CONTROL_BOX;
        case NSTR_FAULT_BAD_TYPE:
          return NOTICES.FAULT_BAD_TYPE;
        case NSTR_FAULT_DOUBLE_ADDRESS:
          return NOTICES.FAULT_DOUBLE_ADDRESS;
        // An inline literal is matched here instead of an NSTR_ constant, so this text exists only
        // in this label. A change of wording must be made here as well, or the new text will map
        // to NO_NOTICES.
        case "Неизвестное устройство":
          return NOTICES.FAULT_UNKNOWN_DEVICE;
        case NSTR_FAULT_CONNECTION_LOST:
          return NOTICES.FAULT_CONNECTION_LOST;
        case NSTR_FAULT_BAD_CONFIG:
          return NOTICES.FAULT_BAD_CONFIG;
        case NSTR_FAULT_BAD_CONFIG1:
          return NOTICES.FAULT_BAD_CONFIG;
        case NSTR_FAULT_OPENING:
          return NOTICES.FAULT_OPENING;
        case NSTR_FAULT_DRIVE_CIRCUITS:
          return NOTICES.FAULT_DRIVE_CIRCUITS;
        case NSTR_FAULT_VALVE_BLOCKED:
          return NOTICES.FAULT_VALVE_BLOCKED;
        case NSTR_FAULT_WATER_LEAKING:
          return NOTICES.FAULT_WATER_LEAKING;
        case NSTR_FAULT_NOT_ENOUGH_EXTINGUISHER:
          return NOTICES.FAULT_NOT_ENOUGH_EXTINGUISHER;
        case NSTR_FAULT_DRIVE_FAIL:
          return NOTICES.FAULT_DRIVE_FAIL;
        case NSTR_FAULT_DRIVE_BLOCKED:
          return NOTICES.FAULT_DRIVE_BLOCKED;
        case NSTR_FAULT_EXTINGUISHER_OVERFLOW:
          return NOTICES.FAULT_EXTINGUISHER_OVERFLOW;
        case NSTR_FAULT_EXTINGUISHER_OVERFLOW1:
          return NOTICES.FAULT_EXTINGUISHER_OVERFLOW;
        case NSTR_FAULT_MAIN_POWER_SOURCE_FAIL:
          return NOTICES.FAULT_MAIN_POWER_SOURCE_FAIL;
        case NSTR_FAULT_RESERVE_POWER_SOURCE_FAIL:
          return NOTICES.FAULT_RESERVE_POWER_SOURCE_FAIL;
        case NSTR_FAULT_PUMP_STATION:
          return NOTICES.FAULT_PUMP_STATION;
        case NSTR_FAULT_WATER_LEVEL_ALARM:
          return NOTICES.FAULT_WATER_LEVEL_ALARM;
        case NSTR_FAULT_AIR_PRESSURE_ALARM:
          return NOTICES.FAULT_AIR_PRESSURE_ALARM;
        // D_CONTROL has a fault code for the not-going text here and a separate event code for the
        // going text further down, each with its own constant.
        case NSTR_FAULT_D_CONTROL_NOT_GO:
          return NOTICES.FAULT_D_CONTROL_NOT_GO;
        case NSTR_FAULT_POWER_FAIL:
          return NOTICES.FAULT_POWER_FAIL;
        case NSTR_FAULT_WATER_GO:
          return NOTICES.FAULT_WATER_GO;
        case NSTR_FAULT_COMMON:
          return NOTICES.FAULT_COMMON;
        case NSTR_FAULT_TEMPERATURE:
          return NOTICES.FAULT_TEMPERATURE;
        case NSTR_FAULT_WEIGHT_ALARM_LEVEL:
          return NOTICES.FAULT_WEIGHT_ALARM_LEVEL;
        case NSTR_FAULT_FOAM_ALARM_LEVEL:
          return NOTICES.FAULT_FOAM_ALARM_LEVEL;
        // A STATE_ code sits among the FAULT_ cases; only the exact text decides the result, not
        // its position.
        case NSTR_STATE_MEASURED_DATA:
          return NOTICES.STATE_MEASURED_DATA;
        case NSTR_FAULT_MAINTENANCE_REQUIRED:
          return NOTICES.FAULT_MAINTENANCE_REQUIRED;
        // EVENT_ codes begin here. Like the faults, several of them accept two wordings.
        case NSTR_EVENT_CONFIG_ERASED:
          return NOTICES.EVENT_CONFIG_ERASED;
        case NSTR_EVENT_RESERVE_MODE_CHANGED:
          return NOTICES.EVENT_RESERVE_MODE_CHANGED;
        case NSTR_EVENT_RESERVE_MODE_CHANGED1:
          return NOTICES.EVENT_RESERVE_MODE_CHANGED;
        case NSTR_EVENT_ZEUS_ZONE_CHANGED:
          return NOTICES.EVENT_ZEUS_ZONE_CHANGED;
        case NSTR_EVENT_NOT_ENOUGH_EXTINGUISHER:
          return NOTICES.EVENT_NOT_ENOUGH_EXTINGUISHER;
        case NSTR_EVENT_NOT_ENOUGH_EXTINGUISHER1:
          return NOTICES.EVENT_NOT_ENOUGH_EXTINGUISHER;
        case NSTR_EVENT_UNAUTHORIZED_ACCESS:
          return NOTICES.EVENT_UNAUTHORIZED_ACCESS;
        case NSTR_EVENT_UNAUTHORIZED_ACCESS1:
          return NOTICES.EVENT_UNAUTHORIZED_ACCESS;
        case NSTR_EVENT_CORRECT_WATER_LEVEL:
          return NOTICES.EVENT_CORRECT_WATER_LEVEL;
        case NSTR_EVENT_FIRE_OFF_SUBSTANCE:
          return NOTICES.EVENT_FIRE_OFF_SUBSTANCE;
        case NSTR_EVENT_FIRE_OFF_SUBSTANCE1:
          return NOTICES.EVENT_FIRE_OFF_SUBSTANCE;
        case NSTR_EVENT_CLOSED_DOOR:
          return NOTICES.EVENT_CLOSED_DOOR;
        case NSTR_EVENT_D_CONTROL_GO:
          return NOTICES.EVENT_D_CONTROL_GO;
        case NSTR_EVENT_PUSK_STOP:
          return NOTICES.EVENT_PUSK_STOP;
        case NSTR_EVENT_POWER_RESTORE:
          return NOTICES.EVENT_POWER_RESTORE;
        case NSTR_EVENT_VALVE_CLOSED:
          return NOTICES.EVENT_VALVE_CLOSED;
        case NSTR_EVENT_PUSK_COMMAND_CANCEL:
          return NOTICES.EVENT_PUSK_COMMAND_CANCEL;
        case NSTR_EVENT_EQUIPMENT_CONFIRM_WAIT:
          return NOTICES.EVENT_EQUIPMENT_CONFIRM_WAIT;
        // Fire levels one to three each have exactly one accepted text and their own code.
        case NSTR_FIRE_1:
          return NOTICES.FIRE_1;
        case NSTR_FIRE_2:
          return NOTICES.FIRE_2;
        case NSTR_FIRE_3:
          return NOTICES.FIRE_3;
        // The plain alarm is matched by an inline literal, while the silent and aggression alarms
        // just below use constants.
        case "Тревога":
          return NOTICES.ALARM;
        case NSTR_ALARM_SILENT:
          return NOTICES.ALARM_SILENT;
        case NSTR_ALARM_AGGRESSION:
          return NOTICES.ALARM_AGGRESSION;
        case NSTR_PUMP_STATION_START:
          return NOTICES.PUMP_STATION_START;
        // ERROR_ codes follow. NSTR_ERROR_PRIVILIGIES is the only ERROR_ case whose constant name
        // differs from its code: it returns ERROR_UNDER_PRIVILIGIES.
        case NSTR_ERROR_BAD_COMMAND:
          return NOTICES.ERROR_BAD_COMMAND;
        case NSTR_ERROR_COMMAND_BUFFER_OVERFLOW:
          return NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW;
        case NSTR_ERROR_BAD_MODE:
          return NOTICES.ERROR_BAD_MODE;
        case NSTR_ERROR_LOGIN:
          return NOTICES.ERROR_LOGIN;
        case NSTR_ERROR_BAD_ADDRESS:
          return NOTICES.ERROR_BAD_ADDRESS;
        case NSTR_ERROR_UNCONFIGURABLE_ADDRESS:
          return NOTICES.ERROR_UNCONFIGURABLE_ADDRESS;
        case NSTR_ERROR_PRIVILIGIES:
          return NOTICES.ERROR_UNDER_PRIVILIGIES;
        case NSTR_ERROR_MODE_ALREADY_SET:
          return NOTICES.ERROR_MODE_ALREADY_SET;
        case NSTR_ERROR_PAROL_SET:
          return NOTICES.ERROR_PAROL_SET;
        // STATE_ codes follow, one text each except the serial number, which accepts two wordings;
        // GET_REJIM_CHANGE sits among them.
        case NSTR_STATE_ADDRESS:
          return NOTICES.STATE_ADDRESS;
        case NSTR_STATE_CONFIG_PAGE:
          return NOTICES.STATE_CONFIG_PAGE;
        case NSTR_STATE_DATETIME:
          return NOTICES.STATE_DATETIME;
        case NSTR_STATE_LOG_PAGE:
          return NOTICES.STATE_LOG_PAGE;
        case NSTR_STATE_ZONE:
          return NOTICES.STATE_ZONE;
        case NSTR_STATE_GROUP:
          return NOTICES.STATE_GROUP;
        case NSTR_STATE_LOG:
          return NOTICES.STATE_LOG;
        case NSTR_STATE_USER_PAGE:
          return NOTICES.STATE_USER_PAGE;
        case NSTR_STATE_QUERY:
          return NOTICES.STATE_QUERY;
        case NSTR_GET_REJIM_CHANGE:
          return NOTICES.GET_REJIM_CHANGE;
        case NSTR_STATE_TYPE:
          return NOTICES.STATE_TYPE;
        case NSTR_STATE_SERIAL_NUMBER:
          return NOTICES.STATE_SERIAL_NUMBER;
        case NSTR_STATE_SERIAL_NUMBER1:
          return NOTICES.STATE_SERIAL_NUMBER;
        // Reset and mask set each accept a base wording and a variant ending in 1, both leading to
        // one code.
        case NSTR_EVENT_RESET:
          return NOTICES.EVENT_RESET;
        case NSTR_EVENT_RESET1:
          return NOTICES.EVENT_RESET;
        case NSTR_EVENT_MASK_SET:
          return NOTICES.EVENT_MASK_SET;
        case NSTR_EVENT_MASK_SET1:
          return NOTICES.EVENT_MASK_SET;
        // Output and input have separate active and inactive codes with one text each, unlike the
        // reset and mask events above, which accept two wordings.
        case NSTR_EVENT_OUTPUT_ACTIVE:
          return NOTICES.EVENT_OUTPUT_ACTIVE;
        case NSTR_EVENT_OUTPUT_INACTIVE:
          return NOTICES.EVENT_OUTPUT_INACTIVE;
        case NSTR_EVENT_INPUT_ACTIVE:
          return NOTICES.EVENT_INPUT_ACTIVE;
        case NSTR_EVENT_INPUT_INACTIVE:
          return NOTICES.EVENT_INPUT_INACTIVE;
        case NSTR_EVENT_MASK_CLEAR:
          return NOTICES.EVENT_MASK_CLEAR;
        case NSTR_EVENT_MASK_CLEAR1:
          return NOTICES.EVENT_MASK_CLEAR;
        case NSTR_EVENT_FIRE_RESET_RESULT:
          return NOTICES.EVENT_FIRE_RESET_RESULT;
        case NSTR_EVENT_PRIMARY_START_CONFIRM:
          return NOTICES.EVENT_PRIMARY_START_CONFIRM;
        // Start countdown, equipment confirmation and its timeout each accept two wordings, each
        // pair giving a single code.
        case NSTR_EVENT_START_COUNTDOWN:
          return NOTICES.EVENT_START_COUNTDOWN;
        case NSTR_EVENT_START_COUNTDOWN1:
          return NOTICES.EVENT_START_COUNTDOWN;
        case NSTR_EVENT_EQUIPMENT_CONFIRM:
          return NOTICES.EVENT_EQUIPMENT_CONFIRM;
        case NSTR_EVENT_EQUIPMENT_CONFIRM1:
          return NOTICES.EVENT_EQUIPMENT_CONFIRM;
        case NSTR_EVENT_EQUIPMENT_CONFIRM_TIMEOUT:
          return NOTICES.EVENT_EQUIPMENT_CONFIRM_TIMEOUT;
        case NSTR_EVENT_EQUIPMENT_CONFIRM_TIMEOUT1:
          return NOTICES.EVENT_EQUIPMENT_CONFIRM_TIMEOUT;
        case NSTR_EVENT_CONFIG_MODE_SET:
          return NOTICES.EVENT_CONFIG_MODE_SET;
        case NSTR_EVENT_CONFIG_MODE_SET1:
          return NOTICES.EVENT_CONFIG_MODE_SET;
        case NSTR_EVENT_DATETIME_CHANGED:
          return NOTICES.EVENT_DATETIME_CHANGED;
        case NSTR_EVENT_DATETIME_CHANGED1:
          return NOTICES.EVENT_DATETIME_CHANGED;
        case NSTR_EVENT_INITIALIZATION_DONE:
          return NOTICES.EVENT_INITIALIZATION_DONE;
        case NSTR_EVENT_AUTOSUMMER_CHANGED:
          return NOTICES.EVENT_AUTOSUMMER_CHANGED;
        case NSTR_EVENT_AUTOSUMMER_CHANGED1:
          return NOTICES.EVENT_AUTOSUMMER_CHANGED;
        // Autostart on and off, and blocked and unblocked, each accept two wordings. The four
        // variant cases come after their base cases and give the same four codes.
        case NSTR_EVENT_AUTOSTART_OFF:
          return NOTICES.EVENT_AUTOSTART_OFF;
        case NSTR_EVENT_AUTOSTART_ON:
          return NOTICES.EVENT_AUTOSTART_ON;
        case NSTR_EVENT_AUTOSTART_OFF1:
          return NOTICES.EVENT_AUTOSTART_OFF;
        case NSTR_EVENT_AUTOSTART_ON1:
          return NOTICES.EVENT_AUTOSTART_ON;
        case NSTR_EVENT_AUTOSTART_BLOCKED:
          return NOTICES.EVENT_AUTOSTART_BLOCKED;
        case NSTR_EVENT_AUTOSTART_UNBLOCKED:
          return NOTICES.EVENT_AUTOSTART_UNBLOCKED;
        case NSTR_EVENT_AUTOSTART_BLOCKED1:
          return NOTICES.EVENT_AUTOSTART_BLOCKED;
        case NSTR_EVENT_AUTOSTART_UNBLOCKED1:
          return NOTICES.EVENT_AUTOSTART_UNBLOCKED;
        case NSTR_EVENT_EXTINGUISH_DONE:
          return NOTICES.EVENT_EXTINGUISH_DONE;
        case NSTR_EVENT_EXTINGUISH_FAIL:
          return NOTICES.EVENT_EXTINGUISH_FAIL;
        case NSTR_EVENT_START_COMMAND:
          return NOTICES.EVENT_START_COMMAND;
        case NSTR_EVENT_VALVE_NOT_CLOSED:
          return NOTICES.EVENT_VALVE_NOT_CLOSED;
        case NSTR_EVENT_VALVE_OPENED:
          return NOTICES.EVENT_VALVE_OPENED;
        case NSTR_EVENT_MAINS_POWER_RESTORE:
          return NOTICES.EVENT_MAINS_POWER_RESTORE;
        case NSTR_EVENT_MAINS_POWER_RESTORE1:
          return NOTICES.EVENT_MAINS_POWER_RESTORE;
        case NSTR_EVENT_RESERVE_POWER_RESTORE:
          return NOTICES.EVENT_RESERVE_POWER_RESTORE;
        case NSTR_EVENT_RESERVE_POWER_RESTORE1:
          return NOTICES.EVENT_RESERVE_POWER_RESTORE;
        // Password changes for the first and second level keep separate codes, and each accepts a
        // variant wording listed after both base cases.
        case NSTR_EVENT_FIRST_LEVEL_PASSWORD_CHANGED:
          return NOTICES.EVENT_FIRST_LEVEL_PASSWORD_CHANGED;
        case NSTR_EVENT_SECOND_LEVEL_PASSWORD_CHANGED:
          return NOTICES.EVENT_SECOND_LEVEL_PASSWORD_CHANGED;
        case NSTR_EVENT_FIRST_LEVEL_PASSWORD_CHANGED1:
          return NOTICES.EVENT_FIRST_LEVEL_PASSWORD_CHANGED;
        case NSTR_EVENT_SECOND_LEVEL_PASSWORD_CHANGED1:
          return NOTICES.EVENT_SECOND_LEVEL_PASSWORD_CHANGED;
        // Protection set and reset are matched by inline literals rather than constants, so their
        // texts live only in these labels.
        case "Поставлено на охрану":
          return NOTICES.EVENT_PROTECTION_SET;
        case "Снято с охраны":
          return NOTICES.EVENT_PROTECTION_RESET;
        case NSTR_EVENT_FIRE_RESET:
          return NOTICES.EVENT_FIRE_RESET;
        case NSTR_EVENT_FAULT_RESET:
          return NOTICES.EVENT_FAULT_RESET;
        // Sabotage is likewise an inline literal, while its reset result further down uses the
        // constant NSTR_EVENT_SABOTAGE_RESET_RESULT.
        case "Саботаж":
          return NOTICES.EVENT_SABOTAGE;
        case NSTR_EVENT_PANEL_LOCKED:
          return NOTICES.EVENT_PANEL_LOCKED;
        case NSTR_EVENT_ALARM_RESET_RESULT:
          return NOTICES.EVENT_ALARM_RESET_RESULT;
        case NSTR_EVENT_SABOTAGE_RESET_RESULT:
          return NOTICES.EVENT_SABOTAGE_RESET_RESULT;
        case NSTR_EVENT_PANEL_LOCK_RESET_RESULT:
          return NOTICES.EVENT_PANEL_LOCK_RESET_RESULT;
        case NSTR_EVENT_FAULT_RESET_RESULT:
          return NOTICES.EVENT_FAULT_RESET_RESULT;
        case NSTR_EVENT_CONNECTION_RESTORE:
          return NOTICES.EVENT_CONNECTION_RESTORE;
        case NSTR_EVENT_TEST_STARTED:
          return NOTICES.EVENT_TEST_STARTED;
        // Pump station failure and stop each accept two wordings, the variants following both base
        // cases.
        case NSTR_EVENT_PUMP_STATION_FAIL:
          return NOTICES.EVENT_PUMP_STATION_FAIL;
        case NSTR_EVENT_PUMP_STATION_STOP:
          return NOTICES.EVENT_PUMP_STATION_STOP;
        case NSTR_EVENT_PUMP_STATION_FAIL1:
          return NOTICES.EVENT_PUMP_STATION_FAIL;
        case NSTR_EVENT_PUMP_STATION_STOP1:
          return NOTICES.EVENT_PUMP_STATION_STOP;
        case NSTR_EVENT_DRENAGE_LEVEL_FAIL:
          return NOTICES.EVENT_DRENAGE_LEVEL_FAIL;
        case NSTR_EVENT_DRIVE_STARTED:
          return NOTICES.EVENT_DRIVE_STARTED;
        case NSTR_EVENT_DRIVE_STOPPED:
          return NOTICES.EVENT_DRIVE_STOPPED;
        case NSTR_EVENT_CONTROL_POINT_PASS:
          return NOTICES.EVENT_CONTROL_POINT_PASS;
        case NSTR_EVENT_USER_LOGIN:
          return NOTICES.EVENT_USER_LOGIN;
        case NSTR_EVENT_USER_LOGOUT:
          return NOTICES.EVENT_USER_LOGOUT;
        case NSTR_EVENT_RESET_TO_END:
          return NOTICES.EVENT_RESET_TO_END;
        case NSTR_EVENT_TO_CLOSED:
          return NOTICES.EVENT_TO_CLOSED;
        case NSTR_EVENT_TO_OPENED:
          return NOTICES.EVENT_TO_OPENED;
        case NSTR_EVENT_TO_NOT_CLOSED:
          return NOTICES.EVENT_TO_NOT_CLOSED;
        // The first threshold has both an activation and a deactivation code, while the second has
        // only an activation code in this mapping.
        case NSTR_EVENT_POROG1:
          return NOTICES.EVENT_POROG1;
        case NSTR_EVENT_POROG1_DEACTIVATE:
          return NOTICES.EVENT_POROG1_DEACTIVATE;          
        case NSTR_EVENT_POROG2:
          return NOTICES.EVENT_POROG2;
        case NSTR_EVENT_GA_OTKAZ:
          return NOTICES.EVENT_GA_OTKAZ;
        case NSTR_EVENT_GA_STOP:
          return NOTICES.EVENT_GA_STOP;
        // STATE_TO_ON and STATE_TO_OFF are state codes, separate from the EVENT_TO_ codes just
        // above for closed, opened and not closed.
        case NSTR_STATE_TO_ON:
          return NOTICES.STATE_TO_ON;
        case NSTR_STATE_TO_OFF:
          return NOTICES.STATE_TO_OFF;
        // This text is recognized but returns NOTICES.NO_NOTICES, the same value as the default
        // branch, so callers treat it exactly like an unknown text. Giving it a code of its own
        // would change what every caller receives for it.
        case NSTR_EVENT_DAFAULT_POWER:
          return NOTICES.NO_NOTICES;
        case NSTR_FAULT_GAZ_IN_C:
          return NOTICES.FAULT_GAZ_IN_C;
        // Local and D_R control each have a plain event and a _DO event, four codes from four
        // distinct texts.
        case NSTR_EVENT_LOCAL_R_CONTROL:
          return NOTICES.EVENT_LOCAL_R_CONTROL;
        case NSTR_EVENT_D_R_CONTROL:
          return NOTICES.EVENT_D_R_CONTROL;
        case NSTR_EVENT_LOCAL_R_CONTROL_DO:
          return NOTICES.EVENT_LOCAL_R_CONTROL_DO;
        case NSTR_EVENT_D_R_CONTROL_DO:
          return NOTICES.EVENT_D_R_CONTROL_DO;
        // The off and on contour cases return EVENT_CONTUD_OFF and EVENT_CONTUR_ON, names that
        // must stay as declared in NOTICES for these lines to compile.
        case NSTR_EVENT_CONTUD_OFF:
          return NOTICES.EVENT_CONTUD_OFF;
        case NSTR_EVENT_CONTUR_ON:
          return NOTICES.EVENT_CONTUR_ON;
        case NSTR_EVENT_PUSK_FL:
          return NOTICES.EVENT_PUSK_FL;
        case NSTR_EVENT_PUSK_R:
          return NOTICES.EVENT_PUSK_R;
        // Fallback for every unmatched text, null included. NO_NOTICES is returned instead of an
        // exception, so a caller that must notice an unknown text has to compare the result with
        // NO_NOTICES itself.
        default:
          return NOTICES.NO_NOTICES;
      }
    }
  }
}
