/*
 * Converts between the strings shown in the interface and enum codes for device types,
 * software-version support, remote memory sensor types, PH board modes and pump-station modes, and
 * also classifies device types. Each conversion is a switch lookup, and most come in forward and
 * reverse pairs. Unknown input never throws: every lookup falls back to a fixed default code or
 * string. Device names are converted in two steps: the long name is first matched to a DEVICES
 * code, and GetSmallStringByCodeP then turns that code into the short string. The methods are
 * static and share no state, so they can be called in any order.
 */
using System.Xml.Serialization;


namespace ZBUS
{
    public static partial class ZBUSBase
    {
        // Получить короткую строку типа прибора/ИУ от длинной
        public static string GetSmallStringByTypeStringP(string str)
        {
            // A string switch matches exactly and is case-sensitive. A null or unmatched name
            // falls to default, so it yields the short string for DEVICES.UNKNOWN rather than an
            // exception.
            switch (str)
            {
                case DEVSTR_ARIADNA:
                    return GetSmallStringByCodeP(DEVICES.ARIADNA_PANEL);
                case DEVSTR_FEM_AUTONOMOUS:
                    return GetSmallStringByCodeP(DEVICES.FEM_AUTONOMOUS);
                case DEVSTR_FEM_FOAM:
                    return GetSmallStringByCodeP(DEVICES.FEM_FOAM);
                case DEVSTR_FEM_GAS:
                    return GetSmallStringByCodeP(DEVICES.FEM_GAS);
                case DEVSTR_FEM_WATER:
                    return GetSmallStringByCodeP(DEVICES.FEM_WATER);
                case DEVSTR_HOCHIKI_LC:
                    return GetSmallStringByCodeP(DEVICES.HOCHIKI_LC);
                case DEVSTR_UNITEST_LC:
                    return GetSmallStringByCodeP(DEVICES.UNITEST_LC);
                case DEVSTR_PH_PDP8_PANEL:
                    return GetSmallStringByCodeP(DEVICES.PDP8_PANEL);
                case DEVSTR_PH_INPUT:
                    return GetSmallStringByCodeP(DEVICES.PH_INPUT);
                case DEVSTR_PH_INPUT_CD:
                // The relay-output name falls through to the PH_INPUT_CD code, so it gets the same
                // short string as a CD input. The two device kinds cannot be told apart from this
                // method's result.
                case DEVSTR_PH_OUTPUT_RELAY:
                    return GetSmallStringByCodeP(DEVICES.PH_INPUT_CD);
                case DEVSTR_PH_OUTPUT_VOLTAGE:
                    return GetSmallStringByCodeP(DEVICES.PH_OUTPUT_VOLTAGE);
                case DEVSTR_PH_ROUTER:
                    return GetSmallStringByCodeP(DEVICES.PH_ROUTER);
                case DEVSTR_PH_E_ROUTER:
                    return GetSmallStringByCodeP(DEVICES.PH_E_ROUTER);
                case DEVSTR_PUMP_STATION_3:
                    return GetSmallStringByCodeP(DEVICES.PUMP_STATION_3);
                case DEVSTR_PUMP_STATION_6:
                    return GetSmallStringByCodeP(DEVICES.PUMP_STATION_6);
                case DEVSTR_REMOTE_TABLE:
                    return GetSmallStringByCodeP(DEVICES.REMOTE_TABLE);
                case DEVSTR_MODBUS_ADAPTER_RTU:
                    return GetSmallStringByCodeP(DEVICES.MODBUS_ADAPTER_RTU);
                case DEVSTR_MODBUS_ADAPTER:
                    return GetSmallStringByCodeP(DEVICES.MODBUS_ADAPTER_RW);
                // This is a third adapter variant, separate from the RTU and RW entries above; it
                // maps to MODBUS_ADAPTERMB_RW.
                case DEVSTR_MODBUSMB_ADAPTER:                       // Посейдон-Н-К-А(з)
                    return GetSmallStringByCodeP(DEVICES.MODBUS_ADAPTERMB_RW);
                // УСТАРЕВШЕЕ ОПРЕДЕЛЕНИЕ ТИПА АДАПТЕРА C ПРЕДЫДУЩИХ ВЕРСИЙ  
                case "Адаптер":                     
                    return GetSmallStringByCodeP(DEVICES.MODBUS_ADAPTER_RO);
                default:
                    return GetSmallStringByCodeP(DEVICES.UNKNOWN);
            }
        }


