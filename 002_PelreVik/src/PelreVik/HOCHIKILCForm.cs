/*
 * Edits one HOCHIKI loop controller inside a CfgDataSet that is shared by reference with the
 * device panel. The controller row lives in devices and ph_lc. Its slave devices are
 * hochiki_devices rows keyed by (lc_address, hdev_adr), and their inputs and outputs are
 * hochiki_io rows. The constructor builds the panel. Shown makes sure the controller rows exist
 * and paints the panel through UpdateData. A checked field-device toolbar button sets seldev, and
 * clicks on the panel come back as DeviceAction: CREATE adds rows for the selected type, while
 * VIEW edits a merged copy in HOCHIKIEditForm. SetChanges marks the title as modified.
 */
using ZBUS;

namespace PelreVik
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using CynoVio;

    public partial class HOCHIKILCForm : PHEForm
    {
        /// <summary>
        /// The field-device toolbar button that is checked at the moment, or null. CREATE compares
        /// it by reference against each button to choose the device type, and throws if none
        /// matches.
        /// </summary>
        private ToolStripButton seldev;
        private string filename;
        /// <summary>
        /// Created once in the constructor. The same instance is handed to the panel as device_data
        /// and returned by DeviceData, so edits made here are seen by both.
        /// </summary>
        private CfgDataSet lcdata;
        /// <summary>
        /// The key for this controller's devices, ph_lc and tcp_ip rows, and the lc_address of
        /// every slave row. A slave's full address is (fulladr &lt;&lt; 8) + slave address; for
        /// example, fulladr 3 and slave 10 give 778.
        /// </summary>
        private ulong fulladr;
        /// <summary>
        /// The address shown in the spinner. ValueChanged restores this value when the user refuses
        /// a change.
        /// </summary>
        private int curadr;
        private DevicePanel SlaveDevicePanel;
        /// <summary>
        /// Set only by the constructor. It selects an empty level_id for the new devices row and
        /// makes SetChanges commit the data set at once.
        /// </summary>
        private bool isindependent;
        /// <summary>
        /// Passed through unchanged to every HOCHIKIEditForm opened by UpdateDeviceData.
        /// </summary>
        private bool conc_device;
        
        /// <summary>
        /// The panel has to exist and share lcdata before Shown runs, because Shown and UpdateData
        /// both use it. curadr keeps only the low byte of fadr, so 0x0305 gives 5. If that differs
        /// from the spinner's value of 1, setting Value raises ValueChanged. The handler then finds
        /// no devices row in the still-empty data set and returns without prompting.
        /// </summary>
        public HOCHIKILCForm(ulong fadr, bool independent, bool conc_dev)
        {
            this.InitializeComponent();
            this.lcdata = new CfgDataSet();
            this.fulladr = fadr;
            this.curadr = (int)(fadr & 0xff);
            this.AddressNumericUpDown.Value = (decimal)curadr;
            this.filename = "";
            this.SlaveDevicePanel = new DevicePanel(13, 10);
            this.SlaveDevicePanel.Name = "SlaveDevicePanel";
            this.SlaveDevicePanel.DeviceAction += new DevicePanel.DeviceEventHandler(this.DevicePanel_DeviceAction);
            this.SlaveDevicePanel.ContextMenuOpening += new CancelEventHandler(this.DevicePanel_ContextMenuOpening);
            this.MainSplitContainer.Panel2.Controls.Add(this.SlaveDevicePanel);
            this.SlaveDevicePanel.device_data = this.lcdata;
            
            if (independent)
            {
                // The form loses 29 pixels of height while the OK and Cancel buttons are hidden.
                this.Size = new Size(new Point(this.Size.Width, this.Size.Height - 29));
                this.OKBtn.Visible = false;
                this.CancelBtn.Visible = false;
                isindependent = true;
            }
            this.conc_device = conc_dev;
            PelreVikMain.AddUserLogEntry("HOCHIKILCForm: создание формы");
        }

        /// <summary>
        /// Both panel events are unhooked before the panel is cleared, so the panel keeps no
        /// delegates pointing at this form. Because SlaveDevicePanel is set to null at the end, a
        /// second call does nothing.
        /// </summary>
        public void ClearDevicePanel()
        {
            PelreVikMain.AddUserLogEntry("HOCHIKILCForm: очистка");
            if (this.SlaveDevicePanel != null)
            {
                this.SlaveDevicePanel.Visible = false;
                this.SlaveDevicePanel.DeviceAction -= new DevicePanel.DeviceEventHandler(this.DevicePanel_DeviceAction);
                this.SlaveDevicePanel.ContextMenuOpening -= new CancelEventHandler(this.DevicePanel_ContextMenuOpening);
                this.SlaveDevicePanel.Visible = false;
                this.SlaveDevicePanel.ClearPanel();
                this.SlaveDevicePanel.DeviceData = null;
                this.SlaveDevicePanel = null;
            }
        }

        /// <summary>
        /// UpdateData dereferences the devices row, so both controller rows are created first if
        /// missing. The devices row is accepted at once and stays Unchanged, while a new ph_lc row
        /// stays Added. Slave address 1 is then selected: with fulladr 2, the panel's fadr becomes
        /// 513, and a left click on address 1 is replayed.
        /// </summary>
        private void HOCHIKILCForm_Shown(object sender, EventArgs e)
        {
            CfgDataSet.devicesRow dr = this.lcdata.devices.FindByaddress(this.fulladr);
            if (dr == null)
            {
                dr = this.lcdata.devices.NewdevicesRow();
                dr.address = this.fulladr;
                if (isindependent) dr.level_id = ""; else dr.level_id = "PH_PANEL_MASTER";
                dr.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.HOCHIKI_LC);
                this.lcdata.devices.AdddevicesRow(dr);
                this.lcdata.devices.AcceptChanges();
            }
            CfgDataSet.ph_lcRow lr = this.lcdata.ph_lc.FindByaddress(this.fulladr);
            if (lr == null)
            {
                lr = this.lcdata.ph_lc.Newph_lcRow();
                lr.address = this.fulladr;
                this.lcdata.ph_lc.Addph_lcRow(lr);
            }
            
            UpdateData();

            this.SlaveDevicePanel.fadr = (this.fulladr << 8) + 1;
            this.SlaveDevicePanel.devpb_MouseClick(new DevicePictureBox(1), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            PelreVikMain.AddUserLogEntry("HOCHIKILCForm: показ, адрес " + this.fulladr.ToString());
        }

        /// <summary>
        /// Escape only clears the toolbar choice and the cursor. Unlike RESET_SELECTION, it leaves
        /// the panel's SelectionMode as it was.
        /// </summary>
        private void HOCHIKILCForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                PelreVikMain.AddUserLogEntry("HOCHIKILCForm: нажата кнопка Escape");
                RemoveToolStripSelection();
            }
        }

        /// <summary>
        /// Every menu item is disabled first, then items are re-enabled by the state of the clicked
        /// box. If a slave row exists at its address, DELETE and VIEW are allowed and items 2 and 5
        /// are enabled. In selection mode, RESET_SELECTION is added and item 3 is enabled. The
        /// Count checks keep a shorter menu from throwing on those indexes.
        /// </summary>
        private void DevicePanel_ContextMenuOpening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip cm = (ContextMenuStrip)sender;
            DevicePictureBox dpb = (DevicePictureBox)cm.SourceControl;
            DevicePanel dp = (DevicePanel)dpb.Parent;
            int adr = dpb.Address;
            HOCHIKIDEVICES dev = dpb.HDeviceType;
            ulong fulladr = (ulong)(((int)this.fulladr << 8) + adr);

            CfgDataSet.hochiki_devicesRow hdrow = this.lcdata.hochiki_devices.FindBylc_addresshdev_adr(this.fulladr, (ulong)adr);

            // сначала все запретить
            for (int i = 0; i < cm.Items.Count; i++)
                cm.Items[i].Enabled = false;

            // The lookup uses the box's own slave address under this controller, so an empty cell
            // offers no actions unless selection mode is on.
            if (hdrow != null)
            {
                dp.EnabledActions = DevicePanel.DeviceActions.DELETE | DevicePanel.DeviceActions.VIEW;
                if (cm.Items.Count > 5) cm.Items[5].Enabled = true;
                if (cm.Items.Count > 2) cm.Items[2].Enabled = true;
            }
            else
            {
                dp.EnabledActions = DevicePanel.DeviceActions.NONE;
            }
            if (dp.SelectionMode)
            {
                dp.EnabledActions |= DevicePanel.DeviceActions.RESET_SELECTION;
                if (cm.Items.Count > 3) cm.Items[3].Enabled = true;
            }
        }

        /// <summary>
        /// Handles every panel callback. The panel's fadr is set first so the panel knows the full
        /// address of the cell involved. While flag_edit is false, no action runs. Instead, focus
        /// moves to the description box, which makes the address spinner raise Leave and Validated.
        /// Those handlers set flag_edit back to true, so the next click on the panel works.
        /// </summary>
        private void DevicePanel_DeviceAction(DevicePanel target, int adr, DevicePanel.DeviceActions action)
        {
            // dataset
            CfgDataSet.hochiki_devicesRow hc_row = null;
            CfgDataSet.hochiki_ioRow io_row;            
            
            target.fadr = (this.fulladr << 8) + (ulong)adr;
            if (flag_edit)
            switch (action)
            {
                // The device row is added to the table before its type is set. Then io rows are
                // added by type. Detectors and CHQ-MZ get one input, and CHQ-AB and CHQ-BS get one
                // output. CHQ-S and CHQ-Z get inputs 1 and 2, and CHQ-SIO gets input 1 and output
                // 2. CHQ-R and CHQ-B get outputs 1 and 2 plus input 3.
                case DevicePanel.DeviceActions.CREATE: // если была нажата левая кнопка мыши на пустом поле панели
                    // создать запись о новом устройстве шлейфа hochiki
                    hc_row = this.lcdata.hochiki_devices.Newhochiki_devicesRow();
                    hc_row.hdev_adr = (ulong)adr;
                    hc_row.lc_address = this.fulladr;
                    this.lcdata.hochiki_devices.Addhochiki_devicesRow(hc_row);
                    // указать тип устройства шлейфа hochiki
                    if (this.seldev == this.ACAEToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.ACA_E);
                        target.SetDevice(adr, HOCHIKIDEVICES.ACA_E);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        // Each detector type sets its own default threshold on its single input.
                        // The other types keep the zero set by CreateDefaultInput.
                        io_row.treshold = 3.0;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.ACBEWToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.ACB_E_ATG_E);
                        target.SetDevice(adr, HOCHIKIDEVICES.ACB_E_ATG_E);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        io_row.treshold = 58.0;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.AIEEToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.AIE_E);
                        target.SetDevice(adr, HOCHIKIDEVICES.AIE_E);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        io_row.treshold = 0.28;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.ALGEToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.ALG_E);
                        target.SetDevice(adr, HOCHIKIDEVICES.ALG_E);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        io_row.treshold = 2.0;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.HCPEToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.CHQ_CP_HCP_E);
                        target.SetDevice(adr, HOCHIKIDEVICES.CHQ_CP_HCP_E);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultInput();
                        // The HCP-E input is the only one whose activation condition is
                        // overridden, here to FIRE_3 instead of the default FIRE_2.
                        io_row.act_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_3);
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.CHQABToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.CHQ_AB);
                        target.SetDevice(adr, HOCHIKIDEVICES.CHQ_AB);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultOutput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.CHQBSToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.CHQ_BS_WS);
                        target.SetDevice(adr, HOCHIKIDEVICES.CHQ_BS_WS);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultOutput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.CHQRToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.CHQ_R);
                        target.SetDevice(adr, HOCHIKIDEVICES.CHQ_R);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultOutput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                        // Both helpers set io_number to 1, so every extra io row of the same
                        // device needs its number set explicitly. Otherwise two rows would share
                        // io_number 1.
                        io_row = CreateDefaultOutput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        io_row.io_number = 2;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        io_row.io_number = 3;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.CHQMZToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.CHQ_MZ);
                        target.SetDevice(adr, HOCHIKIDEVICES.CHQ_MZ);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.CHQSToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.CHQ_S);
                        target.SetDevice(adr, HOCHIKIDEVICES.CHQ_S);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        io_row.io_number = 2;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.CHQSIOToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.CHQ_SIO);
                        target.SetDevice(adr, HOCHIKIDEVICES.CHQ_SIO);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                        io_row = CreateDefaultOutput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        io_row.io_number = 2;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.CHQZToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.CHQ_Z_IS);
                        target.SetDevice(adr, HOCHIKIDEVICES.CHQ_Z_IS);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        io_row.io_number = 2;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else if (this.seldev == this.CHQBToolStripButton)
                    {
                        hc_row.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(HOCHIKIDEVICES.CHQ_B);
                        target.SetDevice(adr, HOCHIKIDEVICES.CHQ_B);
                        // добавить дочерние записи для входов и выходов                      
                        io_row = CreateDefaultOutput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                        io_row = CreateDefaultOutput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        io_row.io_number = 2;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                        io_row = CreateDefaultInput();
                        io_row.hdev_adr = (ulong)adr;
                        io_row.lc_address = this.fulladr;
                        io_row.io_number = 3;
                        this.lcdata.hochiki_io.Addhochiki_ioRow(io_row);
                    }
                    else throw new Exception();
                    // Marks the title only after all rows for the new device are in place. In
                    // independent mode this also commits them.
                    this.SetChanges();
                    PelreVikMain.AddUserLogEntry("HOCHIKILCForm: создание устройства " + hc_row.type + " с адресом " + adr.ToString());
                    break;
                // Nothing is removed unless a row exists at this slave address and the user
                // answers Yes. The repaint happens either way.
                case DevicePanel.DeviceActions.DELETE:
                    hc_row = this.lcdata.hochiki_devices.FindBylc_addresshdev_adr(this.fulladr, (ulong)adr);
                    if (hc_row != null)
                    {
                        if (MessageBox.Show("Удалить устройство?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            this.DeleteDevice(adr);
                            PelreVikMain.AddUserLogEntry("HOCHIKILCForm: удалено устройство с адреса " + adr.ToString());
                        }
                        this.Invalidate(true);
                    }
                    break;
                // Unchecks every toolbar button and clears seldev, so later clicks on empty cells
                // no longer carry a device type. Separators are skipped by the type-name check,
                // because casting them to ToolStripButton would throw.
                case DevicePanel.DeviceActions.RESET_SELECTION:
                    this.SlaveDevicePanel.SelectionMode = false;
                    foreach (object obj in this.FieldDevicesToolStrip.Items)
                    {
                        if (obj.GetType().Name == "ToolStripButton")
                        {
                            ((ToolStripButton)obj).Checked = false;
                        }
                    }
                    this.seldev = null;
                    this.Invalidate(true);
                    PelreVikMain.AddUserLogEntry("HOCHIKILCForm: сброс режима выделения устройства");
                    break;
                // The stored type string is turned back into a device code for the edit dialog.
                // The cell's text turns red before the dialog opens.
                case DevicePanel.DeviceActions.VIEW:
                    hc_row = this.lcdata.hochiki_devices.FindBylc_addresshdev_adr(this.fulladr, (ulong)adr);
                    if (hc_row != null)
                    {
                        HOCHIKIDEVICES down_dev = ZBUSBase.HOCHIKIBase.GetCodeByTypeString(hc_row.type);
                        target.SetFontColor(adr, Color.Red);
                        PelreVikMain.AddUserLogEntry("DevicePanel_DeviceAction 3");
                        this.UpdateDeviceData(down_dev, (ulong)adr);
                        PelreVikMain.AddUserLogEntry("HOCHIKILCForm: просмотр настроек устройства " + hc_row.type + " по адресу " + adr.ToString());
                    }
                    break;
                case DevicePanel.DeviceActions.NONE:
                    break;
                default:
                    break;
            }
            else
                this.DescriptionTextBox.Focus();
            // Redraws the cell for any action that found or created a row, by replaying a left
            // click with DrawOnly set. A row removed by DeleteDevice is detached by AcceptChanges.
            // For such a row the type column cannot be read, so the box keeps its default type.
            if (hc_row != null)
            {
                this.SlaveDevicePanel.DrawOnly = true;
                DevicePictureBox dpb = new DevicePictureBox((byte)adr);
                if (hc_row.RowState != DataRowState.Detached && hc_row.RowState != DataRowState.Deleted)
                    dpb.DeviceType = ZBUSBase.GetCodeByTypeStringP(hc_row.type);
                this.SlaveDevicePanel.devpb_MouseClick(dpb, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                this.SlaveDevicePanel.DrawOnly = false;
            }
            this.Invalidate(true);
        }

        /// <summary>
        /// Because CheckOnClick is set, Checked has already flipped when Click arrives. Checking
        /// one button unchecks the others and turns selection mode on. Unchecking it clears seldev
        /// and turns selection mode off.
        /// </summary>
        private void AddDeviceToolStripButton_Click(object sender, EventArgs e)
        {
            ToolStripButton tsb = (ToolStripButton)sender;
            if (tsb.Checked)
            {
                foreach (object obj in this.FieldDevicesToolStrip.Items)
                {
                    if (obj.GetType().Name == "ToolStripButton")
                    {
                        ToolStripButton curtsb = (ToolStripButton)obj;
                        if (tsb != curtsb)
                            curtsb.Checked = false;
                    }
                }
                this.seldev = tsb;
                PelreVikMain.AddUserLogEntry("HOCHIKILCForm: выбор кнопки " + tsb.Text);
            }
            else
                this.seldev = null;

            if (tsb.Checked)
                this.SlaveDevicePanel.SelectionMode = true;
            else
                this.SlaveDevicePanel.SelectionMode = false;
        }
        
        /// <summary>
        /// Any key typed into the address spinner suspends panel actions through flag_edit. They
        /// come back when the spinner raises Leave or Validated, or when a confirmed address change
        /// finishes.
        /// </summary>
        private void AddressNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.flag_edit = false;    
        }

        /// <summary>
        /// Returns at once when this controller has no devices row yet, which is the case during
        /// construction. On Yes, any other device already at the new address is deleted after a
        /// notice. This controller's row is then re-keyed, and all 127 slave cells are cleared and
        /// their rows deleted. For example, moving from 3 to 5 while a device exists at 5 removes
        /// that device.
        /// </summary>
        private void AddressNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            CfgDataSet.devicesRow r = this.lcdata.devices.FindByaddress(fulladr);
            if (r == null) 
                return;

            PelreVikMain.AddUserLogEntry("AddressNumericUpDown_ValueChanged->HOCHIKILCForm: попытка изменения адреса");

            if (MessageBox.Show("ВНИМАНИЕ: при смене адреса будут удалены все устройства, \r\nподчиненные КШ со старым адресом.\r\nПродолжить?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                ulong tmp = (ulong)this.AddressNumericUpDown.Value;
                CfgDataSet.devicesRow r1 = this.lcdata.devices.FindByaddress(tmp);
                if (r1 != null)
                {
                    MessageBox.Show("Внимание: удалено устройство \"" + r1.type + "\" по адресу " + tmp.ToString(), "Информация", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    r1.Delete();
                    this.Invalidate(true);
                }
                r.address = tmp;
                // Both fields take the spinner value directly, so later lookups in this form use
                // the new address as the key.
                this.curadr = (int)tmp;
                this.fulladr = tmp;
                // Uses the same 1 to 127 range that UpdateData paints, so no painted cell keeps a
                // device.
                for (int i = 1; i <= 127; i++)
                {
                    this.SlaveDevicePanel.SetDevice(i, HOCHIKIDEVICES.UNKNOWN);
                    // The address change above cascades to the loop devices, so DeleteDevice finds
                    // them under the new full address.
                    this.DeleteDevice(i);
                }
                this.flag_edit = true;
                this.SetChanges();
                PelreVikMain.AddUserLogEntry("HOCHIKILCForm: адрес изменен");
            }
            else
            {
                // The handler is detached while curadr is written back, so restoring the old value
                // does not re-enter this method and ask again.
                this.AddressNumericUpDown.ValueChanged -= new EventHandler(this.AddressNumericUpDown_ValueChanged);
                this.AddressNumericUpDown.Value = curadr;
                this.AddressNumericUpDown.ValueChanged += new EventHandler(this.AddressNumericUpDown_ValueChanged);
                PelreVikMain.AddUserLogEntry("HOCHIKILCForm: отказ от изменения адреса");
            }
        }
        
        /// <summary>
        /// The devices row at fulladr must exist, because its Description is read without a null
        /// check. Shown guarantees that. Each of the 127 slave cells shows its stored type in red,
        /// or UNKNOWN in black when no row exists. When IsEForm is true, b_tcp_row is looked up by
        /// fulladr, may be null, and is copied into the four TCP controls.
        /// </summary>
        public void UpdateData()
        {            
            CfgDataSet.devicesRow dr = this.lcdata.devices.FindByaddress(this.fulladr);
            this.DescriptionTextBox.Text = dr.Description;

            CfgDataSet.hochiki_devicesRow hdrow = null;
            for (int i = 1; i <= 127; i++)
            {
                hdrow = this.lcdata.hochiki_devices.FindBylc_addresshdev_adr(this.fulladr, (ulong)i);
                if (hdrow != null)
                {
                    HOCHIKIDEVICES dev = ZBUSBase.HOCHIKIBase.GetCodeByTypeString(hdrow.type);
                    this.SlaveDevicePanel.SetDevice(i, dev);
                    this.SlaveDevicePanel.SetFontColor(i, Color.Red);
                }
                else
                {
                    this.SlaveDevicePanel.SetDevice(i, HOCHIKIDEVICES.UNKNOWN);
                    this.SlaveDevicePanel.SetFontColor(i, Color.Black);
                }
            }

            // Each position from 7 to 9 in row 12 must return a control, or setting Enabled
            // throws. The cells are disabled again on every refresh.
            for (int i = 7; i < 10; i++)
            {
                Control c = this.SlaveDevicePanel.GetControlFromPosition(i, 12);
                c.Enabled = false;
            }

            this.AddressNumericUpDown.Value = this.curadr;
            this.Invalidate(true);

            if (IsEForm)
            {
                TcpInterfaceEnabled(true);
                b_tcp_row = lcdata.tcp_ip.FindByaddress(fulladr);
                SetTcpValue(ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, null);
            }
            else
            {
                TcpInterfaceEnabled(false);
            }
        }

        /// <summary>
        /// The four labels only change Visible, while the three address boxes and the port spinner
        /// change both Visible and Enabled.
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
        /// TrimEnd strips every trailing star before one star is appended, so repeated calls leave
        /// exactly one star. In independent mode, AcceptChanges also commits the whole data set,
        /// and no row stays Added, Modified or Deleted afterwards.
        /// </summary>
        public void SetChanges()
        {
            this.Text = this.Text.TrimEnd("*".ToCharArray()) + "*";
            if (isindependent)
                this.lcdata.AcceptChanges();
        }

        private void RemoveToolStripSelection()
        {
            foreach (object o in this.FieldDevicesToolStrip.Items)
            {
                if (o.GetType().Name == "ToolStripButton")
                    ((ToolStripButton)o).Checked = false;
            }
            this.seldev = null;
            this.SlaveDevicePanel.Cursor = Cursors.Default;

        }

        /// <summary>
        /// The dialog edits its own copy, filled from lcdata by Merge. Its data comes back through
        /// Merge only when the dialog returns OK, so Cancel leaves lcdata untouched. The dialog is
        /// cleared whatever the result. The second argument is a slave address, not a full one.
        /// </summary>
        private void UpdateDeviceData(HOCHIKIDEVICES type, ulong fadr)
        {
            HOCHIKIEditForm editForm = new HOCHIKIEditForm(type, this.fulladr, (int)fadr, isindependent, conc_device);
            editForm.DenyAddressTypeEdit();
            editForm.DeviceData.Merge(this.lcdata);
            if (editForm.ShowDialog() == DialogResult.OK)
            {
                this.lcdata.Merge(editForm.DeviceData);
                this.SetChanges();
            }
            editForm.ClearForFormClosing();
            this.Invalidate(true);
        }

        /// <summary>
        /// Only the hochiki_devices row is deleted here, and its panel cell is reset. AcceptChanges
        /// on that table then detaches the row. SetChanges runs even when no row was found, as
        /// happens for empty cells during an address change.
        /// </summary>
        private void DeleteDevice(int ownadr)
        {
            CfgDataSet.hochiki_devicesRow rr = this.lcdata.hochiki_devices.FindBylc_addresshdev_adr(this.fulladr, (ulong)ownadr);
            if (rr != null)
            {
                rr.Delete();
                this.SlaveDevicePanel.SetDevice(ownadr, HOCHIKIDEVICES.UNKNOWN);
                this.SlaveDevicePanel.SetFontColor(ownadr, Color.Black);
            }
            this.lcdata.hochiki_devices.AcceptChanges();
            this.SetChanges();
        }

        /// <summary>
        /// Returns a detached row with io_number 1, FIRE_2 activation and NO_NOTICES deactivation.
        /// The caller must set hdev_adr and lc_address and add the row to hochiki_io itself.
        /// </summary>
        private CfgDataSet.hochiki_ioRow CreateDefaultInput()
        {
            CfgDataSet.hochiki_ioRow r = this.lcdata.hochiki_io.Newhochiki_ioRow();
            r.act_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_2);
            r.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
            r.delay = 0;
            r.duration = 0;
            r.gradient = 0;
            r.hdev_adr = 0;
            r.io_number = 1;
            r.isinput = true;
            r.lc_address = 0;
            r.reask = false;
            r.text = "";
            r.treshold = 0;
            r.zone = 0;
            return r;
        }

        /// <summary>
        /// Matches CreateDefaultInput except that isinput is false. Callers add the row in the same
        /// way.
        /// </summary>
        private CfgDataSet.hochiki_ioRow CreateDefaultOutput()
        {
            CfgDataSet.hochiki_ioRow r = this.lcdata.hochiki_io.Newhochiki_ioRow();
            r.act_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_2);
            r.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
            r.delay = 0;
            r.duration = 0;
            r.gradient = 0;
            r.hdev_adr = 0;
            r.io_number = 1;
            r.isinput = false;
            r.lc_address = 0;
            r.reask = false;
            r.text = "";
            r.treshold = 0;
            r.zone = 0;
            return r;
        }

        /// <summary>
        /// A disabled spinner cannot raise KeyPress or a user-driven ValueChanged, so the
        /// address-change path is closed.
        /// </summary>
        public void DenyAddressEdit()
        {
            this.AddressNumericUpDown.Enabled = false;
        }

        /// <summary>
        /// Only the title marker is removed. Row states in lcdata are not touched.
        /// </summary>
        public void ResetChanges()
        {
            this.Text = this.Text.TrimEnd("*".ToCharArray());
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.PrintDataSet(this.lcdata, "HOCHIKILCForm data");
        }

        /// <summary>
        /// Deleted rows are printed from their Original version, because reading the Current
        /// version of a deleted row throws.
        /// </summary>
        private void PrintDataSet(DataSet ds, string name)
        {
            if (ds == null)
            {
                Console.WriteLine("-------" + name + ": no data---------");
                return;
            }
            Console.WriteLine("-------" + name + "----------------");
            foreach (DataTable dt in ds.Tables)
            {
                Console.WriteLine("table \"" + dt.TableName + "\":");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    Console.WriteLine("--row " + i.ToString() + ": " + dr.RowState.ToString());
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (dr.RowState == DataRowState.Deleted)
                            Console.WriteLine("----" + dc.ColumnName + "=" + dr[dc.ColumnName, DataRowVersion.Original] + "; ");
                        else
                            Console.WriteLine("----" + dc.ColumnName + "=" + dr[dc.ColumnName, DataRowVersion.Current] + "; ");
                    }
                }
            }
            Console.WriteLine("--------------------------------------------");
        }

        /// <summary>
        /// Writes the text into the controller's devices row and marks the form modified. If the
        /// row is missing, the resulting exception is logged instead of propagating.
        /// </summary>
        private void DescriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CfgDataSet.devicesRow r = this.lcdata.devices.FindByaddress(fulladr);
                r.Description = this.DescriptionTextBox.Text;
                this.SetChanges();
                PelreVikMain.AddUserLogEntry("HICHIKILCForm: изменился текст на " + r.Description);
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Together with Validated, this lifts the block that KeyPress set on panel actions.
        /// </summary>
        private void AddressNumericUpDown_Leave(object sender, EventArgs e)
        {
            this.flag_edit = true;
        }

        private void AddressNumericUpDown_Validated(object sender, EventArgs e)
        {
            this.flag_edit = true;
        }

        private void AddressNumericUpDown_Validating(object sender, CancelEventArgs e)
        {
            this.flag_edit = true;
        }

        /// <summary>
        /// The first Leave from any TCP field creates the tcp_ip row for this controller.
        /// Work_Leave fills it before it is added to the table, and later Leave events reuse
        /// b_tcp_row. The first argument, from 1 to 4, tells Work_Leave which field was left.
        /// </summary>
        private void ipAddressControl1_Leave(object sender, EventArgs e)
        {
            if (b_tcp_row != null)
            {
                Work_Leave(1, ipAddressControl1, ipMaskrdControl2,
                    ipMaskrdControl3, numericUpDown1, null, sender, e);
            }
            else
            {
                b_tcp_row = lcdata.tcp_ip.Newtcp_ipRow();
                b_tcp_row.address = fulladr;
                Work_Leave(1, ipAddressControl1, ipMaskrdControl2,
                    ipMaskrdControl3, numericUpDown1, null, sender, e);
                lcdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
            }
        }

        private void ipMaskrdControl2_Leave(object sender, EventArgs e)
        {
            if (b_tcp_row != null)
            {
                Work_Leave(2, ipAddressControl1, ipMaskrdControl2,
                    ipMaskrdControl3, numericUpDown1, null, sender, e);
            }
            else
            {
                b_tcp_row = lcdata.tcp_ip.Newtcp_ipRow();
                b_tcp_row.address = fulladr;
                Work_Leave(2, ipAddressControl1, ipMaskrdControl2,
                    ipMaskrdControl3, numericUpDown1, null, sender, e);
                lcdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
            }
        }

        private void ipMaskrdControl3_Leave(object sender, EventArgs e)
        {
            if (b_tcp_row != null)
            {
                Work_Leave(3, ipAddressControl1, ipMaskrdControl2,
                    ipMaskrdControl3, numericUpDown1, null, sender, e);
            }
            else
            {
                b_tcp_row = lcdata.tcp_ip.Newtcp_ipRow();
                b_tcp_row.address = fulladr;
                Work_Leave(3, ipAddressControl1, ipMaskrdControl2,
                    ipMaskrdControl3, numericUpDown1, null, sender, e);
                lcdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
            }
        }

        private void numericUpDown1_Leave(object sender, EventArgs e)
        {
            if (b_tcp_row != null)
            {
                Work_Leave(4, ipAddressControl1, ipMaskrdControl2,
                    ipMaskrdControl3, numericUpDown1, null, sender, e);
            }
            else
            {
                b_tcp_row = lcdata.tcp_ip.Newtcp_ipRow();
                b_tcp_row.address = fulladr;
                Work_Leave(4, ipAddressControl1, ipMaskrdControl2,
                    ipMaskrdControl3, numericUpDown1, null, sender, e);
                lcdata.tcp_ip.Addtcp_ipRow(b_tcp_row);
            }
        }

        /// <summary>
        /// Builds the broadcast list from lcdata and lets OKBtnClick check the data. On failure the
        /// dialog stays open. OKBtn has no DialogResult of its own, so only this line closes the
        /// form with OK.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            List<uint> broadcast_list = new List<uint>();
            MainForm.AllbroadcastListForming(lcdata, broadcast_list);
            if (!OKBtnClick(lcdata, ipAddressControl1, ipMaskrdControl2,
                    ipMaskrdControl3, numericUpDown1, null, broadcast_list, sender, e))
                return;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Only the third address box has an Enter handler. It passes field number 3 to Work_Enter.
        /// </summary>
        private void ipMaskrdControl3_Enter(object sender, EventArgs e)
        {
            Work_Enter(3, ipAddressControl1, ipMaskrdControl2,
                ipMaskrdControl3, numericUpDown1, null, sender, e);
        }

        /// <summary>
        /// Attached to FormClosed. It runs the shared cleanup for the HOCHIKI_LC type and then
        /// disposes the form, and the Dispose override logs memory before and after the cleanup.
        /// </summary>
        private void HOCHIKILCForm_FormClosing(object sender, FormClosedEventArgs e)
        {
            PelreVikMain.AddUserLogEntry("HOCHIKILCForm: HOCHIKILCForm_FormClosing");
            ClearForFormClosing(DEVICES.HOCHIKI_LC);
            PelreVikMain.AddUserLogEntry("HOCHIKILCForm: Закрытие формы");
            Dispose(true);
        }
    }
}
