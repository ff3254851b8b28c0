/*
 * Edits one remote table device in a CfgDataSet: its devices row, keyed by the full address, and
 * its vt_pair rows, which are kept at 32 per table for the main table plus each extension table.
 * When the form is shown, UpdateData creates the devices row if needed, infers the table count
 * from the highest pair number and calls SetTables, which adds or deletes pairs and rebuilds the
 * grid. Edits in the grid, description box and extension counter go straight into the rows and put
 * an asterisk in the title via SetChanges. The loading flag is set during both programmatic fills
 * so those handlers neither write back nor mark changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Окно выносного табло: пары (лампы) табло и табло расширения в таблице vt_pair.
    /// На каждое табло приходится 32 пары: пара N относится к табло N / 32 (0 - основное, ВТ).
    /// </summary>
    public partial class RemoteTableFormN : PHEForm
    {
        /// <summary>
        /// Пар на одно табло
        /// </summary>
        private const int PAIRS_PER_TABLE = 32;
        /// <summary>
        /// Dataset owned by the form and exposed through DeviceData; every row the form touches
        /// lives here.
        /// </summary>
        private CfgDataSet rtdata;
        /// <summary>
        /// Full device address, used as the key for the devices row and as the address filter for
        /// vt_pair rows.
        /// </summary>
        private ulong fulladr;
        private string filename;
        private string masterid = "";
        /// <summary>
        /// When set, OK and Cancel are hidden and SetChanges commits row states at once.
        /// </summary>
        private bool isindependent;
        // Пока таблица заполняется из данных, изменения ячеек не переносятся в строки
        private bool loading = false;

        public RemoteTableFormN(ulong fadr, bool independent)
        {
            InitializeComponent();
            rtdata = new CfgDataSet();
            fulladr = fadr;
            // Only the low byte of the address is shown, e.g. 0x1234 displays 52 (0x34).
            AddressNumericUpDown.Value = (decimal)(fadr & 0xff);
            filename = "";
            if (independent)
            {
                OKBtn.Visible = false;
                CancelBtn.Visible = false;
                isindependent = true;
            }
            PelreVikMain.AddUserLogEntry("RemoteTableFormN: создание формы");
        }

        public string TargetFile
        {
            set
            {
                filename = value;
                Text = "Выносное табло: " + value;
            }
            get { return filename; }
        }

        public CfgDataSet DeviceData
        {
            get { return rtdata; }
        }

        /// <summary>
        /// level_id строки devices, если табло создается в окне прибора
        /// </summary>
        public string MasterIDString
        {
            set { masterid = value; }
            get { return masterid; }
        }

        public void SetChanges()
        {
            // Trailing asterisks are trimmed first, so repeated changes leave exactly one.
            Text = Text.TrimEnd("*".ToCharArray()) + "*";
            if (isindependent)
                rtdata.AcceptChanges();
        }

        private void RemoteTableFormN_Shown(object sender, EventArgs e)
        {
            UpdateData();
            PelreVikMain.AddUserLogEntry("RemoteTableFormN: показ, адрес " + fulladr.ToString());
        }

        private CfgDataSet.vt_pairRow[] GetPairs()
        {
            // Returns this device's pairs ordered by pair_number; rows already deleted by
            // SetTables are not returned.
            return (CfgDataSet.vt_pairRow[])rtdata.vt_pair.Select(String.Format("address = {0}", fulladr), "pair_number ASC");
        }

        /// <summary>
        /// Создает строку devices и пары основного табло, если их нет, и заполняет таблицу
        /// </summary>
        public void UpdateData()
        {
            CfgDataSet.devicesRow dr = rtdata.devices.FindByaddress(fulladr);
            if (dr == null)
            {
                dr = rtdata.devices.NewdevicesRow();
                dr.address = fulladr;
                // A new devices row takes masterid as level_id, which is empty unless
                // MasterIDString was set before the form was shown.
                dr.level_id = masterid;
                dr.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.REMOTE_TABLE);
                dr.NumPR = 0;
                rtdata.devices.AdddevicesRow(dr);
            }
            CfgDataSet.vt_pairRow[] pairs = GetPairs();
            // Highest pair number divided by 32, plus one, e.g. highest pair 70 gives 70 / 32 + 1
            // = 3 tables, so the counter shows 2 extensions; with no pairs there is just the main
            // table.
            int tables = pairs.Length == 0 ? 1 : pairs.Max(p => p.pair_number) / PAIRS_PER_TABLE + 1;
            // Guarded so that setting the text and counter does not call SetTables or SetChanges
            // through their handlers.
            loading = true;
            if (!dr.IsNull("Description")) DescriptionTextBox.Text = dr.Description;
            ExtNumericUpDown.Value = tables - 1;
            loading = false;
            SetTables(tables);
        }

        /// <summary>
        /// Число табло (основное + расширения): добавляет недостающие пары и удаляет лишние, затем строит таблицу
        /// </summary>
        private void SetTables(int tables)
        {
            int count = tables * PAIRS_PER_TABLE;
            // Pairs numbered at or above tables × 32 are deleted when extensions are removed, e.g.
            // going from 3 to 2 tables deletes pairs 64 to 95.
            foreach (CfgDataSet.vt_pairRow p in GetPairs())
                if (p.pair_number >= count) p.Delete();
            for (int n = 0; n < count; n++)
            {
                // Existing pairs keep their mode and base; only missing numbers get an UNKNOWN
                // mode and base 0.
                if (rtdata.vt_pair.FindByaddresspair_number(fulladr, n) != null) continue;
                CfgDataSet.vt_pairRow p = rtdata.vt_pair.Newvt_pairRow();
                p.address = fulladr;
                p.pair_number = n;
                p.pair_type = ZBUSBase.GetRTModeStringByCode(REMOTE_TABLE_MODES.UNKNOWN);
                p.pair_base = 0;
                rtdata.vt_pair.Addvt_pairRow(p);
            }

            loading = true;
            PairsDataGridView.Rows.Clear();
            foreach (CfgDataSet.vt_pairRow p in GetPairs())
            {
                DataGridViewRow row = PairsDataGridView.Rows[PairsDataGridView.Rows.Add()];
                row.Tag = p;
                int t = p.pair_number / PAIRS_PER_TABLE;
                // Label is the table name plus a 1-based lamp number, e.g. pair 33 gives t = 1 and
                // shows "ВТР1: 2".
                row.Cells[PairNumberColumn.Index].Value = (t == 0 ? "ВТ" : "ВТР" + t.ToString()) + ": " + (p.pair_number % PAIRS_PER_TABLE + 1).ToString();
                // Список режимов задается каждой ячейке, как в окнах модулей
                DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)row.Cells[PairTypeColumn.Index];
                foreach (REMOTE_TABLE_MODES m in Enum.GetValues(typeof(REMOTE_TABLE_MODES)))
                    cb.Items.Add(ZBUSBase.GetRTModeStringByCode(m));
                // The stored string is converted to a code and back, with a null value treated as
                // an empty string.
                row.Cells[PairTypeColumn.Index].Value = ZBUSBase.GetRTModeStringByCode(ZBUSBase.GetRTModeCodeByString(p.IsNull("pair_type") ? "" : p.pair_type));
                row.Cells[PairBaseColumn.Index].Value = p.IsNull("pair_base") ? "0" : p.pair_base.ToString();
            }
            loading = false;
        }

        private void ExtNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (loading) return;
            // The counter holds only extension tables, so one is added for the main table.
            SetTables((int)ExtNumericUpDown.Value + 1);
            SetChanges();
        }

        private void PairsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Row index below zero is the header row.
            if (loading || e.RowIndex < 0) return;
            CfgDataSet.vt_pairRow p = (CfgDataSet.vt_pairRow)PairsDataGridView.Rows[e.RowIndex].Tag;
            object v = PairsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (e.ColumnIndex == PairTypeColumn.Index)
                p.pair_type = (string)v;
            else if (e.ColumnIndex == PairBaseColumn.Index)
            {
                ushort b;
                // Values that do not fit a ushort, such as -1 or 70000, are rejected with a
                // message; the pair keeps its old base and nothing is marked as changed.
                if (!ushort.TryParse(Convert.ToString(v), out b))
                {
                    MessageBox.Show("Недопустимое значение", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                p.pair_base = b;
            }
            SetChanges();
        }

        private void PairsDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a combo box choice at once, so CellValueChanged fires on selection instead
            // of when the cell is left.
            if (PairsDataGridView.CurrentCell is DataGridViewComboBoxCell)
                PairsDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Печать наклеек табло по текущим данным окна
        /// </summary>
        private void StickersBtn_Click(object sender, EventArgs e)
        {
            // Pushes any cell still being edited into its row before the data is copied to the
            // sticker form.
            PairsDataGridView.EndEdit();
            StickerMasterForm sm = new StickerMasterForm(false);
            sm.DeviceData.Merge(rtdata);
            sm.VTAddress = fulladr;
            sm.ShowDialog(this);
            PelreVikMain.AddUserLogEntry("RemoteTableFormN: печать наклеек, адрес " + fulladr.ToString());
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            // Without EndEdit a value still being typed would not reach the dataset before the
            // dialog closes.
            PairsDataGridView.EndEdit();
            DialogResult = DialogResult.OK;
        }

        private void DescriptionTextBox_TextChanged(object sender, EventArgs e)
        {
            if (loading) return;
            CfgDataSet.devicesRow r = rtdata.devices.FindByaddress(fulladr);
            // No devices row exists before UpdateData has run, so early text changes are ignored.
            if (r == null) return;
            r.Description = DescriptionTextBox.Text;
            SetChanges();
        }

        /// <summary>
        /// Очистка при закрытии окна (окно прибора вызывает ее после диалога)
        /// </summary>
        public void ClearForFormClosing()
        {
            ClearForFormClosing(DEVICES.REMOTE_TABLE);
        }

        private void RemoteTableFormN_FormClosing(object sender, FormClosingEventArgs e)
        {
            ClearForFormClosing();
            PelreVikMain.AddUserLogEntry("RemoteTableFormN: Закрытие формы");
        }
    }
}
