/*
 * Rebuilds the configuration-dataset tables for one ModBus adapter, identified by FullAdress, from
 * configuration records read back through GetOneReadConfSize and GetReadConfKeyAll.
 * FormTableDown_Adp first deletes the adapter row and the event, device and filter rows tied to
 * that adapter. It then creates a fresh adapter row and fills its UART2 and UART3 settings from
 * the port-configuration records. What follows depends on DevType after that pass: a slave-mode
 * adapter gets one ModBus device per configured slave port plus either state-event rows or filter
 * rows, while a master adapter gets devices, names and zone filters from its device map. The two
 * private helpers turn one line of command-filter bytes into command rows keyed by ModBus command
 * number.
 */
using System;
using System.Linq;
using System.Text;
using ZBUS;
using MODBUS;

namespace PelreVik
{
    public partial class BaseDevice
    {
        /// <summary>
        /// Works only on the adapter at FullAdress and commits each table with AcceptChanges step
        /// by step. An exception that escapes the inner handlers ends the method through the outer
        /// catch, and any tables already rewritten stay that way.
        /// </summary>
        public void FormTableDown_Adp(CfgDataSet target, byte AdapterAddress, bool fromSizeConf)
        {
            try
            {
                
                CfgDataSet.zones_fRow zonerow = null;
                // Lookup is by FullAdress, the same key used in every adapter_address filter
                // below, so only this device's rows are removed and recreated.
                CfgDataSet.modbus_adapterRow adp = target.modbus_adapter.FindByaddress(FullAdress);

                CfgDataSet.modbus_state_eventRow[] evrows = null;
                CfgDataSet.modbus_state_eventRow evrow = null;
                CfgDataSet.modbus_devicesRow[] devrows = null;
                CfgDataSet.modbus_devicesRow devrow = null;

                CfgDataSet.modbus_zone_g_eventRow[] grows = null;
                CfgDataSet.modbus_zone_f_eventRow[] frows = null;

                CfgDataSet.modbus_filter_codRow[] modbus_fcod = null;
                CfgDataSet.modbus_filter_codRow modbus_fcodrow = null;
                CfgDataSet.modbus_filter_zoneRow[] modbus_fzone = null;
                CfgDataSet.modbus_filter_zoneRow modbus_fzonerow = null;
                CfgDataSet.modbus_filter_commandRow[] modbus_command = null;
                CfgDataSet.modbus_filter_commandRow moduls_commandrow = null;

                CfgDataSet.devicesRow devicesrow = null;
                CfgDataSet.devicesRow[] temp_array = null;
                CfgDataSet.devicesRow dr = null;

                // Dependent rows are purged only when the adapter row already exists. Each of the
                // seven tables is filtered by adapter_address and committed after removal, so a
                // repeated read does not duplicate rows from an earlier read in those tables.
                if (adp != null)
                {
                    target.modbus_adapter.Removemodbus_adapterRow(adp);
                    target.modbus_adapter.AcceptChanges();

                    // DataTable.Select with a filter string returns an array, possibly empty,
                    // which is cast to the typed row array. Rows are removed one by one before
                    // AcceptChanges commits the deletions.
                    evrows = (CfgDataSet.modbus_state_eventRow[])target.modbus_state_event.Select(String.Format("adapter_address={0}", FullAdress));
                    if (evrows != null)
                    {
                        for (int j = 0; j < evrows.Length; j++)
                            target.modbus_state_event.Removemodbus_state_eventRow(evrows[j]);
                    }
                    target.modbus_state_event.AcceptChanges();

                    devrows = (CfgDataSet.modbus_devicesRow[])target.modbus_devices.Select(String.Format("adapter_address={0}", FullAdress));
                    if (devrows != null)
                    {
                        for (int j = 0; j < devrows.Length; j++)
                            target.modbus_devices.Removemodbus_devicesRow(devrows[j]);
                    }
                    target.modbus_devices.AcceptChanges();

                    grows = (CfgDataSet.modbus_zone_g_eventRow[])target.modbus_zone_g_event.Select(String.Format("adapter_address={0}", FullAdress));
                    if (grows != null)
                    {
                        for (int l = 0; l < grows.Length; l++)
                            target.modbus_zone_g_event.Removemodbus_zone_g_eventRow(grows[l]);
                    }
                    target.modbus_zone_g_event.AcceptChanges();

                    frows = (CfgDataSet.modbus_zone_f_eventRow[])target.modbus_zone_f_event.Select(String.Format("adapter_address={0}", FullAdress));
                    if (frows != null)
                    {
                        for (int m = 0; m < frows.Length; m++)
                            target.modbus_zone_f_event.Removemodbus_zone_f_eventRow(frows[m]);
                    }
                    target.modbus_zone_f_event.AcceptChanges();

                    modbus_fzone = (CfgDataSet.modbus_filter_zoneRow[])target.modbus_filter_zone.Select(String.Format("adapter_address={0}", FullAdress));
                    if (modbus_fzone != null)
                    {
                        for (int j = 0; j < modbus_fzone.Length; j++)
                            target.modbus_filter_zone.Removemodbus_filter_zoneRow(modbus_fzone[j]);
                    }
                    target.modbus_filter_zone.AcceptChanges();

                    modbus_fcod = (CfgDataSet.modbus_filter_codRow[])target.modbus_filter_cod.Select(String.Format("adapter_address={0}", FullAdress));
                    if (modbus_fcod != null)
                    {
                        for (int j = 0; j < modbus_fcod.Length; j++)
                            target.modbus_filter_cod.Removemodbus_filter_codRow(modbus_fcod[j]);
                    }
                    target.modbus_filter_cod.AcceptChanges();

                    modbus_command = (CfgDataSet.modbus_filter_commandRow[])target.modbus_filter_command.Select(String.Format("adapter_address={0}", FullAdress));
                    if (modbus_command != null)
                    {
                        for (int j = 0; j < modbus_command.Length; j++)
                            target.modbus_filter_command.Removemodbus_filter_commandRow(modbus_command[j]);
                    }
                    target.modbus_filter_command.AcceptChanges();
                }
                ushort head2 = 0;
                byte[] tomConfada = null;

                bool slave_adapter = false;

                // Slave addresses and raw parity bytes found for UART2 and UART3. A zero address
                // means no slave was configured on that port, and the device-creation block later
                // tests for that.
                byte adr_slave2 = 0;
                byte adr_slave3 = 0;
                byte parity2 = 0;
                byte parity3 = 0;
                // Addresses 1..255 mark a slave adapter and select default_mode for both ports. An
                // address of 0 or above 255 selects default_modeN.
                if (FullAdress < 256 && FullAdress!= 0)
                    slave_adapter = true;

                // The new row starts with both ports disabled, rate 0 and parity OFF. A port that
                // no configuration record describes keeps these values.
                adp = target.modbus_adapter.Newmodbus_adapterRow();
                adp.address = FullAdress;// фулл адрес !!!
                adp.type = ZBUSBase.GetTypeStringByCodeP(DevType);
                adp.port2_rate = (uint)0;
                adp.port2_parity = MODBUSBase.GetParityStringByCode(ParityInd.OFF);
                adp.port2_rejim = rejim_0;
                adp.port3_rate = (uint)0;
                adp.port3_parity = MODBUSBase.GetParityStringByCode(ParityInd.OFF);
                adp.port3_rejim = rejim_0;
                if (slave_adapter)
                {
                    adp.port2_mode = default_mode;
                    adp.port3_mode = default_mode;
                    adp.port2_enable = false;
                    adp.port3_enable = false;
                }
                else
                {
                    adp.port2_mode = default_modeN;
                    adp.port3_mode = default_modeN;
                    adp.port2_enable = false;
                    adp.port3_enable = false;
                }
                // Only the two ModBus adapter types get their ports read and the row added. For
                // any other DevType the row built above is dropped; since any earlier row was
                // removed, FindByaddress below returns null and the later blocks are skipped.
                if (DevType == DEVICES.MODBUS_ADAPTER_RW || DevType == DEVICES.MODBUS_ADAPTERMB_RW)
                {
                    StringBuilder sb = new StringBuilder(String.Format("FormTableDown_Adp (MODBUS_ADAPTER_RW) {0:x}", FullAdress));
                    for (byte k = 0; k < 5; k++)
                    {
                        head2 = (ushort)(512 + k + 1);
                        // GetOneReadConfSize can return null, so each record below is checked for
                        // null before it is indexed.
                        tomConfada = GetOneReadConfSize(head2);
                        // Role code 5 (master) switches DevType to MODBUS_ADAPTERMB_RW. That sends
                        // the rest of the method to the master block instead of the slave-table
                        // block.
                        if (tomConfada != null && tomConfada[0] == 5) // 5- мастер
                        {
                            DevType = DEVICES.MODBUS_ADAPTERMB_RW;
                            adp.port2_mode = default_modeN;

                            if (k == 2) // конфигурация 2 UART
                            {
                                adp.port2_enable = true;
                                adp.port2_TypLine = tomConfada[1];
                                // Byte 2 is a rate code multiplied by 4800, except code 3, which
                                // gives 19200. So code 2 gives 9600, code 3 gives 19200, and code
                                // 4 also gives 19200.
                                adp.port2_rate = (uint)(tomConfada[2] != 3 ? tomConfada[2] * 4800 : 19200);
                                // A data-bits byte of 0 falls back to 8.
                                adp.port2_DataBits = (byte)(tomConfada[3] != 0 ? tomConfada[3] : 8);
                                // Byte 4 is cast to ParityInd. If GetParityStringByCode throws for
                                // that value, ODD is stored instead.
                                try
                                {
                                    adp.port2_parity = MODBUSBase.GetParityStringByCode((ParityInd)tomConfada[4]);
                                }
                                catch (Exception)
                                {
                                    adp.port2_parity = MODBUSBase.GetParityStringByCode(ParityInd.ODD);
                                }
                                // Master record layout: byte 1 is the line type, byte 2 the rate
                                // code, byte 3 the data bits, byte 4 the parity and byte 5 the
                                // stop bits.
                                adp.port2_StopBits = tomConfada[5];

                                sb.AppendFormat(" UART2  enable {0}, rate {1}, parity {2}, mode {3}, typ_line {4}, dataBits {5}, stopBit {6}", adp.port2_enable, adp.port2_rate, adp.port2_parity, adp.port2_mode, adp.port2_TypLine, adp.port2_DataBits, adp.port2_StopBits);
                            }
                            else
                                if (k == 3) // конфигурация 3 UART
                                {
                                    // For UART3 only the enable flag, the rate and the parity are
                                    // copied into port3 fields.
                                    adp.port3_enable = true;
                                    adp.port3_rate = (uint)(tomConfada[2] != 3 ? tomConfada[2] * 4800 : 19200);
                                    try
                                    {
                                        adp.port3_parity = MODBUSBase.GetParityStringByCode((ParityInd)tomConfada[4]);
                                    }
                                    catch (Exception)
                                    {
                                        adp.port3_parity = MODBUSBase.GetParityStringByCode(ParityInd.ODD);
                                    }
                                    adp.port2_StopBits = tomConfada[5];
                                    sb.AppendFormat(" UART3  enable {0}, rate {1}, parity {2}, mode {3} ,", adp.port3_enable, adp.port3_rate, adp.port3_parity, adp.port3_mode);
                                }
                                else
                                    PelreVikMain.AddUserLogEntry(String.Format("Мастер ModBus был определен не для 2 и не для 3 UART", "_DRV_WARNING_ "));
                        }
                        // Role code 6 (multi-master) only changes DevType and leaves the port
                        // fields at their defaults, so the master block below still runs.
                        if (tomConfada != null && tomConfada[0] == 6) // 6- мульти-мастер
                        {
                            DevType = DEVICES.MODBUS_ADAPTERMB_RW;
                        }


                        // Role code 4 (slave) uses a different layout: byte 1 is the slave
                        // address, byte 2 the rate code, byte 3 a parity selector and byte 4 a raw
                        // parity value kept in parity2 or parity3.
                        if (tomConfada != null && tomConfada[0] == 4) // 4- slave 
                        {
                            if (k == 2) // конфигурация 2 UART
                            {
                                adp.port2_enable = true;
                                adp.port2_rate = (uint)(tomConfada[2] != 3 ? tomConfada[2] * 4800 : 19200);
                                // Parity selector 0 or 3 gives error_parity, 1 gives
                                // default_parity and 2 gives change_parity. Any other value leaves
                                // the parity set earlier.
                                if (tomConfada[3] == 0 || tomConfada[3] == 3) adp.port2_parity = error_parity;
                                if (tomConfada[3] == 1) adp.port2_parity = default_parity;
                                if (tomConfada[3] == 2) adp.port2_parity = change_parity;
                                adp.port2_mode = default_mode;
                                adr_slave2 = tomConfada[1];
                                // parity2 later decides which konfigRead2 slot this port's device
                                // fills: 0 goes to slot 0, anything else to slot 1.
                                parity2 = tomConfada[4];

                                sb.AppendFormat(" UART2  enable {0}, rate {1}, parity {2}, mode {3}, adr_slave {4}", adp.port2_enable, adp.port2_rate, adp.port2_parity, adp.port2_mode, adr_slave2);
                            }
                            else
                                if (k == 3) // конфигурация 3 UART
                                {
                                    adp.port3_enable = true;
                                    adp.port3_rate = (uint)(tomConfada[2] != 3 ? tomConfada[2] * 4800 : 19200);
                                    if (tomConfada[3] == 0 || tomConfada[3] == 3) adp.port3_parity = error_parity;
                                    if (tomConfada[3] == 1) adp.port3_parity = default_parity;
                                    if (tomConfada[3] == 2) adp.port3_parity = change_parity;
                                    adr_slave3 = tomConfada[1];
                                    parity3 = tomConfada[4];
                                    adp.port3_mode = default_mode;
                                    sb.AppendFormat(" UART3  enable {0}, rate {1}, parity {2}, mode {3}, adr_slave {4}",
                                          adp.port3_enable, adp.port3_rate, adp.port3_parity, adp.port3_mode, adr_slave3);
                                }
                                else
                                    PelreVikMain.AddUserLogEntry(String.Format("Слейв ModBus был определен не для 2 и не для 3 UART", "_DRV_WARNING_ "));
                        }
                    }
                    // The row is added only after all five records are read. Its port fields
                    // therefore hold the last record that matched each port.
                    target.modbus_adapter.Addmodbus_adapterRow(adp);
                    target.modbus_adapter.AcceptChanges();

                    // For a slave adapter (address 1..255), a devices row with address 0 and type
                    // 0 is created if none exists. It is added without AcceptChanges, so it stays
                    // in the Added state.
                    if (adp.address > 0 && adp.address < 256)
                    {
                        string select_dr = "(address = 0) ";
                        temp_array = (CfgDataSet.devicesRow[])target.devices.Select(select_dr);
                        if (temp_array == null || temp_array.Length == 0)
                        {
                            dr = (CfgDataSet.devicesRow)target.devices.NewRow();
                            dr["address"] = 0;
                            dr["type"] = 0;
                            target.devices.AdddevicesRow(dr);
                        }
                    }
                }

                // Re-reading the row gives null when the adapter-type branch above did not add
                // one.
                adp = target.modbus_adapter.FindByaddress(FullAdress);
                // Runs only while DevType is still MODBUS_ADAPTER_RW, meaning no record reported
                // master or multi-master. It turns the slave settings and uartOpis into device
                // rows, then walks every configuration key the device reports.
                if (DevType == DEVICES.MODBUS_ADAPTER_RW && adp != null)
                {
                    // Two inclusive volume ranges, one per slave port. While a port has no slave,
                    // its range stays 0..0.
                    int beg_tom1 = 0;
                    int end_tom1 = 0;
                    int beg_tom2 = 0;
                    int end_tom2 = 0;

                    // d7 selects how records in the ranges are parsed: 0 means state-event lines,
                    // 1 means filter lines in volume 3. It becomes 1 when either slave's uartOpis
                    // D7 modification code is nonzero.
                    int d7 = 0;
                    int d8 = 0;

                    if (adr_slave2 != 0)
                    {
                        devrow = target.modbus_devices.Newmodbus_devicesRow();
                        devrow.address = adr_slave2;
                        devrow.port = md_port2;
                        devrow.adapter_address = FullAdress;
                        // A zero D7 modification code in uartOpis[2] types the slave as ADAPTER_S,
                        // and any other value as ASUTP. The same code picks the volume range
                        // below.
                        devrow.type = uartOpis[2].valueD7_kodModificationConfiguration == 0 ? MODBUSBase.GetTypeStringByCode(MODBUSDEVICES.ADAPTER_S) : MODBUSBase.GetTypeStringByCode(MODBUSDEVICES.ASUTP);
                        devrow.mode = adp.port2_mode;
                        devrow.name = "Устройство " + adr_slave2.ToString();
                        devrow.state_address_table = 0;
                        devrow.state_numreg_table = 0;
                        devrow.zone_address_table = 0;
                        devrow.zone_numreg_table = 0;
                        devrow.impact_address_table = 0;
                        devrow.impact_numreg_table = 0;
                        devrow.IsOnRepeat = false;
                        target.modbus_devices.Addmodbus_devicesRow(devrow);
                        target.modbus_devices.AcceptChanges();

                        // For ADAPTER_S the range spans nine volumes from BegTomKey_Uart, cut back
                        // to UART3's starting volume if that starts earlier. A start of 5 gives
                        // 5..13, and a UART3 start of 9 shortens it to 5..9.
                        if (uartOpis[2].valueD7_kodModificationConfiguration == 0)
                        {
                            beg_tom1 = uartOpis[2].BegTomKey_Uart;
                            end_tom1 = beg_tom1 + (9 - 1);
                            if (uartOpis[3].BegTomKey_Uart != 0 && uartOpis[3].BegTomKey_Uart < end_tom1)
                                end_tom1 = uartOpis[3].BegTomKey_Uart;
                        }
                        else
                        {
                            // For ASUTP the range is fixed at volumes 3..4 and d7 is set, which
                            // switches parsing of every key to filter mode.
                            beg_tom1 = 3;
                            end_tom1 = 4;
                            d7 = 1;
                            d8 = uartOpis[3].valueD8_kodModificationConfiguration;
                        }
                    }
                    // The second slave port mirrors the first, with its device on md_port3 and its
                    // type taken from uartOpis[3].
                    if (adr_slave3 != 0)
                    {
                        devrow = target.modbus_devices.Newmodbus_devicesRow();
                        devrow.address = adr_slave3;
                        devrow.adapter_address = FullAdress;
                        devrow.port = md_port3;
                        devrow.mode = adp.port3_mode;
                        devrow.name = "Устройство " + adr_slave3.ToString();
                        devrow.type = uartOpis[3].valueD7_kodModificationConfiguration == 0 ? MODBUSBase.GetTypeStringByCode(MODBUSDEVICES.ADAPTER_S) : MODBUSBase.GetTypeStringByCode(MODBUSDEVICES.ASUTP);
                        devrow.state_address_table = 0;
                        devrow.state_numreg_table = 0;
                        devrow.zone_address_table = 0;
                        devrow.zone_numreg_table = 0;
                        devrow.impact_address_table = 0;
                        devrow.impact_numreg_table = 0;

                        devrow.IsOnRepeat = false;
                        target.modbus_devices.Addmodbus_devicesRow(devrow);
                        target.modbus_devices.AcceptChanges();

                        if (uartOpis[3].valueD7_kodModificationConfiguration == 0)
                        {
                            // UART3's nine-volume range is cut back to
                            // uartOpis[2].BegTomReset_Uart when that value is nonzero and smaller
                            // than the computed end.
                            beg_tom2 = uartOpis[3].BegTomKey_Uart;
                            end_tom2 = beg_tom2 + (9 - 1);
                            if (uartOpis[2].BegTomReset_Uart != 0 && uartOpis[2].BegTomReset_Uart < end_tom2)
                                end_tom2 = uartOpis[2].BegTomReset_Uart;
                        }
                        else
                        {
                            beg_tom2 = 3;
                            end_tom2 = 4;
                            d7 = 1;
                            d8 = uartOpis[3].valueD8_kodModificationConfiguration;
                        }
                    }

                    // Every reported key is logged in hex, together with the computed ranges,
                    // before parsing starts.
                    uint[] konfigRead = GetReadConfKeyAll();
                    int kol_size = konfigRead != null ? konfigRead.Length : 0;
                    StringBuilder sb = new StringBuilder(String.Format("FormTableDownAdp->kol_size {0} d7 {1} beg_tom1 {2}, end_tom1 {3}, beg_tom2 {4}, end_tom2 {5} :", kol_size, d7, beg_tom1, end_tom1, beg_tom2, end_tom2));
                    for (int i = 0; i < kol_size; i++)
                        sb.AppendFormat(" {0:x}", konfigRead[i]);
                    if (sb.Length > 0)
                        PelreVikMain.AddUserLogEntry(sb.ToString());

                    // knum_event numbers state events in creation order across all lines and is
                    // stored in each row's Number.
                    uint knum_event = 0;
                    
                    int konfigRead2_lenth = 1;
                    // Two slots hold the slave device rows that filter lines update. UART3 is
                    // resolved first, so if both ports fall into the same slot, the UART2 device
                    // overwrites it.
                    CfgDataSet.modbus_devicesRow[] konfigRead2 = new CfgDataSet.modbus_devicesRow[] { null, null };

                    modbus_fzonerow = null;
                    
                    // A slot is filled only for an enabled UART typed SleivModbas, looked up by
                    // its uartOpis adrDevice. A slot stays null when no device row matches, and
                    // the helpers skip a null slot.
                    if (uartOpis != null && uartOpis.Length >= 4)
                    {
                        if (uartOpis[3].isEnabled_Uart && uartOpis[3].typUart == Type_UART_FOR_ADAPTER_RW.SleivModbas)
                            if (parity3 == 0) konfigRead2[0] = target.modbus_devices.FindByaddressadapter_addressport(uartOpis[3].adrDevice, FullAdress, md_port3);
                            else
                            {
                                konfigRead2[1] = target.modbus_devices.FindByaddressadapter_addressport(uartOpis[3].adrDevice, FullAdress, md_port3);
                                konfigRead2_lenth = 2;
                            }
                        if (uartOpis[2].isEnabled_Uart && uartOpis[2].typUart == Type_UART_FOR_ADAPTER_RW.SleivModbas)
                        {
                            if (parity2 == 0) konfigRead2[0] = target.modbus_devices.FindByaddressadapter_addressport(uartOpis[2].adrDevice, FullAdress, md_port2);
                            else konfigRead2[1] = target.modbus_devices.FindByaddressadapter_addressport(uartOpis[2].adrDevice, FullAdress, md_port2);
                        }
                    }
                    
                    if (kol_size > 0)
                    {
                        for (int i = 0; i < kol_size; i++)
                        {
                            tomConfada = GetOneReadConfSize(konfigRead[i]);
                            // The key splits into a volume (high byte) and a line (low byte): key
                            // 0x0305 gives n_tom 3 and n_str 5.
                            uint n_tom = konfigRead[i] / 256;
                            uint n_str = konfigRead[i] % 256; 
                            
                            if (tomConfada != null)
                            {
                                // Records outside both ranges are ignored. A volume inside the
                                // first range is attributed to UART2 even if it also falls in the
                                // second.
                                if ((n_tom >= beg_tom1 && n_tom <= end_tom1) || (n_tom >= beg_tom2 && n_tom <= end_tom2))
                                {
                                    if (d7 == 0)
                                    {
                                        if (n_str == 1 && n_tom == beg_tom2)
                                            knum_event = 0;
                                        PelreVikMain.AddUserLogEntry(String.Format("n_tom {0}, n_str {1}, data {2}", n_tom, n_str, tomConfada.getDataText()));
                                        for (int j = 0; j < 2; j++)
                                        {
                                            // A state-event line holds two 16-byte entries at
                                            // offsets 0 and 16. Byte 0 of an entry is the notice
                                            // code, and 0 or 255 marks an empty entry.
                                            int z = j == 0 ? 0 : 16;
                                            if (tomConfada[z] != 0 && tomConfada[z] != 255)
                                            {
                                                // Each entry is built in its own try block, so a
                                                // failure on one entry is logged and the loop moves
                                                // on to the next.
                                                try
                                                {
                                                    knum_event++;
                                                    evrow = target.modbus_state_event.Newmodbus_state_eventRow();
                                                    evrow.adapter_address = FullAdress;
                                                    // The register address is big-endian in entry bytes
                                                    // 9 and 10: bytes 0x01, 0x2C give 300.
                                                    evrow.address = tomConfada[z + 10] + tomConfada[z + 9] * 256ul;
                                                    if ((n_tom >= beg_tom1 && n_tom <= end_tom1)) evrow.modbus_device_address = adr_slave2;
                                                    else evrow.modbus_device_address = adr_slave3;
                                                    if ((n_tom >= beg_tom1 && n_tom <= end_tom1)) evrow.port = md_port2;
                                                    else evrow.port = md_port3;
                                                    // расширение адреса
                                                    if (tomConfada[z + 1] == FullAdress) tomConfada[z + 1] = 0;
                                                    else
                                                        if (tomConfada[z + 1] == 0 && tomConfada[z + 2] == FullAdress) tomConfada[z + 2] = 0;
                                                        else
                                                            if (tomConfada[z + 1] == 0 && tomConfada[z + 2] == 0 && tomConfada[z + 3] == FullAdress) tomConfada[z + 3] = 0;
                                                    // Bytes 1..4 form a big-endian 32-bit device
                                                    // address. Before it is composed, the leading byte
                                                    // is cleared when it equals FullAdress: that is byte
                                                    // 1, or byte 2 if byte 1 is zero, or byte 3 if both
                                                    // are zero. With FullAdress 5, bytes 05 12 34 56
                                                    // give 0x00123456. The record buffer itself is
                                                    // modified.
                                                    evrow.event_device_address = tomConfada[z + 4] + tomConfada[z + 3] * 256ul + tomConfada[z + 2] * 256ul * 256ul + tomConfada[z + 1] * 256ul * 256ul * 256ul;
                                                    PelreVikMain.AddUserLogEntry(String.Format("adapter_address {0}, modbus_device_address {1}, port {2}, address {3:x} numberInd {4},  event_device_address {5:x}",
                                                        evrow.adapter_address, evrow.modbus_device_address, evrow.port, evrow.address, knum_event, evrow.event_device_address));
                                                    evrow.event_type = ZBUSBase.GetNoticeStringByCode((NOTICES)tomConfada[z]);
                                                    // The zone number is little-endian in bytes 7 and 8,
                                                    // the opposite order to the register address: byte 7
                                                    // = 0x0A and byte 8 = 0x01 give 266.
                                                    evrow.zone_number = (short)(tomConfada[z + 8] * 256 + tomConfada[z + 7]);
                                                    DEVICES type = DEVICES.UNKNOWN;
                                                    try
                                                    {
                                                        // Byte 11 is the device type code. It is cast to
                                                        // DEVICES for isadapter and passed raw to the device
                                                        // lookup.
                                                        type = (DEVICES)tomConfada[z + 11];
                                                    }
                                                    catch (Exception ex1)
                                                    {
                                                        PelreVikMain.AddMessage(String.Format("FormTableDown_Adp->Невозможно получить тип из {0} для n_tom {1} n_str {2} adr {3:x}", tomConfada[z + 11], n_tom, n_str, evrow.event_device_address));
                                                        PelreVikMain.AddException(ex1);
                                                    }
                                                    // The lookup uses the composed address and the raw
                                                    // type byte. When it fails, a warning is logged and
                                                    // zone_type falls back to 0 without calling
                                                    // FindTypZone.
                                                    dr = GetString.FindDeviceForModbusConfig(target, evrow.event_device_address, tomConfada[z + 11]);
                                                    if (dr == null)
                                                        PelreVikMain.AddMessage(String.Format("{1} FormTableDown_Adp->Невозможно найти устройство для адреса {0:x}", evrow.event_device_address, "_DRV_WARNING_ "));
                                                    evrow.zone_type = dr == null ? (short)0 : GetString.FindTypZone(target, dr, evrow.zone_number);
                                                    // Bytes 5 and 6 are stored unchanged as address_A1
                                                    // and address_A0.
                                                    evrow.address_A1 = tomConfada[z + 5];
                                                    evrow.address_A0 = tomConfada[z + 6];
                                                    evrow.isadapter = GetString.isAdapterType(type);
                                                    evrow.up_adapter_address = 0;
                                                    evrow.Number = knum_event;
                                                    target.modbus_state_event.Addmodbus_state_eventRow(evrow);
                                                    target.modbus_state_event.AcceptChanges();

                                                }
                                                catch (Exception ex)
                                                {
                                                    PelreVikMain.AddException(ex);
                                                }

                                            }
                                        }
                                    }
                                    else //d7 =1
                                    {
                                        // In filter mode only volume 3 is parsed. Lines from any
                                        // other volume in the ranges, such as volume 4, are only
                                        // logged.
                                        if (n_tom == 0x03)
                                        {
                                            #region filter_ModBus
                                            if (konfigRead2 != null)
                                            {
                                                if (n_str == 11 || n_str == 31 || n_str == 51 || n_str == 12 || n_str == 32 || n_str == 52 || n_str >= 70 && n_str <= 87)
                                                {
                                                    ChangeModBusFilterZone(target, tomConfada, n_str, konfigRead2);
                                                }
                                                if (n_str == 1)
                                                    if (tomConfada != null && tomConfada.Length > 0)
                                                        if (tomConfada[2] != 0)
                                                        {
                                                            if (konfigRead2[0] != null && (tomConfada[2] == 1 || tomConfada[2] == 3))
                                                            {
                                                                konfigRead2[0].IsOnRepeat = true;
                                                                konfigRead2[0].AcceptChanges();
                                                            }
                                                            if (konfigRead2[1] != null && (tomConfada[2] == 2 || tomConfada[2] == 3))
                                                            {
                                                                konfigRead2[1].IsOnRepeat = true;
                                                                konfigRead2[1].AcceptChanges();
                                                            }
                                                        }
                                                if (n_str >= 21 && n_str <= 28 || n_str >= 13 && n_str <= 20)
                                                {
                                                    ChangeModBusFilterCod(target, tomConfada, n_str, konfigRead2);
                                                }
                                                if (n_str >= 41 && n_str <= 48 || n_str >= 33 && n_str <= 40)
                                                {
                                                    ChangeModBusFilterCod(target, tomConfada, n_str, konfigRead2);
                                                }
                                                if (n_str >= 61 && n_str <= 68 || n_str >= 53 && n_str <= 60)
                                                {
                                                    ChangeModBusFilterCommand(target, tomConfada, n_str, konfigRead2);
                                                }
                                            }
                                            else
                                            {
                                                if (n_str == 0x01)
                                                    PelreVikMain.AddUserLogEntry(String.Format(" {2} n_ tom {0} n_str {1} устройство не найдено", n_tom, n_str, "_DRV_WARNING_ "));
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            // A volume other than 3 inside the ranges is only
                                            // logged as not used.
                                            PelreVikMain.AddUserLogEntry(String.Format(" {2} n_ tom {0} n_str {1} том не используется", n_tom, n_str, "_DRV_WARNING_ "));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Master block. It runs when a master or multi-master record switched DevType, or
                // when DevType was already MODBUS_ADAPTERMB_RW and the row was added.
                if (DevType == DEVICES.MODBUS_ADAPTERMB_RW && adp != null)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        head2 = (ushort)(1024 + k + 1);
                        tomConfada = GetOneReadConfSize(head2);
                        if (tomConfada != null)
                        {
                            for (int i = 0; i < tomConfada.Length; i++)
                            {
                                if (tomConfada[i] != 0)
                                    if (tomConfada[i] == 1)
                                    {
                                        devrow = target.modbus_devices.Newmodbus_devicesRow();
                                        // The address is the map position plus one: line k=1, byte
                                        // i=4 gives address 37. Every mapped device is placed on
                                        // port 2 with type EP4.
                                        devrow.address = (byte)(k * 32 + i + 1);
                                        devrow.port = md_port2;
                                        devrow.adapter_address = FullAdress;
                                        devrow.type = MODBUSBase.GetTypeStringByCode(MODBUSDEVICES.EP4);
                                        devrow.mode = adp.port2_mode;
                                        devrow.name = "Устройство " + devrow.address.ToString();
                                        devrow.state_address_table = 0;
                                        devrow.state_numreg_table = 0;
                                        devrow.zone_address_table = 0;
                                        devrow.zone_numreg_table = 0;
                                        devrow.impact_address_table = 0;
                                        devrow.impact_numreg_table = 0;
                                        devrow.IsOnRepeat = false;
                                        target.modbus_devices.Addmodbus_devicesRow(devrow);
                                    }
                            }
                        }
                    }
                    // New device rows are committed once, after the whole map is read.
                    target.modbus_devices.AcceptChanges();

                    // Devices are re-selected by adapter and the literal port name in ascending
                    // address order. Their per-device records are then read in that order.
                    string sqlString = string.Format(" adapter_address = {0}  AND  port = 'Порт2' ", FullAdress);
                    devrows = (CfgDataSet.modbus_devicesRow[])target.modbus_devices.Select(sqlString, "address ASC");
                    if (devrows != null && devrows.Length > 0)
                    {
                        foreach (CfgDataSet.modbus_devicesRow _dr in devrows)
                        {
                            head2 = (ushort)((3 + _dr.address) * 256 + 1);
                            tomConfada = GetOneReadConfSize(head2);
                            // The header is used only if the record has at least 25 bytes. Byte 0
                            // is the zone table address, bytes 2..21 a 20-byte name, byte 22 the
                            // state table address and bytes 23..24 the state register count.
                            if (tomConfada != null && tomConfada.Length > 24)
                            {
                                _dr.zone_address_table = tomConfada[0];
                                byte[] temp_name = new byte[20];
                                byte[] temp_reg = new byte[2];
                                Array.Copy(tomConfada, 2, temp_name, 0, 20);
                                if (temp_name != null)
                                    _dr.name = temp_name.SetTextString();
                                _dr.state_address_table = tomConfada[22];
                                temp_reg[0] = tomConfada[23];
                                temp_reg[1] = tomConfada[24];
                                // BitConverter reads the two bytes in the host's byte order. On a
                                // little-endian host byte 23 is the low byte, so 0x10, 0x00 gives
                                // 16.
                                _dr.state_numreg_table = BitConverter.ToUInt16(temp_reg, 0);
                            }
                            for (int j = 0; j <= 1; j++)
                                for (int k = 0; k < 32; k++)
                                {
                                    head2 = (ushort)((3 + _dr.address) * 256 + 2 + k + 32 * j);
                                    tomConfada = GetOneReadConfSize(head2);
                                    if (tomConfada != null && tomConfada.Length > 0)
                                    {
                                        for (int m = 0; m < tomConfada.Length; m++)
                                        {
                                            if (tomConfada[m] != 0 && tomConfada[m] != 255)
                                            {
                                                // The zone number is the line index times 32 plus
                                                // the byte position: k=5 and m=3 give 163, in both
                                                // the input and output halves.
                                                ushort numberZone = (ushort)(k * 32 + m);
                                                modbus_fzonerow = target.modbus_filter_zone.FindByaddressadapter_addressportnumber(_dr.address, _dr.adapter_address, _dr.port, numberZone);

                                                // A new row carries only the side (input or output)
                                                // described by this line. The other side is filled
                                                // if a line in the other half lists the same zone.
                                                if (modbus_fzonerow == null)
                                                {
                                                    modbus_fzonerow = target.modbus_filter_zone.Newmodbus_filter_zoneRow();
                                                    modbus_fzonerow.adapter_address = _dr.adapter_address;
                                                    modbus_fzonerow.address = _dr.address;
                                                    modbus_fzonerow.port = _dr.port;
                                                    modbus_fzonerow.number = numberZone;
                                                    modbus_fzonerow.OutCommandModBus = false;
                                                    if (j == 0)
                                                    {
                                                        modbus_fzonerow.InModBus = true;
                                                        modbus_fzonerow.InModCod = tomConfada[m];
                                                        modbus_fzonerow.OutModBus = false;
                                                        modbus_fzonerow.OutModCod = 0;
                                                    }
                                                    else
                                                    {
                                                        modbus_fzonerow.InModBus = false;
                                                        modbus_fzonerow.InModCod = 0;
                                                        modbus_fzonerow.OutModBus = true;
                                                        modbus_fzonerow.OutModCod = tomConfada[m];
                                                    }
                                                    // If zones_f has no row with text for this zone, the
                                                    // filter row gets an empty name and a zones_f row
                                                    // with empty text is added.
                                                    zonerow = target.zones_f.FindBynumber(numberZone);
                                                    if (zonerow !=null && zonerow.text != null)
                                                        modbus_fzonerow.name = zonerow.text;
                                                    else
                                                    {
                                                        modbus_fzonerow.name = "";
                                                        zonerow = target.zones_f.Newzones_fRow();
                                                        zonerow.number = numberZone;
                                                        zonerow.text = "";
                                                        target.zones_f.Addzones_fRow(zonerow);
                                                    }
                                                    // Filter rows and zones_f rows added in this block
                                                    // are not committed here and keep the Added state.
                                                    target.modbus_filter_zone.Addmodbus_filter_zoneRow(modbus_fzonerow);
                                                }
                                                else
                                                {
                                                    // An existing row only gets this side's flag and
                                                    // code set; its name and other side stay unchanged.
                                                    if (j == 0)
                                                    {
                                                        modbus_fzonerow.InModBus = true;
                                                        modbus_fzonerow.InModCod = tomConfada[m];
                                                    }
                                                    else
                                                    {
                                                        modbus_fzonerow.OutModBus = true;
                                                        modbus_fzonerow.OutModCod = tomConfada[m];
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
            catch (Exception ex)
            {
                // Any exception that escapes the per-entry handlers stops the whole method here
                // and is only logged.
                PelreVikMain.AddException(ex);
            }
        }
        private void ChangeModBusFilterCommand(CfgDataSet target, byte[] data, uint n_str, CfgDataSet.modbus_devicesRow[] targetrow)
        {
            CfgDataSet.modbus_filter_commandRow modbus_fcommandrow = null;
            int d0 = 0;
            if (n_str >= 53 && n_str <= 60)
                d0 = 1;
            if (data != null && data.Length > 0 && targetrow[d0] != null)
            {
                byte h = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    if (n_str >= 61 && n_str <= 68)
                        h = (byte)((n_str - 61) * 32 + i);
                    else
                        h = (byte)((n_str - 53) * 32 + i);
                    // A byte of 0 or 255 means no mapping for that command number.
                    if (data[i] != 0 && data[i] != 255)
                    {
                        // targetrow[d0] is checked for null above, so a line for a missing slave
                        // device is skipped.
                        modbus_fcommandrow = target.modbus_filter_command.FindByaddressadapter_addressportModBusCommand(targetrow[d0].address, targetrow[d0].adapter_address, targetrow[d0].port, h);
                        // An existing row for this command is marked for output, and its
                        // ZBusCommand comes from the command number h read as a notice code. A new
                        // row takes ZBusCommand from the byte value read as a command code and is
                        // committed immediately.
                        if (modbus_fcommandrow != null)
                        {
                            modbus_fcommandrow.OutCommandModBus = true;
                            modbus_fcommandrow.ZBusCommand = ZBUSBase.GetNoticeStringByCode((NOTICES)h);
                        }
                        else
                        {
                            modbus_fcommandrow = target.modbus_filter_command.Newmodbus_filter_commandRow();
                            modbus_fcommandrow.adapter_address = targetrow[d0].adapter_address;
                            modbus_fcommandrow.address = targetrow[d0].address;
                            modbus_fcommandrow.port = targetrow[d0].port;
                            modbus_fcommandrow.ModBusCommand = h;
                            modbus_fcommandrow.ZBusCommand = ZBUSBase.GetCommandStringByCode((COMMANDS)data[i]);
                            modbus_fcommandrow.OutCommandModBus = true;
                            target.modbus_filter_command.Addmodbus_filter_commandRow(modbus_fcommandrow);
                            target.modbus_filter_command.AcceptChanges();
                        }
                    }
                }
            }
        }

        private void ChangeModBusFilterCommand1(CfgDataSet target, byte[] data, uint n_str)
        {
            CfgDataSet.modbus_filter_command1Row modbus_fcommandrow = null;
            if (data != null && data.Length > 0)
            {
                byte h = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    if (n_str >= 49 && n_str <= 56)
                        h = (byte)((n_str - 49) * 32 + i);

                    if (data[i] != 0 && data[i] != 255)
                    {
                        // The existing row is found by the composite key of device address,
                        // adapter, port and command number. If there is none, a new row is created
                        // and committed.
                        modbus_fcommandrow = target.modbus_filter_command1.FindByaddressadapter_addressportModBusCommand(1, FullAdress, ZBUSBase.mdf_port5, h);
                        if (modbus_fcommandrow != null)
                        {
                            modbus_fcommandrow.OutCommandModBus = true;
                            modbus_fcommandrow.ZBusCommand = ZBUSBase.GetNoticeStringByCode((NOTICES)h);
                        }
                        else
                        {
                            modbus_fcommandrow = target.modbus_filter_command1.Newmodbus_filter_command1Row();
                            modbus_fcommandrow.adapter_address = FullAdress;
                            modbus_fcommandrow.address = 1;
                            modbus_fcommandrow.port = ZBUSBase.mdf_port5;
                            modbus_fcommandrow.ModBusCommand = h;
                            modbus_fcommandrow.ZBusCommand = ZBUSBase.GetCommandStringByCode((COMMANDS)data[i]);
                            modbus_fcommandrow.OutCommandModBus = true;
                            target.modbus_filter_command1.Addmodbus_filter_command1Row(modbus_fcommandrow);
                            target.modbus_filter_command1.AcceptChanges();
                        }
                    }
                }
            }
        }
    }
}
