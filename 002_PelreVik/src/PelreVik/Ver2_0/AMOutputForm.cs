/*
 * Edits the eight outputs of one output module held in a CfgDataSet. UpdateData makes sure the
 * devices, ph_amout and ph_amout_io rows exist for the full address. It then fills one grid row
 * per output and wraps each ph_amout_io row in an AmOutput, kept in outputs at the same index as
 * its grid row. Cell edits flow through CellValueChanged into the matching AmOutput, and the
 * loading flag stops that path while the form itself writes to the grid. In independent mode,
 * without OK/Cancel, each change is saved at once and the dataset accepts its changes; otherwise
 * outputs are saved only by OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik.Ver2_0
{
    /// <summary>
    /// Окно модуля выходов (напряжения или реле): одна строка таблицы на выход ph_amout_io
    /// </summary>
    public partial class AMOutputForm : PHEForm
    {
        /// <summary>
        /// Число выходов модуля
        /// </summary>
        private const int OUT_COUNT = 8;
        /// <summary>
        /// The form creates its own dataset and DeviceData hands out this reference, so a caller
        /// can load rows into it before the form is shown.
        /// </summary>
        private CfgDataSet amdata;
        /// <summary>
        /// Full address used as the key in every table; only its low byte is shown in the address
        /// box.
        /// </summary>
        private ulong fulladr;
        private string filename;
        private DEVICES devType;
        private bool isindependent;
        private bool isroot;
        private uint modifiVer;
        // Пока таблица заполняется из данных, изменения ячеек не переносятся в выходы
        private bool loading = false;
        /// <summary>
        /// Index i here always belongs to grid row i, because both are filled together in
        /// UpdateData; CellValueChanged depends on that.
        /// </summary>
        private List<AmOutput> outputs = new List<AmOutput>();

        public AMOutputForm(ulong fadr, bool independent, DEVICES devtype, bool root)
        {
            InitializeComponent();
            amdata = new CfgDataSet();
            fulladr = fadr;
            // Only the low 8 bits are shown, e.g. 0x1203 shows 3.
            AddressNumericUpDown.Value = (decimal)(fadr & 0xff);
            filename = "";
            devType = devtype;
            isroot = root;
            // Ширины столбцов хранятся в настройках Ap* (имя столбца = имя настройки + "Column")
            foreach (DataGridViewColumn c in OutputsDataGridView.Columns)
                c.Width = (int)Properties.Settings.Default[c.Name.Replace("Column", "")];
            // Independent mode hides OK/Cancel, so edits are saved as they are made rather than on
            // OK.
            if (independent)
            {
                OKBtn.Visible = false;
                CancelBtn.Visible = false;
                isindependent = true;
            }
            PelreVikMain.AddUserLogEntry("AMOutputForm: создание формы");
        }

        public string TargetFile
        {
            set
            {
                filename = value;
                Text = ZBUSBase.GetTypeStringByCodeP(devType) + ": " + value;
            }
            get { return filename; }
        }

        public CfgDataSet DeviceData
        {
            get { return amdata; }
        }

        public ulong DeviceAddress
        {
            set
            {
                fulladr = value;
                AddressNumericUpDown.Value = (decimal)(value & 0xff);
            }
        }

        /// <summary>
        /// Вариант прошивки модуля (5001, 5003)
        /// </summary>
        public uint ModifiVer
        {
            get { return modifiVer; }
            set { modifiVer = value; }
        }

        public void DenyAddressEdit()
        {
            AddressNumericUpDown.Enabled = false;
        }

        public void SetChanges()
        {
            // Trailing asterisks are trimmed before one is added, so repeated calls leave exactly
            // one "*".
            Text = Text.TrimEnd("*".ToCharArray()) + "*";
            // AcceptChanges marks every row of the dataset as unchanged, not only the rows of this
            // module.
            if (isindependent)
                amdata.AcceptChanges();
        }

        private void AMOutputForm_Shown(object sender, EventArgs e)
        {
            // Filling on Shown rather than in the constructor lets the address, ModifiVer and
            // dataset contents set after construction take effect.
            UpdateData();
            PelreVikMain.AddUserLogEntry("AMOutputForm: показ, адрес " + fulladr.ToString());
        }

        /// <summary>
        /// Создает недостающие строки модуля (devices, ph_amout, ph_amout_io) и заполняет таблицу
        /// </summary>
        public void UpdateData()
        {
            // An existing devices row is kept as is; only a missing one is created with the values
            // below.
            CfgDataSet.devicesRow dr = amdata.devices.FindByaddress(fulladr);
            if (dr == null)
            {
                dr = amdata.devices.NewdevicesRow();
                dr.address = fulladr;
                // A root device gets an empty level_id, any other gets the master id string.
                dr.level_id = isroot ? "" : BaseDevice.PH_MASTER_ID_STRING;
                dr.type = ZBUSBase.GetTypeStringByCodeP(devType);
                dr.NumPR = modifiVer;
                amdata.devices.AdddevicesRow(dr);
            }
            CfgDataSet.ph_amoutRow ar = amdata.ph_amout.FindByaddress(fulladr);
            if (ar == null)
            {
                ar = amdata.ph_amout.Newph_amoutRow();
                ar.address = fulladr;
                ar.flagControl = 1;
                ar.numberZone = 0;
                ar.numberZoneHight = 0;
                ar.textZone = "";
                ar.modification = ZBUSBase.GetTypeStringByCodeP(devType);
                amdata.ph_amout.Addph_amoutRow(ar);
            }
            // Only missing io_num values 1..8 get default rows, so a partly stored module is
            // completed and stored outputs keep their settings.
            for (byte i = 1; i <= OUT_COUNT; i++)
            {
                if (amdata.ph_amout_io.FindByaddressio_num(fulladr, i) != null) continue;
                CfgDataSet.ph_amout_ioRow orow = amdata.ph_amout_io.Newph_amout_ioRow();
                orow.address = fulladr;
                orow.io_num = i;
                orow.activation = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                orow.deactivation = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                orow.activationMessage = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                orow.deactivationMessage = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
                orow.delay = 0;
                orow.duration = 0;
                orow.text = "Выход " + i.ToString();
                orow.control_overload = false;
                orow.rejim_overload = false;
                orow.rejim_prioritet = false;
                orow.controlZone = 0;
                orow.controlZoneHight = 0;
                amdata.ph_amout_io.Addph_amout_ioRow(orow);
            }

            // Set before the description and cells are written, so TextChanged and
            // CellValueChanged do not write these values back.
            loading = true;
            if (!dr.IsNull("Description")) DescriptionTextBox.Text = dr.Description;
            outputs.Clear();
            OutputsDataGridView.Rows.Clear();
            // Rows are sorted by io_num, so grid row order follows output number; all rows stored
            // for this address are shown, even beyond eight.
            foreach (CfgDataSet.ph_amout_ioRow orow in amdata.ph_amout_io.Select("address = " + fulladr.ToString(), "io_num ASC"))
            {
                AmOutput outp = new AmOutput(orow, fulladr);
                outputs.Add(outp);
                DataGridViewRow row = OutputsDataGridView.Rows[OutputsDataGridView.Rows.Add()];
                row.Cells[ApIDColumn.Index].Value = outp.Id.ToString();
                FillNotices(row, outp);
                row.Cells[ApDelayColumn.Index].Value = outp.Delay.ToString();
                row.Cells[ApDurationColumn.Index].Value = outp.Duration.ToString();
                row.Cells[ApFlagKColumn.Index].Value = outp.FlagK;
                row.Cells[ApZoneKColumn.Index].Value = outp.ZoneK.ToString();
                // Зоны активации задаются в окне прибора (режим просмотра зон срабатывания)
                row.Cells[ApZoneAColumn.Index].Value = string.Join(", ",
                    amdata.modules_zones.Select(String.Format("address = {0} AND io_num = {1}", fulladr, orow.io_num), "zone_number ASC")
                    .Select(z => ((CfgDataSet.modules_zonesRow)z).zone_number.ToString()).ToArray());
                row.Cells[ApTextColumn.Index].Value = outp.Text;
                // An output that reported load errors marks the window as changed, which in
                // independent mode also accepts the dataset changes.
                if (outp.HaveLoadErrors) SetChanges();
            }
            loading = false;
        }

        /// <summary>
        /// Списки выключения и сообщений зависят от события включения, поэтому задаются для каждой строки
        /// </summary>
        private void FillNotices(DataGridViewRow row, AmOutput outp)
        {
            // The activation list does not depend on the output, so it is static; the other three
            // are built from the output's current activation.
            SetCombo(row.Cells[ApActivationCColumn.Index], AmOutput.GetActivationsC(), outp.ActivationC);
            SetCombo(row.Cells[ApDeactivationCColumn.Index], outp.GetDeactivationsC(), outp.DeactivationC);
            SetCombo(row.Cells[ApActivationMColumn.Index], outp.GetActivationsM(), outp.ActivationM);
            SetCombo(row.Cells[ApDeactivationMColumn.Index], outp.GetDeactivationsM(), outp.DeactivationM);
        }

        private static void SetCombo(DataGridViewCell cell, List<KeyValuePair<int, string>> items, int value)
        {
            // The cell holds display strings only; keys are mapped back by KeyOf.
            DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)cell;
            cb.Items.Clear();
            foreach (KeyValuePair<int, string> p in items) cb.Items.Add(p.Value);
            // With no matching key FirstOrDefault gives a pair whose Value is null, so the first
            // item is chosen; an empty list makes First throw.
            KeyValuePair<int, string> sel = items.FirstOrDefault(p => p.Key == value);
            cb.Value = sel.Value ?? items.First().Value;
        }

        private static int KeyOf(List<KeyValuePair<int, string>> list, object value)
        {
            // Reverse lookup from display string to key; the string must be in the list, otherwise
            // First throws.
            return list.First(p => p.Value == (string)value).Key;
        }

        /// <summary>
        /// Перенос значения ячейки в выход модуля
        /// </summary>
        private void OutputsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is negative for header cells.
            if (loading || e.RowIndex < 0) return;
            AmOutput outp = outputs[e.RowIndex];
            DataGridViewRow row = OutputsDataGridView.Rows[e.RowIndex];
            object v = row.Cells[e.ColumnIndex].Value;
            // A cell value that is not a number, or that exceeds 65535, raises FormatException or
            // OverflowException in Convert.ToUInt16. Neither the output nor the window title
            // changes then, though the cell keeps its text.
            try
            {
                if (e.ColumnIndex == ApActivationCColumn.Index) outp.ActivationC = KeyOf(AmOutput.GetActivationsC(), v);
                else if (e.ColumnIndex == ApDeactivationCColumn.Index) outp.DeactivationC = KeyOf(outp.GetDeactivationsC(), v);
                else if (e.ColumnIndex == ApActivationMColumn.Index) outp.ActivationM = KeyOf(outp.GetActivationsM(), v);
                else if (e.ColumnIndex == ApDeactivationMColumn.Index) outp.DeactivationM = KeyOf(outp.GetDeactivationsM(), v);
                else if (e.ColumnIndex == ApDelayColumn.Index) outp.Delay = Convert.ToUInt16(v);
                else if (e.ColumnIndex == ApDurationColumn.Index) outp.Duration = Convert.ToUInt16(v);
                else if (e.ColumnIndex == ApFlagKColumn.Index) outp.FlagK = Convert.ToBoolean(v);
                else if (e.ColumnIndex == ApZoneKColumn.Index) outp.ZoneK = Convert.ToUInt16(v);
                else if (e.ColumnIndex == ApTextColumn.Index) outp.Text = (string)v ?? "";
            }
            catch (FormatException)
            {
                MessageBox.Show("Недопустимое значение", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (OverflowException)
            {
                MessageBox.Show("Недопустимое значение", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Включение меняет списки выключения и сообщений (и может сбросить выключение)
            if (e.ColumnIndex == ApActivationCColumn.Index || e.ColumnIndex == ApActivationMColumn.Index)
            {
                // Refilling the combo cells raises CellValueChanged; loading keeps that from
                // running this handler again.
                loading = true;
                FillNotices(row, outp);
                loading = false;
            }
            // Окно проекта без кнопки OK сохраняет выход сразу
            if (isindependent) outp.Save();
            // Reached only after the value went into the output without an error.
            SetChanges();
        }

        private void OutputsDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Combo and check boxes commit immediately, so CellValueChanged fires without the user
            // leaving the cell.
            if (OutputsDataGridView.CurrentCell is DataGridViewComboBoxCell || OutputsDataGridView.CurrentCell is DataGridViewCheckBoxCell)
                OutputsDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void OutputsDataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Same name mapping as in the constructor, so the width is read back the next time the
            // form opens.
            Properties.Settings.Default[e.Column.Name.Replace("Column", "")] = e.Column.Width;
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, which raises CellValueChanged, before every
            // output is saved.
            OutputsDataGridView.EndEdit();
            foreach (AmOutput outp in outputs)
                outp.Save();
            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
        }

        private void DescriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            if (loading) return;
            CfgDataSet.devicesRow r = amdata.devices.FindByaddress(fulladr);
            // Without a devices row for the address the text is not stored.
            if (r == null) return;
            r.Description = DescriptionTextBox.Text;
            SetChanges();
        }

        private void AMOutputForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            PelreVikMain.AddUserLogEntry("AMOutputForm: Закрытие формы");
        }
    }
}
