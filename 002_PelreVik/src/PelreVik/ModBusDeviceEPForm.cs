/*
 * Edits one Modbus valve device stored in a CfgDataSet, found by DeviceAddress, fulladr and Port,
 * which the caller must set along with DeviceData before the form is shown. When shown, the form
 * copies the device row's two timing values, name and control zone into its controls. It then
 * makes sure every zone has a filter row for this device and binds those rows, wrapped as RowInput
 * objects, to the grid, whose two combo columns list notice codes. The up-down and zone-combo
 * handlers write to the device row as soon as they change; OK writes everything again, saves each
 * RowInput and commits the filter table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CynoVio;

namespace PelreVik
{
    //Форма списка модбас-устройств типа ДУ ЭП4,добавление устройства
    public partial class ModBusDeviceEPForm : Form
    {
        public ulong fulladr;//полный адрес контроллера
        private CfgDataSet bd_data;
        private bool isindependent;
        MODBUS.MODBUSDEVICES type_dev = MODBUS.MODBUSDEVICES.ASUTP;

        /// <summary>
        /// Replaces the empty dataset made by the constructor; every handler reads the tables
        /// through this property, so the caller's dataset must be assigned before Shown.
        /// </summary>
        public CfgDataSet DeviceData
        {
            get { return bd_data; }
            set { bd_data = value; }
        }

        public ulong BoardAddress = 0;
        public string BoardType = "";
        public ulong AdapterAddress = 0;
        /// <summary>
        /// Together with fulladr and Port, this is the key of the device's modbus_devices row and
        /// of its modbus_filter_zone rows.
        /// </summary>
        public byte DeviceAddress = 1;
        public string Port = "";


        /// <summary>
        /// One wrapper per filter row of this device, in zone-number order; rebuilt by each
        /// UpdateData call and saved by the OK handler.
        /// </summary>
        List<RowInput> _inputs;
        /// <summary>
        /// Notice-code lists for the two grid combo columns, built once in the constructor with
        /// codes as keys and sorted by text.
        /// </summary>
        readonly List<KeyValuePair<int, string>> listCodActevated;
        readonly List<KeyValuePair<int, string>> listCodBloked;

        public ModBusDeviceEPForm(MODBUS.MODBUSDEVICES type, bool _isin)
        {
            type_dev = type;
            isindependent = _isin;
            InitializeComponent();
            bd_data = new CfgDataSet();
            // Flag 0 selects the activated-zone codes; any other value selects the blocked-zone
            // codes.
            listCodActevated = GetNoticesZone(0);
            listCodBloked = GetNoticesZone(1);

        }
        //обработка события выводящегося на экран формы
        private void ModBusDeviceEPForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Without a matching device row the controls keep their designer defaults, but the
                // grid is still filled by UpdateData below.
                CfgDataSet.modbus_devicesRow modbusdev = DeviceData.modbus_devices.FindByaddressadapter_addressport(DeviceAddress, fulladr, Port);

                if (modbusdev != null)
                {
                    try
                    {
                        // NumericUpDown.Value throws when the stored number is outside
                        // Minimum..Maximum (0..150 here); the catch then writes Minimum into the
                        // row while the control keeps its designer value. Example: a stored 200
                        // fails, the row becomes 0 and the control still shows 20.
                        ValveDelayNumericUpDown.Value = modbusdev.state_numreg_table;
                    }
                    catch (Exception)
                    {
                        modbusdev.state_numreg_table = (ushort)ValveDelayNumericUpDown.Minimum;
                    }
                    try
                    {
                        // Same rule with range 10..150: a stored 5 makes the row 10, matching the
                        // control's designer value of 10.
                        WaitConfirmTimeNumericUpDown.Value = modbusdev.state_address_table;
                    }
                    catch (Exception)
                    {
                        modbusdev.state_address_table = (ushort)WaitConfirmTimeNumericUpDown.Minimum;
                    }
                    DescriptionBox.Text = modbusdev.name;
                    // Slot 0 holds 0, and the following slots take, in ascending order, the zones
                    // that have no ph_buns row; unused slots stay null. Example: zones 1, 2 and 3
                    // with a bun only in zone 2 give [0, 1, 3, null].
                    var availableZoneList = new object[DeviceData.zones_f.Rows.Count + 1];
                    int index = 0;
                    availableZoneList[index++] = (object) 0;
                    var vRows = DeviceData.zones_f.Select("", "number ASC");
                    foreach (CfgDataSet.zones_fRow zone in vRows)
                    {
                        CfgDataSet.ph_bunsRow[] zoneBuns = (CfgDataSet.ph_bunsRow[])DeviceData.ph_buns.Select("(zone = " + zone.number + ")");
                        if (zoneBuns.Length <= 0)
                            availableZoneList[index++] = zone.number;
                    }
                    AddZoneButton.Enabled = true;
                    // Item 0 is the zero-zone entry rather than the 0 in slot 0, so copying starts
                    // at slot 1 and stops at the first null slot.
                    ControlZoneComboBox.Items.Add(PelreVikMain.ZeroZone);
                    index = 1;
                    while (index < availableZoneList.Length && availableZoneList[index] != null)
                    {
                        ControlZoneComboBox.Items.Add(availableZoneList[index++]);
                    }
                    if (modbusdev.zone_address_table == 0)
                        ControlZoneComboBox.SelectedItem = PelreVikMain.ZeroZone;
                    else
                    {
                        // Contains and SelectedItem compare boxed values with Equals, so the
                        // stored zone matches only if the boxed zone numbers have the same type as
                        // zone_address_table. A zone hidden by the bun filter, or absent from
                        // zones_f, is added here so the device's zone can still be selected.
                        if (!ControlZoneComboBox.Items.Contains((object)modbusdev.zone_address_table))
                        {
                            ControlZoneComboBox.Items.Add((object)modbusdev.zone_address_table);
                            if (DeviceData.zones_f.FindBynumber(modbusdev.zone_address_table) == null)
                            {
                                // A missing zone row is created with the device name as its text;
                                // AcceptChanges commits every pending change in zones_f, not only
                                // this row.
                                CfgDataSet.zones_fRow newzone = DeviceData.zones_f.Newzones_fRow();
                                newzone.number = modbusdev.zone_address_table;
                                newzone.ph_panel_address = fulladr;
                                newzone.text = modbusdev.name;
                                DeviceData.zones_f.Addzones_fRow(newzone);
                                DeviceData.zones_f.AcceptChanges();
                            }
                        }
                        // When the index changes, setting SelectedItem raises
                        // SelectedIndexChanged, which writes the zone back to the device row.
                        ControlZoneComboBox.SelectedItem = modbusdev.zone_address_table;
                    }
                }
                UpdateData();
            }
            catch (Exception exp1)
            {
                PelreVikMain.AddException(exp1);
            }
        }

        //обработка события создания формы
        private void ModBusDeviceEPForm_Load(object sender, EventArgs e)
        {
            
        }

        //обновление визуф
        private void UpdateData()
        {
            // Cells hold the int Key of a notice code and show its Value text.
            ActivatedColumn.ValueMember = "Key";
            ActivatedColumn.DisplayMember = "Value";
            BlockedColumn.ValueMember = "Key";
            BlockedColumn.DisplayMember = "Value";
            ActivatedColumn.DataSource = listCodActevated;
            BlockedColumn.DataSource = listCodBloked;

            // CreateRows runs first so that every zone already has a filter row for this device
            // when the rows are selected below.
            CreateRows();
            // Single quotes in Port are doubled for DataTable filter syntax; a null Port is
            // matched as an empty string.
            string vSelect = string.Format("address={0} AND adapter_address={1} AND port='{2}'", DeviceAddress, fulladr, (Port ?? "").Replace("'", "''"));
            CfgDataSet.modbus_filter_zoneRow[] filterRows = (CfgDataSet.modbus_filter_zoneRow[])DeviceData.modbus_filter_zone.Select(vSelect, "number ASC");
            if (filterRows != null)
            {
                var ind = 0;
                // ind is captured by the lambda, and ToList enumerates once in order, so the
                // wrappers get indexes 0, 1, 2 and so on in zone-number order.
                _inputs = filterRows.Select(row => new RowInput(DeviceData, row, ind++)).ToList();
                // The grid columns bind by DataPropertyName to the RowInput properties ZoneNumber,
                // Activated, Blocked and Name.
                dataGridView1.DataSource = _inputs;
                for (var i = 0; i < DeviceData.zones_f.Rows.Count; i++)
                {
                    UpdateRow(i);
                }
            }
        }

        /// <summary>
        /// Adds a default filter row, with all flags false and both codes 0, for each zone that has
        /// none for this device; existing rows are left unchanged.
        /// </summary>
        private void CreateRows()
        {

            CfgDataSet.zones_fRow[] zonesRow = (CfgDataSet.zones_fRow[])DeviceData.zones_f.Select("", "number ASC");
            // в этой строке будем отбирать текущую модбас-панель
            string vSelect = string.Format("address={0} AND adapter_address={1} AND port='{2}'", DeviceAddress, fulladr, Port);
            if (zonesRow != null)
            {
                for (int i = 0; i < zonesRow.Length; i++)
                {
                    CfgDataSet.modbus_filter_zoneRow row = DeviceData.modbus_filter_zone.FindByaddressadapter_addressportnumber(DeviceAddress, fulladr, Port, zonesRow[i].number);
                    if (row == null)
                    {
                        CfgDataSet.modbus_filter_zoneRow zonesf = DeviceData.modbus_filter_zone.Newmodbus_filter_zoneRow();
                        zonesf.address = this.DeviceAddress;
                        zonesf.adapter_address = this.fulladr;
                        zonesf.port = this.Port;
                        zonesf.name = zonesRow[i].text;
                        zonesf.number = zonesRow[i].number;
                        zonesf.InModBus = false;
                        zonesf.InModCod = 0;
                        zonesf.OutModCod = 0;
                        zonesf.OutModBus = false;
                        zonesf.OutCommandModBus = false;
                        DeviceData.modbus_filter_zone.Addmodbus_filter_zoneRow(zonesf);
                    }
                }
                // AcceptChanges commits every pending change in modbus_filter_zone, so the new
                // rows are no longer marked as added.
                DeviceData.modbus_filter_zone.AcceptChanges();
            }
        }

        //обновление строки
        private void UpdateRow(int rowId, int columnId = -1)
        {
        }

        //набор сообщений о действиях (событиях)
        public List<KeyValuePair<int, string>> GetNoticesZone(int flag)
        {
            // Each enum value is cast to int and read as a ZBUS.NOTICES code to get its text; the
            // result is sorted alphabetically by text, not by code.
            List<KeyValuePair<int, string>> ret = new List<KeyValuePair<int, string>>();
            var enums = Enum.GetValues(flag==0?typeof(ZBUS.ADAPTER_NOTICES_ZONE_ACTIVATED):typeof(ZBUS.ADAPTER_NOTICES_ZONE_BLOCKED));
            for (var i = 0; i < enums.Length; i++)
            {
                var code = (int)enums.GetValue(i);
                ret.Add(new KeyValuePair<int, string>(code, ZBUS.ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)code)));
            }
            ret = ret.OrderBy(x => x.Value).ToList();
            return ret;
        }

        /// <summary>
        /// Writes the chosen zone to the device row at once: index 0 (the zero-zone entry) stores
        /// 0, and any other item is unboxed as ushort.
        /// </summary>
        private void ControlZoneComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (DeviceData == null || ControlZoneComboBox.SelectedIndex == -1)
                return;
            CfgDataSet.modbus_devicesRow modbusdev = DeviceData.modbus_devices.FindByaddressadapter_addressport(DeviceAddress, fulladr, Port);
            if (ControlZoneComboBox.SelectedIndex == 0)
                modbusdev.zone_address_table = 0;
            else
                modbusdev.zone_address_table = (ushort)ControlZoneComboBox.SelectedItem;
        }

        /// <summary>
        /// Needs MainForm.PHWindow to create the zone; the new zone is then merged from that
        /// window's zones_f into this dataset, and the combo is rebuilt with the same rule used on
        /// Shown.
        /// </summary>
        private void AddZoneButton_Click(object sender, EventArgs e)
        {
            object selectedZone = ControlZoneComboBox.SelectedItem;
            if (MainForm.PHWindow == null)
            {
                MessageBox.Show("Ошибка при создании зоны контроля устройства.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                int newZone = MainForm.PHWindow.CreateNewZone();
                DeviceData.zones_f.Merge(MainForm.PHWindow.DeviceData.zones_f);

                int index = 0;
                object[] availableZoneList = new object[DeviceData.zones_f.Rows.Count + 1];
                availableZoneList[index++] = (object)0;
                var vRows = DeviceData.zones_f.Select("", "number ASC");
                foreach (CfgDataSet.zones_fRow zone in vRows)
                {
                    CfgDataSet.ph_bunsRow[] zoneBuns = (CfgDataSet.ph_bunsRow[])DeviceData.ph_buns.Select("(zone = " + zone.number + ")");
                    if (zoneBuns.Length <= 0)
                        availableZoneList[index++] = zone.number;
                }
                ControlZoneComboBox.Items.Clear();
                ControlZoneComboBox.Items.Add(PelreVikMain.ZeroZone);
                index = 1;
                while (index < availableZoneList.Length && availableZoneList[index] != null)
                {
                    ControlZoneComboBox.Items.Add(availableZoneList[index++]);
                }
                if (newZone != 0)
                {
                    // FindString matches the first item whose text starts with the number and
                    // begins its search after index 0, so the zero-zone entry is skipped.
                    var newZoneIndex = ControlZoneComboBox.FindString(newZone.ToString(), 0);
                    ControlZoneComboBox.SelectedIndex = newZoneIndex;
                }

                // This runs after the new-zone selection, so the item selected before the click is
                // chosen again when it is still in the list.
                ControlZoneComboBox.SelectedItem = selectedZone;
                // UpdateData creates filter rows for the new zone and rebinds the grid.
                UpdateData();

            }
        }

        /// <summary>
        /// Writes to the device row on every change, before OK; this form does not undo these
        /// writes on Cancel.
        /// </summary>
        private void ValveDelayNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            CfgDataSet.modbus_devicesRow modbusdev = DeviceData.modbus_devices.FindByaddressadapter_addressport(DeviceAddress, fulladr, Port);
            if (modbusdev != null)
            {
                modbusdev.state_numreg_table = (ushort)ValveDelayNumericUpDown.Value;
            }
        }

        private void WaitConfirmTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            CfgDataSet.modbus_devicesRow modbusdev = DeviceData.modbus_devices.FindByaddressadapter_addressport(DeviceAddress, fulladr, Port);
            if (modbusdev != null)
            {
                modbusdev.state_address_table = (ushort)WaitConfirmTimeNumericUpDown.Value;
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // OK writes every control again, so the row matches them whether or not the change
            // handlers ran; filter rows are saved only when the device row exists.
            CfgDataSet.modbus_devicesRow modbusdev = DeviceData.modbus_devices.FindByaddressadapter_addressport(DeviceAddress, fulladr, Port);
            if (modbusdev != null)
            {
                modbusdev.state_numreg_table = (ushort)ValveDelayNumericUpDown.Value;
                modbusdev.state_address_table = (ushort)(WaitConfirmTimeNumericUpDown.Value);
                modbusdev.name = DescriptionBox.Text;
                // The selected item is unboxed as ushort; the zero-zone item (index 0) and no
                // selection give zone 0.
                modbusdev.zone_address_table = (ushort)(ControlZoneComboBox.SelectedIndex > 0 ? ControlZoneComboBox.SelectedItem : (ushort)0);

                // Each RowInput writes its cells back through SaveRow; AcceptChanges then commits
                // the filter table.
                for (var i = 0; i < Inputs.Count; i++)
                {
                    Inputs[i].SaveRow();
                }
                DeviceData.modbus_filter_zone.AcceptChanges();
            }
        }

        // Mono разбирает выбранный в списке текст как число, а не по ValueMember: код берётся из списка
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            TakeComboValueOnDataError(dataGridView1, e);
        }

        /// <summary>
        /// When the grid's editing control is a ComboBox with a selection, its SelectedValue (the
        /// int Key) is written straight into the cell and the edit is ended, and e.Cancel = false
        /// lets focus leave the cell. Otherwise nothing is done, and because a handler is attached,
        /// the grid shows no default error dialog. The method uses no instance state.
        /// </summary>
        internal static void TakeComboValueOnDataError(DataGridView grid, DataGridViewDataErrorEventArgs e)
        {
            ComboBox cb = grid.EditingControl as ComboBox;
            if (cb != null && cb.SelectedValue != null)
            {
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = cb.SelectedValue;
                grid.CancelEdit(); // иначе ячейка остаётся в правке и не отпускает курсор
                e.Cancel = false;
            }
        }

        /// <summary>
        /// The same list as _inputs; it stays null until UpdateData has run.
        /// </summary>
        List<RowInput> Inputs { get => _inputs; set => _inputs = value; }
    }
}
