/*
 * Rebuilds the configuration tables of one device in a CfgDataSet from the configuration records
 * read back from that device. Both methods follow the same path. They first delete every row keyed
 * by this.FullAdress when a device row already exists, then re-add the device row. They then walk
 * the record keys from GetReadConfKeyAll, splitting each key into a page (key / 256) and a record
 * (key % 256), and let the page choose which table gets new rows. Each table change is committed
 * at once with AcceptChanges, so rows already removed or added stay in place if a later step
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZBUS;

namespace PelreVik
{
    public partial class BaseDevice
    {
        /// <summary>
        /// Turns the MaptE device's configuration records into rows of ph_mapt, mapt_loops,
        /// mapt_zones and mapt_blocks. Page 2 record 1 holds the main settings and seven loop
        /// bytes. Pages 4 and 5 hold one notice code per zone byte. addresOffset shifts the loop
        /// numbers. Any exception is caught at the end and logged through AddException, so a
        /// failure leaves the tables partly rebuilt.
        /// </summary>
        public void FormTableDown_MaptE(CfgDataSet target, Byte adapterAdres, Boolean fromSizeConf, Byte addresOffset)
        {
            try
            {

                CfgDataSet.ph_maptRow row = null;
                CfgDataSet.mapt_loopsRow[] loopsRow = null;
                CfgDataSet.mapt_loopsRow rowL = null;

                CfgDataSet.mapt_zonesRow[] zonesRow = null;
                CfgDataSet.mapt_zonesRow rowZ = null;

                CfgDataSet.mapt_blocksRow[] blockRow = null;
                CfgDataSet.mapt_blocksRow rowB = null;

                CfgDataSet.mapt_notificationRow[] notificationRow = null;
                CfgDataSet.mapt_notificationRow rowN = null;


                // sortZone is keyed by zone number, so a duplicate number in zones_f makes Add
                // throw. Here the outer catch turns that into a logged exception, and nothing
                // after it runs.
                SortedList<ushort, CfgDataSet.zones_fRow> sortZone = new SortedList<ushort, CfgDataSet.zones_fRow>();
                foreach (CfgDataSet.zones_fRow rowZF in target.zones_f.Rows)
                {
                    sortZone.Add(rowZF.number, rowZF);
                }

                CfgDataSet.devicesRow rowD = target.devices.FindByaddress(this.FullAdress);
                // Old rows are cleared only when a device row exists for this address. The same
                // address keys every table below, so the new rows would otherwise sit next to
                // stale ones.
                if (rowD != null)
                {
                    target.devices.RemovedevicesRow(rowD);
                    target.devices.AcceptChanges();

                    row = target.ph_mapt.FindByaddress(this.FullAdress);
                    if (row != null) target.ph_mapt.Removeph_maptRow(row);
                    target.ph_mapt.AcceptChanges();

                    // The filter selects every loop row whose mapt_address equals this device's
                    // full address. The zones, blocks and notification tables below are emptied
                    // the same way.
                    loopsRow = (CfgDataSet.mapt_loopsRow[])target.mapt_loops.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (loopsRow != null)
                        for (int i = 0; i < loopsRow.Length; i++) target.mapt_loops.Removemapt_loopsRow(loopsRow[i]);
                    target.mapt_loops.AcceptChanges();

                    zonesRow = (CfgDataSet.mapt_zonesRow[])target.mapt_zones.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (zonesRow != null)
                        for (int i = 0; i < zonesRow.Length; i++) target.mapt_zones.Removemapt_zonesRow(zonesRow[i]);
                    target.mapt_zones.AcceptChanges();

                    blockRow = (CfgDataSet.mapt_blocksRow[])target.mapt_blocks.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (blockRow != null)
                        for (int i = 0; i < blockRow.Length; i++) target.mapt_blocks.Removemapt_blocksRow(blockRow[i]);
                    target.mapt_blocks.AcceptChanges();

                    notificationRow = (CfgDataSet.mapt_notificationRow[])target.mapt_notification.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (notificationRow != null)
                        for (int i = 0; i < notificationRow.Length; i++) target.mapt_notification.Removemapt_notificationRow(notificationRow[i]);
                    target.mapt_notification.AcceptChanges();

                }

                int kol_size = 0;
                UInt32 n_str = 0;
                UInt32 n_tom = 0;

                Byte[] data = null;
                Byte[] data2 = null;
                Byte[] dataw2 = new Byte[2];

                // rowD is reassigned from AddOneDeviceInDataSet after the old rows are gone, so
                // the device row is re-created before any detail rows are added.
                rowD = AddOneDeviceInDataSet(target);

                kol_size = this.ReadSizeConfCount();

                // keys must hold at least kol_size entries, because both the log loop and the main
                // loop index it up to kol_size - 1.
                UInt32[] keys = this.GetReadConfKeyAll();

                StringBuilder s = new StringBuilder(string.Format("FormTableDown_MaptE->kol_size {0}: addresOffset {1}",
                                        kol_size, addresOffset));
                // Every key is logged in hex. For example, key 0x0401 is page 4, record 1.
                for (int i = 0; i < kol_size; i++) s.AppendFormat(" {0:x}", keys[i]);
                if (s.Length > 0) PelreVikMain.AddUserLogEntry(s.ToString());

                if (kol_size > 0)
                    for (int i = 0; i < kol_size; i++)
                    {
                        data = this.GetOneReadConfSize(keys[i]);
                        if (data != null)
                        {
                            // The high part of the key is the page and the low byte is the record
                            // number. For example, 0x0503 gives n_tom 5 and n_str 3.
                            n_tom = keys[i] / 256; n_str = keys[i] % 256;
                            PelreVikMain.AddUserLogEntry(string.Format("{3}{4}FormTableDown_MaptE->i {2} n_tom {0} n_str {1} {5}",
                                                    n_tom, n_str, i, " %%", " _F:", ZBUS.StaticFunction.getDataText(data)));
                            switch (n_tom)
                            {
                                // Page 4 gives one zone state per byte. Bytes 0x00 and 0xFF mean
                                // there is no entry and produce no row.
                                case 4:
                                    if (data.Length > 0)
                                    {
                                        Byte kol = (Byte)data.Length;
                                        for (Byte j = 0; j < kol; j++)
                                        {
                                            Byte ByteVal = data[j];
                                            // ERROR_COMMAND_BUFFER_OVERFLOW serves as a "no row"
                                            // marker. A byte whose code equals that value is
                                            // skipped just like 0x00 and 0xFF.
                                            NOTICES notice = NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW;
                                            switch (ByteVal)
                                            {
                                                case 0x00:
                                                case 0xFF:
                                                    break;
                                                default:
                                                    // Byte 0 of records 1, 9, ... never produces a row, so
                                                    // zone 0 is left out.
                                                    if (j == 0 && (n_str - 1) % 8 == 0)
                                                        break;
                                                    try
                                                    {
                                                        notice = (NOTICES)ByteVal;
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        PelreVikMain.AddException(e);
                                                    }
                                                    if (notice != NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW)
                                                    {
                                                        rowZ = target.mapt_zones.Newmapt_zonesRow();
                                                        rowZ.mapt_address = this.FullAdress;
                                                        // Each group of eight records covers 256 zones, at
                                                        // 32 zones per record. The zone is ((n_str - 1) % 8)
                                                        // * 32 + j. For example, n_str 2 and j 5 give 37,
                                                        // and n_str 9 starts over at j. The Byte cast keeps
                                                        // the low eight bits.
                                                        rowZ.zone_number = (Byte)(((n_str - 1 - (n_str - 1) / 8 * 8) * 32) + j);
                                                        // The stored condition is the notice's display
                                                        // string, not its numeric code.
                                                        rowZ.condition = ZBUSBase.GetNoticeStringByCode(notice);
                                                        target.mapt_zones.Addmapt_zonesRow(rowZ);
                                                        PelreVikMain.AddUserLogEntry(string.Format("n_tom {0} n_str {1} Nzone {2} condition {3} j {4}", n_tom, n_str,
                                                            rowZ.zone_number, notice, j));
                                                    }
                                                    break;
                                            }

                                        }
                                        // Changes are committed once per record, after all of its
                                        // bytes are handled.
                                        target.mapt_zones.AcceptChanges();
                                    }
                                    break;
                                // Page 5 uses exactly the same byte rules and zone numbering as
                                // page 4, but writes its rows to mapt_blocks.
                                case 5:
                                    if (data.Length > 0)
                                    {
                                        Byte kol = (Byte)data.Length;
                                        for (Byte j = 0; j < kol; j++)
                                        {
                                            Byte ByteVal = data[j];
                                            NOTICES notice = NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW;
                                            switch (ByteVal)
                                            {
                                                case 0x00:
                                                case 0xFF:
                                                    break;
                                                default:
                                                    // As on page 4, byte 0 of records 1, 9, 17 and so on
                                                    // is skipped.
                                                    if (j == 0 && (n_str - 1) % 8 == 0)
                                                        break;
                                                    try
                                                    {
                                                        notice = (NOTICES)ByteVal;
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        PelreVikMain.AddException(e);
                                                    }
                                                    if (notice != NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW)
                                                    {
                                                        rowB = target.mapt_blocks.Newmapt_blocksRow();
                                                        rowB.mapt_address = this.FullAdress;
                                                        // The numbering matches page 4. For example, n_str 3
                                                        // and j 10 give 2 * 32 + 10 = 74.
                                                        rowB.zone_number = (Byte)(((n_str - 1 - (n_str - 1) / 8 * 8) * 32) + j);
                                                        rowB.condition = ZBUSBase.GetNoticeStringByCode(notice);
                                                        target.mapt_blocks.Addmapt_blocksRow(rowB);
                                                    }
                                                    break;
                                            }

                                        }
                                        target.mapt_blocks.AcceptChanges();
                                    }
                                    break;
                                // Page 2 record 1 is the main settings record. Other records on
                                // page 2 hold text and are only read as side lookups below.
                                case 2:
                                    if (data.Length > 0)
                                    {
                                        Byte kol = (Byte)data.Length;
                                        if (n_str == 1)
                                        {
                                            // Eighteen bytes is the minimum length, because the
                                            // loop bytes are read at indices 11 to 17. A shorter
                                            // record creates no ph_mapt row and no loops.
                                            Byte kol_prov_byte_PLC = (Byte)(18);
                                            PelreVikMain.AddUserLogEntry(string.Format("FormTableDown->MaptE->Mod_Ver {0} kol_prov_byte {1} kol_byte {2}",
                                                                    Mod_Ver, kol_prov_byte_PLC, kol));

                                            if (kol >= kol_prov_byte_PLC)
                                            {
                                                try
                                                {
                                                    row = target.ph_mapt.Newph_maptRow();
                                                    // The modification text comes from this device's
                                                    // DevType code.
                                                    row.modification = ZBUSBase.GetTypeStringByCodeP(this.DevType);
                                                    row.address = this.FullAdress;
                                                    row.wait_start_confirm = StaticFunction.TESTBIT(data[0], 0);
                                                    row.fire_decision = "по двум датчикам в одном шлейфе";
                                                    // The bits are checked in rising order, so when both
                                                    // are set, bit 2 overrides bit 1. When neither is
                                                    // set, the first text is kept.
                                                    if (StaticFunction.TESTBIT(data[0], 1))
                                                        row.fire_decision = "по двум датчикам в разных шлейфах";
                                                    if (StaticFunction.TESTBIT(data[0], 2))
                                                        row.fire_decision = "по двум датчикам в любых шлейфах";

                                                    row.zone = data[1];
                                                    row.wait_start_confirm_time = data[2];
                                                    dataw2[0] = data[3];
                                                    dataw2[1] = data[4];
                                                    // Bytes 3 and 4 are joined by BitConverter in the
                                                    // machine's byte order. The cast to Byte then keeps
                                                    // only the low byte of the 16-bit value.
                                                    row.equipment_duration = (Byte)BitConverter.ToUInt16(dataw2, 0);
                                                    row.start_delay = data[5];
                                                    dataw2[0] = data[6];
                                                    dataw2[1] = data[7];
                                                    // Bytes 6 and 7 form a 16-bit value that is stored
                                                    // whole. This differs from equipment_duration above,
                                                    // which is truncated to a Byte.
                                                    row.start_duration = BitConverter.ToUInt16(dataw2, 0);
                                                    row.reset_off_time = data[8];
                                                    row.reset_ignore_time = data[9];
                                                    try
                                                    {
                                                        // Byte 10 is a notice code. If this conversion
                                                        // fails, the failure is logged and the rest of the
                                                        // row is still filled.
                                                        row.crelay_condition = ZBUSBase.GetNoticeStringByCode((NOTICES)data[10]);
                                                    }
                                                    catch (Exception e)
                                                    {
                                                        PelreVikMain.AddException(e);
                                                    }

                                                    string strshow = " ";
                                                    PelreVikMain.AddUserLogEntry(string.Format(" 1 страница VariantWork {0:x} WaitStart {1} WaitDocument {2} temp {3:x} LenghtStartTO {4:x} WaitReStart {5:x} LenghtStartPT1 {6:x} LenghtStart {7:x}",
                                                        row.fire_decision, row.wait_start_confirm, row.wait_equipment_confirm, (data != null) && (data.Length > 0) ? ZBUS.StaticFunction.getDataText(data) : strshow
                                                        , row.equipment_duration, row.wait_start_confirm_time, row.start_delay, row.start_duration));
                                                    PelreVikMain.AddUserLogEntry(string.Format("  IntervalStart {0:x} LenghtStop {1:x} TimeNODO {2:x} ZoneK {3:x} NoteErrorKod1 {4:x} NoteActionKod1{5:x}  NoteActionKod2 {6:x} NoteActionKod2 {7:x}",
                                                        row.start_interval, row.reset_off_time, row.reset_ignore_time, row.zone, row.user_notice_open_circuit, row.user_notice_1,
                                                                                    row.user_notice_2, row.user_notice_short_circuit));

                                                    // Record 2 of the same page holds the device text.
                                                    // If it is absent, text is left unset.
                                                    UInt32 key = (n_tom * 256) + 2;
                                                    data2 = this.GetOneReadConfSize(key);
                                                    if (data2 != null) row.text = ZBUS.StaticFunction.SetTextString(data2);

                                                    // The settings row is committed before the loop
                                                    // rows, which carry the same mapt_address.
                                                    target.ph_mapt.Addph_maptRow(row);
                                                    target.ph_mapt.AcceptChanges();

                                                    {
                                                        // There are seven loops. Loop j reads its flag byte
                                                        // at data[j + 11] and its text from record j + 3 of
                                                        // this page.
                                                        Byte offset = (Byte)7;
                                                        Byte step = (Byte)11;
                                                        Int32 n_z = 0;
                                                        Int32 n_z_Real = 2;
                                                        for (int j = 0; j < offset; j++)
                                                        {
                                                            if (j == 2) n_z = 4;
                                                            if (j == 4) n_z = 8;
                                                            // Loops come in pairs, and the base jumps 0, 4, 8,
                                                            // 12 at j = 0, 2, 4, 6. The first six loops move by
                                                            // 2 * addresOffset and the seventh by 1 *
                                                            // addresOffset. With offset 0 the numbers are 1, 2,
                                                            // 5, 6, 9, 10, 13. With offset 1 they are 3, 4, 7,
                                                            // 8, 11, 12, 14.
                                                            if (j == 6) { n_z = 12; n_z_Real = 1; }

                                                            rowL = target.mapt_loops.Newmapt_loopsRow();
                                                            rowL.mapt_address = this.FullAdress;
                                                            rowL.loop_number = (Byte)(n_z + 1 + (j % 2) + n_z_Real * addresOffset);
                                                            // Bit 0 of the loop byte is the enable flag and bit
                                                            // 1 the re-ask flag.
                                                            rowL.enabled = StaticFunction.TESTBIT(data[j + step], 0);
                                                            rowL.reask = StaticFunction.TESTBIT(data[j + step], 1);

                                                            // Bit 7 picks normally closed when set and normally
                                                            // open when clear. The two flags are always set as
                                                            // opposites.
                                                            if (StaticFunction.TESTBIT(data[(Byte)(j + step)], 7))
                                                            {
                                                                rowL.isnormalclosed = true;
                                                                rowL.isnormalopen = false;
                                                            }
                                                            else
                                                            {
                                                                rowL.isnormalclosed = false;
                                                                rowL.isnormalopen = true;
                                                            }
                                                            // The loop text keys are n_tom * 256 + 3 to + 9. For
                                                            // example, on page 2 they run from 0x203 to 0x209.
                                                            key = (UInt32)((n_tom * 256) + j + 3);
                                                            data2 = this.GetOneReadConfSize(key);
                                                            if (data2 != null) rowL.text = ZBUS.StaticFunction.SetTextString(data2);
                                                            target.mapt_loops.Addmapt_loopsRow(rowL);
                                                            target.mapt_loops.AcceptChanges();
                                                        }
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    // A failure anywhere in this record is logged here.
                                                    // Rows already committed, including loops added
                                                    // before the failure, stay in the tables.
                                                    PelreVikMain.AddException(e);
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }

            }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
            }
        }

        /// <summary>
        /// Turns the Hochiki loop controller's configuration records into rows of ph_lc,
        /// hochiki_devices, hochiki_io and hochiki_zones. Page 2 record n describes the device at
        /// loop address n, and pages 3 and 4 with the same record hold its extra I/O data. Pages
        /// whose number modulo 16 is 5 or 6 list zones for an output. Unlike the MaptE method, this
        /// one has no outer catch, so exceptions outside the inner handlers reach the caller.
        /// </summary>
        public void FormTableDown_HOCHIKI_LC(CfgDataSet target, Byte adapterAdres, Boolean fromSizeConf)
        {
            // A duplicate number in zones_f makes Add throw. No catch encloses it here, so the
            // exception reaches the caller before anything is changed.
            SortedList<ushort, CfgDataSet.zones_fRow> sortZone = new SortedList<ushort, CfgDataSet.zones_fRow>();
            foreach (CfgDataSet.zones_fRow rowZF in target.zones_f.Rows)
            {
                sortZone.Add(rowZF.number, rowZF);
            }

            CfgDataSet.devicesRow rowD = target.devices.FindByaddress(this.FullAdress);
            CfgDataSet.ph_lcRow rowT = null;
            CfgDataSet.ph_lcRow rowPh = null;

            CfgDataSet.hochiki_devicesRow[] hochRow = null;
            CfgDataSet.hochiki_devicesRow rowH = null;

            CfgDataSet.hochiki_ioRow[] hochRowI = null;
            CfgDataSet.hochiki_ioRow rowHI = null;

            CfgDataSet.hochiki_zonesRow[] hochZoneRow = null;
            CfgDataSet.hochiki_zonesRow rowHZone = null;

            // Old rows are cleared only when a device row exists. Controller rows match on
            // address, and the Hochiki tables match on lc_address.
            if (rowD != null)
            {
                target.devices.RemovedevicesRow(rowD);
                target.devices.AcceptChanges();
                rowT = target.ph_lc.FindByaddress(this.FullAdress);
                if (rowT != null) target.ph_lc.Removeph_lcRow(rowT);
                target.ph_lc.AcceptChanges();

                hochRow = (CfgDataSet.hochiki_devicesRow[])target.hochiki_devices.Select(string.Format("lc_address={0}", this.FullAdress));
                if (hochRow != null)
                    for (int i = 0; i < hochRow.Length; i++) target.hochiki_devices.Removehochiki_devicesRow(hochRow[i]);
                target.hochiki_devices.AcceptChanges();

                hochRowI = (CfgDataSet.hochiki_ioRow[])target.hochiki_io.Select(string.Format("lc_address={0}", this.FullAdress));
                if (hochRowI != null)
                    for (int i = 0; i < hochRowI.Length; i++) target.hochiki_io.Removehochiki_ioRow(hochRowI[i]);
                target.hochiki_io.AcceptChanges();

                hochZoneRow = (CfgDataSet.hochiki_zonesRow[])target.hochiki_zones.Select(string.Format("lc_address={0}", this.FullAdress));
                if (hochZoneRow != null)
                    for (int i = 0; i < hochZoneRow.Length; i++) target.hochiki_zones.Removehochiki_zonesRow(hochZoneRow[i]);
                target.hochiki_zones.AcceptChanges();

            }

            int kol_size = 0;
            UInt32 n_str = 0;
            UInt32 n_tom = 0;

            Byte[] data = null;
            Byte[] data2 = null;
            Byte noteadress;
            UInt32 key = 0;
            Byte[] dataw2 = new Byte[2];

            rowD = AddOneDeviceInDataSet(target);

            // The ph_lc row gets only its address here. It is added and committed even when no
            // configuration records follow.
            rowPh = target.ph_lc.Newph_lcRow();
            rowPh.address = this.FullAdress;
            target.ph_lc.Addph_lcRow(rowPh);
            target.ph_lc.AcceptChanges();

            kol_size = this.ReadSizeConfCount();

            UInt32[] keys = this.GetReadConfKeyAll();

            // All kol_size keys are logged in hex. keys must have at least that many entries.
            StringBuilder s = new StringBuilder(string.Format("FormTableDown_HochikiLC->kol_size {0} :", kol_size));
            for (int i = 0; i < kol_size; i++)
                s.AppendFormat(" {0:x}", keys[i]);
            if (s.Length > 0) PelreVikMain.AddUserLogEntry(s.ToString());

            if (kol_size > 0)
                for (int i = 0; i < kol_size; i++)
                {
                    data = this.GetOneReadConfSize(keys[i]);
                    // The page and record are split as in the MaptE method. For example, key
                    // 0x0207 is page 2, record 7, which is loop device 7.
                    n_tom = keys[i] / 256; n_str = keys[i] % 256;
                    if (data != null)
                    {
                        // On pages 0 to 4, a record whose first byte is 0xFF counts as empty and
                        // is skipped. Higher pages pass this test even when byte 0 is 0xFF.
                        if ((data.Length > 0)
                            && (!((data[0] == 0xFF) && (n_tom < 5))))
                        {
                            PelreVikMain.AddUserLogEntry(string.Format("{3}{4}FormTableDown_HochikiL?C->i {2} n_tom {0} n_str {1} {5}",
                                                    n_tom, n_str, i, " %%", " _F:", ZBUS.StaticFunction.getDataText(data)));
                            // Only the low four bits of the page pick the case. The high part is
                            // used as a selector on pages 5 and 6. Keys on pages 3 and 4 fall
                            // through here, and their records are read only by page 2's lookups.
                            switch (n_tom % 16)
                            {
                                case 2:
                                    if ((data.Length > 0) && (data[0] != 0xFF))
                                    {
                                        rowH = target.hochiki_devices.Newhochiki_devicesRow();
                                        rowH.lc_address = this.FullAdress;
                                        // The record number is the device's loop address.
                                        rowH.hdev_adr = n_str;
                                        HOCHIKIDEVICES type = HOCHIKIDEVICES.UNKNOWN;
                                        try
                                        {
                                            // Byte 0 is the device type code. type starts as
                                            // UNKNOWN, so a failed conversion still yields a type
                                            // string.
                                            type = (HOCHIKIDEVICES)data[0];
                                        }
                                        catch (Exception)
                                        {
                                            PelreVikMain.AddUserLogEntry(string.Format("{1} Несушествующий тип Hichiki {0}", data[0], "_DRV_WARNING_ "));
                                        }
                                        rowH.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(type);

                                        target.hochiki_devices.Addhochiki_devicesRow(rowH);
                                        target.hochiki_devices.AcceptChanges();

                                        // Block 1 of the I/O data comes from the page 2 record.
                                        // The returned row is passed into each later call.
                                        rowHI = AddIOToHochikiTable(target, rowHI, n_str, type, 1, data);
                                        // The same loop address on page 3 (0x300 + n_str) supplies
                                        // I/O block 2, and page 4 (0x400 + n_str) supplies block
                                        // 3. Each is used only when it exists, is non-empty and
                                        // its first byte is not 0xFF.
                                        data2 = this.GetOneReadConfSize(0x300 + n_str);
                                        if ((data2 != null) && (data2.Length > 0) && (data2[0] != 0xFF))
                                        {
                                            PelreVikMain.AddUserLogEntry(string.Format("{3}{4}FormTableDown_HochikiL?C->i {2} n_tom {0} n_str {1} {5}",
                                                    3, n_str, i, " %%", " _F:", ZBUS.StaticFunction.getDataText(data)));
                                            rowHI = AddIOToHochikiTable(target, rowHI, n_str, type, 2, data2);
                                        }
                                        data2 = this.GetOneReadConfSize(0x400 + n_str);
                                        if ((data2 != null) && (data2.Length > 0) && (data2[0] != 0xFF))
                                        {
                                            PelreVikMain.AddUserLogEntry(string.Format("{3}{4}FormTableDown_HochikiL?C->i {2} n_tom {0} n_str {1} {5}",
                                                                              4, n_str, i, " %%", " _F:", ZBUS.StaticFunction.getDataText(data)));
                                            rowHI = AddIOToHochikiTable(target, rowHI, n_str, type, 3, data2);
                                        }
                                    }
                                    break;
                                // The low digit of the page picks the output and the high digit
                                // the selector. For example, page 0x25 gives noteadress 2 - 1 = 1
                                // and output 5 - 4 = 1, and page 0x16 gives noteadress 0 and
                                // output 2.
                                case 5:
                                case 6:
                                    // zones starts empty, so an empty record adds no rows.
                                    List<ushort> zones = new List<ushort>();
                                    if (data.Length > 0)
                                    {
                                        noteadress = (Byte)(n_tom / 16 - 1);

                                        // The zone numbers are decoded from the record by
                                        // GetListNumZoneFromSizeConf, using the selector taken
                                        // from the page.
                                        zones = GetListNumZoneFromSizeConf(noteadress, data);
                                    }
                                    for (int j = 0; j < zones.Count; j++)
                                    {
                                        try
                                        {
                                            // Zone number 0 produces no row.
                                            if (zones[j] != 0)
                                            {
                                                rowHZone = target.hochiki_zones.Newhochiki_zonesRow();
                                                rowHZone.lc_address = this.FullAdress;
                                                rowHZone.hdev_adr = n_str;
                                                rowHZone.output = (Byte)(n_tom % 16 - 4);
                                                rowHZone.zone_number = zones[j];
                                                target.hochiki_zones.Addhochiki_zonesRow(rowHZone);
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            // A failing zone add is logged along with its index,
                                            // address, record, page and zone, and the loop goes on
                                            // to the next zone.
                                            PelreVikMain.AddUserLogEntry(string.Format(
                                                                    "ind {0}, FullAdress {1:x}, n_str {2} ,n_tom {3} ,zone {4}",
                                                                    j, this.FullAdress, n_str, n_tom, zones[j]));
                                            PelreVikMain.AddException(e);
                                        }
                                    }
                                    // All zone rows from this record are committed together, after
                                    // the loop.
                                    target.hochiki_zones.AcceptChanges();
                                    break;
                            }
                        }
                    }
                }
        }
    }
}
