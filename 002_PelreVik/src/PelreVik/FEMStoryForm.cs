/*
 * Edits the settings of a two-address floor device held in a CfgDataSet. Each half, at fulladr and
 * at fulladr+1, gets its own devices row, ph_mapt row and seven mapt_loops rows. The constructor
 * builds the per-loop controls while loading is still set, so nothing is written yet. Shown fills
 * the zone list, creates any missing rows for both halves, then UpdateData copies the selected
 * half into the controls and clears loading. After that every control change goes through
 * Param_Changed into the selected half's rows, and OK will not close the form while either half
 * has zone 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Этажный прибор БУП-ЭП (FEM_STORY). Прибор занимает два соседних адреса, у каждой половины
    /// своя строка ph_mapt и по 7 шлейфов: половина 0 - шлейфы 1,2,5,6,9,10,13, половина 1 -
    /// 3,4,7,8,11,12,14 (та же нумерация, что при чтении конфигурации в FormTableDown_MaptE).
    /// Любое изменение в элементах управления сразу записывается в строки выбранной половины.
    /// </summary>
    public partial class FEMStoryForm : FemForm
    {

        private string filename;
        /// <summary>
        /// Returned as-is by DeviceData, so callers read and fill this same instance rather than a
        /// copy.
        /// </summary>
        private CfgDataSet maptdata;
        /// <summary>
        /// Address of half 0; half 1 is always fulladr + 1, and every row lookup adds the current
        /// half to this value.
        /// </summary>
        private ulong fulladr;
        /// <summary>
        /// Index of the selected tab, 0 or 1. It is 0 until the tab changes, so the first
        /// UpdateData shows half 0.
        /// </summary>
        private int half;
        /// <summary>
        /// While true, Param_Changed ignores events. It stays true from construction until the end
        /// of the first UpdateData, and is set again during each reload, so filling controls never
        /// writes partial values back into the rows.
        /// </summary>
        private bool loading;
        private bool isindependent;
        private bool conc_device;
        private CheckBox[] LoopCheckBoxes = new CheckBox[7];
        private CheckBox[] LoopReaskCheckBoxes = new CheckBox[7];
        private TextBox[] LoopTextBoxes = new TextBox[7];

        public FEMStoryForm(ulong fadr, bool independent, bool conc_dev)
        {
            InitializeComponent();
            maptdata = new CfgDataSet();
            fulladr = fadr;
            filename = "";
            loading = true;
            // Only the low byte of the full address is shown and edited here.
            AddressNumericUpDown.Value = (decimal)(fadr & 0xFF);
            isindependent = independent;
            conc_device = conc_dev;
            if (independent)
            {
                OKBtn.Visible = false;
                CancelBtn.Visible = false;
            }
            // шлейфы половины: включен, переспрос, описание
            for (int j = 0; j < 7; j++)
            {
                LoopCheckBoxes[j] = new CheckBox();
                // Rows are spaced 26 px apart from y = 19, so the seventh row (j = 6) sits at y =
                // 175.
                LoopCheckBoxes[j].Location = new System.Drawing.Point(6, 19 + j * 26);
                LoopCheckBoxes[j].Size = new System.Drawing.Size(90, 20);
                // All three controls of every row share Param_Changed, which rewrites the whole
                // half rather than only the control that changed.
                LoopCheckBoxes[j].CheckedChanged += Param_Changed;
                LoopReaskCheckBoxes[j] = new CheckBox();
                LoopReaskCheckBoxes[j].Location = new System.Drawing.Point(100, 19 + j * 26);
                LoopReaskCheckBoxes[j].Size = new System.Drawing.Size(90, 20);
                LoopReaskCheckBoxes[j].Text = "переспрос";
                LoopReaskCheckBoxes[j].CheckedChanged += Param_Changed;
                LoopTextBoxes[j] = new TextBox();
                LoopTextBoxes[j].Location = new System.Drawing.Point(196, 19 + j * 26);
                LoopTextBoxes[j].Size = new System.Drawing.Size(150, 20);
                LoopTextBoxes[j].MaxLength = 20;
                LoopTextBoxes[j].TextChanged += Param_Changed;
                LoopsGroupBox.Controls.Add(LoopCheckBoxes[j]);
                LoopsGroupBox.Controls.Add(LoopReaskCheckBoxes[j]);
                LoopsGroupBox.Controls.Add(LoopTextBoxes[j]);
            }
            // The list items are KeyValuePair<int, string>: Param_Changed casts SelectedItem to
            // that type, and UpdateData selects by the integer key.
            CRelayComboBox.DataSource = Ver2_0.AmOutput.GetEnemList(Enum.GetValues(typeof(FIRE_EVENTABLE_NOTICES_OUT)));
            CRelayComboBox.DisplayMember = "Value";
            CRelayComboBox.ValueMember = "Key";
            ControlZoneComboBox.MouseWheel += MainForm.DisableAddresMouseWheel;
            CRelayComboBox.MouseWheel += MainForm.DisableAddresMouseWheel;
            PelreVikMain.AddUserLogEntry("FEMStoryForm: создание формы");
        }

        public CfgDataSet DeviceData
        {
            get { return maptdata; }
        }

        public ulong DeviceAddress
        {
            set
            {
                fulladr = value;
                // Must be set before the form is shown, because Shown creates the rows and the tab
                // titles from fulladr.
                AddressNumericUpDown.Value = (decimal)(value & 0xFF);
            }
        }

        public string TargetFile
        {
            get { return filename; }
            set
            {
                filename = value;
                Text = "Этажный прибор БУП-ЭП: " + value;
            }
        }

        public void DenyAddressEdit()
        {
            AddressNumericUpDown.Enabled = false;
        }

        public void SetChanges()
        {
            // Trimming every trailing '*' before appending one keeps a single marker, e.g.
            // "Name**" becomes "Name*".
            Text = Text.TrimEnd("*".ToCharArray()) + "*";
            // In independent mode edits are committed at once, so the data set carries no pending
            // row changes.
            if (isindependent)
                maptdata.AcceptChanges();
        }

        /// <summary>
        /// Номер шлейфа j-й строки (0..6) половины h (0 или 1).
        /// </summary>
        public static byte LoopNumber(int j, int h)
        {
            // Worked trace for j = 6, h = 1: n_z = 12, n_z_Real = 1, result 12 + 1 + 0 + 1 = 14.
            // For j = 3, h = 0 the result is 4 + 1 + 1 + 0 = 6.
            int n_z = (j / 2) * 4;
            // Pairs of rows step by 4 loop numbers and half 1 is offset by 2, except the last row,
            // where the halves differ only by 1 (13 and 14).
            int n_z_Real = (j == 6) ? 1 : 2;
            return (byte)(n_z + 1 + (j % 2) + n_z_Real * h);
        }

        private void FEMStoryForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Index 0 always holds the zero-zone entry, which Param_Changed maps back to zone
                // 0.
                ControlZoneComboBox.Items.Add(PelreVikMain.ZeroZone);
                if (isindependent || conc_device)
                {
                    // Items are boxed ushort values, matching the ushort unboxing in
                    // Param_Changed.
                    for (ushort z = 1; z < 256; z++)
                        ControlZoneComboBox.Items.Add(z);
                }
                else
                {
                    // зоны контроля БУНС не предлагаются, как в FEMForm
                    foreach (CfgDataSet.zones_fRow zone in maptdata.zones_f.Select("", "number ASC"))
                        if (maptdata.ph_buns.Select("(zone = " + zone.number + ")").Length == 0)
                            ControlZoneComboBox.Items.Add(zone.number);
                }
                // Both halves must exist before UpdateData, which dereferences the ph_mapt row
                // without a null check.
                CreateHalf(0);
                CreateHalf(1);
                HalfTabControl.TabPages[0].Text = "Адрес " + ZBUSBase.GetAddressString(fulladr);
                HalfTabControl.TabPages[1].Text = "Адрес " + ZBUSBase.GetAddressString(fulladr + 1);
                UpdateData();
                PelreVikMain.AddUserLogEntry("FEMStoryForm: показ, адрес " + fulladr);
            }
            catch (Exception ex)
            {
                // A failure is only logged; the form stays open with whatever was filled in so
                // far.
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Новой половине прибора - строки devices, ph_mapt и 7 шлейфов с начальными значениями.
        /// </summary>
        private void CreateHalf(int h)
        {
            ulong adr = fulladr + (ulong)h;
            // The devices row and the ph_mapt row are checked separately, so a half that already
            // has a devices row can still receive a new ph_mapt row.
            if (maptdata.devices.FindByaddress(adr) == null)
            {
                CfgDataSet.devicesRow devsRow = maptdata.devices.NewdevicesRow();
                devsRow.address = adr;
                devsRow.level_id = isindependent ? "" : "PH_PANEL_MASTER";
                devsRow.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.FEM_STORY);
                maptdata.devices.AdddevicesRow(devsRow);
                SetChanges();
            }
            if (maptdata.ph_mapt.FindByaddress(adr) != null)
                return;
            CfgDataSet.ph_maptRow row = maptdata.ph_mapt.Newph_maptRow();
            row.address = adr;
            row.modification = ZBUSBase.GetTypeStringByCodeP(DEVICES.FEM_STORY);
            row.fire_decision = ZBUSBase.FEMSTR_FIREDECISION_2INANY;
            // Zone 0 means no control zone, so a new half blocks OK until a zone is chosen.
            row.zone = 0;
            row.wait_start_confirm = true;
            row.wait_start_confirm_time = 180;
            row.equipment_duration = 0;
            row.start_delay = 10;
            row.start_duration = 5;
            row.start_interval = 60;
            row.reset_off_time = 5;
            row.reset_ignore_time = 5;
            row.crelay_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
            row.user_notice_1 = row.user_notice_2 = row.crelay_condition;
            row.user_notice_open_circuit = row.user_notice_short_circuit = row.crelay_condition;
            row.Fire_Equipment1 = row.Managment_TO = "";
            row.activation_on_reset = false;
            row.wait_equipment_confirm = false;
            row.qweryTimeOut = false;
            row.qweryTimeOutValue = 1;
            row.PkpInZoneActivate = 0;
            row.text = "Этажный прибор";
            maptdata.ph_mapt.Addph_maptRow(row);
            for (int j = 0; j < 7; j++)
            {
                CfgDataSet.mapt_loopsRow l = maptdata.mapt_loops.Newmapt_loopsRow();
                l.mapt_address = adr;
                // Loop numbers follow LoopNumber, so half 0 gets 1,2,5,6,9,10,13 and half 1 gets
                // 3,4,7,8,11,12,14.
                l.loop_number = LoopNumber(j, h);
                l.enabled = true;
                l.reask = false;
                l.isnormalopen = true;
                l.isnormalclosed = false;
                l.Barrier_on_a_loop = false;
                l.text = "Шлейф " + l.loop_number;
                maptdata.mapt_loops.Addmapt_loopsRow(l);
            }
            SetChanges();
        }

        /// <summary>
        /// Показывает настройки выбранной половины.
        /// </summary>
        private void UpdateData()
        {
            // Set first because every assignment below raises change events.
            loading = true;
            ulong adr = fulladr + (ulong)half;
            CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(adr);
            TextTextBox.Text = row.text;
            // Zone 0 selects the zero-zone entry at index 0; other zones are matched by value
            // among the items.
            if (row.zone == 0)
                ControlZoneComboBox.SelectedIndex = 0;
            else
                ControlZoneComboBox.SelectedItem = row.zone;
            // Each radio button is set from its own comparison. A value matching none leaves all
            // three unchecked, and the next Param_Changed would then store 2INANY.
            FD2in1RadioButton.Checked = row.fire_decision == ZBUSBase.FEMSTR_FIREDECISION_2IN1;
            FD2in3RadioButton.Checked = row.fire_decision == ZBUSBase.FEMSTR_FIREDECISION_2IN3;
            FD2inAnyRadioButton.Checked = row.fire_decision == ZBUSBase.FEMSTR_FIREDECISION_2INANY;
            StartConfirmCheckBox.Checked = row.wait_start_confirm;
            StartConfirmTimeNumericUpDown.Value = row.wait_start_confirm_time;
            EqDurationNumericUpDown.Value = row.equipment_duration;
            StartDelayNumericUpDown.Value = row.start_delay;
            StartDurationNumericUpDown.Value = row.start_duration;
            LoopResetTimeNumericUpDown.Value = row.reset_off_time;
            LoopIgnoreTimeNumericUpDown.Value = row.reset_ignore_time;
            CRelayComboBox.SelectedValue = (int)ZBUSBase.GetCodeByNoticeString(row.crelay_condition);
            for (int j = 0; j < 7; j++)
            {
                CfgDataSet.mapt_loopsRow l = maptdata.mapt_loops.FindBymapt_addressloop_number(adr, LoopNumber(j, half));
                // The caption is refreshed even when the loop row is missing; in that case the
                // other controls keep the previous half's values.
                LoopCheckBoxes[j].Text = "Шлейф " + LoopNumber(j, half);
                if (l == null) continue;
                LoopCheckBoxes[j].Checked = l.enabled;
                LoopReaskCheckBoxes[j].Checked = l.reask;
                LoopTextBoxes[j].Text = l.text;
            }
            loading = false;
        }

        /// <summary>
        /// Общий обработчик всех элементов управления: переписывает их значения в строки половины.
        /// </summary>
        private void Param_Changed(object sender, EventArgs e)
        {
            if (loading)
                return;
            ulong adr = fulladr + (ulong)half;
            CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(adr);
            row.text = TextTextBox.Text;
            // Index -1 (nothing selected) and index 0 (the zero-zone entry) both store zone 0.
            row.zone = (ControlZoneComboBox.SelectedIndex <= 0) ? (ushort)0 : (ushort)ControlZoneComboBox.SelectedItem;
            // The decision is taken from whichever radio button is checked, with 2INANY as the
            // fallback when neither of the first two is checked.
            if (FD2in1RadioButton.Checked) row.fire_decision = ZBUSBase.FEMSTR_FIREDECISION_2IN1;
            else if (FD2in3RadioButton.Checked) row.fire_decision = ZBUSBase.FEMSTR_FIREDECISION_2IN3;
            else row.fire_decision = ZBUSBase.FEMSTR_FIREDECISION_2INANY;
            row.wait_start_confirm = StartConfirmCheckBox.Checked;
            row.wait_start_confirm_time = (byte)StartConfirmTimeNumericUpDown.Value;
            row.equipment_duration = (byte)EqDurationNumericUpDown.Value;
            row.start_delay = (byte)StartDelayNumericUpDown.Value;
            row.start_duration = (ushort)StartDurationNumericUpDown.Value;
            row.reset_off_time = (byte)LoopResetTimeNumericUpDown.Value;
            row.reset_ignore_time = (byte)LoopIgnoreTimeNumericUpDown.Value;
            // The relay condition is kept unchanged when nothing is selected.
            if (CRelayComboBox.SelectedItem != null)
                row.crelay_condition = ((KeyValuePair<int, string>)CRelayComboBox.SelectedItem).Value;
            for (int j = 0; j < 7; j++)
            {
                CfgDataSet.mapt_loopsRow l = maptdata.mapt_loops.FindBymapt_addressloop_number(adr, LoopNumber(j, half));
                if (l == null) continue;
                l.enabled = LoopCheckBoxes[j].Checked;
                l.reask = LoopReaskCheckBoxes[j].Checked;
                l.text = LoopTextBoxes[j].Text;
            }
            SetChanges();
        }

        private void HalfTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Param_Changed also uses half, so edits after this line go to the newly selected
            // half.
            half = HalfTabControl.SelectedIndex;
            UpdateData();
        }

        /// <summary>
        /// Привязки половины к зонам: срабатывание (NetActivationButton) или блокировка (BlockButton).
        /// </summary>
        private void ZonesButton_Click(object sender, EventArgs e)
        {
            ulong adr = fulladr + (ulong)half;
            ZoneBindingForm zoneBindingForm = new ZoneBindingForm();
            // One handler serves both buttons; the sender alone chooses between blocking and
            // actuating mode.
            zoneBindingForm.BlockMode = (sender == BlockButton) ? ZoneType.BLOCKING : ZoneType.ACTUATING;
            zoneBindingForm.BindMode = DEVICES.FEM_STORY;
            zoneBindingForm.DescriptionText = ((sender == BlockButton) ? "Укажите зоны и условия блокировок" : "Укажите зоны и условия срабатывания") +
                " \"БУП-ЭП\" по адресу " + ZBUSBase.GetAddressString(adr);
            zoneBindingForm.A2Address = adr;
            // The dialog works on a merged copy with changes accepted. Cancelling leaves maptdata
            // unchanged; OK merges the dialog's data back.
            zoneBindingForm.DeviceData.Merge(maptdata);
            zoneBindingForm.DeviceData.AcceptChanges();
            if (zoneBindingForm.ShowDialog() == DialogResult.OK)
            {
                maptdata.Merge(zoneBindingForm.DeviceData);
                SetChanges();
                PelreVikMain.AddUserLogEntry("FEMStoryForm: подтверждение изменения привязок к зонам");
            }
        }

        /// <summary>
        /// Как у FEMForm: без зоны контроля у любой из половин данные не сохраняются.
        /// </summary>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            for (int h = 0; h < 2; h++)
            {
                // A missing row counts the same as zone 0.
                CfgDataSet.ph_maptRow row = maptdata.ph_mapt.FindByaddress(fulladr + (ulong)h);
                if (row == null || row.zone == 0)
                {
                    MessageBox.Show("Не указана зона контроля прибора по адресу " + ZBUSBase.GetAddressString(fulladr + (ulong)h) +
                        ".\r\nНевозможно сохранить данные.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // None keeps the dialog open, and the check stops at the first half that
                    // fails.
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            PelreVikMain.AddUserLogEntry("FEMStoryForm: сохранение данных формы");
        }
    }
}
