namespace PelreVik {
	partial class ModBusAdapterForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.AdapterDevicesPanel = new System.Windows.Forms.Panel();
			this.AdapterDevicesTabControl = new System.Windows.Forms.TabControl();
			this.VerticalNetTabPage = new System.Windows.Forms.TabPage();
			this.VerticalNetTableLayoutPanel = new PelreVik.DevicePanel(25, 10);
			this.Port2DevicesTabPage = new System.Windows.Forms.TabPage();
			this.Port2NetTableLayoutPanel = new PelreVik.DevicePanel();
			this.Port3DevicesTabPage = new System.Windows.Forms.TabPage();
			this.Port3NetTableLayoutPanel = new PelreVik.DevicePanel();
			this.DeviceToolStrip = new System.Windows.Forms.ToolStrip();
			this.ModBusDeviceStripButton = new System.Windows.Forms.ToolStripButton();
			this.AddFireAlertButton = new System.Windows.Forms.ToolStripButton();
			this.AdapterToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.AddAcypButton = new System.Windows.Forms.ToolStripButton();
			this.AddEPButton = new System.Windows.Forms.ToolStripButton();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.CommonPanel = new System.Windows.Forms.Panel();
			this.AdapterPortsPanel = new System.Windows.Forms.Panel();
			this.Port3GroupBox = new System.Windows.Forms.GroupBox();
			this.Port3CheckBox = new System.Windows.Forms.CheckBox();
			this.Port3RateLabel = new System.Windows.Forms.Label();
			this.Port3RateComboBox = new System.Windows.Forms.ComboBox();
			this.Port3ParityLabel = new System.Windows.Forms.Label();
			this.Port3ParityComboBox = new System.Windows.Forms.ComboBox();
			this.Port3ModeLabel = new System.Windows.Forms.Label();
			this.Port3ModeComboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.Rejim3 = new System.Windows.Forms.ComboBox();
			this.Port2GroupBox = new System.Windows.Forms.GroupBox();
			this.Port2CheckBox = new System.Windows.Forms.CheckBox();
			this.Port2RateLabel = new System.Windows.Forms.Label();
			this.Port2RateComboBox = new System.Windows.Forms.ComboBox();
			this.Port2ParityLabel = new System.Windows.Forms.Label();
			this.Port2ParityComboBox = new System.Windows.Forms.ComboBox();
			this.Port2ModeLabel = new System.Windows.Forms.Label();
			this.Port2ModeComboBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.Rejim2 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.port2TypLine = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.port2kbit = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.port2kStopBit = new System.Windows.Forms.ComboBox();
			this.AdapterPropPanel = new System.Windows.Forms.Panel();
			this.AdapterAddressGroupBox = new System.Windows.Forms.GroupBox();
			this.AdapterAddressLabel = new System.Windows.Forms.Label();
			this.AddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.DescriptionTextBox = new System.Windows.Forms.TextBox();
			this.TaskPanel = new System.Windows.Forms.Panel();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.AdapterDevicesPanel.SuspendLayout();
			this.AdapterDevicesTabControl.SuspendLayout();
			this.VerticalNetTabPage.SuspendLayout();
			this.Port2DevicesTabPage.SuspendLayout();
			this.Port3DevicesTabPage.SuspendLayout();
			this.DeviceToolStrip.SuspendLayout();
			this.CommonPanel.SuspendLayout();
			this.AdapterPortsPanel.SuspendLayout();
			this.Port3GroupBox.SuspendLayout();
			this.Port2GroupBox.SuspendLayout();
			this.AdapterPropPanel.SuspendLayout();
			this.AdapterAddressGroupBox.SuspendLayout();
			this.TaskPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// AdapterDevicesPanel
			// 
			this.AdapterDevicesPanel.Controls.Add(this.AdapterDevicesTabControl);
			this.AdapterDevicesPanel.Controls.Add(this.DeviceToolStrip);
			this.AdapterDevicesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AdapterDevicesPanel.Location = new System.Drawing.Point(293, 0);
			this.AdapterDevicesPanel.Name = "AdapterDevicesPanel";
			this.AdapterDevicesPanel.Size = new System.Drawing.Size(491, 521);
			this.AdapterDevicesPanel.TabIndex = 0;
			// 
			// AdapterDevicesTabControl
			// 
			this.AdapterDevicesTabControl.Controls.Add(this.VerticalNetTabPage);
			this.AdapterDevicesTabControl.Controls.Add(this.Port2DevicesTabPage);
			this.AdapterDevicesTabControl.Controls.Add(this.Port3DevicesTabPage);
			this.AdapterDevicesTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AdapterDevicesTabControl.Location = new System.Drawing.Point(0, 25);
			this.AdapterDevicesTabControl.Name = "AdapterDevicesTabControl";
			this.AdapterDevicesTabControl.SelectedIndex = 0;
			this.AdapterDevicesTabControl.Size = new System.Drawing.Size(491, 496);
			this.AdapterDevicesTabControl.TabIndex = 1;
			this.AdapterDevicesTabControl.SelectedIndexChanged += new System.EventHandler(this.AdapterDevicesTabControl_SelectedIndexChanged);
			// 
			// VerticalNetTabPage
			// 
			this.VerticalNetTabPage.Controls.Add(this.VerticalNetTableLayoutPanel);
			this.VerticalNetTabPage.Location = new System.Drawing.Point(4, 22);
			this.VerticalNetTabPage.Name = "VerticalNetTabPage";
			this.VerticalNetTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.VerticalNetTabPage.Size = new System.Drawing.Size(483, 470);
			this.VerticalNetTabPage.TabIndex = 0;
			this.VerticalNetTabPage.Text = "Линия";
			this.VerticalNetTabPage.UseVisualStyleBackColor = true;
			// 
			// VerticalNetTableLayoutPanel
			// 
			this.VerticalNetTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.VerticalNetTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
			this.VerticalNetTableLayoutPanel.Name = "VerticalNetTableLayoutPanel";
			this.VerticalNetTableLayoutPanel.Size = new System.Drawing.Size(477, 464);
			this.VerticalNetTableLayoutPanel.TabIndex = 0;
			// 
			// Port2DevicesTabPage
			// 
			this.Port2DevicesTabPage.Controls.Add(this.Port2NetTableLayoutPanel);
			this.Port2DevicesTabPage.Location = new System.Drawing.Point(4, 22);
			this.Port2DevicesTabPage.Name = "Port2DevicesTabPage";
			this.Port2DevicesTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.Port2DevicesTabPage.Size = new System.Drawing.Size(483, 470);
			this.Port2DevicesTabPage.TabIndex = 1;
			this.Port2DevicesTabPage.Text = "Порт 2";
			this.Port2DevicesTabPage.UseVisualStyleBackColor = true;
			// 
			// Port2NetTableLayoutPanel
			// 
			this.Port2NetTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Port2NetTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
			this.Port2NetTableLayoutPanel.Name = "Port2NetTableLayoutPanel";
			this.Port2NetTableLayoutPanel.Size = new System.Drawing.Size(477, 464);
			this.Port2NetTableLayoutPanel.TabIndex = 0;
			this.Port2NetTableLayoutPanel.DeviceAction += new PelreVik.DevicePanel.DeviceEventHandler(this.Port2DevicePanel_DeviceAction);
			this.Port2NetTableLayoutPanel.ContextMenuOpening += new System.ComponentModel.CancelEventHandler(this.Port2DevicePanel_ContextMenuOpening);
			// 
			// Port3DevicesTabPage
			// 
			this.Port3DevicesTabPage.Controls.Add(this.Port3NetTableLayoutPanel);
			this.Port3DevicesTabPage.Location = new System.Drawing.Point(4, 22);
			this.Port3DevicesTabPage.Name = "Port3DevicesTabPage";
			this.Port3DevicesTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.Port3DevicesTabPage.Size = new System.Drawing.Size(483, 470);
			this.Port3DevicesTabPage.TabIndex = 2;
			this.Port3DevicesTabPage.Text = "Порт 3";
			this.Port3DevicesTabPage.UseVisualStyleBackColor = true;
			// 
			// Port3NetTableLayoutPanel
			// 
			this.Port3NetTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Port3NetTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
			this.Port3NetTableLayoutPanel.Name = "Port3NetTableLayoutPanel";
			this.Port3NetTableLayoutPanel.Size = new System.Drawing.Size(477, 464);
			this.Port3NetTableLayoutPanel.TabIndex = 0;
			this.Port3NetTableLayoutPanel.DeviceAction += new PelreVik.DevicePanel.DeviceEventHandler(this.Port3DevicePanel_DeviceAction);
			this.Port3NetTableLayoutPanel.ContextMenuOpening += new System.ComponentModel.CancelEventHandler(this.Port3DevicePanel_ContextMenuOpening);
			// 
			// DeviceToolStrip
			// 
			this.DeviceToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ModBusDeviceStripButton,
            this.AddFireAlertButton,
            this.AdapterToolStripButton,
            this.AddAcypButton,
            this.AddEPButton});
			this.DeviceToolStrip.Location = new System.Drawing.Point(0, 0);
			this.DeviceToolStrip.Name = "DeviceToolStrip";
			this.DeviceToolStrip.Size = new System.Drawing.Size(491, 25);
			this.DeviceToolStrip.TabIndex = 0;
			this.DeviceToolStrip.Text = "Устройства";
			// 
			// ModBusDeviceStripButton
			// 
			this.ModBusDeviceStripButton.CheckOnClick = true;
			this.ModBusDeviceStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ModBusDeviceStripButton.Name = "ModBusDeviceStripButton";
			this.ModBusDeviceStripButton.Size = new System.Drawing.Size(110, 22);
			this.ModBusDeviceStripButton.Text = "Устройство ModBus";
			this.ModBusDeviceStripButton.Click += new System.EventHandler(this.AddModBusDeviceButton_Click);
			// 
			// AddFireAlertButton
			// 
			this.AddFireAlertButton.CheckOnClick = true;
			this.AddFireAlertButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AddFireAlertButton.Name = "AddFireAlertButton";
			this.AddFireAlertButton.Size = new System.Drawing.Size(110, 22);
			this.AddFireAlertButton.Text = "Пожарный извещатель";
			this.AddFireAlertButton.Click += new System.EventHandler(this.AddModBusDeviceButton_Click);
			// 
			// AdapterToolStripButton
			// 
			this.AdapterToolStripButton.CheckOnClick = true;
			this.AdapterToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AdapterToolStripButton.Name = "AdapterToolStripButton";
			this.AdapterToolStripButton.Size = new System.Drawing.Size(110, 22);
			this.AdapterToolStripButton.Text = "Адаптер ModBus";
			this.AdapterToolStripButton.Click += new System.EventHandler(this.AddModBusDeviceMBButton_Click);
			// 
			// AddAcypButton
			// 
			this.AddAcypButton.CheckOnClick = true;
			this.AddAcypButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AddAcypButton.Name = "AddAcypButton";
			this.AddAcypButton.Size = new System.Drawing.Size(110, 22);
			this.AddAcypButton.Text = "Система АСУТП";
			this.AddAcypButton.Click += new System.EventHandler(this.AddAcypButton_Click);
			// 
			// AddEPButton
			// 
			this.AddEPButton.CheckOnClick = true;
			this.AddEPButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AddEPButton.Name = "AddEPButton";
			this.AddEPButton.Size = new System.Drawing.Size(110, 22);
			this.AddEPButton.Text = "Электропривод ЭП4";
			this.AddEPButton.Click += new System.EventHandler(this.AddEPButton_Click);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(290, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 521);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// CommonPanel
			// 
			this.CommonPanel.Controls.Add(this.AdapterPortsPanel);
			this.CommonPanel.Controls.Add(this.AdapterPropPanel);
			this.CommonPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.CommonPanel.Location = new System.Drawing.Point(0, 0);
			this.CommonPanel.Name = "CommonPanel";
			this.CommonPanel.Size = new System.Drawing.Size(290, 521);
			this.CommonPanel.TabIndex = 2;
			// 
			// AdapterPortsPanel
			// 
			this.AdapterPortsPanel.AutoScroll = true;
			this.AdapterPortsPanel.Controls.Add(this.Port3GroupBox);
			this.AdapterPortsPanel.Controls.Add(this.Port2GroupBox);
			this.AdapterPortsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AdapterPortsPanel.Location = new System.Drawing.Point(0, 110);
			this.AdapterPortsPanel.Name = "AdapterPortsPanel";
			this.AdapterPortsPanel.Size = new System.Drawing.Size(290, 411);
			this.AdapterPortsPanel.TabIndex = 1;
			// 
			// Port3GroupBox
			// 
			this.Port3GroupBox.Controls.Add(this.Rejim3);
			this.Port3GroupBox.Controls.Add(this.label2);
			this.Port3GroupBox.Controls.Add(this.Port3ModeComboBox);
			this.Port3GroupBox.Controls.Add(this.Port3ModeLabel);
			this.Port3GroupBox.Controls.Add(this.Port3ParityComboBox);
			this.Port3GroupBox.Controls.Add(this.Port3ParityLabel);
			this.Port3GroupBox.Controls.Add(this.Port3RateComboBox);
			this.Port3GroupBox.Controls.Add(this.Port3RateLabel);
			this.Port3GroupBox.Controls.Add(this.Port3CheckBox);
			this.Port3GroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.Port3GroupBox.Location = new System.Drawing.Point(0, 240);
			this.Port3GroupBox.Name = "Port3GroupBox";
			this.Port3GroupBox.Size = new System.Drawing.Size(290, 160);
			this.Port3GroupBox.TabIndex = 1;
			this.Port3GroupBox.TabStop = false;
			this.Port3GroupBox.Text = "Порт 3";
			// 
			// Port3CheckBox
			// 
			this.Port3CheckBox.AutoSize = true;
			this.Port3CheckBox.Location = new System.Drawing.Point(10, 20);
			this.Port3CheckBox.Name = "Port3CheckBox";
			this.Port3CheckBox.Size = new System.Drawing.Size(70, 17);
			this.Port3CheckBox.TabIndex = 0;
			this.Port3CheckBox.Text = "Включен";
			this.Port3CheckBox.UseVisualStyleBackColor = true;
			this.Port3CheckBox.CheckedChanged += new System.EventHandler(this.Port3CheckBox_CheckedChanged);
			// 
			// Port3RateLabel
			// 
			this.Port3RateLabel.AutoSize = true;
			this.Port3RateLabel.Location = new System.Drawing.Point(10, 48);
			this.Port3RateLabel.Name = "Port3RateLabel";
			this.Port3RateLabel.Size = new System.Drawing.Size(90, 13);
			this.Port3RateLabel.TabIndex = 1;
			this.Port3RateLabel.Text = "Скорость обмена";
			// 
			// Port3RateComboBox
			// 
			this.Port3RateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Port3RateComboBox.FormattingEnabled = true;
			this.Port3RateComboBox.Items.AddRange(new object[] {
            "4800",
            "9600",
            "19200"});
			this.Port3RateComboBox.Location = new System.Drawing.Point(120, 45);
			this.Port3RateComboBox.Name = "Port3RateComboBox";
			this.Port3RateComboBox.Size = new System.Drawing.Size(160, 21);
			this.Port3RateComboBox.TabIndex = 2;
			this.Port3RateComboBox.SelectedIndexChanged += new System.EventHandler(this.Port3RateComboBox_SelectedIndexChanged);
			// 
			// Port3ParityLabel
			// 
			this.Port3ParityLabel.AutoSize = true;
			this.Port3ParityLabel.Location = new System.Drawing.Point(10, 75);
			this.Port3ParityLabel.Name = "Port3ParityLabel";
			this.Port3ParityLabel.Size = new System.Drawing.Size(90, 13);
			this.Port3ParityLabel.TabIndex = 3;
			this.Port3ParityLabel.Text = "Чётность";
			// 
			// Port3ParityComboBox
			// 
			this.Port3ParityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Port3ParityComboBox.FormattingEnabled = true;
			this.Port3ParityComboBox.Items.AddRange(new object[] {
            "Чет",
            "Нечет",
            "Отключен"});
			this.Port3ParityComboBox.Location = new System.Drawing.Point(120, 72);
			this.Port3ParityComboBox.Name = "Port3ParityComboBox";
			this.Port3ParityComboBox.Size = new System.Drawing.Size(160, 21);
			this.Port3ParityComboBox.TabIndex = 4;
			this.Port3ParityComboBox.SelectedIndexChanged += new System.EventHandler(this.Port3ParityComboBox_SelectedIndexChanged);
			// 
			// Port3ModeLabel
			// 
			this.Port3ModeLabel.AutoSize = true;
			this.Port3ModeLabel.Location = new System.Drawing.Point(10, 102);
			this.Port3ModeLabel.Name = "Port3ModeLabel";
			this.Port3ModeLabel.Size = new System.Drawing.Size(90, 13);
			this.Port3ModeLabel.TabIndex = 5;
			this.Port3ModeLabel.Text = "Управление";
			// 
			// Port3ModeComboBox
			// 
			this.Port3ModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Port3ModeComboBox.FormattingEnabled = true;
			this.Port3ModeComboBox.Items.AddRange(new object[] {
            "Slave",
            "Master"});
			this.Port3ModeComboBox.Location = new System.Drawing.Point(120, 99);
			this.Port3ModeComboBox.Name = "Port3ModeComboBox";
			this.Port3ModeComboBox.Size = new System.Drawing.Size(160, 21);
			this.Port3ModeComboBox.TabIndex = 6;
			this.Port3ModeComboBox.SelectedIndexChanged += new System.EventHandler(this.Port3ModeComboBox_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 129);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Режим";
			// 
			// Rejim3
			// 
			this.Rejim3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Rejim3.FormattingEnabled = true;
			this.Rejim3.Items.AddRange(new object[] {
            "с ретранслятором",
            "без ретранслятора",
            "со схемой защитного смещения"});
			this.Rejim3.Location = new System.Drawing.Point(120, 126);
			this.Rejim3.Name = "Rejim3";
			this.Rejim3.Size = new System.Drawing.Size(160, 21);
			this.Rejim3.TabIndex = 8;
			this.Rejim3.SelectedIndexChanged += new System.EventHandler(this.Rejim3_SelectedIndexChanged);
			// 
			// Port2GroupBox
			// 
			this.Port2GroupBox.Controls.Add(this.port2kStopBit);
			this.Port2GroupBox.Controls.Add(this.label5);
			this.Port2GroupBox.Controls.Add(this.port2kbit);
			this.Port2GroupBox.Controls.Add(this.label6);
			this.Port2GroupBox.Controls.Add(this.port2TypLine);
			this.Port2GroupBox.Controls.Add(this.label4);
			this.Port2GroupBox.Controls.Add(this.Rejim2);
			this.Port2GroupBox.Controls.Add(this.label1);
			this.Port2GroupBox.Controls.Add(this.Port2ModeComboBox);
			this.Port2GroupBox.Controls.Add(this.Port2ModeLabel);
			this.Port2GroupBox.Controls.Add(this.Port2ParityComboBox);
			this.Port2GroupBox.Controls.Add(this.Port2ParityLabel);
			this.Port2GroupBox.Controls.Add(this.Port2RateComboBox);
			this.Port2GroupBox.Controls.Add(this.Port2RateLabel);
			this.Port2GroupBox.Controls.Add(this.Port2CheckBox);
			this.Port2GroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.Port2GroupBox.Location = new System.Drawing.Point(0, 0);
			this.Port2GroupBox.Name = "Port2GroupBox";
			this.Port2GroupBox.Size = new System.Drawing.Size(290, 240);
			this.Port2GroupBox.TabIndex = 0;
			this.Port2GroupBox.TabStop = false;
			this.Port2GroupBox.Text = "Порт 2";
			// 
			// Port2CheckBox
			// 
			this.Port2CheckBox.AutoSize = true;
			this.Port2CheckBox.Location = new System.Drawing.Point(10, 20);
			this.Port2CheckBox.Name = "Port2CheckBox";
			this.Port2CheckBox.Size = new System.Drawing.Size(70, 17);
			this.Port2CheckBox.TabIndex = 0;
			this.Port2CheckBox.Text = "Включен";
			this.Port2CheckBox.UseVisualStyleBackColor = true;
			this.Port2CheckBox.CheckedChanged += new System.EventHandler(this.Port2CheckBox_CheckedChanged);
			// 
			// Port2RateLabel
			// 
			this.Port2RateLabel.AutoSize = true;
			this.Port2RateLabel.Location = new System.Drawing.Point(10, 48);
			this.Port2RateLabel.Name = "Port2RateLabel";
			this.Port2RateLabel.Size = new System.Drawing.Size(90, 13);
			this.Port2RateLabel.TabIndex = 1;
			this.Port2RateLabel.Text = "Скорость обмена";
			// 
			// Port2RateComboBox
			// 
			this.Port2RateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Port2RateComboBox.FormattingEnabled = true;
			this.Port2RateComboBox.Items.AddRange(new object[] {
            "4800",
            "9600",
            "19200"});
			this.Port2RateComboBox.Location = new System.Drawing.Point(120, 45);
			this.Port2RateComboBox.Name = "Port2RateComboBox";
			this.Port2RateComboBox.Size = new System.Drawing.Size(160, 21);
			this.Port2RateComboBox.TabIndex = 2;
			this.Port2RateComboBox.SelectedIndexChanged += new System.EventHandler(this.Port2RateComboBox_SelectedIndexChanged);
			// 
			// Port2ParityLabel
			// 
			this.Port2ParityLabel.AutoSize = true;
			this.Port2ParityLabel.Location = new System.Drawing.Point(10, 75);
			this.Port2ParityLabel.Name = "Port2ParityLabel";
			this.Port2ParityLabel.Size = new System.Drawing.Size(90, 13);
			this.Port2ParityLabel.TabIndex = 3;
			this.Port2ParityLabel.Text = "Чётность";
			// 
			// Port2ParityComboBox
			// 
			this.Port2ParityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Port2ParityComboBox.FormattingEnabled = true;
			this.Port2ParityComboBox.Items.AddRange(new object[] {
            "Не задан",
            "Чет",
            "Нечет",
            "Отключен",
            "Всегда 0",
            "Всегда 1"});
			this.Port2ParityComboBox.Location = new System.Drawing.Point(120, 72);
			this.Port2ParityComboBox.Name = "Port2ParityComboBox";
			this.Port2ParityComboBox.Size = new System.Drawing.Size(160, 21);
			this.Port2ParityComboBox.TabIndex = 4;
			this.Port2ParityComboBox.SelectedIndexChanged += new System.EventHandler(this.Port2ParityComboBox_SelectedIndexChanged);
			// 
			// Port2ModeLabel
			// 
			this.Port2ModeLabel.AutoSize = true;
			this.Port2ModeLabel.Location = new System.Drawing.Point(10, 102);
			this.Port2ModeLabel.Name = "Port2ModeLabel";
			this.Port2ModeLabel.Size = new System.Drawing.Size(90, 13);
			this.Port2ModeLabel.TabIndex = 5;
			this.Port2ModeLabel.Text = "Управление";
			// 
			// Port2ModeComboBox
			// 
			this.Port2ModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Port2ModeComboBox.FormattingEnabled = true;
			this.Port2ModeComboBox.Items.AddRange(new object[] {
            "Slave",
            "Master"});
			this.Port2ModeComboBox.Location = new System.Drawing.Point(120, 99);
			this.Port2ModeComboBox.Name = "Port2ModeComboBox";
			this.Port2ModeComboBox.Size = new System.Drawing.Size(160, 21);
			this.Port2ModeComboBox.TabIndex = 6;
			this.Port2ModeComboBox.SelectedIndexChanged += new System.EventHandler(this.Port2ModeComboBox_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 129);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Режим";
			// 
			// Rejim2
			// 
			this.Rejim2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Rejim2.FormattingEnabled = true;
			this.Rejim2.Items.AddRange(new object[] {
            "с ретранслятором",
            "без ретранслятора",
            "со схемой защитного смещения"});
			this.Rejim2.Location = new System.Drawing.Point(120, 126);
			this.Rejim2.Name = "Rejim2";
			this.Rejim2.Size = new System.Drawing.Size(160, 21);
			this.Rejim2.TabIndex = 8;
			this.Rejim2.SelectedIndexChanged += new System.EventHandler(this.Rejim2_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 156);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(90, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Тип линии";
			// 
			// port2TypLine
			// 
			this.port2TypLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.port2TypLine.FormattingEnabled = true;
			this.port2TypLine.Items.AddRange(new object[] {
            "Не задан",
            "1",
            "2",
            "3",
            "4"});
			this.port2TypLine.Location = new System.Drawing.Point(120, 153);
			this.port2TypLine.Name = "port2TypLine";
			this.port2TypLine.Size = new System.Drawing.Size(160, 21);
			this.port2TypLine.TabIndex = 10;
			this.port2TypLine.SelectedIndexChanged += new System.EventHandler(this.port2TypLine_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(10, 183);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(90, 13);
			this.label6.TabIndex = 11;
			this.label6.Text = "Длина слова";
			// 
			// port2kbit
			// 
			this.port2kbit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.port2kbit.FormattingEnabled = true;
			this.port2kbit.Items.AddRange(new object[] {
            "7",
            "8"});
			this.port2kbit.Location = new System.Drawing.Point(120, 180);
			this.port2kbit.Name = "port2kbit";
			this.port2kbit.Size = new System.Drawing.Size(160, 21);
			this.port2kbit.TabIndex = 12;
			this.port2kbit.SelectedIndexChanged += new System.EventHandler(this.port2kbit_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 210);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(90, 13);
			this.label5.TabIndex = 13;
			this.label5.Text = "Стоп-биты";
			// 
			// port2kStopBit
			// 
			this.port2kStopBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.port2kStopBit.FormattingEnabled = true;
			this.port2kStopBit.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
			this.port2kStopBit.Location = new System.Drawing.Point(120, 207);
			this.port2kStopBit.Name = "port2kStopBit";
			this.port2kStopBit.Size = new System.Drawing.Size(160, 21);
			this.port2kStopBit.TabIndex = 14;
			this.port2kStopBit.SelectedIndexChanged += new System.EventHandler(this.port2kStopBit_SelectedIndexChanged);
			// 
			// AdapterPropPanel
			// 
			this.AdapterPropPanel.Controls.Add(this.AdapterAddressGroupBox);
			this.AdapterPropPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.AdapterPropPanel.Location = new System.Drawing.Point(0, 0);
			this.AdapterPropPanel.Name = "AdapterPropPanel";
			this.AdapterPropPanel.Size = new System.Drawing.Size(290, 110);
			this.AdapterPropPanel.TabIndex = 0;
			// 
			// AdapterAddressGroupBox
			// 
			this.AdapterAddressGroupBox.Controls.Add(this.DescriptionTextBox);
			this.AdapterAddressGroupBox.Controls.Add(this.label3);
			this.AdapterAddressGroupBox.Controls.Add(this.AddressNumericUpDown);
			this.AdapterAddressGroupBox.Controls.Add(this.AdapterAddressLabel);
			this.AdapterAddressGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AdapterAddressGroupBox.Location = new System.Drawing.Point(0, 0);
			this.AdapterAddressGroupBox.Name = "AdapterAddressGroupBox";
			this.AdapterAddressGroupBox.Size = new System.Drawing.Size(290, 110);
			this.AdapterAddressGroupBox.TabIndex = 0;
			this.AdapterAddressGroupBox.TabStop = false;
			this.AdapterAddressGroupBox.Text = "Модуль сопряжения";
			// 
			// AdapterAddressLabel
			// 
			this.AdapterAddressLabel.AutoSize = true;
			this.AdapterAddressLabel.Location = new System.Drawing.Point(10, 24);
			this.AdapterAddressLabel.Name = "AdapterAddressLabel";
			this.AdapterAddressLabel.Size = new System.Drawing.Size(90, 13);
			this.AdapterAddressLabel.TabIndex = 0;
			this.AdapterAddressLabel.Text = "Сетевой адрес";
			// 
			// AddressNumericUpDown
			// 
			this.AddressNumericUpDown.Location = new System.Drawing.Point(120, 22);
			this.AddressNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.AddressNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.AddressNumericUpDown.Name = "AddressNumericUpDown";
			this.AddressNumericUpDown.Size = new System.Drawing.Size(80, 20);
			this.AddressNumericUpDown.TabIndex = 1;
			this.AddressNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.AddressNumericUpDown.ValueChanged += new System.EventHandler(this.AddressNumericUpDown_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(57, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Описание";
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.Location = new System.Drawing.Point(10, 70);
			this.DescriptionTextBox.MaxLength = 20;
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.ReadOnly = true;
			this.DescriptionTextBox.Size = new System.Drawing.Size(270, 20);
			this.DescriptionTextBox.TabIndex = 3;
			// 
			// TaskPanel
			// 
			this.TaskPanel.Controls.Add(this.CancelBtn);
			this.TaskPanel.Controls.Add(this.OKBtn);
			this.TaskPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.TaskPanel.Location = new System.Drawing.Point(0, 521);
			this.TaskPanel.Name = "TaskPanel";
			this.TaskPanel.Size = new System.Drawing.Size(784, 40);
			this.TaskPanel.TabIndex = 3;
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(616, 8);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 0;
			this.OKBtn.Text = "ОК";
			this.OKBtn.UseVisualStyleBackColor = true;
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(697, 8);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// ModBusAdapterForm
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(784, 561);
			this.Controls.Add(this.AdapterDevicesPanel);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.CommonPanel);
			this.Controls.Add(this.TaskPanel);
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "ModBusAdapterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Модуль сопряжения ModBus";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModBusAdapterForm_FormClosing);
			this.Load += new System.EventHandler(this.ModBusAdapterForm_Load);
			this.Shown += new System.EventHandler(this.AdapterDevicesTabControl_SelectedIndexChanged);
			this.ResizeBegin += new System.EventHandler(this.ModBusAdapterForm_ResizeBegin);
			this.ResizeEnd += new System.EventHandler(this.ModBusAdapterForm_ResizeEnd);
			this.AdapterDevicesPanel.ResumeLayout(false);
			this.AdapterDevicesPanel.PerformLayout();
			this.AdapterDevicesTabControl.ResumeLayout(false);
			this.VerticalNetTabPage.ResumeLayout(false);
			this.Port2DevicesTabPage.ResumeLayout(false);
			this.Port3DevicesTabPage.ResumeLayout(false);
			this.DeviceToolStrip.ResumeLayout(false);
			this.DeviceToolStrip.PerformLayout();
			this.CommonPanel.ResumeLayout(false);
			this.AdapterPortsPanel.ResumeLayout(false);
			this.Port3GroupBox.ResumeLayout(false);
			this.Port3GroupBox.PerformLayout();
			this.Port2GroupBox.ResumeLayout(false);
			this.Port2GroupBox.PerformLayout();
			this.AdapterPropPanel.ResumeLayout(false);
			this.AdapterAddressGroupBox.ResumeLayout(false);
			this.AdapterAddressGroupBox.PerformLayout();
			this.TaskPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
