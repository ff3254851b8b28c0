namespace MODBUS
{
    /// <summary>
    /// Тип устройства  - для чтения устройств через МОДБас
    /// </summary>
    public enum MODBUSDEVICES
    {
        /// <summary>
        /// не определено
        /// </summary>
        UNKNOWN = 0x00,
        ADAPTER = 0x01,
        FIRE_ALERT = 0x02,
        ASUTP = 0x03,
        SMIS = 0x04,
        ADAPTER_S = 0x05,
        EP4 = 0x06,
        AUMA = 0x07,
    }
    /// <summary>
    /// Members take implicit values by position (NONE = 0 … MARK = 5), so inserting or reordering a
    /// member changes the byte behind every later name.
    /// </summary>
    public enum ParityInd : byte
	{
	NONE ,
	ODD,
	EVEN,
	OFF,
	SPACE,
	MARK
    }

    /// <summary>
    /// Implicit values by position: ONESTOPBITS = 0, ONE5STOPBITS = 1 (1.5 stop bits), TWOSTOPBITS
    /// = 2.
    /// </summary>
    public enum StopBitsInd : byte
    {
	ONESTOPBITS,
	ONE5STOPBITS, // (1.5),
	TWOSTOPBITS,
    }
}
