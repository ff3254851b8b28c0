/*
 * Turns configuration blocks read from a device, each identified by a row number n_str, into rows
 * of the ModBus filter tables of a CfgDataSet, and rebuilds a device's own rows. The
 * ChangeModBusFilterCod methods map every byte other than 0 or 255 to an event-code row. The Zone
 * methods expand a block to zone numbers. The static is*ModBus predicates choose from n_str which
 * direction flag (in, out or command) a row gets. Existing rows only gain flags, so several blocks
 * for the same key add up. FormTableDown_Plat removes the rows tied to FullAdress when a device
 * row exists, then rebuilds the device row through CreateNewDevice and adds a ph_panel row filled
 * from configuration key 0x2201.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ZBUS;
using System.Collections;

namespace PelreVik
{
    public partial class BaseDevice
    {
        //!
        //! Отработка результатов считывания сведений с ПЧ о проходе параметров получения событий -- коды событий
        //!
        //! \param data - полученные данные с ПЧ
        //! \param n_str - номер строки в размерах конфигурации
        //! \param targetrow - записи устройств ModBus
        private void ChangeModBusFilterCod(CfgDataSet target, byte[] data, uint n_str, CfgDataSet.modbus_devicesRow[] targetrow)
        {
            CfgDataSet.modbus_filter_codRow rowmflt = null;
            int num_ind = 0;
            // Rows 13–20 and 33–40 use the second entry of targetrow. Every other n_str, including
            // 21–28 and 41–48, uses the first.
            if ((n_str >= 13 && n_str <= 20) || (n_str >= 33 && n_str <= 40))
                num_ind = 1;
            // Nothing is written for a null or empty block or when the chosen device entry is
            // null.
            if (data != null && data.Length > 0 && targetrow[num_ind] != null)
            {
                System.Collections.Generic.SortedList<byte, byte> in_convert_table = new System.Collections.Generic.SortedList<byte, byte>();
                // out_convert_table maps an internal event code to the filter key cod. The
                // SortedList indexer used below throws KeyNotFoundException when a code is not in
                // the table.
                System.Collections.Generic.SortedList<byte, byte> out_convert_table = ZBUSBase.InitConvertTable(in_convert_table);
                byte code = 0;
                byte code_user = 0;
                byte cod = 0;
                // Byte position i is one event slot and a block holds 32 slots, so a slot number
                // is (n_str - first row of the range) * 32 + i.
                for (int i = 0; i < data.Length; i++)
                {
                    // In-direction rows: the position gives the internal code and the byte is the
                    // user code. Example: n_str 14, i 3 gives code 35, and cod becomes
                    // out_convert_table[35].
                    if (n_str >= 13 && n_str <= 20)
                    {
                        code = (byte)(((n_str - 13) * 32) + i);
                        code_user = data[i];
                        cod = out_convert_table[code];
                    }

                    // Out-direction rows reverse this: the position is the user code, the byte is
                    // the internal code, and the user code itself serves as the key cod.
                    if (n_str >= 33 && n_str <= 40)
                    {
                        code_user = (byte)(((n_str - 33) * 32) + i);
                        code = data[i];
                        cod = code_user;
                    }

                    // Rows 21–28 map like 13–20, with slots counted from row 21; they still use
                    // the first device entry.
                    if (n_str >= 21 && n_str <= 28)
                    {
                        code = (byte)(((n_str - 21) * 32) + i);
                        code_user = data[i];
                        cod = out_convert_table[code];
                    }

                    // Rows 41–48 map like 33–40, with slots counted from row 41.
                    if (n_str >= 41 && n_str <= 48)
                    {
                        code_user = (byte)(((n_str - 41) * 32) + i);
                        code = data[i];
                        cod = code_user;
                    }

                    // Bytes 0 and 255 mark empty slots and neither create nor change a row.
                    if (data[i] != 0 && data[i] != 255)
                    {
                        // Looks up by the four-column key address, adapter_address, port, cod.
                        rowmflt = target.modbus_filter_cod.FindByaddressadapter_addressportcod
                            (targetrow[num_ind].address, targetrow[num_ind].adapter_address, targetrow[num_ind].port, cod);
                        if (rowmflt != null)
                        {
                            // Rows 13–28 set the in flag and any other row sets the out flag. A
                            // set flag is never cleared, so in and out blocks for the same code
                            // leave both true.
                            if (n_str >= 13 && n_str <= 28)
                                rowmflt.InModBus = true;
                            else
                                rowmflt.OutModBus = true;
                            // The message text comes from the internal code, not from the key cod.
                            rowmflt.ZBusMessage = ZBUSBase.GetNoticeStringByCode((NOTICES)code);
                            rowmflt.code_user = code_user;
                            // AcceptChanges after each row commits it at once, leaving the row
                            // Unchanged.
                            target.modbus_filter_cod.AcceptChanges();
                        }
                        else
                        {
                            // A new row gets only the flag of this block's direction; the other
                            // flag starts false.
                            rowmflt = target.modbus_filter_cod.Newmodbus_filter_codRow();
                            rowmflt.adapter_address = targetrow[num_ind].adapter_address;
                            rowmflt.address = targetrow[num_ind].address;
                            rowmflt.port = targetrow[num_ind].port;
                            rowmflt.cod = cod;
                            rowmflt.code_user = code_user;
                            if (n_str >= 13 && n_str <= 28)
                            {
                                rowmflt.InModBus = true;
                                rowmflt.OutModBus = false;
                            }
                            else
                            {
                                rowmflt.InModBus = false;
                                rowmflt.OutModBus = true;
                            }
                            rowmflt.ZBusMessage = ZBUSBase.GetNoticeStringByCode((NOTICES)code);
                            target.modbus_filter_cod.Addmodbus_filter_codRow(rowmflt);
                            target.modbus_filter_cod.AcceptChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same per-byte mapping as ChangeModBusFilterCod for the panel's own filter
        /// table. Every row is keyed by address 1, FullAdress and ZBUSBase.mdf_port5 instead of a
        /// device entry, and codes are converted through InitConvertTablePU.
        /// </summary>
        private void ChangeModBusFilterCod1(CfgDataSet target, byte[] data, uint n_str)
        {
            CfgDataSet.modbus_filter_cod1Row rowmflt = null;
            if (data != null && data.Length > 0)
            {
                System.Collections.Generic.SortedList<byte, byte> in_convert_table = new System.Collections.Generic.SortedList<byte, byte>();
                System.Collections.Generic.SortedList<byte, byte> out_convert_table = ZBUSBase.InitConvertTablePU(in_convert_table);
                byte code = 0;
                byte code_user = 0;
                byte cod = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    if (n_str >= 9 && n_str <= 16)
                    {
                        // Rows 9–16 are the in direction. The sum is cast to byte, which keeps the
                        // low 8 bits: n_str 9, i 5 gives 261, stored as 5.
                        code = (byte)(((n_str - 1) * 32) + i);
                        code_user = data[i];
                        cod = out_convert_table[code];
                    }

                    // Rows 33–40 are the out direction, with the byte taken as the internal code.
                    if (n_str >= 33 && n_str <= 40)
                    {
                        code_user = (byte)(((n_str - 33) * 32) + i);
                        code = data[i];
                        cod = code_user;
                    }

                    // As above, bytes 0 and 255 are skipped.
                    if (data[i] != 0 && data[i] != 255)
                    {
                        rowmflt = target.modbus_filter_cod1.FindByaddressadapter_addressportcod
                            (1, FullAdress, ZBUSBase.mdf_port5, cod);
                        if (rowmflt != null)
                        {
                            // Rows 9–16 raise the in flag and any other row raises the out flag.
                            // Flags already set stay set.
                            if (n_str >= 9 && n_str <= 16)
                                rowmflt.InModBus = true;
                            else
                                rowmflt.OutModBus = true;
                            rowmflt.ZBusMessage = ZBUSBase.GetNoticeStringByCode((NOTICES)code);
                            rowmflt.code_user = code_user;
                            target.modbus_filter_cod.AcceptChanges();
                        }
                        else
                        {
                            // A new row gets the in or out flag by the same row ranges, with the
                            // other flag false.
                            rowmflt = target.modbus_filter_cod1.Newmodbus_filter_cod1Row();
                            rowmflt.adapter_address = FullAdress;
                            rowmflt.address = 1;
                            rowmflt.port = ZBUSBase.mdf_port5;
                            rowmflt.cod = cod;
                            rowmflt.code_user = code_user;
                            if (n_str >= 9 && n_str <= 16)
                            {
                                rowmflt.InModBus = true;
                                rowmflt.OutModBus = false;
                            }
                            else
                            {
                                rowmflt.InModBus = false;
                                rowmflt.OutModBus = true;
                            }
                            rowmflt.ZBusMessage = ZBUSBase.GetNoticeStringByCode((NOTICES)code);
                            target.modbus_filter_cod1.Addmodbus_filter_cod1Row(rowmflt);
                            target.modbus_filter_cod1.AcceptChanges();
                        }
                    }
                }
            }
        }

        //!
        //! Отработка результатов считывания сведений с ПЧ о проходе параметров получения событий в зонах
        //!
        //! \param data - полученные данные с ПЧ
        //! \param n_str - номер строки в размерах конфигурации
        //! \param targetrow - записи устройств ModBus
        private void ChangeModBusFilterZone(CfgDataSet target, byte[] data, uint n_str, CfgDataSet.modbus_devicesRow[] targetrow)
        {
            CfgDataSet.zones_fRow row_zones = null;
            System.Collections.Generic.List<ushort> numslist = new System.Collections.Generic.List<ushort>();
            CfgDataSet.modbus_filter_zoneRow rowmfilt = null;
            int num_ind = 0;
            // These row numbers belong to the second entry of targetrow; all others belong to the
            // first.
            if (n_str == 12 || n_str == 32 || n_str == 52 || (n_str >= 68 && n_str <= 70) || (n_str >= 74 && n_str <= 78) || (n_str >= 80 && n_str <= 82))
                num_ind = 1;
            // With a null device entry nothing is written.
            if (targetrow[num_ind] != null)
            {
                if (data != null && data.Length > 0)
                {
                    // Expands the block to zone numbers. For a null or empty block the list stays
                    // empty and the loop does nothing.
                    numslist = GetListNumZoneFromSizeConfAdp(data, (byte)n_str);
                }
                for (int i = 0; i < numslist.Count; i++)
                {
                    ushort num = numslist[i];
                    rowmfilt = target.modbus_filter_zone.FindByaddressadapter_addressportnumber(targetrow[num_ind].address,
                        targetrow[num_ind].adapter_address, targetrow[num_ind].port, num);
                    if (rowmfilt != null)
                    {
                        // Only the flags that the predicates report for this n_str are raised.
                        // Flags set by earlier blocks stay true.
                        if (isInModBus(n_str))
                            rowmfilt.InModBus = true;
                        if (isOutModBus(n_str))
                            rowmfilt.OutModBus = true;
                        if (isdOutCommandModBus(n_str))
                            rowmfilt.OutCommandModBus = true;
                        target.modbus_filter_zone.AcceptChanges();
                    }
                    else
                    {
                        // The zone name is copied from zones_f when that zone number has a row
                        // with text; otherwise it is empty.
                        row_zones = target.zones_f.FindBynumber(num);
                        rowmfilt = target.modbus_filter_zone.Newmodbus_filter_zoneRow();
                        rowmfilt.adapter_address = targetrow[num_ind].adapter_address;
                        rowmfilt.address = targetrow[num_ind].address;
                        rowmfilt.port = targetrow[num_ind].port;
                        rowmfilt.number = num;
                        if (row_zones != null && row_zones.text != null)
                            rowmfilt.name = row_zones.text;
                        else
                            rowmfilt.name = "";
                        // A new row takes all three flags straight from the predicates, so only
                        // the direction of this block is true.
                        rowmfilt.InModBus = isInModBus(n_str);
                        rowmfilt.OutModBus = isOutModBus(n_str);
                        rowmfilt.OutCommandModBus = isdOutCommandModBus(n_str);
                        target.modbus_filter_zone.Addmodbus_filter_zoneRow(rowmfilt);
                        target.modbus_filter_zone.AcceptChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Handles zones the way ChangeModBusFilterCod1 handles codes. Zone numbers come from
        /// GetListNumZoneFromSizeConfAdpInner, rows use the fixed key address 1, FullAdress,
        /// mdf_port5, and flags are chosen by the is*ModBus1 predicates.
        /// </summary>
        private void ChangeModBusFilterZone1(CfgDataSet target, byte[] data, uint n_str)
        {
            CfgDataSet.zones_fRow row_zones = null;
            System.Collections.Generic.List<ushort> numslist = new System.Collections.Generic.List<ushort>();
            CfgDataSet.modbus_filter_zone1Row rowmfilt = null;
            if (data != null && data.Length > 0)
            {
                numslist = GetListNumZoneFromSizeConfAdpInner(data, (byte)n_str);
            }

            // Logs the zone count in hex, the row number and the raw block.
            if(numslist != null)
            PelreVikMain.AddUserLogEntry(string.Format("ChangeModBusFilterZone1 {0:x} {1} {2}",
                numslist.Count, n_str, StaticFunction.getDataText(data)));
            for (int i = 0; i < numslist.Count; i++)
            {
                ushort num = numslist[i];
                // Every zone of this table shares the fixed address and port; only the zone number
                // varies.
                rowmfilt = target.modbus_filter_zone1.FindByaddressadapter_addressportnumber(1,
                    FullAdress, ZBUSBase.mdf_port5, num);
                if (rowmfilt != null)
                {
                    PelreVikMain.AddUserLogEntry(string.Format("ChangeModBusFilterZone1->filter_zone {0} {1} {2}",
                        num, isInModBus(n_str), isOutModBus(n_str) , isdOutCommandModBus(n_str)));
                    // As in ChangeModBusFilterZone, flags are only raised, never cleared.
                    if (isInModBus1(n_str))
                        rowmfilt.InModBus = true;
                    if (isOutModBus1(n_str))
                        rowmfilt.OutModBus = true;
                    if (isdOutCommandModBus1(n_str))
                        rowmfilt.OutCommandModBus = true;
                    target.modbus_filter_zone.AcceptChanges();
                }
                else
                {
                    // The name is taken from zones_f in the same way as for device zones.
                    row_zones = target.zones_f.FindBynumber(num);
                    rowmfilt = target.modbus_filter_zone1.Newmodbus_filter_zone1Row();
                    rowmfilt.adapter_address = fullAddress;
                    rowmfilt.address = 1;
                    rowmfilt.port = ZBUSBase.mdf_port5;
                    rowmfilt.number = num;
                    if (row_zones != null && row_zones.text != null)
                        rowmfilt.name = row_zones.text;
                    else
                        rowmfilt.name = "";
                    rowmfilt.InModBus = isInModBus1(n_str);
                    rowmfilt.OutModBus = isOutModBus1(n_str);
                    rowmfilt.OutCommandModBus = isdOutCommandModBus1(n_str);
                    target.modbus_filter_zone1.Addmodbus_filter_zone1Row(rowmfilt);
                    target.modbus_filter_zone1.AcceptChanges();
                }
            }
        }
        //!
        //! Функция - по коду строки конфигурации определяем можно ли менять запись 
        //!
        //! \param n_str - номер строки в размерах конфигурации
        //! \return да / нет - на чтение или изменение
        private static bool isdOutCommandModBus1(uint n_str)
        {
            // No row number selects the command direction for the panel's own zones, so new rows
            // here always start with OutCommandModBus false.
            return false;
        }

        //!
        //! Функция - по коду строки конфигурации определяем можно ли менять запись 
        //!
        //! \param n_str - номер строки в размерах конфигурации
        //! \return да / нет - на чтение или изменение
        private static bool isOutModBus1(uint n_str)
        {
            // Rows 25–32 mark out-direction zones for the panel's own table.
            return n_str >= 25 && n_str <= 32;
        }

        //!
        //! Функция - по коду строки конфигурации определяем можно ли менять запись 
        //!
        //! \param n_str - номер строки в размерах конфигурации
        //! \return да / нет - на чтение или изменение
        private static bool isInModBus1(uint n_str)
        {
            // Rows 1–8 mark in-direction zones for the panel's own table.
            return n_str >= 1 && n_str <= 8;
        }

        //!
        //! Функция - по коду строки конфигурации определяем можно ли менять запись 
        //!
        //! \param n_str - номер строки в размерах конфигурации
        //! \return да / нет - на чтение или изменение
        private static bool isdOutCommandModBus(uint n_str)
        {
            // Rows 51, 52 and 82–87 mark the command direction. None of these rows is also an in
            // or out row.
            return n_str == 51 || n_str == 52 || (n_str >= 82 && n_str <= 87);
        }

        //!
        //! Функция - по коду строки конфигурации определяем можно ли менять запись 
        //!
        //! \param n_str - номер строки в размерах конфигурации
        //! \return да / нет - на чтение или изменение
        private static bool isOutModBus(uint n_str)
        {
            // Rows 31, 32 and 76–81 mark the out direction.
            return n_str == 31 || n_str == 32 || (n_str >= 76 && n_str <= 81);
        }

        //!
        //! Функция - по коду строки конфигурации определяем можно ли менять запись 
        //!
        //! \param n_str - номер строки в размерах конфигурации
        //! \return да / нет - на чтение или изменение
        private static bool isInModBus(uint n_str)
        {
            // Rows 11, 12 and 70–75 mark the in direction.
            return n_str == 11 || n_str == 12 || (n_str >= 70 && n_str <= 75);
        }


        //!
        //! Функция перегрузки данных конфигурации адаптера в таблицы ModBus
        //!
        //! \param target - таблица конфигурации
        public void FormTableDownAdp(CfgDataSet target, bool fromSizeConf)
        {
            CfgDataSet.modbus_state_eventRow[] rowstate = null;
            CfgDataSet.modbus_zone_g_eventRow[] rowZoneG = null;
            CfgDataSet.modbus_zone_f_eventRow[] rowZoneF = null;
            CfgDataSet.modbus_filter_codRow[] rowmfltc = null;
            CfgDataSet.modbus_filter_codRow rowmflt = null;
            CfgDataSet.modbus_filter_zoneRow[] rowmfiltz = null;
            CfgDataSet.modbus_filter_zoneRow rowmfilt = null;
            CfgDataSet.modbus_filter_commandRow[] rowmfilts = null;
            CfgDataSet.modbus_filter_commandRow rowflts = null;
            try
            {
                // Looks up the adapter row by this device's FullAdress.
                CfgDataSet.modbus_adapterRow moda = target.modbus_adapter.FindByaddress(this.FullAdress);
                if (moda != null)
                {
                }
            }
            catch (System.Exception e)
            {
                // Any exception is logged and not rethrown.
                PelreVikMain.AddException(e);
            }
        }


        public void FormTableDown_Plat(CfgDataSet srvdataR, byte adapterAdres, bool fromSizeConf)
        {
            try
            {
                // An existing device row means the device is being reloaded. That row and the rows
                // that depend on it and are tied to FullAdress are removed first, so new rows with
                // the same address can be added below.
                CfgDataSet.devicesRow devrow = srvdataR.devices.FindByaddress(FullAdress);
                CfgDataSet.ph_panelRow phpan = null;
                if (devrow != null)
                {
                    srvdataR.devices.RemovedevicesRow(devrow);
                    srvdataR.devices.AcceptChanges();

                    // Each table is committed with AcceptChanges right after its removal, found
                    // row or not.
                    phpan = srvdataR.ph_panel.FindByaddress(FullAdress);
                    if (phpan != null)
                        srvdataR.ph_panel.Removeph_panelRow(phpan);
                    srvdataR.ph_panel.AcceptChanges();

                    CfgDataSet.tcp_ipRow tcpip_setting = srvdataR.tcp_ip.FindByaddress(FullAdress);
                    if (tcpip_setting != null)
                        srvdataR.tcp_ip.Removetcp_ipRow(tcpip_setting);
                    srvdataR.tcp_ip.AcceptChanges();

                    // Tables that have no lookup by address alone are filtered with a Select
                    // expression, and every matching row is removed.
                    CfgDataSet.GroupSendIPRow[] tcpip_dest = (CfgDataSet.GroupSendIPRow[])srvdataR.GroupSendIP.Select(
                        string.Format("address={0}", FullAdress)
                    );
                    if (tcpip_dest != null)
                        for (int i = 0; i < tcpip_dest.Length; i++)
                            srvdataR.GroupSendIP.RemoveGroupSendIPRow(tcpip_dest[i]);
                    srvdataR.GroupSendIP.AcceptChanges();

                    CfgDataSet.ph_CommutatorRow[] paramAdapters = (CfgDataSet.ph_CommutatorRow[])srvdataR.ph_Commutator.Select(
                        string.Format("address={0}", FullAdress)
                    );
                    if (paramAdapters != null)
                        for (int i = 0; i < paramAdapters.Length; i++)
                            srvdataR.ph_Commutator.Removeph_CommutatorRow(paramAdapters[i]);
                    srvdataR.ph_Commutator.AcceptChanges();


                    CfgDataSet.ph_CommutatorIDRow[] id_cmd = (CfgDataSet.ph_CommutatorIDRow[])srvdataR.ph_CommutatorID.Select(
                        string.Format("address={0}", FullAdress)
                    );
                    if (id_cmd != null)
                        for (int i = 0; i < id_cmd.Length; i++)
                            srvdataR.ph_CommutatorID.Removeph_CommutatorIDRow(id_cmd[i]);
                    srvdataR.ph_CommutatorID.AcceptChanges();

                    CfgDataSet.ph_CommutatorEventRow[] event_cmd = (CfgDataSet.ph_CommutatorEventRow[])srvdataR.ph_CommutatorEvent.Select(
                        string.Format("address={0}", FullAdress)
                    );
                    if (event_cmd != null)
                        for (int i = 0; i < event_cmd.Length; i++)
                            srvdataR.ph_CommutatorEvent.Removeph_CommutatorEventRow(event_cmd[i]);
                    srvdataR.ph_CommutatorEvent.AcceptChanges();

                    // The panel's own ModBus filter rows share the key address 1, adapter_address
                    // FullAdress, port mdf_port5. The port is quoted as a string in the filter
                    // expression.
                    string msqry = string.Format("address={0} AND adapter_address={1} AND port='{2}'", 1,
                        FullAdress, ZBUSBase.mdf_port5);

                    CfgDataSet.modbus_filter_command1Row[] rowmflt = (CfgDataSet.modbus_filter_command1Row[])
                       (srvdataR.modbus_filter_command1.Select(msqry));
                    if (rowmflt != null)
                        for (int j = 0; j < rowmflt.Length; j++)
                            srvdataR.modbus_filter_command1.Removemodbus_filter_command1Row(rowmflt[j]);
                    srvdataR.modbus_filter_command1.AcceptChanges();

                    CfgDataSet.modbus_filter_cod1Row[] rowmfltd = (CfgDataSet.modbus_filter_cod1Row[])
                        (srvdataR.modbus_filter_cod1.Select(msqry));
                    if (rowmfltd != null)
                        for (int j = 0; j < rowmfltd.Length; j++)
                            srvdataR.modbus_filter_cod1.Removemodbus_filter_cod1Row(rowmfltd[j]);
                    srvdataR.modbus_filter_cod1.AcceptChanges();

                    CfgDataSet.modbus_filter_zone1Row[] rowmfiltz = (CfgDataSet.modbus_filter_zone1Row[])
                        (srvdataR.modbus_filter_zone1.Select(msqry));
                    if (rowmfiltz != null)
                        for (int j = 0; j < rowmfiltz.Length; j++)
                            srvdataR.modbus_filter_zone1.Removemodbus_filter_zone1Row(rowmfiltz[j]);
                    srvdataR.modbus_filter_zone1.AcceptChanges();
                }

                // Logs the keys of the configuration read so far, in hex.
                int kol_size = ReadSizeConfCount();
                uint[] key_arr_all = GetReadConfKeyAll();

                System.Text.StringBuilder sb = new StringBuilder(String.Format("FormTableDown_Plat->kol_size {0} :", kol_size));

                for (int i = 0; i < kol_size; i++)
                    sb.AppendFormat(" {0:x}", key_arr_all[i]);
                if (sb.Length > 0)
                    PelreVikMain.AddUserLogEntry(sb.ToString()); 

                // The number of inner children found here chooses the modification of a C panel
                // below.
                List<ChildrnDeviceFind> ptkAdplist = GetChildrnList(fromSizeConf);
                int nPTKAdpIn = CoutInnerLCInPlat(ptkAdplist);

                // The device row is rebuilt whether or not an old one existed.
                devrow = CreateNewDevice(srvdataR, adapterAdres, ver, devrow);

                phpan = srvdataR.ph_panel.Newph_panelRow();
                phpan.address = FullAdress;
                switch (DevType)
                {
                    // An E panel gets a fixed modification. A C panel gets type 15 plus the inner
                    // child count, so 2 inner children give type 17. Other device types leave
                    // modification unset.
                    case DEVICES.PHE_E_PANEL:
                        phpan.modification = ZBUSBase.GetPHCBStringByTypeCode(PH_CB_TYPE.PHE0_E);
                        break;
                    case DEVICES.PHE_C_PANEL:
                        phpan.modification = ZBUSBase.GetPHCBStringByTypeCode((PH_CB_TYPE)(15+ nPTKAdpIn));
                        break;
                }

                int ne1 = 34;
                int ne2 = 1;
                bool portNotSet = false;
                // Key 34 * 256 + 1 = 0x2201 holds the port settings block.
                byte[] datatemp = GetOneReadConfSize((uint)((ne1) * 256 + ne2));
                if (datatemp == null)
                    PelreVikMain.AddUserLogEntry(String.Format("key 0x{0:x} - null", (uint)((ne1) * 256 + ne2)));
                if (datatemp != null && datatemp.Length > 0)
                {
                    PelreVikMain.AddUserLogEntry(String.Format("", StaticFunction.getDataText(datatemp)));
                    // A port byte of 255 means the port is not set. It is stored as is, and portNotSet
                    // records the case.
                    if (datatemp[0] != 255)
                    {
                        phpan.portNum1 = datatemp[0];
                    }
                    else
                    {
                        phpan.portNum1 = 255;
                        portNotSet = true;
                    }
                    // Offsets are two little-endian bytes, low byte first. Bytes 9 = 0x10 and 10 =
                    // 0x02 give 0x0210 = 528. Values of 0x8000 and up turn negative in the short
                    // cast.
                    phpan.offsetDataMaster1 = (short)(datatemp[10] * 256 + datatemp[9]);
                    // A block shorter than 11 bytes throws here. The catch logs it, and the panel
                    // row is not added, though the device row already is.
                    phpan.offsetDataSlave1 = (short)(datatemp[8] * 256 + datatemp[7]);
                    phpan.stopBit1 = datatemp[3];
                    phpan.parity1 = datatemp[4];
                    phpan.rateFlag1 = datatemp[2];
                    phpan.modbusAdres1 = datatemp[1];
                    phpan.flagAnswer1 = datatemp[6];
                    phpan.id1 = datatemp[5];
                }

                // The panel row is added even when the settings block was null or empty, with its
                // port fields not filled in.
                srvdataR.ph_panel.Addph_panelRow(phpan);
                srvdataR.ph_panel.AcceptChanges();

                if (portNotSet)
                {
                }

            }
            catch (System.Exception e)
            {
                // Errors are logged, not rethrown. Rows removed or added before the failure stay
                // as they are.
                PelreVikMain.AddException(e);
            }
        }

        public CfgDataSet.devicesRow CreateNewDevice(CfgDataSet srvdataR, byte adapterAdres, VersijaPR verProb, CfgDataSet.devicesRow devrow)
        {
            // The incoming devrow is not used; a new row is always built.
            devrow = srvdataR.devices.NewdevicesRow();
            devrow.address = FullAdress;
            // level_id is empty only for a device on adapter 0 with address 30 or lower; otherwise
            // it is PH_MATE_ID_STRING.
            devrow.level_id = adapterAdres == 0 && FullAdress <= 30 ? "" : PH_MATE_ID_STRING;
            devrow.type = ZBUSBase.GetTypeStringByCodeP(DevType);
            devrow.adapter_address = adapterAdres;
            // NumPR combines prefix and version: prefix 2 and version 15 give 2015.
            devrow.NumPR = (uint)(verProb.VersijaPrefix * 1000 + verProb.Versija);
            srvdataR.devices.AdddevicesRow(devrow);
            srvdataR.devices.AcceptChanges();
            // Returns the row found in the table by its address after the add.
            devrow = srvdataR.devices.FindByaddress(FullAdress);
            return devrow;

        }
    }
}
