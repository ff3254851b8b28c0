/*
 * Converts between protocol codes and their display strings, writes IPv4 addresses into a
 * three-level byte array, and encodes sensor settings into single bytes. The notice, command and
 * remote-table-mode helpers come in switch-based pairs. One direction turns an enum code into a
 * string constant and the other turns the string back, each falling back to an UNKNOWN or
 * NO_NOTICES value. The SetIPAdress methods parse through MainForm.IPMaskrdString and copy four
 * bytes into file[n_tom][n_str] from a given offset. They log any exception through
 * PelreVikMain.AddUserLogEntry instead of throwing it. The nested HOCHIKIBase class keeps its own
 * private name tables for device types and turns threshold and gradient values into bytes.
 */
using System;

using PelreVik;
using ZBUS;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Imaging;
namespace ZBUS
{
    /// <summary>
    /// Содержит классы, основанные на структурах для вывода их в свойства или нутри таблиц/листов
    /// </summary>
    public static partial class ZBUSBase
    {
        /// <summary>
        /// Sets bit number Bit in the caller's byte through the ref parameter and leaves the other
        /// bits alone. Example: Byte 0x01 with Bit 3 becomes 0x09. For Bit 8 to 31 the shifted int
        /// has no low eight bits set, so the cast gives 0 and the byte is unchanged. C# masks an
        /// int shift count to its low five bits, so Bit 32 acts like Bit 0 and Bit 35 like Bit 3.
        /// </summary>
        public static void SETBIT(ref byte Byte, byte Bit)
        {
            Byte |= (byte)(1 << Bit);
        }
        /// <summary>
        /// Returns true when bit number Bit of Byte is 1. Example: Byte 0x09 with Bit 3 gives 0x09
        /// &amp; 0x08 = 0x08, so true; with Bit 1 the AND is 0, so false. Bit values 8 to 31 always
        /// give false because the mask lies above the byte.
        /// </summary>
        public static bool TESTBIT(byte Byte, byte Bit)
        {
            if ((Byte & ((0x01) << Bit)) != 0) return true;
            else return false;
        }

        /// <summary>
        /// Maps a notice string to its NOTICES code by exact, case-sensitive comparison. Any string
        /// not listed, null included, takes the default branch and gives NO_NOTICES. Case labels
        /// must be distinct constants, so every NSTR_ value here differs from the others or the
        /// code would not compile.
        /// </summary>
        public static NOTICES GetCodeByNoticeString1(string str)
        {
            switch (str)
            {
                case NSTR_EVENT_START_COUNTDOWN:
                    return NOTICES.EVENT_START_COUNTDOWN;
                // A second spelling accepted for the same countdown notice; GetNoticeStringByCode1
                // returns this spelling, not the one above, so either text comes back as this one.
                case NSTR_EVENT_START_COUNTDOWN1:
                    return NOTICES.EVENT_START_COUNTDOWN;
                case NSTR_EVENT_START_COMMAND:
                    return NOTICES.EVENT_START_COMMAND;
                case NSTR_EVENT_EXTINGUISH_DONE:
                    return NOTICES.EVENT_EXTINGUISH_DONE;
                case NSTR_EVENT_RESET_TO_END:
                    return NOTICES.EVENT_RESET_TO_END;
                case NSTR_EVENT_TO_CLOSED:
                    return NOTICES.EVENT_TO_CLOSED;
                case NSTR_EVENT_TO_OPENED:
                    return NOTICES.EVENT_TO_OPENED;
                case NSTR_EVENT_TO_NOT_CLOSED:
                    return NOTICES.EVENT_TO_NOT_CLOSED;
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
	            case NSTR_STATE_TO_ON: 
                    return NOTICES.STATE_TO_ON;
	            case NSTR_STATE_TO_OFF: 
                    return NOTICES.STATE_TO_OFF;
	            case NSTR_FAULT_GAZ_IN_C:
                    return NOTICES.FAULT_GAZ_IN_C;
                case NSTR_EVENT_LOCAL_R_CONTROL:
                    return NOTICES.EVENT_LOCAL_R_CONTROL;
                case NSTR_EVENT_D_R_CONTROL:
                    return NOTICES.EVENT_D_R_CONTROL;
                case NSTR_EVENT_LOCAL_R_CONTROL_DO:
                    return NOTICES.EVENT_LOCAL_R_CONTROL_DO;
                case NSTR_EVENT_D_R_CONTROL_DO:
                    return NOTICES.EVENT_D_R_CONTROL_DO;
                case NSTR_EVENT_CONTUD_OFF:
                    return NOTICES.EVENT_CONTUD_OFF;
                case NSTR_EVENT_CONTUR_ON:
                    return NOTICES.EVENT_CONTUR_ON;
                case NSTR_EVENT_PUSK_FL:
                    return NOTICES.EVENT_PUSK_FL;
                case NSTR_EVENT_PUSK_R:
                    return NOTICES.EVENT_PUSK_R;
                case NSTR_FIRE_RESET_DO:
                    return NOTICES.FIRE_RESET_DO;
                // Unlisted input is not an error here; callers have to check for NO_NOTICES
                // themselves.
                default:
                    return NOTICES.NO_NOTICES;
            }
        }

