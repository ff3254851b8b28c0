/*
 * Edits one input module at a given address inside a CfgDataSet. When the form is shown,
 * UpdateData makes sure the module has a devices row, a ph_amin row and one ph_amin_io row per
 * input, wraps each ph_amin_io row in an AmInput and shows them as grid rows in io_num order. Cell
 * edits reach the matching AmInput through InputsDataGridView_CellValueChanged, and the loading
 * flag stops that handler and the description handler while code fills the controls. In
 * independent mode each edit is saved at once and the dataset accepts its changes. Otherwise OK
 * validates every input and then saves them all.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using PelreVik.Ver2_0;
using ZBUS;

namespace PelreVik
{
  /// <summary>
  /// Класс Окна ввода типа Амии
  /// </summary>
  public partial class AMInputForm : PHEForm
  {
    /// <summary>
    /// Число входов модуля
    /// </summary>
    protected int ioCount = 8;
    /// <summary>
    /// Тип модуля (строка devices создается с этим типом)
    /// </summary>
    protected DEVICES devType = DEVICES.PH_INPUT;
    /// <summary>
    /// Holds the module's rows; callers read it back through DeviceData.
    /// </summary>
    protected CfgDataSet amdata;
    /// <summary>
    /// Full device address, the key for all three tables. Only its low byte is shown in
    /// AddressNumericUpDown.
    /// </summary>
    protected ulong fulladr;
    private string filename;
    /// <summary>
    /// Set when the form has no OK/Cancel buttons. Edits are then saved and accepted immediately
    /// instead of on OK.
    /// </summary>
    protected bool isindependent;
    private bool conc_device;
    // Пока таблица заполняется из данных, изменения ячеек не переносятся во входы
    private bool loading = false;
    /// <summary>
    /// One AmInput per grid row, in the same order. Grid row index N is used directly as the index
    /// into this list.
    /// </summary>
    private List<AmInput> inputs = new List<AmInput>();

    //! Конструктор класса
    public AMInputForm()
    {

    }

    public AMInputForm(ulong fadr, bool independent, bool conc_dev)
    {
      InitializeComponent();
      amdata = new CfgDataSet();
      fulladr = fadr;
      // Only the low byte is shown; for example, fadr 0x1234 displays 52 (0x34).
      AddressNumericUpDown.Value = (decimal)(fadr & 0xff);
      filename = "";
      // Ширины столбцов хранятся в настройках Av* (имя столбца = имя настройки + "Column")
      foreach (DataGridViewColumn c in InputsDataGridView.Columns)
        c.Width = (int)Properties.Settings.Default[c.Name.Replace("Column", "")];
      // Independent mode hides the dialog buttons, so there is no separate confirm step.
      if (independent)
      {
        OKBtn.Visible = false;
        CancelBtn.Visible = false;
        isindependent = true;
      }
      conc_device = conc_dev;
      PelreVikMain.AddUserLogEntry("AMInputForm: создание формы");
    }

    public string TargetFile
    {
      set
      {
        filename = value;
        Text = "Модуль входов: " + value;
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

    public void DenyAddressEdit()
    {
      AddressNumericUpDown.Enabled = false;
    }

    public void SetChanges()
    {
      // Trims any trailing asterisks before appending one, so the title never shows more than one
      // "*" however often this runs.
      Text = Text.TrimEnd("*".ToCharArray()) + "*";
      // In independent mode the edit is committed to the dataset at once, because no OK step will
      // follow.
      if (isindependent)
        amdata.AcceptChanges();
    }

    private void AMInputForm_Shown(object sender, EventArgs e)
    {
      UpdateData();
      PelreVikMain.AddUserLogEntry("AMInputForm: показ, адрес " + fulladr.ToString());
    }

    /// <summary>
    /// Создает недостающие строки модуля (devices, ph_amin, ph_amin_io по числу входов) и заполняет таблицу
    /// </summary>
    public virtual void UpdateData()
    {
      // Each of the three blocks below only creates rows that are missing, so calling this again
      // does not add duplicates.
      CfgDataSet.devicesRow dr = amdata.devices.FindByaddress(fulladr);
      if (dr == null)
      {
        dr = amdata.devices.NewdevicesRow();
        dr.address = fulladr;
        // A standalone module gets an empty level_id; a module opened from the master gets the
        // master's id string.
        dr.level_id = isindependent ? "" : BaseDevice.PH_MASTER_ID_STRING;
        dr.type = ZBUSBase.GetTypeStringByCodeP(devType);
        dr.NumPR = 0;
        amdata.devices.AdddevicesRow(dr);
      }
      CfgDataSet.ph_aminRow ar = amdata.ph_amin.FindByaddress(fulladr);
      if (ar == null)
      {
        ar = amdata.ph_amin.Newph_aminRow();
        ar.address = fulladr;
        ar.flagControl = 1;
        ar.numberZone = 0;
        ar.numberZoneHIght = 0;
        ar.textZone = "";
        amdata.ph_amin.Addph_aminRow(ar);
      }
      // Creates inputs 1 through ioCount. With ioCount = 8, any of io_num 1..8 that already exists
      // is kept as is.
      for (byte i = 1; i <= ioCount; i++)
      {
        if (amdata.ph_amin_io.FindByaddressio_num(fulladr, i) != null) continue;
        CfgDataSet.ph_amin_ioRow ir = amdata.ph_amin_io.Newph_amin_ioRow();
        ir.address = fulladr;
        ir.io_num = i;
        ir.io_typ = false;
        ir.enabled = false;
        ir.isnormalclosed = false;
        ir.zone = 0;
        ir.threshold1 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
        ir.threshold2 = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
        ir.norm = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
        ir.text = "Вход " + i.ToString();
        ir.recalc = 0;
        ir.offPowerTime = 0;
        ir.timeIgnore = 0;
        ir.fireResetFlag = 0;
        ir.rejim_overload = false;
        amdata.ph_amin_io.Addph_amin_ioRow(ir);
      }

      // Stays true until the grid is filled, so the cell and description handlers ignore the
      // values set here.
      loading = true;
      if (!dr.IsNull("Description")) DescriptionTextBox.Text = dr.Description;
      inputs.Clear();
      InputsDataGridView.Rows.Clear();
      // Sorting by io_num keeps grid row order and the inputs list in step, which the change
      // handler relies on.
      foreach (CfgDataSet.ph_amin_ioRow ir in amdata.ph_amin_io.Select("address = " + fulladr.ToString(), "io_num ASC"))
      {
        AmInput inp = new AmInput(amdata, ir, fulladr);
        inputs.Add(inp);
        DataGridViewRow row = InputsDataGridView.Rows[InputsDataGridView.Rows.Add()];
        row.Cells[AvIdColumn.Index].Value = inp.Id.ToString();
        SetCombo(row.Cells[AvTypeColumn.Index], AmInput.GetTypes(), inp.Type);
        SetCombo(row.Cells[AvSchemaColumn.Index], AmInput.GetSchemes(), inp.Scheme);
        row.Cells[AvZoneColumn.Index].Value = inp.Zone.ToString();
        FillNotices(row, inp);
        row.Cells[AvTextColumn.Index].Value = inp.Text;
        row.Cells[AvRecalcColumn.Index].Value = inp.Recalc;
        row.Cells[AvOffPowerLenghtColumn.Index].Value = inp.OffPowerLenght.ToString();
        row.Cells[AvIgnoreTimeColumn.Index].Value = inp.IgnoreTime.ToString();
        SetCombo(row.Cells[AvFireResetFlagColumn.Index], AmInput.GetFireResetFlag(), inp.FireResetFlag);
        // An input that reported load problems marks the form as changed, so the title shows "*".
        if (inp.HaveLoadErrors) SetChanges();
      }
      loading = false;
    }

    /// <summary>
    /// Списки порогов и нормы зависят от вида входа, поэтому задаются для каждой строки
    /// </summary>
    private void FillNotices(DataGridViewRow row, AmInput inp)
    {
      SetCombo(row.Cells[AvThreshold1Column.Index], inp.GetTresholdes(), inp.Threshold1);
      SetCombo(row.Cells[AvThreshold2Column.Index], inp.GetTresholdes1(), inp.Threshold2);
      SetCombo(row.Cells[AvNormColumn.Index], inp.GetNorm(), inp.Norm);
    }

    /// <summary>
    /// Fills the combo with display strings and selects the text paired with key. First throws
    /// InvalidOperationException if key is not in items.
    /// </summary>
    private static void SetCombo<T>(DataGridViewCell cell, List<KeyValuePair<T, string>> items, T key)
    {
      DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)cell;
      cb.Items.Clear();
      foreach (KeyValuePair<T, string> p in items) cb.Items.Add(p.Value);
      cb.Value = items.First(p => EqualityComparer<T>.Default.Equals(p.Key, key)).Value;
    }

    /// <summary>
    /// Reverse of SetCombo: finds the key whose display text equals the cell value.
    /// </summary>
    private static T KeyOf<T>(List<KeyValuePair<T, string>> list, object value)
    {
      return list.First(p => p.Value == (string)value).Key;
    }

    /// <summary>
    /// Перенос значения ячейки во вход модуля
    /// </summary>
    private void InputsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Ignores changes made while the grid is being filled, and header cells (negative row
      // index).
      if (loading || e.RowIndex < 0) return;
      AmInput inp = inputs[e.RowIndex];
      DataGridViewRow row = InputsDataGridView.Rows[e.RowIndex];
      object v = row.Cells[e.ColumnIndex].Value;
      try
      {
        if (e.ColumnIndex == AvTypeColumn.Index)
        {
          // Threshold and norm choices depend on the input type, so those cells are refilled. The
          // loading flag keeps the refill from firing this handler again.
          inp.Type = KeyOf(AmInput.GetTypes(), v);
          loading = true;
          FillNotices(row, inp);
          loading = false;
        }
        else if (e.ColumnIndex == AvSchemaColumn.Index) inp.Scheme = KeyOf(AmInput.GetSchemes(), v);
        else if (e.ColumnIndex == AvZoneColumn.Index) inp.Zone = Convert.ToUInt16(v);
        else if (e.ColumnIndex == AvThreshold1Column.Index) inp.Threshold1 = KeyOf(inp.GetTresholdes(), v);
        else if (e.ColumnIndex == AvThreshold2Column.Index) inp.Threshold2 = KeyOf(inp.GetTresholdes1(), v);
        else if (e.ColumnIndex == AvNormColumn.Index) inp.Norm = KeyOf(inp.GetNorm(), v);
        else if (e.ColumnIndex == AvTextColumn.Index) inp.Text = (string)v ?? "";
        else if (e.ColumnIndex == AvRecalcColumn.Index) inp.Recalc = Convert.ToBoolean(v);
        else if (e.ColumnIndex == AvOffPowerLenghtColumn.Index) inp.OffPowerLenght = Convert.ToByte(v);
        else if (e.ColumnIndex == AvIgnoreTimeColumn.Index) inp.IgnoreTime = Convert.ToByte(v);
        else if (e.ColumnIndex == AvFireResetFlagColumn.Index) inp.FireResetFlag = KeyOf(AmInput.GetFireResetFlag(), v);
      }
      catch (FormatException)
      {
        // A zone, off-power or ignore-time value that is not a number, or does not fit ushort/byte
        // (e.g. 300 for a byte), is reported and is neither saved nor marked as changed.
        MessageBox.Show("Недопустимое значение", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      catch (OverflowException)
      {
        MessageBox.Show("Недопустимое значение", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      // Окно проекта без кнопки OK сохраняет вход сразу
      if (isindependent) inp.Save();
      SetChanges();
    }

    private void InputsDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      // Combo and checkbox cells normally commit only when focus leaves the cell. Committing on
      // every dirty change makes CellValueChanged fire as soon as a choice is made.
      if (InputsDataGridView.CurrentCell is DataGridViewComboBoxCell || InputsDataGridView.CurrentCell is DataGridViewCheckBoxCell)
        InputsDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
    }

    private void InputsDataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
    {
      // Writes the width back under the same setting name the constructor reads (column name
      // without "Column").
      Properties.Settings.Default[e.Column.Name.Replace("Column", "")] = e.Column.Width;
    }

    /// <summary>
    /// Проверка и запись всех входов в строки ph_amin_io
    /// </summary>
    protected virtual bool SaveData()
    {
      // Validates every input before saving any, so one invalid input leaves all rows untouched.
      foreach (AmInput inp in inputs)
      {
        string msg = inp.Validate();
        if (msg != null)
        {
          MessageBox.Show(msg, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return false;
        }
      }
      foreach (AmInput inp in inputs)
        inp.Save();
      return true;
    }

    private void OKBtn_Click(object sender, EventArgs e)
    {
      // Commits the cell still being edited, so its value goes through CellValueChanged before
      // validation.
      InputsDataGridView.EndEdit();
      if (!SaveData()) return;
      DialogResult = DialogResult.OK;
    }

    private void DescriptionTextBox_TextChanged(object sender, EventArgs e)
    {
      if (loading) return;
      CfgDataSet.devicesRow r = amdata.devices.FindByaddress(fulladr);
      // Does nothing until UpdateData has created the devices row.
      if (r == null) return;
      r.Description = DescriptionTextBox.Text;
      SetChanges();
    }

    private void AMInputForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      PelreVikMain.AddUserLogEntry("AMInputForm: Закрытие формы");
    }
  }
}
