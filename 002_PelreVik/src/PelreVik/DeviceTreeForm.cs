/*
 * Shows the configured network devices from a CfgDataSet as a tree and lets the user pick one
 * device or sub-address plus one of its zones. Before showing the form, the caller sets ds,
 * AdapterAddress, sel_dev_address and sel_adapter, and may set currNewnode. The Load handler then
 * reads the top-level devices, adds an adapter root if there is one, and calls CreateSlaveNode.
 * That method recurses through child addresses and, for each device type, adds sub-address nodes
 * with control and work zones. New nodes are checked with isCurrNode so the requested node can be
 * selected and its branch expanded. Selecting a node fills the public sel_* fields and ZoneList,
 * and the caller reads these fields after the dialog closes.
 */
using System;
using System.Windows.Forms;
using System.Text;
using Fenralin.Logging;

namespace PelreVik
{
    public partial class DeviceTreeForm : Form
    {
        /// <summary>
        /// Shared "not set" text. InitializeComponent uses it as the caption of the NotAddress
        /// button, and Load puts it into sel_zone_number until a zone is chosen.
        /// </summary>
        const string NotDefineString = "Не задано";
        /// <summary>
        /// Rewritten in AfterSelect from the text after the first colon of the node's Name. For a
        /// Name like "3: 1298" it becomes " 1298", with the leading space. For the adapter root,
        /// whose Name has no colon, it is AdapterAddress as text.
        /// </summary>
        public string sel_address = "";     //выбранный адрес, задается из под верхнего уровня
        /// <summary>
        /// Only written to the Load log line here, and set to 0 by the NotAddress button.
        /// </summary>
        public int num_sel_zon = 0;

        /// <summary>
        /// Zero means no adapter. Load then takes top-level devices with an empty level_id and
        /// shows only the first one as the root. A nonzero value adds an adapter root with the
        /// PH_PANEL_MATE devices under it, and it prefixes every node Name and label.
        /// </summary>
        public ulong AdapterAddress = 0;
        public int PlusNot = 0;

        /// <summary>
        /// Display lines of the selected node's zones, in the same order as the ZoneList items. It
        /// is null when the node has no zones, which lets the list handler tell "no zones" apart
        /// from "zones but none chosen".
        /// </summary>
        private String[] temp_zon_arr = null;

        /// <summary>
        /// Must be assigned before the form loads, because Load and CreateSlaveNode query its
        /// tables directly.
        /// </summary>
        public CfgDataSet ds;

        /// <summary>
        /// On entry, the full address to preselect, compared by isCurrNode together with
        /// sel_adapter. After a selection it holds the chosen node's Fulladr, and NotAddress sets
        /// it to 0.
        /// </summary>
        public ulong sel_dev_address;

        /// <summary>
        /// Tells the adapter root apart from a device with the same numeric address, because
        /// isCurrNode requires both the address and this flag to match.
        /// </summary>
        public bool sel_adapter;
        /// <summary>
        /// Text of the selected node, copied in AfterSelect.
        /// </summary>
        public string sel_label = "";

        /// <summary>
        /// Holds the whole display line of the chosen zone, such as "Зона 12 (type) name", not just
        /// the zone number. It is empty when the node has no zones.
        /// </summary>
        public string sel_zone_number = "";
        /// <summary>
        /// Position of the chosen zone in the selected node's zone list, or -1 when no zone
        /// applies.
        /// </summary>
        public int curr_ind_zon = -1;


        /// <summary>
        /// The node in the freshly built tree that matches sel_dev_address and sel_adapter. When it
        /// stays null, Load falls back to currNewnode.
        /// </summary>
        public MyNodeTree currNode  = null;     // узел выбранный в момент создания формы
        /// <summary>
        /// May be passed in from an earlier tree. While building, it is swapped for the new node
        /// with the same Fulladr and Isadapter so that it refers to a node inside this TreeView. If
        /// it was null, it takes the first node built.
        /// </summary>
        public MyNodeTree currNewnode  = null;  // узел выбранный на форме


        /// <summary>
        /// False until the first AfterSelect finishes. During that first event, a preset
        /// currNewnode can take the place of the node the TreeView reports.
        /// </summary>
        bool initAll = false;

        /// <summary>
        /// Default dialog; PlusNot keeps its initial 0.
        /// </summary>
        public DeviceTreeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the given value in PlusNot before the controls are created.
        /// </summary>
        public DeviceTreeForm(int _PlusNot)
        {
            PlusNot = _PlusNot;
            InitializeComponent();
        }

        /// <summary>
        /// Returns true only when both the node's full address and its adapter flag equal
        /// sel_dev_address and sel_adapter. Each call writes one log line with the node's address
        /// parts and all of its zones, so building a large tree produces many log entries.
        /// </summary>
        bool isCurrNode(MyNodeTree node)
        {
            // Collects each zone as " [i n number тип type name]" for the log text only; this does
            // not affect the result.
            StringBuilder strzon = new StringBuilder();
            for (int i = 0; i < node.Count(); i++)
                strzon.AppendFormat(" [i {0} {1} тип {2} {3}]", i, node.GetZoneNumber(i), node.GetZoneType(i), node.GetZoneName(i));//стр. контроля или зон¤ 

            Log.Add(String.Format("isCurrNode-> узел full {0} dev {1} A1 {2} A0 {3} число зон {4} {5}",
                    ZBUS.ZBUSBase.GetAddressString(node.Fulladr),
                    ZBUS.ZBUSBase.GetAddressString(node.Devadr),
                    node.AdrA1,
                    node.AdrA0, node.Count(), strzon.ToString()));


            // Only Fulladr is compared, not Devadr, AdrA1 or AdrA0. For sub-address nodes, Fulladr
            // already packs every address byte, for example 0x512071E.
            if (node.Fulladr == sel_dev_address && node.Isadapter == sel_adapter)
                return true;
            else return false;
        }

