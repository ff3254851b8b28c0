/*
 * Copies one device's configuration rows from a source CfgDataSet into a target one, and also
 * builds the list of zone numbers found in the device's read configuration and writes them into
 * the target zone table. Each copy method looks the device up by its FullAdress, deletes the
 * device row and its dependent rows from the target, then recreates them from the source. Each
 * table is committed with AcceptChanges right after it is changed. The zone path runs from
 * SaveZoneFInStructFromReadSize, which reads configuration blocks by a 16-bit address and picks
 * zone numbers by DevType, through AddToLstRow, which keeps the numbers unique and sorted, into
 * SaveZone_F, which adds or updates zones_f rows. Every method catches its own exceptions and
 * hands them to PelreVikMain.AddException instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace PelreVik
{
    public partial class BaseDevice
    {
        //опрокидывание информации АМИ - копия простая ( ячейка ФИРС нет)
        public void CopyOneDeviceData_AMI_CD(CfgDataSet source, CfgDataSet target)
        {
            // The whole copy runs inside one try. If a step fails part way, for example on an
            // unguarded column read, the failure is only logged, and any deletions and additions
            // that already ran stay committed in the target.
            try
            {
                // Both lookups use this device's FullAdress as the key. The source row decides
                // whether the device exists after the copy, and the target row decides whether old
                // data must be deleted first.
                CfgDataSet.devicesRow rd_to = source.devices.FindByaddress(FullAdress);
                CfgDataSet.devicesRow wr_to = target.devices.FindByaddress(FullAdress);


                CfgDataSet.ph_aminRow rowAMIprm = null;
                CfgDataSet.ph_aminRow wr_to_ph_AMIprm = null;
                CfgDataSet.ph_aminCD_paramRow rowAMICDprm = null;
                CfgDataSet.ph_aminCD_paramRow wr_to_ph_AMICDprm = null;
                
                CfgDataSet.ph_amin_ioRow[] rws = null;
                CfgDataSet.ph_amin_ioRow wr_to_ph_AMIio = null;
                int i;

                // Child rows in ph_amin, ph_aminCD_param and ph_amin_io are deleted only when the
                // target already holds the devices row. If the target has no device row for this
                // address, no target rows are removed at all.
                if (wr_to != null)
                {
                    //удаляем прибор
                    target.devices.RemovedevicesRow(wr_to);
                    // The old devices row must be gone before a new one with the same address is
                    // added, because FindByaddress looks rows up by that address. AcceptChanges
                    // commits the table so no pending change state is left behind.
                    target.devices.AcceptChanges();

                    // The AMI parameter row is removed only if one exists, but the table is
                    // committed either way.
                    rowAMIprm = target.ph_amin.FindByaddress(FullAdress);
                    if (rowAMIprm != null)
                        target.ph_amin.Removeph_aminRow(rowAMIprm);
                    target.ph_amin.AcceptChanges();

                    //удаляем параметры уд. пуска 
                    rowAMICDprm = target.ph_aminCD_param.FindByaddress(FullAdress);
                    // At most one remote-start parameter row exists per address, since it is found
                    // with FindByaddress.
                    if (rowAMICDprm != null)
                        target.ph_aminCD_param.Removeph_aminCD_paramRow(rowAMICDprm);
                    target.ph_aminCD_param.AcceptChanges();

                    //удаляем проход входов
                    rws = (CfgDataSet.ph_amin_ioRow[])target.ph_amin_io.Select(
                        String.Format("address={0}", FullAdress));
                    // Select with the filter address=FullAdress returns every input row of this
                    // device. For an address with no inputs the array is empty and the loop
                    // removes nothing.
                    if (rws != null)
                    {
                        for (i = 0; i < rws.Length; i++)
                            target.ph_amin_io.Removeph_amin_ioRow(rws[i]);
                    }
                    target.ph_amin_io.AcceptChanges();
                }
                // When the source has no device row, the method ends after the deletions, so the
                // device and its AMI rows vanish from the target. Otherwise the devices row is
                // rebuilt field by field from the source.
                if (rd_to != null)//проход новых строк
                {
                    // Only address, level_id, type, adapter_address and NumPR are carried over.
                    // Other columns of the new devices row keep whatever the new row starts with.
                    wr_to = target.devices.NewdevicesRow();

                    wr_to.address = rd_to.address;
                    wr_to.level_id = rd_to.level_id;
                    wr_to.type = rd_to.type;
                    wr_to.adapter_address = rd_to.adapter_address;
                    wr_to.NumPR = rd_to.NumPR;

                    target.devices.AdddevicesRow(wr_to);
                    target.devices.AcceptChanges();

                    // The remote-start parameters are copied before the ph_amin row. Each guarded
                    // read falls back to a fixed value when the source cell is DBNull, because
                    // reading a null column of a typed row throws.
                    rowAMICDprm = source.ph_aminCD_param.FindByaddress(FullAdress);
                    if (rowAMICDprm != null)
                    {
                        //копирование AMICDprm
                        wr_to_ph_AMICDprm = target.ph_aminCD_param.Newph_aminCD_paramRow();

                        wr_to_ph_AMICDprm.address = rowAMICDprm.address;
                        // A DBNull typ_controlData gets the default 1.
                        try { wr_to_ph_AMICDprm.typ_controlData = rowAMICDprm.typ_controlData; }
                        catch (Exception ex) { wr_to_ph_AMICDprm.typ_controlData = 1; }
                        // The same fallback pattern covers notice, minute and hour: a missing
                        // source value gives 38, 59 and 23 respectively. In this block the source
                        // row itself is left untouched.
                        try { wr_to_ph_AMICDprm.notice = rowAMICDprm.notice; }
                        catch (Exception ex) { wr_to_ph_AMICDprm.notice = 38; }
                        try { wr_to_ph_AMICDprm.minute = rowAMICDprm.minute; }
                        catch (Exception ex) { wr_to_ph_AMICDprm.minute = 59; }
                        try { wr_to_ph_AMICDprm.hour = rowAMICDprm.hour; }
                        catch (Exception ex) { wr_to_ph_AMICDprm.hour = 23; }

                        // The new row is added and committed only when the source had a
                        // remote-start row. Otherwise the target simply has none for this address.
                        target.ph_aminCD_param.Addph_aminCD_paramRow(wr_to_ph_AMICDprm);
                        target.ph_aminCD_param.AcceptChanges();
                    }
                    // Unlike the block above, these fallbacks also write the default back into the
                    // source row. After this call the source holds flagControl 1, numberZone 0 or
                    // numberZoneHIght 0 wherever those cells were empty.
                    rowAMIprm = source.ph_amin.FindByaddress(FullAdress);
                    if (rowAMIprm != null)
                    {
                        wr_to_ph_AMIprm = target.ph_amin.Newph_aminRow();

                        wr_to_ph_AMIprm.address = rowAMIprm.address;
                        try { wr_to_ph_AMIprm.flagControl = rowAMIprm.flagControl; }
                        catch (Exception ex) { wr_to_ph_AMIprm.flagControl = 1; rowAMIprm.flagControl = 1; }
                        wr_to_ph_AMIprm.textZone = rowAMIprm.textZone;
                        try { wr_to_ph_AMIprm.numberZone = rowAMIprm.numberZone; }
                        catch (Exception ex) { wr_to_ph_AMIprm.numberZone = 0; rowAMIprm.numberZone = 0; }
                        try { wr_to_ph_AMIprm.numberZoneHIght = rowAMIprm.numberZoneHIght; }
                        catch (Exception ex) { wr_to_ph_AMIprm.numberZoneHIght = 0; rowAMIprm.numberZoneHIght = 0; }
                       
      
                        // The ph_amin row is committed on its own, before any inputs are copied.
                        target.ph_amin.Addph_aminRow(wr_to_ph_AMIprm);
                        target.ph_amin.AcceptChanges();
                    }



                    //опрокидывание входов ( добавление новых)
                    rws = (CfgDataSet.ph_amin_ioRow[])source.ph_amin_io.Select(
                        String.Format("address={0}", FullAdress));
                    if (rws != null)
                    {
                        // Each source input row becomes a new target row with all fourteen listed
                        // fields copied as read. AcceptChanges runs once after the whole loop, not
                        // once per row.
                        for (i = 0; i < rws.Length; i++)
                        {
                            wr_to_ph_AMIio = target.ph_amin_io.Newph_amin_ioRow();
                            wr_to_ph_AMIio.address =  rws[i].address ;
                            wr_to_ph_AMIio.io_num=rws[i].io_num;    
                            wr_to_ph_AMIio.enabled= rws[i].enabled;    
                            wr_to_ph_AMIio.isnormalclosed= rws[i].isnormalclosed;    

                            wr_to_ph_AMIio.threshold1= rws[i].threshold1;    
                            wr_to_ph_AMIio.threshold2= rws[i].threshold2;    
                            wr_to_ph_AMIio.norm= rws[i].norm;  
                            wr_to_ph_AMIio.zone= rws[i].zone;    
                            wr_to_ph_AMIio.text= rws[i].text;    
                            wr_to_ph_AMIio.io_typ= rws[i].io_typ ;   
                            wr_to_ph_AMIio.recalc= rws[i].recalc ;    
                            wr_to_ph_AMIio.offPowerTime= rws[i].offPowerTime;    
                            wr_to_ph_AMIio.timeIgnore= rws[i].timeIgnore;   
                            wr_to_ph_AMIio.fireResetFlag= rws[i].fireResetFlag;    

                            target.ph_amin_io.Addph_amin_ioRow(wr_to_ph_AMIio);
                        }
                        target.ph_amin_io.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are recorded through PelreVikMain.AddException and are not rethrown, so
                // the caller gets no signal that the copy stopped early.
                PelreVikMain.AddException(ex);

            }
        }
        //опрокидывание информации оповещатель - полный
        
        public void CopyOneDeviceData_AMO(CfgDataSet source, CfgDataSet target)
        {
            // Follows the same remove-then-rebuild order as the AMI copy, but for ph_amout,
            // ph_amout_io and the modules_zones rows that pair an io_num with a zone_number.
            try
            {
                CfgDataSet.devicesRow rd_to = source.devices.FindByaddress(FullAdress);
                CfgDataSet.devicesRow wr_to = target.devices.FindByaddress(FullAdress);


                CfgDataSet.ph_amoutRow rowAMOth = null;
                CfgDataSet.ph_amoutRow wr_AMOth = null;

                CfgDataSet.ph_amout_ioRow[] rws = null;
                CfgDataSet.ph_amout_ioRow wr_AMOp = null;

                CfgDataSet.modules_zonesRow[] rws2 = null;
                CfgDataSet.modules_zonesRow wr2 = null;

                
                int i;

                // Old output rows and modules_zones rows are removed only when the target already
                // has the devices row for this address.
                if (wr_to != null)
                {
                    //удаляем прибор
                    target.devices.RemovedevicesRow(wr_to);
                    target.devices.AcceptChanges();

                    rowAMOth = target.ph_amout.FindByaddress(FullAdress);
                    if (rowAMOth != null)
                        target.ph_amout.Removeph_amoutRow(rowAMOth);
                    target.ph_amout.AcceptChanges();

                    //удаляем проход выходов
                    rws = (CfgDataSet.ph_amout_ioRow[])target.ph_amout_io.Select(
                        String.Format("address={0}", FullAdress));
                    // An address with no output rows yields an empty array, so nothing is removed
                    // and the table is still committed.
                    if (rws != null)
                    {
                        for (i = 0; i < rws.Length; i++)
                            target.ph_amout_io.Removeph_amout_ioRow(rws[i]);
                    }
                    target.ph_amout_io.AcceptChanges();

                    //удаляем проход обслуживаемых шлейфов
                    rws2 = (CfgDataSet.modules_zonesRow[])target.modules_zones.Select(
                        String.Format("address={0}", FullAdress));
                    // The modules_zones rows of this device are matched on the same address column
                    // as the outputs.
                    if (rws2 != null)
                    {
                        for (i = 0; i < rws2.Length; i++)
                            target.modules_zones.Removemodules_zonesRow(rws2[i]);
                    }
                    target.modules_zones.AcceptChanges();                    
                }


                // A missing source device leaves the target without this device and without its
                // output and modules_zones rows.
                if (rd_to != null)//проход новых строк
                {
                    wr_to = target.devices.NewdevicesRow();

                    wr_to.address = rd_to.address;
                    wr_to.level_id = rd_to.level_id;
                    wr_to.type = rd_to.type;
                    wr_to.adapter_address = rd_to.adapter_address;
                    wr_to.NumPR = rd_to.NumPR;

                    // The devices row is committed before any child row is added, so it survives
                    // even if a later copy step fails.
                    target.devices.AdddevicesRow(wr_to);
                    target.devices.AcceptChanges();

                    // Each guarded ph_amout field falls back when its source cell is DBNull:
                    // numberZone and numberZoneHight to 0, textZone to an empty string, and
                    // flagControl to 1. These fallbacks change only the target row.
                    rowAMOth = source.ph_amout.FindByaddress(FullAdress);
                    if (rowAMOth != null)
                    {
                        wr_AMOth = target.ph_amout.Newph_amoutRow();

                        wr_AMOth.address = rowAMOth.address;
                        wr_AMOth.modification = rowAMOth.modification;
                        try { wr_AMOth.numberZone = rowAMOth.numberZone; }
                        catch (Exception ex) { wr_AMOth.numberZone = 0; }
                        try { wr_AMOth.numberZoneHight = rowAMOth.numberZoneHight; }
                        catch (Exception ex) { wr_AMOth.numberZoneHight = 0; }
                        
                        try { wr_AMOth.textZone = rowAMOth.textZone; }
                        catch (Exception ex) { wr_AMOth.textZone = ""; }
                        try { var flag= rowAMOth.flagControl; wr_AMOth.flagControl = rowAMOth.flagControl; }
                        catch (Exception ex) { wr_AMOth.flagControl = 1; }

                        target.ph_amout.Addph_amoutRow(wr_AMOth);
                        target.ph_amout.AcceptChanges();
                    }

                    //опрокидывание выходов ( добавление новых)
                    rws = (CfgDataSet.ph_amout_ioRow[])source.ph_amout_io.Select(
                        String.Format("address={0}", FullAdress));
                    if (rws != null)
                    {
                        for (i = 0; i < rws.Length; i++)
                        {
                            // cz and czh start at 0 and keep that value when the source cell
                            // cannot be read. In that case the source row is also set to 0, so
                            // later reads of it succeed.
                            byte cz = 0;
                            byte czh = 0;
                            try
                            {
                                cz = rws[i].controlZone;
                            }
                            catch (Exception ex)
                            {
                                rws[i].controlZone = 0;
                            }
                            try
                            {
                                czh = rws[i].controlZoneHight;
                            }
                            catch (Exception ex)
                            {
                                rws[i].controlZoneHight = 0;
                            }
                            // The new output row takes its control zones from cz and czh instead
                            // of reading the source again, so an empty source cell still yields 0
                            // in the target.
                            wr_AMOp = target.ph_amout_io.Newph_amout_ioRow();

                            wr_AMOp.address = rws[i].address;
                            wr_AMOp.io_num = rws[i].io_num;
                            wr_AMOp.activation = rws[i].activation;
                            wr_AMOp.deactivation = rws[i].deactivation;
                            wr_AMOp.delay = rws[i].delay;
                            wr_AMOp.duration = rws[i].duration;
                            wr_AMOp.text = rws[i].text;
                            wr_AMOp.control_overload = rws[i].control_overload;
                            try
                            {
                                wr_AMOp.rejim_overload = rws[i].rejim_overload;
                                wr_AMOp.rejim_overload = false;

                            }
                            catch (Exception ex)
                            {
                                rws[i].rejim_overload = false;
                            }
                            wr_AMOp.activationMessage = rws[i].activationMessage;
                            wr_AMOp.deactivationMessage = rws[i].deactivationMessage;
                            wr_AMOp.controlZone = cz;
                            wr_AMOp.controlZoneHight = czh;
                            target.ph_amout_io.Addph_amout_ioRow(wr_AMOp);
                        }
                        // All outputs are committed together after the loop.
                        target.ph_amout_io.AcceptChanges();
                    }
                    
                    //опрокидывание зон обслуживаемых шлейфов
                    rws2 = (CfgDataSet.modules_zonesRow[])source.modules_zones.Select(
                        String.Format("address={0}", FullAdress));
                    if (rws2 != null)
                    {
                        // modules_zones rows are copied with address, io_num and zone_number only,
                        // in the order Select returned them.
                        for (i = 0; i < rws2.Length; i++)
                        {
                            wr2 = target.modules_zones.Newmodules_zonesRow();
                            wr2.address = rws2[i].address;
                            wr2.io_num = rws2[i].io_num;
                            wr2.zone_number = rws2[i].zone_number;
                            target.modules_zones.Addmodules_zonesRow(wr2);
                        }
                        target.modules_zones.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }
        /// <summary>
        /// Runs the remove-then-rebuild copy for a device whose only dependent rows are vt_pair
        /// entries. Unlike the other copies, it also carries over the Description column of the
        /// devices row.
        /// </summary>
        public void CopyOneDeviceData_REMOTE_TABLE(CfgDataSet source, CfgDataSet target)
        {
            try
            {
                CfgDataSet.devicesRow dev_r = source.devices.FindByaddress(FullAdress);
                CfgDataSet.devicesRow dev_w = target.devices.FindByaddress(FullAdress);
                CfgDataSet.vt_pairRow[] rws = null;
                CfgDataSet.vt_pairRow wrvt_p = null;
                int i;
                // The old devices row and every vt_pair row with this address are removed only
                // when the target already has the device.
                if (dev_w != null)
                {
                    target.devices.RemovedevicesRow(dev_w);
                    target.devices.AcceptChanges();
                    rws = (CfgDataSet.vt_pairRow[])target.vt_pair.Select(
                        String.Format("address={0}", FullAdress));
                    if (rws != null)
                    {
                        for (i = 0; i < rws.Length; i++)
                            target.vt_pair.Removevt_pairRow(rws[i]);
                    }
                    target.vt_pair.AcceptChanges();
                }
                // Without a source device the method ends here, and the target keeps neither the
                // device nor its pairs.
                if (dev_r != null)
                {
                    dev_w = target.devices.NewdevicesRow();
                    dev_w.address = dev_r.address;
                    dev_w.level_id = dev_r.level_id;
                    dev_w.type = dev_r.type;
                    dev_w.adapter_address = dev_r.adapter_address;
                    dev_w.NumPR = dev_r.NumPR;
                    dev_w.Description = dev_r.Description;

                    target.devices.AdddevicesRow(dev_w);
                    target.devices.AcceptChanges();

                    rws = (CfgDataSet.vt_pairRow[])source.vt_pair.Select(
                        String.Format("address={0}", FullAdress));
                    if (rws != null)
                    {
                        // Each vt_pair row is copied with address, pair_number, pair_type and
                        // pair_base, and all pairs are committed together after the loop.
                        for (i = 0; i < rws.Length; i++)
                        {
                            wrvt_p = target.vt_pair.Newvt_pairRow();
                            wrvt_p.address = rws[i].address;
                            wrvt_p.pair_number = rws[i].pair_number;
                            wrvt_p.pair_type = rws[i].pair_type;
                            wrvt_p.pair_base = rws[i].pair_base;
                            target.vt_pair.Addvt_pairRow(wrvt_p);
                        }
                        target.vt_pair.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Runs the remove-then-rebuild copy for a pump station device: one ph_buns row plus its
        /// buns_inputs and buns_zones rows. The inputs and zones are matched on the buns_address
        /// column, not on address.
        /// </summary>
        public void CopyOneDeviceData_PUMP_STATION(CfgDataSet source, CfgDataSet target)
        {
            try
            {
                CfgDataSet.devicesRow rd_to = source.devices.FindByaddress(FullAdress);
                CfgDataSet.devicesRow wr_to = target.devices.FindByaddress(FullAdress);


                CfgDataSet.ph_bunsRow rowBUNSprm = null;
                CfgDataSet.ph_bunsRow wr_to_ph_buns = null;

                CfgDataSet.buns_inputsRow[] rws = null;
                CfgDataSet.buns_inputsRow wr_to_buns_i = null;

                CfgDataSet.buns_zonesRow[] rws2 = null;
                CfgDataSet.buns_zonesRow wr_to_buns_z = null;

                int i;

                // Deletion of ph_buns, buns_inputs and buns_zones rows happens only when the
                // target already holds the devices row.
                if (wr_to != null)
                {
                    //удаляем прибор
                    target.devices.RemovedevicesRow(wr_to);
                    target.devices.AcceptChanges();

                    rowBUNSprm = target.ph_buns.FindByaddress(FullAdress);
                    if (rowBUNSprm != null)
                        target.ph_buns.Removeph_bunsRow(rowBUNSprm);
                    target.ph_buns.AcceptChanges();

                    //удаляем входа
                    rws = (CfgDataSet.buns_inputsRow[])target.buns_inputs.Select(
                        String.Format("buns_address={0}", FullAdress));
                    // Input rows are selected by buns_address, so their filter differs from the
                    // one used for devices and ph_buns.
                    if (rws != null)
                    {
                        for (i = 0; i < rws.Length; i++)
                            target.buns_inputs.Removebuns_inputsRow(rws[i]);
                    }
                    target.buns_inputs.AcceptChanges();

                    //удаляем проход зон
                    rws2 = (CfgDataSet.buns_zonesRow[])target.buns_zones.Select(
                        String.Format("buns_address={0}", FullAdress));
                    if (rws2 != null)
                    {
                        for (i = 0; i < rws2.Length; i++)
                            target.buns_zones.Removebuns_zonesRow(rws2[i]);
                    }
                    target.buns_zones.AcceptChanges();
                }

                // New rows are built only when the source has this device. Otherwise the deletions
                // above leave the station absent from the target.
                if (rd_to != null)//проход новых строк с БУНС
                {
                    wr_to = target.devices.NewdevicesRow();

                    wr_to.address = rd_to.address;
                    wr_to.level_id = rd_to.level_id;
                    wr_to.type = rd_to.type;
                    wr_to.adapter_address = rd_to.adapter_address;
                    wr_to.NumPR = rd_to.NumPR;

                    target.devices.AdddevicesRow(wr_to);
                    target.devices.AcceptChanges();
            
                    rowBUNSprm = source.ph_buns.FindByaddress(FullAdress);
                    if (rowBUNSprm != null)
                    {
                        // Reading rezJOCKEY here is only a probe. If the source cell is DBNull the
                        // read throws and the source row is set to false, so the later unguarded
                        // copy of rezJOCKEY does not throw.
                        try
                        {
                            Boolean rezJOCKEY = rowBUNSprm.rezJOCKEY;
                        }
                        catch (Exception ex)
                        {
                            rowBUNSprm.rezJOCKEY = false;
                        }
                        //копирование БУНС
                        wr_to_ph_buns = target.ph_buns.Newph_bunsRow();

                        // The other ph_buns fields are copied without guards. A DBNull in any of
                        // them ends the method through the outer catch, after the devices row has
                        // already been added and committed.
                        wr_to_ph_buns.address = rowBUNSprm.address;
                        wr_to_ph_buns.modification = rowBUNSprm.modification;

                        wr_to_ph_buns.zone = rowBUNSprm.zone;
                        wr_to_ph_buns.pumpconfig = rowBUNSprm.pumpconfig;
                        wr_to_ph_buns.inp37delay = rowBUNSprm.inp37delay;
                        wr_to_ph_buns.ekmdelay = rowBUNSprm.ekmdelay;
                        wr_to_ph_buns.rsdelay = rowBUNSprm.rsdelay;
                        wr_to_ph_buns.gotoab = rowBUNSprm.gotoab;
                        wr_to_ph_buns.rezJOCKEY=rowBUNSprm.rezJOCKEY;
                        wr_to_ph_buns.wait_start_confirm_time = rowBUNSprm.wait_start_confirm_time;
                        wr_to_ph_buns.delay_after_valve = rowBUNSprm.delay_after_valve;
                        wr_to_ph_buns.drive_start_interval = rowBUNSprm.drive_start_interval;
                        wr_to_ph_buns.stop_jockey = rowBUNSprm.stop_jockey;
                        wr_to_ph_buns.text = rowBUNSprm.text;
                        
                        target.ph_buns.Addph_bunsRow(wr_to_ph_buns);
                        target.ph_buns.AcceptChanges();
                    }
                    
                    
                    

                    //опрокидывание входов ( добавление новых)
                    rws = (CfgDataSet.buns_inputsRow[])source.buns_inputs.Select(
                        String.Format("buns_address={0}", FullAdress));
                    if (rws != null)
                    {
                        // Inputs are copied with buns_address, input and scheme, then committed
                        // once after the loop.
                        for (i = 0; i < rws.Length; i++)
                        {
                            wr_to_buns_i = target.buns_inputs.Newbuns_inputsRow();
                            wr_to_buns_i.buns_address = rws[i].buns_address;
                            wr_to_buns_i.input = rws[i].input;
                            wr_to_buns_i.scheme = rws[i].scheme;

                            target.buns_inputs.Addbuns_inputsRow(wr_to_buns_i);
                        }
                        target.buns_inputs.AcceptChanges();
                    }

                    //опрокидывание зон ( добавление новых)
                    rws2 = (CfgDataSet.buns_zonesRow[])source.buns_zones.Select(
                        String.Format("buns_address={0}", FullAdress));
                    if (rws2 != null)
                    {
                        // Zones are copied with buns_address, zone, condition, ext_duration and
                        // start_all, then committed once after the loop.
                        for (i = 0; i < rws2.Length; i++)
                        {
                            wr_to_buns_z = target.buns_zones.Newbuns_zonesRow();
                            wr_to_buns_z.buns_address = rws2[i].buns_address;

                            wr_to_buns_z.zone = rws2[i].zone;
                            wr_to_buns_z.condition = rws2[i].condition;
                            wr_to_buns_z.ext_duration = rws2[i].ext_duration;
                            wr_to_buns_z.start_all = rws2[i].start_all;

                            target.buns_zones.Addbuns_zonesRow(wr_to_buns_z);
                        }
                        target.buns_zones.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);

            }
        }


        /// <summary>
        /// Collects the zone numbers referenced by this device's read configuration, chosen by
        /// DevType, into a sorted unique list. It appends them to sp, logs sp, and passes the list
        /// to SaveZone_F with adrPlat as the owning panel address. Device types not handled in the
        /// switch add nothing, so no zone is saved for them.
        /// </summary>
        public void SaveZoneFInStructFromReadSize(StringBuilder sp, UInt64 adrPlat, CfgDataSet source, CfgDataSet target)
        {
            try
            {
                //Список N  зон по адресу  усройства и номеру платы
                byte[] buf = null;
                // wr_zone stays 0 when a block is missing or too short, and AddToLstRow drops
                // zero, so a missing block adds no zone.
                UInt16 wr_zone = 0;
                int oneadrpl = 0;
                UInt32[] lstAdrCadr;
                // lstZ is keyed by zone number, which keeps zones unique and in ascending order
                // for logging and saving.
                SortedList<UInt16, OpisZone> lstZ = new SortedList<UInt16, OpisZone>();
                UInt16 adrReadBlock = 0;

                sp.Append(" SaveZoneFInStructFromReadSize ");

                // Block addresses are 16-bit values whose high byte is read_adpl and whose low
                // byte is read_adbl. GetOneReadConfSize returns the bytes of one block.
                switch (DevType)
                {
                    case ZBUS.DEVICES.PHE_C_PANEL:
                    case ZBUS.DEVICES.PHE_E_PANEL:
                        //оболочки считываем
                        oneadrpl = ReadSizeConfCount();
                        lstAdrCadr = GetReadConfKeyAll();
                        for (int k = 0; k < oneadrpl; k++)
                        {
                            adrReadBlock = (UInt16)lstAdrCadr[k];
                            buf = GetOneReadConfSize(adrReadBlock);

                            // A key splits into its high and low bytes. For example, key 8961
                            // gives read_adpl 35 and read_adbl 1.
                            byte read_adpl = (byte)(lstAdrCadr[k] / 256);
                            byte read_adbl = (byte)(lstAdrCadr[k] % 256);
                            List <UInt16> lstZone = new List<UInt16>();

                            switch (read_adpl)
                            {
                                case 35:
                                    // Only blocks with read_adpl 35 and read_adbl in 1 to 8 or 25
                                    // to 32 are parsed for zones. Every other block is skipped.
                                    if ((read_adbl >= 1 && read_adbl <= 8) ||
                                        (read_adbl >= 25 &&
                                         read_adbl <= 32))
                                    {
                                        //линейные платы
                                        adrReadBlock = (UInt16)((read_adpl * 256) + read_adbl);
                                        buf = GetOneReadConfSize(adrReadBlock);
                                        if (buf != null && buf.Length > 0)
                                        {

                                            // The Inner parser turns the block bytes into zone
                                            // numbers, with read_adbl passed along. An empty or
                                            // missing block leaves lstZone empty.
                                            lstZone = GetListNumZoneFromSizeConfAdpInner(buf, read_adbl);

                                        }
                                        for (int i = 0; i < lstZone.Count; i++)
                                            AddToLstRow(lstZ, adrPlat, lstZone[i], "");

                                    }
                                    break;
                            }
                        }

                        break;

                    case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                        {
                            //необходимое  определение типа протокола
                            byte valueD7_Modbus = 0;
                            // The protocol is taken from the first enabled UART whose type is
                            // SleivModbas, and its valueD7_kodModificationConfiguration decides
                            // whether zone blocks are read. With no such UART, or a value of 0,
                            // the adapter contributes no zones.
                            if (uartOpis != null && uartOpis.Length > 0)
                            {
                                for (int i = 0; i < uartOpis.Length; i++)
                                {
                                    if (uartOpis[i].isEnabled_Uart &&
                                        uartOpis[i].typUart == Type_UART_FOR_ADAPTER_RW.SleivModbas)
                                    {
                                        valueD7_Modbus = uartOpis[i].valueD7_kodModificationConfiguration;
                                        break;
                                    }

                                }
                            }

                            if (valueD7_Modbus != 0)
                            {
                                // Протокол "Sleiv Modbus RTU / TCP"
                                oneadrpl = ReadSizeConfCount();
                                lstAdrCadr = GetReadConfKeyAll();
                                for (int k = 0; k < oneadrpl; k++)
                                {
                                    adrReadBlock = (UInt16)lstAdrCadr[k];
                                    buf = GetOneReadConfSize(adrReadBlock);

                                    byte read_adpl = (byte)(lstAdrCadr[k] / 256);
                                    byte read_adbl = (byte)(lstAdrCadr[k] % 256);

                                    switch (read_adpl)
                                    {
                                        case 3:

                                            // Within read_adpl 3, only read_adbl 11, 31 and 51
                                            // carry zones. For example, key 779 (3*256+11) is
                                            // parsed and key 780 is not.
                                            if (!(read_adbl == 11 ||
                                                read_adbl == 31 ||
                                                read_adbl == 51))
                                            {
                                                //ничего не делаем

                                            }
                                            else
                                            {
                                                //линейные платы
                                                adrReadBlock = (UInt16)((read_adpl * 256) + read_adbl);
                                                buf = GetOneReadConfSize(adrReadBlock);

                                                List<UInt16> lstZone = new List<UInt16>();
                                                if (buf != null && buf.Length > 0)
                                                {

                                                    // This case uses the Adp variant of the parser, not
                                                    // the Inner one used for the panel types.
                                                    lstZone = GetListNumZoneFromSizeConfAdp(buf, read_adbl);

                                                }
                                                for (int i = 0; i < lstZone.Count; i++)
                                                    AddToLstRow(lstZ, adrPlat, lstZone[i], "");
                                            }


                                            break;
                                    }
                                }


                            }
                            else
                            {
                                // Протокол "Наладка / МПИ / server"
                                //нет типов зон 


                            }

                            break;
                        }
                    case ZBUS.DEVICES.MODBUS_ADAPTER_RTU:
                        {
                            //Переназначаем список Подключенных шлейфов
                            for (int i = 0; i < 4; i++)
                            {
                                //*********цикл по массиву записей состояния потоков
                                adrReadBlock = (UInt16)(256 * 3 + i + 1);
                                // Four index blocks are read, 769 to 772 (3*256+i+1). A nonzero
                                // byte at position k in block i makes the code read the blocks
                                // with high byte 4+i*32+k.
                                buf = GetOneReadConfSize(adrReadBlock);
                                if (buf != null)
                                {
                                    for (int k = 0; k < buf.Length; k++)
                                    {
                                        if (buf[k] != 0)
                                        {
                                            //*****цикл по потокам и инициализация PortINI
                                            adrReadBlock = (UInt16)((4 + i * 32 + k) * 256 + 1);
                                            // For i=1 and k=2 the high byte is 38, so the first
                                            // block read is 38*256+1 = 9729. Only a block of
                                            // exactly 32 bytes is used, and BitConverter reads one
                                            // zone from its first two bytes in machine byte order.
                                            byte[] ar = GetOneReadConfSize(adrReadBlock);
                                            if (ar != null && ar.Length == 32)
                                            {
                                                wr_zone = BitConverter.ToUInt16(ar, 0);
                                                AddToLstRow(lstZ, adrPlat, wr_zone, "");

                                                // Low bytes 3 to 34 hold 32 blocks of flag bytes. A
                                                // nonzero byte at position q in block j adds zone
                                                // j*32+q+1, so j=2 and q=5 give zone 70.
                                                for (int j = 0; j < 32; j++)//чтение состояния подключения устройств
                                                {
                                                    adrReadBlock = (UInt16)((4 + i * 32 + k) * 256 + 3 + j);
                                                    ar = GetOneReadConfSize(adrReadBlock);
                                                    if (ar != null)
                                                    {
                                                        for (int q = 0; q < 32; q++)
                                                        {
                                                            if (ar[q] != 0)
                                                            {
                                                                wr_zone = (UInt16)(j * 32 + q+1);
                                                                AddToLstRow(lstZ, adrPlat, wr_zone, "");   
                                                            }
                                                            
                                                        }
                                                    }
                                                }
                                                // Low bytes 35 to 66 use the same 32 by 32 layout
                                                // and the same numbering, so a zone flagged in both
                                                // ranges is still added only once.
                                                for (int j = 0; j < 32; j++)//чтение состояния тревоги опроса
                                                {
                                                    adrReadBlock = (UInt16)((4 + i * 32 + k) * 256 + 35 + j);
                                                    ar = GetOneReadConfSize(adrReadBlock);
                                                    if (ar != null)
                                                    {
                                                        for (int q = 0; q < 32; q++)
                                                        {
                                                            if (ar[q] != 0)
                                                            {
                                                                wr_zone = (UInt16)(j * 32 + q + 1);
                                                                AddToLstRow(lstZ, adrPlat, wr_zone, "");   
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            break;
                        }
                    case ZBUS.DEVICES.FEM_GAS:
                    case ZBUS.DEVICES.FEM_WATER:
                    case ZBUS.DEVICES.FEM_FOAM:
                        //Переназначаем номера шлейфов насосов, эжекторов, дренчеров
                        //конфигурация адаптера;

                        adrReadBlock = (UInt16)(2 * 256 + 1);
                        // Block 513 (2*256+1) yields one zone, read from its bytes 11 and 12 when
                        // the block holds at least 12 bytes. Otherwise wr_zone stays 0 and nothing
                        // is added.
                        buf = GetOneReadConfSize(adrReadBlock);//invariable_FEM_Adapter 
                        if (buf != null && buf.Length >= 12)
                            wr_zone = BitConverter.ToUInt16(buf, 11);
                        //readSizeConfiguration[516] - Номер зоны обслуживания ЖОС
                        AddToLstRow(lstZ, adrPlat, wr_zone, "");





                        //опрос таблицы паспортов плат
                        List<UInt16> list_zone = new List<UInt16>();

                        // Blocks 769 to 772 go through the overload that takes the block index
                        // first. Their zones are gathered in list_zone and added after all four
                        // blocks are read.
                        for (int i = 0; i < 4; i++)
                        {
                            adrReadBlock = (UInt16)(3 * 256 + i + 1);
                            buf = GetOneReadConfSize(adrReadBlock);
                            if (buf != null && buf.Length > 0)
                            {//коды типов плат на каждый адрес
                                List<UInt16> lstz = new List<UInt16>();

                                lstz = GetListNumZoneFromSizeConf((byte)i, buf);
                                for (int k = 0; k < lstz.Count; k++)
                                    list_zone.Add(lstz[k]);
                            }
                        }//чтение 4 блоков  до 30 плат перечень типов плат 3,4
                        for (int k = 0; k < list_zone.Count; k++)
                            AddToLstRow(lstZ, adrPlat, list_zone[k], "");

                        //опрос таблицы привязки насосов заполнение- номер зоны - имя платы на отдельно шину и интерфейс  плата 32

                        for (int i = 0; i < 32; i++)
                        {
                            // The 32 blocks from 1025 to 1056 (4*256+i+1) use the overload that
                            // takes the bytes first and a 1-based number i+1.
                            adrReadBlock = (UInt16)(4 * 256 + i + 1);
                            buf = GetOneReadConfSize(adrReadBlock);
                            List<UInt16> lstz = new List<UInt16>();
                            if (buf != null && buf.Length > 0)
                            {//коды типов плат на каждый адрес
                                lstz = GetListNumZoneFromSizeConf(buf, (byte)(i + 1));
                            }
                            for (int k = 0; k < lstz.Count; k++)
                                AddToLstRow(lstZ, adrPlat, lstz[k], "");

                        }//чтение 32 блоков  эл. насосы

                        for (int i = 0; i < 32; i++)
                        {
                            // The same parse runs for the 32 blocks from 1281 to 1312 (5*256+i+1).
                            adrReadBlock = (UInt16)(5 * 256 + i + 1);
                            buf = GetOneReadConfSize(adrReadBlock);
                            List<UInt16> lstz = new List<UInt16>();
                            if (buf != null && buf.Length > 0)
                            {//коды типов плат на каждый адрес
                                lstz = GetListNumZoneFromSizeConf(buf, (byte)(i + 1));
                            }
                            for (int k = 0; k < lstz.Count; k++)
                                AddToLstRow(lstZ, adrPlat, lstz[k], "");

                        }//чтение 32 блоков  эжекторы
                        break;
                    //опрос таблицы паспортов плат конец

                    case (ZBUS.DEVICES.HOCHIKI_LC):
                        oneadrpl = ReadSizeConfCount();
                        lstAdrCadr = GetReadConfKeyAll();
                        for (int k = 0; k < oneadrpl; k++)
                        {
                            adrReadBlock = (UInt16)lstAdrCadr[k];
                            buf = GetOneReadConfSize(adrReadBlock);

                            byte read_adpl = (byte)(lstAdrCadr[k] / 256);
                            byte read_adbl = (byte)(lstAdrCadr[k] % 256);
                            //свои настройки

                            var l_zones = new List<UInt16>();

                            // Blocks are classified by the low four bits of read_adpl. For classes
                            // 5 and 6, the upper four bits minus one give the index passed to the
                            // parser, so read_adpl 37 gives class 5 and index 1. With read_adpl
                            // below 16 the expression is -1, and the byte cast turns it into 255.
                            switch (read_adpl % 16)
                            {
                                case 5:
                                case 6:
                                    //линейные платы
                                    byte i_lh = (byte)(read_adpl / 16 - 1);
                                    if (buf.Length > 0)
                                    {

                                        l_zones = GetListNumZoneFromSizeConf(i_lh, buf);

                                    }

                                    break;
                                case 2:
                                case 3:
                                case 4:
                                    //PH_PREDA -  платы
                                    if (buf.Length > 0)
                                    {
                                        // Classes 2, 3 and 4 contribute one zone taken from the
                                        // second byte of the block, so those zone numbers range
                                        // from 1 to 255.
                                        UInt16 tmp; //одна преда
                                        tmp = (UInt16)buf[1];
                                        AddToLstRow(lstZ, adrPlat, tmp, "");
                                    }//конецif

                                    break;
                                //зоны плат УД
                                default:
                                    break;
                            }
                                // l_zones is filled only for classes 5 and 6. For other classes it
                                // is empty and this loop adds nothing.
                                for (int i = 0; i < l_zones.Count; i++)
                                {
                                    AddToLstRow(lstZ, adrPlat, l_zones[i], "");
                                }
                        }

                        break;

                    case ZBUS.DEVICES.UNITEST_LC:
                        {
                            //список зон линейных плат
                            oneadrpl = ReadSizeConfCount();
                            lstAdrCadr = GetReadConfKeyAll();
                            for (int k = 0; k < oneadrpl; k++)
                            {
                                adrReadBlock = (UInt16)lstAdrCadr[k];
                                buf = GetOneReadConfSize(adrReadBlock);

                                byte read_adpl = (byte)(lstAdrCadr[k] / 256);
                                byte read_adbl = (byte)(lstAdrCadr[k] % 256);
                                List<UInt16> l_zones = new List<UInt16>();

                                // This is the same scheme as HOCHIKI_LC shifted by two classes.
                                // Classes 7 and 8 are parsed as lists with index read_adpl/16-1,
                                // and classes 4, 5 and 6 give a single zone from the second byte.
                                switch (read_adpl % 16)
                                {
                                    case 7:
                                    case 8:
                                        //линейные платы
                                        byte i_lh = (byte)(read_adpl / 16 - 1);
                                        if (buf.Length > 0)
                                        {

                                            l_zones = GetListNumZoneFromSizeConf(i_lh, buf);

                                        }

                                        break;
                                    case 4:
                                    case 5:
                                    case 6:
                                        //PH_PREDA -  платы
                                        if (buf.Length > 0)
                                        {
                                            UInt16 tmp; //одна преда
                                            tmp = (UInt16)buf[1];
                                            AddToLstRow(lstZ, adrPlat, tmp, "");
                                        }//конецif

                                        break;
                                    //зоны плат УД
                                    default:
                                        break;
                                }
                                for (int i = 0; i < l_zones.Count; i++)
                                {
                                    AddToLstRow(lstZ, adrPlat, l_zones[i], "");
                                }
                            }
                            break;
                        }
                    case ZBUS.DEVICES.PH_INPUT:

                        // Block 769 carries one zone in bytes 1 and 2, which is added when it is
                        // nonzero.
                        adrReadBlock = 3 * 256 + 1;
                        //DA====================
                        buf = GetOneReadConfSize(adrReadBlock);

                        wr_zone = BitConverter.ToUInt16(buf, 1);
                        if (wr_zone != 0)
                        {
                            AddToLstRow(lstZ, adrPlat, wr_zone, "");
                        }
                        //номера зон 8 пред
                        for (int i = 0; i < 8; i++)
                        {
                            // The eight blocks from 513 to 520 each give one zone from bytes 4 and
                            // 5 when the block is at least 6 bytes long.
                            adrReadBlock = (UInt16)(2 * 256 + i + 1);//цикл 8 пред
                            buf = GetOneReadConfSize(adrReadBlock);
                            if (buf != null && buf.Length >= 6)
                            {
                                wr_zone = BitConverter.ToUInt16(buf, 4);
                                AddToLstRow(lstZ, adrPlat, wr_zone, "");
                            }//конецif
                        }//конец цикла
                        break;

                    case ZBUS.DEVICES.PH_INPUT_CD:
                        // The layout is shifted for this type. The zone sits in bytes 5 and 6 of
                        // block 769, and the ten blocks from 513 to 522 each give one zone from
                        // bytes 10 and 11 when at least 12 bytes long.
                        adrReadBlock = 3 * 256 + 1;
                        //DA====================
                        buf = GetOneReadConfSize(adrReadBlock);

                        wr_zone = BitConverter.ToUInt16(buf, 5);
                        if (wr_zone != 0)
                        {
                            AddToLstRow(lstZ, adrPlat, wr_zone, "");
                        }
                        //номера зон 10 пред
                        for (int i = 0; i < 10; i++)
                        {
                            adrReadBlock = (UInt16)(2 * 256 + i + 1);//цикл 10 пред
                            buf = GetOneReadConfSize(adrReadBlock);
                            if (buf != null && buf.Length >= (4 + 8))
                            {
                                wr_zone = BitConverter.ToUInt16(buf, 10);
                                AddToLstRow(lstZ, adrPlat, wr_zone, "");
                            }//конецif
                        }//конец цикла
                        break;

                    case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                    case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                        
                        // Block 1025 (4*256+1) gives one zone from bytes 1 and 2, added when it is
                        // nonzero.
                        adrReadBlock = 4 * 256 + 1;//ДА
                        buf = GetOneReadConfSize(adrReadBlock);
                        wr_zone = BitConverter.ToUInt16(buf, 1);
                        if (wr_zone != 0)
                        {
                            AddToLstRow(lstZ, adrPlat, wr_zone, "");
                        }
                        //зоны управления август 2016
                        for (int i = 0; i < 8; i++)
                        {
                            // The eight blocks from 513 to 520 each give one zone from their first
                            // two bytes.
                            adrReadBlock = (UInt16)(2 * 256 + i + 1);//цикл 8 пред
                            buf = GetOneReadConfSize(adrReadBlock);
                            if (buf != null && buf.Length >= 2)
                            {
                                wr_zone = BitConverter.ToUInt16(buf, 0);
                                AddToLstRow(lstZ, adrPlat, wr_zone, "");
                            }//конецif
                        }//конец цикла
                        //зоны плат, по 4 блока на каждую из 8
                        for (int j = 0; j < 8; j++)
                        {
                            List<UInt16> lst_plat = new List<UInt16>();
                            for (int i = 0; i < 4; i++)
                            {
                                // For board j, the four blocks start at 3*256+j*4+1, so j=2 and
                                // i=3 read block 780. The parser receives i, the block's position
                                // within the board, not j.
                                adrReadBlock = (UInt16)(3 * 256 + j * 4 + i + 1);
                                buf = GetOneReadConfSize(adrReadBlock);
                                List<UInt16> lstz = new List<UInt16>();
                                if (buf != null && buf.Length > 0)
                                {
                                    lstz = GetListNumZoneFromSizeConf((byte)i, buf);
                                }
                                for (int k = 0; k < lstz.Count; k++)
                                    lst_plat.Add(lstz[k]);
                            }
                            for (int k = 0; k < lst_plat.Count; k++)
                                AddToLstRow(lstZ, adrPlat, lst_plat[k], "");
                        }
                        break;
                    case (ZBUS.DEVICES.PUMP_STATION_3):
                    case (ZBUS.DEVICES.PUMP_STATION_6):
                        //считать адрес обслуживаемой платы
                        adrReadBlock = 2 * 256 + 1;
                        buf = GetOneReadConfSize(adrReadBlock);
                        if (buf != null && buf.Length >= 4)
                            wr_zone = BitConverter.ToUInt16(buf, 0);
                        AddToLstRow(lstZ, adrPlat, wr_zone, "");

                        //цикл считвания таблиц привязки насосов зон обслуживаемых
                        for (int i = 0; i < 32; i++)
                        {
                            //********установка адреса
                            adrReadBlock = (UInt16)(2 * 256 + i + 3);
                            // The 32 pump tables sit at 515 to 546 (2*256+i+3), skipping 513 and
                            // 514. Each is parsed with the 1-based number i+1.
                            buf = GetOneReadConfSize(adrReadBlock);
                            List<UInt16> lstz = new List<UInt16>();
                            if (buf != null && buf.Length > 0)
                            {//коды типов плат на каждый адрес
                                lstz = GetListNumZoneFromSizeConf(buf, (byte)(i + 1));
                            }
                            for (int k = 0; k < lstz.Count; k++)
                                AddToLstRow(lstZ, adrPlat, lstz[k], "");
                        }
                        break;
                }

                // Each collected zone is appended to sp as its key and number in brackets.
                foreach (KeyValuePair<UInt16, OpisZone> opisZone in lstZ)
                {
                    OpisZone z0 = opisZone.Value;
                    sp.AppendFormat("[{0} {1}],", opisZone.Key, z0.Number, z0.Text);
                }
                // The log entry is written even when no zone was found. SaveZone_F runs only for a
                // non-empty list.
                PelreVikMain.AddUserLogEntry(sp.ToString());
                if (lstZ.Count > 0)
                    SaveZone_F(adrPlat, source, target, lstZ);
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }

        }
        //добавление не дубликат зоны
        void AddToLstRow(SortedList<UInt16, OpisZone> lstZ, UInt64 adrPlat, UInt16 num_zon, string text_zone)
        {
            try
            {
                // Zero is never stored as a zone. A new number gets an OpisZone with the given
                // text. A repeated number keeps its first entry and has its text replaced only
                // when the new text is non-empty, so an empty text never clears an existing one.
                if (num_zon != 0)
                {
                    OpisZone zone;
                    if (!lstZ.ContainsKey(num_zon))
                    {

                        zone = new OpisZone(num_zon, text_zone);
                        lstZ.Add(num_zon, zone);

                    }
                    else if (text_zone.Length > 0)
                    {
                        // The key is known to be present here, because ContainsKey returned true
                        // above.
                        lstZ.TryGetValue(num_zon, out zone);
                        if (zone != null)
                        {
                            zone.Text = text_zone;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }
        //сохранение в конфигурацию из SortedList<UInt16,OpisZone> описания зоны
        void SaveZone_F(UInt64 adrPlat, CfgDataSet source, CfgDataSet target, SortedList<UInt16, OpisZone> lstZ)
        {
            try
            {
                OpisZone zone;
                CfgDataSet.zones_fRow new_oneZone;
                CfgDataSet.zones_fRow s_oneZone;

                // The keys are copied to an array in the ascending order the SortedList keeps, and
                // the loop looks each zone up by key through that array.
                UInt16[] numzone = new UInt16[lstZ.Count];
                lstZ.Keys.CopyTo(numzone, 0);

                bool flagReplace = false;

                StringBuilder sp = new StringBuilder(String.Format("Зоны " +
                    " добавляемые для  {0:x} {1} платы {2:x}:",
                                    FullAdress, DevType, adrPlat));
                for (int i = 0; i < lstZ.Count; i++)
                {
                    zone = lstZ[numzone[i]];
                    if (zone != null)
                    {
                        // flagReplace records whether the zone number already exists in
                        // target.zones_f. An existing row is edited in place, and a missing one is
                        // created and added only after its fields are set.
                        flagReplace = true;//была замена
                        new_oneZone = target.zones_f.FindBynumber(numzone[i]);//новая зона                        
                            
                        if (new_oneZone == null)
                        {
                            flagReplace = false;//не была замена
                            new_oneZone = target.zones_f.Newzones_fRow();
                        }
                        new_oneZone.number = lstZ[numzone[i]].Number;
                        // The zone is assigned to adrPlat whether or not it already existed, so an
                        // existing zone row takes this panel address in place of any earlier one.
                        new_oneZone.ph_panel_address = adrPlat;


                        // Non-empty list text always wins. With empty list text, a new row copies
                        // the text for the same number from source.zones_f or gets an empty
                        // string, while an existing row keeps its current text.
                        if (lstZ[numzone[i]].Text.Length > 0)
                            new_oneZone.text = lstZ[numzone[i]].Text;
                        else if (!flagReplace)
                        {
                            //попутно установка текста зоны
                            s_oneZone = source.zones_f.FindBynumber(numzone[i]);                          
                            if (s_oneZone != null)
                                new_oneZone.text = s_oneZone.text;
                            else
                                new_oneZone.text = "";
                        }
                        if (!flagReplace)
                             target.zones_f.Addzones_fRow(new_oneZone);

                        // The log shows True for updated rows and False for added ones, followed
                        // by the number and text.
                        sp.AppendFormat("[{0} {1} {2} ]", flagReplace, new_oneZone.number, new_oneZone.text);
                    }
                }
                PelreVikMain.AddUserLogEntry(sp.ToString());
                // AcceptChanges on the whole target dataset commits pending changes in every
                // table, not only zones_f.
                target.AcceptChanges();
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }

        }

    }
}