        ///////////////////////////////////////////////////////////////////////////////////////////
        // получить код версии ПО из строки ИНТЕРФЕЙСА
        public static NUM_PR_CB_TYPE GetNumCodeByCBPRString(string txt)
        {
            // The default is the same code that the V.5.03 text gives, so null or unrecognised
            // text is treated as V.5.03.
            NUM_PR_CB_TYPE ret = NUM_PR_CB_TYPE.PR_3_ASK;
            // For example, "Начиная с версии V.5.01" gives PR_0_ASK, while an empty string matches
            // no case and keeps PR_3_ASK.
            switch (txt)
            {
                case "Начиная с версии V.5.01":
                    ret = NUM_PR_CB_TYPE.PR_0_ASK;
                    break;
                case "Начиная с версии V.5.03":
                    ret = NUM_PR_CB_TYPE.PR_3_ASK;
                    break;
            }
            return ret;
        }

        // получить строку поддержки версии ПО
        public static string GetCBPRStringByNumCode(NUM_PR_CB_TYPE typ)
        {
            // Any NUM_PR_CB_TYPE value not listed below yields the V.5.03 text, which
            // GetNumCodeByCBPRString maps back to PR_3_ASK.
            string ret = "Начиная с версии V.5.03";
            switch (typ)
            {
                case NUM_PR_CB_TYPE.PR_0_ASK:
                    ret = "Начиная с версии V.5.01";
                    break;
                case NUM_PR_CB_TYPE.PR_3_ASK:
                    ret = "Начиная с версии V.5.03";
                    break;
            }
            return ret;
        }
        ///////////////////////////////////////////////////////////////////////////////////////////
        // получить код версии ПО из строки ИНТЕРФЕЙСА
        public static NUM_PR_AM_TYPE GetNumCodeByAMPRString(string txt)
        {
            // In this method the default matches the V.5.01 code (PR_T_ASK), unlike the CB
            // version, whose default matches V.5.03. So null or unknown text here means V.5.01.
            NUM_PR_AM_TYPE ret = NUM_PR_AM_TYPE.PR_T_ASK;
            switch (txt)
            {
                case "Начиная с версии V.5.01":
                    ret = NUM_PR_AM_TYPE.PR_T_ASK;
                    break;
                // The same two interface strings serve both the CB and AM lists, but the codes
                // differ. Here V.5.03 maps to PR_K_ASK, and there it maps to PR_3_ASK.
                case "Начиная с версии V.5.03":
                    ret = NUM_PR_AM_TYPE.PR_K_ASK;
                    break;
            }
            return ret;
        }

        // получить строку поддержки версии ПО
        public static string GetAMPRStringByNumCode(NUM_PR_AM_TYPE typ)
        {
            // The fallback text is V.5.03, but GetNumCodeByAMPRString falls back to PR_T_ASK. An
            // unlisted enum value therefore becomes the V.5.03 text here and then PR_K_ASK when
            // parsed back, so it does not round-trip to itself.
            string ret = "Начиная с версии V.5.03";
            switch (typ)
            {
                case NUM_PR_AM_TYPE.PR_T_ASK:
                    ret = "Начиная с версии V.5.01";
                    break;
                case NUM_PR_AM_TYPE.PR_K_ASK:
                    ret = "Начиная с версии V.5.03";
                    break;
            }
            return ret;
        }
        ///////////////////////////////////////////////////////////////////////////////////////////
        // получить код СД выносной памяти из строки интерфейса
        public static AM_CD_TYPE GetNumCodeByAMCDString(string txt)
        {
            // Null or unrecognised text gives AMCD_Massa_GOTB. The first case below repeats this
            // default, so explicit and unknown input give the same result.
            AM_CD_TYPE ret = AM_CD_TYPE.AMCD_Massa_GOTB;
            switch (txt)
            {
                // The case labels are the string constants that share names with the AM_CD_TYPE
                // members, and the reverse method below uses the same pairs. For the six listed
                // values, converting to a string and back returns the starting value.
                case AMCD_Massa_GOTB:
                    ret = AM_CD_TYPE.AMCD_Massa_GOTB;
                    break;
                case AMCD_T:
                    ret = AM_CD_TYPE.AMCD_T;
                    break;
                case AMCD_P_T:
                    ret = AM_CD_TYPE.AMCD_P_T;
                    break;
                case AMCD_P_P:
                    ret = AM_CD_TYPE.AMCD_P_P;
                    break;
                case AMCD_A:
                    ret = AM_CD_TYPE.AMCD_A;
                    break;
                case AMCD_H_Water:
                    ret = AM_CD_TYPE.AMCD_H_Water;
                    break;
            }
            return ret;
        }

