/*
 * Rebuilds one device's configuration rows in a CfgDataSet from pages read back from the device.
 * Any existing devices row for FullAdress is removed first, together with its ph_mapt, loop, zone,
 * block and notification rows; then a fresh device row is added, the list of page keys is fetched
 * and each page is read and decoded. Each key is split into a volume (key / 256) and a page (key %
 * 256): volume 2 holds device parameters and loop settings, volume 3 a bitmap of notification
 * zones, and volumes 4 and 5 one state code per zone or block. The byte layout of volume 2 depends
 * on Mod_Ver, with 0 selecting one layout and any other value another. Errors are logged through
 * PelreVikMain.AddException and never rethrown to the caller.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Text;

using System.Windows.Forms;

using ZBUS;

#endregion

namespace PelreVik
{
    public partial class BaseDevice
    {
        #region "Чтение параметров устройства"
        /// <summary>
        /// Преобразование полученных данных с прибора в строку СУБД
        /// </summary>
        public void FormTableDown_Mapt(CfgDataSet target, byte adapterAdres , bool fromSizeConf)
        {
            // Outer guard for the whole rebuild: any exception that no inner try catches ends the
            // method, so rows already committed by earlier AcceptChanges calls stay in the tables
            // while later pages are never read.
            try
            {
                // Row variables are declared once here and reused by every volume branch below;
                // each is reassigned before use, so nothing carries over from one page to the
                // next.
                CfgDataSet.ph_maptRow ph_mRow = null;
                CfgDataSet.mapt_loopsRow[] mapt_lRow = null;
                CfgDataSet.mapt_loopsRow mapt_lRow1 = null;

                CfgDataSet.mapt_zonesRow[] mapt_zRow = null;
                CfgDataSet.mapt_zonesRow mapt_zRow1 = null;

                CfgDataSet.mapt_blocksRow[] mapt_bRow = null;
                CfgDataSet.mapt_blocksRow mapt_bRow1 = null;

                CfgDataSet.mapt_notificationRow[] mapt_notRow = null;
                CfgDataSet.mapt_notificationRow mapt_notRow1 = null;

                // Maps zone number to zones_f row. SortedList.Add throws on a repeated number, and
                // the outer catch then ends the method before any device page is read.
                System.Collections.Generic.SortedList<UInt16, CfgDataSet.zones_fRow> AlarmZone = new System.Collections.Generic.SortedList<ushort, CfgDataSet.zones_fRow>();
                foreach (CfgDataSet.zones_fRow tmp_zon in target.zones_f.Rows)
                {
                    AlarmZone.Add(tmp_zon.number, tmp_zon);
                }



                CfgDataSet.devicesRow DevRow;

                // The clearing step runs only when a devices row already exists for this address;
                // without one, any ph_mapt or mapt_* rows carrying the same address are left as
                // they are.
                DevRow = target.devices.FindByaddress(this.FullAdress);
                if (DevRow != null)
                {
                    // Each table is committed with AcceptChanges right after its removals, so the
                    // rows rebuilt below are added to tables with no pending changes.
                    target.devices.RemovedevicesRow(DevRow);
                    target.devices.AcceptChanges();

                    ph_mRow = target.ph_mapt.FindByaddress(this.FullAdress);
                    if (ph_mRow != null) target.ph_mapt.Removeph_maptRow(ph_mRow);
                    target.ph_mapt.AcceptChanges();

                    // Child rows are matched by the mapt_address column with a DataTable filter
                    // expression built from the numeric address, then removed one by one.
                    mapt_lRow = (CfgDataSet.mapt_loopsRow[])target.mapt_loops.Select(String.Format("mapt_address={0}", this.FullAdress));
                    if (mapt_lRow != null) { for (int k = 0; k < mapt_lRow.Length; k++) target.mapt_loops.Removemapt_loopsRow(mapt_lRow[k]); }
                    target.mapt_loops.AcceptChanges();

                    mapt_zRow = (CfgDataSet.mapt_zonesRow[])target.mapt_zones.Select(String.Format("mapt_address={0}", this.FullAdress));
                    if (mapt_zRow != null) { for (int k = 0; k < mapt_zRow.Length; k++) target.mapt_zones.Removemapt_zonesRow(mapt_zRow[k]); }
                    target.mapt_zones.AcceptChanges();

                    mapt_bRow = (CfgDataSet.mapt_blocksRow[])target.mapt_blocks.Select(String.Format("mapt_address={0}", this.FullAdress));
                    if (mapt_bRow != null) { for (int k = 0; k < mapt_bRow.Length; k++) target.mapt_blocks.Removemapt_blocksRow(mapt_bRow[k]); }
                    target.mapt_blocks.AcceptChanges();

                    mapt_notRow = (CfgDataSet.mapt_notificationRow[])target.mapt_notification.Select(String.Format("mapt_address={0}", this.FullAdress));
                    if (mapt_notRow != null) { for (int k = 0; k < mapt_notRow.Length; k++) target.mapt_notification.Removemapt_notificationRow(mapt_notRow[k]); }
                    target.mapt_notification.AcceptChanges();
                }


                int kol_size = 0;
                uint n_tom = 0;
                uint n_str = 0;

                byte[] buffer = null;
                byte[] buffer1 = null;

                UInt32 Adress = 0;
                byte[] _data = new byte[2];

                uint[] ReadDeviceSizeConf;
                // 0x200 + 1 follows the volume * 256 + page scheme used below, i.e. volume 2, page
                // 1. The returned buffer is replaced inside the page loop before it is read.
                buffer = GetOneReadConfSize(0x200 + 1);
                DevRow = AddOneDeviceInDataSet(target, this.Mod_Ver);

                // kol_size drives the page loop; the key array from GetReadConfKeyAll must hold at
                // least that many entries because it is indexed from 0 to kol_size - 1.
                kol_size = ReadSizeConfCount();

                ReadDeviceSizeConf = GetReadConfKeyAll();

                // Writes all page keys to the user log in hex on one line, so the set of pages
                // read can be checked against the rows produced.
                StringBuilder _stbEmore = new StringBuilder(string.Format("FormTableDown_Mapt->kol_size {0} : ", kol_size));
                for (int i = 0; i < kol_size; i++) _stbEmore.AppendFormat(" {0:x}", ReadDeviceSizeConf[i]);
                if (_stbEmore.Length > 0) PelreVikMain.AddUserLogEntry(_stbEmore.ToString()); 


                // With a count of zero or less, no page is read and only the new device row
                // remains.
                if (kol_size > 0)
                {
                    for (int i = 0; i < kol_size; i++)
                    {
                        // A null buffer for a key skips that page and moves on to the next key.
                        buffer = GetOneReadConfSize(ReadDeviceSizeConf[i]);
                        if (buffer != null)
                        {
                            // Splits the key into volume and page. Example: key 0x0403 = 1027
                            // gives n_tom 4 and n_str 3.
                            n_tom = ReadDeviceSizeConf[i] / 256; n_str = ReadDeviceSizeConf[i] % 256;
                            PelreVikMain.AddUserLogEntry(string.Format("{3}{4}FormTableDown_Mapt->i {2} n_tom {0} n_str {1} {5}", n_tom, n_str, i, " %%", " _F:", ZBUS.StaticFunction.getDataText(buffer)));

                            switch (n_tom)
                            {
                                #region "тома 4 и 5"
                                // Volume 4: one byte per zone, each byte a notice code. Pages 1 to
                                // 32 are accepted. The zone number is (page - 1) * 32 + byte
                                // index, so page 3, byte 5 gives zone 69.
                                case 4:
                                    if (buffer.Length > 0 && n_str < 33)
                                    {
                                        {
                                            byte buf_kol = (byte)buffer.Length;
                                            NOTICES condition1 = NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW;
                                            byte _n1 = 0;

                                            for (int j = 0; j < buf_kol; j++)
                                            {
                                                _n1 = buffer[j];
                                                // ERROR_COMMAND_BUFFER_OVERFLOW serves as the "no
                                                // row" value for each byte; a byte whose code equals
                                                // that enum value therefore produces no zone row
                                                // either.
                                                condition1 = NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW;

                                                switch (_n1)
                                                {
                                                    // 0x00 and 0xff mean no state for that zone, and no
                                                    // row is created.
                                                    case 0x00:
                                                    case 0xff:
                                                        break;
                                                    default:
                                                        // Byte 0 of page 1 is never turned into a row, so
                                                        // zone 0 never gets one.
                                                        if (j == 0 && n_str <= 1)
                                                            continue;

                                                        try
                                                        {
                                                            // The byte is cast straight to the NOTICES enum; the
                                                            // catch logs and leaves the "no row" value in place
                                                            // so the zone is skipped.
                                                            condition1 = (NOTICES)_n1;
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            PelreVikMain.AddException(ex);
                                                        }
                                                        if (condition1 != NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW)
                                                        {

                                                            mapt_zRow1 = target.mapt_zones.Newmapt_zonesRow();

                                                            mapt_zRow1.mapt_address = this.FullAdress;

                                                            // Example: n_str 1, j 7 gives zone 7; n_str 32, j 0
                                                            // gives zone 992.
                                                            mapt_zRow1.zone_number = (UInt16)(((n_str - 1) * 32) + j);

                                                            // The condition column stores the text for the
                                                            // notice code, not the raw byte.
                                                            mapt_zRow1.condition = ZBUSBase.GetNoticeStringByCode(condition1);

                                                            target.mapt_zones.Addmapt_zonesRow(mapt_zRow1);

                                                            PelreVikMain.AddUserLogEntry(string.Format("n_tom {0} n_str {1} Nzone {2} condition {3} j {4}", n_tom, n_str, mapt_zRow1.zone_number, condition1, j));

                                                            switch ((byte)(n_str / 32))
                                                            {
                                                                case 0:

                                                                    break;
                                                                case 1:

                                                                    break;
                                                                case 2:

                                                                    break;
                                                            }

                                                        }

                                                        break;
                                                }
                                            }

                                            // All zone rows from this page are committed together
                                            // after the byte loop.
                                            target.mapt_zones.AcceptChanges();
                                        }
                                    }
                                    break;
                                // Volume 5 follows the same rules as volume 4 (1 to 32 pages,
                                // bytes 0x00 and 0xff skipped, zone = (page - 1) * 32 + index),
                                // but writes to mapt_blocks and wraps each row in its own try, so
                                // one failing row is logged and the remaining bytes still get
                                // rows.
                                case 5:
                                    if (buffer.Length > 0 && n_str < 33)
                                    {
                                        {
                                            byte buf_kol = (byte)buffer.Length;
                                            NOTICES condition1 = NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW;
                                            byte _n1 = 0;
                                            for (int j = 0; j < buf_kol; j++)
                                            {
                                                _n1 = buffer[j];
                                                condition1 = NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW;

                                                switch (_n1)
                                                {
                                                    case 0x00:
                                                    case 0xff:
                                                        break;
                                                    default:
                                                        if (j == 0 && n_str <= 1)
                                                            continue;

                                                        try
                                                        {
                                                            condition1 = (NOTICES)_n1;
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            PelreVikMain.AddException(ex);
                                                        }

                                                        try
                                                        {
                                                            if (condition1 != NOTICES.ERROR_COMMAND_BUFFER_OVERFLOW)
                                                            {
                                                                mapt_bRow1 = target.mapt_blocks.Newmapt_blocksRow();
                                                                mapt_bRow1.mapt_address = this.FullAdress;
                                                                mapt_bRow1.zone_number = (UInt16)(((n_str - 1) * 32) + j);
                                                                mapt_bRow1.condition = ZBUSBase.GetNoticeStringByCode(condition1);                                                            
                                                                target.mapt_blocks.Addmapt_blocksRow(mapt_bRow1);

                                                                switch ((byte)(n_str / 32))
                                                                {
                                                                    case 0:

                                                                        break;
                                                                    case 1:

                                                                        break;
                                                                }

                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            PelreVikMain.AddException(ex);
                                                        }
                                                        break;
                                                }
                                            }
                                            // Commits every block row added from this page in one
                                            // call.
                                            target.mapt_blocks.AcceptChanges();
                                        }
                                    }
                                    break;
                                #endregion

                                #region "Чтение параметров прибора"
                                case 2:    //чтение информации, 
                                    // Volume 2, page 1 carries the device parameters; on Mod_Ver 0
                                    // it also carries the loop flags. Page 2 carries the loop
                                    // flags on other versions.
                                    if (buffer.Length > 0)
                                    {
                                        byte buf_kol = (byte)buffer.Length;
                                        if (n_str == 1)
                                        {
                                            // Minimum page length before any parameter is decoded:
                                            // 28 bytes on Mod_Ver 0, where the loop flags sit at
                                            // bytes 14 to 27, and 20 otherwise, where the highest
                                            // byte read is 18. A shorter page produces only the
                                            // log entry, with no ph_mapt row and no loop rows.
                                            byte _kol_prov_byte = 20;
                                            if (this.Mod_Ver == 0)
                                                _kol_prov_byte = 28;
                                            PelreVikMain.AddUserLogEntry(String.Format("FormTableDown->Mapt->Mod_Ver {0} kol_prov_byte {1} kol_byte {2}", this.Mod_Ver, _kol_prov_byte, buf_kol));
                                            if (buf_kol >= _kol_prov_byte)
                                            {
                                                try
                                                {
                                                    // The ph_mapt row is built in full, including its
                                                    // text, before it is added; an exception part way
                                                    // through is caught below, and then neither this row
                                                    // nor the loop rows are added.
                                                    ph_mRow = target.ph_mapt.Newph_maptRow();
                                                    ph_mRow.modification = ZBUSBase.GetTypeStringByCodeP(this.DevType);
                                                    ph_mRow.address = this.FullAdress;

                                                    if (this.Mod_Ver == 0)
                                                    {
                                                        // Mod_Ver 0 layout: byte 0 holds flags, bytes 1 to 4
                                                        // and 7 to 9 single-byte times and counts, bytes 5
                                                        // and 6 the start interval, and bytes 10 to 13
                                                        // notice codes.
                                                        ph_mRow.wait_start_confirm = ZBUS.StaticFunction.TESTBIT(buffer[0], 1);
                                                        ph_mRow.wait_equipment_confirm = ZBUS.StaticFunction.TESTBIT(buffer[0], 2);

                                                        // The default answer is overwritten by bit 3 and
                                                        // then by bit 4, so when both bits are set, bit 4
                                                        // (any loops) wins.
                                                        ph_mRow.fire_decision = "по двум датчикам в одном шлейфе";
                                                        if (ZBUS.StaticFunction.TESTBIT(buffer[0], 3))
                                                            ph_mRow.fire_decision = "по двум датчикам в разных шлейфах";
                                                        if (ZBUS.StaticFunction.TESTBIT(buffer[0], 4))
                                                            ph_mRow.fire_decision = "по двум датчикам в любых шлейфах";


                                                        // On FEM_GAS devices bit 6 is not read here, so
                                                        // activation_on_reset is not set from it.
                                                        if (this.DevType != ZBUS.DEVICES.FEM_GAS)
                                                            if (ZBUS.StaticFunction.TESTBIT(buffer[0], 6))
                                                                ph_mRow.activation_on_reset = true;



                                                        ph_mRow.equipment_duration = buffer[1];
                                                        ph_mRow.wait_start_confirm_time = buffer[2];
                                                        ph_mRow.start_delay = buffer[3];
                                                        ph_mRow.start_duration = buffer[4];

                                                        // The bytes are swapped before conversion: byte 5
                                                        // goes to the high position on a little-endian
                                                        // machine. Example: byte 5 = 0x01, byte 6 = 0x2C
                                                        // gives _data {0x2C, 0x01} and a start interval of
                                                        // 0x012C = 300.
                                                        _data[0] = buffer[6]; _data[1] = buffer[5];
                                                        ph_mRow.start_interval = BitConverter.ToUInt16(_data, 0);

                                                        ph_mRow.reset_off_time = buffer[7];
                                                        ph_mRow.reset_ignore_time = buffer[8];

                                                        ph_mRow.zone = buffer[9];


                                                        try
                                                        {
                                                            // Four notice codes are mapped to their text; a
                                                            // failure is logged and the fields already set are
                                                            // kept.
                                                            ph_mRow.user_notice_open_circuit = ZBUSBase.GetNoticeStringByCode((NOTICES)buffer[10]);
                                                            ph_mRow.user_notice_1 = ZBUSBase.GetNoticeStringByCode((NOTICES)buffer[11]);
                                                            ph_mRow.user_notice_2 = ZBUSBase.GetNoticeStringByCode((NOTICES)buffer[12]);
                                                            ph_mRow.user_notice_short_circuit = ZBUSBase.GetNoticeStringByCode((NOTICES)buffer[13]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            PelreVikMain.AddException(ex);
                                                        }
                                                        string _er = " ";
                                                        // Two diagnostic lines dump the decoded values and
                                                        // the raw page.
                                                        PelreVikMain.AddUserLogEntry(string.Format(" 1 страница VariantWork {0:x} WaitStart {1} WaitDocument {2} temp {3:x} LenghtStartTO {4:x} WaitReStart {5:x} LenghtStartPT1 {6:x} LenghtStart {7:x}",
                                                            ph_mRow.fire_decision, ph_mRow.wait_start_confirm, ph_mRow.wait_equipment_confirm, buffer == null || buffer.Length <= 0 ? _er : ZBUS.StaticFunction.getDataText(buffer),
                                                            ph_mRow.equipment_duration, ph_mRow.wait_start_confirm_time, ph_mRow.start_delay, ph_mRow.start_duration));
                                                        PelreVikMain.AddUserLogEntry(string.Format("  IntervalStart {0:x} LenghtStop {1:x} TimeNODO {2:x} ZoneK {3:x} NoteErrorKod1 {4:x} NoteActionKod1{5:x}  NoteActionKod2 {6:x} NoteActionKod2 {7:x}",
                                                            ph_mRow.start_interval, ph_mRow.reset_off_time, ph_mRow.reset_ignore_time, ph_mRow.zone,
                                                        ph_mRow.user_notice_open_circuit, ph_mRow.user_notice_1, ph_mRow.user_notice_2, ph_mRow.user_notice_short_circuit));
                                                    }
                                                    else
                                                    {
                                                        // Layout for other Mod_Ver values: byte 0 and byte 1
                                                        // hold flags, times move up one byte, the zone takes
                                                        // two bytes at 11 and 12, and notice codes sit at
                                                        // bytes 14 to 18.
                                                        ph_mRow.wait_start_confirm = ZBUS.StaticFunction.TESTBIT(buffer[0], 1);
                                                        ph_mRow.wait_equipment_confirm = ZBUS.StaticFunction.TESTBIT(buffer[0], 2);

                                                        ph_mRow.fire_decision = "по двум датчикам в одном шлейфе";
                                                        if (ZBUS.StaticFunction.TESTBIT(buffer[0], 3))
                                                            ph_mRow.fire_decision = "по двум датчикам в разных шлейфах";
                                                        if (ZBUS.StaticFunction.TESTBIT(buffer[0], 4))
                                                            ph_mRow.fire_decision = "по двум датчикам в любых шлейфах";

                                                        if (ZBUS.StaticFunction.TESTBIT(buffer[0], 6))
                                                            ph_mRow.activation_on_reset = true;

                                                        // Bit 7 of byte 0 selects the PT2 logic; unlike the
                                                        // Mod_Ver 0 branch, each flag here is set explicitly
                                                        // to true or false.
                                                        if (ZBUS.StaticFunction.TESTBIT(buffer[0], 7))
                                                            ph_mRow.logic_of_operation_PT2 = true;
                                                        else
                                                            ph_mRow.logic_of_operation_PT2 = false;

                                                        // Byte 1 carries three more flags: bit 0 the query
                                                        // timeout switch, bit 1 the TO management flag, bit
                                                        // 2 activation of a PKP in a zone, which is stored
                                                        // as 1 or 0.
                                                        if (ZBUS.StaticFunction.TESTBIT(buffer[1], 1))
                                                            ph_mRow.DO_Managemrnt_TO = true;
                                                        else
                                                            ph_mRow.DO_Managemrnt_TO = false;

                                                        if (ZBUS.StaticFunction.TESTBIT(buffer[1], 0))
                                                            ph_mRow.qweryTimeOut = true;
                                                        else
                                                            ph_mRow.qweryTimeOut = false;

                                                        if (ZBUS.StaticFunction.TESTBIT(buffer[1], 2))
                                                            ph_mRow.PkpInZoneActivate = 1;
                                                        else
                                                            ph_mRow.PkpInZoneActivate = 0;

                                                        // The value for the query timeout switched by byte 1
                                                        // bit 0.
                                                        ph_mRow.qweryTimeOutValue = buffer[10];

                                                        // A zero code in byte 17 is stored as the fixed text
                                                        // for resetting detector power instead of being
                                                        // looked up.
                                                        ph_mRow.Fire_Equipment1 = buffer[17] != 0x00 ? ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)buffer[17]) : "Сброс питания извещателей";

                                                        // Byte 18 is mapped with GetNoticeStringByCode1, a
                                                        // different lookup from the other notice fields.
                                                        ph_mRow.Managment_TO = ZBUSBase.GetNoticeStringByCode1((ZBUS.NOTICES)buffer[18]);

                                                        ph_mRow.equipment_duration = buffer[2];

                                                        ph_mRow.wait_start_confirm_time = buffer[3];
                                                        ph_mRow.start_delay = buffer[4];
                                                        ph_mRow.start_duration = buffer[5];

                                                        // Unlike the Mod_Ver 0 layout, bytes 6 and 7 are
                                                        // passed in their own order, so on a little-endian
                                                        // machine byte 6 is the low byte. Example: 0x2C,
                                                        // 0x01 gives 300.
                                                        _data[0] = buffer[6]; _data[1] = buffer[7];
                                                        ph_mRow.start_interval = BitConverter.ToUInt16(_data, 0);

                                                        ph_mRow.reset_off_time = buffer[8];
                                                        ph_mRow.reset_ignore_time = buffer[9];


                                                        // The zone is two bytes at 11 and 12, read in the
                                                        // machine's byte order.
                                                        ph_mRow.zone = BitConverter.ToUInt16(buffer, 11);

                                                        ph_mRow.timeWaitPt2 = buffer[13];

                                                        try
                                                        {
                                                            // Three notice codes are mapped to text; a failure
                                                            // is logged and the row is still added.
                                                            ph_mRow.user_notice_1 = ZBUSBase.GetNoticeStringByCode((NOTICES)buffer[14]);
                                                            ph_mRow.user_notice_2 = ZBUSBase.GetNoticeStringByCode((NOTICES)buffer[15]);
                                                            ph_mRow.user_notice_open_circuit = ZBUSBase.GetNoticeStringByCode((NOTICES)buffer[16]);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            PelreVikMain.AddException(ex);
                                                        }
                                                        string _er = " ";
                                                        PelreVikMain.AddUserLogEntry(string.Format(" 1 страница VariantWork {0:x} WaitStart {1} WaitDocument {2} temp {3:x} LenghtStartTO {4:x} WaitReStart {5:x} LenghtStartPT1 {6:x} LenghtStart {7:x}",
                                                            ph_mRow.fire_decision, ph_mRow.wait_start_confirm, ph_mRow.wait_equipment_confirm, buffer == null || buffer.Length <= 0 ? _er : ZBUS.StaticFunction.getDataText(buffer),
                                                            ph_mRow.equipment_duration, ph_mRow.wait_start_confirm_time, ph_mRow.start_delay, ph_mRow.start_duration));
                                                        PelreVikMain.AddUserLogEntry(string.Format("  IntervalStart {0:x} LenghtStop {1:x} TimeNODO {2:x} ZoneK {3:x} NoteErrorKod1 {4:x} NoteActionKod1{5:x}  NoteActionKod2 {6:x} NoteActionKod2 {7:x}",
                                                            ph_mRow.start_interval, ph_mRow.reset_off_time, ph_mRow.reset_ignore_time, ph_mRow.zone,
                                                        ph_mRow.user_notice_open_circuit, ph_mRow.user_notice_1, ph_mRow.user_notice_2, ph_mRow.user_notice_short_circuit));
                                                    }

                                                    // The parameter text comes from the next page of the
                                                    // same volume: 2 * 256 + 2 = 514 on Mod_Ver 0, or
                                                    // 515 on other versions, where page 2 holds the loop
                                                    // flags.
                                                    if (this.Mod_Ver == 0)
                                                        Adress = (n_tom * 256) + 2;
                                                    else
                                                        Adress = (n_tom * 256) + 3;

                                                    // A null text page leaves the text column unset; the
                                                    // row is still added.
                                                    buffer1 = GetOneReadConfSize(Adress);
                                                    if (buffer1 != null)
                                                        ph_mRow.text = StaticFunction.SetTextString(buffer1);

                                                    target.ph_mapt.Addph_maptRow(ph_mRow);
                                                    target.ph_mapt.AcceptChanges();

                                                    // On Mod_Ver 0 the 14 loop rows are decoded from
                                                    // this same page, starting at byte 14.
                                                    if (this.Mod_Ver == 0)
                                                    {

                                                        // max_loop is the loop count; ofst_loop is the
                                                        // offset of loop 1's flag byte. Loop n uses byte 13
                                                        // + n, so loop 14 uses byte 27.
                                                        byte max_loop = 14;
                                                        byte ofst_loop = 14;

                                                        byte ofst_adress = 0;

                                                        for (ofst_adress = 0; ofst_adress < max_loop; ofst_adress++)
                                                        {
                                                            mapt_lRow1 = target.mapt_loops.Newmapt_loopsRow();
                                                            mapt_lRow1.mapt_address = this.FullAdress;
                                                            mapt_lRow1.loop_number = (byte)(ofst_adress + 1);

                                                            // Bit 0 enables the loop, bit 1 sets re-asking, and
                                                            // bit 7 chooses normally closed over normally open;
                                                            // exactly one of the two contact flags is true.
                                                            mapt_lRow1.enabled = ZBUS.StaticFunction.TESTBIT(buffer[(byte)(ofst_adress + ofst_loop)], 0);
                                                            mapt_lRow1.reask = ZBUS.StaticFunction.TESTBIT(buffer[(byte)(ofst_adress + ofst_loop)], 1);

                                                            if ((ZBUS.StaticFunction.TESTBIT(buffer[(byte)(ofst_adress + ofst_loop)], 7)))
                                                            {
                                                                mapt_lRow1.isnormalclosed = true;
                                                                mapt_lRow1.isnormalopen = false;
                                                            }
                                                            else
                                                            {
                                                                mapt_lRow1.isnormalclosed = false;
                                                                mapt_lRow1.isnormalopen = true;
                                                            }


                                                            // Each loop's text has its own page, right after the
                                                            // parameter text: loop 1 at 515 through loop 14 at
                                                            // 528.
                                                            Adress = (n_tom * 256) + ofst_adress + 3;

                                                            buffer1 = GetOneReadConfSize(Adress);
                                                            if (buffer1 != null)
                                                                mapt_lRow1.text = StaticFunction.SetTextString(buffer1);
                                                            target.mapt_loops.Addmapt_loopsRow(mapt_lRow1);
                                                            // Each loop row is committed as soon as it is added.
                                                            target.mapt_loops.AcceptChanges();
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    PelreVikMain.AddException(ex);
                                                }
                                            }
                                        }

                                        // On versions other than Mod_Ver 0, page 2 of volume 2
                                        // holds two bytes per loop: the flag byte at 2 * index and
                                        // the barrier flag in bit 0 of the byte after it. Loop 14
                                        // therefore needs bytes 26 and 27. This branch has no
                                        // length check and no own try, so an exception here
                                        // reaches the outer catch and ends the method.
                                        if (n_str == 2 && this.Mod_Ver != 0)
                                        {
                                            byte max_loop = 14;
                                            byte ofst_adress = 0;

                                            for (ofst_adress = 0; ofst_adress < max_loop; ofst_adress++)
                                            {
                                                mapt_lRow1 = target.mapt_loops.Newmapt_loopsRow();
                                                mapt_lRow1.mapt_address = this.FullAdress;
                                                mapt_lRow1.loop_number = (byte)(ofst_adress + 1);

                                                // Flag bits keep the Mod_Ver 0 meaning: bit 0
                                                // enabled, bit 1 re-ask, bit 7 normally closed.
                                                mapt_lRow1.enabled = ZBUS.StaticFunction.TESTBIT(buffer[(byte)(ofst_adress * (byte)2)], 0);
                                                mapt_lRow1.reask = ZBUS.StaticFunction.TESTBIT(buffer[(byte)(ofst_adress * (byte)2)], 1);

                                                if ((ZBUS.StaticFunction.TESTBIT(buffer[(byte)(ofst_adress * (byte)2)], 7)))
                                                {
                                                    mapt_lRow1.isnormalclosed = true;
                                                    mapt_lRow1.isnormalopen = false;
                                                }
                                                else
                                                {
                                                    mapt_lRow1.isnormalclosed = false;
                                                    mapt_lRow1.isnormalopen = true;
                                                }
                                                mapt_lRow1.Barrier_on_a_loop = ZBUS.StaticFunction.TESTBIT(buffer[(byte)(ofst_adress * (byte)2 + 1)], 0);

                                                // Logs each loop with its descriptive name from
                                                // GetString.NameOpisShForMapt, which takes the
                                                // 1-based loop number.
                                                PelreVikMain.AddUserLogEntry(string.Format(" шлейф {0} {1} для {2} loop_number {3}, enabled {4}, reask {5}, isnormalclosed {6}, Barrier_on_a_loo {7}"
                                        , ofst_adress, GetString.NameOpisShForMapt(ofst_adress + 1), mapt_lRow1.mapt_address, mapt_lRow1.loop_number
                                        , mapt_lRow1.enabled, mapt_lRow1.reask, mapt_lRow1.isnormalclosed
                        , mapt_lRow1.Barrier_on_a_loop));

                                                // Loop text pages start one page later than on
                                                // Mod_Ver 0, because page 3 holds the parameter
                                                // text: loop 1 at 516 through loop 14 at 529.
                                                Adress = (n_tom * 256) + ofst_adress + 4;

                                                buffer1 = GetOneReadConfSize(Adress);
                                                if (buffer1 != null)
                                                    mapt_lRow1.text = StaticFunction.SetTextString(buffer1);
                                                target.mapt_loops.Addmapt_loopsRow(mapt_lRow1);
                                                target.mapt_loops.AcceptChanges();
                                            }
                                        }
                                    }
                                    break;

                                // Volume 3: a bitmap of notification zones, one bit per zone and
                                // 256 zones per page. Each set bit becomes a mapt_notification row
                                // with an empty condition.
                                case 3:
                                    if (buffer.Length > 0)
                                    {
                                        {
                                            byte buf_kol = (byte)buffer.Length;
                                            bool bit_tmp = false;
                                            List<ushort> list_ids = new List<ushort>();
                                            UInt16 Num_zone = 0;

                                            for (byte k = 0; k < buf_kol; k++)
                                            {
                                                for (byte j = 0; j < 8; j++)
                                                {
                                                    bit_tmp = ZBUS.StaticFunction.TESTBIT(buffer[k], j);
                                                    if (bit_tmp)
                                                    {
                                                        // Zone = byte index * 8 + (page - 1) * 256 + bit
                                                        // index. Example: page 2, byte 3, bit 5 gives 24 +
                                                        // 256 + 5 = 285.
                                                        Num_zone = (UInt16)(((k * 8) + ((n_str - 1) * 256) + j));

                                                        PelreVikMain.AddUserLogEntry(string.Format("n_tom {0} n_str {1} Nzone {2} Typ_zone {3} k {4} j {5}", n_tom, n_str, Num_zone, 4, k, j));

                                                        try
                                                        {
                                                            // Bit 0 of byte 0 on page 1 gives zone 0, which gets
                                                            // no row.
                                                            if (Num_zone != 0)
                                                            {
                                                                mapt_notRow1 = target.mapt_notification.Newmapt_notificationRow();
                                                                mapt_notRow1.mapt_address = this.FullAdress;
                                                                mapt_notRow1.zone_number = Num_zone;
                                                                mapt_notRow1.condition = "";
                                                                // Each add has its own try, so a failing zone is
                                                                // logged and the rest of the bitmap is still read.
                                                                target.mapt_notification.Addmapt_notificationRow(mapt_notRow1);
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            PelreVikMain.AddException(ex);
                                                        }
                                                    }// end if
                                                }// end for j
                                            }// end for k

                                            // All notification rows from this page are committed
                                            // together after both loops.
                                            target.mapt_notification.AcceptChanges();
                                        }
                                    }
                                    break;
                                #endregion
                            }// end switch (n_tom)
                        }// end if
                    }// end for
                }// end if
            }
            catch (Exception ex)
            {
                // Catches whatever the inner handlers let through, including failed reads, short
                // buffers in the page 2 loop decoding and duplicate zone numbers; the rebuild
                // stops at that point without rolling back.
                PelreVikMain.AddException(ex);
            }
        }

        #endregion
    }
}
