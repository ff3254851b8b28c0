/*
 * Extends BaseDevice with helpers that turn stored configuration pages into lists of child devices
 * and zone numbers. It also holds type and state checks, setters for address bytes, and texts that
 * report write or verify errors. Configuration pages live in two stores keyed by page number:
 * SizeOpisKonf holds SizeConf objects and is guarded by lockList, and readConfSize holds raw byte
 * arrays and is guarded by lockReadList. The fromSizeConf flag chooses which store a method reads.
 * AddAllTotestPOChildrLst chains GetChildrnList and GetChildrForCuInList to fill testPoChildrt.
 * Progress goes to PelreVikMain.AddUserLogEntry and most caught exceptions go to
 * PelreVikMain.AddException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using ZBUS;

namespace PelreVik
{
    public partial class BaseDevice
    {
        /// <summary>
        /// Builds the list of devices attached directly to this panel or router by reading its
        /// child pages, keys 1025 upward, from the store chosen by fromSizeConf. Routers keep one
        /// type byte per address. Panels keep parent, type and address triples, and only triples
        /// whose parent byte is 0 are listed. Any exception is logged and the entries collected so
        /// far are returned.
        /// </summary>
        public List<ChildrnDeviceFind> GetChildrnList(bool fromSizeConf)
        {
            // Only strS[2] (1024) is used; it is the base that child page keys are counted from.
            uint[] strS = { 512, 768, 1024, 1280, 1792, 2048 };
            byte kolP = 0, adrP = 0;
            uint ind = 0, vnd = 0;
            byte Offs = 0;
            byte adrCH;
            uint curLine;
            byte[] ShlzCU = null;
            byte maxSizePage = 32;
            SizeConf baseConf = null;
            byte[] baseConfR = null;
            ChildrnDeviceFind osnvr;
            List<ChildrnDeviceFind> list_tempCU = new List<ChildrnDeviceFind>();
            try
            {
                // Device types that are neither PO nor CU get an empty list.
                if (GetString.isPoType(DevType) || GetString.isCuType(DevType))
                {
                    switch (DevType)
                    {
                        case ZBUS.DEVICES.PHE_C_PANEL:
                        case ZBUS.DEVICES.PHE_E_PANEL:
                            // Panels scan 30 pages, keys 1025 to 1054.
                            kolP = 30;
                            Offs = 30;
                            break;
                        case ZBUS.DEVICES.PH_ROUTER:
                        case ZBUS.DEVICES.PH_E_ROUTER:
                            // A router scans 3 pages when it is a PO type and 1 page otherwise.
                            if (GetString.isPoType(DevType))
                                kolP = 3;
                            else
                                kolP = 1;
                            Offs = 32;
                            break;
                    }
                    // A PO or CU type not named in the switch keeps kolP at 0, so no page is read.
                    for (int j = 0; j < kolP; j++)
                    {
                        // Page j has key 1024 + j + 1; for example j = 2 gives 1027.
                        curLine = (uint)(strS[2] + j + 1);
                        if( fromSizeConf )
                        {
                          // The dictionary is shared with other code that takes the same lock, so
                          // the lookup is done under it and baseConf is reset to null when the
                          // page is missing.
                          lock (lockList)
                          {
                            if( SizeOpisKonf.ContainsKey(curLine) )
                              SizeOpisKonf.TryGetValue(curLine, out baseConf);
                            else
                                baseConf = null;
                          }
                        }
                        else
                        {
                            // The same lookup against the raw store; baseConfR becomes null when
                            // the page is absent.
                            lock (lockReadList)
                            {
                                if( !readConfSize.ContainsKey(curLine ))   
                                  baseConfR = null;
                                else
                                {
                                    readConfSize.TryGetValue(curLine, out baseConfR);
                                }
                            }
                        }
                        // A page is decoded only when it exists in the chosen store and holds at
                        // least one byte.
                        if ((fromSizeConf && baseConf != null && baseConf.GetDataLenght() > 0)
                           || (!fromSizeConf && baseConfR != null && baseConfR.Length > 0))
                        {
                            // The page length is kept in a byte, which bounds the loop counters
                            // below.
                            byte sizePage = fromSizeConf ? baseConf.GetDataLenght() : (byte)((baseConfR == null) ? 0 : (byte)baseConfR.Length);
                            switch(DevType)
                            {
                                case ZBUS.DEVICES.PH_ROUTER:
                                case ZBUS.DEVICES.PH_E_ROUTER:
                                    for (int i = 0; i < sizePage; i++)
                                    {
                                        // Page j holds the child types by the low byte of the child
                                        // address, 32 to a page: page 0, i = 5 gives address 5.
                                        adrCH = (byte)(((j * maxSizePage) + i));
                                        // The byte at position i is read as the child's device
                                        // type.
                                        vnd = fromSizeConf ? baseConf.GetDataByte(i) : baseConfR[i];
                                        ZBUS.DEVICES tempDEV = ZBUS.DEVICES.UNKNOWN;
                                        try
                                        {
                                            tempDEV = (ZBUS.DEVICES)vnd;
                                        }
                                        catch (Exception exx)
                                        {
                                            string s = String.Format("{0} В странице {4:x} подклюяения прочитан неизвестный имп j {1} type {2} adress {3}", "_DRV_WARNING_ ", i, vnd, adrCH, curLine);
                                            PelreVikMain.AddUserLogEntry(s);
                                        }
                                        // A type byte of 0 marks an empty slot; such slots, and
                                        // values equal to UNKNOWN, are not listed.
                                        if( vnd != 0 && tempDEV !=  ZBUS.DEVICES.UNKNOWN )
                                        {
                                            string s = String.Format("******** j {0} type {1} {3} adress {2} ", i, vnd,adrCH, tempDEV);
                                            PelreVikMain.AddUserLogEntry(s);
                                            osnvr = new ChildrnDeviceFind(adrCH, tempDEV);
                                            list_tempCU.Add(osnvr);
                                        }
                                    }
                                break;
                                case ZBUS.DEVICES.PHE_C_PANEL:
                                case ZBUS.DEVICES.PHE_E_PANEL:
                                if (sizePage > 0)
                                {
                                    // Each entry is a triple of parent address, device type and
                                    // child address; sizePage / 3 counts only whole triples, so a
                                    // 7-byte page gives 2 triples.
                                    for (int i = 0; i < sizePage / 3; i++)
                                    {
                                        // Trailing bytes that do not form a whole triple are not
                                        // read.
                                        adrP =  fromSizeConf? baseConf.GetDataByte(3 * i) : baseConfR[3 * i];
                                        vnd = fromSizeConf ? baseConf.GetDataByte(3 * i + 1) : baseConfR[3 * i + 1];
                                        adrCH = fromSizeConf ? baseConf.GetDataByte(3 * i + 2) : baseConfR[3 * i + 2];
                                        // A parent byte of 0xFF marks an unused triple, and the
                                        // whole triple is skipped.
                                        if (adrP == 0xFF)
                                        { continue; }
                                        ZBUS.DEVICES tempDEV = ZBUS.DEVICES.UNKNOWN;
                                        try
                                        {
                                            tempDEV = (ZBUS.DEVICES)vnd;
                                        }
                                        catch (Exception exx)
                                        {
                                            string s = String.Format("{0} В странице {4:x} подклюяения прочитан неизвестный имп j {1} type {2} adress {3}", "_DRV_WARNING_ ", i, vnd, adrCH, curLine);
                                            PelreVikMain.AddUserLogEntry(s);
                                        }
                                        // Type bytes 0 and 0xFF mark an empty entry and are not
                                        // listed.
                                        switch (vnd)
                                     {   
                                        case 0: break;
                                        case 0xFF: break;

                                        // A parent byte of 0 marks a device attached directly to
                                        // this panel, so only those triples are added here.
                                        default: if (adrP == 0 && (tempDEV != ZBUS.DEVICES.UNKNOWN))
                                            {
                                                string s = String.Format("******** j {0} type {1} {3} adress {2} ", i, vnd, adrCH, tempDEV);
                                                PelreVikMain.AddUserLogEntry(s);
                                                osnvr = new ChildrnDeviceFind(adrCH, tempDEV);
                                                list_tempCU.Add(osnvr);
                                            }
                                            break;
                                      }
                                     } 
                                }
                                break;
                          }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // The caught error is logged, and whatever was added before it is still returned.
                PelreVikMain.AddException(err);
            }
            return list_tempCU;
        }
        /// <summary>
        /// For a PO panel, gathers the devices attached to the CU at address adrCU from pages 1025
        /// to 1054. It also keeps the entries whose parent byte is 0. There is no try block, so
        /// exceptions reach the caller; AddAllTotestPOChildrLst catches them.
        /// </summary>
        public List<ChildrnDeviceFind> GetChildrForCuInList(bool fromSizeConf, byte adrCU)
        {
            uint[] strS = { 512, 768, 1024, 1280, 1792, 2048 };
            byte kolP = 0, adrP = 0;
            uint ind = 0, vnd = 0;
            byte Offs = 0;
            byte adrCH;
            uint curLine;
            byte[] ShlzCU = null;
            byte maxSizePage = 32;
            SizeConf baseConf = null;
            byte[] baseConfR = null;
            ChildrnDeviceFind osnvr;
            List<ChildrnDeviceFind> list_tempCU = new List<ChildrnDeviceFind>();
            PelreVikMain.AddUserLogEntry(String.Format("GetChildrForCuInList->beg {0:x}", fullAddress));

            // Non-PO types get an empty list, and page scanning is fixed at 30 pages.
            if (GetString.isPoType(DevType))
            {
                kolP = 30;
                Offs = 30;
                for (int j = 0; j < kolP; j++)
                {
                    curLine = (uint)(strS[2] + j + 1);
                    if (fromSizeConf)
                    {
                        lock (lockList)
                        {
                            if (SizeOpisKonf.ContainsKey(curLine))
                                SizeOpisKonf.TryGetValue(curLine, out baseConf);
                            else
                                baseConf = null;
                        }
                    }
                    else
                    {
                        lock (lockReadList)
                        {
                            if (!readConfSize.ContainsKey(curLine))
                                baseConfR = null;
                            else
                            {
                                readConfSize.TryGetValue(curLine, out baseConfR);
                            }
                        }
                    }
                    if ((fromSizeConf && baseConf != null && baseConf.GetDataLenght() > 0)
                       || (!fromSizeConf && baseConfR != null && baseConfR.Length > 0))
                    {
                        byte sizePage = fromSizeConf ? baseConf.GetDataLenght() : (byte)((baseConfR == null) ? 0 : (byte)baseConfR.Length);
                        // Only the two panel types decode triples; any other PO type yields no
                        // entries.
                        switch (DevType)
                        {
                            case ZBUS.DEVICES.PHE_C_PANEL:
                            case ZBUS.DEVICES.PHE_E_PANEL:
                                if (sizePage > 0)
                                {
                                    for (int i = 0; i < sizePage / 3; i++)
                                    {
                                        // Each triple holds the parent address, the type and the
                                        // child address, in that order; only whole triples are
                                        // read, so a 7-byte page gives 2.
                                        adrP = fromSizeConf ? baseConf.GetDataByte(3 * i) : baseConfR[3 * i];
                                        vnd = fromSizeConf ? baseConf.GetDataByte(3 * i + 1) : baseConfR[3 * i + 1];
                                        adrCH = fromSizeConf ? baseConf.GetDataByte(3 * i + 2) : baseConfR[3 * i + 2];
                                        if (adrP == 0xFF)
                                        { continue; }
                                        ZBUS.DEVICES tempDEV = ZBUS.DEVICES.UNKNOWN;
                                        try
                                        {
                                            tempDEV = (ZBUS.DEVICES)vnd;
                                        }
                                        catch (Exception exx)
                                        {
                                            string s = String.Format("{0} В странице {4:x} подклюяения прочитан неизвестный имп j {1} type {2} adress {3}", "_DRV_WARNING_ ", i, vnd, adrCH, curLine);
                                            PelreVikMain.AddUserLogEntry(s);
                                        }
                                        switch (vnd)
                                        {
                                            case 0: break;
                                            case 0xFF: break;

                                            default:
                                                // Triples with parent byte 0 are added here just as
                                                // in GetChildrnList, so the result also holds the
                                                // panel's own direct children.
                                                if (adrP == 0 && (tempDEV != ZBUS.DEVICES.UNKNOWN))
                                                {
                                                    string s = String.Format("******** j {0} type {1} {3} adress {2} ", i, vnd, adrCH, tempDEV);
                                                    PelreVikMain.AddUserLogEntry(s);
                                                    osnvr = new ChildrnDeviceFind(adrCH, tempDEV);
                                                    list_tempCU.Add(osnvr);
                                                }
                                                else
                                                {
                                                    // Otherwise a triple is kept when its parent byte
                                                    // equals adrCU; for example with adrCU = 5, the
                                                    // triple (5, type, 9) adds child 9.
                                                    if ((vnd != 0 && vnd != 0xFF && tempDEV != ZBUS.DEVICES.UNKNOWN) && (adrP == adrCU))
                                                    {
                                                        string s = String.Format("********adr_p {4} j {0} type {1} adress {2} CurRejim {3}", i, vnd, adrCH, fromSizeConf, adrP);
                                                        PelreVikMain.AddUserLogEntry(s);
                                                        osnvr = new ChildrnDeviceFind(adrCH, tempDEV);
                                                        list_tempCU.Add(osnvr);
                                                    } 
                                                }
                                                break;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            PelreVikMain.AddUserLogEntry(String.Format("GetChildrForCuInList->end {0:x}", fullAddress));
            return list_tempCU;
        }
        /// <summary>
        /// Rebuilds testPoChildrt. It takes the panel's direct children, keeps only the CU types,
        /// and for each CU stores the list of devices found for it under a combined key. It must be
        /// called again after the configuration pages change, since the map is not updated
        /// otherwise.
        /// </summary>
        public void AddAllTotestPOChildrLst(bool fromSizeConf, bool doProwWarning)
        {
              
          try
          {
             PelreVikMain.AddUserLogEntry(String.Format("AddAllTotestPOChildrLst->beg {0:x}", fullAddress));
             // The map is cleared first, so after a failure it holds only the CUs processed before
             // the error.
             testPoChildrt.Clear();
             List<ChildrnDeviceFind> list_children = new List<ChildrnDeviceFind>();
             list_children = GetChildrnList(fromSizeConf);
             if (list_children != null)
             {
                 for (int j = 0; j < list_children.Count; j++)
                 {
                     // Entries that are not CU types are removed; null entries stay and are
                     // skipped in the next loop.
                     if (list_children[j] != null && !GetString.isCuType(list_children[j].DevType))
                     {
                         list_children.Remove(list_children[j]);
                         // Removing an item shifts the next one into index j, so j is stepped back
                         // to check it too.
                         j--;
                     }
                 }
                 for (int j = 0; j < list_children.Count; j++)
                 {
                     if (list_children[j] != null)
                     {
                         // Gets the devices found for this CU's address in the same store, so both
                         // lookups read the same pages.
                         List<ChildrnDeviceFind> list_childrenCu = GetChildrForCuInList(fromSizeConf, list_children[j].Adress);
                         // A CU with no children found gets no entry in the map.
                         if (list_childrenCu != null && list_childrenCu.Count > 0)
                         {
                              // The key puts the CU address in the low byte, below the device
                              // address; for example FullAdress 0x12 with CU address 5 gives
                              // 0x1205.
                              ulong adrPCU = FullAdress *256 + list_children[j].Adress;
                              testPoChildrt.Add(adrPCU, list_childrenCu);
                         }
                     }
                    }
                }
              PelreVikMain.AddUserLogEntry(String.Format("AddAllTotestPOChildrLst->end {0:x}", fullAddress));
            }
            catch (Exception e)
            {
                 // Any exception, including one from GetChildrForCuInList, ends the rebuild and is
                 // only logged.
                 PelreVikMain.AddException(e);
            }
          
        }
        public string FormIPString(byte[] data)
        {
            return String.Format("{0:d}.{1:d}.{2:d}.{3:d}", data[3], data[2],
                                       data[1], data[0]);
        }
        /// <summary>
        /// Turns the bytes of page n_str into zone numbers: each byte that is neither 0x00 nor 0xFF
        /// yields one zone, based on its position. Byte 0 of page 1 is skipped. temp_size must not
        /// be null, since its Length is read first.
        /// </summary>
        public List<ushort> GetListNumZoneFromSizeConf(byte[] temp_size, byte n_str)
        {
            List<ushort> list_temp = new List<ushort>();
            if (temp_size.Length > 0)
            {
                byte curLen = (byte)temp_size.Length;
                for( byte j = 0; j< curLen; j++)
                {
                    if (temp_size[j] != 0x00 && temp_size[j] != 0xff && !(j == 0 && n_str ==1))
                    {
                        // The zone is ((n_str - 1) mod 32) * 32 + j; for example n_str 3 and j 5
                        // give 2 * 32 + 5 = 69, and n_str 33 starts again at j.
                        list_temp.Add((ushort)(((n_str - 1 - ((n_str - 1) / 32)*32)) * 32 + j));
                    }
                }
            }
            return list_temp;
        }
        /// <summary>
        /// Reads page n_str as a bitmap where each set bit, as TESTBIT reports it, is one zone. The
        /// page number picks a block of 256 that is added to each zone, and zone 0 is never
        /// returned. When any bit is set, the decoded list is logged.
        /// </summary>
        public List<ushort> GetListNumZoneFromSizeConfAdp(byte[] temp_size, byte n_str)
        {
            List<ushort> list_temp = new List<ushort>();
            bool b_show = false;
            StringBuilder sbShow = new StringBuilder(String.Format("GetListNumZoneFromSizeConfAdp-> {0}", ZBUS.StaticFunction.getDataText(temp_size)));
            if (temp_size.Length > 0)
            {
                bool b = false;
                ushort NZone = 0;
                byte k = 0;
                // For n_str 70 to 87, k cycles 1, 2, 3 with the page: 70 gives 1, 71 gives 2, 72
                // gives 3, and 73 gives 1 again. Any other n_str leaves k at 0.
                for (byte j1 = 0; j1 < 6; j1++)
                {
                    if (n_str == (70 + j1 * 3))
                    {
                        k = 1;
                        break;
                    }
                    if (n_str == (71 + j1 * 3))
                    {
                        k = 2;
                        break;
                    }
                    if (n_str == (72 + j1 * 3))
                    {
                        k = 3;
                        break;
                    }
                }
                for (byte i = 0; i < temp_size.Length; i++)
                {
                    for (byte t = 0; t < 8; t++)
                    {
                        b = ZBUS.StaticFunction.TESTBIT(temp_size[i], t);
                        if (b)
                        {
                            // Example: n_str 74 gives k 2, so bit 3 of byte 1 gives 1 * 8 + 3 +
                            // 512 = 523.
                            NZone = (ushort)(i * 8 + t + k*256);
                            sbShow.AppendFormat(" Nzone {0}  k {1} j {2} ind_str {3} n_str {4}", NZone, i, t,k,n_str);
                            // Zone 0 can only come from bit 0 of byte 0 when k is 0; it is left
                            // out, but it still counts as a set bit for the log.
                            if(NZone!=0) list_temp.Add(NZone);
                            b_show = true;
                        }
                    }
                }
                if (b_show) PelreVikMain.AddUserLogEntry(sbShow.ToString());
            }
            return list_temp;
        }
        /// <summary>
        /// The same bitmap decoding as GetListNumZoneFromSizeConfAdp, with a different rule for
        /// turning the page number into a block of 256.
        /// </summary>
        public List<ushort> GetListNumZoneFromSizeConfAdpInner(byte[] temp_size, byte n_str)
        {
            List<ushort> list_temp = new List<ushort>();
            bool b_show = false;
            StringBuilder sbShow = new StringBuilder(String.Format("GetListNumZoneFromSizeConfAdpInner-> {0}", ZBUS.StaticFunction.getDataText(temp_size)));
            if (temp_size.Length > 0)
            {
                bool b = false;
                ushort NZone = 0;
                byte k = 0;
                // n_str 1, 4, 7 and 10 give k 0 to 3, and so do n_str 25, 28, 31 and 34; any other
                // page leaves k at 0.
                for (byte j1 = 0; j1 < 4; j1++)
                {
                    if (n_str == (1 + j1 * 3))
                    {
                        k = j1;
                        break;
                    }
                    if (n_str == (25 + j1 * 3))
                    {
                        k = j1;
                        break;
                    }
                }
                for (byte i = 0; i < temp_size.Length; i++)
                {
                    for (byte t = 0; t < 8; t++)
                    {
                        b = ZBUS.StaticFunction.TESTBIT(temp_size[i], t);
                        if (b)
                        {
                            // Example: n_str 7 gives k 2, so bit 1 of byte 0 gives 1 + 512 = 513.
                            NZone = (ushort)(i * 8 + t + k*256 );
                            sbShow.AppendFormat(" Nzone {0}  k {1} j {2} ind_str {3} n_str {4}", NZone, i, t,k,n_str);
                            if (NZone != 0) list_temp.Add(NZone);
                            b_show = true;
                        }
                    }
                }
                if (b_show) PelreVikMain.AddUserLogEntry(sbShow.ToString());
            }
            return list_temp;
        }
        /// <summary>
        /// A bitmap decoder like the two above, but the block index ind is passed in directly and
        /// no page-number table is used.
        /// </summary>
        public List<ushort> GetListNumZoneFromSizeConf(byte ind, byte[] temp_size)
        {
            List<ushort> list_temp = new List<ushort>();
            bool b_show = false;
            StringBuilder sbShow = new StringBuilder(String.Format("GetListNumZoneFromSizeConf-> ind {1}  -{0}", ZBUS.StaticFunction.getDataText(temp_size), ind));
            if (temp_size.Length > 0)
            {
                bool b = false;
                ushort NZone = 0;
                for (byte i = 0; i < temp_size.Length; i++)
                {
                   for (byte j = 0; j < 8; j++)
                   {
                       b = ZBUS.StaticFunction.TESTBIT(temp_size[i], j);
                       if( b )
                       {
                         // Example: ind 1 with bit 2 of byte 3 gives 3 * 8 + 2 + 256 = 282; zone 0
                         // is dropped below.
                         NZone= (ushort)(i * 8 + j + ind*256);
                         sbShow.AppendFormat(" Nzone {0}  k {1} j {2}", NZone, i,j,ind);
                         if (NZone != 0) list_temp.Add(NZone);
                         b_show = true;
                        }
                      }
                }
                if (b_show) PelreVikMain.AddUserLogEntry(sbShow.ToString());
            }
            return list_temp;
        }
        public byte KolParentCU()
        {
                return 0;
        }

        /// <summary>
        /// True for the two MODBUS adapter types, HOCHIKI_LC, REMOTE_TABLE and every type accepted
        /// by IsAMType.
        /// </summary>
        public bool IsMaskedType()
        {
            if (DevType == ZBUS.DEVICES.MODBUS_ADAPTER_RO || DevType == ZBUS.DEVICES.MODBUS_ADAPTER_RW || DevType == ZBUS.DEVICES.HOCHIKI_LC || DevType == ZBUS.DEVICES.REMOTE_TABLE || IsAMType())
                return true;
            else
                return false;
        }

        /// <summary>
        /// True for exactly four types: the two output types and the two input types.
        /// </summary>
        public bool IsAMType()
        {
            if ( DevType == ZBUS.DEVICES.PH_OUTPUT_RELAY ||
                 DevType == ZBUS.DEVICES.PH_OUTPUT_VOLTAGE ||
                 DevType == ZBUS.DEVICES.PH_INPUT ||
                 DevType == ZBUS.DEVICES.PH_INPUT_CD )
                return true;
            else
                return false;

        }
        /// <summary>
        /// Compares the written bytes (dataW) with the read-back bytes (dataR) of an AM device and
        /// reports true when any checked byte matches its rule. Every test requires n_tom 2, so any
        /// other n_tom returns false. Both arrays must not be null; when they are too short, a
        /// check is simply skipped.
        /// </summary>
        public bool IsAmNotExistSh(uint n_tom, uint n_str, byte[] dataW, byte[] dataR)
        {
            bool ret = false;
            if (IsAMType())
            {
                if (DevType == ZBUS.DEVICES.PH_INPUT || DevType == ZBUS.DEVICES.PH_INPUT_CD)
                {
                    // For the input types, true when byte 0 is even in both the read and the
                    // written data.
                    if (n_tom == 2 && dataW.Length > 0 && dataR.Length > 0 && dataR[0] % 2 == 0 && dataW[0] % 2 == 0)
                    {
                        ret = true;
                    }
                    int lenn = DevType == ZBUS.DEVICES.PH_INPUT ? 4 : 9;
                    int BegRead = DevType == ZBUS.DEVICES.PH_INPUT ? 8 : 1;
                    // For PH_INPUT_CD the range is bytes 1 to 8; any one of them that is 0 or 255
                    // on both sides gives true.
                    for (int i = BegRead; i < lenn; i++)
                    {
                        if (n_tom == 2 && dataR.Length > i && dataW.Length > i && (dataR[i] == 0 || dataR[i] == 255) && (dataW[i] == 0 || dataW[i] == 255))
                            ret = true;
                    }
                }
                else
                {
                    // For the relay and voltage outputs, byte 4 must be equal on both sides and be
                    // 0 or 255.
                    if (n_tom == 2 && dataR.Length > 4 && dataW.Length > 4 && dataW[4] == dataR[4] && (dataR[4] == 0 || dataR[4] == 255))
                    {
                        ret = true;
                    }
                    // Bytes 10 and 11 each give true on their own when they are 0 or 255 in both
                    // arrays.
                    if (n_tom == 2 && dataR.Length > 10 && dataW.Length > 10 && DevType != ZBUS.DEVICES.PH_INPUT && (dataR[10] == 0 || dataR[10] == 255) && (dataW[10] == 0 || dataW[10] == 255))
                        ret = true;
                    if (n_tom == 2 && dataR.Length > 11 && dataW.Length > 11 && (dataR[11] == 0 || dataR[11] == 255) && (dataW[11] == 0 || dataW[11] == 255))
                        ret = true; 
                }
            }
            return ret;
        }
        /// <summary>
        /// The argument is ignored and replaced by a value taken from KolDopBT. Counts 0 to 7 map
        /// to 4, 7, 10, 13, 16, 20, 23 and 26, and any other count gives 4.
        /// </summary>
        public byte MaxStrBt(byte maxBT)
        {
            maxBT = 4;
            switch (KolDopBT)
            {
                case 0: maxBT = 4;
                    break;
                case 1: maxBT = 7;
                    break;
                case 2: maxBT = 10;
                    break;
                case 3: maxBT = 13;
                    break;
                case 4: maxBT = 16;
                    break;
                case 5: maxBT = 20;
                    break;
                case 6: maxBT = 23;
                    break;
                case 7: maxBT = 26;
                    break;
            }
            return maxBT;
        }
        public bool IsSelfConfOwn()
        {
            // An offline device counts as done.
            if( statDev == StateDev.OFFLINE )
                return true;
            // statOwn is read once, so all five comparisons test the same value.
            ZBUS_NOTICES_OWN st = statOwn;
            if (st == ZBUS_NOTICES_OWN.INITCOMPLETE || st == ZBUS_NOTICES_OWN.ERROR_INITCOMPLETE || st == ZBUS_NOTICES_OWN.MASK_DO_INITCOMPLETE
            || st == ZBUS_NOTICES_OWN.NOT_CAN_INITCOMPLETE || st == ZBUS_NOTICES_OWN.NOT_INITCOMPLETE)
                return true;
            else return false;
        }
        /// <summary>
        /// Sets byte num of IPAdressDown and creates the 4-byte array on first use; a num of 4 or
        /// more is ignored. Writing byte 3 logs the whole address in the same last-to-first order
        /// as FormIPString, so set bytes 0 to 2 first to get a complete log line.
        /// </summary>
        public void SetOneIPDown(byte num, byte val)
        {
            try
            {
                if (IPAdressDown == null)
                    IPAdressDown = new byte[4];
                if (num >= 0 && num < 4)
                    IPAdressDown[num] = val;
                if( num == 3) PelreVikMain.AddUserLogEntry(String.Format("SetOneIPDown ->adres 0x{0:x} num {1} val {2} rezult {6}.{5}.{4}.{3}", FullAdress, num, val, IPAdressDown[0], IPAdressDown[1], IPAdressDown[2], IPAdressDown[3]));
            }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
            }
        }
        /// <summary>
        /// The same byte-by-byte setter for MaskaDown; the log line is written when byte 3 is set.
        /// </summary>
        public void SetOneMDown(byte num, byte val)
        {
            try
            {
                if (MaskaDown == null)
                    MaskaDown = new byte[4];
                if (num >= 0 && num < 4)
                    MaskaDown[num] = val;
                if( num == 3) PelreVikMain.AddUserLogEntry(String.Format("SetOneMDown ->adres 0x{0:x} num {1} val {2} rezult {6}.{5}.{4}.{3}", FullAdress, num, val, MaskaDown[0], MaskaDown[1], MaskaDown[2], MaskaDown[3]));
            }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
            }
        }
        /// <summary>
        /// The same byte-by-byte setter for ShlusDown; the log line is written when byte 3 is set.
        /// </summary>
        public void SetOneSDown(byte num, byte val)
        {
            try
            {
                if (ShlusDown == null)
                    ShlusDown = new byte[4];
                if (num >= 0 && num < 4)
                    ShlusDown[num] = val;
               if( num == 3) PelreVikMain.AddUserLogEntry(String.Format("SetOneSDown->adres 0x{0:x} num {1} val {2} rezult {6}.{5}.{4}.{3}", FullAdress, num, val, ShlusDown[0], ShlusDown[1], ShlusDown[2], ShlusDown[3]));
            }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
            }
        }

        /// <summary>
        /// Sets byte num of address ind in BR; the row is created on first use. Nothing happens
        /// when BR is null or ind is out of range, and the log is written when byte 3 is set.
        /// </summary>
        public void SetOneIPBR(int ind, byte num, byte val)
        {
            try
            {
               if (BR != null && BR.Length > ind && ind >= 0)
                {
                    if (BR[ind] == null)
                        BR[ind] = new byte[4];
                    if (num >= 0 && num < 4)
                        BR[ind][num] = val;
                    if (num == 3) PelreVikMain.AddUserLogEntry(String.Format("SetOneIPBR ->adres 0x{0:x} ind {1} num {6} val {7} rezult {2}.{3}.{4}.{5}", FullAdress, ind,  BR[ind][3], BR[ind][2] , BR[ind][1], BR[ind][0],num, val));
                }
             }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
            }
        }
        /// <summary>
        /// Builds the error text shown after a configuration write. It starts with a header for the
        /// node and adds one explanation chosen by StatWriteProg. For any other state only the
        /// header is returned. If an exception occurs, it is logged and the text built so far is
        /// returned.
        /// </summary>
        public string FormErrorWriteCDonfMessage(ulong AdapterAddress)
         {
            StringBuilder SBWWriteErr = new StringBuilder(String.Format("Возникли ошибки при записи конфигурации устройства {0} \n", FormingTextForWriteNode(AdapterAddress)));
            try
            {
                PelreVikMain.AddMessage(String.Format("{0} StatWriteProg {1} ", SBWWriteErr,  StatWriteProg));
                byte[] data = null;
                byte[] ds = null;

                if (StatWriteProg == StateProg.NOT_WRITED)
                    SBWWriteErr.AppendFormat(" Запись не производилась");
                // A failed write is explained differently when the device is masked.
                if (StatWriteProg == StateProg.WRITED_ERROR)
                    if( StatDev != StateDev.MASKED )
                    SBWWriteErr.AppendFormat(" Устройство не ответило на команды записи конфигурации");
                    else
                    SBWWriteErr.AppendFormat(" Запись не произведена. Устройство отключено");

                if (StatWriteProg == StateProg.Type_Masked)
                    SBWWriteErr.AppendFormat(" Запись не произведена. Устройство отключено");

                if (StatWriteProg == StateProg.Type_Error)
                {
                    // Key 0 of errorVerifiConfSize holds the type read from the device, and its
                    // first byte is compared with typDev in the text.
                    if (errorVerifiConfSize.ContainsKey(0))
                        errorVerifiConfSize.TryGetValue(0, out data);
                    if (data != null && data.Length > 0)
                    {
                        SBWWriteErr.AppendFormat(" Устройство не того типа, который прописан в рлдительском устройстве  ожидали {0}  получили {1}", typDev, data[0]);
                        PelreVikMain.AddMessage(String.Format(" Устройство не того типа {0} {1}", typDev, data[0]));
                    }
                    else
                        SBWWriteErr.Append(" Устройство не того типа, который прописан в родительском устройстве  }");
                }

                // For each page that failed verification, the bytes in errorVerifiConfSize follow
                // "->" and the bytes in initConfSize follow "<-".
                if (StatWriteProg == StateProg.WRITED_VERIFI_NO)
                {
                    SBWWriteErr.AppendFormat(" Ошибка верификации. Число сбойных страниц {0} \n",errorVerifiConfSize.Count);
                    uint[] key = GetErrorVerifiConfSizeKeyAll();
                    if (key != null)
                    {
                        for (int i = 0; i < key.Length; i++)
                        {
                            errorVerifiConfSize.TryGetValue(key[i], out data);
                            initConfSize.TryGetValue(key[i], out ds);
                            // Pages missing from either dictionary are left out of the listing,
                            // though the page count above still includes them.
                            if (data != null && ds != null)
                                SBWWriteErr.AppendFormat(" -> {0}  <- {1} \n", ZBUS.StaticFunction.getDataText(data), ZBUS.StaticFunction.getDataText(ds));
                        }
                    }
                    PelreVikMain.AddMessage(String.Format(" ret {0} ", SBWWriteErr));
                }
            }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
            }
            return SBWWriteErr.ToString();
        }
        /// <summary>
        /// Returns the stored bytes for key under lockReadList, or null when the key is absent;
        /// exceptions are not caught here.
        /// </summary>
        public byte[] GetOneErrorVerifiConfSize( uint key )
        {
            byte[] res = null;
            bool isLock = false;
            try
            {
                // Monitor.Enter with a ref flag lets finally release the lock only when it was
                // really taken.
                Monitor.Enter(lockReadList, ref isLock);
                if( errorVerifiConfSize.ContainsKey(key))
                    errorVerifiConfSize.TryGetValue( key, out res);
            }
            finally
            {
                if (isLock) Monitor.Exit(lockReadList);
            }
            return res;
        }
        /// <summary>
        /// Builds a log text that puts the stored copy of page key next to the bytes received from
        /// the device. The store is chosen by fromSizeConf, and its lock is held while it is read.
        /// When the page is not stored, only the device part is written; data must not be null.
        /// </summary>
        public string AddInLogSizeConf(bool fromSizeConf, uint key, byte[] data)
        {
            StringBuilder allAR = new StringBuilder("");
            bool isLock = false;
            if (!fromSizeConf)
            {
                try
                {
                    Monitor.Enter(lockReadList, ref isLock);
                    {
                        byte[] temp;
                        if (readConfSize.TryGetValue(key, out temp))
                        {
                            // The length shown is that of the page stored in readConfSize.
                            allAR.AppendFormat("{0} ,в памяти(readConf)- {1}{2} ", "_DRV_WARNING_ ", " _L_PARAM:", temp.Length);
                            // Stored bytes are written in brackets in hex, and device bytes below
                            // follow a dash.
                            for (int i = 0; i < temp.Length; i++) allAR.AppendFormat("[0x{0:x}]", temp[i]);
                        }
                        allAR.AppendFormat("от устройства- {0}{1} ", " _L_PARAM:", data.Length);
                        for (int i = 0; i < data.Length; i++) allAR.AppendFormat("-0x{0:x}", data[i]);
                    }
                }
                finally
                {
                    if (isLock) Monitor.Exit(lockReadList);
                }
            }
            else
            {
                // Same text for the SizeConf store, where the stored length comes from KolByte.
                try
                {
                    Monitor.Enter(lockList, ref isLock);
                    SizeConf temp;
                    if (SizeOpisKonf.TryGetValue(key, out temp))
                    {
                        allAR.AppendFormat("{0} ,в памяти(SizeConf)- {1}{2} ", "_DRV_WARNING_ ", " _L_PARAM:", SizeOpisKonf[key].KolByte);
                        for (int i = 0; i < temp.Data.Length; i++)
                            allAR.AppendFormat("[0x{0}]", temp.Data[i]);
                    }
                    allAR.AppendFormat(ZBUS.StaticFunction.getDataText(data, data.Length));
                    allAR.AppendFormat("от устройства- {0}{1} ", " _L_PARAM:", data.Length);
                    for (int i = 0; i < data.Length; i++)
                        allAR.AppendFormat("-0x{0}", data[i]);
                }
                finally
                {
                    if (isLock) Monitor.Exit(lockList);
                }
            }
            return allAR.ToString();
        }

        /// <summary>
        /// Tells whether page key in the chosen store matches data. A missing page or any exception
        /// gives false. In the raw store the whole array is compared and indBeg is not used.
        /// </summary>
        public bool CompareSizeConfData( uint key, byte[] data , int indBeg, bool fromSizeConf)
        {
            bool ret = false;
            // The key is split into high and low bytes for SizeConf.Compare; for example key 1027
            // gives strM 4 and strL 3.
            byte strM = (byte)(key / 256);
            byte strL = (byte)(key % 256);
            bool isLock = false;
            try
            {
                if (fromSizeConf)
                {
                    try
                    {
                        Monitor.Enter(lockList, ref isLock);
                        if (!SizeOpisKonf.ContainsKey(key))
                            return false;
                        if (indBeg == 0)
                        {
                            // With indBeg 0 the plain Compare overload is used; otherwise the
                            // overload that starts at indBeg. A return from inside try still runs
                            // finally and releases the lock.
                            if (SizeOpisKonf[key].Compare(strM, strL, data)) return true;
                        }
                        else
                        {
                            if (SizeOpisKonf[key].Compare(strM, strL, data, indBeg)) return true;
                        }
                    }
                    finally
                    {
                        if (isLock) Monitor.Exit(lockList);
                    }
                }
                else
                { 
                    try
                    {
                        Monitor.Enter(lockReadList, ref isLock);
                        if (!readConfSize.ContainsKey(key))
                            ret = false;
                        else
                        {
                            byte[] temp_data;
                            readConfSize.TryGetValue(key, out temp_data);
                            // Compares the stored array with data starting at index 0.
                            if (ZBUS.StaticFunction.CompareBytearrays(temp_data, data, 0)) ret = true;
                            else ret = false;
                        }
                    }
                    finally
                    {
                        if (isLock) Monitor.Exit(lockReadList);
                    }
                }
            }
            catch (Exception e1)
            {
            }
            // Reaching this point with fromSizeConf set means Compare returned false, so false is
            // returned.
            return ret;
        }
   }
}