        /// <summary>
        /// Maps only three NOTICES codes back to strings. Every other code returns
        /// NSTR_NO_NOTICES1, including codes that GetCodeByNoticeString1 produces, such as
        /// EVENT_TO_CLOSED. A round trip through both methods therefore keeps only the countdown,
        /// start-command and extinguish-done notices.
        /// </summary>
        public static string GetNoticeStringByCode1(NOTICES notice)
        {
            switch (notice)
            {
                case NOTICES.EVENT_START_COUNTDOWN:
                    return NSTR_EVENT_START_COUNTDOWN1;
                case NOTICES.EVENT_START_COMMAND:
                    return NSTR_EVENT_START_COMMAND;
                case NOTICES.EVENT_EXTINGUISH_DONE:
                    return NSTR_EVENT_EXTINGUISH_DONE;
            }
            // Reached for any code without a case above, so a valid notice without a string here
            // and NO_NOTICES itself give the same result.
            return NSTR_NO_NOTICES1;
        }

        /// <summary>
        /// A public static field rather than a const, so any code can reassign it at run time and
        /// every later reader sees the new text.
        /// </summary>
        public static string mdf_port5 = "Порт 5";

        /// <summary>
        /// Возвращает строку описания команды по ее коду
        /// </summary>
        public static string GetCommandStringByCode(COMMANDS command)
        {
            // Codes with no case drop out of the switch to CSTR_UNKNOWN_COMMAND. That includes
            // COMMANDS.UNKNOWN and any integer cast to COMMANDS that matches no member. This
            // switch and the one in GetCodeByCommandString list the same thirty-nine commands, so
            // a new command needs a case in both for the round trip to hold.
            switch (command)
            {
                case COMMANDS.CONFIG_GET_TYPE:
                    return CSTR_CONFIG_GET_TYPE;
                case COMMANDS.CONFIG_GET_SERIAL_NUMBER:
                    return CSTR_CONFIG_GET_SERIAL_NUMBER;
                case COMMANDS.CONFIG_GET_CONFIGURATION_PAGE:
                    return CSTR_CONFIG_GET_CONFIGURATION_PAGE;
                case COMMANDS.CONFIG_SET_CONFIGURATION_PAGE:
                    return CSTR_CONFIG_SET_CONFIGURATION_PAGE;
                case COMMANDS.CONFIG_GET_USER_PAGE:
                    return CSTR_CONFIG_GET_USER_PAGE;
                case COMMANDS.CONFIG_SET_USER_PAGE:
                    return CSTR_CONFIG_SET_USER_PAGE;
                case COMMANDS.CONFIG_SET_AUTOCONFIGURATION:
                    return CSTR_CONFIG_SET_AUTOCONFIGURATION;
                case COMMANDS.CONFIG_SET_CONFIGURATION_MODE:
                    return CSTR_CONFIG_SET_CONFIGURATION_MODE;
                case COMMANDS.CONFIG_SET_SLAVE:
                    return CSTR_CONFIG_SET_SLAVE;
                case COMMANDS.CONFIG_CHANGE_RESERVE_MODE:
                    return CSTR_CONFIG_CHANGE_RESERVE_MODE;
                case COMMANDS.ACTIV_ACTIVATE:
                    return CSTR_ACTIV_ACTIVATE;
                case COMMANDS.ACTIV_DEACTIVATE:
                    return CSTR_ACTIV_DEACTIVATE;
                case COMMANDS.MASK_MASK:
                    return CSTR_MASK_MASK;
                case COMMANDS.MASK_UNMASK:
                    return CSTR_MASK_UNMASK;
                case COMMANDS.RESET_FIRE:
                    return CSTR_RESET_FIRE;
                case COMMANDS.RESET_FAULT:
                    return CSTR_RESET_FAULT;
                case COMMANDS.RESET_FULL:
                    return CSTR_RESET_FULL;
                case COMMANDS.RESET_ALARM:
                    return CSTR_RESET_ALARM;
                case COMMANDS.RESET_TALARM:
                    return CSTR_RESET_TALARM;
                case COMMANDS.RESET_SABOTAGE:
                    return CSTR_RESET_SABOTAGE;
                case COMMANDS.RESET_PANEL_LOCK:
                    return CSTR_RESET_PANEL_LOCK;
                case COMMANDS.CALIB_CALIBRATE:
                    return CSTR_CALIB_CALIBRATE;
                case COMMANDS.CLOCK_SET_CURRENT:
                    return CSTR_CLOCK_SET_CURRENT;
                case COMMANDS.CLOCK_GET_CURRENT:
                    return CSTR_CLOCK_GET_CURRENT;
                case COMMANDS.STATE_READ_ADDRESS:
                    return CSTR_STATE_READ_ADDRESS;
                case COMMANDS.STATE_READ_ZONE:
                    return CSTR_STATE_READ_ZONE;
                case COMMANDS.STATE_READ_GROUP:
                    return CSTR_STATE_READ_GROUP;
                case COMMANDS.STATE_INFORMATION:
                    return CSTR_STATE_INFORMATION;
                case COMMANDS.STATE_GET_LOG_PAGE:
                    return CSTR_STATE_GET_LOG_PAGE;
                case COMMANDS.STATE_GET_LOG_CURRENT_POS:
                    return CSTR_STATE_GET_LOG_CURRENT_POS;
                case COMMANDS.AUTO_ON:
                    return CSTR_AUTO_ON;
                case COMMANDS.AUTO_OFF:
                    return CSTR_AUTO_OFF;
                case COMMANDS.AUTO_BLOCK:
                    return CSTR_AUTO_BLOCK;
                case COMMANDS.AUTO_UNBLOCK:
                    return CSTR_AUTO_UNBLOCK;
                case COMMANDS.SOUND_OFF:
                    return CSTR_SOUND_OFF;
                case COMMANDS.ALARMGROUP_SET_PROTECTION:
                    return CSTR_ALARMGROUP_SET_PROTECTION;
                case COMMANDS.ALARMGROUP_RESET_PROTECTION:
                    return CSTR_ALARMGROUP_RESET_PROTECTION;

                // The login and logout commands follow the same one-to-one pattern as the device
                // commands above them.
                case COMMANDS.USER_LOGIN:
                    return CSTR_USER_LOGIN;
                case COMMANDS.USER_LOGOUT:
                    return CSTR_USER_LOGOUT;
            }
            // Fallback after the switch; a caller cannot tell an unmapped code from
            // COMMANDS.UNKNOWN by the returned text alone.
            return CSTR_UNKNOWN_COMMAND;
        }

