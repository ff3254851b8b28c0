namespace PelreVik
{
    partial class ModBusDeviceEPForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModBusDeviceEPForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ValveDelayLabel = new System.Windows.Forms.Label();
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
            this.DescriptionBox = new CynoVio.EditTextKodeByte();
            this.TextLabel = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.ZoneNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ActivatedColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.BlockedColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.NameZone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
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
            this.splitContainer2.Panel1.Controls.Add(this.ValveDelayLabel);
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
            // ValveDelayLabel
            // 
            this.ValveDelayLabel.Location = new System.Drawing.Point(69, 106);
            this.ValveDelayLabel.Name = "ValveDelayLabel";
            this.ValveDelayLabel.Size = new System.Drawing.Size(123, 13);
            this.ValveDelayLabel.TabIndex = 17;
            this.ValveDelayLabel.Text = "Регистры устройства";
            // 
            // DriveIntervalUnitLabel
            // 
            this.DriveIntervalUnitLabel.AutoSize = true;
            this.DriveIntervalUnitLabel.Location = new System.Drawing.Point(252, 72);
            this.DriveIntervalUnitLabel.Name = "DriveIntervalUnitLabel";
            this.DriveIntervalUnitLabel.Size = new System.Drawing.Size(28, 13);
            this.DriveIntervalUnitLabel.TabIndex = 19;
            this.DriveIntervalUnitLabel.Text = "сек.";
            // 
            // ValveDelayNumericUpDown
            // 
            this.ValveDelayNumericUpDown.Location = new System.Drawing.Point(172, 70);
            this.ValveDelayNumericUpDown.Maximum = new decimal(new int[] {
            150,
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
            this.DriveIntervalLabel.Location = new System.Drawing.Point(3, 72);
            this.DriveIntervalLabel.Name = "DriveIntervalLabel";
            this.DriveIntervalLabel.Size = new System.Drawing.Size(128, 13);
            this.DriveIntervalLabel.TabIndex = 15;
            this.DriveIntervalLabel.Text = "Длительность тушения:";
            // 
            // EKMStartDelayUnitLabel
            // 
            this.EKMStartDelayUnitLabel.AutoSize = true;
            this.EKMStartDelayUnitLabel.Location = new System.Drawing.Point(252, 41);
            this.EKMStartDelayUnitLabel.Name = "EKMStartDelayUnitLabel";
            this.EKMStartDelayUnitLabel.Size = new System.Drawing.Size(28, 13);
            this.EKMStartDelayUnitLabel.TabIndex = 14;
            this.EKMStartDelayUnitLabel.Text = "сек.";
            // 
            // WaitConfirmTimeNumericUpDown
            // 
            this.WaitConfirmTimeNumericUpDown.Location = new System.Drawing.Point(172, 39);
            this.WaitConfirmTimeNumericUpDown.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.WaitConfirmTimeNumericUpDown.Minimum = new decimal(new int[] {
            10,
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
            this.WaitConfirmTimeLabel.Location = new System.Drawing.Point(3, 41);
            this.WaitConfirmTimeLabel.Name = "WaitConfirmTimeLabel";
            this.WaitConfirmTimeLabel.Size = new System.Drawing.Size(158, 13);
            this.WaitConfirmTimeLabel.TabIndex = 12;
            this.WaitConfirmTimeLabel.Text = "Ждать подтверждения пуска:";
            // 
            // AddZoneButton
            // 
            this.AddZoneButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddZoneButton.Image = ((System.Drawing.Image)(resources.GetObject("AddZoneButton.Image")));
            this.AddZoneButton.Location = new System.Drawing.Point(172, 8);
            this.AddZoneButton.Name = "AddZoneButton";
            this.AddZoneButton.Size = new System.Drawing.Size(20, 19);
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
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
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
            this.ActivatedColumn.Width = 200;
            // 
            // BlockedColumn
            // 
            this.BlockedColumn.DataPropertyName = "Blocked";
            this.BlockedColumn.HeaderText = "Коды для зон блокировки";
            this.BlockedColumn.MinimumWidth = 50;
            this.BlockedColumn.Name = "BlockedColumn";
            this.BlockedColumn.Width = 200;
            // 
            // NameZone
            // 
            this.NameZone.DataPropertyName = "Name";
            this.NameZone.HeaderText = "Наименование зоны";
            this.NameZone.Name = "NameZone";
            this.NameZone.ReadOnly = true;
            // 
            // ModBusDeviceEPForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 262);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ModBusDeviceEPForm";
            this.Text = "Конфигурация устройства- задвижка ЭП4 ";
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
            ((System.ComponentModel.ISupportInitialize)(this.ValveDelayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitConfirmTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label TextLabel;
        private CynoVio.EditTextKodeByte DescriptionBox;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label ControlZoneLabel;
        private System.Windows.Forms.ComboBox ControlZoneComboBox;
        private System.Windows.Forms.Button AddZoneButton;
        private System.Windows.Forms.Label WaitConfirmTimeLabel;
        private System.Windows.Forms.NumericUpDown WaitConfirmTimeNumericUpDown;
        private System.Windows.Forms.Label EKMStartDelayUnitLabel;
        private System.Windows.Forms.Label DriveIntervalLabel;
        private System.Windows.Forms.NumericUpDown ValveDelayNumericUpDown;
        private System.Windows.Forms.Label DriveIntervalUnitLabel;
        private System.Windows.Forms.Label ValveDelayLabel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZoneNumberColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn ActivatedColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn BlockedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameZone;
    }
}
