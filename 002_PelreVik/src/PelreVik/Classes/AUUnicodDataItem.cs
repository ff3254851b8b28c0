using ZBUS;

namespace PelreVik.Classes
{
    /// <summary>
    /// Данные одного адресного устройства (АУ) КШ-Ю
    /// </summary>
    public class AUUnicodDataItem
    {
        /// <summary>
        /// адрес АУ на линии
        /// </summary>
        public byte AU_Address;
        public UNITESTDEVICES AU_Type;
        /// <summary>
        /// серийный номер
        /// </summary>
        public ushort AU_ID;
        public byte AU_Reserve;
        /// <summary>
        /// контрольная сумма
        /// </summary>
        public byte AU_CRC;
        /// <summary>
        /// параметр (класс температуры)
        /// </summary>
        public byte AU_Data;

        public AUUnicodDataItem(byte address, UNITESTDEVICES type, ushort id, byte reserve, byte crc, byte data)
        {
            AU_Address = address;
            AU_Type = type;
            AU_ID = id;
            AU_Reserve = reserve;
            AU_CRC = crc;
            AU_Data = data;
        }
    }
}
