/*
 * Builds the binary configuration images for ZBUS Modbus and RTU adapters and for Hochiki and
 * Unitest loop controllers, and checks whether a controller's records are complete enough to save.
 * Each Get method looks up the device's rows in the shared CfgDataSet and fills a jagged array
 * indexed as table, slot and byte. Tables are allocated as they are needed, and the ones left
 * unused stay null. The adapter builders first log the adapter's port settings, then write serial
 * settings in table 1, a device map in table 2 and one table set per attached device with its
 * parameters and zone data. The controller builders write one 32-byte record per module channel
 * plus zone bitmaps, and the IsNotCanSave checks reject a controller whose row is missing or whose
 * inputs have zone 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelreVik;

namespace ZBUS
{
    public static partial class ZBUSBase
    {
        /// <summary>
        /// Builds the Modbus adapter image: table 1 holds the adapter's own address record and its
        /// Port2 serial settings, table 2 maps device addresses to type codes, and table address+3
        /// holds each attached Modbus device. If the adapter row is absent it logs and throws.
        /// Otherwise it returns 132 tables, many of them null.
        /// </summary>
        public static Byte[][][] GetConfigAdapterMBRW(CfgDataSet srvdata, ulong address)
        {
            string sel = "";
            Byte[][][] res = null;

            CfgDataSet.devicesRow[] drs;
            CfgDataSet.modbus_adapterRow ddMBRWr = srvdata.modbus_adapter.FindByaddress(address);
            // All Modbus devices of this adapter, sorted by port and then address. Both the type
            // map and the per-device tables below use this list, whatever port each device sits
            // on.
            CfgDataSet.modbus_devicesRow[] ddsMBRWr = (CfgDataSet.modbus_devicesRow[])srvdata.modbus_devices.Select("adapter_address = " + address.ToString(), "port ASC, address ASC");
            // Addresses below 256 count as slave; this flag picks which device query runs below.
            bool isSlave = (address < 256) ? true : false;

            // Without an adapter row nothing can be built, so the method logs and throws a plain
            // Exception instead of returning null; callers must handle it.
            if (ddMBRWr == null)
            {
                res = null;
                PelreVik.PelreVikMain.AddUserLogEntry(String.Format("Нет данных по адаптеру "));
                throw new Exception();
            }
            // Logs the address, type and the enable, mode, parity, rate and rejim values of both
            // ports before anything is built, so a failing build can be matched to the settings it
            // read.
            PelreVik.PelreVikMain.AddUserLogEntry(
                String.Format("адаптер {0} тип {1}  порт 2  {2} {3} {4} {5} {6} порт3 {7} {8} {9} {10} {11}",
                 ddMBRWr.address,
                 ddMBRWr.type,
                 ddMBRWr.port2_enable,
                 ddMBRWr.port2_mode,
                 ddMBRWr.port2_parity,
                 ddMBRWr.port2_rate,
                 ddMBRWr.port2_rejim,
                 ddMBRWr.port3_enable,
                 ddMBRWr.port3_mode,
                 ddMBRWr.port3_parity,
                 ddMBRWr.port3_rate,
                 ddMBRWr.port3_rejim
               ));

            if (ddsMBRWr != null)
                PelreVik.PelreVikMain.AddUserLogEntry(String.Format("Число устройств всего {0}", ddsMBRWr.Length));


            // Slave adapters look up field devices with addresses 1 to 255 on this adapter; other
            // adapters look up panels of the two panel types anywhere in the configuration.
            if (isSlave)
            {
                sel = "adapter_address = " + address.ToString() + " AND (address < 256) AND (address > 0) ";
                drs =
                    (CfgDataSet.devicesRow[])srvdata.devices.Select(sel, "address ASC");
            }
            else
            {
                sel = String.Format
                    (" (address < 256) AND (address > 0) AND  ( type='{0}' OR type='{1}')",

                         GetTypeStringByCodeP(DEVICES.PHE_C_PANEL),
                         GetTypeStringByCodeP(DEVICES.PHE_E_PANEL));
                drs =
                    (CfgDataSet.devicesRow[])srvdata.devices.Select(sel, "address ASC");

            }

            if (drs == null)
            {
                res = null;
                PelreVik.PelreVikMain.AddUserLogEntry(String.Format(" для адаптеру не смогли определить центрального устройства"));
                throw new Exception();
            }

            // Splits the adapter address into its byte fields; only the first is used, as the
            // adapter's own address in table 1.
            Byte[] Addrs = StaticFunction.getAddressFields(address);
            bool mastorexists = false;

            int i, j;
            // Pass 0 checks Port2 and pass 1 checks Port3. A port that is enabled in Master mode
            // but has no Modbus device assigned only produces a log warning, and the build goes
            // on.
            for (j = 0; j < 2; j++)
            {
                if ((ddMBRWr.port2_enable && ddMBRWr.port2_mode == "Slave" && j == 0) ||
                    (ddMBRWr.port3_enable && ddMBRWr.port3_mode == "Slave" && j == 1)
                    )
                {

                }
                if ((ddMBRWr.port2_enable && ddMBRWr.port2_mode == "Master" && j == 0) ||
                        (ddMBRWr.port3_enable && ddMBRWr.port3_mode == "Master" && j == 1)
                        )
                {
                    string Port;
                    if (j == 0)
                        Port = "Порт2";
                    else
                        Port = "Порт3";
                    string sel1;
                    // The port column holds the text label chosen just above, so the filter quotes
                    // it; the adapter address is numeric and is not quoted.
                    sel1 = String.Format
                        (
                        " adapter_address = {0} AND port = '{1}'",
                             address,
                             Port);


                    CfgDataSet.modbus_devicesRow[]
                        ns1 = (CfgDataSet.modbus_devicesRow[])srvdata.modbus_devices.Select(sel1);
                    if (ns1 == null || ns1.Length == 0)
                    {
                        PelreVik.PelreVikMain.AddUserLogEntry(String.Format("для режима Master нет устройства для  UART {0} ", j + 2));
                    }
                }
            }

            // 132 tables: index 1 holds the adapter settings, index 2 the type map, and address+3
            // each device, so device addresses up to 128 fit (address 128 uses table 131).
            res = new Byte[132][][];

            for (i = 0; i < res.Length - 1; i++) res[i] = null;

            // The type map and device tables are built only when there is at least one device and
            // Port2 is an enabled Master; otherwise tables 2 and up stay null.
            if (ddsMBRWr != null && ddsMBRWr.Length > 0 &&
                (ddMBRWr.port2_enable && ddMBRWr.port2_mode == "Master"
                )
                )
            {
                // Four 32-byte rows cover addresses 1 to 128. Address 45 gives row (45-1)/32 = 1
                // and position 44 % 32 = 12, and that position receives the device's Modbus type
                // code rather than a presence flag.
                res[2] = new Byte[4][];
                foreach (CfgDataSet.modbus_devicesRow x in ddsMBRWr)
                {
                    // Address 0 has no place in the map because address - 1 would wrap, so such
                    // rows are skipped here and in the next loop.
                    if (x.address != 0)
                    {
                        byte space00ch = (byte)((x.address - 1) / 32);
                        byte bit00ch = (byte)((x.address - 1) % 32);
                        if (res[2][space00ch] == null) res[2][space00ch] = new byte[32];
                        res[2][space00ch][bit00ch] = (byte)MODBUS.MODBUSBase.GetCodeByTypeStringM(x.type);
                    }
                }
                // A second pass over the same devices fills each device's own table set: slot 0 is
                // a 32-byte parameter record, slots 2 to 33 hold input zone codes and slots 34 to
                // 65 hold output zone codes.
                foreach (CfgDataSet.modbus_devicesRow x in ddsMBRWr)
                {
                    if (x.address != 0)
                    {
                        // A device seen twice under the same address reuses the table set. Slot 0
                        // is rebuilt each time, so the last row wins for the parameters, while
                        // zone codes from both rows accumulate.
                        if (res[x.address + 3] == null) res[x.address + 3] = new Byte[66][];

                        res[x.address + 3][0] = new Byte[32];
                        // Filter zones are matched on address, adapter and port together, so each
                        // device row gets only the zones recorded for its own port.
                        sel = String.Format("address={0} AND adapter_address={1} AND port='{2}'", x.address, x.adapter_address, x.port);
                        CfgDataSet.modbus_filter_zoneRow[]
                       nss = (CfgDataSet.modbus_filter_zoneRow[])srvdata.modbus_filter_zone.Select(sel, "number ASC");
                        for (i = 0; i < 32; i++) res[x.address + 3][0][i] = 0;
                        // Record layout: bytes 0-1 hold zone_address_table low byte first, bytes
                        // 2-21 the name, byte 22 state_address_table and bytes 23-24
                        // state_numreg_table low byte first; the rest stays zero. For example,
                        // zone_address_table 300 gives 44 and 1.
                        res[x.address + 3][0][0] = (byte)(x.zone_address_table % 256);
                        res[x.address + 3][0][1] = (byte)(x.zone_address_table / 256);
                        // The converted name is cut to at most 20 bytes so it ends before byte 22.
                        Byte[] data = StaticFunction.GetTextString(x.name);
                        int length = 20;
                        if (data.Length < length) length = data.Length;
                        if (data != null && data.Length > 0) Array.Copy(data, 0, res[x.address + 3][0], 2, length);
                        res[x.address + 3][0][22] = (byte)x.state_address_table;
                        res[x.address + 3][0][23] = (byte)(x.state_numreg_table % 256);
                        res[x.address + 3][0][24] = (byte)(x.state_numreg_table / 256);
                        if (nss != null && nss.Length > 0)
                            foreach (CfgDataSet.modbus_filter_zoneRow zz in nss)
                            {
                                // Filter zone numbers are used as given, without the -1 applied to
                                // device addresses. Number 40 gives row 1 and position 8, so its
                                // input code goes to slot 3 and its output code to slot 35.
                                // Numbers up to 1023 fit the 32 rows of each half.
                                int space = zz.number / 32;
                                int bit = zz.number % 32;
                                // A zone may be flagged for input, output, both or neither. Each
                                // flag writes its own code, and an unflagged half leaves its slot
                                // null or zero.
                                if (zz.InModBus)
                                {
                                    if (res[x.address + 3][space + 2] == null) res[x.address + 3][space + 2] = new byte[32];
                                    res[x.address + 3][space + 2][bit] = zz.InModCod;
                                }
                                if (zz.OutModBus)
                                {
                                    if (res[x.address + 3][space + 34] == null) res[x.address + 3][space + 34] = new byte[32];
                                    res[x.address + 3][space + 34][bit] = zz.OutModCod;
                                }
                            }
                    }
                }
            }

            // Table 1 has five slots, but only slot 0 (adapter address) and slot 2 (Port2
            // settings) are filled; the rest stay null.
            res[1] = new byte[5][];

            // Pass 0 writes the 2-byte address record in slot 0 and pass 1 the 6-byte Port2 record
            // in slot 2. spaceto is both the record length and the number of bytes the next loop
            // zeroes.
            for (j = 0; j < 2; j++)
            {
                int spaceform, spaceto;
                if (j == 0)
                {
                    spaceform = 0;
                    spaceto = 2;
                }
                else
                {
                    spaceform = 2;
                    spaceto = 6;
                }
                res[1][spaceform] = new Byte[spaceto];
                // Zeroing first gives every byte a defined value, so fields not set below, such as
                // all of Port2 when it is disabled, read as 0.
                for (i = 0; i < spaceto; i++) res[1][spaceform][i] = 0;
                switch (spaceform)
                {
                    case 0:
                        // Both branches write mode 2 and the first address field, so slave and
                        // master adapters get the same address record.
                        if (address < 256)
                        {
                            res[1][0][0] = 2; //SLAVE
                            res[1][0][1] = Addrs[0]; //SLAVE
                        }
                        else
                        {
                            res[1][0][0] = 2; //MASTER
                            res[1][0][1] = Addrs[0]; //MASTER
                        }
                        break;
                    case 2:
                        //Байт 0 - Режим работы.
                        //Байт 1 - Тип линии RS-485 (пусто или «2», «4»).
                        //Байт 2 - Скорость: 1 = 4800 бит/сек; 2 = 9600 бит/сек; 3 = 19200 бит/сек; иначе 0.
                        //Байт 3 - Длина слова (пусто или «7» или «8»).
                        //Байт 4 - Четность слова (нечет, чет, нет).
                        //Байт 5 - Кол-во стоп-бит (1 или 2).

                        if (!ddMBRWr.port2_enable)
                        {
                            res[1][2][0] = 0;
                        }
                        else
                        {
                            // An enabled port is mode 5 for Master and 6 for Slave; any other mode
                            // text leaves the zero from the clearing loop. A disabled port keeps
                            // mode 0 with the other five bytes zero.
                            if (ddMBRWr.port2_mode.CompareTo("Master") == 0) res[1][2][0] = 5;
                            if (ddMBRWr.port2_mode.CompareTo("Slave") == 0) res[1][2][0] = 6;

                            res[1][2][1] = ddMBRWr.port2_TypLine;

                            // Rate code: 4800 gives 1, 9600 gives 2 and 19200 gives 3; any other
                            // rate gives 0.
                            switch (ddMBRWr.port2_rate)
                            {
                                case 4800:
                                    res[1][2][2] = 1;
                                    break;
                                case 9600:
                                    res[1][2][2] = 2;
                                    break;
                                case 19200:
                                    res[1][2][2] = 3;
                                    break;
                                default:
                                    res[1][2][2] = 0;
                                    break;
                            }
                            res[1][2][3] = ddMBRWr.port2_DataBits;
                            // The parity text is mapped by the Modbus helper, while line type,
                            // data bits and stop bits are copied as stored.
                            res[1][2][4] = (byte)MODBUS.MODBUSBase.GetCodeByParityStringM(ddMBRWr.port2_parity);
                            res[1][2][5] = ddMBRWr.port2_StopBits;
                        }
                        break;
                }
            }



            return res;
        }

        /// <summary>
        /// Builds the RTU adapter image: table 1 holds Port2 serial settings, table 2 a presence
        /// map of device addresses, and table address+2 each device's parameters with its A and B
        /// zone conditions. If the adapter row is absent it logs and throws.
        /// </summary>
        public static Byte[][][] GetConfigAdapterRTU(CfgDataSet srvdata, ulong address)
        {
            string sel = "";
            Byte[][][] res = null;

            CfgDataSet.devicesRow[] drs;
            CfgDataSet.modbus_adapterRow ddMBRWr = srvdata.modbus_adapter.FindByaddress(address);

            // Devices of this adapter sorted by address; the loop below builds tables only from
            // the first row for each address.
            CfgDataSet.modbus_rtu_devicesRow[]
                ddsMBRWr =
                (CfgDataSet.modbus_rtu_devicesRow[])srvdata.modbus_rtu_devices.Select(
                "adapter_address = " + address.ToString(),
                " address ASC");

            CfgDataSet.modbus_rtu_zonesARow[] zzA = null;
            CfgDataSet.modbus_rtu_zonesBRow[] zzB = null;

            bool isSlave = (address < 256) ? true : false;
            // As in the Modbus builder, a missing adapter row is logged and raised as a plain
            // Exception.
            if (ddMBRWr == null)
            {
                res = null;
                PelreVik.PelreVikMain.AddUserLogEntry(String.Format("Нет данных по адаптеру "));
                throw new Exception();
            }

            PelreVik.PelreVikMain.AddUserLogEntry(
               String.Format("адаптер {0} тип {1}  порт 2  {2} {3} {4} {5} {6} порт3 {7} {8} {9} {10} {11}",
                ddMBRWr.address,
                ddMBRWr.type,
                ddMBRWr.port2_enable,
                ddMBRWr.port2_mode,
                ddMBRWr.port2_parity,
                ddMBRWr.port2_rate,
                ddMBRWr.port2_rejim,
                ddMBRWr.port3_enable,
                ddMBRWr.port3_mode,
                ddMBRWr.port3_parity,
                ddMBRWr.port3_rate,
                ddMBRWr.port3_rejim
              ));

            if (ddsMBRWr != null)
                PelreVik.PelreVikMain.AddUserLogEntry(String.Format("Число устройств всего {0}", ddsMBRWr.Length));



            if (isSlave)
            {
                sel = "adapter_address = " + address.ToString() + " AND (address < 256) AND (address > 0) ";
                drs =
                    (CfgDataSet.devicesRow[])srvdata.devices.Select(sel, "address ASC");
            }
            else
            {
                sel = String.Format
                    (" (address < 256) AND (address > 0) AND  ( type='{0}' OR type='{1}')",

                         GetTypeStringByCodeP(DEVICES.PHE_C_PANEL),
                         GetTypeStringByCodeP(DEVICES.PHE_E_PANEL));
                drs =
                    (CfgDataSet.devicesRow[])srvdata.devices.Select(sel, "address ASC");

            }

            if (drs == null)
            {
                res = null;
                PelreVik.PelreVikMain.AddUserLogEntry(String.Format(" для адаптеру не смогли определить центрального устройства"));
                throw new Exception();
            }

            Byte[] Addrs = StaticFunction.getAddressFields(address);


            // 130 tables: index 1 holds the serial settings, index 2 the presence map and
            // address+2 each device, so addresses 1 to 127 fit.
            res = new Byte[130][][];

            int i;
            for (i = 0; i < res.Length; i++) res[i] = null;

            res[1] = new Byte[2][];

            for (i = 0; i < 2; i++) res[1][i] = null;
            res[1][0] = new Byte[3];
            // The RTU rate code differs from the Modbus one: 4800 gives 0, 9600 gives 1 and 19200
            // gives 2, and unlisted rates fall back to 1, the 9600 code.
            switch (ddMBRWr.port2_rate)
            {
                case 4800:
                    res[1][0][0] = 0;
                    break;
                case 9600:
                    res[1][0][0] = 1;
                    break;
                case 19200:
                    res[1][0][0] = 2;
                    break;
                default:
                    res[1][0][0] = 1;
                    break;
            }
            res[1][0][1] = ddMBRWr.port2_StopBits;

            // Parity is matched on the stored text: the even label gives 1, the odd label gives 0,
            // and anything else, such as no parity, gives 4.
            if (ddMBRWr.port2_parity == "Чет") res[1][0][2] = 1;
            else
                if (ddMBRWr.port2_parity == "Нечет") res[1][0][2] = 0;
                else
                    res[1][0][2] = 4;

            // Four 32-byte rows mark present addresses with 1; address 33 gives row 1, position 0.
            res[2] = new Byte[4][];

            for (i = 0; i < 4; i++) res[2][i] = null;

            for (int j = 0; j < ddsMBRWr.Length; j++)
            {
                byte x = ddsMBRWr[j].address;
                // Address 0 is skipped because address - 1 would be negative.
                if (x > 0)
                {
                    int spaceAdr = (x - 1) / 32;
                    int bitAdr = (x - 1) % 32;
                    if (res[2][spaceAdr] == null)
                    {
                        res[2][spaceAdr] = new byte[32];
                        for (int k = 0; k < 32; k++) res[2][spaceAdr][k] = 0;
                    }

                    res[2][spaceAdr][bitAdr] = 1;

                    // Only the first row for an address builds its tables; later duplicates still
                    // set the presence mark but are otherwise ignored.
                    if (res[x + 2] == null)
                    {
                        res[x + 2] = new Byte[66][];

                        for (i = 0; i < 66; i++) res[x + 2][i] = null;

                        res[x + 2][0] = new Byte[32];
                        for (i = 0; i < 32; i++) res[x + 2][0][i] = 0;
                        // Record layout: bytes 0-1 hold zone as a 16-bit value in machine byte
                        // order, byte 2 time_out, byte 3 delay, bytes 4-5 duration, bytes 6-11
                        // stay zero and bytes 12-31 hold the text.
                        BitConverter.GetBytes((short)ddsMBRWr[j].zone).CopyTo(res[x + 2][0], 0);
                        res[x + 2][0][2] = ddsMBRWr[j].time_out;
                        res[x + 2][0][3] = ddsMBRWr[j].delay;
                        BitConverter.GetBytes((short)ddsMBRWr[j].duration).CopyTo(res[x + 2][0], 4);
                        // The text is converted to code page 1251, a single-byte encoding. Its
                        // character count, capped at 20, sets how many bytes are copied, so the
                        // text ends by byte 31.
                        Byte[] data = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.GetEncoding(1251), System.Text.Encoding.Unicode.GetBytes(ddsMBRWr[j].text));
                        int length = ddsMBRWr[j].text.Length > 20 ? 20 : ddsMBRWr[j].text.Length;
                        Array.Copy(data, 0, res[x + 2][0], 12, length);

                        // Zone lists are filtered on adapter_adress, as that column is named, and
                        // on the device address, sorted by zone number.
                        zzA = (CfgDataSet.modbus_rtu_zonesARow[])srvdata.modbus_rtu_zonesA.Select
                            (
                                string.Format("adapter_adress = {0} AND address = {1}", address.ToString(), ddsMBRWr[j].address),
                            "zone_number ASC "
                            );


                        zzB = (CfgDataSet.modbus_rtu_zonesBRow[])srvdata.modbus_rtu_zonesB.Select
                            (
                                string.Format("adapter_adress = {0} AND address = {1}", address.ToString(), ddsMBRWr[j].address),
                               "zone_number ASC "
                            );



                        // All 64 zone rows are allocated and zeroed, so every device table set is
                        // complete even with no zones.
                        for (i = 2; i < 66; i++)
                        {
                            res[x + 2][i] = new byte[32];
                            for (int k = 0; k < 32; k++) res[x + 2][i][k] = 0;
                        }

                        // Zone numbers start at 1: zone 33 of list A sets row 1, position 0, which
                        // is slot 3. List B uses slots 34 to 65 the same way. Each position holds
                        // the condition byte, zone 0 is skipped, and numbers up to 1024 fit.
                        for (i = 0; i < zzA.Length; i++)
                        {
                            if (zzA[i].zone_number > 0)
                            {
                                int spaceAdr1 = (zzA[i].zone_number - 1) / 32;
                                int bitAdr1 = (zzA[i].zone_number - 1) % 32;
                                res[x + 2][spaceAdr1 + 2][bitAdr1] = zzA[i].condition;
                            }
                        }
                        for (i = 0; i < zzB.Length; i++)
                        {
                            if (zzB[i].zone_number > 0)
                            {
                                int spaceAdr1 = (zzB[i].zone_number - 1) / 32;
                                int bitAdr1 = (zzB[i].zone_number - 1) % 32;
                                res[x + 2][spaceAdr1 + 34][bitAdr1] = zzB[i].condition;
                            }
                        }


                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Returns true when the device's Hochiki loop controller cannot be saved, because it has
        /// no ph_lc row or some input of its modules has zone 0.
        /// </summary>
        public static Boolean IsNotCanSaveHochiki_LC(CfgDataSet srvdata, DEVICES type,
          CfgDataSet.devicesRow devrow, uint numPr)
        {
            bool cannotSave = false;
            CfgDataSet.ph_lcRow lcrow = srvdata.ph_lc.FindByaddress(devrow.address);
            if (lcrow == null) cannotSave = true;
            else
            {
                CfgDataSet.hochiki_devicesRow[] rows = lcrow.Gethochiki_devicesRows();

                foreach (CfgDataSet.hochiki_devicesRow x in rows)
                {
                    CfgDataSet.hochiki_ioRow[] io = x.Gethochiki_ioRows();
                    foreach (CfgDataSet.hochiki_ioRow xx in io)
                    {
                        if (xx.isinput)
                        {
                            if (xx.zone == 0)
                            {
                                cannotSave = true;
                                PelreVik.PelreVikMain.AddUserLogEntry(String.Format("У входа {0} модуля {1:x} устройства {2:x} зона контроля =0",
                                    xx.io_number, xx.hdev_adr, devrow.address));
                            }
                        }
                    }
                    // The inner loop does not break, so every zero-zone input of the first faulty
                    // module is logged; this break then skips the remaining modules.
                    if (cannotSave) break;

                }
            }
            return cannotSave;
        }



        /// <summary>
        /// Builds the Hochiki loop controller image. Tables 1 to 4 hold one 32-byte record per
        /// module channel, with the table chosen by io_number and the slot by hdev_adr - 1. Output
        /// channels also get zone bitmaps in tables 3 plus a multiple of 16 higher. Returns null
        /// when the device has no ph_lc row.
        /// </summary>
        public static Byte[][][] GetConfigHochiki_LC(CfgDataSet srvdata, CfgDataSet.devicesRow devrow)
        {
            UInt64 i;
            Byte[] data;
            Byte[][][] res = new Byte[90][][];

            // Tables 1 to 4 are preallocated with 127 slots, so io_number must be 1 to 4 and
            // hdev_adr 1 to 127; table 0 stays null.
            for (i = 1; i <= 4; i++) res[i] = new Byte[127][];
            for (i = 5; i < 90; i++) res[i] = null;

            CfgDataSet.ph_lcRow lcrow = srvdata.ph_lc.FindByaddress(devrow.address);
            if (lcrow != null)
            {
                CfgDataSet.hochiki_devicesRow[] rows = lcrow.Gethochiki_devicesRows();
                foreach (CfgDataSet.hochiki_devicesRow x in rows)
                {
                    CfgDataSet.hochiki_ioRow[] io = x.Gethochiki_ioRows();
                    // A module with more than three channels aborts the whole build with an
                    // exception.
                    if (io.Length > 3) throw new Exception("Неверный формат входных данных");

                    foreach (CfgDataSet.hochiki_ioRow y in io)
                    {
                        byte tableIndex = y.io_number;
                        // hdev_adr is unsigned, so an hdev_adr of 0 wraps to a huge slot index and
                        // the access throws.
                        ulong slotIndex = y.hdev_adr - 1;
                        // Slots are allocated on first use, so two channels with the same
                        // io_number and hdev_adr write into one record.
                        if (res[tableIndex][slotIndex] == null) res[tableIndex][slotIndex] = new byte[32];

                        // Record layout: byte 0 holds the type code, bytes 1-2 the zone, byte 3
                        // the flags, bytes 4-5 the activation and deactivation codes, byte 6 the
                        // threshold, byte 7 the gradient, bytes 8-27 the text, byte 28 the delay
                        // and byte 29 the duration.
                        res[tableIndex][slotIndex][0] = (byte)ZBUSBase.HOCHIKIBase.GetCodeByTypeString(x.type);
                        BitConverter.GetBytes((short)y.zone).CopyTo(res[tableIndex][slotIndex], 1);
                        // Byte 3 is 1 for reask plus 2 for an output, so an output with reask
                        // gives 3.
                        if (y.reask) res[tableIndex][slotIndex][3] = 1;
                        else res[tableIndex][slotIndex][3] = 0;
                        if (!y.isinput) res[tableIndex][slotIndex][3] += 2;

                        res[tableIndex][slotIndex][4] = (byte)GetCodeByNoticeString(y.act_condition);
                        res[tableIndex][slotIndex][5] = (byte)GetCodeByNoticeString(y.deact_condition);

                        // For the type codes listed, the deactivation condition is forced back to
                        // 0 with a warning in the log; other types keep it.
                        if (res[tableIndex][slotIndex][5] != 0
                            &&
                        (
                        res[tableIndex][slotIndex][0] == 0xD8 ||
                        res[tableIndex][slotIndex][0] == 0x88 ||
                        res[tableIndex][slotIndex][0] == 0x98 ||
                        res[tableIndex][slotIndex][0] == 0xA8 ||
                        res[tableIndex][slotIndex][0] == 0x00 ||
                        res[tableIndex][slotIndex][0] == 0x15 ||
                        res[tableIndex][slotIndex][0] == 0x19
                        ))
                        {
                            Fenralin.Logging.Log.Add
                                (String.Format(
                                "==WARNING== Для типа {0:x} сброшено условие деактивации ",
                                 res[tableIndex][slotIndex][0]));
                            res[tableIndex][slotIndex][5] = 0;
                        }

                        // Threshold and gradient are encoded by the Hochiki helpers from the type
                        // code in byte 0, so byte 0 must be written first.
                        res[tableIndex][slotIndex][6] =
                            ZBUSBase.HOCHIKIBase.EncodeSensorThreshold((HOCHIKIDEVICES)res[tableIndex][slotIndex][0], y.treshold);
                        res[tableIndex][slotIndex][7] =
                            ZBUSBase.HOCHIKIBase.EncodeSensorGradient((HOCHIKIDEVICES)res[tableIndex][slotIndex][0], y.gradient);

                        data = System.Text.Encoding.Convert(System.Text.Encoding.Unicode,
                            System.Text.Encoding.GetEncoding(1251), System.Text.Encoding.Unicode.GetBytes(y.text));

                        // Copies at most 20 bytes of the converted text starting at byte 8, so it
                        // ends before the delay byte at 28.
                        Array.Copy(data, 0, res[tableIndex][slotIndex], 8, Math.Min(data.Length, 20));

                        res[tableIndex][slotIndex][28] = y.delay;
                        // Duration is stored in units of 5: 30 gives 6, remainders are dropped so
                        // 34 also gives 6, and results above 255 wrap in the byte cast.
                        res[tableIndex][slotIndex][29] = (byte)(y.duration / 5);

                        // Only outputs get zone bitmaps; an input carries just its zone in bytes
                        // 1-2.
                        if (!y.isinput)
                        {
                            CfgDataSet.hochiki_zonesRow[] zonesrows = y.Gethochiki_zonesRows();
                            tableIndex += 3; //смещение таблицы реле в устройство
                            byte x1, y1, z1;
                            foreach (CfgDataSet.hochiki_zonesRow zz in zonesrows)
                            {
                                x1 = (byte)(zz.zone_number / 256);
                                y1 = (byte)((zz.zone_number % 256) / 8);
                                z1 = (byte)((zz.zone_number % 256) % 8);
                                // rr is 16 for zones 0..255, 32 for zones 256..511 and so on; with
                                // tableIndex at 4..7 after the shift, the table index must stay
                                // below 90 or the write throws.
                                byte rr = (byte)(16 * (x1 + 1));
                                if (res[tableIndex + rr] == null) res[tableIndex + rr] = new byte[127][];
                                if (res[tableIndex + rr][slotIndex] == null) res[tableIndex + rr][slotIndex] = new byte[32];
                                // Zone bitmap: zone_number 300 gives x1 = 1, y1 = 5, z1 = 4, so
                                // bit 4 of byte 5 is set in table tableIndex + 32; each block of
                                // 256 zones moves the target table by 16.
                                res[tableIndex + rr][slotIndex][y1] |= (byte)(1 << z1);
                            }
                        }
                    }
                }
            }
            else res = null;

            return res;
        }

        /// <summary>
        /// Returns true when the Unitest controller has no pu_lc row, has no devices, or has an
        /// input with zone 0. Only the first such input is logged, because both loops break on it.
        /// </summary>
        public static Boolean IsNotCanSaveUnitest_LC(CfgDataSet srvdata, DEVICES type,
          CfgDataSet.devicesRow devrow, uint numPr)
        {
            Boolean cannotSave = false;
            CfgDataSet.pu_lcRow lcrow = srvdata.pu_lc.FindByaddress(devrow.address);

            if (lcrow == null) cannotSave = true;
            else
            {
                CfgDataSet.unitest_deviceRow[] rows = lcrow.Getunitest_deviceRows();
                if (rows == null || rows.Length == 0) cannotSave = true;
                else
                {
                    foreach (CfgDataSet.unitest_deviceRow x in rows)
                    {
                        CfgDataSet.unitest_ioRow[] io = x.Getunitest_ioRows();
                        foreach (CfgDataSet.unitest_ioRow xx in io)
                        {
                            if (xx.isinput)
                            {
                                if (xx.zone == 0)
                                {
                                    PelreVik.PelreVikMain.AddUserLogEntry(String.Format("У входа {0} модуля {1:x} устройства {2:x} зона контроля =0",
                                        xx.io_number, xx.hdev_adr, devrow.address));
                                    cannotSave = true;
                                    break;
                                }
                            }

                        }
                        if (cannotSave)
                            break;

                    }
                }

            }
            return cannotSave;
        }



        /// <summary>
        /// Builds the Unitest loop controller image. Table 1 lists the devices and the controller
        /// CRC, table 2 describes the neighbour controller named in reservAddress, tables 3 to 5
        /// hold a 32-byte record per channel, and higher tables hold zone bitmaps. Returns null
        /// when there is no pu_lc row.
        /// </summary>
        public static Byte[][][] GetConfigUnitest_LC(CfgDataSet srvdata, CfgDataSet.devicesRow devrow)
        {
            Byte[] data;
            Byte[][][] res = new Byte[90][][];
            CfgDataSet.pu_lcRow lcrow = srvdata.pu_lc.FindByaddress(devrow.address);
            if (lcrow != null)
            {
                CfgDataSet.unitest_deviceRow[] rows = lcrow.Getunitest_deviceRows();
                // 27 slots: slots 0 to 25 carry the device list and slot 26 the controller CRC, so
                // at most 26 slots of five devices, 130 devices, fit ahead of the CRC.
                res[1] = new Byte[27][];
                if (rows != null && rows.Length > 0)
                {
                    // Devices are packed five to a 30-byte slot, 6 bytes each. With 7 devices, num
                    // = 6/5 + 1 = 2, and the second slot holds devices 5 and 6 followed by three
                    // records filled with 0xFF.
                    int num = (rows.Length - 1) / 5 + 1;
                    int a, b;
                    for (a = 0; a < num; a++)
                    {
                        res[1][a] = new Byte[30];
                        for (b = 0; b < 5; b++)
                        {
                            int ind = a * 5 + b;
                            if (ind >= rows.Length)
                            {
                                int y;
                                for (y = 0; y < 6; y++) res[1][a][b * 6 + y] = 0xff;
                            }
                            else
                            {
                                // Device record: hdev_adr, type code, sn_num low then high byte, a
                                // zero byte and the device CRC.
                                res[1][a][b * 6] = (byte)rows[ind].hdev_adr;
                                res[1][a][b * 6 + 1] = (byte)ZBUSBase.UNITESTBase.GetCodeByTypeString(rows[ind].type);
                                res[1][a][b * 6 + 2] = (byte)(rows[ind].sn_num % 256);
                                res[1][a][b * 6 + 3] = (byte)(rows[ind].sn_num / 256);
                                res[1][a][b * 6 + 4] = 0;
                                res[1][a][b * 6 + 5] = rows[ind].CRC;
                            }
                        }
                    }
                }
                // The controller CRC goes in slot 26, low byte first, whether or not any devices
                // exist.
                res[1][26] = new Byte[2];
                res[1][26][0] = (byte)(lcrow.CRC % 256);
                res[1][26][1] = (byte)(lcrow.CRC / 256);

                res[2] = new Byte[1][];
                if (lcrow != null)
                {
                    byte nasadr, brick, brsec;
                    // All three neighbour bytes start at 0xFF, and they stay that way when no
                    // neighbour is configured.
                    nasadr = 0xFF;
                    brick = 0xFF;
                    brsec = 0xFF;
                    // If reading reservAddress throws, 0 is stored in the row itself, so the
                    // neighbour lookup below is skipped and the data set is changed.
                    try
                    {
                        if (lcrow.reservAddress != 0)
                        {
                            nasadr = (byte)(lcrow.reservAddress % 256);
                        }
                    }
                    catch (Exception e)
                    {
                        lcrow.reservAddress = 0;


                    }
                    if (lcrow.reservAddress != 0)
                    {
                        // The neighbour must itself have a pu_lc row; otherwise a warning is
                        // logged and nasadr is reset to 0xFF.
                        CfgDataSet.pu_lcRow lcrow2 = srvdata.pu_lc.FindByaddress(lcrow.reservAddress);

                        if (lcrow2 != null)
                        {
                            Byte hdev1, hdev2, brd1, brd2;

                            hdev1 = 0;
                            hdev2 = 0;
                            brd1 = 0;
                            brd2 = 0;
                            // Each address is split into module and board. For 0x0712, address/256
                            // = 7 is below 256, so the module is 0 and the board is 7. For
                            // 0x030512, address/256 = 0x305 gives module 5 and board 3.
                            if (devrow.address / 256 < 256)
                            {
                                hdev1 = 0;
                                brd1 = (byte)(devrow.address / 256);
                            }
                            else
                            {
                                hdev1 = (byte)((devrow.address / 256) % 256);
                                brd1 = (byte)((devrow.address / 256) / 256);
                            }

                            if (lcrow.reservAddress / 256 < 256)
                            {
                                hdev2 = 0;
                                brd2 = (byte)(lcrow.reservAddress / 256);
                            }
                            else
                            {
                                hdev2 = (byte)(lcrow.reservAddress / 256 % 256);
                                brd2 = (byte)(lcrow.reservAddress / 256 / 256);

                            }

                            // If the boards differ, nasadr reverts to 0xFF and brick and brsec
                            // stay 0xFF. Matching or absent modules give 0 and 0. If only the
                            // neighbour has a module, brick is that module; if only this device
                            // has one, brick is the neighbour's board. Otherwise brick and brsec
                            // are the neighbour's module and board.
                            if (brd1 != brd2)
                            {
                                PelreVik.PelreVikMain.AddUserLogEntry(
                                    String.Format("{0}   Ошибка при определении адреса платы у  {1:x} {2:x}",
                                    "_DRV_WARNING_ ", lcrow.reservAddress, devrow.address)
                                    );
                                nasadr = 0xff;

                            }
                            else if ((hdev1 == 0 && hdev2 == 0) || hdev1 == hdev2)
                            {
                                brick = 0x00;
                                brsec = 0x00;
                            }
                            else if (hdev1 == 0)
                            {
                                brick = hdev2;
                                brsec = 0x00;
                            }
                            else if (hdev2 == 0)
                            {
                                brick = brd2;
                                brsec = 0;
                            }
                            else
                            {
                                brick = hdev2;
                                brsec = brd2;
                            }

                        }
                        else
                        {
                            PelreVik.PelreVikMain.AddUserLogEntry(String.Format(
                                "{0} Устройство, описанное в качестве смежного отсутствует {1:x}",
                                "_DRV_WARNING_ ", lcrow.reservAddress));
                            nasadr = 0xFF;
                        }
                    }

                    // Neighbour record: nasadr, brick, brsec and the address line type.
                    res[2][0] = new Byte[4];
                    res[2][0][0] = nasadr;
                    res[2][0][1] = brick;
                    res[2][0][2] = brsec;
                    res[2][0][3] = lcrow.typAddressLine;

                }

                // Tables 3 to 7 get 127 slots. Since tableIndex = io_number + 2, io_number 1 to 5
                // fits, and the three-channel limit puts records in tables 3 to 5.
                for (int i = 3; i <= 7; i++) res[i] = new Byte[127][];
                foreach (CfgDataSet.unitest_deviceRow x in rows)
                {
                    CfgDataSet.unitest_ioRow[] io = x.Getunitest_ioRows();
                    if (io.Length > 3) throw new Exception("Неверный формат входных данных");

                    foreach (CfgDataSet.unitest_ioRow y in io)
                    {
                        byte tableIndex = (byte)(y.io_number + 2);
                        ulong slotIndex = y.hdev_adr - 1;
                        // Slots are allocated on first use, so a second channel with the same
                        // io_number and hdev_adr overwrites the same record.
                        if (res[tableIndex][slotIndex] == null) res[tableIndex][slotIndex] = new byte[32];

                        res[tableIndex][slotIndex][0] = (byte)ZBUSBase.UNITESTBase.GetCodeByTypeString(x.type);
                        // Record layout: byte 0 holds the type code, bytes 1-2 the zone, byte 3 is
                        // 1 for an output, bytes 4-8 hold the five condition codes, byte 9 the
                        // device param, byte 10 the delay, byte 11 the duration in units of 5 and
                        // bytes 12-31 the text.
                        BitConverter.GetBytes((short)y.zone).CopyTo(res[tableIndex][slotIndex], 1);
                        res[tableIndex][slotIndex][3] = 0;
                        if (!y.isinput) res[tableIndex][slotIndex][3] += 1;

                        // Each condition code is converted on its own, so a value the converter
                        // rejects becomes 0 without losing the other codes or the rest of the
                        // record.
                        try
                        {
                            res[tableIndex][slotIndex][4] = (byte)GetCodeByNoticeString(y.act_condition1);
                        }
                        catch (Exception e)
                        {
                            res[tableIndex][slotIndex][4] = 0;
                        }
                        try
                        {
                            res[tableIndex][slotIndex][5] = (byte)GetCodeByNoticeString(y.act_condition2);
                        }
                        catch (Exception e)
                        {
                            res[tableIndex][slotIndex][5] = 0;
                        }
                        try
                        {
                            res[tableIndex][slotIndex][6] = (byte)GetCodeByNoticeString(y.deact_condition);
                        }
                        catch (Exception e)
                        {
                            res[tableIndex][slotIndex][6] = 0;
                        }
                        try
                        {

                            res[tableIndex][slotIndex][7] = (byte)GetCodeByNoticeString(y.c_act);
                        }
                        catch (Exception e)
                        {
                            res[tableIndex][slotIndex][7] = 0;
                        }
                        try
                        {

                            res[tableIndex][slotIndex][8] = (byte)GetCodeByNoticeString(y.c_deact);
                        }
                        catch (Exception e)
                        {
                            res[tableIndex][slotIndex][8] = 0;
                        }

                        res[tableIndex][slotIndex][9] = x.param;
                        res[tableIndex][slotIndex][10] = y.delay;
                        res[tableIndex][slotIndex][11] = (byte)(y.duration / 5);

                        data = System.Text.Encoding.Convert(System.Text.Encoding.Unicode,
                            System.Text.Encoding.GetEncoding(1251), System.Text.Encoding.Unicode.GetBytes(y.text));

                        Array.Copy(data, 0, res[tableIndex][slotIndex], 12, Math.Min(data.Length, 20));

                        // Zone bitmaps are written for inputs as well as outputs, unlike the
                        // Hochiki builder.
                        CfgDataSet.unitest_zonesRow[] zonesrows = y.Getunitest_zonesRows();
                        tableIndex += 3; //смещение таблицы реле в устройство
                        byte x1, y1, z1;
                        foreach (CfgDataSet.unitest_zonesRow zz in zonesrows)
                        {
                            x1 = (byte)(zz.zone_number / 256);
                            y1 = (byte)((zz.zone_number % 256) / 8);
                            z1 = (byte)((zz.zone_number % 256) % 8);
                            // Each block of 256 zones moves the target table by 16. io_number 1
                            // with zone 10 gives tableIndex 6 and rr 16, so byte 1, bit 2 of table
                            // 22 at slot hdev_adr - 1 goes to SETBIT. tableIndex + rr must stay
                            // below 90, which holds for zones below 1280.
                            byte rr = (byte)(16 * (x1 + 1));
                            if (res[tableIndex + rr] == null) res[tableIndex + rr] = new byte[127][];
                            if (res[tableIndex + rr][slotIndex] == null) res[tableIndex + rr][slotIndex] = new byte[32];
                            SETBIT(ref res[tableIndex + rr][slotIndex][y1], z1);
                        }
                    }
                }

            }
            else res = null;

            return res;
        }

        /// <summary>
        /// Returns true when the device has no ph_buns row or that row's zone is 0.
        /// </summary>
        public static Boolean IsNotCanSaveBuns(CfgDataSet srvdata, DEVICES type,
       CfgDataSet.devicesRow devrow, uint numPr)
        {
            bool cannotSave = false;
            CfgDataSet.ph_bunsRow lcrow = srvdata.ph_buns.FindByaddress(devrow.address);
            if (lcrow == null) cannotSave = true;
            else
                if (lcrow.zone == 0) cannotSave = true;


            return cannotSave;
        }
    }
}
