/*
 * Edits the configuration of one pump-station controller, held in a CfgDataSet and keyed by the
 * 64-bit address fulladr. The constructor builds the controls and the mode list. The Shown handler
 * then fills the zone list and creates default devices, ph_buns and 40 buns_inputs rows if none
 * exist. It loads them into the controls through UpdateData and only then subscribes most change
 * handlers. Each handler finds its row again by fulladr, writes one column and calls SetChanges.
 * OKBtn_Click checks the network fields and the control zone, removes zone bindings and sets the
 * device type before closing with DialogResult.OK.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CynoVio;
using ZBUS;

#endregion

namespace PelreVik
{
    /// <summary>
    /// Класс формы конфигурации насосной станции
    /// </summary>
    public class BUNSForm : PHEForm
    {
        #region элементы UI

        private GroupBox CommonGroupBox;
        private NumericUpDown AddressNumericUpDown;
        private Label AddressLabel;
        private ComboBox ControlZoneComboBox;
        private Label ControlZoneLabel;
        private ComboBox ModificationComboBox;
        private GroupBox PumpStationStructureGroupBox;
        private RadioButton H3RadioButton;
        private RadioButton H6RadioButton;
        private Label ModificationLabel;
        private GroupBox BUNSGroupBox;
        private Label Inp37StartDelayLabel;
        private CheckBox ABOnStartCheckBox;
        private NumericUpDown Inp37StartDelayNumericUpDown;
        private NumericUpDown WaitConfirmTimeNumericUpDown;
        private Label WaitConfirmTimeLabel;
        private Label Inp37StartDelayUnitLabel;
        private Label WaitConfirmTimeUnitLabel;
        private Label DriveIntervalUnitLabel;
        private Label DriveIntervalLabel;
        private NumericUpDown DriveIntervalNumericUpDown;
        private Label ValveDelayUnitLabel;
        private Label ValveDelayLabel;
        private NumericUpDown ValveDelayNumericUpDown;
        private GroupBox InputsGroupBox;
        /// <summary>
        /// A 10 by 4 grid, so 40 cells, one for each discrete input 1…40 at index input - 1. A
        /// selected cell means the input scheme is "НЗ" and a cleared cell means "НР".
        /// </summary>
        private DigitTableControl InputsDigitTableControl;
        private Button CancelBtn;
        private Button OKBtn;
        private Button ZonesButton;
        private Label RSStartDelayUnitLabel;
        private NumericUpDown RSStartDelayNumericUpDown;
        private Label RSStartDelayLabel;
        private Label EKMStartDelayUnitLabel;
        private NumericUpDown EKMStartDelayNumericUpDown;
        private Label EKMStartDelayLabel;
        private EditTextKodeByte Drive1TextBox;
        private EditTextKodeByte Drive6TextBox;
        private EditTextKodeByte Drive5TextBox;
        private EditTextKodeByte Drive4TextBox;
        private EditTextKodeByte Drive3TextBox;
        private EditTextKodeByte Drive2TextBox;
        private EditTextKodeByte TextTextBox;
        private Label TextLabel;
        /// <summary>
        /// panel1…panel14 are gathered into PanelList by the constructor. They lie in the input
        /// grid area and are shown only while the H3 variant is chosen.
        /// </summary>
        private Panel panel1;
        private Panel panel2;
        private Panel panel5;
        private Panel panel4;
        private Panel panel3;
        private Panel panel7;
        private Panel panel6;
        private Panel panel14;
        private Panel panel13;
        private Panel panel12;
        private Panel panel11;
        private Panel panel10;
        private Panel panel9;
        private Panel panel8;
        private Button AddZoneButton;
        /// <summary>
        /// Holds the value of the row labelled "Локал. порт" (upper limit 66000). It is hidden and
        /// disabled until TcpInterfaceEnabled(true) runs, and numericUpDown1_Leave passes its value
        /// on with field index 4.
        /// </summary>
        private NumericUpDown numericUpDown1;
        /// <summary>
        /// Holds the value of the row labelled "Шлюз", and is passed on with field index 3 when it
        /// loses focus.
        /// </summary>
        private CynoVio.IPAddressControlOld ipMaskrdControl3;
        /// <summary>
        /// Holds the value of the row labelled "Маска сети", and is passed on with field index 2
        /// when it loses focus.
        /// </summary>
        private CynoVio.IPAddressControlOld ipMaskrdControl2;
        private Label e_label5;
        private Label e_label4;
        private Label e_label3;
        private Label e_label2;
        /// <summary>
        /// Holds the value of the row labelled "IP адрес", and is passed on with field index 1 when
        /// it loses focus.
        /// </summary>
        private CynoVio.IPAddressControlOld ipAddressControl1;
        private Label label1;
        /// <summary>
        /// Written to bunsrow.rezJOCKEY. It is shown and enabled only for the modes
        /// PSMODE_2OPN_RPN_JOCKEY and PSMODE_OPN_RPN_2JOCKEY.
        /// </summary>
        private CheckBox rezJOCKEYCheckBox;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private CheckBox hidroPuskOnlyOPH1;
        private CheckBox puskINput37OnlyOPH1;

        #endregion

        #region переменные

        /// <summary>
        /// Данные устройства
        /// </summary>
        private CfgDataSet bunsdata;

        /// <summary>
        /// Полный адрес устройства БУНС
        /// </summary>
        private ulong fulladr;

        /// <summary>
        /// Текущий адрес устройства БУНС
        /// </summary>
        private int curadr;

        /// <summary>
        /// Текущая зона устройства БУНС
        /// </summary>
        private ushort curzone;

        /// <summary>
        /// Устройство подключено через концентратор
        /// </summary>
        private bool conc_device;

        /// <summary>
        /// Форма в автономном режиме
        /// </summary>
        private bool isindependent;

        /// <summary>
        /// Файл с которым работает форма
        /// </summary>
        private string filename;

        #endregion

        /// <summary>
        /// Инициализация компонентов формы
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BUNSForm));
            this.CommonGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.AddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.e_label5 = new System.Windows.Forms.Label();
            this.ipMaskrdControl3 = new CynoVio.IPAddressControlOld();
            this.ipMaskrdControl2 = new CynoVio.IPAddressControlOld();
            this.e_label4 = new System.Windows.Forms.Label();
            this.ControlZoneComboBox = new System.Windows.Forms.ComboBox();
            this.e_label3 = new System.Windows.Forms.Label();
            this.AddZoneButton = new System.Windows.Forms.Button();
            this.ipAddressControl1 = new CynoVio.IPAddressControlOld();
            this.H6RadioButton = new System.Windows.Forms.RadioButton();
            this.e_label2 = new System.Windows.Forms.Label();
            this.H3RadioButton = new System.Windows.Forms.RadioButton();
            this.AddressLabel = new System.Windows.Forms.Label();
            this.ModificationLabel = new System.Windows.Forms.Label();
            this.ZonesButton = new System.Windows.Forms.Button();
            this.ControlZoneLabel = new System.Windows.Forms.Label();
            this.TextLabel = new System.Windows.Forms.Label();
            this.TextTextBox = new CynoVio.EditTextKodeByte();
            this.ModificationComboBox = new System.Windows.Forms.ComboBox();
            this.PumpStationStructureGroupBox = new System.Windows.Forms.GroupBox();
            this.Drive6TextBox = new CynoVio.EditTextKodeByte();
            this.Drive5TextBox = new CynoVio.EditTextKodeByte();
            this.Drive4TextBox = new CynoVio.EditTextKodeByte();
            this.Drive3TextBox = new CynoVio.EditTextKodeByte();
            this.Drive2TextBox = new CynoVio.EditTextKodeByte();
            this.Drive1TextBox = new CynoVio.EditTextKodeByte();
            this.BUNSGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.Inp37StartDelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.rezJOCKEYCheckBox = new System.Windows.Forms.CheckBox();
            this.WaitConfirmTimeUnitLabel = new System.Windows.Forms.Label();
            this.DriveIntervalUnitLabel = new System.Windows.Forms.Label();
            this.ValveDelayUnitLabel = new System.Windows.Forms.Label();
            this.Inp37StartDelayUnitLabel = new System.Windows.Forms.Label();
            this.ValveDelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DriveIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.WaitConfirmTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.EKMStartDelayUnitLabel = new System.Windows.Forms.Label();
            this.Inp37StartDelayLabel = new System.Windows.Forms.Label();
            this.ValveDelayLabel = new System.Windows.Forms.Label();
            this.EKMStartDelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.RSStartDelayLabel = new System.Windows.Forms.Label();
            this.EKMStartDelayLabel = new System.Windows.Forms.Label();
            this.DriveIntervalLabel = new System.Windows.Forms.Label();
            this.RSStartDelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.RSStartDelayUnitLabel = new System.Windows.Forms.Label();
            this.ABOnStartCheckBox = new System.Windows.Forms.CheckBox();
            this.WaitConfirmTimeLabel = new System.Windows.Forms.Label();
            this.hidroPuskOnlyOPH1 = new System.Windows.Forms.CheckBox();
            this.puskINput37OnlyOPH1 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.InputsGroupBox = new System.Windows.Forms.GroupBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.InputsDigitTableControl = new CynoVio.DigitTableControl();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CommonGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).BeginInit();
            this.PumpStationStructureGroupBox.SuspendLayout();
            this.BUNSGroupBox.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Inp37StartDelayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValveDelayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DriveIntervalNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitConfirmTimeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EKMStartDelayNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RSStartDelayNumericUpDown)).BeginInit();
            this.InputsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CommonGroupBox
            // 
            this.CommonGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.CommonGroupBox.Location = new System.Drawing.Point(12, 12);
            this.CommonGroupBox.Name = "CommonGroupBox";
            this.CommonGroupBox.Size = new System.Drawing.Size(232, 278);
            this.CommonGroupBox.TabIndex = 0;
            this.CommonGroupBox.TabStop = false;
            this.CommonGroupBox.Text = "Общие настройки";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown1, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.AddressNumericUpDown, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.e_label5, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.ipMaskrdControl3, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.ipMaskrdControl2, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.e_label4, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.ControlZoneComboBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.e_label3, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.AddZoneButton, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.ipAddressControl1, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.H6RadioButton, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.e_label2, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.H3RadioButton, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.AddressLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ModificationLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.ZonesButton, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.ControlZoneLabel, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(226, 259);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // numericUpDown1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.numericUpDown1, 2);
            this.numericUpDown1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDown1.Enabled = false;
            this.numericUpDown1.Location = new System.Drawing.Point(99, 197);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            66000,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(124, 20);
            this.numericUpDown1.TabIndex = 32;
            this.numericUpDown1.TabStop = false;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown1.Visible = false;
            this.numericUpDown1.Leave += new System.EventHandler(this.numericUpDown1_Leave);
            // 
            // AddressNumericUpDown
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.AddressNumericUpDown, 2);
            this.AddressNumericUpDown.Location = new System.Drawing.Point(99, 3);
            this.AddressNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.AddressNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AddressNumericUpDown.Name = "AddressNumericUpDown";
            this.AddressNumericUpDown.Size = new System.Drawing.Size(124, 20);
            this.AddressNumericUpDown.TabIndex = 1;
            this.AddressNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // e_label5
            // 
            this.e_label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.e_label5.AutoSize = true;
            this.e_label5.Enabled = false;
            this.e_label5.Location = new System.Drawing.Point(3, 201);
            this.e_label5.Name = "e_label5";
            this.e_label5.Size = new System.Drawing.Size(68, 13);
            this.e_label5.TabIndex = 29;
            this.e_label5.Text = "Локал. порт";
            this.e_label5.Visible = false;
            // 
            // ipMaskrdControl3
            // 
            this.ipMaskrdControl3.AllowInternalTab = false;
            this.ipMaskrdControl3.AutoHeight = true;
            this.ipMaskrdControl3.BackColor = System.Drawing.SystemColors.Window;
            this.ipMaskrdControl3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel1.SetColumnSpan(this.ipMaskrdControl3, 2);
            this.ipMaskrdControl3.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipMaskrdControl3.Location = new System.Drawing.Point(99, 172);
            this.ipMaskrdControl3.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipMaskrdControl3.Name = "ipMaskrdControl3";
            this.ipMaskrdControl3.ReadOnly = false;
            this.ipMaskrdControl3.Size = new System.Drawing.Size(124, 20);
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
            this.tableLayoutPanel1.SetColumnSpan(this.ipMaskrdControl2, 2);
            this.ipMaskrdControl2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipMaskrdControl2.Location = new System.Drawing.Point(99, 147);
            this.ipMaskrdControl2.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipMaskrdControl2.Name = "ipMaskrdControl2";
            this.ipMaskrdControl2.ReadOnly = false;
            this.ipMaskrdControl2.Size = new System.Drawing.Size(124, 20);
            this.ipMaskrdControl2.TabIndex = 30;
            this.ipMaskrdControl2.Text = "...";
            this.ipMaskrdControl2.Leave += new System.EventHandler(this.ipMaskrdControl2_Leave);
            // 
            // e_label4
            // 
            this.e_label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.e_label4.AutoSize = true;
            this.e_label4.Location = new System.Drawing.Point(3, 175);
            this.e_label4.Name = "e_label4";
            this.e_label4.Size = new System.Drawing.Size(36, 13);
            this.e_label4.TabIndex = 28;
            this.e_label4.Text = "Шлюз";
            // 
            // ControlZoneComboBox
            // 
            this.ControlZoneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ControlZoneComboBox.FormattingEnabled = true;
            this.ControlZoneComboBox.Location = new System.Drawing.Point(99, 28);
            this.ControlZoneComboBox.Name = "ControlZoneComboBox";
            this.ControlZoneComboBox.Size = new System.Drawing.Size(97, 21);
            this.ControlZoneComboBox.TabIndex = 3;
            this.ControlZoneComboBox.SelectedIndexChanged += new System.EventHandler(this.ControlZoneComboBox_SelectedIndexChanged);
            // 
            // e_label3
            // 
            this.e_label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.e_label3.AutoSize = true;
            this.e_label3.Location = new System.Drawing.Point(3, 150);
            this.e_label3.Name = "e_label3";
            this.e_label3.Size = new System.Drawing.Size(66, 13);
            this.e_label3.TabIndex = 27;
            this.e_label3.Text = "Маска сети";
            // 
            // AddZoneButton
            // 
            this.AddZoneButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddZoneButton.Image = ((System.Drawing.Image)(resources.GetObject("AddZoneButton.Image")));
            this.AddZoneButton.Location = new System.Drawing.Point(202, 28);
            this.AddZoneButton.Name = "AddZoneButton";
            this.AddZoneButton.Size = new System.Drawing.Size(20, 19);
            this.AddZoneButton.TabIndex = 10;
            this.AddZoneButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.AddZoneButton.UseVisualStyleBackColor = true;
            this.AddZoneButton.Click += new System.EventHandler(this.AddZoneButton_Click);
            // 
            // ipAddressControl1
            // 
            this.ipAddressControl1.AllowInternalTab = false;
            this.ipAddressControl1.AutoHeight = true;
            this.ipAddressControl1.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControl1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel1.SetColumnSpan(this.ipAddressControl1, 2);
            this.ipAddressControl1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.ipAddressControl1.Enabled = false;
            this.ipAddressControl1.Location = new System.Drawing.Point(99, 122);
            this.ipAddressControl1.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControl1.Name = "ipAddressControl1";
            this.ipAddressControl1.ReadOnly = false;
            this.ipAddressControl1.Size = new System.Drawing.Size(124, 20);
            this.ipAddressControl1.TabIndex = 25;
            this.ipAddressControl1.Text = "...";
            this.ipAddressControl1.Visible = false;
            this.ipAddressControl1.Leave += new System.EventHandler(this.ipAddressControl1_Leave);
            // 
            // H6RadioButton
            // 
            this.H6RadioButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.H6RadioButton.AutoSize = true;
            this.H6RadioButton.Checked = true;
            this.H6RadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.H6RadioButton.Location = new System.Drawing.Point(3, 78);
            this.H6RadioButton.Name = "H6RadioButton";
            this.H6RadioButton.Size = new System.Drawing.Size(81, 16);
            this.H6RadioButton.TabIndex = 5;
            this.H6RadioButton.TabStop = true;
            this.H6RadioButton.Text = "БУНС-Н6-Е";
            this.H6RadioButton.UseVisualStyleBackColor = true;
            // 
            // e_label2
            // 
            this.e_label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.e_label2.AutoSize = true;
            this.e_label2.Location = new System.Drawing.Point(3, 125);
            this.e_label2.Name = "e_label2";
            this.e_label2.Size = new System.Drawing.Size(50, 13);
            this.e_label2.TabIndex = 26;
            this.e_label2.Text = "IP адрес";
            this.e_label2.Visible = false;
            // 
            // H3RadioButton
            // 
            this.H3RadioButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.H3RadioButton.AutoSize = true;
            this.H3RadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.H3RadioButton.Location = new System.Drawing.Point(3, 100);
            this.H3RadioButton.Name = "H3RadioButton";
            this.H3RadioButton.Size = new System.Drawing.Size(81, 16);
            this.H3RadioButton.TabIndex = 6;
            this.H3RadioButton.Text = "БУНС-Н3-Е";
            this.H3RadioButton.UseVisualStyleBackColor = true;
            // 
            // AddressLabel
            // 
            this.AddressLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.AddressLabel.Location = new System.Drawing.Point(3, 3);
            this.AddressLabel.Name = "AddressLabel";
            this.AddressLabel.Size = new System.Drawing.Size(90, 19);
            this.AddressLabel.TabIndex = 0;
            this.AddressLabel.Text = "Адрес:";
            this.AddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ModificationLabel
            // 
            this.ModificationLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ModificationLabel.AutoSize = true;
            this.ModificationLabel.Location = new System.Drawing.Point(3, 57);
            this.ModificationLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ModificationLabel.Name = "ModificationLabel";
            this.ModificationLabel.Size = new System.Drawing.Size(81, 13);
            this.ModificationLabel.TabIndex = 4;
            this.ModificationLabel.Text = "Модификация:";
            // 
            // ZonesButton
            // 
            this.ZonesButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.ZonesButton, 2);
            this.ZonesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ZonesButton.Location = new System.Drawing.Point(99, 85);
            this.ZonesButton.Name = "ZonesButton";
            this.tableLayoutPanel1.SetRowSpan(this.ZonesButton, 2);
            this.ZonesButton.Size = new System.Drawing.Size(124, 23);
            this.ZonesButton.TabIndex = 9;
            this.ZonesButton.Text = "Зоны срабатывания";
            this.ZonesButton.UseVisualStyleBackColor = true;
            // 
            // ControlZoneLabel
            // 
            this.ControlZoneLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ControlZoneLabel.Location = new System.Drawing.Point(3, 25);
            this.ControlZoneLabel.Name = "ControlZoneLabel";
            this.ControlZoneLabel.Size = new System.Drawing.Size(90, 25);
            this.ControlZoneLabel.TabIndex = 2;
            this.ControlZoneLabel.Text = "Зона контроля:";
            this.ControlZoneLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextLabel
            // 
            this.TextLabel.AutoSize = true;
            this.TextLabel.Location = new System.Drawing.Point(15, 430);
            this.TextLabel.Name = "TextLabel";
            this.TextLabel.Size = new System.Drawing.Size(60, 13);
            this.TextLabel.TabIndex = 7;
            this.TextLabel.Text = "Описание:";
            // 
            // TextTextBox
            // 
            this.TextTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.TextTextBox.Location = new System.Drawing.Point(81, 428);
            this.TextTextBox.Name = "TextTextBox";
            this.TextTextBox.Size = new System.Drawing.Size(366, 23);
            this.TextTextBox.TabIndex = 8;
            // 
            // ModificationComboBox
            // 
            this.ModificationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ModificationComboBox.FormattingEnabled = true;
            this.ModificationComboBox.Location = new System.Drawing.Point(6, 19);
            this.ModificationComboBox.Name = "ModificationComboBox";
            this.ModificationComboBox.Size = new System.Drawing.Size(220, 21);
            this.ModificationComboBox.TabIndex = 0;
            // 
            // PumpStationStructureGroupBox
            // 
            this.PumpStationStructureGroupBox.Controls.Add(this.Drive6TextBox);
            this.PumpStationStructureGroupBox.Controls.Add(this.Drive5TextBox);
            this.PumpStationStructureGroupBox.Controls.Add(this.Drive4TextBox);
            this.PumpStationStructureGroupBox.Controls.Add(this.Drive3TextBox);
            this.PumpStationStructureGroupBox.Controls.Add(this.Drive2TextBox);
            this.PumpStationStructureGroupBox.Controls.Add(this.Drive1TextBox);
            this.PumpStationStructureGroupBox.Controls.Add(this.ModificationComboBox);
            this.PumpStationStructureGroupBox.Location = new System.Drawing.Point(12, 296);
            this.PumpStationStructureGroupBox.Name = "PumpStationStructureGroupBox";
            this.PumpStationStructureGroupBox.Size = new System.Drawing.Size(232, 123);
            this.PumpStationStructureGroupBox.TabIndex = 1;
            this.PumpStationStructureGroupBox.TabStop = false;
            this.PumpStationStructureGroupBox.Text = "Состав насосной станции";
            // 
            // Drive6TextBox
            // 
            this.Drive6TextBox.Location = new System.Drawing.Point(126, 98);
            this.Drive6TextBox.Name = "Drive6TextBox";
            this.Drive6TextBox.ReadOnly = true;
            this.Drive6TextBox.Size = new System.Drawing.Size(100, 20);
            this.Drive6TextBox.TabIndex = 6;
            this.Drive6TextBox.Text = "Пр. 6:";
            // 
            // Drive5TextBox
            // 
            this.Drive5TextBox.Location = new System.Drawing.Point(126, 72);
            this.Drive5TextBox.Name = "Drive5TextBox";
            this.Drive5TextBox.ReadOnly = true;
            this.Drive5TextBox.Size = new System.Drawing.Size(100, 20);
            this.Drive5TextBox.TabIndex = 5;
            this.Drive5TextBox.Text = "Пр. 5:";
            // 
            // Drive4TextBox
            // 
            this.Drive4TextBox.Location = new System.Drawing.Point(126, 46);
            this.Drive4TextBox.Name = "Drive4TextBox";
            this.Drive4TextBox.ReadOnly = true;
            this.Drive4TextBox.Size = new System.Drawing.Size(100, 20);
            this.Drive4TextBox.TabIndex = 4;
            this.Drive4TextBox.Text = "Пр. 4:";
            // 
            // Drive3TextBox
            // 
            this.Drive3TextBox.Location = new System.Drawing.Point(6, 98);
            this.Drive3TextBox.Name = "Drive3TextBox";
            this.Drive3TextBox.ReadOnly = true;
            this.Drive3TextBox.Size = new System.Drawing.Size(100, 20);
            this.Drive3TextBox.TabIndex = 3;
            this.Drive3TextBox.Text = "Пр. 3:";
            // 
            // Drive2TextBox
            // 
            this.Drive2TextBox.Location = new System.Drawing.Point(6, 72);
            this.Drive2TextBox.Name = "Drive2TextBox";
            this.Drive2TextBox.ReadOnly = true;
            this.Drive2TextBox.Size = new System.Drawing.Size(100, 20);
            this.Drive2TextBox.TabIndex = 2;
            this.Drive2TextBox.Text = "Пр. 2:";
            // 
            // Drive1TextBox
            // 
            this.Drive1TextBox.Location = new System.Drawing.Point(6, 46);
            this.Drive1TextBox.Name = "Drive1TextBox";
            this.Drive1TextBox.ReadOnly = true;
            this.Drive1TextBox.Size = new System.Drawing.Size(100, 20);
            this.Drive1TextBox.TabIndex = 1;
            this.Drive1TextBox.Text = "Пр. 1:";
            // 
            // BUNSGroupBox
            // 
            this.BUNSGroupBox.Controls.Add(this.tableLayoutPanel2);
            this.BUNSGroupBox.Controls.Add(this.label1);
            this.BUNSGroupBox.Location = new System.Drawing.Point(250, 12);
            this.BUNSGroupBox.Name = "BUNSGroupBox";
            this.BUNSGroupBox.Size = new System.Drawing.Size(395, 275);
            this.BUNSGroupBox.TabIndex = 2;
            this.BUNSGroupBox.TabStop = false;
            this.BUNSGroupBox.Text = "БУНС";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel2.Controls.Add(this.Inp37StartDelayNumericUpDown, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.rezJOCKEYCheckBox, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.WaitConfirmTimeUnitLabel, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.DriveIntervalUnitLabel, 2, 5);
            this.tableLayoutPanel2.Controls.Add(this.ValveDelayUnitLabel, 2, 6);
            this.tableLayoutPanel2.Controls.Add(this.Inp37StartDelayUnitLabel, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.ValveDelayNumericUpDown, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.DriveIntervalNumericUpDown, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.WaitConfirmTimeNumericUpDown, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.EKMStartDelayUnitLabel, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.Inp37StartDelayLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ValveDelayLabel, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.EKMStartDelayNumericUpDown, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.RSStartDelayLabel, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.EKMStartDelayLabel, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.DriveIntervalLabel, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.RSStartDelayNumericUpDown, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.RSStartDelayUnitLabel, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.ABOnStartCheckBox, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.WaitConfirmTimeLabel, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.hidroPuskOnlyOPH1, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.puskINput37OnlyOPH1, 0, 9);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 10;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(389, 256);
            this.tableLayoutPanel2.TabIndex = 21;
            // 
            // Inp37StartDelayNumericUpDown
            // 
            this.Inp37StartDelayNumericUpDown.Location = new System.Drawing.Point(272, 3);
            this.Inp37StartDelayNumericUpDown.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.Inp37StartDelayNumericUpDown.Name = "Inp37StartDelayNumericUpDown";
            this.Inp37StartDelayNumericUpDown.Size = new System.Drawing.Size(74, 20);
            this.Inp37StartDelayNumericUpDown.TabIndex = 1;
            this.Inp37StartDelayNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rezJOCKEYCheckBox
            // 
            this.rezJOCKEYCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rezJOCKEYCheckBox.AutoSize = true;
            this.rezJOCKEYCheckBox.Enabled = false;
            this.rezJOCKEYCheckBox.Location = new System.Drawing.Point(3, 173);
            this.rezJOCKEYCheckBox.Name = "rezJOCKEYCheckBox";
            this.rezJOCKEYCheckBox.Size = new System.Drawing.Size(212, 17);
            this.rezJOCKEYCheckBox.TabIndex = 20;
            this.rezJOCKEYCheckBox.Text = "Резервирование задвижек на вводе";
            this.rezJOCKEYCheckBox.UseVisualStyleBackColor = true;
            // 
            // WaitConfirmTimeUnitLabel
            // 
            this.WaitConfirmTimeUnitLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.WaitConfirmTimeUnitLabel.AutoSize = true;
            this.WaitConfirmTimeUnitLabel.Location = new System.Drawing.Point(352, 101);
            this.WaitConfirmTimeUnitLabel.Name = "WaitConfirmTimeUnitLabel";
            this.WaitConfirmTimeUnitLabel.Size = new System.Drawing.Size(13, 13);
            this.WaitConfirmTimeUnitLabel.TabIndex = 12;
            this.WaitConfirmTimeUnitLabel.Text = "с";
            // 
            // DriveIntervalUnitLabel
            // 
            this.DriveIntervalUnitLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.DriveIntervalUnitLabel.AutoSize = true;
            this.DriveIntervalUnitLabel.Location = new System.Drawing.Point(352, 125);
            this.DriveIntervalUnitLabel.Name = "DriveIntervalUnitLabel";
            this.DriveIntervalUnitLabel.Size = new System.Drawing.Size(13, 13);
            this.DriveIntervalUnitLabel.TabIndex = 15;
            this.DriveIntervalUnitLabel.Text = "с";
            // 
            // ValveDelayUnitLabel
            // 
            this.ValveDelayUnitLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ValveDelayUnitLabel.AutoSize = true;
            this.ValveDelayUnitLabel.Location = new System.Drawing.Point(352, 150);
            this.ValveDelayUnitLabel.Name = "ValveDelayUnitLabel";
            this.ValveDelayUnitLabel.Size = new System.Drawing.Size(13, 13);
            this.ValveDelayUnitLabel.TabIndex = 18;
            this.ValveDelayUnitLabel.Text = "с";
            // 
            // Inp37StartDelayUnitLabel
            // 
            this.Inp37StartDelayUnitLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Inp37StartDelayUnitLabel.AutoSize = true;
            this.Inp37StartDelayUnitLabel.Location = new System.Drawing.Point(352, 6);
            this.Inp37StartDelayUnitLabel.Name = "Inp37StartDelayUnitLabel";
            this.Inp37StartDelayUnitLabel.Size = new System.Drawing.Size(13, 13);
            this.Inp37StartDelayUnitLabel.TabIndex = 2;
            this.Inp37StartDelayUnitLabel.Text = "с";
            // 
            // ValveDelayNumericUpDown
            // 
            this.ValveDelayNumericUpDown.Location = new System.Drawing.Point(272, 148);
            this.ValveDelayNumericUpDown.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.ValveDelayNumericUpDown.Name = "ValveDelayNumericUpDown";
            this.ValveDelayNumericUpDown.Size = new System.Drawing.Size(74, 20);
            this.ValveDelayNumericUpDown.TabIndex = 17;
            this.ValveDelayNumericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // DriveIntervalNumericUpDown
            // 
            this.DriveIntervalNumericUpDown.Location = new System.Drawing.Point(272, 122);
            this.DriveIntervalNumericUpDown.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.DriveIntervalNumericUpDown.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.DriveIntervalNumericUpDown.Name = "DriveIntervalNumericUpDown";
            this.DriveIntervalNumericUpDown.Size = new System.Drawing.Size(74, 20);
            this.DriveIntervalNumericUpDown.TabIndex = 14;
            this.DriveIntervalNumericUpDown.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // WaitConfirmTimeNumericUpDown
            // 
            this.WaitConfirmTimeNumericUpDown.Location = new System.Drawing.Point(272, 99);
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
            this.WaitConfirmTimeNumericUpDown.TabIndex = 11;
            this.WaitConfirmTimeNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // EKMStartDelayUnitLabel
            // 
            this.EKMStartDelayUnitLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.EKMStartDelayUnitLabel.AutoSize = true;
            this.EKMStartDelayUnitLabel.Location = new System.Drawing.Point(352, 56);
            this.EKMStartDelayUnitLabel.Name = "EKMStartDelayUnitLabel";
            this.EKMStartDelayUnitLabel.Size = new System.Drawing.Size(13, 13);
            this.EKMStartDelayUnitLabel.TabIndex = 8;
            this.EKMStartDelayUnitLabel.Text = "с";
            // 
            // Inp37StartDelayLabel
            // 
            this.Inp37StartDelayLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Inp37StartDelayLabel.AutoSize = true;
            this.Inp37StartDelayLabel.Location = new System.Drawing.Point(3, 6);
            this.Inp37StartDelayLabel.Name = "Inp37StartDelayLabel";
            this.Inp37StartDelayLabel.Size = new System.Drawing.Size(154, 13);
            this.Inp37StartDelayLabel.TabIndex = 0;
            this.Inp37StartDelayLabel.Text = "Задержка пуска по входу 37:";
            // 
            // ValveDelayLabel
            // 
            this.ValveDelayLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ValveDelayLabel.Location = new System.Drawing.Point(3, 150);
            this.ValveDelayLabel.Name = "ValveDelayLabel";
            this.ValveDelayLabel.Size = new System.Drawing.Size(263, 13);
            this.ValveDelayLabel.TabIndex = 16;
            this.ValveDelayLabel.Text = "Задержка пуска после начала открытия задвижки:";
            // 
            // EKMStartDelayNumericUpDown
            // 
            this.EKMStartDelayNumericUpDown.Location = new System.Drawing.Point(272, 53);
            this.EKMStartDelayNumericUpDown.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.EKMStartDelayNumericUpDown.Name = "EKMStartDelayNumericUpDown";
            this.EKMStartDelayNumericUpDown.Size = new System.Drawing.Size(74, 20);
            this.EKMStartDelayNumericUpDown.TabIndex = 7;
            this.EKMStartDelayNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // RSStartDelayLabel
            // 
            this.RSStartDelayLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.RSStartDelayLabel.AutoSize = true;
            this.RSStartDelayLabel.Location = new System.Drawing.Point(3, 31);
            this.RSStartDelayLabel.Name = "RSStartDelayLabel";
            this.RSStartDelayLabel.Size = new System.Drawing.Size(147, 13);
            this.RSStartDelayLabel.TabIndex = 3;
            this.RSStartDelayLabel.Text = "Задержка пуска по RS-485:";
            // 
            // EKMStartDelayLabel
            // 
            this.EKMStartDelayLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.EKMStartDelayLabel.AutoSize = true;
            this.EKMStartDelayLabel.Location = new System.Drawing.Point(3, 56);
            this.EKMStartDelayLabel.Name = "EKMStartDelayLabel";
            this.EKMStartDelayLabel.Size = new System.Drawing.Size(201, 13);
            this.EKMStartDelayLabel.TabIndex = 6;
            this.EKMStartDelayLabel.Text = "Задержка гидропуска (входы 30 и 31):";
            // 
            // DriveIntervalLabel
            // 
            this.DriveIntervalLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.DriveIntervalLabel.AutoSize = true;
            this.DriveIntervalLabel.Location = new System.Drawing.Point(3, 125);
            this.DriveIntervalLabel.Name = "DriveIntervalLabel";
            this.DriveIntervalLabel.Size = new System.Drawing.Size(142, 13);
            this.DriveIntervalLabel.TabIndex = 13;
            this.DriveIntervalLabel.Text = "Интервал пуска приводов:";
            // 
            // RSStartDelayNumericUpDown
            // 
            this.RSStartDelayNumericUpDown.Location = new System.Drawing.Point(272, 28);
            this.RSStartDelayNumericUpDown.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.RSStartDelayNumericUpDown.Name = "RSStartDelayNumericUpDown";
            this.RSStartDelayNumericUpDown.Size = new System.Drawing.Size(74, 20);
            this.RSStartDelayNumericUpDown.TabIndex = 4;
            this.RSStartDelayNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // RSStartDelayUnitLabel
            // 
            this.RSStartDelayUnitLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.RSStartDelayUnitLabel.AutoSize = true;
            this.RSStartDelayUnitLabel.Location = new System.Drawing.Point(352, 31);
            this.RSStartDelayUnitLabel.Name = "RSStartDelayUnitLabel";
            this.RSStartDelayUnitLabel.Size = new System.Drawing.Size(13, 13);
            this.RSStartDelayUnitLabel.TabIndex = 5;
            this.RSStartDelayUnitLabel.Text = "с";
            // 
            // ABOnStartCheckBox
            // 
            this.ABOnStartCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ABOnStartCheckBox.AutoSize = true;
            this.ABOnStartCheckBox.Checked = true;
            this.ABOnStartCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ABOnStartCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ABOnStartCheckBox.Location = new System.Drawing.Point(3, 78);
            this.ABOnStartCheckBox.Name = "ABOnStartCheckBox";
            this.ABOnStartCheckBox.Size = new System.Drawing.Size(219, 15);
            this.ABOnStartCheckBox.TabIndex = 9;
            this.ABOnStartCheckBox.Text = "Переходить на аккумулятор при пуске";
            this.ABOnStartCheckBox.UseVisualStyleBackColor = true;
            // 
            // WaitConfirmTimeLabel
            // 
            this.WaitConfirmTimeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.WaitConfirmTimeLabel.AutoSize = true;
            this.WaitConfirmTimeLabel.Location = new System.Drawing.Point(3, 101);
            this.WaitConfirmTimeLabel.Name = "WaitConfirmTimeLabel";
            this.WaitConfirmTimeLabel.Size = new System.Drawing.Size(158, 13);
            this.WaitConfirmTimeLabel.TabIndex = 10;
            this.WaitConfirmTimeLabel.Text = "Ждать подтверждения пуска:";
            // 
            // hidroPuskOnlyOPH1
            // 
            this.hidroPuskOnlyOPH1.AutoSize = true;
            this.hidroPuskOnlyOPH1.Location = new System.Drawing.Point(3, 198);
            this.hidroPuskOnlyOPH1.Name = "hidroPuskOnlyOPH1";
            this.hidroPuskOnlyOPH1.Size = new System.Drawing.Size(242, 17);
            this.hidroPuskOnlyOPH1.TabIndex = 21;
            this.hidroPuskOnlyOPH1.Text = "При гидропуске запускать только ОПН - 1";
            this.hidroPuskOnlyOPH1.UseVisualStyleBackColor = true;
            // 
            // puskINput37OnlyOPH1
            // 
            this.puskINput37OnlyOPH1.AutoSize = true;
            this.puskINput37OnlyOPH1.Location = new System.Drawing.Point(3, 225);
            this.puskINput37OnlyOPH1.Name = "puskINput37OnlyOPH1";
            this.puskINput37OnlyOPH1.Size = new System.Drawing.Size(263, 17);
            this.puskINput37OnlyOPH1.TabIndex = 22;
            this.puskINput37OnlyOPH1.Text = "При пуске от входа 37 запускать только ОПН - 1";
            this.puskINput37OnlyOPH1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(8, 201);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 19;
            // 
            // InputsGroupBox
            // 
            this.InputsGroupBox.Controls.Add(this.panel14);
            this.InputsGroupBox.Controls.Add(this.panel13);
            this.InputsGroupBox.Controls.Add(this.panel12);
            this.InputsGroupBox.Controls.Add(this.panel11);
            this.InputsGroupBox.Controls.Add(this.panel10);
            this.InputsGroupBox.Controls.Add(this.panel9);
            this.InputsGroupBox.Controls.Add(this.panel8);
            this.InputsGroupBox.Controls.Add(this.panel7);
            this.InputsGroupBox.Controls.Add(this.panel6);
            this.InputsGroupBox.Controls.Add(this.panel5);
            this.InputsGroupBox.Controls.Add(this.panel4);
            this.InputsGroupBox.Controls.Add(this.panel3);
            this.InputsGroupBox.Controls.Add(this.panel2);
            this.InputsGroupBox.Controls.Add(this.panel1);
            this.InputsGroupBox.Controls.Add(this.InputsDigitTableControl);
            this.InputsGroupBox.Location = new System.Drawing.Point(249, 296);
            this.InputsGroupBox.Name = "InputsGroupBox";
            this.InputsGroupBox.Size = new System.Drawing.Size(396, 124);
            this.InputsGroupBox.TabIndex = 3;
            this.InputsGroupBox.TabStop = false;
            this.InputsGroupBox.Text = "Входы (установите выделение для НЗ входов)";
            // 
            // panel14
            // 
            this.panel14.Location = new System.Drawing.Point(318, 71);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(36, 23);
            this.panel14.TabIndex = 14;
            this.panel14.Visible = false;
            // 
            // panel13
            // 
            this.panel13.Location = new System.Drawing.Point(279, 71);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(36, 23);
            this.panel13.TabIndex = 13;
            this.panel13.Visible = false;
            // 
            // panel12
            // 
            this.panel12.Location = new System.Drawing.Point(240, 71);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(36, 23);
            this.panel12.TabIndex = 12;
            this.panel12.Visible = false;
            // 
            // panel11
            // 
            this.panel11.Location = new System.Drawing.Point(201, 71);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(36, 23);
            this.panel11.TabIndex = 11;
            this.panel11.Visible = false;
            // 
            // panel10
            // 
            this.panel10.Location = new System.Drawing.Point(162, 71);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(36, 23);
            this.panel10.TabIndex = 10;
            this.panel10.Visible = false;
            // 
            // panel9
            // 
            this.panel9.Location = new System.Drawing.Point(123, 71);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(36, 23);
            this.panel9.TabIndex = 9;
            this.panel9.Visible = false;
            // 
            // panel8
            // 
            this.panel8.Location = new System.Drawing.Point(84, 71);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(36, 23);
            this.panel8.TabIndex = 8;
            this.panel8.Visible = false;
            // 
            // panel7
            // 
            this.panel7.Location = new System.Drawing.Point(45, 71);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(36, 23);
            this.panel7.TabIndex = 7;
            this.panel7.Visible = false;
            // 
            // panel6
            // 
            this.panel6.Location = new System.Drawing.Point(5, 71);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(37, 23);
            this.panel6.TabIndex = 6;
            this.panel6.Visible = false;
            // 
            // panel5
            // 
            this.panel5.Location = new System.Drawing.Point(357, 45);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(34, 23);
            this.panel5.TabIndex = 5;
            this.panel5.Visible = false;
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(318, 45);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(36, 23);
            this.panel4.TabIndex = 4;
            this.panel4.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Location = new System.Drawing.Point(279, 45);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(36, 23);
            this.panel3.TabIndex = 3;
            this.panel3.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(201, 45);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(36, 23);
            this.panel2.TabIndex = 2;
            this.panel2.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(162, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(36, 23);
            this.panel1.TabIndex = 1;
            this.panel1.Visible = false;
            // 
            // InputsDigitTableControl
            // 
            this.InputsDigitTableControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InputsDigitTableControl.CheckedColor = System.Drawing.Color.DarkGray;
            this.InputsDigitTableControl.ColumnCount = 10;
            this.InputsDigitTableControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InputsDigitTableControl.GridColor = System.Drawing.Color.Black;
            this.InputsDigitTableControl.IncrementDirection = System.Windows.Forms.Orientation.Horizontal;
            this.InputsDigitTableControl.Location = new System.Drawing.Point(3, 16);
            this.InputsDigitTableControl.Name = "InputsDigitTableControl";
            this.InputsDigitTableControl.RowCount = 4;
            this.InputsDigitTableControl.Size = new System.Drawing.Size(390, 104);
            this.InputsDigitTableControl.TabIndex = 0;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.Location = new System.Drawing.Point(557, 428);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OKBtn.Location = new System.Drawing.Point(476, 428);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 4;
            this.OKBtn.Text = "ОК";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // BUNSForm
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(652, 458);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.InputsGroupBox);
            this.Controls.Add(this.BUNSGroupBox);
            this.Controls.Add(this.PumpStationStructureGroupBox);
            this.Controls.Add(this.TextLabel);
            this.Controls.Add(this.TextTextBox);
            this.Controls.Add(this.CommonGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "BUNSForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "БУНС-Н-E: *";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BUNSForm_FormClosing);
            this.Shown += new System.EventHandler(this.BUNSForm_Shown);
            this.CommonGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).EndInit();
            this.PumpStationStructureGroupBox.ResumeLayout(false);
            this.PumpStationStructureGroupBox.PerformLayout();
            this.BUNSGroupBox.ResumeLayout(false);
            this.BUNSGroupBox.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Inp37StartDelayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValveDelayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DriveIntervalNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitConfirmTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EKMStartDelayNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RSStartDelayNumericUpDown)).EndInit();
            this.InputsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Данные устройства
        /// </summary>
        public PelreVik.CfgDataSet DeviceData
        {
            // Returns the form's own dataset and not a copy, so a caller reading it after OK sees
            // every row the handlers changed.
            get { return bunsdata; }
        }

        /// <summary>
        /// Запись адреса формы
        /// </summary>
        public ulong DeviceAddress
        {
            // Keeps only the low byte of the address. For example 0x010000000000000C becomes 12.
            // The address field accepts only 1…60, so a low byte outside that range makes
            // NumericUpDown throw ArgumentOutOfRangeException. Once Shown has run, the change also
            // fires AddressNumericUpDown_ValueChanged.
            set { AddressNumericUpDown.Value = (decimal)(value & 0xff); }
        }

        /// <summary>
        /// Name of the file the form works with. It starts as "" from the constructor.
        /// </summary>
        public string TargetFile
        {
            get { return filename; }

            set
            {
                filename = value;
                // The title is rebuilt without a trailing asterisk, so setting the file also
                // clears the change marker that SetChanges puts there.
                Text = "БУНС-Н: " + value;
            }
        }

        /// <summary>
        /// Очищает ресурсы формы
        /// </summary>
        /// <param name="disposing"><b>true</b> - освобождает все управляемые и неуправляемые ресурсы; в противном случае <b>false</b></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
            // Logs the managed heap size twice: once without forcing a collection and, below,
            // after GetTotalMemory(true) has forced one.
            PelreVikMain.AddUserLogEntry($"BUNSForm: Dispose {GC.GetTotalMemory(false)}");
            GC.SuppressFinalize(this);
            PelreVikMain.AddUserLogEntry($"BUNSForm: Dispose {GC.GetTotalMemory(true)}");
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Filled in the constructor with panel1…panel14, so that
        /// ModificationRadioButton_CheckedChanged can show or hide them all together.
        /// </summary>
        private List<Panel> PanelList = new List<Panel>();

        /// <summary>
        /// fadr is the full device address and its low byte is the number shown to the user.
        /// independent selects the standalone layout and its commit-on-every-change behaviour.
        /// conc_dev selects the plain 0…255 zone list. No data row is touched here: rows are
        /// created or loaded in BUNSForm_Shown.
        /// </summary>
        public BUNSForm(ulong fadr, bool independent, bool conc_dev)
        {
            // === создаем форму
            InitializeComponent();

            // === адрес и файл
            fulladr = fadr;
            // Low byte of the full address. For example 0x0000000200000007 gives 7. It has to fall
            // in the 1…60 range of the address field. The ValueChanged handler is not subscribed
            // yet, so setting the field here changes no row.
            curadr = (int)(fadr & 0xff);
            AddressNumericUpDown.Value = curadr;
            filename = "";

            // The order of panels in the list does not matter. Every use of it sets the same
            // Visible value on all of them.
            PanelList.Add(panel1);
            PanelList.Add(panel2);
            PanelList.Add(panel3);
            PanelList.Add(panel4);
            PanelList.Add(panel5);
            PanelList.Add(panel6);
            PanelList.Add(panel7);
            PanelList.Add(panel8);
            PanelList.Add(panel9);
            PanelList.Add(panel10);
            PanelList.Add(panel11);
            PanelList.Add(panel12);
            PanelList.Add(panel13);
            PanelList.Add(panel14);

            // Only the two combo boxes and the six time fields get this handler. The address field
            // and the check boxes keep their default wheel behaviour.
            ModificationComboBox.MouseWheel += MainForm.DisableAddresMouseWheel;
            ControlZoneComboBox.MouseWheel += MainForm.DisableAddresMouseWheel;
            Inp37StartDelayNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
            RSStartDelayNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
            EKMStartDelayNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
            WaitConfirmTimeNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
            DriveIntervalNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;
            ValveDelayNumericUpDown.MouseWheel += MainForm.DisableAddresMouseWheel;

            // A new, empty dataset. No rows for fulladr exist until BUNSForm_Shown creates them,
            // so the handlers that throw on a missing row must not run before that.
            bunsdata = new CfgDataSet();

            Array enumvalues = Enum.GetValues(typeof(PUMP_STATION_MODE));

            List<PumpStationModeItem> tmpl = new List<PumpStationModeItem>();

            // Lists every PUMP_STATION_MODE except the two HALF modes, the same list the H6 branch
            // of ModificationRadioButton_CheckedChanged builds.
            for (int i = 0; i < enumvalues.Length; i++)
            {
                if ((PUMP_STATION_MODE)enumvalues.GetValue(i) == PUMP_STATION_MODE.PSMODE_HALF_BASE || (PUMP_STATION_MODE)enumvalues.GetValue(i) == PUMP_STATION_MODE.PSMODE_HALF_VALVE_ON_INPUT) continue;
                tmpl.Add(new PumpStationModeItem((PUMP_STATION_MODE)enumvalues.GetValue(i)));
            }
            // DataSource is set before DisplayMember and ValueMember, and SelectedValue is set
            // only after both. The strings "Text" and "Mode" must match the property names of
            // PumpStationModeItem.
            ModificationComboBox.DataSource = tmpl;

            ModificationComboBox.DisplayMember = "Text";
            ModificationComboBox.ValueMember = "Mode";
            ModificationComboBox.SelectedValue = PUMP_STATION_MODE.PSMODE_BASE;

            conc_device = conc_dev;

            // Standalone mode removes the 29-pixel button strip and hides OK and Cancel. Changes
            // are then never confirmed by OKBtn_Click. Instead SetChanges commits them one by one.
            if (independent)
            {
                Size = new Size(Size.Width, Size.Height - 29);
                OKBtn.Visible = false;
                CancelBtn.Visible = false;
                isindependent = true;
            }

            PelreVikMain.AddUserLogEntry("BUNSForm: создание формы");
        }

        #region функции обработки событий формы

        /// <summary>
        /// Обработка отображения формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BUNSForm_Shown(object sender, EventArgs e)
        {
            int n = 0;

            object[] zones;
            // Standalone and concentrator devices get every zone number 0…255. Otherwise the list
            // comes from GetString.ZoneOtherDevice, and adding a zone is only offered in that
            // case.
            if (isindependent || conc_device)
            {
                zones = new object[256];
                for (n = 0; n < 256; n++)
                    zones[n] = (ushort)n;
                AddZoneButton.Enabled = false;
            }
            else
            {
                zones = GetString.ZoneOtherDevice(bunsdata, fulladr, true);
                AddZoneButton.Enabled = true;
            }

            // Index 0 is always PelreVikMain.ZeroZone, so zones[0] is never added. Copying stops
            // at the first null entry, so an array with trailing nulls yields a shorter list.
            ControlZoneComboBox.Items.Add(PelreVikMain.ZeroZone);
            n = 1;
            while (n < zones.Length && zones[n] != null)
                ControlZoneComboBox.Items.Add(zones[n++]);

            CfgDataSet.devicesRow devrow = bunsdata.devices.FindByaddress(fulladr);

            // A device row is created only if the dataset has none for this address. A standalone
            // form leaves level_id empty, while otherwise the row is placed under
            // "PH_PANEL_MASTER". The new device starts as PUMP_STATION_6.
            if (devrow == null)
            {
                devrow = bunsdata.devices.NewdevicesRow();
                devrow.address = fulladr;
                if (isindependent)
                    devrow.level_id = "";
                else
                    devrow.level_id = "PH_PANEL_MASTER";
                devrow.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.PUMP_STATION_6);
                bunsdata.devices.AdddevicesRow(devrow);
                SetChanges();
            }

            CfgDataSet.ph_bunsRow bunsrow = bunsdata.ph_buns.FindByaddress(fulladr);

            // The defaults below match the starting values of the designer controls. For example
            // the valve delay is 20, the drive interval 4, the confirm wait 10, each start delay
            // 1, and the battery box is checked. stop_jockey has no control on this form.
            if (bunsrow == null)
            {
                bunsrow = bunsdata.ph_buns.Newph_bunsRow();
                bunsrow.address = fulladr;
                bunsrow.zone = 0;
                bunsrow.delay_after_valve = 20;
                bunsrow.drive_start_interval = 4;
                bunsrow.ekmdelay = 1;
                bunsrow.gotoab = true;
                bunsrow.rezJOCKEY = false;
                bunsrow.flagHidroPuskOnly = false;
                bunsrow.flagPusk37Only = false;
                bunsrow.inp37delay = 1;
                bunsrow.modification = ZBUSBase.GetTypeStringByCodeP(DEVICES.PUMP_STATION_6);
                bunsrow.pumpconfig = ZBUSBase.GetPSModeString(PUMP_STATION_MODE.PSMODE_BASE);
                bunsrow.rsdelay = 1;
                bunsrow.stop_jockey = true;
                bunsrow.text = "Насосная станция";
                bunsrow.wait_start_confirm_time = 10;
                bunsdata.ph_buns.Addph_bunsRow(bunsrow);

                // создаем дискретные входы
                for (n = 1; n < 41; ++n)
                {
                    CfgDataSet.buns_inputsRow ioRow = bunsdata.buns_inputs.Newbuns_inputsRow();
                    ioRow.buns_address = fulladr;
                    ioRow.input = (byte)n;
                    if (n == 34 || n == 35)
                        ioRow.scheme = "НЗ";
                    else
                        ioRow.scheme = "НР";
                    bunsdata.buns_inputs.Addbuns_inputsRow(ioRow);
                }
                SetChanges();
                // curzone keeps the zone the form opened with. OKBtn_Click compares it against the
                // final zone to decide whether VT bindings must be cleared.
                curzone = 0;
            }
            else
            {
                // A stored zone that is not in the offered list is reset to 0. The loop walks down
                // from the last item and stops at index 1, so n reaches 0 only when nothing
                // matched. For example zone 5 against the list ZeroZone, 3, 7 ends with n = 0 and
                // zone = 0.
                if (bunsrow.zone != 0)
                {
                    for (n = ControlZoneComboBox.Items.Count - 1; n > 0; n--)
                        if (bunsrow.zone == Convert.ToUInt16(ControlZoneComboBox.Items[n].ToString()))
                            break;
                    if (n == 0)
                        bunsrow.zone = 0;
                }
                curzone = bunsrow.zone;
            }

            // Loads the controls while most handlers are still unsubscribed, so setting them does
            // not write back. ControlZoneComboBox_SelectedIndexChanged and the TCP Leave handlers
            // are already subscribed in InitializeComponent, so they still run.
            UpdateData();

            // === подключаем обработчики событий
            TextTextBox.TextChanged += TextTextBox_TextChanged;
            ZonesButton.Click += ZonesButton_Click;
            H3RadioButton.CheckedChanged += ModificationRadioButton_CheckedChanged;
            H6RadioButton.CheckedChanged += ModificationRadioButton_CheckedChanged;
            // This adds a second subscription on top of the one made in InitializeComponent, so
            // from here on every selection change runs the handler twice.
            ControlZoneComboBox.SelectedIndexChanged += ControlZoneComboBox_SelectedIndexChanged;
            AddressNumericUpDown.ValueChanged += AddressNumericUpDown_ValueChanged;
            ModificationComboBox.SelectedValueChanged += ModificationComboBox_SelectedValueChanged;
            EKMStartDelayNumericUpDown.ValueChanged += TimeParamsNumericUpDown_ValueChanged;
            RSStartDelayNumericUpDown.ValueChanged += TimeParamsNumericUpDown_ValueChanged;
            ValveDelayNumericUpDown.ValueChanged += TimeParamsNumericUpDown_ValueChanged;
            DriveIntervalNumericUpDown.ValueChanged += TimeParamsNumericUpDown_ValueChanged;
            WaitConfirmTimeNumericUpDown.ValueChanged += TimeParamsNumericUpDown_ValueChanged;
            Inp37StartDelayNumericUpDown.ValueChanged += TimeParamsNumericUpDown_ValueChanged;
            ABOnStartCheckBox.CheckedChanged += ABOnStartCheckBox_CheckedChanged;
            rezJOCKEYCheckBox.CheckedChanged += ABOnStartCheckBox_CheckedChanged;
            hidroPuskOnlyOPH1.CheckedChanged += ABOnStartCheckBox_CheckedChanged;
            puskINput37OnlyOPH1.CheckedChanged += ABOnStartCheckBox_CheckedChanged; 
            InputsDigitTableControl.CellCleared += InputsDigitTableControl_CellCleared;
            InputsDigitTableControl.CellSelected += InputsDigitTableControl_CellSelected;
            // These two calls apply, for the values loaded by UpdateData, the drive labels, the
            // field enabling and the zone write that the subscribed handlers would otherwise only
            // do on the next user change.
            ModificationComboBox_SelectedValueChanged(ModificationComboBox, new EventArgs());
            ControlZoneComboBox_SelectedIndexChanged(ControlZoneComboBox, new EventArgs());

            PelreVikMain.AddUserLogEntry("BUNSForm: показ, адрес " + fulladr.ToString());
        }

        /// <summary>
        /// Открытие окна изменения привязок к зонам
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZonesButton_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("BUNSForm: изменение привязок к зонам");
            ZoneBindingForm zoneform = new ZoneBindingForm();
            // The binding dialog is told which variant is in use by the radio button currently
            // checked, not by the value stored in the row.
            if (H6RadioButton.Checked)
                zoneform.BindMode = DEVICES.PUMP_STATION_6;
            else
                zoneform.BindMode = DEVICES.PUMP_STATION_3;
            zoneform.DescriptionText = "Укажите зоны и условия срабатывания\"БУНС-Н\" по адресу " + ZBUSBase.GetAddressString(fulladr);
            zoneform.A2Address = fulladr;
            // The dialog gets a merged copy of all the data. AcceptChanges makes that copy start
            // with no pending changes, and only a confirmed dialog merges its rows back into
            // bunsdata.
            zoneform.DeviceData.Merge(bunsdata);
            zoneform.DeviceData.AcceptChanges();
            if (zoneform.ShowDialog() == DialogResult.OK)
            {
                bunsdata.Merge(zoneform.DeviceData);
                SetChanges();
                PelreVikMain.AddUserLogEntry("BUNSForm: подтверждение изменения привязок к зонам");
            }
        }

        /// <summary>
        /// Обработка изменения адреса таблице
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddressNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            CfgDataSet.devicesRow devrow = bunsdata.devices.FindByaddress(fulladr);
            if (devrow == null)
                throw new Exception();
            // Keeps the upper seven bytes and replaces the low byte with the field value. For
            // example 0x0000000100000005 with value 12 gives 0x000000010000000C. Only the devices
            // row is re-keyed here. Every other handler then looks its rows up by the new fulladr.
            fulladr = (fulladr & 0xFFFFFFFFFFFFFF00) + (byte)AddressNumericUpDown.Value;
            devrow.address = fulladr;
            SetChanges();
        }

        /// <summary>
        /// Обработка изменения выбора зоны из выпадающего списка
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ControlZoneComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CfgDataSet.ph_bunsRow bunsrow = bunsdata.ph_buns.FindByaddress(fulladr);
            if (bunsrow == null)
                throw new Exception();

            // Index 0 is the ZeroZone item and -1 means nothing is selected; both store zone 0.
            // Any other item is unboxed as ushort, which matches the ushort items built for
            // standalone and concentrator devices.
            if (ControlZoneComboBox.SelectedIndex == 0 || ControlZoneComboBox.SelectedIndex == -1)
                bunsrow.zone = 0;
            else
                bunsrow.zone = (ushort)ControlZoneComboBox.SelectedItem;
            SetChanges();
        }

        /// <summary>
        /// Обработка изменения выбора типа "БУНС-Н6-Е" или "БУНС-Н3-Е"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModificationRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            CfgDataSet.ph_bunsRow bunsrow = bunsdata.ph_buns.FindByaddress(fulladr);
            if (bunsrow == null)
                throw new Exception();

            // CheckedChanged fires on both radio buttons when the choice moves, so this runs
            // twice. Each run acts on the state of H6RadioButton, not on the sender. It is also
            // called directly by UpdateData.
            if (H6RadioButton.Checked)
            {
                bunsrow.modification = ZBUSBase.GetTypeStringByCodeP(DEVICES.PUMP_STATION_6);

                Drive4TextBox.Visible = true;
                Drive5TextBox.Visible = true;
                Drive6TextBox.Visible = true;
                Array enumvalues = Enum.GetValues(typeof(PUMP_STATION_MODE));

                List<PumpStationModeItem> tmpl = new List<PumpStationModeItem>();

                for (int i = 0; i < enumvalues.Length; i++)
                {
                    if ((PUMP_STATION_MODE)enumvalues.GetValue(i) == PUMP_STATION_MODE.PSMODE_HALF_BASE || (PUMP_STATION_MODE)enumvalues.GetValue(i) == PUMP_STATION_MODE.PSMODE_HALF_VALVE_ON_INPUT) continue;
                    tmpl.Add(new PumpStationModeItem((PUMP_STATION_MODE)enumvalues.GetValue(i)));
                }
               
                // Rebinding the list and setting SelectedValue to PSMODE_BASE replaces any earlier
                // mode choice. Once Shown has subscribed
                // ModificationComboBox_SelectedValueChanged, that also rewrites pumpconfig. For
                // that reason UpdateData applies the stored mode only after calling this method.
                ModificationComboBox.DataSource = tmpl;

                ModificationComboBox.DisplayMember = "Text";
                ModificationComboBox.ValueMember = "Mode";
                ModificationComboBox.SelectedValue = PUMP_STATION_MODE.PSMODE_BASE;

                DriveIntervalLabel.Enabled = true;
                DriveIntervalNumericUpDown.Enabled = true;

                foreach (Panel pn in PanelList)
                {
                    Panel pn1 = pn;
                    pn1.Visible = false;
                }
            }
            else
            {
                bunsrow.modification = ZBUSBase.GetTypeStringByCodeP(DEVICES.PUMP_STATION_3);

                Drive4TextBox.Visible = false;
                Drive5TextBox.Visible = false;
                Drive6TextBox.Visible = false;
                Array enumvalues = Enum.GetValues(typeof(PUMP_STATION_MODE));

                List<PumpStationModeItem> tmpl = new List<PumpStationModeItem>();

                for (int i = 0; i < enumvalues.Length; i++)
                {
                    // The H3 list holds only the two HALF modes, the inverse of the H6 filter, and
                    // PSMODE_HALF_BASE is selected by default.
                    if ((PUMP_STATION_MODE)enumvalues.GetValue(i) == PUMP_STATION_MODE.PSMODE_HALF_BASE || (PUMP_STATION_MODE)enumvalues.GetValue(i) == PUMP_STATION_MODE.PSMODE_HALF_VALVE_ON_INPUT) tmpl.Add(new PumpStationModeItem((PUMP_STATION_MODE)enumvalues.GetValue(i)));
                }
                ModificationComboBox.DataSource = tmpl;

                ModificationComboBox.DisplayMember = "Text";
                ModificationComboBox.ValueMember = "Mode";
                ModificationComboBox.SelectedValue = PUMP_STATION_MODE.PSMODE_HALF_BASE;

                DriveIntervalLabel.Enabled = false;
                DriveIntervalNumericUpDown.Enabled = false;

                // Clears cells 14, 15 and 17…28, which are inputs 15, 16 and 18…29, and then shows
                // the panels over the grid. CellSelected clears the same cells again while H3 is
                // chosen.
                InputsDigitTableControl.CellStates[14] = false;
                InputsDigitTableControl.CellStates[15] = false;
                for (int i = 17; i < 29; ++i)
                    InputsDigitTableControl.CellStates[i] = false;

                foreach (Panel pn in PanelList)
                {
                    Panel pn1 = pn;
                    pn1.Visible = true;
                }
            }
            SetChanges();
        }


        /// <summary>
        /// Обработка изменения текста описания
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextTextBox_TextChanged(object sender, EventArgs e)
        {
            // The description goes to two places: Description on the devices row, if there is one,
            // and text on the ph_buns row. A missing ph_buns row throws only after the first part
            // has been written.
            CfgDataSet.devicesRow devrow = bunsdata.devices.FindByaddress(fulladr);
            if (devrow != null)
                devrow.Description = TextTextBox.Text;
            SetChanges();
            CfgDataSet.ph_bunsRow bunsrow = bunsdata.ph_buns.FindByaddress(fulladr);
            if (bunsrow == null)
                throw new Exception();
            bunsrow.text = TextTextBox.Text;
            SetChanges();
        }

        /// <summary>
        /// Выбор модификации насосной станции
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModificationComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            CfgDataSet.ph_bunsRow bunsrow = bunsdata.ph_buns.FindByaddress(fulladr);
            if (bunsrow == null)
                throw new Exception();

            PUMP_STATION_MODE mode = PUMP_STATION_MODE.PSMODE_UNKNOWN;

            // With no selected item the mode stays PSMODE_UNKNOWN, pumpconfig is left as it was,
            // and all six drive labels read "Не задан". The sender must be a ComboBox; Shown
            // passes ModificationComboBox itself.
            if ((sender as ComboBox).SelectedItem != null)
            {
                bunsrow.pumpconfig = ((sender as ComboBox).SelectedItem as PumpStationModeItem).Text;
                mode = ((sender as ComboBox).SelectedItem as PumpStationModeItem).Mode;
            }

            // Sets the role label of each of the six drives for the chosen mode. A mode with no
            // case here leaves the previous labels unchanged. The two HALF modes blank drives 4…6,
            // whose text boxes the H3 branch has already hidden.
            switch (mode)
            {
                case PUMP_STATION_MODE.PSMODE_2MFP_RPN_3VALVES:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Задвижка";
                    Drive4TextBox.Text = "Пр.4: Задвижка";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: Задвижка";
                    break;
                case PUMP_STATION_MODE.PSMODE_3MFP_RFP_JOCKEY_DRENAGE:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Жокей";
                    Drive4TextBox.Text = "Пр.4: Дренаж";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: ОПН";
                    break;
                case PUMP_STATION_MODE.PSMODE_4MFP_RFP_DRENAGE:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: ОПН";
                    Drive4TextBox.Text = "Пр.4: Дренаж";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: ОПН";
                    break;
                case PUMP_STATION_MODE.PSMODE_4MFP_RFP_JOCKEY:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Жокей";
                    Drive4TextBox.Text = "Пр.4: ОПН";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: ОПН";
                    break;
                case PUMP_STATION_MODE.PSMODE_5MFP_RFP:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: ОПН";
                    Drive4TextBox.Text = "Пр.4: ОПН";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: ОПН";
                    break;
                case PUMP_STATION_MODE.PSMODE_ACCUMULATOR_TANK:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Жокей";
                    Drive4TextBox.Text = "Пр.4: Задвижка";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: Компрессор";
                    break;
                case PUMP_STATION_MODE.PSMODE_2OPN_RPN_JOCKEY:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Жокей";
                    Drive4TextBox.Text = "Пр.4: ОПН";
                    Drive5TextBox.Text = "Пр.5: Задвижка";
                    Drive6TextBox.Text = "Пр.6: Задвижка";
                    break;
                case PUMP_STATION_MODE.PSMODE_OPN_RPN_2JOCKEY:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Жокей";
                    Drive4TextBox.Text = "Пр.4: Жокей";
                    Drive5TextBox.Text = "Пр.5: Задвижка";
                    Drive6TextBox.Text = "Пр.6: Задвижка";
                    break;
                case PUMP_STATION_MODE.PSMODE_AIR_DIRECTION:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Жокей";
                    Drive4TextBox.Text = "Пр.4: Дренаж";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: Компрессор";
                    break;
                case PUMP_STATION_MODE.PSMODE_BASE:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Жокей";
                    Drive4TextBox.Text = "Пр.4: Дренаж";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: Компрессор";
                    break;
                case PUMP_STATION_MODE.PSMODE_BUTCHER_PUMP_1:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: ОНД";
                    Drive4TextBox.Text = "Пр.4: Задвижка";
                    Drive5TextBox.Text = "Пр.5: Задвижка";
                    Drive6TextBox.Text = "Пр.6: РНД";
                    break;
                case PUMP_STATION_MODE.PSMODE_BUTCHER_PUMP_2:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: ОНД";
                    Drive4TextBox.Text = "Пр.4: Дренаж";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: РНД";
                    break;
                case PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_1:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: ЦН";
                    Drive4TextBox.Text = "Пр.4: Задвижка";
                    Drive5TextBox.Text = "Пр.5: Задвижка";
                    Drive6TextBox.Text = "Пр.6: ЦН";
                    break;
                case PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_2:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: ЦН";
                    Drive4TextBox.Text = "Пр.4: Дренаж";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: ЦН";
                    break;
                case PUMP_STATION_MODE.PSMODE_CIRCULATION_PUMP_3:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: ЦН";
                    Drive4TextBox.Text = "Пр.4: Дренаж";
                    Drive5TextBox.Text = "Пр.5: ЦН";
                    Drive6TextBox.Text = "Пр.6: ЦН";
                    break;
                case PUMP_STATION_MODE.PSMODE_DRENAGE_TANK_VALVE:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Задвижка";
                    Drive4TextBox.Text = "Пр.4: Дренаж";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: ОПН";
                    break;
                case PUMP_STATION_MODE.PSMODE_OPN2_RPN_JOCKEY_DP2:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Жокей";
                    Drive4TextBox.Text = "Пр.4: Дренаж";
                    Drive5TextBox.Text = "Пр.5: ОПН";
                    Drive6TextBox.Text = "Пр.6: Дренаж";
                    break;
                case PUMP_STATION_MODE.PSMODE_UNKNOWN:
                    Drive1TextBox.Text = "Пр.1: Не задан";
                    Drive2TextBox.Text = "Пр.2: Не задан";
                    Drive3TextBox.Text = "Пр.3: Не задан";
                    Drive4TextBox.Text = "Пр.4: Не задан";
                    Drive5TextBox.Text = "Пр.5: Не задан";
                    Drive6TextBox.Text = "Пр.6: Не задан";
                    break;
                case PUMP_STATION_MODE.PSMODE_VALVE_ON_INPUT:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Жокей";
                    Drive4TextBox.Text = "Пр.4: Дренаж";
                    Drive5TextBox.Text = "Пр.5: Задвижка";
                    Drive6TextBox.Text = "Пр.6: Компрессор";
                    break;
                case PUMP_STATION_MODE.PSMODE_HALF_BASE:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Жокей";
                    Drive4TextBox.Text = "";
                    Drive5TextBox.Text = "";
                    Drive6TextBox.Text = "";
                    break;
                case PUMP_STATION_MODE.PSMODE_HALF_VALVE_ON_INPUT:
                    Drive1TextBox.Text = "Пр.1: ОПН";
                    Drive2TextBox.Text = "Пр.2: РПН";
                    Drive3TextBox.Text = "Пр.3: Задвижка";
                    Drive4TextBox.Text = "";
                    Drive5TextBox.Text = "";
                    Drive6TextBox.Text = "";
                    break;
            }
            // The four valve-on-input or twin-pump modes use the delay after opening the valve.
            // They disable the three start delays for input 37, RS-485 and hydro start; every
            // other mode does the opposite. Only the Enabled state changes, and the stored row
            // values are kept.
            if (mode == PUMP_STATION_MODE.PSMODE_VALVE_ON_INPUT || mode == PUMP_STATION_MODE.PSMODE_2OPN_RPN_JOCKEY 
                                              || mode == PUMP_STATION_MODE.PSMODE_OPN_RPN_2JOCKEY || mode == PUMP_STATION_MODE.PSMODE_HALF_VALVE_ON_INPUT)
            {
                ValveDelayNumericUpDown.Enabled = ValveDelayLabel.Enabled = true;
                Inp37StartDelayNumericUpDown.Enabled = Inp37StartDelayLabel.Enabled = false;
                RSStartDelayNumericUpDown.Enabled = RSStartDelayLabel.Enabled = false;
                EKMStartDelayNumericUpDown.Enabled = EKMStartDelayLabel.Enabled = false;
            }
            else
            {
                ValveDelayNumericUpDown.Enabled = ValveDelayLabel.Enabled = false;
                Inp37StartDelayNumericUpDown.Enabled = Inp37StartDelayLabel.Enabled = true;
                RSStartDelayNumericUpDown.Enabled = RSStartDelayLabel.Enabled = true;
                EKMStartDelayNumericUpDown.Enabled = EKMStartDelayLabel.Enabled = true;
            }

            if (mode == PUMP_STATION_MODE.PSMODE_2OPN_RPN_JOCKEY || mode == PUMP_STATION_MODE.PSMODE_OPN_RPN_2JOCKEY)
            {
                rezJOCKEYCheckBox.Enabled = true;
                rezJOCKEYCheckBox.Visible = true;
            }
            else
            {
                rezJOCKEYCheckBox.Enabled = false;
                rezJOCKEYCheckBox.Visible = false;
            }

            SetChanges();
            PelreVikMain.AddUserLogEntry("BUNSForm: модификация изменена на " + ZBUSBase.GetPSModeString(mode));
        }

        /// <summary>
        /// Shared by the six time fields. The switch picks the column by the control's Name string,
        /// so renaming a control in the designer silently stops its value being stored. Every
        /// field's upper limit is at most 150, so the byte cast keeps the value.
        /// </summary>
        private void TimeParamsNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            CfgDataSet.ph_bunsRow bunsrow = bunsdata.ph_buns.FindByaddress(fulladr);
            if (bunsrow == null)
                throw new Exception();
            NumericUpDown par = sender as NumericUpDown;
            // Example: WaitConfirmTimeNumericUpDown, limited to 10…150, set to 30 stores
            // wait_start_confirm_time = 30.
            switch (par.Name)
            {
                case "Inp37StartDelayNumericUpDown":
                    bunsrow.inp37delay = (byte)Inp37StartDelayNumericUpDown.Value;
                    break;
                case "RSStartDelayNumericUpDown":
                    bunsrow.rsdelay = (byte)RSStartDelayNumericUpDown.Value;
                    break;
                case "EKMStartDelayNumericUpDown":
                    bunsrow.ekmdelay = (byte)EKMStartDelayNumericUpDown.Value;
                    break;
                case "WaitConfirmTimeNumericUpDown":
                    bunsrow.wait_start_confirm_time = (byte)WaitConfirmTimeNumericUpDown.Value;
                    break;
                case "DriveIntervalNumericUpDown":
                    bunsrow.drive_start_interval = (byte)DriveIntervalNumericUpDown.Value;
                    break;
                case "ValveDelayNumericUpDown":
                    bunsrow.delay_after_valve = (byte)ValveDelayNumericUpDown.Value;
                    break;
            }
            SetChanges();
        }

        /// <summary>
        /// Shared by the four check boxes and, like the time handler, matched by control Name.
        /// </summary>
        private void ABOnStartCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CfgDataSet.ph_bunsRow bunsrow = bunsdata.ph_buns.FindByaddress(fulladr);
            if (bunsrow == null)
                throw new Exception();

            CheckBox par = sender as CheckBox;
            switch (par.Name)
            {
                case "ABOnStartCheckBox":
                    bunsrow.gotoab = ABOnStartCheckBox.Checked;
                    break;
                case "rezJOCKEYCheckBox":
                    bunsrow.rezJOCKEY = rezJOCKEYCheckBox.Checked;
                    break;
                case "hidroPuskOnlyOPH1":
                    bunsrow.flagHidroPuskOnly = hidroPuskOnlyOPH1.Checked;
                    break;
                case "puskINput37OnlyOPH1":
                    bunsrow.flagPusk37Only = puskINput37OnlyOPH1.Checked;
                    break;
            }
            SetChanges();
        }

       
        /// <summary>
        /// Обработка отмены выбора ячейки
        /// </summary>
        /// <param name="row">Номер строки снятого выделения</param>
        /// <param name="column">Номер колонки снятого выделения</param>
        /// <param name="value">Значение</param>
        private void InputsDigitTableControl_CellCleared(int row, int column, int value)
        {
            CfgDataSet.ph_bunsRow bunsrow = bunsdata.ph_buns.FindByaddress(fulladr);
            if (bunsrow == null)
                throw new Exception();
            // Rewrites the scheme of every input row from the whole grid, not just from the cell
            // that changed. Input n reads CellStates[n - 1].
            CfgDataSet.buns_inputsRow[] ioRows = bunsrow.Getbuns_inputsRows();
            foreach (CfgDataSet.buns_inputsRow row1 in ioRows)
                row1.scheme = InputsDigitTableControl.CellStates[row1.input - 1] ? "НЗ" : "НР";
            SetChanges();
        }

        /// <summary>
        /// Обработка выбора ячейки пользователем
        /// </summary>
        /// <param name="row">Номер строки выделения</param>
        /// <param name="column">Номер колонки выделения</param>
        /// <param name="value">Значение</param>
        private void InputsDigitTableControl_CellSelected(int row, int column, int value)
        {
            // With the H3 variant, cells 14, 15 and 17…28 are forced back to cleared. value is
            // compared as a 1-based input number: 15, 16 and 18…29 match those indices. A click on
            // one of them returns before anything is written.
            if (H3RadioButton.Checked)
            {
                InputsDigitTableControl.CellStates[14] = false;
                InputsDigitTableControl.CellStates[15] = false;
                for (int i = 17; i < 29; ++i)
                    InputsDigitTableControl.CellStates[i] = false;
                if (value == 15 || value == 16)
                    return;
                if (value > 17 && value < 30)
                    return;
            }
            CfgDataSet.ph_bunsRow bunsrow = bunsdata.ph_buns.FindByaddress(fulladr);
            if (bunsrow == null)
                throw new Exception();
            CfgDataSet.buns_inputsRow[] ioRows = bunsrow.Getbuns_inputsRows();
            foreach (CfgDataSet.buns_inputsRow row1 in ioRows)
                row1.scheme = InputsDigitTableControl.CellStates[row1.input - 1] ? "НЗ" : "НР";
            SetChanges();
        }

        /// <summary>
        /// Обработка нажатия кнопки "ОК"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            // The broadcast list built from the whole dataset is passed to OKBtnClick together
            // with the four network fields. A false result keeps the form open with nothing
            // further done.
            List<uint> broadcastList = new List<uint>();
            MainForm.AllbroadcastListForming(bunsdata, broadcastList);
            if (!OKBtnClick(bunsdata, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, broadcastList, sender, e)) 
                return;          
            CfgDataSet.ph_bunsRow bunsrow = bunsdata.ph_buns.FindByaddress(fulladr);
            // Saving needs a control zone other than 0. Otherwise the form stays open and the rows
            // stay as they are.
            if (bunsrow.zone == 0)
            {
                MessageBox.Show("Не указана зона контроля БУНСа.\r\nНевозможно сохранить данные.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // == удаляем привязки срабатывания устройства к его собственной зоне контроля
            
            CfgDataSet.buns_zonesRow[] zonerows = (CfgDataSet.buns_zonesRow[])bunsdata.buns_zones.Select(string.Format("buns_address={0}", fulladr));
            for (int i = 0; i < zonerows.Length; i++)
                if (zonerows[i].zone == bunsrow.zone)
                    bunsdata.buns_zones.Removebuns_zonesRow(zonerows[i]);
            bunsdata.buns_zones.AcceptChanges();

            // This runs only when a zone other than 0 was set when the form opened and it has now
            // changed. Every VT pair based on the old zone is reset. Pairs on the new zone are
            // reset too, except those whose type is 'НС' or 'Режим не задан'.
            if (curzone != bunsrow.zone && curzone > 0)
            {
                DialogResult dr = MessageBox.Show("Зона контроля БУНСа изменена. Все привязки старой зоны и новой зоны к индикаторам ВТ будут удалены.\nПродолжить ?", "Внимание", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr != DialogResult.OK)
                {
                    return;
                }

                CfgDataSet.vt_pairRow[] pairrow = (CfgDataSet.vt_pairRow[])bunsdata.vt_pair.Select("(pair_base = " + curzone.ToString() + ")");
                foreach (CfgDataSet.vt_pairRow row in pairrow)
                {
                    row.pair_base = 0;
                    row.pair_type = "";
                }
                pairrow = (CfgDataSet.vt_pairRow[])bunsdata.vt_pair.Select("(pair_base = " + bunsrow.zone.ToString() + ") AND (pair_type <> 'НС' AND pair_type <> 'Режим не задан')");
                foreach (CfgDataSet.vt_pairRow row in pairrow)
                {
                    row.pair_base = 0;
                    row.pair_type = "";
                }
            }
            // The device type on the parent devices row follows the radio button, as
            // PUMP_STATION_6 or PUMP_STATION_3.
            if (H6RadioButton.Checked)
            {
                bunsrow.devicesRow.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.PUMP_STATION_6);
            }
            else
            {
                bunsrow.devicesRow.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.PUMP_STATION_3);
            }
            bunsrow.AcceptChanges();
            // Setting DialogResult closes the form when it was shown as a dialog, and the caller
            // then reads DeviceData.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Добавление новой зоны контроля
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddZoneButton_Click(object sender, EventArgs e)
        {
            // The current selection is kept so that it can be restored if no new zone number comes
            // back.
            object sendzone = ControlZoneComboBox.SelectedItem;

            // === проверяем существование главной формы
            if (MainForm.PHWindow == null)
            {
                MessageBox.Show("Ошибка при создании зоны контроля устройства.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // === создаем новую зону и обновляем таблицу существующих зон
            int newzone = MainForm.PHWindow.CreateNewZone();
            // The new zone exists only in the main window's data, so its zones_f table is merged
            // in before the list is rebuilt.
            bunsdata.zones_f.Merge(MainForm.PHWindow.DeviceData.zones_f);


            int n = 0;
            object[] zones;
            if (isindependent || conc_device)
            {
                zones = new object[256];
                for (n = 0; n < 256; n++)
                    zones[n] = (ushort)n;
            }
            else
            {
                // Slot 0 holds 0 and the rest are filled in ascending number order. A zone is
                // skipped if another pump station uses it, or if any ph_mapt row, any ph_amin_io
                // row or any hochiki_io input row refers to it. Skipped zones leave null slots at
                // the end, which stop the copy loop below.
                zones = new object[bunsdata.zones_f.Rows.Count + 1];
                zones[n++] = 0;
                DataRow[] zonerows = bunsdata.zones_f.Select("", "number ASC");
                foreach (CfgDataSet.zones_fRow row in zonerows)
                {
                    CfgDataSet.ph_bunsRow[] phbrows = (CfgDataSet.ph_bunsRow[])bunsdata.ph_buns.Select("(zone = " + row.number.ToString() + ") AND (address <> " + fulladr.ToString() + ")");
                    if (phbrows.Length > 0)
                        continue;
                    CfgDataSet.ph_maptRow[] mptrows = (CfgDataSet.ph_maptRow[])bunsdata.ph_mapt.Select("(zone = " + row.number.ToString() + ")");
                    if (mptrows.Length > 0)
                        continue;
                    CfgDataSet.ph_amin_ioRow[] icrows = (CfgDataSet.ph_amin_ioRow[])bunsdata.ph_amin_io.Select("(zone = " + row.number.ToString() + ") ");
                    if (icrows.Length > 0)
                        continue;
                    CfgDataSet.hochiki_ioRow[] hiorow = (CfgDataSet.hochiki_ioRow[])bunsdata.hochiki_io.Select("(zone = " + row.number.ToString() + ")  AND (isinput = true )");
                    if (hiorow.Length > 0)
                        continue;
                    zones[n++] = row.number;
                }
            }
            ControlZoneComboBox.Items.Clear();

            ControlZoneComboBox.Items.Add(PelreVikMain.ZeroZone);
            n = 1;
            while (n < zones.Length && zones[n] != null)
                ControlZoneComboBox.Items.Add(zones[n++]);

            // FindString starts after index 0, so ZeroZone is passed over, and it matches items
            // whose text begins with the number. Selecting the item fires the zone handler, which
            // stores the new zone in the row.
            if (newzone != 0)
            {
                int index = ControlZoneComboBox.FindString(newzone.ToString(), 0);
                ControlZoneComboBox.SelectedIndex = index;
            }
            else
                ControlZoneComboBox.SelectedItem = sendzone;
        }

        #endregion функции обработки событий формы

        #region функции изменения формы

        /// <summary>
        /// Запрет ввода адреса устройства в диапазоне 1…60 вручную (при вызове из карты фасада)
        /// </summary>
        public void DenyAddressEdit()
        {
            // Only disables the address field. The ValueChanged handler and the DeviceAddress
            // setter still change the address.
            AddressNumericUpDown.Enabled = false;
        }

        /// <summary>
        /// Загрузка данных в форму из таблицы
        /// </summary>
        public void UpdateData()
        {
            // This method expects the ph_buns row for fulladr to exist, as BUNSForm_Shown makes
            // sure before calling it.
            CfgDataSet.ph_bunsRow bunsrow = bunsdata.ph_buns.FindByaddress(fulladr);

            bool ex;
            // For these three flags, a typed DataSet property throws when the column holds DBNull.
            // In that case the catch writes false, so the check-box lines below can read them.
            try
            {
                ex = bunsrow.rezJOCKEY;
            }
            catch (Exception ex1)
            {
                bunsrow.rezJOCKEY = false;
            }
            try
            {
                ex = bunsrow.flagHidroPuskOnly;
            }
            catch (Exception ex1)
            {
                bunsrow.flagHidroPuskOnly = false;
            }
            try
            {
                ex = bunsrow.flagPusk37Only;
            }
            catch (Exception ex1)
            {
                bunsrow.flagPusk37Only = false;
            }

            // Stored values are assigned straight to the NumericUpDown fields, so each must lie in
            // the field's range. For example drive_start_interval must be 4…40, or the assignment
            // throws.
            ValveDelayNumericUpDown.Value = bunsrow.delay_after_valve;
            DriveIntervalNumericUpDown.Value = bunsrow.drive_start_interval;
            EKMStartDelayNumericUpDown.Value = bunsrow.ekmdelay;
            ABOnStartCheckBox.Checked = bunsrow.gotoab;
            rezJOCKEYCheckBox.Checked = bunsrow.rezJOCKEY;
            hidroPuskOnlyOPH1.Checked = bunsrow.flagHidroPuskOnly;
            puskINput37OnlyOPH1.Checked = bunsrow.flagPusk37Only;
            Inp37StartDelayNumericUpDown.Value = bunsrow.inp37delay;
            // Any modification string other than the PUMP_STATION_6 type string is shown as H3.
            if (bunsrow.modification == ZBUSBase.GetTypeStringByCodeP(DEVICES.PUMP_STATION_6))
                H6RadioButton.Checked = true;
            else
                H3RadioButton.Checked = true;
            // The variant is applied first, because it rebinds the mode list and selects a default
            // mode. The stored pumpconfig can only be selected after that.
            ModificationRadioButton_CheckedChanged(this, new EventArgs());
            ModificationComboBox.SelectedValue = ZBUSBase.GetPSModeCode(bunsrow.pumpconfig);
            RSStartDelayNumericUpDown.Value = bunsrow.rsdelay;
            TextTextBox.Text = bunsrow.text;
            WaitConfirmTimeNumericUpDown.Value = bunsrow.wait_start_confirm_time;
            if (bunsrow.zone == 0)
                ControlZoneComboBox.SelectedItem = PelreVikMain.ZeroZone;
            else
                ControlZoneComboBox.SelectedItem = bunsrow.zone;
            // Each stored input marks its own grid cell, at index input - 1, as selected ("НЗ") or
            // cleared.
            CfgDataSet.buns_inputsRow[] ioRows = bunsrow.Getbuns_inputsRows();
            foreach (CfgDataSet.buns_inputsRow row in ioRows)
            {
                if (row.scheme == "НЗ")
                    InputsDigitTableControl.CellSelect(row.input - 1);
                else
                    InputsDigitTableControl.CellClear(row.input - 1);
            }

             // When IsEForm is set, the network fields are shown. The tcp_ip row for this address,
             // which may be null, becomes b_tcp_row and its values are put into the four fields.
             if (IsEForm)
            {
                TcpInterfaceEnabled(true);
                b_tcp_row = bunsdata.tcp_ip.FindByaddress(fulladr);
                SetTcpValue(ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null);
            }
             else
                 TcpInterfaceEnabled(false);

        }

        /// <summary>
        /// Visibility and enabled state of the four network fields and their labels always change
        /// together.
        /// </summary>
        public void TcpInterfaceEnabled(bool enabl)
        {
            e_label2.Visible = enabl;
            e_label3.Visible = enabl;
            e_label4.Visible = enabl;
            e_label5.Visible = enabl;
            ipAddressControl1.Visible = enabl;
            ipMaskrdControl2.Visible = enabl;
            ipMaskrdControl3.Visible = enabl;
            numericUpDown1.Visible = enabl;
            ipAddressControl1.Enabled = enabl;
            ipMaskrdControl2.Enabled = enabl;
            ipMaskrdControl3.Enabled = enabl;
            numericUpDown1.Enabled = enabl;
        }

        /// <summary>
        /// Сброс признака внесения изменений
        /// </summary>
        public void ResetChanges()
        {
            // Removes every trailing asterisk. For example "БУНС-Н: a.cfg*" becomes "БУНС-Н:
            // a.cfg".
            Text = Text.TrimEnd("*".ToCharArray());
        }

        /// <summary>
        /// Признак внесения изменений ставится в заголовке окна
        /// </summary>
        public void SetChanges()
        {
            // Trimming first keeps exactly one asterisk however many times this runs. A standalone
            // form also commits every table of the dataset here, so no pending changes remain for
            // a later Merge or RejectChanges.
            Text = Text.TrimEnd("*".ToCharArray()) + "*";
            if (isindependent)
                bunsdata.AcceptChanges();
        }

        #endregion функции изменения формы

        #region Функции обработки ввода IP Адреса

        /// <summary>
        /// If no tcp_ip row exists for the device yet, a new one is made with address fulladr. It
        /// is filled by Work_Leave before it is added to the table, and it stays in b_tcp_row, so
        /// the other three Leave handlers then take the first branch.
        /// </summary>
        private void ipAddressControl1_Leave(object sender, EventArgs e)
        {
            if (b_tcp_row != null)
            {
                Work_Leave(1, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
            }
            else
            {
                b_tcp_row = bunsdata.tcp_ip.Newtcp_ipRow();
                b_tcp_row.address = fulladr;
                Work_Leave(1, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
                bunsdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
            }
        }

        /// <summary>
        /// Same pattern as the IP address handler, with field index 2.
        /// </summary>
        private void ipMaskrdControl2_Leave(object sender, EventArgs e)
        {
            if (b_tcp_row != null)
            {
                Work_Leave(2, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
            }
            else
            {
                b_tcp_row = bunsdata.tcp_ip.Newtcp_ipRow();
                b_tcp_row.address = fulladr;
                Work_Leave(2, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
                bunsdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
            }
        }

        /// <summary>
        /// Same pattern, with field index 3.
        /// </summary>
        private void ipMaskrdControl3_Leave(object sender, EventArgs e)
        {
            if (b_tcp_row != null)
            {
                Work_Leave(3, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
            }
            else
            {
                b_tcp_row = bunsdata.tcp_ip.Newtcp_ipRow();
                b_tcp_row.address = fulladr;
                Work_Leave(3, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
                bunsdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
            }
        }
        /// <summary>
        /// Same pattern, with field index 4.
        /// </summary>
        private void numericUpDown1_Leave(object sender, EventArgs e)
        {
            if (b_tcp_row != null)
            {
                Work_Leave(4, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
            }
            else
            {
                b_tcp_row = bunsdata.tcp_ip.Newtcp_ipRow();
                b_tcp_row.address = fulladr;
                Work_Leave(4, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
                bunsdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
            }
        }

        /// <summary>
        /// Only this field has an Enter handler, and it hands the same control set to Work_Enter
        /// with index 3.
        /// </summary>
        private void ipMaskrdControl3_Enter(object sender, EventArgs e)
        {
            Work_Enter(3, ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null, sender, e);
        }

        #endregion

        private void BUNSForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            PelreVikMain.AddUserLogEntry("BUNSForm: Закрытие формы");
            // Disposes the form from inside its own closing event, which also writes the two
            // memory log entries in Dispose.
            this.Dispose(true);
        }
    }
}
