/*
 * A tree node that carries one bus device: its ZBUS type, an adapter flag, a full address, a
 * device address, the two address bytes A1 and A0, and a list of zones. Zones are stored as three
 * parallel lists of number, type and name, which Add and Clear always change together, so one
 * index refers to the same zone in each. For indexes at or past the end, the zone getters return a
 * fallback (0, an empty string or Zone_Not) instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;

using ZBUS;
using CynoVio;

namespace PelreVik
{
    public class MyNodeTree : TreeNode
    {
        ulong dev_address = 0;
        byte A1 = 0;
        byte A0 = 0;

        bool isadapter = false;
        ZBUS.DEVICES typDevice;
        ulong fulladress = 0;

        /// <summary>
        /// Parallel lists in which index i in each describes the same zone; both constructors
        /// create all three empty.
        /// </summary>
        List<uint> zone_number = null;
        List<ZBUS.Zone_Type_in_ModBus> zone_type = null;
        List<string> zone_name = null;

        public MyNodeTree(string text, ZBUS.DEVICES typD)
            : base(text)
        {
            fulladress = 0;
            dev_address = 0;
            A1 = 0;
            A0 = 0;
            typDevice = typD;
            isadapter = false;
            zone_number = new System.Collections.Generic.List<uint>();
            zone_name = new System.Collections.Generic.List<string>();
            zone_type = new System.Collections.Generic.List<ZBUS.Zone_Type_in_ModBus>();
        }

        /// <summary>
        /// adr goes to Fulladr and adr_A2 to Devadr. A zone of 0 means no initial zone, so the node
        /// starts with Count() 0; any other value adds one entry, so zone 5 gives Count() 1 and
        /// GetZoneNumber(0) 5.
        /// </summary>
        public MyNodeTree(string text, ulong adr, ulong adr_A2, byte _A1, byte _A0, uint zone, ZBUS.Zone_Type_in_ModBus typ, string name, bool _isadapter, ZBUS.DEVICES typD)
            : base(text)
        {
            fulladress = adr;
            dev_address = adr_A2;
            isadapter = _isadapter;
            A1 = _A1;
            A0 = _A0;
            typDevice = typD;
            zone_number = new System.Collections.Generic.List<uint>();
            zone_type = new System.Collections.Generic.List<ZBUS.Zone_Type_in_ModBus>();
            zone_name = new System.Collections.Generic.List<string>();

            if (zone != 0)
            {
                zone_number.Add(zone);
                zone_type.Add(typ);
                zone_name.Add(name);
            }

        }

        public ZBUS.DEVICES TypDevice
        {
            get { return typDevice; }
            set { typDevice = value; }
        }

        public bool Isadapter
        {
            get { return isadapter; }
            set { isadapter = value; }
        }

        public ulong Fulladr
        {
            get { return fulladress; }
            set { fulladress = value; }
        }

        public ulong Devadr
        {
            get { return dev_address; }
            set { dev_address = value; }
        }

        public byte AdrA1
        {
            get { return A1; }
            set { A1 = value; }
        }

        public byte AdrA0
        {
            get { return A0; }
            set { A0 = value; }
        }

        /// <summary>
        /// Counts stored zones, not child tree nodes.
        /// </summary>
        public int Count()
        {
            return zone_number.Count;
        }

        /// <summary>
        /// Empties only the zone lists; addresses, type and child nodes are kept.
        /// </summary>
        public void Clear()
        {
            zone_number.Clear();
            zone_type.Clear();
            zone_name.Clear();
        }


        public void Add(uint num, ZBUS.Zone_Type_in_ModBus typ, string name)
        {
            zone_number.Add(num);
            zone_type.Add(typ);
            zone_name.Add(name);
        }


        public uint GetZoneNumber(int ind)
        {
            // Only the upper bound is checked; a negative index still throws from the list
            // indexer.
            if (ind < zone_number.Count)
            {
                return zone_number[ind];
            }
            return 0;
        }

        public string GetZoneName(int ind)
        {
            // The bound comes from zone_number, which is valid here only because all three lists
            // are kept the same length.
            if (ind < zone_number.Count)
            {
                return zone_name[ind];
            }
            return "";
        }

        public ZBUS.Zone_Type_in_ModBus GetZoneType(int ind)
        {
            if (ind < zone_type.Count)
            {
                return zone_type[ind];
            }
            return ZBUS.Zone_Type_in_ModBus.Zone_Not;
        }

    }
}
