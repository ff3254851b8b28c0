using System.Collections.Generic;

namespace PelreVik.Classes
{
    /// <summary>
    /// Конфигурация КШ-Ю, загруженная из файла
    /// </summary>
    public class KchUDataItem
    {
        /// <summary>
        /// адрес КУ (0 - устройство подключено непосредственно)
        /// </summary>
        public byte KAddress;
        /// <summary>
        /// адрес КШ-Ю
        /// </summary>
        public byte KAUAddress;
        /// <summary>
        /// контрольная сумма конфигурации
        /// </summary>
        public ushort CRC;
        /// <summary>
        /// адресные устройства
        /// </summary>
        public List<AUUnicodDataItem> auLst = new List<AUUnicodDataItem>();
    }
}
