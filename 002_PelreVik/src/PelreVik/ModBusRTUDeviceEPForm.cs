/*
 * Edits one Modbus RTU device row in DeviceData.modbus_rtu_devices, found by the key pair
 * DeviceAddress and fulladr. The dialog covers three timing values, the description, the control
 * zone, and a grid of per-zone activated/blocked codes. Callers set DeviceData, DeviceAddress and
 * fulladr before showing it, because the constructor assigns an empty CfgDataSet. The Shown
 * handler copies the row into the controls, fills the zone list and calls UpdateData, which builds
 * one RowRTUInput per zones_f row. Value-change handlers write to the row at once. SaveTable, run
 * by OK and by adding a zone, writes every field and calls SaveRow on each grid item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MODBUS;


namespace PelreVik
{
    public partial class ModBusRTUDeviceEPForm : Form
    {
        MODBUSDEVICES type_dev = MODBUSDEVICES.AUMA;
        public ulong BoardAddress = 0;
        public string BoardType = "";
        public ulong AdapterAddress = 0;
        public byte DeviceAddress = 1;
        /// <summary>
        /// Полный адрес модуля c базой. Должен быть задан!
        /// </summary>
        public ulong fulladr;
        public string Port = "";
        /// <summary>
        /// Zone picked in ControlZoneComboBox, 0 for the first (ZeroZone) item; copied into
        /// row.zone by the combo handler and by SaveTable.
        /// </summary>
        ushort selectedZone = 0;
        private CfgDataSet bd_data;
        private bool isindependent;
        /// <summary>
        /// Code lists built once in the constructor and sorted by display text; they are the data
        /// sources of the two combo columns.
        /// </summary>
        List<KeyValuePair<int, string>> listCodActevated;
        List<KeyValuePair<int, string>> listCodBloked;
        /// <summary>
        /// Every zones_f row ordered by number, refreshed by CreateRows; each one becomes one grid
        /// row.
        /// </summary>
        private CfgDataSet.zones_fRow[] dt;
        private List<RowRTUInput> eu;

        System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Maximum of 255 on the two wait-time controls and 65535 on the
        /// duration control match the byte and ushort casts in the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModBusRTUDeviceEPForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.WaitTimeUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.DriveIntervalUnitLabel = new System.Windows.Forms.Label();
            this.ValveDelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DriveIntervalLabel = new System.Windows.Forms.Label();
            this.EKMStartDelayUnitLabel = new System.Windows.Forms.Label();
            this.WaitConfirmTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.WaitConfirmTimeLabel = new System.Windows.Forms.Label();
            this.AddZoneButton = new System.Windows.Forms.Button();
            this.ControlZoneComboBox = new System.Windows.Forms.ComboBox();
            this.ControlZoneLabel = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ZoneNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActivatedColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.BlockedColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.NameZone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescriptionBox = new CynoVio.EditTextKodeByte();
            this.TextLabel = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WaitTimeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValveDelayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitConfirmTimeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.DescriptionBox);
            this.splitContainer1.Panel2.Controls.Add(this.TextLabel);
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Panel2.Controls.Add(this.button2);
            this.splitContainer1.Size = new System.Drawing.Size(801, 262);
            this.splitContainer1.SplitterDistance = 220;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.WaitTimeUpDown);
            this.splitContainer2.Panel1.Controls.Add(this.label2);
            this.splitContainer2.Panel1.Controls.Add(this.DriveIntervalUnitLabel);
            this.splitContainer2.Panel1.Controls.Add(this.ValveDelayNumericUpDown);
            this.splitContainer2.Panel1.Controls.Add(this.DriveIntervalLabel);
            this.splitContainer2.Panel1.Controls.Add(this.EKMStartDelayUnitLabel);
            this.splitContainer2.Panel1.Controls.Add(this.WaitConfirmTimeNumericUpDown);
            this.splitContainer2.Panel1.Controls.Add(this.WaitConfirmTimeLabel);
            this.splitContainer2.Panel1.Controls.Add(this.AddZoneButton);
            this.splitContainer2.Panel1.Controls.Add(this.ControlZoneComboBox);
            this.splitContainer2.Panel1.Controls.Add(this.ControlZoneLabel);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer2.Size = new System.Drawing.Size(801, 220);
            this.splitContainer2.SplitterDistance = 284;
            this.splitContainer2.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(257, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "сек.";
            // 
            // WaitTimeUpDown
            // 
            this.WaitTimeUpDown.Location = new System.Drawing.Point(177, 38);
            this.WaitTimeUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.WaitTimeUpDown.Name = "WaitTimeUpDown";
            this.WaitTimeUpDown.Size = new System.Drawing.Size(74, 20);
            this.WaitTimeUpDown.TabIndex = 21;
            this.WaitTimeUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.WaitTimeUpDown.ValueChanged += new System.EventHandler(this.WaitTimeUpDown_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Время задержки:";
            // 
            // DriveIntervalUnitLabel
            // 
            this.DriveIntervalUnitLabel.AutoSize = true;
            this.DriveIntervalUnitLabel.Location = new System.Drawing.Point(257, 98);
            this.DriveIntervalUnitLabel.Name = "DriveIntervalUnitLabel";
            this.DriveIntervalUnitLabel.Size = new System.Drawing.Size(28, 13);
            this.DriveIntervalUnitLabel.TabIndex = 19;
            this.DriveIntervalUnitLabel.Text = "сек.";
            // 
            // ValveDelayNumericUpDown
            // 
            this.ValveDelayNumericUpDown.Location = new System.Drawing.Point(177, 96);
            this.ValveDelayNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ValveDelayNumericUpDown.Name = "ValveDelayNumericUpDown";
            this.ValveDelayNumericUpDown.Size = new System.Drawing.Size(74, 20);
            this.ValveDelayNumericUpDown.TabIndex = 18;
            this.ValveDelayNumericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.ValveDelayNumericUpDown.ValueChanged += new System.EventHandler(this.ValveDelayNumericUpDown_ValueChanged);
            // 
            // DriveIntervalLabel
            // 
            this.DriveIntervalLabel.AutoSize = true;
            this.DriveIntervalLabel.Location = new System.Drawing.Point(8, 98);
            this.DriveIntervalLabel.Name = "DriveIntervalLabel";
            this.DriveIntervalLabel.Size = new System.Drawing.Size(128, 13);
            this.DriveIntervalLabel.TabIndex = 15;
            this.DriveIntervalLabel.Text = "Длительность тушения:";
            // 
            // EKMStartDelayUnitLabel
            // 
            this.EKMStartDelayUnitLabel.AutoSize = true;
            this.EKMStartDelayUnitLabel.Location = new System.Drawing.Point(257, 67);
            this.EKMStartDelayUnitLabel.Name = "EKMStartDelayUnitLabel";
            this.EKMStartDelayUnitLabel.Size = new System.Drawing.Size(28, 13);
            this.EKMStartDelayUnitLabel.TabIndex = 14;
            this.EKMStartDelayUnitLabel.Text = "сек.";
            // 
            // WaitConfirmTimeNumericUpDown
            // 
            this.WaitConfirmTimeNumericUpDown.Location = new System.Drawing.Point(177, 65);
            this.WaitConfirmTimeNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.WaitConfirmTimeNumericUpDown.Name = "WaitConfirmTimeNumericUpDown";
            this.WaitConfirmTimeNumericUpDown.Size = new System.Drawing.Size(74, 20);
            this.WaitConfirmTimeNumericUpDown.TabIndex = 13;
            this.WaitConfirmTimeNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.WaitConfirmTimeNumericUpDown.ValueChanged += new System.EventHandler(this.WaitConfirmTimeNumericUpDown_ValueChanged);
            // 
            // WaitConfirmTimeLabel
            // 
            this.WaitConfirmTimeLabel.AutoSize = true;
            this.WaitConfirmTimeLabel.Location = new System.Drawing.Point(8, 67);
            this.WaitConfirmTimeLabel.Name = "WaitConfirmTimeLabel";
            this.WaitConfirmTimeLabel.Size = new System.Drawing.Size(158, 13);
            this.WaitConfirmTimeLabel.TabIndex = 12;
            this.WaitConfirmTimeLabel.Text = "Ждать подтверждения пуска:";
            // 
            // AddZoneButton
            // 
            this.AddZoneButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddZoneButton.Image = ((System.Drawing.Image)(resources.GetObject("AddZoneButton.Image")));
            this.AddZoneButton.Location = new System.Drawing.Point(172, 6);
            this.AddZoneButton.Name = "AddZoneButton";
            this.AddZoneButton.Size = new System.Drawing.Size(20, 21);
            this.AddZoneButton.TabIndex = 11;
            this.AddZoneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.AddZoneButton.UseVisualStyleBackColor = true;
            this.AddZoneButton.Click += new System.EventHandler(this.AddZoneButton_Click);
            // 
            // ControlZoneComboBox
            // 
            this.ControlZoneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ControlZoneComboBox.FormattingEnabled = true;
            this.ControlZoneComboBox.Location = new System.Drawing.Point(94, 6);
            this.ControlZoneComboBox.Name = "ControlZoneComboBox";
            this.ControlZoneComboBox.Size = new System.Drawing.Size(72, 21);
            this.ControlZoneComboBox.TabIndex = 4;
            this.ControlZoneComboBox.SelectedIndexChanged += new System.EventHandler(this.ControlZoneComboBox_SelectedIndexChanged);
            // 
            // ControlZoneLabel
            // 
            this.ControlZoneLabel.AutoSize = true;
            this.ControlZoneLabel.Location = new System.Drawing.Point(3, 9);
            this.ControlZoneLabel.Name = "ControlZoneLabel";
            this.ControlZoneLabel.Size = new System.Drawing.Size(85, 13);
            this.ControlZoneLabel.TabIndex = 3;
            this.ControlZoneLabel.Text = "Зона контроля:";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ZoneNumberColumn,
            this.ActivatedColumn,
            this.BlockedColumn,
            this.NameZone});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(513, 220);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // ZoneNumberColumn
            // 
            this.ZoneNumberColumn.DataPropertyName = "ZoneNumber";
            this.ZoneNumberColumn.HeaderText = "Номер зоны";
            this.ZoneNumberColumn.MaxInputLength = 1022;
            this.ZoneNumberColumn.Name = "ZoneNumberColumn";
            this.ZoneNumberColumn.ReadOnly = true;
            this.ZoneNumberColumn.Width = 50;
            // 
            // ActivatedColumn
            // 
            this.ActivatedColumn.DataPropertyName = "Activated";
            this.ActivatedColumn.HeaderText = "Коды для зон срабатывания";
            this.ActivatedColumn.MinimumWidth = 50;
            this.ActivatedColumn.Name = "ActivatedColumn";
            this.ActivatedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ActivatedColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ActivatedColumn.Width = 240;
            // 
            // BlockedColumn
            // 
            this.BlockedColumn.DataPropertyName = "Blocked";
            this.BlockedColumn.HeaderText = "Коды для зон блокировки";
            this.BlockedColumn.MinimumWidth = 2;
            this.BlockedColumn.Name = "BlockedColumn";
            this.BlockedColumn.ReadOnly = true;
            this.BlockedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.BlockedColumn.Width = 2;
            // 
            // NameZone
            // 
            this.NameZone.DataPropertyName = "Name";
            this.NameZone.HeaderText = "Наименование зоны";
            this.NameZone.Name = "NameZone";
            this.NameZone.ReadOnly = true;
            this.NameZone.Width = 150;
            // 
            // DescriptionBox
            // 
            this.DescriptionBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.DescriptionBox.Location = new System.Drawing.Point(78, 6);
            this.DescriptionBox.Name = "DescriptionBox";
            this.DescriptionBox.Size = new System.Drawing.Size(366, 23);
            this.DescriptionBox.TabIndex = 16;
            // 
            // TextLabel
            // 
            this.TextLabel.AutoSize = true;
            this.TextLabel.Location = new System.Drawing.Point(12, 16);
            this.TextLabel.Name = "TextLabel";
            this.TextLabel.Size = new System.Drawing.Size(60, 13);
            this.TextLabel.TabIndex = 15;
            this.TextLabel.Text = "Описание:";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(642, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "ОК";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(723, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 13;
            this.button2.Text = "Отмена";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // ModBusRTUDeviceEPForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 262);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ModBusRTUDeviceEPForm";
            this.Text = "Конфигурация устройства- задвижка AUMATIC AUMA";
            this.Load += new System.EventHandler(this.ModBusDeviceEPForm_Load);
            this.Shown += new System.EventHandler(this.ModBusDeviceEPForm_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WaitTimeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValveDelayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitConfirmTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        public CfgDataSet DeviceData { get { return bd_data; } set { bd_data = value; } }
        SplitContainer splitContainer1;
        SplitContainer splitContainer2;
        Label ControlZoneLabel;
        ComboBox ControlZoneComboBox;
        Button AddZoneButton;
        Label WaitConfirmTimeLabel;
        NumericUpDown WaitConfirmTimeNumericUpDown;
        Label EKMStartDelayUnitLabel;
        Label DriveIntervalLabel;
        NumericUpDown ValveDelayNumericUpDown;
        Label DriveIntervalUnitLabel;
        DataGridView dataGridView1;
        private List<RowRTUInput> Inputs { get => eu; set => eu = value; }
        DataGridViewTextBoxColumn ZoneNumberColumn;
        DataGridViewComboBoxColumn ActivatedColumn;
        DataGridViewComboBoxColumn BlockedColumn;
        DataGridViewTextBoxColumn NameZone;
        private Label label1;
        private NumericUpDown WaitTimeUpDown;
        private Label label2;
        private Label TextLabel;
        private CynoVio.EditTextKodeByte DescriptionBox;
        private Button button1;
        private Button button2;

        /// <summary>
        /// The code lists are built here, once per form, from the two notice enums (flag 0
        /// activated, 1 blocked).
        /// </summary>
        public ModBusRTUDeviceEPForm(MODBUSDEVICES type, bool _isin)
        {
            type_dev = type;
            isindependent = _isin;
            InitializeComponent();
            bd_data = new CfgDataSet();
            listCodActevated = GetNoticesZone(0);
            listCodBloked = GetNoticesZone(1);
        }

        void ModBusDeviceEPForm_Shown(object sender, EventArgs e)
        {
			try
			{
                    // If no device row has this key, the controls keep their designer defaults and
                    // the combo stays empty, but UpdateData still fills the grid.
                    CfgDataSet.modbus_rtu_devicesRow row = DeviceData.modbus_rtu_devices.FindByaddressadapter_address(DeviceAddress, fulladr);
                    if (row != null)
                    {
                    try
                    {
                        // Setting Value raises ValueChanged, which writes the same value back to
                        // the row. A stored value outside the control's range makes the setter
                        // throw, and the catch resets the row field to the control's Minimum.
                        ValveDelayNumericUpDown.Value = row.duration;
                    }
                    catch (Exception)
                    {
                        row.duration = (ushort)ValveDelayNumericUpDown.Minimum;
                    }
                    
                    try
                    {
                        WaitConfirmTimeNumericUpDown.Value = row.delay;
                    }
                    catch (Exception)
                    {
                        row.delay = (byte)WaitConfirmTimeNumericUpDown.Minimum;
                    }
           
                    try
                    {
                        WaitTimeUpDown.Value = row.time_out;
                    }
                    catch (Exception)
                    {
                        row.time_out = (byte)WaitTimeUpDown.Minimum;
                    }
						DescriptionBox.Text = row.text;

                        // mas holds a 0 placeholder, then every zone number that no ph_buns row
                        // references; unused slots stay null. Example: zones 1, 2, 3 with zone 2
                        // in ph_buns gives mas = [0, 1, 3, null], so the combo lists ZeroZone, 1,
                        // 3.
                        int ncolumn = 0;
                        //Формирвание списка зон из БД
                        object[] mas = new object[DeviceData.zones_f.Rows.Count + 1];
                        mas[ncolumn++] = 0;
                        DataRow[] drs = DeviceData.zones_f.Select("", "number ASC");
                        foreach (CfgDataSet.zones_fRow zonerow in drs)
                        {
                            CfgDataSet.ph_bunsRow[] phbunrows =
                                (CfgDataSet.ph_bunsRow[])DeviceData.ph_buns.Select("(zone = " + zonerow.number + ")");
                            if (phbunrows.Length > 0)
                            {
                            }
                            else
                                mas[ncolumn++] = zonerow.number;
                        }
                        AddZoneButton.Enabled = true;
                        ControlZoneComboBox.Items.Add(PelreVikMain.ZeroZone);
                        ncolumn = 1;
                        // Starts at 1 because slot 0 is replaced by the ZeroZone item, and stops
                        // at the first null slot.
                        while (ncolumn < mas.Length && mas[ncolumn] != null)
                        {
                            ControlZoneComboBox.Items.Add(mas[ncolumn++]);
                        }

                        if (row.zone == 0)
                            ControlZoneComboBox.SelectedItem = PelreVikMain.ZeroZone;
                        else
                        {
                            // A zone already assigned to the device may have been filtered out
                            // above or may not exist. It is added to the list so it can be
                            // selected. If no zones_f row exists, one is created for this panel
                            // address and committed with AcceptChanges, so it is not left as a
                            // pending addition.
                            if (ControlZoneComboBox.Items.Contains(row.zone) == false)
                            {
                                ControlZoneComboBox.Items.Add(row.zone);
                                if (DeviceData.zones_f.FindBynumber(row.zone) == null)
                                {
                                    CfgDataSet.zones_fRow curzone = DeviceData.zones_f.Newzones_fRow();
                                    curzone.number = row.zone;
                                    curzone.ph_panel_address = fulladr;
                                    curzone.text = row.text;
                                    DeviceData.zones_f.Addzones_fRow(curzone);
                                    DeviceData.zones_f.AcceptChanges();
                                }
                            }

                            // Selecting raises SelectedIndexChanged, which sets selectedZone and
                            // row.zone.
                            ControlZoneComboBox.SelectedItem = row.zone;
                        }
                    }

                    UpdateData();
				}
				catch (Exception exc)
				{
					PelreVikMain.AddException(exc);
				}
        }

        void ModBusDeviceEPForm_Load(object sender, EventArgs e)
		{

		}

        /// <summary>
        /// Display and value members are set before DataSource, so each combo cell shows the notice
        /// text and stores the integer code.
        /// </summary>
        void UpdateData()
        {
            ActivatedColumn.ValueMember = "Key";
            ActivatedColumn.DisplayMember = "Value";

            BlockedColumn.ValueMember = "Key";
            BlockedColumn.DisplayMember = "Value";

            ActivatedColumn.DataSource = listCodActevated;
            BlockedColumn.DataSource = listCodBloked;
            CreateRows();
            if (dt != null)
            {

                int ind = 0;
                // ToList runs the projection at once and in order, so the captured counter gives
                // the items indexes 0, 1, 2 and so on.
                Inputs = dt.Select(row =>
                            new RowRTUInput(this, DeviceData, row,0, 0, ind++)).ToList();

                dataGridView1.DataSource = Inputs;

                //Считываем данные из базы
                CfgDataSet.modbus_rtu_zonesARow[] zonArows = null;
                CfgDataSet.modbus_rtu_zonesBRow[] zonBrows = null;
                // For each zone, the condition comes from the first matching zonesA and zonesB row
                // for this device. Zones without a stored row get 0.
                for (int i = 0; i < Inputs.Count; i++)
                {
                    int condA = 0;
                    string filter = string.Format("address={0} AND adapter_adress={1} AND zone_number={2} ",
                                                    DeviceAddress, fulladr, Inputs[i].ZoneNumber);
                    zonArows = (CfgDataSet.modbus_rtu_zonesARow[])DeviceData.modbus_rtu_zonesA.Select(filter, "zone_number ASC");
                    if (zonArows != null && zonArows.Length > 0)
                        condA = zonArows[0].condition;

                    int condB = 0;
                    zonBrows = (CfgDataSet.modbus_rtu_zonesBRow[])DeviceData.modbus_rtu_zonesB.Select(filter, "zone_number ASC");
                    if (zonBrows != null && zonBrows.Length > 0)
                        condB = zonBrows[0].condition;



                    // These are set after the list is bound to the grid, overriding whatever
                    // RowRTUInput was built with.
                    Inputs[i].Activated = condA;

                    Inputs[i].Blocked = condB;
                }
            }
        }

        private void CreateRows()
        {
            // Typed cast of the selected rows; Select with an empty filter returns all rows, so dt
            // is never null here.
            dt = (CfgDataSet.zones_fRow[])DeviceData.zones_f.Select("", "number ASC");
            string filter = string.Format("address={0} AND adapter_address={1} AND port='{2}'", DeviceAddress, fulladr, "Порт2");
        }



        void UpdateRow(int rowId, int columnId = -1)
        {

        }

        /// <summary>
        /// Flag 0 selects the activated enum and any other value selects the blocked enum. Each
        /// member is paired with the text from GetNoticeStringByCode and the list is sorted
        /// alphabetically by that text.
        /// </summary>
        public List<KeyValuePair<int, string>> GetNoticesZone(int flag)
        {
            List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();

            Array arr =
                  Enum.GetValues(flag == 0 ?
                                            typeof(ZBUS.ADAPTER_NOTICES_ZONE_ACTIVATED)
                                            : typeof(ZBUS.ADAPTER_NOTICES_ZONE_BLOCKED));

            for (int i = 0; i < arr.Length; i++)
            {
                int enumint = (int)arr.GetValue(i);
                list.Add(new KeyValuePair<int, string>(enumint,
                        ZBUS.ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)enumint)));
            }
            list = list.OrderBy(x => x.Value).ToList();
            return list;
        }

        #region EVENT_HANDLERS

		void ControlZoneComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex is -1 while the list is empty, for example right after Items.Clear in
			// AddZoneButton_Click.
			if (DeviceData == null || ControlZoneComboBox.SelectedIndex == -1)
				return;
			CfgDataSet.modbus_rtu_devicesRow row = DeviceData.modbus_rtu_devices.FindByaddressadapter_address(DeviceAddress, fulladr);
			try
			{
				// Index 0 is the ZeroZone entry, so it maps to 0 without unboxing. Other items are
				// unboxed to ushort; if that throws, the catch leaves selectedZone at its previous
				// value.
				if (ControlZoneComboBox.SelectedIndex == 0)
					selectedZone = 0; //Ноль вынесен в начало заранее
				else
					selectedZone = (ushort)ControlZoneComboBox.SelectedItem;
			}
			catch (Exception)
			{
			}

			// row is null-checked here, as in the value-change handlers.
			if (row != null)
				row.zone = selectedZone;

		}

		/// <summary>
		/// Creates a zone through PHWindow, merges that window's zones_f into this dataset, and
		/// rebuilds the combo with the same filter as the Shown handler. It saves the device row
		/// before Items.Clear, which resets the selection, then reloads the grid.
		/// </summary>
		void AddZoneButton_Click(object sender, EventArgs e)
		{
			object selectedzone = ControlZoneComboBox.SelectedItem;

			if (MainForm.PHWindow == null)
			{
				MessageBox.Show("Ошибка при создании зоны контроля устройства.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			int newzone = MainForm.PHWindow.CreateNewZone();
			DeviceData.zones_f.Merge(MainForm.PHWindow.DeviceData.zones_f);
			int ncolumn = 0;
			object[] mas = new object[DeviceData.zones_f.Rows.Count + 1];
			mas[ncolumn++] = 0;
			DataRow[] drs = DeviceData.zones_f.Select("", "number ASC");
			foreach (CfgDataSet.zones_fRow zonerow in drs)
			{
				var phbunrows = (CfgDataSet.ph_bunsRow[])DeviceData.ph_buns.Select("(zone = " + zonerow.number + ")");
				if (phbunrows.Length > 0)
				{
				}
				else
					mas[ncolumn++] = zonerow.number;
			}

			SaveTable();

			ControlZoneComboBox.Items.Clear();
			ControlZoneComboBox.Items.Add(PelreVikMain.ZeroZone);
			ncolumn = 1;
			while (ncolumn < mas.Length && mas[ncolumn] != null)
			{
				ControlZoneComboBox.Items.Add(mas[ncolumn++]);
			}

			if (newzone != 0)
			{
				// FindString matches by prefix from index 0 and returns -1 when nothing matches,
				// which clears the selection.
				int str = ControlZoneComboBox.FindString(newzone.ToString(), 0);
				ControlZoneComboBox.SelectedIndex = str;
			}
			ControlZoneComboBox.SelectedItem = selectedzone;
			UpdateData();
		}

        void ValveDelayNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The duration control's Maximum of 65535 keeps this cast within the ushort range.
            CfgDataSet.modbus_rtu_devicesRow row = DeviceData.modbus_rtu_devices.FindByaddressadapter_address(DeviceAddress, fulladr);
            if (row != null)
			{
                row.duration = (ushort)ValveDelayNumericUpDown.Value;
            }
		}

		void WaitConfirmTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			CfgDataSet.modbus_rtu_devicesRow row = DeviceData.modbus_rtu_devices.FindByaddressadapter_address(DeviceAddress, fulladr);
			if (row != null)
			{
				// The Maximum of 255 keeps this cast within the byte range.
				row.delay = (byte)WaitConfirmTimeNumericUpDown.Value;
			}
		}

        private void WaitTimeUpDown_ValueChanged(object sender, EventArgs e)
        {
            CfgDataSet.modbus_rtu_devicesRow row = DeviceData.modbus_rtu_devices.FindByaddressadapter_address(DeviceAddress, fulladr);
            if (row != null)
            {
                // The Maximum of 255 keeps this cast within the byte range.
                row.time_out = (byte)WaitTimeUpDown.Value;
            }
        }

        /// <summary>
        /// button1 has DialogResult OK, so the dialog closes after this handler has saved.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusRTUDeviceEPForm: button1_Click selectedZone " + selectedZone.ToString());
			SaveTable();
        }

        /// <summary>
        /// Сохраняет данные в таблицу
        /// </summary>
		private void SaveTable()
		{
			// If no device row has this key, nothing is written, including the grid rows.
			CfgDataSet.modbus_rtu_devicesRow row = DeviceData.modbus_rtu_devices.FindByaddressadapter_address(DeviceAddress, fulladr);
            if (row != null)
            {
                row.duration = (ushort)ValveDelayNumericUpDown.Value;
                row.time_out = (byte)WaitTimeUpDown.Value;
                row.delay = (byte)WaitConfirmTimeNumericUpDown.Value;
                row.text = DescriptionBox.Text;
                row.zone = selectedZone;

                for (int i = 0; i < Inputs.Count; i++)
                {
                    Inputs[i].SaveRow();
                }
                // Commits pending changes in modbus_filter_zone, where the SaveRow calls are
                // expected to write, so they are no longer marked as modified.
                DeviceData.modbus_filter_zone.AcceptChanges();
            }
		}

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        // Mono разбирает выбранный в списке текст как число, а не по ValueMember: код берётся из списка
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            ModBusDeviceEPForm.TakeComboValueOnDataError(dataGridView1, e);
        }
        #endregion



    }
}
