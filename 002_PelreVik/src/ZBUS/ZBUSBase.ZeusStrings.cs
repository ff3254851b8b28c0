/*
 * Translates between enum codes and their text names for relay algorithms, a reserve-channel type,
 * two controller mode sets, loop and zone types, user access levels, address lines and device
 * types, and answers a few panel and router type checks. Most kinds have a forward switch from
 * code to text and a reverse switch from text to code. Both switches must list the same constants
 * so that a value written out as text reads back as the same code. The methods keep no state and
 * are linked only by the string constants they share, so calls can come in any order. Unknown
 * input never throws; each switch falls back to a fixed code or text.
 */
namespace ZBUS
{
    public static partial class ZBUSBase
    {

        #region Перечисления (транзитом)

        #region Режимы работы реле

        /// <summary>
        /// Parses a relay algorithm name. Five names are literals here and in
        /// GetAlgorithmStringByCode rather than constants, so changing their wording means editing
        /// both switches together. Null and any unmatched text fall to default and give NO_USE, the
        /// same result as the explicit not-used text, so a misspelled name reads as unused.
        /// </summary>
        public static ZEUS_RELAY_ALGORITHMS GetCodeByAlgorithmString(string str)
        {

            // A string switch compares exact ordinal text, so a different letter case or a
            // trailing space in the input prevents a match. C# also rejects two case labels with
            // the same value, so a new ZRMSTR_ constant may not repeat any literal here.
            switch (str)
            {
                case "Не используется": return ZEUS_RELAY_ALGORITHMS.NO_USE;
                case ZRMSTR_PCN: return ZEUS_RELAY_ALGORITHMS.PCN;
                case ZRMSTR_LIGHT_ANNOUNCIATOR: return ZEUS_RELAY_ALGORITHMS.LIGHT_ANNOUNCIATOR;
                case ZRMSTR_SOUND_ANNOUNCIATOR: return ZEUS_RELAY_ALGORITHMS.SOUND_ANNOUNCIATOR;
                case "Тревога": return ZEUS_RELAY_ALGORITHMS.ALARM;
                case ZRMSTR_FAULT: return ZEUS_RELAY_ALGORITHMS.FAULT;
                case "Поставлено на охрану": return ZEUS_RELAY_ALGORITHMS.GUARDING_ON;
                case "Снято с охраны": return ZEUS_RELAY_ALGORITHMS.GUARDING_OFF;
                case "Саботаж": return ZEUS_RELAY_ALGORITHMS.SABOTAGE;
                case ZRMSTR_INFORMATION_FAULT: return ZEUS_RELAY_ALGORITHMS.INFORMATION_FAULT;
                case ZRMSTR_REMOTE_CONTROL: return ZEUS_RELAY_ALGORITHMS.REMOTE_CONTROL;
                default: return ZEUS_RELAY_ALGORITHMS.NO_USE;
            }
        }

        /// <summary>
        /// Inverse of GetCodeByAlgorithmString. Each of the eleven named codes maps to the same
        /// text the parser matches, so going from code to text and back returns the input. A value
        /// outside the named members, for example one cast from an integer, falls to default and
        /// gives the not-used text, which parses back as NO_USE.
        /// </summary>
        public static string GetAlgorithmStringByCode(ZEUS_RELAY_ALGORITHMS alg)
        {
            switch (alg)
            {
                case ZEUS_RELAY_ALGORITHMS.NO_USE: return "Не используется";
                case ZEUS_RELAY_ALGORITHMS.PCN: return ZRMSTR_PCN;
                case ZEUS_RELAY_ALGORITHMS.LIGHT_ANNOUNCIATOR: return ZRMSTR_LIGHT_ANNOUNCIATOR;
                case ZEUS_RELAY_ALGORITHMS.SOUND_ANNOUNCIATOR: return ZRMSTR_SOUND_ANNOUNCIATOR;
                case ZEUS_RELAY_ALGORITHMS.ALARM: return "Тревога";
                case ZEUS_RELAY_ALGORITHMS.FAULT: return ZRMSTR_FAULT;
                case ZEUS_RELAY_ALGORITHMS.GUARDING_ON: return "Поставлено на охрану";
                case ZEUS_RELAY_ALGORITHMS.GUARDING_OFF: return "Снято с охраны";
                case ZEUS_RELAY_ALGORITHMS.SABOTAGE: return "Саботаж";
                case ZEUS_RELAY_ALGORITHMS.INFORMATION_FAULT: return ZRMSTR_INFORMATION_FAULT;
                case ZEUS_RELAY_ALGORITHMS.REMOTE_CONTROL: return ZRMSTR_REMOTE_CONTROL;
                default: return "Не используется";
            }
        }
        #endregion