        /// <summary>
        /// Возвращает коды команд С по имени команды
        /// </summary>
        public static COMMANDS GetCodeByCommandString(string command)
        {
            // Matching is exact and case-sensitive. A string that differs only in letter case or
            // surrounding spaces, or a null, gives COMMANDS.UNKNOWN. Duplicate case labels would
            // not compile, so the mapping is one-to-one:
            // GetCommandStringByCode(GetCodeByCommandString(s)) returns s for every listed string.
            switch (command)
            {
                case CSTR_CONFIG_GET_TYPE:
                    return COMMANDS.CONFIG_GET_TYPE;
                case CSTR_CONFIG_GET_SERIAL_NUMBER:
                    return COMMANDS.CONFIG_GET_SERIAL_NUMBER;
                case CSTR_CONFIG_GET_CONFIGURATION_PAGE:
                    return COMMANDS.CONFIG_GET_CONFIGURATION_PAGE;
                case CSTR_CONFIG_SET_CONFIGURATION_PAGE:
                    return COMMANDS.CONFIG_SET_CONFIGURATION_PAGE;
                case CSTR_CONFIG_GET_USER_PAGE:
                    return COMMANDS.CONFIG_GET_USER_PAGE;
                case CSTR_CONFIG_SET_USER_PAGE:
                    return COMMANDS.CONFIG_SET_USER_PAGE;
                case CSTR_CONFIG_SET_AUTOCONFIGURATION:
                    return COMMANDS.CONFIG_SET_AUTOCONFIGURATION;
                case CSTR_CONFIG_SET_CONFIGURATION_MODE:
                    return COMMANDS.CONFIG_SET_CONFIGURATION_MODE;
                case CSTR_CONFIG_SET_SLAVE:
                    return COMMANDS.CONFIG_SET_SLAVE;
                case CSTR_CONFIG_CHANGE_RESERVE_MODE:
                    return COMMANDS.CONFIG_CHANGE_RESERVE_MODE;
                case CSTR_ACTIV_ACTIVATE:
                    return COMMANDS.ACTIV_ACTIVATE;
                case CSTR_ACTIV_DEACTIVATE:
                    return COMMANDS.ACTIV_DEACTIVATE;
                case CSTR_MASK_MASK:
                    return COMMANDS.MASK_MASK;
                case CSTR_MASK_UNMASK:
                    return COMMANDS.MASK_UNMASK;
                case CSTR_RESET_FIRE:
                    return COMMANDS.RESET_FIRE;
                case CSTR_RESET_FAULT:
                    return COMMANDS.RESET_FAULT;
                case CSTR_RESET_FULL:
                    return COMMANDS.RESET_FULL;
                case CSTR_RESET_ALARM:
                    return COMMANDS.RESET_ALARM;
                case CSTR_RESET_TALARM:
                    return COMMANDS.RESET_TALARM;
                case CSTR_RESET_SABOTAGE:
                    return COMMANDS.RESET_SABOTAGE;
                case CSTR_RESET_PANEL_LOCK:
                    return COMMANDS.RESET_PANEL_LOCK;
                case CSTR_CALIB_CALIBRATE:
                    return COMMANDS.CALIB_CALIBRATE;
                case CSTR_CLOCK_SET_CURRENT:
                    return COMMANDS.CLOCK_SET_CURRENT;
                case CSTR_CLOCK_GET_CURRENT:
                    return COMMANDS.CLOCK_GET_CURRENT;
                case CSTR_STATE_READ_ADDRESS:
                    return COMMANDS.STATE_READ_ADDRESS;
                case CSTR_STATE_READ_ZONE:
                    return COMMANDS.STATE_READ_ZONE;
                case CSTR_STATE_READ_GROUP:
                    return COMMANDS.STATE_READ_GROUP;
                case CSTR_STATE_INFORMATION:
                    return COMMANDS.STATE_INFORMATION;
                case CSTR_STATE_GET_LOG_PAGE:
                    return COMMANDS.STATE_GET_LOG_PAGE;
                case CSTR_STATE_GET_LOG_CURRENT_POS:
                    return COMMANDS.STATE_GET_LOG_CURRENT_POS;
                case CSTR_AUTO_ON:
                    return COMMANDS.AUTO_ON;
                case CSTR_AUTO_OFF:
                    return COMMANDS.AUTO_OFF;
                case CSTR_AUTO_BLOCK:
                    return COMMANDS.AUTO_BLOCK;
                case CSTR_AUTO_UNBLOCK:
                    return COMMANDS.AUTO_UNBLOCK;
                case CSTR_SOUND_OFF:
                    return COMMANDS.SOUND_OFF;
                case CSTR_ALARMGROUP_SET_PROTECTION:
                    return COMMANDS.ALARMGROUP_SET_PROTECTION;
                case CSTR_ALARMGROUP_RESET_PROTECTION:
                    return COMMANDS.ALARMGROUP_RESET_PROTECTION;
                case CSTR_USER_LOGIN:
                    return COMMANDS.USER_LOGIN;
                case CSTR_USER_LOGOUT:
                    return COMMANDS.USER_LOGOUT;
            }
            // Reached for any string without a case above.
            return COMMANDS.UNKNOWN;
        }

