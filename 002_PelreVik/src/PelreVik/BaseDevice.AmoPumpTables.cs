/*
 * Rebuilds the rows that describe the device at FullAdress inside a CfgDataSet from configuration
 * records read back from that device, and copies one adapter's rows from one data set to another.
 * Each FormTableDown method runs in the same order. It removes the device's existing row and its
 * dependent rows, committing each table with AcceptChanges. It logs the configuration key list and
 * re-adds the device row through AddOneDeviceInDataSet. It then fetches records by numeric key
 * with GetOneReadConfSize and decodes them byte by byte into new rows. A missing or short record
 * mostly leads to skipped fields, default rows or skipped rows rather than an exception. Changes
 * are committed step by step, so a failure part way through leaves the earlier removals and
 * additions in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ZBUS;
using System.Windows.Forms;

namespace PelreVik
{
    public partial class BaseDevice
    {
        #region Form Table Down
        /// <summary>
        /// Replaces this device's rows in devices, ph_amout, ph_amout_io and modules_zones. Key
        /// 1025 holds the general record. Keys 513 to 520 hold one record per output, for outputs 1
        /// to 8. Keys 769 to 800 hold four zone bitmaps per output. Any exception is caught at the
        /// end and logged, and whatever was already committed stays.
        /// </summary>
        public void FormTableDown_AMO(CfgDataSet target, byte adapterAdres, bool fromSizeConf)
        {
            CfgDataSet.ph_amoutRow amoutRow = null;
            CfgDataSet.ph_amoutRow amoutRow1 = null;
            CfgDataSet.ph_amout_ioRow[] amout_IoRow = null;        // строки NC/OC (для удаления)
            CfgDataSet.ph_amout_ioRow amout_IoRow1 = null;
            CfgDataSet.modules_zonesRow[] modules_zonesRow = null; //зоны _NC/OC
            CfgDataSet.modules_zonesRow modules_zonesRow1 = null;

            // SortedList.Add throws on a duplicate zone number. The outer catch then takes it
            // before any row of this device has been removed.
            SortedList<UInt16, CfgDataSet.zones_fRow> slZones = new SortedList<ushort, CfgDataSet.zones_fRow>();


            try
            {
                foreach (CfgDataSet.zones_fRow zFrow in target.zones_f.Rows)
                {
                    slZones.Add(zFrow.number, zFrow);//сделано для ускорения проверки на зону)
                }
                // The old rows are looked up by FullAdress, the same key under which the new rows
                // are written below.
                CfgDataSet.devicesRow deviceRow = target.devices.FindByaddress(this.FullAdress);
                CfgDataSet.devicesRow xDr = target.devices.FindByaddress(this.FullAdress);
                // Cleanup of ph_amout, ph_amout_io and modules_zones runs only when a devices row
                // is found. Each removal is committed at once with AcceptChanges, so the rows are
                // gone rather than marked deleted.
                if (deviceRow != null)
                {
                    target.devices.RemovedevicesRow(deviceRow);
                    target.devices.AcceptChanges();
                    amoutRow = target.ph_amout.FindByaddress(this.FullAdress);
                    if (amoutRow != null) target.ph_amout.Removeph_amoutRow(amoutRow);
                    target.ph_amout.AcceptChanges();
                    // For a typed table, Select returns rows of the table's own row type, which is
                    // what makes this array cast work.
                    amout_IoRow = (CfgDataSet.ph_amout_ioRow[])target.ph_amout_io.Select(String.Format("address={0}", this.FullAdress));
                    if (amout_IoRow != null)
                    {
                        for (int i = 0; i < amout_IoRow.Length; i++) target.ph_amout_io.Removeph_amout_ioRow(amout_IoRow[i]);
                    }
                    target.ph_amout_io.AcceptChanges();
                    modules_zonesRow = (CfgDataSet.modules_zonesRow[])target.modules_zones.Select(String.Format("address={0}", this.FullAdress));
                    if (modules_zonesRow != null)
                    {
                        for (int i = 0; i < modules_zonesRow.Length; i++) target.modules_zones.Removemodules_zonesRow(modules_zonesRow[i]);

                    }
                    target.modules_zones.AcceptChanges();

                }
                // Every configuration key the device reported is logged in hex. For example, a
                // count of 2 with keys 1025 and 513 logs "FormTableDown_AMO->kol_size 2 : 401
                // 201". The loop expects listConfKey to hold at least kol_size entries.
                int kol_size = ReadSizeConfCount();
                UInt32[] listConfKey = GetReadConfKeyAll();
                StringBuilder logTxtBuilder = new StringBuilder(String.Format("FormTableDown_AMO->kol_size {0} :", kol_size));
                for (int i = 0; i < kol_size; i++)
                    logTxtBuilder.AppendFormat(" {0:x}", listConfKey[i]);
                // The builder always starts with the prefix text, so this check passes and the
                // line is logged every time.
                if (logTxtBuilder.Length > 0)
                    PelreVikMain.AddUserLogEntry(logTxtBuilder.ToString());


                UInt32 startKey = 0;
                byte[] readAmo = null;
                byte[] textAmo = null;
                byte[] wordBytes = new byte[2];
                bool flag;

                // The device row is re-added here, after cleanup, using Mod_Ver. The xDr found
                // earlier is replaced.
                xDr = AddOneDeviceInDataSet(target, this.Mod_Ver);

                // The general row starts with only the address and the modification string derived
                // from DevType. The fields below are filled only as far as the record is long.
                amoutRow = target.ph_amout.Newph_amoutRow();
                amoutRow.address = this.FullAdress;
                amoutRow.modification = ZBUSBase.GetTypeStringByCodeP(this.DevType);

                // Layout of record 1025: byte 0 is flagControl, bytes 1 and 2 are numberZone and
                // numberZoneHight, byte 3 is not read, and text starts at byte 4.
                startKey = 1025;
                readAmo = GetOneReadConfSize(startKey);
                if (readAmo != null)
                {
                    // A one-byte record sets flagControl to 1 through the else branch. A two-byte
                    // record sets only flagControl. The zone bytes need at least three bytes, and
                    // text needs at least five.
                    if (readAmo.Length > 1)
                    {
                        amoutRow.flagControl = readAmo[0];
                        if (readAmo.Length > 2)
                        {
                            amoutRow.numberZone = readAmo[1];
                            amoutRow.numberZoneHight = readAmo[2];
                            if (readAmo.Length > 4)
                            {
                                // At most 20 text bytes are taken from byte 4 on. A 10-byte record
                                // gives 6 bytes (4 to 9). A 30-byte record gives 20 bytes (4 to
                                // 23).
                                int cc = readAmo.Length - 4 > 20 ? 20 : readAmo.Length - 4;
                                textAmo = new byte[cc];
                                try
                                {
                                    Array.Copy(readAmo, 4, textAmo, 0, cc);
                                }
                                catch (Exception ex)
                                {
                                    PelreVikMain.AddException(ex);
                                }
                            }
                            if (textAmo != null) 
                                amoutRow.textZone = StaticFunction.SetTextString(textAmo);
                        }

                    }
                    else amoutRow.flagControl = 1;
                }
                // The general row is added even when key 1025 returned null; it then holds only
                // address and modification.
                target.ph_amout.Addph_amoutRow(amoutRow);
                target.ph_amout.AcceptChanges();

                // Byte 2 of each output record is the marker tested below.
                byte x_no = 0;
                x_no = 2;
                for (int i = 0; i < 8; i++)
                {
                    // Output i+1 uses key 513+i, so output 1 reads key 513 and output 8 reads key
                    // 520. The same i also selects that output's four zone keys further down.
                    startKey = (uint)(512 + i + 1);
                    readAmo = GetOneReadConfSize(startKey);
                    // At least 11 bytes are required, because the flags byte at offset 10 is read
                    // without further length checks.
                    if (readAmo != null && readAmo.Length > 10)
                    {
                        // Byte 2 set to 0 or 255 marks the output as unused, and it gets a default
                        // row below. A record that is null or shorter than 11 bytes produces no
                        // row for that output at all.
                        if (readAmo[x_no] == 0 || readAmo[x_no] == 255)
                            flag = false;
                        else
                            flag = true;
                        if (flag)
                        {
                            amout_IoRow1 = target.ph_amout_io.Newph_amout_ioRow();
                            amout_IoRow1.address = this.FullAdress;
                            amout_IoRow1.io_num = (byte)(i + 1);

                            // The starting values here are overwritten at once. The offsets in
                            // effect are: activation at byte 2, deactivation at byte 3, delay from
                            // byte 6, and text from byte 12.
                            byte iVoltage = 0;
                            byte x_act_start = 2;
                            byte x_dost = 7;
                            iVoltage = 2;
                            x_act_start = 6;
                            x_dost = 12;
                            // Bytes 0 and 1 are the control zone fields. Bytes 4 and 5 are the
                            // activation and deactivation message codes, turned into text through
                            // the NOTICES enum.
                            amout_IoRow1.controlZone = readAmo[0];
                            amout_IoRow1.controlZoneHight = readAmo[1];
                            amout_IoRow1.activationMessage = ZBUSBase.GetNoticeStringByCode((NOTICES)readAmo[4]);
                            amout_IoRow1.deactivationMessage = ZBUSBase.GetNoticeStringByCode((NOTICES)readAmo[5]);
                            amout_IoRow1.activation = ZBUSBase.GetNoticeStringByCode((NOTICES)readAmo[iVoltage]);
                            amout_IoRow1.deactivation = ZBUSBase.GetNoticeStringByCode((NOTICES)readAmo[iVoltage + 1]);
                            // BitConverter.ToUInt16 uses host byte order, which is little-endian
                            // on usual Windows machines. Bytes 6 and 7 form the delay, so 0x2C
                            // then 0x01 give 300. Bytes 8 and 9 form the duration in the same way.
                            wordBytes[0] = readAmo[x_act_start];
                            wordBytes[1] = readAmo[x_act_start + 1];

                            amout_IoRow1.delay = BitConverter.ToUInt16(wordBytes, 0);
                            wordBytes[0] = readAmo[x_act_start + 2];
                            wordBytes[1] = readAmo[x_act_start + 3];
                            amout_IoRow1.duration = BitConverter.ToUInt16(wordBytes, 0);
                            // Flags byte 10 is split into bits with integer division. For
                            // PH_OUTPUT_VOLTAGE, bit 0 drives control_overload and rejim_overload
                            // is forced false. For other types, control_overload stays true and
                            // bit 1 drives rejim_overload.
                            amout_IoRow1.control_overload = true;
                            if (DevType == DEVICES.PH_OUTPUT_VOLTAGE)
                            {
                                //если true, то все ОС по напряжению
                                if (readAmo[x_act_start + 4] % 2 == 1) amout_IoRow1.control_overload = true;
                                else amout_IoRow1.control_overload = false;
                                amout_IoRow1.rejim_overload = false;
                            }
                            else
                            {
                                if (readAmo[x_act_start + 4] / 2 % 2 == 1) amout_IoRow1.rejim_overload = true;
                                else amout_IoRow1.rejim_overload = false;
                            }
                            // Bit 2 sets rejim_prioritet for every device type. With flags 0x05 on
                            // a non-voltage device: 5/2 is 2, which is even, so rejim_overload is
                            // false; 5/4 is 1, which is odd, so rejim_prioritet is true.
                            if (readAmo[x_act_start + 4] / 4 % 2 == 1) amout_IoRow1.rejim_prioritet = true;
                            else amout_IoRow1.rejim_prioritet = false;
                            // Resetting the buffer keeps text from the general record or from an
                            // earlier output from being copied onto an output whose record has no
                            // text.
                            textAmo = null;
                            // Text needs at least 13 bytes and starts at byte 12, so byte 11 is
                            // not read. At most 20 bytes are copied, which means a record of 32 or
                            // more bytes gives the full 20.
                            if (readAmo.Length > x_dost)
                            {
                                int cc = readAmo.Length - x_dost > 20 ? 20 : readAmo.Length - x_dost;
                                textAmo = new byte[cc];
                                try
                                {
                                    Array.Copy(readAmo, x_dost, textAmo, 0, cc);
                                }
                                catch (Exception ex)
                                {
                                    PelreVikMain.AddException(ex);
                                }


                            }
                            // A record with no text leaves the column default, an empty text.
                            if (textAmo != null) amout_IoRow1.text = StaticFunction.SetTextString(textAmo);
                            // The output row is committed before its zones are read. The zone loop
                            // reuses readAmo, so every field of the output record has to be taken
                            // before this point.
                            target.ph_amout_io.Addph_amout_ioRow(amout_IoRow1);
                            target.ph_amout_io.AcceptChanges();

                            //зоны
                            // работает только для noc
                            for (int z = 0; z < 4; z++)
                            {
                                // Output i+1 owns keys 769+4i to 772+4i, one key per block z of
                                // 256 zone numbers. Output 1 reads 769 to 772, and output 8 reads
                                // 797 to 800.
                                startKey = (uint)(768 + i * 4 + z + 1);
                                readAmo = GetOneReadConfSize(startKey);
                                // A missing or empty bitmap block adds no zones, and the other
                                // blocks of the output are still read.
                                if (readAmo == null || readAmo.Length <= 0) continue;
                                flag = false;
                                List<UInt16> nn_zon = new List<ushort>();
                                UInt16 zon_1 = 0;
                                // Each bit position that TESTBIT reports for byte j yields zone
                                // j*8 + z*256 + k. For example, block z=1, byte j=2, bit k=3 gives
                                // 256+16+3 = 275.
                                for (byte j = 0; j < readAmo.Length; j++)
                                {
                                    for (byte k = 0; k < 8; k++)
                                    {
                                        flag = ZBUS.StaticFunction.TESTBIT(readAmo[j], k);
                                        if (flag)
                                        {
                                            // воспроизводим расчёт который использовался в прошивке для oc_table[j] = (t*256 +j*8 + k);
                                            zon_1 = (ushort)(j * 8 + z * 256 + k);
                                            // Zone number 0 can only come from block 0, byte 0,
                                            // bit 0, and it is never stored.
                                            if (zon_1 != 0)
                                            {
                                                modules_zonesRow1 = target.modules_zones.Newmodules_zonesRow();
                                                modules_zonesRow1.address = FullAdress;
                                                modules_zonesRow1.io_num = (byte)(i + 1);
                                                modules_zonesRow1.zone_number = zon_1;

                                                target.modules_zones.Addmodules_zonesRow(modules_zonesRow1);
                                            }
                                        }
                                    }
                                    // Additions are committed after each bitmap byte, not once per
                                    // block.
                                    target.modules_zones.AcceptChanges();
                                }
                            }
                        }
                        else
                        {
                            // A marked-unused output still gets a row so the output list stays
                            // complete. The row has NO_NOTICES, zero delay and duration, and no
                            // priority. Only PH_OUTPUT_VOLTAGE devices keep control_overload true.
                            // No zone keys are read for such an output.
                            amout_IoRow1 = target.ph_amout_io.Newph_amout_ioRow();
                            amout_IoRow1.address = this.FullAdress;
                            amout_IoRow1.io_num = (byte)(i + 1);
                            amout_IoRow1.activation = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                            amout_IoRow1.deactivation = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                            amout_IoRow1.delay = 0;
                            amout_IoRow1.duration = 0;
                            amout_IoRow1.rejim_prioritet = false;
                            if (DevType == DEVICES.PH_OUTPUT_VOLTAGE)
                                amout_IoRow1.control_overload = true;
                            else
                                amout_IoRow1.control_overload = false;
                            amout_IoRow1.rejim_overload = false;
                            target.ph_amout_io.Addph_amout_ioRow(amout_IoRow1);
                            target.ph_amout_io.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the rebuild. Rows already removed or added and committed stay
                // as they are.
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Replaces this device's rows in devices, ph_buns, buns_inputs and buns_zones. Key 513
        /// holds the general settings, key 514 holds the input scheme bitmap, and keys 515 to 610
        /// hold 32 zone groups of three records each. Errors are caught and logged at the end.
        /// </summary>
        public void FormTableDown_PUMP_STATION(CfgDataSet target, byte adapterAdres, bool fromSizeConf)
        {
            CfgDataSet.ph_bunsRow ph_bunsRow = null;
            CfgDataSet.buns_inputsRow[] buns_inputsRow = null;//строки входов (для удаления)
            CfgDataSet.buns_zonesRow[] buns_zonesRow = null;  //зоны (для удаления)

            CfgDataSet.buns_zonesRow buns_zonesRow1 = null;
            byte[] xBunsGeneralAll = null;
            byte[] xBunsTextAll = null;
            byte[] xBunsZonesAll = null;

            byte[] data_Dev = new byte[2];
            UInt32 startKey = 0;
            UInt32 zone_jokey_id = 0;
            UInt32 zone_37_id = 0;

            SortedList<UInt16, CfgDataSet.zones_fRow> slZones = new SortedList<ushort, CfgDataSet.zones_fRow>();

            try
            {
                // As in the other rebuild, a duplicate zone number throws here, before any
                // removal, and the outer catch logs it.
                foreach (CfgDataSet.zones_fRow zFrow in target.zones_f.Rows)
                {
                    slZones.Add(zFrow.number, zFrow);//сделано для ускорения проверки на зону)
                }
                CfgDataSet.devicesRow deviceRow = target.devices.FindByaddress(this.FullAdress);
                CfgDataSet.devicesRow xDr = target.devices.FindByaddress(this.FullAdress);
                // Dependent rows are removed only when the devices row exists, and each table is
                // committed at once.
                if (deviceRow != null)
                {
                    target.devices.RemovedevicesRow(deviceRow);
                    target.devices.AcceptChanges();
                    ph_bunsRow = target.ph_buns.FindByaddress(this.FullAdress);
                    if (ph_bunsRow != null) target.ph_buns.Removeph_bunsRow(ph_bunsRow);
                    target.ph_buns.AcceptChanges();
                    buns_inputsRow = (CfgDataSet.buns_inputsRow[])target.buns_inputs.Select(String.Format("address={0}", this.FullAdress));
                    if (buns_inputsRow != null)
                    {
                        for (int i = 0; i < buns_inputsRow.Length; i++) target.buns_inputs.Removebuns_inputsRow(buns_inputsRow[i]);
                    }
                    target.buns_inputs.AcceptChanges();
                    buns_zonesRow = (CfgDataSet.buns_zonesRow[])target.buns_zones.Select(String.Format("address={0}", this.FullAdress));
                    if (buns_zonesRow != null)
                    {
                        for (int i = 0; i < buns_zonesRow.Length; i++) target.buns_zones.Removebuns_zonesRow(buns_zonesRow[i]);

                    }
                    target.buns_zones.AcceptChanges();

                }
                // The full key list is logged in hex with the "FormTableDown_BUNS" prefix. The
                // builder always holds that prefix, so the line is always written.
                int kol_size = ReadSizeConfCount();
                UInt32[] listConfKey = GetReadConfKeyAll();
                StringBuilder logTxtBuilder = new StringBuilder(String.Format("FormTableDown_BUNS->kol_size {0} :", kol_size));
                for (int i = 0; i < kol_size; i++)
                    logTxtBuilder.AppendFormat(" {0:x}", listConfKey[i]);
                if (logTxtBuilder.Length > 0)
                    PelreVikMain.AddUserLogEntry(logTxtBuilder.ToString());

                // The device row is re-added after cleanup and before the ph_buns row is built.
                xDr = AddOneDeviceInDataSet(target);

                ph_bunsRow = target.ph_buns.Newph_bunsRow();
                ph_bunsRow.address = this.FullAdress;
                ph_bunsRow.modification = ZBUSBase.GetTypeStringByCodeP(this.DevType);

                // Layout of record 513: bytes 0 and 1 are the zone in host byte order, byte 2 is
                // the pump mode, and bytes 3 to 9 are single-byte timing and option fields. Byte
                // 10 holds option bits, byte 11 is not read, and text starts at byte 12. The
                // nested length checks stop at the first byte that is missing, and the fields
                // after it keep their column defaults.
                startKey = 513;
                xBunsGeneralAll = GetOneReadConfSize(startKey);
                bool flagError = false;
                if (xBunsGeneralAll != null)
                {
                    if (xBunsGeneralAll.Length >= 2)
                    {
                        ph_bunsRow.zone = BitConverter.ToUInt16(xBunsGeneralAll, 0);
                        if (xBunsGeneralAll.Length >= 3)
                        {
                            try
                            {
                                // If GetPSModeString throws for the mode byte, the row gets the
                                // PSMODE_BASE string instead and the exception is logged.
                                ph_bunsRow.pumpconfig = ZBUSBase.GetPSModeString((PUMP_STATION_MODE)xBunsGeneralAll[2]);
                            }
                            catch (Exception ex)
                            {
                                ph_bunsRow.pumpconfig = ZBUSBase.GetPSModeString(PUMP_STATION_MODE.PSMODE_BASE);
                                PelreVikMain.AddException(ex);
                            }
                            if (xBunsGeneralAll.Length >= 4)
                            {
                                ph_bunsRow.inp37delay = xBunsGeneralAll[3];
                                if (xBunsGeneralAll.Length >= 5)
                                {
                                    ph_bunsRow.ekmdelay = xBunsGeneralAll[4];
                                    if (xBunsGeneralAll.Length >= 6)
                                    {
                                        ph_bunsRow.rsdelay = xBunsGeneralAll[5];
                                        if (xBunsGeneralAll.Length >= 7)
                                        {
                                            // gotoab is inverted: a zero byte 6 gives true, and
                                            // any other value gives false.
                                            ph_bunsRow.gotoab = xBunsGeneralAll[6] != 0 ? false : true;
                                            if (xBunsGeneralAll.Length >= 8)
                                            {
                                                ph_bunsRow.wait_start_confirm_time = xBunsGeneralAll[7];
                                                if (xBunsGeneralAll.Length >= 9)
                                                {
                                                    ph_bunsRow.drive_start_interval = xBunsGeneralAll[8];
                                                    if (xBunsGeneralAll.Length >= 10)
                                                    {
                                                        ph_bunsRow.delay_after_valve = xBunsGeneralAll[9];
                                                        // Byte 10 is tested at bit positions 0, 1 and 2.
                                                        // Position 0 is inverted, so when TESTBIT reports
                                                        // it, rezJOCKEY becomes false. Positions 1 and 2 set
                                                        // flagHidroPuskOnly and flagPusk37Only directly.
                                                        if (xBunsGeneralAll.Length >= 11)
                                                        {
                                                            //каналы
                                                            if (ZBUS.StaticFunction.TESTBIT(xBunsGeneralAll[10], 0))
                                                                ph_bunsRow.rezJOCKEY = false;
                                                            else
                                                                ph_bunsRow.rezJOCKEY = true;
                                                            if (ZBUS.StaticFunction.TESTBIT(xBunsGeneralAll[10], 1))
                                                                ph_bunsRow.flagHidroPuskOnly = true;
                                                            else
                                                                ph_bunsRow.flagHidroPuskOnly = false;
                                                            if (ZBUS.StaticFunction.TESTBIT(xBunsGeneralAll[10], 2))
                                                                ph_bunsRow.flagPusk37Only = true;
                                                            else
                                                                ph_bunsRow.flagPusk37Only = false;
                                                            // Text needs at least 13 bytes. Up to 20 bytes are
                                                            // copied from byte 12 on.
                                                            if (xBunsGeneralAll.Length > 12)
                                                            {
                                                                int cc = xBunsGeneralAll.Length - 12 > 20 ? 20 : xBunsGeneralAll.Length - 12;
                                                                xBunsTextAll = new byte[cc];
                                                                try
                                                                {
                                                                    Array.Copy(xBunsGeneralAll, 12, xBunsTextAll, 0, cc);
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    PelreVikMain.AddException(ex);
                                                                }
                                                                if (xBunsTextAll != null) ph_bunsRow.text = StaticFunction.SetTextString(xBunsTextAll);
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else
                        flagError = true;
                }
                else
                    flagError = true;
                if (flagError)
                {
                }
                // The row is added even when the record was missing or shorter than 2 bytes. It
                // then holds only the address and modification.
                target.ph_buns.Addph_bunsRow(ph_bunsRow);
                target.ph_buns.AcceptChanges();

                //входы
                startKey = 514;
                // Key 514 is a bitmap with one bit per input. It is used only when it has at least
                // 5 bytes, enough for the 40 inputs read here.
                xBunsGeneralAll = GetOneReadConfSize(startKey);

                CfgDataSet.buns_inputsRow brBun;
                // Inputs 1 to 40 always get a row. Without a usable bitmap, inputs 34 and 35
                // default to "НЗ" and the rest to "НР". With the bitmap, input i reads byte
                // (i-1)/8 at bit (i-1)%8. For example, input 34 reads byte 4, bit 1. A reported
                // bit gives "НР"; otherwise the input gets "НЗ".
                for (int i = 1; i < 41; i++)//0 - всегда юниверсал
                {
                    brBun = target.buns_inputs.Newbuns_inputsRow();
                    brBun.buns_address = this.FullAdress;
                    brBun.input = (byte)i;
                    if (i == 34 || i == 35) brBun.scheme = "НЗ";
                    else brBun.scheme = "НР";
                    if (xBunsGeneralAll != null && xBunsGeneralAll.Length >= 5)
                    {
                        byte jj = (byte)((i - 1) / 8);
                        byte rr = (byte)((i - 1) % 8);
                        if (ZBUS.StaticFunction.TESTBIT(xBunsGeneralAll[jj], rr))
                            brBun.scheme = "НР";
                        else
                            brBun.scheme = "НЗ";
                    }
                    target.buns_inputs.Addbuns_inputsRow(brBun);
                    // Each input row is committed as soon as it is added.
                    target.buns_inputs.AcceptChanges();

                }

                bool flag;
                // Group i reads three parallel records: key 515+i holds a notice code per zone,
                // key 547+i holds the byte stored as ext_duration, and key 579+i holds the byte
                // that decides start_all. Group 0 reads keys 515, 547 and 579, and group 31 reads
                // 546, 578 and 610.
                for (int i = 0; i < 32; i++)
                {

                    startKey = (uint)(515 + i);
                    zone_jokey_id = (uint)(547 + i);
                    zone_37_id = (uint)(579 + i);
                    xBunsGeneralAll = GetOneReadConfSize(startKey);
                    xBunsTextAll = GetOneReadConfSize(zone_jokey_id);
                    xBunsZonesAll = GetOneReadConfSize(zone_37_id);
                    flag = true;
                    // A group is decoded only when its key 515+i record exists. It yields no rows
                    // when IsUneChar reports all three records as made of 0 or of 255.
                    if (xBunsGeneralAll != null)
                    {
                        if ((StaticFunction.IsUneChar(xBunsGeneralAll, 0, 0)
                            || StaticFunction.IsUneChar(xBunsGeneralAll, 255, 0))
                            && (StaticFunction.IsUneChar(xBunsTextAll, 0, 0)
                            || StaticFunction.IsUneChar(xBunsTextAll, 255, 0))
                            && (StaticFunction.IsUneChar(xBunsZonesAll, 0, 0)
                            || StaticFunction.IsUneChar(xBunsZonesAll, 255, 0)))
                            flag = false;
                        if (flag)
                        {
                            // Each group that is decoded is logged with its three keys and
                            // contents. A missing second or third record is written as "null".
                            PelreVikMain.AddUserLogEntry(String.Format("FormTableDown_PUMP_STATION-> i {0} key {1} {2} key1 {3} {4} key2 {5} {6} ",
                            i, startKey, StaticFunction.getDataText(xBunsGeneralAll),
                            zone_jokey_id, xBunsTextAll != null ? StaticFunction.getDataText(xBunsTextAll) : "null",
                            zone_37_id, xBunsZonesAll != null ? StaticFunction.getDataText(xBunsZonesAll) : "null"));

                            bool jj;
                            List<byte> nn_zon = new List<byte>();
                            UInt16 zon_1 = 0;
                            // Byte j of group i describes zone i*32 + j. For example, group 3,
                            // byte 5 is zone 101. Byte 0 of group 0 (zone 0) is never stored, and
                            // a byte of 0 or 255 means no entry for that zone.
                            for (int j = 0; j < xBunsGeneralAll.Length; j++)
                            {
                                jj = true;

                                if (i == 0 && j == 0) jj = false;
                                if (xBunsGeneralAll[j] == 0 || xBunsGeneralAll[j] == 255) jj = false;
                                if (jj)
                                {
                                    zon_1 = (UInt16)(i * 32 + j);
                                    {
                                        buns_zonesRow1 = target.buns_zones.Newbuns_zonesRow();
                                        buns_zonesRow1.buns_address = this.FullAdress;

                                        buns_zonesRow1.zone = zon_1;
                                        buns_zonesRow1.condition = ZBUSBase.GetNoticeStringByCode((NOTICES)xBunsGeneralAll[j]);
                                        // The two secondary records may be missing or shorter than
                                        // the condition record. ext_duration then falls back to 0,
                                        // and start_all is true only when the matching byte equals
                                        // 2.
                                        buns_zonesRow1.ext_duration = xBunsTextAll != null && xBunsTextAll.Length > j ? xBunsTextAll[j] : (byte)0;
                                        buns_zonesRow1.start_all = xBunsZonesAll != null && xBunsZonesAll.Length > j && xBunsZonesAll[j] == 2 ? true : false;
                                        target.buns_zones.Addbuns_zonesRow(buns_zonesRow1);
                                    }
                                }

                            }

                        }

                    }

                }
                // Zone rows are committed once, after all 32 groups, unlike the per-row commits
                // elsewhere in this method.
                target.buns_zones.AcceptChanges();
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Replaces this device's rows in devices and vt_pair, decoding only the records whose key
        /// falls between 512 and 767. This method has no outer try/catch. Only the per-pair step
        /// catches and logs, so other exceptions reach the caller.
        /// </summary>
        public void FormTableDown_REMOTE_TABLE(CfgDataSet target, byte adapterAdres, bool fromSizeConf)
        {
            CfgDataSet.vt_pairRow[] vt_pairRow = null;//строки таблицы (для удаления)

            CfgDataSet.vt_pairRow vt_pairRow1 = null;

            CfgDataSet.devicesRow deviceRow = target.devices.FindByaddress(this.FullAdress);
            CfgDataSet.devicesRow xDr = null;

            // Old rows are removed and committed before the device row is re-added below.
            if (deviceRow != null)
            {
                target.devices.RemovedevicesRow(deviceRow);
                target.devices.AcceptChanges();
                vt_pairRow = (CfgDataSet.vt_pairRow[])target.vt_pair.Select(String.Format("address={0}", this.FullAdress));
                if (vt_pairRow != null)
                {
                    for (int i = 0; i < vt_pairRow.Length; i++) target.vt_pair.Removevt_pairRow(vt_pairRow[i]);

                }
                target.vt_pair.AcceptChanges();
            }
            UInt32[] listConfKey;

            int kol_size = 0;

            UInt32 startKey = 0;
            UInt32 n_tom = 0;
            UInt32 n_str = 0;
            byte j = 0;
            byte[] aa = null;
            byte[] bb = null;
            byte[] data = new byte[2];

            byte xType;
            UInt32 xAddress = 0;
            xDr = AddOneDeviceInDataSet(target);
            kol_size = ReadSizeConfCount();
            listConfKey = GetReadConfKeyAll();
            StringBuilder logTxtBuilder = new StringBuilder(String.Format("FormTableDown_RT->kol_size {0} :", kol_size));
            for (int i = 0; i < kol_size; i++)
                logTxtBuilder.AppendFormat(" {0:x}", listConfKey[i]);
            if (logTxtBuilder.Length > 0)
                PelreVikMain.AddUserLogEntry(logTxtBuilder.ToString());
            // maxBT is the number of the last record, which may be only partly filled.
            byte maxBT = MaxStrBt(this.KolDopBT);
            logTxtBuilder.AppendFormat("KolDopBT {0}  maxBT {1}", KolDopBT, maxBT);
            // Only keys the device reported are read. A key splits into n_tom = key/256 and n_str
            // = key%256. For example, key 515 gives n_tom 2 and n_str 3, and only n_tom 2 is
            // decoded.
            if (kol_size > 0)
            {
                for (int i = 0; i < kol_size; i++)
                {
                    aa = GetOneReadConfSize(listConfKey[i]);
                    if (aa != null)
                    {
                        n_tom = listConfKey[i] / 256;
                        n_str = listConfKey[i] % 256;
                        PelreVikMain.AddUserLogEntry(String.Format("{3}{4}FormTableDown_RT->i {2} n_tom {0} n_str {1} {5}", n_tom, n_str, i, " %%", " _F:", StaticFunction.getDataText(aa)));

                        switch (n_tom)
                        {
                            case 2:
                                if (aa.Length > 0)
                                {
                                    j = (byte)aa.Length;



                                    // A record shorter than 30 bytes is logged as a warning and
                                    // adds no pairs. A full record holds 10 three-byte entries: a
                                    // mode byte followed by a 2-byte base.
                                    if (j >= 30)//DriverBaseKoef.SIZE_CONF_LSAD
                                    {

                                        byte max_n;
                                        max_n = 10;
                                        // The record numbered maxBT holds fewer pairs: 10 minus
                                        // (maxBT*10) % 32. With maxBT 4, that is 10 - 40 % 32 = 2,
                                        // which gives 32 pairs in total over records 1 to 4.
                                        if (n_str == maxBT)
                                        {
                                            max_n = (byte)(10 - maxBT * 10 % 32);
                                        }
                                        for (byte x = 0; x < max_n; x++)
                                        {
                                            // A failure on one entry is logged and the loop moves
                                            // on. A row that was created but not yet added is
                                            // dropped.
                                            try
                                            {
                                                xType = aa[x * 3];
                                                data[0] = aa[1 + x * 3];
                                                data[1] = aa[2 + x * 3];

                                                vt_pairRow1 = target.vt_pair.Newvt_pairRow();
                                                vt_pairRow1.address = this.FullAdress;

                                                // Record n_str holds pairs (n_str-1)*10 to
                                                // (n_str-1)*10+9, so record 3 holds pairs 20 to 29.
                                                vt_pairRow1.pair_number = (byte)((n_str - 1) * 10 + x);
                                                // A mode byte of 0 leaves pair_type at its column
                                                // default. The base is read from the next two bytes
                                                // in host byte order.
                                                if (xType != 0)
                                                    vt_pairRow1.pair_type = ZBUSBase.GetRTModeStringByCode((REMOTE_TABLE_MODES)xType);
                                                vt_pairRow1.pair_base = BitConverter.ToUInt16(data, 0);
                                                target.vt_pair.Addvt_pairRow(vt_pairRow1);
                                            }
                                            catch (Exception ex)
                                            {
                                                PelreVikMain.AddException(ex);
                                            }
                                        }
                                        // The pairs of one record are committed together.
                                        target.vt_pair.AcceptChanges();
                                    }
                                    else
                                    {
                                        PelreVikMain.AddUserLogEntry(String.Format("{2}{0}{1}FormTableDown-> kol_byte {3} ", " %%", " _F:", "_DRV_WARNING_ ", j));
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// Makes the target's adapter data for FullAdress match the source. It copies the
        /// modbus_adapter row, the devices row for addresses above 256, and the modbus_rtu_devices,
        /// modbus_rtu_zonesA and modbus_rtu_zonesB rows linked to this adapter. Any exception is
        /// logged and ends the copy, keeping what was already done.
        /// </summary>
        public void CopyOneDeviceData_AdpRTU(CfgDataSet source, CfgDataSet target)
        {
            try
            {
                PelreVik.CfgDataSet.modbus_adapterRow ad_src = source.modbus_adapter.FindByaddress(this.FullAdress);
                PelreVik.CfgDataSet.modbus_adapterRow ad_trg = target.modbus_adapter.FindByaddress(this.FullAdress);
                PelreVik.CfgDataSet.devicesRow de_src = source.devices.FindByaddress(this.FullAdress);
                PelreVik.CfgDataSet.devicesRow de_trg = target.devices.FindByaddress(this.FullAdress);
                PelreVik.CfgDataSet.modbus_rtu_devicesRow[] de_src_s = null;
                PelreVik.CfgDataSet.modbus_rtu_devicesRow de_trg_s = null;

                PelreVik.CfgDataSet.modbus_rtu_zonesARow[] zA_src_s = null;
                PelreVik.CfgDataSet.modbus_rtu_zonesARow zA_trg_s = null;
                PelreVik.CfgDataSet.modbus_rtu_zonesBRow[] zB_src_s = null;
                PelreVik.CfgDataSet.modbus_rtu_zonesBRow zB_trg_s = null;
                // Old target rows are cleared only when the target already has an adapter row.
                // Child rows are matched on adapter_address or adapter_adress, the column names as
                // the tables define them.
                if (ad_trg != null)
                {
                    target.modbus_adapter.Removemodbus_adapterRow(ad_trg);
                    target.modbus_adapter.AcceptChanges();
                    // The target devices row is replaced only for addresses above 256. At 256 or
                    // below, the target's devices row is left as it is.
                    if (this.FullAdress > 256)
                    {
                        target.devices.RemovedevicesRow(de_trg);
                        target.devices.AcceptChanges();
                    }
                    // de_src_s is reused here to hold the target's own rows for deletion.
                    de_src_s = (PelreVik.CfgDataSet.modbus_rtu_devicesRow[])target.modbus_rtu_devices.Select(String.Format("adapter_address={0}", this.FullAdress));
                    if (de_src_s != null)
                    {
                        for (int i = 0; i < de_src_s.Length; i++) target.modbus_rtu_devices.Removemodbus_rtu_devicesRow(de_src_s[i]);

                    }
                    target.modbus_rtu_devices.AcceptChanges();

                    zA_src_s = (PelreVik.CfgDataSet.modbus_rtu_zonesARow[])target.modbus_rtu_zonesA.Select(String.Format("adapter_adress={0}", this.FullAdress));
                    if (zA_src_s != null)
                    {
                        for (int i = 0; i < zA_src_s.Length; i++) target.modbus_rtu_zonesA.Removemodbus_rtu_zonesARow(zA_src_s[i]);

                    }
                    target.modbus_rtu_zonesA.AcceptChanges();

                    zB_src_s = (PelreVik.CfgDataSet.modbus_rtu_zonesBRow[])target.modbus_rtu_zonesB.Select(String.Format("adapter_adress={0}", this.FullAdress));
                    if (zB_src_s != null)
                    {
                        for (int i = 0; i < zB_src_s.Length; i++) target.modbus_rtu_zonesB.Removemodbus_rtu_zonesBRow(zB_src_s[i]);

                    }
                    target.modbus_rtu_zonesB.AcceptChanges();
                }
                if (this.FullAdress > 256)
                {
                    // Five columns are copied from the source device row: address, level_id, type,
                    // adapter_address and NumPR.
                    de_trg = target.devices.NewdevicesRow();
                    de_trg.address = de_src.address;
                    de_trg.level_id = de_src.level_id;
                    de_trg.type = de_src.type;
                    de_trg.adapter_address = de_src.adapter_address;
                    de_trg.NumPR = de_src.NumPR;
                    target.devices.AdddevicesRow(de_trg);
                    target.devices.AcceptChanges();
                }
                if (ad_src != null)
                {
                    ad_trg = target.modbus_adapter.Newmodbus_adapterRow();
                    ad_trg.address = ad_src.address;
                    ad_trg.type = ad_src.type;
                    ad_trg.port2_rate = ad_src.port2_rate;
                    ad_trg.port2_parity = ad_src.port2_parity;
                    ad_trg.port2_enable = ad_src.port2_enable;
                    ad_trg.port2_rejim = ad_src.port2_rejim;
                    ad_trg.port2_mode = ad_src.port2_mode;
                    ad_trg.port3_rate = ad_src.port3_rate;
                    ad_trg.port3_parity = ad_src.port3_parity;
                    ad_trg.port3_enable = ad_src.port3_enable;
                    ad_trg.port3_rejim = ad_src.port3_rejim;
                    ad_trg.port3_mode = ad_src.port3_mode;
                    ad_trg.Description = ad_src.Description;
                    // A typed row throws when rtu_tcp holds DBNull. In that case both the target
                    // and the source row get 0, so the source data set is changed too.
                    try
                    {
                        ad_trg.rtu_tcp = ad_src.rtu_tcp;
                    }
                    catch
                    {
                        ad_trg.rtu_tcp = 0;
                        ad_src.rtu_tcp = 0;
                    }
                    target.modbus_adapter.Addmodbus_adapterRow(ad_trg);
                    target.modbus_adapter.AcceptChanges();
                }
                //добавляем системный адаптер с адресом 0, если его нет
                if (ad_trg.address > 0 && ad_trg.address < 256)
                {
                    // For an adapter address from 1 to 255, a devices row with address 0 and type
                    // 0 is added when none exists. That row is not committed with AcceptChanges
                    // here.
                    string selectAdapter = "(address = 0) ";
                    // The as cast gives null when the array is not of the typed row type. The code
                    // treats null the same as an empty result.
                    var rows = target.devices.Select(selectAdapter) as PelreVik.CfgDataSet.devicesRow[];
                    if (rows == null || rows.Length == 0)
                    {
                        CfgDataSet.devicesRow newRow =
                            (CfgDataSet.devicesRow)target.devices.NewRow();
                        newRow["address"] = 0;
                        newRow["type"] = 0;
                        target.devices.AdddevicesRow(newRow);
                    }
                }
                // Rows are matched on the source's adapter_address, and seven columns are copied
                // into new target rows. They are committed once after the loop.
                de_src_s = (PelreVik.CfgDataSet.modbus_rtu_devicesRow[])source.modbus_rtu_devices.Select(String.Format("adapter_address={0}", this.FullAdress));
                if (de_src_s != null)
                {
                    for (int i = 0; i < de_src_s.Length; i++)
                    {
                        de_trg_s = target.modbus_rtu_devices.Newmodbus_rtu_devicesRow();

                        de_trg_s.address = de_src_s[i].address;
                        de_trg_s.text = de_src_s[i].text;
                        de_trg_s.adapter_address = de_src_s[i].adapter_address;
                        de_trg_s.zone = de_src_s[i].zone;
                        de_trg_s.delay = de_src_s[i].delay;
                        de_trg_s.time_out = de_src_s[i].time_out;
                        de_trg_s.duration = de_src_s[i].duration;
                        de_trg_s.text = de_src_s[i].text;

                        target.modbus_rtu_devices.Addmodbus_rtu_devicesRow(de_trg_s);
                    }
                    target.modbus_rtu_devices.AcceptChanges();
                }

                // zonesA rows are matched on adapter_adress and copied column for column: address,
                // zone_number, adapter_adress and condition.
                zA_src_s = (PelreVik.CfgDataSet.modbus_rtu_zonesARow[])source.modbus_rtu_zonesA.Select(String.Format("adapter_adress={0}", this.FullAdress));
                if (zA_src_s != null)
                {
                    for (int i_count = 0; i_count < zA_src_s.Length; i_count++)
                    {
                        zA_trg_s = target.modbus_rtu_zonesA.Newmodbus_rtu_zonesARow();

                        zA_trg_s.address = zA_src_s[i_count].address;
                        zA_trg_s.zone_number = zA_src_s[i_count].zone_number;
                        zA_trg_s.adapter_adress = zA_src_s[i_count].adapter_adress;
                        zA_trg_s.condition = zA_src_s[i_count].condition;

                        target.modbus_rtu_zonesA.Addmodbus_rtu_zonesARow(zA_trg_s);

                    }
                    target.modbus_rtu_zonesA.AcceptChanges();
                }

                // zonesB rows are copied the same way as zonesA, with the same four columns.
                zB_src_s = (PelreVik.CfgDataSet.modbus_rtu_zonesBRow[])source.modbus_rtu_zonesB.Select(String.Format("adapter_adress={0}", this.FullAdress));
                if (zB_src_s != null)
                {
                    for (int i_count = 0; i_count < zB_src_s.Length; i_count++)
                    {
                        zB_trg_s = target.modbus_rtu_zonesB.Newmodbus_rtu_zonesBRow();

                        zB_trg_s.address = zB_src_s[i_count].address;
                        zB_trg_s.zone_number = zB_src_s[i_count].zone_number;
                        zB_trg_s.adapter_adress = zB_src_s[i_count].adapter_adress;
                        zB_trg_s.condition = zB_src_s[i_count].condition;

                        target.modbus_rtu_zonesB.Addmodbus_rtu_zonesBRow(zB_trg_s);

                    }
                    target.modbus_rtu_zonesB.AcceptChanges();
                }

            }
            catch (Exception ex)
            {
                // Steps finished before the exception, including rows removed from the target,
                // stay committed.
                PelreVikMain.AddException(ex);
            }
        }
    }
}