        // получить строку описания СД выносной памяти
        public static string GetAMCDStringByNumCode(AM_CD_TYPE typ)
        {
            // Enum values outside the six cases below fall back to the AMCD_Massa_GOTB text,
            // matching the parse default above.
            string ret = AMCD_Massa_GOTB;
            switch (typ)
            {
                case AM_CD_TYPE.AMCD_Massa_GOTB:
                    ret = AMCD_Massa_GOTB;
                    break;
                case AM_CD_TYPE.AMCD_T:
                    ret = AMCD_T;
                    break;
                case AM_CD_TYPE.AMCD_P_T:
                    ret = AMCD_P_T;
                    break;
                case AM_CD_TYPE.AMCD_P_P:
                    ret = AMCD_P_P;
                    break;
                case AM_CD_TYPE.AMCD_A:
                    ret = AMCD_A;
                    break;
                case AM_CD_TYPE.AMCD_H_Water:
                    ret = AMCD_H_Water;
                    break;
            }
            return ret;
        }


        ///////////////////////////////////////////////////////////////////////////////////////////
        public static string GetPHCBStringByTypeCode(PH_CB_TYPE type)
        {
            // Only PHE0_C and PHE0_E have their own text. Any other PH_CB_TYPE value returns the
            // PHE0_C string.
            switch (type)
            {
                case PH_CB_TYPE.PHE0_C:
                    return PHMODE_PHPT0_C;
                case PH_CB_TYPE.PHE0_E:
                    return PHMODE_PHPT0_E;
            }
            return PHMODE_PHPT0_C;
        }

        public static PH_CB_TYPE GetPHCBTypeCodeByString(string type)
        {
            // Null or unmatched text returns PHE0_C, the same default as the method above.
            switch (type)
            {
                case PHMODE_PHPT0_C:
                // The _OLD strings are accepted as input but never produced by
                // GetPHCBStringByTypeCode. A value read in the old form and written back is stored
                // in the current form.
                case PHMODE_PHPT0_C_OLD:
                    return PH_CB_TYPE.PHE0_C;
                case PHMODE_PHPT0_E:
                case PHMODE_PHPT0_E_OLD:
                    return PH_CB_TYPE.PHE0_E;
            }
            return PH_CB_TYPE.PHE0_C;
        }

        public static string GetPSModeString(PUMP_STATION_MODE mode)
        {
            // Any mode not listed, including PSMODE_UNKNOWN, gets PSMODESTR_UNKNOWN.
            switch (mode)
            {
                case PUMP_STATION_MODE.PSMODE_2MFP_RPN_3VALVES:
                    return PSMODESTR_2MFP_RPN_3VALVES;
                case PUMP_STATION_MODE.PSMODE_3MFP_RFP_JOCKEY_DRENAGE:
                    return PSMODESTR_3MFP_RFP_JOCKEY_DRENAGE;
                case PUMP_STATION_MODE.PSMODE_4MFP_RFP_DRENAGE:
                    return PSMODESTR_4MFP_RFP_DRENAGE;
                case PUMP_STATION_MODE.PSMODE_4MFP_RFP_JOCKEY:
                    return PSMODESTR_4MFP_RFP_JOCKEY;
                case PUMP_STATION_MODE.PSMODE_5MFP_RFP:
                    return PSMODESTR_5MFP_RFP;
                case PUMP_STATION_MODE.PSMODE_ACCUMULATOR_TANK:
                    return PSMODESTR_ACCUMULATOR_TANK;
                case PUMP_STATION_MODE.PSMODE_2OPN_RPN_JOCKEY:
                    return PSMODESTR_2OPN_RPN_JOCKEY;
                case PUMP_STATION_MODE.PSMODE_OPN_RPN_2JOCKEY:
                    return PSMODESTR_OPN_RPN_2JOCKEY;
                case PUMP_STATION_MODE.PSMODE_OPN2_RPN_JOCKEY_DP2:
                    return PSMODESTR_OPN2_RPN_JOCKEY_DP2;
                case PUMP_STATION_MODE.PSMODE_AIR_DIRECTION:
                    return PSMODESTR_AIR_DIRECTION;
                case PUMP_STATION_MODE.PSMODE_BASE:
                    return PSMODESTR_BASE;
                case PUMP_STATION_MODE.PSMODE_BUTCHER_PUMP_1:
                    return PSMODESTR_BUTCHER_PUMP_1;
                case PUMP_STATION_MODE.PSMODE_BUTCHER_PUMP_2:
                    return PSMODESTR_BUTCHER_PUMP_2;
                case PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_1:
                    return PSMODESTR_CIRCULATION_PUMP_1;
                case PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_2:
                    return PSMODESTR_CIRCULATION_PUMP_2;
                case PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_3:
                    return PSMODESTR_CIRCULATION_PUMP_3;
                case PUMP_STATION_MODE.PSMODE_DRENAGE_TANK_VALVE:
                    return PSMODESTR_DRENAGE_TANK_VALVE;
                case PUMP_STATION_MODE.PSMODE_VALVE_ON_INPUT:
                    return PSMODESTR_VALVE_ON_INPUT;
                case PUMP_STATION_MODE.PSMODE_HALF_BASE:
                    return PSMODESTR_HALF_BASE;
                case PUMP_STATION_MODE.PSMODE_HALF_VALVE_ON_INPUT:
                    return PSMODESTR_HALF_VALVE_ON_INPUT;
                default:
                    return PSMODESTR_UNKNOWN;
            }
        }