        /// <summary>
        /// Возвращает строковое представление режима работы таблицы дистанционного управления
        /// </summary>
        public static string GetRTModeStringByCode(REMOTE_TABLE_MODES rtmode)
        {
            // Five table modes have strings; UNKNOWN and any other REMOTE_TABLE_MODES value return
            // RTMODE_UNKNOWN.
            switch (rtmode)
            {
                case REMOTE_TABLE_MODES.FIRE_ALARM:
                    return RTMODE_FIRE_ALARM;
                case REMOTE_TABLE_MODES.FIRE_EXT:
                    return RTMODE_FIRE_EXT;
                case REMOTE_TABLE_MODES.PUMP_STATION:
                    return RTMODE_PUMP_STATION;
                case REMOTE_TABLE_MODES.ZEUS:
                    return RTMODE_ZEUS;
                case REMOTE_TABLE_MODES.FIRE_TC:
                    return RTMODE_FIRE_TC;
            }
            return RTMODE_UNKNOWN;
        }

        /// <summary>
        /// Возвращает код типа таблицы по его имени
        /// </summary>
        public static REMOTE_TABLE_MODES GetRTModeCodeByString(string rtmode)
        {
            // Inverse of GetRTModeStringByCode for the same five modes; unmatched or null input
            // gives REMOTE_TABLE_MODES.UNKNOWN.
            switch (rtmode)
            {
                case RTMODE_FIRE_ALARM:
                    return REMOTE_TABLE_MODES.FIRE_ALARM;
                case RTMODE_FIRE_EXT:
                    return REMOTE_TABLE_MODES.FIRE_EXT;
                case RTMODE_PUMP_STATION:
                    return REMOTE_TABLE_MODES.PUMP_STATION;
                case RTMODE_ZEUS:
                    return REMOTE_TABLE_MODES.ZEUS;
                case RTMODE_FIRE_TC:
                    return REMOTE_TABLE_MODES.FIRE_TC;
            }
            // RTMODE_UNKNOWN is not a case label above, so passing it lands here as well, unless
            // its text equals one of the five listed constants.
            return REMOTE_TABLE_MODES.UNKNOWN;
        }

