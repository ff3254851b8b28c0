/*
 * Collects the zones a device refers to from a CfgDataSet and hands them to SaveZone_F. It also
 * checks configuration areas read from the device (readConfSize) against those from the project
 * file (initConfSize). It answers questions about the active journals (automatic, fire, mask,
 * moult) and keeps the SizeOpisKonf inventory of configuration areas under the lockList lock.
 * Configuration keys are uint values where key / 256 is the "tom" and key % 256 is the row "j", so
 * 0x305 is tom 3, row 5. FormAllEmptySizeConf fills the inventory with empty S_WAIT entries by
 * device type, ChangeSizeConfData later stores bytes received from the device into those entries,
 * and SetStateSizeConf / GetStateSizeConf track each entry's state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZBUS;
using System.Linq;
using System.Threading;

namespace PelreVik
{
    /// <summary>
    /// класс базового устройства амц,кц,аи типа адаптера, rtu и rfl(маршрутизаторов)
    /// многочисленные функции обработки полей конфигурации    
    /// </summary>
    public partial class BaseDevice
    {
        #region Методы
        /// <summary>
        /// Builds a sorted set of OpisZone descriptions for every zones_f row that this device's
        /// rows in source point at, chosen by DevType and matched by FullAdress. It writes the
        /// collected pairs to sp and passes them to SaveZone_F together with adrPlat, source and
        /// target. A device type with no case below still reaches SaveZone_F, but with an empty
        /// list.
        /// </summary>
        public void SaveZoneFInStructFromCfgDataSet(StringBuilder sp, UInt64 adrPlat, CfgDataSet source, CfgDataSet target)
        {
            // Any exception is passed to PelreVikMain.AddException and swallowed, so sp may hold
            // only part of the log and SaveZone_F may not run at all.
            try
            {
                // Keyed by zone number, so zones come out in ascending order and each zone is kept
                // once. Every Add below is guarded by ContainsKey because SortedList throws on a
                // duplicate key when one zone is referenced from several tables.
                SortedList<ushort, OpisZone> temp_new_list = new  SortedList<ushort, OpisZone>();
                // Reused by every lookup; FindBynumber returns null when zones_f has no row with
                // that number, and such references are skipped silently.
                CfgDataSet.zones_fRow zone_row = null; 
                string filterexpression = "";
                 OpisZone ot;
                // Marks the start of this method's part of the shared log; the zone pairs are
                // appended after it.
                sp.Append(" SaveZoneFInStructFromCfgDataSet ");
                #region поиск непринятых номер зон
                // Each case gathers zone numbers from the tables tied to that device family; the
                // lookups for one case all add into the same list.
                switch (DevType)
                {
                    case DEVICES.PHE_C_PANEL:
                    case DEVICES.PHE_E_PANEL:
                       
                        // A DataTable.Select filter on the adapter address column, so only rows
                        // for this panel are returned, ordered by zone number.
                        filterexpression = string.Format("adapter_address ={0}", FullAdress);
                            CfgDataSet.modbus_filter_zone1Row[] zones1 = (CfgDataSet.modbus_filter_zone1Row[])source.modbus_filter_zone1.Select(filterexpression, "number ASC");
                            if (zones1 != null)
                            {
                                for (int q = 0; q < zones1.Length; q++)
                                {
                                    // The number column of the filter row is the zone number; a
                                    // row whose zone is missing from zones_f adds nothing.
                                    zone_row = source.zones_f.FindBynumber(zones1[q].number);
                                    if (zone_row != null)
                                    {
                                        if (!temp_new_list.ContainsKey(zone_row.number))
                                        {
                                            ot = new OpisZone(zone_row);
                                            temp_new_list.Add(zones1[q].number, ot);
                                        }
                                    }
                                }
                            }
                        break;
                    // The read-write modbus adapter takes zones from two tables: its filtered
                    // zones and its zone events. Both use the same adapter address filter.
                    case DEVICES.MODBUS_ADAPTER_RW:
                        filterexpression = string.Format("adapter_address ={0}", FullAdress);
                            CfgDataSet.modbus_filter_zoneRow[] zones = (CfgDataSet.modbus_filter_zoneRow[])source.modbus_filter_zone.Select(filterexpression, "number ASC");
                            if (zones != null)
                            {
                                for (int q = 0; q < zones.Length; q++)
                                {
                                    zone_row = source.zones_f.FindBynumber(zones[q].number);
                                    if (zone_row != null)
                                    {
                                        if (!temp_new_list.ContainsKey(zone_row.number))
                                        {
                                            ot = new OpisZone(zone_row);
                                            temp_new_list.Add(zones[q].number, ot);
                                        }
                                    }
                                }
                            }
                            // Same filter string as above, but this table names its zone column
                            // zone_number, so the sort and lookup use that column.
                            CfgDataSet.modbus_zone_f_eventRow[] event_zone = (CfgDataSet.modbus_zone_f_eventRow[])source.modbus_zone_f_event.Select(filterexpression, "zone_number ASC");
                            if (event_zone != null)
                            {
                                for (int q = 0; q < event_zone.Length; q++)
                                {
                                    zone_row = source.zones_f.FindBynumber(event_zone[q].zone_number);
                                    if (zone_row != null)
                                    {
                                        if (!temp_new_list.ContainsKey(zone_row.number))
                                        {
                                            ot = new OpisZone(zone_row);
                                            temp_new_list.Add(event_zone[q].zone_number, ot);
                                        }
                                    }
                                }
                            }
                        break;                     
                    case DEVICES.FEM_GAS:
                    case DEVICES.FEM_WATER:
                    case DEVICES.FEM_FOAM:                    
                    case DEVICES.FEM_STORY:
                        // The four FEM types share one ph_mapt row found by address. If there is
                        // no such row, nothing is collected for this device.
                        CfgDataSet.ph_maptRow curr_mapt_device = source.ph_mapt.FindByaddress(FullAdress);
                        if (curr_mapt_device!=null)
                        {
                            // The device's own zone comes first; the notification, zone and block
                            // child rows below may add more zones.
                            zone_row = source.zones_f.FindBynumber(curr_mapt_device.zone);
                            if (zone_row != null)
                            {
                                if (!temp_new_list.ContainsKey(zone_row.number))
                                {
                                    ot = new OpisZone(zone_row);
                                    temp_new_list.Add(zone_row.number, ot);
                                }
                            }

                            // Child rows linked to the ph_mapt row through the dataset relation;
                            // each one names a zone_number that is looked up the same way.
                            CfgDataSet.mapt_notificationRow[] notificationRows = curr_mapt_device.Getmapt_notificationRows();
                            List<CfgDataSet.mapt_notificationRow> curr_notificationRows = new List<CfgDataSet.mapt_notificationRow>();

                            if (notificationRows != null)
                            {
                                foreach (CfgDataSet.mapt_notificationRow mapt_notificationRow in notificationRows)
                                {
                                    zone_row = source.zones_f.FindBynumber(mapt_notificationRow.zone_number);
                                    if (zone_row != null)
                                    {
                                        if (!temp_new_list.ContainsKey(zone_row.number))
                                        {
                                            ot = new OpisZone(zone_row);
                                            temp_new_list.Add(zone_row.number, ot);
                                        }
                                    }
                                }
                            }

                            CfgDataSet.mapt_zonesRow[] curr_zonesRows = curr_mapt_device.Getmapt_zonesRows();
                            List<CfgDataSet.mapt_zonesRow> curr_zonesRows_new = new List<CfgDataSet.mapt_zonesRow>();
                            if (curr_zonesRows != null)
                            {
                                foreach (CfgDataSet.mapt_zonesRow mapt_zonesRow in curr_zonesRows)
                                {
                                    zone_row = source.zones_f.FindBynumber(mapt_zonesRow.zone_number);
                                    if (zone_row != null)
                                    {
                                        if (!temp_new_list.ContainsKey(zone_row.number))
                                        {
                                            ot = new OpisZone(zone_row);
                                            temp_new_list.Add(zone_row.number, ot);
                                        }
                                    }
                                }
                            }

                            CfgDataSet.mapt_blocksRow[] curr_blocks_Rows = curr_mapt_device.Getmapt_blocksRows();
                            List<CfgDataSet.mapt_blocksRow> curr_blocks_Rows_new = new List<CfgDataSet.mapt_blocksRow>();
                            if (curr_blocks_Rows != null)
                            {
                                foreach (CfgDataSet.mapt_blocksRow mapt_blocksRow in curr_blocks_Rows)
                                {
                                    zone_row = source.zones_f.FindBynumber(mapt_blocksRow.zone_number);
                                    if (zone_row != null)
                                    {
                                        if (!temp_new_list.ContainsKey(zone_row.number))
                                        {
                                            ot = new OpisZone(zone_row);
                                            temp_new_list.Add(zone_row.number, ot);
                                        }
                                    }
                                }
                            }
                        }                        
                        break;
                    // Hochiki loop controllers are matched on lc_address in both the io table and
                    // the zone table.
                    case DEVICES.HOCHIKI_LC:
                        filterexpression = string.Format("lc_address ={0}", FullAdress);
                        CfgDataSet.hochiki_ioRow[] curr_io_list = (CfgDataSet.hochiki_ioRow[])source.hochiki_io.Select(filterexpression, "zone ASC");
                        CfgDataSet.hochiki_zonesRow[] curr_zone_list = (CfgDataSet.hochiki_zonesRow[])source.hochiki_zones.Select(filterexpression, "zone_number ASC");
                        
                        if (curr_io_list != null)
                        {
                            for (int q = 0; q < curr_io_list.Length; q++)
                            {
                                zone_row = source.zones_f.FindBynumber(curr_io_list[q].zone);
                                if (zone_row != null)
                                {
                                    if (!temp_new_list.ContainsKey(zone_row.number))
                                    {
                                        ot = new OpisZone(zone_row);
                                        temp_new_list.Add(curr_io_list[q].zone, ot);
                                    }
                                }
                            }
                        }

                        if (curr_zone_list != null)
                        {
                            for (int q = 0; q < curr_zone_list.Length; q++)
                            {
                                zone_row = source.zones_f.FindBynumber(curr_zone_list[q].zone_number);
                                if (zone_row != null)
                                {
                                    if (!temp_new_list.ContainsKey(zone_row.number))
                                    {
                                        ot = new OpisZone(zone_row);
                                        temp_new_list.Add(curr_zone_list[q].zone_number, ot);
                                    }
                                }
                            }
                        }
                        break;
                    // Input modules keep their main zone split into a low byte and a high byte on
                    // the ph_amin row, plus further zones in ph_amin_io rows.
                    case DEVICES.PH_INPUT:
                    case DEVICES.PH_INPUT_CD:
                        CfgDataSet.ph_aminRow curr_device_list = source.ph_amin.FindByaddress(FullAdress);
                        // The lookup is skipped when both bytes are zero, so zone 0 is never taken
                        // from the main row; a device without a ph_amin row still goes on to the
                        // io rows.
                        if (curr_device_list != null && (curr_device_list.numberZone != 0 || curr_device_list.numberZoneHIght != 0))
                        {
                                    // Joins the high and low bytes: numberZoneHIght 1 and
                                    // numberZone 44 give 1 * 256 + 44 = 300.
                                    UInt16 numberZone = (UInt16)(curr_device_list.numberZoneHIght*256 + curr_device_list.numberZone);
                                    zone_row = source.zones_f.FindBynumber(numberZone);
                                    if (zone_row != null)
                                    {
                                        if (!temp_new_list.ContainsKey(zone_row.number))
                                        {
                                            ot = new OpisZone(zone_row);
                                            temp_new_list.Add(numberZone, ot);
                                        }
                                    }
                        }
                        // The io rows are filtered on the plain address column and sorted by zone;
                        // each row's zone is looked up directly.
                        filterexpression = string.Format("address ={0}", FullAdress);
                        CfgDataSet.ph_amin_ioRow[] curr_io_am_list = (CfgDataSet.ph_amin_ioRow[])source.ph_amin_io.Select(filterexpression, "zone ASC");
                        if (curr_io_am_list != null)
                        {
                            for (int q = 0; q < curr_io_am_list.Length; q++)
                            {
                                zone_row = source.zones_f.FindBynumber(curr_io_am_list[q].zone);
                                if (zone_row != null)
                                {
                                    if (!temp_new_list.ContainsKey(zone_row.number))
                                    {
                                        ot = new OpisZone(zone_row);
                                        temp_new_list.Add(curr_io_am_list[q].zone, ot);
                                    }
                                }
                            }
                        }
                        break;

                    case DEVICES.PH_OUTPUT_VOLTAGE:
                    case DEVICES.PH_OUTPUT_RELAY:                   
                        // Output modules follow the same main-row pattern as the inputs, with the
                        // high byte held in numberZoneHight.
                        CfgDataSet.ph_amoutRow curr_device_row = source.ph_amout.FindByaddress(FullAdress);
                        if (curr_device_row != null && (curr_device_row.numberZone != 0 || curr_device_row.numberZoneHight != 0))
                        {
                                    UInt16 numberZone = (UInt16)(curr_device_row.numberZoneHight * 256 + curr_device_row.numberZone);
                                    zone_row = source.zones_f.FindBynumber(numberZone);
                                    if (zone_row != null)
                                    {
                                        if (!temp_new_list.ContainsKey(zone_row.number))
                                        {
                                            ot = new OpisZone(zone_row);
                                            temp_new_list.Add(numberZone, ot);
                                        }
                                    }
                        }
                        filterexpression = string.Format("address ={0}", FullAdress);
                        CfgDataSet.ph_amout_ioRow[] curr_io_aout_list = (CfgDataSet.ph_amout_ioRow[])source.ph_amout_io.Select(filterexpression, "zone ASC");
                        if (curr_io_aout_list != null)
                        {
                            for (int q = 0; q < curr_io_aout_list.Length; q++)
                            {
                                // The io rows of outputs are sorted by zone but looked up by their
                                // control zone bytes: controlZone 5 and controlZoneHight 2 give 5
                                // + 2 * 256 = 517.
                                int numberZone = curr_io_aout_list[q].controlZone + curr_io_aout_list[q].controlZoneHight * 256;
                                zone_row = source.zones_f.FindBynumber((UInt16)numberZone);
                                if (zone_row != null)
                                {
                                    if (!temp_new_list.ContainsKey(zone_row.number))
                                    {
                                        ot = new OpisZone(zone_row);
                                        temp_new_list.Add((UInt16)numberZone, ot);
                                    }
                                }
                            }
                        }

                        // modules_zones is filtered with the same "address =" expression built for
                        // the io rows.
                        CfgDataSet.modules_zonesRow[] module_zone_list = (CfgDataSet.modules_zonesRow[])source.modules_zones.Select(filterexpression, "zone_number ASC");                        
                        if (module_zone_list != null)
                        {
                            for (int q = 0; q < module_zone_list.Length; q++)
                            {
                                zone_row = source.zones_f.FindBynumber(module_zone_list[q].zone_number);
                                if (zone_row != null)
                                {
                                    if (!temp_new_list.ContainsKey(zone_row.number))
                                    {
                                        ot = new OpisZone(zone_row);
                                        temp_new_list.Add(module_zone_list[q].zone_number, ot);
                                    }
                                }
                            }
                        }
                        break;
                    case DEVICES.PUMP_STATION_6:
                    case DEVICES.PUMP_STATION_3:
                        // The filter is only used for buns_zones; the ph_buns row itself is found
                        // directly by its address key.
                        filterexpression = string.Format("buns_address ={0}", FullAdress);
                        CfgDataSet.ph_bunsRow curr_buns_list = source.ph_buns.FindByaddress(FullAdress);
                        if (curr_buns_list != null)
                        {
                            zone_row = source.zones_f.FindBynumber(curr_buns_list.zone);
                            if (zone_row != null)
                            {
                                if (!temp_new_list.ContainsKey(zone_row.number))
                                {
                                    ot = new OpisZone(zone_row);
                                    temp_new_list.Add(zone_row.number, ot);
                                }
                            }
                        }
                        CfgDataSet.buns_zonesRow[] curr_buns_zone_list = (CfgDataSet.buns_zonesRow[])source.buns_zones.Select(filterexpression, "zone ASC");
                        if (curr_buns_zone_list != null)
                        {
                            for (int q = 0; q < curr_buns_zone_list.Length; q++)
                            {
                                zone_row = source.zones_f.FindBynumber(curr_buns_zone_list[q].zone);
                                if (zone_row != null)
                                {
                                    if (!temp_new_list.ContainsKey(zone_row.number))
                                    {
                                        ot = new OpisZone(zone_row);
                                        temp_new_list.Add(curr_buns_zone_list[q].zone, ot);
                                    }
                                }
                            }
                        }
                        break;           
                    default:break;
                }
                #endregion
                
                // Writes each collected pair as "[key number],", showing the list key next to the
                // OpisZone's own Number.
                foreach(KeyValuePair<UInt16, OpisZone>zone_pare in temp_new_list)
                {
                     ot=zone_pare.Value;
                    sp.AppendFormat("[{0} {1}],", zone_pare.Key, ot.Number);
                }
                // Runs only when every lookup above succeeded; an exception earlier skips the
                // save.
                SaveZone_F(adrPlat,source, target, temp_new_list);
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

       

        /// <summary>
        /// сравнение списка считанных размеров конфигурации со списком из файла проеката
        /// </summary>
        public bool CompareReadWriteSizeConf()
        {
            // result holds the verdict for the current key and result_all gathers them. The method
            // returns true only if every read area matches the file or is excused by a device
            // rule, and the file has no unexcused area that was not read. If an exception is
            // caught, it returns whatever result held at that moment.
            bool result = true;
            bool result_all = true;
            try
            {
                byte[] read_bytes;
                byte[] init_bytes;
                // The first pass walks every key read from the device; log_entry collects all of
                // them in hex for one summary line.
                int count_read_conf = readConfSize.Count();
                uint[] list_key = new uint[count_read_conf];
                StringBuilder log_entry = new StringBuilder(string.Format("CompareReadWriteSizeConf-> read {0} size", count_read_conf));
                // Copies the keys into an array so the loop works on a fixed list in the
                // dictionary's key order.
                readConfSize.Keys.CopyTo(list_key, 0);
                for (int q = 0; q < count_read_conf; q++)
                {
                    // Reset for each key, so a key at or below 512 (tom 0 to 2 with row 0) is
                    // never compared and counts as a match.
                    result = true;
                    log_entry.AppendFormat(" {0:x}", list_key[q]);
                    
                    // Only keys above 512 are checked, that is tom 2 from row 1 upward and every
                    // higher tom.
                    if (list_key[q] > 512)
                    {
                        // Splits the key into tom and row: 0x311 = 785 gives tom 3 and j 17.
                        uint tom = list_key[q] / 256;
                        uint j = list_key[q] % 256;

                        if (readConfSize.TryGetValue(list_key[q], out read_bytes))
                        {
                            // Area found in both sources: the bytes are compared first, and a
                            // mismatch may then be excused by the device-type rules below.
                            if (initConfSize.TryGetValue(list_key[q], out init_bytes))
                            {
                                result = StaticFunction.CompareBytearrays(read_bytes, init_bytes,0);
                                if (!result)
                                {
                                    // For MAPT types a mismatch can be excused only when the
                                    // lengths differ. IsUneChar is then applied to the longer
                                    // array, with the shorter array's length as its third
                                    // argument.
                                    if (GetString.isMaptType(DevType) )
                                    {
                                        if (init_bytes.Length != read_bytes.Length)
                                        {
                                            if (read_bytes.Length < init_bytes.Length)
                                            {
                                                result = StaticFunction.IsUneChar(init_bytes, 0, read_bytes.Length);
                                            }
                                            else
                                            {
                                                result = StaticFunction.IsUneChar(read_bytes, 0, init_bytes.Length);
                                            }


                                            // For tom 2, rows 4 through 17, the mismatch is also
                                            // accepted when a byte in the read area with key tom *
                                            // 256 + 2 (0x202) is even. Key 0x207 gives j 7 and
                                            // checks rzp_bytes[3]. If 0x202 was not read, this
                                            // rule does not apply.
                                            if (tom == 2 && (j >= 4) && (j <= 17)) //если блок реагирует на пожар или порогов задействован

                                            {
                                                uint key_rzp = tom * 256 + 2;
                                                byte[] rzp_bytes;
                                                if (readConfSize.TryGetValue(key_rzp, out rzp_bytes))
                                                {
                                                    if (rzp_bytes[j - 4] % 2 == 0) result = true;
                                                }
                                            }
                                        }
                                    }

                                    // For AM types, also only when the lengths differ. When the
                                    // read area is longer, IsUneChar is tried with 0 and then with
                                    // 255 on the read bytes.
                                    if ( GetString.isAmType(DevType))
                                    {
                                        if (init_bytes.Length != read_bytes.Length)
                                        {
                                            if (read_bytes.Length < init_bytes.Length)
                                            {
                                                result = StaticFunction.IsUneChar(init_bytes, 0, read_bytes.Length);
                                            }
                                            else
                                            {
                                                result = StaticFunction.IsUneChar(read_bytes, 0, init_bytes.Length);
                                                if (!result)
                                                    result = StaticFunction.IsUneChar(read_bytes, 255, init_bytes.Length);
                                            }

                                            // Whatever the IsUneChar calls gave, the verdict for
                                            // this case is the value IsAmNotExistSh returns from
                                            // tom, j and both arrays.
                                            result = IsAmNotExistSh(tom, j, init_bytes, read_bytes);

                                        }
                                    }
                                    
                                    // Logs a warning with address, type, tom, row and both data
                                    // dumps only when the mismatch was not excused.
                                    if(!result)
                                        PelreVikMain.AddUserLogEntry(
                                            string.Format("{0} CompareReadWriteSizeConf(была в file )-> dev- {1:x} {2} tom {3} str {4} read {5} file {6}",
                                            "_DRV_WARNING_ ",
                                            FullAdress, DevType, tom, j, StaticFunction.getDataText(read_bytes),
                                            StaticFunction.getDataText(init_bytes)));
                                }
                                
                            }
                            else
                            {
                                // The area was read from the device but is missing from the file.
                                // It fails unless a device rule below accepts it.
                                result = false;                                
                                // For Po and Cu types, tom 5 is always accepted. For tom 4, 7 and
                                // 11 through 33, the second IsUneChar call (value 255) sets the
                                // verdict, because it overwrites the first call's result.
                                if (GetString.isPoType(DevType) || GetString.isCuType(DevType))
                                {
                                    if (tom == 5)
                                        result = true;
                                    //код команды
                                    if (tom == 4 | tom == 7 | (tom >= 11 && tom <= 30) | (tom >= 31 && tom <= 33))
                                    {
                                        result = StaticFunction.IsUneChar(read_bytes, 0, 0);//cod kom
                                        result = StaticFunction.IsUneChar(read_bytes, 255, 0);//nuli
                                    }
                                }
                                else
                                {
                                    switch (DevType)
                                    {
                                        // For the read-write modbus adapter, extra areas from tom
                                        // 4 upward are judged by IsUneChar with value 0; tom 2 and
                                        // 3 stay failed.
                                        case DEVICES.MODBUS_ADAPTER_RW:
                                            if (tom >= 4)
                                            {
                                                result = StaticFunction.IsUneChar(read_bytes, 0, 0);
                                            }
                                            break;          
                                        case DEVICES.PH_ROUTER:
                                        case DEVICES.PH_E_ROUTER:
                                            // Routers accept an extra area only in tom 4, and only
                                            // if IsUneChar with value 0 holds.
                                            if (tom == 4)
                                            {
                                                result = StaticFunction.IsUneChar(read_bytes, 0, 0);
                                            }
                                            break;

                                        case DEVICES.HOCHIKI_LC:
                                            // Hochiki: tom 2 to 4 are accepted when the first read
                                            // byte is 0xFF. An empty read array makes
                                            // read_bytes[0] throw, which the outer catch turns
                                            // into an early return.
                                            if(tom == 2 || tom == 3 || tom == 4)
                                            {
                                                    if (read_bytes[0] == 0xff) result = true;

                                            }
                                            //текстовые данные
                                            if (tom % 16 == 6 || tom % 16 == 5)
                                            {
                                                result = StaticFunction.IsUneChar(read_bytes, 0, 0);//cod kom
                                            }                                              
                                              

                                            break;
                                        case DEVICES.UNITEST_LC:
                                            // Unitest: any tom is accepted when the first byte is
                                            // 0xFF, except row 27. Tom 7 or 8 modulo 16 is then
                                            // decided by IsUneChar, which overrides that.
                                            if (read_bytes[0] == 0xff && j!=27) result = true;
                                            if (tom %16 == 7 ||tom%16 ==8)
                                            {
                                                result = StaticFunction.IsUneChar(read_bytes, 0, 0);//cod kom
                                            }
                                            break;
                                        case DEVICES.PH_OUTPUT_VOLTAGE:
                                        case DEVICES.PH_OUTPUT_RELAY:
                                            // Output modules: extra areas in tom 2 and 3 are
                                            // accepted when IsUneChar with value 0 holds.
                                            if (tom == 3 || tom == 2)
                                            {
                                                result = StaticFunction.IsUneChar(read_bytes, 0, 0);//нулевые параметры в массиве
                                            }
                                            
                                                 break;

                                       
                                        case DEVICES.PH_INPUT:
                                        case DEVICES.PH_INPUT_CD:
                                            // Input modules: the same rule, applied only to tom 2.
                                            if (tom  == 2)
                                            {
                                                result = StaticFunction.IsUneChar(read_bytes, 0, 0);//нулевые параметры в массиве
                                            }
                                            break;
                                        case DEVICES.FEM_GAS:
                                        case DEVICES.FEM_WATER:
                                        case DEVICES.FEM_FOAM:
                                            // Gas, water and foam FEM: tom 2 rows 3 to 17 and all
                                            // of tom 3 to 5 are judged by IsUneChar with value 0.
                                            if (tom == 2 && (j >= 3) && (j <= 17))
                                            {
                                                result = StaticFunction.IsUneChar(read_bytes, 0, 0);//4 код команды
                                            }
                                            if (tom == 3 || tom == 4 || tom == 5 )
                                            {
                                                result = StaticFunction.IsUneChar(read_bytes, 0, 0);
                                            }
                                            break;
                                        case DEVICES.FEM_STORY:
                                            // FEM_STORY uses only the tom 4 and 5 rule.
                                            if (tom == 4 || tom == 5)
                                            {
                                                result = StaticFunction.IsUneChar(read_bytes, 0, 0);
                                            }
                                            break;
                                        case DEVICES.PUMP_STATION_6:
                                            // Pump station with six outputs: tom 2 from row 3 is
                                            // accepted if IsUneChar holds for either 255 or 0.
                                            // PUMP_STATION_3 has no case, so its extra areas fail.
                                            if (tom == 2 && (j >= 3))
                                            {
                                                if(StaticFunction.IsUneChar(read_bytes, 255, 0) || StaticFunction.IsUneChar(read_bytes, 0, 0)) result = true;
                                            }
                                            break;
                                        default: break;
                                    }                                  
 
                                }
                                // This warning has no file data, since the key exists only in the
                                // read set.
                                if (!result)

                                    PelreVikMain.AddUserLogEntry(
                                            string.Format("{0} CompareReadWriteSizeConf-> dev- {1:x} {2} tom {3} str {4} read {5}",
                                            "_DRV_WARNING_ ",
                                            FullAdress, DevType, tom, j, StaticFunction.getDataText(read_bytes)));

                            }
                        }                        
 

                    }



                    // One failing key clears result_all, but the loop goes on so that every read
                    // key still reaches log_entry.
                    if (!result)
                        result_all = false;
 
                }


                result = result_all;


                // The summary of read keys is logged whether or not the first pass succeeded.
                PelreVikMain.AddUserLogEntry(log_entry.ToString());

                // The second pass runs only if every read area passed. It walks the file's keys
                // and looks for areas that were never read from the device.
                if (result)
                {
                    count_read_conf = initConfSize.Count();
                    log_entry = new StringBuilder(string.Format("CompareReadWriteSizeConf-> file {0} size", count_read_conf));
                    list_key = new uint[count_read_conf];
                    initConfSize.Keys.CopyTo(list_key, 0);

                    for (int q = 0; q < count_read_conf; q++)
                    {
                        {
                            log_entry.AppendFormat(" {0:x}", list_key[q]);
                            if (!readConfSize.ContainsKey(list_key[q]))
                            {
                               

                                // For example, a missing key 0x20A = 522 gives tom 2 and j 10.
                                uint tom = list_key[q]/256;
                                uint j =  list_key[q] % 256;

                                // The file's bytes for the missing area, used by the modbus rule
                                // and by the warning text.
                                initConfSize.TryGetValue(list_key[q], out init_bytes);
                                // For Po types result keeps the true value left by the first pass,
                                // so their missing areas never fail. Every other type starts each
                                // missing key as a failure.
                                if (GetString.isPoType(DevType))
                                {
                                    if(tom ==5) result = true;
                                }
                                else result = false;
                               
                                //Проверяем что не читать не нужно
                                if (!result)
                                {
                                    // Only the read-write modbus adapter can excuse a missing
                                    // area, through IsUneChar with value 0 on the file bytes.
                                    if (DevType == DEVICES.MODBUS_ADAPTER_RW)
                                    {
                                         result = StaticFunction.IsUneChar(init_bytes, 0, 0);
                                    }
                                    if (!result)
                                    {
                                        PelreVikMain.AddUserLogEntry(
                                            string.Format("{0} CompareReadWriteSizeConf-> dev- {1:x} {2} tom {3} str {4} file {5}",
                                            "_DRV_WARNING_ ", FullAdress, DevType, tom, j, StaticFunction.getDataText(init_bytes)));
                                        // The first unexcused missing area is logged and ends the
                                        // pass. Later file keys are not added to log_entry, and
                                        // the method returns false.
                                        break;
                                    }
                                }
                                
                                
                            }
                            
                            
                        }
                    }
                    // Logged only when the second pass ran, listing the file keys walked up to the
                    // point where it stopped.
                    PelreVikMain.AddUserLogEntry(log_entry.ToString());

                    
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
            return result;
        }

        #region Активный журнал
        /// <summary>
        /// Returns the row count of the chosen journal, or -1 when its Can_read is NotCanRead or
        /// Unknown, when t has no case, or when an exception is caught. For example, a null journal
        /// field makes the property read throw, and the catch returns -1.
        /// </summary>
        public int GetKolReadRowJur(Type_Active_Jurnal t)
        {
            int result = -1;
            try
            {       
                switch (t)                     
                {
                    case Type_Active_Jurnal.Avtomatic:
                        // The ternary gives -1 for the two unreadable states and KolRow for any
                        // other Can_read value.
                        result=abJur.Can_read == TypeReadJur.NotCanRead || abJur.Can_read == TypeReadJur.Unknown?-1:abJur.KolRow;
                        break;
                    case Type_Active_Jurnal.Fire:
                        result = fJur.Can_read == TypeReadJur.NotCanRead || fJur.Can_read == TypeReadJur.Unknown ? -1 : fJur.KolRow;
                        break;
                    case Type_Active_Jurnal.Mask:
                        result = maskJur.Can_read == TypeReadJur.NotCanRead || maskJur.Can_read == TypeReadJur.Unknown ? -1 : maskJur.KolRow;
                        break;
                    case Type_Active_Jurnal.Moult:
                        result = mJur.Can_read == TypeReadJur.NotCanRead || mJur.Can_read == TypeReadJur.Unknown ? -1 : mJur.KolRow;
                        break;
                       
                }
                
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
                
            }
              return result;
        }

        /// <summary>
        /// Sets the read permission of one journal, which GetKolReadRowJur checks afterwards. A t
        /// with no case is ignored, and there is no try block, so a null journal field throws to
        /// the caller.
        /// </summary>
        public void SetTypeReadJur(Type_Active_Jurnal t,TypeReadJur flag )
        {
            switch (t)                     
                {
                    case Type_Active_Jurnal.Avtomatic:
                        abJur.Can_read=flag;
                        break;
                    case Type_Active_Jurnal.Fire:
                        fJur.Can_read = flag;
                        break;
                    case Type_Active_Jurnal.Mask:
                        maskJur.Can_read = flag;
                        break;
                    case Type_Active_Jurnal.Moult:
                        mJur.Can_read = flag ;
                        break;
                       
                }
        }


        /// <summary>
        /// проверка нахождение устройства в режиме неисправности
        /// </summary>
        /// <param name="bu"></param>
        /// <param name="A2"></param>
        /// <param name="A1"></param>
        /// <param name="A0"></param>
        /// <returns></returns>
        public bool isOfflineState(byte bu, byte A2, byte A1, byte A0)
        {
            // True only when the moult journal exists, is readable with at least one row, and
            // FindAdrKod finds this bus and address with code argument 18.
            bool result = false;
            //если можем работать с журналом состояния
            if (mJur != null && GetKolReadRowJur(Type_Active_Jurnal.Moult) > 0)
            {
                if (mJur.FindAdrKod(bu, A2, A1, A0, 18))
                        result = true;                
            }   

            return result;
        }

        /// <summary>
        /// в состоянии перекрытия
        /// </summary>
        /// <param name="bu"></param>
        /// <param name="A2"></param>
        /// <param name="A1"></param>
        /// <param name="A0"></param>
        /// <returns></returns>
        public bool isMaskState(byte bu, byte A2, byte A1, byte A0)
        {
            // Same gate as the offline check, but on the mask journal and its Find by address,
            // with no code argument.
            bool result = false;
            //если можем работать с журналом состояния
            if (maskJur != null && GetKolReadRowJur(Type_Active_Jurnal.Mask) > 0)
            {
                if (maskJur.Find(bu, A2, A1, A0))
                    result = true;
            }

            return result;
        }

        

        /// <summary>
        /// в состоянии пожар
        /// </summary>
        /// <param name="bu"></param>
        /// <param name="A2"></param>
        /// <param name="A1"></param>
        /// <param name="A0"></param>
        /// <returns></returns>
        public bool isFireState(byte bu, byte A2, byte A1, byte A0)
        {
            // Same pattern on the fire journal: absent, unreadable or empty means false.
            bool result = false;
            //если можем работать с журналом состояния
            if (fJur != null && GetKolReadRowJur(Type_Active_Jurnal.Fire) > 0)
            {
                if (fJur.Find(bu, A2, A1, A0))
                    result = true;
            }

            return result;
        }
        #endregion

        #region работа со списком считанных конфиигураций
        /// <summary>
        /// Полная очистка листа
        /// </summary>
        public void SizeOpisKonfClear()
        {
            // lockList guards every access to SizeOpisKonf in this class, so clearing cannot
            // interleave with the readers and writers below.
            lock (lockList)
            {
              
                SizeOpisKonf.Clear();
            }
        }

        /// <summary>
        /// количество уже считанных полей конфигураций
        /// </summary>
        /// <returns></returns>
        public int SizeConfSizeCount()
        {
            // Counts under the same lock, so the count matches the dictionary at one moment,
            // though it may change as soon as the lock is released.
            int result = 0;
            lock (lockList)
            {
                result =SizeOpisKonf.Count();
            }
            return result;
        }

        /// <summary>
        /// удалить параметр конфигурации из листа
        /// </summary>
        /// <param name="key"></param>
       public void RemoveSizeOpisConf(UInt32 key)
        {
            // The ContainsKey check and the Remove happen under one lock, and a key that is not
            // present is simply ignored.
            lock (lockList)
            {
                //если нужно что удалим запись о поле конфигурации
                if (SizeOpisKonf.ContainsKey(key))
                {
                    SizeOpisKonf.Remove(key);
                }
            }
        }


        /// <summary>
        /// сформировать пустые записи описи конфигурации по типу устройства
        /// </summary>
        public void FormAllEmptySizeConf(byte flag)
        {
            // Logs which device is being set up before the inventory is rebuilt.
            PelreVikMain.AddUserLogEntry(string.Format("FormAllEmptySizeConf->DevType {0} FullAdress {1:x}", DevType, FullAdress));

            // Picks the builder for the device family. flag is passed only to the panel builder;
            // routers use the same builder with 0, and other types log that their configuration is
            // not read.
            switch (DevType)
            {
                //Адаптер и маршрутизаторы

                case DEVICES.MODBUS_ADAPTER_RTU:
                    FormAllEmptySizeConf_AdpRtu();
                    break;
                case DEVICES.MODBUS_ADAPTER_RW:
                case DEVICES.MODBUS_ADAPTER_RO:
                    FormAllEmptySizeConf_Adp();
                    break;

                case DEVICES.PHE_C_PANEL:
                case DEVICES.PHE_E_PANEL:
                    FormAllEmptySizeConf_Plat(flag);
                    break;
                case DEVICES.REMOTE_TABLE:
                    FormAllEmptySizeConf_BT();
                    break;
                case DEVICES.PUMP_STATION_6:
                case DEVICES.PUMP_STATION_3:
                    FormAllEmptySizeConf_Bunc();
                    break;
            case DEVICES.PH_ROUTER:
            case DEVICES.PH_E_ROUTER:
                    FormAllEmptySizeConf_Plat(0);
                    break;
                case DEVICES.PH_OUTPUT_VOLTAGE:
                case DEVICES.PH_OUTPUT_RELAY:
                case DEVICES.PH_INPUT:
                case DEVICES.PH_INPUT_CD:
              
                    FormAllEmptySizeConf_AM();
                    break;
                case DEVICES.HOCHIKI_LC:                
                    FormAllEmptySizeConf_LC();
                    break;
            case DEVICES.UNITEST_LC:                
                    FormAllEmptySizeConf_UNICOD_LC();
                    break;

                case DEVICES.FEM_GAS:
                case DEVICES.FEM_WATER:
                case DEVICES.FEM_FOAM:                
                case DEVICES.FEM_STORY:
                    FormAllEmptySizeConf_MAPT();
                    break;
               
            default:               
                PelreVikMain.AddUserLogEntry("Конфигурацию данного типа  не читаем");
                break;
         }
        }

        /// <summary>
        /// Fills the inventory for input and output modules, replacing any entries already under
        /// the same keys. Outputs get tom 3 rows 1 to 32 of 32 bytes each, plus tom 4 row 1 of 24
        /// bytes. Inputs get tom 3 row 1 of 28 bytes. Both get tom 2 rows 1 to 8 (10 for
        /// PH_INPUT_CD) of 32 bytes. The tom and row given to each SizeConf match its key.
        /// </summary>
        public void FormAllEmptySizeConf_AM()
        {
            // Base keys for tom 2 (2 * 256) and tom 3 (3 * 256); the row number is added to them.
            uint[] order2 = new uint[] { 512, 768 };
            uint key_one;//ключ по которому ищщем
            byte size;//размер страницы для одного из приборов      

            SizeConf[] order_size;//массив размеров областей

            try
            {
                // One 32-slot array is reused for every block, which holds the largest block of 32
                // rows.
                order_size = new SizeConf[32];
                size = 32;

                // Only output modules get the 32-row block in tom 3; inputs use tom 3 for a single
                // row instead.
                if (DevType != DEVICES.PH_INPUT && DevType != DEVICES.PH_INPUT_CD)
                {
                
                    for (byte i = 0; i < 32; i++)
                    {
                        order_size[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 3, (byte)(i + 1), 32, 0);
                    }
                    for (byte i = 0; i < 32;)
                    {
                        lock (lockList)
                        {
                            // Row i + 1 of tom 3: i = 0 gives 769 = 0x301 and i = 31 gives 800 =
                            // 0x320.
                            key_one = order2[1] + i + 1;
                           
                            // Removing first makes the Add act as a replace, since Dictionary.Add
                            // throws on an existing key.
                            if (SizeOpisKonf.ContainsKey(key_one)) SizeOpisKonf.Remove(key_one);
                            SizeOpisKonf.Add(key_one, order_size[i]);
                        }
                        i++;
                    }
                }

                byte num_tom = (DevType ==DEVICES.PH_INPUT || DevType == DEVICES.PH_INPUT_CD) ? (byte)3 : (byte)4;
                byte len = (DevType == DEVICES.PH_INPUT || DevType == DEVICES.PH_INPUT_CD) ? (byte)28 : (byte)24;
                // Putting a new object in slot 0 does not change the entry already stored under
                // 0x301, because the dictionary keeps the earlier reference.
                order_size[0] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, num_tom, 1, len, 0);
                lock (lockList)
                {
                    // Inputs get 3 * 256 + 1 = 0x301, and outputs 4 * 256 + 1 = 0x401.
                    key_one = num_tom * 256u + 1;
                    if (SizeOpisKonf.ContainsKey(key_one)) SizeOpisKonf.Remove(key_one);
                    
                    SizeOpisKonf.Add(key_one, order_size[0]); 
                }
             

                // PH_INPUT_CD has 10 rows in tom 2 (keys 0x201 to 0x20A); the other module types
                // have 8 (0x201 to 0x208).
                int max_size = DevType == DEVICES.PH_INPUT_CD ? 10 : 8;
                for (byte i = 0; i < max_size; i++)
                {
                    order_size[i] = new SizeConf(PH_DRV_STATE_CONF_SIZE.S_WAIT, 2, (byte)(i + 1), size, 0);
                }
                for (byte i = 0; i < max_size; )
                {
                    lock (lockList)
                    {
                        key_one = order2[0] + i + 1;
                       
                        if (SizeOpisKonf.ContainsKey(key_one)) SizeOpisKonf.Remove(key_one);
                        SizeOpisKonf.Add(key_one, order_size[i]);
                    }
                    i++;
                }

               
                
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so entries added before the failure stay in
                // the inventory.
                PelreVikMain.AddException(ex);
            }
            
        }

      
        #endregion      


        /// <summary>
        /// получить кртеж по ключу
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public SizeConf GetOneSizeConf(uint key)
        {
            // Returns the stored SizeConf itself, so changes made by the caller affect the
            // inventory, or null when the key is absent. The lock is taken with Monitor and
            // released in finally.
            SizeConf result =null;
            bool lock_flag=false;           
            try
            {                
                    lock_flag=true;
                    Monitor.Enter(lockList);
                
                if (SizeOpisKonf.ContainsKey(key))
                    SizeOpisKonf.TryGetValue(key, out result);
               
                
            }
             finally
            {
                if(lock_flag)Monitor.Exit(lockList);
            }
            return result;
        }
 
        /// <summary>
        /// Изменить кортеж в массив размеров конфигурации(начальная установка данных)
        /// используется модулем заполнения кортежей по ключу ( с данными по умолчанию)
        /// </summary>        
        /// <param name="key"></param>
        /// <param name="temp_size"></param>
        public void ChangeSizeConf(UInt32 key,SizeConf temp_size)
        {
            // Replaces or adds the entry under the lock. The passed object is stored as it is, so
            // the caller keeps a live reference to it.
            bool lock_flag = false;
            
            try
            {
                lock_flag = true;
                Monitor.Enter(lockList);
                if (SizeOpisKonf.ContainsKey(key))
                    SizeOpisKonf.Remove(key);
                 SizeOpisKonf.Add(key, temp_size);
            }
            finally
            {
                if (lock_flag) Monitor.Exit(lockList);
            }
        }

      
        /// <summary>
        /// дополняем кортеж данными из устройства
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        public void ChangeSizeConfData(UInt32 key, byte[] data)
        {
            // Updates an existing entry's Data from a device reply. A reply of the same length
            // replaces the Data array with the reply. A reply one byte longer has its first byte
            // dropped and the rest copied into the existing array: a 33-byte reply for a 32-byte
            // entry copies bytes 1 to 32. Null, other lengths or an unknown key leave Data
            // unchanged.
            SizeConf temp_size=null;            
            bool lock_flag = false;

            try
            {
                lock_flag = true;
                Monitor.Enter(lockList);
                if (SizeOpisKonf.TryGetValue(key, out temp_size))
                {
                    ///полученный ответ
                    if (data != null && temp_size.Data.Length == data.Length) temp_size.Data = data;                   
                    ///если есть 0 байт + полученный ответ
                    if (data != null && data.Length == temp_size.Data.Length + 1) Array.Copy(data, 1, temp_size.Data, 0, temp_size.Data.Length);
                    
                    
                }

               
            }
            finally
            {
                if (lock_flag) Monitor.Exit(lockList);
            }




            // Logging happens after the lock is released. An unknown key is logged with the
            // received data only; a known key is logged with its Data after the update.
            if(temp_size==null)
            PelreVikMain.AddUserLogEntry(string.Format("ChangeSizeConfData-> ->{0:x} {1}", key, StaticFunction.getDataText(data)));
            else
            PelreVikMain.AddUserLogEntry(string.Format("ChangeSizeConfData-> ->{0:x} {1} temo_size {2}", key, StaticFunction.getDataText(data), StaticFunction.getDataText(temp_size.Data)));
        }

        /// <summary>
        /// устанавливаем состояние области конфигурации( попытка позабыговым номером-номер мечта в конфигурации без кода команды)
        /// </summary>
        /// <param name="key_one"></param>
        /// <param name="stat"></param>
        public void SetStateSizeConf(uint key_one,PH_DRV_STATE_CONF_SIZE stat)
        {
            // Sets the state in place on the stored object; keys that are not in the inventory are
            // ignored.
            bool lock_flag = false;            
            try
            {
                lock_flag = true;
                Monitor.Enter(lockList);
                if (SizeOpisKonf.ContainsKey(key_one))
                SizeOpisKonf[key_one].State = stat;
            }
            finally
            {
                if (lock_flag) Monitor.Exit(lockList);
            }

        }

        /// <summary>
        /// определили состяние конфигурации по ключу
        /// </summary>
        /// <param name="key_one"></param>
        /// <returns></returns>
        public PH_DRV_STATE_CONF_SIZE GetStateSizeConf(uint key_one)
        {
           // S_UNKNOWN is returned when the key is not in the inventory, which callers can tell
           // apart from the states of real entries.
           PH_DRV_STATE_CONF_SIZE result=PH_DRV_STATE_CONF_SIZE.S_UNKNOWN;
            bool lock_flag = false;

            try
            {
                lock_flag = true;
                Monitor.Enter(lockList);
                if (SizeOpisKonf.ContainsKey(key_one))
                result = SizeOpisKonf[key_one].State;
            }
            finally
            {
                if (lock_flag) Monitor.Exit(lockList);
            }
            return result;
        }

        /// <summary>
        /// получить все ключи областей конфигурации из описи
        /// </summary>
        /// <returns></returns>
        public uint[] GetKeyAll()
        {
            // Copies the keys into a new array under the lock, so the caller can iterate without
            // holding lockList while other threads change the dictionary.
            uint[] result=null;
            uint count;
            bool lock_flag = false;                        
                try
                {
                    lock_flag = true;
                    Monitor.Enter(lockList);
                    count = (uint)SizeOpisKonf.Count;
                    result = new uint[count];
                    SizeOpisKonf.Keys.CopyTo(result, 0);
                }
                finally
                {
                    if (lock_flag) Monitor.Exit(lockList);
                }

            
            return result;
        }
        #endregion
    }
}
