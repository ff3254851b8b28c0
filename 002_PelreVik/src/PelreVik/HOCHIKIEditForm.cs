/*
 * A modal dialog edits one device of a dataset keyed by lcadr and fadr. The constructor builds
 * input and output tab pages for the given device type. Shown fills each page's zone list and
 * copies the device's hochiki_io rows into the pages, and OK copies the page values back into the
 * same rows. iodata starts empty, so the caller must put the device row and its io rows into
 * DeviceData after construction and before the form is shown. The pages' zone-binding and new-zone
 * buttons open other windows and merge their tables back into iodata, which DeviceData hands back
 * to the caller.
 */
using System;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik
{
    public partial class HOCHIKIEditForm : Form
    {
        /// <summary>
        /// Set in the Shown handler to the last AddZoneButton found across the pages. Every found
        /// button is disabled or wired there, so this field only keeps the final one.
        /// </summary>
        private System.Windows.Forms.Button AddZoneButton = null;
        /// <summary>
        /// Starts as the constructor's type and follows the type combo box. After construction it
        /// is read only for the description, the log and the zone-binding prompt. UpdateData and
        /// OKBtn_Click pick their case from the device row's type string instead.
        /// </summary>
        HOCHIKIDEVICES htype;
        /// <summary>
        /// First key of every hochiki_devices and hochiki_io lookup in this form.
        /// </summary>
        ulong lcadr;
        /// <summary>
        /// Second key of every lookup. The address up-down is set from fadr but never read back, so
        /// fadr alone decides which rows are loaded and saved.
        /// </summary>
        int fadr;
        /// <summary>
        /// When this or conc_device is true, the zone lists offer every number from 0 to 255 and
        /// the new-zone buttons are disabled. Otherwise the lists are built from iodata.zones_f.
        /// </summary>
        bool independent;
        bool conc_device;
        /// <summary>
        /// Created empty in the constructor and returned by DeviceData. The caller fills it before
        /// showing the form and reads it back after OK.
        /// </summary>
        CfgDataSet iodata;
        public CfgDataSet DeviceData { get { return iodata; } }

        /// <summary>
        /// Calls the Dispose override in the designer part with disposing false. The components
        /// container is then left alone, while the base form is still disposed and memory use is
        /// logged before and after a forced collection.
        /// </summary>
        public void ClearForFormClosing()
        {
            Dispose(false);
        }

        /// <summary>
        /// The pages built here depend only on type. Their order and I/O numbers must match what
        /// UpdateData and OKBtn_Click index for the type stored in the device row.
        /// </summary>
        public HOCHIKIEditForm(HOCHIKIDEVICES type, ulong lcadr, int fadr, 
            bool independent, bool conc_dev)
        {
            InitializeComponent();
            TypeComboBox.MouseWheel += MainForm.DisableAddresMouseWheel;
            //заполняем список типов устройств
            Array values = Enum.GetValues(typeof(HOCHIKIDEVICES));
            // One item per enum value, in Enum.GetValues order, sorted by underlying value. The
            // combo box shows each item's Text and uses its Type as SelectedValue.
            System.Collections.Generic.List<HOCHIKITypeItem> items = new System.Collections.Generic.List<HOCHIKITypeItem>();
            for (int i = 0; i < values.Length; ++i)
                items.Add(new HOCHIKITypeItem((HOCHIKIDEVICES)values.GetValue(i)));
            TypeComboBox.DataSource = items;
            TypeComboBox.DisplayMember = "Text";
            TypeComboBox.ValueMember = "Type";
            // DisplayMember and ValueMember are set before selecting by value. htype is assigned
            // right after, so it ends equal to type whatever the change handler stored while
            // binding.
            TypeComboBox.SelectedValue = type;
            this.htype = type;
            this.lcadr = lcadr;
            this.fadr = fadr;
            this.independent = independent;
            this.conc_device = conc_dev;
            this.Text = "Редактирование устройства HOCHIKI " + fadr.ToString();
            //подготавливаем элементы управления
            AddressNumericUpDown.Value = fadr;
            DescriptionTextBox.Text = ZBUS.ZBUSBase.HOCHIKIBase.GetExtendedStringByTypeCode(type);
            // Input page 1 is created for every type, but only the cases that add it show it.
            // CHQ_AB and CHQ_BS_WS never add it.
            InputPage tp1 = new InputPage(1, type);
            tp1.ShowDbUnits = false;
            OutputUPage op;
            // Each case adds pages in a fixed order, and that tab index is what UpdateData and
            // OKBtn_Click use. For example, CHQ_B gives tab 0 output 1, tab 1 output 2 and tab 2
            // input 3. A type matched by no case gets no pages.
            switch (type)
            {
                // Two inputs, with the threshold, gradient and deactivation controls hidden on
                // both.
                case HOCHIKIDEVICES.CHQ_Z_IS:
                    tp1.TresholdLabelVisible = false;
                    tp1.TresholdVisible = false;
                    tp1.TresholdUnitVisible = false;
                    tp1.GradientVisible = false;
                    tp1.GradientUnitVisible = false;
                    tp1.DeactivationLabelVisible = false;
                    tp1.DeactivationVisible = false;
                    IOTabControl.TabPages.Add(tp1);
                    // A fresh page replaces tp1 while the first one stays in the tab collection.
                    // ShowDbUnits is set again because it is a new page.
                    tp1 = new InputPage(2, type);
                    tp1.TresholdLabelVisible = false;
                    tp1.TresholdVisible = false;
                    tp1.TresholdUnitVisible = false;
                    tp1.GradientVisible = false;
                    tp1.GradientUnitVisible = false;
                    tp1.DeactivationLabelVisible = false;
                    tp1.DeactivationVisible = false;
                    tp1.ShowDbUnits = false;
                    IOTabControl.TabPages.Add(tp1);
                    break;
                // Same layout as CHQ_Z_IS, except the deactivation controls stay visible on both
                // inputs.
                case HOCHIKIDEVICES.CHQ_S:
                    tp1.TresholdLabelVisible = false;
                    tp1.TresholdVisible = false;
                    tp1.TresholdUnitVisible = false;
                    tp1.GradientVisible = false;
                    tp1.GradientUnitVisible = false;
                    IOTabControl.TabPages.Add(tp1);
                    tp1 = new InputPage(2, type);
                    tp1.TresholdLabelVisible = false;
                    tp1.TresholdVisible = false;
                    tp1.TresholdUnitVisible = false;
                    tp1.GradientVisible = false;
                    tp1.GradientUnitVisible = false;
                    tp1.ShowDbUnits = false;
                    IOTabControl.TabPages.Add(tp1);
                    break;
                // One input with a threshold of 20 to 100 in steps of 1, starting at 58, and a
                // gradient of 0 to 25. These start values remain if UpdateData cannot set the
                // stored ones.
                case HOCHIKIDEVICES.ACB_E_ATG_E:
                    tp1.MinimumThreshold = 20;
                    tp1.MaximumThreshold = 100;
                    tp1.StepThreshold = 1;
                    tp1.ThresholdValue = 58;
                    tp1.ThresholdUnit = "°C";
                    tp1.MinimumGradient = 0.0m;
                    tp1.MaximumGradient = 25;
                    tp1.StepGradient = 1;
                    tp1.GradientValue = 0.0m;
                    tp1.GradientUnit = "°C/мин";
                    tp1.DeactivationLabelVisible = false;
                    tp1.DeactivationVisible = false;
                    IOTabControl.TabPages.Add(tp1);
                    break;
                // One input with the threshold, gradient and deactivation controls hidden.
                case HOCHIKIDEVICES.CHQ_MZ:
                case HOCHIKIDEVICES.CHQ_CP_HCP_E:
                    tp1.TresholdLabelVisible = false;
                    tp1.TresholdVisible = false;
                    tp1.TresholdUnitVisible = false;
                    tp1.GradientVisible = false;
                    tp1.GradientUnitVisible = false;
                    tp1.DeactivationLabelVisible = false;
                    tp1.DeactivationVisible = false;
                    IOTabControl.TabPages.Add(tp1);
                    break;
                // Threshold of 0.1 to 0.45 in steps of 0.01, starting at 0.28. Gradient and
                // deactivation are hidden.
                case HOCHIKIDEVICES.AIE_E:
                    tp1.MinimumThreshold = 0.1m;
                    tp1.MaximumThreshold = 0.45m;
                    tp1.StepThreshold = 0.01m;
                    tp1.ThresholdValue = 0.28m;
                    tp1.ThresholdUnit = "X";
                    tp1.GradientVisible = false;
                    tp1.GradientUnitVisible = false;
                    tp1.DeactivationLabelVisible = false;
                    tp1.DeactivationVisible = false;
                    IOTabControl.TabPages.Add(tp1);
                    break;
                // These two types turn ShowDbUnits back on, overriding the false set above. The
                // threshold runs from 1.16 to 4.5 in steps of 0.02 and starts at 2.0.
                case HOCHIKIDEVICES.ACA_E:
                case HOCHIKIDEVICES.ALG_E:
                    tp1.ShowDbUnits = true;
                    tp1.MinimumThreshold = 1.16m;
                    tp1.MaximumThreshold = 4.5m;
                    tp1.StepThreshold = 0.02m;
                    tp1.ThresholdValue = 2.0m;
                    tp1.ThresholdUnit = "%/м";
                    tp1.GradientVisible = false;
                    tp1.GradientUnitVisible = false;
                    tp1.DeactivationLabelVisible = false;
                    tp1.DeactivationVisible = false;
                    IOTabControl.TabPages.Add(tp1);
                    break;
                // Two output pages, then input 3. Every output page's zones button is routed to
                // Output_ZonesButtonClick.
                case HOCHIKIDEVICES.CHQ_B:
                case HOCHIKIDEVICES.CHQ_R:
                    op = new OutputUPage(1);
                    op.ZonesButtonClick += Output_ZonesButtonClick;
                    IOTabControl.TabPages.Add(op);
                    op = new OutputUPage(2);
                    op.ZonesButtonClick += Output_ZonesButtonClick;
                    IOTabControl.TabPages.Add(op);
                    tp1 = new InputPage(3,type);
                    tp1.TresholdLabelVisible = false;
                    tp1.TresholdVisible = false;
                    tp1.TresholdUnitVisible = false;
                    tp1.GradientVisible = false;
                    tp1.GradientUnitVisible = false;
                    tp1.ShowDbUnits = false;
                    IOTabControl.TabPages.Add(tp1);
                    break;
                // Only output 1 is shown; the tp1 created above is never added.
                case HOCHIKIDEVICES.CHQ_AB:
                case HOCHIKIDEVICES.CHQ_BS_WS:
                    op = new OutputUPage(1);
                    op.ZonesButtonClick += Output_ZonesButtonClick;
                    IOTabControl.TabPages.Add(op);
                    break;
                // Input 1 sits at tab 0 and output 2 at tab 1.
                case HOCHIKIDEVICES.CHQ_SIO:
                    tp1.TresholdLabelVisible = false;
                    tp1.TresholdVisible = false;
                    tp1.TresholdUnitVisible = false;
                    tp1.GradientVisible = false;
                    tp1.GradientUnitVisible = false;
                    IOTabControl.TabPages.Add(tp1);
                    op = new OutputUPage(2);
                    op.ZonesButtonClick += Output_ZonesButtonClick;
                    IOTabControl.TabPages.Add(op);
                    break;
            }
            // The dataset starts empty here. Rows for this device must be merged into DeviceData
            // before Shown calls UpdateData.
            iodata = new CfgDataSet();
            PelreVikMain.AddUserLogEntry("HOCHIKIEditForm: создание в режиме " + ZBUSBase.HOCHIKIBase.GetTypeStringByCode(type));
        }

        /// <summary>
        /// Runs when the form is first shown, after the caller has filled iodata. It builds the
        /// zone choices, then disables or wires the pages' new-zone buttons, fills every
        /// ControlZoneComboBox and finally loads the stored values.
        /// </summary>
        private void HOCHIKIEditForm_Shown(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("HOCHIKIEditForm: HOCHIKIEditForm_Shown адрес "+fadr);
            //определяем режим работы
            object[] zn;
            // i stays 0 into the else branch, where it marks the next free slot of zn.
            int i = 0;
            if (independent || conc_device)
            {
                // A fixed list of 0 to 255 as ushort values. Slot 0 is skipped when the lists are
                // filled below.
                zn = new object[256];
                for (i = 0; i < 256; ++i)
                    zn[i] = (ushort)i;
                //отключаем кнопку создания новой зоны
                foreach (TabPage tp in IOTabControl.TabPages)
                {
                    // Find with true searches nested child controls by Name, so a button inside a
                    // panel of the page is still found.
                    Control[] found = tp.Controls.Find("AddZoneButton", true);
                    if (found != null && found.Length > 0)
                    {
                        AddZoneButton = found[0] as Button;
                        AddZoneButton.Enabled = false;
                    }
                }
                    
            }
            else
            {
                foreach (TabPage tp in IOTabControl.TabPages)
                {
                    Control[] found = tp.Controls.Find("AddZoneButton", true);
                    if (found != null && found.Length > 0)
                    {
                        // Every page's button gets the handler, so pressing any of them rebuilds
                        // the zone lists of all pages.
                        AddZoneButton = found[0] as Button;
                        AddZoneButton.Click += AddZoneButton_Click;
                    }
                }

                // One slot per zone plus slot 0. Zones skipped below leave trailing null slots
                // that stop the copy loop. Example: zones 1, 2 and 3, with a ph_buns row for zone
                // 2, give zn = {0, 1, 3, null}.
                zn = new object[iodata.zones_f.Rows.Count+1];
                zn[i++] = 0;
                //заполняем возможными значениями
                System.Data.DataRow[] all = iodata.zones_f.Select("", "number ASC");
                foreach (System.Data.DataRow dr in all)
                {
                    CfgDataSet.zones_fRow z = (CfgDataSet.zones_fRow)dr;
                    // A zone referenced by any ph_buns row is left out of the list.
                    CfgDataSet.ph_bunsRow[] exist = (CfgDataSet.ph_bunsRow[])iodata.ph_buns.Select("(zone = " + z.number.ToString() + ")");
                    if (exist.Length > 0)
                        continue;
                    zn[i++] = z.number;
                }
            }
            foreach (TabPage tp in IOTabControl.TabPages)
            {
                Control[] found = tp.Controls.Find("ControlZoneComboBox", true);
                if (found != null && found.Length > 0)
                {
                    ComboBox CB = found[0] as ComboBox;
                    if (CB != null)
                    {
                        // Slot 0 of zn is never copied. PelreVikMain.ZeroZone stands in for it as
                        // the first item.
                        CB.Items.Add(PelreVikMain.ZeroZone);
                        // Copying stops at the first null. With the example above, each list holds
                        // the zero zone, then 1 and 3.
                        for (i = 1; i < zn.Length && zn[i] != null; )
                            CB.Items.Add(zn[i++]);
                    }
                }
            }
            //вытаскиваем данные
            UpdateData();

            PelreVikMain.AddUserLogEntry("HOCHIKIEditForm: показ, адрес "+fadr);
        }

        /// <summary>
        /// Only htype and the description change here. The tab pages stay as built for the
        /// constructor's type, and OK does not write the type back to the row.
        /// </summary>
        private void TypeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            htype = (TypeComboBox.SelectedItem as HOCHIKITypeItem).Type;
            DescriptionTextBox.Text = ZBUS.ZBUSBase.HOCHIKIBase.GetExtendedStringByTypeCode(htype);

            PelreVikMain.AddUserLogEntry("HOCHIKIEditForm: тип устройства изменен на " + ZBUSBase.HOCHIKIBase.GetTypeStringByCode(htype));
        }

        /// <summary>
        /// Writes every page back into this device's hochiki_io rows and closes the form with OK.
        /// The case comes from the row's type string, so it must match the type the pages were
        /// built for.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            try
            {
                //здесть вовзращаем данные об устроцстве
                CfgDataSet.hochiki_devicesRow hrow =
                    iodata.hochiki_devices.FindBylc_addresshdev_adr(lcadr, (ulong)fadr);
                // A missing row raises a bare exception, which the catch below logs. Rows already
                // written before the failure keep their new values.
                if (hrow == null)
                    throw new Exception();
                ZBUS.HOCHIKIDEVICES hcode = ZBUSBase.HOCHIKIBase.GetCodeByTypeString(hrow.type);
                CfgDataSet.hochiki_ioRow ioRowI = null;
                InputPage ipage = null;
                OutputUPage opage = null;
                switch (hcode)
                {
                    case ZBUS.HOCHIKIDEVICES.ACA_E:
                    case ZBUS.HOCHIKIDEVICES.ACB_E_ATG_E:
                    case ZBUS.HOCHIKIDEVICES.AIE_E:
                    case ZBUS.HOCHIKIDEVICES.ALG_E:
                    case ZBUS.HOCHIKIDEVICES.CHQ_CP_HCP_E:
                    case ZBUS.HOCHIKIDEVICES.CHQ_MZ:
                        ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                            lcadr, (ulong)fadr, 1);
                        if (ioRowI == null)
                            throw new Exception();
                        ipage = IOTabControl.TabPages[0] as InputPage;
                        ioRowI.act_condition = ipage.ActivationCondition;
                        ioRowI.deact_condition = ipage.DeactivationCondition;
                        // Inputs store zero delay and duration.
                        ioRowI.delay = 0;
                        ioRowI.duration = 0;
                        ioRowI.gradient = (double)ipage.GradientValue;
                        ioRowI.treshold = (double)ipage.ThresholdValue;
                        ioRowI.isinput = true;
                        ioRowI.reask = ipage.DoReask;
                        ioRowI.text = ipage.InputText;
                        ioRowI.zone = ipage.ControlZone;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_AB:
                    case ZBUS.HOCHIKIDEVICES.CHQ_BS_WS:
                        ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                            lcadr, (ulong)fadr, 1);
                        if (ioRowI == null)
                            throw new Exception();
                        opage = IOTabControl.TabPages[0] as OutputUPage;
                        // Outputs store zero gradient and threshold and never re-ask.
                        ioRowI.act_condition = opage.ActivationCondition;
                        ioRowI.deact_condition = opage.DeactivationCondition;
                        ioRowI.delay = opage.Delay;
                        ioRowI.duration = opage.Duration;
                        ioRowI.gradient = 0;
                        ioRowI.isinput = false;
                        ioRowI.reask = false;
                        ioRowI.text = opage.OutputText;
                        ioRowI.treshold = 0;
                        ioRowI.zone = opage.ControlZone;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_B:
                    case ZBUS.HOCHIKIDEVICES.CHQ_R:
                        // Tabs 0 and 1 map to output rows 1 and 2; the input is row 3 at tab 2.
                        for (int i = 0; i < 2; ++i)
                        {
                            ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                                lcadr, (ulong)fadr, (byte)(i + 1));
                            if (ioRowI == null)
                                throw new Exception();
                            opage = IOTabControl.TabPages[i] as OutputUPage;
                            ioRowI.act_condition = opage.ActivationCondition;
                            ioRowI.deact_condition = opage.DeactivationCondition;
                            ioRowI.delay = opage.Delay;
                            ioRowI.duration = opage.Duration;
                            ioRowI.gradient = 0;
                            ioRowI.isinput = false;
                            ioRowI.reask = false;
                            ioRowI.text = opage.OutputText;
                            ioRowI.treshold = 0;
                            ioRowI.zone = opage.ControlZone;
                        }
                        ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                            lcadr, (ulong)fadr, 3);
                        if (ioRowI == null)
                            throw new Exception();
                        ipage = IOTabControl.TabPages[2] as InputPage;
                        ioRowI.act_condition = ipage.ActivationCondition;
                        ioRowI.deact_condition = ipage.DeactivationCondition;
                        ioRowI.delay = 0;
                        ioRowI.duration = 0;
                        ioRowI.gradient = (double)ipage.GradientValue;
                        ioRowI.treshold = (double)ipage.ThresholdValue;
                        ioRowI.isinput = true;
                        ioRowI.reask = ipage.DoReask;
                        ioRowI.text = ipage.InputText;
                        ioRowI.zone = ipage.ControlZone;
                        break;
                    case ZBUS.HOCHIKIDEVICES.CHQ_S:
                    case ZBUS.HOCHIKIDEVICES.CHQ_Z_IS:
                        // Tabs 0 and 1 map to input rows 1 and 2.
                        for (int i = 0; i < 2; ++i)
                        {
                            ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                                lcadr, (ulong)fadr, (byte)(i + 1));
                            if (ioRowI == null)
                                throw new Exception();
                            ipage = IOTabControl.TabPages[i] as InputPage;
                            ioRowI.act_condition = ipage.ActivationCondition;
                            ioRowI.deact_condition = ipage.DeactivationCondition;
                            ioRowI.delay = 0;
                            ioRowI.duration = 0;
                            ioRowI.gradient = (double)ipage.GradientValue;
                            ioRowI.treshold = (double)ipage.ThresholdValue;
                            ioRowI.isinput = true;
                            ioRowI.reask = ipage.DoReask;
                            ioRowI.text = ipage.InputText;
                            ioRowI.zone = ipage.ControlZone;
                        }
                        break;
                    // Row 1 comes from the input at tab 0 and row 2 from the output at tab 1.
                    case ZBUS.HOCHIKIDEVICES.CHQ_SIO:
                        ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                            lcadr, (ulong)fadr, 1);
                        if (ioRowI == null)
                            throw new Exception();
                        ipage = IOTabControl.TabPages[0] as InputPage;
                        ioRowI.act_condition = ipage.ActivationCondition;
                        ioRowI.deact_condition = ipage.DeactivationCondition;
                        ioRowI.delay = 0;
                        ioRowI.duration = 0;
                        ioRowI.gradient = (double)ipage.GradientValue;
                        ioRowI.treshold = (double)ipage.ThresholdValue;
                        ioRowI.isinput = true;
                        ioRowI.reask = ipage.DoReask;
                        ioRowI.text = ipage.InputText;
                        ioRowI.zone = ipage.ControlZone;

                        ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                            lcadr, (ulong)fadr, 2);
                        if (ioRowI == null)
                            throw new Exception();
                        opage = IOTabControl.TabPages[1] as OutputUPage;
                        ioRowI.act_condition = opage.ActivationCondition;
                        ioRowI.deact_condition = opage.DeactivationCondition;
                        ioRowI.delay = opage.Delay;
                        ioRowI.duration = opage.Duration;
                        ioRowI.gradient = 0;
                        ioRowI.isinput = false;
                        ioRowI.reask = false;
                        ioRowI.text = opage.OutputText;
                        ioRowI.treshold = 0;
                        ioRowI.zone = opage.ControlZone;
                        break;
                }
                // Setting DialogResult closes the modal form. The OK button has no DialogResult of
                // its own, so a failure above leaves the form open.
                DialogResult = DialogResult.OK;
                PelreVikMain.AddUserLogEntry("HOCHIKIEditForm: подтверждение внесенных изменений");
            }
            catch (Exception exc)
            {
                PelreVikMain.AddException(exc);
            }
        }

        /// <summary>
        /// Opens ZoneBindingForm on a copy of iodata for one output. The edited copy is merged back
        /// only when that dialog returns OK.
        /// </summary>
        private void Output_ZonesButtonClick(object sender, EventArgs e)
        {
            //сохраняем зоны срабатывания во временной таблице
            ZoneBindingForm zbf = new ZoneBindingForm();
            zbf.BindMode = ZBUS.DEVICES.HOCHIKI_LC;
            // The output number is the second space-separated word of the button's parent text.
            // For example, "X 2" gives 2. A text with one word, or a second word that is not a
            // byte, throws.
            byte index = byte.Parse((sender as Button).Parent.Text.Split(" ".ToCharArray())[1]);
            zbf.DescriptionText = "Укажите зоны срабатывания выхода " + index.ToString() + " (" +
                ZBUS.ZBUSBase.HOCHIKIBase.GetTypeStringByCode(htype) +
                ") по адресу " + ZBUS.ZBUSBase.GetAddressString(this.lcadr) + "." +
                fadr.ToString();
            zbf.A2Address = lcadr;
            zbf.A1Address = (ulong)fadr;
            zbf.A0Address = index;

            // AcceptChanges marks the copied rows unchanged, so the binding form starts with no
            // pending changes. On OK its tables are merged back into iodata.
            zbf.DeviceData.Merge(this.iodata);
            zbf.DeviceData.AcceptChanges();
            PelreVikMain.AddUserLogEntry("HOCHIKIEditForm: редактирование зон срабатывания");
            if (zbf.ShowDialog() == DialogResult.OK)
            {
                iodata.Merge(zbf.DeviceData);
                PelreVikMain.AddUserLogEntry("HOCHIKIEditForm: подтверждение изменений зон срабатывания");

            }

        }

        /// <summary>
        /// Creates a zone through the main window and copies its zones_f table into iodata. It then
        /// rebuilds every page's zone list the way the Shown handler does and restores each page's
        /// earlier selection.
        /// </summary>
        private void AddZoneButton_Click(object sender, EventArgs e)
        {
            //вдруг в других элементах управления не был выбран элемент
            object[] selected = new object[3];
            int i = 0;
            // Three slots cover the most zone combo boxes the constructor creates: CHQ_B and CHQ_R
            // have three pages.
            foreach (TabPage tp in IOTabControl.TabPages)
            {
                Control[] found = tp.Controls.Find("ControlZoneComboBox", true);
                if (found != null && found.Length > 0)
                {
                    ComboBox CB = found[0] as ComboBox;
                    // Selections are saved in page order, so the j counter below hands each one
                    // back to the same page.
                    selected[i] = CB.SelectedItem;
                    i++;
                }
            }
            // Without the main zone window no zone can be created, so the user sees an error and
            // nothing changes.
            if (MainForm.PHWindow == null)
            {
                MessageBox.Show("Ошибка при создании зоны контроля устройства.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //обработка в общем виде
            MainForm.PHWindow.CreateNewZone();
            // Only zones_f is merged from the main window's data, which brings the new zone into
            // the lists built below.
            iodata.zones_f.Merge(MainForm.PHWindow.DeviceData.zones_f);

            i = 0;
            object[] zn;
            if (independent || conc_device)
            {
                zn = new object[256];
                for (i = 0; i < 256; ++i)
                    zn[i] = (ushort)i;
            }
            else
            {
                // Same sizing and filtering as in the Shown handler: slot 0, then the unused zones
                // in ascending order, then nulls.
                zn = new object[iodata.zones_f.Rows.Count + 1];
                zn[i++] = 0;
                //заполняем возможными значениями
                System.Data.DataRow[] all = iodata.zones_f.Select("", "number ASC");
                foreach (System.Data.DataRow dr in all)
                {
                    CfgDataSet.zones_fRow z = (CfgDataSet.zones_fRow)dr;
                    CfgDataSet.ph_bunsRow[] exist = (CfgDataSet.ph_bunsRow[])iodata.ph_buns.Select("(zone = " + z.number.ToString() + ")");
                    if (exist.Length > 0)
                        continue;
                    zn[i++] = z.number;
                }
            }
            //перерисовка в частном виде
            int j = 0;
            foreach (TabPage tp in IOTabControl.TabPages)
            {
                Control[] found = tp.Controls.Find("ControlZoneComboBox", true);
                if (found != null && found.Length > 0)
                {
                    ComboBox CB = found[0] as ComboBox;
                    if (CB != null)
                    {
                        // Clearing drops the current selection, which is why it was saved first.
                        CB.Items.Clear();
                        CB.Items.Add(PelreVikMain.ZeroZone);
                        // Here i advances in the loop header rather than in the body; both loops
                        // stop at the first null.
                        for (i = 1; i < zn.Length && zn[i] != null; i++)
                            CB.Items.Add(zn[i]);
                        // j advances only for pages with a combo box, in the same order as the
                        // capture loop.
                        CB.SelectedItem = selected[j++];
                    }
                }
            }


        }

        /// <summary>
        /// Mirror of OKBtn_Click. It copies this device's hochiki_io rows into the pages at the
        /// same tab indices and throws a bare exception when the device row or any needed io row is
        /// missing.
        /// </summary>
        private void UpdateData()
        {
            CfgDataSet.hochiki_devicesRow hrow =
                iodata.hochiki_devices.FindBylc_addresshdev_adr(lcadr, (ulong)fadr);
            if (hrow == null)
                throw new Exception();
            ZBUS.HOCHIKIDEVICES hcode = ZBUSBase.HOCHIKIBase.GetCodeByTypeString(hrow.type);
            CfgDataSet.hochiki_ioRow ioRowI = null;
            InputPage ipage = null;
            OutputUPage opage = null;
            switch (hcode)
            {
                case ZBUS.HOCHIKIDEVICES.ACA_E:
                case ZBUS.HOCHIKIDEVICES.ACB_E_ATG_E:
                case ZBUS.HOCHIKIDEVICES.AIE_E:
                case ZBUS.HOCHIKIDEVICES.ALG_E:
                case ZBUS.HOCHIKIDEVICES.CHQ_CP_HCP_E:
                case ZBUS.HOCHIKIDEVICES.CHQ_MZ:
                    ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                        lcadr, (ulong)fadr, 1);
                    if (ioRowI == null)
                        throw new Exception();
                    ipage = IOTabControl.TabPages[0] as InputPage;
                    ipage.ActivationCondition = ioRowI.act_condition;
                    ipage.DeactivationCondition = ioRowI.deact_condition;
                    // If the page rejects the stored gradient or threshold, the error is swallowed
                    // and the page keeps its constructor start values, such as 58 for ACB_E_ATG_E.
                    // A rejected zone falls back to 0.
                    try { ipage.GradientValue = (decimal)ioRowI.gradient; }
                    catch { }
                    try { ipage.ThresholdValue = (decimal)ioRowI.treshold; }
                    catch { }
                    ipage.DoReask = ioRowI.reask;
                    ipage.InputText = ioRowI.text;
                    try { ipage.ControlZone = ioRowI.zone; }
                    catch { ipage.ControlZone = 0; }
                    break;
                case ZBUS.HOCHIKIDEVICES.CHQ_AB:
                case ZBUS.HOCHIKIDEVICES.CHQ_BS_WS:
                    ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                        lcadr, (ulong)fadr, 1);
                    if (ioRowI == null)
                        throw new Exception();
                    opage = IOTabControl.TabPages[0] as OutputUPage;
                    opage.ActivationCondition = ioRowI.act_condition;
                    opage.DeactivationCondition = ioRowI.deact_condition;
                    // Outputs load only their conditions, delay, duration, text and zone.
                    opage.Delay = ioRowI.delay;
                    opage.Duration = ioRowI.duration;
                    opage.OutputText = ioRowI.text;
                    try { opage.ControlZone = ioRowI.zone; }
                    catch { opage.ControlZone = 0; }
                    break;
                case ZBUS.HOCHIKIDEVICES.CHQ_B:
                case ZBUS.HOCHIKIDEVICES.CHQ_R:
                    // Output rows 1 and 2 fill tabs 0 and 1, and input row 3 fills tab 2.
                    for (int i = 0; i < 2; ++i)
                    {
                        ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                            lcadr, (ulong)fadr, (byte)(i + 1));
                        if (ioRowI == null)
                            throw new Exception();
                        opage = IOTabControl.TabPages[i] as OutputUPage;
                        opage.ActivationCondition = ioRowI.act_condition;
                        opage.DeactivationCondition = ioRowI.deact_condition;
                        opage.Delay = ioRowI.delay;
                        opage.Duration = ioRowI.duration;
                        opage.OutputText = ioRowI.text;
                        try { opage.ControlZone = ioRowI.zone; }
                        catch { opage.ControlZone = 0; }
                    }
                    ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                        lcadr, (ulong)fadr, 3);
                    if (ioRowI == null)
                        throw new Exception();
                    ipage = IOTabControl.TabPages[2] as InputPage;
                    ipage.ActivationCondition = ioRowI.act_condition;
                    ipage.DeactivationCondition = ioRowI.deact_condition;
                    try { ipage.GradientValue = (decimal)ioRowI.gradient; }
                    catch { }
                    try { ipage.ThresholdValue = (decimal)ioRowI.treshold; }
                    catch { }
                    ipage.DoReask = ioRowI.reask;
                    ipage.InputText = ioRowI.text;
                    try { ipage.ControlZone = ioRowI.zone; }
                    catch { ipage.ControlZone = 0; }
                    break;
                case ZBUS.HOCHIKIDEVICES.CHQ_S:
                case ZBUS.HOCHIKIDEVICES.CHQ_Z_IS:
                    // Input rows 1 and 2 fill tabs 0 and 1.
                    for (int i = 0; i < 2; ++i)
                    {
                        ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                            lcadr, (ulong)fadr, (byte)(i + 1));
                        if (ioRowI == null)
                            throw new Exception();
                        ipage = IOTabControl.TabPages[i] as InputPage;
                        ipage.ActivationCondition = ioRowI.act_condition;
                        ipage.DeactivationCondition = ioRowI.deact_condition;
                        try { ipage.GradientValue = (decimal)ioRowI.gradient; }
                        catch { }
                        try { ipage.ThresholdValue = (decimal)ioRowI.treshold; }
                        catch { }
                        ipage.DoReask = ioRowI.reask;
                        ipage.InputText = ioRowI.text;
                        try { ipage.ControlZone = ioRowI.zone; }
                        catch { ipage.ControlZone = 0; }
                    }
                    break;
                // Row 1 fills the input at tab 0 and row 2 the output at tab 1.
                case ZBUS.HOCHIKIDEVICES.CHQ_SIO:
                    ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                        lcadr, (ulong)fadr, 1);
                    if (ioRowI == null)
                        throw new Exception();
                    ipage = IOTabControl.TabPages[0] as InputPage;
                    ipage.ActivationCondition = ioRowI.act_condition;
                    ipage.DeactivationCondition = ioRowI.deact_condition;
                    try { ipage.GradientValue = (decimal)ioRowI.gradient; }
                    catch { }
                    try { ipage.ThresholdValue = (decimal)ioRowI.treshold; }
                    catch { }
                    ipage.DoReask = ioRowI.reask;
                    ipage.InputText = ioRowI.text;
                    try { ipage.ControlZone = ioRowI.zone; }
                    catch { ipage.ControlZone = 0; }

                    ioRowI = iodata.hochiki_io.FindBylc_addresshdev_adrio_number(
                        lcadr, (ulong)fadr, 2);
                    if (ioRowI == null)
                        throw new Exception();
                    opage = IOTabControl.TabPages[1] as OutputUPage;
                    opage.ActivationCondition = ioRowI.act_condition;
                    opage.DeactivationCondition = ioRowI.deact_condition;
                    opage.Delay = ioRowI.delay;
                    opage.Duration = ioRowI.duration;
                    opage.OutputText = ioRowI.text;
                    try { opage.ControlZone = ioRowI.zone; }
                    catch { opage.ControlZone = 0; }
                    break;
            }

        }

        /// <summary>
        /// Locks the address and type controls, so they keep showing the values passed to the
        /// constructor.
        /// </summary>
        public void DenyAddressTypeEdit()
        {
            AddressNumericUpDown.Enabled = false;
            TypeComboBox.Enabled = false;
        }
    }
}
