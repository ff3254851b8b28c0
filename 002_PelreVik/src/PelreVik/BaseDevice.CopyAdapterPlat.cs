/*
 * Copies one device's configuration, keyed by this.FullAdress, from a source CfgDataSet into a
 * target CfgDataSet, table by table. CopyOneDeviceData_Adp and CopyOneDeviceData_Plat remove the
 * device's existing rows from target and re-create its devices row, plus either the modbus_adapter
 * row or the ph_panel row. CopyOneDeviceDataAdp and CopyOneDeviceDataPlat then add the dependent
 * rows, mostly without removing anything first. CopyOneDeviceDataAdp copies modbus_devices and
 * modbus_state_event only when target already holds the adapter row, so CopyOneDeviceData_Adp has
 * to run before it. CopyOneDeviceData_Cu handles only the devices row and the device's GroupSendIP
 * rows. Every method commits its edits with AcceptChanges as it goes and passes any exception to
 * PelreVikMain.AddException instead of throwing, so a failure leaves target partly updated.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Net;

namespace PelreVik
{
    public partial class BaseDevice
    {
        #region методы

        /// <summary>
        /// Replaces the adapter whose address is this.FullAdress in target with the copy held in
        /// source. The first stage removes the old target adapter row and all rows of seven
        /// dependent tables that carry adapter_address equal to FullAdress. The second stage
        /// re-adds the devices row, re-adds the adapter row and, for low adapter addresses, makes
        /// sure a device with address 0 exists. The dependent rows themselves are not copied here;
        /// CopyOneDeviceDataAdp adds them afterwards.
        /// </summary>
        public void CopyOneDeviceData_Adp(CfgDataSet source, CfgDataSet target)
        {
            try
            {
                // FindByaddress is the typed primary-key lookup, so each of these is null when
                // that table has no row for FullAdress. Later steps branch on aSrc and aTgr. dSrc
                // and dTgr are used without a null check.
                CfgDataSet.modbus_adapterRow aSrc = source.modbus_adapter.FindByaddress(this.FullAdress);
                CfgDataSet.modbus_adapterRow aTgr = target.modbus_adapter.FindByaddress(this.FullAdress);

                CfgDataSet.devicesRow dSrc = source.devices.FindByaddress(this.FullAdress);
                CfgDataSet.devicesRow dTgr = target.devices.FindByaddress(this.FullAdress);

                // These arrays are filled only inside the removal branch below, and only from
                // target tables. No source rows are read into them.
                CfgDataSet.modbus_state_eventRow[] seTgrs = null;

                CfgDataSet.modbus_devicesRow[] devsTgrs = null;

                CfgDataSet.modbus_zone_g_eventRow[] zgeTgrs = null;

                CfgDataSet.modbus_zone_f_eventRow[] zfeTgrs = null;

                CfgDataSet.modbus_filter_codRow[] filtCodTgrs = null;

                CfgDataSet.modbus_filter_commandRow[] filtCommTgrs = null;

                CfgDataSet.modbus_filter_zoneRow[] filtZoneTgrs = null;

                #region Удаление в Target

                // The whole clearing stage depends on target already having the adapter row. If
                // target has no adapter row for FullAdress, dependent rows in target that carry
                // this adapter_address are left in place, and CopyOneDeviceDataAdp will add source
                // rows next to them.
                if (aTgr != null)
                {
                    // Remove on a typed table takes the row out of the collection entirely, and
                    // AcceptChanges then commits the table. Target therefore has no pending
                    // changes before the next step.
                    target.modbus_adapter.Removemodbus_adapterRow(aTgr);
                    target.modbus_adapter.AcceptChanges();

                    #region Удаление в target.devices

                    // The devices row is cleared here and re-added below only when FullAdress is
                    // above 0x100. For example, FullAdress 0x101 passes this test, while 0x05 and
                    // 0x100 itself do not. In those two cases the devices row in target is left
                    // untouched.
                    if(this.FullAdress > 0x100)
                    {
                        target.devices.RemovedevicesRow(dTgr);
                        target.devices.AcceptChanges();
                    }
                    

                    #endregion

                    #region modbus_state_event

                    // DataTable.Select returns an array snapshot, and an empty array when nothing
                    // matches. Removing rows inside the loop therefore does not disturb the
                    // iteration. The adapter_address filter catches every state-event row that
                    // belongs to this adapter, whatever its own address is.
                    seTgrs = (CfgDataSet.modbus_state_eventRow[])target.modbus_state_event.Select(string.Format("adapter_address={0}", this.FullAdress));
                    if (seTgrs != null)
                    {
                        for (int i = 0; i < seTgrs.Length; i++)
                        {
                            target.modbus_state_event.Removemodbus_state_eventRow(seTgrs[i]);
                            
                        }

                    }
                    // AcceptChanges runs even when no rows were removed. Each table is committed
                    // separately, so an exception in a later table leaves the earlier removals in
                    // effect.
                    target.modbus_state_event.AcceptChanges();

                    #endregion modbus_state_event

                    #region modbus_devices

                    // Same select-then-remove pattern as above, applied to the modbus devices
                    // attached to this adapter, again matched on adapter_address.
                    devsTgrs = (CfgDataSet.modbus_devicesRow[])target.modbus_devices.Select(string.Format("adapter_address={0}", this.FullAdress));
                    if (devsTgrs != null)
                    {
                        for (int i = 0; i < devsTgrs.Length; i++)
                        {
                            target.modbus_devices.Removemodbus_devicesRow(devsTgrs[i]);
                           
                        }
                    }

                    target.modbus_devices.AcceptChanges();

                    #endregion modbus_devices

                    # region modbus_zone_g_event

                    // The same pattern is repeated for the five remaining tables: zone_g_event,
                    // zone_f_event, filter_zone, filter_cod and filter_command. All seven
                    // dependent tables of this adapter are emptied in target before anything is
                    // added back.
                    zgeTgrs = (CfgDataSet.modbus_zone_g_eventRow[])target.modbus_zone_g_event.Select(string.Format("adapter_address={0}", this.FullAdress));
                    if (zgeTgrs != null)
                    {
                        for (int i = 0; i < zgeTgrs.Length; i++)
                        {
                            target.modbus_zone_g_event.Removemodbus_zone_g_eventRow(zgeTgrs[i]);

                        }

                    }
                    target.modbus_zone_g_event.AcceptChanges();

                    #endregion

                    #region modbus_zone_f_event

                    zfeTgrs = (CfgDataSet.modbus_zone_f_eventRow[])target.modbus_zone_f_event.Select(string.Format("adapter_address={0}", this.FullAdress));
                    if (zfeTgrs != null)
                    {
                        for (int i = 0; i < zfeTgrs.Length; i++)
                        {
                            target.modbus_zone_f_event.Removemodbus_zone_f_eventRow(zfeTgrs[i]);

                        }
                    }
                    target.modbus_zone_f_event.AcceptChanges();

                    #endregion

                    #region modbus_filter_zone

                    filtZoneTgrs = (CfgDataSet.modbus_filter_zoneRow[])target.modbus_filter_zone.Select(string.Format("adapter_address={0}", this.FullAdress));

                    if (filtZoneTgrs != null)
                    {
                        for (int i = 0; i < filtZoneTgrs.Length; i++)
                        {
                            target.modbus_filter_zone.Removemodbus_filter_zoneRow(filtZoneTgrs[i]);
                        }
                    }

                    target.modbus_filter_zone.AcceptChanges();

                    #endregion

                    #region modbus_filter_cod

                    filtCodTgrs = (CfgDataSet.modbus_filter_codRow[])target.modbus_filter_cod.Select(string.Format("adapter_address={0}", this.FullAdress));

                    if (filtCodTgrs != null)
                    {
                        for (int i = 0; i < filtCodTgrs.Length; i++)
                        {
                            target.modbus_filter_cod.Removemodbus_filter_codRow(filtCodTgrs[i]);
                        }
                    }

                    target.modbus_filter_cod.AcceptChanges();

                    #endregion

                    #region modbus_filter_command

                    filtCommTgrs = (CfgDataSet.modbus_filter_commandRow[])target.modbus_filter_command.Select(string.Format("adapter_address={0}", this.FullAdress));

                    if (filtCommTgrs != null)
                    {
                        for (int i = 0; i < filtCommTgrs.Length; i++)
                        {
                            target.modbus_filter_command.Removemodbus_filter_commandRow(filtCommTgrs[i]);
                        }
                    }

                    target.modbus_filter_command.AcceptChanges();

                    #endregion
                }
                #endregion Удаление в Target

                #region Добавление в  target

                // Re-adds the devices row under the same 0x100 test used for removal. dSrc is
                // dereferenced without a check. If source has no devices row here, the exception
                // goes to the outer catch, which also skips the adapter copy below.
                if(this.FullAdress > 0x100)
                {
                    // Only five columns are copied: address, level_id, type, adapter_address and
                    // NumPR. Any other column of the new row keeps its default value.
                    dTgr = target.devices.NewdevicesRow();
                    dTgr.address = dSrc.address;
                    dTgr.level_id = dSrc.level_id;
                    dTgr.type = dSrc.type;
                    dTgr.adapter_address = dSrc.adapter_address;
                    dTgr.NumPR = dSrc.NumPR;

                    target.devices.AdddevicesRow(dTgr);
                    target.devices.AcceptChanges();
                }
                

                // If source has no adapter row for FullAdress, nothing is added back. Target then
                // ends up with the adapter removed and no replacement for it.
                if (aSrc != null)
                {
                    #region modbus_adapter

                    // A fresh row is built from target's own table rather than importing the
                    // source row. This keeps the row's schema and ownership within target.
                    aTgr = target.modbus_adapter.Newmodbus_adapterRow();

                    aTgr.address = aSrc.address;
                    aTgr.type = aSrc.type;
                    aTgr.port2_rate = aSrc.port2_rate;
                    aTgr.port2_parity = aSrc.port2_parity;

                    aTgr.port2_enable = aSrc.port2_enable;
                    aTgr.port2_rejim = aSrc.port2_rejim;
                    aTgr.port2_mode = aSrc.port2_mode;

                    aTgr.port3_rate = aSrc.port3_rate;
                    aTgr.port3_parity = aSrc.port3_parity;

                    aTgr.port3_enable = aSrc.port3_enable;
                    aTgr.port3_rejim = aSrc.port3_rejim;
                    aTgr.port3_mode = aSrc.port3_mode;

                    aTgr.Description = aSrc.Description;
                    // A typed DataSet property throws when the underlying column holds DBNull. On
                    // any such failure, rtu_tcp becomes 0 in the target row and is also written
                    // back as 0 into the source row, so source is modified by this copy.
                    try
                    {
                        aTgr.rtu_tcp = aSrc.rtu_tcp;
                    }
                    catch
                    {
                        aTgr.rtu_tcp = 0;
                        aSrc.rtu_tcp = 0;
                    }
                

                    // The adapter row must be in target before CopyOneDeviceDataAdp runs, because
                    // that method copies modbus_devices and modbus_state_event only when this row
                    // exists.
                    target.modbus_adapter.Addmodbus_adapterRow(aTgr);
                    target.modbus_adapter.AcceptChanges();

                    #endregion modbus_adapter


                    #region Добавление встроенного устройства

                    // A device with address 0 is ensured only for adapter addresses from 1 through
                    // 0xFF. For example, adapter 0x05 qualifies. Adapters 0 and 0x100 do not
                    // qualify, and neither does any address above 0x100; for those addresses the
                    // devices row is handled by the block above instead.
                    if (aTgr.address > 0 && aTgr.address < 0x100)
                    {
                        String s = "(address = 0) ";

                        // The filter is a DataColumn expression that matches rows whose address
                        // column equals 0. Select returns an empty array when there is none.
                        CfgDataSet.devicesRow[] drs = (CfgDataSet.devicesRow[])target.devices.Select(s);
                        // The row is added only when no address-0 device exists, so calling this
                        // method for several low-address adapters does not add the row twice.
                        if (drs == null || drs.Length == 0)
                        {
                            // The row is created through the untyped NewRow and filled through the
                            // column indexer. Only address and type are set, both to 0; every
                            // other column keeps its default.
                            CfgDataSet.devicesRow dr = (CfgDataSet.devicesRow)target.devices.NewRow();
                            dr["address"] = 0;
                            dr["type"] = 0;

                            // Unlike the other additions in this method, no AcceptChanges follows.
                            // This row stays in the Added state until something later calls
                            // AcceptChanges on target.devices or on target.
                            target.devices.AdddevicesRow(dr);
                        }
                    }
                    #endregion Добавление встроенного устройства

 
                }

                #endregion Добавление в  target

            }
            catch (Exception exception)
            {
                // Every exception in the method ends here. Tables already committed above stay
                // changed, so target can be left with the adapter removed and not re-added.
                PelreVikMain.AddException(exception);
            }
        }
        
        /// <summary>
        /// Adds the adapter's dependent rows from source into target, selecting each table by
        /// adapter_address equal to FullAdress. Nothing in target is removed or checked for
        /// existing rows first, so running this twice without CopyOneDeviceData_Adp in between adds
        /// the source rows a second time.
        /// </summary>
        public void CopyOneDeviceDataAdp(CfgDataSet source, CfgDataSet target)
        {
            try
            {
                // This lookup gates only the modbus_devices and modbus_state_event sections. The
                // zone and filter tables further down are copied whether or not target has the
                // adapter row.
                CfgDataSet.modbus_adapterRow aTgr = target.modbus_adapter.FindByaddress(this.FullAdress);
                   
                CfgDataSet.modbus_state_eventRow[] seSrcs = null;
                CfgDataSet.modbus_state_eventRow seSrc = null;

                CfgDataSet.modbus_devicesRow[] devsSrcs = null;
                CfgDataSet.modbus_devicesRow devsSrc = null;

                CfgDataSet.modbus_zone_g_eventRow[] zgeSrcs = null;
                CfgDataSet.modbus_zone_g_eventRow zgeSrc = null;

                CfgDataSet.modbus_zone_f_eventRow[] zfeSrcs = null;
                CfgDataSet.modbus_zone_f_eventRow zfeSrc = null;

                CfgDataSet.modbus_filter_codRow[] filtCodSrcs = null;
                CfgDataSet.modbus_filter_codRow filtCodSrc = null;

                CfgDataSet.modbus_filter_zoneRow[] filtZoneSrcs = null;
                CfgDataSet.modbus_filter_zoneRow filtZoneSrc = null;

                CfgDataSet.modbus_filter_commandRow[] filtCommSrcs = null;
                CfgDataSet.modbus_filter_commandRow filtCommSrc = null;

                // Without the adapter row in target, this block is skipped silently. Modbus
                // devices and state events are then not copied, while the zone events and filters
                // below still are.
                if (aTgr != null)
                {

                    #region modbus_devices

                    // инициализация
                    devsSrcs = (CfgDataSet.modbus_devicesRow[])source.modbus_devices.Select(string.Format("adapter_address={0}", this.FullAdress));

                    // Select never returns null, so this test only guards the loop; an empty array
                    // simply adds nothing. Each source row is copied column by column into a new
                    // target row.
                    if (devsSrcs != null)
                    {
                        for (int i = 0; i < devsSrcs.Length; i++)
                        {
                            devsSrc = target.modbus_devices.Newmodbus_devicesRow();
                            devsSrc.address = devsSrcs[i].address;
                            devsSrc.name = devsSrcs[i].name;
                            devsSrc.adapter_address = devsSrcs[i].adapter_address;
                            devsSrc.port = devsSrcs[i].port;
                            devsSrc.type = devsSrcs[i].type;
                            devsSrc.mode = devsSrcs[i].mode;

                            devsSrc.state_address_table = devsSrcs[i].state_address_table;
                            devsSrc.state_numreg_table = devsSrcs[i].state_numreg_table;

                            devsSrc.zone_address_table = devsSrcs[i].zone_address_table;
                            devsSrc.zone_numreg_table = devsSrcs[i].zone_numreg_table;

                            devsSrc.impact_address_table = devsSrcs[i].impact_address_table;
                            devsSrc.impact_numreg_table = devsSrcs[i].impact_numreg_table;

                            devsSrc.IsOnRepeat = devsSrcs[i].IsOnRepeat;

                            // Each row is added right away, but AcceptChanges runs once per table
                            // after the loop. An exception partway through therefore leaves the
                            // rows added so far in the Added state.
                            target.modbus_devices.Addmodbus_devicesRow(devsSrc);
                        }
                        target.modbus_devices.AcceptChanges();
                    }

                    #endregion modbus_devices

                    #region modbus_state_event

                    //инициализация
                    seSrcs = (CfgDataSet.modbus_state_eventRow[])source.modbus_state_event.Select(string.Format("adapter_address={0}", this.FullAdress));

                    // State events are copied the same way. All fifteen listed columns, including
                    // the A1/A0 addresses and up_adapter_address, are taken over unchanged.
                    if (seSrcs != null)
                    {
                        for (int i = 0; i < seSrcs.Length; i++)
                        {
                            seSrc = target.modbus_state_event.Newmodbus_state_eventRow();

                            seSrc.address = seSrcs[i].address;
                            seSrc.modbus_device_address = seSrcs[i].modbus_device_address;
                            seSrc.adapter_address = seSrcs[i].adapter_address;

                            seSrc.port = seSrcs[i].port;
                            seSrc.event_device_address = seSrcs[i].event_device_address;
                            seSrc.isadapter = seSrcs[i].isadapter;
                            seSrc.event_type = seSrcs[i].event_type;
                            seSrc.zone_number = seSrcs[i].zone_number;

                            seSrc.Param = seSrcs[i].Param;
                            seSrc.address_A1 = seSrcs[i].address_A1;
                            seSrc.address_A0 = seSrcs[i].address_A0;
                            seSrc.up_adapter_address = seSrcs[i].up_adapter_address;
                            seSrc.zone_type = seSrcs[i].zone_type;
                            seSrc.Number = seSrcs[i].Number;

                            target.modbus_state_event.Addmodbus_state_eventRow(seSrc);
                        }
                        target.modbus_state_event.AcceptChanges();
                    }

                    #endregion modbus_state_event
                }

                # region modbus_zone_g_event

                // инициализация
                zgeSrcs = (CfgDataSet.modbus_zone_g_eventRow[])source.modbus_zone_g_event.Select(String.Format("adapter_address={0}", this.FullAdress)); 

                // This section and all following ones run outside the aTgr check, so they execute
                // even when target has no adapter row for FullAdress.
                if (zgeSrcs != null)
                {
                    for (int i = 0; i < zgeSrcs.Length; i++)
                    {
                        zgeSrc = target.modbus_zone_g_event.Newmodbus_zone_g_eventRow();
                        zgeSrc.address = zgeSrcs[i].address;
                        zgeSrc.modbus_device_address = zgeSrcs[i].modbus_device_address;
                        zgeSrc.adapter_address = zgeSrcs[i].adapter_address;

                        zgeSrc.port = zgeSrcs[i].port;
                        zgeSrc.event_type = zgeSrcs[i].event_type;
                        zgeSrc.zone_number = zgeSrcs[i].zone_number;

                        zgeSrc.Param = zgeSrcs[i].Param;
                        zgeSrc.InOut = zgeSrcs[i].InOut;
                        zgeSrc.Description = zgeSrcs[i].Description;

                        target.modbus_zone_g_event.Addmodbus_zone_g_eventRow(zgeSrc);
                    }
                    target.modbus_zone_g_event.AcceptChanges();
                }

                #endregion

                #region modbus_zone_f_event

                // инициализация
                zfeSrcs = (CfgDataSet.modbus_zone_f_eventRow[])source.modbus_zone_f_event.Select(String.Format("adapter_address={0}", this.FullAdress));

                // The zone_f events are copied with the same nine columns as the zone_g events
                // above.
                if (zfeSrcs != null)
                {
                    for (int i = 0; i < zfeSrcs.Length; i++)
                    {

                        zfeSrc = target.modbus_zone_f_event.Newmodbus_zone_f_eventRow();

                        zfeSrc.address = zfeSrcs[i].address;
                        zfeSrc.modbus_device_address = zfeSrcs[i].modbus_device_address;
                        zfeSrc.adapter_address = zfeSrcs[i].adapter_address;

                        zfeSrc.port = zfeSrcs[i].port;
                        zfeSrc.event_type = zfeSrcs[i].event_type;
                        zfeSrc.zone_number = zfeSrcs[i].zone_number;

                        zfeSrc.Param = zfeSrcs[i].Param;
                        zfeSrc.InOut = zfeSrcs[i].InOut;
                        zfeSrc.Description = zfeSrcs[i].Description;

                        target.modbus_zone_f_event.Addmodbus_zone_f_eventRow(zfeSrc);
                    }

                    target.modbus_zone_f_event.AcceptChanges();
                }

                #endregion

                #region modbus_filter_cod

                // инициализация
                filtCodSrcs = (CfgDataSet.modbus_filter_codRow[])source.modbus_filter_cod.Select(String.Format("adapter_address={0}", this.FullAdress));

                // The filter_cod rows of this adapter are copied with their ZBusMessage and the
                // InModBus/OutModBus values.
                if (filtCodSrcs != null)
                {
                    for (int i = 0; i < filtCodSrcs.Length; i++)
                    {
                        // target
                        filtCodSrc = target.modbus_filter_cod.Newmodbus_filter_codRow();

                        filtCodSrc.address = filtCodSrcs[i].address;
                        filtCodSrc.cod = filtCodSrcs[i].cod;
                        filtCodSrc.code_user = filtCodSrcs[i].code_user;
                        filtCodSrc.adapter_address = filtCodSrcs[i].adapter_address;
                        filtCodSrc.port = filtCodSrcs[i].port;

                        filtCodSrc.ZBusMessage = filtCodSrcs[i].ZBusMessage;
                        filtCodSrc.InModBus = filtCodSrcs[i].InModBus;
                        filtCodSrc.OutModBus = filtCodSrcs[i].OutModBus;

                        target.modbus_filter_cod.Addmodbus_filter_codRow(filtCodSrc);
                    }

                    target.modbus_filter_cod.AcceptChanges();
                }

                #endregion

                #region modbus_filter_zone

                // инициализация
                filtZoneSrcs = (CfgDataSet.modbus_filter_zoneRow[])source.modbus_filter_zone.Select(String.Format("adapter_address={0}", this.FullAdress));

                // The filter_zone rows carry both ModBus and ModCod direction values plus
                // OutCommandModBus, and all of them are copied as they are.
                if (filtZoneSrcs != null)
                {
                    for (int i = 0; i < filtZoneSrcs.Length; i++)
                    {
                        // target
                        filtZoneSrc = target.modbus_filter_zone.Newmodbus_filter_zoneRow();

                        filtZoneSrc.address = filtZoneSrcs[i].address;
                        filtZoneSrc.number = filtZoneSrcs[i].number;
                        filtZoneSrc.adapter_address = filtZoneSrcs[i].adapter_address;
                        filtZoneSrc.port = filtZoneSrcs[i].port;
                        filtZoneSrc.name = filtZoneSrcs[i].name;

                        filtZoneSrc.InModBus = filtZoneSrcs[i].InModBus;
                        filtZoneSrc.OutModBus = filtZoneSrcs[i].OutModBus;
                        filtZoneSrc.InModCod = filtZoneSrcs[i].InModCod;
                        filtZoneSrc.OutModCod = filtZoneSrcs[i].OutModCod;
                        filtZoneSrc.OutCommandModBus = filtZoneSrcs[i].OutCommandModBus;

                        target.modbus_filter_zone.Addmodbus_filter_zoneRow(filtZoneSrc);
                    }

                    target.modbus_filter_zone.AcceptChanges();
                }

                #endregion

                #region modbus_filter_command

                // инициализация
                filtCommSrcs = (CfgDataSet.modbus_filter_commandRow[])source.modbus_filter_command.Select(String.Format("adapter_address={0}", this.FullAdress));

                // The filter_command rows pair a ModBusCommand with a ZBusCommand. The last of the
                // six dependent tables is copied here.
                if (filtCommSrcs != null)
                {
                    for (int i = 0; i < filtCommSrcs.Length; i++)
                    {
                        // target
                        filtCommSrc = target.modbus_filter_command.Newmodbus_filter_commandRow();

                        filtCommSrc.address = filtCommSrcs[i].address;
                        filtCommSrc.adapter_address = filtCommSrcs[i].adapter_address;
                        filtCommSrc.port = filtCommSrcs[i].port;
                        filtCommSrc.ModBusCommand = filtCommSrcs[i].ModBusCommand;
                        filtCommSrc.ZBusCommand = filtCommSrcs[i].ZBusCommand;
                        filtCommSrc.OutCommandModBus = filtCommSrcs[i].OutCommandModBus;

                        target.modbus_filter_command.Addmodbus_filter_commandRow(filtCommSrc);
                    }

                    target.modbus_filter_command.AcceptChanges();
                }

                #endregion

            }
            catch (Exception exception)
            {
                // Errors are logged rather than thrown. Tables finished before the failure keep
                // their copied rows.
                PelreVikMain.AddException(exception);
            }
        }

        /// <summary>
        /// Копирование устройства с платы
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        public void CopyOneDeviceData_Plat(CfgDataSet source, CfgDataSet target)
        {
            // Clears this panel device from target, then re-creates its devices row and its
            // ph_panel row from source. If target has a devices row for FullAdress, that row, the
            // ph_panel row, and the tcp_ip and GroupSendIP rows whose address equals FullAdress
            // are removed. The copy stage runs whenever source has the device, whether or not
            // anything was removed.
            try
            {
                #region Первоначальная очистка target

                #region Общая очистка

                // Both lookups use the devices primary key. dTarget decides whether cleanup runs,
                // and dSore decides whether the copy runs.
                CfgDataSet.devicesRow dSore = source.devices.FindByaddress(this.FullAdress);
                CfgDataSet.devicesRow dTarget = target.devices.FindByaddress(this.FullAdress);

                // phSource is reused. During cleanup it holds the target's ph_panel row; during
                // the copy it holds the source's row.
                CfgDataSet.ph_panelRow phSource = null;
                CfgDataSet.ph_panelRow phTarget = null;

                CfgDataSet.tcp_ipRow[] dTartIProws = null;
                CfgDataSet.GroupSendIPRow[] dTartGrpIProws = null;

                CfgDataSet.ph_CommutatorRow[] dTargCommRows = null;
                CfgDataSet.ph_CommutatorIDRow[] dTargCommIDRows = null;
                CfgDataSet.ph_CommutatorEventRow[] dTargCommEventRows = null;

                #endregion Общая очистка

                // Cleanup depends on target having the devices row. A stray ph_panel or tcp_ip row
                // for FullAdress in target, with no matching devices row, is not removed.
                if (dTarget != null)
                {
                    target.devices.RemovedevicesRow(dTarget);
                    target.devices.AcceptChanges();

                    // The row is looked up in target, despite the variable's name, and removed
                    // only if present.
                    phSource = target.ph_panel.FindByaddress(this.FullAdress);
                    if (phSource != null)
                        target.ph_panel.Removeph_panelRow(phSource);

                    // AcceptChanges commits the removal, or does nothing when no ph_panel row
                    // existed.
                    target.ph_panel.AcceptChanges();

                    # region для ПК

                    // Only this device's tcp_ip row is removed, as in FormTableDown_Plat.
                    // CopyOneDeviceDataPlat later refills this device's row and its children from
                    // source.
                    dTartIProws = (CfgDataSet.tcp_ipRow[])target.tcp_ip.Select(string.Format("address={0}", this.FullAdress));
                    if (dTartIProws != null)
                    {
                        for (int i = 0; i < dTartIProws.Length; i++)
                            target.tcp_ip.Removetcp_ipRow(dTartIProws[i]);
                    }
                    target.tcp_ip.AcceptChanges();

                    // Same as above: only this device's GroupSendIP rows are removed.
                    dTartGrpIProws = (CfgDataSet.GroupSendIPRow[])target.GroupSendIP.Select(string.Format("address={0}", this.FullAdress));
                    if (dTartGrpIProws != null)
                    {
                        for (int i = 0; i < dTartGrpIProws.Length; i++)
                            target.GroupSendIP.RemoveGroupSendIPRow(dTartGrpIProws[i]);
                    }
                    target.GroupSendIP.AcceptChanges();

                    #endregion для ПК

                    #region Удаление таблиц ph_Commutator

                    if (dTargCommRows != null)
                    {
                        for (int i = 0; i < dTargCommRows.Length; i++)
                            target.ph_Commutator.Removeph_CommutatorRow(dTargCommRows[i]);
                    }
                    target.ph_Commutator.AcceptChanges();

                    if (dTargCommIDRows != null)
                    {
                        for (int i = 0; i < dTargCommIDRows.Length; i++)
                            target.ph_CommutatorID.Removeph_CommutatorIDRow(dTargCommIDRows[i]);
                    }
                    target.ph_CommutatorID.AcceptChanges();

                    if (dTargCommEventRows != null)
                    {
                        for (int i = 0; i < dTargCommEventRows.Length; i++)
                            target.ph_CommutatorEvent.Removeph_CommutatorEventRow(dTargCommEventRows[i]);
                    }
                    target.ph_CommutatorEvent.AcceptChanges();
                    #endregion Удаление таблиц ph_Commutator
                }

                #endregion Первоначальная очистка target

                #region копирование

                # region Устройства

                // When source has no devices row for FullAdress, nothing is copied. Target is left
                // without the device whenever the cleanup above removed it.
                if (dSore != null)
                {
                    // Same five devices columns as in CopyOneDeviceData_Adp. Other columns keep
                    // their defaults.
                    dTarget = target.devices.NewdevicesRow();

                    dTarget.address = dSore.address;
                    dTarget.level_id = dSore.level_id;
                    dTarget.type = dSore.type;
                    dTarget.adapter_address = dSore.adapter_address;
                    dTarget.NumPR = dSore.NumPR;

                    target.devices.AdddevicesRow(dTarget);
                    target.devices.AcceptChanges();

                    // The ph_panel row is looked up by the source device's address. That equals
                    // FullAdress, because dSore was found under that key.
                    phSource = source.ph_panel.FindByaddress(dSore.address);
                    if (phSource != null)
                    {
                        phTarget = target.ph_panel.Newph_panelRow();

                        phTarget.address = phSource.address;
                        phTarget.modification = phSource.modification;
                        // The typed setters run in order. If any source column is DBNull, its
                        // getter throws, so the assignments before it stay, the ones after it keep
                        // their defaults, and the catch below overrides portNum1.
                        try
                        {
                            phTarget.portNum1 = phSource.portNum1;
                            phTarget.modbusAdres1 = phSource.modbusAdres1;
                            phTarget.offsetDataMaster1 = phSource.offsetDataMaster1;
                            phTarget.offsetDataSlave1 = phSource.offsetDataSlave1;
                            phTarget.parity1 = phSource.parity1;
                            phTarget.portNum1 = phSource.portNum1;
                            phTarget.rateFlag1 = phSource.rateFlag1;
                            phTarget.flagAnswer1 = phSource.flagAnswer1;
                            phTarget.id1 = phSource.id1;
                            phTarget.address = phSource.address;
                            phTarget.stopBit1 = phSource.stopBit1;
                        }
                        catch (Exception e)
                        {
                            // After any failure in the block above, portNum1 is forced to 0xff
                            // whatever was copied before the failure.
                            phTarget.portNum1 = 0xff;
                        }

                        // The panel row is added even after a partial copy, so target always gets
                        // a ph_panel row when source has one.
                        target.ph_panel.Addph_panelRow(phTarget);
                        target.ph_panel.AcceptChanges();
                    }
                }
                #endregion Устройства

            }

            #endregion копирование
            catch (Exception exception)
            {
                // Any exception, including one from Addph_panelRow, lands here. Target keeps the
                // devices row if it was already committed.
                PelreVikMain.AddException(exception);
            }
        }

        /// <summary>
        /// Копирование устройства с платы PHEPanel
        /// </summary>
        /// <param name="source">Таблица для копирования</param>
        /// <param name="target">Таблица для вставки</param>
        public void CopyOneDeviceDataPlat(CfgDataSet source, CfgDataSet target)
        {
            // Fills a panel device's dependent tables in target from source. For
            // ZBUS.DEVICES.PHE_E_PANEL it copies the device's own tcp_ip row and tcp_ip rows of
            // other devices, GroupSendIP rows, and the three ph_Commutator tables. For every
            // device type it replaces the modbus_filter_cod1, command1 and zone1 rows whose
            // address is FullAdress. The tcp_ip rows are updated in place when present. The
            // GroupSendIP and commutator rows are always added as new rows, relying on
            // CopyOneDeviceData_Plat having cleared them.
            try
            {
                // filter is rebuilt before each Select and holds a DataColumn expression string.
                String filter;

                CfgDataSet.devicesRow dTarget = null;

                CfgDataSet.tcp_ipRow[] dSoreIProws = null;
                CfgDataSet.tcp_ipRow dSoreIProw = null;
                CfgDataSet.tcp_ipRow dTartIProw = null;

                CfgDataSet.GroupSendIPRow[] dSoreIGrpProws = null;
                CfgDataSet.GroupSendIPRow dTargGrpProws = null;

                CfgDataSet.ph_CommutatorRow[] dSoreCommRows = null;
                CfgDataSet.ph_CommutatorRow dTargCommRows = null;

                CfgDataSet.ph_CommutatorIDRow[] dSoreCommIDRows = null;
                CfgDataSet.ph_CommutatorIDRow dTargCommIDRows = null;

                CfgDataSet.ph_CommutatorEventRow[] dSoreCommEventRows = null;
                CfgDataSet.ph_CommutatorEventRow dTargCommEventRows = null;

                CfgDataSet.modbus_filter_cod1Row[] dSoreFilterCodRows = null;
                CfgDataSet.modbus_filter_command1Row[] dSoreFilterCommandRows = null;
                CfgDataSet.modbus_filter_zone1Row[] dSoreFilterZoneRows = null;

                CfgDataSet.modbus_filter_cod1Row dTargFilterCodRows = null;
                CfgDataSet.modbus_filter_command1Row dTargFilterCommandRows = null;
                CfgDataSet.modbus_filter_zone1Row dTargFilterZoneRows = null;

                // Each PHE_E_PANEL section tests DevType on its own. For any other type, only the
                // filter tables at the end are touched.
                if (this.DevType == ZBUS.DEVICES.PHE_E_PANEL)
                {
                    # region TCP IP

                    // первый IP вместе с устройством
                    dSoreIProw = source.tcp_ip.FindByaddress(this.FullAdress);
                    // Looks up both sides by primary key. The target row is reused when it exists,
                    // so the own address is updated rather than duplicated.
                    dTartIProw = target.tcp_ip.FindByaddress(this.FullAdress);

                    if (dSoreIProw != null)
                    {
                        // isNeedToAdd records whether the row was newly created. Only new rows are
                        // passed to Addtcp_ipRow, because an existing target row is already in the
                        // table.
                        bool isNeedToAdd = false;
                        if (dTartIProw == null)
                        {
                            isNeedToAdd = true;
                            dTartIProw = target.tcp_ip.Newtcp_ipRow();
                        }

                        dTartIProw.address = dSoreIProw.address;
                        dTartIProw.IPAdres = dSoreIProw.IPAdres;
                        dTartIProw.IPValue = dSoreIProw.IPValue;
                        dTartIProw.IpAdresDown = dSoreIProw.IpAdresDown;
                        dTartIProw.Maska = dSoreIProw.Maska;
                        dTartIProw.MaskaDown = dSoreIProw.MaskaDown;
                        dTartIProw.Shlus = dSoreIProw.Shlus;
                        dTartIProw.ShlusDown = dSoreIProw.ShlusDown;
                        dTartIProw.PortIn = dSoreIProw.PortIn;
                        dTartIProw.PortOut = dSoreIProw.PortOut;

                        // Each copied self-row is written to the user log with its address in hex,
                        // for example 0x101 is logged as 101.
                        PelreVikMain.AddUserLogEntry(String.Format("CopyOneDeviceDataPlat (self)-> address {0:x}, IPAdres {1}, pAdresDown {2} Maska {3}, MaskaDown {4}, Shlus {5}, ShlusDown {6}, PortIn {7}, PortOut {8}",
                            dTartIProw.address, dTartIProw.IPAdres, dTartIProw.IpAdresDown, dTartIProw.Maska, dTartIProw.MaskaDown, dTartIProw.Shlus, dTartIProw.ShlusDown, dTartIProw.PortIn, dTartIProw.PortOut));

                        try
                        {
                            dTartIProw.AdjacentIP = dSoreIProw.AdjacentIP;
                            dTartIProw.IPServiseAdres = dSoreIProw.IPServiseAdres;
                            PelreVikMain.AddUserLogEntry(String.Format("CopyOneDeviceDataPlat (self)-> address {0:x}, сервисные IP {2} {1}",
                                dTartIProw.address, dTartIProw.AdjacentIP, dTartIProw.IPServiseAdres));
                        }
                        catch (Exception)
                        {
                            dTartIProw.AdjacentIP = "127.0.0.0";
                            dTartIProw.IPServiseAdres = "127.0.0.0";
                        }

                        // The new row is added only after all its columns are filled, and then the
                        // table is committed.
                        if (isNeedToAdd)
                            target.tcp_ip.Addtcp_ipRow(dTartIProw);
                        target.tcp_ip.AcceptChanges();
                    }

                    //IP соседних устройств
                    filter = GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeChildrn, null, this.FullAdress);
                    // The filter string comes from GetString.GetStringByQueryDataSetString with
                    // AdressOneTYpeChildrn and FullAdress. Every tcp_ip row it matches in source
                    // is a candidate for copying.
                    dSoreIProws = (CfgDataSet.tcp_ipRow[])source.tcp_ip.Select(filter);

                    if (dSoreIProws != null)
                    {
                        for (int i = 0; i < dSoreIProws.Length; i++)
                        {
                            // A candidate is copied only if target already has a devices row at
                            // that address. Existing target rows are overwritten in place. Only
                            // the ten listed columns are copied, so AdjacentIP and IPServiseAdres
                            // of these rows are not taken from source.
                            dTarget = target.devices.FindByaddress(dSoreIProws[i].address);
                            dTartIProw = target.tcp_ip.FindByaddress(dSoreIProws[i].address);
                            bool isnew = true;
                            if (dTartIProw != null) isnew = false;
                            if (dTarget != null)
                            {
                                if (isnew) dTartIProw = target.tcp_ip.Newtcp_ipRow();

                                dTartIProw.address = dSoreIProws[i].address;
                                dTartIProw.IPAdres = dSoreIProws[i].IPAdres;
                                dTartIProw.IPValue = dSoreIProws[i].IPValue;
                                dTartIProw.IpAdresDown = dSoreIProws[i].IpAdresDown;
                                dTartIProw.Maska = dSoreIProws[i].Maska;
                                dTartIProw.MaskaDown = dSoreIProws[i].MaskaDown;
                                dTartIProw.Shlus = dSoreIProws[i].Shlus;
                                dTartIProw.ShlusDown = dSoreIProws[i].ShlusDown;
                                dTartIProw.PortIn = dSoreIProws[i].PortIn;
                                dTartIProw.PortOut = dSoreIProws[i].PortOut;

                                if (isnew) target.tcp_ip.Addtcp_ipRow(dTartIProw);
                                PelreVikMain.AddUserLogEntry(
                                    String.Format(
                                        "CopyOneDeviceDataPlat-> address {0:x}, IPAdres {1}, pAdresDown {2} Maska {3}, MaskaDown {4}, Shlus {5}, ShlusDown {6}, PortIn {7}, PortOut {8}",
                                        dTartIProw.address, dTartIProw.IPAdres, dTartIProw.IpAdresDown, dTartIProw.Maska,
                                        dTartIProw.MaskaDown, dTartIProw.Shlus, dTartIProw.ShlusDown, dTartIProw.PortIn, dTartIProw.PortOut)
                                    );

                                // Each candidate row is committed individually, so a failure on
                                // one row keeps the rows processed before it.
                                target.tcp_ip.AcceptChanges();
                            }
                        }
                    }
                    #endregion TCP IP
                }

                #region группа IP

                // GroupSendIP rows are selected with the same helper but without an address
                // argument, so the filter does not include FullAdress. Each matching row is copied
                // only if its address exists in target.devices.
                if (this.DevType == ZBUS.DEVICES.PHE_E_PANEL)
                {
                    filter = GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeChildrn);
                    dSoreIGrpProws = (CfgDataSet.GroupSendIPRow[])source.GroupSendIP.Select(filter);

                    if (dSoreIGrpProws != null)
                    {

                        for (int i = 0; i < dSoreIGrpProws.Length; i++)
                        {
                            dTarget = target.devices.FindByaddress(dSoreIGrpProws[i].address);
                            if (dTarget != null)
                            {
                                // A new GroupSendIP row is always added, with no existing-row
                                // check. A second copy of the same group row without clearing
                                // first clashes on the key (address, IPValue).
                                dTargGrpProws = target.GroupSendIP.NewGroupSendIPRow();

                                dTargGrpProws.address = dSoreIGrpProws[i].address;

                                dTargGrpProws.IPAddress = dSoreIGrpProws[i].IPAddress;
                                dTargGrpProws.IPValue = dSoreIGrpProws[i].IPValue;
                                dTargGrpProws.IPMaska = dSoreIGrpProws[i].IPMaska;

                                target.GroupSendIP.AddGroupSendIPRow(dTargGrpProws);
                            }
                        }
                        target.GroupSendIP.AcceptChanges();
                    }
                }
                #endregion

                #region Ph_Commutator только нужное устройство

                // Commutator rows are selected by address equal to FullAdress and always added as
                // new rows. Any rows CopyOneDeviceData_Plat left in target stay alongside them.
                if (this.DevType == ZBUS.DEVICES.PHE_E_PANEL)
                {
                    filter = string.Format("address={0}", this.FullAdress);

                    dSoreCommRows = (CfgDataSet.ph_CommutatorRow[])source.ph_Commutator.Select(filter);

                    if (dSoreCommRows != null)
                    {
                        for (int i = 0; i < dSoreCommRows.Length; i++)
                        {
                            dTargCommRows = target.ph_Commutator.Newph_CommutatorRow();

                            dTargCommRows.address = dSoreCommRows[i].address;
                            dTargCommRows.IPAdres = dSoreCommRows[i].IPAdres;
                            dTargCommRows.IPValur = dSoreCommRows[i].IPValur;
                            dTargCommRows.commutator_address = dSoreCommRows[i].commutator_address;
                            // Community in target is always exactly 10 bytes, zero-filled. For
                            // example, a 4-byte source gives bytes 0–3 copied and 4–9 zero, a
                            // 12-byte source keeps only its first 10 bytes, and a null source
                            // leaves all ten bytes zero.
                            dTargCommRows.Community = new byte[10];
                            for (int k = 0; k < 10; k++)
                                dTargCommRows.Community[k] = 0;

                            if (dSoreCommRows[i].Community != null)
                            {
                                for (int k = 0; k < (dSoreCommRows[i].Community.Length <= 10 ? dSoreCommRows[i].Community.Length : 10); k++)
                                    dTargCommRows.Community[k] = dSoreCommRows[i].Community[k];
                            }

                            target.ph_Commutator.Addph_CommutatorRow(dTargCommRows);
                            // AcceptChanges runs after each row here, not once after the loop.
                            target.ph_Commutator.AcceptChanges();
                        }
                    }
                }
                #endregion Ph_Commutator Только нужное устройство

                #region Ph_CommutatorID Только нужное устройство
                // Same pattern as ph_Commutator. The filter's trailing space does not change what
                // the expression matches.
                if (this.DevType == ZBUS.DEVICES.PHE_E_PANEL)
                {
                    filter = string.Format("address={0} ", this.FullAdress);
                    dSoreCommIDRows = (CfgDataSet.ph_CommutatorIDRow[])source.ph_CommutatorID.Select(filter);

                    if (dSoreCommIDRows != null)
                    {
                        for (int i = 0; i < dSoreCommIDRows.Length; i++)
                        {
                            dTargCommIDRows = target.ph_CommutatorID.Newph_CommutatorIDRow();

                            dTargCommIDRows.address = dSoreCommIDRows[i].address;
                            dTargCommIDRows.numberID = dSoreCommIDRows[i].numberID;
                            dTargCommIDRows.IdParam = dSoreCommIDRows[i].IdParam;
                            dTargCommIDRows.commutator_address = dSoreCommIDRows[i].commutator_address;

                            // ObjectID is fixed at 32 bytes: a shorter source is zero-padded, a
                            // longer one is cut at 32 bytes, and a null source gives 32 zeros.
                            dTargCommIDRows.ObjectID = new byte[32];
                            for (int k = 0; k < 32; k++)
                                dTargCommIDRows.ObjectID[k] = 0;

                            if (dSoreCommIDRows[i].ObjectID != null)
                            {
                                for (int k = 0; k < (dSoreCommIDRows[i].ObjectID.Length <= 32 ? dSoreCommIDRows[i].ObjectID.Length : 32); k++)
                                    dTargCommIDRows.ObjectID[k] = dSoreCommIDRows[i].ObjectID[k];
                            }

                            target.ph_CommutatorID.Addph_CommutatorIDRow(dTargCommIDRows);
                            target.ph_CommutatorID.AcceptChanges();
                        }
                    }
                }
                #endregion Ph_CommutatorID Только нужное устройство

                #region Ph_CommutatorEvent Только нужное устройство
                // Event rows are keyed by address, numberID and numberEvent as copied here, and
                // are added new for each source row.
                if (this.DevType == ZBUS.DEVICES.PHE_E_PANEL)
                {
                    filter = string.Format("address={0} ", this.FullAdress);

                    dSoreCommEventRows = (CfgDataSet.ph_CommutatorEventRow[])source.ph_CommutatorEvent.Select(filter);

                    if (dSoreCommEventRows != null)
                    {
                        for (int i = 0; i < dSoreCommEventRows.Length; i++)
                        {
                            dTargCommEventRows = target.ph_CommutatorEvent.Newph_CommutatorEventRow();

                            dTargCommEventRows.address = dSoreCommEventRows[i].address;
                            dTargCommEventRows.numberID = dSoreCommEventRows[i].numberID;
                            dTargCommEventRows.numberEvent = dSoreCommEventRows[i].numberEvent;
                            dTargCommEventRows.Event = dSoreCommEventRows[i].Event;
                            dTargCommEventRows.commutator_address = dSoreCommEventRows[i].commutator_address;
                            // SNMPEvent is fixed at 4 bytes, with the same pad-or-truncate rule. A
                            // 6-byte source, for example, keeps bytes 0–3.
                            dTargCommEventRows.SNMPEvent = new byte[4];

                            dTargCommEventRows.Event = dSoreCommEventRows[i].Event;

                            for (int k = 0; k < 4; k++)
                                dTargCommEventRows.SNMPEvent[k] = 0;

                            if (dSoreCommEventRows[i].SNMPEvent != null)
                            {
                                for (int k = 0; k < (dSoreCommEventRows[i].SNMPEvent.Length <= 4 ? dSoreCommEventRows[i].SNMPEvent.Length : 4); k++)
                                    dTargCommEventRows.SNMPEvent[k] = dSoreCommEventRows[i].SNMPEvent[k];
                            }

                            target.ph_CommutatorEvent.Addph_CommutatorEventRow(dTargCommEventRows);
                            target.ph_CommutatorEvent.AcceptChanges();
                        }
                    }
                }
                #endregion Ph_CommutatorEvent Только нужное устройство
                

                #region Фильтры MODBUS

                #region modbus_filter_cod1

                // The modbus_filter_*1 tables are keyed by the device address, not by
                // adapter_address. They are copied for every device type, and this device's
                // existing rows in target are removed first.
                filter = string.Format("address={0}", this.FullAdress);

                // The foreach runs over the array returned by Select, not over the live Rows
                // collection, so removing rows inside it is allowed. AcceptChanges commits the
                // removals before the source rows are added.
                foreach (CfgDataSet.modbus_filter_cod1Row r in target.modbus_filter_cod1.Select(filter))
                    target.modbus_filter_cod1.Removemodbus_filter_cod1Row(r);
                target.modbus_filter_cod1.AcceptChanges();

                // Source rows matching the same address filter are copied into fresh target rows.
                // Because of the removal above, calling this twice does not duplicate them.
                dSoreFilterCodRows = (CfgDataSet.modbus_filter_cod1Row[])source.modbus_filter_cod1.Select(filter);

                if (dSoreFilterCodRows != null)
                {
                    for (int i = 0; i < dSoreFilterCodRows.Length; i++)
                    {
                        dTargFilterCodRows = target.modbus_filter_cod1.Newmodbus_filter_cod1Row();

                        dTargFilterCodRows.address = dSoreFilterCodRows[i].address;
                        dTargFilterCodRows.adapter_address = dSoreFilterCodRows[i].adapter_address;
                        dTargFilterCodRows.port = dSoreFilterCodRows[i].port;
                        dTargFilterCodRows.cod = dSoreFilterCodRows[i].cod;
                        dTargFilterCodRows.code_user = dSoreFilterCodRows[i].code_user;

                        dTargFilterCodRows.ZBusMessage = dSoreFilterCodRows[i].ZBusMessage;
                        dTargFilterCodRows.InModBus = dSoreFilterCodRows[i].InModBus;
                        dTargFilterCodRows.OutModBus = dSoreFilterCodRows[i].OutModBus;

                        target.modbus_filter_cod1.Addmodbus_filter_cod1Row(dTargFilterCodRows);
                        target.modbus_filter_cod1.AcceptChanges();
                    }
                }
                #endregion

                #region modbus_filter_command1

                // modbus_filter_command1 follows the same remove-then-copy sequence, again matched
                // on address rather than adapter_address.
                filter = string.Format("address={0}", this.FullAdress);

                foreach (CfgDataSet.modbus_filter_command1Row r in target.modbus_filter_command1.Select(filter))
                    target.modbus_filter_command1.Removemodbus_filter_command1Row(r);
                target.modbus_filter_command1.AcceptChanges();

                dSoreFilterCommandRows = (CfgDataSet.modbus_filter_command1Row[])source.modbus_filter_command1.Select(filter);

                if (dSoreFilterCommandRows != null)
                {
                    for (int i = 0; i < dSoreFilterCommandRows.Length; i++)
                    {
                        dTargFilterCommandRows = target.modbus_filter_command1.Newmodbus_filter_command1Row();

                        dTargFilterCommandRows.address = dSoreFilterCommandRows[i].address;
                        dTargFilterCommandRows.adapter_address = dSoreFilterCommandRows[i].adapter_address;
                        dTargFilterCommandRows.port = dSoreFilterCommandRows[i].port;
                        dTargFilterCommandRows.ZBusCommand = dSoreFilterCommandRows[i].ZBusCommand;
                        dTargFilterCommandRows.ModBusCommand = dSoreFilterCommandRows[i].ModBusCommand;
                        dTargFilterCommandRows.OutCommandModBus = dSoreFilterCommandRows[i].OutCommandModBus;

                        target.modbus_filter_command1.Addmodbus_filter_command1Row(dTargFilterCommandRows);
                        target.modbus_filter_command1.AcceptChanges();
                    }
                }
                #endregion

                #region modbus_filter_zone1

                // modbus_filter_zone1 is cleared and refilled the same way. This is the last table
                // the method touches.
                filter = string.Format("address={0}", this.FullAdress);

                foreach (CfgDataSet.modbus_filter_zone1Row r in target.modbus_filter_zone1.Select(filter))
                    target.modbus_filter_zone1.Removemodbus_filter_zone1Row(r);
                target.modbus_filter_zone1.AcceptChanges();

                dSoreFilterZoneRows = (CfgDataSet.modbus_filter_zone1Row[])source.modbus_filter_zone1.Select(filter);

                if (dSoreFilterZoneRows != null)
                {
                    for (int i = 0; i < dSoreFilterZoneRows.Length; i++)
                    {
                        dTargFilterZoneRows = target.modbus_filter_zone1.Newmodbus_filter_zone1Row();

                        dTargFilterZoneRows.address = dSoreFilterZoneRows[i].address;
                        dTargFilterZoneRows.adapter_address = dSoreFilterZoneRows[i].adapter_address;
                        dTargFilterZoneRows.port = dSoreFilterZoneRows[i].port;
                        dTargFilterZoneRows.number = dSoreFilterZoneRows[i].number;
                        dTargFilterZoneRows.name = dSoreFilterZoneRows[i].name;

                        dTargFilterZoneRows.OutCommandModBus = dSoreFilterZoneRows[i].OutCommandModBus;
                        dTargFilterZoneRows.InModBus = dSoreFilterZoneRows[i].InModBus;
                        dTargFilterZoneRows.OutModBus = dSoreFilterZoneRows[i].OutModBus;
                        dTargFilterZoneRows.InModCod = dSoreFilterZoneRows[i].InModCod;
                        dTargFilterZoneRows.OutModCod = dSoreFilterZoneRows[i].OutModCod;

                        target.modbus_filter_zone1.Addmodbus_filter_zone1Row(dTargFilterZoneRows);
                        target.modbus_filter_zone1.AcceptChanges();
                    }
                }
                #endregion

                #endregion Фильтры MODBUS
            }
            catch (Exception exception)
            {
                // A failure in any section stops the remaining sections. Tables already committed
                // keep their new rows.
                PelreVikMain.AddException(exception);
            }
        }

        /// <summary>
        /// Копирование устройства с платы СU исполнений
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        public void CopyOneDeviceData_Cu(CfgDataSet source, CfgDataSet target)
        {
            // Re-creates one device's devices row in target from source. When target already has
            // that device, the device's GroupSendIP rows are also removed. The tcp_ip, ph_panel
            // and filter tables are not touched here.
            try
            {
                CfgDataSet.devicesRow dSource = source.devices.FindByaddress(this.FullAdress);
                CfgDataSet.devicesRow dTarget = target.devices.FindByaddress(this.FullAdress);

                #region переменные для таблиц ph_Commutator ( старых 4 платных исполнения)

                CfgDataSet.tcp_ipRow[] dSourceIProws = null;
                CfgDataSet.tcp_ipRow dTargetIProw = null;

                CfgDataSet.GroupSendIPRow[] dSourceIGrpProws = null;
                CfgDataSet.GroupSendIPRow dTargetGrpProws = null;

                CfgDataSet.ph_CommutatorRow[] dSourceCommRows = null;
                CfgDataSet.ph_CommutatorRow dTargetCommRows = null;

                CfgDataSet.ph_CommutatorIDRow[] dSourceCommIDRows = null;
                CfgDataSet.ph_CommutatorIDRow dTargetCommIDRows = null;

                CfgDataSet.ph_CommutatorEventRow[] dSourceCommEventRows = null;
                CfgDataSet.ph_CommutatorEventRow dTargetCommEventRows = null;

                #endregion переменные для таблиц ph_Commutator ( старых 4 платных исполнения)

                // Cleanup runs only when target has the devices row, and the devices row is
                // removed before its group rows.
                if (dTarget != null)
                {
                    target.devices.RemovedevicesRow(dTarget);
                    target.devices.AcceptChanges();

                    #region GroupSendIP
                    // Despite the variable's name, these GroupSendIP rows are selected from
                    // target, by address equal to FullAdress, and removed there.
                    dSourceIGrpProws = (CfgDataSet.GroupSendIPRow[])target.GroupSendIP.Select(string.Format("address={0}", this.FullAdress));
                    if (dSourceIGrpProws != null)
                    {
                        for (int i = 0; i < dSourceIGrpProws.Length; i++)
                            target.GroupSendIP.RemoveGroupSendIPRow(dSourceIGrpProws[i]);
                    }
                    target.GroupSendIP.AcceptChanges();
                    #endregion

                    #region Удаление таблиц ph_Commutator

                    if (dSourceCommRows != null)
                    {
                        for (int i = 0; i < dSourceCommRows.Length; i++)
                            target.ph_Commutator.Removeph_CommutatorRow(dSourceCommRows[i]);
                    }
                    target.ph_Commutator.AcceptChanges();

                    if (dSourceCommIDRows != null)
                    {
                        for (int i = 0; i < dSourceCommIDRows.Length; i++)
                            target.ph_CommutatorID.Removeph_CommutatorIDRow(dSourceCommIDRows[i]);
                    }
                    target.ph_CommutatorID.AcceptChanges();

                    if (dSourceCommEventRows != null)
                    {
                        for (int i = 0; i < dSourceCommEventRows.Length; i++)
                            target.ph_CommutatorEvent.Removeph_CommutatorEventRow(dSourceCommEventRows[i]);
                    }
                    target.ph_CommutatorEvent.AcceptChanges();

                    #endregion Удаление таблиц ph_Commutator
                }

                // Same five-column copy of the devices row as in the other methods. When source
                // lacks the device, target is left without it.
                if (dSource != null)
                {
                    dTarget = target.devices.NewdevicesRow();

                    dTarget.address = dSource.address;
                    dTarget.level_id = dSource.level_id;
                    dTarget.type = dSource.type;
                    dTarget.adapter_address = dSource.adapter_address;
                    dTarget.NumPR = dSource.NumPR;

                    target.devices.AdddevicesRow(dTarget);
                    target.devices.AcceptChanges();
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and swallowed, so callers cannot tell whether the device
                // row was re-added.
                PelreVikMain.AddException(exception);
            }
        }

        #endregion методы
    }
}
