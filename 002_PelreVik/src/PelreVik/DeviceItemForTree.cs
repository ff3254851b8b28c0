/*
 * Holds small data objects: a pump station mode paired with its display text, UART settings for an
 * adapter read/write, per-node write state, and a child device address and type whose accessors
 * lock on the instance.
 */
using System;

namespace PelreVik
{
    public class PumpStationModeItem
    {
        private ZBUS.PUMP_STATION_MODE mode;
        public ZBUS.PUMP_STATION_MODE Mode
        {
            get { return mode; }
        }
        public string Text
        {
            // Computed on every read from the stored mode, so nothing is cached.
            get { return ZBUS.ZBUSBase.GetPSModeString(mode); }
        }
        public PumpStationModeItem(ZBUS.PUMP_STATION_MODE mode)
        {
            this.mode = mode;
        }
    }
    public class IndexBegForAdaperRW
    {
        public Type_UART_FOR_ADAPTER_RW typUart;
        public bool isEnabled_Uart;

        public byte adrDevice = 0;
        public byte Alf_Uart = 0;
        public byte BegTomKey_Uart = 0x04;
        public byte BegTomReset_Uart = 0xE0;
        public byte valueD7_kodModificationConfiguration = 0;
        public byte valueD8_kodModificationConfiguration = 0;

        /// <summary>
        /// With this constructor the UART is disabled, typUart is NOT_ENABLED and adrDevice keeps
        /// its initializer value of 0.
        /// </summary>
        public IndexBegForAdaperRW()
        {
            this.isEnabled_Uart = false;
            this.typUart  = Type_UART_FOR_ADAPTER_RW.NOT_ENABLED;
            this.Alf_Uart = 0;
            this.BegTomKey_Uart = 0x04;//4
            this.BegTomReset_Uart = 0xE0;//224
            this.valueD7_kodModificationConfiguration = 0;
            this.valueD8_kodModificationConfiguration = 0;
        }
        /// <summary>
        /// Any call to this overload enables the UART and fixes typUart to SleivModbas; D8 is
        /// always reset to 0.
        /// </summary>
        public IndexBegForAdaperRW(byte _Alf_Uart, byte _BegTomKey_Uart, byte _BegTomReset_Uart, byte _d7, byte _adr) 
        {
            this.isEnabled_Uart = true;
            this.Alf_Uart = _Alf_Uart;
            this.adrDevice = _adr;

            this.typUart = Type_UART_FOR_ADAPTER_RW.SleivModbas;

            this.BegTomKey_Uart = _BegTomKey_Uart;
            this.BegTomReset_Uart = _BegTomReset_Uart;
            valueD7_kodModificationConfiguration = _d7;
            valueD8_kodModificationConfiguration = 0;
        }

    }

    public sealed class WriteTreeNodeState
    {
        public bool FirstTime { get; set; }
        public int NumCheck { get; set; }
        public ZBUS.DEVICES DevType { get; set; }
        public ulong Fulladdress { get; set; }

        public bool IsNotConSave { get; set; }

        /// <summary>
        /// Fulladdress is not set here, so it starts at 0.
        /// </summary>
        public WriteTreeNodeState()
        {
            IsNotConSave = false;
            NumCheck = 0;
            FirstTime = true;
            DevType = ZBUS.DEVICES.UNKNOWN;
        }

    }
    public class ChildrnDeviceFind
    {
        private byte adres;
        private ZBUS.DEVICES typDev;
        public ZBUS.DEVICES DevType 
        {
            set 
            { 
                lock(this){ typDev = value;} 
            }
            // Copies the value inside the same lock the setter takes, so a read does not
            // interleave with a write from another thread.
            get { ZBUS.DEVICES tmp; lock (this) { tmp = typDev; } return tmp; }
        }
        public byte Adress
        {
            set
            {
                lock (this) { adres = value; }
            }
            get { byte tmp; lock (this) { tmp = adres; } return tmp; }
        }

        public ChildrnDeviceFind(byte a, ZBUS.DEVICES d)
        {
            // adres is assigned to the field directly, while DevType goes through its locking
            // setter.
            adres = a;
            DevType = d;
        }

        public string AddInLog()
        {
            // For address 5 and type UNKNOWN this gives "[a 5 t UNKNOWN]", since the enum is
            // formatted by its name.
            return String.Format("[a {0} t {1}]", adres, DevType);
        } 
    }
}
