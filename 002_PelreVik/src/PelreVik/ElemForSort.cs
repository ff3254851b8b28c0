using System;

namespace PelreVik
{
    /// <summary>
    /// Элемент таблицы событий ModBus Slave для сортировки: ключ - код события, байты адреса
    /// устройства 3..0, A1, A0, зона (старший, младший), адрес элемента (старший, младший).
    /// </summary>
    public class ElemForSort : IComparable<ElemForSort>
    {
        /// <summary>
        /// ключ сортировки
        /// </summary>
        public byte[] elem_one;

        /// <summary>
        /// строка события
        /// </summary>
        public CfgDataSet.modbus_state_eventRow st_row = null;

        public ElemForSort(byte kod, byte adr3, byte adr2, byte adr1, byte adr0, byte a1, byte a0,
            byte zoneH, byte zoneL, byte adrH, byte adrL)
        {
            elem_one = new byte[] { kod, adr3, adr2, adr1, adr0, a1, a0, zoneH, zoneL, adrH, adrL };
        }

        /// <summary>
        /// Сравнение по байтам ключа слева направо
        /// </summary>
        public int CompareTo(ElemForSort other)
        {
            for (int i = 0; i < elem_one.Length; i++)
            {
                if (elem_one[i] != other.elem_one[i])
                    return elem_one[i].CompareTo(other.elem_one[i]);
            }
            return 0;
        }
    }
}
