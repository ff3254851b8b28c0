/*
 * Copies the configuration of one device, found by this device's FullAdress, from a source
 * CfgDataSet into a target CfgDataSet, with one method per device family. The MAPT, HOCHIKI,
 * UNITEST and AMI methods work the same way. They first strip the device row and its dependent
 * rows out of target, then rebuild them field by field from source, so a device missing from
 * source ends up removed from target. The router method acts only on PH_E_ROUTER devices and
 * deletes nothing; it updates or appends TCP/IP, group-send and commutator rows. Each table is
 * committed with AcceptChanges as soon as it has changed. Exceptions go to
 * PelreVikMain.AddException instead of reaching the caller.
 */
using System;
using System.Linq;
using ZBUS;

namespace PelreVik
{
    public partial class BaseDevice
    {
        /// <summary>
        /// Copies router-specific rows for this device and for the child rows the external filter
        /// selects. Unlike the other copy methods, it never removes target rows first. It
        /// overwrites matching TCP/IP rows in place and appends group-send and commutator rows.
        /// Nothing is written unless source has this device's row and DevType is PH_E_ROUTER.
        /// </summary>
        public void CopyOneDeviceDataCu(CfgDataSet source, CfgDataSet target)
        {
            // Any exception ends the copy where it happened and is only logged. Tables committed
            // earlier in the method keep their changes, so target can be left partly updated.
            try
            {
                string sPH_mapt_Request;

                // Typed FindByaddress looks up the row by its address key and gives null when
                // there is none. Only sRow gates the work below; this first trgrow value is not
                // read before trgrow is reassigned inside the child loop.
                CfgDataSet.devicesRow sRow = source.devices.FindByaddress(this.FullAdress);
                CfgDataSet.devicesRow trgrow = target.devices.FindByaddress(this.FullAdress);

                CfgDataSet.tcp_ipRow[] arTCP_IPRows1 = null;
                CfgDataSet.tcp_ipRow sTCP_IP_Row = null;
                CfgDataSet.tcp_ipRow trgTCP_IPRow = null;
                CfgDataSet.GroupSendIPRow[] arGordSendIpRow = null;
                CfgDataSet.GroupSendIPRow trgGordSendIpRow = null;
                CfgDataSet.ph_CommutatorRow[] arph_CommutatorRow = null;
                CfgDataSet.ph_CommutatorRow trgph_CommutatorRow = null;
                CfgDataSet.ph_CommutatorIDRow[] ph_CommutatorIDRow = null;
                CfgDataSet.ph_CommutatorIDRow trgph_CommutatorIDRow = null;
                CfgDataSet.ph_CommutatorEventRow[] arph_CommutatorEventRow = null;
                CfgDataSet.ph_CommutatorEventRow trgph_CommutatorEventRow = null;

                // n walks the selected row arrays and k walks the fixed-size byte arrays. Both are
                // reused by every block below.
                int n, k;
                bool b;

                // A device with no row in source leaves target untouched. Even the router's own
                // TCP/IP row is not copied.
                if (sRow != null)
                {

                    // This router check appears three times. All three blocks run, in order, only
                    // for PH_E_ROUTER, and any other device type falls straight through to the
                    // end.
                    if (this.DevType == ZBUS.DEVICES.PH_E_ROUTER)
                    {
                        // The device's own TCP/IP row is read from both datasets. A missing source
                        // row skips this part but still lets the child rows below be copied.
                        sTCP_IP_Row = source.tcp_ip.FindByaddress(this.FullAdress);
                        trgTCP_IPRow = target.tcp_ip.FindByaddress(this.FullAdress);
                        if (sTCP_IP_Row != null)
                        {
                            // Target has no TCP/IP row for this address yet, so a new one is
                            // built. Only address, the three Down fields and PortOut are copied
                            // from source. The log line then reads IPAdres, Maska, Shlus and
                            // PortIn from this new row as it stands.
                            if (trgTCP_IPRow == null)
                            {
                                trgTCP_IPRow = target.tcp_ip.Newtcp_ipRow();

                                trgTCP_IPRow.address = sTCP_IP_Row.address;
                                trgTCP_IPRow.IpAdresDown = sTCP_IP_Row.IpAdresDown;
                                trgTCP_IPRow.MaskaDown = sTCP_IP_Row.MaskaDown;
                                trgTCP_IPRow.ShlusDown = sTCP_IP_Row.ShlusDown;
                                trgTCP_IPRow.PortOut = sTCP_IP_Row.PortOut;

                                // The "(self)" tag in the message marks the device's own row. It
                                // lets the log tell apart a new own row, a changed own row and
                                // copied child rows.
                                PelreVikMain.AddUserLogEntry(string.Format(@"CopyOneDeviceDataCu (self)-> address {0:x}, IPAdres {1}, pAdresDown {2} " +
                                    "Maska {3}, MaskaDown {4}, Shlus {5}, ShlusDown {6}, PortIn {7}, PortOut {8}",
                                    trgTCP_IPRow.address,
                                    trgTCP_IPRow.IPAdres,
                                    trgTCP_IPRow.IpAdresDown,
                                    trgTCP_IPRow.Maska,
                                    trgTCP_IPRow.MaskaDown,
                                    trgTCP_IPRow.Shlus,
                                    trgTCP_IPRow.ShlusDown,
                                    trgTCP_IPRow.PortIn,
                                    trgTCP_IPRow.PortOut));

                                // The row is added before AcceptChanges, so the commit marks it
                                // Unchanged together with anything else pending in tcp_ip.
                                target.tcp_ip.Addtcp_ipRow(trgTCP_IPRow);
                                target.tcp_ip.AcceptChanges();
                            }
                            else
                            {
                                // Target already has the row. Only IpAdresDown, MaskaDown,
                                // ShlusDown and PortOut are refreshed. IPAdres, Maska, Shlus,
                                // PortIn and IPValue keep the values target held before.
                                trgTCP_IPRow.IpAdresDown = sTCP_IP_Row.IpAdresDown;
                                trgTCP_IPRow.MaskaDown = sTCP_IP_Row.MaskaDown;
                                trgTCP_IPRow.ShlusDown = sTCP_IP_Row.ShlusDown;
                                trgTCP_IPRow.PortOut = sTCP_IP_Row.PortOut;

                                PelreVikMain.AddUserLogEntry(string.Format(@"CopyOneDeviceDataCu (self change)-> address {0:x}, IPAdres {1}, pAdresDown {2} " +
                                                                           "Maska {3}, MaskaDown {4}, Shlus {5}, ShlusDown {6}, PortIn {7}, PortOut {8}",
                                    trgTCP_IPRow.address,
                                    trgTCP_IPRow.IPAdres,
                                    trgTCP_IPRow.IpAdresDown,
                                    trgTCP_IPRow.Maska,
                                    trgTCP_IPRow.MaskaDown,
                                    trgTCP_IPRow.Shlus,
                                    trgTCP_IPRow.ShlusDown,
                                    trgTCP_IPRow.PortIn,
                                    trgTCP_IPRow.PortOut));

                                // The edited row is committed straight away, so it reads as
                                // Unchanged rather than Modified for any later code.
                                target.tcp_ip.AcceptChanges();
                            }

                        }

                        // The filter text is produced by GetString from the query kind, a null
                        // argument and this device's address. Which tcp_ip rows it selects depends
                        // entirely on that helper.
                        sPH_mapt_Request = GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeChildrn, null, this.FullAdress);
                        // DataTable.Select gives an empty array when nothing matches, so an empty
                        // result simply skips the loop.
                        arTCP_IPRows1 = (CfgDataSet.tcp_ipRow[])(source.tcp_ip.Select(sPH_mapt_Request));
                        if (arTCP_IPRows1 != null)
                            for (n = 0; n < arTCP_IPRows1.Length; n++)
                            {
                                // trgrow is reused here and now refers to the device row of the
                                // child address, not of this device. A child is copied only when
                                // target already lists that child as a device.
                                trgrow = target.devices.FindByaddress(arTCP_IPRows1[n].address);
                                trgTCP_IPRow = target.tcp_ip.FindByaddress(arTCP_IPRows1[n].address);

                                // b records whether target lacks a TCP/IP row for the child. It
                                // decides both whether a new row is created and whether
                                // Addtcp_ipRow is called at the end.
                                b = false;
                                if (trgTCP_IPRow == null) b = true;
                                // A child that has a TCP/IP row in source but no device row in
                                // target is skipped completely, even if target already holds its
                                // TCP/IP row.
                                if (trgrow != null)
                                {

                                    if (b) trgTCP_IPRow = target.tcp_ip.Newtcp_ipRow();

                                    // Unlike the router's own row, a child row is copied in full,
                                    // including IPAdres, IPValue, Maska, Shlus and PortIn. An
                                    // existing target row is overwritten column by column.
                                    trgTCP_IPRow.address = arTCP_IPRows1[n].address;
                                    trgTCP_IPRow.IPAdres = arTCP_IPRows1[n].IPAdres;
                                    trgTCP_IPRow.IPValue = arTCP_IPRows1[n].IPValue;
                                    trgTCP_IPRow.IpAdresDown = arTCP_IPRows1[n].IpAdresDown;
                                    trgTCP_IPRow.Maska = arTCP_IPRows1[n].Maska;
                                    trgTCP_IPRow.MaskaDown = arTCP_IPRows1[n].MaskaDown;
                                    trgTCP_IPRow.Shlus = arTCP_IPRows1[n].Shlus;
                                    trgTCP_IPRow.ShlusDown = arTCP_IPRows1[n].ShlusDown;
                                    trgTCP_IPRow.PortIn = arTCP_IPRows1[n].PortIn;
                                    trgTCP_IPRow.PortOut = arTCP_IPRows1[n].PortOut;

                                    // This message has no tag, which tells a child copy apart from
                                    // the two "(self)" messages above.
                                    PelreVikMain.AddUserLogEntry(string.Format(@"CopyOneDeviceDataCu-> address {0:x}, IPAdres {1}, pAdresDown {2} " +
                                                    "Maska {3}, MaskaDown {4}, Shlus {5}, ShlusDown {6}, PortIn {7}, PortOut {8}",
                                    trgTCP_IPRow.address,
                                    trgTCP_IPRow.IPAdres,
                                    trgTCP_IPRow.IpAdresDown,
                                    trgTCP_IPRow.Maska,
                                    trgTCP_IPRow.MaskaDown,
                                    trgTCP_IPRow.Shlus,
                                    trgTCP_IPRow.ShlusDown,
                                    trgTCP_IPRow.PortIn,
                                    trgTCP_IPRow.PortOut));

                                    // Only a row built above is added. An existing row was edited
                                    // in place and is already in the table, so adding it again is
                                    // skipped.
                                    if (b) target.tcp_ip.Addtcp_ipRow(trgTCP_IPRow);
                                    target.tcp_ip.AcceptChanges();
                                }
                            }
                    }

                    // Group broadcast entries are appended as new rows. Entries already in target
                    // for this address are not removed first, so running the copy twice clashes on
                    // the key (address, IPValue).
                    if (this.DevType == ZBUS.DEVICES.PH_E_ROUTER)
                    {
                        // The filter is the plain formatted address; an address of 300, for
                        // example, gives address=300. Every group-send row of this router in
                        // source is selected.
                        arGordSendIpRow = (CfgDataSet.GroupSendIPRow[])source.GroupSendIP.Select(string.Format("address={0}", this.FullAdress));
                        if (arGordSendIpRow != null)
                        {
                            for (n = 0; n < arGordSendIpRow.Length; n++)
                            {
                                // Every selected source row becomes a new target row, copying
                                // address, IPAddress, IPValue and IPMaska.
                                trgGordSendIpRow = target.GroupSendIP.NewGroupSendIPRow();
                                trgGordSendIpRow.address = arGordSendIpRow[n].address;
                                trgGordSendIpRow.IPAddress = arGordSendIpRow[n].IPAddress;
                                trgGordSendIpRow.IPValue = arGordSendIpRow[n].IPValue;
                                trgGordSendIpRow.IPMaska = arGordSendIpRow[n].IPMaska;
                                target.GroupSendIP.AddGroupSendIPRow(trgGordSendIpRow);
                            }

                            // The whole batch is committed once, after the loop, rather than row
                            // by row.
                            target.GroupSendIP.AcceptChanges();
                        }
                    }

                    // Copies the three commutator tables in a fixed order: commutators, then their
                    // IDs, then their events. Each one is appended without any check for rows
                    // already in target.
                    if (this.DevType == ZBUS.DEVICES.PH_E_ROUTER)
                    {
                        // Same address filter as the group-send block; FullAdress 300 gives
                        // address=300.
                        sPH_mapt_Request = string.Format("address={0}", this.FullAdress);
                        arph_CommutatorRow = (CfgDataSet.ph_CommutatorRow[])source.ph_Commutator.Select(sPH_mapt_Request);
                        if (arph_CommutatorRow != null)
                        {
                            for (n = 0; n < arph_CommutatorRow.Length; n++)
                            {
                                // A new target row is made for each source commutator. IPAdres,
                                // IPValur and commutator_address are copied as they are.
                                trgph_CommutatorRow = target.ph_Commutator.Newph_CommutatorRow();

                                trgph_CommutatorRow.address = arph_CommutatorRow[n].address;
                                trgph_CommutatorRow.IPAdres = arph_CommutatorRow[n].IPAdres;
                                trgph_CommutatorRow.IPValur = arph_CommutatorRow[n].IPValur;
                                trgph_CommutatorRow.commutator_address = arph_CommutatorRow[n].commutator_address;
                                // The target Community array always has exactly 10 bytes, whatever
                                // the source length. It starts as all zeros before any source
                                // bytes are copied in.
                                trgph_CommutatorRow.Community = new byte[10];
                                for (k = 0; k < 10; k++) trgph_CommutatorRow.Community[k] = 0;
                                // Copies min(source length, 10) bytes. A 6-byte source fills bytes
                                // 0 to 5 and leaves 6 to 9 at zero, a 14-byte source is cut to its
                                // first 10, and a null source leaves all ten at zero.
                                if (arph_CommutatorRow[n].Community != null)
                                    for (k = 0; k < (arph_CommutatorRow[n].Community.Length <= 10 ? arph_CommutatorRow[n].Community.Length : 10); k++)
                                        trgph_CommutatorRow.Community[k] = arph_CommutatorRow[n].Community[k];

                                target.ph_Commutator.Addph_CommutatorRow(trgph_CommutatorRow);
                                // Here AcceptChanges runs after every single added row, not once
                                // after the loop.
                                target.ph_Commutator.AcceptChanges();
                            }
                        }

                        // Same filter with a trailing space after the address. It selects the ID
                        // rows belonging to this router.
                        sPH_mapt_Request = string.Format("address={0} ", this.FullAdress);
                        ph_CommutatorIDRow = (CfgDataSet.ph_CommutatorIDRow[])source.ph_CommutatorID.Select(sPH_mapt_Request);
                        if (ph_CommutatorIDRow != null)
                        {
                            for (n = 0; n < ph_CommutatorIDRow.Length; n++)
                            {
                                // Each ID row keeps numberID, IdParam and commutator_address. Only
                                // ObjectID is reshaped to a fixed size.
                                trgph_CommutatorIDRow = target.ph_CommutatorID.Newph_CommutatorIDRow();

                                trgph_CommutatorIDRow.address = ph_CommutatorIDRow[n].address;
                                trgph_CommutatorIDRow.numberID = ph_CommutatorIDRow[n].numberID;
                                trgph_CommutatorIDRow.IdParam = ph_CommutatorIDRow[n].IdParam;
                                trgph_CommutatorIDRow.commutator_address = ph_CommutatorIDRow[n].commutator_address;
                                // ObjectID is always 32 bytes in target, zero-filled first.
                                trgph_CommutatorIDRow.ObjectID = new byte[32];
                                for (k = 0; k < 32; k++) trgph_CommutatorIDRow.ObjectID[k] = 0;
                                // Copies min(length, 32) bytes. A 20-byte source ObjectID fills
                                // bytes 0 to 19 and leaves 20 to 31 at zero, a 40-byte one keeps
                                // its first 32, and a null one stays all zero.
                                if (ph_CommutatorIDRow[n].ObjectID != null)
                                    for (k = 0; k < (ph_CommutatorIDRow[n].ObjectID.Length <= 32 ? ph_CommutatorIDRow[n].ObjectID.Length : 32); k++)
                                        trgph_CommutatorIDRow.ObjectID[k] = ph_CommutatorIDRow[n].ObjectID[k];

                                target.ph_CommutatorID.Addph_CommutatorIDRow(trgph_CommutatorIDRow);
                                target.ph_CommutatorID.AcceptChanges();
                            }
                        }

                        sPH_mapt_Request = string.Format("address={0} ", this.FullAdress);
                        arph_CommutatorEventRow = (CfgDataSet.ph_CommutatorEventRow[])source.ph_CommutatorEvent.Select(sPH_mapt_Request);
                        if (arph_CommutatorEventRow != null)
                        {
                            for (n = 0; n < arph_CommutatorEventRow.Length; n++)
                            {
                                // Each event row keeps numberID, Event, numberEvent and
                                // commutator_address, and is appended like the two tables above.
                                trgph_CommutatorEventRow = target.ph_CommutatorEvent.Newph_CommutatorEventRow();

                                trgph_CommutatorEventRow.address = arph_CommutatorEventRow[n].address;
                                trgph_CommutatorEventRow.numberID = arph_CommutatorEventRow[n].numberID;
                                trgph_CommutatorEventRow.Event = arph_CommutatorEventRow[n].Event;
                                trgph_CommutatorEventRow.numberEvent = arph_CommutatorEventRow[n].numberEvent;
                                trgph_CommutatorEventRow.commutator_address = arph_CommutatorEventRow[n].commutator_address;
                                // SNMPEvent in target is always 4 bytes, zero-filled first.
                                trgph_CommutatorEventRow.SNMPEvent = new byte[4];
                                for (k = 0; k < 4; k++) trgph_CommutatorEventRow.SNMPEvent[k] = 0;
                                // Copies min(length, 4) bytes. A 2-byte source sets bytes 0 and 1
                                // and leaves 2 and 3 at zero, while a 6-byte source keeps its
                                // first 4.
                                if (arph_CommutatorEventRow[n].SNMPEvent != null)
                                    for (k = 0; k < (arph_CommutatorEventRow[n].SNMPEvent.Length <= 4 ? arph_CommutatorEventRow[n].SNMPEvent.Length : 4); k++)
                                        trgph_CommutatorEventRow.SNMPEvent[k] = arph_CommutatorEventRow[n].SNMPEvent[k];

                                target.ph_CommutatorEvent.Addph_CommutatorEventRow(trgph_CommutatorEventRow);
                                // Each event row is committed as soon as it is added, matching the
                                // two commutator loops above.
                                target.ph_CommutatorEvent.AcceptChanges();
                            }
                        }
                    }
                }
            }
            catch (Exception x1)
            {
                // Logs the exception and returns normally. The caller cannot tell a failed copy
                // from a finished one.
                PelreVikMain.AddException(x1);
            }
        }

