/*
 * Builds byte-level configuration packages for several device kinds from CfgDataSet rows found by
 * the device's address, and checks whether a stored configuration is complete enough to be
 * written. Each Get method returns a jagged byte[][][] whose outer index picks a section (section
 * 0 is never filled), whose middle index picks a block, and whose inner arrays hold fixed-size
 * records; blocks without data stay null. Zone tables are paged 32 entries per block, and zone
 * sets are bit maps of 256 zones per block. Text is converted from UTF-16 to code page 1251 and
 * cut to 20 bytes. Several methods write defaults back into rows whose nullable columns cannot be
 * read, so building a package can change the CfgDataSet.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelreVik;

namespace ZBUS
{
    /// <summary>
    /// Базовый реализует интерфейс одного устройства
    /// </summary>
    public static partial class ZBUSBase
    {
        /// <summary>
        /// Возвращает конфигурацию для ПЭВМ из базы данных
        /// </summary>
        /// <param name="srvdata">База данных с конфигурацией</param>
        /// <param name="devrow">Устройство</param>
        /// <param name="numPr">Номер прибора</param>
        /// <returns>Массив данных конфигурации</returns>
        public static byte[][][] GetConfigBuns(CfgDataSet srvdata, CfgDataSet.devicesRow devrow, uint numPr)
        {
            byte[][][] retVal = null;
            CfgDataSet.ph_bunsRow rowConfig;
            // Returns null when the device has no ph_buns row. Otherwise section 1 has 99 blocks:
            // block 0 is the 11-byte main record, block 1 is the input bitmap, and blocks 2 to 97
            // are three tables of zone pages. Block 98 is never filled.
            rowConfig = srvdata.ph_buns.FindByaddress(devrow.address);
            if (rowConfig == null) return null;
            retVal = new byte[2][][];
            retVal[1] = new byte[99][];
            retVal[1][0] = new byte[11];
            // Bytes 0-1 hold the zone as a 16-bit value in the machine byte order that
            // BitConverter uses.
            BitConverter.GetBytes((short)rowConfig.zone).CopyTo(retVal[1][0], 0);
            retVal[1][0][2] = (byte)GetPSModeCode(rowConfig.pumpconfig);
            retVal[1][0][3] = rowConfig.inp37delay;
            retVal[1][0][4] = rowConfig.ekmdelay;
            retVal[1][0][5] = rowConfig.rsdelay;
            // This flag is inverted: gotoab true is sent as 0 and false as 1.
            retVal[1][0][6] = rowConfig.gotoab ? (byte)0x00 : (byte)0x01;
            retVal[1][0][7] = rowConfig.wait_start_confirm_time;
            retVal[1][0][8] = (byte)(rowConfig.drive_start_interval);
            retVal[1][0][9] = rowConfig.delay_after_valve;
            // A typed row property throws when its column is null. The catch stores true in the
            // row itself, so the DataSet changes and later reads succeed. The two flags below use
            // the same pattern with a default of false.
            try { bool bb = rowConfig.rezJOCKEY; }
            catch (Exception ex) { rowConfig.rezJOCKEY = true; }
            // Byte 10 is a flag byte. Bit 0 is the inverse of rezJOCKEY, and the two flags below
            // pass indexes 1 and 2 to SETBIT on the same byte.
            retVal[1][0][10] = (rowConfig.rezJOCKEY) ? (byte)0x00 : (byte)0x01;
            try { bool bb = rowConfig.flagHidroPuskOnly; }
            catch (Exception ex) { rowConfig.flagHidroPuskOnly = false; }
            try { bool bb = rowConfig.flagPusk37Only; }
            catch (Exception ex) { rowConfig.flagPusk37Only = false; }
            bool tmpFlag = rowConfig.flagHidroPuskOnly;
            if (tmpFlag) ZBUSBase.SETBIT(ref retVal[1][0][10], 1);
            tmpFlag = rowConfig.flagPusk37Only;
            if (tmpFlag) ZBUSBase.SETBIT(ref retVal[1][0][10], 2);
            CfgDataSet.buns_inputsRow[] inputs;
            CfgDataSet.buns_zonesRow[] zones;
            // Five bytes give 40 bits, one for each input number from 1 to 40.
            retVal[1][1] = new byte[5];
            inputs = rowConfig.Getbuns_inputsRows();
            foreach (CfgDataSet.buns_inputsRow input in inputs)
            {
                // Input numbers start at 1. For example, input 10 gives byte 1 and bit 1, which
                // adds the value 2.
                byte index1 = (byte)((input.input - 1) / 8);
                byte index2 = (byte)((input.input - 1) % 8);
                // Only "НР" inputs set a bit. buns_inputs is keyed by buns_address and input, so
                // each input number occurs once and the += acts as an OR.
                if (input.scheme == "НР") retVal[1][1][index1] += (byte)(1 << index2);
            }
            // Zone z goes to page z / 32 and slot z % 32. The same page index picks three parallel
            // tables: condition codes at block 2 + page, ext_duration at 34 + page, and the start
            // mode at 66 + page. For example, zone 70 is page 2, slot 6, so blocks 4, 36 and 68
            // get slot 6. With 32 pages per table, zone numbers 0 to 1023 fit.
            zones = rowConfig.Getbuns_zonesRows();
            foreach (CfgDataSet.buns_zonesRow zone in zones)
            {
                byte index3 = (byte)(zone.zone / 32);
                byte index4 = (byte)(zone.zone % 32);
                // All three pages for one index are created together on first use, so checking
                // only the condition table is enough. Pages that no zone touches stay null.
                if (retVal[1][2 + index3] == null)
                {
                    retVal[1][2 + index3] = new byte[32];
                    retVal[1][34 + index3] = new byte[32];
                    retVal[1][66 + index3] = new byte[32];
                }
                retVal[1][2 + index3][index4] = (byte)GetCodeByNoticeString(zone.condition);
                retVal[1][34 + index3][index4] = zone.ext_duration;
                // start_all is sent as 2 and its absence as 1, so a written slot is never 0 while
                // an unwritten one is.
                retVal[1][66 + index3][index4] = (zone.start_all) ? (byte)0x02 : (byte)0x01;
            }
            return retVal;
        }

        /// <summary>
        /// Можно ли изменить сконфигурированный МАСР
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="type"></param>
        /// <param name="devrow"></param>
        /// <param name="numPr"></param>
        /// <returns></returns>
        public static bool IsNotCanSaveMapt(CfgDataSet srvdata, DEVICES type, CfgDataSet.devicesRow devrow, uint numPr)
        {
            bool needResult = false;
            CfgDataSet.ph_maptRow rowConfig;
            // Returns true when the device has no ph_mapt row or the row's zone is 0, and false
            // otherwise.
            rowConfig = srvdata.ph_mapt.FindByaddress(devrow.address);

            if (rowConfig == null)
                needResult = true;
            else if (rowConfig.zone == 0)
                needResult = true;
            return needResult;

        }

        /// <summary>
        /// Возвращает конфигурацию для ПЭВМ из базы данных
        /// </summary>
        /// <param name="srvdata">База данных с конфигурацией</param>
        /// <param name="type">Тип устройства</param>
        /// <param name="devrow">Устройство</param>
        /// <param name="numPr">Номер прибора</param>
        /// <returns>Массив данных конфигурации</returns>
        public static byte[][][] GetConfigMapt(CfgDataSet srvdata, DEVICES type, CfgDataSet.devicesRow devrow, uint numPr)
        {
            CfgDataSet.ph_maptRow rowConfig;
            byte[][][] retVal = null;
            // Section 1 has 17 blocks: block 0 is the 21-byte main record, block 1 the 28-byte
            // loop table, block 2 the device name, and blocks 3 to 16 the loop names. Section 2 is
            // the zone notification bitmap, section 3 holds zone modes and section 4 block modes.
            // A missing ph_mapt row gives null.
            rowConfig = srvdata.ph_mapt.FindByaddress(devrow.address);
            if (numPr < 5000)
            {
                numPr = 5003;
            }
            switch ( numPr)
	        {
		        case 5001:
                    break;
                case 5002:
                    break;
                case 5003:
                    break;
	        }

            if (rowConfig != null)
            {
                retVal = new byte[5][][];
                retVal[1] = new byte[17][];
                retVal[1][0] = new byte[21];
                // Flag byte 0 is built by adding distinct powers of two, so each addition sets one
                // bit. Bit 0 is always set; bit 1 follows wait_start_confirm, bit 2
                // wait_equipment_confirm, bits 3-4 the fire decision, bit 5 a gas modification,
                // bit 6 reactivation on reset, and bit 7 logic_of_operation_PT2. For example,
                // confirm on, 2IN3 and PT2 on give 1 + 2 + 8 + 128 = 139.
                if (rowConfig.wait_start_confirm) retVal[1][0][0] = (byte)3; else retVal[1][0][0] = (byte)1; // flags1
                if (rowConfig.wait_equipment_confirm) retVal[1][0][0] = (byte)(retVal[1][0][0] + 4);
                // A fire_decision that matches none of the three constants also leaves bits 3 and
                // 4 clear.
                if (rowConfig.fire_decision == ZBUSBase.FEMSTR_FIREDECISION_2IN1)
                {
                    // bit3, bit4=0
                }
                else if (rowConfig.fire_decision == ZBUSBase.FEMSTR_FIREDECISION_2IN3) retVal[1][0][0] = (byte)(retVal[1][0][0] + 8);
                else if (rowConfig.fire_decision == ZBUSBase.FEMSTR_FIREDECISION_2INANY) retVal[1][0][0] = (byte)(retVal[1][0][0] + 16);
                // The gas bit comes from the row's modification text, while bit 6 below depends on
                // the type argument. The two are checked independently of each other.
                if (GetCodeByTypeStringP(rowConfig.modification) == DEVICES.FEM_GAS)
                {
                    retVal[1][0][0] = (byte)(retVal[1][0][0] + 32);
                }

                if (type != DEVICES.FEM_GAS && rowConfig.activation_on_reset) retVal[1][0][0] = (byte)(retVal[1][0][0] + 64);// Перевключение каскада

                if (rowConfig.logic_of_operation_PT2) retVal[1][0][0] = (byte)(retVal[1][0][0] + 128);

                // Flag byte 1 holds qweryTimeOut in bit 0, DO_Managemrnt_TO in bit 1, and a
                // nonzero PkpInZoneActivate in bit 2.
                if (rowConfig.qweryTimeOut) retVal[1][0][1] = 1; else retVal[1][0][1] = 0; // flags2
                // Управление выходом технология каскад (для ФЭМ - ГАЗ был всегда)
                if (type != DEVICES.FEM_GAS)
                {
                    if (rowConfig.DO_Managemrnt_TO) retVal[1][0][1] = (byte)(retVal[1][0][1] + 2);// Управление выходом технология каскад (для ФЭМ - ГАЗ был всегда)

                }
                // Управление выходом технология каскад (для ФЭМ - ГАЗ был всегда)
                if (type == DEVICES.FEM_GAS)
                {
                    if (rowConfig.DO_Managemrnt_TO) retVal[1][0][1] = (byte)(retVal[1][0][1] + 2);// Управление выходом технология каскад (для ФЭМ - ГАЗ был всегда)

                }
                if (rowConfig.PkpInZoneActivate != 0)
                  retVal[1][0][1] = (byte)(retVal[1][0][1] + 4);

                retVal[1][0][2] = rowConfig.equipment_duration;
                retVal[1][0][3] = rowConfig.wait_start_confirm_time;
                retVal[1][0][4] = rowConfig.start_delay;
                // Only the low byte of start_duration is sent. start_interval takes bytes 6 and 7,
                // low byte first.
                retVal[1][0][5] = (byte)(rowConfig.start_duration & 0xFF);
                retVal[1][0][6] = (byte)(rowConfig.start_interval & 0xFF);
                retVal[1][0][7] = (byte)(rowConfig.start_interval >> 8);
                retVal[1][0][8] = rowConfig.reset_off_time;
                retVal[1][0][9] = rowConfig.reset_ignore_time;
                retVal[1][0][10] = (byte)(rowConfig.qweryTimeOutValue);

                // Bytes 11-12 hold the zone as a 16-bit value in BitConverter's machine byte
                // order.
                BitConverter.GetBytes((short)rowConfig.zone).CopyTo(retVal[1][0], 11);

                // A null timeWaitPt2 makes the property throw; the catch stores 0 both in the row
                // and in byte 13.
                try { retVal[1][0][13] = rowConfig.timeWaitPt2; }
                catch (Exception) 
                { 
                    rowConfig.timeWaitPt2 = 0; 
                    retVal[1][0][13] = 0;
                }
                // The byte at index MaxBunsInputForAdapter and bytes 15 to 18 hold codes from
                // GetCodeByNoticeString. A disabled loop 12 later clears three of them.
                retVal[1][0][ZBUSBase.MaxBunsInputForAdapter] = (byte)(GetCodeByNoticeString(rowConfig.user_notice_1));
                retVal[1][0][15] = (byte)(GetCodeByNoticeString(rowConfig.user_notice_2));
                retVal[1][0][16] = (byte)(GetCodeByNoticeString(rowConfig.user_notice_open_circuit));
                retVal[1][0][17] = (byte)(GetCodeByNoticeString(rowConfig.Fire_Equipment1));
                retVal[1][0][18] = (byte)(GetCodeByNoticeString(rowConfig.Managment_TO));
                // Bytes 19 and 20 are sent as zero.
                retVal[1][0][19] = (byte)0;
                retVal[1][0][20] = (byte)0;

                // ik starts at -1 and grows by one after each loop row, so a row's byte index is
                // ik + loop_number. When the rows come one per loop in order from loop 1, loop n
                // lands on byte 2(n - 1) and its barrier flag on the next byte. So loop 1 uses
                // bytes 0-1, loop 2 (ik 0) uses bytes 2-3, and loop 14 (ik 12) uses bytes 26-27,
                // which fills all 28 bytes.
                int ik = -1;
                CfgDataSet.mapt_loopsRow[] loops_rows;
                CfgDataSet.mapt_notificationRow[] not_rows;
                CfgDataSet.mapt_zonesRow[] zones_rows;
                CfgDataSet.mapt_blocksRow[] blocks_rows;
                retVal[1][1] = new byte[28];

                loops_rows = rowConfig.Getmapt_loopsRows();
                foreach (CfgDataSet.mapt_loopsRow loop_row in loops_rows)
                {
                    // A disabled loop 12 zeroes the user_notice_1, user_notice_2 and
                    // user_notice_open_circuit codes in block 0.
                    if (loop_row.loop_number == 12 && !loop_row.enabled)
                    { retVal[1][0][15] = 0; retVal[1][0][16] = 0; retVal[1][0][ZBUSBase.MaxBunsInputForAdapter] = 0; }
                    // Старше бит 4.. бит2 номер шлейфа и выбор типа спец обработки 
                    // Младший бит признак сработки датчика по опросу

                    if (loop_row.enabled)
                        retVal[1][1][ik + loop_row.loop_number] = 1;
                    else
                        retVal[1][1][ik + loop_row.loop_number] = 0;

                    // The loop byte is summed from parts: bit 0 for enabled, bit 1 for reask, a
                    // per-loop value from the chain below, and bit 7 for normally closed loops
                    // 5-8, 11 and 12. For example, loop 1 enabled with reask gives 1 + 2 + 48 =
                    // 51.
                    if (loop_row.reask)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(2 + retVal[1][1][ik + loop_row.loop_number]);

                    // Loops 7 and 10 get a different value for FEM_GAS than for other types. The
                    // last two branches both add 52. A loop number outside the chain gets no
                    // per-loop value.
                    if (loop_row.loop_number == 1)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(48 + retVal[1][1][ik + loop_row.loop_number]);
                    else if (loop_row.loop_number == 2)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(40 + retVal[1][1][ik + loop_row.loop_number]);
                    else if (loop_row.loop_number == 3)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(44 + retVal[1][1][ik + loop_row.loop_number]);
                    else if (loop_row.loop_number == 4)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(36 + retVal[1][1][ik + loop_row.loop_number]);
                    else if (loop_row.loop_number == 5)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(4 + retVal[1][1][ik + loop_row.loop_number]);
                    else if (loop_row.loop_number == 6)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(4 + retVal[1][1][ik + loop_row.loop_number]);
                    else if (loop_row.loop_number == 7)
                    {
                        if (type == DEVICES.FEM_GAS)
                            retVal[1][1][ik + loop_row.loop_number] = (byte)(4 + retVal[1][1][ik + loop_row.loop_number]);
                        else
                            retVal[1][1][ik + loop_row.loop_number] = (byte)(16 + retVal[1][1][ik + loop_row.loop_number]);
                    }
                    else if (loop_row.loop_number == 8)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(32 + retVal[1][1][ik + loop_row.loop_number]);
                    else if (loop_row.loop_number == 9)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(8 + retVal[1][1][ik + loop_row.loop_number]);
                    else if (loop_row.loop_number == 10)
                    {
                        if (type == DEVICES.FEM_GAS)
                            retVal[1][1][ik + loop_row.loop_number] = (byte)(20 + retVal[1][1][ik + loop_row.loop_number]);
                        else
                            retVal[1][1][ik + loop_row.loop_number] = (byte)(24 + retVal[1][1][ik + loop_row.loop_number]);
                    }
                    else if (loop_row.loop_number == 11)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(28 + retVal[1][1][ik + loop_row.loop_number]);
                    else if (loop_row.loop_number == 12)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(12 + retVal[1][1][ik + loop_row.loop_number]);
                    else if (loop_row.loop_number == 13)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(52 + retVal[1][1][ik + loop_row.loop_number]);
                    else if (loop_row.loop_number == ZBUSBase.MaxBunsInputForAdapter)
                        retVal[1][1][ik + loop_row.loop_number] = (byte)(52 + retVal[1][1][ik + loop_row.loop_number]);

                    if (loop_row.loop_number == 5 || loop_row.loop_number == 6
                        || loop_row.loop_number == 7 || loop_row.loop_number == 8
                        || loop_row.loop_number == 11 || loop_row.loop_number == 12)
                    {
                        // Adding 128 sets bit 7, which the per-loop values never reach, since the
                        // largest sum is 52 + 3.
                        if (loop_row.isnormalclosed) retVal[1][1][ik + loop_row.loop_number] = (byte)(128 + retVal[1][1][ik + loop_row.loop_number]);
                    }
                    // Барьер и шлейф
                    if (loop_row.loop_number == 5 || loop_row.loop_number == 6
                        || loop_row.loop_number == 7 || loop_row.loop_number == 8
                        || loop_row.loop_number == 9 || loop_row.loop_number == 10
                        || loop_row.loop_number == 11 || loop_row.loop_number == 12)
                    {
                        // The byte after each loop byte holds that loop's barrier flag. Only loops
                        // 5 to 12 can set it; all other loops write 0.
                        if (loop_row.Barrier_on_a_loop) retVal[1][1][ik + loop_row.loop_number + 1] = (byte)1; else retVal[1][1][ik + loop_row.loop_number + 1] = (byte)0;
                    }
                    else
                    {
                        retVal[1][1][ik + loop_row.loop_number + 1] = (byte)0;
                    }



                    // Without this increment, loop n + 1 would overwrite loop n's barrier byte.
                    ik++;
                    // A loop name goes into block 2 + loop_number, so loop 1 is in block 3 and
                    // loop 14 in block 16; block 2 holds the device name. The text is converted to
                    // code page 1251, one byte per character, and cut to 20 bytes.
                    if (loop_row.text.Length > 0)
                    {
                        retVal[1][2 + loop_row.loop_number] = new byte[20];
                        byte[] nameLoop;
                        nameLoop = (Encoding.Convert(
                            Encoding.Unicode,
                            Encoding.GetEncoding(1251),
                            Encoding.Unicode.GetBytes(loop_row.text)));
                        Array.Copy(nameLoop, 0, retVal[1][2 + loop_row.loop_number], 0, Math.Min(nameLoop.Length, 20));
                    }
                }
                // An empty device text leaves block 2 null, in the same way that an empty loop
                // text leaves its block null.
                if (rowConfig.text.Length > 0)
                {
                    retVal[1][2] = new byte[20];
                    byte[] nameLoop;
                    nameLoop = (Encoding.Convert(
                        Encoding.Unicode,
                        Encoding.GetEncoding(1251),
                        Encoding.Unicode.GetBytes(rowConfig.text)));
                    Array.Copy(nameLoop, 0, retVal[1][2], 0, Math.Min(nameLoop.Length, 20));
                }

                //////////////////////////////// Извещения на зоны
                retVal[2] = new byte[4][];
                // Section 2 has four 32-byte pages of 256 bits each, covering zones 0 to 1023. All
                // four pages exist even when no zone is set.
                int ir = 0;
                for (; ir < 4; ir++)
                {
                    retVal[2][ir] = new byte[32];
                }
                not_rows = rowConfig.Getmapt_notificationRows();
                foreach (CfgDataSet.mapt_notificationRow not_row in not_rows)
                {
                    // Zone z maps to page z / 256, byte (z % 256) / 8 and bit z % 8. For example,
                    // zone 300 gives page 1, byte 5, bit 4.
                    int iByte = not_row.zone_number / 256;
                    int iBit = (not_row.zone_number % 256) / 8;
                    byte iBit1 = (byte)(not_row.zone_number % 8);
                    SETBIT(ref retVal[2][iByte][iBit], iBit1);
                }

                /////////////////////////// Режим зон
                int i;
                // Section 3 has 34 blocks. Blocks 0 to 31 are zone-mode pages of 32 condition
                // codes, created on demand, so zone numbers 0 to 1023 fit. Blocks 32 and 33 always
                // exist and are all zero.
                retVal[3] = new byte[34][];
                zones_rows = rowConfig.Getmapt_zonesRows();
                foreach (CfgDataSet.mapt_zonesRow zone_row in zones_rows)
                {
                    // For example, zone 40 goes to page 1, slot 8.
                    i = zone_row.zone_number / 32;
                    ir = zone_row.zone_number % 32;

                    if (retVal[3][i] == null) retVal[3][i] = new byte[32];

                    retVal[3][i][ir] = (byte)GetCodeByNoticeString(zone_row.condition);
                }
                // NotifyForFire. 
                retVal[3][32] = new byte[32];
                // Зоны в разных блоках.
                retVal[3][33] = new byte[32];
                for (ir = 0; ir < 32; ir++)
                {
                    retVal[3][32][ir] = (byte)0;
                    retVal[3][33][ir] = (byte)0;
                }

                /////////////////////////////// Режим блоков
                retVal[4] = new byte[32][];
                // Block modes use the same paging as zone modes, keyed by the block row's
                // zone_number, across 32 pages.
                blocks_rows = rowConfig.Getmapt_blocksRows();
                foreach (CfgDataSet.mapt_blocksRow block_row in blocks_rows)
                {
                    i = block_row.zone_number / 32;
                    ir = block_row.zone_number % 32;

                    if (retVal[4][i] == null) retVal[4][i] = new byte[32];

                    retVal[4][i][ir] = (byte)GetCodeByNoticeString(block_row.condition);
                }

            }
            else retVal = null;
            return retVal;
        }
        /// <summary>
        /// Возвращает конфигурацию для ПЭВМ из базы данных
        /// </summary>
        /// <param name="srvdata">База данных с конфигурацией</param>
        /// <param name="devrow">Устройство</param>
        /// <returns>Массив данных конфигурации</returns>
        public static byte[][][] GetConfigMaptCB(CfgDataSet srvdata, CfgDataSet.devicesRow devrow)
        {
            CfgDataSet.ph_maptRow rowConfig;
            byte[][][] retVal = null;
            byte[] string4;

            // This is a compact layout for the same ph_mapt row. Section 1 has 9 blocks: block 0
            // is an 18-byte record, block 1 the device name, and blocks 2 to 8 one name per loop
            // pair. Section 2 stays null. Sections 3 and 4 have 8 pages each, so only zone numbers
            // 0 to 255 fit.
            rowConfig = srvdata.ph_mapt.FindByaddress(devrow.address);

            if (rowConfig != null)
            {
                retVal = new byte[5][][];
                retVal[1] = new byte[9][];
                retVal[1][0] = new byte[18];
                // In this layout flag byte 0 holds wait_start_confirm in bit 0, 2IN3 in bit 1 and
                // 2INANY in bit 2. No other flags from the row go into this byte.
                if (rowConfig.wait_start_confirm) retVal[1][0][0] = (byte)1; else retVal[1][0][0] = 0; // flags1
                if (rowConfig.fire_decision == ZBUSBase.FEMSTR_FIREDECISION_2IN1)
                {
                    // bit3, bit4=0
                    retVal[1][0][0] = (byte)(retVal[1][0][0] + 0);
                }
                else if (rowConfig.fire_decision == ZBUSBase.FEMSTR_FIREDECISION_2IN3) retVal[1][0][0] = (byte)(retVal[1][0][0] + 2);
                else if (rowConfig.fire_decision == ZBUSBase.FEMSTR_FIREDECISION_2INANY) retVal[1][0][0] = (byte)(retVal[1][0][0] + 4);
                // Only the low byte of the zone is kept here.
                retVal[1][0][1] = (byte)(rowConfig.zone & 0xFF);
                retVal[1][0][2] = rowConfig.wait_start_confirm_time;

                // equipment_duration fills bytes 3-4 and start_duration fills bytes 6-7, each low
                // byte first.
                retVal[1][0][3] = (byte)(rowConfig.equipment_duration & 0xFF);
                retVal[1][0][4] = (byte)(rowConfig.equipment_duration >> 8);

                retVal[1][0][5] = rowConfig.start_delay;
                retVal[1][0][6] = (byte)(rowConfig.start_duration & 0xFF);
                retVal[1][0][7] = (byte)(rowConfig.start_duration >> 8);

                retVal[1][0][8] = rowConfig.reset_off_time;
                retVal[1][0][9] = rowConfig.reset_ignore_time;

                retVal[1][0][10] = (byte)(GetCodeByNoticeString(rowConfig.crelay_condition));
                if (rowConfig.text.Length > 0)
                {
                    retVal[1][1] = new byte[20];
                    string4 = (Encoding.Convert(
                        Encoding.Unicode,
                        Encoding.GetEncoding(1251),
                        Encoding.Unicode.GetBytes(rowConfig.text)));
                    Array.Copy(string4, 0, retVal[1][1], 0, Math.Min(string4.Length, 20));
                }
                CfgDataSet.mapt_loopsRow[] loops_rows;
                loops_rows = rowConfig.Getmapt_loopsRows();
                // Loop numbers are paired, two per slot. Loops 1 and 3 go to byte 11 and name
                // block 2; 2 and 4 to byte 12 and block 3; 5 and 7 to byte 13 and block 4; 6 and 8
                // to byte MaxBunsInputForAdapter and block 5. Loops 9 and 11 go to byte 15 and
                // block 6; 10 and 12 to byte 16 and block 7; 13 and MaxBunsInputForAdapter to byte
                // 17 and block 8. Each slot byte has bit 0 for enabled and bit 1 for reask.
                foreach (CfgDataSet.mapt_loopsRow loop_row in loops_rows)
                {
                    // When both loops of a pair are present, the later row in the enumeration
                    // replaces the slot byte. Its name replaces the earlier one only if its text
                    // is not empty.
                    if (loop_row.loop_number == 1 || loop_row.loop_number == 3)
                    {
                        if (loop_row.enabled) retVal[1][0][11] = (byte)1; else retVal[1][0][11] = (byte)0;
                        if (loop_row.reask) retVal[1][0][11] = (byte)(2 + retVal[1][0][11]);

                        if (loop_row.text.Length > 0)
                        {
                            retVal[1][2] = new byte[20];
                            string4 = (Encoding.Convert(
                                Encoding.Unicode,
                                Encoding.GetEncoding(1251),
                                Encoding.Unicode.GetBytes(loop_row.text)));
                            Array.Copy(string4, 0, retVal[1][2], 0, Math.Min(string4.Length, 20));
                        }
                    }
                    if (loop_row.loop_number == 2 || loop_row.loop_number == 4)
                    {
                        if (loop_row.enabled) retVal[1][0][12] = (byte)1; else retVal[1][0][12] = (byte)0;
                        if (loop_row.reask) retVal[1][0][12] = (byte)(2 + retVal[1][0][12]);

                        if (loop_row.text.Length > 0)
                        {
                            retVal[1][3] = new byte[20];

                            string4 = (Encoding.Convert(
                                Encoding.Unicode,
                                Encoding.GetEncoding(1251),
                                Encoding.Unicode.GetBytes(loop_row.text)));
                            Array.Copy(string4, 0, retVal[1][3], 0, Math.Min(string4.Length, 20));
                        }
                    }
                    if (loop_row.loop_number == 5 || loop_row.loop_number == 7)
                    {
                        if (loop_row.enabled) retVal[1][0][13] = (byte)1; else retVal[1][0][13] = (byte)0;
                        if (loop_row.reask) retVal[1][0][13] = (byte)(2 + retVal[1][0][13]);

                        if (loop_row.text.Length > 0)
                        {
                            retVal[1][4] = new byte[20];

                            string4 = (Encoding.Convert(
                                Encoding.Unicode,
                                Encoding.GetEncoding(1251),
                                Encoding.Unicode.GetBytes(loop_row.text)));
                            Array.Copy(string4, 0, retVal[1][4], 0, Math.Min(string4.Length, 20));
                        }
                    }
                    if (loop_row.loop_number == 6 || loop_row.loop_number == 8)
                    {
                        if (loop_row.enabled) retVal[1][0][ZBUSBase.MaxBunsInputForAdapter] = (byte)1; else retVal[1][0][ZBUSBase.MaxBunsInputForAdapter] = (byte)0;
                        if (loop_row.reask) retVal[1][0][ZBUSBase.MaxBunsInputForAdapter] = (byte)(2 + retVal[1][0][ZBUSBase.MaxBunsInputForAdapter]);

                        if (loop_row.text.Length > 0)
                        {
                            retVal[1][5] = new byte[20];

                            string4 = (Encoding.Convert(
                                Encoding.Unicode,
                                Encoding.GetEncoding(1251),
                                Encoding.Unicode.GetBytes(loop_row.text)));
                            Array.Copy(string4, 0, retVal[1][5], 0, Math.Min(string4.Length, 20));
                        }
                    }
                    if (loop_row.loop_number == 9 || loop_row.loop_number == 11)
                    {
                        if (loop_row.enabled) retVal[1][0][15] = (byte)1; else retVal[1][0][15] = (byte)0;
                        if (loop_row.reask) retVal[1][0][15] = (byte)(2 + retVal[1][0][15]);

                        if (loop_row.text.Length > 0)
                        {
                            retVal[1][6] = new byte[20];

                            string4 = (Encoding.Convert(
                                Encoding.Unicode,
                                Encoding.GetEncoding(1251),
                                Encoding.Unicode.GetBytes(loop_row.text)));
                            Array.Copy(string4, 0, retVal[1][6], 0, Math.Min(string4.Length, 20));
                        }
                    }
                    if (loop_row.loop_number == 10 || loop_row.loop_number == 12)
                    {
                        if (loop_row.enabled) retVal[1][0][16] = (byte)1; else retVal[1][0][16] = (byte)0;
                        if (loop_row.reask) retVal[1][0][16] = (byte)(2 + retVal[1][0][16]);

                        if (loop_row.text.Length > 0)
                        {
                            retVal[1][7] = new byte[20];

                            string4 = (Encoding.Convert(
                                Encoding.Unicode,
                                Encoding.GetEncoding(1251),
                                Encoding.Unicode.GetBytes(loop_row.text)));
                            Array.Copy(string4, 0, retVal[1][7], 0, Math.Min(string4.Length, 20));
                        }
                    }
                    if (loop_row.loop_number == 13 || loop_row.loop_number == ZBUSBase.MaxBunsInputForAdapter)
                    {
                        if (loop_row.enabled) retVal[1][0][17] = (byte)1; else retVal[1][0][17] = (byte)0;
                        if (loop_row.reask) retVal[1][0][17] = (byte)(2 + retVal[1][0][17]);

                        if (loop_row.text.Length > 0)
                        {
                            retVal[1][8] = new byte[20];

                            string4 = (Encoding.Convert(
                                Encoding.Unicode,
                                Encoding.GetEncoding(1251),
                                Encoding.Unicode.GetBytes(loop_row.text)));
                            Array.Copy(string4, 0, retVal[1][8], 0, Math.Min(string4.Length, 20));
                        }
                    }

                }
                // For example, zone 200 goes to page 6, slot 8. Zone numbers must stay below 256
                // to fit the 8 pages.
                retVal[3] = new byte[8][];
                CfgDataSet.mapt_zonesRow[] zones_rows;
                int i;
                int ir;
                zones_rows = rowConfig.Getmapt_zonesRows();
                foreach (CfgDataSet.mapt_zonesRow zone_row in zones_rows)
                {
                    i = zone_row.zone_number / 32;
                    ir = zone_row.zone_number % 32;

                    if (retVal[3][i] == null) retVal[3][i] = new byte[32];

                    retVal[3][i][ir] = (byte)GetCodeByNoticeString(zone_row.condition);
                }
                CfgDataSet.mapt_blocksRow[] blocks_rows;
                retVal[4] = new byte[8][];
                blocks_rows = rowConfig.Getmapt_blocksRows();
                foreach (CfgDataSet.mapt_blocksRow block_row in blocks_rows)
                {
                    i = block_row.zone_number / 32;
                    ir = block_row.zone_number % 32;

                    if (retVal[4][i] == null) retVal[4][i] = new byte[32];

                    retVal[4][i][ir] = (byte)GetCodeByNoticeString(block_row.condition);
                }

            }
            else retVal = null;
            return retVal;
        }

        /// <summary>
        /// Можно ли выполнить запись аналогового выхода
        /// </summary>
        /// <param name="srvdata">База данных с конфигурацией</param>
        /// <param name="type">Тип устройства</param>
        /// <param name="devrow">Устройство</param>
        /// <param name="numPr">Номер прибора</param>
        /// <returns>true, если конфигурация выхода не найдена</returns>
        public static bool IsNotCanSaveAmOutput(CfgDataSet srvdata, DEVICES type, CfgDataSet.devicesRow devrow, uint numPr)
        {
            bool needResult = false;
            CfgDataSet.ph_amoutRow rowConfig;
            // Returns true only when the device has no ph_amout row; the row's contents are not
            // checked.
            rowConfig = srvdata.ph_amout.FindByaddress(devrow.address);

            if (rowConfig == null) needResult = true;
            return needResult;
        }


        /// <summary>
        /// Возвращает конфигурацию для ПЭВМ из базы данных
        /// </summary>
        /// <param name="srvdata">База данных с конфигурацией</param>
        /// <param name="type">Тип устройства</param>
        /// <param name="devrow">Устройство</param>
        /// <param name="numPr">Номер прибора</param>
        /// <returns>Массив данных конфигурации</returns>
        public static byte[][][] GetConfigAmOutput(CfgDataSet srvdata, DEVICES type, CfgDataSet.devicesRow devrow, uint numPr)
        {
            // Builds the analogue output package: [1] up to 8 outputs, 32 bytes each; [2] the zone
            // bitmaps, 4 pages per output; [3][0] the loop-control block. Any exception is logged
            // and null is returned.
            CfgDataSet.ph_amoutRow rowConfig;

            byte[][][] retVal = null;
            // The row lookup runs before the try block, so an exception from the lookup is not
            // caught or logged here.
            rowConfig = srvdata.ph_amout.FindByaddress(devrow.address);
            try
            {
                byte[] nameout;
                if (rowConfig != null)
                {
                    CfgDataSet.ph_amout_ioRow[] outrows;
                    outrows = rowConfig.Getph_amout_ioRows();
                    switch (numPr)
                    {
                        case 5001:

                            break;
                        case 5002:
                            break;
                        case 5003:

                            break;
                    }

                    // Section 1 has one 32-byte record slot for each output io_num from 1 to 8.
                    // Section 2 has four bitmap pages per output, 32 in all. Section 3 has a
                    // single block.
                    retVal = new byte[4][][];
                    retVal[1] = new byte[8][];
                    retVal[2] = new byte[32][];
                    retVal[3] = new byte[1][];
                    foreach (CfgDataSet.ph_amout_ioRow outrow in outrows)
                    {
                        byte tmpFoe;
                        tmpFoe = (byte)GetCodeByNoticeString(outrow.activation);
                        // An output whose activation maps to code 0 gets no record and no zone
                        // pages, so its slot stays null.
                        if (tmpFoe != 0)
                        {
                            // io_num starts at 1. If two rows share an io_num, they share one
                            // record and the later values overwrite the earlier ones.
                            if (retVal[1][outrow.io_num - 1] == null)
                                retVal[1][outrow.io_num - 1] = new byte[32];
                            retVal[1][outrow.io_num - 1][0] = outrow.controlZone;
                            // A null controlZoneHight is stored back into the row as 0 before it
                            // is sent.
                            try { retVal[1][outrow.io_num - 1][1] = outrow.controlZoneHight; }
                            catch (Exception ex)
                            {
                                outrow.controlZoneHight = 0;
                                retVal[1][outrow.io_num - 1][1] = outrow.controlZoneHight;

                            }
                            retVal[1][outrow.io_num - 1][2] = tmpFoe;
                            retVal[1][outrow.io_num - 1][3] = (byte)GetCodeByNoticeString(outrow.deactivation);
                            retVal[1][outrow.io_num - 1][4] = (byte)GetCodeByNoticeString(outrow.activationMessage);
                            retVal[1][outrow.io_num - 1][5] = (byte)GetCodeByNoticeString(outrow.deactivationMessage);
                            // delay and duration are split low byte first. For example, delay 300
                            // gives byte 6 = 44 and byte 7 = 1.
                            retVal[1][outrow.io_num - 1][7] = (byte)(outrow.delay >> 8);
                            retVal[1][outrow.io_num - 1][6] = (byte)(outrow.delay & 0xFF);

                            retVal[1][outrow.io_num - 1][9] = (byte)(outrow.duration >> 8);
                            retVal[1][outrow.io_num - 1][8] = (byte)(outrow.duration & 0xFF);

                            // Byte 10 holds control_overload in bit 0, rejim_overload in bit 1 and
                            // rejim_prioritet in bit 2. A null mode column counts as off and is
                            // written back as false. Byte 11 stays 0.
                            retVal[1][outrow.io_num - 1][10] = (outrow.control_overload) ? (byte)1 : (byte)0;
                            try
                            {
                                if (outrow.rejim_overload) retVal[1][outrow.io_num - 1][10] += (byte)2;
                            }
                            catch (Exception) { outrow.rejim_overload = false; }
                            try
                            {
                                if (outrow.rejim_prioritet) retVal[1][outrow.io_num - 1][10] += (byte)4;
                            }
                            catch (Exception) { outrow.rejim_prioritet = false; }

                            // This name is converted even when the text is empty, in which case
                            // nothing is copied and bytes 12 to 31 stay 0.
                            nameout = (Encoding.Convert(
                                Encoding.Unicode,
                                Encoding.GetEncoding(1251),
                                Encoding.Unicode.GetBytes(outrow.text)));
                            // The name starts at byte 12 and is cut to 20 bytes, so it fits the
                            // 32-byte record.
                            Array.Copy(nameout, 0, retVal[1][outrow.io_num - 1], 12, Math.Min(nameout.Length, 20));
                            CfgDataSet.modules_zonesRow[] zones;
                            zones = outrow.Getmodules_zonesRows();
                            foreach (CfgDataSet.modules_zonesRow zone in zones)
                            {
                                // Zone z of output k lands on page 4(k - 1) + z / 256, byte (z %
                                // 256) / 8 and bit z % 8. For example, output 2 with zone 513
                                // gives page 6, byte 0, bit 1. Only zones 0 to 1023 stay within an
                                // output's four pages.
                                byte i = (byte)(zone.zone_number / 256);
                                // A page is created only when a zone falls in it.
                                if (retVal[2][4 * (outrow.io_num - 1) + i] == null) retVal[2][4 * (outrow.io_num - 1) + i] = new byte[32];
                                byte iBait = (byte)((zone.zone_number % 256) / 8);
                                byte iBit = (byte)((zone.zone_number % 256) % 8);

                                retVal[2][4 * (outrow.io_num - 1) + i][iBait] |= (byte)(1 << iBit);
                            }
                        }
                    }

                    // управление по шлейфа
                    retVal[3][0] = new byte[24];
                    // In the loop-control block, byte 0 is flagControl (a null column becomes 1 in
                    // the row), byte 1 is numberZone, and byte 2 is numberZoneHight (null becomes
                    // 0). Byte 3 is left 0, and the name starts at byte 4, cut to 20 bytes.
                    try { retVal[3][0][0] = (byte)rowConfig.flagControl; }
                    catch (Exception ex)
                    {
                        rowConfig.flagControl = 1;
                        retVal[3][0][0] = (byte)rowConfig.flagControl;
                    }
                    retVal[3][0][1] = (byte)rowConfig.numberZone;
                    try { retVal[3][0][2] = (byte)rowConfig.numberZoneHight; }
                    catch (Exception ex)
                    {
                        rowConfig.numberZoneHight = 0;
                        retVal[3][0][2] = (byte)rowConfig.numberZoneHight;
                    }
                    nameout = (Encoding.Convert(
                                Encoding.Unicode,
                                Encoding.GetEncoding(1251),
                                Encoding.Unicode.GetBytes(rowConfig.textZone)));
                    Array.Copy(nameout, 0, retVal[3][0], 4, nameout.Length > 20 ? 20 : nameout.Length);

                }
                else retVal = null;
            }
            catch (Exception ex)
            {
                // Any exception in the body, such as an io_num outside 1 to 8, is logged and makes
                // the whole result null. Defaults already written into rows stay in place.
                PelreVikMain.AddException(ex);
                retVal = null;
            }
            return retVal;
        }


        /// <summary>
        /// Можно ли выполнить запись аналогового входа
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="type"></param>
        /// <param name="devrow"></param>
        /// <param name="numPr"></param>
        /// <returns></returns>
        public static bool IsNotCanSaveAmInput(CfgDataSet srvdata, DEVICES type, CfgDataSet.devicesRow devrow, uint numPr)
        {
            bool needResult = false;

            CfgDataSet.ph_aminRow rowConfig;

            // Returns true when there is no ph_amin row, the row has no io rows, or any enabled
            // input has zone 0. Disabled inputs are not checked, so a disabled input with zone 0
            // does not cause true.
            rowConfig = srvdata.ph_amin.FindByaddress(devrow.address);
            if (rowConfig == null) needResult = true;
            else
            {
                CfgDataSet.ph_amin_ioRow[] inpinrows = rowConfig.Getph_amin_ioRows();
                if (inpinrows == null || inpinrows.Length == 0) needResult = true;
                else
                {
                    foreach (CfgDataSet.ph_amin_ioRow inpinrow in inpinrows)
                    {
                        if (inpinrow.enabled)
                        {
                            if (inpinrow.zone == 0)
                            {
                                needResult = true;
                                break;

                            }
                        }
                    }
                }

            }
            return needResult;
        }

        /// <summary>
        /// Возможность записи аналогового адаптера
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="type"></param>
        /// <param name="devrow"></param>
        /// <param name="numPr"></param>
        /// <returns></returns>
        public static bool IsNotCanSaveAmCDInput(CfgDataSet srvdata, DEVICES type, CfgDataSet.devicesRow devrow, uint numPr)
        {
            bool needResult = false;

            CfgDataSet.ph_aminRow rowConfig;

            // Applies the same checks as IsNotCanSaveAmInput, on the same ph_amin table and io
            // rows.
            rowConfig = srvdata.ph_amin.FindByaddress(devrow.address);
            if (rowConfig == null) needResult = true;
            else
            {
                CfgDataSet.ph_amin_ioRow[] inpinrows = rowConfig.Getph_amin_ioRows();
                if (inpinrows == null || inpinrows.Length == 0) needResult = true;
                else
                {
                    foreach (CfgDataSet.ph_amin_ioRow inpinrow in inpinrows)
                    {
                        if (inpinrow.enabled)
                        {
                            if (inpinrow.zone == 0)
                            {
                                needResult = true;
                                break;

                            }
                        }
                    }
                }

            }
            return needResult;
        }

        /// <summary>
        /// Конфигурация амеового входа
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="devrow"></param>
        /// <param name="numPr"></param>
        /// <returns></returns>
        public static byte[][][] GetConfigAmInput(CfgDataSet srvdata, CfgDataSet.devicesRow devrow, uint numPr)
        {
            // Builds the analogue input package: [1] up to 8 inputs, 32 bytes each; [2][0] the
            // loop-control block. Exceptions are logged and null is returned.
            byte[][][] retVal = null;
            try
            {
                CfgDataSet.ph_aminRow rowConfig;

                rowConfig = srvdata.ph_amin.FindByaddress(devrow.address);

                if (rowConfig != null)
                {
                    CfgDataSet.ph_amin_ioRow[] inpinrows = rowConfig.Getph_amin_ioRows();
                    switch (numPr)
                    {
                        case 5001:
                            break;
                    }
                    // Section 1 holds up to 8 records of 32 bytes, one per io_num from 1 to 8.
                    // Section 2 holds one 24-byte loop-control block.
                    retVal = new byte[3][][];
                    retVal[1] = new byte[8][];
                    retVal[2] = new byte[1][];
                    byte[] nameout;
                    foreach (CfgDataSet.ph_amin_ioRow inpinrow in inpinrows)
                    {
                        // Unlike outputs, every input row gets a record, including disabled ones.
                        if (retVal[1][inpinrow.io_num - 1] == null)
                            retVal[1][inpinrow.io_num - 1] = new byte[32];

                        // The nested if-else binds as written. Byte 0 starts at 2 for an enabled
                        // normally closed input, 1 for an enabled open one, and 0 for a disabled
                        // one; the steps below add bits to it.
                        if (inpinrow.enabled)
                            if (inpinrow.isnormalclosed) retVal[1][inpinrow.io_num - 1][0] = (byte)2; else retVal[1][inpinrow.io_num - 1][0] = (byte)1;
                        else retVal[1][inpinrow.io_num - 1][0] = (byte)0;

                        // A fireResetFlag of 1 or 2 passes index 3 or 4 to SETBIT; any other value
                        // adds nothing.
                        if (inpinrow.fireResetFlag == 1) SETBIT(ref retVal[1][inpinrow.io_num - 1][0], 3);
                        if (inpinrow.fireResetFlag == 2) SETBIT(ref retVal[1][inpinrow.io_num - 1][0], 4);
                        if (inpinrow.rejim_overload) SETBIT(ref retVal[1][inpinrow.io_num - 1][0], 5);
                        // When either threshold maps to FIRE_1 and recalc is 1, 4 is added to byte
                        // 0 and bytes 6 and 7 get offPowerTime and timeIgnore. Otherwise those two
                        // bytes stay 0.
                        if (GetCodeByNoticeString(inpinrow.threshold1) == NOTICES.FIRE_1 ||
                            GetCodeByNoticeString(inpinrow.threshold2) == NOTICES.FIRE_1)
                        {
                            if (inpinrow.recalc == 1)
                            {
                                retVal[1][inpinrow.io_num - 1][0] += (byte)4;
                                retVal[1][inpinrow.io_num - 1][6] = inpinrow.offPowerTime;
                                retVal[1][inpinrow.io_num - 1][7] = inpinrow.timeIgnore;
                            }

                        }
                        retVal[1][inpinrow.io_num - 1][1] = (byte)GetCodeByNoticeString(inpinrow.threshold1);
                        retVal[1][inpinrow.io_num - 1][2] = (byte)GetCodeByNoticeString(inpinrow.threshold2);
                        retVal[1][inpinrow.io_num - 1][3] = (byte)GetCodeByNoticeString(inpinrow.norm);
                        // The zone goes in bytes 4-5, low byte first. For example, zone 300 gives
                        // 44 and 1.
                        retVal[1][inpinrow.io_num - 1][4] = (byte)(inpinrow.zone % 256);
                        retVal[1][inpinrow.io_num - 1][5] = (byte)(inpinrow.zone / 256);
                        // The copy length is the character count capped at 20. Code page 1251 maps
                        // a character to one byte, so this normally matches the converted length.
                        // The name starts at byte 12.
                        byte len = (byte)(inpinrow.text.Length <= 20 ? inpinrow.text.Length : 20);
                        nameout = (Encoding.Convert(
                          Encoding.Unicode,
                          Encoding.GetEncoding(1251),
                          Encoding.Unicode.GetBytes(inpinrow.text)));
                        Array.Copy(nameout, 0, retVal[1][inpinrow.io_num - 1], 12, len);
                    }
                    retVal[2][0] = new byte[24];

                    // A null flagControl is stored in the row as 1, as in GetConfigAmOutput.
                    try { retVal[2][0][0] = rowConfig.flagControl; }
                    catch (Exception ex)
                    {
                        rowConfig.flagControl = 1;
                        retVal[2][0][0] = rowConfig.flagControl;
                    }

                    // Probes numberZoneHIght and stores 0 in the row when it is null, so the
                    // condition below can read it without throwing.
                    try { object bb = rowConfig.numberZoneHIght; }
                    catch (Exception) { rowConfig.numberZoneHIght = 0; }
                    // Bytes 1-2 start at 0 and are replaced by numberZone and numberZoneHIght when
                    // the condition below holds.
                    retVal[2][0][1] = 0x00;
                    retVal[2][0][2] = 0x00;
                    if (rowConfig.numberZone != 0 || rowConfig.numberZoneHIght != 0 || rowConfig.flagControl == 0)
                    {
                        retVal[2][0][1] = rowConfig.numberZone;
                        try { retVal[2][0][2] = rowConfig.numberZoneHIght; }
                        catch (Exception ex)
                        {
                            rowConfig.numberZoneHIght = 0;
                            retVal[2][0][2] = rowConfig.numberZoneHIght;
                        }
                    }

                    // The name starts at byte 4 and is cut to 20 bytes; byte 3 is left 0.
                    nameout = (Encoding.Convert(
                           Encoding.Unicode,
                           Encoding.GetEncoding(1251),
                           Encoding.Unicode.GetBytes(rowConfig.textZone)));
                    Array.Copy(nameout, 0, retVal[2][0], 4, nameout.Length > 20 ? 20 : nameout.Length);
                }
                else retVal = null;
            }
            catch (Exception ex)
            {
                // Any exception, such as an io_num outside 1 to 8 or a failed lookup, is logged
                // and null is returned. Defaults already written into rows remain.
                PelreVikMain.AddException(ex);
                retVal = null;
            }
            return retVal;
        }
    }
}