        #region Тип резервного канала ПР КЛО, Линия СРШС
        /// <summary>
        /// There is only one case, and it sets the value the variable already holds, so every
        /// input, including null and unknown text, returns PR_D_CONT.
        /// </summary>
        public static ZEUS_PR_KLO_TYPE GetZeusCodeBysKloPRString(string txt)
        {
            ZEUS_PR_KLO_TYPE typ = ZEUS_PR_KLO_TYPE.PR_D_CONT;
            if (txt != null)
            {
                switch (txt)
                {
                    case CSTR_PR_D_CONT:
                        typ = ZEUS_PR_KLO_TYPE.PR_D_CONT;
                        break;

                }
            }
            return typ;
        }

        /// <summary>
        /// Mirrors the parser above: the starting value and the single case agree, so every code
        /// gives CSTR_PR_D_CONT. A new enum member needs a case both here and in
        /// GetZeusCodeBysKloPRString to get its own text.
        /// </summary>
        public static string GetZeusKloPRStringByCode(ZEUS_PR_KLO_TYPE typ)
        {
            string txt = CSTR_PR_D_CONT;
            switch (typ)
            {
                case ZEUS_PR_KLO_TYPE.PR_D_CONT:
                    txt = CSTR_PR_D_CONT;
                    break;

            }
            return txt;
        }
        #endregion

        #region Режимы работы КЧ
        /// <summary>
        /// Names a CB mode. An unlisted code gives the fixed text "Неизвестен", which
        /// GetZeusCBTypeCodeByString does not match unless a ZCBMODE_ constant has that exact text.
        /// Such a code therefore reads back as CB_100 rather than as itself.
        /// </summary>
        public static string GetZeusCBStringByTypeCode(ZEUS_CB_TYPE type)
        {
            switch (type)
            {
                case ZEUS_CB_TYPE.CB_100: return ZCBMODE_100;
                case ZEUS_CB_TYPE.CB_101: return ZCBMODE_101;
                case ZEUS_CB_TYPE.CB_110: return ZCBMODE_110;
                case ZEUS_CB_TYPE.CB_111: return ZCBMODE_111;

                case ZEUS_CB_TYPE.CB_200: return ZCBMODE_200;
                case ZEUS_CB_TYPE.CB_201: return ZCBMODE_201;
                case ZEUS_CB_TYPE.CB_220: return ZCBMODE_220;
                case ZEUS_CB_TYPE.CB_221: return ZCBMODE_221;
                case ZEUS_CB_TYPE.CB_300: return ZCBMODE_300;
                case ZEUS_CB_TYPE.CB_301: return ZCBMODE_301;
                case ZEUS_CB_TYPE.CB_330: return ZCBMODE_330;
                case ZEUS_CB_TYPE.CB_331: return ZCBMODE_331;
                default: return "Неизвестен";
            }
        }

        /// <summary>
        /// Reverse of GetZeusCBStringByTypeCode over the same twelve codes. Null and unmatched text
        /// give CB_100, which is also a real mode, so a caller cannot tell a failed parse from a
        /// stored CB_100.
        /// </summary>
        public static ZEUS_CB_TYPE GetZeusCBTypeCodeByString(string type)
        {
            switch (type)
            {
                case ZCBMODE_100: return ZEUS_CB_TYPE.CB_100;
                case ZCBMODE_101: return ZEUS_CB_TYPE.CB_101;
                case ZCBMODE_110: return ZEUS_CB_TYPE.CB_110;
                case ZCBMODE_111: return ZEUS_CB_TYPE.CB_111;

                case ZCBMODE_200: return ZEUS_CB_TYPE.CB_200;
                case ZCBMODE_201: return ZEUS_CB_TYPE.CB_201;
                case ZCBMODE_220: return ZEUS_CB_TYPE.CB_220;
                case ZCBMODE_221: return ZEUS_CB_TYPE.CB_221;
                case ZCBMODE_300: return ZEUS_CB_TYPE.CB_300;
                case ZCBMODE_301: return ZEUS_CB_TYPE.CB_301;
                case ZCBMODE_330: return ZEUS_CB_TYPE.CB_330;
                case ZCBMODE_331: return ZEUS_CB_TYPE.CB_331;
                default: return ZEUS_CB_TYPE.CB_100;
            }
        }

        #endregion

        #region Режимы работы ПКЛ

