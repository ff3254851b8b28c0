namespace ZBUS
{
    /// <summary>
    /// RTU is 0, so a default-initialised field selects RTU.
    /// </summary>
    public enum ADAPTER_PROTOCOL
    {
        RTU = 0,
        
        TCP = 1
    }

    /// <summary>
    /// Starts at 1, so 0 is not a named device type. The comments give the register count per type:
    /// 2, 3, 4, 4, 3, 2.
    /// </summary>
    public enum AM_CD_TYPE
    {
        /// <summary>
        /// кол-во регистров = 2
        /// </summary>
        AMCD_Massa_GOTB = 1,

        /// <summary>
        /// кол-во регистров = 3
        /// </summary>
        AMCD_T = 2,

        /// <summary>
        /// кол-во регистров = 4
        /// </summary>
        AMCD_P_T = 3,

        /// <summary>
        /// кол-во регистров = 4
        /// </summary>
        AMCD_P_P = 4,

        /// <summary>
        /// кол-во регистров = 3
        /// </summary>
        AMCD_A = 5,

        /// <summary>
        /// кол-во регистров = 2
        /// </summary>
        AMCD_H_Water = 6,
    }
}
