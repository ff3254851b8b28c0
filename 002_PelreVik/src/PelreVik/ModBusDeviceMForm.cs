/*
 * Edits two tables for one ModBus device, identified by port, adapter and device address. The
 * state (input) table and the work (output) table each tie a bit (offset) of the device's
 * registers to a fire event and a zone. Each grid row is one bit, and 16 rows make one register.
 * Grid row index i matches the modbus_zone_f_event row with address i+1 and InOut "State" or
 * "Work". Load fills the combo lists, the address and count boxes and both grids from the DataSet
 * in DeviceData, and later edits in boxes, cells and context menus are written straight into its
 * rows. Handlers are detached while code fills cells or boxes, and only boards whose type resolves
 * to PHE_C_PANEL or PHE_E_PANEL get table content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace PelreVik
{
    /// <summary>
    /// Load reads BoardAddress, DeviceAddress, fulladr, Port and DeviceData, so the caller must set
    /// them before the form is shown. The OK and Cancel buttons close the dialog through the
    /// DialogResult values set on them in InitializeComponent.
    /// </summary>
    public class ModBusDeviceMForm : Form
    {
        const int MaxNumRegistersStateEvent = 2; // число регистров, назначенных для событий
        const int MaxNumRegistersWorkEvent = 2;

        /// <summary>
        /// Grid row index from which the event cell becomes read-only after a register is added.
        /// The Opening handler stops adding at MaxStateEvent + 12 = 32 rows, which is two registers
        /// of 16 bits, so only the first 20 bits can take an event.
        /// </summary>
        const int MaxStateEvent = 20;
        /// <summary>
        /// Same role as MaxStateEvent, applied to the work grid: event cells from row index 20 on
        /// become read-only, and adding stops at 32 rows.
        /// </summary>
        const int MaxWorkEvent = 20;

        //Общие контролы
        private ToolStrip toolStrip1;
        private Panel CommonPanel;
        private ImageList SystemImageList;
        //События
        private ContextMenuStrip EditStateEventsContextMenuStrip;
        private ToolStripMenuItem AddStateEventStripMenuItem;
        private ToolStripMenuItem DeleteStateEventStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem ClearEventStripMenuItem;
        //Управление
        private ContextMenuStrip EditWorkEventsContextMenuStrip;
        private ToolStripMenuItem AddWorkEventStripMenuItem;
        private ToolStripMenuItem DeleteWorkEventStripMenuItem;
        private ToolStripMenuItem ClearWorkEventStripMenuItem;
       
        private Panel TablesPanel;
        private Panel AdapterPanel;
        private Panel panel5;
        private Panel panel7;
        private Button CloseButton;
        private Panel panel3;
        private GroupBox ImpactTableGroupBox;
        private Panel panel10;
        private Label label5;
        private CynoVio.EditTextKodeByte ImpactNumRegTextBox;
        private Label label6;
        private CynoVio.EditTextKodeByte ImpactAddressTextBox;
        private GroupBox StateTableGroupBox;
        private Panel panel8;
        private Label label2;
        private CynoVio.EditTextKodeByte StateNumRegTextBox;
        private Label label1;
        private CynoVio.EditTextKodeByte StateAddressTextBox;
        private Panel panel4;
        private ToolStripLabel AddressToolStripLabel;
        private ToolStripLabel PortToolStripLabel;
        private ToolStripSeparator toolStripSeparator1;
        private Button OkButton;
        private TabControl PropTabControl;
        private TabPage StateTableTabPage;
        private Panel panel6;
        private DataGridView StateEventsDataGridView;
        private DataGridViewTextBoxColumn NumRegStateEventColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewComboBoxColumn StateEventsColumn;
        private DataGridViewComboBoxColumn StateEventDeviceColumn;
        private DataGridViewTextBoxColumn StateEventParamColumn;
        private DataGridViewButtonColumn DeviceColumn;
        private TabPage ImpactTableTbPage;
        private DataGridView WorkEventsDataGridView;
        private DataGridViewTextBoxColumn NumRegWorkEventColumn;
        private DataGridViewComboBoxColumn WorkEventsColumn;
        private DataGridViewComboBoxColumn WorkEventDeviceColumn;
        private DataGridViewButtonColumn WorkDeviceColumn;
        private DataGridViewTextBoxColumn WorkEventParamColumn;
        private DataGridViewTextBoxColumn WorkdataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn WorkEventDopColumn;
        private Label help_field;

        /// <summary>
        /// Owns the two context menus and the image list created with it, so disposing it in
        /// Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MODBUS.MODBUSDEVICES type_dev = MODBUS.MODBUSDEVICES.FIRE_ALERT;

        /// <summary>
        /// Written under lock(this) in PropTabControl_SelectedIndexChanged, which compares it with
        /// its previous value to decide whether the help text must change.
        /// </summary>
        public int ind_palel = 0;      // Для вкладок (их активности)
        /// <summary>
        /// Shared by all four address and count boxes. Each Enter handler stores that box's text
        /// here, and the matching TextChanged handler puts it back when the new text fails
        /// validation.
        /// </summary>
        private string tmp="";         // Для хранения в момент редактирования

       
        /// <summary>
        /// Key into the devices table. Load reads the board type from the row found with it.
        /// </summary>
        public ulong BoardAddress=0;
        /// <summary>
        /// Overwritten in Load from the devices row when one exists. Every table handler switches
        /// on the code parsed from this string, so any type other than the two panels leaves the
        /// grids empty, and the menu actions then add, delete or clear nothing in the DataSet.
        /// </summary>
        public string BoardType = "";
        /// <summary>
        /// Appears here only in log text. Every DataSet key and filter uses fulladr instead.
        /// </summary>
        public ulong AdapterAddress=0; // Адрес адаптера к которому подключено устройство
        /// <summary>
        /// Cast to byte in every Find key, so only its low 8 bits count there; for example 257
        /// would look up device 1. The Select filter strings use the full value.
        /// </summary>
        public ulong DeviceAddress=1;   // Адрес самого устройства
        /// <summary>
        /// Part of every key and filter. In the Select filter strings it is placed between single
        /// quotes.
        /// </summary>
        public string Port = "";

        /// <summary>
        /// Adapter part of every modbus_devices, modbus_zone_f_event and modbus_adapter lookup.
        /// </summary>
        public ulong fulladr = 0;
        /// <summary>
        /// Starts with an empty CfgDataSet so bd_data is never null. Load reads only bd_data, so
        /// existing configuration appears only if DeviceData is assigned before the form loads.
        /// </summary>
        public ModBusDeviceMForm(MODBUS.MODBUSDEVICES type)
        {
            type_dev = type;
           
            InitializeComponent();
            bd_data = new CfgDataSet();
            help_field.Text = " Определите соотношение: бит(смещение) состояния устройства сети ModBus, по которому будет сформировано выбранное событие в выбранной зоне";
        }

        /// <summary>
        /// Disposes the designer container, and with it the context menus and image list, before
        /// the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and attaches every handler. The column order fixed here gives the cell
        /// indexes used below. State grid: 0 number, 1 offset, 2 event, 3 parameter, 4 zone. Work
        /// grid: 0 number, 1 event, 2 parameter, 3 zone, 4 offset, 5 note. Both grids forbid user
        /// add and delete, so rows come only from the fill and context-menu code. Reordering
        /// columns here means changing every Cells[n] index in the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModBusDeviceMForm));
            this.toolStrip1 = new ToolStrip();
            this.PortToolStripLabel = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.AddressToolStripLabel = new ToolStripLabel();
            this.CommonPanel = new Panel();
            this.TablesPanel = new Panel();
            this.AdapterPanel = new Panel();
            this.PropTabControl = new TabControl();
            this.StateTableTabPage = new TabPage();
            this.panel6 = new Panel();
            this.StateEventsDataGridView = new DataGridView();
            this.NumRegStateEventColumn = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.StateEventsColumn = new DataGridViewComboBoxColumn();
            this.StateEventParamColumn = new DataGridViewTextBoxColumn();
            this.StateEventDeviceColumn = new DataGridViewComboBoxColumn();
            this.EditStateEventsContextMenuStrip = new ContextMenuStrip(this.components);
            this.AddStateEventStripMenuItem = new ToolStripMenuItem();
            this.DeleteStateEventStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.ClearEventStripMenuItem = new ToolStripMenuItem();
            this.ImpactTableTbPage = new TabPage();
            this.WorkEventsDataGridView = new DataGridView();
            this.NumRegWorkEventColumn = new DataGridViewTextBoxColumn();
            this.WorkEventsColumn = new DataGridViewComboBoxColumn();
            this.WorkEventParamColumn = new DataGridViewTextBoxColumn();
            this.WorkEventDeviceColumn = new DataGridViewComboBoxColumn();
            this.WorkdataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.WorkEventDopColumn = new DataGridViewTextBoxColumn();
            this.EditWorkEventsContextMenuStrip = new ContextMenuStrip(this.components);
            this.AddWorkEventStripMenuItem = new ToolStripMenuItem();
            this.DeleteWorkEventStripMenuItem = new ToolStripMenuItem();
            this.ClearWorkEventStripMenuItem = new ToolStripMenuItem();
            this.panel3 = new Panel();
            this.ImpactTableGroupBox = new GroupBox();
            this.panel10 = new Panel();
            this.label5 = new Label();
            this.ImpactNumRegTextBox = new CynoVio.EditTextKodeByte();
            this.label6 = new Label();
            this.ImpactAddressTextBox = new CynoVio.EditTextKodeByte();
            this.StateTableGroupBox = new GroupBox();
            this.panel8 = new Panel();
            this.label2 = new Label();
            this.StateNumRegTextBox = new CynoVio.EditTextKodeByte();
            this.label1 = new Label();
            this.StateAddressTextBox = new CynoVio.EditTextKodeByte();
            this.panel4 = new Panel();
            this.help_field = new Label();
            this.panel5 = new Panel();
            this.panel7 = new Panel();
            this.OkButton = new Button();
            this.CloseButton = new Button();
            this.DeviceColumn = new DataGridViewButtonColumn();
            this.WorkDeviceColumn = new DataGridViewButtonColumn();
            this.SystemImageList = new ImageList(this.components);
            this.toolStrip1.SuspendLayout();
            this.CommonPanel.SuspendLayout();
            this.TablesPanel.SuspendLayout();
            this.AdapterPanel.SuspendLayout();
            this.PropTabControl.SuspendLayout();
            this.StateTableTabPage.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StateEventsDataGridView)).BeginInit();
            this.EditStateEventsContextMenuStrip.SuspendLayout();
            this.ImpactTableTbPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WorkEventsDataGridView)).BeginInit();
            this.EditWorkEventsContextMenuStrip.SuspendLayout();
            this.panel3.SuspendLayout();
            this.ImpactTableGroupBox.SuspendLayout();
            this.panel10.SuspendLayout();
            this.StateTableGroupBox.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.PortToolStripLabel,
            this.toolStripSeparator1,
            this.AddressToolStripLabel});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(820, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // PortToolStripLabel
            // 
            this.PortToolStripLabel.Name = "PortToolStripLabel";
            this.PortToolStripLabel.Size = new Size(125, 22);
            this.PortToolStripLabel.Text = "Подключение: Порт2";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // AddressToolStripLabel
            // 
            this.AddressToolStripLabel.Name = "AddressToolStripLabel";
            this.AddressToolStripLabel.Size = new Size(116, 22);
            this.AddressToolStripLabel.Text = "Адрес устройства: 1";
            // 
            // CommonPanel
            // 
            this.CommonPanel.Controls.Add(this.TablesPanel);
            this.CommonPanel.Controls.Add(this.panel5);
            this.CommonPanel.Dock = DockStyle.Fill;
            this.CommonPanel.Location = new Point(0, 25);
            this.CommonPanel.Name = "CommonPanel";
            this.CommonPanel.Size = new Size(820, 634);
            this.CommonPanel.TabIndex = 9;
            // 
            // TablesPanel
            // 
            this.TablesPanel.Controls.Add(this.AdapterPanel);
            this.TablesPanel.Dock = DockStyle.Fill;
            this.TablesPanel.Location = new Point(0, 0);
            this.TablesPanel.Name = "TablesPanel";
            this.TablesPanel.Size = new Size(820, 601);
            this.TablesPanel.TabIndex = 11;
            // 
            // AdapterPanel
            // 
            this.AdapterPanel.BorderStyle = BorderStyle.Fixed3D;
            this.AdapterPanel.Controls.Add(this.PropTabControl);
            this.AdapterPanel.Controls.Add(this.panel3);
            this.AdapterPanel.Dock = DockStyle.Fill;
            this.AdapterPanel.Location = new Point(0, 0);
            this.AdapterPanel.Name = "AdapterPanel";
            this.AdapterPanel.Size = new Size(820, 601);
            this.AdapterPanel.TabIndex = 8;
            // 
            // PropTabControl
            // 
            this.PropTabControl.Controls.Add(this.StateTableTabPage);
            this.PropTabControl.Controls.Add(this.ImpactTableTbPage);
            this.PropTabControl.Location = new Point(0, 78);
            this.PropTabControl.Name = "PropTabControl";
            this.PropTabControl.SelectedIndex = 0;
            this.PropTabControl.Size = new Size(816, 519);
            this.PropTabControl.TabIndex = 12;
            this.PropTabControl.SelectedIndexChanged += new EventHandler(this.PropTabControl_SelectedIndexChanged);
            // 
            // StateTableTabPage
            // 
            this.StateTableTabPage.BackColor = SystemColors.Control;
            this.StateTableTabPage.Controls.Add(this.panel6);
            this.StateTableTabPage.Location = new Point(4, 22);
            this.StateTableTabPage.Name = "StateTableTabPage";
            this.StateTableTabPage.Padding = new Padding(3);
            this.StateTableTabPage.Size = new Size(808, 493);
            this.StateTableTabPage.TabIndex = 1;
            this.StateTableTabPage.Text = "Таблица состояния";
            // 
            // panel6
            // 
            this.panel6.BorderStyle = BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.StateEventsDataGridView);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(802, 487);
            this.panel6.TabIndex = 1;
            // 
            // StateEventsDataGridView
            // 
            this.StateEventsDataGridView.AllowUserToAddRows = false;
            this.StateEventsDataGridView.AllowUserToDeleteRows = false;
            this.StateEventsDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.StateEventsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.StateEventsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.StateEventsDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.NumRegStateEventColumn,
            this.dataGridViewTextBoxColumn3,
            this.StateEventsColumn,
            this.StateEventParamColumn,
            this.StateEventDeviceColumn});
            this.StateEventsDataGridView.ContextMenuStrip = this.EditStateEventsContextMenuStrip;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.StateEventsDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.StateEventsDataGridView.Dock = DockStyle.Fill;
            this.StateEventsDataGridView.EnableHeadersVisualStyles = false;
            this.StateEventsDataGridView.Location = new Point(0, 0);
            this.StateEventsDataGridView.MultiSelect = false;
            this.StateEventsDataGridView.Name = "StateEventsDataGridView";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.StateEventsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.StateEventsDataGridView.RowHeadersVisible = false;
            this.StateEventsDataGridView.RowTemplate.Height = 20;
            this.StateEventsDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.StateEventsDataGridView.Size = new Size(798, 483);
            this.StateEventsDataGridView.TabIndex = 4;
            this.StateEventsDataGridView.CellClick += new DataGridViewCellEventHandler(this.StateEventsDataGridView_CellClick);
            this.StateEventsDataGridView.CellLeave += new DataGridViewCellEventHandler(this.StateEventsDataGridView_CellLeave);
            this.StateEventsDataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.StateEventsDataGridView_CellValueChanged);
            // 
            // NumRegStateEventColumn
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.NumRegStateEventColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.NumRegStateEventColumn.HeaderText = " № ";
            this.NumRegStateEventColumn.Name = "NumRegStateEventColumn";
            this.NumRegStateEventColumn.ReadOnly = true;
            this.NumRegStateEventColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn3.FillWeight = 120.603F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Смещение";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // StateEventsColumn
            // 
            this.StateEventsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.StateEventsColumn.FillWeight = 135.3787F;
            this.StateEventsColumn.HeaderText = "Событие";
            this.StateEventsColumn.Name = "StateEventsColumn";
            this.StateEventsColumn.Resizable = DataGridViewTriState.True;
            // 
            // StateEventParamColumn
            // 
            this.StateEventParamColumn.FillWeight = 7.357544F;
            this.StateEventParamColumn.HeaderText = " Параметр ";
            this.StateEventParamColumn.MinimumWidth = 150;
            this.StateEventParamColumn.Name = "StateEventParamColumn";
            this.StateEventParamColumn.ReadOnly = true;
            this.StateEventParamColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.StateEventParamColumn.Width = 150;
            // 
            // StateEventDeviceColumn
            // 
            this.StateEventDeviceColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.StateEventDeviceColumn.FillWeight = 135.3787F;
            this.StateEventDeviceColumn.HeaderText = " № зоны ";
            this.StateEventDeviceColumn.Name = "StateEventDeviceColumn";
            this.StateEventDeviceColumn.Resizable = DataGridViewTriState.True;
            // 
            // EditStateEventsContextMenuStrip
            // 
            this.EditStateEventsContextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.AddStateEventStripMenuItem,
            this.DeleteStateEventStripMenuItem,
            this.ClearEventStripMenuItem});
            this.EditStateEventsContextMenuStrip.Name = "EditItemsContextMenuStrip";
            this.EditStateEventsContextMenuStrip.Size = new Size(177, 76);
            this.EditStateEventsContextMenuStrip.Opening += new CancelEventHandler(this.EditStateEventsContextMenuStrip_Opening);
            // 
            // AddStateEventStripMenuItem
            // 
            this.AddStateEventStripMenuItem.Name = "AddStateEventStripMenuItem";
            this.AddStateEventStripMenuItem.Size = new Size(176, 22);
            this.AddStateEventStripMenuItem.Text = "Добавить регистр";
            this.AddStateEventStripMenuItem.Click += new EventHandler(this.AddStateEventStripMenuItem_Click);
            // 
            // DeleteStateEventStripMenuItem
            // 
            this.DeleteStateEventStripMenuItem.Name = "DeleteStateEventStripMenuItem";
            this.DeleteStateEventStripMenuItem.Size = new Size(176, 22);
            this.DeleteStateEventStripMenuItem.Text = "Удалить регистр";
            this.DeleteStateEventStripMenuItem.Click += new EventHandler(this.DeleteStateEventStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(173, 6);
            // 
            // ClearEventStripMenuItem
            // 
            this.ClearEventStripMenuItem.Name = "ClearEventStripMenuItem";
            this.ClearEventStripMenuItem.Size = new Size(176, 22);
            this.ClearEventStripMenuItem.Text = "Очистить событие";
            this.ClearEventStripMenuItem.Click += new EventHandler(this.ClearEventStripMenuItem_Click);
            // 
            // ImpactTableTbPage
            // 
            this.ImpactTableTbPage.BackColor = SystemColors.Control;
            this.ImpactTableTbPage.Controls.Add(this.WorkEventsDataGridView);
            this.ImpactTableTbPage.Location = new Point(4, 22);
            this.ImpactTableTbPage.Name = "ImpactTableTbPage";
            this.ImpactTableTbPage.Padding = new Padding(3);
            this.ImpactTableTbPage.Size = new Size(808, 493);
            this.ImpactTableTbPage.TabIndex = 3;
            this.ImpactTableTbPage.Text = "Таблица управления";
            // 
            // WorkEventsDataGridView
            // 
            this.WorkEventsDataGridView.AllowUserToAddRows = false;
            this.WorkEventsDataGridView.AllowUserToDeleteRows = false;
            this.WorkEventsDataGridView.AllowUserToResizeRows = false;
            this.WorkEventsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.WorkEventsDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.WorkEventsDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.NumRegWorkEventColumn,
            this.WorkEventsColumn,
            this.WorkEventParamColumn,
            this.WorkEventDeviceColumn,
            this.WorkdataGridViewTextBoxColumn3,
            this.WorkEventDopColumn});
            this.WorkEventsDataGridView.ContextMenuStrip = this.EditWorkEventsContextMenuStrip;
            this.WorkEventsDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.WorkEventsDataGridView.Dock = DockStyle.Fill;
            this.WorkEventsDataGridView.EnableHeadersVisualStyles = false;
            this.WorkEventsDataGridView.Location = new Point(3, 3);
            this.WorkEventsDataGridView.MultiSelect = false;
            this.WorkEventsDataGridView.Name = "WorkEventsDataGridView";
            this.WorkEventsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.WorkEventsDataGridView.RowHeadersVisible = false;
            this.WorkEventsDataGridView.RowTemplate.Height = 20;
            this.WorkEventsDataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.WorkEventsDataGridView.Size = new Size(802, 487);
            this.WorkEventsDataGridView.TabIndex = 4;
            this.WorkEventsDataGridView.CellClick += new DataGridViewCellEventHandler(this.WorkEventsDataGridView_CellClick);
            this.WorkEventsDataGridView.CellValueChanged += new DataGridViewCellEventHandler(this.WorkEventsDataGridView_CellValueChanged);
            // 
            // NumRegWorkEventColumn
            // 
            this.NumRegWorkEventColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.NumRegWorkEventColumn.HeaderText = " № ";
            this.NumRegWorkEventColumn.Name = "NumRegWorkEventColumn";
            this.NumRegWorkEventColumn.ReadOnly = true;
            this.NumRegWorkEventColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // WorkEventsColumn
            // 
            this.WorkEventsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.WorkEventsColumn.FillWeight = 135.3787F;
            this.WorkEventsColumn.HeaderText = "Событие";
            this.WorkEventsColumn.Name = "WorkEventsColumn";
            this.WorkEventsColumn.Resizable = DataGridViewTriState.True;
            // 
            // WorkEventParamColumn
            // 
            this.WorkEventParamColumn.FillWeight = 7.357544F;
            this.WorkEventParamColumn.HeaderText = " Параметр ";
            this.WorkEventParamColumn.MinimumWidth = 150;
            this.WorkEventParamColumn.Name = "WorkEventParamColumn";
            this.WorkEventParamColumn.ReadOnly = true;
            this.WorkEventParamColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.WorkEventParamColumn.Width = 150;
            // 
            // WorkEventDeviceColumn
            // 
            this.WorkEventDeviceColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.WorkEventDeviceColumn.FillWeight = 135.3787F;
            this.WorkEventDeviceColumn.HeaderText = " № зоны ";
            this.WorkEventDeviceColumn.Name = "WorkEventDeviceColumn";
            this.WorkEventDeviceColumn.Resizable = DataGridViewTriState.True;
            // 
            // WorkdataGridViewTextBoxColumn3
            // 
            this.WorkdataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.WorkdataGridViewTextBoxColumn3.FillWeight = 120.603F;
            this.WorkdataGridViewTextBoxColumn3.HeaderText = "Смещение";
            this.WorkdataGridViewTextBoxColumn3.Name = "WorkdataGridViewTextBoxColumn3";
            this.WorkdataGridViewTextBoxColumn3.ReadOnly = true;
            this.WorkdataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // WorkEventDopColumn
            // 
            this.WorkEventDopColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.WorkEventDopColumn.FillWeight = 120.603F;
            this.WorkEventDopColumn.HeaderText = "Примечание";
            this.WorkEventDopColumn.Name = "WorkEventDopColumn";
            this.WorkEventDopColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // EditWorkEventsContextMenuStrip
            // 
            this.EditWorkEventsContextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.AddWorkEventStripMenuItem,
            this.DeleteWorkEventStripMenuItem,
            this.toolStripSeparator5,
            this.ClearWorkEventStripMenuItem});
            this.EditWorkEventsContextMenuStrip.Name = "EditWorkItemsContextMenuStrip";
            this.EditWorkEventsContextMenuStrip.Size = new Size(177, 76);
            this.EditWorkEventsContextMenuStrip.Opening += new CancelEventHandler(this.EditWorkEventsContextMenuStrip_Opening);
            // 
            // AddWorkEventStripMenuItem
            // 
            this.AddWorkEventStripMenuItem.Name = "AddWorkEventStripMenuItem";
            this.AddWorkEventStripMenuItem.Size = new Size(176, 22);
            this.AddWorkEventStripMenuItem.Text = "Добавить регистр";
            this.AddWorkEventStripMenuItem.Click += new EventHandler(this.AddWorkEventStripMenuItem_Click);
            // 
            // DeleteWorkEventStripMenuItem
            // 
            this.DeleteWorkEventStripMenuItem.Name = "DeleteWorkEventStripMenuItem";
            this.DeleteWorkEventStripMenuItem.Size = new Size(176, 22);
            this.DeleteWorkEventStripMenuItem.Text = "Удалить регистр";
            this.DeleteWorkEventStripMenuItem.Click += new EventHandler(this.DeleteWorkEventStripMenuItem_Click);
            // 
            // ClearWorkEventStripMenuItem
            // 
            this.ClearWorkEventStripMenuItem.Name = "ClearWorkEventStripMenuItem";
            this.ClearWorkEventStripMenuItem.Size = new Size(176, 22);
            this.ClearWorkEventStripMenuItem.Text = "Очистить событие";
            this.ClearWorkEventStripMenuItem.Click += new EventHandler(this.ClearWorkEventStripMenuItem_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ImpactTableGroupBox);
            this.panel3.Controls.Add(this.StateTableGroupBox);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(816, 87);
            this.panel3.TabIndex = 11;
            // 
            // ImpactTableGroupBox
            // 
            this.ImpactTableGroupBox.Controls.Add(this.panel10);
            this.ImpactTableGroupBox.Dock = DockStyle.Right;
            this.ImpactTableGroupBox.Location = new Point(444, 0);
            this.ImpactTableGroupBox.Name = "ImpactTableGroupBox";
            this.ImpactTableGroupBox.Size = new Size(372, 55);
            this.ImpactTableGroupBox.TabIndex = 11;
            this.ImpactTableGroupBox.TabStop = false;
            this.ImpactTableGroupBox.Text = "Таблица управления (Выходная таблица)";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.label5);
            this.panel10.Controls.Add(this.ImpactNumRegTextBox);
            this.panel10.Controls.Add(this.label6);
            this.panel10.Controls.Add(this.ImpactAddressTextBox);
            this.panel10.Dock = DockStyle.Right;
            this.panel10.Location = new Point(6, 16);
            this.panel10.Name = "panel10";
            this.panel10.Size = new Size(363, 36);
            this.panel10.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(159, 6);
            this.label5.Name = "label5";
            this.label5.Size = new Size(99, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Кол-во регистров:";
            // 
            // ImpactNumRegTextBox
            // 
            this.ImpactNumRegTextBox.Location = new Point(274, 6);
            this.ImpactNumRegTextBox.Name = "ImpactNumRegTextBox";
            this.ImpactNumRegTextBox.Size = new Size(80, 20);
            this.ImpactNumRegTextBox.TabIndex = 6;
            this.ImpactNumRegTextBox.TextChanged += new EventHandler(this.ImpactNumRegTextBox_TextChanged);
            this.ImpactNumRegTextBox.Enter += new EventHandler(this.ImpactNumRegTextBox_Enter);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(15, 6);
            this.label6.Name = "label6";
            this.label6.Size = new Size(41, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Адрес:";
            // 
            // ImpactAddressTextBox
            // 
            this.ImpactAddressTextBox.Location = new Point(71, 3);
            this.ImpactAddressTextBox.Name = "ImpactAddressTextBox";
            this.ImpactAddressTextBox.Size = new Size(82, 20);
            this.ImpactAddressTextBox.TabIndex = 4;
            this.ImpactAddressTextBox.TextChanged += new EventHandler(this.ImpactAddressTextBox_TextChanged);
            this.ImpactAddressTextBox.Enter += new EventHandler(this.ImpactAddressTextBox_Enter);
            // 
            // StateTableGroupBox
            // 
            this.StateTableGroupBox.Controls.Add(this.panel8);
            this.StateTableGroupBox.Dock = DockStyle.Left;
            this.StateTableGroupBox.Location = new Point(0, 0);
            this.StateTableGroupBox.Name = "StateTableGroupBox";
            this.StateTableGroupBox.Size = new Size(438, 55);
            this.StateTableGroupBox.TabIndex = 9;
            this.StateTableGroupBox.TabStop = false;
            this.StateTableGroupBox.Text = "Таблица состояния (Входная таблица)";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label2);
            this.panel8.Controls.Add(this.StateNumRegTextBox);
            this.panel8.Controls.Add(this.label1);
            this.panel8.Controls.Add(this.StateAddressTextBox);
            this.panel8.Dock = DockStyle.Right;
            this.panel8.Location = new Point(112, 16);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(323, 36);
            this.panel8.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(139, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(99, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Кол-во регистров:";
            // 
            // StateNumRegTextBox
            // 
            this.StateNumRegTextBox.Location = new Point(244, 6);
            this.StateNumRegTextBox.Name = "StateNumRegTextBox";
            this.StateNumRegTextBox.Size = new Size(64, 20);
            this.StateNumRegTextBox.TabIndex = 6;
            this.StateNumRegTextBox.TextChanged += new EventHandler(this.StateNumRegTextBox_TextChanged);
            this.StateNumRegTextBox.Enter += new EventHandler(this.StateNumRegTextBox_Enter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(5, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Адрес:";
            // 
            // StateAddressTextBox
            // 
            this.StateAddressTextBox.Location = new Point(52, 6);
            this.StateAddressTextBox.Name = "StateAddressTextBox";
            this.StateAddressTextBox.Size = new Size(64, 20);
            this.StateAddressTextBox.TabIndex = 4;
            this.StateAddressTextBox.TextChanged += new EventHandler(this.StateAddressTextBox_TextChanged);
            this.StateAddressTextBox.Enter += new EventHandler(this.StateAddressTextBox_Enter);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.help_field);
            this.panel4.Dock = DockStyle.Bottom;
            this.panel4.Location = new Point(0, 55);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(816, 32);
            this.panel4.TabIndex = 0;
            // 
            // help_field
            // 
            this.help_field.AutoSize = true;
            this.help_field.Location = new Point(10, 3);
            this.help_field.Name = "help_field";
            this.help_field.Size = new Size(10, 13);
            this.help_field.TabIndex = 0;
            this.help_field.Text = "-";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Dock = DockStyle.Bottom;
            this.panel5.Location = new Point(0, 601);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(820, 33);
            this.panel5.TabIndex = 10;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.OkButton);
            this.panel7.Controls.Add(this.CloseButton);
            this.panel7.Dock = DockStyle.Right;
            this.panel7.Location = new Point(642, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(178, 33);
            this.panel7.TabIndex = 11;
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = DialogResult.OK;
            this.OkButton.Location = new Point(19, 4);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new Size(75, 23);
            this.OkButton.TabIndex = 11;
            this.OkButton.Text = "ОК";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = DialogResult.Cancel;
            this.CloseButton.Location = new Point(100, 4);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new Size(75, 23);
            this.CloseButton.TabIndex = 10;
            this.CloseButton.Text = "Отмена";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new EventHandler(this.CloseButton_Click);
            // 
            // DeviceColumn
            // 
            this.DeviceColumn.HeaderText = "";
            this.DeviceColumn.Name = "DeviceColumn";
            this.DeviceColumn.Text = "...";
            this.DeviceColumn.Width = 20;
            // 
            // WorkDeviceColumn
            // 
            this.WorkDeviceColumn.HeaderText = "";
            this.WorkDeviceColumn.Name = "WorkDeviceColumn";
            this.WorkDeviceColumn.Text = "...";
            this.WorkDeviceColumn.Width = 20;
            // 
            // SystemImageList
            // 
            this.SystemImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("SystemImageList.ImageStream")));
            this.SystemImageList.TransparentColor = Color.Transparent;
            this.SystemImageList.Images.SetKeyName(0, "APPKP.png");
            this.SystemImageList.Images.SetKeyName(1, "ZeusCB.png");
            // 
            // ModBusDeviceMForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(820, 659);
            this.Controls.Add(this.CommonPanel);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModBusDeviceMForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Параметры таблиц устройства ModBus";
            this.Load += new EventHandler(this.ModBusDeviceForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.CommonPanel.ResumeLayout(false);
            this.TablesPanel.ResumeLayout(false);
            this.AdapterPanel.ResumeLayout(false);
            this.PropTabControl.ResumeLayout(false);
            this.StateTableTabPage.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StateEventsDataGridView)).EndInit();
            this.EditStateEventsContextMenuStrip.ResumeLayout(false);
            this.ImpactTableTbPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WorkEventsDataGridView)).EndInit();
            this.EditWorkEventsContextMenuStrip.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ImpactTableGroupBox.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.StateTableGroupBox.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // DataSet  для работы с данными
        private CfgDataSet bd_data;
        /// <summary>
        /// Hands out and takes the DataSet reference itself, not a copy, so the caller's DataSet is
        /// the one this form edits in place.
        /// </summary>
        public CfgDataSet DeviceData
        {
            get
            {
                return bd_data;
            }
            set
            {
                bd_data = value;

            }
        }

        /// <summary>
        /// Loads the device configuration in a fixed order: detach handlers, fill the combo lists,
        /// fill the address and count boxes, fill both grids, then reattach. The combo lists must
        /// be filled before the grids, because the grid fill looks up zone and event strings in
        /// them.
        /// </summary>
        private void ModBusDeviceForm_Load(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusDeviceForm: открытие формы для устройства ModBus (режим Master)- адрес " +
                                            DeviceAddress.ToString() + ", адаптер " +
                                            AdapterAddress.ToString()+", "+Port);
            // The designer attached these handlers. They are removed so that the Text assignments
            // below neither run validation nor log a change or write to the modbus_devices row.
            StateAddressTextBox.Enter -= StateAddressTextBox_Enter;
            StateAddressTextBox.TextChanged -= StateAddressTextBox_TextChanged;

            StateNumRegTextBox.Enter -= StateNumRegTextBox_Enter;
            StateNumRegTextBox.TextChanged -= StateNumRegTextBox_TextChanged;

            ImpactAddressTextBox.Enter -= ImpactAddressTextBox_Enter;
            ImpactAddressTextBox.TextChanged -= ImpactAddressTextBox_TextChanged;

            ImpactNumRegTextBox.Enter -= ImpactNumRegTextBox_Enter;
            ImpactNumRegTextBox.TextChanged -= ImpactNumRegTextBox_TextChanged;

            // Same for both grids. Otherwise CellValueChanged would try to write every cell the
            // fill sets back into the DataSet.
            StateEventsDataGridView.CellClick -= new DataGridViewCellEventHandler(StateEventsDataGridView_CellClick);
            StateEventsDataGridView.CellValueChanged -= new DataGridViewCellEventHandler(StateEventsDataGridView_CellValueChanged);

            WorkEventsDataGridView.CellClick -= new DataGridViewCellEventHandler(WorkEventsDataGridView_CellClick);
            WorkEventsDataGridView.CellValueChanged -= new DataGridViewCellEventHandler(WorkEventsDataGridView_CellValueChanged);

            // Заполняю таблицу состояний
            CfgDataSet.devicesRow device = bd_data.devices.FindByaddress(BoardAddress);
            // With no devices row for BoardAddress, both grids are disabled and BoardType keeps
            // whatever the caller put there.
            if (device == null)
            {
                StateEventsDataGridView.Enabled = false;
                WorkEventsDataGridView.Enabled = false;
            }
            else
            {
                BoardType = device.type;
                // Only the two panel types get event and zone lists. Any other type disables both
                // grids.
                if (ZBUS.DEVICES.PHE_C_PANEL == ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType) ||
                    ZBUS.DEVICES.PHE_E_PANEL == ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
                {
                    // ПКФ

                    Array events = Enum.GetValues(typeof(ZBUS.FIRE_EVENTABLE_ADAPTER));
                    for (int i = 0; i < events.Length; i++)
                    {
                        // Each FIRE_EVENTABLE_ADAPTER value is cast to NOTICES by its numeric
                        // value to get its display string. The first value added becomes Items[0],
                        // the value that Clear resets a row to and that IsAllCellNotEmpty looks
                        // for.
                        StateEventsColumn.Items.Add(ZBUS.ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)events.GetValue(i)));
                        WorkEventsColumn.Items.Add(ZBUS.ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)events.GetValue(i)));                       
                    }

                    // Запрашиваю зоны из БД
                    CfgDataSet.zones_fRow[] dataRows = (CfgDataSet.zones_fRow[])bd_data.zones_f.Select();
                    foreach (CfgDataSet.zones_fRow zone in dataRows)
                    {
                        // Label format is "Зона <number> <text>". Elsewhere the zone number is
                        // recovered by splitting on spaces and parsing word 1, so this format and
                        // that parsing must change together.
                        StateEventDeviceColumn.Items.Add(String.Format("Зона {0} {1}", zone.number.ToString(), zone.text));
                        WorkEventDeviceColumn.Items.Add(String.Format("Зона {0} {1}", zone.number.ToString(), zone.text));
                    }

                    // Grids are enabled only when at least one zone exists. With no zones, their
                    // Enabled state is left as it was.
                    if (dataRows != null)
                        if (dataRows.Length > 0)
                        {
                            StateEventsDataGridView.Enabled = true;
                            WorkEventsDataGridView.Enabled = true;
                        }
                }
                else
                {
                    StateEventsDataGridView.Enabled = false;
                    WorkEventsDataGridView.Enabled = false;

                }

            }
     
            // Заполнение полей управления

            CfgDataSet.modbus_devicesRow dev = bd_data.modbus_devices.FindByaddressadapter_addressport((byte)DeviceAddress, fulladr, Port);
            // The modbus_devices row is found by device address, fulladr and Port. Without it the
            // boxes are cleared, and later address edits have no row to update.
            if (dev != null)
            {
                PortToolStripLabel.Text = "Подключение: "+Port;
                AddressToolStripLabel.Text=  "Адрес устройства в сети: "+ DeviceAddress.ToString();

                StateAddressTextBox.Text = dev.state_address_table.ToString();
                StateNumRegTextBox.Text = dev.state_numreg_table.ToString();

                ImpactAddressTextBox.Text = dev.impact_address_table.ToString();
                ImpactNumRegTextBox.Text = dev.impact_numreg_table.ToString();
            }
            else
            {
                PortToolStripLabel.Text = "Подключение: порт не определен";
                AddressToolStripLabel.Text = "Адрес устройства в сети: не определен";
                this.Icon = null;

                StateAddressTextBox.Text = "";
                StateNumRegTextBox.Text = "";

                ImpactAddressTextBox.Text = "";
                ImpactNumRegTextBox.Text = "";
             }
            // The count boxes are never typed into. They show the grid row count, set by the fill
            // and the add and delete code.
            StateNumRegTextBox.Enabled = false;
            ImpactNumRegTextBox.Enabled = false;

            // Runs while handlers are detached, so the count boxes and cells set by the fill
            // change nothing in the DataSet.
            FillStateEventTable();
            FillWorkEventTable();

            // Each handler is added once, matching the single removal above. Adding one twice
            // would run that write-back twice per edit.
            StateAddressTextBox.Enter += new EventHandler(StateAddressTextBox_Enter);
            StateAddressTextBox.TextChanged += new EventHandler(StateAddressTextBox_TextChanged);


            StateNumRegTextBox.Enter += new EventHandler(StateNumRegTextBox_Enter);
            StateNumRegTextBox.TextChanged += new EventHandler(StateNumRegTextBox_TextChanged);
 
            ImpactAddressTextBox.Enter += new EventHandler(ImpactAddressTextBox_Enter);
            ImpactAddressTextBox.TextChanged += new EventHandler(ImpactAddressTextBox_TextChanged);

            ImpactNumRegTextBox.Enter += new EventHandler(ImpactNumRegTextBox_Enter);
            ImpactNumRegTextBox.TextChanged += new EventHandler(ImpactNumRegTextBox_TextChanged);

            StateEventsDataGridView.CellClick += new DataGridViewCellEventHandler(StateEventsDataGridView_CellClick);
            StateEventsDataGridView.CellValueChanged += new DataGridViewCellEventHandler(StateEventsDataGridView_CellValueChanged);

            WorkEventsDataGridView.CellClick += new DataGridViewCellEventHandler(WorkEventsDataGridView_CellClick);
            WorkEventsDataGridView.CellValueChanged += new DataGridViewCellEventHandler(WorkEventsDataGridView_CellValueChanged);


        }

        /// <summary>
        /// Only logs. DialogResult.OK on the button closes the form, and all edits are already in
        /// DeviceData.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusDeviceForm: закрытие окна параметров устройства ModBus с сохранением изменений");
 
        }

        /// <summary>
        /// Only logs. Nothing in this form undoes edits already written into DeviceData when Cancel
        /// closes it.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusDeviceForm: закрытие окна параметров устройства ModBus без сохранения изменений");
        }

        // ----- Работа с полями управления -----
        private void StateAddressTextBox_Enter(object sender, EventArgs e)
        {
            // Saves the text before editing so an invalid entry can be reverted. The next box
            // entered overwrites tmp with its own text.
            tmp = StateAddressTextBox.Text;
        }
        /// <summary>
        /// Validates the state table address and stores it in the modbus_devices row. The text must
        /// be digits only and between 1 and 65535. For example "0" or "70000" reverts to the text
        /// saved on Enter, "12a" fails the character check, and an empty box is replaced by "1".
        /// </summary>
        private void StateAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменение адреса таблицы состояния для ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            ulong val =1;
            try
            {
                // Rejects signs, spaces and separators before ulong.Parse sees the text.
                for (int i = 0; i < StateAddressTextBox.Text.Length; i++)
                    if (StateAddressTextBox.Text[i] < '0' || StateAddressTextBox.Text[i] > '9')
                        throw new FormatException();

                // Assigning "1" raises TextChanged again. That nested call validates and stores 1,
                // then this call continues with val = 1 and stores 1 as well.
                if (StateAddressTextBox.Text.Length == 0)
                {
                    val = 1;
                    StateAddressTextBox.Text = val.ToString();
                }
                else
                    val = ulong.Parse(StateAddressTextBox.Text);

                // The 1..65535 range keeps the ushort cast below exact.
                if (val < 1 || val > 65535)
                    throw new FormatException();

            }
            catch (FormatException)
            {
                // Restores the text saved on Enter. Setting Text re-enters this handler with the
                // old value. The saved text may be empty (no device row), so it is not required
                // to parse.
                ulong.TryParse(tmp, out val);
                StateAddressTextBox.Text = tmp;
                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Введено некорректное значение адреса таблицы состояния для ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port); 
                return;
            }
            // Updates only an existing row. Without a modbus_devices row for this key, the value
            // passes validation but is not stored.
            CfgDataSet.modbus_devicesRow row = DeviceData.modbus_devices.FindByaddressadapter_addressport((byte)DeviceAddress, fulladr, Port);
            if (row != null)
            {
                row.state_address_table = (ushort)val;
                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменен адрес таблицы состояния для ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            }
        }

        private void StateNumRegTextBox_Enter(object sender, EventArgs e)
        {
            // Saves the count text for the revert path in StateNumRegTextBox_TextChanged.
            tmp = StateNumRegTextBox.Text;
        }

        /// <summary>
        /// The box is disabled in Load, so it changes only when code sets it to the state grid row
        /// count. This handler copies that count into state_numreg_table. Unlike the address boxes,
        /// 0 is allowed, and an empty box becomes "0".
        /// </summary>
        private void StateNumRegTextBox_TextChanged(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменение кол-ва регистров таблицы состояния для ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            ulong val =0;
            try
            {
                for (int i = 0; i < StateNumRegTextBox.Text.Length; i++)
                    if (StateNumRegTextBox.Text[i] < '0' || StateNumRegTextBox.Text[i] > '9')
                        throw new FormatException();
                if (StateNumRegTextBox.Text.Length == 0)
                {
                    val = 0;
                    StateNumRegTextBox.Text = val.ToString();
                }
                else
                    val = ulong.Parse(StateNumRegTextBox.Text);
                // Upper bound only, so 0..65535 passes. For example, a grid of 32 rows stores 32.
                if (val > 0xFFFF) throw new FormatException();
            }
            catch (FormatException)
            {
                val = ulong.Parse(tmp);
                StateNumRegTextBox.Text = tmp;
                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Введено некорректное значение кол-ва регистров таблицы состояния для ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
                return;
            }
            // Same key as the address handlers. With no modbus_devices row, the count is shown but
            // not stored.
            CfgDataSet.modbus_devicesRow row = DeviceData.modbus_devices.FindByaddressadapter_addressport((byte)DeviceAddress, fulladr, Port);
            if (row != null)
            {
                row.state_numreg_table = (ushort)val;
                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменено число регистров для таблица состояния ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            }
        }
        // ---
        private void ImpactAddressTextBox_Enter(object sender, EventArgs e)
        {
            // Saves the text for the revert path in ImpactAddressTextBox_TextChanged.
            tmp = ImpactAddressTextBox.Text;
        }
        /// <summary>
        /// Same rules as the state address: digits only, 1 to 65535, an empty box becomes "1", and
        /// invalid text reverts to tmp. The result goes to impact_address_table.
        /// </summary>
        private void ImpactAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменение адреса таблицы управления для ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            ulong val =1;
            try
            {
                for (int i = 0; i < ImpactAddressTextBox.Text.Length; i++)
                    if (ImpactAddressTextBox.Text[i] < '0' || ImpactAddressTextBox.Text[i] > '9')
                        throw new FormatException();
                if (ImpactAddressTextBox.Text.Length == 0)
                {
                    val = 1;
                    ImpactAddressTextBox.Text = val.ToString();
                }
                else
                    val = ulong.Parse(ImpactAddressTextBox.Text);
                if (val < 1 || val > 65535) throw new FormatException();

            }
            catch (FormatException)
            {
                ulong.TryParse(tmp, out val);
                ImpactAddressTextBox.Text = tmp;
                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Введено некорректное значение адреса таблицы управления для ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
                return;
            }
            // Stores only into an existing modbus_devices row for this device, fulladr and Port.
            CfgDataSet.modbus_devicesRow row = DeviceData.modbus_devices.FindByaddressadapter_addressport((byte)DeviceAddress, fulladr, Port);
            if (row != null)
            {
                row.impact_address_table = (ushort)val;
                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменен адрес таблицы управления для ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            }
        }

        private void ImpactNumRegTextBox_Enter(object sender, EventArgs e)
        {
            // Saves the text for the revert path in ImpactNumRegTextBox_TextChanged.
            tmp = ImpactNumRegTextBox.Text;
        }

        /// <summary>
        /// Copies the work grid row count, set by code, into impact_numreg_table, with the same
        /// 0..65535 rule as the state count box.
        /// </summary>
        private void ImpactNumRegTextBox_TextChanged(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменение кол-ва регистров таблицы управления для ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            ulong val =0;
            try
            {
                for (int i = 0; i < ImpactNumRegTextBox.Text.Length; i++)
                    if (ImpactNumRegTextBox.Text[i] < '0' || ImpactNumRegTextBox.Text[i] > '9')
                        throw new FormatException();

                if (ImpactNumRegTextBox.Text.Length == 0)
                {
                    val = 0;
                    ImpactNumRegTextBox.Text = val.ToString();
                }
                else
                    val = ulong.Parse(ImpactNumRegTextBox.Text);

                if (val > 0xFFFF) throw new FormatException();
            }
            catch (FormatException)
            {
                val = ulong.Parse(tmp);
                ImpactNumRegTextBox.Text = tmp;
                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Введено некорректное значение кол-ва регистров таблицы управления для ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
                return;
            }
            CfgDataSet.modbus_devicesRow row = DeviceData.modbus_devices.FindByaddressadapter_addressport((byte)DeviceAddress, fulladr, Port);
            if (row != null)
            {
                row.impact_numreg_table = (ushort)val;
                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменено кол-во регистров таблицы управления для ModBus устройства - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            }
        }
       
        //---	ИНТЕРФЕЙС

        public bool IsAllCellNotEmpty(String InOut)
        {
            // Returns false at the first row whose event cell still shows Items[0] of its event
            // list, the value Clear resets to. An empty grid returns true. Every event cell must
            // hold a value, which the fill and add code ensure. The Opening handlers use the
            // result to allow a new register only when every existing bit has an event chosen.
            bool result = true;
            // Exactly "State" checks column 2 of the state grid. Any other string checks column 1
            // of the work grid.
            if (InOut == "State")
            {
                for (int i = 0; i < StateEventsDataGridView.RowCount; i++)
                {
                    if (StateEventsDataGridView.Rows[i].Cells[2].Value.ToString() == (StateEventsColumn.Items[0]).ToString())
                    {
                        result = false;
                        break;
                    }
                    
                }
            }
            else
                for (int i = 0; i < WorkEventsDataGridView.RowCount; i++)
                {
                    if(WorkEventsDataGridView.Rows[i].Cells[1].Value.ToString() == (WorkEventsColumn.Items[0]).ToString())
                    {
                        result = false;
                        break;
                    }

                }

            return result;
        }

		//
		// Обработчики и таблица событий состояний устройства
		// 

        private void FillStateEventTable()
        {
            // Builds the state grid from modbus_zone_f_event rows with InOut "State" for this
            // device, adapter and port. Rows are made for whole registers up to the highest stored
            // address. A stored row fills the event and zone cells of the grid row whose 1-based
            // number equals its address; other grid rows show Items[0] and an empty zone.
            int i, j, n, k;
            // Color for alternating registers. It flips at each register start, so register 1 is
            // MintCream, register 2 the default color, register 3 MintCream again.
            Color rowColor = StateEventsDataGridView.RowsDefaultCellStyle.BackColor;

            // Board types other than the two panels leave the grid empty.
            switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
            {
                
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:
                    //Получение всех событий устройства
                    string sel_string = String.Format("(modbus_device_address = {0}) AND (adapter_address ={1})  AND (port = '{2}') AND (InOut='State')", DeviceAddress, fulladr, Port);
                    // Sorted by address so the last element holds the highest address, which sets
                    // the grid size.
                    CfgDataSet.modbus_zone_f_eventRow[] rows = (CfgDataSet.modbus_zone_f_eventRow[])bd_data.modbus_zone_f_event.Select(sel_string, "address ASC");


                    // With no stored rows, the grid stays empty and the count box keeps the value
                    // read from the modbus_devices row.
                    if (rows.Length == 0)
                        return;

                    // n is the number of 16-bit registers, rounded up. Highest address 20 gives
                    // 20/16 = 1, then 16 < 20 makes n = 2, so 32 rows. Highest address 16 gives n
                    // = 1 exactly, so 16 rows.
                    n = (int)rows[rows.Length-1].address / 16;
                    if (n * 16 < (int)rows[rows.Length - 1].address)
                        n += 1;
                    // The box receives the number of bit rows, n*16, not the register count,
                    // matching what the add and delete handlers write.
                    StateNumRegTextBox.Text = (n*16).ToString();
                    // k is the offset 1..16 within the current register. It is reset before the
                    // increment on every 16th row.
                    k = 0;
                    for (i = 0; i < n*16; i++)
                    {
                        if (k == 16)
                            k = 0;
                        k++;

                        // Добавляю новую строку
                        StateEventsDataGridView.Rows.Add();
                        // The register number is i/16 + 1, and the bracket holds the 1-based row
                        // number, which is also the stored address. For example, i = 17 shows
                        // "Регистр 2" and "Смещение 2 [18]".
                        StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[0].Value = "Регистр " + ((i / 16) + 1).ToString();
                        StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[1].Value = "Смещение " + k.ToString() + "  [" + StateEventsDataGridView.RowCount.ToString()+"]";
                        // At the first offset of each register, the color switches between
                        // MintCream and the grid default.
                        if (k == 1)
                        {
                            if (rowColor == Color.MintCream)
                                rowColor = StateEventsDataGridView.RowsDefaultCellStyle.BackColor;
                            else
                                rowColor = Color.MintCream;
                        }
                        StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].DefaultCellStyle.BackColor = rowColor;
                        // pr records whether this grid row's stored row has been found. Until then
                        // each non-matching stored row sets the cells to Items[0] and an empty
                        // zone. A match overwrites them, and later rows leave them alone.
                        bool pr = false;
                        foreach (CfgDataSet.modbus_zone_f_eventRow dataRow in rows)
                        {
                           // RowCount is the 1-based number of the row just added, so this
                           // compares it with the stored address.
                           if((long)(dataRow.address) == StateEventsDataGridView.RowCount)
                           {
                                // Starts empty. The loop below searches the zone list from the end
                                // for the label whose second word equals zone_number, and the cell
                                // stays empty if none matches.
                                StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[4].Value = "";
                                //Зона
                                for (j = StateEventDeviceColumn.Items.Count - 1; j >= 0; j--)
                                {
                                    string[] buffer = StateEventDeviceColumn.Items[j].ToString().Split(" ".ToCharArray());
                                    ushort num = 0;
                                    if (buffer != null && buffer.Length > 1)
                                        num = ushort.Parse(buffer[1]);
                                    if (dataRow.zone_number == num)
                                    {
                                        StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[4].Value = StateEventDeviceColumn.Items[j].ToString();
                                        break;
                                    }
                                }
                                //Событие
                                for (j = StateEventsColumn.Items.Count - 1; j > 0; j--)
                                {
                                    if (dataRow.event_type == StateEventsColumn.Items[j].ToString())
                                    {
                                        break;
                                    }
                                }
                                // The event search stops at index 1. When no label from there up
                                // equals event_type, j ends at 0 and Items[0] is shown.
                                StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[2].Value = StateEventsColumn.Items[j].ToString(); 
                                pr = true;
                            }
                           if (!pr)
                           {
                               StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[4].Value ="";
                               StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[2].Value =(StateEventsColumn.Items[0]).ToString();
                           }
                        }
                    }
                    break;

            }
        }

		//
		// Обработчики и таблица управления устройства
		// 
		private void FillWorkEventTable()
        {
            // Builds the work grid from rows with InOut "Work", using the same register count,
            // offset numbering, matching and color alternation as FillStateEventTable. Its column
            // layout differs: event in cell 1, zone in cell 3, offset text in cell 4 and the
            // stored Description in cell 5.
            int i, j, n, k;
            Color rowColor = WorkEventsDataGridView.RowsDefaultCellStyle.BackColor;
           
            switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
            {
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:
                    //Получение всех событий устройства
                    string sel_string = String.Format("(modbus_device_address = {0}) AND (adapter_address ={1})  AND (port = '{2}') AND (InOut='Work')", DeviceAddress, fulladr, Port);
                    CfgDataSet.modbus_zone_f_eventRow[] rows = (CfgDataSet.modbus_zone_f_eventRow[])bd_data.modbus_zone_f_event.Select(sel_string, "address ASC");

                    if (rows.Length == 0)
                        return;

                    // Same rounding as the state table. For example, highest address 33 gives
                    // 33/16 = 2, then 32 < 33 makes n = 3, so 48 rows.
                    n = (int)rows[rows.Length - 1].address / 16;
                    if (n * 16 < (int)rows[rows.Length - 1].address)
                        n += 1;
                    // Holds the bit row count, n*16, set while handlers are detached.
                    ImpactNumRegTextBox.Text = (n * 16).ToString();
                    k = 0;
                    for (i = 0; i < n*16; i++)
                    {
                        if (k == 16)
                            k = 0;
                        k++;


                        // Добавляю новую строку
                        WorkEventsDataGridView.Rows.Add();
                        WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[0].Value = "Регистр " + ((i / 16) + 1).ToString();
                        // In the work grid the offset text goes to cell 4, after the zone column.
                        WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[4].Value = "Смещение " + k.ToString() + "  [" + WorkEventsDataGridView.RowCount.ToString()+"]";
                        if (k == 1)
                        {
                            if (rowColor == Color.MintCream)
                                rowColor = WorkEventsDataGridView.RowsDefaultCellStyle.BackColor;
                            else
                                rowColor = Color.MintCream;
                        }
                        WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].DefaultCellStyle.BackColor = rowColor;
                        bool pr = false;
                        foreach (CfgDataSet.modbus_zone_f_eventRow dataRow in rows)
                        {
                            if ((long)(dataRow.address) == WorkEventsDataGridView.RowCount)
                            {
                                // Only rows with a matching stored row get a note. Other rows
                                // leave cell 5 empty.
                                WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[5].Value = dataRow.Description;
                                WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[3].Value = "";
                                //Зона
                                for (j = WorkEventDeviceColumn.Items.Count - 1; j >= 0; j--)
                                {
                                    string[] buffer = WorkEventDeviceColumn.Items[j].ToString().Split(" ".ToCharArray());
                                    ushort num = 0;
                                    if (buffer != null && buffer.Length > 1)
                                        num = ushort.Parse(buffer[1]);
                                    if (dataRow.zone_number == num)
                                    {
                                        WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[3].Value = WorkEventDeviceColumn.Items[j].ToString();
                                        break;
                                    }
                                }
                                //Событие
                                for (j = WorkEventsColumn.Items.Count - 1; j > 0; j--)
                                {
                                    if (dataRow.event_type == WorkEventsColumn.Items[j].ToString())
                                    {
                                        break;
                                    }
                                }
                                // Falls back to Items[0] when no label from index 1 up equals
                                // event_type.
                                WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[1].Value = WorkEventsColumn.Items[j].ToString();
                                 pr = true;
                            }
                            if (!pr)
                            {
                                WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[3].Value = "";
                                WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[1].Value = WorkEventsColumn.Items[0].ToString();
                            }
                        }
                       
                    }
                    break;

            }
        }
        //
        // Обработчики контекстного меню
        //
      
		//
		// Обработчики и таблица событий состояний устройства
		// 

/*******************  ПРИ ФОРМИРОВАНИИ КОНТЕКСТНОГО МЕНЮ   ******************/
        private void EditStateEventsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // 20 - максимальное кол-во записей
            if (StateEventsDataGridView.RowCount >= MaxStateEvent + 12)
                {
                    // At 32 rows (MaxStateEvent + 12) adding is blocked, and the message box
                    // appears every time the menu opens.
                    AddStateEventStripMenuItem.Enabled = false;
                    MessageBox.Show("Достигнут лимит событий для одного устройства (20) . Добавление регистров невозможно, в регистрах со смещением > 20 запрещен выбор события", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);   
                }
                else
                {
                    // Below the limit, a new register is allowed only when every existing row has
                    // an event other than Items[0]. An empty grid always allows it.
                    if (IsAllCellNotEmpty("State"))
                        AddStateEventStripMenuItem.Enabled = true;
                    else
                        AddStateEventStripMenuItem.Enabled = false;
                }

            // Delete and Clear need at least one row.
            if (StateEventsDataGridView.RowCount == 0)
            {
                DeleteStateEventStripMenuItem.Enabled = false;
                ClearEventStripMenuItem.Enabled = false;
            }
            else
            {
                DeleteStateEventStripMenuItem.Enabled = true;
                ClearEventStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Appends one register: 16 grid rows, each with a new modbus_zone_f_event row. The rows
        /// get InOut "State", addresses RowCount+1 onward, the first zone in the list and the
        /// NO_NOTICES event string.
        /// </summary>
        private void AddStateEventStripMenuItem_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusDeviceMForm: Добавление нового регистра в таблицу состояния устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            // Without zones no row can get a zone number, so nothing is added and the grid
            // handlers stay attached.
            if (StateEventDeviceColumn == null ||
                StateEventDeviceColumn.Items == null ||
                StateEventDeviceColumn.Items.Count == 0)
            {
                MessageBox.Show("В системе не задано ни одной зоны. Регистры добавляться не будут", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {

                //Параметры в пределах возможного
               StateEventsDataGridView.CellClick -= new DataGridViewCellEventHandler(StateEventsDataGridView_CellClick);
               StateEventsDataGridView.CellValueChanged -= new DataGridViewCellEventHandler(StateEventsDataGridView_CellValueChanged);
                

                // The new register takes the opposite color to the last row: MintCream if the grid
                // is empty or the last row has the default color, otherwise the default.
                Color rowColor = StateEventsDataGridView.RowsDefaultCellStyle.BackColor;
                if (StateEventsDataGridView.RowCount == 0 || StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].DefaultCellStyle.BackColor == rowColor)
                    rowColor = Color.MintCream;
                // The loop below runs only for the two panel types. Other types add no rows but
                // still get the read-only pass and reattached handlers.
                switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
                {
                    case ZBUS.DEVICES.PHE_C_PANEL:
                    case ZBUS.DEVICES.PHE_E_PANEL:

                        for (int i = 0; i < 16; i++)
                        {
                            int j;
                            // Обновляем источник данных
                            CfgDataSet.modbus_zone_f_eventRow row = bd_data.modbus_zone_f_event.Newmodbus_zone_f_eventRow();
                            // The address follows the grid. With 16 rows already present, the new
                            // rows get addresses 17 to 32.
                            row.address = (ulong)StateEventsDataGridView.RowCount + 1;
                            row.modbus_device_address = (byte)DeviceAddress;
                            row.adapter_address = fulladr;
                            row.port =Port;
                            row.InOut = "State";
                            if (StateEventDeviceColumn != null &&
                                        StateEventDeviceColumn.Items != null &&
                                        StateEventDeviceColumn.Items.Count > 0)
                            {
                                // Defaults to the first zone in the list. Its number is word 1 of
                                // the label.
                                string[] buffer = StateEventDeviceColumn.Items[0].ToString().Split(" ".ToCharArray());
                                row.zone_number = ushort.Parse(buffer[1]);
                            }
                            else
                                row.zone_number = 0;

                            // Every new bit starts with the NO_NOTICES string. The event search
                            // further down shows its label, or Items[0] if no label from index 1
                            // up equals it.
                            row.event_type = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES);
                            bd_data.modbus_zone_f_event.Addmodbus_zone_f_eventRow(row);
                            // AcceptChanges on the table commits every pending change in
                            // modbus_zone_f_event, not only this row, including rows marked
                            // deleted earlier.
                            bd_data.modbus_zone_f_event.AcceptChanges();
                            StateEventsDataGridView.Rows.Add();
                            // The register number is (RowCount-1)/16 + 1. For example, row 17 is
                            // register 2.
                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[0].Value = "Регистр " + (((StateEventsDataGridView.RowCount - 1) / 16) + 1);
                            // ReadOnly is cleared for the assignment and set again, so the offset
                            // cell stays read-only for the user.
                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[1].ReadOnly = false;
                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[1].Value = "Смещение " + (i + 1).ToString() + "  [" + StateEventsDataGridView.RowCount.ToString()+"]";
                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[1].ReadOnly = true;
                            //Зона
                            for (j = StateEventDeviceColumn.Items.Count - 1; j >= 0; j--)
                            {
                                string[] buffer = StateEventDeviceColumn.Items[j].ToString().Split(" ".ToCharArray());
                                ushort num = 0;
                                if (buffer != null && buffer.Length > 1)
                                    num = ushort.Parse(buffer[1]);
                                if (row.zone_number == num)
                                {
                                    // Shows the zone label whose number matches the default zone
                                    // chosen above, searching from the end of the list.
                                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[4].Value = StateEventDeviceColumn.Items[j];
                                    break;
                                }
                            }
                            //Событие
                            for (j = StateEventsColumn.Items.Count - 1; j > 0; j--)
                            {
                                if (row.event_type == StateEventsColumn.Items[j].ToString())
                                {
                                    break;
                                }
                            }
                            // j is 0 here when the NO_NOTICES string is not among the labels from
                            // index 1 up.
                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[2].Value = StateEventsColumn.Items[j];
                            // The same color is used for all 16 rows of the register.
                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].DefaultCellStyle.BackColor = rowColor;
                        }
                        // The grid handlers are still detached, but the box handlers are attached.
                        // This assignment runs StateNumRegTextBox_TextChanged, which stores the
                        // row count, for example 32, into state_numreg_table.
                        StateNumRegTextBox.Text = StateEventsDataGridView.RowCount.ToString();

                        // RowCount/16 is the number of the register just added. For example, 32
                        // rows logs 2.
                        PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Добавлен регистр с номером " + (StateEventsDataGridView.RowCount / 16).ToString() +
                                            " в  таблицу событий устройства ModBus - адрес "+DeviceAddress.ToString()+", адаптер "+AdapterAddress.ToString()+", "+Port);
                        break;
                }
            
                // Rows from index 20 on, that is offset 5 of register 2 onward, get a read-only
                // event cell.
                if (StateEventsDataGridView.RowCount > MaxStateEvent)
                {
                    for (int i = MaxStateEvent; i < StateEventsDataGridView.RowCount; i++)
                    {
                        StateEventsDataGridView.Rows[i].Cells[2].ReadOnly = true;
                    }
                }
          
                // Reattached once each, matching the removal at the start of this branch.
                StateEventsDataGridView.CellClick += new DataGridViewCellEventHandler(StateEventsDataGridView_CellClick);
                StateEventsDataGridView.CellValueChanged += new DataGridViewCellEventHandler(StateEventsDataGridView_CellValueChanged);
            }

        }

        /// <summary>
        /// After confirmation, removes the last 16 grid rows and deletes the stored row for each
        /// one. The fill and add code keep the state grid at a multiple of 16 rows, so this removes
        /// exactly the last register.
        /// </summary>
        private void DeleteStateEventStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Удалить все записи для последнего регистра ?",
                "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            // Logs RowCount/16, the number of the last register, before any row is removed.
            PelreVikMain.AddUserLogEntry("ModBusDeviceMForm(State): Удаление регистра с номером " + (StateEventsDataGridView.RowCount / 16).ToString() +
                                         " из таблицы состояния устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
            {
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:
                    for (int i = 0; i < 16; i++)
                    {

                        // The last grid row's 1-based number is its address. It is looked up
                        // before the row is removed, so each pass handles the next row up.
                        CfgDataSet.modbus_zone_f_eventRow row =bd_data.modbus_zone_f_event.FindByaddressmodbus_device_addressadapter_addressportInOut((ulong)StateEventsDataGridView.RowCount,(byte)DeviceAddress,fulladr,Port,"State");
                        // DataRow.Delete marks the row deleted, or drops it at once if it was
                        // added and not yet accepted.
                        if (row != null)
                            row.Delete();

                        // CellValueChanged stays attached here. Removing rows changes no cell
                        // value, so nothing is written back.
                        StateEventsDataGridView.Rows.RemoveAt(StateEventsDataGridView.RowCount - 1);
                    }
                    // This assignment runs StateNumRegTextBox_TextChanged, which stores the
                    // reduced row count in state_numreg_table.
                    StateNumRegTextBox.Text = StateEventsDataGridView.RowCount.ToString();

                    // (RowCount + 16) / 16 is the number of the removed register. For example, 32
                    // rows down to 16 logs 2.
                    PelreVikMain.AddUserLogEntry("ModBusDeviceMForm(State): Удален регистр с номером " + ((StateEventsDataGridView.RowCount + 16) / 16).ToString() +
                                     " из таблицы состояний устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +AdapterAddress.ToString() + ", " +Port);
                    break;
            }

        }

        
      
        // Очистить значение в текущей строке
        private void ClearEventStripMenuItem_Click(object sender, EventArgs e)
        {
            // Resets the event of the row holding the first selected cell, and returns early when
            // there are no rows or nothing is selected. The stored row, at address RowIndex + 1,
            // keeps its zone number but gets Items[0] as its event. The grid shows Items[0] and an
            // empty zone cell.
            if (StateEventsDataGridView.RowCount == 0 ||
                StateEventsDataGridView.SelectedCells.Count == 0)
                return;

            PelreVikMain.AddUserLogEntry("ModBusDeviceMForm(State): Очистка события в регистре таблицы состояния устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
           // For other board types nothing is reset, and only the count box is refreshed below.
           switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
            {
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:
                    CfgDataSet.modbus_zone_f_eventRow row = bd_data.modbus_zone_f_event.FindByaddressmodbus_device_addressadapter_addressportInOut((ulong)(StateEventsDataGridView.SelectedCells[0].RowIndex + 1),
                                                                                                        (byte)DeviceAddress, fulladr, Port,"State");
                    if (row != null)
                    {
                        // The row is kept with the event reset (its zone must stay a zones_f
                        // number), so a later choice in this row still finds it.
                        row.event_type = StateEventsColumn.Items[0].ToString();
                        // CellValueChanged is detached so the two cell writes below do not go back
                        // into the stored row.
                        StateEventsDataGridView.CellValueChanged -= new DataGridViewCellEventHandler(StateEventsDataGridView_CellValueChanged);

                        StateEventsDataGridView.Rows[StateEventsDataGridView.SelectedCells[0].RowIndex].Cells[4].Value = "";
                        StateEventsDataGridView.Rows[StateEventsDataGridView.SelectedCells[0].RowIndex].Cells[2].Value = StateEventsColumn.Items[0].ToString();

                        StateEventsDataGridView.CellValueChanged += new DataGridViewCellEventHandler(StateEventsDataGridView_CellValueChanged);
                        PelreVikMain.AddUserLogEntry("ModBusDeviceMForm(State): Удалено событие с номером " + (StateEventsDataGridView.SelectedCells[0].RowIndex + 1).ToString() +
                                        " в таблице состояний устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
                    }
                    break;
            }
           // Sets the box to the unchanged row count, since clearing adds or removes no rows.
           StateNumRegTextBox.Text = StateEventsDataGridView.RowCount.ToString();
        }
        //Изменение события таблица состояний
        private void StateEventsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Writes a user edit in the state grid into the stored "State" row at address RowIndex
            // + 1. When no stored row exists, the change stays in the grid only.
            if (StateEventsDataGridView.RowCount == 0)
                return;
            PelreVikMain.AddUserLogEntry("ModBusDeviceMForm (State): Изменение параметра для события таблицы состояния устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
            {
               
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:
                    int col = e.ColumnIndex;
                    // Looked up once for all columns. It may be null, and each case checks for
                    // that before writing.
                    CfgDataSet.modbus_zone_f_eventRow srow = bd_data.modbus_zone_f_event.FindByaddressmodbus_device_addressadapter_addressportInOut((ulong)(e.RowIndex + 1), (byte)DeviceAddress, fulladr, Port, "State");
                    switch (col)
                    {
                        case 2:
                            // Writes the combo box's edited text back as a plain string value.
                            // Column 4 stores the zone number; column 3 is ignored here.
                            StateEventsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = StateEventsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].GetEditedFormattedValue(e.RowIndex, DataGridViewDataErrorContexts.Parsing).ToString();
                            PelreVikMain.AddUserLogEntry("ModBusDeviceMForm(State): Изменен тип события с номером " + " потеря фокуса " + " для  таблицы состояния устройства ModBus - адрес "+DeviceAddress.ToString()+ ", адаптер "+
                                         AdapterAddress.ToString()+", "+Port);
                            if (srow != null) srow.event_type = StateEventsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                            break;
                        // Zone labels look like "Зона 5 text", so word 1 gives 5. An empty cell
                        // leaves zone_number unchanged.
                        case 4:
                            // "Зона <n> <text>": номер зоны - второе слово
                            if (srow != null && StateEventsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Length > 0)
                                srow.zone_number = ushort.Parse(StateEventsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Split(" ".ToCharArray())[1]);
                            break;
                        case 3:
                        default: break;
                    }
                    break;
            }
        }

        private void StateEventsDataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void StateEventsDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
                  
        }

		// 
		// Обработчики и таблица управления устройства
		// 

    /*******************  ПРИ ФОРМИРОВАНИИ КОНТЕКСТНОГО МЕНЮ   ******************/
        private void EditWorkEventsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // 20 - максимальное кол-во записей
            if (WorkEventsDataGridView.RowCount >= MaxWorkEvent + 12)
            {
                // Same 32-row limit as the state menu, using MaxWorkEvent.
                AddWorkEventStripMenuItem.Enabled = false;
                MessageBox.Show("Достигнут лимит событий для одного устройства (20) . Добавление регистров невозможно, в регистрах со смещением > 20 запрещен выбор события", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Same rule as the state menu: a new register only when no work row still shows
                // Items[0] in its event column.
                if (IsAllCellNotEmpty("Work"))
                    AddWorkEventStripMenuItem.Enabled = true;
                else
                    AddWorkEventStripMenuItem.Enabled = false;
             }

            // Delete and Clear need at least one row.
            if (WorkEventsDataGridView.RowCount == 0)
            {
                DeleteWorkEventStripMenuItem.Enabled = false;
                ClearWorkEventStripMenuItem.Enabled = false;
            }
            else
            {
                DeleteWorkEventStripMenuItem.Enabled = true;
                ClearWorkEventStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Appends one register to the work grid the same way as the state version, with InOut
        /// "Work" rows. There is no check for an empty zone list. Each of the 16 steps runs in its
        /// own try, so with no zones Items[0] throws, the exception is passed to
        /// PelreVikMain.AddException, and that step adds no row.
        /// </summary>
        private void AddWorkEventStripMenuItem_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusDeviceMForm: Добавление нового регистра в таблицууправленияустройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);

            //Параметры в пределах возможного
            WorkEventsDataGridView.CellClick -= new DataGridViewCellEventHandler(WorkEventsDataGridView_CellClick);
            WorkEventsDataGridView.CellValueChanged -= new DataGridViewCellEventHandler(WorkEventsDataGridView_CellValueChanged);

            // Same color rule as the state grid: the opposite of the last row's color, or
            // MintCream for an empty grid.
            Color rowColor = WorkEventsDataGridView.RowsDefaultCellStyle.BackColor;
            if (WorkEventsDataGridView.RowCount == 0 || WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].DefaultCellStyle.BackColor == rowColor)
                rowColor = Color.MintCream;

            switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
            {
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:

                    for (int i = 0; i < 16; i++)
                    {
                        try
                        {
                            int j;
                            // Обновляем источник данных
                            CfgDataSet.modbus_zone_f_eventRow row = bd_data.modbus_zone_f_event.Newmodbus_zone_f_eventRow();
                            // As in the state table, the address continues the grid numbering, so
                            // with 16 rows present the new ones get 17 to 32.
                            row.address = (ulong)WorkEventsDataGridView.RowCount + 1;
                            row.modbus_device_address = (byte)DeviceAddress;
                            row.adapter_address = fulladr;
                            row.port = Port;
                            row.InOut = "Work";
                            // The default zone is the first list entry. This is where an empty
                            // zone list throws.
                            string[] buffer = WorkEventDeviceColumn.Items[0].ToString().Split(" ".ToCharArray());
                            row.zone_number = ushort.Parse(buffer[1]);
                            row.event_type = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES);
                            bd_data.modbus_zone_f_event.Addmodbus_zone_f_eventRow(row);
                            // Commits every pending change in the table, including rows marked
                            // deleted and rows added by zone edits.
                            bd_data.modbus_zone_f_event.AcceptChanges();
                            WorkEventsDataGridView.Rows.Add();
                            WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[0].Value = "Регистр " + (((WorkEventsDataGridView.RowCount - 1) / 16) + 1);
                            // The offset text goes to cell 4 in the work grid layout.
                            WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[4].Value = "Смещение " + (i+1).ToString() + "  [" + WorkEventsDataGridView.RowCount.ToString()+"]";


                            //Зона
                            for (j = WorkEventDeviceColumn.Items.Count - 1; j >= 0; j--)
                            {
                                string[] buf = WorkEventDeviceColumn.Items[j].ToString().Split(" ".ToCharArray());
                                ushort num = 0;
                                if (buf != null && buf.Length > 1)
                                    num = ushort.Parse(buf[1]);
                                if (row.zone_number == num)
                                {
                                    WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[3].Value = WorkEventDeviceColumn.Items[j];
                                    break;
                                }
                            }
                            //Событие
                            for (j = WorkEventsColumn.Items.Count - 1; j > 0; j--)
                            {
                                if (row.event_type == WorkEventsColumn.Items[j].ToString())
                                {
                                    break;
                                }
                            }
                            // j is 0 when the NO_NOTICES string is not among the labels from index
                            // 1 up, so Items[0] is shown.
                            WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].Cells[1].Value = WorkEventsColumn.Items[j];
                            WorkEventsDataGridView.Rows[WorkEventsDataGridView.RowCount - 1].DefaultCellStyle.BackColor = rowColor;
                       }catch(Exception ex)
                        {
                            PelreVikMain.AddException(ex);
                        }
                    }
                    // RowCount/16 is the number of the register just added. For example, 32 rows
                    // logs 2.
                    PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Добавлен регистр с номером " + (WorkEventsDataGridView.RowCount / 16).ToString() +
                                            " в  таблицу управления устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
                    break;
            }
            // Set for every board type, with handlers attached, so ImpactNumRegTextBox_TextChanged
            // stores the row count in impact_numreg_table.
            ImpactNumRegTextBox.Text = WorkEventsDataGridView.RowCount.ToString();

            // Event cells (column 1) from row index 20 on become read-only.
            if (WorkEventsDataGridView.RowCount > MaxWorkEvent)
            {
                for (int i = MaxWorkEvent; i < WorkEventsDataGridView.RowCount; i++)
                {
                    WorkEventsDataGridView.Rows[i].Cells[1].ReadOnly = true;
                }
            }
            // Reattached once each, matching the removal at the start of the handler.
            WorkEventsDataGridView.CellClick += new DataGridViewCellEventHandler(WorkEventsDataGridView_CellClick);
            WorkEventsDataGridView.CellValueChanged += new DataGridViewCellEventHandler(WorkEventsDataGridView_CellValueChanged);

        }

        /// <summary>
        /// Removes the last 16 work grid rows and their stored "Work" rows after confirmation,
        /// mirroring the state version.
        /// </summary>
        private void DeleteWorkEventStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Удалить все записи для последнего регистра ?",
                "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;


            // Logs RowCount/16, the number of the last register, before any row is removed.
            PelreVikMain.AddUserLogEntry("ModBusDeviceMForm(State): Удаление регистра с номером " + (WorkEventsDataGridView.RowCount / 16).ToString() + " из таблицы управления устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
            {
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:
                    for (int i = 0; i < 16; i++)
                    {

                        // The address of the current last row, looked up before that row is
                        // removed.
                        CfgDataSet.modbus_zone_f_eventRow row = bd_data.modbus_zone_f_event.FindByaddressmodbus_device_addressadapter_addressportInOut((ulong)WorkEventsDataGridView.RowCount, (byte)DeviceAddress, fulladr, Port,"Work");
                        // DataRow.Delete marks the row deleted, or drops it at once if it was
                        // added and not yet accepted.
                        if (row != null)
                            row.Delete();

                        WorkEventsDataGridView.Rows.RemoveAt(WorkEventsDataGridView.RowCount - 1);
                    }


                    // (RowCount + 16) / 16 is the number of the removed register.
                    PelreVikMain.AddUserLogEntry("ModBusDeviceMForm(State): Удален регистр с номером " + ((WorkEventsDataGridView.RowCount + 16) / 16).ToString() +
                                             " из таблицы управления устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
                    break;
            }
            // Runs ImpactNumRegTextBox_TextChanged, which stores the new row count in
            // impact_numreg_table.
            ImpactNumRegTextBox.Text = WorkEventsDataGridView.RowCount.ToString();
        }


        // Очистить значение в текущей строке
        private void ClearWorkEventStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the state version, only the event is reset, in both the stored row and the
            // grid. The zone cell is left as it is.
            if (WorkEventsDataGridView.RowCount == 0 ||
                WorkEventsDataGridView.SelectedCells.Count == 0)
                return;

            PelreVikMain.AddUserLogEntry("ModBusDeviceMForm(State): Очистка события в регистре таблицы устройств устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
            {
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:
                    CfgDataSet.modbus_zone_f_eventRow row = bd_data.modbus_zone_f_event.FindByaddressmodbus_device_addressadapter_addressportInOut((ulong)(WorkEventsDataGridView.SelectedCells[0].RowIndex + 1), (byte)DeviceAddress, fulladr, Port, "Work");
                    if (row != null)
                    {
                        // The row is kept with the event reset, so a later choice in this row
                        // still finds it.
                        row.event_type = WorkEventsColumn.Items[0].ToString();
                        // Detached so that writing Items[0] into the cell does not call the event
                        // write-back.
                        WorkEventsDataGridView.CellValueChanged -= new DataGridViewCellEventHandler(WorkEventsDataGridView_CellValueChanged);

                        WorkEventsDataGridView.Rows[WorkEventsDataGridView.SelectedCells[0].RowIndex].Cells[1].Value = WorkEventsColumn.Items[0].ToString();

                        WorkEventsDataGridView.CellValueChanged += new DataGridViewCellEventHandler(WorkEventsDataGridView_CellValueChanged);
                        PelreVikMain.AddUserLogEntry("ModBusDeviceMForm(State): Удалено событие с номером " + (WorkEventsDataGridView.SelectedCells[0].RowIndex + 1).ToString() +
                                        " в таблице состояний устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
                    }
                    break;
            }
            // Sets the box to the unchanged row count, since clearing adds or removes no rows.
            ImpactNumRegTextBox.Text = WorkEventsDataGridView.RowCount.ToString();
        }
		//Изменение события таблица управлений
        private void WorkEventsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Writes work grid edits into the stored "Work" row at address RowIndex + 1: column 5
            // the note, column 3 the zone, column 1 the event. Only a zone edit creates a missing
            // stored row; note and event edits on a row with no stored row are not kept.
            if (WorkEventsDataGridView.RowCount == 0)
                return;
            PelreVikMain.AddUserLogEntry("ModBusDeviceMForm (State): Изменение параметра для события таблицы управления устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
            switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
            {
                case ZBUS.DEVICES.PHE_C_PANEL:
                case ZBUS.DEVICES.PHE_E_PANEL:
                    // May be null for a grid row that has no stored row yet. Only the zone case
                    // handles that by creating one.
                    CfgDataSet.modbus_zone_f_eventRow row = bd_data.modbus_zone_f_event.FindByaddressmodbus_device_addressadapter_addressportInOut((ulong)(e.RowIndex + 1), (byte)DeviceAddress, fulladr, Port,"Work");
                    switch (e.ColumnIndex)
                    {
                        case 5:
                            {
                              if (row != null)
                              {
                                  row.Description = WorkEventsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                                  PelreVikMain.AddUserLogEntry("ModBusDeviceMForm(State): Изменен примечание с номером " + row.address + " на '" + row.Description + "' для  таблицы управления устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
                              }
                            }
                            break;
                        
                        case 2:
                             break;
                        case 3:
                            // The zone label is split on spaces, and the zone number is word 1.
                            string[] buffer = WorkEventsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Split(" ".ToCharArray());
                            if (buffer.Length == 0)
                                return;
                            if (row != null)
                            {
                                // An empty zone cell leaves the stored zone_number unchanged.
                                if (WorkEventsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Length > 0)   
                                {
                                    row.zone_number = ushort.Parse(buffer[1]);
                                    PelreVikMain.AddUserLogEntry(
                                        String.Format("ModBusDeviceForm: Изменена зона смещение {0}  на {1}  для  таблицы управления устройства ModBus - адрес {2} {4} адаптер {3} ",row.address.ToString(),
                                            row.zone_number.ToString(), DeviceAddress.ToString(), ZBUS.ZBUSBase.GetAddressString(fulladr),Port));
                                }             
                            }
                            else
                            {
                                // The new row takes its event from cell 1. It is added without
                                // AcceptChanges, so it stays in the Added state until something
                                // accepts the table's changes, for example the next register
                                // added.
                                CfgDataSet.modbus_zone_f_eventRow newrow = bd_data.modbus_zone_f_event.Newmodbus_zone_f_eventRow();
                                newrow.address = (ulong)e.RowIndex + 1;
                                newrow.modbus_device_address = (byte)DeviceAddress;
                                newrow.adapter_address = fulladr;
                                newrow.port = Port;
                                newrow.InOut = "Work";
                                newrow.zone_number = ushort.Parse(buffer[1]);
                                newrow.event_type = WorkEventsDataGridView.Rows[e.RowIndex].Cells[1].Value.ToString();
                                bd_data.modbus_zone_f_event.Addmodbus_zone_f_eventRow(newrow);
                                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменена зона для события с номером " + newrow.address + " на '" + newrow.zone_number.ToString() + "' для  таблицы управления устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
                            }
                            break;
                        case 1:
                            // The stored event_type is the label text itself, which the fill later
                            // matches against the event list.
                            if (row != null)
                            {
                                row.event_type = WorkEventsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                                PelreVikMain.AddUserLogEntry("ModBusDeviceMForm(State): Изменен тип события с номером " + row.address + " на '" + row.event_type + "' для  таблицы управления устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " +
                                         AdapterAddress.ToString() + ", " + Port);
                            }
                            break;
                        default: break;
                    }
                    break;
            }
        }
        private void WorkEventsDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Remembers the old index, stores the new one in ind_palel, and swaps the help text only
        /// when the index changed. If no modbus_adapter row exists for fulladr, the index is still
        /// updated but the help text is not. The text can then stay on the other tab's explanation
        /// until a later switch with an adapter present.
        /// </summary>
        private void PropTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            int ind = this.ind_palel;
            Fenralin.Logging.Log.Add(String.Format("Смена страницы PropTabControl_SelectedIndexChanged->{0}", ((TabControl)sender).SelectedIndex));
            lock (this)
            {
                ind_palel = ((TabControl)sender).SelectedIndex;
            }

            CfgDataSet.modbus_adapterRow adapter = bd_data.modbus_adapter.FindByaddress(fulladr);
            if (adapter == null)
            {
                Fenralin.Logging.Log.Add(String.Format("Смена страницы {0} PropTabControl_SelectedIndexChanged-не произведена - не задан адаптер", ((TabControl)sender).SelectedIndex));
                return;
            }
            // Compares with the index saved on entry, so re-selecting the same tab leaves the text
            // alone.
            if (ind != ind_palel)
            {
            
            // Index 0 is the state table tab. Any other index shows the control table help.
            if (ind_palel == 0)
                help_field.Text = " Определите соотношение: бит(смещение) состояния устройства сети ModBus, по которому будет сформировано выбранное событие в выбранной зоне";
            else
                help_field.Text = " Определите соотношение: по какому событию в выбранной зоне, какой бит активировать для отправки команды в устройство сети ModBus";
            }
        }
    }
}