        /// <summary>
        /// Follows the same pattern as the CB methods for the eight KLO modes, and unlisted codes
        /// again give "Неизвестен". Keep this case list equal to the one in
        /// GetZeusKLOTypeCodeByString.
        /// </summary>
        public static string GetZeusKLOStringByTypeCode(ZEUS_KLO_TYPE type)
        {
            switch (type)
            {
                case ZEUS_KLO_TYPE.KLO_101: return ZKLOMODE_101;
                case ZEUS_KLO_TYPE.KLO_111: return ZKLOMODE_111;
                case ZEUS_KLO_TYPE.KLO_202: return ZKLOMODE_202;
                case ZEUS_KLO_TYPE.KLO_222: return ZKLOMODE_222;
                case ZEUS_KLO_TYPE.KLO_302: return ZKLOMODE_302;
                case ZEUS_KLO_TYPE.KLO_303: return ZKLOMODE_303;
                case ZEUS_KLO_TYPE.KLO_332: return ZKLOMODE_332;
                case ZEUS_KLO_TYPE.KLO_333: return ZKLOMODE_333;
                default: return "Неизвестен";
            }
        }

        /// <summary>
        /// Null and unmatched text give KLO_101, the first listed mode. For example, the
        /// "Неизвестен" fallback from GetZeusKLOStringByTypeCode reads back as KLO_101 unless a
        /// ZKLOMODE_ constant has that text.
        /// </summary>
        public static ZEUS_KLO_TYPE GetZeusKLOTypeCodeByString(string type)
        {
            switch (type)
            {
                case ZKLOMODE_101: return ZEUS_KLO_TYPE.KLO_101;
                case ZKLOMODE_111: return ZEUS_KLO_TYPE.KLO_111;
                case ZKLOMODE_202: return ZEUS_KLO_TYPE.KLO_202;
                case ZKLOMODE_222: return ZEUS_KLO_TYPE.KLO_222;
                case ZKLOMODE_302: return ZEUS_KLO_TYPE.KLO_302;
                case ZKLOMODE_303: return ZEUS_KLO_TYPE.KLO_303;
                case ZKLOMODE_332: return ZEUS_KLO_TYPE.KLO_332;
                case ZKLOMODE_333: return ZEUS_KLO_TYPE.KLO_333;
                default: return ZEUS_KLO_TYPE.KLO_101;
            }

        }

        #endregion
        #region Типы шлейфа
        /// <summary>
        /// The control type uses the literal "Контроля", the same text the zone methods use for
        /// ZEUSZONE_CONTROL. Editing it here needs the matching edit in
        /// GetZeusLoopTypeCodeByString. ZEUSLOOP_NOT_USED has no case, so it reaches default and
        /// gets the not-used text.
        /// </summary>
        public static string GetZeusLoopTypeStringByCode(ZEUS_LOOP_TYPE type)
        {
            switch (type)
            {
                case ZEUS_LOOP_TYPE.ZEUSLOOP_GUARD: return ZLOOPTYPE_GUARD;
                case ZEUS_LOOP_TYPE.ZEUSLOOP_ENTEREXIT: return ZLOOPTYPE_ENTEREXIT;
                case ZEUS_LOOP_TYPE.ZEUSLOOP_PASS: return ZLOOPTYPE_PASS;
                case ZEUS_LOOP_TYPE.ZEUSLOOP_ALARM: return ZLOOPTYPE_ALARM;
                case ZEUS_LOOP_TYPE.ZEUSLOOP_QUIET_ALARM: return ZLOOPTYPE_QUIET_ALARM;
                case ZEUS_LOOP_TYPE.ZEUSLOOP_CONTROL: return "Контроля";
                case ZEUS_LOOP_TYPE.ZEUSLOOP_INFORMATION: return ZLOOPTYPE_INFORMATION;
                default: return "Не используется";
            }
        }

        /// <summary>
        /// Null and unmatched text, including the not-used text from the method above, give
        /// ZEUSLOOP_NOT_USED. That member therefore survives a round trip through the default
        /// branches in both directions, as long as no ZLOOPTYPE_ constant equals that text.
        /// </summary>
        public static ZEUS_LOOP_TYPE GetZeusLoopTypeCodeByString(string type)
        {
            switch (type)
            {
                case ZLOOPTYPE_GUARD: return ZEUS_LOOP_TYPE.ZEUSLOOP_GUARD;
                case ZLOOPTYPE_ENTEREXIT: return ZEUS_LOOP_TYPE.ZEUSLOOP_ENTEREXIT;
                case ZLOOPTYPE_PASS: return ZEUS_LOOP_TYPE.ZEUSLOOP_PASS;
                case ZLOOPTYPE_ALARM: return ZEUS_LOOP_TYPE.ZEUSLOOP_ALARM;
                case ZLOOPTYPE_QUIET_ALARM: return ZEUS_LOOP_TYPE.ZEUSLOOP_QUIET_ALARM;
                case "Контроля": return ZEUS_LOOP_TYPE.ZEUSLOOP_CONTROL;
                case ZLOOPTYPE_INFORMATION: return ZEUS_LOOP_TYPE.ZEUSLOOP_INFORMATION;
                default: return ZEUS_LOOP_TYPE.ZEUSLOOP_NOT_USED;
            }
        }

