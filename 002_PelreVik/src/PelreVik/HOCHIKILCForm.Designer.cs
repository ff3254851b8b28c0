namespace PelreVik {
	partial class HOCHIKILCForm {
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
			PelreVikMain.AddUserLogEntry(string.Format("HOCHIKILCForm: Dispose {0}", System.GC.GetTotalMemory(false)));
			System.GC.SuppressFinalize(this);
			PelreVikMain.AddUserLogEntry(string.Format("HOCHIKILCForm: Dispose {0}", System.GC.GetTotalMemory(true)));
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HOCHIKILCForm));
			this.FieldDevicesToolStrip = new System.Windows.Forms.ToolStrip();
			this.ACAEToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.ACBEWToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.AIEEToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.ALGEToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.HCPEToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.CHQABToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.CHQBSToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.CHQRToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.CHQMZToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.CHQSToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.CHQSIOToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.CHQZToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.CHQBToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.TaskSplitContainer = new System.Windows.Forms.SplitContainer();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.ipMaskrdControl3 = new CynoVio.IPAddressControlOld();
			this.ipMaskrdControl2 = new CynoVio.IPAddressControlOld();
			this.e_label5 = new System.Windows.Forms.Label();
			this.e_label4 = new System.Windows.Forms.Label();
			this.e_label3 = new System.Windows.Forms.Label();
			this.e_label2 = new System.Windows.Forms.Label();
			this.ipAddressControl1 = new CynoVio.IPAddressControlOld();
			this.DescriptionTextBox = new CynoVio.EditTextKodeByte();
			this.label1 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.LCGroupBox = new System.Windows.Forms.GroupBox();
			this.AddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.LCAdrLabel = new System.Windows.Forms.Label();
			this.TaskToolStrip = new System.Windows.Forms.ToolStrip();
			this.HWToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.FieldDevicesToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).BeginInit();
			this.MainSplitContainer.Panel1.SuspendLayout();
			this.MainSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TaskSplitContainer)).BeginInit();
			this.TaskSplitContainer.Panel1.SuspendLayout();
			this.TaskSplitContainer.Panel2.SuspendLayout();
			this.TaskSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.LCGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).BeginInit();
			this.TaskToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// FieldDevicesToolStrip
			// 
			this.FieldDevicesToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.FieldDevicesToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.FieldDevicesToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ACAEToolStripButton,
            this.ACBEWToolStripButton,
            this.AIEEToolStripButton,
            this.ALGEToolStripButton,
            this.HCPEToolStripButton,
            this.toolStripSeparator1,
            this.CHQABToolStripButton,
            this.CHQBSToolStripButton,
            this.toolStripSeparator2,
            this.CHQRToolStripButton,
            this.CHQMZToolStripButton,
            this.CHQSToolStripButton,
            this.CHQSIOToolStripButton,
            this.CHQZToolStripButton,
            this.CHQBToolStripButton});
			this.FieldDevicesToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.FieldDevicesToolStrip.Location = new System.Drawing.Point(0, 0);
			this.FieldDevicesToolStrip.Name = "FieldDevicesToolStrip";
			this.FieldDevicesToolStrip.Size = new System.Drawing.Size(1079, 78);
			this.FieldDevicesToolStrip.TabIndex = 0;
			this.FieldDevicesToolStrip.Text = "Адресные извещатели HOCHIKI";
			// 
			// ACAEToolStripButton
			// 
			this.ACAEToolStripButton.CheckOnClick = true;
			this.ACAEToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("ACAEToolStripButton.Image")));
			this.ACAEToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ACAEToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ACAEToolStripButton.Name = "ACAEToolStripButton";
			this.ACAEToolStripButton.Size = new System.Drawing.Size(78, 36);
			this.ACAEToolStripButton.Text = "ACA-E";
			this.ACAEToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ACAEToolStripButton.ToolTipText = "Комбинированный извещатель ACA-E";
			this.ACAEToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// ACBEWToolStripButton
			// 
			this.ACBEWToolStripButton.CheckOnClick = true;
			this.ACBEWToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("ACBEWToolStripButton.Image")));
			this.ACBEWToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ACBEWToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ACBEWToolStripButton.Name = "ACBEWToolStripButton";
			this.ACBEWToolStripButton.Size = new System.Drawing.Size(122, 36);
			this.ACBEWToolStripButton.Text = "ACB-E (ATG-E)";
			this.ACBEWToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ACBEWToolStripButton.ToolTipText = "Максимально-дифференциальный тепловой извещатель ACB-E (ATG-E)";
			this.ACBEWToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// AIEEToolStripButton
			// 
			this.AIEEToolStripButton.CheckOnClick = true;
			this.AIEEToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("AIEEToolStripButton.Image")));
			this.AIEEToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AIEEToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.AIEEToolStripButton.Name = "AIEEToolStripButton";
			this.AIEEToolStripButton.Size = new System.Drawing.Size(71, 36);
			this.AIEEToolStripButton.Text = "AIE-E";
			this.AIEEToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.AIEEToolStripButton.ToolTipText = "Ионизационный дымовой извещатель AIE-E";
			this.AIEEToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// ALGEToolStripButton
			// 
			this.ALGEToolStripButton.CheckOnClick = true;
			this.ALGEToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("ALGEToolStripButton.Image")));
			this.ALGEToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ALGEToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ALGEToolStripButton.Name = "ALGEToolStripButton";
			this.ALGEToolStripButton.Size = new System.Drawing.Size(76, 36);
			this.ALGEToolStripButton.Text = "ALG-E";
			this.ALGEToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ALGEToolStripButton.ToolTipText = "Фотоэлектрический дымовой извещатель ALG-E";
			this.ALGEToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// HCPEToolStripButton
			// 
			this.HCPEToolStripButton.CheckOnClick = true;
			this.HCPEToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("HCPEToolStripButton.Image")));
			this.HCPEToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.HCPEToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.HCPEToolStripButton.Name = "HCPEToolStripButton";
			this.HCPEToolStripButton.Size = new System.Drawing.Size(78, 36);
			this.HCPEToolStripButton.Text = "HCP-E";
			this.HCPEToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.HCPEToolStripButton.ToolTipText = "Ручной пожарный извещатель HCP-E (HCP-W)";
			this.HCPEToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
			// 
			// CHQABToolStripButton
			// 
			this.CHQABToolStripButton.CheckOnClick = true;
			this.CHQABToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CHQABToolStripButton.Image")));
			this.CHQABToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CHQABToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CHQABToolStripButton.Name = "CHQABToolStripButton";
			this.CHQABToolStripButton.Size = new System.Drawing.Size(89, 36);
			this.CHQABToolStripButton.Text = "CHQ-AB";
			this.CHQABToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CHQABToolStripButton.ToolTipText = "Световой оповещатель с питанием от шлейфа CHQ-AB";
			this.CHQABToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// CHQBSToolStripButton
			// 
			this.CHQBSToolStripButton.CheckOnClick = true;
			this.CHQBSToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CHQBSToolStripButton.Image")));
			this.CHQBSToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CHQBSToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CHQBSToolStripButton.Name = "CHQBSToolStripButton";
			this.CHQBSToolStripButton.Size = new System.Drawing.Size(91, 36);
			this.CHQBSToolStripButton.Text = "CHQ-WS";
			this.CHQBSToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CHQBSToolStripButton.ToolTipText = "Адресная сирена CHQ-BS (CHQ-WS)";
			this.CHQBSToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
			// 
			// CHQRToolStripButton
			// 
			this.CHQRToolStripButton.AutoToolTip = false;
			this.CHQRToolStripButton.CheckOnClick = true;
			this.CHQRToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CHQRToolStripButton.Image")));
			this.CHQRToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CHQRToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CHQRToolStripButton.Name = "CHQRToolStripButton";
			this.CHQRToolStripButton.Size = new System.Drawing.Size(146, 36);
			this.CHQRToolStripButton.Text = "CHQ-DRC (CHQ-R)";
			this.CHQRToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CHQRToolStripButton.ToolTipText = "Модуль управления с двумя релейными выходами CHQ-DRC (CHQ-R)";
			this.CHQRToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// CHQMZToolStripButton
			// 
			this.CHQMZToolStripButton.AutoToolTip = false;
			this.CHQMZToolStripButton.CheckOnClick = true;
			this.CHQMZToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CHQMZToolStripButton.Image")));
			this.CHQMZToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CHQMZToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CHQMZToolStripButton.Name = "CHQMZToolStripButton";
			this.CHQMZToolStripButton.Size = new System.Drawing.Size(158, 36);
			this.CHQMZToolStripButton.Text = "CHQ-SZM (CHQ-MZ)";
			this.CHQMZToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CHQMZToolStripButton.ToolTipText = "Одношлейфовый мини-модуль CHQ-SZM (CHQ-MZ)";
			this.CHQMZToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// CHQSToolStripButton
			// 
			this.CHQSToolStripButton.AutoToolTip = false;
			this.CHQSToolStripButton.CheckOnClick = true;
			this.CHQSToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CHQSToolStripButton.Image")));
			this.CHQSToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CHQSToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CHQSToolStripButton.Name = "CHQSToolStripButton";
			this.CHQSToolStripButton.Size = new System.Drawing.Size(144, 36);
			this.CHQSToolStripButton.Text = "CHQ-DIM (CHQ-S)";
			this.CHQSToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CHQSToolStripButton.ToolTipText = "Модуль контроля с двумя контактными входами CHQ-DIM (CHQ-S)";
			this.CHQSToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// CHQSIOToolStripButton
			// 
			this.CHQSIOToolStripButton.AutoToolTip = false;
			this.CHQSIOToolStripButton.CheckOnClick = true;
			this.CHQSIOToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CHQSIOToolStripButton.Image")));
			this.CHQSIOToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CHQSIOToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CHQSIOToolStripButton.Name = "CHQSIOToolStripButton";
			this.CHQSIOToolStripButton.Size = new System.Drawing.Size(160, 36);
			this.CHQSIOToolStripButton.Text = "CHQ-MRC (CHQ-SIO)";
			this.CHQSIOToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CHQSIOToolStripButton.ToolTipText = "Модуль управления с одним входом / выходом CHQ-MRC (CHQ-SIO)";
			this.CHQSIOToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// CHQZToolStripButton
			// 
			this.CHQZToolStripButton.AutoToolTip = false;
			this.CHQZToolStripButton.CheckOnClick = true;
			this.CHQZToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CHQZToolStripButton.Image")));
			this.CHQZToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CHQZToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CHQZToolStripButton.Name = "CHQZToolStripButton";
			this.CHQZToolStripButton.Size = new System.Drawing.Size(149, 36);
			this.CHQZToolStripButton.Text = "CHQ-DZM (CHQ-Z)";
			this.CHQZToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CHQZToolStripButton.ToolTipText = "Двухшлейфовый модуль CHQ-DZM (CHQ-Z)";
			this.CHQZToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// CHQBToolStripButton
			// 
			this.CHQBToolStripButton.AutoToolTip = false;
			this.CHQBToolStripButton.CheckOnClick = true;
			this.CHQBToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("CHQBToolStripButton.Image")));
			this.CHQBToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CHQBToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CHQBToolStripButton.Name = "CHQBToolStripButton";
			this.CHQBToolStripButton.Size = new System.Drawing.Size(145, 36);
			this.CHQBToolStripButton.Text = "CHQ-DSC (CHQ-B)";
			this.CHQBToolStripButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CHQBToolStripButton.ToolTipText = "Модуль управления с двумя потенциальными выходами CHQ-DSC (CHQ-B)";
			this.CHQBToolStripButton.Click += new System.EventHandler(this.AddDeviceToolStripButton_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CancelBtn.Location = new System.Drawing.Point(992, 665);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 4;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OKBtn.Location = new System.Drawing.Point(911, 665);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 3;
			this.OKBtn.Text = "ОК";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// MainSplitContainer
			// 
			this.MainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.MainSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MainSplitContainer.Location = new System.Drawing.Point(0, 78);
			this.MainSplitContainer.Name = "MainSplitContainer";
			// 
			// MainSplitContainer.Panel1
			// 
			this.MainSplitContainer.Panel1.Controls.Add(this.TaskSplitContainer);
			this.MainSplitContainer.Size = new System.Drawing.Size(1079, 580);
			this.MainSplitContainer.SplitterDistance = 227;
			this.MainSplitContainer.TabIndex = 5;
			// 
			// TaskSplitContainer
			// 
			this.TaskSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TaskSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TaskSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.TaskSplitContainer.Name = "TaskSplitContainer";
			this.TaskSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// TaskSplitContainer.Panel1
			// 
			this.TaskSplitContainer.Panel1.Controls.Add(this.numericUpDown1);
			this.TaskSplitContainer.Panel1.Controls.Add(this.ipMaskrdControl3);
			this.TaskSplitContainer.Panel1.Controls.Add(this.ipMaskrdControl2);
			this.TaskSplitContainer.Panel1.Controls.Add(this.e_label5);
			this.TaskSplitContainer.Panel1.Controls.Add(this.e_label4);
			this.TaskSplitContainer.Panel1.Controls.Add(this.e_label3);
			this.TaskSplitContainer.Panel1.Controls.Add(this.e_label2);
			this.TaskSplitContainer.Panel1.Controls.Add(this.ipAddressControl1);
			this.TaskSplitContainer.Panel1.Controls.Add(this.DescriptionTextBox);
			this.TaskSplitContainer.Panel1.Controls.Add(this.label1);
			this.TaskSplitContainer.Panel1.Controls.Add(this.button1);
			this.TaskSplitContainer.Panel1.Controls.Add(this.LCGroupBox);
			// 
			// TaskSplitContainer.Panel2
			// 
			this.TaskSplitContainer.Panel2.Controls.Add(this.TaskToolStrip);
			this.TaskSplitContainer.Size = new System.Drawing.Size(227, 580);
			this.TaskSplitContainer.SplitterDistance = 483;
			this.TaskSplitContainer.TabIndex = 4;
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Enabled = false;
			this.numericUpDown1.Location = new System.Drawing.Point(91, 171);
			this.numericUpDown1.Maximum = new decimal(new int[] {
            66000,
            0,
            0,
            0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(83, 20);
			this.numericUpDown1.TabIndex = 32;
			this.numericUpDown1.TabStop = false;
			this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDown1.Visible = false;
			this.numericUpDown1.Leave += new System.EventHandler(this.numericUpDown1_Leave);
			// 
			// ipMaskrdControl3
			// 
			this.ipMaskrdControl3.AllowInternalTab = false;
			this.ipMaskrdControl3.AutoHeight = true;
			this.ipMaskrdControl3.BackColor = System.Drawing.SystemColors.Window;
			this.ipMaskrdControl3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ipMaskrdControl3.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.ipMaskrdControl3.Location = new System.Drawing.Point(91, 144);
			this.ipMaskrdControl3.MinimumSize = new System.Drawing.Size(87, 20);
			this.ipMaskrdControl3.Name = "ipMaskrdControl3";
			this.ipMaskrdControl3.ReadOnly = false;
			this.ipMaskrdControl3.Size = new System.Drawing.Size(133, 20);
			this.ipMaskrdControl3.TabIndex = 31;
			this.ipMaskrdControl3.Text = "...";
			this.ipMaskrdControl3.Enter += new System.EventHandler(this.ipMaskrdControl3_Enter);
			this.ipMaskrdControl3.Leave += new System.EventHandler(this.ipMaskrdControl3_Leave);
			// 
			// ipMaskrdControl2
			// 
			this.ipMaskrdControl2.AllowInternalTab = false;
			this.ipMaskrdControl2.AutoHeight = true;
			this.ipMaskrdControl2.BackColor = System.Drawing.SystemColors.Window;
			this.ipMaskrdControl2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ipMaskrdControl2.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.ipMaskrdControl2.Location = new System.Drawing.Point(91, 120);
			this.ipMaskrdControl2.MinimumSize = new System.Drawing.Size(87, 20);
			this.ipMaskrdControl2.Name = "ipMaskrdControl2";
			this.ipMaskrdControl2.ReadOnly = false;
			this.ipMaskrdControl2.Size = new System.Drawing.Size(133, 20);
			this.ipMaskrdControl2.TabIndex = 30;
			this.ipMaskrdControl2.Text = "...";
			this.ipMaskrdControl2.Leave += new System.EventHandler(this.ipMaskrdControl2_Leave);
			// 
			// e_label5
			// 
			this.e_label5.AutoSize = true;
			this.e_label5.Enabled = false;
			this.e_label5.Location = new System.Drawing.Point(4, 171);
			this.e_label5.Name = "e_label5";
			this.e_label5.Size = new System.Drawing.Size(68, 13);
			this.e_label5.TabIndex = 29;
			this.e_label5.Text = "Локал. порт";
			this.e_label5.Visible = false;
			// 
			// e_label4
			// 
			this.e_label4.AutoSize = true;
			this.e_label4.Location = new System.Drawing.Point(3, 147);
			this.e_label4.Name = "e_label4";
			this.e_label4.Size = new System.Drawing.Size(36, 13);
			this.e_label4.TabIndex = 28;
			this.e_label4.Text = "Шлюз";
			// 
			// e_label3
			// 
			this.e_label3.AutoSize = true;
			this.e_label3.Location = new System.Drawing.Point(3, 123);
			this.e_label3.Name = "e_label3";
			this.e_label3.Size = new System.Drawing.Size(66, 13);
			this.e_label3.TabIndex = 27;
			this.e_label3.Text = "Маска сети";
			// 
			// e_label2
			// 
			this.e_label2.AutoSize = true;
			this.e_label2.Location = new System.Drawing.Point(3, 99);
			this.e_label2.Name = "e_label2";
			this.e_label2.Size = new System.Drawing.Size(50, 13);
			this.e_label2.TabIndex = 26;
			this.e_label2.Text = "IP адрес";
			this.e_label2.Visible = false;
			// 
			// ipAddressControl1
			// 
			this.ipAddressControl1.AllowInternalTab = false;
			this.ipAddressControl1.AutoHeight = true;
			this.ipAddressControl1.BackColor = System.Drawing.SystemColors.Window;
			this.ipAddressControl1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ipAddressControl1.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.ipAddressControl1.Enabled = false;
			this.ipAddressControl1.Location = new System.Drawing.Point(91, 96);
			this.ipAddressControl1.MinimumSize = new System.Drawing.Size(87, 20);
			this.ipAddressControl1.Name = "ipAddressControl1";
			this.ipAddressControl1.ReadOnly = false;
			this.ipAddressControl1.Size = new System.Drawing.Size(133, 20);
			this.ipAddressControl1.TabIndex = 25;
			this.ipAddressControl1.Text = "...";
			this.ipAddressControl1.Visible = false;
			this.ipAddressControl1.Leave += new System.EventHandler(this.ipAddressControl1_Leave);
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.DescriptionTextBox.Location = new System.Drawing.Point(3, 67);
			this.DescriptionTextBox.MaxLength = 20;
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Size = new System.Drawing.Size(143, 23);
			this.DescriptionTextBox.TabIndex = 8;
			this.DescriptionTextBox.TextChanged += new System.EventHandler(this.DescriptionTextBox_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Описание (дополнительно)";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(6, 445);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// LCGroupBox
			// 
			this.LCGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.LCGroupBox.Controls.Add(this.AddressNumericUpDown);
			this.LCGroupBox.Controls.Add(this.LCAdrLabel);
			this.LCGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.LCGroupBox.Location = new System.Drawing.Point(3, 3);
			this.LCGroupBox.Name = "LCGroupBox";
			this.LCGroupBox.Size = new System.Drawing.Size(219, 45);
			this.LCGroupBox.TabIndex = 0;
			this.LCGroupBox.TabStop = false;
			this.LCGroupBox.Text = "Контроллер шлейфа";
			// 
			// AddressNumericUpDown
			// 
			this.AddressNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.AddressNumericUpDown.Location = new System.Drawing.Point(53, 19);
			this.AddressNumericUpDown.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
			this.AddressNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.AddressNumericUpDown.Name = "AddressNumericUpDown";
			this.AddressNumericUpDown.Size = new System.Drawing.Size(160, 20);
			this.AddressNumericUpDown.TabIndex = 1;
			this.AddressNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.AddressNumericUpDown.ValueChanged += new System.EventHandler(this.AddressNumericUpDown_ValueChanged);
			this.AddressNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AddressNumericUpDown_KeyPress);
			this.AddressNumericUpDown.Leave += new System.EventHandler(this.AddressNumericUpDown_Leave);
			this.AddressNumericUpDown.Validated += new System.EventHandler(this.AddressNumericUpDown_Validated);
			// 
			// LCAdrLabel
			// 
			this.LCAdrLabel.AutoSize = true;
			this.LCAdrLabel.Location = new System.Drawing.Point(6, 21);
			this.LCAdrLabel.Name = "LCAdrLabel";
			this.LCAdrLabel.Size = new System.Drawing.Size(41, 13);
			this.LCAdrLabel.TabIndex = 0;
			this.LCAdrLabel.Text = "Адрес:";
			// 
			// TaskToolStrip
			// 
			this.TaskToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TaskToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.TaskToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HWToolStripButton});
			this.TaskToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.TaskToolStrip.Location = new System.Drawing.Point(0, 0);
			this.TaskToolStrip.Name = "TaskToolStrip";
			this.TaskToolStrip.Size = new System.Drawing.Size(225, 91);
			this.TaskToolStrip.TabIndex = 0;
			this.TaskToolStrip.Text = "Задачи";
			// 
			// HWToolStripButton
			// 
			this.HWToolStripButton.Checked = true;
			this.HWToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.HWToolStripButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.HWToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("HWToolStripButton.Image")));
			this.HWToolStripButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.HWToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
			this.HWToolStripButton.Name = "HWToolStripButton";
			this.HWToolStripButton.Size = new System.Drawing.Size(223, 20);
			this.HWToolStripButton.Text = "Оборудование";
			// 
			// HOCHIKILCForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1079, 700);
			this.Controls.Add(this.MainSplitContainer);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.FieldDevicesToolStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "HOCHIKILCForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Контроллер шлейфа HOCHIKI-E: *";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HOCHIKILCForm_FormClosing);
			this.Shown += new System.EventHandler(this.HOCHIKILCForm_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HOCHIKILCForm_KeyDown);
			this.FieldDevicesToolStrip.ResumeLayout(false);
			this.FieldDevicesToolStrip.PerformLayout();
			this.MainSplitContainer.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).EndInit();
			this.MainSplitContainer.ResumeLayout(false);
			this.TaskSplitContainer.Panel1.ResumeLayout(false);
			this.TaskSplitContainer.Panel1.PerformLayout();
			this.TaskSplitContainer.Panel2.ResumeLayout(false);
			this.TaskSplitContainer.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TaskSplitContainer)).EndInit();
			this.TaskSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.LCGroupBox.ResumeLayout(false);
			this.LCGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).EndInit();
			this.TaskToolStrip.ResumeLayout(false);
			this.TaskToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStrip FieldDevicesToolStrip;
		private System.Windows.Forms.ToolStripButton ACAEToolStripButton;
		private System.Windows.Forms.ToolStripButton ACBEWToolStripButton;
		private System.Windows.Forms.ToolStripButton AIEEToolStripButton;
		private System.Windows.Forms.ToolStripButton ALGEToolStripButton;
		private System.Windows.Forms.ToolStripButton HCPEToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton CHQABToolStripButton;
		private System.Windows.Forms.ToolStripButton CHQBSToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton CHQRToolStripButton;
		private System.Windows.Forms.ToolStripButton CHQMZToolStripButton;
		private System.Windows.Forms.ToolStripButton CHQSIOToolStripButton;
		private System.Windows.Forms.ToolStripButton CHQZToolStripButton;
		private System.Windows.Forms.ToolStripButton CHQBToolStripButton;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.SplitContainer MainSplitContainer;
		private System.Windows.Forms.SplitContainer TaskSplitContainer;
		private System.Windows.Forms.GroupBox LCGroupBox;
		private System.Windows.Forms.NumericUpDown AddressNumericUpDown;
		private System.Windows.Forms.Label LCAdrLabel;
		private System.Windows.Forms.ToolStrip TaskToolStrip;
		private System.Windows.Forms.ToolStripButton HWToolStripButton;
		private System.Windows.Forms.ToolStripButton CHQSToolStripButton;
		private System.Windows.Forms.Button button1;
		private CynoVio.EditTextKodeByte DescriptionTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private CynoVio.IPAddressControlOld ipMaskrdControl3;
		private CynoVio.IPAddressControlOld ipMaskrdControl2;
		private System.Windows.Forms.Label e_label5;
		private System.Windows.Forms.Label e_label4;
		private System.Windows.Forms.Label e_label3;
		private System.Windows.Forms.Label e_label2;
		private CynoVio.IPAddressControlOld ipAddressControl1;
		public bool flag_edit = true;
	}
}
