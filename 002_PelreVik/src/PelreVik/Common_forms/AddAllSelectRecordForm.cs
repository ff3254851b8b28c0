/*
 * Builds a selection dialog that pairs configured devices with event codes. On load, the form
 * reads device rows from the CfgDataSet in ds and builds a TreeView of nodes. Each node's full
 * address is its parent device address shifted left by 8 bits, plus a sub-address byte.
 * CreateSlaveNode recurses through the address ranges, and AddBunsInput adds the fixed input set
 * for pump-station devices. The user moves tree nodes into deviceLst and event codes into
 * eventLst, and can save or load both lists as XML. OkButton_Click checks for mixed device kinds
 * and for the row limit before it returns OK, so the caller must read deviceLst, eventLst and
 * address afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using ZBUS;
using Fenralin.Logging;

namespace PelreVik.Common_forms
{
    public class AddAllSelectRecordForm : Form
    {
        /// <summary>
        /// Number of rows the caller's table already holds. OkButton_Click adds it to events ×
        /// devices before comparing the total with the row limit.
        /// </summary>
        public int kolNotEmptyInParent = 0;
        /// <summary>
        /// Written to the load log only. No lookup in this form reads it.
        /// </summary>
        public ulong DeviceAddress = 1;
        public string Port = "";
        /// <summary>
        /// Type string of the board. Load converts it to a device code, and only the PHE_C_PANEL
        /// and PHE_E_PANEL codes fill EventList.
        /// </summary>
        public string BoardType = "";
        /// <summary>
        /// Selects the tree shape built on load. Zero builds a single top-level device root; any
        /// other value builds an adapter root that holds every matching panel row.
        /// </summary>
        public ulong AdapterAddress = 0;
        /// <summary>
        /// Event codes the user has chosen. No code appears twice, because AddEvent_Click and
        /// LoadDeviceList_Click both check Contains first.
        /// </summary>
        public List<int> eventLst = new List<int>();
        /// <summary>
        /// Devices the user has chosen, kept sorted with OpisDevice.SortByName after every
        /// insertion so that BinarySearch in AddDevice_Click and FindDeviceForZone_Click stays
        /// valid.
        /// </summary>
        public List<OpisDevice> deviceLst = new List<OpisDevice>();
        /// <summary>
        /// Configuration source. The caller must assign it before the form loads, because the Load
        /// handler and CreateSlaveNode query its tables directly.
        /// </summary>
        public CfgDataSet ds;
        /// <summary>
        /// Flat list of every MyNodeTree built for the tree, adapter root included. It is filled
        /// alongside the TreeView, not instead of it.
        /// </summary>
        public List<MyNodeTree> myNodeLst = new List<MyNodeTree>();


        /// <summary>
        /// Zone numbers and names supplied by the caller. This form only checks whether the
        /// dictionary is empty before it opens ZoneDeviceTreeForm.
        /// </summary>
        public SortedDictionary<UInt16, String> Zone_all;
        
        #region События
        /// <summary>
        /// Tree node last selected in DevicesTreeViewSource. AddDevice_Click and the Space key copy
        /// it into deviceLst, and it stays null until the first selection.
        /// </summary>
        public MyNodeTree currNode = null;
        /// <summary>
        /// Code of the event last selected in EventList. Zero means no selection, and
        /// AddEvent_Click ignores it.
        /// </summary>
        public int currEvent = 0;
        #endregion

        /// <summary>
        /// Row budget already used elsewhere. It is subtracted from ZBUSBase.MaxStateAdressString
        /// to give the limit checked in OkButton_Click.
        /// </summary>
        public int MaxStateAdressStringOther = 0;
        /// <summary>
        /// Target address shown in Numberbox. button3_Click treats it as register × 16 + offset,
        /// and it is the only value the user edits in place.
        /// </summary>
        public UInt64 address;

        /// <summary>
        /// Copies the caller's values into fields only. The tree is not built here; that waits for
        /// the Load event, so ds can still be assigned after construction.
        /// </summary>
        public AddAllSelectRecordForm(ulong _DeviceAddress, ulong _AdapterAddress,
                           String _Port, String _BoardType, UInt64 _address, SortedDictionary<UInt16, String> _Zone_all)
        {
            
            InitializeComponent();
            Port = _Port;
            DeviceAddress = _DeviceAddress;
            AdapterAddress = _AdapterAddress;
            BoardType = _BoardType;
            address = _address;
            
            // Numberbox is enabled only for the moment its text is set and is left disabled and
            // read-only. The address can then change only through button3_Click.
            Numberbox.Enabled = true;
            Numberbox.Text = StaticFunction.FormStringAddressM( address);
            Numberbox.Enabled = false;
            Zone_all = _Zone_all;


        }

        /// <summary>
        /// Adds a node under parent for every device row whose address falls strictly between
        /// parentadr &lt;&lt; 8 and (parentadr + 1) &lt;&lt; 8. Each such node gets its
        /// type-specific children, and then the method recurses into that device's own range.
        /// Nested devices therefore appear at any depth, each level adding one address byte.
        /// </summary>
        private void CreateSlaveNode(MyNodeTree parent, UInt64 adapter, UInt64 parentadr)
        {
            // The + binds tighter than <<, so the upper bound is (parentadr + 1) << 8. For
            // parentadr 5 the filter is address > 1280 AND address < 1536, which matches addresses
            // 1281 to 1535. The device at exactly 1280 is excluded.
            string str = "((address > " + (parentadr<<8).ToString() + @") AND (address < "
                                        + (parentadr + 1<<8).ToString() + @"))";
            

            // Sub-address of the current child. Each device-type branch below resets or overwrites
            // it before use.
            byte subdev = 0;

            CfgDataSet.devicesRow[] slaveRows = (CfgDataSet.devicesRow[])ds.devices.Select(str);

            foreach (CfgDataSet.devicesRow slaverow in slaveRows)
            {



                // Label format is "adapter: formatted address: type name". The type string is
                // converted to a code and back, so the name shown comes from ZBUSBase rather than
                // from the raw column.
                string name = adapter.ToString() + ": " + 
                                   ZBUSBase.GetAddressString(slaverow.address) + ": " +
                                      ZBUSBase.GetTypeAStringByCodeP(ZBUSBase.GetCodeByTypeStringP(slaverow.type));


                MyNodeTree subnode = new MyNodeTree(name, slaverow.address, slaverow.address, 0, 0, 0, Zone_Type_in_ModBus.Zone_Not, "", false, ZBUSBase.GetCodeByTypeStringP(slaverow.type));



                // Node Name is the adapter and the decimal address joined by ": ". AddDevice_Click
                // copies it into OpisDevice.Name, and it is saved to XML as name.
                subnode.Name = adapter.ToString() + ": " + slaverow.address.ToString();
                subnode.Fulladr = slaverow.address;
                
                // Only the type-specific children are built inside this try. If a lookup throws,
                // for example when FindByaddress finds no row and its zone is then read, the error
                // is logged. The device node is still added, recursed into and attached below the
                // catch.
                try
                {
                    switch (ZBUSBase.GetCodeByTypeStringP(slaverow.type))
                    {
                        // Devices of these four types get their control zone first, then their
                        // work zones in ascending zone_number, then one child per loop row.
                        case DEVICES.FEM_GAS:
                        case DEVICES.FEM_WATER:
                        case DEVICES.FEM_STORY:
                        case DEVICES.FEM_FOAM:
                        {

                            string filterz = string.Format("mapt_address = {0}", slaverow.address);

                            // The control zone comes from this device's ph_mapt row. The zone name
                            // is looked up in zones_f, and an empty name is used when the zone
                            // number has no row there.
                            CfgDataSet.ph_maptRow maprow = ds.ph_mapt.FindByaddress(slaverow.address);

                            CfgDataSet.mapt_zonesRow[] zonerows = (CfgDataSet.mapt_zonesRow[])ds.mapt_zones.Select(filterz,
                                                                                                                           "zone_number ASC");
                            CfgDataSet.zones_fRow zonenamerow = ds.zones_f.FindBynumber(maprow.zone);
                            if (zonenamerow != null) subnode.Add(maprow.zone, Zone_Type_in_ModBus.Zone_Kontrol, zonenamerow.text);
                            else subnode.Add(maprow.zone, Zone_Type_in_ModBus.Zone_Kontrol, "");



                            foreach (CfgDataSet.mapt_zonesRow zonerow in zonerows)
                            {

                                zonenamerow = ds.zones_f.FindBynumber(zonerow.zone_number);
                                if (zonenamerow != null) subnode.Add(zonerow.zone_number, Zone_Type_in_ModBus.Zone_Work, zonenamerow.text);
                                else subnode.Add(zonerow.zone_number, Zone_Type_in_ModBus.Zone_Work, "");
                            }


                            // Loop rows sorted by loop_number. Each one becomes a child whose last
                            // address byte is the loop number.
                            CfgDataSet.mapt_loopsRow[] mapt_loops =
                                (CfgDataSet.mapt_loopsRow[])ds.mapt_loops.Select("mapt_address = " + slaverow.address.ToString(),
                                                                                 "loop_number ASC");
                            subdev = 0;
                            for (int i = 0; i < mapt_loops.Length; i++)
                            {

                                subdev = mapt_loops[i].loop_number;
                                // For FEM_WATER devices, loops 2 and 3 are skipped, so no tree
                                // node is made for them.
                                if ((ZBUSBase.GetCodeByTypeStringP(slaverow.type) == DEVICES.FEM_WATER) && ((subdev == 2) || (subdev == 3))) continue;
                                // The child address appends the loop number as a low byte. For a
                                // device at 0x0512 and loop 1, addr is 0x051201.
                                UInt64 addr = (slaverow.address<<8) + subdev;
                                string sname = String.Format("{0}:{1}: {2}  {3}", 
                                    adapter, ZBUSBase.GetAddressString(addr), mapt_loops[i].text, ZBUSBase.GetTypeAStringByCodeP(ZBUSBase.GetCodeByTypeStringP(slaverow.type)));
                                MyNodeTree newnode = new MyNodeTree(sname, ZBUSBase.GetCodeByTypeStringP(slaverow.type));
                                newnode.Name = adapter.ToString() + ": " + addr.ToString();
                                newnode.Fulladr = addr;
                                    newnode.Devadr = slaverow.address;
                                    newnode.AdrA1 = subdev;
                                    newnode.AdrA0 = 0;
                                myNodeLst.Add(newnode);
                                subnode.Nodes.Add(newnode);
                                    
                                

                            }
                        } break;
                        // Pump-station devices get a control zone and work zones from ph_buns and
                        // buns_zones. Then one child per pump position is added, followed by the
                        // fixed input set from AddBunsInput.
                        case DEVICES.PUMP_STATION_6:
                        case DEVICES.PUMP_STATION_3:
                        {
                            string filterz = string.Format("buns_address = {0}", slaverow.address);

                            // Defaults to 4 and is replaced only when the loop reaches index 3.
                            // With PumpKol 3 the loop ends at index 2, so AddBunsInput then
                            // receives 4.
                            byte i1log = 4;
                            CfgDataSet.ph_bunsRow prow = ds.ph_buns.FindByaddress(slaverow.address);

                             // prow comes from FindByaddress. If no ph_buns row matches, reading
                             // prow.zone throws, and the catch below logs it before any pump
                             // children are made.
                             CfgDataSet.zones_fRow zonenamerow = ds.zones_f.FindBynumber(prow.zone);
                            if (zonenamerow != null) subnode.Add(prow.zone, Zone_Type_in_ModBus.Zone_Kontrol, zonenamerow.text);
                            else subnode.Add(prow.zone, Zone_Type_in_ModBus.Zone_Kontrol, "");



                            CfgDataSet.buns_zonesRow[] bunsonerows = (CfgDataSet.buns_zonesRow[])ds.buns_zones.Select(filterz);
                             foreach (CfgDataSet.buns_zonesRow onerow in bunsonerows)
                            {
                                zonenamerow = ds.zones_f.FindBynumber(onerow.zone);
                                if (zonenamerow != null) subnode.Add(onerow.zone, Zone_Type_in_ModBus.Zone_Work, zonenamerow.text);
                                else subnode.Add(onerow.zone, Zone_Type_in_ModBus.Zone_Work, "");
                            }

                            PUMP_STATION_MODE mode = PUMP_STATION_MODE.PSMODE_BASE;
                            // The pump configuration string picks the mode. The mode decides both
                            // the pump count and, through GetA1PRIVODBunc, each position's name
                            // and sub-address.
                            mode = ZBUSBase.GetPSModeCode(prow.pumpconfig);
                            string NameA1P = "";
                            byte addrbs = 0;
                            int PumpKol = 6;

                            subdev = 0;
                            // These two modes use 3 positions; every other mode uses 6.
                            if ((mode == PUMP_STATION_MODE.PSMODE_HALF_VALVE_ON_INPUT) ||
                                (mode == PUMP_STATION_MODE.PSMODE_HALF_BASE))
                                PumpKol = 3;
                            for (int i = 0; i < PumpKol; i++)
                            {

                                // Fills NameA1P and addrbs by reference for position i. Both are
                                // read immediately below to build the child's label and address.
                                StaticFunction.GetA1PRIVODBunc(mode, ref NameA1P, ref addrbs, i);
                                if (i == 3)
                                    i1log = addrbs;
                                // Same byte-append rule as the loops. addrbs becomes the low byte,
                                // and it is also printed in hexadecimal in the label through
                                // {3:x}.
                                UInt64 addr = (slaverow.address<<8) + addrbs;
                                string sname = String.Format("{0}:{1}:{2} {3:x} {4}",
                                    adapter, ZBUSBase.GetAddressString(addr), NameA1P,addrbs , ZBUSBase.GetTypeAStringByCodeP(ZBUSBase.GetCodeByTypeStringP(slaverow.type)));
                                MyNodeTree newnode = new MyNodeTree(sname, ZBUSBase.GetCodeByTypeStringP(slaverow.type));
                                newnode.Name = adapter.ToString() + ": " + addr.ToString();
                                newnode.Fulladr = addr;
                                newnode.Devadr = slaverow.address;
                                newnode.AdrA1 = addrbs;
                                newnode.AdrA0 = 0;
                                myNodeLst.Add(newnode);
                                
                                subnode.Nodes.Add(newnode);


                            }
                            /// теперь добавим входы в каждый бунс
                            AddBunsInput(adapter, slaverow, subnode,i1log);
                            

                        } break;
                        // Output modules get one child per ph_amout_io row, in io_num order. Each
                        // child carries its own work zones from modules_zones, and the module node
                        // itself gets no zones.
                        case DEVICES.PH_OUTPUT_VOLTAGE:
                        case DEVICES.PH_OUTPUT_RELAY:
                        {

                            CfgDataSet.ph_amout_ioRow[] amio_row = (CfgDataSet.ph_amout_ioRow[])ds.ph_amout_io.
                                Select("address = " + slaverow.address.ToString(),
                                                                                 "io_num ASC");

                            foreach (CfgDataSet.ph_amout_ioRow onerow in amio_row)
                            {

                                // Work zones are matched on both address and io_num, so each
                                // output lists only the zones bound to that output.
                                string filter = string.Format("address={0} AND io_num={1}",
                                                        onerow.address, onerow.io_num);
                                CfgDataSet.modules_zonesRow[] zonerows = (CfgDataSet.modules_zonesRow[])ds.modules_zones.Select(filter);
                                // The output number becomes the low address byte. For module
                                // 0x0305 and io_num 2, addr is 0x030502.
                                UInt64 addr = (slaverow.address<<8) + onerow.io_num;
                                string nodename = adapter.ToString() + ": " +
                                                                  ZBUSBase.GetAddressString(addr) + ": Выход " +
                                                                       onerow.io_num.ToString() + " " + ZBUSBase.GetTypeAStringByCodeP(ZBUSBase.GetCodeByTypeStringP(slaverow.type));
                                MyNodeTree newnode = new MyNodeTree(nodename, ZBUSBase.GetCodeByTypeStringP(slaverow.type));
                                newnode.Name = adapter.ToString() + ": " + addr.ToString();
                                if ((zonerows != null) && (zonerows.Length > 0))
                                {
                                    foreach (CfgDataSet.modules_zonesRow zonerow in zonerows)
                                    {

                                        CfgDataSet.zones_fRow zonenamerow = ds.zones_f.FindBynumber(zonerow.zone_number);
                                        if (zonenamerow != null) newnode.Add(zonerow.zone_number, Zone_Type_in_ModBus.Zone_Work, zonenamerow.text);
                                        else newnode.Add(zonerow.zone_number, Zone_Type_in_ModBus.Zone_Work, "");

                                    }


                                }
                                newnode.Fulladr = addr;
                                newnode.Devadr = slaverow.address;
                                newnode.AdrA1 = onerow.io_num;
                                myNodeLst.Add(newnode);
                                subnode.Nodes.Add(newnode);

                            }

                        } break;
                        // Input modules get one child per ph_amin_io row. Each child has exactly
                        // one control zone, taken from the row's zone column.
                        case DEVICES.PH_INPUT:
                        case DEVICES.PH_INPUT_CD:
                        {
                            CfgDataSet.ph_amin_ioRow[] amin_row = (CfgDataSet.ph_amin_ioRow[])ds.ph_amin_io.
                                Select("address = " + slaverow.address.ToString(),
                                                                                 "io_num ASC");
                            foreach (CfgDataSet.ph_amin_ioRow onerow in amin_row)
                            {

                                UInt64 addr = (slaverow.address<<8) + onerow.io_num;
                                string nodename = adapter.ToString() + ": " +
                                                                  ZBUSBase.GetAddressString(addr) + ": Вход " +
                                                                       onerow.io_num.ToString() + " " + ZBUSBase.GetTypeAStringByCodeP(ZBUSBase.GetCodeByTypeStringP(slaverow.type));
                                MyNodeTree newnode = new MyNodeTree(nodename, ZBUSBase.GetCodeByTypeStringP(slaverow.type));
                                newnode.Name = adapter.ToString() + ": " + addr.ToString();


                                CfgDataSet.zones_fRow zonenamerow = ds.zones_f.FindBynumber(onerow.zone);
                                if (zonenamerow != null) newnode.Add(onerow.zone, Zone_Type_in_ModBus.Zone_Kontrol, zonenamerow.text);
                                else newnode.Add(onerow.zone, Zone_Type_in_ModBus.Zone_Kontrol, "");

                                newnode.Fulladr = addr;
                                newnode.Devadr = slaverow.address;
                                newnode.AdrA1 = onerow.io_num;
                                myNodeLst.Add(newnode);
                                subnode.Nodes.Add(newnode);

                            }

                        } break;
                        case DEVICES.HOCHIKI_LC:
                        {
                            // A Hochiki loop controller gets one child per detector
                            // (hochiki_devices row, in hdev_adr order). Each detector gets its own
                            // inputs and outputs one level deeper.
                            CfgDataSet.hochiki_devicesRow[] hdev_row = (CfgDataSet.hochiki_devicesRow[])ds.hochiki_devices.
                                Select("lc_address = " + slaverow.address.ToString(),
                                                                                 "hdev_adr ASC");
                            foreach (CfgDataSet.hochiki_devicesRow onerow in hdev_row)
                            {

                                // Detector address = controller address << 8 + hdev_adr. For
                                // controller 0x0401 and detector 7 this gives 0x040107.
                                UInt64 addr = (slaverow.address<<8) + onerow.hdev_adr;
                                string nodename = adapter.ToString() + ": " +
                                                                  ZBUSBase.GetAddressString(addr) + ": Извещатель " +
                                                                       onerow.type;
                                MyNodeTree newnode = new MyNodeTree(nodename, ZBUSBase.GetCodeByTypeStringP(slaverow.type));

                                newnode.Name = adapter.ToString() + ": " + addr.ToString();

                                newnode.Fulladr = addr;
                                newnode.Devadr = slaverow.address;
                                // The detector number is narrowed to a byte here; both the
                                // detector node and its I/O children store it in AdrA1.
                                newnode.AdrA1 = (byte)onerow.hdev_adr;
                                
                                /// теперь добавим его входы и выходы


                                CfgDataSet.hochiki_ioRow[] hdev_ios =
                                    (CfgDataSet.hochiki_ioRow[])ds.hochiki_io.
                                    Select("lc_address = " + slaverow.address.ToString() + " AND hdev_adr = " + onerow.hdev_adr.ToString() , "io_number ASC");
                                foreach (CfgDataSet.hochiki_ioRow io_row in hdev_ios)
                                {
                                    // I/O address adds a third byte. For detector 0x040107 and
                                    // io_number 2 this gives 0x04010702.
                                    UInt64 addrio = (addr<<8) + io_row.io_number;
                                    MyNodeTree newcnode = null;
                                    // Inputs carry a single control zone from the row. Outputs
                                    // carry every work zone bound in hochiki_zones to the same
                                    // controller, detector and output number.
                                    if (io_row.isinput)
                                    {
                                        nodename = adapter.ToString() + ": " + ZBUSBase.GetAddressString(addrio) + ": Вход " +
                                                                        io_row.io_number + " извещателя " + onerow.type;
                                        newcnode = new MyNodeTree(nodename, ZBUSBase.GetCodeByTypeStringP(slaverow.type));
                                        CfgDataSet.zones_fRow zonenamerow = ds.zones_f.FindBynumber(io_row.zone);
                                        if (zonenamerow != null) newcnode.Add(io_row.zone, Zone_Type_in_ModBus.Zone_Kontrol, zonenamerow.text);
                                        else newcnode.Add(io_row.zone, Zone_Type_in_ModBus.Zone_Kontrol, "");
                                    }
                                    else
                                    {
                                        nodename = adapter.ToString() + ": " + ZBUSBase.GetAddressString(addrio) + ": Выход " +
                                                                        io_row.io_number + " извещателя " + onerow.type;
                                        newcnode = new MyNodeTree(nodename, ZBUSBase.GetCodeByTypeStringP(slaverow.type));
                                        string filter = string.Format("lc_address={0} AND hdev_adr={1} AND output={2}",
                                                        io_row.lc_address, io_row.hdev_adr, io_row.io_number);
                                        CfgDataSet.hochiki_zonesRow[] yones_row =
                                            (CfgDataSet.hochiki_zonesRow[])ds.hochiki_zones.Select(filter);
                                        if ((yones_row != null) && (yones_row.Length > 0))
                                            foreach (CfgDataSet.hochiki_zonesRow zrow in yones_row)
                                            {
                                                CfgDataSet.zones_fRow zonenamerow = ds.zones_f.FindBynumber(zrow.zone_number);
                                                if (zonenamerow != null) newcnode.Add(zrow.zone_number, Zone_Type_in_ModBus.Zone_Work, zonenamerow.text);
                                                else newcnode.Add(zrow.zone_number, Zone_Type_in_ModBus.Zone_Work, "");

                                            }
                                    }
                                    newcnode.Name = adapter.ToString() + ": " + addrio.ToString();
                                    newcnode.Fulladr = addrio;
                                    newcnode.Devadr = slaverow.address;
                                    newcnode.AdrA1 = (byte)onerow.hdev_adr;
                                    newcnode.AdrA0 = io_row.io_number;
                                    myNodeLst.Add(newcnode);
                                    newnode.Nodes.Add(newcnode);
                                }

                                // The detector is added to myNodeLst only after all its I/O
                                // children, so its children come before it in that flat list.
                                myNodeLst.Add(newnode);
                                subnode.Nodes.Add(newnode);
                            } // по извещателям

                        } break;
                        // These types add no type-specific children. Their device node is still
                        // created, recursed into and attached below.
                        case DEVICES.HOCHIKI_CM_ZA: break;
                        case DEVICES.PH_E_ROUTER: break;
                        case DEVICES.HOCHIKI_CD_CD_ZA: break;
                        case DEVICES.PDP8_PANEL: break;
                        case DEVICES.UNITEST_LC: break;
                        case DEVICES.MODBUS_ADAPTER_RW: break;
                        case DEVICES.PDP8_PANEL_URAN: break;
                            
                        case DEVICES.FEM_AUTONOMOUS: break;

                    }

                }
                catch (Exception e)
                {
                    PelreVikMain.AddException(e);
                }

            // Order: the node goes into myNodeLst, then the recursion fills it with nested
            // devices, and only then is it attached to parent.
            myNodeLst.Add(subnode);
            // Recurses with this device's own address, so its range is address << 8 to (address +
            // 1) << 8, exclusive at both ends.
            CreateSlaveNode(subnode, adapter, slaverow.address);
            parent.Nodes.Add(subnode);
                

            }    
        }
        /// <summary>
        /// Adds 14 fixed children to a pump-station node from a table of (devAdr, subdev) pairs.
        /// For indices 0 to 12 the address has two extra bytes, device address &lt;&lt; 16 + devAdr
        /// &lt;&lt; 8 + subdev. Index 13 stops after devAdr. Only index 0 depends on the caller,
        /// taking A1_17 as its devAdr.
        /// </summary>
        private void AddBunsInput(UInt64 adapter, CfgDataSet.devicesRow slaverow, MyNodeTree subnode,byte A1_17)
        {
            byte devAdr = 0;
            byte subdev = 0;
                                   for ( int i=0;i<14;i++)
                                    {
                                        switch (i)
                                        {
                                            case 0 : 
                                                devAdr = A1_17;
                                                subdev = 17;
                                                break ;
                                            case 1 : 
                                                devAdr = 7;
                                                subdev = 30;
                                                break;
                                            case 2 : 
                                                devAdr = 240;
                                                subdev = 30;
                                                break;
                                            case 3 : 
                                                devAdr = 7;
                                                subdev = 31;
                                                break;
                                            case 4 : 

                                                devAdr = 7;
                                                subdev = 32;
                                                break;
                                            case 5 : 

                                                devAdr = 7;
                                                subdev = 33;
                                                break;
                                            case 6 : 

                                                devAdr = 7;
                                                subdev = 34;
                                                break;
                                            case 7 : 

                                                devAdr = 7;
                                                subdev = 35;
                                                break;
                                            case 8 : 

                                                devAdr = 7;
                                                subdev = 36;
                                                break;
                                            case 9 : 
                                                devAdr = 240;
                                                subdev = 36;
                                                break;
                                            case 10 : 
                                                devAdr = 7;
                                                subdev = 37;
                                                break;
                                            case 11 : 
                                                devAdr = 240;
                                                subdev = 37;
                                                break;
                                            case 12 : 
                                                devAdr = 7;
                                                subdev = 53;
                                                break;
                                            case 13 : 
                                                devAdr = 240;
                                                subdev = 0;
                                                break;
                                        }
                                        // Worked example for i = 1 and device 0x0102: (0x0102 <<
                                        // 8) + 7 = 0x010207, then (0x010207 << 8) + 30 =
                                        // 0x0102071E. For i = 13 the result stays 0x0102F0.
                                        UInt64 addr = (slaverow.address<<8) + devAdr;
                                        if (i!=13) addr = (addr<<8) + subdev;
                                        // Label text: index 13 has no I/O text. Index 12 shows an
                                        // output numbered subdev − 40 (53 − 40 = 13). All other
                                        // indices show an input numbered by subdev.
                                        string sname = String.Format("{0}: {1}: {2} {3}",
                                             adapter, ZBUSBase.GetAddressString(addr),
                                             ( i==13) ? "" : ((i == 12) ? "Выход " +(subdev -40).ToString(): "Вход " + subdev.ToString()),
                                             ZBUSBase.GetTypeAStringByCodeP(ZBUSBase.GetCodeByTypeStringP(slaverow.type)));
                                        MyNodeTree newnode = new MyNodeTree(sname, ZBUSBase.GetCodeByTypeStringP(slaverow.type));
                                        newnode.Name = adapter.ToString() + ": " + addr.ToString();
                                        newnode.Fulladr = addr;
                                        newnode.Devadr = slaverow.address;
                                        newnode.AdrA1 = devAdr;
                                        // AdrA0 stores subdev even for index 13, where subdev is 0
                                        // and is not part of Fulladr.
                                        newnode.AdrA0 = subdev ;
                                       

                                        subnode.Nodes.Add(newnode);
                                        myNodeLst.Add(newnode);

                                    }

        }


        /// <summary>
        /// Builds the device tree once, when the form is first shown, and fills the event source
        /// list for PHE_C or PHE_E boards. It needs ds to be assigned beforehand.
        /// </summary>
        private void AddAllSelectRecordFprm_Load(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(String.Format("AddAllSelectRecordFprm_Load: - адрес {0} , адаптер {1} {2} порт {3}",
                DeviceAddress,ZBUSBase.GetAddressString(AdapterAddress),AdapterAddress,Port));
            CfgDataSet.devicesRow[] devicesRows = null;
            string filter = "";
            // Template for matching level_id against one value. Only "PH_PANEL_MATE" is
            // substituted below.
            const string andstr = "((level_id = '{0}') )";





            // Both filters accept top-level addresses 1 to 255. Without an adapter, rows whose
            // level_id is empty are chosen; with an adapter, rows whose level_id is PH_PANEL_MATE
            // are chosen.
            if (AdapterAddress == 0)
                filter = String.Format("(address < 256) AND (address > 0) AND (LEN(level_id) = 0 )");
            else filter = String.Format("(address < 256) AND (address > 0) AND " + andstr,
                                        "PH_PANEL_MATE");

            devicesRows = (CfgDataSet.devicesRow[])ds.devices.Select(filter);

            MyNodeTree node = null;
            string Head = "";
            // Adapter case: one root labelled with the adapter address and the MODBUS_ADAPTER_RW
            // type, with every matched panel row as a child subtree.
            if (AdapterAddress != 0)
            {

                Head = AdapterAddress.ToString() + ": : " +
                (ZBUSBase.GetTypeAStringByCodeP(DEVICES.MODBUS_ADAPTER_RW));
                // The adapter root is the only node built here whose ninth constructor argument is
                // true, and AddDevice_Click copies that argument into OpisDevice.Isadapter.
                node = new MyNodeTree(Head, AdapterAddress, AdapterAddress, 0, 0, 0, Zone_Type_in_ModBus.Zone_Not, "", true, DEVICES.MODBUS_ADAPTER_RW);
                node.Name = AdapterAddress.ToString();

                myNodeLst.Add(node);

                DevicesTreeViewSource.BeginUpdate();

                DevicesTreeViewSource.Nodes.Add(node);

                DevicesTreeViewSource.EndUpdate();
                foreach (CfgDataSet.devicesRow devicesRow in devicesRows)
                {

                    string name = AdapterAddress.ToString() + ": " +
                                       ZBUSBase.GetAddressString(devicesRow.address) + ": " +
                                       ZBUSBase.GetTypeAStringByCodeP(ZBUSBase.GetCodeByTypeStringP(devicesRow.type));


                    MyNodeTree subnode = new MyNodeTree(name, devicesRow.address, devicesRow.address, 0, 0, 0, Zone_Type_in_ModBus.Zone_Not, "", false, ZBUSBase.GetCodeByTypeStringP(devicesRow.type));



                    subnode.Name = AdapterAddress.ToString() + ": " + devicesRow.address.ToString();

                    myNodeLst.Add(subnode);
                    // The whole subtree is built before the panel node is attached to the adapter
                    // root.
                    CreateSlaveNode(subnode, AdapterAddress, devicesRow.address);
                    node.Nodes.Add(subnode);
                }

            }
            else// прямой ввод
            {
                // Direct case: only the first matched row becomes the root, and any further
                // top-level rows are not shown. With no rows, only a log line is written and the
                // tree stays empty.
                if ((devicesRows != null) && (devicesRows.Length > 0))
                {
                    string name = AdapterAddress.ToString() + ": " +
                                       ZBUSBase.GetAddressString(devicesRows[0].address) + ": " +
                                       ZBUSBase.GetTypeAStringByCodeP(ZBUSBase.GetCodeByTypeStringP(devicesRows[0].type));


                    node = new MyNodeTree(name, devicesRows[0].address, devicesRows[0].address, 0, 0, 0, Zone_Type_in_ModBus.Zone_Not, "", false, ZBUSBase.GetCodeByTypeStringP(devicesRows[0].type));



                    node.Name = AdapterAddress.ToString() + ": " + devicesRows[0].address.ToString();

                    myNodeLst.Add(node);
                    CreateSlaveNode(node, AdapterAddress, devicesRows[0].address);
                    DevicesTreeViewSource.BeginUpdate();
                    DevicesTreeViewSource.Nodes.Add(node);

                    DevicesTreeViewSource.EndUpdate();

                }
                else Log.Add("Устройств верхнего уровня нет");


            }
            if ((ZBUSBase.GetCodeByTypeStringP(BoardType) == DEVICES.PHE_C_PANEL) || (ZBUSBase.GetCodeByTypeStringP(BoardType) == DEVICES.PHE_E_PANEL))
            {
                // Each value of FIRE_EVENTABLE_ADAPTER is cast to NOTICES and listed by its notice
                // text. EventList is sorted, so display order follows the text, not the enum.
                Array ar = System.Enum.GetValues(typeof(FIRE_EVENTABLE_ADAPTER));
                for (int i = 0; i < ar.Length; i++)
                    EventList.Items.Add(ZBUSBase.GetNoticeStringByCode((NOTICES)ar.GetValue(i)));
            }
        }

        /// <summary>
        /// Keeps currNode in step with the tree selection. The cast holds because every node added
        /// to this tree is a MyNodeTree.
        /// </summary>
        private void DevicesTreeViewSource_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                
                currNode = (MyNodeTree)e.Node;

            }
        }
        #region Список устройств
        /// <summary>
        /// Linear search for the first entry whose Text equals proba under string.CompareTo, which
        /// is culture-sensitive. Returns its index, or −1 when none matches.
        /// </summary>
        private int FindName(List<OpisDevice> lst, String proba)
        {
            int res = -1;
            for (int i = 0; i < lst.Count; i++)
            {
                OpisDevice test = lst[i];
                if (test.Text.CompareTo(proba) == 0) { res = i; break; }

            }
            return res;
        }
        /// <summary>
        /// Copies the selected tree node into an OpisDevice and adds it only if BinarySearch with
        /// SortByName finds no equal entry. Re-sorting after each Add keeps the list valid for the
        /// next search. The list box gets the new text appended at the end, so its order can differ
        /// from deviceLst until SortDevicesLst_Click rebuilds it.
        /// </summary>
        private void AddDevice_Click(object sender, EventArgs e)
        {
            if (currNode != null)
            {

                OpisDevice device = new OpisDevice(currNode.Fulladr, currNode.Devadr, currNode.AdrA1, currNode.AdrA0,
                    currNode.Name, currNode.Text, currNode.Isadapter, currNode.TypDevice);
                if (deviceLst != null)
                {   
                    if (deviceLst.BinarySearch(device, OpisDevice.SortByName) < 0)
                    {

                        deviceLst.Add(device);
                        deviceLst.Sort(OpisDevice.SortByName);
                        DeviceListBox.BeginUpdate();
                        DeviceListBox.Items.Add(device.Text);
                        DeviceListBox.EndUpdate();

                    }

                }

            }

        }
        /// <summary>
        /// After confirmation, removes the selected list-box entry and the first deviceLst entry
        /// with the same Text. The two are matched by text because their orders can differ. If no
        /// text matches, neither is removed.
        /// </summary>
        private void DelDevice_Click(object sender, EventArgs e)
        {
            if ((DeviceListBox.SelectedIndex >= 0) && (DeviceListBox.SelectedIndex < DeviceListBox.Items.Count))
            {

                if (MessageBox.Show("Удалить устройство ?", "Подтверждение", MessageBoxButtons.OKCancel,
                  MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {


                    int inlst = FindName(deviceLst, (string)DeviceListBox.Items[DeviceListBox.SelectedIndex]);
                    if (inlst >= 0)
                    {
                        deviceLst.RemoveAt(inlst);
                        DeviceListBox.Items.RemoveAt(DeviceListBox.SelectedIndex);
                    }

                }
            }
        }
        /// <summary>
        /// Empties both the list and its display, but only after OK in the confirmation box.
        /// </summary>
        private void ClearDeviceList_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Очистить список устройств ?", "Подтверждение", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                deviceLst.Clear();
                DeviceListBox.Items.Clear();
            }
        }
        /// <summary>
        /// Writes both lists into a new OpisDataSet: one DeviceLst row per device, with the type
        /// code narrowed to a byte, and one EventCode row per event. A null or empty file name from
        /// the dialog ends the method without writing.
        /// </summary>
        private void SaveDeviceList_Click(object sender, EventArgs e)
        {
            OpisDataSet opisds = new OpisDataSet();
            for (int i = 0; i < deviceLst.Count; i++)
            {
                OpisDataSet.DeviceLstRow newrow = opisds.DeviceLst.NewDeviceLstRow();
                newrow.isadapter = deviceLst[i].Isadapter;
                newrow.A0 = deviceLst[i].AdrA0;
                newrow.A1 = deviceLst[i].AdrA1;
                newrow.dev_address = deviceLst[i].Devadr;
                newrow.fulladress = deviceLst[i].Fulladr;
                newrow.name = deviceLst[i].Name;
                newrow.text = deviceLst[i].Text;
                newrow.devtypes = (byte)deviceLst[i].TypDevice;

                opisds.DeviceLst.AddDeviceLstRow(newrow);

            }
            for (int i = 0; i < eventLst.Count; i++)
            {
                OpisDataSet.EventCodeRow newrow = opisds.EventCode.NewEventCodeRow();
                newrow.code = eventLst[i];
                opisds.EventCode.AddEventCodeRow(newrow);
            }
            // Marks every row as unchanged. WriteXml then writes the current values without any
            // change-tracking state.
            opisds.AcceptChanges();
            String fname = MainForm.GetTargetFileNameFromUser("xml");
            if (fname == null) return;
            if (fname == "") return;
            opisds.WriteXml(fname);
        }

        /// <summary>
        /// Merges a saved XML file into the current lists instead of replacing them. Codes and
        /// devices already present are kept, and duplicates are skipped. A read or cast error is
        /// logged, and entries merged before it stay.
        /// </summary>
        private void LoadDeviceList_Click(object sender, EventArgs e)
        {
            OpisDataSet opisds = new OpisDataSet();

            String filename = MainForm.GetSourceFileNameFromUser();
            if ((filename == null) || (filename == "")) return;

            try
            {
                opisds.ReadXml(filename);
                OpisDataSet.EventCodeRow[] cds = ( opisds.EventCode.Select() as OpisDataSet.EventCodeRow[]);
                OpisDataSet.DeviceLstRow[] lstrows = ( opisds.DeviceLst.Select() as OpisDataSet.DeviceLstRow[]);
                


                foreach (OpisDataSet.EventCodeRow i in cds)
                {
                    // Contains skips codes already chosen, so loading the same file twice adds
                    // nothing new.
                    if (!eventLst.Contains(i.code))
                    {
                        eventLst.Add(i.code);
                        EventlistBox.BeginUpdate();
                        EventlistBox.Items.Add(ZBUSBase.GetNoticeStringByCode((NOTICES)i.code));
                        EventlistBox.EndUpdate();
                    }
                }
                foreach (OpisDataSet.DeviceLstRow i in lstrows)
                {
                    OpisDevice myrow = new OpisDevice(i.fulladress, i.dev_address, i.A1, i.A0, i.name, i.text, i.isadapter, (DEVICES)i.devtypes);
                    // Duplicate detection uses List.Contains, so it depends on how OpisDevice
                    // defines equality, not on SortByName.
                    if (!deviceLst.Contains(myrow))
                    {
                        deviceLst.Add(myrow);
                      DeviceListBox.BeginUpdate();
                        DeviceListBox.Items.Add(myrow.Text);
                        DeviceListBox.EndUpdate();    
                    }
                    // Sorting inside the loop restores the SortByName order after every row, which
                    // BinarySearch in the add handlers relies on.
                    deviceLst.Sort(OpisDevice.SortByName);
                }
            }
            catch (Exception rr)
            {
                PelreVikMain.AddException(rr);
            }
        }
        #endregion

        #region Список событий
        /// <summary>
        /// EventList shows notice text, so the selected string is converted back to its code and
        /// stored in currEvent for AddEvent_Click.
        /// </summary>
        private void EventList_SelectedIndexChanged(object sender, EventArgs e)
        {
           currEvent = (int)ZBUSBase.GetCodeByNoticeString((string)EventList.Items[EventList.SelectedIndex]);
            

        }

        /// <summary>
        /// Adds the last selected code once. Zero is treated as no selection, and codes already in
        /// eventLst are ignored.
        /// </summary>
        private void AddEvent_Click(object sender, EventArgs e)
        {
            if ((currEvent != 0) && (!eventLst.Contains(currEvent)))
            {
                eventLst.Add(currEvent);
                EventlistBox.BeginUpdate();
                EventlistBox.Items.Add(ZBUSBase.GetNoticeStringByCode((NOTICES)currEvent));
                EventlistBox.EndUpdate();
            }
        }

        /// <summary>
        /// Converts the selected text back to a code and, after confirmation, removes it from both
        /// eventLst and the list box. If the code is not in eventLst, nothing is removed.
        /// </summary>
        private void DelEvent_Click(object sender, EventArgs e)
        {
            if ((EventlistBox.SelectedIndex >= 0) && (EventlistBox.SelectedIndex < EventlistBox.Items.Count))
            {
                if (MessageBox.Show("Удалить событие ?", "Подтверждение", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {     
                    currEvent = (int)ZBUSBase.GetCodeByNoticeString((string)EventlistBox.Items[EventlistBox.SelectedIndex]);
                    if (eventLst.Contains(currEvent))
                    {
                        eventLst.Remove(currEvent);
                        EventlistBox.Items.RemoveAt(EventlistBox.SelectedIndex);
                        
                    }
                }
            }
           
        }
        private void ClearEventList_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Очистить список событий ?", "Подтверждение", MessageBoxButtons.OKCancel,
             MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                eventLst.Clear();
                EventlistBox.Items.Clear();
            }
        }
        #endregion


        #region Загрузка и сохраненине в XML файле
        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {

        }


        #endregion







        /// <summary>
        /// Splits deviceLst into pump-station devices (PUMP_STATION_6 or PUMP_STATION_3) and all
        /// others. If both groups are present, the smaller one is returned as the wrongly chosen
        /// devices. On a tie, the non-pump group is returned. Example: 5 others and 2 pumps returns
        /// the 2 pumps. An empty or unmixed list returns an empty list and writes a log entry.
        /// </summary>
        private List<OpisDevice>  FindOpisDeviceType()
        {

            List<OpisDevice> listA = new List<OpisDevice>();
            List<OpisDevice> listP = new List<OpisDevice>();
            List<OpisDevice> erors = new List<OpisDevice>();
            DEVICES type = DEVICES.UNKNOWN;
            if (deviceLst != null)
                if (deviceLst.Count > 0)
                {
                    for (int i = 0; i < deviceLst.Count; i++)
                    {
                       type =  deviceLst[i].TypDevice;
                        if (type == DEVICES.PUMP_STATION_6 || type == DEVICES.PUMP_STATION_3)                            
                          listP.Add(deviceLst[i]);                            
                         
                        else
                            listA.Add(deviceLst[i]);                         
                    }
                    if (listA.Count > 0 && listP.Count > 0)
                    {
                        if (listA.Count > listP.Count) erors = listP;
                        else erors = listA;
                    }


                }
            if (listA.Count == 0 || listP.Count == 0) PelreVikMain.AddUserLogEntry(String.Format(
                "FindOpisDeviceType-> смешения типов нет"));
            return erors;
        }
        /// <summary>
        /// Checks run in order, and any failing check sets DialogResult to None so the form stays
        /// open. First, mixed device kinds are rejected outright. Next, an empty events × devices
        /// product asks whether to leave. Last, the total row count is compared with the limit.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            List<OpisDevice> Err;
            Err = FindOpisDeviceType();
            if (Err.Count > 0)
            {
                StringBuilder logText = new StringBuilder(String.Format("В конфигурации присутствует " +
                " смешение типов устройств число " +
                " ошибочно выбранных : {0}", Err.Count));
                // The Err.Count argument has no placeholder in these two format strings, so it is
                // ignored. strB2 ends up as a list like "- ( <a> ,<b> )".
                StringBuilder strB1 = new StringBuilder(String.Format("- их список ", Err.Count));
                StringBuilder strB2 = new StringBuilder(String.Format("-  ( ", Err.Count));
                PelreVikMain.AddUserLogEntry(logText.ToString());

                for (int i = 0; i < Err.Count; i++)
                {
                    if (i != Err.Count - 1)
                        strB2.AppendFormat("<{0}> ,", Err[i].Text);
                    else strB2.AppendFormat("<{0}> )", Err[i].Text);
                }
                PelreVikMain.AddUserLogEntry(strB1.ToString());
                PelreVikMain.AddUserLogEntry(strB2.ToString());
                logText.Append(strB1.ToString());
                logText.Append(strB2.ToString());

                MessageBox.Show(logText.ToString(), "Предупреждение", MessageBoxButtons.OK,
                              MessageBoxIcon.Warning);

                // OkButton has no DialogResult of its own (under Mono a button's DialogResult closes
                // the form before this handler runs), so the form stays open unless OK is set below.
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            // The product is zero when either list is empty. Answering Yes sets OK but does not
            // return, so the limit check below still runs, with the total equal to
            // kolNotEmptyInParent.
            if ((eventLst.Count * deviceLst.Count) == 0)
            {
                if (MessageBox.Show("Имеются ненастроенные параметры. Выйти ? ",
                    "Предупреждение", MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                {
                    PelreVikMain.AddUserLogEntry(String.Format("AddAllSelectRecordForm: было {0} хотим добавить {1} ={2} *{3}",
                             kolNotEmptyInParent,
                             0,
                             eventLst.Count,
                             deviceLst.Count));
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
                else DialogResult = System.Windows.Forms.DialogResult.OK;
            }


            // Example: 10 existing rows, 3 events and 4 devices give 10 + 3 × 4 = 22, which is
            // compared with MaxStateAdressString − MaxStateAdressStringOther.
            Int64 totalRowCount = kolNotEmptyInParent + eventLst.Count * deviceLst.Count;
            
            // Going over the limit still returns OK if the user accepts. Adding only as many rows
            // as fit is left to the caller.
            if (totalRowCount > (ZBUSBase.MaxStateAdressString - MaxStateAdressStringOther))
            {
                if (MessageBox.Show("Число событий, которые должны быть добавлены"+
                    " с учетом уже имею.щихся в таблице превысит максимально возможное. Добавить возможное ?", "Предупреждение", MessageBoxButtons.OKCancel,
                      MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
                {
                    PelreVikMain.AddUserLogEntry(String.Format("AddAllSelectRecordForm: было {0} хотим добавить {1} ={2} *{3}",
                        kolNotEmptyInParent,
                        totalRowCount,       
                        eventLst.Count,
                        deviceLst.Count));
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
                else DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #region Сортировка
        /// <summary>
        /// deviceLst is already kept in SortByName order, so rebuilding the list box from it is
        /// enough to sort the display.
        /// </summary>
        private void SortDevicesLst_Click(object sender, EventArgs e)
        {

            DeviceListBox.Items.Clear();
            for (int i = 0; i < deviceLst.Count; i++)
            {
                DeviceListBox.Items.Add(deviceLst[i].Text);
            }
        }

        private void SortEventLst_Click(object sender, EventArgs e)
        {
           
        }

        #endregion

        /// <summary>
        /// Splits address into register and offset in base 16 and, after OK in the dialog, rebuilds
        /// it as reg × 16 + offset. Example: 37 becomes reg 2 and offset 5, and back to 37. The log
        /// shows the result in hexadecimal and decimal.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            int reg = (int)address/16;
            int offset = (int)address%16;
            ChangeAdressOffset frm = new ChangeAdressOffset(reg, offset, -1);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                address = (UInt64)frm.reg * 16 + (UInt64)frm.offset;
                Numberbox.Enabled = true;
                Numberbox.Text = StaticFunction.FormStringAddressM (address);
                Numberbox.Enabled = false;
                PelreVikMain.AddUserLogEntry(String.Format
                    ("AddAllSelectRecordForm : Изменение смещения {0} {1} address {2:x} {3}",
                    frm.reg, frm.offset, address, address));
            }
            else
                PelreVikMain.AddUserLogEntry(String.Format("AddAllSelectRecordForm : Отказ от изменение смещения "));

        }



        private void panel10_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Opens ZoneDeviceTreeForm only when Zone_all has entries. The child form gets a copy of
        /// ds (DataSet.Copy copies schema and data), so its queries cannot change this form's data.
        /// Devices it returns are merged with the same BinarySearch, Add and Sort steps as
        /// AddDevice_Click.
        /// </summary>
        private void FindDeviceForZone_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(String.Format("AddAllSelectRecordForm (FindDeviceForZone_Clic): "));
            if (Zone_all.Count > 0)
            {
                ZoneDeviceTreeForm frm = new ZoneDeviceTreeForm(this);
                frm.ds = (CfgDataSet)ds.Copy();
                frm.AdapterAddress = AdapterAddress;
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    PelreVikMain.AddUserLogEntry(String.Format("AddAllSelectRecordForm (FindDeviceForZone_Clic): Отказ от добавления адресов устройств"));
                }
                else
                {
                    PelreVikMain.AddUserLogEntry(String.Format("AddAllSelectRecordForm (FindDeviceForZone_Clic):  добавление адресов в список"));
                    if (frm.SelectdevLst.Count > 0)
                    {
                            foreach(OpisDevice device in frm.SelectdevLst)
                            {
                                   if (deviceLst != null)
                    {   
                    if (deviceLst.BinarySearch(device, OpisDevice.SortByName) < 0)
                    {

                        deviceLst.Add(device);
                        deviceLst.Sort(OpisDevice.SortByName);

                                    DeviceListBox.BeginUpdate();
                                    DeviceListBox.Items.Add(device.Text);
                                    DeviceListBox.EndUpdate();
                                    }
                                    
                        }
                            }


                        
                    }
                }
            }
            else
            {
                MessageBox.Show("Список зон пуст", "Ошибка", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            DevicesTreeViewSource.CollapseAll();    
        }

        private void button5_Click(object sender, EventArgs e)
        {
            DevicesTreeViewSource.ExpandAll();      
        }

        /// <summary>
        /// KeyPreview is true, so the form receives these keys before the focused control. Space
        /// adds the selected tree node, and Delete removes the selected device entry.
        /// </summary>
        private void AddAllSelectRecordForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Space :
                    AddDevice_Click(sender, e);
                    break;
                case Keys.Delete :
                    DelDevice_Click(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Designer container for components. It stays null here because InitializeComponent
        /// creates none, so the check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets Form release the
        /// controls and the window handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and lays out the nested docked panels: the source tree and event
        /// list on the left, the buttons in the middle, and the chosen-device and chosen-event
        /// lists on the right. It wires each button and list to its handler. CloseButton carries
        /// DialogResult.Cancel, so it closes the form without any handler, while OkButton has none.
        /// It also sets KeyPreview and hooks Load and KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.FindDeviceForZone = new System.Windows.Forms.Button();
            this.DelDevice = new System.Windows.Forms.Button();
            this.AddDevice = new System.Windows.Forms.Button();
            this.ClearDeviceList = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.Numberbox = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.SortDevicesLst = new System.Windows.Forms.Button();
            this.LoadDeviceList = new System.Windows.Forms.Button();
            this.SaveDeviceList = new System.Windows.Forms.Button();
            this.panel11 = new System.Windows.Forms.Panel();
            this.SortEventLst = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.ClearEventList = new System.Windows.Forms.Button();
            this.AddEvent = new System.Windows.Forms.Button();
            this.DelEvent = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.DeviceListBox = new System.Windows.Forms.ListBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.EventlistBox = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.DevicesTreeViewSource = new System.Windows.Forms.TreeView();
            this.panel8 = new System.Windows.Forms.Panel();
            this.EventList = new System.Windows.Forms.ListBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.OkButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.panel14.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.panel4);
            this.panel14.Controls.Add(this.panel5);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(825, 657);
            this.panel14.TabIndex = 5;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel7);
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(825, 628);
            this.panel4.TabIndex = 26;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.panel13);
            this.panel7.Controls.Add(this.panel2);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(367, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(458, 628);
            this.panel7.TabIndex = 26;
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.panel10);
            this.panel13.Controls.Add(this.panel11);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(100, 628);
            this.panel13.TabIndex = 21;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.button5);
            this.panel10.Controls.Add(this.button4);
            this.panel10.Controls.Add(this.FindDeviceForZone);
            this.panel10.Controls.Add(this.DelDevice);
            this.panel10.Controls.Add(this.AddDevice);
            this.panel10.Controls.Add(this.ClearDeviceList);
            this.panel10.Controls.Add(this.label2);
            this.panel10.Controls.Add(this.Numberbox);
            this.panel10.Controls.Add(this.button3);
            this.panel10.Controls.Add(this.SortDevicesLst);
            this.panel10.Controls.Add(this.LoadDeviceList);
            this.panel10.Controls.Add(this.SaveDeviceList);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 0);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(100, 365);
            this.panel10.TabIndex = 26;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(6, 334);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(75, 23);
            this.button5.TabIndex = 26;
            this.button5.Text = "Развернуть";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(6, 307);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 25;
            this.button4.Text = "Свернуть";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // FindDeviceForZone
            // 
            this.FindDeviceForZone.Location = new System.Drawing.Point(6, 259);
            this.FindDeviceForZone.Name = "FindDeviceForZone";
            this.FindDeviceForZone.Size = new System.Drawing.Size(75, 23);
            this.FindDeviceForZone.TabIndex = 24;
            this.FindDeviceForZone.Text = "Зона";
            this.FindDeviceForZone.UseVisualStyleBackColor = true;
            this.FindDeviceForZone.Click += new System.EventHandler(this.FindDeviceForZone_Click);
            // 
            // DelDevice
            // 
            this.DelDevice.Location = new System.Drawing.Point(6, 224);
            this.DelDevice.Name = "DelDevice";
            this.DelDevice.Size = new System.Drawing.Size(75, 23);
            this.DelDevice.TabIndex = 10;
            this.DelDevice.Text = "<=";
            this.DelDevice.UseVisualStyleBackColor = true;
            this.DelDevice.Click += new System.EventHandler(this.DelDevice_Click);
            // 
            // AddDevice
            // 
            this.AddDevice.Location = new System.Drawing.Point(6, 195);
            this.AddDevice.Name = "AddDevice";
            this.AddDevice.Size = new System.Drawing.Size(75, 23);
            this.AddDevice.TabIndex = 9;
            this.AddDevice.Text = "=>";
            this.AddDevice.UseVisualStyleBackColor = true;
            this.AddDevice.Click += new System.EventHandler(this.AddDevice_Click);
            // 
            // ClearDeviceList
            // 
            this.ClearDeviceList.Location = new System.Drawing.Point(6, 166);
            this.ClearDeviceList.Name = "ClearDeviceList";
            this.ClearDeviceList.Size = new System.Drawing.Size(75, 23);
            this.ClearDeviceList.TabIndex = 13;
            this.ClearDeviceList.Text = "Очистить";
            this.ClearDeviceList.UseVisualStyleBackColor = true;
            this.ClearDeviceList.Click += new System.EventHandler(this.ClearDeviceList_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Смещение";
            // 
            // Numberbox
            // 
            this.Numberbox.Enabled = false;
            this.Numberbox.Location = new System.Drawing.Point(3, 22);
            this.Numberbox.Name = "Numberbox";
            this.Numberbox.ReadOnly = true;
            this.Numberbox.Size = new System.Drawing.Size(95, 20);
            this.Numberbox.TabIndex = 22;
            this.Numberbox.TabStop = false;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(6, 50);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 23;
            this.button3.Text = "Задать";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // SortDevicesLst
            // 
            this.SortDevicesLst.Location = new System.Drawing.Point(6, 79);
            this.SortDevicesLst.Name = "SortDevicesLst";
            this.SortDevicesLst.Size = new System.Drawing.Size(75, 23);
            this.SortDevicesLst.TabIndex = 19;
            this.SortDevicesLst.Text = "Сортировка";
            this.SortDevicesLst.UseVisualStyleBackColor = true;
            this.SortDevicesLst.Click += new System.EventHandler(this.SortDevicesLst_Click);
            // 
            // LoadDeviceList
            // 
            this.LoadDeviceList.Location = new System.Drawing.Point(6, 108);
            this.LoadDeviceList.Name = "LoadDeviceList";
            this.LoadDeviceList.Size = new System.Drawing.Size(75, 23);
            this.LoadDeviceList.TabIndex = 16;
            this.LoadDeviceList.Text = "Загрузить";
            this.LoadDeviceList.UseVisualStyleBackColor = true;
            this.LoadDeviceList.Click += new System.EventHandler(this.LoadDeviceList_Click);
            // 
            // SaveDeviceList
            // 
            this.SaveDeviceList.Location = new System.Drawing.Point(6, 137);
            this.SaveDeviceList.Name = "SaveDeviceList";
            this.SaveDeviceList.Size = new System.Drawing.Size(75, 23);
            this.SaveDeviceList.TabIndex = 15;
            this.SaveDeviceList.Text = "Сохранить";
            this.SaveDeviceList.UseVisualStyleBackColor = true;
            this.SaveDeviceList.Click += new System.EventHandler(this.SaveDeviceList_Click);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.SortEventLst);
            this.panel11.Controls.Add(this.button1);
            this.panel11.Controls.Add(this.button2);
            this.panel11.Controls.Add(this.ClearEventList);
            this.panel11.Controls.Add(this.AddEvent);
            this.panel11.Controls.Add(this.DelEvent);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel11.Location = new System.Drawing.Point(0, 368);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(100, 260);
            this.panel11.TabIndex = 27;
            // 
            // SortEventLst
            // 
            this.SortEventLst.Enabled = false;
            this.SortEventLst.Location = new System.Drawing.Point(13, 3);
            this.SortEventLst.Name = "SortEventLst";
            this.SortEventLst.Size = new System.Drawing.Size(70, 23);
            this.SortEventLst.TabIndex = 20;
            this.SortEventLst.Text = "Сортировка";
            this.SortEventLst.UseVisualStyleBackColor = true;
            this.SortEventLst.Visible = false;
            this.SortEventLst.Click += new System.EventHandler(this.SortEventLst_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(13, 59);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 23);
            this.button1.TabIndex = 17;
            this.button1.Text = "Сохранить";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(13, 31);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(70, 23);
            this.button2.TabIndex = 18;
            this.button2.Text = "Загрузить";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ClearEventList
            // 
            this.ClearEventList.Location = new System.Drawing.Point(13, 87);
            this.ClearEventList.Name = "ClearEventList";
            this.ClearEventList.Size = new System.Drawing.Size(70, 23);
            this.ClearEventList.TabIndex = 14;
            this.ClearEventList.Text = "Очистить";
            this.ClearEventList.UseVisualStyleBackColor = true;
            this.ClearEventList.Click += new System.EventHandler(this.ClearEventList_Click);
            // 
            // AddEvent
            // 
            this.AddEvent.Location = new System.Drawing.Point(13, 115);
            this.AddEvent.Name = "AddEvent";
            this.AddEvent.Size = new System.Drawing.Size(70, 23);
            this.AddEvent.TabIndex = 11;
            this.AddEvent.Text = "=>";
            this.AddEvent.UseVisualStyleBackColor = true;
            this.AddEvent.Click += new System.EventHandler(this.AddEvent_Click);
            // 
            // DelEvent
            // 
            this.DelEvent.Location = new System.Drawing.Point(13, 143);
            this.DelEvent.Name = "DelEvent";
            this.DelEvent.Size = new System.Drawing.Size(70, 23);
            this.DelEvent.TabIndex = 12;
            this.DelEvent.Text = "<=";
            this.DelEvent.UseVisualStyleBackColor = true;
            this.DelEvent.Click += new System.EventHandler(this.DelEvent_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel12);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(108, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(350, 628);
            this.panel2.TabIndex = 25;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.DeviceListBox);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(350, 368);
            this.panel3.TabIndex = 28;
            // 
            // DeviceListBox
            // 
            this.DeviceListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DeviceListBox.FormattingEnabled = true;
            this.DeviceListBox.Location = new System.Drawing.Point(0, 0);
            this.DeviceListBox.Name = "DeviceListBox";
            this.DeviceListBox.ScrollAlwaysVisible = true;
            this.DeviceListBox.Size = new System.Drawing.Size(350, 368);
            this.DeviceListBox.TabIndex = 8;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.EventlistBox);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel12.Location = new System.Drawing.Point(0, 368);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(350, 260);
            this.panel12.TabIndex = 27;
            // 
            // EventlistBox
            // 
            this.EventlistBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EventlistBox.FormattingEnabled = true;
            this.EventlistBox.Location = new System.Drawing.Point(0, 0);
            this.EventlistBox.Name = "EventlistBox";
            this.EventlistBox.ScrollAlwaysVisible = true;
            this.EventlistBox.Size = new System.Drawing.Size(350, 260);
            this.EventlistBox.Sorted = true;
            this.EventlistBox.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel9);
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(825, 628);
            this.panel1.TabIndex = 24;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.DevicesTreeViewSource);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(0, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(825, 368);
            this.panel9.TabIndex = 6;
            // 
            // DevicesTreeViewSource
            // 
            this.DevicesTreeViewSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DevicesTreeViewSource.FullRowSelect = true;
            this.DevicesTreeViewSource.HideSelection = false;
            this.DevicesTreeViewSource.Location = new System.Drawing.Point(0, 0);
            this.DevicesTreeViewSource.Name = "DevicesTreeViewSource";
            this.DevicesTreeViewSource.Size = new System.Drawing.Size(825, 368);
            this.DevicesTreeViewSource.TabIndex = 1;
            this.DevicesTreeViewSource.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DevicesTreeViewSource_AfterSelect);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.EventList);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(0, 368);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(825, 260);
            this.panel8.TabIndex = 5;
            // 
            // EventList
            // 
            this.EventList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EventList.FormattingEnabled = true;
            this.EventList.Location = new System.Drawing.Point(0, 0);
            this.EventList.Name = "EventList";
            this.EventList.ScrollAlwaysVisible = true;
            this.EventList.Size = new System.Drawing.Size(825, 260);
            this.EventList.Sorted = true;
            this.EventList.TabIndex = 4;
            this.EventList.SelectedIndexChanged += new System.EventHandler(this.EventList_SelectedIndexChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label1);
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 628);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(825, 29);
            this.panel5.TabIndex = 25;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(457, 26);
            this.label1.TabIndex = 2;
            this.label1.Text = "В левых списках выбрать требуемые устройства и  выбрать требуемые события и перенести их в правые, нажать кнопку OK";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.OkButton);
            this.panel6.Controls.Add(this.CloseButton);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(647, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(178, 29);
            this.panel6.TabIndex = 0;
            // 
            // OkButton
            // 
            this.OkButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.OkButton.Location = new System.Drawing.Point(0, 0);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(81, 29);
            this.OkButton.TabIndex = 6;
            this.OkButton.Text = "ОК";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.CloseButton.Location = new System.Drawing.Point(98, 0);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(80, 29);
            this.CloseButton.TabIndex = 7;
            this.CloseButton.Text = "Отмена";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // AddAllSelectRecordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(825, 657);
            this.Controls.Add(this.panel14);
            this.KeyPreview = true;
            this.Name = "AddAllSelectRecordForm";
            this.Text = "Обобщенный ввод данных";
            this.Load += new System.EventHandler(this.AddAllSelectRecordFprm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AddAllSelectRecordForm_KeyDown);
            this.panel14.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Control fields assigned by InitializeComponent. Handlers above read
        /// DevicesTreeViewSource, EventList, DeviceListBox, EventlistBox and Numberbox by these
        /// names.
        /// </summary>
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Button DelDevice;
        private System.Windows.Forms.Button AddDevice;
        private System.Windows.Forms.Button ClearDeviceList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox Numberbox;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button SortDevicesLst;
        private System.Windows.Forms.Button LoadDeviceList;
        private System.Windows.Forms.Button SaveDeviceList;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Button SortEventLst;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button ClearEventList;
        private System.Windows.Forms.Button AddEvent;
        private System.Windows.Forms.Button DelEvent;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ListBox DeviceListBox;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.ListBox EventlistBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.TreeView DevicesTreeViewSource;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.ListBox EventList;
        private System.Windows.Forms.Button FindDeviceForZone;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
    }


}