        #endregion

        #region Типы ШС
        /// <summary>
        /// Four named zone types plus a fallback. Any other code, ZEUSZONE_UNKNOWN among them,
        /// gives ZZONETYPE_UNKNOWN.
        /// </summary>
        public static string GetZeusZoneTypeStringByCode(ZEUS_ZONE_TYPE type)
        {
            switch (type)
            {
                case ZEUS_ZONE_TYPE.ZEUSZONE_ALARM: return ZZONETYPE_ALARM;
                case ZEUS_ZONE_TYPE.ZEUSZONE_CONTROL: return "Контроля";
                case ZEUS_ZONE_TYPE.ZEUSZONE_GUARD: return ZZONETYPE_GUARD;
                case ZEUS_ZONE_TYPE.ZEUSZONE_INFORMATIONAL: return ZZONETYPE_INFORMATIONAL;
                default: return ZZONETYPE_UNKNOWN;
            }
        }

        /// <summary>
        /// Null and unmatched text give ZEUSZONE_UNKNOWN. ZZONETYPE_UNKNOWN also reaches this
        /// default as long as it differs from the four listed texts, so unknown stays unknown in
        /// both directions.
        /// </summary>
        public static ZEUS_ZONE_TYPE GetZeusZoneTypeCodeByString(string type)
        {
            switch (type)
            {
                case ZZONETYPE_ALARM: return ZEUS_ZONE_TYPE.ZEUSZONE_ALARM;
                case "Контроля": return ZEUS_ZONE_TYPE.ZEUSZONE_CONTROL;
                case ZZONETYPE_GUARD: return ZEUS_ZONE_TYPE.ZEUSZONE_GUARD;
                case ZZONETYPE_INFORMATIONAL: return ZEUS_ZONE_TYPE.ZEUSZONE_INFORMATIONAL;
                default: return ZEUS_ZONE_TYPE.ZEUSZONE_UNKNOWN;
            }

        }

        #endregion

        #region Тип пользователя

        /// <summary>
        /// A code outside the five named access levels gives a literal fallback text, which
        /// GetZeusUserCodeByString does not list among its cases.
        /// </summary>
        public static string GetZeusUserStringByCode(ZEUS_USER_ACCESS access)
        {
            switch (access)
            {
                case ZEUS_USER_ACCESS.ZEUS_USER_ADMINISTRATOR: return ZEUSUSER_ADMINISTRATOR;
                case ZEUS_USER_ACCESS.ZEUS_USER_OPERATOR: return ZEUSUSER_OPERATOR;
                case ZEUS_USER_ACCESS.ZEUS_USER_SYSTEM_OPERATOR: return ZEUSUSER_SYSTEM_OPERATOR;
                case ZEUS_USER_ACCESS.ZEUS_USER_USER: return ZEUSUSER_USER;
                case ZEUS_USER_ACCESS.ZEUS_USER_PROTECTION: return ZEUSUSER_PROTECTION;
                default: return "Уровень не определен";
            }
        }

        /// <summary>
        /// Null and unmatched text, including the fallback text above, give ZEUS_USER_PROTECTION,
        /// the same code the ZEUSUSER_PROTECTION case returns. Any unrecognised level is therefore
        /// read as that level.
        /// </summary>
        public static ZEUS_USER_ACCESS GetZeusUserCodeByString(string access)
        {
            switch (access)
            {
                case ZEUSUSER_ADMINISTRATOR: return ZEUS_USER_ACCESS.ZEUS_USER_ADMINISTRATOR;
                case ZEUSUSER_OPERATOR: return ZEUS_USER_ACCESS.ZEUS_USER_OPERATOR;
                case ZEUSUSER_SYSTEM_OPERATOR: return ZEUS_USER_ACCESS.ZEUS_USER_SYSTEM_OPERATOR;
                case ZEUSUSER_USER: return ZEUS_USER_ACCESS.ZEUS_USER_USER;
                case ZEUSUSER_PROTECTION: return ZEUS_USER_ACCESS.ZEUS_USER_PROTECTION;
                default: return ZEUS_USER_ACCESS.ZEUS_USER_PROTECTION;
            }
        }
        #endregion


        #region Контроллер шлейфов КЧУ