        /// <summary>
        /// Записывает значение IP адреса, заданного строкой, в виде byte[] по номерам строк в файле
        /// </summary>
        public static void SetIPAdress(byte[][][] file, int n_tom, int n_str, int n_first_num_byte, string IPAdres)
        {
            byte[] mas_ip = null;
            try
            {
                // The text is parsed by MainForm.IPMaskrdString. The copy runs only when it
                // returns exactly four bytes, so a null or wrong-length result leaves the target
                // bytes as they were and is not logged.
                mas_ip = MainForm.IPMaskrdString(IPAdres);
                if ((mas_ip != null) && (mas_ip.Length == 4))
                {
                    // Bytes go in the order the parser returns them: element 0 at
                    // n_first_num_byte, element 3 at n_first_num_byte + 3. If the row is shorter
                    // than n_first_num_byte + 4, the writes before the failing index stay done and
                    // the IndexOutOfRangeException is caught below.
                    file[n_tom][n_str][n_first_num_byte] = mas_ip[0];
                    file[n_tom][n_str][n_first_num_byte + 1] = mas_ip[1];
                    file[n_tom][n_str][n_first_num_byte + 2] = mas_ip[2];
                    file[n_tom][n_str][n_first_num_byte + 3] = mas_ip[3];
                }
            }
            catch (Exception e)
            {
                // Every exception is logged as its full text and swallowed, whether it comes from
                // the parser, a null array level or a bad index. Callers get no return value or
                // exception that shows the write failed.
                PelreVikMain.AddUserLogEntry(e.ToString());
            }

        }

