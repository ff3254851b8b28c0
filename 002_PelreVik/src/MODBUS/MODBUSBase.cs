/*
 * Converts in both directions between the parity and device-type enums and fixed Russian display
 * texts. Each pair of opposite methods uses the same private constants, so text one method
 * produces is parsed back by the other, and editing a constant changes both display and parsing.
 * Input that matches nothing falls back: an unknown string gives NONE or UNKNOWN, and an unlisted
 * enum value gives the not-set or unknown text. Matching uses exact string equality, so text with
 * a different case or extra spaces is not recognized.
 */
using System;

namespace MODBUS
{
    public static class MODBUSBase
    {
        /// <summary>
        /// These texts are also the case labels of GetCodeByParityStringM, so each must stay
        /// distinct, since duplicate case labels do not compile.
        /// </summary>
        private const String Parity_None = "Не задан";
        private const String Parity_Odd = "Чет";
        private const String Parity_Even = "Нечет";
        private const String Parity_Off = "Отключен";
        private const String Parity_Space = "Всегда 0";
        private const String Parity_Mark = "Всегда 1";
        public static String GetParityStringByCode(ParityInd ind)
        {
            switch (ind)
            {
                case ParityInd.EVEN: return MODBUSBase.Parity_Even;
                case ParityInd.MARK: return MODBUSBase.Parity_Mark;
                case ParityInd.NONE: return MODBUSBase.Parity_None;
                case ParityInd.ODD: return MODBUSBase.Parity_Odd;
                case ParityInd.OFF: return MODBUSBase.Parity_Off;
                case ParityInd.SPACE: return MODBUSBase.Parity_Space;
                // Unlisted enum values return the same text as NONE, so converting that text back
                // gives NONE, not the original value.
                default: return MODBUSBase.Parity_None;
            }
        }
        /// <summary>
        /// This is an extension on String; a null or unmatched string reaches the default branch
        /// and yields NONE.
        /// </summary>
        public static ParityInd GetCodeByParityStringM(this String str)
        {
            switch (str)
            {
                case MODBUSBase.Parity_Even: return ParityInd.EVEN;
                case MODBUSBase.Parity_Mark: return ParityInd.MARK;
                case MODBUSBase.Parity_None: return ParityInd.NONE;
                case MODBUSBase.Parity_Odd: return ParityInd.ODD;
                case MODBUSBase.Parity_Off: return ParityInd.OFF;
                case MODBUSBase.Parity_Space: return ParityInd.SPACE;
                default: return ParityInd.NONE;
            }
        }
        /// <summary>
        /// Shared by GetTypeStringByCode and GetCodeByTypeStringM, so each text must be unique to
        /// map back to exactly one device type.
        /// </summary>
        private const String DEVSTR_UNKNOWN = "Неизвестное устройство";
        private const String DEVSTR_ADAPTER = "Устройство ModBus";
        private const String DEVSTR_ADAPTER_S = "Адаптер ModBus";
        private const String DEVSTR_FIRE_ALERT = "Пожарный извещатель";
        private const String DEVSTR_ASUTP = "Система АСУТП";
        private const String DEVSTR_SMIS = "Система СМИС (региональный мониторинг)";
        private const String DEVSTR_EP4 = "Электроприводы серии ЭП4";
        private const String DEVSTR_AUMA = "AUMATIC AUMA";
        public static String GetTypeStringByCode(this MODBUSDEVICES devtype)
        {
            switch (devtype)
            {
                case MODBUSDEVICES.EP4: return DEVSTR_EP4;
                case MODBUSDEVICES.AUMA: return DEVSTR_AUMA;
                case MODBUSDEVICES.ADAPTER: return DEVSTR_ADAPTER;
                case MODBUSDEVICES.ADAPTER_S: return DEVSTR_ADAPTER_S;
                case MODBUSDEVICES.FIRE_ALERT: return DEVSTR_FIRE_ALERT;
                case MODBUSDEVICES.ASUTP: return DEVSTR_ASUTP;
                case MODBUSDEVICES.SMIS: return DEVSTR_SMIS;
                // UNKNOWN and any unlisted code give DEVSTR_UNKNOWN, which converts back to
                // UNKNOWN through the default branch.
                default: return DEVSTR_UNKNOWN;
            }
        }
        public static MODBUSDEVICES GetCodeByTypeStringM(this String str)
        {
            switch(str)
            {
                case DEVSTR_EP4: return MODBUSDEVICES.EP4;
                case DEVSTR_AUMA: return MODBUSDEVICES.AUMA;
                case DEVSTR_ADAPTER: return MODBUSDEVICES.ADAPTER;
                case DEVSTR_ADAPTER_S: return MODBUSDEVICES.ADAPTER_S;
                case DEVSTR_FIRE_ALERT: return MODBUSDEVICES.FIRE_ALERT;
                case DEVSTR_ASUTP: return MODBUSDEVICES.ASUTP;
                case DEVSTR_SMIS: return MODBUSDEVICES.SMIS;
                // Null, the unknown-device text and any other unmatched string all land here.
                default: return MODBUSDEVICES.UNKNOWN;
            }
        }
    }
}