        /// <summary>
        /// Parses the address-line choice into one of four codes. Null and unmatched text keep the
        /// initial AL1, so AL1 is also the answer for bad input.
        /// </summary>
        public static KCHU_ADDRESS_LINE GetKchUAddressLineCodByString(string tt)
        {
            KCHU_ADDRESS_LINE al = KCHU_ADDRESS_LINE.AL1;
            if (tt != null)
            {
                switch (tt)
                {
                    case KCHU_STR_AL1:
                        al = KCHU_ADDRESS_LINE.AL1;
                        break;
                    case KCHU_STR_AL2:
                        al = KCHU_ADDRESS_LINE.AL2;
                        break;
                    case KCHU_STR_BOTH:
                        al = KCHU_ADDRESS_LINE.BOTH;
                        break;
                    case KCHU_STR_RING:
                        al = KCHU_ADDRESS_LINE.RING;
                        break;
                }
            }
            return al;
        }

        /// <summary>
        /// Reverse of GetKchUAddressLineCodByString for the same four codes. A code with no case
        /// leaves txt at its initial empty text instead of a fallback name.
        /// </summary>
        public static string GetKchUAddressLinetringByCode(KCHU_ADDRESS_LINE tt)
        {
            string txt = "";
            switch (tt)
            {
                case KCHU_ADDRESS_LINE.AL1:
                    txt = KCHU_STR_AL1;
                    break;
                case KCHU_ADDRESS_LINE.AL2:
                    txt = KCHU_STR_AL2;
                    break;
                case KCHU_ADDRESS_LINE.BOTH:
                    txt = KCHU_STR_BOTH;
                    break;
                case KCHU_ADDRESS_LINE.RING:
                    txt = KCHU_STR_RING;
                    break;
            }
            return txt;
        }

        #endregion

        #region Определение типа панели
        /// <summary>
        /// True for both PHE0_C and PHE0_E, so it equals IsCPanel(x) || IsEPanel(x); every other
        /// PH_CB_TYPE value gives false.
        /// </summary>
        public static bool IsPEPanel(PH_CB_TYPE tCB)
        {
            bool res = false;
            switch (tCB)
            {
                case PH_CB_TYPE.PHE0_C:
                case PH_CB_TYPE.PHE0_E:
                    res = true;
                    break;
                default: res = false;
                    break;
            }
                return res;
        }

        /// <summary>
        /// True only for PHE0_C, one half of what IsPEPanel accepts.
        /// </summary>
        public static bool IsCPanel(PH_CB_TYPE tCB)
        {
            bool res = false;

            switch (tCB)
            {
                case PH_CB_TYPE.PHE0_C:
                    res = true;
                    break;
                default: res = false;
                    break;
            }

            return res;
        }

