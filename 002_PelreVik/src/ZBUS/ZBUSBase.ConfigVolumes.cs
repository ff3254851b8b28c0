/*
 * Builds the byte images of a panel's configuration volumes ("toms") from a CfgDataSet. Most
 * methods fill slots of a caller-supplied jagged array file[tom][page][byte]; the input-module
 * method instead returns its own three-slot array. Rows are found with FindByaddress or Select
 * filters on the panel or device address, and multi-byte numbers are split with %256 and /256.
 * Most methods create the pages they fill and leave the rest null, but the Modbus slave table
 * writes into pages the caller must already have allocated. The two network methods also return an
 * error flag and append each failing address to a ref string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelreVik;


namespace ZBUS
{
    

    /// <summary> дополнительные функции для структур данных 0.7.11
    /// 
    /// </summary>
    public static partial class ZBUSBase
    {
        /// <summary> Создать байт для АМИН из БД  0.5
        /// 
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="devrow"></param>
        /// <param name="numPr"></param>
        /// <returns></returns>
        static public byte[][][] GetConfigAmCDInput(CfgDataSet srvdata, CfgDataSet.devicesRow devrow, uint numPr)
        {
            // Result layout: slot 0 stays null, slot 1 holds up to ten 32-byte input pages indexed
            // by io_num - 1, and slot 2 holds one 28-byte common page. Null is returned when the
            // device has no ph_amin row or when any step throws. An io_num outside 1..10 indexes
            // past slot 1, so it also ends in null.
            byte[][][] retdata = null; ;
            CfgDataSet.ph_aminRow amin = null;
            CfgDataSet.ph_aminCD_paramRow amindata = null;
            byte[] textZone = null;
            CfgDataSet.ph_amin_ioRow[] amin_ior = null;
            byte size;
            try
            {
                amin=srvdata.ph_amin.FindByaddress(devrow.address);
                // amindata is optional; when it is missing, bytes 1–4 of the common page stay
                // zero.
                amindata = srvdata.ph_aminCD_param.FindByaddress(devrow.address);
                if (amin != null)
                {
                    amin_ior = amin.Getph_amin_ioRows();
                    retdata = new byte[3][][];
                    retdata[1] = new byte[10][];
                    retdata[2] = new byte[1][];

                    foreach (CfgDataSet.ph_amin_ioRow ph_amin_io in amin_ior)
                    {
                        // Pages are created only for inputs that have a ph_amin_io row, so the
                        // other input pages stay null. If two rows share an io_num, the later row
                        // overwrites the fields of the earlier one.
                        if (retdata[1][ph_amin_io.io_num - 1] == null) retdata[1][ph_amin_io.io_num - 1] = new byte[32];

                        if (ph_amin_io.enabled)
                            retdata[1][ph_amin_io.io_num - 1][0] = 1;
                        else
                            retdata[1][ph_amin_io.io_num - 1][0] = 0;
                        // The zone is stored low byte first in bytes 10–11; for example, zone 300
                        // gives 44 and then 1.
                        retdata[1][ph_amin_io.io_num - 1][10] = (byte)(ph_amin_io.zone % 256);
                        retdata[1][ph_amin_io.io_num - 1][11] = (byte)(ph_amin_io.zone / 256);
                        // The text goes to bytes 12–31, the end of the 32-byte page. size is the
                        // character count capped at 20, so a 25-character text contributes its
                        // first 20 converted bytes.
                        size = (byte)(ph_amin_io.text.Length <= 20 ? ph_amin_io.text.Length : 20);
                        textZone = Encoding.Convert(Encoding.Unicode, Encoding.GetEncoding(1251), Encoding.Unicode.GetBytes(ph_amin_io.text));
                        Array.Copy(textZone, 0, retdata[1][ph_amin_io.io_num - 1], 12, size);

                    }
                    // Common page layout: 0 flagControl, 1 typ_controlData, 2 notice, 3 minute, 4
                    // hour, 5–6 zone number low/high, 8–27 zone text.
                    retdata[2][0] = new byte[28];
                    try
                    {
                        // If reading flagControl throws, the catch writes 1 back into the dataset
                        // row and emits that value, so the row itself is changed as a side effect.
                        retdata[2][0][0] = amin.flagControl;
                    }
                    catch (Exception ex)
                    {
                        amin.flagControl = 1;
                        retdata[2][0][0] = amin.flagControl;
                    }
                    // Bytes 1–5 start at zero and keep that value unless amindata or a zone number
                    // fills them below.
                    for (int i = 1; i < 6; i++)
                        retdata[2][0][i] = 0x00;
                    if (amindata != null)
                    {
                        retdata[2][0][1] = (byte)amindata.typ_controlData;
                        retdata[2][0][3] = (byte)amindata.minute;
                        retdata[2][0][4] = (byte)amindata.hour;

                        retdata[2][0][2] = (byte)amindata.notice;
                    }
                    // This bare read is a probe: if numberZoneHIght cannot be read, it is set to 0
                    // so that the condition below can compare it.
                    try { object bb = amin.numberZoneHIght; }
                    catch (Exception) { amin.numberZoneHIght = 0; }
                    // Bytes 5–6 are written when either zone byte is nonzero or when flagControl
                    // is 0. For example, flagControl 1 with both zone bytes 0 leaves them at zero.
                    if (amin.numberZone != 0 || amin.numberZoneHIght != 0 || amin.flagControl == 0)
                    {
                        retdata[2][0][5] = amin.numberZone;

                        try
                        {
                            retdata[2][0][6] = amin.numberZoneHIght;
                        }
                        catch (Exception ex)
                        {
                            amin.numberZoneHIght = 0;
                            retdata[2][0][6] = amin.numberZoneHIght;
                        }
                    }

                    // The zone text is converted to code page 1251 and copied to bytes 8–27. At
                    // most 20 bytes are taken, which is exactly the room left in the 28-byte page.
                    textZone = Encoding.Convert(Encoding.Unicode, Encoding.GetEncoding(1251), Encoding.Unicode.GetBytes(amin.textZone));
                    Array.Copy(textZone, 0, retdata[2][0], 8, textZone.Length > 20 ? 20 : textZone.Length);
                }
                else retdata = null;
            }
            catch (Exception ex)
            {
                // Any failure is logged and the whole result is discarded, so callers see null
                // rather than a partly built array.
                PelreVik.PelreVikMain.AddException(ex);
                retdata = null;
            }
            return retdata;
        }  

        /// <summary>
        /// Builds slot 4 as a table indexed by device address: page address/32, byte address%32
        /// holds that device's type code. Only devices with addresses 1–255 other than the panel's
        /// own are included, so the panel's own entry stays zero. For example, a device at address
        /// 70 lands in page 2, byte 6. Pages that receive no device stay null, and any previous
        /// slot 4 is replaced.
        /// </summary>
        static public void AddDopDeviceTom(CfgDataSet srvdata, ulong address, byte[][][] file)//0.6
        {

            file[4] = new byte[8][];
            ulong varpage,varbyte,j;
            String strfilter = "(address < 256) AND (address > 0) AND NOT (address = " + address.ToString() + ")";
            CfgDataSet.devicesRow[] strdevices = (CfgDataSet.devicesRow[])srvdata.devices.Select(strfilter);
            if (strdevices!=null)
            {
                CfgDataSet.devicesRow r;
                foreach(CfgDataSet.devicesRow r1 in strdevices){
                    r=r1;
                    varpage=  r.address/32;//0.5.16a
                    varbyte=  r.address%32;
                    if (file[4][varpage] ==null)
                    {
                        file[4][varpage] = new byte[32];
                        for (j = 0; j < (ulong)file[4][varpage].Length;j++ )
                            file[4][varpage][j]=0;
                    }
                    // The stored byte is the DEVICES value that GetCodeByTypeStringP returns for
                    // the row's type string, truncated to a byte.
                    file[4][varpage][varbyte] = (byte)GetCodeByTypeStringP(r.type);
                }
            }
        }

        /// <summary> Добавляет TOM  9. Таблица ответных сообщений адаптеров подчиненных панелей
        /// 0.6.0.3.-работает только для адаптеров-файл добавляется для всех панелей подчиненных.
        /// добавляется 1 файл (8 страниц, 32 байт)
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="address"></param>
        /// <param name="file"></param>
        static public void AddForMessageTom(CfgDataSet srvdata, ulong address, byte[][][] file)//0.6.0.3
        {
            // The adapter row's key is the panel address shifted left by 8 plus
            // RESERVE_DEVICE_ADDRESS_DELTA. Without such a row, slot 5 is left as it was.
            CfgDataSet.ariadnaRow ariadnadeviceswow = srvdata.ariadna.FindByaddress((address << 8) + RESERVE_DEVICE_ADDRESS_DELTA);
            if (ariadnadeviceswow != null)
            {
                file[5] = new byte[8][]; //8 однобайтовых страниц 

                CfgDataSet.ariadna_bindRow[] items = ariadnadeviceswow.Getariadna_bindRows();
                if (items != null)
                {
                    byte va, vb;
                    foreach (CfgDataSet.ariadna_bindRow r1 in items)
                    {
                        // Each bind maps a fire zone to its alarm zone at page fire_zone/32, byte
                        // fire_zone%32; for example, fire_zone 45 writes page 1, byte 13. Only
                        // fire zones below 256 fall within the 8 pages. A later bind for the same
                        // fire zone overwrites the earlier one, and pages with no bind stay null.
                        va = (byte)(r1.fire_zone / 32);
                        if (file[5][va] == null) file[5][va] = new byte[32];
                        vb = (byte)(r1.fire_zone % 32);
                        file[5][va][vb] = r1.alarm_zone;
                    }


                }
            }
        }

        /// <summary> Добавляет TOM  8. Таблица адаптеров ПСИ/ПИ отправляющий устройств
        /// 0.6.0.3.-работает только для адаптеров-файл добавляется для всех панелей подчиненных.
        /// добавляется 1 файл (8 страниц, 32 байт)
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="address"></param>
        /// <param name="file"></param>
        static public void AddCommutatirToms(CfgDataSet srvdata, ulong address, byte[][][] file)//0.6.0.3  
        {
            // Builds one tom per commutator row of this panel. Each tom has a header page plus two
            // pages for every identifier with a nonzero IdParam, and each identifier page pair can
            // carry that identifier's SNMP events.
            try
            {
                CfgDataSet.ph_CommutatorRow[] Commutator_row = null;
                Commutator_row = (CfgDataSet.ph_CommutatorRow[])srvdata.ph_Commutator.Select(string.Format("address={0}", address));
                if (Commutator_row != null && Commutator_row.Length > 0)
                {
                    PelreVikMain.AddUserLogEntry(string.Format("Число коммуникаторов {0}", Commutator_row.Length));
                    for (int i = 0; i < Commutator_row.Length; i++)
                    {
                        //индекс для матрицы... 75-65+10=20 значит Т21!!! локальный для панели!!!
                        int ntom = Commutator_row[i].commutator_address - 'A' + 10;
                        int Kol_row = 1;// первая строка общая для всех коммутаторов
                        CfgDataSet.ph_CommutatorIDRow[] Commutator_ID_row = null;
                        Commutator_ID_row = (CfgDataSet.ph_CommutatorIDRow[])srvdata.ph_CommutatorID.Select(string.Format("address={0} AND commutator_address={1} AND IdParam  <> 0", address, Commutator_row[i].commutator_address));
                        if (Commutator_ID_row != null && Commutator_ID_row.Length > 0)
                        {
                            // Each identifier adds two pages, so three identifiers give 1 + 6 = 7
                            // pages.
                            Kol_row += 2 * Commutator_ID_row.Length;

                        }
                        PelreVikMain.AddUserLogEntry(string.Format("Число идентификаторов {1} для коммуникатора {0} ntom {2} kol_str {3}", Commutator_row[i].commutator_address, Commutator_ID_row.Length, ntom + 1, Kol_row));

                        // Header page (15 bytes): byte 0 is the commutator letter, the IP is
                        // passed to SetIPAdress at offset 1, and bytes 5–14 take the first ten
                        // Community bytes. A Community shorter than ten bytes throws; the outer
                        // catch logs it, and the remaining commutators are not built.
                        file[ntom] = new byte[Kol_row][];
                        file[ntom][0] = new byte[15];
                        for (int n = 0; n < 15; n++)
                            file[ntom][0][n] = 0;
                        file[ntom][0][0] = Commutator_row[i].commutator_address;
                        SetIPAdress(file, ntom, 0, 1, Commutator_row[i].IPAdres);
                        for (int n = 5; n < 15; n++)
                        {
                            file[ntom][0][n] = Commutator_row[i].Community[n - 5];
                        }
                        for (int n = 0; n < Commutator_ID_row.Length; n++)
                        {
                            // Identifier n uses page 1+2n for its ObjectID, truncated to 32 bytes.
                            // Page 2+2n (26 bytes) holds IdParam at byte 0, followed by the
                            // identifier's events.
                            file[ntom][1 + 2 * n] = new byte[32];
                            file[ntom][1 + 2 * n + 1] = new byte[26];
                            for (int t = 0; t < 26; t++)
                                file[ntom][1 + 2 * n + 1][t] = 0;
                            int k = 32;
                            if (Commutator_ID_row[n].ObjectID.Length < 32)
                                k = Commutator_ID_row[n].ObjectID.Length;
                            for (int t = 0; t < k; t++)
                            {
                                file[ntom][1 + 2 * n][t] = (Commutator_ID_row[n].ObjectID[t]);
                            }
                            file[ntom][1 + 2 * n + 1][0] = Commutator_ID_row[n].IdParam;
                            CfgDataSet.ph_CommutatorEventRow[] Commutator_Event_row = null;
                            // Events are matched by panel address, commutator and numberID, and
                            // rows with Event 0 are skipped.
                            Commutator_Event_row = (CfgDataSet.ph_CommutatorEventRow[])srvdata.ph_CommutatorEvent.Select(string.Format("address={0} AND commutator_address={1}  AND numberID={2}   AND Event <> 0", address, Commutator_ID_row[n].commutator_address, Commutator_ID_row[n].numberID));// 0.7.12n
                            if (Commutator_Event_row != null && Commutator_Event_row.Length > 0)
                            {
                                PelreVikMain.AddUserLogEntry(string.Format("Число событий {4} для идентификатора {1} для коммуникатора {0} ntom {2} kol_str {3}", Commutator_row[i].commutator_address, Commutator_ID_row[n].numberID, ntom + 1, Kol_row, Commutator_Event_row.Length));

                                for (int j = 0; j < Commutator_Event_row.Length; j++)
                                {
                                    // Event j takes five bytes starting at 5j+1: four SNMPEvent
                                    // bytes, then the Event code. For example, event 2 uses bytes
                                    // 11–15. The 26-byte page holds five events (bytes 1–25); a
                                    // sixth would index past the page and end the method through
                                    // the outer catch.
                                    int m2 = 5 * j + 1;
                                    for (int t = 0; t < 4; t++)
                                        file[ntom][1 + 2 * n + 1][m2 + t] = Commutator_Event_row[j].SNMPEvent[t];

                                    file[ntom][1 + 2 * n + 1][m2 + 4] = Commutator_Event_row[j].Event;


                                }
                            }

                        }
                    }
                }
                else
                {
                    PelreVikMain.AddUserLogEntry(" нет коммутаторов");
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; toms already written for earlier commutators remain in
                // the array.
                PelreVikMain.AddException(ex);
            }
        }//0.6.0.3

        /// <summary> 
        /// Добавляет TOM 10. Данные встроенных адаптеров для ПСИ/ПИ
        /// 0.6.0.3
        /// 0.7.5. Режим посылки запросов//0.7.12n
        /// 0.7.7. сохранение и через плату перепикета 10. Данные встроенных адаптеров для ПСИ/ПИ
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="address"></param>
        /// <param name="file"></param>
        static public void AddMsiToms(CfgDataSet srvdata, ulong address, byte[][][] file)
        {
            try
            {
                // Builds slot 33 (port settings of the built-in adapter) and slot 34 (zone bitmaps
                // plus code and command tables). Both are built only when the panel row exists and
                // portNum1 is not 0xff.
                PelreVikMain.AddUserLogEntry(string.Format("AddMsiToms"));
                CfgDataSet.ph_panelRow srvdatar = srvdata.ph_panel.FindByaddress(address);
                if (srvdatar != null)
                {

                    byte byteVar;
                    System.Exception ex;
                    // Each read below probes one field; when a read throws, a default is written
                    // back into the dataset row. The defaults are portNum1 0xff, modbusAdres1 1,
                    // rateFlag1 2, stopBit1 0, parity1 1, id1 0, flagAnswer1 0, offsetDataMaster1
                    // 0 and offsetDataSlave1 10.
                    try//0.7.5
                    {
                        byteVar = srvdatar.portNum1;
                    }
                    catch (Exception ex1)
                    {
                        ex = ex1;//0.5.16a
                        srvdatar.portNum1 = (byte)0xff;
                    }
                    try//0.7.5
                    {
                        byteVar = srvdatar.modbusAdres1;
                    }
                    catch (Exception ex1)
                    {
                        ex = ex1;//0.5.16a
                        srvdatar.modbusAdres1 = (byte)0x01;
                    }
                    try//0.7.5
                    {
                        byteVar = srvdatar.rateFlag1;
                    }
                    catch (Exception ex3)
                    {
                        ex = ex3;//0.5.16a
                        srvdatar.rateFlag1 = (byte)0x02;
                    }
                    try//0.7.5
                    {
                        byteVar = srvdatar.stopBit1;
                    }
                    catch (Exception ex4)
                    {
                        ex = ex4;//0.5.16a
                        srvdatar.stopBit1 = (byte)0x00;
                    }
                    try//0.7.5
                    {
                        byteVar = srvdatar.parity1;
                    }
                    catch (Exception ex5)
                    {
                        ex = ex5;//0.5.16a
                        srvdatar.parity1 = (byte)0x01;
                    }
                    try//0.7.5
                    {
                        byteVar = srvdatar.id1;
                    }
                    catch (Exception ex7)
                    {
                        ex = ex7;//0.5.16a
                        srvdatar.id1 = (byte)0x00;
                    }

                    try//0.7.5
                    {
                        byteVar = srvdatar.flagAnswer1;
                    }
                    catch (Exception ex11)
                    {
                        ex = ex11;//0.5.16a
                        srvdatar.flagAnswer1 = (byte)0x00;
                    }
                    int byteVar1;
                    try//0.7.5
                    {
                        byteVar1 = srvdatar.offsetDataMaster1;
                    }
                    catch (Exception ex21)
                    {
                        ex = ex21;//0.5.16a
                        srvdatar.offsetDataMaster1 = 0;
                    }
                    try//0.7.5
                    {
                        byteVar1 = srvdatar.offsetDataSlave1;
                    }
                    catch (Exception ex21)
                    {
                        ex = ex21;//0.5.16a
                        srvdatar.offsetDataSlave1 = 10;
                    }

                    // A portNum1 of 0xff, including the default assigned above, skips both toms
                    // and only logs a message.
                    if (srvdatar.portNum1 != (byte)0xff)
                    {
                        PelreVikMain.AddUserLogEntry(string.Format("порт встроенного адаптера {0} {1}", srvdatar.portNum1, mdf_port5));
                        CfgDataSet.modbus_filter_zone1Row[] CfgDataSet_modbus_filter_zone1Rows = null;
                        // One filter (address 1, adapter_address equal to the panel address, port
                        // mdf_port5) selects the zone, code and command rows used below.
                        string srtfilter = string.Format("address={0} AND adapter_address={1} AND port='{2}'", 1, address, mdf_port5);
                        CfgDataSet_modbus_filter_zone1Rows = (CfgDataSet.modbus_filter_zone1Row[])srvdata.modbus_filter_zone1.Select(srtfilter, "number ASC");
                        StringBuilder sb = new StringBuilder(string.Format("Зоны для adress {0} адаптер  {1} port {2}:", 1, address, mdf_port5));
                        if (CfgDataSet_modbus_filter_zone1Rows != null)
                            for (int i = 0; i < CfgDataSet_modbus_filter_zone1Rows.Length; i++)
                                if (CfgDataSet_modbus_filter_zone1Rows[i].InModBus || CfgDataSet_modbus_filter_zone1Rows[i].OutModBus || CfgDataSet_modbus_filter_zone1Rows[i].OutCommandModBus)
                                    sb.AppendFormat(" {0} InModBus {1} OutModBus {2} OutCommandModBus {3}", CfgDataSet_modbus_filter_zone1Rows[i].number, CfgDataSet_modbus_filter_zone1Rows[i].InModBus, CfgDataSet_modbus_filter_zone1Rows[i].OutModBus, CfgDataSet_modbus_filter_zone1Rows[i].OutCommandModBus);
                        PelreVikMain.AddUserLogEntry(sb.ToString());

                        // InitConvertTablePU fills ConvertTablePU with the Modbus-to-ZB code map
                        // used by the code tables below.
                        SortedList<byte, byte> ConvertTablePU = new SortedList<byte, byte>();//0.7.12
                        SortedList<byte, byte> ConvertTablePUReverse = InitConvertTablePU(ConvertTablePU);

                        CfgDataSet.modbus_filter_cod1Row[] CfgDataSet_modbus_filter_cod1Rows = null;
                        CfgDataSet_modbus_filter_cod1Rows = (CfgDataSet.modbus_filter_cod1Row[])srvdata.modbus_filter_cod1.Select(srtfilter, "cod ASC");

                        SortedList<byte, byte> ConvertCommandTablePU = new SortedList<byte, byte>();//0.7.12
                        InitConvertCommandTablePU(ConvertCommandTablePU);

                        CfgDataSet.modbus_filter_command1Row[] CfgDataSet_modbus_filter_command1Rows = null;
                        CfgDataSet_modbus_filter_command1Rows = (CfgDataSet.modbus_filter_command1Row[])srvdata.modbus_filter_command1.Select(srtfilter, "ModBusCommand ASC");

                        // Tom 33 has a single page of MaxBunsInputForAdapter bytes, which must be
                        // at least 11 for these fields. Layout: 0 port, 1 Modbus address, 2 rate
                        // flag, 3 stop bits, 4 parity, 5 id, 6 answer flag, 7–8 slave offset and
                        // 9–10 master offset, each offset low byte first. The default slave offset
                        // of 10 gives 10 and then 0.
                        int ntom = 33;
                        int Kol_row = 1;
                        file[ntom] = new byte[Kol_row][];
                        file[ntom][0] = new byte[MaxBunsInputForAdapter];//0.7.7
                        for (int i = 0; i < MaxBunsInputForAdapter; i++)
                            file[ntom][0][i] = 0x00;////0.7.5
                        file[ntom][0][0] = srvdatar.portNum1;
                        file[ntom][0][1] = srvdatar.modbusAdres1;
                        file[ntom][0][2] = srvdatar.rateFlag1;
                        file[ntom][0][3] = srvdatar.stopBit1;
                        file[ntom][0][4] = srvdatar.parity1;
                        file[ntom][0][5] = srvdatar.id1;
                        file[ntom][0][6] = srvdatar.flagAnswer1;//0.7.5
                        file[ntom][0][7] = (byte)(srvdatar.offsetDataSlave1 % 256);//0.7.7
                        file[ntom][0][8] = (byte)(srvdatar.offsetDataSlave1 / 256);
                        file[ntom][0][9] = (byte)(srvdatar.offsetDataMaster1 % 256);
                        file[ntom][0][10] = (byte)(srvdatar.offsetDataMaster1 / 256);


                        ntom = 34;
                        // Only 32 of the 64 pages are created: 0–3 and 24–27 (zone In/Out
                        // bitmaps), 8–15 and 32–39 (code tables for the two directions), and 48–55
                        // (command table); the rest stay null. For example, i = 1 and j = 1
                        // creates pages 25, 33, 37 and 53.
                        Kol_row = 64;// 4*2*2 таблицы коэффициента
                        file[ntom] = new byte[Kol_row][];
                        int j1 = 0; int j2 = 0;
                        for (int i = 0; i <= 3; i++)
                            for (int j = 0; j <= 1; j++)
                            {

                                j1 = i + j * 24;
                                file[ntom][j1] = new byte[32];
                                for (int n = 0; n < 32; n++)
                                    file[ntom][j1][n] = 0;

                                for (int k = 0; k <= 1; k++)
                                {
                                    j2 = i + 8 + k * 4 + j * 24;
                                    file[ntom][j2] = new byte[32];
                                    for (int n = 0; n < 32; n++)
                                        file[ntom][j2][n] = 0;
                                }

                                j2 = i + 48 + j * 4;
                                file[ntom][j2] = new byte[32];
                                for (int n = 0; n < 32; n++)
                                    file[ntom][j2][n] = 0;
                            }

                        if (CfgDataSet_modbus_filter_zone1Rows != null && CfgDataSet_modbus_filter_zone1Rows.Length > 0)
                        {
                            for (int i = 0; i < CfgDataSet_modbus_filter_zone1Rows.Length; i++)
                            {
                                if (CfgDataSet_modbus_filter_zone1Rows[i].InModBus || CfgDataSet_modbus_filter_zone1Rows[i].OutModBus)
                                {
                                    // A zone number selects one bit: page number/256, byte
                                    // (number%256)/8, bit number%8. For example, zone 300 sets bit
                                    // 4 of byte 5 in page 1 for In and in page 25 for Out. Only
                                    // zones below 1024 fall into the created bitmap pages.
                                    byte page_row = (byte)(CfgDataSet_modbus_filter_zone1Rows[i].number / 256);
                                    byte kol_abonent_in_tble = (byte)((CfgDataSet_modbus_filter_zone1Rows[i].number % 256) / 8);//количество номеров зон в таблице
                                    byte kol_abonent_out_tble = (byte)((CfgDataSet_modbus_filter_zone1Rows[i].number % 256) % 8);
                                    j1 = page_row;
                                    j2 = 24 + page_row;
                                    if (CfgDataSet_modbus_filter_zone1Rows[i].InModBus)
                                    {
                                        SETBIT(ref file[ntom][j1][kol_abonent_in_tble], kol_abonent_out_tble);
                                    }
                                    if (CfgDataSet_modbus_filter_zone1Rows[i].OutModBus)
                                    {
                                        SETBIT(ref file[ntom][j2][kol_abonent_in_tble], kol_abonent_out_tble);
                                    }
                                }
                            }
                        }

                        if (CfgDataSet_modbus_filter_cod1Rows != null && CfgDataSet_modbus_filter_cod1Rows.Length > 0)
                        {
                            for (int i = 0; i < CfgDataSet_modbus_filter_cod1Rows.Length; i++)
                            {
                                if (CfgDataSet_modbus_filter_cod1Rows[i].InModBus || CfgDataSet_modbus_filter_cod1Rows[i].OutModBus)
                                {
                                    byte cod = CfgDataSet_modbus_filter_cod1Rows[i].cod;
                                    byte code_user = CfgDataSet_modbus_filter_cod1Rows[i].code_user;
                                    byte code_user_convert = 0;
                                    // A cod missing from ConvertTablePU makes the indexer throw.
                                    // The exception is logged and code_user_convert stays 0, which
                                    // also suppresses the Out entry below.
                                    try//0.7.11
                                    {
                                        code_user_convert = ConvertTablePU[cod];
                                    }
                                    catch (Exception ex31)
                                    {
                                        ex = ex31;
                                        PelreVikMain.AddUserLogEntry(string.Format("Невозможно выполнить преобразование типа из MB {0} в ZB", cod));
                                        PelreVikMain.AddException(ex);
                                    }
                                    byte kol_abonent_in_tble = 0;
                                    byte kol_abonent_out_tble = 0;
                                    // The In entry is indexed by the converted code (page 8 +
                                    // convert/32, byte convert%32) and holds code_user. The Out
                                    // entry is indexed by the Modbus code (page 32 + cod/32) and
                                    // holds the converted code. For example, cod 70 converting to
                                    // 40 writes code_user at page 9 byte 8, and writes 40 at page
                                    // 34 byte 6.
                                    if (CfgDataSet_modbus_filter_cod1Rows[i].InModBus && cod != 0)
                                    {
                                        kol_abonent_in_tble = (byte)(code_user_convert / 32);
                                        kol_abonent_out_tble = (byte)(code_user_convert % 32);//0.7.12
                                        file[ntom][kol_abonent_in_tble + 8][kol_abonent_out_tble] = code_user;
                                    }
                                    if (CfgDataSet_modbus_filter_cod1Rows[i].OutModBus && code_user_convert != 0)
                                    {
                                        kol_abonent_in_tble = (byte)(cod / 32);
                                        kol_abonent_out_tble = (byte)(cod % 32);//0.7.12
                                        file[ntom][kol_abonent_in_tble + 32][kol_abonent_out_tble] = code_user_convert;
                                    }
                                }
                            }
                        }

                        if (CfgDataSet_modbus_filter_command1Rows != null && CfgDataSet_modbus_filter_command1Rows.Length > 0)
                        {
                            for (int i = 0; i < CfgDataSet_modbus_filter_command1Rows.Length; i++)
                            {
                                if (CfgDataSet_modbus_filter_command1Rows[i].OutCommandModBus)
                                {
                                    byte cod = CfgDataSet_modbus_filter_command1Rows[i].ModBusCommand;
                                    // A command missing from ConvertCommandTablePU throws here
                                    // without a local catch. The outer catch ends the method,
                                    // leaving tom 34 partly filled. Entries go to page 48 +
                                    // cod/32, byte cod%32; for example, command 5 goes to page 48,
                                    // byte 5.
                                    byte code_user = ConvertCommandTablePU[cod];
                                    byte kol_abonent_in_tble = 0;
                                    byte kol_abonent_out_tble = 0;
                                    kol_abonent_in_tble = (byte)(cod / 32);
                                    kol_abonent_out_tble = (byte)(cod % 32);
                                    file[ntom][kol_abonent_in_tble + 48][kol_abonent_out_tble] = code_user;
                                }
                            }
                        }
                    }
                    else
                    {
                        PelreVikMain.AddUserLogEntry(" нет встроенного адаптера");
                    }
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }//0.6.0.3
        /// <summary> Формирует таблицу тома
        /// 0.6.0.3
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="address"></param>
        /// <param name="file"></param>
        /// <param name="devList"></param>
        /// <returns>true - ошибки были</returns>
        static public bool AddIPOpisTom(CfgDataSet srvdata, ulong address, byte[][][] file, List<CfgDataSet.devicesRow> devList, ref string listAdrForerror_interface_param)//0.6.0.3  
        {
            bool isOshibka = false;
            // Page 0 of slot 6 holds this panel's settings, and subordinate devices follow two per
            // page. For 3 devices, k_Notecard = (3-1)/2 + 2 = 3, so pages 1 and 2 are built, and
            // k_item = (3-1)%2 + 1 = 1, so page 2 holds one device. With no devices, only page 0
            // is built.
            int k_Notecard = devList.Count > 0 ? ((devList.Count - 1) / 2 + 2) : 1;//количество открток
            int k_item = devList.Count > 0 ? ((devList.Count - 1) % 2 + 1) : 0;//количество итемов последней открытки
            int kol_item_on_notecard = 0;//количество итемов на открытке
            file[6] = new byte[34][];

            int k = 0;
            CfgDataSet.tcp_ipRow srvdata_row = null;
            CfgDataSet.tcp_ipRow devdata_row = null;
            //сеть 1 уровня
            srvdata_row = srvdata.tcp_ip.FindByaddress(address);
            // Page 0 layout: 0–3 IpAdresDown, 4–7 MaskaDown and 8–11 ShlusDown (the offsets passed
            // to SetIPAdress), then PortIn at 12–13 and PortOut at 14–15, each low byte first.
            file[6][0] = new byte[16];
            if (srvdata_row != null)
            {
                SetIPAdress(file, 6, 0, 0, srvdata_row.IpAdresDown);
                SetIPAdress(file, 6, 0, 4, srvdata_row.MaskaDown);
                SetIPAdress(file, 6, 0, 8, srvdata_row.ShlusDown);
                file[6][0][12] = (byte)(srvdata_row.PortIn % 256);
                file[6][0][13] = (byte)(srvdata_row.PortIn / 256);
                file[6][0][14] = (byte)(srvdata_row.PortOut % 256);
                file[6][0][15] = (byte)(srvdata_row.PortOut / 256);//0.6.0.8a
                // An IP whose four bytes are all 0 or all 0xff counts as unset. The error flag is
                // raised and the address is appended to listAdrForerror_interface_param, but the
                // page is still kept.
                if ((file[6][0][0] == 0 && file[6][0][1] == 0 && file[6][0][2] == 0 && file[6][0][3] == 0
                    || file[6][0][0] == 0xff && file[6][0][1] == 0xff && file[6][0][2] == 0xff && file[6][0][3] == 0xff))
                {
                    isOshibka = true;
                    PelreVikMain.AddUserLogEntry(string.Format("для {0:x} не заданы настройки сети {1}", address, file[6][0][0]));
                    listAdrForerror_interface_param += string.Format(" {0:x},", GetAddressString(address));
                }
            }
            else
            {
                // Without a tcp_ip row, the whole page is filled with 0xff and reported as an
                // error.
                for (int t = 0; t < 16; t++)
                    file[6][0][t] = 0xff;
                isOshibka = true;
                PelreVikMain.AddUserLogEntry(string.Format("для {0:x} не заданы настройки сети", address));
                listAdrForerror_interface_param += string.Format(" {0:x},", GetAddressString(address));
            }

            for (int i = 1; i < k_Notecard; i++)//нулевая заполнена выше!
            {
                // Each 30-byte page holds two 15-byte slots at offsets 0 and 15. In each slot,
                // byte 0 is the low byte of the device address, followed by the IP at +1, mask at
                // +5 and gateway at +9; bytes 13–14 stay zero.
                file[6][i] = new byte[30];
                kol_item_on_notecard = i != k_Notecard - 1 ? 2 : k_item;
                for (int j = 0; j < 2; j++)//количество итемов на открытке 2
                {
                    if (j < kol_item_on_notecard)
                    {
                        devdata_row = srvdata.tcp_ip.FindByaddress(devList[k].address);
                        if (devdata_row != null)
                        {
                            file[6][i][j * 15 + 0] = (byte)(devdata_row.address % 256);
                            SetIPAdress(file, 6, i, j * 15 + 1, devdata_row.IPAdres);
                            SetIPAdress(file, 6, i, j * 15 + 5, devdata_row.Maska);
                            SetIPAdress(file, 6, i, j * 15 + 9, devdata_row.Shlus);
                            if ((file[6][i][j * 15 + 1] == 0 && file[6][i][j * 15 + 2] == 0 
                            && file[6][i][j * 15 + 3] == 0 && file[6][i][j * 15 + 4] == 0
                            || file[6][i][j * 15 + 1] == 0xff && file[6][i][j * 15 + 2] == 0xff
                            && file[6][i][j * 15 + 3]  == 0xff && file[6][i][j * 15 + 4]  == 0xff))
                            {
                                isOshibka = true;
                                PelreVikMain.AddUserLogEntry(string.Format("для {0:x} не заданы настройки сети {1}", devList[k].address,file[6][i][j * 15 + 1]));
                                listAdrForerror_interface_param += string.Format(" {0:x},", GetAddressString(devList[k].address));
                            }
                        }
                        else
                        {
                            // A device with no tcp_ip row is filled with 0xff from its slot start
                            // up to RESERVE_DEVICE_ADDRESS_DELTA and counted as an error. An
                            // unused second slot on the last page gets the same fill but is not
                            // counted as an error.
                            for (int l = 15 * j; l < RESERVE_DEVICE_ADDRESS_DELTA; l++)
                                file[6][i][l] = 0xff;
                            PelreVikMain.AddUserLogEntry(string.Format("для {0:x} не заданы настройки сети", devList[k].address));
                            isOshibka = true;
                            listAdrForerror_interface_param += string.Format(" {0:x},", GetAddressString(devList[k].address));
                        }
                    }
                    else
                    {
                        for (int l = 15 * j; l < RESERVE_DEVICE_ADDRESS_DELTA; l++)
                            file[6][i][l] = 0xff;
                    }
                    // k advances only for filled slots, so devList is consumed in order, two
                    // devices per page.
                    if (j < kol_item_on_notecard) k++;

                }
            }
            // Page 33 is written only when other devices with addresses 1–255 exist and this panel
            // has a tcp_ip row. Its layout is 0–3 IPServiseAdres, 4–7 AdjacentIP and 8–11
            // MaskaDown.
            String strfilter = "(address < 256) AND (address > 0) AND NOT (address = " + address.ToString() + ")";
            CfgDataSet.devicesRow[] strdevices = (CfgDataSet.devicesRow[])srvdata.devices.Select(strfilter);
            if (strdevices != null && strdevices.Length > 0)
            {
                if (srvdata_row != null)
                {
                    file[6][33] = new byte[12];
                    SetIPAdress(file, 6, 33, 0, srvdata_row.IPServiseAdres);
                    SetIPAdress(file, 6, 33, 4, srvdata_row.AdjacentIP);
                    SetIPAdress(file, 6, 33, 8, srvdata_row.MaskaDown);
                }
            }
            // Returns true if any checked address was unset; the messages are appended to whatever
            // the caller's string already held.
            return isOshibka;
        }
        /// <summary> Добавляет TOM 0.5.x
        /// 0.6.0.3
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="address"></param>
        /// <param name="file"></param>
        /// <param name="devList"></param>
        /// <returns>true - ошибки были</returns>
        static public bool AddBroadCastTom(CfgDataSet srvdata, ulong address, byte[][][] file, List<CfgDataSet.devicesRow> devList, ref string listAdrForerror_interface_param)//0.6.0.3
        {
            CfgDataSet.tcp_ipRow srvdata_row = null;
            bool isOshibka = false;
            srvdata_row = srvdata.tcp_ip.FindByaddress(address);
            // Without a tcp_ip row or a device list, only a log entry is made, nothing is written
            // and false is returned.
            if (srvdata_row != null && devList != null)
            {
                List<UInt32> broadcastIP = new List<UInt32>();
                MainForm.broadcastListForming(srvdata, address, devList, broadcastIP);
                if (broadcastIP != null && broadcastIP.Count > 0)
                {
                    int kolFirst = 1;

                    // The page has room for six 4-byte addresses. More than six is flagged as an
                    // error and the extra addresses are dropped; for example, 8 entries store the
                    // first 6 at offsets 0, 4 and so on up to 20.
                    int kolLast = broadcastIP.Count > 6 ? 6 : broadcastIP.Count;
                    if (broadcastIP.Count > 6)
                    {
                        PelreVikMain.AddUserLogEntry(string.Format("для {0:x} число подсетей >6", address));
                        isOshibka = true;
                        listAdrForerror_interface_param += string.Format(" {0:x} число подсетей >6,", GetAddressString(address));
                    }

                    // Slot 7 is a single zero-filled 24-byte page, so unused positions read as 0.
                    // An empty broadcast list leaves slot 7 as it was and is not an error.
                    file[7] = new byte[kolFirst][];

                    file[7][0] = new byte[24];
                    for (int n = 0; n < 24; n++)
                        file[7][0][n] = 0;

                    for (int n = 0; n < kolLast; n++)
                    {
                        SetIPAdressReverse(file, 7, 0, n * 4, broadcastIP[n]);
                    }
                }
            }
            else
            {
                PelreVikMain.AddUserLogEntry(" нет подчиненных или не заданы интерфейсеык параметры");
            }
            return isOshibka;
        }

        /// <summary> формирование таблицы подчиненных Slave 0.6.0.3
        /// 
        /// </summary>
        /// <param name="srvdata"></param>
        /// <param name="file"></param>
        /// <param name="arrLst"></param>
        /// <param name="n_tom_beg"></param>
        /// <param name="n_str_t3_base"></param>
        /// <param name="begTomReset"></param>
        static public void AddTableModbusSlaveTom(CfgDataSet srvdata, byte[][][] file, List<ElemForSort> arrLst, int n_tom_beg, int n_str_t3_base,byte begTomReset)
        {
            // Writes one 16-byte record per arrLst entry into toms n_tom_beg..n_tom_beg+7, two
            // records per page. It indexes those records by event code in slot 2, starting at page
            // n_str_t3_base, and sets reset bits in toms begTomReset-1 (fire) and begTomReset
            // (fault). None of these pages are allocated here.
            bool isFireReset = false;
            bool isFaultReset = false;
            DEVICES srvDevicesType = DEVICES.UNKNOWN;
            CfgDataSet.devicesRow devrow = null;
            int i = 0;
            int j = 0;
            int n = 0;
            int ntom = n_tom_beg;
            int[] v4 = null;
            v4 = new int[2];
            int nstr = 0;
            // Count_event counts the entries in the current run of equal codes, and start is the
            // list index of the run's first entry. kod_prew is the previous entry's code, 0 before
            // the first entry.
            int Count_event = 1;
            int start = 0;
            byte kod_prew = 0;
            // The index records only contiguous runs, so arrLst is expected to be grouped by
            // elem_one[0]. A code appearing in two separate runs has its index entry overwritten
            // by the later run.
            for (i = 0; i < arrLst.Count; i++)
            {
                if (arrLst[i].elem_one[0] == kod_prew)
                {
                    Count_event++;
                }
                // A run closes when the code changes or at the last entry. Its index entry is in
                // slot 2 at page n_str_t3_base + code/8, offset (code%8)*4: bytes 0–1 hold the
                // count and bytes 2–3 the start index, high byte first. For example, code 0x13
                // uses page base+2, offset 12.
                if (arrLst[i].elem_one[0] != kod_prew && kod_prew != 0 || i == arrLst.Count - 1)
                {
                    // n is the record offset within the current page; it is saved here because the
                    // index write reuses it, and restored afterwards.
                    int nEntry = n;

                    // When the last entry starts a new code, that code's one-entry run is recorded
                    // here (count 1, start i) before the previous run is closed.
                    if (arrLst[i].elem_one[0] != kod_prew && kod_prew != 0 && i == arrLst.Count - 1)
                    {
                        j = arrLst[i].elem_one[0] / 8;
                        n = (arrLst[i].elem_one[0] % 8) * 4;
                        file[2][j + n_str_t3_base][n + 1] = 1;
                        file[2][j + n_str_t3_base][n] = 0;
                        file[2][j + n_str_t3_base][n + 3] = (byte)(i % 256);
                        file[2][j + n_str_t3_base][n + 2] = (byte)(i / 256);
                    }
                    // For a list with a single entry, kod_prew is still 0, so the entry's own code
                    // is used.
                    if (kod_prew == 0) kod_prew = arrLst[i].elem_one[0];
                    j = kod_prew / 8;
                    n = (kod_prew % 8) * 4;
                    file[2][j + n_str_t3_base][n + 1] = (byte)(Count_event % 256);
                    file[2][j + n_str_t3_base][n] = (byte)(Count_event / 256);
                    file[2][j + n_str_t3_base][n + 3] = (byte)(start % 256);
                    file[2][j + n_str_t3_base][n + 2] = (byte)(start / 256);
                    start = i;
                    Count_event = 1;
                    n = nEntry;

                }
                byte[] v5 = StaticFunction.getAddressFields(arrLst[i].st_row.event_device_address);

                // For a non-adapter entry under an adapter with a nonzero event device address,
                // the adapter address goes into the first zero among v5[1], v5[2] and v5[3].
                if (!arrLst[i].st_row.isadapter && arrLst[i].st_row.up_adapter_address != 0)
                {
                    if (arrLst[i].st_row.event_device_address != 0)
                    {
                        if (v5[1] == 0) v5[1] = arrLst[i].st_row.up_adapter_address;
                        else if (v5[2] == 0) v5[2] = arrLst[i].st_row.up_adapter_address;
                        else if (v5[3] == 0) v5[3] = arrLst[i].st_row.up_adapter_address;
                    }
                }
                isFireReset = isFireFaultResetKode(true, arrLst[i].elem_one[0]);
                isFaultReset = isFireFaultResetKode(false, arrLst[i].elem_one[0]);

                // If the event device has no devices row, srvDevicesType keeps the previous
                // entry's value (UNKNOWN for the first entry).
                devrow = srvdata.devices.FindByaddress(arrLst[i].st_row.event_device_address);
                if (devrow != null)
                {
                    srvDevicesType = GetCodeByTypeStringP(devrow.type);
                    PelreVikMain.AddUserLogEntry(string.Format("AddTableModbusSlaveTom->typ {0} {1}", devrow.type, srvDevicesType));
                }


                // Reset bits are addressed by st_row.address: page address/256, byte
                // (address%256)/8, bit address%8. For example, address 300 sets bit 4 of byte 5 on
                // page 1 of the fire tom, the fault tom, or both.
                v4[0] = (int)(arrLst[i].st_row.address / 256);
                v4[1] = (int)((arrLst[i].st_row.address % 256) / 8);
                byte kod = (byte)((arrLst[i].st_row.address % 256) % 8);
                byte bV1 = 0;
                if (isFireReset)
                {

                    bV1 = file[begTomReset - 1][v4[0]][v4[1]];
                    SETBIT(ref bV1, kod);
                    file[begTomReset - 1][v4[0]][v4[1]] = bV1;
                }
                if (isFaultReset)
                {

                    bV1 = file[begTomReset][v4[0]][v4[1]];
                    SETBIT(ref bV1, kod);
                    file[begTomReset][v4[0]][v4[1]] = bV1;
                }

                PelreVikMain.AddUserLogEntry(string.Format("AddTableModbusSlaveTom->n_tom {0} n_str {1} cod {2:x} isfire {3} isfault {4} смещение {10} адрес в device {5:x} тип {6} номер  (от 0) страница {7} байт {8} бит {9} ", ntom, nstr, arrLst[i].elem_one[0], isFireReset, isFaultReset, arrLst[i].st_row.event_device_address, srvDevicesType, v4[0], v4[1], kod, arrLst[i].st_row.address));

                // Record layout from offset n: 0 event code, 1–4 v5[3], v5[2], v5[1], v5[0], 5
                // address_A1, 6 address_A0, 7–8 zero, 9 (address/256)%256, 10 address%256, 11
                // device type code, 12, 13 and 15 zero.
                file[ntom][nstr][n + 0] = arrLst[i].elem_one[0];//0-7 адрес устройства события//0.7.7 
                file[ntom][nstr][n + 3] = v5[1];//1 - байт point address (address high) 
                file[ntom][nstr][n + 2] = v5[2];//2 - байт (address up)
                file[ntom][nstr][n + 1] = v5[3];//3 - байт (address low)
                file[ntom][nstr][n + 4] = v5[0];//4 - индекс в таблице ULONG
                file[ntom][nstr][n + 5] = arrLst[i].st_row.address_A1;//5-АLOW индекс в таблице ULONG
                file[ntom][nstr][n + 6] = arrLst[i].st_row.address_A0;//6-АHIGH индекс в таблице ULONG
                file[ntom][nstr][n + 8] = (byte)0;// 8 - только для коммутатора! 7 - ULONG indexPar 
                file[ntom][nstr][n + 7] = (byte)0;// 8 - только для коммутатора! 7 - ULONG indexPar 
                file[ntom][nstr][n + 10] = (byte)(arrLst[i].st_row.address % 256);//9 - number 10 //0.6.11 индекс в файле mdb//0.7.12b
                file[ntom][nstr][n + 9] = (byte)((arrLst[i].st_row.address / 256) % 256);//10 - shleif 11 //0.6.11
                file[ntom][nstr][n + 11] = (byte)srvDevicesType;
                file[ntom][nstr][n + 12] = (byte)0;//11-номер зоны Type 12 // 0.6.11  
                file[ntom][nstr][n + 13] = (byte)0;//0.6.11 // 0.6.11
                file[ntom][nstr][n + MaxBunsInputForAdapter] = (byte)0;//13 зарезервировано 0.5.24a// 14 - byte file_set_override - бит первичности// 0.6.11
                file[ntom][nstr][n + 15] = (byte)0;//14 зарезервировано 0.5.1// 15 - byte file //битовая 16 - АLow FaultReset адрес для сброса общ.неиспр CG18-1 //0.6.11 

                kod_prew = arrLst[i].elem_one[0];

                // After each odd index the page is full, so n returns to 0 and nstr advances. Each
                // tom uses pages 0–253, then the next tom starts. After tom n_tom_beg+7 the method
                // returns, so at most 8 × 254 × 2 = 4064 records are written, and later entries
                // are neither stored nor indexed.
                if (i % 2 == 1)
                {
                    n = 0;
                    if (nstr == 253)
                    {
                        if (ntom != n_tom_beg + 7) ntom++; else return;//0.7.12n
                        nstr = 0;
                    }
                    else nstr++;
                }
                else n = 16;
            }

        }//0.6.0.3
        /// <summary>
        /// Returns true when kod equals the numeric value of any member of
        /// ADAPTER_NOTICES_RESET_FIRE (fire true) or ADAPTER_NOTICES_RESET_FAULT (fire false),
        /// found by a linear scan of Enum.GetValues.
        /// </summary>
        static public bool isFireFaultResetKode(bool fire, int kod)
        {
            bool ret = false;
            if (fire)
            {
                Array aKod = Enum.GetValues(typeof(ADAPTER_NOTICES_RESET_FIRE));
                for (int i = 0; i < aKod.Length; i++)
                {
                    if ((int)aKod.GetValue(i) == kod)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            else
            {
                Array aKod = Enum.GetValues(typeof(ADAPTER_NOTICES_RESET_FAULT));
                for (int i = 0; i < aKod.Length; i++)
                {
                    if ((int)aKod.GetValue(i) == kod)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }
        static public bool isMaskedKode(bool fire, int kod)
        {
            return false;
        }
    }
}
