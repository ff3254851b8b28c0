/*
 * Edits which project zones one device is bound to, and the per-zone conditions, by changing rows
 * in the typed CfgDataSet exposed as DeviceData. BlockMode must be set before BindMode, and both,
 * together with the address parts and the DeviceData tables, before the form is shown, because the
 * Shown handler reads all of them. Checking or unchecking a list row adds or deletes a binding
 * row. A right click on a checked row opens a floating editor over one cell, and SaveCondition
 * writes its value back. Every data change ends in UpdateData, which rebuilds check marks and cell
 * texts from the data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PelreVik
{
    public partial class ZoneBindingForm
    {
        #region Переменные и свойства

        /// <summary>
        /// Disposed in Dispose. It stays null here because InitializeComponent adds no component to
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Конструкторы
        /// <summary>
        /// Builds the controls and prepares the pump station condition list once. The fire
        /// condition list is built later, on Shown, because its contents depend on BlockMode, which
        /// is set after construction.
        /// </summary>
        public ZoneBindingForm()
        {
            InitializeComponent();

            // The same MainForm.DisableAddresMouseWheel handler is attached to all four floating
            // editors: the two condition lists, the duration box and the start variant list.
            PumpStationConditionsComboBox.MouseWheel += MainForm.DisableAddresMouseWheel;
            ConditionsComboBox.MouseWheel += MainForm.DisableAddresMouseWheel;
            ExtDurationNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
            StartVariantComboBox.MouseWheel += MainForm.DisableAddresMouseWheel;

            // Starts as an empty data set, and every list row and binding shown by the form comes
            // from its tables. Zones therefore appear only if these tables are filled, through
            // DeviceData, before the form is shown.
            binddata = new CfgDataSet();

            // One display item per PUMP_STATION_NOTICES value, including NO_NOTICES, which is
            // selected below as the default.
            var pumpnotices = Enum.GetValues(typeof(ZBUS.PUMP_STATION_NOTICES)).Cast<ZBUS.PUMP_STATION_NOTICES>().ToList();
            List<PumpStationEventableNoticeItem> pumpeventablenotices = new List<PumpStationEventableNoticeItem>();
            for (int i = 0; i < pumpnotices.Count; i++)
                pumpeventablenotices.Add(new PumpStationEventableNoticeItem(pumpnotices[i]));

            // Sorting by display text sets the visible order only. Selection matches on
            // ValueMember, so the order does not affect which item SelectedValue picks.
            pumpeventablenotices = pumpeventablenotices.OrderBy(c => c.Text).ToList();

            // DataSource, DisplayMember and ValueMember are set before SelectedValue, which is
            // matched against the Notice property of each item. NO_NOTICES must be among the items
            // for that selection to take effect.
            PumpStationConditionsComboBox.DataSource = pumpeventablenotices;
            PumpStationConditionsComboBox.DisplayMember = "Text";
            PumpStationConditionsComboBox.ValueMember = "Notice";
            PumpStationConditionsComboBox.SelectedValue = ZBUS.PUMP_STATION_NOTICES.NO_NOTICES;
        }
        #endregion Конструкторы

        #region Special features

        /// <summary>
        /// Blocking Mode
        /// </summary>
        public ZoneType BlockMode
        {
            get { return blockmode; }
            // Read by BindMode, the Shown handler, UpdateData, SaveCondition and
            // ZonesListView_ItemChecked to choose between the blocking, actuating and notification
            // tables. Set it before BindMode, because that setter reads it.
            set { blockmode = value;}
        }

        /// <summary>
        /// Device mode to bind
        /// </summary>
        public ZBUS.DEVICES BindMode
        {
            get { return mode; }
            set
            {
                // The setter also reshapes the list columns. It must run once per form and after
                // BlockMode: a second call with a FEM or controller kind would call RemoveAt(4) on
                // a list that no longer has five columns.
                mode = value;
                switch (mode)
                {
                    case ZBUS.DEVICES.FEM_GAS:
                    case ZBUS.DEVICES.FEM_WATER:
                    case ZBUS.DEVICES.FEM_FOAM:
                    case ZBUS.DEVICES.FEM_STORY:
                        // The width shrinks by 160 pixels for the two removed columns, which are
                        // 90 and 80 wide in the designer layout. Columns are removed from the
                        // highest index down so that each RemoveAt still names the intended
                        // column; removing index 2 first would shift duration and start down to 2
                        // and 3.
                        Size = new Size(Width - 160, Height);
                        ZonesListView.Columns.RemoveAt(4);
                        ZonesListView.Columns.RemoveAt(3);
                        // For notification bindings the condition column is removed too, leaving
                        // zone and description. The list items still carry five sub-items, so the
                        // sub-item indexes used elsewhere stay 0–4 whatever columns are shown.
                        if (blockmode == ZoneType.NOTIFICATION) ZonesListView.Columns.RemoveAt(2);
                        break;

                    case ZBUS.DEVICES.HOCHIKI_LC:
                    case ZBUS.DEVICES.UNITEST_LC:
                    case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                    case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                        // These device kinds bind zones without a condition, duration or start
                        // variant, so only zone number and description remain.
                        Size = new Size(Width - 160, Height);
                        ZonesListView.Columns.RemoveAt(4);
                        ZonesListView.Columns.RemoveAt(3);
                        ZonesListView.Columns.RemoveAt(2);
                        break;

                    case ZBUS.DEVICES.PUMP_STATION_3:
                        // PUMP_STATION_3 keeps condition and duration and drops only the start
                        // column, which is 80 pixels wide in the designer.
                        Size = new Size(Width - 80, Height);
                        ZonesListView.Columns.RemoveAt(4);
                        break;
                    // PUMP_STATION_6 keeps all five columns. The remaining listed kinds leave both
                    // layout and form width unchanged.
                    case ZBUS.DEVICES.PUMP_STATION_6:
                        break;

                    case ZBUS.DEVICES.MODBUS_ADAPTER:
                        break;
                    case ZBUS.DEVICES.PH_E_ROUTER:
                        break;
                    case ZBUS.DEVICES.FEM_SYSTEM:
                        break;
                    case ZBUS.DEVICES.MS_TUNNEL:
                        break;
                    case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                        break;
                    case ZBUS.DEVICES.SMOKE_EXTRACTION:
                        break;
                    case ZBUS.DEVICES.PDP8_PANEL:
                        break;
                    case ZBUS.DEVICES.FEM_AUTONOMOUS:
                        break;
                }
            }
        }

        /// <summary>
        /// Data for zone bind
        /// </summary>
        public CfgDataSet DeviceData { get { return binddata; } }

        /// <summary>
        /// Senior device address, for which binds to zones.
        /// </summary>
        public ulong A2Address { get { return a2adr; } set { a2adr = value; } }

        /// <summary>
        /// Middle address of the device, for which binds to zones.
        /// </summary>
        public ulong A1Address { get { return a1adr; } set { a1adr = value; } }

        /// <summary>
        /// Junior address device, for which binds to zones.
        /// </summary>
        public byte A0Address { get { return a0adr; } set { a0adr = value; } }

        /// <summary>
        /// Project device number
        /// </summary>
        public uint NumPr { get { return numPr; } set { numPr = value; } }

        /// <summary>
        /// Description of form text containing list of zones.
        /// </summary>
        public string DescriptionText { get { return DescriptionLabel.Text; } set { DescriptionLabel.Text = value; } }

        /// <summary>
        /// Whether to create pkp in zone
        /// </summary>
        public bool PkpInZoneActivated { get { return checkBox1.Checked; } set { checkBox1.Checked = value; } }

        #endregion

        #region Init

        /// <summary>
        /// Form init
        /// </summary>
        private void ZoneBindingForm_Shown(object sender, EventArgs e)
        {
            // Running on Shown means this code sees the BlockMode, BindMode, address and
            // DeviceData values set after construction, which the constructor could not see.
            PelreVikMain.AddUserLogEntry(String.Format("BlockMode ->{0}", BlockMode));
            List<FireEventableNoticeItemOutBLK> notices = new List<FireEventableNoticeItemOutBLK>();
            List<ZBUS.FIRE_EVENTABLE_NOTICES_OUT_BLK> enotices = Enum.GetValues(typeof(ZBUS.FIRE_EVENTABLE_NOTICES_OUT_BLK)).Cast<ZBUS.FIRE_EVENTABLE_NOTICES_OUT_BLK>().ToList();
            for (int i = 0; i < enotices.Count; i++)
            {
                // Outside blocking mode, EVENT_TO_CLOSED, EVENT_TO_OPENED and EVENT_TO_NOT_CLOSED
                // are left out of the fire condition list. In blocking mode every
                // FIRE_EVENTABLE_NOTICES_OUT_BLK value is offered.
                if (BlockMode != ZoneType.BLOCKING)
                {
                    if ((enotices[i] != ZBUS.FIRE_EVENTABLE_NOTICES_OUT_BLK.EVENT_TO_CLOSED) 
                        && (enotices[i] != ZBUS.FIRE_EVENTABLE_NOTICES_OUT_BLK.EVENT_TO_OPENED) 
                        && (enotices[i] != ZBUS.FIRE_EVENTABLE_NOTICES_OUT_BLK.EVENT_TO_NOT_CLOSED))
                        notices.Add(new FireEventableNoticeItemOutBLK(enotices[i]));
                }
                else
                {
                    notices.Add(new FireEventableNoticeItemOutBLK(enotices[i]));
                }
            }
            // Sorted by display text and bound like the pump station list. NO_NOTICES is the
            // initial selection and also the fallback when a cell's text cannot be matched.
            notices = notices.OrderBy(c => c.Text).ToList();
            ConditionsComboBox.DataSource = notices;
            ConditionsComboBox.DisplayMember = "Text";
            ConditionsComboBox.ValueMember = "Notice";
            ConditionsComboBox.SelectedValue = ZBUS.FIRE_EVENTABLE_NOTICES_OUT_BLK.NO_NOTICES;
            // The notice check box is shown and enabled only for a foam FEM device in actuating
            // mode whose NumPr is at least 5003. In every other case it is hidden and disabled,
            // although PkpInZoneActivated still reads and writes its state.
            if ((mode == ZBUS.DEVICES.FEM_FOAM) && (blockmode == ZoneType.ACTUATING) && (NumPr >= 5003))
            {
                checkBox1.Enabled = true;
                checkBox1.Visible = true;
            }
            else
            {
                checkBox1.Visible = false;
                checkBox1.Enabled = false;
            }

            //Get list of project zone
            System.Data.DataRow[] zones = binddata.zones_f.Select("", "number ASC");
            // Zones come from zones_f with an empty filter, ordered by number ascending, so every
            // project zone is a candidate. With an empty table the list stays empty and UpdateData
            // has nothing to do.
            bool allow;
            foreach (CfgDataSet.zones_fRow row in zones)
            {
                allow = true;
                // A pump station may not be bound to the zone recorded as its own zone in its
                // ph_buns row, which is found by the senior address a2adr. If no ph_buns row has
                // that address, every zone is allowed.
                if ((mode == ZBUS.DEVICES.PUMP_STATION_3) || (mode == ZBUS.DEVICES.PUMP_STATION_6))
                {
                    CfgDataSet.ph_bunsRow bun = binddata.ph_buns.FindByaddress(a2adr);
                    if ((bun != null) && (bun.zone == row.number)) allow = false;
                }

                // The same exclusion applies to a foam FEM device in actuating or blocking mode,
                // using the zone of its ph_mapt row. In notification mode its own zone stays in
                // the list.
                if ((mode == ZBUS.DEVICES.FEM_FOAM) && ((blockmode == ZoneType.ACTUATING) || ( blockmode == ZoneType.BLOCKING)))
                {
                    CfgDataSet.ph_maptRow mapt = binddata.ph_mapt.FindByaddress(a2adr);
                    if ((mapt != null) && (mapt.zone == row.number)) allow = false;
                }
                
                // If resolved, add new zow in list
                if (allow)
                {
                    // Each row gets five sub-items (number, text and three blank cells) whatever
                    // columns BindMode removed, so SubItems[2] to SubItems[4] can always be read
                    // and written. The item Name holds the zone number as text.
                    ListViewItem item = new ListViewItem(new string[] { row.number.ToString(), row.text, "", "", "" });
                    // Rows are added unchecked and before ItemChecked is attached, so filling the
                    // list creates no binding rows. UpdateData then sets the real check states
                    // from the data.
                    item.Checked = false ;
                    item.Name = row.number.ToString();
                    ZonesListView.Items.Add(item);
                }
            }
            // Attached only now. From here on, UpdateData detaches and reattaches it around its
            // own changes, so exactly one subscription stays in place.
            ZonesListView.ItemChecked += new ItemCheckedEventHandler(ZonesListView_ItemChecked);
            UpdateData();
        }

        #endregion

        #region Display and select zones in the list

        /// <summary>
        /// Handler for the zone table event when the user changes the width of the columns.
        /// Task - change the width of the fields of the selection lists when changing the width of the columns with conditions and length 
        /// (called at the end of changing the width of the column, at this moment we adjust the width of the lists).
        /// </summary>
        private void ZonesListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // Keeps each floating editor 5 pixels narrower than the column it covers; for example,
            // widening Условие to 200 makes both condition lists 195 wide. ColumnIndex is a
            // position in the current column list, so after BindMode removes columns it refers to
            // whichever column now sits there.
            if (e.ColumnIndex == 2)
            {
                ConditionsComboBox.Width = ConditionColumn.Width - 5;
                PumpStationConditionsComboBox.Width = ConditionColumn.Width - 5;
            }
            else if (e.ColumnIndex == 3)
                ExtDurationNumericUpDown.Width = ExtDurationColumnHeader.Width - 5;
            else if (e.ColumnIndex == 4)
                StartVariantComboBox.Width = StartColumnHeader.Width - 5;
        }
        #endregion


        /// <summary>
        /// We process a table of zones, occurring when a mouse is clicked on it.
        /// </summary>
        private void ZonesListView_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click on a checked row opens an editor. Unchecked rows have no binding
            // row to edit, and left clicks keep the list's normal selection and check behaviour.
            if (e.Button == MouseButtons.Right)
            {
                ListViewItem item = ZonesListView.GetItemAt(e.X, e.Y);
                Rectangle subitemrect = Rectangle.Empty;
                if (item != null && item.Checked)
                {
                    ListViewItem.ListViewSubItem subitem = item.GetSubItemAt(e.X, e.Y);
                    // The sub-item index picks the cell: 2 is condition, 3 is extinguishing
                    // duration and 4 is start variant. Clicks on the number or description cells
                    // open nothing.
                    int subitem_index = item.SubItems.IndexOf(subitem);
                    if (subitem_index == 2)
                        switch (mode)
                        {
                            case ZBUS.DEVICES.FEM_GAS:
                            case ZBUS.DEVICES.FEM_WATER:
                            case ZBUS.DEVICES.FEM_FOAM:
                            case ZBUS.DEVICES.FEM_STORY:
                                // The row rectangle supplies the vertical position of the editor,
                                // and EnsureVisible scrolls that row into view.
                                subitemrect = ZonesListView.GetItemRect(item.Index);
                                ZonesListView.EnsureVisible(item.Index);

                                // The editor is a child of the form, not of the list, so list
                                // coordinates are shifted by the list's Location. X also adds the
                                // zone and description column widths plus 4 pixels. Example: a
                                // list at (12, 25), a row rectangle at (0, 40) and widths 65 and
                                // 135 give X = 4 + 0 + 12 + 65 + 135 = 216 and Y = 40 + 25 = 65.
                                ConditionsComboBox.Location = new Point(4 + subitemrect.X + ZonesListView.Location.X + ZonesColumn.Width + ZoneDescriptionColumn.Width, subitemrect.Y + ZonesListView.Location.Y);
                                try
                                {
                                    // The cell holds the notice text, which is turned back into a
                                    // code and cast to the list's enum so SelectedValue can match
                                    // a Notice value. A failing lookup falls back to NO_NOTICES.
                                    // So does a code that is not in the list, because such a code
                                    // leaves SelectedValue null.
                                    ConditionsComboBox.SelectedValue = (ZBUS.FIRE_EVENTABLE_NOTICES_OUT_BLK)ZBUS.ZBUSBase.GetCodeByNoticeString(item.SubItems[2].Text);
                                }
                                catch
                                {
                                    ConditionsComboBox.SelectedValue = ZBUS.FIRE_EVENTABLE_NOTICES_OUT_BLK.NO_NOTICES;
                                }
                                if (ConditionsComboBox.SelectedValue == null)
                                    ConditionsComboBox.SelectedValue = ZBUS.FIRE_EVENTABLE_NOTICES_OUT_BLK.NO_NOTICES;
                                ConditionsComboBox.Visible = true;
                                // The list needs focus so that its Leave handler fires when the
                                // user moves away, and that handler saves the choice.
                                ConditionsComboBox.Focus();
                                break;
                            case ZBUS.DEVICES.HOCHIKI_LC:
                            case ZBUS.DEVICES.UNITEST_LC:
                            case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                            case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                                break;
                            case ZBUS.DEVICES.PUMP_STATION_6:
                            case ZBUS.DEVICES.PUMP_STATION_3:
                                // Same placement as the fire condition list, but uses the pump
                                // station list, matched against PUMP_STATION_NOTICES with the same
                                // NO_NOTICES fallbacks.
                                subitemrect = ZonesListView.GetItemRect(item.Index);
                                ZonesListView.EnsureVisible(item.Index);

                                PumpStationConditionsComboBox.Location = new Point(4 + subitemrect.X + ZonesListView.Location.X + ZonesColumn.Width + ZoneDescriptionColumn.Width, subitemrect.Y + ZonesListView.Location.Y);
                                try
                                {
                                    PumpStationConditionsComboBox.SelectedValue = (ZBUS.PUMP_STATION_NOTICES)ZBUS.ZBUSBase.GetCodeByNoticeString(item.SubItems[2].Text);
                                }
                                catch
                                {
                                    PumpStationConditionsComboBox.SelectedValue = ZBUS.PUMP_STATION_NOTICES.NO_NOTICES;
                                }
                                if (PumpStationConditionsComboBox.SelectedValue == null)
                                    PumpStationConditionsComboBox.SelectedValue = ZBUS.PUMP_STATION_NOTICES.NO_NOTICES;
                                PumpStationConditionsComboBox.Visible = true;
                                PumpStationConditionsComboBox.Focus();
                                break;

                            case ZBUS.DEVICES.MODBUS_ADAPTER:
                                break;
                            case ZBUS.DEVICES.PH_E_ROUTER:
                                break;
                            case ZBUS.DEVICES.FEM_SYSTEM:
                                break;
                            case ZBUS.DEVICES.MS_TUNNEL:
                                break;
                            case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                                break;
                            case ZBUS.DEVICES.SMOKE_EXTRACTION:
                                break;
                            case ZBUS.DEVICES.PDP8_PANEL:
                                break;
                            case ZBUS.DEVICES.FEM_AUTONOMOUS:
                                break;
                        }
                    else if (subitem_index == 3)
                        switch (mode)
                        {
                            case ZBUS.DEVICES.FEM_GAS:
                            case ZBUS.DEVICES.FEM_WATER:
                            case ZBUS.DEVICES.FEM_FOAM:
                            case ZBUS.DEVICES.FEM_STORY:
                            case ZBUS.DEVICES.HOCHIKI_LC:
                            case ZBUS.DEVICES.UNITEST_LC:
                            case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                            case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                                throw new Exception();

                            case ZBUS.DEVICES.PUMP_STATION_6:
                            case ZBUS.DEVICES.PUMP_STATION_3:
                                ushort z = ushort.Parse(item.SubItems[0].Text);
                                CfgDataSet.buns_zonesRow bz = binddata.buns_zones.FindBybuns_addresszone(a2adr, z);
                                bool allow = true;
                                if (allow)
                                {
                                    subitemrect = ZonesListView.GetItemRect(item.Index);
                                    ZonesListView.EnsureVisible(item.Index);

                                    // The offset also adds the condition column width, so the box
                                    // opens over the duration cell. Its Value is parsed from the
                                    // cell text written by UpdateData; the designer limits Value
                                    // to 1–255, and a number outside that range throws when
                                    // assigned.
                                    ExtDurationNumericUpDown.Location = new Point(4 + subitemrect.X + ZonesListView.Location.X + ZonesColumn.Width + ZoneDescriptionColumn.Width + ConditionColumn.Width, subitemrect.Y + ZonesListView.Location.Y);
                                    ExtDurationNumericUpDown.Value = decimal.Parse(item.SubItems[3].Text);
                                    ExtDurationNumericUpDown.Visible = true;
                                    ExtDurationNumericUpDown.Focus();
                                }
                                break;

                            case ZBUS.DEVICES.MODBUS_ADAPTER:
                                break;
                            case ZBUS.DEVICES.PH_E_ROUTER:
                                break;
                            case ZBUS.DEVICES.FEM_SYSTEM:
                                break;
                            case ZBUS.DEVICES.MS_TUNNEL:
                                break;
                            case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                                break;
                            case ZBUS.DEVICES.SMOKE_EXTRACTION:
                                break;
                            case ZBUS.DEVICES.PDP8_PANEL:
                                break;
                            case ZBUS.DEVICES.FEM_AUTONOMOUS:
                                break;
                        }
                    else if (subitem_index == 4)
                        switch (mode)
                        {
                            case ZBUS.DEVICES.FEM_GAS:
                            case ZBUS.DEVICES.FEM_WATER:
                            case ZBUS.DEVICES.FEM_FOAM:
                            case ZBUS.DEVICES.FEM_STORY:
                            case ZBUS.DEVICES.HOCHIKI_LC:
                            case ZBUS.DEVICES.UNITEST_LC:
                            case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                            case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                                throw new Exception();

                            case ZBUS.DEVICES.PUMP_STATION_6:
                            case ZBUS.DEVICES.PUMP_STATION_3:
                                ushort z = ushort.Parse(item.SubItems[0].Text);
                                CfgDataSet.buns_zonesRow bz = binddata.buns_zones.FindBybuns_addresszone(a2adr, z);
                                bool allow = true;
                                // The start variant cannot be changed for a zone whose binding
                                // condition maps to EVENT_INPUT_ACTIVE; in that case the cell
                                // keeps the text UpdateData wrote.
                                if ((bz != null) && (ZBUS.ZBUSBase.GetCodeByNoticeString(bz.condition) == ZBUS.NOTICES.EVENT_INPUT_ACTIVE))
                                {
                                    allow = false;
                                }
                                if (allow)
                                {
                                    subitemrect = ZonesListView.GetItemRect(item.Index);
                                    ZonesListView.EnsureVisible(item.Index);

                                    StartVariantComboBox.Location = new Point(4 + subitemrect.X + ZonesListView.Location.X + ZonesColumn.Width + ZoneDescriptionColumn.Width + ConditionColumn.Width + ExtDurationColumnHeader.Width, subitemrect.Y + ZonesListView.Location.Y);
                                    // Index 0 is Все and index 1 is ОПН1, the order set in the
                                    // designer. Any text other than Все, including an empty cell,
                                    // selects ОПН1.
                                    StartVariantComboBox.SelectedIndex = (item.SubItems[4].Text == "Все") ? 0 : 1;
                                    StartVariantComboBox.Visible = true;
                                    StartVariantComboBox.Focus();
                                }
                                break;

                            case ZBUS.DEVICES.MODBUS_ADAPTER:
                                break;
                            case ZBUS.DEVICES.PH_E_ROUTER:
                                break;
                            case ZBUS.DEVICES.FEM_SYSTEM:
                                break;
                            case ZBUS.DEVICES.MS_TUNNEL:
                                break;
                            case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                                break;
                            case ZBUS.DEVICES.SMOKE_EXTRACTION:
                                break;
                            case ZBUS.DEVICES.PDP8_PANEL:
                                break;
                            case ZBUS.DEVICES.FEM_AUTONOMOUS:
                                break;
                        }
                }
            }
        }


        #region  Editing conditions

        /// <summary>
        /// Обработчик списка выбора условий, вызывается когда он теряет фокус.
        /// </summary>
        private void UsersComboBox_Leave(object sender, EventArgs e)
        {
            // Shared by the three combo boxes, which are told apart by control name: the start
            // variant list saves column 4, and the two condition lists save column 2. All three
            // are hidden afterwards, whichever one lost focus.
            if ((sender as ComboBox).Name == "StartVariantComboBox") SaveCondition(4);
            else SaveCondition(2);
            StartVariantComboBox.Visible = false;
            ConditionsComboBox.Visible = false;
            PumpStationConditionsComboBox.Visible = false;
        }

        /// <summary>
        /// Обработчик списка зон, вызывается когда он теряет фокус.
        /// </summary>
        private void ExtDurationNumericUpDown_Leave(object sender, EventArgs e)
        {
            // Losing focus saves the duration, so clicking elsewhere in the list commits the edit.
            SaveCondition(3);
            ExtDurationNumericUpDown.Visible = false;
        }

        /// <summary>
        /// Обработчик списка выбора условий, вызывается когда на нем нажимают клавишу.
        /// </summary>
        private void UsersComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Escape hides the lists without calling SaveCondition, so at this point the data
                // row keeps its previous value.
                case (char)Keys.Escape:
                    //Escape - прячем список выбора.
                    ConditionsComboBox.Visible = false;
                    PumpStationConditionsComboBox.Visible = false;
                    StartVariantComboBox.Visible = false;
                    break;
                case (char)Keys.Enter:
                    // Enter saves the same way as Leave, choosing column 4 or 2 by control name,
                    // and then hides the lists.
                    if ((sender as ComboBox).Name == "StartVariantComboBox") SaveCondition(4);
                    else SaveCondition(2);
                    ConditionsComboBox.Visible = false;
                    PumpStationConditionsComboBox.Visible = false;
                    StartVariantComboBox.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Обработчик списка зон, вызывается когда на нем нажимают клавишу.
        /// </summary>
        private void ExtDurationNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)Keys.Escape:
                    //Escape - прячем список выбора.
                    ExtDurationNumericUpDown.Visible = false;
                    break;
                case (char)Keys.Enter:
                    // Enter stores the duration into the binding row before the box is hidden.
                    SaveCondition(3);
                    ExtDurationNumericUpDown.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Writes the value of one floating editor back to the binding row of the zone it covers;
        /// index selects the editor: 2 is condition, 3 is duration and 4 is start variant. The zone
        /// is not remembered when the editor opens. It is found again by hit-testing the editor's
        /// centre against the list, so the editor must still sit over the row it was placed on.
        /// </summary>
        private void SaveCondition(int index)
        {
            int x = 0; //Координаты списка.
            int y = 0; //Координаты списка.
            ListViewItem item = null;
            ushort n = 0; //Номер зоны.
            switch (mode)
            {
                case ZBUS.DEVICES.FEM_GAS:
                case ZBUS.DEVICES.FEM_WATER:
                case ZBUS.DEVICES.FEM_FOAM:
                case ZBUS.DEVICES.FEM_STORY:
                    if (index == 2)
                    {
                        // The combo box centre in form coordinates becomes list coordinates by
                        // subtracting the list Location. Example: a box at (216, 65) that is 185
                        // wide and 21 high has its centre at (308, 75), which becomes (296, 50)
                        // inside a list at (12, 25), a point within the row the box was placed
                        // over.
                        x = ConditionsComboBox.Location.X + (ConditionsComboBox.Width / 2);
                        y = ConditionsComboBox.Location.Y + (ConditionsComboBox.Height / 2);
                        item = ZonesListView.HitTest(x - ZonesListView.Location.X, y - ZonesListView.Location.Y).Item;
                        // The first cell holds the zone number. If no row lies under the centre,
                        // item is null and this line throws.
                        n = ushort.Parse(item.SubItems[0].Text);
                        // The selected item's display text is stored as the condition in the table
                        // that matches the form's blocking mode. A missing binding row throws;
                        // only checked rows can be edited, and each checked row has one.
                        switch(blockmode)
                        {
                            case ZoneType.BLOCKING:
                                CfgDataSet.mapt_blocksRow mb = binddata.mapt_blocks.FindBymapt_addresszone_number(a2adr, n);
                                if (mb == null) throw new Exception();
                                mb.condition = (ConditionsComboBox.SelectedItem as FireEventableNoticeItemOutBLK).Text;
                                break;
                            case ZoneType.ACTUATING:
                                CfgDataSet.mapt_zonesRow mz = binddata.mapt_zones.FindBymapt_addresszone_number(a2adr, n);
                                if (mz == null) throw new Exception();
                                mz.condition = (ConditionsComboBox.SelectedItem as FireEventableNoticeItemOutBLK).Text;
                                break;
                            case ZoneType.NOTIFICATION:
                                CfgDataSet.mapt_notificationRow mn = binddata.mapt_notification.FindBymapt_addresszone_number(a2adr, n);
                                if (mn == null) throw new Exception();
                                mn.condition = (ConditionsComboBox.SelectedItem as FireEventableNoticeItemOutBLK).Text;
                                break;
                        }
                    }
                    break;

                case ZBUS.DEVICES.HOCHIKI_LC:
                case ZBUS.DEVICES.UNITEST_LC:
                case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                    break;

                case ZBUS.DEVICES.PUMP_STATION_6:
                case ZBUS.DEVICES.PUMP_STATION_3:
                    if (index == 2)
                    {
                        x = PumpStationConditionsComboBox.Location.X + (PumpStationConditionsComboBox.Width / 2);
                        y = PumpStationConditionsComboBox.Location.Y + (PumpStationConditionsComboBox.Height / 2);
                        item = ZonesListView.HitTest(x - ZonesListView.Location.X, y - ZonesListView.Location.Y).Item;
                        n = ushort.Parse(item.SubItems[0].Text);
                        CfgDataSet.buns_zonesRow bz = binddata.buns_zones.FindBybuns_addresszone(a2adr, n);
                        if (bz == null) throw new Exception();
                        // Pump station rows keep two texts: conditionDopText gets the displayed
                        // Text, which UpdateData later puts in the cell, and condition gets
                        // TextOne from the same item.
                        bz.conditionDopText = (PumpStationConditionsComboBox.SelectedItem as PumpStationEventableNoticeItem).Text;
                        bz.condition = (PumpStationConditionsComboBox.SelectedItem as PumpStationEventableNoticeItem).TextOne;
                    }
                    else if(index == 3)
                    {
                        x = ExtDurationNumericUpDown.Location.X + (ExtDurationNumericUpDown.Width / 2);
                        y = ExtDurationNumericUpDown.Location.Y + (ExtDurationNumericUpDown.Height / 2);
                        item = ZonesListView.HitTest(x - ZonesListView.Location.X, y - ZonesListView.Location.Y).Item;
                        n = ushort.Parse(item.SubItems[0].Text);
                        CfgDataSet.buns_zonesRow bz = binddata.buns_zones.FindBybuns_addresszone(a2adr, n);
                        if (bz == null) throw new Exception();
                        // The NumericUpDown limits keep the value in 1–255, so the byte cast keeps
                        // it unchanged.
                        bz.ext_duration = (byte)ExtDurationNumericUpDown.Value;
                    }
                    else if (index == 4)
                    {
                        x = StartVariantComboBox.Location.X + (StartVariantComboBox.Width / 2);
                        y = StartVariantComboBox.Location.Y + (StartVariantComboBox.Height / 2);
                        item = ZonesListView.HitTest(x - ZonesListView.Location.X, y - ZonesListView.Location.Y).Item;
                        n = ushort.Parse(item.SubItems[0].Text);
                        CfgDataSet.buns_zonesRow bz = binddata.buns_zones.FindBybuns_addresszone(a2adr, n);
                        if (bz == null) throw new Exception();
                        // start_all is true exactly when Все, index 0, is chosen.
                        bz.start_all = (StartVariantComboBox.SelectedIndex == 0);
                    }
                    break;

                case ZBUS.DEVICES.MODBUS_ADAPTER:
                    break;
                case ZBUS.DEVICES.PH_E_ROUTER:
                    break;
                case ZBUS.DEVICES.FEM_SYSTEM:
                    break;
                case ZBUS.DEVICES.MS_TUNNEL:
                    break;
                case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                    break;
                case ZBUS.DEVICES.SMOKE_EXTRACTION:
                    break;
                case ZBUS.DEVICES.PDP8_PANEL:
                    break;
                case ZBUS.DEVICES.FEM_AUTONOMOUS:
                    break;
            }
            // Redraws every row from the data, so the edited cell shows what was actually stored.
            UpdateData();
        }
        #endregion

        /// <summary>
        /// Обновляет данные о связках зона-(МАПТ или ИР).
        /// </summary>
        private void UpdateData()
        {
            // Detached first so that setting item.Checked below does not run
            // ZonesListView_ItemChecked, which would add or delete binding rows and call
            // UpdateData again. It is reattached at the end; removing a newly created delegate
            // works because delegates with the same target and method compare equal.
            ZonesListView.ItemChecked -= new ItemCheckedEventHandler(ZonesListView_ItemChecked);
            ushort n;
            CfgDataSet.mapt_zonesRow mz;
            CfgDataSet.mapt_blocksRow mb;
            CfgDataSet.mapt_notificationRow mn;
            CfgDataSet.hochiki_zonesRow hz;
            CfgDataSet.unitest_zonesRow uz;
            CfgDataSet.modules_zonesRow iz;
            CfgDataSet.buns_zonesRow bz;
            foreach (ListViewItem item in ZonesListView.Items)
            {
                // Each list row is matched to the data by the zone number in its first cell.
                n = ushort.Parse(item.SubItems[0].Text);
                switch (mode)
                {
                    case ZBUS.DEVICES.FEM_GAS:
                    case ZBUS.DEVICES.FEM_WATER:
                    case ZBUS.DEVICES.FEM_FOAM:
                    case ZBUS.DEVICES.FEM_STORY:
                        mz = binddata.mapt_zones.FindBymapt_addresszone_number(a2adr, n);
                        mb = binddata.mapt_blocks.FindBymapt_addresszone_number(a2adr, n);
                        mn = binddata.mapt_notification.FindBymapt_addresszone_number(a2adr, n);
                        // Logs the zone, the address, and the conditions of the blocking and
                        // actuating rows, writing null where a row is missing.
                        PelreVikMain.AddUserLogEntry(String.Format("UpdateData ->znum {0} adr {1} mb.Count {2} mz.Count {3}", n, a2adr, (mb == null)?"null":mb.condition, (mz == null)?"null":mz.condition));
                        switch (blockmode)
                        {
                            // For one device address a zone is kept either blocking or actuating,
                            // not both. In blocking mode, a zone that already has an actuating row
                            // loses any blocking row and is taken off the list; otherwise the
                            // check mark and condition text follow the blocking row.
                            case ZoneType.BLOCKING:
                                if (mz == null)
                                {
                                    if (mb != null)
                                    {
                                        item.Checked = true;
                                        item.SubItems[2].Text = mb.condition;
                                    }
                                    else
                                    {
                                        item.Checked = false;
                                        item.SubItems[2].Text = "";
                                    }
                                }
                                else
                                {
                                    if (mb != null)
                                    {
                                        mb.Delete();
                                    }
                                    ZonesListView.Items.Remove(item);
                                }
                                break;
                            // Mirror of the blocking case: an existing blocking row removes the
                            // zone from the actuating list and deletes any actuating row for it.
                            case ZoneType.ACTUATING:
                                if (mb == null)
                                {
                                    if (mz != null)
                                    {
                                        item.Checked = true;
                                        item.SubItems[2].Text = mz.condition;
                                    }
                                    else
                                    {
                                        item.Checked = false;
                                        item.SubItems[2].Text = "";
                                    }
                                }
                                else
                                {
                                    if (mz != null)
                                    {
                                        mz.Delete();
                                    }
                                    ZonesListView.Items.Remove(item);
                                }
                                break;
                            // Notification rows do not interact with the other two tables; the
                            // check mark and text simply follow the notification row.
                            case ZoneType.NOTIFICATION:
                                if (mn != null)
                                {
                                    item.Checked = true;
                                    item.SubItems[2].Text = mn.condition;
                                }
                                else
                                {
                                    item.Checked = false;
                                    item.SubItems[2].Text = "";
                                }
                                break;
                        }
                        break;

                    case ZBUS.DEVICES.HOCHIKI_LC:
                        // Hochiki and Unitest bindings are keyed by all three address parts plus
                        // the zone number. They carry no condition, so the cell is cleared.
                        hz = binddata.hochiki_zones.FindBylc_addresshdev_adroutputzone_number(a2adr, a1adr, a0adr, n);
                        if (hz == null) item.Checked = false;
                        else item.Checked = true;
                        item.SubItems[2].Text = "";
                        break;

                    case ZBUS.DEVICES.UNITEST_LC:
                        uz = binddata.unitest_zones.FindBylc_adresshdev_adroutputzone_number(a2adr, a1adr, a0adr, n);
                        if (uz == null) item.Checked = false;
                        else item.Checked = true;
                        item.SubItems[2].Text = "";
                        break;

                    case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                    case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                        // I/O module bindings use the senior address and a1adr narrowed to a byte
                        // as the channel. A larger a1adr keeps only its low byte; for example,
                        // 0x105 becomes 5.
                        iz = binddata.modules_zones.FindByaddressio_numzone_number(a2adr, (byte)a1adr, n);
                        if (iz == null) item.Checked = false;
                        else item.Checked = true;
                        item.SubItems[2].Text = "";
                        break;

                    case ZBUS.DEVICES.PUMP_STATION_3:
                        bz = binddata.buns_zones.FindBybuns_addresszone(a2adr, n);
                        if (bz == null)
                        {
                            item.Checked = false;
                            item.SubItems[2].Text = "";
                            item.SubItems[3].Text = "";
                        }
                        else
                        {
                            item.Checked = true;
                            // In a typed DataSet, reading a column that holds DBNull throws. A row
                            // without a conditionDopText value therefore gets it copied from
                            // condition here, before the cell is filled.
                            try
                            {
                                String tdt = bz.conditionDopText;
                            }
                            catch (Exception dt)
                            {
                                bz.conditionDopText = bz.condition;
                            }
                            item.SubItems[2].Text = bz.conditionDopText;
                            // The duration cell shows ext_duration as a plain integer, which the
                            // duration editor parses back with decimal.Parse.
                            item.SubItems[3].Text = bz.ext_duration.ToString();
                        }
                        break;

                    case ZBUS.DEVICES.PUMP_STATION_6:
                        bz = binddata.buns_zones.FindBybuns_addresszone(a2adr, n);
                        if (bz == null)
                        {
                            item.Checked = false;
                            item.SubItems[2].Text = "";
                            item.SubItems[3].Text = "";
                            item.SubItems[4].Text = "";
                        }
                        else
                        {
                            item.Checked = true;
                            try
                            {
                                String tdt = bz.conditionDopText;
                            }
                            catch (Exception dt)
                            {
                                bz.conditionDopText = bz.condition;
                            }
                            item.SubItems[2].Text = bz.conditionDopText;
                            item.SubItems[3].Text = bz.ext_duration.ToString();
                            // The start cell reads Все when start_all is true and ОПН1 otherwise.
                            // These are the same texts the start variant list shows and the click
                            // handler maps back.
                            item.SubItems[4].Text = bz.start_all ? "Все" : "ОПН1";
                        }
                        break;

                    case ZBUS.DEVICES.MODBUS_ADAPTER:
                        break;
                    case ZBUS.DEVICES.PH_E_ROUTER:
                        break;
                    case ZBUS.DEVICES.FEM_SYSTEM:
                        break;
                    case ZBUS.DEVICES.MS_TUNNEL:
                        break;
                    case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                        break;
                    case ZBUS.DEVICES.SMOKE_EXTRACTION:
                        break;
                    case ZBUS.DEVICES.PDP8_PANEL:
                        break;
                    case ZBUS.DEVICES.FEM_AUTONOMOUS:
                        break;
                }
            }
            ZonesListView.ItemChecked += new ItemCheckedEventHandler(ZonesListView_ItemChecked);
        }

        /// <summary>
        /// Handler zone table, caused when the user changes his selection.
        /// </summary>
        private void ZonesListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ushort n;
            CfgDataSet.mapt_blocksRow mb;
            CfgDataSet.mapt_zonesRow mz;
            CfgDataSet.mapt_notificationRow mn;
            CfgDataSet.hochiki_zonesRow hz;
            CfgDataSet.unitest_zonesRow uz;
            CfgDataSet.modules_zonesRow iz;
            CfgDataSet.buns_zonesRow bz, pumpZoneRow;
            // Runs only for user changes, because UpdateData detaches this handler while it sets
            // check marks. Checking creates a binding row with default values, unchecking deletes
            // the existing one, and both branches end by refreshing the list.
            if (e.Item.Checked)
            {
                n = ushort.Parse(e.Item.SubItems[0].Text);
                switch (mode)
                {
                    case ZBUS.DEVICES.FEM_GAS:
                    case ZBUS.DEVICES.FEM_WATER:
                    case ZBUS.DEVICES.FEM_FOAM:
                    case ZBUS.DEVICES.FEM_STORY:
                        switch (blockmode)
                        {
                            case ZoneType.BLOCKING:
                                // New condition rows start with the notice text of FIRE_2. The
                                // device address and zone number form the key that
                                // FindBymapt_addresszone_number looks up later.
                                mb = binddata.mapt_blocks.Newmapt_blocksRow();
                                mb.condition = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.FIRE_2);
                                mb.mapt_address = a2adr;
                                mb.zone_number = n;
                                binddata.mapt_blocks.Addmapt_blocksRow(mb);
                                break;
                            case ZoneType.ACTUATING:
                                mz = binddata.mapt_zones.Newmapt_zonesRow();
                                mz.condition = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.FIRE_2);
                                mz.mapt_address = a2adr;
                                mz.zone_number = n;
                                binddata.mapt_zones.Addmapt_zonesRow(mz);
                                break;
                            case ZoneType.NOTIFICATION:
                                mn = binddata.mapt_notification.Newmapt_notificationRow();
                                mn.condition = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.FIRE_2);
                                mn.mapt_address = a2adr;
                                mn.zone_number = n;
                                binddata.mapt_notification.Addmapt_notificationRow(mn);
                                break;
                        }

                        break;

                    case ZBUS.DEVICES.HOCHIKI_LC:
                        // All three address parts are copied into the row so the four-part key
                        // matches the lookups in UpdateData and in the uncheck branch.
                        hz = binddata.hochiki_zones.Newhochiki_zonesRow();
                        hz.hdev_adr = a1adr;
                        hz.lc_address = a2adr;
                        hz.output = a0adr;
                        hz.zone_number = n;
                        binddata.hochiki_zones.Addhochiki_zonesRow(hz);
                        break;

                    case ZBUS.DEVICES.UNITEST_LC:
                        uz = binddata.unitest_zones.Newunitest_zonesRow();
                        uz.hdev_adr = a1adr;
                        uz.lc_adress = a2adr;
                        uz.output = a0adr;
                        uz.zone_number = n;
                        binddata.unitest_zones.Addunitest_zonesRow(uz);
                        break;

                    case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                    case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                        iz = binddata.modules_zones.Newmodules_zonesRow();
                        iz.address = a2adr;
                        // The channel is stored as a1adr narrowed to a byte, matching the narrowed
                        // key used by UpdateData and the uncheck branch.
                        iz.io_num = (byte)a1adr;
                        iz.zone_number = n;
                        binddata.modules_zones.Addmodules_zonesRow(iz);
                        break;

                    case ZBUS.DEVICES.PUMP_STATION_3:
                        // PUMP_STATION_3 defaults are the FIRE_2 condition, 10 minutes of
                        // extinguishing and start_all false. conditionDopText is not set here.
                        bz = binddata.buns_zones.Newbuns_zonesRow();
                        bz.buns_address = a2adr;
                        bz.condition = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.FIRE_2);
                        bz.ext_duration = 10;
                        bz.start_all = false;
                        bz.zone = n;
                        binddata.buns_zones.Addbuns_zonesRow(bz);
                        break;

                    case ZBUS.DEVICES.PUMP_STATION_6:
                        // PUMP_STATION_6 defaults differ from PUMP_STATION_3 in two ways:
                        // conditionDopText is set directly, and start_all is true, so the start
                        // cell reads Все.
                        pumpZoneRow = binddata.buns_zones.Newbuns_zonesRow();
                        pumpZoneRow.buns_address = a2adr;
                        pumpZoneRow.condition = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.FIRE_2);
                        pumpZoneRow.conditionDopText = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.FIRE_2);
                        pumpZoneRow.ext_duration = 10;
                        pumpZoneRow.start_all = true;
                        pumpZoneRow.zone = n;
                        binddata.buns_zones.Addbuns_zonesRow(pumpZoneRow);
                        break;

                    case ZBUS.DEVICES.MODBUS_ADAPTER:
                        break;
                    case ZBUS.DEVICES.PH_E_ROUTER:
                        break;
                    case ZBUS.DEVICES.FEM_SYSTEM:
                        break;
                    case ZBUS.DEVICES.MS_TUNNEL:
                        break;
                    case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                        break;
                    case ZBUS.DEVICES.SMOKE_EXTRACTION:
                        break;
                    case ZBUS.DEVICES.PDP8_PANEL:
                        break;
                    case ZBUS.DEVICES.FEM_AUTONOMOUS:
                        break;
                }
                UpdateData();
            }
            else
            {
                // On uncheck the binding row for this zone must exist, otherwise an exception is
                // thrown. DataRow.Delete removes a row added since the last AcceptChanges outright
                // and marks an older row as deleted.
                n = ushort.Parse(e.Item.SubItems[0].Text);
                switch (mode)
                {
                    case ZBUS.DEVICES.FEM_GAS:
                    case ZBUS.DEVICES.FEM_WATER:
                    case ZBUS.DEVICES.FEM_FOAM:
                    case ZBUS.DEVICES.FEM_STORY:
                        switch (blockmode)
                        {
                            case ZoneType.BLOCKING:
                                mb = binddata.mapt_blocks.FindBymapt_addresszone_number(a2adr, n);
                                if (mb == null) throw new Exception();
                                mb.Delete();
                                break;
                            case ZoneType.ACTUATING:
                                mz = binddata.mapt_zones.FindBymapt_addresszone_number(a2adr, n);
                                if (mz == null) throw new Exception();
                                mz.Delete();
                                break;
                            case ZoneType.NOTIFICATION:
                                mn = binddata.mapt_notification.FindBymapt_addresszone_number(a2adr, n);
                                if (mn == null) throw new Exception();
                                mn.Delete();
                                break;
                        }
                        break;

                    case ZBUS.DEVICES.HOCHIKI_LC:
                        hz = binddata.hochiki_zones.FindBylc_addresshdev_adroutputzone_number(a2adr, a1adr, a0adr, n);
                        if (hz == null) throw new Exception();
                        hz.Delete();
                        break;

                    case ZBUS.DEVICES.UNITEST_LC:
                        uz = binddata.unitest_zones.FindBylc_adresshdev_adroutputzone_number(a2adr, a1adr, a0adr, n);
                        if (uz == null) throw new Exception();
                        uz.Delete();
                        break;

                    case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                    case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                        iz = binddata.modules_zones.FindByaddressio_numzone_number(a2adr, (byte)a1adr, n);
                        if (iz == null) throw new Exception();
                        iz.Delete();
                        break;

                    case ZBUS.DEVICES.PUMP_STATION_6:
                    // Both pump station kinds share one table, keyed by station address and zone.
                    case ZBUS.DEVICES.PUMP_STATION_3:
                        pumpZoneRow = binddata.buns_zones.FindBybuns_addresszone(a2adr, n);
                        if (pumpZoneRow == null) throw new Exception();
                        pumpZoneRow.Delete();
                        break;

                    case ZBUS.DEVICES.MODBUS_ADAPTER:
                        break;
                    case ZBUS.DEVICES.PH_E_ROUTER:
                        break;
                    case ZBUS.DEVICES.FEM_SYSTEM:
                        break;
                    case ZBUS.DEVICES.MS_TUNNEL:
                        break;
                    case ZBUS.DEVICES.MODBUS_ADAPTER_RW:
                        break;
                    case ZBUS.DEVICES.SMOKE_EXTRACTION:
                        break;
                    case ZBUS.DEVICES.PDP8_PANEL:
                        break;
                    case ZBUS.DEVICES.FEM_AUTONOMOUS:
                        break;
                }
                // The refresh after deletion clears the row's condition, duration and start cells.
                UpdateData();
            }
        }

        #region Private methods

        /// <summary>
        /// The check box state is not copied anywhere when it changes; it is read and set only
        /// through PkpInZoneActivated.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e){}

        #endregion

    }
}
