/*
 * Builds the nested byte tables that configure one adapter from a CfgDataSet: the first index
 * picks a table, the second a row and the third a byte, and rows are 32 bytes long.
 * GetConfigAdapterRW first reads the adapter row and its port settings. It then gathers the panel
 * devices and, for each port set to Slave, either switches to the ModBus slave layout (an ASUTP
 * device) or collects that port's state events into sortable lists. One of two layouts then fills
 * table 2: zone bitmaps and code conversion rows, or sized event tables handed to
 * AddTableModbusSlaveTom. Table 1 is always written last and records the panel, its devices and
 * each port's settings, including where the other tables lie.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelreVik;
using System.Collections;

namespace ZBUS
{
    public static partial class ZBUSBase
    {
        #region InternalFunctions
        /// <summary>
        /// Logs and throws a plain Exception when the adapter row is missing. The returned array
        /// has 4 table slots in the ModBus slave layout and 255 otherwise. Slots the chosen layout
        /// does not fill stay null, and table 2 is null when nothing feeds it.
        /// </summary>
        public static Byte[][][] GetConfigAdapterRW(CfgDataSet srvdata, UInt64 address)
        {
            string filter = "";
            Byte[][][] table = null;
            CfgDataSet.devicesRow[] devs;
            // FindByaddress gives null when no adapter row has this key; that case is handled
            // below before any port field is read.
            CfgDataSet.modbus_adapterRow modadap = srvdata.modbus_adapter.FindByaddress(address);
            // All ModBus devices on this adapter, ordered by port and then address. Its first row
            // supplies the repeat flags read in the Slave branch below.
            CfgDataSet.modbus_devicesRow[] mdevs = (CfgDataSet.modbus_devicesRow[])srvdata.modbus_devices.Select("adapter_address = " + address.ToString(), "port ASC, address ASC");
            // An address below 256 marks the adapter as a panel itself. This decides which devices
            // are selected, whether row 0 of table 2 gets a fourth byte, whether command rows are
            // built, and how rows 1 and 4 of table 1 are written.
            bool isPanel = (address < 256);

            if (modadap == null)
            {
                table = null;
                PelreVikMain.AddUserLogEntry(String.Format("Нет данных по адаптеру "));
                throw new System.Exception();
            }

            // Logs every port setting of the adapter before any table is built.
            PelreVikMain.AddUserLogEntry(string.Format("адаптер {0} тип {1}  порт 2  {2} {3} {4} {5} {6} порт3 {7} {8} {9} {10} {11}",
                                                modadap.address,
                                                modadap.type,
                                                modadap.port2_enable,
                                                modadap.port2_mode,
                                                modadap.port2_parity,
                                                modadap.port2_rate,
                                                modadap.port2_rejim,
                                                modadap.port3_enable,
                                                modadap.port3_mode,
                                                modadap.port3_parity,
                                                modadap.port3_rate,
                                                modadap.port3_rejim));
            #region Заполнени выборок по адресам активных приборов
            if (mdevs != null)
            {

                PelreVikMain.AddUserLogEntry(String.Format("Число устройств всего {0}", mdevs.Length));

            }

            // A panel takes its own devices with addresses 1 to 255. Any other adapter takes every
            // device in that range whose type is one of the two panel types, whatever adapter it
            // sits on.
            if (isPanel)
            {
                filter = "adapter_address = " + address.ToString() + " AND (address < 256) AND (address > 0) ";
                devs = (CfgDataSet.devicesRow[])srvdata.devices.Select(filter, "address ASC");
            }
            else
            {
                filter = String.Format(" (address < 256) AND (address > 0) AND  ( type='{0}' OR type='{1}')",
                                                                                    GetTypeStringByCodeP(DEVICES.PHE_C_PANEL),
                                                                                    GetTypeStringByCodeP(DEVICES.PHE_E_PANEL));
                devs = (CfgDataSet.devicesRow[])srvdata.devices.Select(filter, "address ASC");
            }



            // When no device array comes back, the method logs and throws instead of returning a
            // partial table.
            if (devs == null)
            {
                table = null;
                PelreVikMain.AddUserLogEntry(String.Format(" для адаптеру не смогли определить центрального устройства"));
                throw new System.Exception();
            }

            #endregion

            #region Таблицы формирования информации по адаптеру и силе
            #region Базовые таблицы для заполнения тематической информации
            // Base positions for the layout used when no port has an ASUTP device. tindex1 and
            // tindex1Out pick the 32-row blocks in table 2 for port 2 and port 3, and restTable1
            // minus one is the first event table for port 2. In the ModBus slave layout tindex1
            // and tindex1Out are reused as row indexes.
            byte tindex1 = 0; byte tindex1Out = 1; byte restTable1 = 4;
            // restTable2 and restTable2Out are the upper index of each port's pair of 4-row
            // tables. tindex2 is replaced below by the table after port 2's event tables when port
            // 3 has events, and keeps 12 only if that index would reach 256.
            byte tindex2 = 12; byte restTable2 = 224; byte restTable2Out = 226;
            byte typeUartNumber = 0;
            #endregion
            // The address is split into bytes by getAddressFields; only byte 0 is used, as the
            // panel address in table 1.
            byte[] byteaddress = StaticFunction.getAddressFields(address);
            bool IsEnableExtendedPanels = false;
            bool IsModBusSlave = false;

            List<ElemForSort> elemsForSortElements = new List<ElemForSort>();
            List<ElemForSort> elemsForSortElementsP3 = new List<ElemForSort>();
            byte addressUartP2 = 0;
            bool IsOnRepeatUartP2 = false;
            byte addressUartP3 = 0;
            bool IsOnRepeatUartP3 = false;             
            int numberRows = 0;

            // Pass 0 handles port 2 and pass 1 port 3. Only a port that is enabled and in Slave
            // mode is examined here.
            for (int typeUart = 0; typeUart < 2; typeUart++)
            {
                #region Заполнени переменных только для адаптеров A1000
                
                if ((modadap.port2_enable && modadap.port2_mode == "Slave" && typeUart == 0) ||
                    (modadap.port3_enable && modadap.port3_mode == "Slave" && typeUart == 1))
                {
                    string port = "";
                    if (typeUart == 0)
                        port = "Порт2";
                    else
                        port = "Порт3";
                    // Only the first ModBus device on this port counts; further rows for the same
                    // port are ignored.
                    string filterdev = String.Format(" adapter_address = {0} AND port = '{1}'", address, port);
                    CfgDataSet.modbus_devicesRow[] mindevs = (CfgDataSet.modbus_devicesRow[])srvdata.modbus_devices.Select(filterdev);
                    CfgDataSet.modbus_devicesRow moddevs= null;
                    if (mindevs != null && mindevs.Length > 0)
                        moddevs = mindevs[0];
                    
                    // A port without a device keeps address 0 and adds no events, and the loop
                    // moves on to the next port.
                    if (moddevs == null)
                    {
                        PelreVikMain.AddUserLogEntry(string.Format("для режима Slave нет устройства для  UART {0} ",
                                typeUart+2));
                        continue;
                    }
                    // An ASUTP device switches the whole result to the ModBus slave layout, even
                    // if only one of the two ports has it.
                    if (moddevs.type == MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ASUTP))
                    {
                        IsModBusSlave = true;
                        if (typeUart == 0)
                        {
                            addressUartP2 = moddevs.address;
                            // The repeat flag comes from the adapter's first device in
                            // port-then-address order. It becomes bit 0 (port 2) or bit 1 (port 3)
                            // of row 0 in table 2.
                            IsOnRepeatUartP2 = mdevs[0].IsOnRepeat;
                        }
                        else
                        {
                            addressUartP3 = moddevs.address;
                            IsOnRepeatUartP3 = mdevs[0].IsOnRepeat;
                        }
                        PelreVikMain.AddUserLogEntry(string.Format("--------------> Режим Slave порт {0} Устройство АСУТП ",
                        port));
                        // If reading rtu_tcp throws, it is set to 0, so table 1 later writes 0 as
                        // byte 8 of the port rows.
                        try
                        {
                            typeUartNumber = modadap.rtu_tcp;
                        }catch(Exception e)
                        {
                            modadap.rtu_tcp = 0;
                        }
                        if(modadap.rtu_tcp == 0)
                        modadap.rtu_tcp = 0;
                    }
                    else
                    {
                        // Any other device type makes this port a source of state events, and each
                        // selected event row becomes one ElemForSort in the list for its port.
                        if (typeUart == 0)
                            addressUartP2 = moddevs.address;
                        else
                            addressUartP3 = moddevs.address;
                        
                        // Events whose type is the no-notice code are left out. The sort string
                        // orders the rows here, but the list is sorted again below by
                        // ElemForSort's own comparison.
                        string filterstate = String.Format("modbus_device_address = {0} AND adapter_address = {1} AND port = '{2}' AND event_type <> '{3}'",
                                                moddevs.address,moddevs.adapter_address,moddevs.port,
                                                GetNoticeStringByCode(NOTICES.NO_NOTICES));
                        string sortstate = "event_type,zone_number,event_device_address, address_A1, address_A0";
                        CfgDataSet.modbus_state_eventRow[] state_events = (CfgDataSet.modbus_state_eventRow[])srvdata.modbus_state_event.Select(filterstate,sortstate);
                        numberRows = 0;
                        PelreVikMain.AddUserLogEntry(string.Format("--------------> Режим Slave порт {0} <--------------------------------",
                                typeUart + 2));
                        foreach (CfgDataSet.modbus_state_eventRow element in state_events)
                        {
                            byte[] addressb = StaticFunction.getAddressFields(element.event_device_address);
                            // For an event from a device behind another adapter, the upper adapter
                            // address goes into the first zero byte among bytes 1 to 3. Example:
                            // address bytes 5,0,0,0 with up_adapter_address 7 become 5,7,0,0. If
                            // bytes 1 to 3 are all nonzero, the address stays as read.
                            if (element.up_adapter_address != 0 && !element.isadapter)
                            {
                                if (addressb[1] == 0)
                                    addressb[1] = element.up_adapter_address;
                                else if (addressb[2] == 0)
                                    addressb[2] = element.up_adapter_address;
                                else if (addressb[3] == 0)
                                    addressb[3] = element.up_adapter_address;
                            }
                            // Fields go in from high to low: notice code, address bytes 3 down to
                            // 0, A1, A0, then the zone number and the element address, each split
                            // into high and low byte. Example: zone_number 300 gives 1 and 44.
                            ElemForSort forsort = new ElemForSort((byte)GetCodeByNoticeString(element.event_type), addressb[3], addressb[2],
                            addressb[1], addressb[0], element.address_A1,
                                element.address_A0, (byte)(element.zone_number / 256), (byte)(element.zone_number % 256), (byte)(element.address / 256 % 256),
                            (byte)(element.address % 256));
                            forsort.st_row = element;

                            if (typeUart == 0)
                                elemsForSortElements.Add(forsort);
                            else elemsForSortElementsP3.Add(forsort);

                            numberRows++;
                        }

                    }
                }
                #endregion
            }
            #region Сортировка массивов входных элементов по порту 2 и порту 3
            // Each list is sorted in place with ElemForSort's comparison and logged. In the event
            // layout this order is what AddTableModbusSlaveTom receives.
            if (elemsForSortElements.Count > 0)
            {
                PelreVikMain.AddUserLogEntry(string.Format("--------------> Режим Slave порт {0} <--------------------------------",
                2));
                elemsForSortElements.Sort();
                numberRows = 0;
               
                for (; numberRows < elemsForSortElements.Count; numberRows++)
                {
                    PelreVikMain.AddUserLogEntry(string.Format(" после ---ind {0} elem {1} ",
    numberRows, StaticFunction.getDataText(elemsForSortElements[numberRows].elem_one)));
                            
                }
            }
            if (elemsForSortElementsP3.Count > 0)
            {
                PelreVikMain.AddUserLogEntry(string.Format("--------------> Режим Slave порт {0} <--------------------------------",
                                3));
                elemsForSortElementsP3.Sort();
                numberRows = 0;
                for (; numberRows < elemsForSortElementsP3.Count; numberRows++)
                {
                    PelreVikMain.AddUserLogEntry(string.Format(" после ---ind {0} elem {1} ",
    numberRows, StaticFunction.getDataText(elemsForSortElementsP3[numberRows].elem_one)));

                }
            }
            #endregion
            // Names of the ports in Slave mode, port 2 first. A port's position in this list picks
            // its row set in table 2 and is echoed in byte 4 of row 3 in table 1.
            List<string> modes = new List<string>();

            // ModBus slave layout: only 4 table slots, with table 2 holding 88 rows of bitmaps and
            // conversion cells. If the adapter has no ModBus devices, table 2 stays null.
            if (IsModBusSlave)
            {
                table = new byte[4][][];
                for (int tmp = 0; tmp < 4; tmp++)
                    table[tmp] = null;

                
                if (mdevs != null && mdevs.Length > 0 && 
                    ((modadap.port2_enable && modadap.port2_mode == "Slave") ||
                    (modadap.port3_enable && modadap.port3_mode == "Slave")))
                {
                    
                    if (modadap.port2_enable && modadap.port2_mode == "Slave")
                        modes.Add("Порт2");
                    if (modadap.port3_enable && modadap.port3_mode == "Slave")
                        modes.Add("Порт3");

                    // Row 0 is a header of 3 bytes, or 4 for a panel; the highest row index
                    // written below is 86.
                    table[2] = new byte[88][];
                    if (isPanel)
                        table[2][0] = new byte[4];
                    else
                        table[2][0] = new byte[3];

                    // Bytes 0 and 1 hold the third and second address bytes, only when the address
                    // exceeds 65536 or 256 respectively. Example: address 74565 gives byte 0 = 1
                    // and byte 1 = 74565/256%256 = 35. Byte 2 is 1, 2 or 3 for repeat on port 2,
                    // port 3 or both.
                    table[2][0][1] = (byte)(address > 256 ? (address / 256 % 256) : 0);
                    table[2][0][0] = (byte)(address > 256*256 ? (address / 256 / 256 % 256) : 0);
                    table[2][0][2] = (byte)(IsOnRepeatUartP2 ? 1 : 0);
                    if (IsOnRepeatUartP3)
                        table[2][0][2] += 2;

                    // The fourth byte is the low byte of the lowest panel device address; it stays
                    // 0 when the panel has no devices.
                    if (isPanel && devs != null && devs.Length > 0)
                        table[2][0][3] = (byte)(devs[0].address % 256);
                    // The row set is chosen by index in modes. The device address for the
                    // filter is chosen by the port name at that index.
                    for (int tindexItem = 0; tindexItem < modes.Count; tindexItem++)
                    {
                        filter = string.Format("address={0} AND adapter_address={1} AND port='{2}'", 
                                (modes[tindexItem] == "Порт2")?addressUartP2:addressUartP3, address, modes[tindexItem]);
                        // Zones are read for the port device's address on this adapter and port.
                        // The same filter string is reused below for the type and command filter
                        // rows, so those rows belong to the same port device.
                        CfgDataSet.modbus_filter_zoneRow[] zones = (CfgDataSet.modbus_filter_zoneRow[])
                                                        srvdata.modbus_filter_zone.Select(filter,"number ASC");
                        // The log line lists only zones that have at least one of the three flags
                        // set.
                        StringBuilder strZone = new StringBuilder(String.Format("Зоны для adress {0} адаптер  {1} port {2}:",
                                                    (modes[tindexItem] == "Порт2") ? addressUartP2 : addressUartP3, address, modes[tindexItem]));
                        if (zones != null)
                        {
                            for (int tmp = 0; tmp < zones.Length; tmp++)
                            {
                                if (zones[tmp].InModBus || zones[tmp].OutModBus || zones[tmp].OutCommandModBus)
                                {
                                    strZone.AppendFormat(" {0} InModBus {1} OutModBus {2} OutCommandModBus {3}", zones[tmp].number, 
                                        zones[tmp].InModBus,
                                        zones[tmp].OutModBus,
                                        zones[tmp].OutCommandModBus);

                                }
                            }
                        }
                        PelreVikMain.AddUserLogEntry(strZone.ToString());

                        // Zone bitmaps use four 32-byte rows per direction, each covering 256 zone
                        // numbers. Table 0 sits at row 10 plus the mode index for input, and at
                        // RESERVE_DEVICE_ADDRESS_DELTA plus that index for output. Tables 1 to 3
                        // use rows 69 to 71 and 75 to 77 for the first mode, and 72 to 74 and 78
                        // to 80 for the second. All start cleared, so unmatched zones read as 0
                        // bits.
                        for (int tableNumber = 0; tableNumber < 4; tableNumber++)
                        {
                            if (tableNumber != 0)
                            {
                                tindex1 = (byte)(tindexItem == 0 ? (69 + (tableNumber - 1)) : (72 + (tableNumber - 1)));
                                tindex1Out = (byte)(tindexItem == 0 ? (75 + (tableNumber - 1)) : (78 + (tableNumber - 1)));
                            }
                            else
                            {
                                tindex1 = (byte)(10 + tindexItem);
                                tindex1Out = (byte)(RESERVE_DEVICE_ADDRESS_DELTA + tindexItem);
                            }
                            table[2][tindex1] = new byte[32];
                            table[2][tindex1Out] = new byte[32];
                            for (int strNumber = 0; strNumber < 32; strNumber++)
                            {
                                table[2][tindex1][strNumber] = 0;
                                table[2][tindex1Out][strNumber] = 0;
                            }
                        }

                        // Each zone with InModBus or OutModBus sets one bit: number/256 picks the
                        // table, the remainder divided by 8 the byte, and modulo 8 the bit.
                        // Example: zone 300 gives table 1, byte 5, bit 4, which for the first mode
                        // lands in row 69 (input) and row 75 (output).
                        if (zones != null && zones.Length > 0)
                        {
                            for (int  i = 0; i < zones.Length; i++)
                            {
                                if (zones[i].InModBus || zones[i].OutModBus)
                                {
                                    byte numberTable = (byte)(zones[i].number / 256);
                                    byte numberString = (byte)(zones[i].number % 256 / 8);
                                    byte numberBit = (byte)(zones[i].number % 256 % 8);
                                    if(numberTable != 0)
                                    {
                                        tindex1 = (byte)(tindexItem == 0 ? (69 + (numberTable - 1)) : (72 + (numberTable - 1)));
                                        tindex1Out = (byte)(tindexItem == 0 ? (75 + (numberTable - 1)) : (78 + (numberTable - 1)));
                                    }
                                    else{
                                        tindex1 = (byte)(10 + tindexItem );
                                        tindex1Out = (byte)(RESERVE_DEVICE_ADDRESS_DELTA + tindexItem);
                                    }
                                    if (zones[i].InModBus)
                                    {
                                        SETBIT(ref table[2][tindex1][numberString], numberBit);
                                        
                                    }
                                    if (zones[i].OutModBus)
                                    {
                                        SETBIT(ref table[2][tindex1Out][numberString], numberBit);
                                        
                                    }
                                }
                            }
                        }

                        
                        // Code conversion rows: 8 rows of 32 cells cover all 256 byte codes. The
                        // first mode uses rows 20 to 27 for input and 40 to 47 for output, and the
                        // second uses 12 to 19 and 32 to 39. Cells start at 0xff, so a code
                        // without a filter row reads 0xff.
                        byte type_adr_int = (byte)(tindexItem == 0 ? 20 : 12);
                        byte type_adr_out = (byte)(tindexItem == 0 ? 40: 32);
                        for (int i = 0; i < 8; i++)
                        {
                            table[2][i + type_adr_int] = new byte[32];
                            table[2][i + type_adr_out] = new byte[32];

                            for (int strNumbers = 0; strNumbers < 32; strNumbers++)
                            {
                                table[2][i + type_adr_int][strNumbers] = 0xff;
                                table[2][i + type_adr_out][strNumbers] = 0xff;
                            }
                        }

                        #region Сводные таблицы типов
                        
                        // converttables is filled by InitConvertTable and maps a ModBus code to a
                        // device code; the value InitConvertTable returns is not read here.
                        SortedList<byte, byte> converttables = new SortedList<byte, byte>();
                        SortedList<byte, byte> convertmodbustables = InitConvertTable(converttables);
                        CfgDataSet.modbus_filter_codRow[] types = (CfgDataSet.modbus_filter_codRow[])
                                srvdata.modbus_filter_cod.Select(filter,"cod ASC");
                        if (types != null && types.Length > 0)
                        {
                            for (int tmp = 0; tmp < types.Length; tmp++)
                            {
                                if (types[tmp].InModBus || types[tmp].OutModBus)
                                {
                                    
                                    byte cod = types[tmp].cod;
                                    byte code_user = types[tmp].code_user;
                                    byte code_device = 0;
                                    // SortedList's indexer throws KeyNotFoundException for a code
                                    // with no mapping. That is logged, code_device stays 0, and
                                    // processing goes on with device code 0.
                                    try
                                    {
                                        code_device = converttables[cod];
                                    }
                                    catch (Exception e)
                                    {
                                        PelreVikMain.AddUserLogEntry(String.Format("Невозможно выполнить преобразование типа из MB {0} в ZB",
                                            cod));
                                        PelreVikMain.AddException(e);
                                    }
                                    byte numberTable = 0;
                                    byte numberCell = 0;
                                    // Input cells are indexed by device code and hold the user
                                    // code; output cells are indexed by the ModBus code and hold
                                    // the device code. Example: cod 70 mapping to device code 5
                                    // with OutModBus writes 5 at row 2 plus the output base, cell
                                    // 6.
                                    if (types[tmp].InModBus)
                                    {
                                        numberTable = (byte)(code_device / 32);
                                        numberCell = (byte)(code_device % 32);
                                        table[2][numberTable + type_adr_int][numberCell] = code_user;
                                    }
                                    if (types[tmp].OutModBus)
                                    {
                                        numberTable = (byte)(cod / 32);
                                        numberCell = (byte)(cod % 32);
                                        table[2][numberTable + type_adr_out][numberCell] = code_device;
                                    }
                                }
                            }
                        }
                        
                        // Only a panel gets command tables. Command zone bitmaps sit at row 50
                        // plus the mode index for table 0, and at rows 81 to 83 or 84 to 86 for
                        // tables 1 to 3. Zones with OutCommandModBus set their bits the same way
                        // as the zone bitmaps above.
                        if (isPanel)
                        {
                            for (int tableNumber = 0; tableNumber < 4; tableNumber++)
                            {
                                if (tableNumber != 0)
                                {
                                    type_adr_out = (byte)(tindexItem == 0 ?
                                                        (81 + (tableNumber - 1)) :
                                            (84 + (tableNumber - 1)));
                                }
                                else
                                    type_adr_out = (byte)(50 + tindexItem);
                                table[2][type_adr_out] = new byte[32];
                                for (int strNumber = 0; strNumber < 32; strNumber++)
                                {
                                    table[2][type_adr_out][strNumber] = 0;
                                }
                            }

                            if (zones != null && zones.Length > 0)
                            {
                                for (int i = 0; i < zones.Length; i++)
                                {
                                    if (zones[i].OutCommandModBus)
                                    {
                                        byte numberTable = (byte)(zones[i].number / 256);
                                        if (numberTable != 0)
                                        {
                                            type_adr_out = (byte)(tindexItem == 0 ?
                                                                (81 + (numberTable - 1)) :
                                                    (84 + (numberTable - 1)));
                                        }
                                        else
                                            type_adr_out = (byte)(50 + tindexItem);
                                        byte numberString = (byte)(zones[i].number % 256 / 8);
                                        byte numberBit = (byte)(zones[i].number % 256 % 8);
                                        SETBIT(ref table[2][type_adr_out][numberString], numberBit);
                                    }
                                }
                            }
                            // Command conversion rows are 60 to 67 for the first mode and 52 to 59
                            // for the second, starting at 0xff. Each cell is indexed by the ModBus
                            // command and holds the device command from InitConvertCommandTable.
                            type_adr_out = (byte)(tindexItem == 0 ?
                                            60 : 52);
                            for (int i = 0; i < 8; i++)
                            {
                                table[2][i + type_adr_out] = new byte[32];
                                for (int strNumbers = 0; strNumbers < 32; strNumbers++)
                                {
                                    table[2][i + type_adr_out][strNumbers] = 0xff;
                                }
                            }

                            SortedList<byte, byte> converttablecommands = new SortedList<byte, byte>();
                            InitConvertCommandTable(converttablecommands);
                            CfgDataSet.modbus_filter_commandRow[] commrows = (CfgDataSet.modbus_filter_commandRow[])
                                    srvdata.modbus_filter_command.Select(filter,"ModBusCommand ASC");
                            if (commrows != null && commrows.Length > 0)
                            {
                                for (int tmp = 0; tmp < commrows.Length; tmp++)
                                {
                                    if (commrows[tmp].OutCommandModBus)
                                    {
                                        byte cod = commrows[tmp].ModBusCommand;
                                        // Unlike the type pass, a command missing from
                                        // converttablecommands is not caught here, so
                                        // KeyNotFoundException leaves the method.
                                        byte code_device = converttablecommands[cod];
                                       

                                        byte numberTable = 0;
                                        byte numberCell = 0;

                                        numberTable = (byte)(cod / 32);
                                        numberCell = (byte)(cod % 32);
                                        table[2][numberTable + type_adr_out][numberCell] = code_device;
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }

        }
        else
        {
                // Event layout: 255 table slots. Tables are created only when at least one port
                // collected state events; otherwise only table 1 is written below.
                table = new byte[255][][];
                for (int tmp = 0; tmp < 255; tmp++)
                    table[tmp] = null;
                if (elemsForSortElements != null && elemsForSortElements.Count > 0 ||
                    elemsForSortElementsP3 != null && elemsForSortElementsP3.Count > 0)
                {
                    // Table 2 has 64 rows: rows 0 to 31 (tindex1 times 32) for port 2 and rows 32
                    // to 63 (tindex1Out times 32) for port 3. Each block is created and zeroed
                    // only when its port has events, and the other block stays null.
                    table[2] = new byte[64][];
                    
                    for (int i = 0; i < 32; i++)
                    {
                        if (elemsForSortElements != null && elemsForSortElements.Count > 0)
                        {
                            table[2][i + tindex1 * 32] = new byte[32];
                            for (int j = 0; j < 32; j++)
                                table[2][i + tindex1 * 32][j] = 0;
                        }
                        if (elemsForSortElementsP3 != null && elemsForSortElementsP3.Count > 0)
                        {
                            table[2][i + tindex1Out * 32] = new byte[32];
                            for (int j = 0; j < 32; j++)
                                table[2][i + tindex1Out * 32][j] = 0;
                        }
                    }
                    #region Wide тип элементов передачи
                    // Two pairs of 4-row tables are created zeroed whenever either port has
                    // events: 223 and 224 for port 2, and 225 and 226 for port 3. The upper index
                    // of each pair is passed to AddTableModbusSlaveTom.
                    table[restTable2 - 1] = new byte[4][];
                    table[restTable2] = new byte[4][];
                    for (int i = 0; i < 4; i++)
                    {
                        table[restTable2 - 1][i] = new byte[32];
                        for (int j = 0; j < 32; j++)
                            table[restTable2 - 1][i][j] = 0;
                        table[restTable2][i] = new byte[32];
                        for (int j = 0; j < 32; j++)
                            table[restTable2][i][j] = 0;
                    
                    }
                    table[restTable2Out - 1] = new byte[4][];
                    table[restTable2Out] = new byte[4][];
                    for (int i = 0; i < 4; i++)
                    {
                        table[restTable2Out - 1][i] = new byte[32];
                        for (int j = 0; j < 32; j++)
                            table[restTable2Out - 1][i][j] = 0;
                        table[restTable2Out][i] = new byte[32];
                        for (int j = 0; j < 32; j++)
                            table[restTable2Out][i][j] = 0;
                    }

                    #endregion
                    int tindex1MaxTables = 0;
                    int tindex1MaxTablesSecond = 0;
                    int tindex1MaxRows = 0;
                    int tindex1MaxRowsSecond = 0;

                    #region Заполнение таблиц: (netwide * / номер типа * 32 )

                    if (elemsForSortElements != null && elemsForSortElements.Count > 0)
                    {
                        // Event tables are sized at two elements per row and at most 254 rows per
                        // table. rows = ceil(count/2), tables = (rows-1)/254+1, and the last table
                        // gets (rows-1)%254+1 rows. Example: 509 elements give 255 rows, so 2
                        // tables of 254 and 1 rows, at indexes 3 and 4 for port 2.
                        tindex1MaxTables = ((elemsForSortElements.Count / 2 + elemsForSortElements.Count % 2) - 1) / 254 + 1;
                        tindex1MaxRows = ((elemsForSortElements.Count / 2 + elemsForSortElements.Count % 2) - 1) % 254 + 1;
                        for (int tmptable = 0; tmptable < tindex1MaxTables; tmptable++)
                        {
                            int maxtemp = 254;
                            // tindex1MaxRows is at least 1 whenever the list is nonempty, so the
                            // last table always takes that count.
                            if (tindex1MaxRows != 0 && tmptable == (tindex1MaxTables - 1))
                                maxtemp = tindex1MaxRows;
                            table[tmptable + restTable1 - 1] = new byte[maxtemp][];
                            for (int tmprows = 0; tmprows < maxtemp; tmprows++)
                                table[tmptable + restTable1 - 1][tmprows] = new byte[32];
                        }
                    }
                    if (elemsForSortElementsP3 != null && elemsForSortElementsP3.Count > 0)
                    {
                        tindex1MaxTablesSecond = ((elemsForSortElementsP3.Count / 2 + elemsForSortElementsP3.Count % 2) - 1) / 254 + 1;
                        tindex1MaxRowsSecond = ((elemsForSortElementsP3.Count / 2 + elemsForSortElementsP3.Count % 2) - 1) % 254 + 1;
                        // Port 3's tables follow right after port 2's: tindex2 becomes 4 plus port
                        // 2's table count, and port 3's first table sits at tindex2 minus 1.
                        // Example: one port 2 table at index 3 gives tindex2 = 5, so port 3 starts
                        // at 4. With no port 2 events, port 3 starts at 3.
                        if (restTable1 + tindex1MaxTables < 256)
                        {
                            tindex2 = (byte)(restTable1 + tindex1MaxTables);
                        }
                        for (int tmptable = 0; tmptable < tindex1MaxTablesSecond; tmptable++)
                        {
                            int maxtemp = 254;
                            if (tindex1MaxRowsSecond != 0 && tmptable == (tindex1MaxTablesSecond - 1))
                                maxtemp = tindex1MaxRowsSecond;
                            table[tmptable + tindex2 - 1] = new byte[maxtemp][];
                            for (int tmprows = 0; tmprows < maxtemp; tmprows++)
                                table[tmptable + tindex2 - 1][tmprows] = new byte[32];
                        }
                    }
                    #endregion

                    #region Заполнение таблицы cодержимого типов для Modbus
                    // AddTableModbusSlaveTom receives the port's sorted list, its first table
                    // index, the starting row of its 32-row block in table 2, and the upper index
                    // of its 4-row table pair.
                    if (elemsForSortElements != null && elemsForSortElements.Count > 0)
                        AddTableModbusSlaveTom(srvdata, table, elemsForSortElements, restTable1 - 1, tindex1 * 32, restTable2);
                    if (elemsForSortElementsP3 != null && elemsForSortElementsP3.Count > 0)
                        AddTableModbusSlaveTom(srvdata, table, elemsForSortElementsP3, tindex2 - 1, tindex1Out * 32, restTable2Out);
                    #endregion
                }
        }
            #region Добавление в таблицу идентификации адреса устройства
            // Table 1 is written in both layouts and after table 2, because its port rows record
            // values set above. In this loop row 4 is handled after row 1, and it depends on
            // IsEnableExtendedPanels being set there.
            table[1] = new byte[5][];
            for (int tindex = 0; tindex < 5; tindex++)
            {
                table[1][tindex] = new byte[32];
                for (int j = 0; j < 32; j++)
                    table[1][tindex][j] = 0;
                switch (tindex)
                {
                    case 0: //тип и адрес панели

                        // Both branches write the same bytes: kind 2 and address byte 0.
                        if (address < 256)
                        {
                            table[1][0][0] = 2;
                            table[1][0][1] = byteaddress[0];
                        }
                        else
                        {
                            table[1][0][0] = 2;
                            table[1][0][1] = byteaddress[0];
                        }
                        break;


                    // For a panel, byte 0 is 3 and byte 1 is 1. Device n from 1 to 30 puts its
                    // type code at byte n+1, so device 30 lands in byte 31, the last cell. Any
                    // device above 30 turns on the extended row 4.
                    case 1:
                        if (address < 256)
                        {
                            table[1][1][0] = 3;
                            table[1][1][1] = 1;
                            // Bytes from 2 up to RESERVE_DEVICE_ADDRESS_DELTA+1 are cleared before
                            // the type codes go in.
                            for (int i = 0; i < RESERVE_DEVICE_ADDRESS_DELTA; i++)
                                table[1][1][i + 2] = 0;

                            for (int i = 0; i < devs.Length; i++)
                            {
                                if (devs[i].address >= 1 && devs[i].address <= 30)
                                    table[1][1][devs[i].address + 1] = (byte)GetCodeByTypeStringP(devs[i].type);
                                if (devs[i].address > 30)
                                    IsEnableExtendedPanels = true;
                            }
                        }
                        else
                        {
                            table[1][1][0] = 0;
                        }


                        break;
                    // Row 4 covers devices 31 to 60 and sets byte 1 to
                    // RESERVE_DEVICE_ADDRESS_DELTA. Device n goes to byte n-29, so 31 lands in
                    // byte 2 and 60 in byte 31. Byte 0 is 0 for a non-panel or when no device
                    // exceeds 30, and devices above 60 are not written.
                    case 4:
                        if (address < 256)
                        {
                            if (IsEnableExtendedPanels)
                            {
                                table[1][4][0] = 3;
                                table[1][4][1] = RESERVE_DEVICE_ADDRESS_DELTA;
                                for (int i = 0; i < RESERVE_DEVICE_ADDRESS_DELTA; i++)
                                    table[1][4][i + 2] = 0;

                                for (int i = 0; i < devs.Length; i++)
                                    if (devs[i].address > 30 && devs[i].address <= 60)
                                        table[1][4][devs[i].address + 1 - 30] = (byte)GetCodeByTypeStringP(devs[i].type);
                            }
                            else
                            {
                                table[1][4][0] = 0;
                            }
                        }
                        else
                        {
                            table[1][4][0] = 0;
                        }


                        break;
                    // Row 2 describes port 2. Byte 0 is 0 when the port is disabled, 5 for Master
                    // and 4 for Slave. Byte 1 is the address of the device found on a Slave port,
                    // and 0 otherwise.
                    case 2:
                        if (modadap.port2_enable == false)
                        {
                            table[1][2][0] = 0;
                        }
                        else
                        {
                            if (modadap.port2_mode.CompareTo("Master") == 0) table[1][2][0] = 5;
                            if (modadap.port2_mode.CompareTo("Slave") == 0) table[1][2][0] = 4;

                            table[1][2][1] = addressUartP2;
                            // Rate code: 4800 gives 1, 9600 gives 2, 19200 gives 3, and any other
                            // rate gives 0.
                            switch (modadap.port2_rate)
                            {
                                case 4800:
                                    table[1][2][2] = 1;
                                    break;
                                case 9600:
                                    table[1][2][2] = 2;
                                    break;
                                case 19200:
                                    table[1][2][2] = 3;
                                    break;
                                default:
                                    table[1][2][2] = 0;
                                    break;
                            }
                            // Parity "Чет" gives 1, "Нечет" gives 2, and any other string gives 3.
                            if (modadap.port2_parity == "Чет") table[1][2][3] = 1;
                            else if (modadap.port2_parity == "Нечет") table[1][2][3] = 2;
                            else table[1][2][3] = 3;

                            // Bytes 4 to 8 differ by layout. In the ModBus slave layout they are
                            // the fixed values 0, 0, 0, 1 followed by rtu_tcp. Otherwise they give
                            // port 2's positions: tindex1 (block 0 in table 2), restTable1 (4, one
                            // above its first event table) and restTable2 (224).
                            if (IsModBusSlave)
                            {
                                table[1][2][4] = 0;
                                table[1][2][5] = 0;
                                table[1][2][6] = 0;
                                table[1][2][7] = 1;
                                table[1][2][8] = modadap.rtu_tcp;
                            }
                            else
                            {
                                table[1][2][4] = tindex1;
                                table[1][2][5] = restTable1;
                                table[1][2][6] = restTable2;
                                table[1][2][7] = 0;
                                table[1][2][8] = 0;
                            }
                        }
                        break;


                    // Row 3 describes port 3 with the same coding as row 2; a disabled port writes
                    // 0 in byte 0.
                    case 3:
                        if (modadap.port3_enable == true)
                        {
                            if (modadap.port3_mode.CompareTo("Slave") == 0) table[1][3][0] = 4;
                            if (modadap.port3_mode.CompareTo("Master") == 0) table[1][3][0] = 5;

                            table[1][3][1] = addressUartP3;

                            switch (modadap.port3_rate)
                            {
                                case 4800:
                                    table[1][3][2] = 1;
                                    break;
                                case 9600:
                                    table[1][3][2] = 2;
                                    break;
                                case 19200:
                                    table[1][3][2] = 3;
                                    break;
                                default:
                                    table[1][3][2] = 0;
                                    break;
                            }
                            if (modadap.port3_parity == "Чет") table[1][3][3] = 1;
                            else if (modadap.port3_parity == "Нечет") table[1][3][3] = 2;
                            else table[1][3][3] = 3;

                            if (IsModBusSlave)
                            {
                                // Byte 4 is 1 when both ports are in Slave mode, meaning port 3
                                // used the second row set in table 2. It is 0 otherwise, including
                                // when port 3 was the only Slave port and used the first set.
                                table[1][3][4] = (byte)(modes.Count > 1 ? 1 : 0);
                                table[1][3][5] = 0;
                                table[1][3][6] = 0;
                                table[1][3][7] = 1;
                                // Byte 8 of row 3 holds the transport selector for port 3.
                                table[1][3][8] = modadap.rtu_tcp;
                            }
                            else
                            {
                                // In the event layout, bytes 4 to 6 give tindex1Out (block 1 in
                                // table 2), tindex2 (one above port 3's first event table) and
                                // restTable2Out (226).
                                table[1][3][4] = tindex1Out;
                                table[1][3][5] = tindex2;
                                table[1][3][6] = restTable2Out;
                                table[1][3][7] = 0;
                                table[1][3][8] = 0;
                            }


                        }
                        else
                        {
                            table[1][3][0] = 0;
                        }
                        break;

                }
            }
            #endregion
            #endregion
            return (table);
        }
        #endregion

    }



}
