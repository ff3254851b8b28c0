/*
 * Edits one loop controller, identified by the full address passed to the constructor, and keeps
 * its configuration in a CfgDataSet owned by the form. When the form is shown, it fills the
 * description from the matching devices row and sets each of the 130 panel slots to the device
 * type found in unitest_device, or to unknown. Viewing a slot opens a modal device editor on a
 * merged copy of the data, which is merged back only on OK. Description edits and accepted device
 * edits both go through SetChanges.
 */
using ZBUS;

namespace PelreVik
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Контроллер шлейфа UNITEST (КШ-Ю). Адресные устройства шлейфа попадают в конфигурацию
    /// при загрузке файла КШ-Ю в окне проекта (StaticFunction.AddKchUInDataSet); здесь они
    /// показываются на панели, и каждое настраивается в UNITESTEditForm.
    /// </summary>
    public partial class UNITESTLCForm : PHEForm
    {
        private string filename;
        private CfgDataSet lcdata;
        private ulong fulladr;
        private int curadr;
        private DevicePanel SlaveDevicePanel;
        private bool isindependent;
        private bool conc_device;

        /// <summary>
        /// The low byte of fadr becomes the displayed address, so fadr 0x0312 shows 18. The
        /// designer limits the box to 1..255, so a low byte of 0 makes the Value setter throw. The
        /// data set starts empty, and the panel is given this same instance.
        /// </summary>
        public UNITESTLCForm(ulong fadr, bool independent, bool conc_dev)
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
            this.MainSplitContainer.Panel2.Controls.Add(this.SlaveDevicePanel);
            this.SlaveDevicePanel.device_data = this.lcdata;

            // In independent mode the OK and Cancel buttons are hidden, and SetChanges commits
            // every edit to the data set at once.
            if (independent)
            {
                this.OKBtn.Visible = false;
                this.CancelBtn.Visible = false;
                isindependent = true;
            }
            this.conc_device = conc_dev;
            PelreVikMain.AddUserLogEntry("UNITESTLCForm: создание формы");
        }

        public string TargetFile
        {
            set
            {
                this.filename = value;
                // Setting the file name rewrites the whole title, which drops any "*" change mark.
                this.Text = "Контроллер шлейфа КШ-Ю: " + value;
            }
            get
            {
                return this.filename;
            }
        }

        public CfgDataSet DeviceData
        {
            get
            {
                return this.lcdata;
            }
        }

        public void DenyAddressEdit()
        {
            this.AddressNumericUpDown.Enabled = false;
        }

        /// <summary>
        /// The handler is detached before the panel is cleared, so clearing raises no device
        /// actions. The field is set to null, so a second call does nothing.
        /// </summary>
        public void ClearDevicePanel()
        {
            PelreVikMain.AddUserLogEntry("UNITESTLCForm: очистка");
            if (this.SlaveDevicePanel != null)
            {
                this.SlaveDevicePanel.Visible = false;
                this.SlaveDevicePanel.DeviceAction -= new DevicePanel.DeviceEventHandler(this.DevicePanel_DeviceAction);
                this.SlaveDevicePanel.ClearPanel();
                this.SlaveDevicePanel.DeviceData = null;
                this.SlaveDevicePanel = null;
            }
        }

        public void SetChanges()
        {
            // All trailing asterisks are trimmed before one is added, so the title carries a
            // single "*" however often this runs.
            this.Text = this.Text.TrimEnd("*".ToCharArray()) + "*";
            if (isindependent)
                this.lcdata.AcceptChanges();
        }

        private void UNITESTLCForm_Shown(object sender, EventArgs e)
        {
            // Loading happens on Shown rather than in the constructor, so rows added to DeviceData
            // after construction are still displayed.
            UpdateData();
            PelreVikMain.AddUserLogEntry("UNITESTLCForm: показ, адрес " + this.fulladr.ToString());
        }

        /// <summary>
        /// Панель показывает устройства шлейфа (unitest_device) по их адресам 1..130.
        /// </summary>
        public void UpdateData()
        {
            CfgDataSet.devicesRow dr = this.lcdata.devices.FindByaddress(this.fulladr);
            if (dr != null)
                this.DescriptionTextBox.Text = dr.Description;

            CfgDataSet.unitest_deviceRow udrow = null;
            for (int i = 1; i <= 130; i++)
            {
                udrow = this.lcdata.unitest_device.FindBylc_addresshdev_adr(this.fulladr, (ulong)i);
                if (udrow != null)
                {
                    // A slot with a configured device gets its type code from the row's type
                    // string and red text; an empty slot shows UNKNOWN in black.
                    this.SlaveDevicePanel.SetDevice(i, ZBUSBase.UNITESTBase.GetCodeByTypeString(udrow.type));
                    this.SlaveDevicePanel.SetFontColor(i, Color.Red);
                }
                else
                {
                    this.SlaveDevicePanel.SetDevice(i, UNITESTDEVICES.UNKNOWN);
                    this.SlaveDevicePanel.SetFontColor(i, Color.Black);
                }
            }
            this.Invalidate(true);
        }

        private void DevicePanel_DeviceAction(DevicePanel target, int adr, DevicePanel.DeviceActions action)
        {
            // The target's full address is set for every action, before the VIEW check. For
            // example, fulladr 0x0305 and slot 7 give 0x030507.
            target.fadr = (this.fulladr << 8) + (ulong)adr;
            // Only VIEW opens an editor, and only for a slot that has a unitest_device row.
            if (action != DevicePanel.DeviceActions.VIEW)
                return;
            CfgDataSet.unitest_deviceRow udrow = this.lcdata.unitest_device.FindBylc_addresshdev_adr(this.fulladr, (ulong)adr);
            if (udrow != null)
            {
                this.UpdateDeviceData(ZBUSBase.UNITESTBase.GetCodeByTypeString(udrow.type), adr);
                PelreVikMain.AddUserLogEntry("UNITESTLCForm: просмотр настроек устройства " + udrow.type + " по адресу " + adr.ToString());
            }
        }

        /// <summary>
        /// Окно устройства работает с копией данных; изменения возвращаются только по OK.
        /// </summary>
        private void UpdateDeviceData(UNITESTDEVICES type, int fadr)
        {
            // Here fadr is the slot number 1..130, not a full address. ClearForFormClosing on the
            // editor runs whether or not OK was pressed.
            UNITESTEditForm uef = new UNITESTEditForm(type, this.fulladr, fadr, isindependent, conc_device);
            uef.DeviceData.Merge(this.lcdata);
            if (uef.ShowDialog() == DialogResult.OK)
            {
                this.lcdata.Merge(uef.DeviceData);
                this.SetChanges();
            }
            uef.ClearForFormClosing();
            this.Invalidate(true);
        }

        private void DescriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // If no devices row exists for fulladr, the assignment throws, and the exception
                // is only logged, so the text change is not stored.
                CfgDataSet.devicesRow r = this.lcdata.devices.FindByaddress(fulladr);
                r.Description = this.DescriptionTextBox.Text;
                this.SetChanges();
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        private void UNITESTLCForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ClearForFormClosing(DEVICES.UNITEST_LC);
            PelreVikMain.AddUserLogEntry("UNITESTLCForm: Закрытие формы");
        }
    }
}