        /// <summary>
        /// Same test as the one-argument overload, but it compares against another node instead of
        /// the requested address. Load and CreateSlaveNode use it to find the new-tree equivalent
        /// of currNewnode. Both nodes are logged first.
        /// </summary>
        bool isCurrNode(MyNodeTree node, MyNodeTree Provnode)
        {
            Log.Add(String.Format("isCurrNode->Provnode узел full {0} dev {1} A1 {2} A0 {3} число зон {4}",
                    ZBUS.ZBUSBase.GetAddressString(Provnode.Fulladr),
                    ZBUS.ZBUSBase.GetAddressString(Provnode.Devadr),
                    Provnode.AdrA1,
                    Provnode.AdrA0, Provnode.Count()));

            StringBuilder strzon = new StringBuilder();
            for (int i = 0; i < node.Count(); i++)
                strzon.AppendFormat(" [i {0} {1} тип {2} {3}]", i, node.GetZoneNumber(i), node.GetZoneType(i), node.GetZoneName(i));//стр. контроля или зон¤ 

            Log.Add(String.Format("isCurrNode-> узел full {0} dev {1} A1 {2} A0 {3} число зон {4} {5}",
                    ZBUS.ZBUSBase.GetAddressString(node.Fulladr),
                    ZBUS.ZBUSBase.GetAddressString(node.Devadr),
                    node.AdrA1,
                    node.AdrA0, node.Count(), strzon.ToString()));

            // Labels and zone lists are ignored, so two nodes count as the same when their Fulladr
            // and adapter flag agree.
            if (node.Fulladr == Provnode.Fulladr && node.Isadapter == Provnode.Isadapter)
                return true;
            else return false;
        }

        /// <summary>
        /// Builds the whole tree first and only then selects and expands a node. All nodes,
        /// including those from CreateSlaveNode, must exist before currNode and currNewnode are
        /// final.
        /// </summary>
        private void DeviceTreeForm_Load(object sender, EventArgs e)
        {
            // Reset so that the AfterSelect raised by the selection below is handled as the
            // initial one.
            initAll = false;
            PelreVikMain.AddUserLogEntry(string.Format("DeviceTreeForm_Load: - адрес {0} {1}, адаптер {3} зона {2}", 
                sel_address, ZBUS.ZBUSBase.GetAddressString(sel_dev_address), num_sel_zon,
                ZBUS.ZBUSBase.GetAddressString(AdapterAddress)));

            // сначала получаем все обычные устройства
            CfgDataSet.devicesRow[] devrow = null;
            string strsel = "";
            // Without an adapter, only addresses 1..255 with an empty level_id are taken. With an
            // adapter, addresses 1..255 whose level_id is PH_PANEL_MATE are taken.
            if (AdapterAddress == 0)
                strsel = string.Format("(address < 256) AND (address > 0) AND (LEN(level_id) = 0 )");
            else
                strsel = string.Format("(address < 256) AND (address > 0) AND ((level_id = '{0}'))"
                    , "PH_PANEL_MATE");

            // No sort order is given, so top-level devices appear in the order Select returns
            // them.
            devrow = (CfgDataSet.devicesRow[])ds.devices.Select(strsel);

            MyNodeTree dev_node = null;

            string prov = "";
            sel_zone_number = NotDefineString;

            // Cleared so that a match can only come from nodes built in this run.
            currNode = null;

            if (AdapterAddress != 0)
            {
                // The adapter root label has an empty address part followed by the
                // MODBUS_ADAPTER_RW type name.
                prov = AdapterAddress.ToString() + ": : " + ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.DEVICES.MODBUS_ADAPTER_RW);
                // Built with the adapter flag true, so it satisfies isCurrNode only when the
                // caller asked for the adapter itself (sel_adapter true).
                dev_node = new MyNodeTree(prov, AdapterAddress, AdapterAddress, 0, 0, 0, ZBUS.Zone_Type_in_ModBus.Zone_Not, "",true, ZBUS.DEVICES.MODBUS_ADAPTER_RW);
                // A Name without a colon makes AfterSelect fall back to AdapterAddress for
                // sel_address.
                dev_node.Name = AdapterAddress.ToString();

                if (isCurrNode(dev_node)&& AdapterAddress == dev_node.Fulladr)
                    currNode = dev_node;

                // With no preset currNewnode, the adapter root becomes the fallback selection.
                // Otherwise the root replaces it when the preset is the adapter node of an earlier
                // tree.
                if (currNewnode == null)
                    currNewnode = dev_node;
                else if(isCurrNode(dev_node, currNewnode)) 
                    currNewnode = dev_node;

                // This is the only root at this point, so DevicesTreeView.Nodes[0] below refers to
                // it.
                DevicesTreeView.Nodes.Add(dev_node);
            }