        /// <summary>
        /// Записывает значение IP адреса в виде byte[] по номерам строк в файле
        /// </summary>
        public static void SetIPAdress(byte[][][] file, int n_tom, int n_str, int n_first_num_byte, uint IPAdres)
        {
            byte[] mas_ip = null;
            try
            {
                // Same as the string overload, but the address comes in as a uint and goes through
                // the uint overload of IPMaskrdString. The byte order written follows what that
                // overload returns.
                mas_ip = MainForm.IPMaskrdString(IPAdres);
                if ((mas_ip != null) && (mas_ip.Length == 4))
                {
                    file[n_tom][n_str][n_first_num_byte] = mas_ip[0];
                    file[n_tom][n_str][n_first_num_byte + 1] = mas_ip[1];
                    file[n_tom][n_str][n_first_num_byte + 2] = mas_ip[2];
                    file[n_tom][n_str][n_first_num_byte + 3] = mas_ip[3];
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed exactly as in the string overload.
                PelreVikMain.AddUserLogEntry(e.ToString());
            }
        }

        /// <summary>
        /// Записывает значение IP адреса в виде byte[] по номерам строк в файле c записью в файл с конца
        /// </summary>
        public static void SetIPAdressReverse(byte[][][] file, int n_tom, int n_str, int n_first_num_byte, uint IPAdres)
        {
            byte[] mas_ip = null;
            try
            {
                // Parsing is the same as in SetIPAdress with a uint; only the placement of the
                // four bytes differs.
                mas_ip = MainForm.IPMaskrdString(IPAdres);
                if ((mas_ip != null) && (mas_ip.Length == 4))
                {
                    // The parsed bytes are written mirrored, element 3 first and element 0 last.
                    // Example: parsed {1, 2, 3, 4} lands in the row as 4, 3, 2, 1. The same uint
                    // therefore gives the reverse layout of SetIPAdress(uint).
                    file[n_tom][n_str][n_first_num_byte] = mas_ip[3];
                    file[n_tom][n_str][n_first_num_byte + 1] = mas_ip[2];
                    file[n_tom][n_str][n_first_num_byte + 2] = mas_ip[1];
                    file[n_tom][n_str][n_first_num_byte + 3] = mas_ip[0];
                }
            }
            catch (Exception e)
            {
                // Same swallow-and-log handling as the other IP writers.
                PelreVikMain.AddUserLogEntry(e.ToString());
            }
        }

        /// <summary>
        /// Записывает значенеи IP адреса в виде byte[] по номерам строк в файле
        /// </summary>
        public static void SetIPAdress(byte[][][] file, int n_tom, int n_str, int n_first_num_byte, string IPAdres, uint Maska)
        {

            byte[] mas_ip = null;
            byte[] mas_mask = null;
            // mas_result starts as four zero bytes and is filled only by CalcBroarCast. If the IP
            // fails to parse, nothing fills it, and the log line below reports 0.0.0.0.
            byte[] mas_result = new byte[4];
            try
            {
                // The address is parsed from text and the mask from a uint, through the two
                // overloads of IPMaskrdString.
                mas_ip = MainForm.IPMaskrdString(IPAdres);
                mas_mask = MainForm.IPMaskrdString(Maska);
                if ((mas_mask == null) || (mas_mask.Length != 4))
                {
                    mas_mask = new byte[4] { 255, 255, 255, 0 };
                }
                if ((mas_ip != null) && (mas_ip.Length == 4))
                {
                    // CalcBroarCast fills mas_result from the address and mask. Those computed
                    // bytes, not the raw IP, are what land in the row, in the same element order
                    // as SetIPAdress.
                    MainForm.CalcBroarCast(mas_ip, mas_mask, mas_result);
                    file[n_tom][n_str][n_first_num_byte] = mas_result[0];
                    file[n_tom][n_str][n_first_num_byte + 1] = mas_result[1];
                    file[n_tom][n_str][n_first_num_byte + 2] = mas_result[2];
                    file[n_tom][n_str][n_first_num_byte + 3] = mas_result[3];
                }
                // Logged on every call that reaches this line, also when the IP was invalid and
                // nothing was written. {6} is the byte offset, {0} the IP text and {1} the mask as
                // its plain decimal uint.
                PelreVikMain.AddUserLogEntry(String.Format(" пересчет адреса подсети в адрес групповой рассылки n_first_num_byte {6} IP {0} Maska {1} -{2}.{3}.{4}.{5}", IPAdres, Maska, mas_result[0], mas_result[1], mas_result[2], mas_result[3], n_first_num_byte));
            }
            catch (Exception e)
            {
                // Any exception from parsing, the calculation, indexing or the log call above ends
                // up here and is not rethrown.
                PelreVikMain.AddUserLogEntry(e.ToString());
            }
        }

        /// <summary>
        /// Внутренний класс, содержащий статические функции, предназначенные
        /// для различных вспомогательных функций
        /// </summary>
        public sealed class HOCHIKIBase
        {
            /// <summary>
            /// Short display names. They are private, so code outside this class reads them only
            /// through GetTypeStringByCode. GetCodeByTypeString accepts exactly these texts,
            /// including the part in parentheses.
            /// </summary>
            private const string HDEVSTR_ACA_E = "ACA-E";
            private const string HDEVSTR_ACB_E = "ACB-E (ATG-E)";
            private const string HDEVSTR_AIE_E = "AIE-E";
            private const string HDEVSTR_ALG_E = "ALG-E";
            private const string HDEVSTR_CHQ_AB = "CHQ-AB";
            private const string HDEVSTR_CHQ_B = "CHQ-DSC (CHQ-B)";
            private const string HDEVSTR_CHQ_BS = "CHQ-BS (CHQ-WS)";
            private const string HDEVSTR_CHQ_CP = "HCP-E (MCP-E)";
            private const string HDEVSTR_CHQ_MZ = "CHQ-SZM (CHQ-MZ)";
            private const string HDEVSTR_CHQ_R = "CHQ-DRC (CHQ-R)";
            private const string HDEVSTR_CHQ_S = "CHQ-DIM (CHQ-S)";
            private const string HDEVSTR_CHQ_SIO = "CHQ-MRC (CHQ-SIO)";
            private const string HDEVSTR_CHQ_Z = "CHQ-DZM (CHQ-Z)";
            /// <summary>
            /// HDEVSTR_UNKNOWN and HDEVSTR_EXT_UNKNOWN hold the same text. Neither is a case label
            /// in GetCodeByTypeString, so that text maps back to HOCHIKIDEVICES.UNKNOWN.
            /// </summary>
            private const string HDEVSTR_UNKNOWN = "Неизвестное устройство";
            /// <summary>
            /// Long descriptions are used only by GetExtendedStringByTypeCode. None of them is a
            /// case label in GetCodeByTypeString, so passing one there yields UNKNOWN.
            /// </summary>
            private const string HDEVSTR_EXT_ACA_E = "Комбинированный дымовой извещатель ACA-E";
            private const string HDEVSTR_EXT_ACB_E = "Тепловой максимально-дифференциальный извещатель ACB-E";
            private const string HDEVSTR_EXT_AIE_E = "Ионизационный дымовой извещатель AIE-E";
            private const string HDEVSTR_EXT_ALG_E = "Оптический дымовой извещатель ALG-E";
            private const string HDEVSTR_EXT_CHQ_AB = "Строб-вспышка CHQ-AB";
            private const string HDEVSTR_EXT_CHQ_B = "Модуль управления с двумя потенциальными выходами 1А и одним входом CHQ-DSC (CHQ-B)";
            private const string HDEVSTR_EXT_CHQ_BS = "Адресная сирена CHQ-BS (CHQ-WS)";
            private const string HDEVSTR_EXT_CHQ_CP = "Ручной извещатель HCP-E (MCP-E)";
            private const string HDEVSTR_EXT_CHQ_MZ = "Одноканальный модуль пороговых шлейфов CHQ-SZM (CHQ-MZ)";
            private const string HDEVSTR_EXT_CHQ_R = "Модуль управления с двумя релейными выходами и одним входом CHQ-DRC (CHQ-R)";
            private const string HDEVSTR_EXT_CHQ_S = "Двухканальный модуль приема сигналов CHQ-DIM (CHQ-S)";
            private const string HDEVSTR_EXT_CHQ_SIO = "Модуль управления с одним входом и мощным релейным выходом CHQ-MRC (CHQ-SIO)";
            private const string HDEVSTR_EXT_CHQ_Z = "Двухканальный модуль пороговых шлейфов CHQ-DZM (CHQ-Z)";
            private const string HDEVSTR_EXT_UNKNOWN = "Неизвестное устройство";

            /// <summary>
            /// Возвращает строковое представление типа устройства
            /// по коду типа
            /// </summary>
            public static string GetTypeStringByCode(HOCHIKIDEVICES devtype)
            {
                // Thirteen device types have names; UNKNOWN and any other value fall through to
                // HDEVSTR_UNKNOWN. Several enum member names match only the part in parentheses of
                // their display text, so the shown name and the code name can differ.
                switch (devtype)
                {
                    case HOCHIKIDEVICES.ACA_E:
                        return HDEVSTR_ACA_E;
                    case HOCHIKIDEVICES.ACB_E_ATG_E:
                        return HDEVSTR_ACB_E;
                    case HOCHIKIDEVICES.AIE_E:
                        return HDEVSTR_AIE_E;
                    case HOCHIKIDEVICES.ALG_E:
                        return HDEVSTR_ALG_E;
                    case HOCHIKIDEVICES.CHQ_AB:
                        return HDEVSTR_CHQ_AB;
                    case HOCHIKIDEVICES.CHQ_B:
                        return HDEVSTR_CHQ_B;
                    case HOCHIKIDEVICES.CHQ_BS_WS:
                        return HDEVSTR_CHQ_BS;
                    case HOCHIKIDEVICES.CHQ_CP_HCP_E:
                        return HDEVSTR_CHQ_CP;
                    case HOCHIKIDEVICES.CHQ_MZ:
                        return HDEVSTR_CHQ_MZ;
                    case HOCHIKIDEVICES.CHQ_R:
                        return HDEVSTR_CHQ_R;
                    case HOCHIKIDEVICES.CHQ_S:
                        return HDEVSTR_CHQ_S;
                    case HOCHIKIDEVICES.CHQ_SIO:
                        return HDEVSTR_CHQ_SIO;
                    case HOCHIKIDEVICES.CHQ_Z_IS:
                        return HDEVSTR_CHQ_Z;
                }
                return HDEVSTR_UNKNOWN;
            }
            /// <summary>
            /// Возвращает код типа устройства по строковому имени
            /// </summary>
            public static HOCHIKIDEVICES GetCodeByTypeString(string type)
            {
                // Exact inverse of GetTypeStringByCode for the thirteen named types. Matching is
                // ordinal and case-sensitive, so the whole text including the parenthesised part
                // must be given; null or anything else gives UNKNOWN.
                switch (type)
                {
                    case HDEVSTR_ACA_E:
                        return HOCHIKIDEVICES.ACA_E;
                    case HDEVSTR_ACB_E:
                        return HOCHIKIDEVICES.ACB_E_ATG_E;
                    case HDEVSTR_AIE_E:
                        return HOCHIKIDEVICES.AIE_E;
                    case HDEVSTR_ALG_E:
                        return HOCHIKIDEVICES.ALG_E;
                    case HDEVSTR_CHQ_AB:
                        return HOCHIKIDEVICES.CHQ_AB;
                    case HDEVSTR_CHQ_B:
                        return HOCHIKIDEVICES.CHQ_B;
                    case HDEVSTR_CHQ_BS:
                        return HOCHIKIDEVICES.CHQ_BS_WS;
                    case HDEVSTR_CHQ_CP:
                        return HOCHIKIDEVICES.CHQ_CP_HCP_E;
                    case HDEVSTR_CHQ_MZ:
                        return HOCHIKIDEVICES.CHQ_MZ;
                    case HDEVSTR_CHQ_R:
                        return HOCHIKIDEVICES.CHQ_R;
                    case HDEVSTR_CHQ_S:
                        return HOCHIKIDEVICES.CHQ_S;
                    case HDEVSTR_CHQ_SIO:
                        return HOCHIKIDEVICES.CHQ_SIO;
                    case HDEVSTR_CHQ_Z:
                        return HOCHIKIDEVICES.CHQ_Z_IS;
                }
                return HOCHIKIDEVICES.UNKNOWN;
            }
            /// <summary>
            /// Возвращает расширенную информацию об устройстве
            /// </summary>
            /// <param name="devtype"></param>
            /// <returns></returns>
            public static string GetExtendedStringByTypeCode(HOCHIKIDEVICES devtype)
            {
                // Has the same thirteen cases as GetTypeStringByCode but returns the long
                // description. When a device type is added, all three switches need a new case to
                // stay in step.
                switch (devtype)
                {
                    case HOCHIKIDEVICES.ACA_E:
                        return HDEVSTR_EXT_ACA_E;
                    case HOCHIKIDEVICES.ACB_E_ATG_E:
                        return HDEVSTR_EXT_ACB_E;
                    case HOCHIKIDEVICES.AIE_E:
                        return HDEVSTR_EXT_AIE_E;
                    case HOCHIKIDEVICES.ALG_E:
                        return HDEVSTR_EXT_ALG_E;
                    case HOCHIKIDEVICES.CHQ_AB:
                        return HDEVSTR_EXT_CHQ_AB;
                    case HOCHIKIDEVICES.CHQ_B:
                        return HDEVSTR_EXT_CHQ_B;
                    case HOCHIKIDEVICES.CHQ_BS_WS:
                        return HDEVSTR_EXT_CHQ_BS;
                    case HOCHIKIDEVICES.CHQ_CP_HCP_E:
                        return HDEVSTR_EXT_CHQ_CP;
                    case HOCHIKIDEVICES.CHQ_MZ:
                        return HDEVSTR_EXT_CHQ_MZ;
                    case HOCHIKIDEVICES.CHQ_R:
                        return HDEVSTR_EXT_CHQ_R;
                    case HOCHIKIDEVICES.CHQ_S:
                        return HDEVSTR_EXT_CHQ_S;
                    case HOCHIKIDEVICES.CHQ_SIO:
                        return HDEVSTR_EXT_CHQ_SIO;
                    case HOCHIKIDEVICES.CHQ_Z_IS:
                        return HDEVSTR_EXT_CHQ_Z;
                }
                return HDEVSTR_EXT_UNKNOWN;
            }

            /// <summary>
            /// Кодирует в байт значение порога срабатывания для устройства заданного типа
            /// </summary>
            public static byte EncodeSensorThreshold(HOCHIKIDEVICES type, double value)
            {
                // Only four device types have a threshold encoding; each branch uses its own scale
                // and offset, so the same value gives different bytes for different types.
                switch (type)
                {
                    case HOCHIKIDEVICES.ACA_E:
                    case HOCHIKIDEVICES.ALG_E:
                        // The byte is value * 255 / 5.1, about value * 50, rounded to nearest with
                        // halves away from zero. Example: 2.0 gives 100 and 5.1 gives 255. A
                        // result outside 0 to 255 goes through a double-to-byte cast, which gives
                        // an unspecified value in an unchecked context and throws
                        // OverflowException in a checked one.
                        return (byte)Math.Round(value * 255 / 5.1, MidpointRounding.AwayFromZero);	// с округлением
                    case HOCHIKIDEVICES.ACB_E_ATG_E:
                        // The value is offset by 20, doubled, and the fraction truncated toward
                        // zero. Example: 25.0 gives 90, while 25.3 gives 90.6 and is stored as 90.
                        // The byte range is covered by -20, which gives 0, up to 107.5, which
                        // gives 255.
                        return (byte)((value + 20) * 2);
                    case HOCHIKIDEVICES.AIE_E:
                        // The value is scaled by 255 / 2.55, that is by about 100, and truncated
                        // without rounding. Example: 1.0 gives 100, so values from 0 up to about
                        // 2.55 fit a byte.
                        return (byte)(value * 255 / 2.55);
                }
                // Any other device type returns 0. A zero threshold for the types above also
                // encodes as 0, so the byte alone cannot tell an unsupported type from a valid
                // zero.
                return 0;
            }

            /// <summary>
            /// Кодирует в байт значение идентифтиации по градиенту для устройства заданного типа
            /// </summary>
            public static byte EncodeSensorGradient(HOCHIKIDEVICES type, double value)
            {
                // Only one device type has a gradient encoding; all others skip the switch.
                switch (type)
                {
                    case HOCHIKIDEVICES.ACB_E_ATG_E:
                        // The value is doubled and truncated, so 7.5 gives 15 and 7.7 also gives
                        // 15. Values from 0 to 127.5 fit a byte.
                        return (byte)(value * 2);
                }
                // Other device types return 0, which also encodes a zero gradient, so the result
                // does not show whether the type was supported.
                return 0;
            }
        }
    }
}
