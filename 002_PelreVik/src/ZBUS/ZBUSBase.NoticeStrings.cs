/*
 * Turns a NOTICES code into the Russian text shown for it, through a single static method on the
 * static partial class ZBUSBase. The method keeps no state of its own. It takes the enum by value,
 * so there is no null input, and chooses its result with one switch. Most cases return an NSTR_
 * member of ZBUSBase, and a few return an inline literal. Any value without a case gets
 * NSTR_NO_NOTICES. Nothing is written, so calls can come in any order and repeated calls with the
 * same code give the same member's value.
 */
using System;



namespace ZBUS
{
    /**
     * \brief  Класс ZBUSBase базовый класс для взаимодействия с прибором по протоколу ZBUS
     */

    public static partial class ZBUSBase
    {
        /// <summary>
        /// Метод GetNoticeStringByCode преобразует код идентификатора извещения в строку
        /// </summary>
        /// <param name="notice">
        ///  notice код идентификатора извещения
        /// </param>
        /// <returns>
        ///  Строковое представление (русская локализация) идентификатора извещения.
        /// </returns>
        public static String GetNoticeStringByCode(NOTICES notice)
        {
            // Maps one NOTICES value to its Russian display text by a switch where every case
            // returns at once, so no case needs a break and none falls through. The order of the
            // cases has no effect on the result. A value may appear as a case label only once,
            // because C# rejects a duplicate label at compile time. To support a new notice code,
            // add both its enum member and a case here. Without the case, the new code falls
            // through to the "notice not set" text at the end.
            switch (notice)
            {
                // This case sits outside any region, ahead of the fault cases. Regions only group
                // the source and do not change which text is returned, so this case can be moved
                // freely.
                case NOTICES.FIRE_RESET_DO:
                    // Worked example: GetNoticeStringByCode(NOTICES.FIRE_RESET_DO) stops here and
                    // returns NSTR_FIRE_RESET_DO. That member is separate from
                    // NSTR_EVENT_FIRE_RESET and NSTR_EVENT_FIRE_RESET_RESULT, which are returned
                    // further down, so rewording one of the three reset-related texts leaves the
                    // other two as they are.
                    return NSTR_FIRE_RESET_DO;
                #region Неисправности
                // Fault codes. Most of them return a shared NSTR_ constant rather than a literal.
                // This keeps the text in one place for every caller that uses the same constant.
                case NOTICES.FAULT_INNER:
                    {
                        // Each braced case body is its own scope. A local variable declared later
                        // inside one case therefore cannot clash with a local of the same name in
                        // another case. The unbraced FIRE_RESET_DO case above has no such scope.
                        return NSTR_FAULT_INNER;
                    }
                case NOTICES.FAULT_USER:
                    {
                        // The returned member ends in 1 and so does not match the enum name
                        // exactly. Many cases below do the same. When renaming either the enum
                        // member or its NSTR_ member, search for both spellings, or the pairing
                        // can be missed.
                        return NSTR_FAULT_USER1;
                    }
                case NOTICES.FAULT_NOT_ACTIVE:
                    {
                        return NSTR_FAULT_NOT_ACTIVE;
                    }
                case NOTICES.FAULT_NOT_INACTIVE:
                    {
                        return NSTR_FAULT_NOT_INACTIVE;
                    }
                case NOTICES.FAULT_SHORT_CIRCUIT:
                    {
                        return NSTR_FAULT_SHORT_CIRCUIT;
                    }
                case NOTICES.FAULT_OPEN_CIRCUIT:
                    {
                        return NSTR_FAULT_OPEN_CIRCUIT;
                    }
                case NOTICES.FAULT_SHORT_OR_OPEN_CIRCUIT:
                    {
                        // FAULT_SHORT_OR_OPEN_CIRCUIT has its own member instead of reusing the
                        // short circuit or open circuit text, so each of the three circuit fault
                        // codes can be worded separately.
                        return NSTR_FAULT_SHORT_OR_OPEN_CIRCUIT;
                    }
                case NOTICES.FAULT_MAINS_POWER:
                    {
                        // FAULT_MAINS_POWER, FAULT_MAIN_POWER_SOURCE_FAIL and FAULT_POWER_FAIL
                        // each return a different member. Changing the wording of one of these
                        // power faults does not touch the other two.
                        return NSTR_FAULT_MAINS_POWER1;
                    }
                case NOTICES.FAULT_EXTENDED_POWER:
                    {
                        return NSTR_FAULT_EXTENDED_POWER1;
                    }
                case NOTICES.FAULT_CALIBRATION_OR_OPERATION:
                    {
                        return NSTR_FAULT_CALIBRATION_OR_OPERATION1;
                    }
                case NOTICES.FAULT_RESERVE_POWER:
                    {
                        // FAULT_RESERVE_POWER here and FAULT_RESERVE_POWER_SOURCE_FAIL further
                        // down also map to different members, so the two reserve power fault texts
                        // are kept independently.
                        return NSTR_FAULT_RESERVE_POWER1;
                    }
                case NOTICES.FAULT_UNAUTHORIZED_ACCESS:
                    {
                        // The fault and the event for unauthorized access share no member. This
                        // case returns NSTR_FAULT_UNAUTHORIZED_ACCESS, while
                        // EVENT_UNAUTHORIZED_ACCESS in the first events block returns
                        // NSTR_EVENT_UNAUTHORIZED_ACCESS1.
                        return NSTR_FAULT_UNAUTHORIZED_ACCESS;
                    }
                case NOTICES.FAULT_BAD_CONNECTION_LINE:
                    {
                        return NSTR_FAULT_BAD_CONNECTION_LINE;
                    }
                case NOTICES.FAULT_DRIVE_CONTROL_BOX:
                    {
                        return NSTR_FAULT_DRIVE_CONTROL_BOX;
                    }
                case NOTICES.FAULT_BAD_TYPE:
                    {
                        return NSTR_FAULT_BAD_TYPE;
                    }
                case NOTICES.FAULT_DOUBLE_ADDRESS:
                    {
                        return NSTR_FAULT_DOUBLE_ADDRESS;
                    }
                case NOTICES.FAULT_UNKNOWN_DEVICE:
                    {
                        // Unlike its neighbours, this case returns a literal string, so changing
                        // an NSTR_ constant will not affect it. Its text has to be edited here.
                        return "Неизвестное устройство";
                    }
                case NOTICES.FAULT_CONNECTION_LOST:
                    {
                        // FAULT_CONNECTION_LOST pairs with EVENT_CONNECTION_RESTORE in the second
                        // events block. The two sit far apart in the switch and return separate
                        // members, so both have to be found when the connection texts are changed.
                        return NSTR_FAULT_CONNECTION_LOST;
                    }
                case NOTICES.FAULT_BAD_CONFIG:
                    {
                        // FAULT_BAD_CONFIG returns NSTR_FAULT_BAD_CONFIG1. That member differs
                        // from those returned for STATE_CONFIG_PAGE, EVENT_CONFIG_ERASED and
                        // EVENT_CONFIG_MODE_SET.
                        return NSTR_FAULT_BAD_CONFIG1;
                    }
                case NOTICES.FAULT_OPENING:
                    {
                        return NSTR_FAULT_OPENING;
                    }
                case NOTICES.FAULT_DRIVE_CIRCUITS:
                    {
                        return NSTR_FAULT_DRIVE_CIRCUITS;
                    }
                case NOTICES.FAULT_VALVE_BLOCKED:
                    {
                        return NSTR_FAULT_VALVE_BLOCKED;
                    }

                case NOTICES.FAULT_WATER_LEAKING:
                    {
                        return NSTR_FAULT_WATER_LEAKING;
                    }

                case NOTICES.FAULT_NOT_ENOUGH_EXTINGUISHER:
                    {
                        // The fault and the event for a shortage of extinguisher are separate
                        // codes. This case returns NSTR_FAULT_NOT_ENOUGH_EXTINGUISHER, and
                        // EVENT_NOT_ENOUGH_EXTINGUISHER returns
                        // NSTR_EVENT_NOT_ENOUGH_EXTINGUISHER1. FAULT_EXTINGUISHER_OVERFLOW, a few
                        // cases down, has yet another member.
                        return NSTR_FAULT_NOT_ENOUGH_EXTINGUISHER;
                    }

                case NOTICES.FAULT_DRIVE_FAIL:
                    {
                        // FAULT_DRIVE_FAIL, FAULT_DRIVE_BLOCKED, FAULT_DRIVE_CIRCUITS and
                        // FAULT_DRIVE_CONTROL_BOX each return their own member. So do
                        // EVENT_DRIVE_STARTED and EVENT_DRIVE_STOPPED in the second events block.
                        return NSTR_FAULT_DRIVE_FAIL;
                    }

                case NOTICES.FAULT_DRIVE_BLOCKED:
                    {
                        return NSTR_FAULT_DRIVE_BLOCKED;
                    }

                case NOTICES.FAULT_EXTINGUISHER_OVERFLOW:
                    {
                        return NSTR_FAULT_EXTINGUISHER_OVERFLOW1;
                    }

                case NOTICES.FAULT_MAIN_POWER_SOURCE_FAIL:
                    {
                        return NSTR_FAULT_MAIN_POWER_SOURCE_FAIL;
                    }

                case NOTICES.FAULT_RESERVE_POWER_SOURCE_FAIL:
                    {
                        return NSTR_FAULT_RESERVE_POWER_SOURCE_FAIL;
                    }

                case NOTICES.FAULT_PUMP_STATION:
                    {
                        // Four pump station codes are handled in this switch. They are this fault,
                        // PUMP_STATION_START among the alarm notices, and EVENT_PUMP_STATION_FAIL
                        // and EVENT_PUMP_STATION_STOP in the second events block. Each has its own
                        // member, so all four have to be checked when the pump station texts are
                        // reworded.
                        return NSTR_FAULT_PUMP_STATION;
                    }

                case NOTICES.FAULT_WATER_LEVEL_ALARM:
                    {
                        // The faulty water level and EVENT_CORRECT_WATER_LEVEL in the first events
                        // block are different codes with different members. One does not stand in
                        // for the other.
                        return NSTR_FAULT_WATER_LEVEL_ALARM;
                    }

                case NOTICES.FAULT_AIR_PRESSURE_ALARM:
                    {
                        return NSTR_FAULT_AIR_PRESSURE_ALARM;
                    }

                case NOTICES.FAULT_D_CONTROL_NOT_GO:
                    {
                        // The matching EVENT_D_CONTROL_GO sits in the first events block with its
                        // own member, so the two texts are edited separately.
                        return NSTR_FAULT_D_CONTROL_NOT_GO;
                    }

                case NOTICES.FAULT_POWER_FAIL:
                    {
                        return NSTR_FAULT_POWER_FAIL;
                    }

                case NOTICES.FAULT_WATER_GO:
                    {
                        return NSTR_FAULT_WATER_GO;
                    }

                case NOTICES.FAULT_COMMON:
                    {
                        // FAULT_COMMON is an ordinary case, not a fallback. A fault code that has
                        // no case gets NSTR_NO_NOTICES at the end of the method, not this text.
                        return NSTR_FAULT_COMMON;
                    }
                case NOTICES.FAULT_MAINTENANCE_REQUIRED:
                    {
                        return NSTR_FAULT_MAINTENANCE_REQUIRED;
                    }

                case NOTICES.FAULT_TEMPERATURE:
                    {
                        return NSTR_FAULT_TEMPERATURE;
                    }
                case NOTICES.FAULT_WEIGHT_ALARM_LEVEL:
                    {
                        // FAULT_WEIGHT_ALARM_LEVEL and FAULT_FOAM_ALARM_LEVEL return NSTR_FAULT_
                        // members and have no link to the ALARM case in the alarm notices region.
                        return NSTR_FAULT_WEIGHT_ALARM_LEVEL;
                    }
                case NOTICES.FAULT_FOAM_ALARM_LEVEL:
                    {
                        return NSTR_FAULT_FOAM_ALARM_LEVEL;
                    }
                // A STATE_ code is listed inside the faults region. Its position changes nothing
                // at run time, and moving it to the states region keeps the same behaviour.
                case NOTICES.STATE_MEASURED_DATA:
                    {
                        return NSTR_STATE_MEASURED_DATA;
                    }
                #endregion

                #region События
                // First of two event regions. EVENT_ codes are split between this block and the
                // one after the states. When adding an event, check both blocks so the same label
                // is not declared twice.
                case NOTICES.EVENT_CONFIG_ERASED:
                    {
                        // EVENT_CONFIG_ERASED here and EVENT_CONFIG_MODE_SET in the second events
                        // block are two configuration events in two different blocks. Each returns
                        // its own member.
                        return NSTR_EVENT_CONFIG_ERASED;
                    }

                case NOTICES.EVENT_RESERVE_MODE_CHANGED:
                    {
                        return NSTR_EVENT_RESERVE_MODE_CHANGED1;
                    }

                case NOTICES.EVENT_ZEUS_ZONE_CHANGED:
                    {
                        return NSTR_EVENT_ZEUS_ZONE_CHANGED;
                    }

                case NOTICES.EVENT_NOT_ENOUGH_EXTINGUISHER:
                    {
                        return NSTR_EVENT_NOT_ENOUGH_EXTINGUISHER1;
                    }
                case NOTICES.EVENT_UNAUTHORIZED_ACCESS:
                    {
                        return NSTR_EVENT_UNAUTHORIZED_ACCESS1;
                    }
                case NOTICES.EVENT_CORRECT_WATER_LEVEL:
                    {
                        return NSTR_EVENT_CORRECT_WATER_LEVEL;
                    }

                case NOTICES.EVENT_FIRE_OFF_SUBSTANCE:
                    {
                        return NSTR_EVENT_FIRE_OFF_SUBSTANCE1;
                    }

                case NOTICES.EVENT_CLOSED_DOOR:
                    {
                        return NSTR_EVENT_CLOSED_DOOR;
                    }

                case NOTICES.EVENT_D_CONTROL_GO:
                    {
                        return NSTR_EVENT_D_CONTROL_GO;
                    }

                case NOTICES.EVENT_PUSK_STOP:
                    {
                        // The PUSK codes are split between the two event blocks. EVENT_PUSK_STOP
                        // and EVENT_PUSK_COMMAND_CANCEL are here, and EVENT_PUSK_FL and
                        // EVENT_PUSK_R come at the end of the switch. Each returns its own member.
                        return NSTR_EVENT_PUSK_STOP;
                    }

                case NOTICES.EVENT_POWER_RESTORE:
                    {
                        // EVENT_POWER_RESTORE is separate from EVENT_MAINS_POWER_RESTORE and
                        // EVENT_RESERVE_POWER_RESTORE in the second events block. Those two return
                        // members ending in 1, while this one has no suffix.
                        return NSTR_EVENT_POWER_RESTORE;
                    }

                case NOTICES.EVENT_VALVE_CLOSED:
                    {
                        // Valve events are spread out. EVENT_VALVE_CLOSED is here, and
                        // EVENT_VALVE_NOT_CLOSED and EVENT_VALVE_OPENED are in the second events
                        // block. FAULT_VALVE_BLOCKED is among the faults.
                        return NSTR_EVENT_VALVE_CLOSED;
                    }
                case NOTICES.EVENT_PUSK_COMMAND_CANCEL:
                    {
                        return NSTR_EVENT_PUSK_COMMAND_CANCEL;
                    }
                case NOTICES.EVENT_EQUIPMENT_CONFIRM_WAIT:
                    {
                        // The three equipment confirmation codes are split as well.
                        // EVENT_EQUIPMENT_CONFIRM_WAIT is here, and EVENT_EQUIPMENT_CONFIRM and
                        // EVENT_EQUIPMENT_CONFIRM_TIMEOUT are in the second events block with
                        // members ending in 1.
                        return NSTR_EVENT_EQUIPMENT_CONFIRM_WAIT;
                    }

                #endregion

                #region Извещения

                // Alarm and fire notices. FIRE_1, FIRE_2 and FIRE_3 each have their own constant,
                // so the level shown to the operator comes only from which member the panel
                // reported.
                case NOTICES.FIRE_1:
                    {
                        // Worked example: GetNoticeStringByCode(NOTICES.FIRE_2) returns
                        // NSTR_FIRE_2. No level is computed from a number, so a value cast to
                        // NOTICES that matches none of the three FIRE_ members skips all three
                        // cases and gets NSTR_NO_NOTICES.
                        return NSTR_FIRE_1;
                    }

                case NOTICES.FIRE_2:
                    {
                        return NSTR_FIRE_2;
                    }

                case NOTICES.FIRE_3:
                    {
                        return NSTR_FIRE_3;
                    }

                case NOTICES.ALARM:
                    {
                        // Literal text is used here instead of an NSTR_ constant. It has to be
                        // edited in place.
                        return "Тревога";
                    }

                case NOTICES.ALARM_SILENT:
                    {
                        // ALARM_SILENT and ALARM_AGGRESSION return NSTR_ members, while plain
                        // ALARM above uses a literal. A search through the NSTR_ members will
                        // therefore not find the text for plain ALARM.
                        return NSTR_ALARM_SILENT;
                    }

                case NOTICES.ALARM_AGGRESSION:
                    {
                        return NSTR_ALARM_AGGRESSION;
                    }

                case NOTICES.PUMP_STATION_START:
                    {
                        // This code has no FIRE_ or ALARM_ prefix but is grouped with them. As
                        // with every case, its region does not affect the text it gets.
                        return NSTR_PUMP_STATION_START;
                    }

                #endregion

                #region Ошибки

                // Error codes. These texts describe why a command was refused, not a condition of
                // the panel.
                case NOTICES.ERROR_BAD_COMMAND:
                    {
                        // The text depends on the error code alone. The returned string contains
                        // nothing from the command that caused the error, so any such detail has
                        // to be added by the caller.
                        return NSTR_ERROR_BAD_COMMAND;
                    }

                case NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW:
                    {
                        return NSTR_ERROR_COMMAND_BUFFER_OVERFLOW;
                    }

                case NOTICES.ERROR_BAD_MODE:
                    {
                        return NSTR_ERROR_BAD_MODE;
                    }

                case NOTICES.ERROR_LOGIN:
                    {
                        // ERROR_LOGIN is a refusal. The successful login and logout are
                        // EVENT_USER_LOGIN and EVENT_USER_LOGOUT in the second events block, each
                        // with its own member.
                        return NSTR_ERROR_LOGIN;
                    }

                case NOTICES.ERROR_BAD_ADDRESS:
                    {
                        return NSTR_ERROR_BAD_ADDRESS;
                    }

                case NOTICES.ERROR_UNCONFIGURABLE_ADDRESS:
                    {
                        return NSTR_ERROR_UNCONFIGURABLE_ADDRESS;
                    }

                case NOTICES.ERROR_UNDER_PRIVILIGIES:
                    {
                        // The enum member is ERROR_UNDER_PRIVILIGIES, but the returned member is
                        // NSTR_ERROR_PRIVILIGIES, without UNDER. A search by the full enum name
                        // will not find this member.
                        return NSTR_ERROR_PRIVILIGIES;
                    }

                case NOTICES.ERROR_MODE_ALREADY_SET:
                    {
                        // ERROR_MODE_ALREADY_SET is unrelated to EVENT_CONFIG_MODE_SET in the
                        // second events block. They are different codes with different members.
                        return NSTR_ERROR_MODE_ALREADY_SET;
                    }
                case NOTICES.ERROR_PAROL_SET:
                    {
                        return NSTR_ERROR_PAROL_SET;
                    }

                #endregion

                #region Состояния

                // State codes. These texts describe what data a reply carries, not a fault or an
                // event.
                case NOTICES.STATE_ADDRESS:
                    {
                        return NSTR_STATE_ADDRESS;
                    }

                case NOTICES.STATE_CONFIG_PAGE:
                    {
                        return NSTR_STATE_CONFIG_PAGE;
                    }

                case NOTICES.STATE_DATETIME:
                    {
                        // STATE_DATETIME names the date and time data in a reply. The event for a
                        // changed date and time is EVENT_DATETIME_CHANGED, which returns
                        // NSTR_EVENT_DATETIME_CHANGED1.
                        return NSTR_STATE_DATETIME;
                    }

                case NOTICES.STATE_LOG_PAGE:
                    {
                        // STATE_LOG_PAGE and STATE_LOG are separate codes with separate members,
                        // and the same holds for STATE_CONFIG_PAGE and STATE_USER_PAGE.
                        return NSTR_STATE_LOG_PAGE;
                    }

                case NOTICES.STATE_ZONE:
                    {
                        return NSTR_STATE_ZONE;
                    }

                case NOTICES.STATE_GROUP:
                    {
                        return NSTR_STATE_GROUP;
                    }

                case NOTICES.STATE_LOG:
                    {
                        return NSTR_STATE_LOG;
                    }

                case NOTICES.STATE_USER_PAGE:
                    {
                        return NSTR_STATE_USER_PAGE;
                    }

                case NOTICES.STATE_QUERY:
                    {
                        return NSTR_STATE_QUERY;
                    }
                case NOTICES.GET_REJIM_CHANGE:
                    {
                        // GET_REJIM_CHANGE lacks the STATE_ prefix of its neighbours but is
                        // matched exactly like them.
                        return NSTR_GET_REJIM_CHANGE;
                    }
                case NOTICES.STATE_TYPE:
                    {
                        return NSTR_STATE_TYPE;
                    }

                case NOTICES.STATE_SERIAL_NUMBER:
                    {
                        // Ends in 1 like many event members. The enum member STATE_SERIAL_NUMBER
                        // itself has no suffix.
                        return NSTR_STATE_SERIAL_NUMBER1;
                    }

                #endregion

                #region События

                // Second block of event codes. It continues the earlier events region.
                case NOTICES.EVENT_RESET:
                    {
                        // EVENT_RESET returns NSTR_EVENT_RESET1. It is a different case from
                        // EVENT_RESET_TO_END, EVENT_FIRE_RESET and EVENT_FAULT_RESET lower in this
                        // block.
                        return NSTR_EVENT_RESET1;
                    }

                case NOTICES.EVENT_MASK_SET:
                    {
                        // EVENT_MASK_SET and EVENT_MASK_CLEAR form a pair split by the output and
                        // input cases. Both return members ending in 1.
                        return NSTR_EVENT_MASK_SET1;
                    }

                case NOTICES.EVENT_OUTPUT_ACTIVE:
                    {
                        // Output and input each have an active and an inactive event, which makes
                        // four codes and four members. FAULT_NOT_ACTIVE and FAULT_NOT_INACTIVE
                        // among the faults are different codes again.
                        return NSTR_EVENT_OUTPUT_ACTIVE;
                    }

                case NOTICES.EVENT_OUTPUT_INACTIVE:
                    {
                        return NSTR_EVENT_OUTPUT_INACTIVE;
                    }

                case NOTICES.EVENT_INPUT_ACTIVE:
                    {
                        return NSTR_EVENT_INPUT_ACTIVE;
                    }

                case NOTICES.EVENT_INPUT_INACTIVE:
                    {
                        return NSTR_EVENT_INPUT_INACTIVE;
                    }

                case NOTICES.EVENT_MASK_CLEAR:
                    {
                        return NSTR_EVENT_MASK_CLEAR1;
                    }

                case NOTICES.EVENT_FIRE_RESET_RESULT:
                    {
                        // EVENT_FIRE_RESET_RESULT is listed here, apart from the other reset
                        // results further down. EVENT_FIRE_RESET itself comes later in this block
                        // with its own member.
                        return NSTR_EVENT_FIRE_RESET_RESULT;
                    }

                case NOTICES.EVENT_PRIMARY_START_CONFIRM:
                    {
                        // EVENT_PRIMARY_START_CONFIRM, EVENT_START_COUNTDOWN and
                        // EVENT_START_COMMAND further down are three different start-related
                        // codes. Only the countdown returns a member ending in 1.
                        return NSTR_EVENT_PRIMARY_START_CONFIRM;
                    }

                case NOTICES.EVENT_START_COUNTDOWN:
                    {
                        return NSTR_EVENT_START_COUNTDOWN1;
                    }

                case NOTICES.EVENT_EQUIPMENT_CONFIRM:
                    {
                        return NSTR_EVENT_EQUIPMENT_CONFIRM1;
                    }

                case NOTICES.EVENT_EQUIPMENT_CONFIRM_TIMEOUT:
                    {
                        return NSTR_EVENT_EQUIPMENT_CONFIRM_TIMEOUT1;
                    }


                case NOTICES.EVENT_CONFIG_MODE_SET:
                    {
                        return NSTR_EVENT_CONFIG_MODE_SET1;
                    }

                case NOTICES.EVENT_DATETIME_CHANGED:
                    {
                        return NSTR_EVENT_DATETIME_CHANGED1;
                    }

                case NOTICES.EVENT_INITIALIZATION_DONE:
                    {
                        return NSTR_EVENT_INITIALIZATION_DONE;
                    }

                case NOTICES.EVENT_AUTOSUMMER_CHANGED:
                    {
                        return NSTR_EVENT_AUTOSUMMER_CHANGED1;
                    }

                case NOTICES.EVENT_AUTOSTART_OFF:
                    {
                        return NSTR_EVENT_AUTOSTART_OFF1;
                    }

                case NOTICES.EVENT_AUTOSTART_ON:
                    {
                        // The four autostart codes, off, on, blocked and unblocked, each return
                        // their own member ending in 1. Changing one autostart text leaves the
                        // other three as they are.
                        return NSTR_EVENT_AUTOSTART_ON1;
                    }

                case NOTICES.EVENT_AUTOSTART_BLOCKED:
                    {
                        return NSTR_EVENT_AUTOSTART_BLOCKED1;
                    }

                case NOTICES.EVENT_AUTOSTART_UNBLOCKED:
                    {
                        return NSTR_EVENT_AUTOSTART_UNBLOCKED1;
                    }

                case NOTICES.EVENT_EXTINGUISH_DONE:
                    {
                        // EVENT_EXTINGUISH_DONE and EVENT_EXTINGUISH_FAIL are a pair of outcomes
                        // with separate members.
                        return NSTR_EVENT_EXTINGUISH_DONE;
                    }

                case NOTICES.EVENT_EXTINGUISH_FAIL:
                    {
                        return NSTR_EVENT_EXTINGUISH_FAIL;
                    }

                case NOTICES.EVENT_START_COMMAND:
                    {
                        return NSTR_EVENT_START_COMMAND;
                    }

                case NOTICES.EVENT_VALVE_NOT_CLOSED:
                    {
                        return NSTR_EVENT_VALVE_NOT_CLOSED;
                    }

                case NOTICES.EVENT_VALVE_OPENED:
                    {
                        return NSTR_EVENT_VALVE_OPENED;
                    }

                case NOTICES.EVENT_MAINS_POWER_RESTORE:
                    {
                        return NSTR_EVENT_MAINS_POWER_RESTORE1;
                    }

                case NOTICES.EVENT_RESERVE_POWER_RESTORE:
                    {
                        return NSTR_EVENT_RESERVE_POWER_RESTORE1;
                    }

                case NOTICES.EVENT_FIRST_LEVEL_PASSWORD_CHANGED:
                    {
                        // The first level and second level changes are two codes with two members
                        // ending in 1, so each level's text is edited on its own.
                        return NSTR_EVENT_FIRST_LEVEL_PASSWORD_CHANGED1;
                    }

                case NOTICES.EVENT_SECOND_LEVEL_PASSWORD_CHANGED:
                    {
                        return NSTR_EVENT_SECOND_LEVEL_PASSWORD_CHANGED1;
                    }

                // The guard set and unset events and the sabotage event below return literals, not
                // constants. Changing their wording means editing these lines directly.
                case NOTICES.EVENT_PROTECTION_SET:
                    {
                        return "Поставлено на охрану";
                    }

                case NOTICES.EVENT_PROTECTION_RESET:
                    {
                        return "Снято с охраны";
                    }

                case NOTICES.EVENT_FIRE_RESET:
                    {
                        // EVENT_FIRE_RESET and EVENT_FAULT_RESET are the reset events themselves.
                        // Their _RESULT counterparts, EVENT_FIRE_RESET_RESULT above and
                        // EVENT_FAULT_RESET_RESULT below, return different members.
                        return NSTR_EVENT_FIRE_RESET;
                    }

                case NOTICES.EVENT_FAULT_RESET:
                    {
                        return NSTR_EVENT_FAULT_RESET;
                    }

                case NOTICES.EVENT_SABOTAGE:
                    {
                        return "Саботаж";
                    }

                case NOTICES.EVENT_PANEL_LOCKED:
                    {
                        return NSTR_EVENT_PANEL_LOCKED;
                    }

                case NOTICES.EVENT_ALARM_RESET_RESULT:
                    {
                        // The alarm, sabotage, panel lock and fault reset results sit together
                        // here, each with its own member. EVENT_SABOTAGE above returns a literal,
                        // but its reset result uses an NSTR_ member.
                        return NSTR_EVENT_ALARM_RESET_RESULT;
                    }

                case NOTICES.EVENT_SABOTAGE_RESET_RESULT:
                    {
                        return NSTR_EVENT_SABOTAGE_RESET_RESULT;
                    }

                case NOTICES.EVENT_PANEL_LOCK_RESET_RESULT:
                    {
                        return NSTR_EVENT_PANEL_LOCK_RESET_RESULT;
                    }

                case NOTICES.EVENT_FAULT_RESET_RESULT:
                    {
                        return NSTR_EVENT_FAULT_RESET_RESULT;
                    }

                case NOTICES.EVENT_CONNECTION_RESTORE:
                    {
                        // The restore side of FAULT_CONNECTION_LOST, which is in the faults
                        // region.
                        return NSTR_EVENT_CONNECTION_RESTORE;
                    }

                case NOTICES.EVENT_TEST_STARTED:
                    {
                        return NSTR_EVENT_TEST_STARTED1;
                    }

                case NOTICES.EVENT_PUMP_STATION_FAIL:
                    {
                        return NSTR_EVENT_PUMP_STATION_FAIL1;
                    }

                case NOTICES.EVENT_PUMP_STATION_STOP:
                    {
                        // EVENT_PUMP_STATION_FAIL and EVENT_PUMP_STATION_STOP return members
                        // ending in 1, while FAULT_PUMP_STATION and PUMP_STATION_START do not.
                        return NSTR_EVENT_PUMP_STATION_STOP1;
                    }

                case NOTICES.EVENT_DRENAGE_LEVEL_FAIL:
                    {
                        return NSTR_EVENT_DRENAGE_LEVEL_FAIL;
                    }

                case NOTICES.EVENT_DRIVE_STARTED:
                    {
                        return NSTR_EVENT_DRIVE_STARTED;
                    }

                case NOTICES.EVENT_DRIVE_STOPPED:
                    {
                        return NSTR_EVENT_DRIVE_STOPPED;
                    }

                case NOTICES.EVENT_CONTROL_POINT_PASS:
                    {
                        return NSTR_EVENT_CONTROL_POINT_PASS;
                    }

                case NOTICES.EVENT_USER_LOGIN:
                    {
                        // EVENT_USER_LOGIN and EVENT_USER_LOGOUT are the success counterparts of
                        // ERROR_LOGIN in the errors region.
                        return NSTR_EVENT_USER_LOGIN;
                    }

                case NOTICES.EVENT_USER_LOGOUT:
                    {
                        return NSTR_EVENT_USER_LOGOUT;
                    }

                case NOTICES.EVENT_RESET_TO_END:
                    {
                        return NSTR_EVENT_RESET_TO_END;
                    }

                case NOTICES.EVENT_TO_CLOSED:
                    {
                        // The EVENT_TO_ codes for closed, opened and not closed are separate from
                        // the EVENT_VALVE_ codes with similar endings. Each of the six returns a
                        // different member.
                        return NSTR_EVENT_TO_CLOSED;
                    }

                case NOTICES.EVENT_TO_OPENED:
                    {
                        return NSTR_EVENT_TO_OPENED;
                    }

                case NOTICES.EVENT_TO_NOT_CLOSED:
                    {
                        return NSTR_EVENT_TO_NOT_CLOSED;
                    }
                case NOTICES.EVENT_POROG1:
                    {
                        // EVENT_POROG1, EVENT_POROG1_DEACTIVATE and EVENT_POROG2 are three
                        // separate codes, and each returns its own member.
                        return NSTR_EVENT_POROG1;
                    }
                case NOTICES.EVENT_POROG1_DEACTIVATE:
                    {
                        return NSTR_EVENT_POROG1_DEACTIVATE;
                    }
                case NOTICES.EVENT_POROG2:
                    {
                        return NSTR_EVENT_POROG2;
                    }
                case NOTICES.EVENT_GA_OTKAZ:
                    {
                        // EVENT_GA_OTKAZ and EVENT_GA_STOP return NSTR_EVENT_GA_OTKAZ and
                        // NSTR_EVENT_GA_STOP respectively.
                        return NSTR_EVENT_GA_OTKAZ;
                    }
                case NOTICES.EVENT_GA_STOP:
                    {
                        return NSTR_EVENT_GA_STOP;
                    }
                case NOTICES.STATE_TO_ON:
                    {
                        // STATE_TO_ON and STATE_TO_OFF, and FAULT_GAZ_IN_C after them, are placed
                        // in the events region. Because regions do not affect matching, they
                        // behave exactly like the other state and fault cases.
                        return NSTR_STATE_TO_ON;
                    }
                case NOTICES.STATE_TO_OFF:
                    {
                        return NSTR_STATE_TO_OFF;
                    }
                case NOTICES.FAULT_GAZ_IN_C:
                    {
                        return NSTR_FAULT_GAZ_IN_C;
                    }
                case NOTICES.EVENT_LOCAL_R_CONTROL:
                    {
                        // The LOCAL_ and D_ R_CONTROL codes, each with and without _DO, make four
                        // separate codes with four separate members.
                        return NSTR_EVENT_LOCAL_R_CONTROL;
                    }
                case NOTICES.EVENT_D_R_CONTROL:
                    {
                        return NSTR_EVENT_D_R_CONTROL;
                    }
                case NOTICES.EVENT_LOCAL_R_CONTROL_DO:
                    {
                        return NSTR_EVENT_LOCAL_R_CONTROL_DO;
                    }
                case NOTICES.EVENT_D_R_CONTROL_DO:
                    {
                        return NSTR_EVENT_D_R_CONTROL_DO;
                    }
                case NOTICES.EVENT_CONTUD_OFF:
                    {
                        // The off and on codes are spelled CONTUD and CONTUR, and the returned
                        // members follow the same spellings. A search for one spelling will not
                        // find the other case.
                        return NSTR_EVENT_CONTUD_OFF;
                    }
                case NOTICES.EVENT_CONTUR_ON:
                    {
                        return NSTR_EVENT_CONTUR_ON;
                    }
                case NOTICES.EVENT_PUSK_FL:
                    {
                        return NSTR_EVENT_PUSK_FL;
                    }
                case NOTICES.EVENT_PUSK_R:
                    {
                        // Last case in the switch. A value that matches none of the cases,
                        // including a cast number with no named member, leaves the switch here and
                        // reaches the fallback return.
                        return NSTR_EVENT_PUSK_R;
                    }

                #endregion
            }

            // Reached for any NOTICES value without a case, including a number cast to the enum
            // that has no named member. The method therefore never throws for an unknown code and
            // always returns some text.
            return NSTR_NO_NOTICES;
        }
    }
}