        /// <summary>
        /// Replaces this MAPT device's configuration in target with the one in source. It covers
        /// the device row, its ph_mapt row and its loop, zone, block and notification rows. Removal
        /// runs before rebuilding, so the re-added rows never meet old rows with the same address
        /// key.
        /// </summary>
        public void CopyOneDeviceData_Mapt(CfgDataSet source, CfgDataSet target)
        {

            try
            {
                // Both lookups use this device's FullAdress. trgrow decides whether the removal
                // phase runs, and sRow decides whether the rebuild phase runs.
                CfgDataSet.devicesRow sRow = source.devices.FindByaddress(this.FullAdress);
                CfgDataSet.devicesRow trgrow = target.devices.FindByaddress(this.FullAdress);

                CfgDataSet.ph_maptRow sph_maptRow = null;
                CfgDataSet.ph_maptRow tphmr = null;

                CfgDataSet.mapt_loopsRow[] mlr = null;
                CfgDataSet.mapt_loopsRow tmlr = null;

                CfgDataSet.mapt_zonesRow[] mzr = null;
                CfgDataSet.mapt_zonesRow tmzr = null;

                CfgDataSet.mapt_blocksRow[] mbr = null;
                CfgDataSet.mapt_blocksRow tmbr = null;

                CfgDataSet.mapt_notificationRow[] mnr = null;
                CfgDataSet.mapt_notificationRow tmnr = null;

                int i;

                // Removal runs only when target already has this device's row. The ph_mapt row and
                // the child rows in target are not touched by the removal phase when the device
                // row itself is missing.
                if (trgrow != null)
                {
                    // The device row must be gone before AdddevicesRow below re-adds a row with
                    // the same address key. Otherwise the add would clash with the existing key.
                    target.devices.RemovedevicesRow(trgrow);
                    target.devices.AcceptChanges();

                    // The single ph_mapt row keyed by this address is dropped if present.
                    // AcceptChanges still runs when there was nothing to drop.
                    tphmr = target.ph_mapt.FindByaddress(this.FullAdress);
                    if (tphmr != null) target.ph_mapt.Removeph_maptRow(tphmr);
                    target.ph_mapt.AcceptChanges();

                    // Collects every loop row whose mapt_address equals this device's address;
                    // FullAdress 300 gives mapt_address=300. The rows are gathered into an array
                    // first, so removing them does not disturb the selection.
                    mlr = (CfgDataSet.mapt_loopsRow[])target.mapt_loops.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (mlr != null)
                        for (i = 0; i < mlr.Length; i++)
                            target.mapt_loops.Removemapt_loopsRow(mlr[i]);
                    // The zones, blocks and notification steps that follow repeat this pattern:
                    // select by mapt_address, remove each row, then commit.
                    target.mapt_loops.AcceptChanges();

                    mzr = (CfgDataSet.mapt_zonesRow[])target.mapt_zones.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (mzr != null)
                        for (i = 0; i < mzr.Length; i++)
                            target.mapt_zones.Removemapt_zonesRow(mzr[i]);
                    target.mapt_zones.AcceptChanges();

                    mbr = (CfgDataSet.mapt_blocksRow[])target.mapt_blocks.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (mbr != null)
                        for (i = 0; i < mbr.Length; i++)
                            target.mapt_blocks.Removemapt_blocksRow(mbr[i]);
                    target.mapt_blocks.AcceptChanges();

                    mnr = (CfgDataSet.mapt_notificationRow[])target.mapt_notification.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (mnr != null)
                        for (i = 0; i < mnr.Length; i++)
                            target.mapt_notification.Removemapt_notificationRow(mnr[i]);
                    target.mapt_notification.AcceptChanges();
                }

                // With no source device row, nothing is rebuilt. If the removal phase ran, the net
                // effect is that this device disappears from target.
                if (sRow != null)
                {
                    // Only address, level_id, type, adapter_address and NumPR are carried over
                    // into the fresh device row. The same five columns are copied in every copy
                    // method here that rebuilds a device row.
                    trgrow = target.devices.NewdevicesRow();
                    trgrow.address = sRow.address;
                    trgrow.level_id = sRow.level_id;
                    trgrow.type = sRow.type;
                    trgrow.adapter_address = sRow.adapter_address;
                    trgrow.NumPR = sRow.NumPR;
                    target.devices.AdddevicesRow(trgrow);
                    target.devices.AcceptChanges();

                    // A missing source ph_mapt row is allowed. The device and its child rows are
                    // still copied, but without the parameter row.
                    sph_maptRow = source.ph_mapt.FindByaddress(this.FullAdress);
                    if (sph_maptRow != null)
                    {
                        // All the timing, notice and logic parameters are copied one by one. A
                        // column added to ph_mapt must also be added here, or it will not reach
                        // target.
                        tphmr = target.ph_mapt.Newph_maptRow();
                        tphmr.address = sph_maptRow.address;
                        tphmr.modification = sph_maptRow.modification;
                        tphmr.wait_start_confirm = sph_maptRow.wait_start_confirm;
                        tphmr.wait_equipment_confirm = sph_maptRow.wait_equipment_confirm;
                        tphmr.fire_decision = sph_maptRow.fire_decision;
                        tphmr.equipment_duration = sph_maptRow.equipment_duration;
                        tphmr.wait_start_confirm_time = sph_maptRow.wait_start_confirm_time;
                        tphmr.start_delay = sph_maptRow.start_delay;
                        tphmr.start_duration = sph_maptRow.start_duration;
                        tphmr.start_interval = sph_maptRow.start_interval;
                        tphmr.reset_off_time = sph_maptRow.reset_off_time;
                        tphmr.reset_ignore_time = sph_maptRow.reset_ignore_time;
                        tphmr.zone = sph_maptRow.zone;
                        tphmr.user_notice_open_circuit = sph_maptRow.user_notice_open_circuit;
                        tphmr.user_notice_1 = sph_maptRow.user_notice_1;
                        tphmr.user_notice_2 = sph_maptRow.user_notice_2;
                        tphmr.user_notice_short_circuit = sph_maptRow.user_notice_short_circuit;
                        tphmr.crelay_condition = sph_maptRow.crelay_condition;
                        tphmr.text = sph_maptRow.text;
                        tphmr.activation_on_reset = sph_maptRow.activation_on_reset;
                        tphmr.logic_of_operation_PT2 = sph_maptRow.logic_of_operation_PT2;
                        tphmr.Fire_Equipment1 = sph_maptRow.Fire_Equipment1;
                        tphmr.Managment_TO = sph_maptRow.Managment_TO;
                        tphmr.qweryTimeOut = sph_maptRow.qweryTimeOut;
                        tphmr.qweryTimeOutValue = sph_maptRow.qweryTimeOutValue;
                        tphmr.DO_Managemrnt_TO = sph_maptRow.DO_Managemrnt_TO;
                        // Reading io_shl_typ is only a probe. If the read throws, as a typed row
                        // does for a DBNull value, the catch writes false so that the copy below
                        // can read a value.
                        try
                        {
                            bool b = sph_maptRow.io_shl_typ;
                        }
                        catch
                        {
                            // The default is written into the source row, so source gains a
                            // pending change. The repaired value then flows into target on the
                            // next lines.
                            sph_maptRow.io_shl_typ = false;
                        }
                        // Same probe for timeWaitPt2, with 0 as the fallback written into source.
                        try
                        {
                            byte b = sph_maptRow.timeWaitPt2;
                        }
                        catch
                        {
                            sph_maptRow.timeWaitPt2 = 0;
                        }
                        // These two columns are copied only after the probes, because either read
                        // could otherwise throw and abandon the whole copy.
                        tphmr.io_shl_typ = sph_maptRow.io_shl_typ;
                        tphmr.timeWaitPt2 = sph_maptRow.timeWaitPt2;
                        target.ph_mapt.Addph_maptRow(tphmr);
                        target.ph_mapt.AcceptChanges();
                    }

                    // Loop rows are rebuilt with all their flags and text. They are committed once
                    // after the loop.
                    mlr = (CfgDataSet.mapt_loopsRow[])source.mapt_loops.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (mlr != null)
                    {
                        for (i = 0; i < mlr.Length; i++)
                        {
                            tmlr = target.mapt_loops.Newmapt_loopsRow();
                            tmlr.mapt_address = mlr[i].mapt_address;
                            tmlr.loop_number = mlr[i].loop_number;
                            tmlr.enabled = mlr[i].enabled;
                            tmlr.reask = mlr[i].reask;
                            tmlr.isnormalclosed = mlr[i].isnormalclosed;
                            tmlr.isnormalopen = mlr[i].isnormalopen;
                            tmlr.Barrier_on_a_loop = mlr[i].Barrier_on_a_loop;
                            tmlr.text = mlr[i].text;
                            target.mapt_loops.Addmapt_loopsRow(tmlr);
                        }
                        target.mapt_loops.AcceptChanges();
                    }

                    // Zone rows carry only zone_number and condition beside the MAPT address.
                    mzr = (CfgDataSet.mapt_zonesRow[])source.mapt_zones.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (mzr != null)
                    {
                        for (i = 0; i < mzr.Length; i++)
                        {
                            tmzr = target.mapt_zones.Newmapt_zonesRow();
                            tmzr.mapt_address = mzr[i].mapt_address;
                            tmzr.zone_number = mzr[i].zone_number;
                            tmzr.condition = mzr[i].condition;
                            target.mapt_zones.Addmapt_zonesRow(tmzr);
                        }
                        target.mapt_zones.AcceptChanges();
                    }

                    // Block rows have the same three columns as zone rows and are copied in the
                    // same way.
                    mbr = (CfgDataSet.mapt_blocksRow[])source.mapt_blocks.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (mbr != null)
                    {
                        for (i = 0; i < mbr.Length; i++)
                        {
                            tmbr = target.mapt_blocks.Newmapt_blocksRow();
                            tmbr.mapt_address = mbr[i].mapt_address;
                            tmbr.zone_number = mbr[i].zone_number;
                            tmbr.condition = mbr[i].condition;
                            target.mapt_blocks.Addmapt_blocksRow(tmbr);
                        }
                        target.mapt_blocks.AcceptChanges();
                    }

                    // Notification rows follow the same shape, and this is the last table rebuilt
                    // for a MAPT device.
                    mnr = (CfgDataSet.mapt_notificationRow[])source.mapt_notification.Select(string.Format("mapt_address={0}", this.FullAdress));
                    if (mnr != null)
                    {
                        for (i = 0; i < mnr.Length; i++)
                        {
                            tmnr = target.mapt_notification.Newmapt_notificationRow();
                            tmnr.mapt_address = mnr[i].mapt_address;
                            tmnr.zone_number = mnr[i].zone_number;
                            tmnr.condition = mnr[i].condition;
                            target.mapt_notification.Addmapt_notificationRow(tmnr);
                        }
                        target.mapt_notification.AcceptChanges();
                    }

                }

            }
            catch (Exception x1)
            {
                // Logs and returns normally. Tables already removed or rebuilt before the failure
                // stay committed in target.
                PelreVikMain.AddException(x1);
            }
        }