            if (devrow != null)
            {
                if (AdapterAddress != 0)
                {
                    //добавляем устройства ModBus верхнего уровня
                    foreach (CfgDataSet.devicesRow devrow1 in devrow)//идем по верхнему уровню (адаптер, 255)
                    {
                        // Label pattern "adapter: address: type name".
                        prov = AdapterAddress.ToString() + ": " + ZBUS.ZBUSBase.GetAddressString(devrow1.address) + ": " + ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(devrow1.type));
                        dev_node = new MyNodeTree(prov, devrow1.address, devrow1.address, 0, 0, 0, ZBUS.Zone_Type_in_ModBus.Zone_Not, "",false, ZBUS.ZBUSBase.GetCodeByTypeStringP(devrow1.type));
                        // Name pattern "adapter: address" in decimal. AfterSelect splits it on ':'
                        // to get sel_address.
                        dev_node.Name = AdapterAddress.ToString() + ": " + devrow1.address.ToString();


                        // The subtree is filled before the match checks and before the node enters
                        // the tree, so currNode may already have been set from inside this branch.
                        CreateSlaveNode(dev_node, AdapterAddress, devrow1.address);              //добавляем составляющие node устройства DEVICES 

                        // Keeps only the first match, unlike CreateSlaveNode, which overwrites
                        // currNode on every match. A top-level device is chosen only when nothing
                        // matched earlier, including inside its own subtree.
                        if (currNode == null && isCurrNode(dev_node))
                            currNode = dev_node;
                        if (currNewnode == null)
                            currNewnode = dev_node;
                        else if (isCurrNode(dev_node, currNewnode))
                            currNewnode = dev_node;
                        
                        // Top-level devices hang under the adapter root.
                        DevicesTreeView.Nodes[0].Nodes.Add(dev_node);
                    }
                }
                else // если попали в верх, то верхний элемент - основной
                {
                    //добавляем устройства верхнего уровня
                    if (devrow.Length > 0)
                    {
                        prov = AdapterAddress.ToString() + ": " + ZBUS.ZBUSBase.GetAddressString(devrow[0].address) + ": " + ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(devrow[0].type));
                        dev_node = new MyNodeTree(prov, devrow[0].address, devrow[0].address, 0, 0, 0, ZBUS.Zone_Type_in_ModBus.Zone_Not, "",false, ZBUS.ZBUSBase.GetCodeByTypeStringP(devrow[0].type));

                        dev_node.Name = AdapterAddress.ToString() + ": " + devrow[0].address.ToString();

                        CreateSlaveNode(dev_node, AdapterAddress, devrow[0].address);    //добавляем составляющие node устройства DEVICES 

                        // Overwrites any match found in its own subtree. currNewnode is not
                        // compared against this root.
                        if (isCurrNode(dev_node))
                            currNode = dev_node;

                        DevicesTreeView.Nodes.Add(dev_node);
                    }
                    else
                        Log.Add("Устройств верхнего уровня нет");


                }
            }

            // Node whose branch is expanded by default.
            TreeNode ChildTN = DevicesTreeView.TopNode;

            // Selection priority: the exact match currNode first, then currNewnode, then the top
            // node.
            if (currNode != null)
            {
                ChildTN = currNode;
                // Assigning SelectedNode raises AfterSelect while initAll is still false. That
                // handler fills the sel_* fields and ZoneList.
                DevicesTreeView.SelectedNode = currNode;
            }
            else
            {
                MyNodeTree curnode = (MyNodeTree)DevicesTreeView.SelectedNode;

                if (currNewnode != null)
                {
                    ChildTN = currNewnode;
                    DevicesTreeView.SelectedNode = currNewnode;
                }
                else DevicesTreeView.SelectedNode = DevicesTreeView.TopNode;
            }

            // The upward expansion stops when it reaches this node.
            TreeNode toprow = DevicesTreeView.TopNode;

            // Walks from the chosen node up through its parents, calling Expand on each, and stops
            // at the top node or after the root. For a Hochiki input node, the input, its detector
            // and its loop controller are expanded, but not the top node itself.
            while (ChildTN != null)
            {
                if (ChildTN == toprow)
                    break;
                ChildTN.Expand();
                ChildTN = ChildTN.Parent;
            }

        }


        /// <summary>
        /// Adds to parent every device whose address lies strictly between parentadr &lt;&lt; 8 and
        /// (parentadr + 1) &lt;&lt; 8, which means its higher bytes equal parentadr. Example:
        /// parentadr 0x5 gives 0x500 &lt; address &lt; 0x600, so 0x512 is a child, and its own
        /// children are then looked for in 0x51201..0x512FF. Each child gets type-specific
        /// sub-address nodes and zones, is recursed into, is checked against the requested node,
        /// and only then is attached to parent.
        /// </summary>
        void CreateSlaveNode(MyNodeTree parent, ulong adapter, ulong parentadr)
        {
            //получаем устройства копаем устройства, получаем их разветвление
            string devselect1 = string.Format("((address > {0}) AND (address < {1}))", parentadr << 8, (parentadr + 1) << 8);

            // Second address byte, shared by the loop branch and the pump station branch.
            byte num_A1 = 0;

            // для MPSN зон¤ 17 за 40(первое место в списках всех зон) , остальные вход разных шаблоннах - с одной общей зоной контроля
            // для MPSN зоны разбросаны по устройству
            // для входов MPSN не известен А0
            CfgDataSet.devicesRow[] devrow = (CfgDataSet.devicesRow[])ds.devices.Select(devselect1);

            foreach (CfgDataSet.devicesRow devicerow in devrow)//идем по всем устройствам подключенным к текущему устройству
            {
                string prov = adapter.ToString()+": "+ZBUS.ZBUSBase.GetAddressString(devicerow.address) + ": " + ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type));
                MyNodeTree dev_node = new MyNodeTree(prov, devicerow.address, devicerow.address, 0, 0, 0, ZBUS.Zone_Type_in_ModBus.Zone_Not, "", false, ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type));
                dev_node.Name = adapter.ToString() + ": " + devicerow.address.ToString();
                // A device's Fulladr is its own table address. Sub-address nodes below extend it
                // by one or two low bytes.
                dev_node.Fulladr = devicerow.address;
                // Only the type-specific part is guarded. An exception there, for example when no
                // ph_mapt or ph_buns row exists and its zone is read, goes to
                // PelreVikMain.AddException. The device node is still recursed and added, keeping
                // whatever zones and sub-nodes were created before the failure.
                try
                {
                    switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type))
                    {
                        // These types, and the other empty cases below, get no zones or
                        // sub-address nodes here. Their children come only from the recursive
                        // call.
                        case ZBUS.DEVICES.MODBUS_KAU:
                        case ZBUS.DEVICES.MODBUS_FC:
                            break;

                        case ZBUS.DEVICES.PDP8_PANEL:
                            break;

                        case ZBUS.DEVICES.FEM_WATER:
                        case ZBUS.DEVICES.FEM_GAS:
                        case ZBUS.DEVICES.FEM_FOAM:
                        case ZBUS.DEVICES.FEM_STORY:
                            {
                                // Filter for the extra zones of this device in mapt_zones.
                                string strsel = string.Format("mapt_address = {0}", devicerow.address);

                                CfgDataSet.ph_maptRow maptrow = ds.ph_mapt.FindByaddress(devicerow.address);

                                CfgDataSet.mapt_zonesRow[] maptzonrow = (CfgDataSet.mapt_zonesRow[])ds.mapt_zones.Select(strsel, "zone_number ASC");

                                // The device's own zone is added first, as a control zone, so it
                                // comes before the work zones in ZoneList. A zone number missing
                                // from zones_f is still added, with an empty name.
                                CfgDataSet.zones_fRow syscontrol = ds.zones_f.FindBynumber(maptrow.zone); //зона контроля (не стандартная) в CfgDataSet
                                if (syscontrol != null) //для раб. определ¤ем контрол¤ (всегда будет - стр. контроля  пост. не сущ.)
                                    dev_node.Add(maptrow.zone,
                                        ZBUS.Zone_Type_in_ModBus.Zone_Kontrol, syscontrol.text);
                                else
                                    dev_node.Add(maptrow.zone,
                                        ZBUS.Zone_Type_in_ModBus.Zone_Kontrol, ""); //зона контроля не найдена (не стандартная) в CfgDataSet!!!

                                // Work zones are added in ascending zone_number order, as sorted
                                // by the Select.
                                foreach (CfgDataSet.mapt_zonesRow zoneof in maptzonrow)
                                {
                                    syscontrol = ds.zones_f.FindBynumber(zoneof.zone_number); //копаем список доп. зон определ¤ем их текст
                                    if (syscontrol != null) //для раб. определ¤ем контрол¤ (всегда будет - стр. контроля  пост. не сущ.)
                                        dev_node.Add(zoneof.zone_number, ZBUS.Zone_Type_in_ModBus.Zone_Work, syscontrol.text);
                                    else
                                        dev_node.Add(zoneof.zone_number, ZBUS.Zone_Type_in_ModBus.Zone_Work, ""); //зона работы не найдена 
                                }

                                // Loops come in ascending loop_number order, and each loop becomes
                                // one child node.
                                CfgDataSet.mapt_loopsRow[] mapp_loop_row = (CfgDataSet.mapt_loopsRow[])ds.mapt_loops.Select("mapt_address = " + devicerow.address.ToString(),
                                                        "loop_number ASC");
                                //копаем разветвление по шлейфам, ищем данные о шлейфах в базе данных
                                num_A1 = 0;

                                for (int i = 0; i < mapp_loop_row.Length; i++)
                                {
                                    num_A1 = mapp_loop_row[i].loop_number; //номер шлейфа

                                    // For FEM_WATER only, loops 2 and 3 get no node. Other loop
                                    // numbers and the other FEM types keep all loops.
                                    if (ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type) == ZBUS.DEVICES.FEM_WATER && (num_A1 == 2 || num_A1 == 3))
                                    {
                                        continue;
                                    }
                                    // The loop number becomes an extra low byte: device 0x512,
                                    // loop 1 gives 0x51201.
                                    ulong fulladr = (devicerow.address << 8) + (ulong)num_A1;
                                    string strnum = string.Format("{0}:{1}: {2}  {3}", adapter, ZBUS.ZBUSBase.GetAddressString(fulladr),
                                                                 (mapp_loop_row[i]).text,
                                                                 ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type)));

                                    // Loop nodes carry no zones. Their labels use the loop text
                                    // from mapt_loops.
                                    MyNodeTree loc_dev_node = new MyNodeTree(strnum, ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type));
                                    loc_dev_node.Name = adapter.ToString() + ": " + fulladr.ToString();
                                    loc_dev_node.Fulladr = fulladr;
                                    loc_dev_node.Devadr = devicerow.address;
                                    loc_dev_node.AdrA1 = num_A1;
                                    loc_dev_node.AdrA0 = 0;

                                    // A later match in build order overwrites an earlier one.
                                    if (isCurrNode(loc_dev_node))
                                        currNode = loc_dev_node;

                                    dev_node.Nodes.Add(loc_dev_node);
                                }
                            }
                            break;

                        case ZBUS.DEVICES.PUMP_STATION_6:
                        case ZBUS.DEVICES.PUMP_STATION_3:
                            {
                                // Filter for this station's extra zones in buns_zones.
                                string strsel = string.Format("buns_address = {0}", devicerow.address);

                                CfgDataSet.ph_bunsRow bunrow = ds.ph_buns.FindByaddress(devicerow.address); 

                                CfgDataSet.zones_fRow syscontrol = ds.zones_f.FindBynumber(bunrow.zone);  //зона контроля в CfgDataSet

                                if (syscontrol != null) //для раб. определ¤ем контрол¤ (всегда будет - стр. контроля  пост. не сущ.)
                                    dev_node.Add(bunrow.zone,
                                        ZBUS.Zone_Type_in_ModBus.Zone_Kontrol, syscontrol.text);
                                else
                                    dev_node.Add(bunrow.zone,
                                        ZBUS.Zone_Type_in_ModBus.Zone_Kontrol, ""); //зона контроля не найдена (не стандартная) в CfgDataSet!!!

                                // No sort is given here, unlike the FEM branch, so extra zones
                                // keep the order Select returns.
                                CfgDataSet.buns_zonesRow[] bunzonrow = (CfgDataSet.buns_zonesRow[])ds.buns_zones.Select(strsel);


                                foreach (CfgDataSet.buns_zonesRow zoneof in bunzonrow)
                                {
                                    syscontrol = ds.zones_f.FindBynumber(zoneof.zone); //копаем список доп. зон определ¤ем их текст
                                    if (syscontrol != null) //для раб. определ¤ем контрол¤ (всегда будет - стр. контроля  пост. не сущ.)
                                        dev_node.Add(zoneof.zone,
                                            ZBUS.Zone_Type_in_ModBus.Zone_Work, syscontrol.text);
                                    else
                                        dev_node.Add(zoneof.zone,
                                            ZBUS.Zone_Type_in_ModBus.Zone_Work, ""); //зона работы не найдена 
                                }

                                // The station mode from pumpconfig decides how many output and
                                // input groups are listed.
                                ZBUS.PUMP_STATION_MODE mode = ZBUS.ZBUSBase.GetPSModeCode(bunrow.pumpconfig);

                                string strname = "";
                                // Six groups normally, and three in the PSMODE_HALF_VALVE_ON_INPUT
                                // and PSMODE_HALF_BASE modes.
                                int num = 6;
                                num_A1 = 0;
                                // A1 handed to AddBunsInput for its input 17. It is replaced only
                                // when group index 3 exists, so in the three-group modes
                                // AddBunsInput always receives 4.
                                byte fermes_input = 4;
                                //у всех MPSN 240 перва¤ строчка отображени¤
                                if (mode == ZBUS.PUMP_STATION_MODE.PSMODE_HALF_VALVE_ON_INPUT || mode == ZBUS.PUMP_STATION_MODE.PSMODE_HALF_BASE)
                                    num = 3;
                                for (int i = 0; i < num; i++) //устр пожаротушени¤ разветвл¤ютс¤ на 6(3) группы (выход —ќ ,выход ƒ ,вход ƒ ,вход ‘, вход «,контактный под¤в)
                                {
                                    // Fills the group caption and its A1 byte for index i in this
                                    // mode, through the ref parameters read just below.
                                    ZBUS.StaticFunction.GetA1PRIVODBunc(mode, ref strname, ref num_A1, i);

                                    if (i == 3)
                                    {
                                        fermes_input = num_A1; //запоминаем А1 фермерского входа
                                    }

                                    ulong fulladr = (devicerow.address << 8) + (ulong)num_A1;
                                    // The {3:x} format shows the A1 byte in hexadecimal inside the
                                    // label.
                                    string strnum = string.Format("{0}:{1}:{2} {3:x} {4}", adapter, ZBUS.ZBUSBase.GetAddressString(fulladr),
                                                                                   strname, num_A1,
                                                                                   ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type)));

                                    MyNodeTree loc_dev_node = new MyNodeTree(strnum, ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type));

                                    loc_dev_node.Name = adapter.ToString() + ": " + fulladr.ToString();
                                    loc_dev_node.Fulladr = fulladr;
                                    loc_dev_node.Devadr = devicerow.address;
                                    loc_dev_node.AdrA1 = num_A1;
                                    loc_dev_node.AdrA0 = 0;

                                    if (isCurrNode(loc_dev_node))
                                        currNode = loc_dev_node;

                                    dev_node.Nodes.Add(loc_dev_node);
                                }

                                //добавл¤ем входы
                                AddBunsInput(adapter, devicerow, dev_node, fermes_input);
                            }
                            break;

                        case ZBUS.DEVICES.PH_INPUT:
                        case ZBUS.DEVICES.PH_INPUT_CD:
                            {
                                // Inputs are taken in ascending io_num order, one node each.
                                CfgDataSet.ph_amin_ioRow[] inchrow = (CfgDataSet.ph_amin_ioRow[])ds.ph_amin_io.Select("address = " + devicerow.address.ToString(), "io_num ASC");
                                foreach (CfgDataSet.ph_amin_ioRow inrow in inchrow)
                                {

                                    // The input number becomes the low byte: device 0x512, input 3
                                    // gives 0x51203.
                                    ulong fulladr = (devicerow.address << 8) + (ulong)inrow.io_num;
                                    string strnum = adapter.ToString()+": "+ZBUS.ZBUSBase.GetAddressString(fulladr) + ": Вход " + inrow.io_num.ToString() + " " + ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type));

                                    MyNodeTree loc_dev_node = new MyNodeTree(strnum, ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type));
                                    loc_dev_node.Name = adapter.ToString()+": "+fulladr.ToString();

                                    // Each input node carries exactly one zone, marked as control.
                                    // If that number is missing from zones_f, the zone still gets
                                    // added with an empty name.
                                    CfgDataSet.zones_fRow syscontrol = ds.zones_f.FindBynumber(inrow.zone); //зона контроля в CfgDataSet
                                    if (syscontrol != null) //для раб. определ¤ем контрол¤ (всегда будет - стр. контроля  пост. не сущ.)
                                        loc_dev_node.Add(inrow.zone,
                                            ZBUS.Zone_Type_in_ModBus.Zone_Kontrol, syscontrol.text);
                                    else
                                        loc_dev_node.Add(inrow.zone,
                                            ZBUS.Zone_Type_in_ModBus.Zone_Kontrol, ""); //зона контроля не найдена (не стандартная) в CfgDataSet!!!

                                    loc_dev_node.Fulladr = fulladr;
                                    loc_dev_node.Devadr = devicerow.address;
                                    loc_dev_node.AdrA1 = inrow.io_num;

                                    if (isCurrNode(loc_dev_node))
                                        currNode = loc_dev_node;

                                    dev_node.Nodes.Add(loc_dev_node);

                                }
                            }
                            break;

                        case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                        case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE: //пока совершенно одинаковые
                            {
                                // Relay and voltage outputs are handled the same way, in ascending
                                // io_num order.
                                CfgDataSet.ph_amout_ioRow[] outchrow = (CfgDataSet.ph_amout_ioRow[])ds.ph_amout_io.Select("address = " + devicerow.address.ToString(), "io_num ASC");
                                foreach (CfgDataSet.ph_amout_ioRow outIoRow in outchrow)
                                {
                                    //ищем зоны
                                    string strsel = string.Format("address={0} AND io_num={1}", outIoRow.address, outIoRow.io_num);

                                    CfgDataSet.modules_zonesRow[] modrelzonesrow = (CfgDataSet.modules_zonesRow[])ds.modules_zones.Select(strsel);


                                    ulong fulladr = (devicerow.address << 8) + (ulong)outIoRow.io_num;
                                    string strnum = adapter.ToString()+": "+ZBUS.ZBUSBase.GetAddressString(fulladr) + ": Выход " + outIoRow.io_num.ToString() + " " + ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type));

                                    MyNodeTree loc_dev_node = new MyNodeTree(strnum,
                                    ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type));

                                    loc_dev_node.Name = adapter.ToString() + ": " + fulladr.ToString();

                                    // Outputs carry only work zones. An output with no
                                    // modules_zones rows gets an empty zone list, so selecting it
                                    // leaves OK enabled with an empty sel_zone_number.
                                    if (modrelzonesrow != null && modrelzonesrow.Length > 0)
                                        foreach (CfgDataSet.modules_zonesRow modzonerow in modrelzonesrow)
                                        {
                                            CfgDataSet.zones_fRow syscontrol = ds.zones_f.FindBynumber(modzonerow.zone_number); //зона контроля в CfgDataSet
                                            if (syscontrol != null) //для раб. определ¤ем контрол¤ (всегда будет - стр. контроля  пост. не сущ.)
                                                loc_dev_node.Add(modzonerow.zone_number,
                                                    ZBUS.Zone_Type_in_ModBus.Zone_Work, syscontrol.text);
                                            else
                                                loc_dev_node.Add(modzonerow.zone_number,
                                                    ZBUS.Zone_Type_in_ModBus.Zone_Work, ""); //зона контроля не найдена (не стандартная) в CfgDataSet!!!
                                        }
                                    loc_dev_node.Fulladr = fulladr;
                                    loc_dev_node.Devadr = devicerow.address;
                                    loc_dev_node.AdrA1 = outIoRow.io_num;

                                    if (isCurrNode(loc_dev_node))
                                        currNode = loc_dev_node;

                                    dev_node.Nodes.Add(loc_dev_node);
                                }
                            }
                            break;

                        case ZBUS.DEVICES.HOCHIKI_LC:
                            {

                                CfgDataSet.hochiki_devicesRow[] hochikirow = (CfgDataSet.hochiki_devicesRow[])ds.hochiki_devices.Select("lc_address = " + devicerow.address.ToString(), "hdev_adr ASC");
                                foreach (CfgDataSet.hochiki_devicesRow hoch_dev_row in hochikirow)
                                {
                                    // The detector address hdev_adr becomes the second byte under
                                    // the loop controller.
                                    ulong fulladr = (devicerow.address << 8) + hoch_dev_row.hdev_adr;
                                    string strnum = adapter.ToString()+": "+ZBUS.ZBUSBase.GetAddressString(fulladr) + ": Извещатель " + hoch_dev_row.type;

                                    MyNodeTree loc_dev_node = new MyNodeTree(strnum,
                                        ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type));
                                    loc_dev_node.Name = adapter.ToString() + ": " + fulladr.ToString();

                                    loc_dev_node.Fulladr = fulladr;
                                    loc_dev_node.Devadr = devicerow.address;
                                    // The byte cast keeps only the low byte of hdev_adr in AdrA1.
                                    loc_dev_node.AdrA1 = (byte)hoch_dev_row.hdev_adr;


                                    // делаем список входов выходов
                                    CfgDataSet.hochiki_ioRow[] hoch_io_row = (CfgDataSet.hochiki_ioRow[])ds.hochiki_io.Select("lc_address = " + devicerow.address.ToString() + " AND hdev_adr = " + hoch_dev_row.hdev_adr.ToString(), "io_number ASC");
                                    // Each detector input or output becomes a third-level node,
                                    // with io_number added as another byte. Controller 0x512,
                                    // detector 3, io 1 gives 0x51203 and then 0x5120301.
                                    foreach (CfgDataSet.hochiki_ioRow hoch_io_row1 in hoch_io_row)
                                    {
                                        ulong fulladr1 = (fulladr << 8) + (ulong)hoch_io_row1.io_number;
                                        MyNodeTree loc_dev_node1 = null;

                                        // An input takes its single control zone from
                                        // hochiki_io.zone. An output takes its work zones from
                                        // hochiki_zones, matched by controller, detector and
                                        // output number.
                                        if (hoch_io_row1.isinput)
                                        {
                                            string strnum1 = adapter.ToString() + ": " + ZBUS.ZBUSBase.GetAddressString(fulladr1) + ": Вход " + hoch_io_row1.io_number + " извещателя " + hoch_dev_row.type;


                                            loc_dev_node1 = new MyNodeTree(strnum1,
                                                ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type));

                                            CfgDataSet.zones_fRow syscontrol = ds.zones_f.FindBynumber(hoch_io_row1.zone); //зона контроля в CfgDataSet
                                            if (syscontrol != null) //для раб. определ¤ем контрол¤ (всегда будет - стр. контроля  пост. не сущ.)
                                                loc_dev_node1.Add(hoch_io_row1.zone,
                                                    ZBUS.Zone_Type_in_ModBus.Zone_Kontrol, syscontrol.text);
                                            else
                                                loc_dev_node1.Add(hoch_io_row1.zone,
                                                    ZBUS.Zone_Type_in_ModBus.Zone_Kontrol, ""); //зона контроля не найдена (не стандартная) в CfgDataSet!!!

                                        }
                                        else
                                        {

                                            string strnum1 = adapter.ToString() + ": " + ZBUS.ZBUSBase.GetAddressString(fulladr1) + ": Выход " + hoch_io_row1.io_number + " извещателя " + hoch_dev_row.type;

                                            loc_dev_node1 = new MyNodeTree(strnum1,
                                                ZBUS.ZBUSBase.GetCodeByTypeStringP(devicerow.type));

                                            string strsel = string.Format("lc_address={0} AND hdev_adr={1} AND output={2}", hoch_io_row1.lc_address, hoch_io_row1.hdev_adr, hoch_io_row1.io_number);

                                            CfgDataSet.hochiki_zonesRow[] hochoutzonerow = (CfgDataSet.hochiki_zonesRow[])ds.hochiki_zones.Select(strsel);

                                            if (hochoutzonerow != null && hochoutzonerow.Length > 0)
                                                foreach (CfgDataSet.hochiki_zonesRow hochzonerow in hochoutzonerow)
                                                {
                                                    CfgDataSet.zones_fRow syscontrol = ds.zones_f.FindBynumber(hochzonerow.zone_number); //зона контроля в CfgDataSet
                                                    if (syscontrol != null) //для раб. определ¤ем контрол¤ (всегда будет - стр. контроля  пост. не сущ.)
                                                        loc_dev_node1.Add(hochzonerow.zone_number,
                                                            ZBUS.Zone_Type_in_ModBus.Zone_Work, syscontrol.text);
                                                    else
                                                        loc_dev_node1.Add(hochzonerow.zone_number,
                                                            ZBUS.Zone_Type_in_ModBus.Zone_Work, ""); //зона контроля не найдена (не стандартная) в CfgDataSet!!!
                                                }
                                        }
                                        // The address fields are set after the branch, so inputs
                                        // and outputs share them.
                                        loc_dev_node1.Name = adapter.ToString() + ": " + fulladr1.ToString();
                                        loc_dev_node1.Fulladr = fulladr1;
                                        loc_dev_node1.Devadr = devicerow.address;
                                        loc_dev_node1.AdrA1 = (byte)hoch_dev_row.hdev_adr;
                                        loc_dev_node1.AdrA0 = hoch_io_row1.io_number;

                                        // The io nodes are checked before their detector, and the
                                        // last match in build order wins.
                                        if (isCurrNode(loc_dev_node1))
                                            currNode = loc_dev_node1;

                                        loc_dev_node.Nodes.Add(loc_dev_node1);
                                    }

                                    if (isCurrNode(loc_dev_node))
                                        currNode = loc_dev_node;
                                    dev_node.Nodes.Add(loc_dev_node);
                                }
                            }
                            break;

                        case ZBUS.DEVICES.UNITEST_LC:
                            break;

                        case ZBUS.DEVICES.PH_E_ROUTER:
                            break;

                    }
                }
                catch (Exception e1)
                {
                    // Reports the exception and lets the loop continue with the recursive call for
                    // this device.
                    PelreVikMain.AddException(e1);
                }
                // The recursion runs after the type-specific nodes are built, so sub-address nodes
                // come before child devices in dev_node.Nodes. It ends when no table address falls
                // in the next range.
                CreateSlaveNode(dev_node, adapter, devicerow.address);
                // Overwrites any earlier match, including one found inside its own subtree.
                if (isCurrNode(dev_node))
                    currNode = dev_node;

                // If nothing set currNewnode earlier, the first device to finish its own recursion
                // becomes the fallback. That is the deepest device on the first branch, because
                // its children finish before it does.
                if (currNewnode == null)
                    currNewnode = dev_node;
                else if (isCurrNode(dev_node, currNewnode))
                    currNewnode = dev_node;

                // Attached only after its whole subtree is complete.
                parent.Nodes.Add(dev_node);
            }
        }

        /// <summary>
        /// Adds 14 fixed address nodes under a pump station. Entries 0..12 get three-byte addresses
        /// (device, A1, A0), and entry 13 gets only (device, 0xF0). A1_17 is the A1 of entry 0,
        /// whose A0 is 17. Example: device 0x512, entry 1 (A1 7, A0 30 = 0x1E) gives 0x51207, then
        /// 0x5120700 + 0x1E = 0x512071E.
        /// </summary>
        private void AddBunsInput(ulong adapter, CfgDataSet.devicesRow slaverow, MyNodeTree subnode, byte A1_17)
        {
            // все что одинаково по всех MPSN отслеживаем
            byte addr_A1 = 0, addr_A0 = 0;
            for (int i = 0; i < 14; i++)
            {
                switch (i)
                {
                    case 0:
                        addr_A1 = A1_17; addr_A0 = 17; break;
                    case 1:
                        addr_A1 = 7; addr_A0 = 30; break;
                    case 2:
                        addr_A1 = 0xf0; addr_A0 = 30; break;
                    case 3:
                        addr_A1 = 7; addr_A0 = 31; break;
                    case 4:
                        addr_A1 = 7; addr_A0 = 32; break;
                    case 5:
                        addr_A1 = 7; addr_A0 = 33; break;
                    case 6:
                        addr_A1 = 7; addr_A0 = 34; break;
                    case 7:
                        addr_A1 = 7; addr_A0 = 35; break;
                    case 8:
                        addr_A1 = 7; addr_A0 = 36; break;
                    case 9:
                        addr_A1 = 0xf0; addr_A0 = 36; break;
                    case 10:
                        addr_A1 = 7; addr_A0 = 37; break;
                    case 11:
                        addr_A1 = 0xf0; addr_A0 = 37; break;
                    case 12:
                        addr_A1 = 7; addr_A0 = 53; break;
                    case 13:
                        addr_A1 = 0xf0; addr_A0 = 0; break;
                }
                ulong fulladr = (slaverow.address << 8) + (ulong)addr_A1;
                // Entry 13 stops at two bytes, so its address is one byte shorter than the others.
                if (i != 13)
                    fulladr = (fulladr << 8) + (ulong)addr_A0;

                // Entries 0..11 read "Вход <A0>". Entry 12 reads "Выход <A0-40>", which is "Выход
                // 13" for A0 53. Entry 13 has no caption. The device type name follows in every
                // case.
                string strnum = adapter+": "+ZBUS.ZBUSBase.GetAddressString(fulladr)+": " + (i != 13 ? (i != 12 ? "Вход " + addr_A0.ToString() : "Выход " + (addr_A0 - 40).ToString()) : "") + " " + ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(slaverow.type));

                // These fixed nodes get no zones, so selecting one clears ZoneList.
                MyNodeTree loc_dev_node = new MyNodeTree(strnum, ZBUS.ZBUSBase.GetCodeByTypeStringP(slaverow.type));

                loc_dev_node.Name = adapter.ToString() + ": " + fulladr.ToString();
                loc_dev_node.Fulladr = fulladr;
                loc_dev_node.Devadr = slaverow.address;
                loc_dev_node.AdrA1 = addr_A1;
                loc_dev_node.AdrA0 = addr_A0;

                if (isCurrNode(loc_dev_node))
                    currNode = loc_dev_node;

                subnode.Nodes.Add(loc_dev_node);
            }
        }

        private void DevicesTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null) { }
        }


        /// <summary>
        /// Copies the selected node into the public result fields and rebuilds ZoneList from that
        /// node's zones.
        /// </summary>
        private void DevicesTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // The node the TreeView reports is used after the first event (initAll true), when
                // no fallback exists, or when an exact match was found. Otherwise, in the first
                // event during Load, currNewnode is used instead.
                if (initAll || currNewnode == null || currNode != null)
                    currNode = (MyNodeTree)e.Node;
                else if (currNewnode != null)
                    currNode = currNewnode;

                // Names have the pattern "adapter: address", so element 1 is the address part. A
                // Name without a colon yields a single element.
                string[] curraddr = currNode.Name.Split(':');
                if (curraddr.Length > 1)
                    sel_address = curraddr[1];
                else
                    sel_address = AdapterAddress.ToString();
                
                sel_dev_address = currNode.Fulladr;
                sel_label = currNode.Text;
                sel_adapter = currNode.Isadapter;
                // Nulled before the list is cleared, so any SelectedIndexChanged raised by the
                // clearing sees no zones. In that case the handler sets sel_zone_number to empty
                // instead of disabling OK.
                temp_zon_arr = null;
                ZoneList.ClearSelected();
                ZoneList.Items.Clear();
                ZoneList.SelectedIndex = -1;

                if (currNode.Count() > 0)
                {
                    temp_zon_arr = new string[currNode.Count()];
                    for (int i = 0; i < currNode.Count(); i++)
                    {
                        // Each line reads "Зона <number> (<type text>) <name>", and this full
                        // string later becomes sel_zone_number.
                        temp_zon_arr[i] = String.Format("Зона {0} ({1}) {2}",
                            currNode.GetZoneNumber(i),
                            ZBUS.StaticFunction.GetStringByCode(currNode.GetZoneType(i)),                            
                            currNode.GetZoneName(i));
                        ZoneList.Items.Add(temp_zon_arr[i]);
                    }
                    // A single zone is selected automatically, and the list handler then sets
                    // curr_ind_zon 0 and sel_zone_number. With several zones, the user must choose
                    // one.
                    if (currNode.Count() == 1)
                        ZoneList.SelectedIndex = 0;
                }
            }
            // Set after the first event, so every later selection uses the clicked node.
            initAll = true;
        }

        /// <summary>
        /// InitializeComponent gives this button DialogResult OK, so the dialog closes with OK
        /// after these fields are cleared. The caller sees sel_dev_address 0, while the other sel_*
        /// fields keep the last selection.
        /// </summary>
        private void NotAddress_Click(object sender, EventArgs e)
        {
            sel_dev_address = 0;
            num_sel_zon = 0;
        }

        /// <summary>
        /// Closing with OK comes from the DialogResult assigned in InitializeComponent; this
        /// handler adds no work.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closing with Cancel comes from the DialogResult assigned in InitializeComponent; this
        /// handler adds no work.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps curr_ind_zon, sel_zone_number and the OK button in step with ZoneList.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When zones are listed but none is chosen, OK is disabled until one is picked.
            if (ZoneList.SelectedIndex == -1 && temp_zon_arr != null && temp_zon_arr.Length > 0)
            {
                OkButton.Enabled = false;
            }
            else
                if (ZoneList.SelectedIndex < currNode.Count())
                {
                    // With no zones, temp_zon_arr is null, so the zone text becomes empty and OK
                    // stays enabled.
                    curr_ind_zon = ZoneList.SelectedIndex;
                    if (temp_zon_arr != null)
                        sel_zone_number = temp_zon_arr[curr_ind_zon];
                    else
                        sel_zone_number = "";
                    OkButton.Enabled = true;
                }
                else
                {
                    // Fallback for an index at or beyond the node's zone count: no zone, and OK
                    // enabled.
                    curr_ind_zon = -1;
                    sel_zone_number = "";
                    OkButton.Enabled = true;
                }

        }

        /// <summary>
        /// Collapses every node, including the expanded selection branch.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DevicesTreeView.CollapseAll();
        }

        /// <summary>
        /// Expands every node in the tree.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DevicesTreeView.ExpandAll();
        }

   }
}
