// Замена драйвера производителя (ZBUSServer): параметры порта.
namespace ZBUSServer
{
    /// <summary>
    /// Тип подключения. Код пишет и Serial, и serial (XMLFiles.cs), оба - одно значение.
    /// </summary>
    public enum ConnectType
    {
        Serial = 0,
        serial = Serial,
        /// <summary>UDP: IPName, свой порт PortName, порт устройства PortSendName</summary>
        UDP = 1,
    }

    /// <summary>
    /// Параметры порта: COM (PortName - номер COM) или UDP (IPName, PortName - свой порт, PortSendName - порт устройства)
    /// </summary>
    public class PortPropertie
    {
        public ConnectType CType { get; set; }
        public int PortName { get; set; }
        public string IPName { get; set; }
        public int PortSendName { get; set; }

        /// <summary>
        /// Строка подключения для сообщений
        /// </summary>
        public string GetOPisConnect()
        {
            if (CType == ConnectType.Serial) return "COM" + PortName;
            return string.Format("{0}:{1} (прием {2})", IPName, PortSendName, PortName);
        }

        public bool isEqual(PortPropertie p)
        {
            return p != null && p.CType == CType && p.PortName == PortName && p.IPName == IPName && p.PortSendName == PortSendName;
        }
    }
}
