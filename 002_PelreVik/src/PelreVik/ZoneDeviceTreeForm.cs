/*
 * Lets the user pick the devices that belong to one zone. The zone combo box is filled from the
 * parent form's zone map. Picking a nonzero zone on a PHE_C_PANEL or PHE_E_PANEL board makes
 * UpdateZonesP query several zone tables of the config dataset, gather device addresses into three
 * lists, and keep the parent's nodes that match them in AllLst and the left list box. The arrow,
 * "all" and clear buttons then move entries into SelectdevLst and the right list box; each data
 * list stays index-parallel with its list box. HochikiDev holds the address triples used for
 * matching, and SortByName orders them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using ZBUS ;

namespace PelreVik
{
    public partial class ZoneDeviceTreeForm : Form
    {
        private const string NotDefineString = "Не задано";
        /// <summary>
        /// Parent dialog supplying Zone_all (zone keys and display names), BoardType and myNodeLst,
        /// the node list that candidates are taken from.
        /// </summary>
        private PelreVik.Common_forms.AddAllSelectRecordForm ParentF = null;

        /// <summary>
        /// Config dataset that UpdateZonesP queries; it has to be assigned before a nonzero zone is
        /// picked, because that query reads it directly.
        /// </summary>
        public CfgDataSet ds;
        /// <summary>
        /// Devices of the current zone; entry i is the item shown at index i of ZoneList, so the
        /// two are always filled and cleared together.
        /// </summary>
        private List<Common_forms.OpisDevice> AllLst = new List<Common_forms.OpisDevice>();
        /// <summary>
        /// Chosen devices, index-parallel with the SelectZoneLst items so DelSelected can remove
        /// the same position from both.
        /// </summary>
        public List<Common_forms.OpisDevice> SelectdevLst = new List<Common_forms.OpisDevice>();
        /// <summary>
        /// Index into key and zoneSelect, not a zone number.
        /// </summary>
        private int current_Zone = 0;
        /// <summary>
        /// Highlighted index in ZoneList and therefore in AllLst, or -1 when the list is empty.
        /// </summary>
        private int current_Node = -1;
        private int current_SNode = -1;
        /// <summary>
        /// Zone keys in Zone_all's enumeration order, so key[i] belongs to combo item i. Stays null
        /// when Zone_all is empty, and then Load adds nothing.
        /// </summary>
        private ushort[] key = null;
        public UInt64 AdapterAddress = 0;

        public ZoneDeviceTreeForm(PelreVik.Common_forms.AddAllSelectRecordForm _Parent)
        {
            ParentF = _Parent;
           
            InitializeComponent();

            if (ParentF.Zone_all.Count > 0)
            {
                key = new ushort[ParentF.Zone_all.Count];
                ParentF.Zone_all.Keys.CopyTo(key, 0);
            }
        }

        /// <summary>
        /// Adds the Zone_all names to the combo in key order and preselects the entry whose key is
        /// 0, if there is one.
        /// </summary>
        private void ZoneDeviceTreeForm_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < ParentF.Zone_all.Count; i++)
            {
                string s = "";
                ParentF.Zone_all.TryGetValue(key[i], out s);
                zoneSelect.Items.Add(s);
                // Setting SelectedIndex raises zoneSelect_SelectedIndexChanged, which loads
                // nothing for key 0, so the dialog opens with empty device lists.
                if (key[i] == 0)
                {
                    zoneSelect.SelectedIndex = i;
                    current_Zone = i;
                }
                // Runs on every pass, so after the loop both lists are empty whatever the zone
                // count.
                AllLst.Clear();
                SelectdevLst.Clear();
            }
        }

        private void zoneSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            current_Zone = zoneSelect.SelectedIndex;

            // For key 0, or for boards other than the two panel types, ZoneList, AllLst and the
            // selection keep whatever the previous choice left in them.
            if (key[current_Zone] != 0)
            {
                
                {
                    if ((ZBUS.ZBUSBase.GetCodeByTypeStringP(ParentF.BoardType) == ZBUS.DEVICES.PHE_C_PANEL) || (ZBUS.ZBUSBase.GetCodeByTypeStringP(ParentF.BoardType) == ZBUS.DEVICES.PHE_E_PANEL))
                    {
                        UpdateZonesP(key[current_Zone]);
                    }
                }
            }
        }

        private void UpdateZonesZ(ushort zrow_number)
        {
        }

        /// <summary>
        /// Rebuilds AllLst and ZoneList for zone zrow_number and empties the selection. list_ms_dev
        /// comes from mapt_zones, mapt_blocks and ph_mapt; list_buns_dev from buns_zones and
        /// ph_buns. list_hochiki_dev holds triples from hochiki_zones, modules_zones, hochiki_io
        /// and ph_amin_io. Each parent node is kept if it matches any of them.
        /// </summary>
        private void UpdateZonesP(ushort zrow_number)
            {

            string nodeid;

            // The list boxes and their data lists are cleared in pairs so their indexes stay
            // aligned.
            ZoneList.Items.Clear();

            SelectZoneLst.Items.Clear();

            AllLst.Clear();

            SelectdevLst.Clear();

            List<ulong> list_ms_dev = new List<ulong>();
            List<ulong> list_buns_dev = new List<ulong>();
            List<HochikiDev> list_hochiki_dev = new List<HochikiDev>();

           


            // DataTable.Select filter expression; some tables name the zone column zone_number and
            // others zone, so the string is rebuilt before each query. For example, zone 7 gives
            // "zone_number = 7".
            nodeid = "zone_number = " + zrow_number.ToString();
            CfgDataSet.mapt_zonesRow[] rows = (CfgDataSet.mapt_zonesRow[])ds.mapt_zones.Select(nodeid);
            
            foreach (CfgDataSet.mapt_zonesRow row in rows)
            {
                if(!list_ms_dev.Contains(row.mapt_address))list_ms_dev.Add(row.mapt_address);
            }

            nodeid = "zone_number = " + zrow_number.ToString();
            CfgDataSet.hochiki_zonesRow[] rowsh = (CfgDataSet.hochiki_zonesRow[])ds.hochiki_zones.Select(nodeid);
            HochikiDev dev_hochiki;
            foreach (CfgDataSet.hochiki_zonesRow row in rowsh)
            {
                 // The argument order puts lc_address in h_dev and hdev_adr in lc_dev, so
                 // isDevInList compares lc_address with Devadr, hdev_adr with AdrA1 and output
                 // with AdrA0.
                 dev_hochiki = new HochikiDev(row.lc_address, row.hdev_adr, row.output,
                                            DEVICES.HOCHIKI_LC);
                if (!list_hochiki_dev.Contains(dev_hochiki))list_hochiki_dev.Add(dev_hochiki);
            }

            nodeid = "zone_number = " + zrow_number.ToString();
            CfgDataSet.modules_zonesRow[] rowsm = (CfgDataSet.modules_zonesRow[])ds.modules_zones.Select(nodeid);
            foreach (CfgDataSet.modules_zonesRow row in rowsm)
            {
                // io_number 0 lets this entry match a node with this address as Devadr and io_num
                // as AdrA1, whatever its AdrA0.
                dev_hochiki = new HochikiDev(row.address, row.io_num, 0, DEVICES.PH_OUTPUT_VOLTAGE);
                if (!list_hochiki_dev.Contains(dev_hochiki)) list_hochiki_dev.Add(dev_hochiki);

            }


            nodeid = "zone = " + zrow_number.ToString();
            CfgDataSet.buns_zonesRow[] rows1 = (CfgDataSet.buns_zonesRow[])ds.buns_zones.Select(nodeid);
            
            foreach (CfgDataSet.buns_zonesRow row in rows1)
            {
                CfgDataSet.ph_bunsRow bun_row = ds.ph_buns.FindByaddress(row.buns_address);

                if (!list_buns_dev.Contains(row.buns_address))list_buns_dev.Add(row.buns_address);
            }
            
            nodeid = "zone_number = " + zrow_number.ToString();
            CfgDataSet.mapt_blocksRow[] rowse = (CfgDataSet.mapt_blocksRow[])ds.mapt_blocks.Select(nodeid);

            foreach (CfgDataSet.mapt_blocksRow row in rowse)
            {

                if (!list_ms_dev.Contains(row.mapt_address)) list_ms_dev.Add(row.mapt_address);

            }
            nodeid = "zone = " + zrow_number.ToString();
            CfgDataSet.ph_maptRow[] rows1e = (CfgDataSet.ph_maptRow[])ds.ph_mapt.Select(nodeid);

            foreach (CfgDataSet.ph_maptRow row in rows1e)
            {

                if (!list_ms_dev.Contains(row.address)) list_ms_dev.Add(row.address);

            }

            nodeid = "zone = " + zrow_number.ToString();
            CfgDataSet.hochiki_ioRow[] rowsd = (CfgDataSet.hochiki_ioRow[])ds.hochiki_io.Select(nodeid);

            foreach (CfgDataSet.hochiki_ioRow row in rowsd)
            {
                dev_hochiki = new HochikiDev(row.lc_address, row.hdev_adr, row.io_number,
                                         DEVICES.HOCHIKI_LC);
                if(!list_hochiki_dev.Contains(dev_hochiki))list_hochiki_dev.Add(dev_hochiki);

            }

            nodeid = "zone = " + zrow_number.ToString();
            CfgDataSet.ph_amin_ioRow[] rowsn = (CfgDataSet.ph_amin_ioRow[])ds.ph_amin_io.Select(nodeid);
            
            foreach (CfgDataSet.ph_amin_ioRow row in rowsn)
            {
                // Rows whose address has no devices entry are skipped. The device type picks
                // PH_INPUT or PH_INPUT_CD, but isDevInList ignores typ_dev, so the choice does not
                // change which nodes match.
                CfgDataSet.devicesRow drow = ds.devices.FindByaddress(row.address);
                if (drow == null) continue;
                dev_hochiki = (ZBUSBase.GetCodeByTypeStringP(drow.type) == DEVICES.PH_INPUT) ? new HochikiDev(row.address, row.io_num, 0, DEVICES.PH_INPUT) : new HochikiDev(row.address, row.io_num, 0, DEVICES.PH_INPUT_CD);
                    if(!list_hochiki_dev.Contains(dev_hochiki))list_hochiki_dev.Add(dev_hochiki);
            }
             
            nodeid = "zone = " + zrow_number.ToString();
            CfgDataSet.ph_bunsRow[] rows1p = (CfgDataSet.ph_bunsRow[])ds.ph_buns.Select(nodeid);
            foreach (CfgDataSet.ph_bunsRow row in rows1p)
            {
                CfgDataSet.ph_bunsRow pb_row = ds.ph_buns.FindByaddress(row.address);

                if (!list_buns_dev.Contains(pb_row.address))list_buns_dev.Add(pb_row.address);
            }
           
            // With no zone address no node can match, so the scan is skipped and both lists stay
            // empty.
            if ((list_ms_dev.Count>0)|| (list_buns_dev.Count > 0) ||(list_hochiki_dev.Count>0))
            {

                if (ParentF.myNodeLst.Count > 0)
                {

                    foreach (MyNodeTree node in ParentF.myNodeLst)
                    {
                        Common_forms.OpisDevice dev = new Common_forms.OpisDevice(node.Fulladr, node.Devadr,
                                                                                 node.AdrA1, node.AdrA0,
                                                                                 node.Name, node.Text,
                                                                                 node.Isadapter, node.TypDevice);
                        // This Hochiki test is separate from the address tests below, so a node
                        // matching both a triple and an address is added twice.
                        if (isDevInList(list_hochiki_dev,dev))
                        {
                            AllLst.Add(dev);
                            ZoneList.Items.Add(dev.Text);    
                    
                        }
                        // The address lists are tried in order: a node found in list_ms_dev is not
                        // tested against list_buns_dev.
                        if (isDevInList(list_ms_dev,dev))
                        {
                            AllLst.Add(dev);
                            ZoneList.Items.Add(dev.Text);

                        }
                        else if (isDevInList(list_buns_dev,dev))
                        {
                            AllLst.Add(dev);
                            ZoneList.Items.Add(dev.Text);

                        }
                    }
                }
            }
             
        }

        /// <summary>
        /// True when some triple has h_dev equal to Devadr and lc_dev equal to AdrA1, and either
        /// io_number equals AdrA0 or io_number is 0, which acts as a wildcard. Example: (12, 3, 0)
        /// matches Devadr 12, AdrA1 3 with any AdrA0, while (12, 3, 2) matches only AdrA0 2.
        /// </summary>
        private bool isDevInList(List<HochikiDev> hochDevaddress, Common_forms.OpisDevice dev)
        {
            
            bool isdev = false;
            for (int i = 0; i < hochDevaddress.Count; i++)
            {
                if ((dev.Devadr == hochDevaddress[i].h_dev) && (dev.AdrA1 == hochDevaddress[i].lc_dev) && ((dev.AdrA0 == hochDevaddress[i].io_number) || (hochDevaddress[i].io_number==0)))
                {
                    isdev = true;
                    break;
                }
            }
            return isdev;
        }

        /// <summary>
        /// Matches on Devadr alone, so every node of a listed device matches whatever its AdrA1 and
        /// AdrA0.
        /// </summary>
        private bool isDevInList(List<ulong> maptaddress, Common_forms.OpisDevice dev)
        {
            bool isdev = false;
            for (int i = 0; i < maptaddress.Count; i++)
            {
                if (dev.Devadr == maptaddress[i])
                {
                    isdev = true;
                    break;
                }
            }
            return isdev;
        }

        /// <summary>
        /// Keeps current_Node in step with the highlighted row; SelectedIndex is itself -1 when
        /// nothing is highlighted.
        /// </summary>
        private void ZoneList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ZoneList.Items.Count > 0) current_Node = ZoneList.SelectedIndex;
            else current_Node = -1;
        }

        private void SelectZoneLst_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectZoneLst.Items.Count > 0) current_SNode = SelectZoneLst.SelectedIndex;
            else current_SNode = -1;
        }

        /// <summary>
        /// Replaces the selection with every zone device except the PUMP_STATION_3 and
        /// PUMP_STATION_6 types.
        /// </summary>
        private void AllSelect_Click(object sender, EventArgs e)
        {
            SelectdevLst.Clear();
            SelectZoneLst.Items.Clear();

            foreach(Common_forms.OpisDevice dev in AllLst)
            {
                if ((dev.TypDevice != DEVICES.PUMP_STATION_3) && (dev.TypDevice != DEVICES.PUMP_STATION_6))
                {
                    SelectdevLst.Add(dev);
                    SelectZoneLst.Items.Add(dev.Text);
                }
            }
        }

        /// <summary>
        /// Counterpart of AllSelect_Click: replaces the selection with only the PUMP_STATION_3 and
        /// PUMP_STATION_6 devices.
        /// </summary>
        private void SelectBunc_Click(object sender, EventArgs e)
        {
            SelectdevLst.Clear();
            SelectZoneLst.Items.Clear();

            foreach (Common_forms.OpisDevice dev in AllLst)
            {
                if ((dev.TypDevice == DEVICES.PUMP_STATION_3) || (dev.TypDevice == DEVICES.PUMP_STATION_6))
                {
                    SelectdevLst.Add(dev);
                    SelectZoneLst.Items.Add(dev.Text);
                }
            }
        }

        /// <summary>
        /// Copies the highlighted ZoneList device into the selection; since ZoneList and AllLst
        /// share indexes, current_Node indexes AllLst directly.
        /// </summary>
        private void AddSelected_Click(object sender, EventArgs e)
        {
            if (current_Node != -1)
            {
                // Picking the same row again finds the same AllLst object already selected, so
                // nothing is added.
                if (!SelectdevLst.Contains(AllLst[current_Node]))
                {
                    SelectdevLst.Add(AllLst[current_Node]);
                    SelectZoneLst.Items.Add(AllLst[current_Node].Text);

                }
                
            }
        }

        /// <summary>
        /// After OK in the confirmation box, removes the highlighted selected device from
        /// SelectdevLst and SelectZoneLst at the same index.
        /// </summary>
        private void DelSelected_Click(object sender, EventArgs e)
        {
            if (current_SNode != -1)
            {
                if (MessageBox.Show("Удалить событие ?", "Подтверждение", MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Question) == DialogResult.OK)
                {
                    SelectdevLst.RemoveAt(current_SNode);
                    SelectZoneLst.Items.RemoveAt(current_SNode);
                }
            }
        }

        private void ClearSelect_Click(object sender, EventArgs e)
        {
            SelectZoneLst.Items.Clear();
            SelectdevLst.Clear();

        }

        
    }

    /// <summary>
    /// Orders triples by h_dev, then lc_dev, then io_number, all ascending, and ignores typ_dev.
    /// Example: (4, 1, 9) sorts before (4, 2, 0) because h_dev ties and lc_dev 1 &lt; 2. As an
    /// explicit interface implementation, Compare is reached only through an
    /// IComparer&lt;HochikiDev&gt; reference, such as one passed to List.Sort.
    /// </summary>
    public class SortByName : IComparer<HochikiDev>
    {
        int IComparer<HochikiDev>.Compare(HochikiDev obj1, HochikiDev obj2)
        {
            int ret;
            if (obj1.h_dev == obj2.h_dev)
            {
                if (obj1.lc_dev == obj2.lc_dev)
                {
                    if (obj1.io_number == obj2.io_number)
                    {
                        ret = 0;
                    }
                    else ret = (obj1.io_number < obj2.io_number) ? -1 : 1;
                }
                else
                {
                    ret = (obj1.lc_dev < obj2.lc_dev) ? -1 : 1;
                }
            }
            else ret = (obj1.h_dev < obj2.h_dev) ? -1 : 1;
            return ret;
        }
    }

    /// <summary>
    /// Address triple plus device type built by UpdateZonesP; which column goes into each field
    /// depends on the call site. It defines no equality members, so List.Contains treats two
    /// instances with equal fields as different.
    /// </summary>
    class HochikiDev
    {
        public DEVICES typ_dev;
        public ulong h_dev;
        public ulong lc_dev;
        public ulong io_number;

        public HochikiDev(ulong _h_dev, ulong _lc_dev, ulong _io_number, DEVICES _typ_dev)
        {
            h_dev = _h_dev;
            lc_dev = _lc_dev;
            io_number = _io_number;
            typ_dev = _typ_dev;
        }
    }
    
}
