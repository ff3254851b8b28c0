namespace PelreVik {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ZBUS;

	partial class PHNetForm {
		/// <summary>
		/// Окно проекта: прибор Посейдон-Н с адресом adr и устройства на нем.
		/// Панели устройств строятся здесь, как в HOCHIKILCForm: подчиненные устройства 1..64,
		/// приборы сети 1..60, коммутаторы 1..20 (адреса 65..84).
		/// </summary>
		public PHNetForm(ulong adr, bool isRoot) {
			this.InitializeComponent();
			this.phdata = new CfgDataSet();
			this.fulladr = adr;
			this.curadr = (int)(adr & 0xff);
			this.filename = "";
			this.isroot = isRoot;

			this.SlaveDevicePanel = new DevicePanel(8, 8);
			this.SlaveDevicePanel.Name = "SlaveDevicePanel";
			this.SlaveDevicePanel.DeviceAction += new DevicePanel.DeviceEventHandler(this.DevicePanel_DeviceAction);
			this.SlaveDevicePanel.ContextMenuOpening += new CancelEventHandler(this.DevicePanel_ContextMenuOpening);
			this.SlaveGroupBox.Controls.Add(this.SlaveDevicePanel);
			this.SlaveDevicePanel.device_data = this.phdata;

			this.MateDevicePanel = new DevicePanel(6, 10);
			this.MateDevicePanel.Name = "MateDevicePanel";
			this.MateDevicePanel.DeviceAction += new DevicePanel.DeviceEventHandler(this.DevicePanel_DeviceAction);
			this.MateDevicePanel.ContextMenuOpening += new CancelEventHandler(this.DevicePanel_ContextMenuOpening);
			this.MateGroupBox.Controls.Add(this.MateDevicePanel);
			this.MateDevicePanel.device_data = this.phdata;

			this.CommutatorDevicePanel = new DevicePanel(2, 10);
			this.CommutatorDevicePanel.Name = "CommutatorDevicePanel";
			this.CommutatorDevicePanel.DeviceAction += new DevicePanel.DeviceEventHandler(this.DevicePanel_DeviceAction);
			this.CommutatorDevicePanel.ContextMenuOpening += new CancelEventHandler(this.DevicePanel_ContextMenuOpening);
			this.CommSysTabPage.Controls.Add(this.CommutatorDevicePanel);

			this.ModificationComboBox.DisplayMember = "Text";
			this.ModificationComboBox.ValueMember = "Type";
			this.ModificationComboBox.DataSource = new PHTypeItem[] { new PHTypeItem(PH_CB_TYPE.PHE0_C), new PHTypeItem(PH_CB_TYPE.PHE0_E) };
			PelreVikMain.AddUserLogEntry("PHNetForm: создание формы, адрес " + adr.ToString());
		}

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
			this.components = new System.ComponentModel.Container();
			this.DeviceToolStrip = new System.Windows.Forms.ToolStrip();
			this.HOCHIKIToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.RemoteTableToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.BUToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.HermesHSBIToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.PoseidonHSBIToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.FoamHSBIToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.AMOutVoltageToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.AMOutRelayToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.AMInputToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.AMInputCDToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.BUNSToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.AdapterKStripButton = new System.Windows.Forms.ToolStripButton();
			this.AdapterRTUStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.ZeusToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.HeaderPanel = new System.Windows.Forms.Panel();
			this.AddressLabel = new System.Windows.Forms.Label();
			this.AddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.ModificationLabel = new System.Windows.Forms.Label();
			this.ModificationComboBox = new System.Windows.Forms.ComboBox();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.DescriptionTextBox = new CynoVio.EditTextKodeByte();
			this.ResDevCheckBox = new System.Windows.Forms.CheckBox();
			this.ResDevTextBox = new System.Windows.Forms.TextBox();
			this.WarningLabel = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.HardwareTabControl = new System.Windows.Forms.TabControl();
			this.DevicesTabPage = new System.Windows.Forms.TabPage();
			this.DevicesSplitContainer = new System.Windows.Forms.SplitContainer();
			this.SlaveGroupBox = new System.Windows.Forms.GroupBox();
			this.MateGroupBox = new System.Windows.Forms.GroupBox();
			this.ZonesTabPage = new System.Windows.Forms.TabPage();
			this.ZonesSplitContainer = new System.Windows.Forms.SplitContainer();
			this.ZonesListView = new System.Windows.Forms.ListView();
			this.DeviceColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.DeviceTextColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.ZonesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.CreateZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EditZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DeleteZoneBindingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.ViewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ZonesDevicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DevicesLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DeviceListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewModeZonesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ControlZonesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ActivationsZonesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.BlockZonesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.FreeZonesGroupBox = new System.Windows.Forms.GroupBox();
			this.EmptyZonesListView = new System.Windows.Forms.ListView();
			this.FreeZonesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.EditFreeZoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SelectAllEmptyZonesCheckBox = new System.Windows.Forms.CheckBox();
			this.DeleteEmptyZonesButton = new System.Windows.Forms.Button();
			this.TotalZonesLabel = new System.Windows.Forms.Label();
			this.TotalZonesTextBox = new System.Windows.Forms.TextBox();
			this.AriadnaTabPage = new System.Windows.Forms.TabPage();
			this.UseAriadnaCheckBox = new System.Windows.Forms.CheckBox();
			this.PostLabel = new System.Windows.Forms.Label();
			this.PostNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.AriadnaPanel = new System.Windows.Forms.Panel();
			this.AlarmZonesComboBox = new System.Windows.Forms.ComboBox();
			this.AriadnaListView = new System.Windows.Forms.ListView();
			this.FireZonesColumn = new System.Windows.Forms.ColumnHeader();
			this.FireDescriptionColumn = new System.Windows.Forms.ColumnHeader();
			this.NotificationZonesColumn = new System.Windows.Forms.ColumnHeader();
			this.InterfaceTabPage = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.e_label6 = new System.Windows.Forms.Label();
			this.e_label1 = new System.Windows.Forms.Label();
			this.ipAddressControl1 = new CynoVio.IPAddressControlOld();
			this.e_label2 = new System.Windows.Forms.Label();
			this.ipMaskrdControl2 = new CynoVio.IPAddressControlOld();
			this.e_label3 = new System.Windows.Forms.Label();
			this.ipMaskrdControl3 = new CynoVio.IPAddressControlOld();
			this.e_label4 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.e_label5 = new System.Windows.Forms.Label();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ipAddressControl4 = new CynoVio.IPAddressControlOld();
			this.label3 = new System.Windows.Forms.Label();
			this.ipAddressControl3 = new CynoVio.IPAddressControlOld();
			this.label2 = new System.Windows.Forms.Label();
			this.ipAddressControl2 = new CynoVio.IPAddressControlOld();
			this.CommSysTabPage = new System.Windows.Forms.TabPage();
			this.MSIDevTabPage = new System.Windows.Forms.TabPage();
			this.uart4Chtck = new System.Windows.Forms.CheckBox();
			this.modbusAdresLabel = new System.Windows.Forms.Label();
			this.modbusAdresValue = new System.Windows.Forms.NumericUpDown();
			this.speedLabel = new System.Windows.Forms.Label();
			this.speedValue = new System.Windows.Forms.ComboBox();
			this.parityLabel = new System.Windows.Forms.Label();
			this.parityValue = new System.Windows.Forms.ComboBox();
			this.stopbitLabel = new System.Windows.Forms.Label();
			this.stopbitValue = new System.Windows.Forms.ComboBox();
			this.packageAdresLabel = new System.Windows.Forms.Label();
			this.packageAdresValue = new System.Windows.Forms.NumericUpDown();
			this.devAderaLabel = new System.Windows.Forms.Label();
			this.devAderaValue = new System.Windows.Forms.NumericUpDown();
			this.acknowledgment = new System.Windows.Forms.CheckBox();
			this.filterSetting = new System.Windows.Forms.Button();
			this.DeviceToolStrip.SuspendLayout();
			this.HeaderPanel.SuspendLayout();
			this.HardwareTabControl.SuspendLayout();
			this.DevicesTabPage.SuspendLayout();
			this.SlaveGroupBox.SuspendLayout();
			this.MateGroupBox.SuspendLayout();
			this.ZonesTabPage.SuspendLayout();
			this.ZonesContextMenuStrip.SuspendLayout();
			this.FreeZonesGroupBox.SuspendLayout();
			this.FreeZonesContextMenuStrip.SuspendLayout();
			this.AriadnaTabPage.SuspendLayout();
			this.AriadnaPanel.SuspendLayout();
			this.InterfaceTabPage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.CommSysTabPage.SuspendLayout();
			this.MSIDevTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DevicesSplitContainer)).BeginInit();
			this.DevicesSplitContainer.Panel1.SuspendLayout();
			this.DevicesSplitContainer.Panel2.SuspendLayout();
			this.DevicesSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ZonesSplitContainer)).BeginInit();
			this.ZonesSplitContainer.Panel1.SuspendLayout();
			this.ZonesSplitContainer.Panel2.SuspendLayout();
			this.ZonesSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PostNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.modbusAdresValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.packageAdresValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.devAderaValue)).BeginInit();
			this.SuspendLayout();
			// 
			// DeviceToolStrip
			// 
			this.DeviceToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.HOCHIKIToolStripButton,
			this.RemoteTableToolStripButton,
			this.BUToolStripButton,
			this.HermesHSBIToolStripButton,
			this.PoseidonHSBIToolStripButton,
			this.FoamHSBIToolStripButton,
			this.AMOutVoltageToolStripButton,
			this.AMOutRelayToolStripButton,
			this.AMInputToolStripButton,
			this.AMInputCDToolStripButton,
			this.BUNSToolStripButton,
			this.AdapterKStripButton,
			this.AdapterRTUStripButton,
			this.toolStripSeparator1,
			this.toolStripSeparator7,
			this.ZeusToolStripButton});
			this.DeviceToolStrip.Location = new System.Drawing.Point(0, 0);
			this.DeviceToolStrip.Name = "DeviceToolStrip";
			this.DeviceToolStrip.Size = new System.Drawing.Size(984, 25);
			this.DeviceToolStrip.TabIndex = 0;
			this.DeviceToolStrip.Text = "Устройства";
			// 
			// HOCHIKIToolStripButton
			// 
			this.HOCHIKIToolStripButton.CheckOnClick = true;
			this.HOCHIKIToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.HOCHIKIToolStripButton.Name = "HOCHIKIToolStripButton";
			this.HOCHIKIToolStripButton.Size = new System.Drawing.Size(106, 22);
			this.HOCHIKIToolStripButton.Text = "КШ HOCHIKI-E";
			this.HOCHIKIToolStripButton.ToolTipText = "КШ HOCHIKI-E";
			this.HOCHIKIToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// RemoteTableToolStripButton
			// 
			this.RemoteTableToolStripButton.CheckOnClick = true;
			this.RemoteTableToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.RemoteTableToolStripButton.Name = "RemoteTableToolStripButton";
			this.RemoteTableToolStripButton.Size = new System.Drawing.Size(26, 22);
			this.RemoteTableToolStripButton.Text = "ВТ";
			this.RemoteTableToolStripButton.ToolTipText = "ВТ";
			this.RemoteTableToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// BUToolStripButton
			// 
			this.BUToolStripButton.CheckOnClick = true;
			this.BUToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.BUToolStripButton.Name = "BUToolStripButton";
			this.BUToolStripButton.Size = new System.Drawing.Size(106, 22);
			this.BUToolStripButton.Text = "Концентратор";
			this.BUToolStripButton.ToolTipText = "Концентратор";
			this.BUToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// HermesHSBIToolStripButton
			// 
			this.HermesHSBIToolStripButton.CheckOnClick = true;
			this.HermesHSBIToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.HermesHSBIToolStripButton.Name = "HermesHSBIToolStripButton";
			this.HermesHSBIToolStripButton.Size = new System.Drawing.Size(58, 22);
			this.HermesHSBIToolStripButton.Text = "СБ-Г-Е";
			this.HermesHSBIToolStripButton.ToolTipText = "СБ-Г-Е";
			this.HermesHSBIToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// PoseidonHSBIToolStripButton
			// 
			this.PoseidonHSBIToolStripButton.CheckOnClick = true;
			this.PoseidonHSBIToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.PoseidonHSBIToolStripButton.Name = "PoseidonHSBIToolStripButton";
			this.PoseidonHSBIToolStripButton.Size = new System.Drawing.Size(58, 22);
			this.PoseidonHSBIToolStripButton.Text = "СБ-В-Е";
			this.PoseidonHSBIToolStripButton.ToolTipText = "СБ-В-Е";
			this.PoseidonHSBIToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// FoamHSBIToolStripButton
			// 
			this.FoamHSBIToolStripButton.CheckOnClick = true;
			this.FoamHSBIToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.FoamHSBIToolStripButton.Name = "FoamHSBIToolStripButton";
			this.FoamHSBIToolStripButton.Size = new System.Drawing.Size(58, 22);
			this.FoamHSBIToolStripButton.Text = "СБ-П-Е";
			this.FoamHSBIToolStripButton.ToolTipText = "СБ-П-Е";
			this.FoamHSBIToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// AMOutVoltageToolStripButton
			// 
			this.AMOutVoltageToolStripButton.CheckOnClick = true;
			this.AMOutVoltageToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AMOutVoltageToolStripButton.Name = "AMOutVoltageToolStripButton";
			this.AMOutVoltageToolStripButton.Size = new System.Drawing.Size(66, 22);
			this.AMOutVoltageToolStripButton.Text = "АМ(п)-Е";
			this.AMOutVoltageToolStripButton.ToolTipText = "АМ(п)-Е";
			this.AMOutVoltageToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// AMOutRelayToolStripButton
			// 
			this.AMOutRelayToolStripButton.CheckOnClick = true;
			this.AMOutRelayToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AMOutRelayToolStripButton.Name = "AMOutRelayToolStripButton";
			this.AMOutRelayToolStripButton.Size = new System.Drawing.Size(66, 22);
			this.AMOutRelayToolStripButton.Text = "АМ(р)-Е";
			this.AMOutRelayToolStripButton.ToolTipText = "АМ(р)-Е";
			this.AMOutRelayToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// AMInputToolStripButton
			// 
			this.AMInputToolStripButton.CheckOnClick = true;
			this.AMInputToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AMInputToolStripButton.Name = "AMInputToolStripButton";
			this.AMInputToolStripButton.Size = new System.Drawing.Size(66, 22);
			this.AMInputToolStripButton.Text = "АМ(в)-Е";
			this.AMInputToolStripButton.ToolTipText = "АМ(в)-Е";
			this.AMInputToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// AMInputCDToolStripButton
			// 
			this.AMInputCDToolStripButton.CheckOnClick = true;
			this.AMInputCDToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AMInputCDToolStripButton.Name = "AMInputCDToolStripButton";
			this.AMInputCDToolStripButton.Size = new System.Drawing.Size(74, 22);
			this.AMInputCDToolStripButton.Text = "АМ(сд)-Е";
			this.AMInputCDToolStripButton.ToolTipText = "АМ(сд)-Е";
			this.AMInputCDToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// BUNSToolStripButton
			// 
			this.BUNSToolStripButton.CheckOnClick = true;
			this.BUNSToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.BUNSToolStripButton.Name = "BUNSToolStripButton";
			this.BUNSToolStripButton.Size = new System.Drawing.Size(82, 22);
			this.BUNSToolStripButton.Text = "БУНС-Н6-Е";
			this.BUNSToolStripButton.ToolTipText = "БУНС-Н6-Е";
			this.BUNSToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// AdapterKStripButton
			// 
			this.AdapterKStripButton.CheckOnClick = true;
			this.AdapterKStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AdapterKStripButton.Name = "AdapterKStripButton";
			this.AdapterKStripButton.Size = new System.Drawing.Size(122, 22);
			this.AdapterKStripButton.Text = "Адаптер ModBus";
			this.AdapterKStripButton.ToolTipText = "Адаптер ModBus";
			this.AdapterKStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// AdapterRTUStripButton
			// 
			this.AdapterRTUStripButton.CheckOnClick = true;
			this.AdapterRTUStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.AdapterRTUStripButton.Name = "AdapterRTUStripButton";
			this.AdapterRTUStripButton.Size = new System.Drawing.Size(154, 22);
			this.AdapterRTUStripButton.Text = "Адаптер ModBus RTU";
			this.AdapterRTUStripButton.ToolTipText = "Адаптер ModBus RTU";
			this.AdapterRTUStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// ZeusToolStripButton
			// 
			this.ZeusToolStripButton.CheckOnClick = true;
			this.ZeusToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ZeusToolStripButton.Name = "ZeusToolStripButton";
			this.ZeusToolStripButton.Size = new System.Drawing.Size(90, 22);
			this.ZeusToolStripButton.Text = "Коммутатор";
			this.ZeusToolStripButton.ToolTipText = "Коммутатор";
			this.ZeusToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.AddressLabel);
			this.HeaderPanel.Controls.Add(this.AddressNumericUpDown);
			this.HeaderPanel.Controls.Add(this.ModificationLabel);
			this.HeaderPanel.Controls.Add(this.ModificationComboBox);
			this.HeaderPanel.Controls.Add(this.DescriptionLabel);
			this.HeaderPanel.Controls.Add(this.DescriptionTextBox);
			this.HeaderPanel.Controls.Add(this.ResDevCheckBox);
			this.HeaderPanel.Controls.Add(this.ResDevTextBox);
			this.HeaderPanel.Controls.Add(this.WarningLabel);
			this.HeaderPanel.Controls.Add(this.button1);
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(0, 25);
			this.HeaderPanel.Name = "HeaderPanel";
			this.HeaderPanel.Size = new System.Drawing.Size(984, 60);
			this.HeaderPanel.TabIndex = 1;
			// 
			// AddressLabel
			// 
			this.AddressLabel.AutoSize = true;
			this.AddressLabel.Location = new System.Drawing.Point(6, 10);
			this.AddressLabel.Name = "AddressLabel";
			this.AddressLabel.Size = new System.Drawing.Size(91, 13);
			this.AddressLabel.Text = "Адрес прибора";
			// 
			// AddressNumericUpDown
			// 
			this.AddressNumericUpDown.Location = new System.Drawing.Point(100, 7);
			this.AddressNumericUpDown.Maximum = new decimal(new int[] {
			30,
			0,
			0,
			0});
			this.AddressNumericUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.AddressNumericUpDown.Name = "AddressNumericUpDown";
			this.AddressNumericUpDown.Size = new System.Drawing.Size(50, 20);
			this.AddressNumericUpDown.TabIndex = 1;
			this.AddressNumericUpDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.AddressNumericUpDown.ValueChanged += new System.EventHandler(this.AddressNumericUpDown_ValueChanged);
			// 
			// ModificationLabel
			// 
			this.ModificationLabel.AutoSize = true;
			this.ModificationLabel.Location = new System.Drawing.Point(165, 10);
			this.ModificationLabel.Name = "ModificationLabel";
			this.ModificationLabel.Size = new System.Drawing.Size(77, 13);
			this.ModificationLabel.Text = "Модификация";
			// 
			// ModificationComboBox
			// 
			this.ModificationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ModificationComboBox.FormattingEnabled = true;
			this.ModificationComboBox.Location = new System.Drawing.Point(250, 7);
			this.ModificationComboBox.Name = "ModificationComboBox";
			this.ModificationComboBox.Size = new System.Drawing.Size(200, 21);
			this.ModificationComboBox.TabIndex = 2;
			this.ModificationComboBox.SelectedValueChanged += new System.EventHandler(this.ModificationComboBox_SelectedValueChanged);
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.AutoSize = true;
			this.DescriptionLabel.Location = new System.Drawing.Point(6, 37);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(56, 13);
			this.DescriptionLabel.Text = "Описание";
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.Location = new System.Drawing.Point(100, 34);
			this.DescriptionTextBox.MaxLength = 32;
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Size = new System.Drawing.Size(350, 20);
			this.DescriptionTextBox.TabIndex = 3;
			this.DescriptionTextBox.TextChanged += new System.EventHandler(this.DescriptionTextBox_TextChanged);
			// 
			// ResDevCheckBox
			// 
			this.ResDevCheckBox.AutoCheck = false;
			this.ResDevCheckBox.AutoSize = true;
			this.ResDevCheckBox.Location = new System.Drawing.Point(470, 9);
			this.ResDevCheckBox.Name = "ResDevCheckBox";
			this.ResDevCheckBox.Size = new System.Drawing.Size(120, 17);
			this.ResDevCheckBox.TabIndex = 4;
			this.ResDevCheckBox.Text = "Резервный прибор";
			this.ResDevCheckBox.UseVisualStyleBackColor = true;
			// 
			// ResDevTextBox
			// 
			this.ResDevTextBox.Location = new System.Drawing.Point(600, 7);
			this.ResDevTextBox.Name = "ResDevTextBox";
			this.ResDevTextBox.ReadOnly = true;
			this.ResDevTextBox.Size = new System.Drawing.Size(50, 20);
			this.ResDevTextBox.TabIndex = 5;
			// 
			// WarningLabel
			// 
			this.WarningLabel.AutoSize = true;
			this.WarningLabel.ForeColor = System.Drawing.Color.Red;
			this.WarningLabel.Location = new System.Drawing.Point(470, 37);
			this.WarningLabel.Name = "WarningLabel";
			this.WarningLabel.Size = new System.Drawing.Size(400, 13);
			this.WarningLabel.Text = "Внимание: при смене модификации меняется тип подчиненных концентраторов";
			this.WarningLabel.Visible = false;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(900, 5);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 6;
			this.button1.Text = "Данные";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// HardwareTabControl
			// 
			this.HardwareTabControl.Controls.Add(this.DevicesTabPage);
			this.HardwareTabControl.Controls.Add(this.ZonesTabPage);
			this.HardwareTabControl.Controls.Add(this.AriadnaTabPage);
			this.HardwareTabControl.Controls.Add(this.InterfaceTabPage);
			this.HardwareTabControl.Controls.Add(this.CommSysTabPage);
			this.HardwareTabControl.Controls.Add(this.MSIDevTabPage);
			this.HardwareTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.HardwareTabControl.Location = new System.Drawing.Point(0, 85);
			this.HardwareTabControl.Name = "HardwareTabControl";
			this.HardwareTabControl.SelectedIndex = 0;
			this.HardwareTabControl.Size = new System.Drawing.Size(984, 576);
			this.HardwareTabControl.TabIndex = 2;
			// 
			// DevicesTabPage
			// 
			this.DevicesTabPage.Controls.Add(this.DevicesSplitContainer);
			this.DevicesTabPage.Location = new System.Drawing.Point(4, 22);
			this.DevicesTabPage.Name = "DevicesTabPage";
			this.DevicesTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.DevicesTabPage.Size = new System.Drawing.Size(976, 550);
			this.DevicesTabPage.TabIndex = 0;
			this.DevicesTabPage.Text = "Приборы";
			this.DevicesTabPage.UseVisualStyleBackColor = true;
			// 
			// DevicesSplitContainer
			// 
			this.DevicesSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DevicesSplitContainer.Location = new System.Drawing.Point(3, 3);
			this.DevicesSplitContainer.Name = "DevicesSplitContainer";
			this.DevicesSplitContainer.Panel1.Controls.Add(this.SlaveGroupBox);
			this.DevicesSplitContainer.Panel2.Controls.Add(this.MateGroupBox);
			this.DevicesSplitContainer.Size = new System.Drawing.Size(970, 544);
			this.DevicesSplitContainer.SplitterDistance = 560;
			this.DevicesSplitContainer.TabIndex = 0;
			// 
			// SlaveGroupBox
			// 
			this.SlaveGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SlaveGroupBox.Location = new System.Drawing.Point(0, 0);
			this.SlaveGroupBox.Name = "SlaveGroupBox";
			this.SlaveGroupBox.Size = new System.Drawing.Size(560, 544);
			this.SlaveGroupBox.TabIndex = 0;
			this.SlaveGroupBox.TabStop = false;
			this.SlaveGroupBox.Text = "Подчиненные устройства";
			// 
			// MateGroupBox
			// 
			this.MateGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MateGroupBox.Location = new System.Drawing.Point(0, 0);
			this.MateGroupBox.Name = "MateGroupBox";
			this.MateGroupBox.Size = new System.Drawing.Size(406, 544);
			this.MateGroupBox.TabIndex = 0;
			this.MateGroupBox.TabStop = false;
			this.MateGroupBox.Text = "Приборы сети";
			// 
			// ZonesTabPage
			// 
			this.ZonesTabPage.Controls.Add(this.ZonesSplitContainer);
			this.ZonesTabPage.Location = new System.Drawing.Point(4, 22);
			this.ZonesTabPage.Name = "ZonesTabPage";
			this.ZonesTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.ZonesTabPage.Size = new System.Drawing.Size(976, 550);
			this.ZonesTabPage.TabIndex = 1;
			this.ZonesTabPage.Text = "Зоны";
			this.ZonesTabPage.UseVisualStyleBackColor = true;
			// 
			// ZonesSplitContainer
			// 
			this.ZonesSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ZonesSplitContainer.Location = new System.Drawing.Point(3, 3);
			this.ZonesSplitContainer.Name = "ZonesSplitContainer";
			this.ZonesSplitContainer.Panel1.Controls.Add(this.ZonesListView);
			this.ZonesSplitContainer.Panel2.Controls.Add(this.FreeZonesGroupBox);
			this.ZonesSplitContainer.Panel2.Controls.Add(this.TotalZonesLabel);
			this.ZonesSplitContainer.Panel2.Controls.Add(this.TotalZonesTextBox);
			this.ZonesSplitContainer.Size = new System.Drawing.Size(970, 544);
			this.ZonesSplitContainer.SplitterDistance = 700;
			this.ZonesSplitContainer.TabIndex = 0;
			// 
			// ZonesListView
			// 
			this.ZonesListView.AllowDrop = true;
			this.ZonesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.DeviceColumnHeader,
			this.DeviceTextColumnHeader});
			this.ZonesListView.ContextMenuStrip = this.ZonesContextMenuStrip;
			this.ZonesListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ZonesListView.HideSelection = false;
			this.ZonesListView.Location = new System.Drawing.Point(0, 0);
			this.ZonesListView.MultiSelect = false;
			this.ZonesListView.Name = "ZonesListView";
			this.ZonesListView.Size = new System.Drawing.Size(700, 544);
			this.ZonesListView.TabIndex = 0;
			this.ZonesListView.UseCompatibleStateImageBehavior = false;
			this.ZonesListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.ZonesListView_ItemDrag);
			this.ZonesListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.ZonesListView_DragDrop);
			this.ZonesListView.DragOver += new System.Windows.Forms.DragEventHandler(this.ZonesListView_DragOver);
			// 
			// DeviceColumnHeader
			// 
			this.DeviceColumnHeader.Text = "Устройство";
			this.DeviceColumnHeader.Width = 200;
			// 
			// DeviceTextColumnHeader
			// 
			this.DeviceTextColumnHeader.Text = "Описание";
			this.DeviceTextColumnHeader.Width = 300;
			// 
			// ZonesContextMenuStrip
			// 
			this.ZonesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.CreateZoneToolStripMenuItem,
			this.EditZoneToolStripMenuItem,
			this.DeleteZoneBindingToolStripMenuItem,
			this.toolStripSeparator2,
			this.ViewsToolStripMenuItem,
			this.ViewModeZonesToolStripMenuItem});
			this.ZonesContextMenuStrip.Name = "ZonesContextMenuStrip";
			this.ZonesContextMenuStrip.Size = new System.Drawing.Size(230, 120);
			this.ZonesContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ZonesContextMenuStrip_Opening);
			// 
			// CreateZoneToolStripMenuItem
			// 
			this.CreateZoneToolStripMenuItem.Name = "CreateZoneToolStripMenuItem";
			this.CreateZoneToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.CreateZoneToolStripMenuItem.Text = "Создать зону";
			this.CreateZoneToolStripMenuItem.Click += new System.EventHandler(this.CreateZoneToolStripMenuItem_Click);
			// 
			// EditZoneToolStripMenuItem
			// 
			this.EditZoneToolStripMenuItem.Name = "EditZoneToolStripMenuItem";
			this.EditZoneToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.EditZoneToolStripMenuItem.Text = "Редактировать зону";
			this.EditZoneToolStripMenuItem.Click += new System.EventHandler(this.EditZoneToolStripMenuItem_Click);
			// 
			// DeleteZoneBindingToolStripMenuItem
			// 
			this.DeleteZoneBindingToolStripMenuItem.Name = "DeleteZoneBindingToolStripMenuItem";
			this.DeleteZoneBindingToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.DeleteZoneBindingToolStripMenuItem.Text = "Удалить привязку к зоне";
			this.DeleteZoneBindingToolStripMenuItem.Click += new System.EventHandler(this.DeleteZoneBindingToolStripMenuItem_Click);
			// 
			// ViewsToolStripMenuItem
			// 
			this.ViewsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ZonesDevicesToolStripMenuItem,
			this.DevicesLayoutToolStripMenuItem,
			this.DeviceListToolStripMenuItem});
			this.ViewsToolStripMenuItem.Name = "ViewsToolStripMenuItem";
			this.ViewsToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.ViewsToolStripMenuItem.Text = "Вид";
			// 
			// ZonesDevicesToolStripMenuItem
			// 
			this.ZonesDevicesToolStripMenuItem.Checked = true;
			this.ZonesDevicesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ZonesDevicesToolStripMenuItem.Name = "ZonesDevicesToolStripMenuItem";
			this.ZonesDevicesToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.ZonesDevicesToolStripMenuItem.Text = "Значки";
			this.ZonesDevicesToolStripMenuItem.Click += new System.EventHandler(this.ViewsToolStripMenuItem_Click);
			// 
			// DevicesLayoutToolStripMenuItem
			// 
			this.DevicesLayoutToolStripMenuItem.Name = "DevicesLayoutToolStripMenuItem";
			this.DevicesLayoutToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.DevicesLayoutToolStripMenuItem.Text = "Таблица";
			this.DevicesLayoutToolStripMenuItem.Click += new System.EventHandler(this.ViewsToolStripMenuItem_Click);
			// 
			// DeviceListToolStripMenuItem
			// 
			this.DeviceListToolStripMenuItem.Name = "DeviceListToolStripMenuItem";
			this.DeviceListToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.DeviceListToolStripMenuItem.Text = "Список";
			this.DeviceListToolStripMenuItem.Click += new System.EventHandler(this.ViewsToolStripMenuItem_Click);
			// 
			// ViewModeZonesToolStripMenuItem
			// 
			this.ViewModeZonesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ControlZonesToolStripMenuItem,
			this.ActivationsZonesToolStripMenuItem,
			this.BlockZonesToolStripMenuItem});
			this.ViewModeZonesToolStripMenuItem.Name = "ViewModeZonesToolStripMenuItem";
			this.ViewModeZonesToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.ViewModeZonesToolStripMenuItem.Text = "Зоны";
			// 
			// ControlZonesToolStripMenuItem
			// 
			this.ControlZonesToolStripMenuItem.Checked = true;
			this.ControlZonesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ControlZonesToolStripMenuItem.Name = "ControlZonesToolStripMenuItem";
			this.ControlZonesToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.ControlZonesToolStripMenuItem.Text = "Зоны контроля";
			this.ControlZonesToolStripMenuItem.Click += new System.EventHandler(this.ViewModeZonesToolStripMenuItem_Click);
			// 
			// ActivationsZonesToolStripMenuItem
			// 
			this.ActivationsZonesToolStripMenuItem.Name = "ActivationsZonesToolStripMenuItem";
			this.ActivationsZonesToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.ActivationsZonesToolStripMenuItem.Text = "Зоны срабатывания";
			this.ActivationsZonesToolStripMenuItem.Click += new System.EventHandler(this.ViewModeZonesToolStripMenuItem_Click);
			// 
			// BlockZonesToolStripMenuItem
			// 
			this.BlockZonesToolStripMenuItem.Name = "BlockZonesToolStripMenuItem";
			this.BlockZonesToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.BlockZonesToolStripMenuItem.Text = "Зоны блокировки";
			this.BlockZonesToolStripMenuItem.Click += new System.EventHandler(this.ViewModeZonesToolStripMenuItem_Click);
			// 
			// FreeZonesGroupBox
			// 
			this.FreeZonesGroupBox.Controls.Add(this.EmptyZonesListView);
			this.FreeZonesGroupBox.Controls.Add(this.SelectAllEmptyZonesCheckBox);
			this.FreeZonesGroupBox.Controls.Add(this.DeleteEmptyZonesButton);
			this.FreeZonesGroupBox.Location = new System.Drawing.Point(3, 3);
			this.FreeZonesGroupBox.Name = "FreeZonesGroupBox";
			this.FreeZonesGroupBox.Size = new System.Drawing.Size(260, 480);
			this.FreeZonesGroupBox.TabIndex = 0;
			this.FreeZonesGroupBox.TabStop = false;
			this.FreeZonesGroupBox.Text = "Пустые зоны";
			// 
			// EmptyZonesListView
			// 
			this.EmptyZonesListView.CheckBoxes = true;
			this.EmptyZonesListView.ContextMenuStrip = this.FreeZonesContextMenuStrip;
			this.EmptyZonesListView.HideSelection = false;
			this.EmptyZonesListView.Location = new System.Drawing.Point(6, 19);
			this.EmptyZonesListView.MultiSelect = false;
			this.EmptyZonesListView.Name = "EmptyZonesListView";
			this.EmptyZonesListView.Size = new System.Drawing.Size(248, 400);
			this.EmptyZonesListView.TabIndex = 0;
			this.EmptyZonesListView.UseCompatibleStateImageBehavior = false;
			this.EmptyZonesListView.View = System.Windows.Forms.View.List;
			this.EmptyZonesListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.EmptyZonesListView_ItemChecked);
			// 
			// FreeZonesContextMenuStrip
			// 
			this.FreeZonesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.EditFreeZoneToolStripMenuItem});
			this.FreeZonesContextMenuStrip.Name = "FreeZonesContextMenuStrip";
			this.FreeZonesContextMenuStrip.Size = new System.Drawing.Size(200, 26);
			this.FreeZonesContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.FreeZonesContextMenuStrip_Opening);
			// 
			// EditFreeZoneToolStripMenuItem
			// 
			this.EditFreeZoneToolStripMenuItem.Name = "EditFreeZoneToolStripMenuItem";
			this.EditFreeZoneToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
			this.EditFreeZoneToolStripMenuItem.Text = "Редактировать зону";
			this.EditFreeZoneToolStripMenuItem.Click += new System.EventHandler(this.EditFreeZoneToolStripMenuItem_Click);
			// 
			// SelectAllEmptyZonesCheckBox
			// 
			this.SelectAllEmptyZonesCheckBox.AutoSize = true;
			this.SelectAllEmptyZonesCheckBox.Enabled = false;
			this.SelectAllEmptyZonesCheckBox.Location = new System.Drawing.Point(6, 425);
			this.SelectAllEmptyZonesCheckBox.Name = "SelectAllEmptyZonesCheckBox";
			this.SelectAllEmptyZonesCheckBox.Size = new System.Drawing.Size(100, 17);
			this.SelectAllEmptyZonesCheckBox.TabIndex = 1;
			this.SelectAllEmptyZonesCheckBox.Text = "Выбрать все";
			this.SelectAllEmptyZonesCheckBox.UseVisualStyleBackColor = true;
			this.SelectAllEmptyZonesCheckBox.CheckedChanged += new System.EventHandler(this.SelectAllEmptyZonesCheckBox_CheckedChanged);
			// 
			// DeleteEmptyZonesButton
			// 
			this.DeleteEmptyZonesButton.Enabled = false;
			this.DeleteEmptyZonesButton.Location = new System.Drawing.Point(6, 448);
			this.DeleteEmptyZonesButton.Name = "DeleteEmptyZonesButton";
			this.DeleteEmptyZonesButton.Size = new System.Drawing.Size(150, 23);
			this.DeleteEmptyZonesButton.TabIndex = 2;
			this.DeleteEmptyZonesButton.Text = "Удалить выбранные";
			this.DeleteEmptyZonesButton.UseVisualStyleBackColor = true;
			this.DeleteEmptyZonesButton.Click += new System.EventHandler(this.DeleteEmptyZonesButton_Click);
			// 
			// TotalZonesLabel
			// 
			this.TotalZonesLabel.AutoSize = true;
			this.TotalZonesLabel.Location = new System.Drawing.Point(6, 494);
			this.TotalZonesLabel.Name = "TotalZonesLabel";
			this.TotalZonesLabel.Size = new System.Drawing.Size(63, 13);
			this.TotalZonesLabel.Text = "Всего зон";
			// 
			// TotalZonesTextBox
			// 
			this.TotalZonesTextBox.Location = new System.Drawing.Point(90, 491);
			this.TotalZonesTextBox.Name = "TotalZonesTextBox";
			this.TotalZonesTextBox.ReadOnly = true;
			this.TotalZonesTextBox.Size = new System.Drawing.Size(60, 20);
			this.TotalZonesTextBox.TabIndex = 1;
			// 
			// AriadnaTabPage
			// 
			this.AriadnaTabPage.Controls.Add(this.UseAriadnaCheckBox);
			this.AriadnaTabPage.Controls.Add(this.PostLabel);
			this.AriadnaTabPage.Controls.Add(this.PostNumericUpDown);
			this.AriadnaTabPage.Controls.Add(this.AriadnaPanel);
			this.AriadnaTabPage.Location = new System.Drawing.Point(4, 22);
			this.AriadnaTabPage.Name = "AriadnaTabPage";
			this.AriadnaTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.AriadnaTabPage.Size = new System.Drawing.Size(976, 550);
			this.AriadnaTabPage.TabIndex = 2;
			this.AriadnaTabPage.Text = "Речевое оповещение";
			this.AriadnaTabPage.UseVisualStyleBackColor = true;
			// 
			// UseAriadnaCheckBox
			// 
			this.UseAriadnaCheckBox.AutoSize = true;
			this.UseAriadnaCheckBox.Location = new System.Drawing.Point(6, 8);
			this.UseAriadnaCheckBox.Name = "UseAriadnaCheckBox";
			this.UseAriadnaCheckBox.Size = new System.Drawing.Size(250, 17);
			this.UseAriadnaCheckBox.TabIndex = 0;
			this.UseAriadnaCheckBox.Text = "Использовать речевое оповещение";
			this.UseAriadnaCheckBox.UseVisualStyleBackColor = true;
			this.UseAriadnaCheckBox.CheckedChanged += new System.EventHandler(this.UseAriadnaCheckBox_CheckedChanged);
			// 
			// PostLabel
			// 
			this.PostLabel.AutoSize = true;
			this.PostLabel.Location = new System.Drawing.Point(280, 9);
			this.PostLabel.Name = "PostLabel";
			this.PostLabel.Size = new System.Drawing.Size(119, 13);
			this.PostLabel.Text = "Количество постов";
			// 
			// PostNumericUpDown
			// 
			this.PostNumericUpDown.Enabled = false;
			this.PostNumericUpDown.Location = new System.Drawing.Point(400, 6);
			this.PostNumericUpDown.Maximum = new decimal(new int[] {
			31,
			0,
			0,
			0});
			this.PostNumericUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.PostNumericUpDown.Name = "PostNumericUpDown";
			this.PostNumericUpDown.Size = new System.Drawing.Size(50, 20);
			this.PostNumericUpDown.TabIndex = 1;
			this.PostNumericUpDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.PostNumericUpDown.ValueChanged += new System.EventHandler(this.PostNumericUpDown_ValueChanged);
			// 
			// AriadnaPanel
			// 
			this.AriadnaPanel.Controls.Add(this.AlarmZonesComboBox);
			this.AriadnaPanel.Controls.Add(this.AriadnaListView);
			this.AriadnaPanel.Location = new System.Drawing.Point(6, 32);
			this.AriadnaPanel.Name = "AriadnaPanel";
			this.AriadnaPanel.Size = new System.Drawing.Size(600, 500);
			this.AriadnaPanel.TabIndex = 2;
			// 
			// AlarmZonesComboBox
			// 
			this.AlarmZonesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AlarmZonesComboBox.FormattingEnabled = true;
			this.AlarmZonesComboBox.Location = new System.Drawing.Point(300, 60);
			this.AlarmZonesComboBox.Name = "AlarmZonesComboBox";
			this.AlarmZonesComboBox.Size = new System.Drawing.Size(118, 21);
			this.AlarmZonesComboBox.TabIndex = 3;
			this.AlarmZonesComboBox.Visible = false;
			this.AlarmZonesComboBox.Leave += new System.EventHandler(this.AlarmZonesComboBox_Leave);
			this.AlarmZonesComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AlarmZonesComboBox_KeyPress);
			// 
			// AriadnaListView
			// 
			this.AriadnaListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.FireZonesColumn,
			this.FireDescriptionColumn,
			this.NotificationZonesColumn});
			this.AriadnaListView.Enabled = false;
			this.AriadnaListView.FullRowSelect = true;
			this.AriadnaListView.GridLines = true;
			this.AriadnaListView.HideSelection = false;
			this.AriadnaListView.Location = new System.Drawing.Point(0, 0);
			this.AriadnaListView.MultiSelect = false;
			this.AriadnaListView.Name = "AriadnaListView";
			this.AriadnaListView.Size = new System.Drawing.Size(600, 500);
			this.AriadnaListView.TabIndex = 2;
			this.AriadnaListView.UseCompatibleStateImageBehavior = false;
			this.AriadnaListView.View = System.Windows.Forms.View.Details;
			this.AriadnaListView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.AriadnaListView_ColumnWidthChanged);
			this.AriadnaListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.AriadnaListView_MouseClick);
			// 
			// FireZonesColumn
			// 
			this.FireZonesColumn.Text = "Зона";
			this.FireZonesColumn.Width = 80;
			// 
			// FireDescriptionColumn
			// 
			this.FireDescriptionColumn.Text = "Описание зоны";
			this.FireDescriptionColumn.Width = 380;
			// 
			// NotificationZonesColumn
			// 
			this.NotificationZonesColumn.Text = "Зона оповещения";
			this.NotificationZonesColumn.Width = 120;
			// 
			// InterfaceTabPage
			// 
			this.InterfaceTabPage.Controls.Add(this.groupBox1);
			this.InterfaceTabPage.Controls.Add(this.groupBox2);
			this.InterfaceTabPage.Location = new System.Drawing.Point(4, 22);
			this.InterfaceTabPage.Name = "InterfaceTabPage";
			this.InterfaceTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.InterfaceTabPage.Size = new System.Drawing.Size(976, 550);
			this.InterfaceTabPage.TabIndex = 3;
			this.InterfaceTabPage.Text = "Интерфейс";
			this.InterfaceTabPage.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.e_label6);
			this.groupBox1.Controls.Add(this.e_label1);
			this.groupBox1.Controls.Add(this.ipAddressControl1);
			this.groupBox1.Controls.Add(this.e_label2);
			this.groupBox1.Controls.Add(this.ipMaskrdControl2);
			this.groupBox1.Controls.Add(this.e_label3);
			this.groupBox1.Controls.Add(this.ipMaskrdControl3);
			this.groupBox1.Controls.Add(this.e_label4);
			this.groupBox1.Controls.Add(this.numericUpDown1);
			this.groupBox1.Controls.Add(this.e_label5);
			this.groupBox1.Controls.Add(this.numericUpDown2);
			this.groupBox1.Location = new System.Drawing.Point(6, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(300, 190);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Ethernet";
			// 
			// e_label6
			// 
			this.e_label6.AutoSize = true;
			this.e_label6.Location = new System.Drawing.Point(6, 18);
			this.e_label6.Name = "e_label6";
			this.e_label6.Size = new System.Drawing.Size(196, 13);
			this.e_label6.Text = "Параметры интерфейса прибора";
			// 
			// e_label1
			// 
			this.e_label1.AutoSize = true;
			this.e_label1.Location = new System.Drawing.Point(6, 45);
			this.e_label1.Name = "e_label1";
			this.e_label1.Size = new System.Drawing.Size(56, 13);
			this.e_label1.Text = "IP адрес";
			// 
			// ipAddressControl1
			// 
			this.ipAddressControl1.AllowInternalTab = false;
			this.ipAddressControl1.AutoHeight = true;
			this.ipAddressControl1.BackColor = System.Drawing.SystemColors.Window;
			this.ipAddressControl1.Location = new System.Drawing.Point(150, 42);
			this.ipAddressControl1.MinimumSize = new System.Drawing.Size(87, 20);
			this.ipAddressControl1.Name = "ipAddressControl1";
			this.ipAddressControl1.ReadOnly = false;
			this.ipAddressControl1.Size = new System.Drawing.Size(130, 20);
			this.ipAddressControl1.TabIndex = 0;
			this.ipAddressControl1.Leave += new System.EventHandler(this.ipAddressControl1_Leave);
			// 
			// e_label2
			// 
			this.e_label2.AutoSize = true;
			this.e_label2.Location = new System.Drawing.Point(6, 72);
			this.e_label2.Name = "e_label2";
			this.e_label2.Size = new System.Drawing.Size(35, 13);
			this.e_label2.Text = "Маска";
			// 
			// ipMaskrdControl2
			// 
			this.ipMaskrdControl2.AllowInternalTab = false;
			this.ipMaskrdControl2.AutoHeight = true;
			this.ipMaskrdControl2.BackColor = System.Drawing.SystemColors.Window;
			this.ipMaskrdControl2.Location = new System.Drawing.Point(150, 69);
			this.ipMaskrdControl2.MinimumSize = new System.Drawing.Size(87, 20);
			this.ipMaskrdControl2.Name = "ipMaskrdControl2";
			this.ipMaskrdControl2.ReadOnly = false;
			this.ipMaskrdControl2.Size = new System.Drawing.Size(130, 20);
			this.ipMaskrdControl2.TabIndex = 1;
			this.ipMaskrdControl2.Leave += new System.EventHandler(this.ipMaskrdControl2_Leave);
			// 
			// e_label3
			// 
			this.e_label3.AutoSize = true;
			this.e_label3.Location = new System.Drawing.Point(6, 99);
			this.e_label3.Name = "e_label3";
			this.e_label3.Size = new System.Drawing.Size(28, 13);
			this.e_label3.Text = "Шлюз";
			// 
			// ipMaskrdControl3
			// 
			this.ipMaskrdControl3.AllowInternalTab = false;
			this.ipMaskrdControl3.AutoHeight = true;
			this.ipMaskrdControl3.BackColor = System.Drawing.SystemColors.Window;
			this.ipMaskrdControl3.Location = new System.Drawing.Point(150, 96);
			this.ipMaskrdControl3.MinimumSize = new System.Drawing.Size(87, 20);
			this.ipMaskrdControl3.Name = "ipMaskrdControl3";
			this.ipMaskrdControl3.ReadOnly = false;
			this.ipMaskrdControl3.Size = new System.Drawing.Size(130, 20);
			this.ipMaskrdControl3.TabIndex = 2;
			this.ipMaskrdControl3.Enter += new System.EventHandler(this.ipMaskrdControl3_Enter);
			this.ipMaskrdControl3.Leave += new System.EventHandler(this.ipMaskrdControl3_Leave);
			// 
			// e_label4
			// 
			this.e_label4.AutoSize = true;
			this.e_label4.Location = new System.Drawing.Point(6, 126);
			this.e_label4.Name = "e_label4";
			this.e_label4.Size = new System.Drawing.Size(91, 13);
			this.e_label4.Text = "Порт входящий";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(150, 123);
			this.numericUpDown1.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown1.TabIndex = 3;
			this.numericUpDown1.Value = new decimal(new int[] {
			7500,
			0,
			0,
			0});
			this.numericUpDown1.Leave += new System.EventHandler(this.numericUpDown1_Leave);
			// 
			// e_label5
			// 
			this.e_label5.AutoSize = true;
			this.e_label5.Location = new System.Drawing.Point(6, 153);
			this.e_label5.Name = "e_label5";
			this.e_label5.Size = new System.Drawing.Size(98, 13);
			this.e_label5.Text = "Порт исходящий";
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new System.Drawing.Point(150, 150);
			this.numericUpDown2.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(80, 20);
			this.numericUpDown2.TabIndex = 4;
			this.numericUpDown2.Value = new decimal(new int[] {
			6500,
			0,
			0,
			0});
			this.numericUpDown2.Leave += new System.EventHandler(this.numericUpDown1_Leave);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.ipAddressControl4);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.ipAddressControl3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.ipAddressControl2);
			this.groupBox2.Location = new System.Drawing.Point(320, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(330, 120);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Резервирование";
			this.groupBox2.Visible = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 27);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(84, 13);
			this.label4.Text = "Служебный IP";
			// 
			// ipAddressControl4
			// 
			this.ipAddressControl4.AllowInternalTab = false;
			this.ipAddressControl4.AutoHeight = true;
			this.ipAddressControl4.BackColor = System.Drawing.SystemColors.Window;
			this.ipAddressControl4.Location = new System.Drawing.Point(180, 24);
			this.ipAddressControl4.MinimumSize = new System.Drawing.Size(87, 20);
			this.ipAddressControl4.Name = "ipAddressControl4";
			this.ipAddressControl4.ReadOnly = false;
			this.ipAddressControl4.Size = new System.Drawing.Size(130, 20);
			this.ipAddressControl4.TabIndex = 0;
			this.ipAddressControl4.Leave += new System.EventHandler(this.ipAddressControl4_Leave);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(147, 13);
			this.label3.Text = "IP резервного прибора";
			// 
			// ipAddressControl3
			// 
			this.ipAddressControl3.AllowInternalTab = false;
			this.ipAddressControl3.AutoHeight = true;
			this.ipAddressControl3.BackColor = System.Drawing.SystemColors.Window;
			this.ipAddressControl3.Location = new System.Drawing.Point(180, 51);
			this.ipAddressControl3.MinimumSize = new System.Drawing.Size(87, 20);
			this.ipAddressControl3.Name = "ipAddressControl3";
			this.ipAddressControl3.ReadOnly = false;
			this.ipAddressControl3.Size = new System.Drawing.Size(130, 20);
			this.ipAddressControl3.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 81);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(217, 13);
			this.label2.Text = "Служебный IP резервного прибора";
			// 
			// ipAddressControl2
			// 
			this.ipAddressControl2.AllowInternalTab = false;
			this.ipAddressControl2.AutoHeight = true;
			this.ipAddressControl2.BackColor = System.Drawing.SystemColors.Window;
			this.ipAddressControl2.Location = new System.Drawing.Point(180, 78);
			this.ipAddressControl2.MinimumSize = new System.Drawing.Size(87, 20);
			this.ipAddressControl2.Name = "ipAddressControl2";
			this.ipAddressControl2.ReadOnly = false;
			this.ipAddressControl2.Size = new System.Drawing.Size(130, 20);
			this.ipAddressControl2.TabIndex = 2;
			this.ipAddressControl2.Leave += new System.EventHandler(this.ipAddressControl2_Leave);
			// 
			// CommSysTabPage
			// 
			this.CommSysTabPage.Location = new System.Drawing.Point(4, 22);
			this.CommSysTabPage.Name = "CommSysTabPage";
			this.CommSysTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.CommSysTabPage.Size = new System.Drawing.Size(976, 550);
			this.CommSysTabPage.TabIndex = 4;
			this.CommSysTabPage.Text = "Коммутаторы";
			this.CommSysTabPage.UseVisualStyleBackColor = true;
			// 
			// MSIDevTabPage
			// 
			this.MSIDevTabPage.Controls.Add(this.uart4Chtck);
			this.MSIDevTabPage.Controls.Add(this.modbusAdresLabel);
			this.MSIDevTabPage.Controls.Add(this.modbusAdresValue);
			this.MSIDevTabPage.Controls.Add(this.speedLabel);
			this.MSIDevTabPage.Controls.Add(this.speedValue);
			this.MSIDevTabPage.Controls.Add(this.parityLabel);
			this.MSIDevTabPage.Controls.Add(this.parityValue);
			this.MSIDevTabPage.Controls.Add(this.stopbitLabel);
			this.MSIDevTabPage.Controls.Add(this.stopbitValue);
			this.MSIDevTabPage.Controls.Add(this.packageAdresLabel);
			this.MSIDevTabPage.Controls.Add(this.packageAdresValue);
			this.MSIDevTabPage.Controls.Add(this.devAderaLabel);
			this.MSIDevTabPage.Controls.Add(this.devAderaValue);
			this.MSIDevTabPage.Controls.Add(this.acknowledgment);
			this.MSIDevTabPage.Controls.Add(this.filterSetting);
			this.MSIDevTabPage.Location = new System.Drawing.Point(4, 22);
			this.MSIDevTabPage.Name = "MSIDevTabPage";
			this.MSIDevTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.MSIDevTabPage.Size = new System.Drawing.Size(976, 550);
			this.MSIDevTabPage.TabIndex = 5;
			this.MSIDevTabPage.Text = "Порт UART4 (ModBus)";
			this.MSIDevTabPage.UseVisualStyleBackColor = true;
			// 
			// uart4Chtck
			// 
			this.uart4Chtck.AutoSize = true;
			this.uart4Chtck.Location = new System.Drawing.Point(6, 8);
			this.uart4Chtck.Name = "uart4Chtck";
			this.uart4Chtck.Size = new System.Drawing.Size(250, 17);
			this.uart4Chtck.TabIndex = 0;
			this.uart4Chtck.Text = "Использовать порт UART4 (ModBus slave)";
			this.uart4Chtck.UseVisualStyleBackColor = true;
			this.uart4Chtck.CheckedChanged += new System.EventHandler(this.uart4Chtck_CheckedChanged);
			// 
			// modbusAdresLabel
			// 
			this.modbusAdresLabel.AutoSize = true;
			this.modbusAdresLabel.Location = new System.Drawing.Point(6, 37);
			this.modbusAdresLabel.Name = "modbusAdresLabel";
			this.modbusAdresLabel.Size = new System.Drawing.Size(84, 13);
			this.modbusAdresLabel.Text = "Адрес ModBus";
			// 
			// modbusAdresValue
			// 
			this.modbusAdresValue.Location = new System.Drawing.Point(200, 34);
			this.modbusAdresValue.Maximum = new decimal(new int[] {
			247,
			0,
			0,
			0});
			this.modbusAdresValue.Name = "modbusAdresValue";
			this.modbusAdresValue.Size = new System.Drawing.Size(80, 20);
			this.modbusAdresValue.TabIndex = 1;
			// 
			// speedLabel
			// 
			this.speedLabel.AutoSize = true;
			this.speedLabel.Location = new System.Drawing.Point(6, 64);
			this.speedLabel.Name = "speedLabel";
			this.speedLabel.Size = new System.Drawing.Size(105, 13);
			this.speedLabel.Text = "Скорость, бит/с";
			// 
			// speedValue
			// 
			this.speedValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.speedValue.FormattingEnabled = true;
			this.speedValue.Items.AddRange(new object[] {
			"2400",
			"4800",
			"9600",
			"19200",
			"38400",
			"57600",
			"115200"});
			this.speedValue.Location = new System.Drawing.Point(200, 61);
			this.speedValue.Name = "speedValue";
			this.speedValue.Size = new System.Drawing.Size(120, 21);
			this.speedValue.TabIndex = 2;
			this.speedValue.SelectedIndexChanged += new System.EventHandler(this.speedValue_SelectedIndexChanged);
			// 
			// parityLabel
			// 
			this.parityLabel.AutoSize = true;
			this.parityLabel.Location = new System.Drawing.Point(6, 91);
			this.parityLabel.Name = "parityLabel";
			this.parityLabel.Size = new System.Drawing.Size(56, 13);
			this.parityLabel.Text = "Четность";
			// 
			// parityValue
			// 
			this.parityValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.parityValue.FormattingEnabled = true;
			this.parityValue.Items.AddRange(new object[] {
			"Нет",
			"Нечет",
			"Чет"});
			this.parityValue.Location = new System.Drawing.Point(200, 88);
			this.parityValue.Name = "parityValue";
			this.parityValue.Size = new System.Drawing.Size(120, 21);
			this.parityValue.TabIndex = 3;
			this.parityValue.SelectedIndexChanged += new System.EventHandler(this.parityValue_SelectedIndexChanged_1);
			// 
			// stopbitLabel
			// 
			this.stopbitLabel.AutoSize = true;
			this.stopbitLabel.Location = new System.Drawing.Point(6, 118);
			this.stopbitLabel.Name = "stopbitLabel";
			this.stopbitLabel.Size = new System.Drawing.Size(63, 13);
			this.stopbitLabel.Text = "Стоп-биты";
			// 
			// stopbitValue
			// 
			this.stopbitValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.stopbitValue.FormattingEnabled = true;
			this.stopbitValue.Items.AddRange(new object[] {
			"1",
			"2"});
			this.stopbitValue.Location = new System.Drawing.Point(200, 115);
			this.stopbitValue.Name = "stopbitValue";
			this.stopbitValue.Size = new System.Drawing.Size(120, 21);
			this.stopbitValue.TabIndex = 4;
			this.stopbitValue.SelectedIndexChanged += new System.EventHandler(this.stopbitValue_SelectedIndexChanged);
			// 
			// packageAdresLabel
			// 
			this.packageAdresLabel.AutoSize = true;
			this.packageAdresLabel.Location = new System.Drawing.Point(6, 145);
			this.packageAdresLabel.Name = "packageAdresLabel";
			this.packageAdresLabel.Size = new System.Drawing.Size(161, 13);
			this.packageAdresLabel.Text = "Смещение данных мастера";
			// 
			// packageAdresValue
			// 
			this.packageAdresValue.Location = new System.Drawing.Point(200, 142);
			this.packageAdresValue.Maximum = new decimal(new int[] {
			32767,
			0,
			0,
			0});
			this.packageAdresValue.Name = "packageAdresValue";
			this.packageAdresValue.Size = new System.Drawing.Size(80, 20);
			this.packageAdresValue.TabIndex = 5;
			// 
			// devAderaLabel
			// 
			this.devAderaLabel.AutoSize = true;
			this.devAderaLabel.Location = new System.Drawing.Point(6, 172);
			this.devAderaLabel.Name = "devAderaLabel";
			this.devAderaLabel.Size = new System.Drawing.Size(182, 13);
			this.devAderaLabel.Text = "Смещение данных устройства";
			// 
			// devAderaValue
			// 
			this.devAderaValue.Location = new System.Drawing.Point(200, 169);
			this.devAderaValue.Maximum = new decimal(new int[] {
			32767,
			0,
			0,
			0});
			this.devAderaValue.Name = "devAderaValue";
			this.devAderaValue.Size = new System.Drawing.Size(80, 20);
			this.devAderaValue.TabIndex = 6;
			// 
			// acknowledgment
			// 
			this.acknowledgment.AutoSize = true;
			this.acknowledgment.Location = new System.Drawing.Point(6, 198);
			this.acknowledgment.Name = "acknowledgment";
			this.acknowledgment.Size = new System.Drawing.Size(150, 17);
			this.acknowledgment.TabIndex = 7;
			this.acknowledgment.Text = "Ответ на запрос";
			this.acknowledgment.UseVisualStyleBackColor = true;
			// 
			// filterSetting
			// 
			this.filterSetting.Location = new System.Drawing.Point(6, 225);
			this.filterSetting.Name = "filterSetting";
			this.filterSetting.Size = new System.Drawing.Size(150, 23);
			this.filterSetting.TabIndex = 8;
			this.filterSetting.Text = "Фильтры ModBus...";
			this.filterSetting.UseVisualStyleBackColor = true;
			this.filterSetting.Click += new System.EventHandler(this.filterSetting_Click);
			// 
			// PHNetForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(984, 661);
			this.Controls.Add(this.HardwareTabControl);
			this.Controls.Add(this.HeaderPanel);
			this.Controls.Add(this.DeviceToolStrip);
			this.KeyPreview = true;
			this.Name = "PHNetForm";
			this.Text = "Прибор Посейдон-Н";
			this.Shown += new System.EventHandler(this.PHNetForm_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PHNetForm_FormClosed);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PHNetForm_KeyDown);
			this.DeviceToolStrip.ResumeLayout(false);
			this.DeviceToolStrip.PerformLayout();
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderPanel.PerformLayout();
			this.HardwareTabControl.ResumeLayout(false);
			this.DevicesTabPage.ResumeLayout(false);
			this.DevicesTabPage.PerformLayout();
			this.SlaveGroupBox.ResumeLayout(false);
			this.SlaveGroupBox.PerformLayout();
			this.MateGroupBox.ResumeLayout(false);
			this.MateGroupBox.PerformLayout();
			this.ZonesTabPage.ResumeLayout(false);
			this.ZonesTabPage.PerformLayout();
			this.ZonesContextMenuStrip.ResumeLayout(false);
			this.FreeZonesGroupBox.ResumeLayout(false);
			this.FreeZonesGroupBox.PerformLayout();
			this.FreeZonesContextMenuStrip.ResumeLayout(false);
			this.AriadnaTabPage.ResumeLayout(false);
			this.AriadnaTabPage.PerformLayout();
			this.AriadnaPanel.ResumeLayout(false);
			this.InterfaceTabPage.ResumeLayout(false);
			this.InterfaceTabPage.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.CommSysTabPage.ResumeLayout(false);
			this.CommSysTabPage.PerformLayout();
			this.MSIDevTabPage.ResumeLayout(false);
			this.MSIDevTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).EndInit();
			this.DevicesSplitContainer.Panel1.ResumeLayout(false);
			this.DevicesSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DevicesSplitContainer)).EndInit();
			this.DevicesSplitContainer.ResumeLayout(false);
			this.ZonesSplitContainer.Panel1.ResumeLayout(false);
			this.ZonesSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ZonesSplitContainer)).EndInit();
			this.ZonesSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PostNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.modbusAdresValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.packageAdresValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.devAderaValue)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolStrip DeviceToolStrip;
		private System.Windows.Forms.ToolStripButton HOCHIKIToolStripButton;
		private System.Windows.Forms.ToolStripButton RemoteTableToolStripButton;
		private System.Windows.Forms.ToolStripButton BUToolStripButton;
		private System.Windows.Forms.ToolStripButton HermesHSBIToolStripButton;
		private System.Windows.Forms.ToolStripButton PoseidonHSBIToolStripButton;
		private System.Windows.Forms.ToolStripButton FoamHSBIToolStripButton;
		private System.Windows.Forms.ToolStripButton AMOutVoltageToolStripButton;
		private System.Windows.Forms.ToolStripButton AMOutRelayToolStripButton;
		private System.Windows.Forms.ToolStripButton AMInputToolStripButton;
		private System.Windows.Forms.ToolStripButton AMInputCDToolStripButton;
		private System.Windows.Forms.ToolStripButton BUNSToolStripButton;
		private System.Windows.Forms.ToolStripButton AdapterKStripButton;
		private System.Windows.Forms.ToolStripButton AdapterRTUStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton ZeusToolStripButton;
		private System.Windows.Forms.Panel HeaderPanel;
		private System.Windows.Forms.Label AddressLabel;
		private System.Windows.Forms.NumericUpDown AddressNumericUpDown;
		private System.Windows.Forms.Label ModificationLabel;
		private System.Windows.Forms.ComboBox ModificationComboBox;
		private System.Windows.Forms.Label DescriptionLabel;
		private CynoVio.EditTextKodeByte DescriptionTextBox;
		private System.Windows.Forms.CheckBox ResDevCheckBox;
		private System.Windows.Forms.TextBox ResDevTextBox;
		private System.Windows.Forms.Label WarningLabel;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TabControl HardwareTabControl;
		private System.Windows.Forms.TabPage DevicesTabPage;
		private System.Windows.Forms.SplitContainer DevicesSplitContainer;
		private System.Windows.Forms.GroupBox SlaveGroupBox;
		private System.Windows.Forms.GroupBox MateGroupBox;
		private System.Windows.Forms.TabPage ZonesTabPage;
		private System.Windows.Forms.SplitContainer ZonesSplitContainer;
		private System.Windows.Forms.ListView ZonesListView;
		private System.Windows.Forms.ColumnHeader DeviceColumnHeader;
		private System.Windows.Forms.ColumnHeader DeviceTextColumnHeader;
		private System.Windows.Forms.ContextMenuStrip ZonesContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem CreateZoneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem EditZoneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DeleteZoneBindingToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem ViewsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ZonesDevicesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DevicesLayoutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DeviceListToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ViewModeZonesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ControlZonesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ActivationsZonesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem BlockZonesToolStripMenuItem;
		private System.Windows.Forms.GroupBox FreeZonesGroupBox;
		private System.Windows.Forms.ListView EmptyZonesListView;
		private System.Windows.Forms.ContextMenuStrip FreeZonesContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem EditFreeZoneToolStripMenuItem;
		private System.Windows.Forms.CheckBox SelectAllEmptyZonesCheckBox;
		private System.Windows.Forms.Button DeleteEmptyZonesButton;
		private System.Windows.Forms.Label TotalZonesLabel;
		private System.Windows.Forms.TextBox TotalZonesTextBox;
		private System.Windows.Forms.TabPage AriadnaTabPage;
		private System.Windows.Forms.CheckBox UseAriadnaCheckBox;
		private System.Windows.Forms.Label PostLabel;
		private System.Windows.Forms.NumericUpDown PostNumericUpDown;
		private System.Windows.Forms.ComboBox AlarmZonesComboBox;
		private System.Windows.Forms.ListView AriadnaListView;
		private System.Windows.Forms.Panel AriadnaPanel;
		private System.Windows.Forms.ColumnHeader FireZonesColumn;
		private System.Windows.Forms.ColumnHeader FireDescriptionColumn;
		private System.Windows.Forms.ColumnHeader NotificationZonesColumn;
		private System.Windows.Forms.TabPage InterfaceTabPage;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label e_label6;
		private System.Windows.Forms.Label e_label1;
		private CynoVio.IPAddressControlOld ipAddressControl1;
		private System.Windows.Forms.Label e_label2;
		private CynoVio.IPAddressControlOld ipMaskrdControl2;
		private System.Windows.Forms.Label e_label3;
		private CynoVio.IPAddressControlOld ipMaskrdControl3;
		private System.Windows.Forms.Label e_label4;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label e_label5;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private CynoVio.IPAddressControlOld ipAddressControl4;
		private System.Windows.Forms.Label label3;
		private CynoVio.IPAddressControlOld ipAddressControl3;
		private System.Windows.Forms.Label label2;
		private CynoVio.IPAddressControlOld ipAddressControl2;
		private System.Windows.Forms.TabPage CommSysTabPage;
		private System.Windows.Forms.TabPage MSIDevTabPage;
		private System.Windows.Forms.CheckBox uart4Chtck;
		private System.Windows.Forms.Label modbusAdresLabel;
		private System.Windows.Forms.NumericUpDown modbusAdresValue;
		private System.Windows.Forms.Label speedLabel;
		private System.Windows.Forms.ComboBox speedValue;
		private System.Windows.Forms.Label parityLabel;
		private System.Windows.Forms.ComboBox parityValue;
		private System.Windows.Forms.Label stopbitLabel;
		private System.Windows.Forms.ComboBox stopbitValue;
		private System.Windows.Forms.Label packageAdresLabel;
		private System.Windows.Forms.NumericUpDown packageAdresValue;
		private System.Windows.Forms.Label devAderaLabel;
		private System.Windows.Forms.NumericUpDown devAderaValue;
		private System.Windows.Forms.CheckBox acknowledgment;
		private System.Windows.Forms.Button filterSetting;
	}
}
