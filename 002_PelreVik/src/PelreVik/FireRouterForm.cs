/*
 * Edits one fire router (concentrator) and the devices behind it, all kept in one CfgDataSet. The
 * router has a devices row and a ph_concentrator row at its full address, and each child device
 * sits at (router address << 8) + panel cell. The Shown event calls UpdateData, which creates any
 * missing router rows and paints cells 1–130. Clicks on the panel, and calls made while a КЧУ
 * configuration loads, all pass through DevicePanel_DeviceAction. That handler creates, deletes or
 * opens devices, and SetChanges marks the window as modified.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelreVik.PRM24;
using PelreVik.Ver2_0;
using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Окно концентратора (пожарного ретранслятора): строки devices/ph_concentrator концентратора
    /// и панель его устройств, адреса которых = (адрес концентратора &lt;&lt; 8) + адрес на панели.
    /// </summary>
    public partial class FireRouterForm : PHEForm
    {
        /// <summary>
        /// Типы устройств, которые можно создать на панели концентратора
        /// (КШ-Ю создается только загрузкой его конфигурации, CreateNewUDevice)
        /// </summary>
        private static readonly DEVICES[] ChildTypes = new DEVICES[] {
            DEVICES.HOCHIKI_LC, DEVICES.PUMP_STATION_6, DEVICES.PUMP_STATION_3, DEVICES.PH_INPUT, DEVICES.PH_INPUT_CD,
            DEVICES.PH_OUTPUT_VOLTAGE, DEVICES.PH_OUTPUT_RELAY, DEVICES.REMOTE_TABLE };
        /// <summary>
        /// Shared by the form and the panel; after a child dialog ends with OK this field points to
        /// a new copy, so a reference taken earlier through DeviceData no longer follows it.
        /// </summary>
        private CfgDataSet lcdata;
        /// <summary>
        /// Only the low byte is shown in AddressNumericUpDown; child rows are keyed by this value
        /// shifted left by 8, e.g. router 5 and cell 3 give 0x503 = 1283.
        /// </summary>
        private ulong fulladr;
        private string filename;
        /// <summary>
        /// In independent mode the OK/Cancel buttons are hidden, the router row gets an empty
        /// level_id, and SetChanges accepts changes at once.
        /// </summary>
        private bool isindependent;
        /// <summary>
        /// Set while UpdateData fills DescriptionTextBox, so loading the stored text does not write
        /// it back or mark the window changed.
        /// </summary>
        private bool loading = false;
        private DevicePanel SlaveDevicePanel;

        /// <summary>
        /// Тип концентратора: PH_ROUTER или PH_E_ROUTER
        /// </summary>
        public DEVICES DeviceType { get; set; } = DEVICES.PH_ROUTER;

        public FireRouterForm(ulong fadr, bool independent)
        {
            InitializeComponent();
            lcdata = new CfgDataSet();
            fulladr = fadr;
            // Only the low 8 bits are displayed, e.g. fadr 0x1234 shows 52 (0x34).
            AddressNumericUpDown.Value = (decimal)(fadr & 0xff);
            filename = "";
            foreach (DEVICES t in ChildTypes)
                DeviceTypeComboBox.Items.Add(ZBUSBase.GetTypeStringByCodeP(t));
            SlaveDevicePanel = new DevicePanel(13, 10);
            SlaveDevicePanel.Name = "SlaveDevicePanel";
            SlaveDevicePanel.DeviceAction += new DevicePanel.DeviceEventHandler(DevicePanel_DeviceAction);
            MainSplitContainer.Panel2.Controls.Add(SlaveDevicePanel);
            // The panel reads this dataset directly, so it must be reassigned whenever lcdata is
            // replaced (see ShowDeviceForm).
            SlaveDevicePanel.device_data = lcdata;
            if (independent)
            {
                OKBtn.Visible = false;
                CancelBtn.Visible = false;
                isindependent = true;
            }
            PelreVikMain.AddUserLogEntry("FireRouterForm: создание формы");
        }

        /// <summary>
        /// The file name is also passed on to each child device form opened from the panel.
        /// </summary>
        public string TargetFile
        {
            set
            {
                filename = value;
                Text = "Концентратор: " + value;
            }
            get { return filename; }
        }

        public CfgDataSet DeviceData
        {
            get { return lcdata; }
        }

        /// <summary>
        /// Write-only; UpdateData looks rows up by fulladr, so set this before the form is shown,
        /// since existing rows are not re-keyed.
        /// </summary>
        public ulong DeviceAddress
        {
            set
            {
                fulladr = value;
                AddressNumericUpDown.Value = (decimal)(value & 0xff);
            }
        }

        public void DenyAddressEdit()
        {
            AddressNumericUpDown.Enabled = false;
        }

        /// <summary>
        /// TrimEnd keeps a single trailing "*" however often this is called; outside independent
        /// mode the changes stay pending for the owner of the dataset.
        /// </summary>
        public void SetChanges()
        {
            Text = Text.TrimEnd("*".ToCharArray()) + "*";
            if (isindependent)
                lcdata.AcceptChanges();
        }

        /// <summary>
        /// Afterwards SlaveDevicePanel is null, so UpdateData, panel actions and child creation
        /// need the form to be used no further.
        /// </summary>
        public void ClearDevicePanel()
        {
            PelreVikMain.AddUserLogEntry("FireRouterForm: очистка");
            if (SlaveDevicePanel != null)
            {
                SlaveDevicePanel.Visible = false;
                // Unsubscribing with a new delegate instance works because delegates compare equal
                // by target and method.
                SlaveDevicePanel.DeviceAction -= new DevicePanel.DeviceEventHandler(DevicePanel_DeviceAction);
                SlaveDevicePanel.ClearPanel();
                SlaveDevicePanel.DeviceData = null;
                SlaveDevicePanel = null;
            }
        }

        /// <summary>
        /// Создание или удаление устройства на панели концентратора при загрузке конфигурации КЧУ
        /// </summary>
        public void CreateORDeleteHandCUDevice(ulong adr, DevicePanel.DeviceActions action)
        {
            // Only the low byte is used as the panel cell, and the call goes through the same
            // handler as a click, so DELETE_ONE_WARNING deletes without asking.
            DevicePanel_DeviceAction(SlaveDevicePanel, (int)(adr & 0xFF), action);
        }

        /// <summary>
        /// Добавление КШ-Ю из конфигурации КЧУ по его адресу на панели концентратора
        /// </summary>
        public CfgDataSet.devicesRow CreateNewUDevice(Classes.KchUDataItem item)
        {
            // The child address is (fulladr << 8) + KAUAddress, the same scheme used for panel
            // cells.
            CfgDataSet.devicesRow dr = StaticFunction.AddKchUInDataSet(lcdata, item, SlaveDevicePanel, (fulladr << 8) + item.KAUAddress);
            SetChanges();
            return dr;
        }

        /// <summary>
        /// Удаление устройства на адресе КШ-Ю и добавление КШ-Ю из конфигурации КЧУ
        /// </summary>
        public CfgDataSet.devicesRow DelForCreateNewUDevice(Classes.KchUDataItem item)
        {
            // Clears the target cell without a prompt (nothing happens if it is empty), then adds
            // the КШ-Ю there.
            CreateORDeleteHandCUDevice(item.KAUAddress, DevicePanel.DeviceActions.DELETE_ONE_WARNING);
            return CreateNewUDevice(item);
        }

        private void FireRouterForm_Shown(object sender, EventArgs e)
        {
            // Run on Shown rather than in the constructor, so the address, type and data set after
            // construction are in place before the rows are created and drawn.
            UpdateData();
            PelreVikMain.AddUserLogEntry("FireRouterForm: показ, адрес " + fulladr.ToString());
        }

        /// <summary>
        /// Создает строки концентратора, если их нет, и рисует его устройства
        /// </summary>
        public void UpdateData()
        {
            // When the router row already exists its stored type overrides the DeviceType
            // property.
            CfgDataSet.devicesRow dr = lcdata.devices.FindByaddress(fulladr);
            if (dr == null)
            {
                dr = lcdata.devices.NewdevicesRow();
                dr.address = fulladr;
                dr.level_id = isindependent ? "" : BaseDevice.PH_MASTER_ID_STRING;
                dr.type = ZBUSBase.GetTypeStringByCodeP(DeviceType);
                dr.NumPR = 0;
                lcdata.devices.AdddevicesRow(dr);
            }
            else
                DeviceType = ZBUSBase.GetCodeByTypeStringP(dr.type);
            // The ph_concentrator row is created with only its address; other columns keep their
            // defaults.
            if (lcdata.ph_concentrator.FindByaddress(fulladr) == null)
            {
                CfgDataSet.ph_concentratorRow cr = lcdata.ph_concentrator.Newph_concentratorRow();
                cr.address = fulladr;
                lcdata.ph_concentrator.Addph_concentratorRow(cr);
            }
            loading = true;
            if (!dr.IsNull("Description")) DescriptionTextBox.Text = dr.Description;
            loading = false;
            // Cells 1 to 130 are scanned; e.g. fulladr 2 and i = 130 give address 642, and cells
            // with no row are drawn as UNKNOWN.
            for (int i = 1; i <= 130; i++)
            {
                CfgDataSet.devicesRow cr = lcdata.devices.FindByaddress((fulladr << 8) + (ulong)i);
                SlaveDevicePanel.SetDevice(i, cr == null ? DEVICES.UNKNOWN : ZBUSBase.GetCodeByTypeStringP(cr.type));
            }
            // ячейки с устройствами отмечаются цветом по данным (как в окне проекта)
            SlaveDevicePanel.fadr = (fulladr << 8) + 1;
            SlaveDevicePanel.DrawFonCell(0);
            Invalidate(true);
        }

        private void DeviceTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Выбранный тип создается щелчком по пустой ячейке панели
            SlaveDevicePanel.SelectionMode = DeviceTypeComboBox.SelectedIndex >= 0;
        }

        /// <summary>
        /// target.fadr is set to the clicked cell's full address before any action runs.
        /// </summary>
        private void DevicePanel_DeviceAction(DevicePanel target, int adr, DevicePanel.DeviceActions action)
        {
            ulong fadr = (fulladr << 8) + (ulong)adr;
            target.fadr = fadr;
            CfgDataSet.devicesRow dr = lcdata.devices.FindByaddress(fadr);
            switch (action)
            {
                case DevicePanel.DeviceActions.CREATE:
                    // CREATE is ignored on an occupied cell or while no type is selected.
                    if (dr != null || DeviceTypeComboBox.SelectedIndex < 0) return;
                    // The combo box index maps directly onto ChildTypes because the items were
                    // added in that order in the constructor.
                    DEVICES t = ChildTypes[DeviceTypeComboBox.SelectedIndex];
                    dr = lcdata.devices.NewdevicesRow();
                    dr.address = fadr;
                    dr.level_id = BaseDevice.PH_MASTER_ID_STRING;
                    dr.type = ZBUSBase.GetTypeStringByCodeP(t);
                    dr.NumPR = 0;
                    lcdata.devices.AdddevicesRow(dr);
                    // Only the devices table is accepted, so the new row counts as unchanged.
                    lcdata.devices.AcceptChanges();
                    target.SetDevice(adr, t);
                    SetChanges();
                    PelreVikMain.AddUserLogEntry("FireRouterForm: создано устройство " + dr.type + " по адресу " + fadr.ToString());
                    break;
                case DevicePanel.DeviceActions.DELETE:
                case DevicePanel.DeviceActions.DELETE_ONE_WARNING:
                    if (dr == null) return;
                    // Only a user DELETE asks for confirmation; DELETE_ONE_WARNING, used by
                    // configuration loading, deletes silently.
                    if (action == DevicePanel.DeviceActions.DELETE &&
                        MessageBox.Show("Удалить устройство?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return;
                    // Строки параметров устройства удаляются каскадно по связям с devices
                    dr.Delete();
                    // AcceptChanges after Delete removes the deleted rows, including cascaded rows
                    // in other tables, which is why the whole dataset is accepted here.
                    lcdata.AcceptChanges();
                    target.SetDevice(adr, DEVICES.UNKNOWN);
                    SetChanges();
                    PelreVikMain.AddUserLogEntry("FireRouterForm: удалено устройство с адреса " + fadr.ToString());
                    break;
                case DevicePanel.DeviceActions.RESET_SELECTION:
                    // Clearing the combo box already turns selection mode off through its
                    // SelectedIndexChanged handler; the flag is also set explicitly.
                    DeviceTypeComboBox.SelectedIndex = -1;
                    target.SelectionMode = false;
                    break;
                case DevicePanel.DeviceActions.VIEW:
                    if (dr == null) return;
                    // The opened device's cell is marked in red on the panel.
                    target.SetFontColor(adr, Color.Red);
                    ShowDeviceForm(ZBUSBase.GetCodeByTypeStringP(dr.type), fadr, dr);
                    break;
            }
            Invalidate(true);
        }

        /// <summary>
        /// Окно устройства концентратора работает с копией данных; по OK она заменяет данные концентратора
        /// </summary>
        private void ShowDeviceForm(DEVICES type, ulong fadr, CfgDataSet.devicesRow dr)
        {
            // Each child form gets its own dataset; the router's data is merged into it and
            // accepted as unchanged. Cancel leaves lcdata untouched, while OK replaces lcdata with
            // a copy of the child's data. Types without a form here return without a dialog.
            PHEForm f;
            CfgDataSet d;
            switch (type)
            {
                case DEVICES.HOCHIKI_LC:
                    { HOCHIKILCForm x = new HOCHIKILCForm(fadr, false, true); x.DenyAddressEdit(); x.TargetFile = filename; f = x; d = x.DeviceData; }
                    break;
                case DEVICES.PUMP_STATION_6:
                case DEVICES.PUMP_STATION_3:
                    { BUNSForm x = new BUNSForm(fadr, false, true); x.DenyAddressEdit(); x.TargetFile = filename; f = x; d = x.DeviceData; }
                    break;
                case DEVICES.UNITEST_LC:
                    { UNITESTLCForm x = new UNITESTLCForm(fadr, false, true); x.DenyAddressEdit(); x.TargetFile = filename; f = x; d = x.DeviceData; }
                    break;
                case DEVICES.PH_INPUT:
                    { AMInputForm x = new AMInputForm(fadr, false, true); x.DenyAddressEdit(); x.TargetFile = filename; f = x; d = x.DeviceData; }
                    break;
                case DEVICES.PH_INPUT_CD:
                    { AMInputCDForm x = new AMInputCDForm(fadr, false, true); x.DenyAddressEdit(); x.TargetFile = filename; f = x; d = x.DeviceData; }
                    break;
                case DEVICES.PH_OUTPUT_VOLTAGE:
                case DEVICES.PH_OUTPUT_RELAY:
                    {
                        // An output with NumPR 0 gets a first number when it is opened; this
                        // writes to the row in lcdata even if the dialog is later cancelled.
                        if (dr.NumPR == 0) dr.NumPR = MainForm.GetFirstNumPr(true, type);
                        AMOutputForm x = new AMOutputForm(fadr, false, type, false);
                        x.ModifiVer = dr.NumPR; x.DenyAddressEdit(); x.TargetFile = filename; f = x; d = x.DeviceData;
                    }
                    break;
                case DEVICES.REMOTE_TABLE:
                    { RemoteTableFormN x = new RemoteTableFormN(fadr, false); x.MasterIDString = BaseDevice.PH_MASTER_ID_STRING; x.TargetFile = filename; f = x; d = x.DeviceData; }
                    break;
                default:
                    return;
            }
            f.IsEForm = IsEForm;
            d.Merge(lcdata);
            d.AcceptChanges();
            if (f.ShowDialog() == DialogResult.OK)
            {
                d.AcceptChanges();
                // Copy gives the router a dataset separate from the one still held by the closed
                // child form.
                lcdata = (CfgDataSet)d.Copy();
                SlaveDevicePanel.device_data = lcdata;
                SetChanges();
            }
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void DescriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            // Skips updates made by UpdateData itself and does nothing when the router row is
            // missing.
            if (loading) return;
            CfgDataSet.devicesRow r = lcdata.devices.FindByaddress(fulladr);
            if (r == null) return;
            r.Description = DescriptionTextBox.Text;
            SetChanges();
        }

        private void FireRouterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Passes the current DeviceType, which UpdateData may have changed from the stored
            // row, to the base-class cleanup.
            ClearForFormClosing(DeviceType);
            PelreVikMain.AddUserLogEntry("FireRouterForm: Закрытие формы");
        }
    }
}
