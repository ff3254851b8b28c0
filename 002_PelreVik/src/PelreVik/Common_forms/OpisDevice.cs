using System;
using System.Collections.Generic;
using System.Collections;

namespace PelreVik.Common_forms
{
    /// <summary>
    /// Класс для сортировки по наименованию
    /// </summary>
    public class SortByName : IComparer<OpisDevice>
    {
        /// <summary>
        /// Adapters always sort before non-adapters; within the same kind, order is by Devadr, then
        /// AdrA1, then AdrA0.
        /// </summary>
        int IComparer<OpisDevice>.Compare(OpisDevice obj1, OpisDevice obj2)
        {
            // Stays 0 only when kind, Devadr, A1 and A0 all match, so such devices count as equal.
            int compare = 0;
            // Если признак (адаптер или не адаптер) одинаков для обоих методов, 
            if (obj1.Isadapter == obj2.Isadapter)
            {
                // A1 and A0 decide order only between devices that share the same Devadr.
                if (obj1.Devadr == obj2.Devadr)
                {
                    // Устройства совпали по основному адресу, сравим адреса А1 А0
                    if (obj1.AdrA1 == obj2.AdrA1)
                    {
                        if (obj1.AdrA0 == obj2.AdrA0) compare = 0;
                        // Равно
                        else if (obj1.AdrA0 < obj2.AdrA0) compare = -1;
                        // Меньше
                        else compare = 1;   // Больше
                    }
                    else if (obj1.AdrA1 < obj2.AdrA1) compare = -1;
                    // Меньше
                    else compare = 1; // Больше
                }
                else
                {
                    // Devadr is split into a high part (divided by 256) and a low byte
                    // (remainder). For example, 0x10005 gives hi 4096 and lo 5.
                    int hi1 = (int)obj1.Devadr / 256;
                    int hi2 = (int)obj2.Devadr / 256;
                    int lo1 = (int)obj1.Devadr % 256;
                    int lo2 = (int)obj2.Devadr % 256;
                    // When the high part is above 256 it is used as the key. Otherwise the whole
                    // Devadr is used: 300 gives hi 1, so the key is 300.
                    int hi1b = hi1 > 256 ? hi1 : (int)obj1.Devadr;
                    int hi2b = hi2 > 256 ? hi2 : (int)obj2.Devadr;
                    if (hi1b == hi2b)
                    {
                        // When the keys match, the low byte breaks the tie.
                        if (lo1 < lo2) compare = -1;
                        else if (lo1 > lo2) compare = 1;
                        else compare = 0;
                    }
                    else if (hi1b < hi2b) compare = -1;
                    else compare = 1;
                }
            }
            else if (obj1.Isadapter) compare = -1;
            // obj1 - адаптер obj2 - нет, adapter выше
            else compare = 1; // obj1 - устройство, obj2 - адаптер, adapter выше
            // The result is only -1, 0 or 1.
            return compare;
        }
    }


    /// <summary>
    /// Класс, описывающий устройство, отображаемое в контроллах(в ListView и в treeview)
    /// </summary>
    public class OpisDevice
    {
        ulong fulladress = 0;
        ulong dev_address;
        byte A1;
        byte A0;
        bool isadapter;
        string name;
        string text;
        ZBUS.DEVICES typDevice;


        

        /// <summary>
        /// adr is stored as the full ID and adr_A2 as Devadr. A log entry is written for every
        /// instance created.
        /// </summary>
        public OpisDevice(ulong adr, ulong adr_A2, byte _A1, byte _A0, string _name, string _text, bool _isadapter, ZBUS.DEVICES typ)
        {
            fulladress = adr;
            dev_address = adr_A2;
            isadapter = _isadapter;
            text = _text;
            A1 = _A1;
            A0 = _A0;
            name = _name;
            typDevice = typ;
            // Format items are numbered by argument position, so {7} is the type and {5} and {6}
            // are the name and text.
            PelreVikMain.AddUserLogEntry(String.Format("OpisDevice: Создание для устройств {0:x} адаптер {1} A2.A1.A0 {2:x}.{3:x}.{4:x} тип {7} name {5} текст {6}",
                 fulladress, isadapter, dev_address, A1, A0, name, text, typDevice.ToString()));
        }

        /// <summary>
        /// Свойство, возвращающее экземпляр сортировщика
        /// </summary>
        public static IComparer<OpisDevice> SortByName
        {
            get
            {
                // A new comparer is created on every read. It holds no state, so any instance
                // orders the same way.
                return new SortByName();
            }
        }
        #region класс OpisDevice(обновление устройства в контроллах(в ListView и в  treeview))

        /// <summary>
        /// Тип устройства
        /// </summary>
        public ZBUS.DEVICES TypDevice
        {
            get
            {
                return typDevice;
            }
            // Changing the type does not change the sort order, because the comparer does not use
            // it.
            set
            {
                typDevice = value;
            }
        }
       
        /// <summary>
        /// Признак ЭТОГО ли устройства
        /// </summary>
        public bool Isadapter
        {
            get
            {
                return isadapter;
            }
            // Changing this flag moves the device between the adapter group and the device group
            // in any later sort.
            set
            {
                isadapter = value;
            }
        }



        
        /// <summary>
        /// 64-битный ID устройства
        /// </summary>
        public ulong Fulladr
        {
            get
            {
                return fulladress;
            }
            set
            {
                fulladress = value;
            }
        }
        /// <summary>
        /// Название устройства
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }
        /// <summary>
        /// Текст устройства
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
        }

        /// <summary>
        /// 14-битный адрес устройства(если адрес 16-битный, значит его A1=1 и A0=1)
        /// </summary>
        public ulong Devadr
        {
            get
            {
                return dev_address;
            }
            // Changing Devadr, AdrA1 or AdrA0 changes the device's place in any later sort.
            set
            {
                dev_address = value;
            }
        }
        /// <summary>
        /// 8-битный адрес A1
        /// </summary>
        public byte AdrA1
        {
            get
            {
                return A1;
            }
            set
            {
                A1 = value;
            }
        }
        /// <summary>
        /// 8-битный адрес A0
        /// </summary>
        public byte AdrA0
        {
            get
            {
                return A0;
            }
            set
            {
                A0 = value;
            }
        }
        #endregion

    }
   
}