        /// <summary>
        /// True only for PHE0_E, the other half of what IsPEPanel accepts.
        /// </summary>
        public static bool IsEPanel(PH_CB_TYPE tCB)
        {
            bool res = false;
            switch (tCB)
            {
                case PH_CB_TYPE.PHE0_E:
                    res = true;
                    break;
                default: res = false;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Unlike the panel checks, the router checks take a DEVICES value. PH_E_ROUTER is the only
        /// value for which this returns true.
        /// </summary>
        public static bool IsERouter(DEVICES dev)
        {
            return dev == DEVICES.PH_E_ROUTER;
        }

        /// <summary>
        /// Matches PH_ROUTER, the router code with no E in its name. PH_E_ROUTER gives false here.
        /// </summary>
        public static bool IsCRouter(DEVICES dev)
        {
            return dev == DEVICES.PH_ROUTER;
        }

        #endregion

        #region Строки типа устройств
        /// <summary>
        /// Short labels with the SADEVSTR_ prefix. Codes without an entry, including PHE panels not
        /// listed, return "-" instead of the unknown-device text used by the other methods.
        /// </summary>
        public static string GetTypeAStringByCodeP(DEVICES devtype)
        {
            // Several labels here are literals that also appear in GetSmallStringByCodeP_J and
            // GetSmallStringByCodeP, which are edited separately. MODBUS_ADAPTER_RW and
            // MODBUS_ADAPTER_RO both give "Адаптер", so this label cannot tell them apart, and
            // GetCodeByTypeStringP reads it as MODBUS_ADAPTER_RO.
            switch (devtype)
            {
                case DEVICES.ARIADNA_PANEL: return "СОУЭ";
                case DEVICES.FEM_AUTONOMOUS: return SADEVSTR_FEM_AUTONOMOUS;
                case DEVICES.FEM_FOAM: return "СБ-П";
                case DEVICES.FEM_GAS: return "СБ-Г";
                case DEVICES.FEM_STORY: return SADEVSTR_FEM_STORY;
                case DEVICES.FEM_WATER: return "СБ-В";
                case DEVICES.HOCHIKI_LC: return "КШ";
                case DEVICES.UNITEST_LC: return SADEVSTR_UNITEST_LC;
                case DEVICES.PDP8_PANEL: return "ПДП8";
                case DEVICES.PH_INPUT: return "АМ(в)";
                case DEVICES.PH_INPUT_CD: return "АМ(сд)";
                case DEVICES.PH_OUTPUT_RELAY: return SADEVSTR_PH_OUTPUT_RELAY;
                case DEVICES.PH_OUTPUT_VOLTAGE: return SADEVSTR_PH_OUTPUT_VOLTAGE;
                case DEVICES.PH_ROUTER: return "К";
                case DEVICES.PH_E_ROUTER: return SADEVSTR_PH_E_ROUTER;
                case DEVICES.PHE_C_PANEL: return "АППКУП-С";
                case DEVICES.PHE_E_PANEL: return "АППКУП-Е";
                case DEVICES.PUMP_STATION_3: return "БУНС-Н3";
                case DEVICES.PUMP_STATION_6: return "БУНС-Н6";
                case DEVICES.REMOTE_TABLE: return SADEVSTR_REMOTE_TABLE;
                case DEVICES.MODBUS_ADAPTER_RW: return "Адаптер";
                case DEVICES.MODBUS_ADAPTER_RTU: return SADEVSTR_MODBUS_ADAPTER_RTU;
                // Returns the DEVSTR_ long name rather than a short label, the same text
                // GetTypeStringByCodeP gives for this code.
                case DEVICES.MODBUS_ADAPTERMB_RW: return DEVSTR_MODBUSMB_ADAPTER;
                case DEVICES.MODBUS_ADAPTER_RO: return "Адаптер";
            }
            return "-";
        }

        /// <summary>
        /// Extension on DEVICES that gives the long device name. Each of the twenty-four listed
        /// codes returns text that GetCodeByTypeStringP maps back to the same code. FEM_STORY does
        /// this through its SDEVSTR_ label and MODBUS_ADAPTER_RO through the literal. Any other
        /// code gives the unknown-device text.
        /// </summary>
        public static string GetTypeStringByCodeP(this DEVICES devtype)
        {
            switch (devtype)
            {
                case DEVICES.ARIADNA_PANEL: return DEVSTR_ARIADNA;
                case DEVICES.FEM_AUTONOMOUS: return DEVSTR_FEM_AUTONOMOUS;
                case DEVICES.FEM_FOAM: return DEVSTR_FEM_FOAM;
                case DEVICES.FEM_GAS: return DEVSTR_FEM_GAS;
                case DEVICES.FEM_WATER: return DEVSTR_FEM_WATER;
                case DEVICES.FEM_STORY: return SDEVSTR_FEM_STORY;
                case DEVICES.HOCHIKI_LC: return DEVSTR_HOCHIKI_LC;
                case DEVICES.UNITEST_LC: return DEVSTR_UNITEST_LC;
                case DEVICES.PDP8_PANEL: return DEVSTR_PH_PDP8_PANEL;
                case DEVICES.PH_INPUT: return DEVSTR_PH_INPUT;
                case DEVICES.PH_INPUT_CD: return DEVSTR_PH_INPUT_CD;
                case DEVICES.PH_OUTPUT_RELAY: return DEVSTR_PH_OUTPUT_RELAY;
                case DEVICES.PH_OUTPUT_VOLTAGE: return DEVSTR_PH_OUTPUT_VOLTAGE;
                case DEVICES.PH_ROUTER: return DEVSTR_PH_ROUTER;
                case DEVICES.PHE_C_PANEL: return DEVSTR_PHE_C_PANEL;
                case DEVICES.PH_E_ROUTER: return DEVSTR_PH_E_ROUTER;
                case DEVICES.PHE_E_PANEL: return DEVSTR_PHE_E_PANEL;
                case DEVICES.PUMP_STATION_3: return DEVSTR_PUMP_STATION_3;
                case DEVICES.PUMP_STATION_6: return DEVSTR_PUMP_STATION_6;
                case DEVICES.REMOTE_TABLE: return DEVSTR_REMOTE_TABLE;
                case DEVICES.MODBUS_ADAPTER_RW: return DEVSTR_MODBUS_ADAPTER;
                case DEVICES.MODBUS_ADAPTER_RTU: return DEVSTR_MODBUS_ADAPTER_RTU;
                case DEVICES.MODBUS_ADAPTERMB_RW: return DEVSTR_MODBUSMB_ADAPTER;
                case DEVICES.MODBUS_ADAPTER_RO: return "Адаптер";
            }
            return "Неизвестное устройство";
        }


        /// <summary>
        /// Extension on string, so it can be called as text.GetCodeByTypeStringP(). On a null
        /// reference it still runs, and null matches no case, so it returns UNKNOWN. Most codes
        /// accept both the current DEVSTR_ name and an _OLD alternative, so text stored under
        /// either spelling reads back as the same code.
        /// </summary>
        public static DEVICES GetCodeByTypeStringP(this string str)
        {
            switch (str)
            {
                case DEVSTR_ARIADNA:
                case DEVSTR_ARIADNA_OLD: return DEVICES.ARIADNA_PANEL;
                case DEVSTR_FEM_AUTONOMOUS:
                case DEVSTR_FEM_AUTONOMOUS_OLD: return DEVICES.FEM_AUTONOMOUS;
                case DEVSTR_FEM_FOAM:
                case DEVSTR_FEM_FOAM_OLD:  return DEVICES.FEM_FOAM;
                case DEVSTR_FEM_GAS: 
                case DEVSTR_FEM_GAS_OLD: return DEVICES.FEM_GAS;
                case DEVSTR_FEM_WATER:
                case DEVSTR_FEM_WATER_OLD:  return DEVICES.FEM_WATER;
                case DEVSTR_HOCHIKI_LC:
                case DEVSTR_HOCHIKI_LC_OLD: return DEVICES.HOCHIKI_LC;
                case DEVSTR_UNITEST_LC:
                case DEVSTR_UNITEST_LC_OLD: return DEVICES.UNITEST_LC;
                case DEVSTR_PH_PDP8_PANEL:
                case DEVSTR_PH_PDP8_PANEL_OLD: return DEVICES.PDP8_PANEL;
                case DEVSTR_PH_INPUT:
                case DEVSTR_PH_INPUT_OLD: return DEVICES.PH_INPUT;
                case DEVSTR_PH_INPUT_CD: return DEVICES.PH_INPUT_CD;
                case DEVSTR_PH_OUTPUT_RELAY:
                case DEVSTR_PH_OUTPUT_RELAY_OLD: return DEVICES.PH_OUTPUT_RELAY;
                case DEVSTR_PH_OUTPUT_VOLTAGE:
                case DEVSTR_PH_OUTPUT_VOLTAGE_OLD: return DEVICES.PH_OUTPUT_VOLTAGE;
                case DEVSTR_PH_ROUTER:
                case DEVSTR_PH_ROUTER_OLD: return DEVICES.PH_ROUTER;
                case DEVSTR_PH_E_ROUTER:
                case DEVSTR_PH_E_ROUTER_OLD: return DEVICES.PH_E_ROUTER;
                case DEVSTR_PHE_C_PANEL:
                case DEVSTR_PHE_C_PANEL_OLD: return DEVICES.PHE_C_PANEL;
                case DEVSTR_PHE_E_PANEL:
                case DEVSTR_PHE_E_PANEL_OLD: return DEVICES.PHE_E_PANEL;
                case DEVSTR_PUMP_STATION_3:
                // The pump labels returned by the short-label methods are accepted here as well,
                // so those labels parse back to their codes.
                case "БУНС-Н3": return DEVICES.PUMP_STATION_3;
                case DEVSTR_PUMP_STATION_6:
                case "БУНС-Н6": return DEVICES.PUMP_STATION_6;
                // FEM_STORY has no long name of its own; GetTypeStringByCodeP gives its short label.
                case SDEVSTR_FEM_STORY: return DEVICES.FEM_STORY;
                case DEVSTR_REMOTE_TABLE:
                case DEVSTR_REMOTE_TABLE_OLD: return DEVICES.REMOTE_TABLE;
                case DEVSTR_MODBUS_ADAPTER_RTU: return DEVICES.MODBUS_ADAPTER_RTU;
                case DEVSTR_MODBUS_ADAPTER: return DEVICES.MODBUS_ADAPTER_RW;
                case DEVSTR_MODBUSMB_ADAPTER: return DEVICES.MODBUS_ADAPTERMB_RW;
                // This literal is the label both adapter codes get from GetTypeAStringByCodeP, and
                // the RO label from the two small-string methods. All of these parse to
                // MODBUS_ADAPTER_RO.
                case "Адаптер": return DEVICES.MODBUS_ADAPTER_RO;
            }
            // Null and any name matching no case end here.
            return DEVICES.UNKNOWN;
        }

        /// <summary>
        /// A short-label variant that differs from GetSmallStringByCodeP for a few codes. FOAM,
        /// GAS, WATER, HOCHIKI_LC and PH_ROUTER use literals here where that method uses SDEVSTR_
        /// constants, REMOTE_TABLE gives "T", and PH_E_ROUTER uses SDEVSTR_PH_E_ROUTER_J. Neither
        /// short method lists UNITEST_LC, PHE_C_PANEL or PHE_E_PANEL, so those codes get the
        /// unknown-device text.
        /// </summary>
        public static string GetSmallStringByCodeP_J(DEVICES devtype)
        {
            switch (devtype)
            {
                case DEVICES.ARIADNA_PANEL: return "СОУЭ";
                case DEVICES.FEM_AUTONOMOUS: return SDEVSTR_FEM_AUTONOMOUS;
                case DEVICES.FEM_FOAM: return "СБ-П";
                case DEVICES.FEM_GAS: return "СБ-Г";
                case DEVICES.FEM_STORY: return SDEVSTR_FEM_STORY;
                case DEVICES.FEM_WATER: return "СБ-В";
                case DEVICES.HOCHIKI_LC: return "КШ";
                case DEVICES.PDP8_PANEL: return "ПДП8";
                case DEVICES.PH_INPUT: return "АМ(в)";
                case DEVICES.PH_INPUT_CD: return "АМ(сд)";
                case DEVICES.PH_OUTPUT_RELAY: return SDEVSTR_PH_OUTPUT_RELAY;
                case DEVICES.PH_OUTPUT_VOLTAGE: return SDEVSTR_PH_OUTPUT_VOLTAGE;
                case DEVICES.PH_ROUTER: return "К";
                case DEVICES.PH_E_ROUTER: return SDEVSTR_PH_E_ROUTER_J;
                case DEVICES.PUMP_STATION_3: return "БУНС-Н3";
                case DEVICES.PUMP_STATION_6: return "БУНС-Н6";
                case DEVICES.REMOTE_TABLE: return "T";
                case DEVICES.MODBUS_ADAPTER_RW: return  SDEVSTR_MODBUS_ADAPTER;
                case DEVICES.MODBUS_ADAPTER_RTU: return  SDEVSTR_MODBUS_ADAPTER_RTU;
                case DEVICES.MODBUS_ADAPTERMB_RW: return "MB-A";
                case DEVICES.MODBUS_ADAPTER_RO: return "Адаптер";
                   
            }
            return "Неизвестное устройство";
        }

        /// <summary>
        /// Short labels built mostly from SDEVSTR_ constants. Of these labels, GetCodeByTypeStringP
        /// lists only SDEVSTR_FEM_STORY, the two pump labels and "Адаптер". Any other short label
        /// reads back as UNKNOWN unless it equals one of the long names listed there.
        /// </summary>
        public static string GetSmallStringByCodeP(DEVICES devtype)
        {
            switch (devtype)
            {
                case DEVICES.ARIADNA_PANEL: return "СОУЭ";
                case DEVICES.FEM_AUTONOMOUS: return SDEVSTR_FEM_AUTONOMOUS;
                case DEVICES.FEM_FOAM: return SDEVSTR_FEM_FOAM;
                case DEVICES.FEM_GAS: return SDEVSTR_FEM_GAS;
                case DEVICES.FEM_STORY: return SDEVSTR_FEM_STORY;
                case DEVICES.FEM_WATER: return SDEVSTR_FEM_WATER;
                case DEVICES.HOCHIKI_LC: return SDEVSTR_HOCHIKI_LC;
                case DEVICES.PDP8_PANEL: return "ПДП8";
                case DEVICES.PH_INPUT: return "АМ(в)";
                case DEVICES.PH_INPUT_CD: return "АМ(сд)";
                case DEVICES.PH_OUTPUT_RELAY: return SDEVSTR_PH_OUTPUT_RELAY;
                case DEVICES.PH_OUTPUT_VOLTAGE: return SDEVSTR_PH_OUTPUT_VOLTAGE;
                case DEVICES.PH_ROUTER: return SDEVSTR_PH_ROUTER;
                case DEVICES.PH_E_ROUTER: return SDEVSTR_PH_E_ROUTER;
                case DEVICES.PUMP_STATION_3: return "БУНС-Н3";
                case DEVICES.PUMP_STATION_6: return "БУНС-Н6";
                case DEVICES.REMOTE_TABLE: return SDEVSTR_REMOTE_TABLE;
                case DEVICES.MODBUS_ADAPTER_RW: return SDEVSTR_MODBUS_ADAPTER;
                case DEVICES.MODBUS_ADAPTER_RTU: return SDEVSTR_MODBUS_ADAPTER_RTU;
                case DEVICES.MODBUS_ADAPTERMB_RW: return "MB-A";
                case DEVICES.MODBUS_ADAPTER_RO: return "Адаптер";
            }
            return "Неизвестное устройство";
        }
        #endregion

        #endregion
    }
}