        /// <summary>
        /// Replaces a HOCHIKI loop controller's configuration in target with the one in source. It
        /// removes and then rebuilds the device row, the ph_lc row and the hochiki device, I/O and
        /// zone rows. The child tables are linked by lc_address.
        /// </summary>
        public void CopyOneDeviceData_HOCHIKI_LC(CfgDataSet source, CfgDataSet target)
        {
            try
            {
                CfgDataSet.devicesRow sRow = source.devices.FindByaddress(this.FullAdress);
                CfgDataSet.devicesRow trgrow = target.devices.FindByaddress(this.FullAdress);

                CfgDataSet.ph_lcRow ph_lc = null;
                CfgDataSet.ph_lcRow t_ph_lc = null;

                CfgDataSet.hochiki_devicesRow[] hocik_devRow = null;
                CfgDataSet.hochiki_devicesRow t_hocik_devRow = null;

                CfgDataSet.hochiki_ioRow[] hocik_ioRow = null;
                CfgDataSet.hochiki_ioRow t_hocik_ioRow = null;

                CfgDataSet.hochiki_zonesRow[] hocik_zonesrow = null;
                CfgDataSet.hochiki_zonesRow t_hocik_zonesrow = null;

                int i;

                // Clearing runs only when target has the device row, and it must come before the
                // re-add of the same address key below.
                if (trgrow != null)
                {
                    target.devices.RemovedevicesRow(trgrow);
                    target.devices.AcceptChanges();

                    // Drops the ph_lc row keyed by this address if there is one; the commit runs
                    // either way.
                    ph_lc = target.ph_lc.FindByaddress(this.FullAdress);
                    if (ph_lc != null) target.ph_lc.Removeph_lcRow(ph_lc);
                    target.ph_lc.AcceptChanges();

                    // Every hochiki_devices row whose lc_address equals this device's address is
                    // removed. With FullAdress 300 the filter is lc_address=300.
                    hocik_devRow = (CfgDataSet.hochiki_devicesRow[])target.hochiki_devices.Select(string.Format("lc_address={0}", this.FullAdress));
                    if (hocik_devRow != null)
                        for (i = 0; i < hocik_devRow.Length; i++)
                            target.hochiki_devices.Removehochiki_devicesRow(hocik_devRow[i]);
                    target.hochiki_devices.AcceptChanges();

                    hocik_ioRow = (CfgDataSet.hochiki_ioRow[])target.hochiki_io.Select(string.Format("lc_address={0}", this.FullAdress));
                    if (hocik_ioRow != null)
                        for (i = 0; i < hocik_ioRow.Length; i++)
                            target.hochiki_io.Removehochiki_ioRow(hocik_ioRow[i]);
                    target.hochiki_io.AcceptChanges();

                    hocik_zonesrow = (CfgDataSet.hochiki_zonesRow[])target.hochiki_zones.Select(string.Format("lc_address={0}", this.FullAdress));
                    if (hocik_zonesrow != null)
                        for (i = 0; i < hocik_zonesrow.Length; i++)
                            target.hochiki_zones.Removehochiki_zonesRow(hocik_zonesrow[i]);
                    target.hochiki_zones.AcceptChanges();

                }

                // Rebuilding needs the source device row. Without it, target keeps only what
                // survived the removal phase, which is nothing for this address if removal ran.
                if (sRow != null)
                {
                    trgrow = target.devices.NewdevicesRow();
                    trgrow.address = sRow.address;
                    trgrow.level_id = sRow.level_id;
                    trgrow.type = sRow.type;
                    trgrow.adapter_address = sRow.adapter_address;
                    trgrow.NumPR = sRow.NumPR;
                    target.devices.AdddevicesRow(trgrow);
                    target.devices.AcceptChanges();

                    // The ph_lc row holds nothing but the address here, so that is the only column
                    // copied.
                    ph_lc = source.ph_lc.FindByaddress(this.FullAdress);
                    if (ph_lc != null)
                    {
                        t_ph_lc = target.ph_lc.Newph_lcRow();
                        t_ph_lc.address = ph_lc.address;
                        target.ph_lc.Addph_lcRow(t_ph_lc);
                        target.ph_lc.AcceptChanges();
                    }

                    // Each attached device keeps its hdev_adr and type and stays linked to this
                    // controller through lc_address.
                    hocik_devRow = (CfgDataSet.hochiki_devicesRow[])source.hochiki_devices.Select(string.Format("lc_address={0}", this.FullAdress));
                    if (hocik_devRow != null)
                    {
                        for (i = 0; i < hocik_devRow.Length; i++)
                        {
                            t_hocik_devRow = target.hochiki_devices.Newhochiki_devicesRow();
                            t_hocik_devRow.lc_address = hocik_devRow[i].lc_address;
                            t_hocik_devRow.hdev_adr = hocik_devRow[i].hdev_adr;
                            t_hocik_devRow.type = hocik_devRow[i].type;
                            target.hochiki_devices.Addhochiki_devicesRow(t_hocik_devRow);
                        }
                        target.hochiki_devices.AcceptChanges();
                    }

                    // I/O rows carry zone, thresholds, conditions, timing and text. All of them
                    // are copied directly, without the fallback probes used in the UNITEST copy.
                    hocik_ioRow = (CfgDataSet.hochiki_ioRow[])source.hochiki_io.Select(string.Format("lc_address={0}", this.FullAdress));
                    if (hocik_ioRow != null)
                    {
                        for (i = 0; i < hocik_ioRow.Length; i++)
                        {
                            t_hocik_ioRow = target.hochiki_io.Newhochiki_ioRow();
                            t_hocik_ioRow.lc_address = hocik_ioRow[i].lc_address;
                            t_hocik_ioRow.hdev_adr = hocik_ioRow[i].hdev_adr;
                            t_hocik_ioRow.io_number = hocik_ioRow[i].io_number;
                            t_hocik_ioRow.zone = hocik_ioRow[i].zone;
                            t_hocik_ioRow.reask = hocik_ioRow[i].reask;
                            t_hocik_ioRow.isinput = hocik_ioRow[i].isinput;
                            t_hocik_ioRow.act_condition = hocik_ioRow[i].act_condition;
                            t_hocik_ioRow.deact_condition = hocik_ioRow[i].deact_condition;
                            t_hocik_ioRow.treshold = hocik_ioRow[i].treshold;
                            t_hocik_ioRow.gradient = hocik_ioRow[i].gradient;
                            t_hocik_ioRow.text = hocik_ioRow[i].text;
                            t_hocik_ioRow.delay = hocik_ioRow[i].delay;
                            t_hocik_ioRow.duration = hocik_ioRow[i].duration;
                            target.hochiki_io.Addhochiki_ioRow(t_hocik_ioRow);
                        }
                        target.hochiki_io.AcceptChanges();
                    }

                    // Zone rows map an output of an attached device to a zone number. They are the
                    // last table rebuilt.
                    hocik_zonesrow = (CfgDataSet.hochiki_zonesRow[])source.hochiki_zones.Select(string.Format("lc_address={0}", this.FullAdress));
                    if (hocik_zonesrow != null)
                    {
                        for (i = 0; i < hocik_zonesrow.Length; i++)
                        {
                            t_hocik_zonesrow = target.hochiki_zones.Newhochiki_zonesRow();
                            t_hocik_zonesrow.lc_address = hocik_zonesrow[i].lc_address;
                            t_hocik_zonesrow.hdev_adr = hocik_zonesrow[i].hdev_adr;
                            t_hocik_zonesrow.output = hocik_zonesrow[i].output;
                            t_hocik_zonesrow.zone_number = hocik_zonesrow[i].zone_number;
                            target.hochiki_zones.Addhochiki_zonesRow(t_hocik_zonesrow);
                        }
                        target.hochiki_zones.AcceptChanges();
                    }

                }
            }
            catch (Exception exep)
            {
                // Logs and returns normally, so a failure part-way leaves target partly rebuilt.
                PelreVikMain.AddException(exep);
            }
        }

