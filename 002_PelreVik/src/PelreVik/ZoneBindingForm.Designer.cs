namespace PelreVik
{
    /// <summary>
    /// Форма биндингов.
    /// </summary>
    public partial class ZoneBindingForm : System.Windows.Forms.Form
    {
        #region Переменные и свойства

        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Label DescriptionLabel;
        private CynoVio.FListView ZonesListView;
        private System.Windows.Forms.ColumnHeader ZonesColumn;
        private System.Windows.Forms.ColumnHeader ZoneDescriptionColumn;
        private System.Windows.Forms.ColumnHeader ConditionColumn;
        private System.Windows.Forms.ComboBox ConditionsComboBox;
        private System.Windows.Forms.ColumnHeader ExtDurationColumnHeader;
        private System.Windows.Forms.ColumnHeader StartColumnHeader;
        private System.Windows.Forms.ComboBox PumpStationConditionsComboBox;
        private System.Windows.Forms.NumericUpDown ExtDurationNumericUpDown;
        private System.Windows.Forms.ComboBox StartVariantComboBox;
        private System.Windows.Forms.CheckBox checkBox1;
        private ZoneType blockmode;
        private ZBUS.DEVICES mode;
        private CfgDataSet binddata;
        private ulong a2adr;
        private ulong a1adr;
        private byte a0adr;
        private uint numPr;

        #endregion

        #region System.Windows.Forms.Form Members

        /// <summary>
        /// Освобождение ресурсов, занятых компонентами формы.
        /// </summary>
        /// <param name="disposing"><b>True</b> - если ресурсы необходимо освободить, иначе - <b>false</b>.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Инициализация

        /// <summary>
        /// Создает компоненты, составляющие форму.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoneBindingForm));
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.ConditionsComboBox = new System.Windows.Forms.ComboBox();
            this.PumpStationConditionsComboBox = new System.Windows.Forms.ComboBox();
            this.ExtDurationNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.StartVariantComboBox = new System.Windows.Forms.ComboBox();
            this.ZonesListView = new CynoVio.FListView();
            this.ZonesColumn = new System.Windows.Forms.ColumnHeader();
            this.ZoneDescriptionColumn = new System.Windows.Forms.ColumnHeader();
            this.ConditionColumn = new System.Windows.Forms.ColumnHeader();
            this.ExtDurationColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.StartColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ExtDurationNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.Location = new System.Drawing.Point(503, 421);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OKBtn.Location = new System.Drawing.Point(422, 421);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "ОК";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(297, 13);
            this.DescriptionLabel.TabIndex = 0;
            this.DescriptionLabel.Text = "Укажите зоны и условия срабатывания данного МАПТа:";
            // 
            // ConditionsComboBox
            // 
            this.ConditionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ConditionsComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ConditionsComboBox.FormattingEnabled = true;
            this.ConditionsComboBox.Location = new System.Drawing.Point(222, 131);
            this.ConditionsComboBox.Name = "ConditionsComboBox";
            this.ConditionsComboBox.Size = new System.Drawing.Size(121, 21);
            this.ConditionsComboBox.TabIndex = 2;
            this.ConditionsComboBox.Visible = false;
            this.ConditionsComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UsersComboBox_KeyPress);
            this.ConditionsComboBox.Leave += new System.EventHandler(this.UsersComboBox_Leave);
            // 
            // PumpStationConditionsComboBox
            // 
            this.PumpStationConditionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PumpStationConditionsComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PumpStationConditionsComboBox.FormattingEnabled = true;
            this.PumpStationConditionsComboBox.Location = new System.Drawing.Point(222, 104);
            this.PumpStationConditionsComboBox.Name = "PumpStationConditionsComboBox";
            this.PumpStationConditionsComboBox.Size = new System.Drawing.Size(121, 21);
            this.PumpStationConditionsComboBox.TabIndex = 5;
            this.PumpStationConditionsComboBox.Visible = false;
            this.PumpStationConditionsComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UsersComboBox_KeyPress);
            this.PumpStationConditionsComboBox.Leave += new System.EventHandler(this.UsersComboBox_Leave);
            // 
            // ExtDurationNumericUpDown
            // 
            this.ExtDurationNumericUpDown.Location = new System.Drawing.Point(422, 104);
            this.ExtDurationNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.ExtDurationNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ExtDurationNumericUpDown.Name = "ExtDurationNumericUpDown";
            this.ExtDurationNumericUpDown.Size = new System.Drawing.Size(64, 20);
            this.ExtDurationNumericUpDown.TabIndex = 6;
            this.ExtDurationNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.ExtDurationNumericUpDown.Visible = false;
            this.ExtDurationNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ExtDurationNumericUpDown_KeyPress);
            this.ExtDurationNumericUpDown.Leave += new System.EventHandler(this.ExtDurationNumericUpDown_Leave);
            // 
            // StartVariantComboBox
            // 
            this.StartVariantComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StartVariantComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StartVariantComboBox.FormattingEnabled = true;
            this.StartVariantComboBox.Items.AddRange(new object[] {
            "Все",
            "ОПН1"});
            this.StartVariantComboBox.Location = new System.Drawing.Point(440, 103);
            this.StartVariantComboBox.Name = "StartVariantComboBox";
            this.StartVariantComboBox.Size = new System.Drawing.Size(75, 21);
            this.StartVariantComboBox.TabIndex = 7;
            this.StartVariantComboBox.Visible = false;
            this.StartVariantComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UsersComboBox_KeyPress);
            this.StartVariantComboBox.Leave += new System.EventHandler(this.UsersComboBox_Leave);
            // 
            // ZonesListView
            // 
            this.ZonesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ZonesListView.CheckBoxes = true;
            this.ZonesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ZonesColumn,
            this.ZoneDescriptionColumn,
            this.ConditionColumn,
            this.ExtDurationColumnHeader,
            this.StartColumnHeader});
            this.ZonesListView.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ZonesListView.FullRowSelect = true;
            this.ZonesListView.GridLines = true;
            this.ZonesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ZonesListView.HideSelection = false;
            this.ZonesListView.Location = new System.Drawing.Point(12, 25);
            this.ZonesListView.MultiSelect = false;
            this.ZonesListView.Name = "ZonesListView";
            this.ZonesListView.ShowGroups = false;
            this.ZonesListView.Size = new System.Drawing.Size(582, 380);
            this.ZonesListView.TabIndex = 1;
            this.ZonesListView.UseCompatibleStateImageBehavior = false;
            this.ZonesListView.View = System.Windows.Forms.View.Details;
            this.ZonesListView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.ZonesListView_ColumnWidthChanged);
            this.ZonesListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ZonesListView_MouseClick);
            // 
            // ZonesColumn
            // 
            this.ZonesColumn.Text = "Зона";
            this.ZonesColumn.Width = 65;
            // 
            // ZoneDescriptionColumn
            // 
            this.ZoneDescriptionColumn.Text = "Описание";
            this.ZoneDescriptionColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ZoneDescriptionColumn.Width = 135;
            // 
            // ConditionColumn
            // 
            this.ConditionColumn.Text = "Условие";
            this.ConditionColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ConditionColumn.Width = 190;
            // 
            // ExtDurationColumnHeader
            // 
            this.ExtDurationColumnHeader.Text = "Тушение, мин";
            this.ExtDurationColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ExtDurationColumnHeader.Width = 90;
            // 
            // StartColumnHeader
            // 
            this.StartColumnHeader.Text = "Пуск";
            this.StartColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.StartColumnHeader.Width = 80;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(12, 425);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(404, 17);
            this.checkBox1.TabIndex = 8;
            this.checkBox1.Text = "Формировать извещение  \"Прошла команда пуска\" в зону срабатывания";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ZoneBindingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 460);
            this.Controls.Add(this.ExtDurationNumericUpDown);
            this.Controls.Add(this.PumpStationConditionsComboBox);
            this.Controls.Add(this.ConditionsComboBox);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.StartVariantComboBox);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.ZonesListView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(620, 0);
            this.Name = "ZoneBindingForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Привязки к зонам";
            this.Shown += new System.EventHandler(ZoneBindingForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ExtDurationNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
