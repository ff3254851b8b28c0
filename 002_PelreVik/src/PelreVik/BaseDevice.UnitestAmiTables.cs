/*
 * Rebuilds the dataset rows that describe one device, identified by FullAdress, from the
 * configuration records read back from it. Each FormTableDown method first deletes the rows this
 * device already owns, but only when a devices row for that address exists. It then adds a new
 * device row through AddOneDeviceInDataSet and decodes records fetched by key with
 * GetOneReadConfSize into typed rows. The line-controller variant loops over the key list: it
 * takes the volume from the upper bits of each key and the row number from the low byte, and hands
 * each IO record to AddIOToUnitestTable. The two AMI variants read fixed keys: 0x301 for the
 * control record and 0x201 upward for the inputs. Most edits are committed with AcceptChanges
 * table by table as they are made.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using ZBUS;

using CynoVio;

namespace PelreVik {
    public partial class BaseDevice {

        #region запись в таблицу базы
        /// <summary>
        /// запись в таблицу сигнально-пусковых элементов
        /// </summary>
        /// <param name="target"></param>
        /// <param name="adapterAdres"></param>
        /// <param name="fromSizeConf"></param>
        public void FormTableDown_UNITEST_LC(CfgDataSet target, byte adapterAdres, bool fromSizeConf) {
            // SortedList.Add throws on a repeated key, so two zones_f rows with the same number
            // stop the method here, before any row of the dataset is touched.
            SortedList<UInt16, CfgDataSet.zones_fRow> zoneList = new SortedList<UInt16, CfgDataSet.zones_fRow>();
            foreach (CfgDataSet.zones_fRow o in target.zones_f.Rows) {
                zoneList.Add(o.number, o);
            }

            // The devices row decides whether cleanup runs: with no devices row for this address,
            // pu_lc and unitest rows already stored for it stay in place and the new ones are
            // added beside them.
            CfgDataSet.devicesRow hDevices = target.devices.FindByaddress(this.FullAdress);
            CfgDataSet.devicesRow newDeviceRow;
            CfgDataSet.pu_lcRow lc = null;
            CfgDataSet.pu_lcRow pu_lc = null;
            CfgDataSet.unitest_deviceRow[] unitest_device = null;
            CfgDataSet.unitest_deviceRow uBl = null;
            CfgDataSet.unitest_ioRow[] unitest_io = null;
            CfgDataSet.unitest_ioRow uIo = null;
            CfgDataSet.unitest_zonesRow[] unitest_zones = null;
            CfgDataSet.unitest_zonesRow uZone = null;

            if (hDevices != null) {
                target.devices.RemovedevicesRow(hDevices);                          // удаление
                target.devices.AcceptChanges();

                //удаляем записи из пу-кш
                lc = target.pu_lc.FindByaddress(this.FullAdress);
                // Each table is committed right after its own removals, before the next table is
                // cleaned.
                if (lc != null) target.pu_lc.Removepu_lcRow(lc);
                target.pu_lc.AcceptChanges();

                //удаляем записи из уд
                unitest_device = (CfgDataSet.unitest_deviceRow[])target.unitest_device.Select(String.Format("lc_address={0}", this.FullAdress));
                if (unitest_device != null) {
                    for (int n = 0; n < unitest_device.Length; n++) {
                        target.unitest_device.Removeunitest_deviceRow(unitest_device[n]);
                    }
                }
                target.unitest_device.AcceptChanges();

                //удаляем записи из выходов
                unitest_io = (CfgDataSet.unitest_ioRow[])target.unitest_io.Select(String.Format("lc_address={0}", this.FullAdress));
                if (unitest_io != null) {
                    for (int n = 0; n < unitest_io.Length; n++) {
                        target.unitest_io.Removeunitest_ioRow(unitest_io[n]);
                    }
                }
                target.unitest_io.AcceptChanges();

                //удаляем записи из зон
                unitest_zones = (CfgDataSet.unitest_zonesRow[])target.unitest_zones.Select(String.Format("lc_address={0}", this.FullAdress));
                if (unitest_zones != null) {
                    for (int n = 0; n < unitest_zones.Length; n++) {
                        target.unitest_zones.Removeunitest_zonesRow(unitest_zones[n]);
                    }
                }
                target.unitest_zones.AcceptChanges();
            }

            UInt32[] n_keyAll;
            int kol_kyte = 0;
            UInt32 n_tom = 0;
            UInt32 n_str = 0;
            byte[] b_dt = null;
            byte[] b_datNastr3 = null;
            byte[] b_datNastr4 = null;
            byte b;
            UInt64 l_dt = 0;
            byte[] btemp = new byte[2];

            // The new device row and the bare pu_lc row exist before any record is read, so the
            // volume 2 and volume 3 decoders below can find the pu_lc row by FullAdress.
            newDeviceRow = AddOneDeviceInDataSet(target);

            // Only the address is set here; CRC, typAddressLine and reservAddress are filled in by
            // the volume 2 controller row and by the volume 3 record, if those keys are present.
            pu_lc = target.pu_lc.Newpu_lcRow();
            pu_lc.address = this.FullAdress;
            target.pu_lc.Addpu_lcRow(pu_lc);
            target.pu_lc.AcceptChanges();

            //заполняем таблицы уд и кш данными		        
            //анализ сколько записей присутствует
            {
                // ReadSizeConfCount gives how many keys were read and n_keyAll holds them; the
                // loops index n_keyAll up to that count, so the array must hold at least that many
                // keys. A count of zero leaves only the device row and the bare pu_lc row.
                kol_kyte = ReadSizeConfCount();
                n_keyAll = this.GetReadConfKeyAll();

                StringBuilder sb = new StringBuilder(string.Format("FormTableDown_UnitestLC->kol_size {0} :", kol_kyte));
                for (int i = 0; i < kol_kyte; i++) {
                    // Keys are logged in hex, so key 0x405 appears as 405.
                    sb.AppendFormat(" {0:x}", n_keyAll[i]);
                }
                if (sb.Length > 0)
                    PelreVikMain.AddUserLogEntry(sb.ToString());
            }

            if (kol_kyte > 0) 
            {                                                      // проходим по всем keyKuRecord

                // Key order matters: volume 4 records look up the device rows created from volume
                // 2, so the volume 2 key for a row must come earlier in n_keyAll.
                for (int i = 0; i < kol_kyte; ++i) 
                {                                                  // проходим по всем keyKuRecord

                    b_dt = this.GetOneReadConfSize(n_keyAll[i]);
                    // Example: key 0x0405 gives volume 0x04 and row 5; key 0x1703 gives volume
                    // 0x17 and row 3, and the low nibble 7 of that volume selects the zone case
                    // below.
                    n_tom = n_keyAll[i] / (UInt32)0x100;      //номер тома
                    n_str = n_keyAll[i] % (UInt32)0x100;      //номер строки для устройств

                    if (b_dt != null) 
                    {
                        // A record needs at least two bytes. A first byte of 0xFF drops the record
                        // only when the whole volume value is 0x04 to 0x06; for any other volume a
                        // leading 0xFF is passed on to the case.
                        if (b_dt.Length > 1 && !(b_dt[0] == (byte)0xFF && n_tom >= 0x04 && n_tom <= 0x06)) 
                        {
                            // Each accepted record is logged with its volume, row and raw bytes
                            // before it is decoded.
                            PelreVikMain.AddUserLogEntry(string.Format("{3}{4}FormTableDown_UNITESTLC->i {2} n_tom {0} n_str {1} {5}", n_tom, n_str, i, " %%", " _F:", ZBUS.StaticFunction.getDataText(b_dt)));
                            // Only the low nibble of the volume picks the decoder, and values
                            // other than 2, 3, 4, 7 and 8 are ignored. Volume 5 and 6 keys
                            // therefore fall through here, because their records are fetched
                            // inside case 4 by row number.
                            switch (n_tom % 0x10) 
                            {
                                case 0x02:                             // том 2  // УД 
                                    // Row 0x1B holds the controller record; every other row of
                                    // volume 2 packs up to five device entries.
                                    if (n_str != (UInt32)0x1B)  // не контроллер
                                    {
                                        // Entry j occupies bytes j*6 to j*6+5: address, type code,
                                        // two serial bytes, reserve byte and CRC. An entry is
                                        // taken only if the record reaches its end and its type
                                        // byte isn't 0xFF, so a 12-byte record yields at most
                                        // entries 0 and 1.
                                        for (Int32 j = 0; j < 5; ++j) 
                                        {                       //Unitest
                                            if (b_dt.Length >= (j + 1) * 6 && b_dt[j * 6 + 1] != (byte)0xFF) 
                                            {
                                                uBl = target.unitest_device.Newunitest_deviceRow();
                                                uBl.lc_address = this.FullAdress;
                                                uBl.hdev_adr = b_dt[j * 6 + 0];
                                                UNITESTDEVICES tip = UNITESTDEVICES.UNKNOWN;
                                                try {
                                                    tip = (UNITESTDEVICES)b_dt[j * 6 + 1];
                                                } catch (Exception) { PelreVikMain.AddUserLogEntry(String.Format("{1} Несушествующий тип UNITEST {0}", b_dt[j * 6 + 1], "_DRV_WARNING_ ")); }
                                                // The type is stored as a string made from the code;
                                                // case 4 turns it back with GetCodeByTypeString to
                                                // compare it with its own type byte.
                                                uBl.type = ZBUS.ZBUSBase.UNITESTBase.GetTypeStringByCode(tip);
                                                btemp[0] = b_dt[j * 6 + 2]; btemp[1] = b_dt[j * 6 + 3];
                                                // BitConverter reads the serial in platform byte
                                                // order, so on little-endian machines byte 2 is the
                                                // low byte.
                                                uBl.sn_num = BitConverter.ToUInt16(btemp, 0);
                                                uBl.reserv = b_dt[j * 6 + 4];
                                                uBl.CRC = b_dt[j * 6 + 5];
                                                target.unitest_device.Addunitest_deviceRow(uBl);
                                                target.unitest_device.AcceptChanges();
                                            }
                                        }
                                    } 
                                    else  //  ПУ
                                    {
                                        // Bytes 0 and 1 exist because of the length check above.
                                        // The fixed typAddressLine of 1 and reservAddress of 0 set
                                        // here and the values from a volume 3 record overwrite
                                        // each other, so whichever key is handled later decides
                                        // them.
                                        pu_lc = target.pu_lc.FindByaddress(this.FullAdress);
                                        if (pu_lc != null) 
                                        {
                                            btemp[0] = b_dt[0];
                                            btemp[1] = b_dt[1];
                                            pu_lc.CRC = BitConverter.ToUInt16(btemp, 0);
                                            pu_lc.typAddressLine = 1;
                                            pu_lc.reservAddress = 0;
                                            target.pu_lc.AcceptChanges();
                                        }

                                    }
                                    break;

                                // КШ том 3
                                case 0x03:                // 3 том надписи Кш
                                    // Bytes 0 to 2 give the neighbouring controller address from
                                    // low to high, and byte 3 becomes typAddressLine; a shorter
                                    // record is only logged.
                                    if (b_dt.Length >= 4) 
                                    {
                                        pu_lc = target.pu_lc.FindByaddress(this.FullAdress);
                                        if (pu_lc != null) 
                                        {
                                            pu_lc.typAddressLine = b_dt[3];    // резервный адрес контроллера при аварии
                                            // l_dt starts at 0 and stays 0 in several cases: the
                                            // address isn't written, byte 0 is 0 or 0xFF in the
                                            // first two layouts, the concentrator check fails, or
                                            // no branch below matches. That 0 is then stored as
                                            // reservAddress.
                                            l_dt = 0;
                                            if (!(b_dt[0] == (byte)0xFF && b_dt[1] == (byte)0xFF && b_dt[2] == (byte)0xFF)) {    // если равен b_dt = 0xff то не записан
                                                if (b_dt[1] == (byte)0 && b_dt[2] == (byte)0) 
                                                {    // проверяем если 2 и 3 байт равны 0 то это закольцовка 
                                                    if (b_dt[0] != (byte)0 && b_dt[0] != (byte)0xFF) 
                                                    {
                                                        // With both upper bytes zero, only the low byte
                                                        // differs. Example: FullAdress 0x030512 with byte 0
                                                        // = 0x14 gives 0x030514.
                                                        l_dt = ((this.FullAdress / (UInt64)0x100) * (UInt64)0x100) + (UInt64)b_dt[0];

                                                        PelreVikMain.AddUserLogEntry(string.Format("{1} смкжный и данный под одной платой или концентратором {0} adr {2:x} adrDop {3:x}", b_dt[0], " _DRV_INF_ ", this.FullAdress, l_dt));
                                                    }
                                                } 
                                                else 
                                                {
                                                    if (b_dt[1] != (byte)0 && b_dt[1] != (byte)0xFF && b_dt[2] != (byte)0 && b_dt[2] != (byte)0xFF) 
                                                    {  // оба полных адреса
                                                        // (FullAdress / 0x100) / 0x100 % 0x100 is the third
                                                        // byte of the own address. It must equal byte 2 of
                                                        // the record; otherwise a warning is logged and l_dt
                                                        // stays 0.
                                                        if (((this.FullAdress / (UInt64)0x100) / (UInt64)0x100) % (UInt64)0x100 != b_dt[2]) 
                                                        {    //проверяем концентратор данного прибора, если концентратор смежного не равен текущему - ошибка
                                                            PelreVikMain.AddUserLogEntry(string.Format("{3}FormTableDown_UNITESTLC->i {2} n_tom {0} n_str {1} ошибка в адресации смежного Кш-Ю {4:x}"
                                                                , n_tom, n_str, i, "_DRV_WARNING_ ", this.FullAdress));
                                                        } 
                                                        else 
                                                        {
                                                            if (b_dt[0] != (byte)0 && b_dt[0] != (byte)0xFF) 
                                                            {
                                                                // Example: FullAdress 0x030512 and record bytes
                                                                // 0x14, 0x07, 0x03 give (0x03 * 0x100 + 0x07) *
                                                                // 0x100 + 0x14 = 0x030714. Every byte of FullAdress
                                                                // from the third up is carried over.
                                                                l_dt = (((this.FullAdress / (UInt64)0x100) / (UInt64)0x100) * (UInt64)0x100 + (UInt64)b_dt[1]) * (UInt64)0x100 + (UInt64)b_dt[0];

                                                                PelreVikMain.AddUserLogEntry(string.Format("{1} смкжный и данный под разными концентраторами {0} adr {2:x} adrDop {3:x}", b_dt[0], " _DRV_INF_ ", this.FullAdress, l_dt));
                                                            }
                                                        }
                                                    } 
                                                    else 
                                                    {
                                                        // This branch is reached when one of bytes 1 and 2
                                                        // is 0 or 0xFF. Only a missing byte 2 is decoded, so
                                                        // a valid byte 2 with a missing byte 1 leaves l_dt
                                                        // at 0.
                                                        if (b_dt[2] == (byte)0 || b_dt[2] == (byte)0xFF) 
                                                        {    //смежный 2 байтный
                                                            if (((this.FullAdress / (UInt64)0x100) / (UInt64)0x100) % (UInt64)0x100 == b_dt[1]) 
                                                            {  // смежный под платой под концентратором
                                                                // When byte 1 equals the own third byte, the result
                                                                // is two bytes long: byte 1 = 0x03 and byte 0 = 0x14
                                                                // give 0x0314.
                                                                l_dt = (UInt64)(b_dt[1] * 0x100 + b_dt[0]);
                                                                PelreVikMain.AddUserLogEntry(string.Format("{1} смежный под платой данный под концентратором {0} adr {2:x} adrDop {3:x}", b_dt[0], " _DRV_INF_ ", this.FullAdress, l_dt));
                                                            } 
                                                            else   // смежный под концентратором
                                                            {
                                                                // Otherwise the second byte of FullAdress becomes
                                                                // the top byte: FullAdress 0x0512 with byte 1 = 0x07
                                                                // and byte 0 = 0x14 gives (0x05 * 0x100 + 0x07) *
                                                                // 0x100 + 0x14 = 0x050714.
                                                                l_dt = (((this.FullAdress / (UInt64)0x100 % (UInt64)0x100) * (UInt64)0x100 + (UInt64)b_dt[1]) * (UInt64)0x100 + (UInt64)b_dt[0]);
                                                                PelreVikMain.AddUserLogEntry(string.Format("{1} смкжный  под  концентратором данный под платой {0} adr {2:x} adrDop {3:x}", b_dt[0], " _DRV_INF_ ", this.FullAdress, l_dt));
                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                            // No AcceptChanges follows inside this case; the pu_lc
                                            // edits made here are committed by a later pu_lc
                                            // AcceptChanges, at the latest the one after the loop.
                                            pu_lc.reservAddress = l_dt;
                                        }

                                    } 
                                    else 
                                    {
                                        PelreVikMain.AddUserLogEntry(string.Format("{3}FormTableDown_UNITESTLC->i {2} n_tom {0} n_str {1} длина меньше ожидаемого", n_tom, n_str, i, "_DRV_WARNING_ "));
                                    }
                                    break;

                                // на км в 0x04  (НАСТРОЙКА УСТРОЙСТВ - IO)
                                case 0x04:
                                    // Byte 0 is the device type code. The record must match a
                                    // device row of this controller whose stored type string maps
                                    // back to the same code; otherwise only a warning is logged.
                                    if (b_dt.Length > 0 && b_dt[0] != (byte)0xFF) {
                                        UNITESTDEVICES typ = UNITESTDEVICES.UNKNOWN;
                                        // The row number is used as the device address, which ties
                                        // this volume 4 row to the volume 2 entry whose address
                                        // byte equals it.
                                        uBl = target.unitest_device.FindBylc_addresshdev_adr(this.FullAdress, (byte)n_str);
                                        if (uBl == null || (uBl != null && b_dt[0] != (byte)ZBUS.ZBUSBase.UNITESTBase.GetCodeByTypeString(uBl.type))) {
                                            if (uBl == null) PelreVikMain.AddUserLogEntry(String.Format("{2} Устройство не было создано (не прописано во 2 томе) adr {0}  typ {1}", n_str, b_dt[0], "_DRV_WARNING_ "));
                                            else PelreVikMain.AddUserLogEntry(String.Format("{3} Устройство не того типа ( прописано во 2 томе с другим типом чем в 5)  adr{0}   typ(5) {1} typ(2) {2}", n_str, b_dt[0], uBl.type, "_DRV_WARNING_ "));
                                        } 
                                        else 
                                        {
                                            // Reading byte 8 assumes the record holds at least
                                            // nine bytes.
                                            uBl.param = b_dt[8];
                                            try {
                                                typ = (UNITESTDEVICES)b_dt[0];
                                            } catch (Exception) {
                                                PelreVikMain.AddUserLogEntry(String.Format("{1} Несушествующий тип UNITEST {0}", b_dt[0], "_DRV_WARNING_ "));
                                            }
                                        }
                                        // The IO row is added whenever the device row exists,
                                        // including on a type mismatch, where typ stays UNKNOWN
                                        // and param is not updated.
                                        if (uBl != null) {
                                            PelreVikMain.AddUserLogEntry(string.Format("{3}{4}FormTableDown_UNITESTLC->i {2} n_tom {0} n_str {1} {5}", 4, n_str, i, " %%", " _F:", ZBUS.StaticFunction.getDataText(b_dt)));
                                            // Volumes 4, 5 and 6 of the same row become IO numbers
                                            // 1, 2 and 3. The volume 5 and 6 records are fetched
                                            // here, and they are added even when the device row is
                                            // missing.
                                            uIo = AddIOToUnitestTable(target, uIo, n_str, typ, 1, b_dt);
                                        }
                                        // Example: row 5 reads key 0x505 here and key 0x605 below.
                                        b_datNastr3 = this.GetOneReadConfSize(0x500 + n_str);
                                        if ((b_datNastr3 != null) && (b_datNastr3.Length > 0) && (b_datNastr3[0] != (byte)0xFF)) 
                                        {
                                            PelreVikMain.AddUserLogEntry(string.Format("{3}{4}FormTableDown_UNITESTLC->i {2} n_tom {0} n_str {1} {5}", 5, n_str, i, " %%", " _F:", ZBUS.StaticFunction.getDataText(b_dt)));
                                            uIo = AddIOToUnitestTable(target, uIo, n_str, typ, 2, b_datNastr3);
                                        }
                                        b_datNastr4 = this.GetOneReadConfSize(0x600 + n_str);
                                        if ((b_datNastr4 != null) && (b_datNastr4.Length > 0) && (b_datNastr4[0] != (byte)0xFF)) 
                                        {
                                            PelreVikMain.AddUserLogEntry(string.Format("{3}{4}FormTableDown_UNITESTLC->i {2} n_tom {0} n_str {1} {5}", 6, n_str, i, " %%", " _F:", ZBUS.StaticFunction.getDataText(b_dt)));
                                            uIo = AddIOToUnitestTable(target, uIo, n_str, typ, 3, b_datNastr4);
                                        }
                                    }
                                    // Commits the param value written into the device row above.
                                    target.unitest_device.AcceptChanges();
                                    break;

                                // на км в 0x07, 0x08  (НАСТРОЙКИ УСТРОЙСТВ - ЗОНЫ)
                                case 0x07:
                                case 0x08:
                                    List<UInt16> spisok = new List<ushort>();
                                    if (b_dt.Length > 0) {
                                        // The upper nibble of the volume minus one is passed on as
                                        // num. Example: volume 0x17 gives num 0, and volume 0x28
                                        // gives num 1.
                                        byte num = (byte)((n_tom / (UInt32)0x10) - (UInt32)1);
                                        spisok = GetListNumZoneFromSizeConf(num, b_dt);
                                    }

                                    // An empty record leaves spisok empty, so no zone rows are
                                    // added for it.
                                    for (int j = 0; j < spisok.Count; j++) {
                                        try {
                                            // Zero entries in the list are skipped. The output is
                                            // the low nibble minus 6, so volume 0x17 gives output
                                            // 1 and 0x28 gives output 2.
                                            if (spisok[j] != 0) {
                                                uZone = target.unitest_zones.Newunitest_zonesRow();
                                                uZone.lc_adress = this.FullAdress;
                                                uZone.hdev_adr = (byte)n_str;
                                                uZone.output = (byte)((n_tom % (UInt32)0x10) - (UInt32)6);
                                                uZone.zone_number = spisok[j];

                                                // Any exception while building or adding one zone
                                                // row is logged with its index, address and zone,
                                                // and the remaining zones are still processed.
                                                target.unitest_zones.Addunitest_zonesRow(uZone);
                                            }
                                        } catch (Exception ex) { PelreVikMain.AddUserLogEntry(String.Format("ind {0}, FullAdress {1:x}, n_str {2} ,n_tom {3} ,zone {4}", j, this.FullAdress, n_str, n_tom, spisok[j])); PelreVikMain.AddException(ex); }
                                    }

                                    // The zone rows added in the loop are committed together here.
                                    target.unitest_zones.AcceptChanges();
                                    break;
                            }
                        }
                    }
                }
            }
            // Commits pu_lc edits from volume 3, which are not committed inside the loop.
            target.pu_lc.AcceptChanges();
        }

        /// <summary>
        /// Builds and commits one unitest_io row and returns it so the caller can keep it; the
        /// incoming hIoT value is replaced at once. Layout: bytes 1–2 zone, byte 3 flags, bytes 4–8
        /// notice codes, 9 param, 10 delay, 11 duration, text from 12.
        /// </summary>
        private CfgDataSet.unitest_ioRow AddIOToUnitestTable(CfgDataSet target, CfgDataSet.unitest_ioRow hIoT, UInt32 n_str, UNITESTDEVICES hTyp, byte io_number, byte[] data) {
            hIoT = target.unitest_io.Newunitest_ioRow();
            hIoT.lc_address = this.FullAdress;
            hIoT.hdev_adr = (byte)n_str;
            hIoT.io_number = io_number;
            // The zone comes from bytes 1 and 2 in platform byte order.
            hIoT.zone = BitConverter.ToUInt16(data, 1);
            // Bit 0 of byte 3 set marks an output; clear marks an input.
            if (ZBUS.StaticFunction.TESTBIT(data[3], 0)) hIoT.isinput = false; else hIoT.isinput = true;
            // The three condition strings start empty, so a lookup that throws leaves an empty
            // string; c_act and c_deact get no such default.
            hIoT.act_condition1 = "";
            hIoT.act_condition2 = "";
            hIoT.deact_condition = "";
            try {
                hIoT.act_condition1 = ZBUS.ZBUSBase.GetNoticeStringByCode((NOTICES)data[4]);
            } catch (Exception) {
                PelreVikMain.AddUserLogEntry(String.Format("{1} Несушествующий код активации1 {0}", data[4], "_DRV_WARNING_ "));
            }
            try {
                hIoT.act_condition2 = ZBUS.ZBUSBase.GetNoticeStringByCode((NOTICES)data[5]);
            } catch (Exception) {
                PelreVikMain.AddUserLogEntry(String.Format("{1} Несушествующий код активации2 {0}", data[5], "_DRV_WARNING_ "));
            }
            try {
                hIoT.deact_condition = ZBUS.ZBUSBase.GetNoticeStringByCode((NOTICES)data[6]);
            } catch (Exception) {
                PelreVikMain.AddUserLogEntry(String.Format("{1} Несушествующий код деактивации {0}", data[6], "_DRV_WARNING_ "));
            }
            try {
                hIoT.deact_condition = ZBUS.ZBUSBase.GetNoticeStringByCode((NOTICES)data[6]);
            } catch (Exception) {
                PelreVikMain.AddUserLogEntry(String.Format("{1} Несушествующий код деактивации {0}", data[6], "_DRV_WARNING_ "));
            }
            try {
                hIoT.c_act = ZBUS.ZBUSBase.GetNoticeStringByCode((NOTICES)data[7]);
            } catch (Exception) {
                PelreVikMain.AddUserLogEntry(String.Format("{1} Несушествующий код условия акимвации {0}", data[7], "_DRV_WARNING_ "));
            }
            try {
                hIoT.c_deact = ZBUS.ZBUSBase.GetNoticeStringByCode((NOTICES)data[8]);
            } catch (Exception) {
                PelreVikMain.AddUserLogEntry(String.Format("{1} Несушествующий код условия деактивации {0}", data[8], "_DRV_WARNING_ "));
            }
            hIoT.param = data[9];
            hIoT.delay = data[10];
            // Duration is stored in units of five: a byte of 12 gives 60.
            hIoT.duration = (ushort)(data[11]*5);
            // Text is taken by SetTextString with offset 12 and length 20.
            hIoT.text = ZBUS.StaticFunction.SetTextString(data, (byte)12, (byte)20);

            target.unitest_io.Addunitest_ioRow(hIoT);
            target.unitest_io.AcceptChanges();

            PelreVikMain.AddUserLogEntry(String.Format("AddIOToUnitestTable Сохраняем вход {0} номер {1} устройства {2:x} КШ {3:x}", hIoT.isinput, hIoT.io_number, hIoT.hdev_adr, hIoT.lc_address));

            return hIoT;
        }

        /// <summary>
        /// Builds one hochiki_io row the same way but with a different layout. Bit 0 of byte 3 sets
        /// reask and bit 1 marks an output. Bytes 4 and 5 are activation and deactivation codes,
        /// and bytes 6 and 7 are decoded by sensor type into threshold and gradient. Text starts at
        /// 8, and delay and duration sit at bytes 28 and 29, so the record needs at least 30 bytes.
        /// </summary>
        private CfgDataSet.hochiki_ioRow AddIOToHochikiTable(CfgDataSet target, CfgDataSet.hochiki_ioRow hIoT, UInt32 n_str, HOCHIKIDEVICES hTyp, byte io_number, byte[] data) {
            hIoT = target.hochiki_io.Newhochiki_ioRow();
            hIoT.lc_address = this.FullAdress;
            hIoT.hdev_adr = (byte)n_str;
            hIoT.io_number = io_number;
            hIoT.zone = BitConverter.ToUInt16(data, 1);
            if (ZBUS.StaticFunction.TESTBIT(data[3], 0)) hIoT.reask = true; else hIoT.reask = false;
            if (ZBUS.StaticFunction.TESTBIT(data[3], 1)) hIoT.isinput = false; else hIoT.isinput = true;
            hIoT.act_condition = "";
            hIoT.deact_condition = "";
            try {
                hIoT.act_condition = ZBUS.ZBUSBase.GetNoticeStringByCode((NOTICES)data[4]);
            } catch (Exception) {
                PelreVikMain.AddUserLogEntry(String.Format("{1} Несушествующий код активации {0}", data[4], "_DRV_WARNING_ "));
            }
            try {
                hIoT.deact_condition = ZBUS.ZBUSBase.GetNoticeStringByCode((NOTICES)data[5]);
            } catch (Exception) {
                PelreVikMain.AddUserLogEntry(String.Format("{1} Несушествующий код деактивации {0}", data[5], "_DRV_WARNING_ "));
            }

            hIoT.treshold = GetString.DecodeSensorThreshold(hTyp, data[6]);
            hIoT.gradient = GetString.DecodeSensorGradient(hTyp, data[7]);
            hIoT.delay = data[28];
            // Duration again counts in fives, so byte 29 = 4 gives 20.
            hIoT.duration = (ushort)(data[29] * 5);
            hIoT.text = ZBUS.StaticFunction.SetTextString(data, (byte)8, (byte)20);

            target.hochiki_io.Addhochiki_ioRow(hIoT);
            target.hochiki_io.AcceptChanges();

            PelreVikMain.AddUserLogEntry(String.Format("AddIOToHochikiTable Сохраняем вход {0} номер {1} устройства {2:x} КШ {3:x}", hIoT.isinput, hIoT.io_number, hIoT.hdev_adr, hIoT.lc_address));
            return hIoT;
        }

        /// <summary>
        /// Rebuilds ph_amin and ph_amin_io for this device. Unlike the line-controller variant, the
        /// key list is only logged; records are fetched by fixed keys.
        /// </summary>
        public void FormTableDown_AMI(CfgDataSet target, byte adapterAdres, bool fromSizeConf) {
            CfgDataSet.ph_aminRow controlRow = null;
            CfgDataSet.ph_aminRow controlRowPds = null;
            CfgDataSet.ph_amin_ioRow[] amin_ioRows = null;
            CfgDataSet.ph_amin_ioRow aminioRow = null;

            SortedList<UInt16, CfgDataSet.zones_fRow> zoneList = new SortedList<UInt16, CfgDataSet.zones_fRow>();
            foreach (CfgDataSet.zones_fRow o in target.zones_f.Rows) {
                zoneList.Add(o.number, o);
            }
            CfgDataSet.devicesRow hDevices = target.devices.FindByaddress(this.FullAdress);
            CfgDataSet.devicesRow newDeviceRow = null;

            // Cleanup runs only when a devices row exists: ph_amin is found by address and
            // ph_amin_io rows by an address filter.
            if (hDevices != null) {
                target.devices.RemovedevicesRow(hDevices);                          // удаление
                target.devices.AcceptChanges();
                //удаляем записи из контрольных записей
                controlRow = target.ph_amin.FindByaddress(this.FullAdress);
                if (controlRow != null) target.ph_amin.Removeph_aminRow(controlRow);
                target.ph_amin.AcceptChanges();
                //удаляем записи из выходов
                amin_ioRows = (CfgDataSet.ph_amin_ioRow[])target.ph_amin_io.Select(String.Format("address={0}", this.FullAdress));
                if (amin_ioRows != null) {
                    for (int n = 0; n < amin_ioRows.Length; n++) {
                        target.ph_amin_io.Removeph_amin_ioRow(amin_ioRows[n]);
                    }
                }
                target.ph_amin_io.AcceptChanges();
            }

            int kol_kyte = ReadSizeConfCount();
            UInt32[] n_keyAll = this.GetReadConfKeyAll();
            System.Text.StringBuilder sb = new StringBuilder(string.Format("FormTableDown_AMI->kol_size {0} :", kol_kyte));
            for (int i = 0; i < kol_kyte; i++) sb.AppendFormat(" {0:x}", n_keyAll[i]);
            if (sb.Length > 0)
                PelreVikMain.AddUserLogEntry(sb.ToString());

            Byte[] dat = null;                              // блок выделенных данных
            byte[] dat8 = null;
            UInt32 keyVius = 0;

            newDeviceRow = AddOneDeviceInDataSet(target);

            // A ph_amin row is added for the device whether or not key 0x301 returns data.
            controlRow = target.ph_amin.Newph_aminRow();
            controlRow.address = this.FullAdress;
            keyVius = (UInt32)0x301;        // устанавливаем ключ
            dat = GetOneReadConfSize(keyVius);
            // Byte 0 is flagControl and bytes 1 and 2 are the zone numbers. A two-byte record sets
            // flagControl only and leaves the other fields unset, and a three-byte record sets no
            // text.
            if (dat != null && dat.Length > 1) {
                controlRow.flagControl = dat[0];
                if (dat.Length > 2) {
                    controlRow.numberZone = dat[1];
                    controlRow.numberZoneHIght = dat[2];
                    if (dat.Length > 3) {
                        // Text starts at byte 4 and is capped at 20 bytes.
                        int l = ((dat.Length - 4) > 20) ? 20 : (dat.Length - 4);
                        // Example: a 10-byte record copies bytes 4 to 9, six bytes, and a 30-byte
                        // record is cut to bytes 4 to 23.
                        dat8 = new byte[l];
                        try { Array.Copy(dat, 4, dat8, 0, l); } catch (Exception er) { PelreVikMain.AddException(er); }
                    }
                    if (dat8 != null) controlRow.textZone = ZBUS.StaticFunction.SetTextString(dat8);
                }
            } else {
                // A null or one-byte record takes defaults: flagControl 1, both zones 0 and empty
                // text.
                controlRow.flagControl = 1;
                controlRow.textZone = "";
                controlRow.numberZone = 0;
                controlRow.numberZoneHIght = 0;
            }
            target.ph_amin.Addph_aminRow(controlRow);
            target.ph_amin.AcceptChanges();

            // ВВ 
            for (int j = 0; j < 8; j++) {
                // Inputs 1 to 8 come from keys 0x201 to 0x208, and each gets a ph_amin_io row,
                // enabled or not.
                keyVius = (UInt32)(0x200 + j + 1);
                dat = GetOneReadConfSize(keyVius);

                aminioRow = target.ph_amin_io.Newph_amin_ioRow();
                aminioRow.address = this.FullAdress;
                aminioRow.io_num = (byte)(j + 1);
                // An input key with no data gives a disabled input, as a zero first byte does.
                if (dat == null || dat[0] == 0) {          // если вход не прописан 
                    aminioRow.enabled = false;
                } else {
                    aminioRow.enabled = true;
                    aminioRow.io_typ = true;
                    // Bit 1 of byte 0 gives normally-closed and bit 2 gives recalc. The zone is
                    // read from bytes 4 and 5, so an enabled record needs at least six bytes.
                    if (ZBUS.ZBUSBase.TESTBIT(dat[0], 1)) aminioRow.isnormalclosed = true; else aminioRow.isnormalclosed = false;
                    if (ZBUS.ZBUSBase.TESTBIT(dat[0], 2)) aminioRow.recalc = 1; else aminioRow.recalc = 0;
                    aminioRow.zone = BitConverter.ToUInt16(dat, 4);
                    byte locOffSet = 6;
                    // From version prefix 2 with more than 7 bytes, bits 3 and 4 set the fire
                    // reset flag (bit 4 wins with value 2), bit 5 sets overload mode, and
                    // the text moves from offset 6 to 12.
                    if (ver != null && ver.VersijaPrefix >= 2 && dat.Length > 7) {
                        // Example: byte 0 = 0x18 has bits 3 and 4 set, giving fireResetFlag 2;
                        // 0x08 gives 1.
                        aminioRow.fireResetFlag = StaticFunction.TESTBIT(dat[0], 3) ? (byte)1 : (byte)0;
                        if (StaticFunction.TESTBIT(dat[0], 4)) aminioRow.fireResetFlag = 2;
                        if (StaticFunction.TESTBIT(dat[0], 5)) aminioRow.rejim_overload = true; else aminioRow.rejim_overload = false;
                        aminioRow.offPowerTime = dat[6];
                        aminioRow.timeIgnore = dat[7];
                        locOffSet = 12;
                    }

                    // dat8 is reset for each input so that text from the previous input is not
                    // reused. Example: offset 12 and a 20-byte record give eight text bytes.
                    dat8 = null;
                    if (dat.Length > locOffSet) {
                        int l = ((dat.Length - locOffSet) > 20) ? 20 : (dat.Length - locOffSet);
                        dat8 = new byte[l];
                        try { Array.Copy(dat, locOffSet, dat8, 0, l); } catch (Exception er) { PelreVikMain.AddException(er); }
                    }
                    if (dat8 != null) aminioRow.text = StaticFunction.SetTextString(dat8);

                    try {
                        // io_typ stays true only when bytes 1 and 2 are both fire notices and byte
                        // 3 is zero. If a lookup throws, the fields after it stay unset and io_typ
                        // keeps its true value.
                        aminioRow.threshold1 = ZBUS.ZBUSBase.GetNoticeStringByCode((NOTICES)dat[1]);
                        aminioRow.threshold2 = ZBUS.ZBUSBase.GetNoticeStringByCode((NOTICES)dat[2]);
                        aminioRow.norm = ZBUS.ZBUSBase.GetNoticeStringByCode((NOTICES)dat[3]);
                        if (!GetString.isFireNotices((NOTICES)dat[1]) || !GetString.isFireNotices((NOTICES)dat[2]) || dat[3] != (byte)0) {
                            aminioRow.io_typ = false;
                        }
                    } catch (Exception er) { PelreVikMain.AddException(er); }
                }
                // Each input row is added and committed inside the loop, one at a time.
                target.ph_amin_io.Addph_amin_ioRow(aminioRow);
                target.ph_amin_io.AcceptChanges();
            }
        }

        /// <summary>
        /// Rebuilds ph_amin, ph_aminCD_param and ph_amin_io for this device. It follows the same
        /// order as FormTableDown_AMI, but uses a different layout of key 0x301 and reads ten
        /// inputs.
        /// </summary>
        public void FormTableDown_AMI_CD(CfgDataSet target, byte adapterAdres, bool fromSizeConf) {
            CfgDataSet.ph_aminRow controlRow = null;
            CfgDataSet.ph_aminRow controlRowPds = null;
            CfgDataSet.ph_aminCD_paramRow controlRowPdsParam = null;
            CfgDataSet.ph_aminCD_paramRow controlRowControlDate = null;
            CfgDataSet.ph_amin_ioRow[] amin_ioRows = null;
            CfgDataSet.ph_amin_ioRow aminioRow = null;

            SortedList<UInt16, CfgDataSet.zones_fRow> zoneList = new SortedList<UInt16, CfgDataSet.zones_fRow>();
            foreach (CfgDataSet.zones_fRow o in target.zones_f.Rows) {
                zoneList.Add(o.number, o);
            }



            CfgDataSet.devicesRow hDevices = target.devices.FindByaddress(this.FullAdress);
            CfgDataSet.devicesRow newDeviceRow = null;

            if (hDevices != null) {
                target.devices.RemovedevicesRow(hDevices);                          // удаление
                target.devices.AcceptChanges();
                //удаляем записи из контрольных записей
                controlRow = target.ph_amin.FindByaddress(this.FullAdress);
                if (controlRow != null) target.ph_amin.Removeph_aminRow(controlRow);
                target.ph_amin.AcceptChanges();
                //удаляем записи из ВИУС 
                controlRowPdsParam = target.ph_aminCD_param.FindByaddress(this.FullAdress);
                if (controlRowPdsParam != null) target.ph_aminCD_param.Removeph_aminCD_paramRow(controlRowPdsParam);
                target.ph_aminCD_param.AcceptChanges();
                //удаляем записи из выходов
                amin_ioRows = (CfgDataSet.ph_amin_ioRow[])target.ph_amin_io.Select(String.Format("address={0}", this.FullAdress));
                if (amin_ioRows != null) {
                    for (int n = 0; n < amin_ioRows.Length; n++) {
                        target.ph_amin_io.Removeph_amin_ioRow(amin_ioRows[n]);
                    }
                }
                target.ph_amin_io.AcceptChanges();
            }

            int kol_kyte = ReadSizeConfCount();
            UInt32[] n_keyAll = this.GetReadConfKeyAll();
            System.Text.StringBuilder sb = new StringBuilder(string.Format("FormTableDown_AMI_CD->kol_size {0} :", kol_kyte));
            for (int i = 0; i < kol_kyte; i++) sb.AppendFormat(" {0:x}", n_keyAll[i]);
            if (sb.Length > 0)
                PelreVikMain.AddUserLogEntry(sb.ToString());

            Byte[] dat = null;                              // блок выделенных данных
            byte[] dat8 = null;
            UInt32 keyVius = 0;

            newDeviceRow = AddOneDeviceInDataSet(target);

            controlRow = target.ph_amin.Newph_aminRow();
            controlRow.address = this.FullAdress;
            keyVius = (UInt32)0x301;        // устанавливаем ключ
            dat = GetOneReadConfSize(keyVius);
            // The raw record is logged before decoding, including when it is null.
            PelreVikMain.AddUserLogEntry(String.Format("FormTableDown_AMI_CD->ConfSize key 0x{0:x} {1}", keyVius, ZBUS.StaticFunction.getDataText(dat)));
            if (dat != null && dat.Length > 1) {
                // Only bit 0 of byte 0 feeds flagControl, so 0x03 gives 1 and 0x02 gives 0. The
                // zone numbers at bytes 5 and 6 need at least seven bytes, and text starts at 8.
                controlRow.flagControl = StaticFunction.TESTBIT(dat[0], 0) ? (byte)1 : (byte)0;
                if (dat.Length > 6) {
                    controlRow.numberZone = dat[5];
                    controlRow.numberZoneHIght = dat[6];
                    if (dat.Length > 8) {
                        int l = ((dat.Length - 8) > 20) ? 20 : (dat.Length - 8);
                        dat8 = new byte[l];
                        // Example: a 12-byte record gives four text bytes, 8 to 11; a record of 7
                        // or 8 bytes sets no text.
                        try { Array.Copy(dat, 8, dat8, 0, l); } catch (Exception er) { PelreVikMain.AddException(er); }
                    }
                    if (dat8 != null) controlRow.textZone = ZBUS.StaticFunction.SetTextString(dat8);
                }
            } else {
                controlRow.flagControl = 1;
                controlRow.textZone = "";
                controlRow.numberZone = 0;
                controlRow.numberZoneHIght = 0;
            }
            target.ph_amin.Addph_aminRow(controlRow);
            target.ph_amin.AcceptChanges();


            // Key 0x301 is read a second time for the parameter row, so one record feeds both
            // ph_amin and ph_aminCD_param.
            controlRowPdsParam = target.ph_aminCD_param.Newph_aminCD_paramRow();
            controlRowPdsParam.address = this.FullAdress;
            keyVius = (UInt32)0x301;        // устанавливаем ключ
            dat = GetOneReadConfSize(keyVius);
            // Byte 1 is the control data type and bytes 2..4 are notice, minute and hour. A record
            // of 2 to 4 bytes gives the type alone.
            if (dat != null && dat.Length > 1) {

                // typ_controlData is byte 1 of the same record whose byte 0 gives flagControl
                // above.
                controlRowPdsParam.typ_controlData = dat[1];
                if (dat.Length > 4) {
                    controlRowPdsParam.notice = dat[2];
                    controlRowPdsParam.minute = dat[3];
                    controlRowPdsParam.hour = dat[4];
                    
                }
            } else {
                // With no usable record, notice, hour and minute get fixed defaults, 23:59 for the
                // time, and typ_controlData is left unset.
                controlRowPdsParam.notice = 38;
                controlRowPdsParam.hour = 23;
                controlRowPdsParam.minute = 59;
            }
            target.ph_aminCD_param.Addph_aminCD_paramRow(controlRowPdsParam);
            target.ph_aminCD_param.AcceptChanges();


            // текстовая интерпретация состояний контроля
            for (int l = 0; l < 10; l++) {
                // Ten inputs here, keys 0x201 to 0x20A with io_num 1 to 10; each is logged before
                // and after decoding.
                keyVius = (UInt32)(0x200 + l + 1);
                dat = GetOneReadConfSize(keyVius);
                PelreVikMain.AddUserLogEntry(String.Format("FormTableDown_AMI_CD->ConfSize i {2} key 0x{0:x} {1}", keyVius, ZBUS.StaticFunction.getDataText(dat), l));
                
                aminioRow = target.ph_amin_io.Newph_amin_ioRow();
                aminioRow.address = this.FullAdress;

                aminioRow.io_num = (byte)(l + 1);

                // An input key with no data gives a disabled input, as a zero first byte does.
                if (dat == null || dat[0] == 0) {          // если вход не прописан 
                    // A disabled input gets no zone or text.
                    aminioRow.enabled = false;
                } else {
                    // The input is enabled only by bit 0 of the first byte; a nonzero byte without
                    // that bit still leaves it disabled. The zone is at offset 10 and text at 12.
                    aminioRow.enabled = false;
                    if (StaticFunction.TESTBIT(dat[0], 0)) aminioRow.enabled = true;
                    // Reading the zone at offset 10 needs a record of at least 12 bytes.
                    aminioRow.zone = BitConverter.ToUInt16(dat, 10);
                    byte locOffSet = 12;
                    dat8 = null;
                    if (dat.Length > locOffSet) {
                        // Example: a 20-byte record gives eight text bytes, 12 to 19, and a
                        // 40-byte record is cut to 20.
                        int l2 = ((dat.Length - locOffSet) > 20) ? 20 : (dat.Length - locOffSet);
                        dat8 = new byte[l2];
                        try { Array.Copy(dat, locOffSet, dat8, 0, l2); } catch (Exception er) { PelreVikMain.AddException(er); }
                    }
                    if (dat8 != null) aminioRow.text = StaticFunction.SetTextString(dat8);
                }
                PelreVikMain.AddUserLogEntry(String.Format("FormTableDown_AMI_CD->ConfSize i {0} enabled {1} zone {2} text {3}", l, aminioRow.enabled, aminioRow.zone, aminioRow.text));
                target.ph_amin_io.Addph_amin_ioRow(aminioRow);
                // Each input row is added and committed one at a time.
                target.ph_amin_io.AcceptChanges();
            }
        }

        #endregion запись в таблицу базы
    }
}