        /// <summary>
        /// Replaces a UNITEST loop controller's configuration in target with the one in source. It
        /// removes and rebuilds the device row, the pu_lc row and the unitest device, I/O and zone
        /// rows. Several I/O columns are read through probes that write a fallback into the source
        /// row when the read fails.
        /// </summary>
        public void CopyOneDeviceData_UNITEST_LC(CfgDataSet source, CfgDataSet target)
        {
            try
            {
                CfgDataSet.devicesRow sRow = source.devices.FindByaddress(this.FullAdress);
                CfgDataSet.devicesRow trgrow = target.devices.FindByaddress(this.FullAdress);

                CfgDataSet.pu_lcRow sPu_lcRow = null;
                CfgDataSet.pu_lcRow pu_lcTgr = null;

                CfgDataSet.unitest_deviceRow[] ud_Row = null;
                CfgDataSet.unitest_deviceRow t_ud_Row = null;

                CfgDataSet.unitest_ioRow[] ui_Row = null;
                CfgDataSet.unitest_ioRow t_ui_Row = null;

                CfgDataSet.unitest_zonesRow[] uz_Row = null;
                CfgDataSet.unitest_zonesRow t_uz_Row = null;

                int i;

                // Removal of the old rows happens only if target already has the device row. It
                // must run before the same address key is added back below.
                if (trgrow != null)
                {
                    target.devices.RemovedevicesRow(trgrow);
                    target.devices.AcceptChanges();

                    // The pu_lc row keyed by this address is removed if present.
                    sPu_lcRow = target.pu_lc.FindByaddress(this.FullAdress);
                    if (sPu_lcRow != null) target.pu_lc.Removepu_lcRow(sPu_lcRow);
                    target.pu_lc.AcceptChanges();

                    ud_Row = (CfgDataSet.unitest_deviceRow[])target.unitest_device.Select(string.Format("lc_address={0}", this.FullAdress));
                    if (ud_Row != null)
                        for (i = 0; i < ud_Row.Length; i++)
                            target.unitest_device.Removeunitest_deviceRow(ud_Row[i]);
                    target.unitest_device.AcceptChanges();

                    ui_Row = (CfgDataSet.unitest_ioRow[])target.unitest_io.Select(string.Format("lc_address={0}", this.FullAdress));
                    if (ui_Row != null)
                        for (i = 0; i < ui_Row.Length; i++)
                            target.unitest_io.Removeunitest_ioRow(ui_Row[i]);
                    target.unitest_io.AcceptChanges();

                    uz_Row = (CfgDataSet.unitest_zonesRow[])target.unitest_zones.Select(string.Format("lc_address={0}", this.FullAdress));
                    if (uz_Row != null)
                        for (i = 0; i < uz_Row.Length; i++)
                            target.unitest_zones.Removeunitest_zonesRow(uz_Row[i]);
                    target.unitest_zones.AcceptChanges();
                }

                // Without a source device row nothing is rebuilt, and the device is left removed
                // from target if it was there.
                if (sRow != null)
                {
                    trgrow = target.devices.NewdevicesRow();
                    trgrow.address = sRow.address;
                    trgrow.level_id = sRow.level_id;
                    trgrow.type = sRow.type;
                    trgrow.adapter_address = sRow.adapter_address;
                    trgrow.NumPR = sRow.NumPR;
                    target.devices.AdddevicesRow(trgrow);
                    target.devices.AcceptChanges();

                    // The pu_lc row copies CRC, typAddressLine and reservAddress along with the
                    // address.
                    sPu_lcRow = source.pu_lc.FindByaddress(this.FullAdress);
                    if (sPu_lcRow != null)
                    {
                        pu_lcTgr = target.pu_lc.Newpu_lcRow();
                        pu_lcTgr.address = sPu_lcRow.address;
                        pu_lcTgr.CRC = sPu_lcRow.CRC;
                        pu_lcTgr.typAddressLine = sPu_lcRow.typAddressLine;
                        pu_lcTgr.reservAddress = sPu_lcRow.reservAddress;
                        target.pu_lc.Addpu_lcRow(pu_lcTgr);
                        target.pu_lc.AcceptChanges();
                    }

                    // Device rows copy serial number, reserve, CRC and param for each attached
                    // device.
                    ud_Row = (CfgDataSet.unitest_deviceRow[])source.unitest_device.Select(string.Format("lc_address={0}", this.FullAdress));
                    if (ud_Row != null)
                    {
                        for (i = 0; i < ud_Row.Length; i++)
                        {
                            t_ud_Row = target.unitest_device.Newunitest_deviceRow();
                            t_ud_Row.lc_address = ud_Row[i].lc_address;
                            t_ud_Row.hdev_adr = ud_Row[i].hdev_adr;
                            t_ud_Row.type = ud_Row[i].type;
                            t_ud_Row.sn_num = ud_Row[i].sn_num;
                            t_ud_Row.reserv = ud_Row[i].reserv;
                            t_ud_Row.CRC = ud_Row[i].CRC;
                            t_ud_Row.param = ud_Row[i].param;
                            target.unitest_device.Addunitest_deviceRow(t_ud_Row);
                        }
                        target.unitest_device.AcceptChanges();
                    }

                    // The spaces around the equals sign do not change the match: with FullAdress
                    // 300 this selects rows whose lc_address is 300.
                    ui_Row = (CfgDataSet.unitest_ioRow[])source.unitest_io.Select(string.Format("lc_address = {0}", this.FullAdress));
                    if (ui_Row != null)
                    {
                        for (i = 0; i < ui_Row.Length; i++)
                        {
                            t_ui_Row = target.unitest_io.Newunitest_ioRow();
                            t_ui_Row.lc_address = ui_Row[i].lc_address;
                            t_ui_Row.hdev_adr = ui_Row[i].hdev_adr;
                            t_ui_Row.io_number = ui_Row[i].io_number;

                            // Five condition columns (c_act, c_deact, act_condition2,
                            // act_condition1 and deact_condition) are each copied inside their own
                            // try. A failed read does not abort the row.
                            try
                            {
                                t_ui_Row.c_act = ui_Row[i].c_act;
                            }
                            catch (Exception exep)
                            {
                                // On failure the no-notice string from ZBUSBase is written into
                                // the source row, not the target. The target row's c_act is left
                                // as the new row holds it.
                                ui_Row[i].c_act = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                            }
                            try
                            {
                                t_ui_Row.c_deact = ui_Row[i].c_deact;
                            }
                            catch (Exception exep)
                            {
                                ui_Row[i].c_deact = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                            }
                            // zone and isinput are read without a guard. A failure on either of
                            // them ends the whole copy through the outer catch.
                            t_ui_Row.zone = ui_Row[i].zone;
                            try
                            {
                                t_ui_Row.act_condition2 = ui_Row[i].act_condition2;
                            }
                            catch (Exception exep)
                            {
                                ui_Row[i].act_condition2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                            }
                            t_ui_Row.isinput = ui_Row[i].isinput;
                            try
                            {
                                t_ui_Row.act_condition1 = ui_Row[i].act_condition1;
                            }
                            catch (Exception exep)
                            {
                                ui_Row[i].act_condition1 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                            }
                            try
                            {
                                t_ui_Row.deact_condition = ui_Row[i].deact_condition;
                            }
                            catch (Exception exep)
                            {
                                ui_Row[i].deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                            }
                            // param, text, delay and duration are also unguarded. The row is added
                            // only after all of its columns have been set.
                            t_ui_Row.param = ui_Row[i].param;
                            t_ui_Row.text = ui_Row[i].text;
                            t_ui_Row.delay = ui_Row[i].delay;
                            t_ui_Row.duration = ui_Row[i].duration;
                            target.unitest_io.Addunitest_ioRow(t_ui_Row);
                        }
                        target.unitest_io.AcceptChanges();
                    }

                    // Zone rows are selected and linked by the column lc_adress. It is spelt that
                    // way both in this filter and in the assignment below.
                    uz_Row = (CfgDataSet.unitest_zonesRow[])source.unitest_zones.Select(string.Format("lc_adress={0}", this.FullAdress));
                    if (uz_Row != null)
                    {
                        for (i = 0; i < uz_Row.Length; i++)
                        {
                            t_uz_Row = target.unitest_zones.Newunitest_zonesRow();
                            t_uz_Row.lc_adress = uz_Row[i].lc_adress;
                            t_uz_Row.hdev_adr = uz_Row[i].hdev_adr;
                            t_uz_Row.output = uz_Row[i].output;
                            t_uz_Row.zone_number = uz_Row[i].zone_number;
                            target.unitest_zones.Addunitest_zonesRow(t_uz_Row);
                        }
                        target.unitest_zones.AcceptChanges();
                    }

                }
            }
            catch (Exception exep)
            {
                // Logs and returns normally, so earlier committed tables stay as they are in
                // target.
                PelreVikMain.AddException(exep);
            }
        }

