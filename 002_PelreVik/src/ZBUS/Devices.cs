namespace ZBUS
{
    /// <summary>
    /// Values are explicit and unordered. Numbers 1..4, 13, 16, 21 and 29 are unused here.
    /// </summary>
    public enum DEVICES
    {
        UNKNOWN = 0,

        ZEUS_PANEL = 5,
        
        HOCHIKI_LC = 6,

        UNITEST_LC = 17,

        REMOTE_TABLE = 7,
        
        ARIADNA_PANEL = 10,

        PH_ROUTER = 11,

        PUMP_STATION_6 = 12,

        FEM_GAS = 14,

        FEM_WATER = 19,

        FEM_FOAM = 20,

        PDP8_PANEL = 22,

        FEM_STORY = 23,

        FEM_AUTONOMOUS = 24,

        PUMP_STATION_3 = 25,

        /// <summary>
        /// Адаптер Оutput, с выходом зон заинвертированых напряжением
        /// </summary>
        PH_OUTPUT_VOLTAGE = 26,

        /// <summary>
        /// Адаптер Реле
        /// </summary>
        PH_OUTPUT_RELAY = 27,

        PH_INPUT = 28,

        /// <summary>
        /// роутер. плата входов ФСГО (ЦД 8 и 16 входов)
        /// </summary>
        PH_INPUT_CD = 32,

        /// <summary>
        /// адаптер Шлюз Modbus RTU для КВЭЯ 1.40
        /// </summary>
        MODBUS_ADAPTER_RTU = 31,

        /// <summary>
        /// адаптер Шлюз Modbus RTU для Реле Пожарного уровня РО-12ПП
        /// </summary>
        MODBUS_ADAPTER_RO = 30,

        /// <summary>
        /// адаптер Шлюз Modbus RTU для УО8-ПП-Д7
        /// </summary>
        MODBUS_ADAPTER_RW = 18,

        /// <summary>
        /// адаптер Шлюз Modbus RTU для УО8-ПП-Д7
        /// </summary>
        MODBUS_ADAPTERMB_RW = 274,

        PHE_C_PANEL = 8,

        PHE_E_PANEL = 9,

        PH_E_ROUTER = 15,

        MODBUS_ADAPTER = 275,

        FEM_SYSTEM = 276,

        MS_TUNNEL = 277,

        SMOKE_EXTRACTION = 278,

        BACKLIGHT = 279,

        /// <summary>
        /// тип не определен: при поиске в дереве подходит устройство любого типа
        /// </summary>
        P_UNDEFINED = 280,

        C2000_2 = 281,

        HOCHIKI_CD_CD_ZA = 282,

        HOCHIKI_CM_ZA = 283,

        MODBUS_FC = 284,

        MODBUS_KAU = 285,

        PDP8_PANEL_URAN = 286,

        PUMP_STATION_10 = 287,

        SHLZ = 288
    }
}