        public static PUMP_STATION_MODE GetPSModeCode(string mode)
        {
            // PSMODESTR_UNKNOWN has no case of its own, so it reaches default and gives
            // PSMODE_UNKNOWN. Unknown modes therefore stay unknown through a string round trip.
            switch (mode)
            {
                case PSMODESTR_2MFP_RPN_3VALVES:
                    return PUMP_STATION_MODE.PSMODE_2MFP_RPN_3VALVES;
                case PSMODESTR_3MFP_RFP_JOCKEY_DRENAGE:
                    return PUMP_STATION_MODE.PSMODE_3MFP_RFP_JOCKEY_DRENAGE;
                case PSMODESTR_4MFP_RFP_DRENAGE:
                    return PUMP_STATION_MODE.PSMODE_4MFP_RFP_DRENAGE;
                case PSMODESTR_4MFP_RFP_JOCKEY:
                    return PUMP_STATION_MODE.PSMODE_4MFP_RFP_JOCKEY;
                case PSMODESTR_5MFP_RFP:
                    return PUMP_STATION_MODE.PSMODE_5MFP_RFP;
                case PSMODESTR_ACCUMULATOR_TANK:
                    return PUMP_STATION_MODE.PSMODE_ACCUMULATOR_TANK;
                case PSMODESTR_2OPN_RPN_JOCKEY:
                    return PUMP_STATION_MODE.PSMODE_2OPN_RPN_JOCKEY;
                case PSMODESTR_OPN_RPN_2JOCKEY:
                    return PUMP_STATION_MODE.PSMODE_OPN_RPN_2JOCKEY;
                case PSMODESTR_AIR_DIRECTION:
                    return PUMP_STATION_MODE.PSMODE_AIR_DIRECTION;
                case PSMODESTR_BASE:
                    return PUMP_STATION_MODE.PSMODE_BASE;
                case PSMODESTR_BUTCHER_PUMP_1:
                    return PUMP_STATION_MODE.PSMODE_BUTCHER_PUMP_1;
                case PSMODESTR_BUTCHER_PUMP_2:
                    return PUMP_STATION_MODE.PSMODE_BUTCHER_PUMP_2;
                case PSMODESTR_CIRCULATION_PUMP_1:
                    return PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_1;
                case PSMODESTR_CIRCULATION_PUMP_2:
                    return PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_2;
                case PSMODESTR_CIRCULATION_PUMP_3:
                    return PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_3;
                case PSMODESTR_DRENAGE_TANK_VALVE:
                    return PUMP_STATION_MODE.PSMODE_DRENAGE_TANK_VALVE;
                case PSMODESTR_VALVE_ON_INPUT:
                    return PUMP_STATION_MODE.PSMODE_VALVE_ON_INPUT;
                case PSMODESTR_HALF_BASE:
                    return PUMP_STATION_MODE.PSMODE_HALF_BASE;
                case PSMODESTR_HALF_VALVE_ON_INPUT:
                    return PUMP_STATION_MODE.PSMODE_HALF_VALVE_ON_INPUT;
                // The case order differs from GetPSModeString, but a switch compares every label
                // and order has no effect. When a mode is added, it needs a case in both methods
                // or it will map to UNKNOWN in one direction.
                case PSMODESTR_OPN2_RPN_JOCKEY_DP2:
                    return PUMP_STATION_MODE.PSMODE_OPN2_RPN_JOCKEY_DP2;
                default:
                    return PUMP_STATION_MODE.PSMODE_UNKNOWN;
            }
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////
        public static bool IsHighLevelDevice(DEVICES devtype)
        {
            // Only these three panel types return true. Every other DEVICES value, including
            // UNKNOWN, falls through to false.
            switch (devtype)
            {
                case DEVICES.PDP8_PANEL:
                case DEVICES.PHE_C_PANEL:
                case DEVICES.PHE_E_PANEL:
                    return true;
            }
            return false;
        }

    }
}