        /// <summary>
        /// Replaces an AMI device's configuration in target with the one in source: the device row,
        /// its ph_amin row and its ph_amin_io rows. The same remove-then-rebuild order is used as
        /// in the other per-type copies.
        /// </summary>
        public void CopyOneDeviceData_AMI(CfgDataSet source, CfgDataSet target)
        {
            try
            {
                CfgDataSet.devicesRow sRow = source.devices.FindByaddress(this.FullAdress);
                CfgDataSet.devicesRow trgrow = target.devices.FindByaddress(this.FullAdress);

                CfgDataSet.ph_aminRow spPh_aminRow = null;
                CfgDataSet.ph_aminRow spTr_aminRow = null;

                CfgDataSet.ph_amin_ioRow[] ai_Row = null;
                CfgDataSet.ph_amin_ioRow triorow = null;

                int i;

                // Clearing runs only when target already has the device row, and it must precede
                // re-adding the same address key.
                if (trgrow != null)
                {
                    target.devices.RemovedevicesRow(trgrow);
                    target.devices.AcceptChanges();

                    spPh_aminRow = target.ph_amin.FindByaddress(this.FullAdress);
                    if (spPh_aminRow != null) target.ph_amin.Removeph_aminRow(spPh_aminRow);
                    target.ph_amin.AcceptChanges();

                    // I/O rows of this device are matched by address; FullAdress 300 gives
                    // address=300.
                    ai_Row = (CfgDataSet.ph_amin_ioRow[])target.ph_amin_io.Select(string.Format("address={0}", this.FullAdress));
                    if (ai_Row != null)
                        for (i = 0; i < ai_Row.Length; i++)
                            target.ph_amin_io.Removeph_amin_ioRow(ai_Row[i]);
                    target.ph_amin_io.AcceptChanges();
                }

                // A device missing from source is not rebuilt, leaving it removed from target.
                if (sRow != null)
                {
                    trgrow = target.devices.NewdevicesRow();
                    trgrow.address = sRow.address;
                    trgrow.level_id = sRow.level_id;
                    trgrow.type = sRow.type;
                    trgrow.adapter_address = sRow.adapter_address;
                    trgrow.NumPR = sRow.NumPR;
                    target.devices.AdddevicesRow(trgrow);
                    target.devices.AcceptChanges();

                    // A missing ph_amin row in source is allowed. The I/O rows are still copied.
                    spPh_aminRow = source.ph_amin.FindByaddress(this.FullAdress);
                    if (spPh_aminRow != null)
                    {
                        spTr_aminRow = target.ph_amin.Newph_aminRow();
                        spTr_aminRow.address = spPh_aminRow.address;
                        // Three columns are read inside guards. When a read fails, the same
                        // fallback is written to both the target row and the source row, so the
                        // two datasets agree afterwards.
                        try
                        {
                            spTr_aminRow.flagControl = spPh_aminRow.flagControl;
                        }
                        catch (Exception exep)
                        {
                            // The fallback for flagControl is 1, unlike numberZone and
                            // numberZoneHIght, which fall back to 0.
                            spTr_aminRow.flagControl = (byte)1;
                            spPh_aminRow.flagControl = (byte)1;
                        }
                        spTr_aminRow.textZone = spPh_aminRow.textZone;
                        try
                        {
                            // Zone number falls back to 0 in both rows if the source value cannot
                            // be read.
                            spTr_aminRow.numberZone = spPh_aminRow.numberZone;
                        }
                        catch (Exception exep)
                        {
                            spTr_aminRow.numberZone = (byte)0;
                            spPh_aminRow.numberZone = (byte)0;
                        }
                        try
                        {
                            // numberZoneHIght has the same fallback of 0 as numberZone.
                            spTr_aminRow.numberZoneHIght = spPh_aminRow.numberZoneHIght;
                        }
                        catch (Exception exep)
                        {
                            spTr_aminRow.numberZoneHIght = (byte)0;
                            spPh_aminRow.numberZoneHIght = (byte)0;
                        }
                        target.ph_amin.Addph_aminRow(spTr_aminRow);
                        target.ph_amin.AcceptChanges();
                    }

                    // All ph_amin_io rows for this address are rebuilt with their thresholds,
                    // type, timing and reset flag.
                    ai_Row = (CfgDataSet.ph_amin_ioRow[])source.ph_amin_io.Select(string.Format("address={0}", this.FullAdress));
                    if (ai_Row != null)
                    {
                        for (i = 0; i < ai_Row.Length; i++)
                        {
                            // Every column here is copied without a guard. A failed read ends the
                            // whole copy in the outer catch, after the device and ph_amin rows are
                            // already committed.
                            triorow = target.ph_amin_io.Newph_amin_ioRow();
                            triorow.address = ai_Row[i].address;
                            triorow.io_num = ai_Row[i].io_num;
                            triorow.enabled = ai_Row[i].enabled;
                            triorow.isnormalclosed = ai_Row[i].isnormalclosed;
                            triorow.threshold1 = ai_Row[i].threshold1;
                            triorow.threshold2 = ai_Row[i].threshold2;
                            triorow.norm = ai_Row[i].norm;
                            triorow.zone = ai_Row[i].zone;
                            triorow.text = ai_Row[i].text;
                            triorow.io_typ = ai_Row[i].io_typ;
                            triorow.recalc = ai_Row[i].recalc;
                            triorow.offPowerTime = ai_Row[i].offPowerTime;
                            triorow.timeIgnore = ai_Row[i].timeIgnore;
                            triorow.fireResetFlag = ai_Row[i].fireResetFlag;
                            target.ph_amin_io.Addph_amin_ioRow(triorow);
                        }
                        target.ph_amin_io.AcceptChanges();
                    }
                }
            }
            catch (Exception exep)
            {
                // Logs and returns normally. Whatever was committed before the failure stays in
                // target.
                PelreVikMain.AddException(exep);
            }
        }
    }
}
