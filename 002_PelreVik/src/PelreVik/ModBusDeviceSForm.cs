/*
 * Edits the state table of one ModBus device in a Windows Forms dialog. That table is the set of
 * CfgDataSet.modbus_state_event rows keyed by device address, fulladr and Port, and each row ties
 * a bit offset (register × 16 + bit) to an event, a bound device and a zone. Load fills the grid
 * through FillStateEventTable and AddEmptyOrString. Those two share the free-Number pool
 * isFreeNumber and the per-register counts numInReg, and every add, delete and offset change keeps
 * both in step. Grid handlers write edits straight into the DataSet rows. OkButton_Click drops
 * blank rows, then closes with OK only when the offset-range, type-mixing and duplicate checks all
 * pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CynoVio;
using System.Collections;


namespace PelreVik
{
    /// <summary>
    /// Load and every DataSet filter read the public fields BoardAddress, AdapterAddress, fulladr,
    /// DeviceAddress and Port, so they must hold their values before the form is shown. fulladr is
    /// the adapter key in all lookups and new rows. AdapterAddress is used only in log text and in
    /// the comparison in Load that picks up_adapter_address.
    /// </summary>
    public class ModBusDeviceSForm : Form
    {
        // Код типа устройства
        private MODBUS.MODBUSDEVICES type_dev = MODBUS.MODBUSDEVICES.FIRE_ALERT;
        // Временная переменная для работы с TextBox
        private string tmp = "0";
        /// <summary>
        /// для устройства в адаптере
        /// </summary>
        private UInt64 up_adapter_address = 0;

        /// <summary>
        /// Ссылка для выбора привязок
        /// </summary>
        public DeviceTreeForm dtf = null;
        /// <summary>
        /// dtf and dtf2 hold the device-tree and offset dialogs opened from
        /// StateEventsDataGridView_CellClick. While either is non-null, that handler does not open
        /// another dialog of the same kind, and its finally block sets both back to null.
        /// ChangeDeviceAddressEvent reads dtf.currNode, so it only sees a choice while dtf still
        /// holds the closed dialog.
        /// </summary>
        public Common_forms.ChangeAdressOffset dtf2 = null;
        /// <summary>
        /// Текуший узел НОВОГО устройства
        /// </summary>
        private MyNodeTree CurrNewNode = null;
        /// <summary>
        /// Адрес платы,на котором находится модуль с данным устройством
        /// </summary>
        public UInt64 BoardAddress = 0;
        /// <summary>
        /// Тип платы,на котором находится модуль с данным устройством
        /// </summary>
        public string BoardType = "";
        /// <summary>
        /// Адрес адаптера
        /// </summary>
        public UInt64 AdapterAddress = 0;
        /// <summary>
        /// Адрес устройства ModBus
        /// </summary>
        public UInt64 DeviceAddress = 1;
        /// <summary>
        /// Cостояние COM2/3
        /// </summary>
        public string Port = "";
        /// <summary>
        /// раскладываем по регистрам количество
        /// </summary>
        SortedList<int, int> numInReg = new SortedList<int, int>();
        /// <summary>
        /// Pool of row Numbers not yet used by this device, kept in ascending order so
        /// FindNewNumber hands out the lowest one. Load seeds it, FillStateEventTable removes the
        /// Numbers of existing rows, and deletions give Numbers back through AddOneFindNumber.
        /// numInReg, declared just above, maps a register index (address / 16) to how many rows use
        /// a bit in that register.
        /// </summary>
        List<long> isFreeNumber = new List<long>();
        /// <summary>
        /// Number of rows already taken by the other port of the same adapter when that port is
        /// also in Slave mode; FillStateEventTable sets it. Every row-limit check compares against
        /// ZBUS.ZBUSBase.MaxStateAdressString minus this value, and AddAllEventAdr_Click passes it
        /// on to its dialog.
        /// </summary>
        public int MaxStateAdressStringOther = 0;
        /// <summary>
        /// Адрес адаптера в таблицах событий
        /// </summary>
        public UInt64 fulladr;
        /// <summary>
        /// DataSet read and written by all handlers. The constructor starts with an empty one and
        /// DeviceData swaps in another instance, so edits land directly in whatever set was
        /// assigned. Dialogs opened from here get a Copy() instead.
        /// </summary>
        private CfgDataSet bd_data;
        /// <summary>
        /// сведения о зонах
        /// </summary>
        public SortedDictionary<ushort, string> Zone_all;

        /// <summary>
        /// Only stores the device type code. Load reads bd_data, so a filled set must be assigned
        /// through DeviceData before the form is shown.
        /// </summary>
        public ModBusDeviceSForm(MODBUS.MODBUSDEVICES type)
        {
            type_dev = type;
            InitializeComponent();
            bd_data = new CfgDataSet();
        }
        /// <summary>
        /// Returns and replaces the same instance without copying, so grid edits and the
        /// OkButton_Click checks act on the assigned DataSet itself.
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
        /// Builds the initial state. It resets the free-Number pool and zone map, reads the board
        /// type, and fills the event combo and zones for panel boards. It then shows port and
        /// address, resolves up_adapter_address, fills the grid and reattaches the handlers.
        /// Handlers that InitializeComponent attached are removed first and added back at the end,
        /// so each ends with one subscription and none fires while the grid and text boxes are
        /// filled.
        /// </summary>
        private void ModBusDeviceForm_Load(object sender, EventArgs e)
        {
            try
            {
                PelreVikMain.AddUserLogEntry(string.Format("ModBusDeviceSForm: открытие формы для устройства ModBus - адрес {0} , адаптер {1} порт {2}",
                    DeviceAddress,AdapterAddress,Port));
                // для быстрого обнаружения свободной строки в таблице состояния
                isFreeNumber = new List<long>();
                // Numbers 0 to 4063, that is 4064 values; FillStateEventTable then removes the
                // Numbers that existing rows already hold.
                for (int i = 0; i < 4064; i++) isFreeNumber.Add(i);
                // сведения о зонах
                 Zone_all = new SortedDictionary<ushort, string>();
                // Отменяем обработчики событий, чтобы на изменение свойств контролов
                // вызванных неявно не возникло событий изменения 
                StateAddressTextBox.Enter -= StateAddressTextBox_Enter;
                StateAddressTextBox.TextChanged -= StateAddressTextBox_TextChanged;
                StateNumRegTextBox.Enter -= StateNumRegTextBox_Enter;
                StateNumRegTextBox.TextChanged -= StateNumRegTextBox_TextChanged;
                StateEventsDataGridView.CellClick -= StateEventsDataGridView_CellClick;
                StateEventsDataGridView.CellValueChanged -= StateEventsDataGridView_CellValueChanged;

                // Получить описатель платы
                CfgDataSet.devicesRow brow = bd_data.devices.FindByaddress(BoardAddress);
                // Without the board row the grid is disabled and the event combo stays empty, so
                // AddStateEventStripMenuItem_Click refuses to add rows.
                if (brow == null)  // Не найден
                {
                    StateEventsDataGridView.Enabled = false;
                }
                else   // Найден
                {
                    BoardType = brow.type;
                    // Only PHE_C_PANEL and PHE_E_PANEL boards fill the event list and Zone_all.
                    // For other boards the grid is enabled with an empty combo and an empty zone
                    // map, so every zone cell shows 'Не задано' and the add menu refuses to add
                    // rows.
                    if (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType) == ZBUS.DEVICES.PHE_C_PANEL ||
                        ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType) == ZBUS.DEVICES.PHE_E_PANEL)
                    {
                        // Заполнение выпадающего меню
                        Array Values = Enum.GetValues(typeof(ZBUS.FIRE_EVENTABLE_ADAPTER));
                        for (int i = 0; i < Values.Length; i++)
                        {
                            // Each value of ZBUS.FIRE_EVENTABLE_ADAPTER becomes a combo item
                            // through its notice string. AddEmptyOrString and the sort handler
                            // match and compare rows by these same strings.
                            StateEventsColumn.Items.Add(ZBUS.ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)Values.GetValue(i)));
                        }

                        StateEventsDataGridView.Enabled = true;

                        // An empty filter selects every zone row.
                        CfgDataSet.zones_fRow[] z = (CfgDataSet.zones_fRow[])bd_data.zones_f.Select("");

                        // Key 0 stands for no zone. SortedDictionary.Add throws on a repeated key,
                        // so two zone rows with the same number, or a zone numbered 0, end Load in
                        // its catch block with the grid unfilled.
                        Zone_all.Add(0, "Не задано");
                        foreach (var row in z)
                        {
                            Zone_all.Add(row.number, String.Format("Зона {0} {1}", row.number.ToString(), row.text));
                        }

                    }
                    else
                    {
                        StateEventsDataGridView.Enabled = true;
                    }
                }

                 // DeviceAddress is cast to byte for the key, so only its low 8 bits count. When
                 // the device row is missing, the labels say so and both text boxes are blanked.
                 CfgDataSet.modbus_devicesRow drow = bd_data.modbus_devices.FindByaddressadapter_addressport(
                    (byte)DeviceAddress, fulladr, Port);
                if (drow != null)
                {
                    PortToolStripLabel.Text = "Подключение: " + Port;
                    AddressToolStripLabel.Text = "Адрес устройства в сети: " + DeviceAddress.ToString();
                    StateNumRegTextBox.Text = drow.state_numreg_table.ToString();
                }
                else
                {
                    PortToolStripLabel.Text = "Подключение: порт не определен";
                    AddressToolStripLabel.Text = "Адрес устройства в сети: не определен";
                    Icon = null;
                    StateAddressTextBox.Text = "";
                    StateNumRegTextBox.Text = "";
                }
                // The register count is derived from numInReg, so the box is not editable by the
                // user; code still writes it after adds and deletes.
                StateNumRegTextBox.Enabled = false;

                // This is normally the adapter's own address. When fulladr differs from
                // AdapterAddress, the first modbus_adapter row with an address from 1 to 255
                // supplies it instead. New rows store this value as up_adapter_address.
                up_adapter_address = AdapterAddress;
                // если модуль на в адаптере - находим адрес хаба 
                if (fulladr != AdapterAddress)
                {
                    String a_s1 = "(address < 256) AND (address > 0)";
                    CfgDataSet.modbus_adapterRow[] ma = (CfgDataSet.modbus_adapterRow[])DeviceData.modbus_adapter.Select(a_s1);
                    if (ma != null && ma.Length > 0) up_adapter_address =
                        ma[0].address;
                }
                // Runs while the handlers are detached, so filling the grid and StateNumRegTextBox
                // writes nothing back into the DataSet. state_numreg_table is only updated later,
                // when an add or delete changes the box with the handler attached.
                FillStateEventTable();
                // Reattaches the same set that was detached at the start. Adding them without the
                // earlier removal would leave two subscriptions, counting the one from
                // InitializeComponent, and run each handler twice.
                StateAddressTextBox.Enter += StateAddressTextBox_Enter;
                StateAddressTextBox.TextChanged += StateAddressTextBox_TextChanged;
                StateNumRegTextBox.Enter += StateNumRegTextBox_Enter;
                StateNumRegTextBox.TextChanged += StateNumRegTextBox_TextChanged;
                StateEventsDataGridView.CellClick += StateEventsDataGridView_CellClick;
                StateEventsDataGridView.CellValueChanged += StateEventsDataGridView_CellValueChanged;
                StateEventsDataGridView.Select();
                if (StateEventsDataGridView.RowCount > 0)
                {
                    // Focuses the Reg cell (index 2) of the last row. After FillStateEventTable
                    // this is the blank row appended after the last offset whenever the limit
                    // allowed one.
                    StateEventsDataGridView.CurrentCell = StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[2];
                    PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceForm_Load-> текущая ячейка {0} {1} {2}",(StateEventsDataGridView.RowCount - 1),2, StateEventsDataGridView.CurrentCell.Value));
                  }
                
            }
            catch (Exception ex)
            {
                // Any failure is only logged; the form stays open with whatever was filled so far.
                PelreVikMain.AddException(ex);
            }
        }

       
        /// <summary>
        /// Runs three checks in order and keeps the dialog open (DialogResult.None) at the first
        /// one that fails. The checks are offsets at or above 1024, offsets where pump-station bits
        /// share an offset with other devices, and identical bindings on several rows. Only when
        /// all pass does it set DialogResult.OK, which closes the modal form with the DataSet edits
        /// kept.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {

            // Blank rows carry NO_NOTICES and are removed first. The empty row added after the
            // last offset therefore neither stays in the DataSet nor takes part in the checks
            // below.
            ClearEmptyRow();
            // A warning here returns before the type-mixing and duplicate checks run.
            List<uint> lt = FindGrowOffset();
            if (lt.Count > 0)//есть превышения  
            {
                StringBuilder sb = new StringBuilder(String.Format("В конфигурации присутствует {0} строк " +
                    " значения смещения в которых превышает моксимально возможное : ", lt.Count));
                StringBuilder sbs = new StringBuilder(String.Format("- c номерами : ( "));

                StringBuilder tsb = new StringBuilder();
                PelreVikMain.AddUserLogEntry(sb.ToString());
                for (int i = 0; i < lt.Count; i++)
                {
                    // Numbers 5 and 9 give "<5> ,<9> )"; the closing bracket goes on the last item
                    // only.
                    if (i != lt.Count - 1)  tsb.AppendFormat("<{0}> ,", lt[i]); 
                    else tsb.AppendFormat("<{0}> )", lt[i]); 
                }
                PelreVikMain.AddUserLogEntry(sbs.ToString());
                PelreVikMain.AddUserLogEntry(tsb.ToString());
                sb.Append(sbs.ToString());
                sb.Append(tsb.ToString());

                MessageBox.Show(sb.ToString(), "Предупреждение",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The button has no DialogResult of its own (under Mono it would close the form before
                // this handler runs); the form stays open after the warning.
                DialogResult = DialogResult.None;
                return;
            }
            // Each offset with mixed types gets its own message box, and the form stays open after
            // all of them.
            List<MischType> lmt = FindMischType();
            if (lmt.Count > 0)//есть смешение типов  
            {
                for (int j = 0; j < lmt.Count; j++)
                {
                    StringBuilder sb = new StringBuilder(String.Format("В конфигурации присутствует " +
                        " смешение типов устройств на смещении  {0}: ",
                        ZBUS.StaticFunction.FormStringAddressM(lmt[j].offset)));
                    StringBuilder sbs = new StringBuilder(String.Format("- c номерами строк где Бунс: ( "));
                    StringBuilder sbsd = new StringBuilder(String.Format("- c номерами строк где не Бунс: ( "));

                    StringBuilder tsb = new StringBuilder();
                    PelreVikMain.AddUserLogEntry(sb.ToString());
                    // numberT1 holds rows bound to devices other than the pump stations and is
                    // written after the 'не Бунс' header. numberT2 is written after the 'Бунс'
                    // header.
                    for (int i = 0; i < lmt[j].numberT1.Count; i++)
                    {
                        if (i != lmt[j].numberT1.Count - 1) sbsd.AppendFormat("<{0}> ,", lmt[j].numberT1[i]);
                        else sbsd.AppendFormat("<{0}> )", lmt[j].numberT1[i]);
                    }
                    for (int i = 0; i < lmt[j].numberT2.Count; i++)
                    {
                        if (i != lmt[j].numberT2.Count - 1) tsb.AppendFormat("<{0}> ,", lmt[j].numberT2[i]);
                        else tsb.AppendFormat("<{0}> )", lmt[j].numberT2[i]);
                    }
                    PelreVikMain.AddUserLogEntry(sbsd.ToString());
                    PelreVikMain.AddUserLogEntry(sbs.ToString());
                    PelreVikMain.AddUserLogEntry(tsb.ToString());
                    sb.Append(sbsd.ToString());
                    sb.Append(sbs.ToString());
                    sb.Append(tsb.ToString());

                    MessageBox.Show(sb.ToString(), "Предупреждение",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                DialogResult = DialogResult.None;
                return;
              }
            // Each group of rows that share event code, adapter flag, bound device and A1/A0 gets
            // a message listing its offsets and row Numbers side by side.
            List<DoubleRow> lm = FindDoubleRow();
            if (lm.Count > 0)//есть одинаковые значения  
            {
                for (int j = 0; j < lm.Count; j++)
                {
                    StringBuilder sb = new StringBuilder(String.Format("В конфигурации присутствует {0} одинаковых значения на смещениях : ",lm[j].offset.Count));
                    StringBuilder sbs = new StringBuilder(String.Format("- c номерами : ( "));

                    StringBuilder tsb = new StringBuilder();
                    PelreVikMain.AddUserLogEntry(sb.ToString());
                    PelreVikMain.AddUserLogEntry(String.Format("OkButton_Click:  {0} адаптер {1} адрес {2:x} A1 {3} A0 {4} код {5} :",j,lm[j].isadapter,lm[j].event_device_address,lm[j].A1, lm[j].A0, lm[j].cod));
                    StringBuilder hsb = new StringBuilder(" ( ");
                    for (int i = 0; i < lm[j].number.Count; i++)
                    {
                        // FindDoubleRow appended offset[i] and number[i] together, so index i
                        // pairs a row's offset with its Number.
                        if (i != lm[j].number.Count - 1) hsb.AppendFormat("<{0}> ,", ZBUS.StaticFunction.FormStringAddressM(lm[j].offset[i]));
                        else hsb.AppendFormat("<{0}> )", ZBUS.StaticFunction.FormStringAddressM(lm[j].offset[i]));
                        if (i != lm[j].number.Count - 1) tsb.AppendFormat("<{0}> ,", lm[j].number[i]);
                        else tsb.AppendFormat("<{0}> )", lm[j].number[i]);
                    }
                    PelreVikMain.AddUserLogEntry(hsb.ToString());
                    PelreVikMain.AddUserLogEntry(sbs.ToString());
                    PelreVikMain.AddUserLogEntry(tsb.ToString());
                    sb.Append(hsb.ToString());
                    sb.Append(sbs.ToString());
                    sb.Append(tsb.ToString());

                    MessageBox.Show(sb.ToString(), "Предупреждение",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Any duplicate keeps the form open; otherwise the dialog result is OK and the
                // modal form closes.
                DialogResult = DialogResult.None;
            }
            else { DialogResult = DialogResult.OK;
                PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: закрытие окна параметров устройства ModBus с сохранением изменений");
                }
            
        }

        /// <summary>
        /// CloseButton has DialogResult.Cancel set in InitializeComponent, so the form closes after
        /// this handler. The blank NO_NOTICES rows are still removed from the shared DataSet, and
        /// other edits already written to it stay.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            ClearEmptyRow();
            PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: закрытие окна параметров устройства ModBus без сохранения изменений");

        }
        /// <summary>
        /// если существует номер найденный в таблице - выбрасиваем
        /// </summary>
        /// <param name="number"></param>
        private void DeleteOneFindNumber(UInt32 number)
        {
            // The uint is widened to long for the search. A Number outside the seeded range, or
            // one already removed, gives index -1 and RemoveAt throws. The outer catch in
            // FillStateEventTable then logs it and no grid rows are added.
            int j = isFreeNumber.IndexOf(number);
            isFreeNumber.RemoveAt(j);
        }
        /// <summary>
        /// если существует - добавляем(чтобы не нарушать сортировку)
        /// </summary>
        /// <param name="number"></param>
        private void AddOneFindNumber(UInt32 number)
        {
            // Returns a Number to the pool without breaking the ascending order: it is inserted
            // before the first larger entry, or appended when none is larger. Example: pool [0, 1,
            // 4] and Number 3 give [0, 1, 3, 4]. A Number already present is ignored.
            int indx = -1;
            if (!isFreeNumber.Contains(number))
            {
                for (int i = 0; i < isFreeNumber.Count; i++)
                {
                    if (isFreeNumber[i] > number)
                    {
                        indx = i;
                        break;
                    }
                }
                if (indx == -1)
                    isFreeNumber.Add(number);
                else isFreeNumber.Insert(indx, number);
            }
        }

        private long FindNewNumber()
        {
            // Takes the lowest free Number and removes it from the pool. -1 means the pool is
            // empty, which AddEmptyOrString and AddAllSelectedEventDevice treat as a full table.
            long ret = -1;
            if (isFreeNumber.Count > 0)
            {
                ret = isFreeNumber[0];
                isFreeNumber.RemoveAt(0);
            }
            return ret;
        }
        /// <summary>
        /// если новая привязка на существующий регистр - то очереденой свободной(обобщение не равно заранее упорядочено)
        /// </summary>
        /// <param name="ev_row"></param>
        /// <returns></returns>
        private long FindNewNumberReg(CfgDataSet.modbus_state_eventRow ev_row)
        {
            // Picks the offset one bit after ev_row's offset, carrying into the next register
            // after bit 15. 1007 is register 62, bit 15, the top of the register range the grid
            // accepts, and any offset at or past it yields 1007. A null row yields 0.
            UInt64 MAXADR = 1007UL;
            long ret = 0;
            if (ev_row != null)
            {
                UInt64 address_vr = ev_row.address;
                if (address_vr < MAXADR)
                {
                    // Example: offset 37 is register 2, bit 5, giving 38. Offset 47 is register 2,
                    // bit 15, which carries to register 3, bit 0, giving 48.
                    int reg = (int)(address_vr / 16);
                    int offset = address_vr % 16 == 0 ? 0 : (int)(address_vr % 16);
                    if (offset == 15 && reg < 62) reg++;
                    if (offset != 15) offset++;
                    else offset = 0;
                    address_vr = (UInt64)(16 * reg + offset);
                }
                else
                {
                    address_vr = MAXADR;
                }
                ret = (long)address_vr;
            }
            return ret;
        }
        /// <summary>
        /// добавили одну новую 16 битку
        /// Плюсанем на один существующую или добавим новую
        /// (Number - начинается с единицы)
        /// </summary>
        /// <param name="AddressNew"></param>
        private void AddOneNewRegistr(UInt64 AddressNew)
        {

            // Counts one more row in register AddressNew / 16; offset 52, for example, counts
            // toward register 3. StateNumRegTextBox shows numInReg.Count × 16, so the first row in
            // a register adds 16 to it.
            int res_int = (int)(AddressNew / 16);
            if (numInReg.Count > 0 && numInReg.ContainsKey(res_int))
            {
                numInReg[res_int]++;
            }
            else
            {
                numInReg.Add(res_int, 1);
            }
         }
        /// <summary>
        /// удалили одну 16 битку
        /// минусанем на один существующую, пустую убираем
        /// </summary>
        /// <param name="address"></param>
        private void DelOneNewRegistr(long address)
        {
            // Undoes AddOneNewRegistr. An entry is removed when its count reaches zero, so
            // numInReg.Count stays equal to the number of registers in use; an absent register is
            // ignored.
            int res_int = (int)(address / 16);
            if (numInReg.ContainsKey(res_int))
            {
                numInReg[res_int]--;
                if (numInReg[res_int] <= 0) numInReg.Remove(res_int);
            }
        }
        /// <summary>
        /// true - есть бит для обнаружения
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private bool FindDetectInRegistr(UInt64 address)
        {
            // DelOneNewRegistr removes entries at zero, so a present key already means a nonzero
            // count. The result is true when some row uses a bit of the register that holds
            // address.
            bool ret = false;
            int res_int = (int)(address / 16);
            if (numInReg.ContainsKey(res_int))
            {
                if (numInReg[res_int] != 0) ret = true;
            }
            return ret;
        }

        // Изменили адрес таблицы состояния
        private void StateAddressTextBox_Enter(object sender, EventArgs e)
        {
            // Remembers the text on entry so TextChanged can put it back when new text is
            // rejected.
            tmp = StateAddressTextBox.Text;
        }

        private void StateAddressTextBox_TextChanged(object sender, EventArgs e)
        {
            // Accepts only digits forming 1..65535 and stores the value as state_address_table of
            // the device row. Empty text becomes 1. Assigning Text inside the handler raises
            // TextChanged again, so the nested call validates and stores that value too.
            PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Изменение адреса таблицы состояния для ModBus устройства - адрес " +
                DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
            UInt64 t = 1;
            // Проверка - является ли введенный текст числом
            try
            {
                // Any non-digit character, including a sign, jumps to the catch as a
                // FormatException.
                for (int i = 0; i < StateAddressTextBox.Text.Length; ++i)
                    if (StateAddressTextBox.Text[i] < '0' || StateAddressTextBox.Text[i] > '9')
                        throw new System.FormatException();
                if (StateAddressTextBox.Text.Length == 0)
                {
                    t = 1;
                    StateAddressTextBox.Text = t.ToString();
                }
                else t = UInt64.Parse(StateAddressTextBox.Text);
                // 0 and values above 65535 are rejected the same way; 70000, for example, puts
                // back the text saved in tmp.
                if (t < 1 || t > 65535)
                    throw new System.FormatException();
            }
            catch (System.FormatException)
            {
                // The rejected text is replaced by tmp. An unparsable tmp becomes an empty string,
                // which raises TextChanged again and turns into 1.
                t = 0;
                // Проверка - является ли временное значение числом
                try
                {
                    if (tmp != null && tmp.Length > 0)
                    {
                        t = UInt64.Parse(tmp);
                    }
                }
                catch (Exception) { tmp = ""; }

                StateAddressTextBox.Text = tmp;
                PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Введено некорректное значение адреса таблицы состояния для ModBus устройства - адрес " +
                    DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
                return;
            }
            // The row is found by the same key Load uses; nothing is written when it is missing.
            CfgDataSet.modbus_devicesRow mrow = DeviceData.modbus_devices.FindByaddressadapter_addressport(
                (byte)DeviceAddress, fulladr, Port);
            if (mrow != null)
            {
                mrow.state_address_table = (UInt16)t;
                PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Изменен адрес таблицы состояния для ModBus устройства - адрес " +
                    DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
            }
          }

        private void StateNumRegTextBox_Enter(object sender, EventArgs e)
        {
            tmp = StateNumRegTextBox.Text;
        }

        /// <summary>
        /// Same scheme as the address box, but 0 is allowed and empty text becomes 0. Text written
        /// by add and delete (numInReg.Count × 16) passes through here and ends up in
        /// state_numreg_table.
        /// </summary>
        private void StateNumRegTextBox_TextChanged(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Изменение кол-ва регистров таблицы состояния для ModBus устройства - адрес " +
                DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
            UInt64 t = 0;
            // Проверка - является ли введенный текст числом
            try
            {
                for (int i = 0; i < StateNumRegTextBox.Text.Length; ++i)
                    if (StateNumRegTextBox.Text[i] < '0' || StateNumRegTextBox.Text[i] > '9')
                        throw new System.FormatException();
                if (StateNumRegTextBox.Text.Length == 0)
                {
                    t = 0;
                    StateNumRegTextBox.Text = t.ToString();
                }
                else t = UInt64.Parse(StateNumRegTextBox.Text);
                if (t > 65535)
                    throw new System.FormatException();
            }
            catch (System.FormatException)
            {
                // Puts back the text captured on Enter.
                t = UInt64.Parse(tmp);
                StateNumRegTextBox.Text = tmp;
                PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Введено некорректное значение кол-ва регистров таблицы состояния для ModBus устройства - адрес " +
                    DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
                return;
            }
            CfgDataSet.modbus_devicesRow mrow = DeviceData.modbus_devices.FindByaddressadapter_addressport(
                (byte)DeviceAddress, fulladr, Port);
            if (mrow != null)
            {
                mrow.state_numreg_table = (UInt16)t;

                PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Изменен адрес таблицы состояния для ModBus устройства - адрес " +
                    DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
            }
          }
        /// <summary>
        ///  очистить из базы - строки с пустым кодом
        /// </summary>
        public void ClearEmptyRow()
        {
            // Selects this device's rows whose event type is the NO_NOTICES string, meaning rows
            // created blank or cleared and never given an event, and removes them from the table.
            String filter = String.Format("modbus_device_address = {0}   AND adapter_address ={1}  AND port = '{2}' AND  event_type='{3}'", 
                DeviceAddress, fulladr ,Port, ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES));
            CfgDataSet.modbus_state_eventRow[] clr = (CfgDataSet.modbus_state_eventRow[])DeviceData.modbus_state_event.Select(filter, "address ASC");
            if (clr != null && clr.Length > 0)
            {
                PelreVikMain.AddUserLogEntry(String.Format("ClearEmptyRow-> удаляем все с незаданным кодом события {0}", clr.Length));
                foreach (var row in clr)
                    DeviceData.modbus_state_event.Removemodbus_state_eventRow(row);
            }
            else
                PelreVikMain.AddUserLogEntry(String.Format("ClearEmptyRow-> события с незаданным кодом нет",  ""));

        }
        /// <summary>
        /// нахождение одинаковых смещений в регистрах
        /// </summary>
        /// <returns></returns>
        public List<DoubleRow> FindDoubleRow()
        {
           // Groups this device's rows, in ascending offset order, by DoubleRow.isEqualElem (event
           // code, adapter flag, bound device, A1, A0). It returns only groups holding two or more
           // rows. Example: two rows with the same device, A1/A0 and event at offsets 3 and 20
           // form one group with offsets [3, 20].
           List<DoubleRow> lndr = new List<DoubleRow>();
            string filter = String.Format("modbus_device_address = {0}   AND adapter_address ={1}  AND port = '{2}' ",
                 DeviceAddress, fulladr, Port);
            CfgDataSet.modbus_state_eventRow[] clr = (CfgDataSet.modbus_state_eventRow[])DeviceData.modbus_state_event.Select(filter, "address ASC");
            if (clr != null && clr.Length > 0)
            {
                int i = 0;
                foreach (var row in clr)
                {
                    i = -1;
                    // The event string is mapped back to its notice code and narrowed to byte for
                    // comparison.
                    DoubleRow newDoub = new DoubleRow((byte)ZBUS.ZBUSBase.GetCodeByNoticeString(row.event_type),
                        row.isadapter, row.event_device_address , row.address_A1, row.address_A0);
                    // Linear search over the groups found so far; the first equal group receives
                    // the row.
                    for (int j = 0; j < lndr.Count; j++)
                    {
                        if (newDoub.isEqualElem(lndr[j]))
                        {
                            i = j;
                            break;
                        }
                    }
                    if (i == -1)
                    {
                        newDoub.offset.Add(row.address);
                        newDoub.number.Add(row.Number);
                        lndr.Add(newDoub);
                    }
                    else
                    {
                        lndr[i].offset.Add(row.address);
                        lndr[i].number.Add(row.Number);
                    }
                }
             } for (int i = lndr.Count - 1; i >= 0; i--)
                {
                    // Single-row groups are dropped, iterating backwards so RemoveAt does not
                    // shift entries not yet visited.
                    if (lndr[i].offset.Count <= 1 ) lndr.RemoveAt(i);
                }
              if (lndr.Count == 0)
                PelreVikMain.AddUserLogEntry(String.Format("FindDoubleRow-> дублирующихся строк нет", ""));
            return  lndr;
        }
        /// <summary>
        /// Key of one group of rows with the same binding, plus the offsets and row Numbers that
        /// share it, appended in matching order.
        /// </summary>
        public class DoubleRow
        {
            public List < UInt64 >    offset;
            public List < UInt32 >    number ;
            public bool isadapter = false;
            public UInt64 event_device_address = 0;
            public byte A1 = 0;
            public byte A0 = 0;
            public byte cod = 0;
            public DoubleRow(byte _cod,bool _isadapter, UInt64 adr ,byte _A1, byte _A0)
            { 
                cod = _cod ;
                isadapter = _isadapter ;
                event_device_address = adr;
                A1 = _A1;
                A0 = _A0;
                offset = new List<ulong>();
                number = new List<uint>();
            }
            /// <summary>
            /// Two groups match when all five key fields are equal; the offset and number lists are
            /// not compared.
            /// </summary>
            public bool isEqualElem(DoubleRow t)
            {
                bool ret = false;
                if (cod == t.cod && isadapter == t.isadapter && event_device_address == t.event_device_address &&
                    A1 == t.A1 && A0 == t.A0) ret = true;
                return ret;
            }

        }
        /// <summary>
        /// Нахождение смещений за пределами допустимых 
        /// </summary>
        /// <returns></returns>
        public List<UInt32> FindGrowOffset()
        {
            // Returns the Numbers of this device's rows with an offset of 1024 or more. That is
            // past register 63, bit 15, since 64 registers × 16 bits end at 1023.
            List<UInt32> lndr = new List<UInt32>();
            string filter = String.Format("modbus_device_address = {0}   AND adapter_address ={1}  AND port = '{2}' ",
                 DeviceAddress, fulladr, Port);
            CfgDataSet.modbus_state_eventRow[] clr = (CfgDataSet.modbus_state_eventRow[])DeviceData.modbus_state_event.Select(filter, "address ASC");
            if (clr != null && clr.Length > 0)
            {
                foreach (var row in clr)
                {
                    if (row.address >= 1024)
                    {
                        lndr.Add(row.Number);
                    }
                }
            }
            if (lndr.Count == 0)
                PelreVikMain.AddUserLogEntry(String.Format("FindGrowOffset-> превышения смещения нет", ""));
            return lndr;
        }
       /// <summary>
       /// смещения, на которых регистры насосных станций смешаны с другими устройствами
       /// </summary>
       /// <returns></returns>
        public List<MischType> FindMischType()
        {
            // Groups this device's rows by offset and splits each group by bound device type. Rows
            // bound to PUMP_STATION_6 or PUMP_STATION_3 go to numberT2 and other found devices to
            // numberT1. Rows whose device is not in the devices table go to neither. Only offsets
            // holding both kinds are returned.
            List<MischType> lndr = new List<MischType>();
            CfgDataSet.devicesRow brow = null;
            ZBUS.DEVICES tipBoard = ZBUS.DEVICES.UNKNOWN;
            string filter = String.Format("modbus_device_address = {0}   AND adapter_address ={1}  AND port = '{2}' ",
                 DeviceAddress, fulladr, Port);
            CfgDataSet.modbus_state_eventRow[] clr = (CfgDataSet.modbus_state_eventRow[])DeviceData.modbus_state_event.Select(filter, "address ASC");
            if (clr != null && clr.Length > 0)
            {
                int ind = 0;
                MischType lst = null;
                foreach (var row in clr)
                {
                    ind = -1;
                    lst = null;
                    for ( int i = 0; i < lndr.Count ; i ++)
                    {
                        if (row.address == lndr[i].offset)
                        {
                            lst = lndr[i];
                            ind = i;
                            break;
                        }
                    }
                    // A new group is added to lndr after classification, so a later row at the
                    // same offset finds it.
                    if (ind == -1)//еще не создали
                    {
                        lst = new MischType(row.address);
                    }
                   brow =  DeviceData.devices.FindByaddress(row.event_device_address);
                    if (brow != null)
                    {
                        tipBoard = ZBUS.ZBUSBase.GetCodeByTypeStringP(brow.type);
                        if (tipBoard == ZBUS.DEVICES.PUMP_STATION_6 || tipBoard == ZBUS.DEVICES.PUMP_STATION_3)

                            lst.numberT2.Add(row.Number);
                        else lst.numberT1.Add(row.Number);

                    }
                    if (ind == -1) lndr.Add(lst);
                    
                 }

                // Groups with one side empty are removed, backwards so indexes stay valid.
                for (int i = lndr.Count - 1; i >= 0; i--)
                {
                    if (lndr[i].numberT1.Count == 0 || lndr[i].numberT2.Count == 0) lndr.RemoveAt(i);
                }
            }
            if (lndr.Count == 0)
                PelreVikMain.AddUserLogEntry(String.Format("FindMischType-> превышения смещения нет", ""));
            return lndr;
        }

        /// <summary>
        /// Loads this device's rows into the grid, rebuilds numInReg and takes their Numbers out of
        /// the free pool. It then appends one blank row after the last offset while the row limit
        /// allows. That limit is ZBUS.ZBUSBase.MaxStateAdressString minus the rows of the paired
        /// Slave port, which are counted first.
        /// </summary>
        private void FillStateEventTable()
        {
            string filter = String.Format("modbus_device_address = {0}   AND adapter_address ={1}  AND port = '{2}'",
             DeviceAddress, fulladr, Port);
            // комбинация с портами 
            CfgDataSet.modbus_adapterRow ma = DeviceData.modbus_adapter.FindByaddress(fulladr);
            // When this device sits on Порт2 and Порт3 of the same adapter is in Slave mode, or
            // the reverse, the other port's rows share the limit. Otherwise the port filter uses
            // the name "NOT". fulladr must name an existing modbus_adapter row, because its port
            // modes are read directly.
            string port33 = "NOT";
            if (Port.CompareTo("Порт2")==0 && ma.port3_mode == "Slave") port33 = "Порт3";
            if (Port.CompareTo("Порт3") == 0 && ma.port2_mode == "Slave") port33 = "Порт2";

            string portFilter = String.Format(" adapter_address ={0}  AND port = '{1}'",fulladr ,port33);
            try
            {
                 MaxStateAdressStringOther = 0;
                CfgDataSet.modbus_state_eventRow[] newClr2 =
                    (CfgDataSet.modbus_state_eventRow[])DeviceData.modbus_state_event.Select(portFilter, "address ASC");
                if (newClr2 != null && newClr2.Length != 0)
                {
                    // Counts the other port's rows regardless of device address.
                    MaxStateAdressStringOther = newClr2.Length;
                    PelreVikMain.AddUserLogEntry(
                        "ModBusDeviceSForm: Число строк в таблице для другого порта (он тоже Slave) " +
                        MaxStateAdressStringOther.ToString());
                }
                CfgDataSet.modbus_state_eventRow[] newClr = (CfgDataSet.modbus_state_eventRow[])DeviceData.modbus_state_event.Select(filter, "address ASC");
                if (newClr != null && newClr.Length != 0)
                {
                    // numInReg is rebuilt from scratch, but the pool is not reset here; it comes
                    // from Load.
                    numInReg.Clear();

                    // Both indexes are updated for every loaded row before any blank row is added,
                    // so the blank row neither reuses a Number nor miscounts its register.
                    foreach (var row in newClr)
                    {
                        AddOneNewRegistr(row.address);
                        DeleteOneFindNumber(row.Number);
                    }
                    StringBuilder stb = new StringBuilder("ModBusDeviceSForm: заданные регистры  номер [количество] ");
                    IList<int> key = numInReg.Keys;
                    IList<int> vals = numInReg.Values;
                    for (int p = 0; p < numInReg.Count; p++)
                    {
                        stb.AppendFormat(" -{0} [{1} ] ", key[p], vals[p]);
                    }
                    PelreVikMain.AddUserLogEntry(stb.ToString());
                    // Whole registers: rows in registers 0 and 2, for example, give 32.
                    StateNumRegTextBox.Text = (numInReg.Count * 16).ToString();

                    try
                    {
                        switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(BoardType))
                        {
                            case ZBUS.DEVICES.PHE_C_PANEL:
                                break;
                            case ZBUS.DEVICES.PHE_E_PANEL:
                                break;
                        }
                        // Each stored row is shown with its own Number and offset;
                        // AddEmptyOrString(false, …) does not touch the pool or numInReg.
                        foreach (CfgDataSet.modbus_state_eventRow row in newClr)
                        {
                            AddEmptyOrString(false, row, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        PelreVikMain.AddException(ex);
                    }
                }
                if (newClr != null)
                {
                    // For example, if the limit were 100 and the other port had 30 rows, a blank
                    // row would be appended only while this device has fewer than 70. With rows,
                    // the blank one goes one bit after the last by ascending offset; with none, it
                    // goes at offset 0.
                    if (newClr.Length < (ZBUS.ZBUSBase.MaxStateAdressString - MaxStateAdressStringOther))
                    {
                        if (newClr.Length > 0)
                            AddEmptyOrString(true, newClr[newClr.Length - 1], null);
                        else AddEmptyOrString(true, null,null);
                    }
                }
                else
                    AddEmptyOrString(true, null, null);
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }
        /// <summary>
        /// Appends one grid row and, for blank rows, also creates the matching DataSet row.
        /// empty=false shows ev_row_new as stored. empty=true takes a new Number from the pool and
        /// places the row one bit after ev_row_prim's offset (or ev_row_new's when no prim is
        /// given, or at 0 with neither). It also copies device, zone and comment from ev_row_prim,
        /// with the event cleared. Returns the Number used, or -1 when the pool is empty and
        /// nothing was added.
        /// </summary>
        private long AddEmptyOrString(bool empty,  CfgDataSet.modbus_state_eventRow ev_row_new, CfgDataSet.modbus_state_eventRow ev_row_prim)
        {
            CfgDataSet.modbus_state_eventRow rows = null;
            long  Number  = 0;
            // A stored row keeps its Number; pool Numbers are only consumed for new rows.
            if (empty || ev_row_new == null) Number = FindNewNumber();
            else Number = ev_row_new.Number;
            if (Number == -1)
            {
                MessageBox.Show("Добавление невозможно (число имеющихся записей максимально)", "Ошибка",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return Number;
            }
            else
            {
                // The grid row is added before any value is set, so every later write targets
                // RowCount - 1.
                StateEventsDataGridView.Rows.Add();
                Color color = Color.MintCream;
                // Раскрашивание строк
                StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].DefaultCellStyle.BackColor = color;
       
                long registr = 0;
                if (!empty)
                {
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[0].Value = ev_row_new.Number;
                }
                else // empty
                {
                    // регистр с заполнением
                    if (ev_row_new != null)
                       if(ev_row_prim != null) registr = FindNewNumberReg(ev_row_prim);
                        else registr = FindNewNumberReg(ev_row_new);
                    else if (ev_row_prim != null) registr = FindNewNumberReg(ev_row_prim);
                    if (registr == -1)
                        return Number;
                    else
                    {
                        // The new offset is counted in numInReg before the DataSet row exists.
                        AddOneNewRegistr((UInt64)registr);
                        StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[0].Value = Number;
                    }
                }
                if (!empty)
                {
                    // Cell 1 is unlocked only to write the combined offset text and then locked
                    // again; cells 2 and 3 hold the register and bit that the user edits.
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[1].ReadOnly = false;
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[1].Value = ZBUS.StaticFunction.FormStringAddressMOne(ev_row_new.address);
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[2].Value = ZBUS.StaticFunction.FormStringAddressMOneReg(ev_row_new.address);
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[3].Value = ZBUS.StaticFunction.FormStringAddressMOneOff(ev_row_new.address);
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[1].ReadOnly = true;
                }
                else
                {
                   // Creates the DataSet row at the chosen offset with default bindings, or reuses
                   // one that already has this Number.
                   rows =  AddNewRecordInStateModbus((UInt64)registr, Number);
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[1].ReadOnly = false;
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[1].Value = ZBUS.StaticFunction.FormStringAddressMOne((UInt64)registr);
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[2].Value = ZBUS.StaticFunction.FormStringAddressMOneReg((UInt64)registr);
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[3].Value = ZBUS.StaticFunction.FormStringAddressMOneOff((UInt64)registr);
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[1].ReadOnly = true;
                    // With a previous row, the new row inherits its binding and zone, so
                    // consecutive bits for one device need only an event chosen. event_type is
                    // reset to NO_NOTICES, so ClearEmptyRow drops the row unless an event is set.
                    if (ev_row_prim != null)
                    {
                        rows.up_adapter_address = ev_row_prim.up_adapter_address;

                        rows.address_A0 = ev_row_prim.address_A0;
                        rows.address_A1 = ev_row_prim.address_A1;
                        rows.event_device_address = ev_row_prim.event_device_address;
                        rows.isadapter = ev_row_prim.isadapter;
                        rows.event_type= ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES);
                        rows.Param = ev_row_prim.Param;
                        rows.zone_number = ev_row_prim.zone_number;
                        rows.zone_type = ev_row_prim.zone_type;

                    }   
                }

                    // Column indexes follow the column order set in InitializeComponent. 4 and 6
                    // are the '...' button columns, 5 the device label, 7 the zone label and 9 the
                    // comment column.
                    int indxTextDevice = 6;
                    int indxTextZone = 9;
                    int indxOpis = 4;

                StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxOpis].Value = "...";
                StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxTextDevice].Value = "...";
                // Комментарий
               if (empty)
                {
                    // A blank row shows the comment copied from ev_row_prim; a stored row shows
                    // its own Param.
                    if (ev_row_prim != null )
                        StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxTextZone].Value = ev_row_prim.Param;
                    else   
                     StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxTextZone].Value = "";
                }
                else
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxTextZone].Value = ev_row_new.Param;
                
                
                // Событие
                int codstroki = 8;
                // Searches the combo items from the end for the row's event string, or for the
                // NO_NOTICES string on a blank row. When no item matches, the event cell stays
                // empty.
                for (int i = StateEventsColumn.Items.Count - 1; i >= 0; i--)
               {
                   if ((!empty && ev_row_new.event_type.CompareTo(StateEventsColumn.Items[i].ToString()) == 0) ||
                       (empty && StateEventsColumn.Items[i].ToString().CompareTo(ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES)) == 0))
                   {
                       StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[codstroki].Value = StateEventsColumn.Items[i].ToString();
                       break;
                   }
                }
                  int indxAdapter = 5;
                   int indxZon = 7;
                   // A blank row without a source row, or a stored row passed as null, gets 'Не
                   // задано' for both the device and zone labels.
                   if ((empty && ev_row_prim == null) || (!empty && ev_row_new == null && ev_row_prim == null))
                {
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value = "Не задано";
                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxZon].Value = "Не задано";
                }
                else
                {
                    // The label comes from the stored row itself, or, for a blank row, from the
                    // row it was copied from.
                    CfgDataSet.modbus_state_eventRow row = (!empty) ? ev_row_new : ev_row_prim;
                    // Adapter-bound rows are labelled with fulladr and the adapter type, joined by
                    // ': :' so the type still sits at index 2 when the label is split on ':'.
                    if (row.isadapter)
                    {
                        StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value =
                            ZBUS.ZBUSBase.GetAddressString(fulladr) + ": : " + ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.DEVICES.MODBUS_ADAPTER_RW);
                        StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxZon].Value = "Не задано";
                    }
                    else
                    {
                        // Device address 0 means the row is unbound.
                        if (row.event_device_address == 0)
                        {
                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value = "Не задано";
                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxZon].Value = "Не задано";
                        }
                        else
                        {

                            // Labels have the form 'up_adapter_address: address: type'.
                            // ChangeDeviceAddressEvent and the click handler split them on ':' and
                            // read index 1 as the address and index 2 as the type. Any change to
                            // this layout must stay in step with them.
                            CfgDataSet.devicesRow dr = DeviceData.
                                 devices.FindByaddress(row.event_device_address);
                            if (dr != null)
                            {
                                UInt64 register = row.event_device_address;
                                CfgDataSet.mapt_loopsRow[] loop = null;
                                string opisanie = "";
                                // With A1 and A0 both zero, the row binds to the whole device.
                                if (row.address_A1 == 0 && row.address_A0 == 0)
                                {
                                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value =
                                        (row.up_adapter_address) + ": " +
                                      ZBUS.ZBUSBase.GetAddressString(row.event_device_address) + ": " +
                                      ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                                }
                                else
                                {
                                    // The sub-address is built by shifting in A1, then A0 if set.
                                    // Example: device 0x12 with A1 3 gives 0x1203; with A0 5 as
                                    // well, it gives 0x120305.
                                    register = (row.event_device_address << 8) + row.address_A1;
                                    if (row.address_A0 != 0) register = (register << 8) + row.address_A0;
                                    switch (ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type))
                                    {
                                        case ZBUS.DEVICES.HOCHIKI_LC:
                                            // For HOCHIKI_LC, A0 zero labels a detector and a
                                            // nonzero A0 an input or output.
                                            if (row.address_A0 == 0)
                                            {
                                                StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value =
                                                    (row.up_adapter_address) + ": " + ZBUS.ZBUSBase.GetAddressString(register) + ":  Извещатель " +
                                                    ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                                            }
                                            else
                                            {
                                                StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value =
                                                    (row.up_adapter_address) + ": " + ZBUS.ZBUSBase.GetAddressString(register) + ":  Вход(Выход) " +
                                                    ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                                            }
                                            break;
                                        case ZBUS.DEVICES.PUMP_STATION_6:
                                        case ZBUS.DEVICES.PUMP_STATION_3:
                                            // A1 of 240, or a nonzero A0, skips the drive
                                            // description. Otherwise the pump configuration is
                                            // read from the ph_buns row at the device address,
                                            // which must exist. The low nibble of A1 minus one
                                            // gives the drive index: A1 0x23, for example, gives
                                            // 2.
                                            if (row.address_A0 == 0 && row.address_A1 != 240)
                                            {
                                                string prvDesc = "";
                                                byte code_prv = 0;
                                                CfgDataSet.ph_bunsRow prh = DeviceData.ph_buns.FindByaddress(dr.address);
                                                ZBUS.PUMP_STATION_MODE codePS = ZBUS.ZBUSBase.GetPSModeCode(prh.pumpconfig);
                                                int address_in_PS = (row.address_A1 & 0x0f) - 1;
                                                ZBUS.StaticFunction.GetA1PRIVODBunc(codePS, ref prvDesc, ref code_prv, address_in_PS);
                                                opisanie = string.Format("{0}:{1}:{2} {3:x} {4}", (row.up_adapter_address),
                                                   ZBUS.ZBUSBase.GetAddressString(register), prvDesc, row.address_A1,
                                                    ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type)));

                                            }
                                            else if (row.address_A0 == 0)
                                            {
                                                opisanie = (row.up_adapter_address) + ": " + ZBUS.ZBUSBase.GetAddressString(register) + ": " +
                                                    ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                                            }
                                            else
                                            {
                                                opisanie = (row.up_adapter_address) + ": " + ZBUS.ZBUSBase.GetAddressString(register) + ": Вход " +
                                                    row.address_A0.ToString() + " " +
                                                    ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                                            }
                                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value = opisanie;
                                            break;

                                        case ZBUS.DEVICES.PH_OUTPUT_VOLTAGE:
                                        case ZBUS.DEVICES.PH_OUTPUT_RELAY:
                                            // Outputs use only device and A1, so device 0x12 with
                                            // A1 3 gives 0x1203 even if A0 is set.
                                            register = row.event_device_address * 256 + row.address_A1;
                                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value = (row.up_adapter_address) + ": " +
                                                        ZBUS.ZBUSBase.GetAddressString(register) + ":  Выход " +
                                                        ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                                            break;
                                        case ZBUS.DEVICES.PH_INPUT:
                                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value = (row.up_adapter_address) + ": " +
                                                        ZBUS.ZBUSBase.GetAddressString(register) + ":  Вход " +
                                                        ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                                            break;
                                        case ZBUS.DEVICES.PH_INPUT_CD:
                                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value = (row.up_adapter_address) + ": " +
                                                        ZBUS.ZBUSBase.GetAddressString(register) + ":  Вход " +
                                                        ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                                            break;
                                        case ZBUS.DEVICES.FEM_GAS:
                                        case ZBUS.DEVICES.FEM_WATER:
                                        case ZBUS.DEVICES.FEM_FOAM:
                                        case ZBUS.DEVICES.FEM_STORY:
                                            register = row.event_device_address * 256 + row.address_A1;
                                            // When a mapt_loops row with this device and A1 as
                                            // loop number exists, its text replaces the plain
                                            // 'Шлейф' label.
                                            loop = (CfgDataSet.mapt_loopsRow[])DeviceData.mapt_loops.Select(String.Format("mapt_address = {0} AND loop_number = {1}", row.event_device_address,
                                                            row.address_A1), "loop_number ASC");
                                            if (loop == null || loop.Length == 0)
                                            {
                                                StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value = (row.up_adapter_address) + ": " +
                                                            ZBUS.ZBUSBase.GetAddressString(register) + ":  Шлейф " +
                                                            ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                                            }
                                            else
                                            {
                                                StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value = (row.up_adapter_address) + ": " +
                                                            ZBUS.ZBUSBase.GetAddressString(register) + ": " + loop[0].text + " " +
                                                            ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                                            }
                                            break;
                                        default:
                                            StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value = (row.up_adapter_address) + ": " +
                                                        ZBUS.ZBUSBase.GetAddressString(register) + ":  подустройство " +
                                                        ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.ZBUSBase.GetCodeByTypeStringP(dr.type));
                                            break;

                                    }
                                }

                                // Zone numbers resolve through Zone_all, so zones show only for
                                // panel boards, and a number missing there shows 'Не задано'. The
                                // stored zone_type is shown through its Zone_Type_in_ModBus
                                // string.
                                if (row.zone_number != 0)
                                {
                                    string descr;
                                    if (Zone_all.TryGetValue((ushort)row.zone_number, out descr))
                                    {
                                        ZBUS.Zone_Type_in_ModBus zone_Type = ZBUS.Zone_Type_in_ModBus.Zone_Not;
                                        try
                                        {
                                            zone_Type = (ZBUS.Zone_Type_in_ModBus)row.zone_type;
                                        }
                                        catch (Exception) { }
                                        string opis_zone = String.Format("Зона {0} ({2}) {1} ", row.zone_number.ToString(), descr, ZBUS.StaticFunction.GetStringByCode(zone_Type));
                                        StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxZon].Value = opis_zone;
                                    }
                                    else
                                        StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxZon].Value = "Не задано";
                                }
                                else
                                    StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxZon].Value = "Не задано";
                            }
                            else
                            {
                                // A bound device missing from the devices table rebinds the
                                // DataSet row itself to this adapter with A1 and A0 cleared, so
                                // displaying the table changes the stored row.
                                Fenralin.Logging.Log.Add(String.Format("ModBusDeviceSForm->FillStateEventTable WARNING не найдено устройства с адресом {0}", ZBUS.ZBUSBase.GetAddressString(row.event_device_address)));
                                //это для кодов <10 - адаптеры
                                row.isadapter = true;
                                row.event_device_address = 0;
                                row.address_A1 = 0;
                                row.address_A0 = 0;
                                StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxAdapter].Value =
                                    ZBUS.ZBUSBase.GetAddressString(fulladr) + ": : " + ZBUS.ZBUSBase.GetTypeAStringByCodeP(ZBUS.DEVICES.MODBUS_ADAPTER_RW);
                                StateEventsDataGridView.Rows[StateEventsDataGridView.RowCount - 1].Cells[indxZon].Value = "Не задано";
                            }
                        }
                    }
                }


            }
            return Number;
        }

        /// <summary>
        /// Finds this device's row with newNumber or creates one, then writes offset, Number and
        /// key fields. Only a new row gets the default binding (no device, NO_NOTICES, empty
        /// comment, no zone) and is added to the table. An existing row keeps its binding and
        /// event. Returns the row either way.
        /// </summary>
        private CfgDataSet.modbus_state_eventRow AddNewRecordInStateModbus(UInt64 newAddress, long newNumber)
        {
            PelreVikMain.AddUserLogEntry("AddNewRecordInStateModbus: Добавление нового регистра в таблицу состояния устройства ModBus - адрес " +
                      DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port + " номер строки " + newNumber.ToString() + "смещение " + newAddress.ToString());
            bool flAdd = false;
            string filter = String.Format("modbus_device_address = {0}   AND adapter_address ={1}  AND port = '{2}'  AND Number = {3} ",
               DeviceAddress, fulladr, Port, newNumber);
            CfgDataSet.modbus_state_eventRow[] rows = (CfgDataSet.modbus_state_eventRow[])DeviceData.modbus_state_event.Select(filter, "address ASC");
            CfgDataSet.modbus_state_eventRow tr;
            // A matching Number means the row already exists; it is moved to the new offset
            // instead of being duplicated.
            if (rows == null || rows.Length == 0)
            {
                tr = DeviceData.modbus_state_event.Newmodbus_state_eventRow();
                flAdd = true;
            }
            else
                tr = rows[0];
            tr.address = newAddress;
            tr.Number = (UInt32)newNumber;
            tr.modbus_device_address = (Byte)DeviceAddress;
            tr.adapter_address = fulladr;
            tr.port = Port;
            if (flAdd)
            {
                tr.event_device_address = 0;
                tr.isadapter = false;
                tr.event_type = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES);
                tr.Param = "";
                // Narrowed to byte, so only the low 8 bits of up_adapter_address are stored.
                tr.up_adapter_address = (byte)up_adapter_address;
                tr.zone_number = (short)0;
                tr.zone_type = (short)0;
                tr.address_A0 = 0;
                tr.address_A1 = 0;
                
                DeviceData.modbus_state_event.Addmodbus_state_eventRow(tr);
                PelreVikMain.AddUserLogEntry(" --добавили--");

            }
            else
                PelreVikMain.AddUserLogEntry(" --редактировали--");
            return tr;
        }
       

        /// <summary>
        /// Disables adding once the grid holds as many rows as the limit left after the other
        /// port's share. Delete and clear are enabled whenever the grid has rows.
        /// </summary>
        private void EditStateEventsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (StateEventsDataGridView.RowCount >= (ZBUS.ZBUSBase.MaxStateAdressString - MaxStateAdressStringOther))
                    AddStateEventStripMenuItem.Enabled = false;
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
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Adds one blank row after the selected row's offset, copying that row's binding, or at
        /// offset 0 when there is no usable selection. At least one event must be in the combo, so
        /// boards other than the panels get no rows here.
        /// </summary>
        private void AddStateEventStripMenuItem_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Добавление новой записи  в таблицу состояния устройства ModBus - адрес " +
                DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
            if (StateEventsColumn == null || StateEventsColumn.Items == null || StateEventsColumn.Items.Count==0)
            {
                MessageBox.Show("В системе не задано ни одного события. Регистры добавляться не будут", "Ошибка",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // CellClick and CellValueChanged are detached while the row is filled, so its cell
            // writes are not taken as user edits; they are attached again after the try.
            StateEventsDataGridView.CellClick -= StateEventsDataGridView_CellClick;
            StateEventsDataGridView.CellValueChanged -= StateEventsDataGridView_CellValueChanged;
            try
            {
                // адрес предыдущей записи
                int rowss = -1;
                int regNumb = -1;
                CfgDataSet.modbus_state_eventRow pred_row = null;
                try
                {
                    // Any failure here, such as no selected cell, leaves pred_row null.
                    rowss = StateEventsDataGridView.SelectedCells[0].RowIndex;
                    regNumb = int.Parse(StateEventsDataGridView.Rows[rowss].Cells[0].Value.ToString());
                    if (regNumb >= 0)
                        pred_row = DeviceData.modbus_state_event.FindBymodbus_device_addressadapter_addressportNumber(
                            (byte)DeviceAddress, fulladr, Port, (UInt32)regNumb);
                    if (pred_row != null)
                        PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm: Будем добавлять со смещением после запись {0} {1} {2}",
                            rowss, regNumb, pred_row.address));
                }
                catch (Exception)
                {
                }

                AddEmptyOrString(true, null, pred_row);
                // Commits pending changes of the whole modbus_state_event table, including
                // deletions made earlier through DeleteStateEventStripMenuItem_Click.
                DeviceData.modbus_state_event.AcceptChanges();
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
            StateEventsDataGridView.CellClick += StateEventsDataGridView_CellClick;
            StateEventsDataGridView.CellValueChanged += StateEventsDataGridView_CellValueChanged;
            // With the handler attached again, this text also writes numInReg.Count × 16 into
            // state_numreg_table through StateNumRegTextBox_TextChanged.
            StateNumRegTextBox.Text = (numInReg.Count * 16).ToString();
            PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Добавлен регистр с номером " +((StateEventsDataGridView.RowCount / 16)).ToString()+ " в таблицу состояния");
        }

        /// <summary>
        /// After confirmation, deletes the selected rows from the grid and the DataSet. Their
        /// Numbers return to the pool and their bits are taken out of numInReg.
        /// </summary>
        private void DeleteStateEventStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (StateEventsDataGridView.RowCount == 0 || StateEventsDataGridView.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Запись не выбрана", "Предупреждение",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show(String.Format("Удалить выбранные записи ?"),
                        "Подтверждение", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) != DialogResult.OK)
                    return;

                List<DataGridViewRow> lrws = new List<DataGridViewRow>();
                List<UInt32> lrwsNumber = new List<UInt32>();
                List<CfgDataSet.modbus_state_eventRow> ds_rws = new List<CfgDataSet.modbus_state_eventRow>();
                int indx = 0;
                // With FullRowSelect, every cell of a selected row is in SelectedCells, so rows
                // are collected once each by Number. lrws, ds_rws and lrwsNumber stay aligned by
                // index.
                for (int i = 0; i < StateEventsDataGridView.SelectedCells.Count; i++)
                {
                    indx = StateEventsDataGridView.SelectedCells[i].RowIndex;
                    UInt32 Numbr = UInt32.Parse(StateEventsDataGridView.Rows[indx].Cells[0].Value.ToString());
                    // ячейки одной строки - строку берем один раз
                    if (lrwsNumber.Contains(Numbr)) continue;
                    PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm: Будем удалять запись {0} {1}", indx,Numbr));
                    CfgDataSet.modbus_state_eventRow Row_delete = DeviceData.modbus_state_event.FindBymodbus_device_addressadapter_addressportNumber(
                        (byte)DeviceAddress, fulladr, Port, Numbr);
                    lrws.Add(StateEventsDataGridView.Rows[indx]);
                    ds_rws.Add(Row_delete);
                    lrwsNumber.Add(Numbr);
                }
                UInt64 adrDelete = 0;

                // Walks backwards through the collected rows. A Number whose DataSet row was not
                // found is only logged and its grid row stays.
                for (int i = lrwsNumber.Count - 1; i >= 0; i--)
                {
                    if (ds_rws[i] != null)
                    {
                        // The offset is read before Delete(), because a deleted DataRow no longer
                        // exposes its current values.
                        adrDelete = ds_rws[i].address;
                        PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm: Удаление записи номером {0} смещение {1} из таблицы состояния устройства ModBus - адрес {2}  адаптер {3} порт {4} ",
                           lrwsNumber[i], adrDelete, (byte)DeviceAddress, AdapterAddress.ToString(), Port));
                        ds_rws[i].Delete();
                        DelOneNewRegistr((long)adrDelete);
                        AddOneFindNumber(lrwsNumber[i]);
                        StateEventsDataGridView.Rows.Remove(lrws[i]);
                        PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Удален регистр с номером " + ((StateEventsDataGridView.RowCount + 16) / 16).ToString() + " из таблицы состояния");
                    }
                    else PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm: Запись для удаления не найдена {0} {1}", indx, lrwsNumber[i]));
                }
                StateEventsDataGridView.Update();
                // Refreshes the register count, which the attached TextChanged handler stores in
                // state_numreg_table.
                StateNumRegTextBox.Text = (numInReg.Count * 16).ToString();
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }


        /// <summary>
        /// Keeps the selected rows and their offsets but resets event, binding, zone and comment in
        /// the DataSet and the grid. ClearEmptyRow later removes these rows unless a new event is
        /// chosen.
        /// </summary>
        private void ClearEventStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (StateEventsDataGridView.RowCount == 0 || StateEventsDataGridView.SelectedCells.Count == 0)
                {
                    MessageBox.Show("Запись не выбрана", "Предупреждение",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show(String.Format("Очистить выбранные записи ?"),
                        "Подтверждение", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question) != DialogResult.OK)
                    return;
                for (int i = 0; i < StateEventsDataGridView.SelectedCells.Count; i++)
                {
                    PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Очистка события в регистре таблицы состояния устройства ModBus - адрес " +
                        DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
                    int indx = StateEventsDataGridView.SelectedCells[i].RowIndex;
                    UInt32 _Number = UInt32.Parse(StateEventsDataGridView.Rows[indx].Cells[0].Value.ToString());
                    PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm: Будем удалять запись {0} {1}", indx, _Number));
                    CfgDataSet.modbus_state_eventRow Row_delete = DeviceData.modbus_state_event.FindBymodbus_device_addressadapter_addressportNumber(
                    (byte)DeviceAddress, fulladr, Port, _Number);
                    if (Row_delete != null)
                    {
                        // CellValueChanged is detached while the cells are rewritten, so setting
                        // the event cell does not write event_type a second time.
                        StateEventsDataGridView.CellValueChanged -= StateEventsDataGridView_CellValueChanged;
                        Row_delete.event_type = ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES);
                        Row_delete.event_device_address = 0;
                        Row_delete.address_A0 = 0;
                        Row_delete.address_A1 = 0;
                        Row_delete.isadapter = false;
                        Row_delete.zone_number = 0;
                        Row_delete.Param = "";
                        Row_delete.zone_type = 0;
                        int indAdr = 5;
                        int indZon = 7;
                        int indst = 8;
                        int indxCom = 9;
                        StateEventsDataGridView.Rows[StateEventsDataGridView.SelectedCells[i].RowIndex].Cells[indZon].Value = "Не задано";
                        StateEventsDataGridView.Rows[StateEventsDataGridView.SelectedCells[i].RowIndex].Cells[indAdr].Value =
                            "Не задано";
                        StateEventsDataGridView.Rows[StateEventsDataGridView.SelectedCells[i].RowIndex].Cells[indst].Value =
                            ZBUS.ZBUSBase.GetNoticeStringByCode(ZBUS.NOTICES.NO_NOTICES);
                        StateEventsDataGridView.Rows[StateEventsDataGridView.SelectedCells[i].RowIndex].Cells[indxCom].Value = "";
                        StateEventsDataGridView.CellValueChanged += StateEventsDataGridView_CellValueChanged;
                        PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Удалено смещение с номером " +
                            (StateEventsDataGridView.SelectedCells[i].RowIndex + 1).ToString() +
                            " из таблицы состояния");

                    }
                }
                       
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Writes grid edits back to the DataSet row found by the Number in cell 0. Columns 2 and 3
        /// change the register or bit of the offset, column 8 the event type, and other columns are
        /// ignored. InitializeComponent also wires this handler to CellContentClick, so button
        /// clicks reach it and fall into the default case.
        /// </summary>
        private void StateEventsDataGridView_CellValueChanged(object sender,
            DataGridViewCellEventArgs e)
        {
            try
            {
                // An empty grid also drops any device-tree dialog reference.
                if (StateEventsDataGridView.RowCount == 0)
                {
                    dtf = null;
                    return;
                }
                PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm.StateEventsDataGridView_CellValueChanged: R {0} C {1} V {2}", e.RowIndex, e.ColumnIndex,
                    e.RowIndex >= 0 && e.ColumnIndex >= 0 ? StateEventsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value : ""));
                PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Изменение параметра для события таблицы состояния устройства ModBus - адрес " +
                    DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
                try
                {
                   
                    // Cell 0 holds the row Number, the key tying a grid row to its DataSet row;
                    // the grid row index is not used for that, since sorting reorders rows.
                    UInt32 _Number = UInt32.Parse(StateEventsDataGridView.Rows[e.RowIndex].Cells[0].Value.ToString());
                    CfgDataSet.modbus_state_eventRow Row_mod = DeviceData.modbus_state_event.FindBymodbus_device_addressadapter_addressportNumber(
                    (byte)DeviceAddress, fulladr, Port, _Number);
                    
                    switch (e.ColumnIndex)
                    {
                        case 2:
                        case 3 :
                            // Current register and bit from the stored offset: offset 52, for
                            // example, gives register 3, bit 4.
                            int res_old = (int)Row_mod.address / 16;
                            int dit_old = (int)Row_mod.address % 16;

                            int res_int = res_old;
                            int dit_int = dit_old;
                            bool vozv = false;
                            if (e.ColumnIndex == 2)
                            {
                                try
                                {
                                    res_int = int.Parse(StateEventsDataGridView.Rows[e.RowIndex].Cells[2].Value.ToString());
                                }
                                catch (Exception ex)
                                {
                                    vozv = true;
                                    PelreVikMain.AddException(ex);
                                    PelreVikMain.AddUserLogEntry(String.Format(" reg не целое: {0}", StateEventsDataGridView.Rows[e.RowIndex].Cells[2].Value));
                                }
                                // Registers run 0..62, the same top as the 1007 limit in
                                // FindNewNumberReg. Bad or out-of-range input falls back to the
                                // old register, and vozv forces the cells to be rewritten from the
                                // stored offset.
                                if (res_int < 0 || res_int > (62))
                                {
                                    PelreVikMain.AddUserLogEntry(String.Format(" reg вне диапазона: {0} {1}", StateEventsDataGridView.Rows[e.RowIndex].Cells[2].Value,res_int));
                                    res_int = res_old;
                                    vozv = true;
                                }
                              }
                            else
                            {                                
                                try
                                {
                                    dit_int = int.Parse(StateEventsDataGridView.Rows[e.RowIndex].Cells[3].Value.ToString());
                                }
                                catch (Exception ex)
                                {
                                    vozv = true;
                                    PelreVikMain.AddException(ex);
                                    PelreVikMain.AddUserLogEntry(String.Format(" off не целое: {0}", StateEventsDataGridView.Rows[e.RowIndex].Cells[3].Value));
                                }
                                // Bits run 0..15; anything else falls back to the old bit in the
                                // same way.
                                if (dit_int < 0 || dit_int > (15))
                                {
                                    PelreVikMain.AddUserLogEntry(String.Format(" off вне диапазона: {0} {1}", StateEventsDataGridView.Rows[e.RowIndex].Cells[3].Value, dit_int));
                                    dit_int = dit_old;
                                    vozv = true;
                                }
                            }
                            // Writing cells 2 and 3 here raises this handler again for those
                            // cells. By then the offset is already updated, so that pass compares
                            // against the new values.
                            if (res_old != res_int || dit_old != dit_int || vozv) 
                            {
                                // The address is register × 16 + bit. For example, register 3, bit
                                // 4 gives 52. numInReg moves the row's count to the new
                                // register.
                                DelOneNewRegistr((long)Row_mod.address);
                                Row_mod.address = ((UInt64)(res_int) * 16UL) + (UInt64)(dit_int);
                                AddOneNewRegistr(Row_mod.address);
                                StateEventsDataGridView.Rows[e.RowIndex].Cells[1].ReadOnly = false;
                                StateEventsDataGridView.Rows[e.RowIndex].Cells[1].Value = ZBUS.StaticFunction.FormStringAddressMOne(Row_mod.address);
                                if (res_old != res_int || vozv)
                                    StateEventsDataGridView.Rows[e.RowIndex].Cells[2].Value = ZBUS.StaticFunction.FormStringAddressMOneReg(Row_mod.address);
                                if (dit_old != dit_int || vozv)
                                    StateEventsDataGridView.Rows[e.RowIndex].Cells[3].Value = ZBUS.StaticFunction.FormStringAddressMOneOff(Row_mod.address);
                                StateEventsDataGridView.Rows[e.RowIndex].Cells[1].ReadOnly = true;
                                PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm (_CellValueChanged {6}): Изменение смещения old [{0} {1}] new [{2} {3}] address {4:x} {5}", res_old,
                                 dit_old, res_int, dit_int, Row_mod.address, Row_mod.address, e.ColumnIndex));
                            }
                            break;
                        
                        // The combo text is stored as event_type; choosing the NO_NOTICES entry
                        // marks the row for removal by ClearEmptyRow.
                        case 8:
                            // Тип события
                            if (Row_mod != null)
                            {
                                Row_mod.event_type = StateEventsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                                PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Изменен тип события на '"
                                    + Row_mod.event_type + "' для события с номером " + Row_mod.address.ToString() +
                                    " таблицы состояния устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);
                            }
                            break;

                        default:
                            break;
                    }
                }
                catch (Exception exp)
                {
                    PelreVikMain.AddException(exp);
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }
         /// <summary>
         /// Copies the binding picked in the device-tree dialog into rows. The label in cell 5 is
         /// split on ':', and with fewer than three parts the row is unbound. A type part naming
         /// MODBUS_ADAPTER_RW binds the row to this adapter. Otherwise device, A1, A0 and zone come
         /// from dtf.currNode. With rows null, the target is only logged.
         /// </summary>
         public void ChangeDeviceAddressEvent(CfgDataSet.modbus_state_eventRow rows,
           int ind_Row, int Number)
        {
            string[] strings = null;
            int indAdr = 5;
            if (StateEventsDataGridView.Rows[ind_Row].Cells[indAdr].Value != null && 
                StateEventsDataGridView.Rows[ind_Row].Cells[indAdr].Value.ToString().CompareTo("Не задано") != 0)
                strings =
                    StateEventsDataGridView.Rows[ind_Row].Cells[indAdr].Value.ToString().Split(":".ToCharArray());

            // Only event_device_address is cleared; A1, A0 and zone keep their previous values.
            if ((strings == null || strings.Length < 3) && rows != null)
            {
                rows.event_device_address = 0;
                dtf = null;
            }
            else
            {
                if (rows != null)
                {
                    if (ZBUS.ZBUSBase.GetCodeByTypeStringP(strings[2].TrimStart()) == ZBUS.DEVICES.MODBUS_ADAPTER_RW)
                    {
                        // свой адаптер
                        rows.isadapter = true;
                        rows.event_device_address = fulladr;
                    }
                    else
                    {
                        rows.isadapter = false;
                        // Nothing changes when no node with a nonzero address was chosen.
                        if (dtf != null && dtf.currNode != null && dtf.currNode.Devadr != 0)
                        {
                            PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm: StateEventsDataGridView_CellValueChanged->пытаемся менять привязку адреса с {0:x} на {1:x}", rows.event_device_address, dtf.currNode.Devadr));
                            rows.event_device_address = dtf.currNode.Devadr;
                            // A negative curr_ind_zon means no zone was picked, which clears the
                            // zone.
                            if (dtf.curr_ind_zon >= 0)
                            {
                                rows.zone_type = (short)dtf.currNode.GetZoneType(dtf.curr_ind_zon );
                                rows.zone_number = (short)dtf.currNode.GetZoneNumber(dtf.curr_ind_zon);
                            }
                            else
                            {
                                rows.zone_type = 0;
                                rows.zone_number = 0;
                            }
                            rows.address_A1 = dtf.currNode.AdrA1;
                            rows.address_A0 = dtf.currNode.AdrA0;
                        }
                        else
                        {
                            Fenralin.Logging.Log.Add("StateEventsDataGridView_CellValueChanged->не сохранен выбор, либо изменений не было");
                        }
                    }
                    PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm: Изменена привязка события к устройству с адресом '{0:x}' для события с номером {1} " +
                        " таблицы состояния устройства ModBus - адрес {2}  адаптер {3} {4}", rows.event_device_address, rows.address, DeviceAddress, AdapterAddress, Port));
                }
                else
                {
                    // The address is derived only for the log entry.
                    UInt64 address = 0;
                    if (ZBUS.ZBUSBase.GetCodeByTypeStringP(strings[2].TrimStart()) == ZBUS.DEVICES.MODBUS_ADAPTER_RW)
                        address = fulladr;
                    else
                        address = ZBUS.ZBUSBase.GetAddressValue(strings[1]);
                    PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceForm: Хотели добавить привязка события для {0} {1} {2} {3} к устройству с адресом {4} ", (byte)DeviceAddress, fulladr, Port, (UInt32)Number, address));
                  
                }
            }
        }

        private void StateEventsDataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void StateEventsDataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary>
        /// Opens a dialog from the two '...' button columns: DeviceTreeForm for the bound device
        /// and zone, and ChangeAdressOffset for the register and bit. Other columns return at once.
        /// </summary>
        private void StateEventsDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
             try  
           {
               try
               {
                   int codDev = 4;
                   int codZone = 6;
                   // codDev (4) opens the offset dialog and codZone (6) the device dialog.
                   if (e.ColumnIndex != codDev && e.ColumnIndex != codZone) return;
                   UInt32 _Number = UInt32.Parse(StateEventsDataGridView.Rows[e.RowIndex].Cells[0].Value.ToString());
                       CfgDataSet.modbus_state_eventRow Row_clik =
                           bd_data.modbus_state_event.FindBymodbus_device_addressadapter_addressportNumber((byte)DeviceAddress,
                               fulladr, Port, _Number);
                   // привязка событий 
                   if (e.ColumnIndex == codZone)
                   {
                       PelreVikMain.AddUserLogEntry("ModBusDeviceSForm (_CellClick 4): Изменение привязки к устройству для события с номером " + (e.RowIndex + 1).ToString() +
                          " таблицы состояния устройства ModBus - адрес " + DeviceAddress.ToString() + ", адаптер " + AdapterAddress.ToString() + ", " + Port);

                       string[] strings_1 = null;
                       int indAdr = 5;
                       int indZon = 7;
                       // The current labels are parsed to preselect the dialog: the device label
                       // is split on ':' and the zone label on spaces, so 'Зона 5 (…) …' yields 5
                       // at index 1.
                       if (StateEventsDataGridView.Rows[e.RowIndex].Cells[indAdr].Value != null && 
                           StateEventsDataGridView.Rows[e.RowIndex].Cells[indAdr].Value.ToString().CompareTo("Не задано") != 0)
                           strings_1 = StateEventsDataGridView.Rows[e.RowIndex].Cells[indAdr].Value.ToString().Split(
                               ":".ToCharArray());  
                       string [] strings_2 = null;
                       if (StateEventsDataGridView.Rows[e.RowIndex].Cells[indZon].Value != null && 
                           StateEventsDataGridView.Rows[e.RowIndex].Cells[indZon].Value.ToString().CompareTo("Не задано") != 0)
                          strings_2 =  StateEventsDataGridView.Rows[e.RowIndex].Cells[indZon].Value.ToString().Split(
                              " ".ToCharArray());
                       
                       if (dtf == null)
                       {
                           // The dialog works on a Copy() of the DataSet, so nothing it does
                           // touches bd_data; only the selection is brought back.
                           dtf = new DeviceTreeForm(1);
                           dtf.ds = (CfgDataSet)DeviceData.Copy();
                           dtf.sel_adapter = false;
                           if (strings_1 == null || strings_1[0].Length == 0 || Row_clik == null)
                           {
                               dtf.sel_address = "";
                               dtf.sel_dev_address = 0;
                           }
                           else
                           {
                               // An adapter-bound row preselects fulladr; a device-bound row
                               // preselects the address parsed from the label's second part.
                               if (Row_clik.isadapter)
                               {
                                   dtf.sel_address = ZBUS.ZBUSBase.GetAddressString(fulladr);
                                   dtf.sel_dev_address = fulladr;
                                   dtf.sel_adapter = true;
                               }
                               else
                               {
                                   if (strings_1.Length < 2)
                                   {
                                       dtf.sel_address = "";
                                       dtf.sel_dev_address = 0;
                                   }
                                   else
                                   {
                                       dtf.sel_address = Row_clik.up_adapter_address + ": " +
                                      ZBUS.ZBUSBase.GetAddressValue(strings_1[1]);

                                       dtf.sel_dev_address = ZBUS.ZBUSBase.GetAddressValue(strings_1[1]);
                                   }
                               }
                           }
                           if (strings_2 == null||strings_2.Length<2 || strings_2[1].Length == 0)
                               dtf.num_sel_zon = 0;
                           else
                               dtf.num_sel_zon = ushort.Parse(strings_2[1]);
                           dtf.AdapterAddress = Row_clik.up_adapter_address;

                           dtf.currNewnode = CurrNewNode;
                           // On cancel, the adapter flag is cleared when the dialog had no device
                           // selected, and the binding is otherwise kept.
                           if (dtf.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                           {
                               if (dtf.sel_dev_address == 0) Row_clik.isadapter = false;
                               dtf = null;
                               PelreVikMain.AddUserLogEntry("ModBusDeviceSForm (_CellClick 4): Отказ от изменения привязки к устройству для события таблицы состояния устройства ModBus");
                               return;
                           }
                           else
                           {
                               if (dtf.sel_adapter)
                                   Row_clik.isadapter = true;
                               else Row_clik.isadapter = false;

                               // The chosen node, or the dialog's new node, is remembered and
                               // handed back as currNewnode the next time.
                               CurrNewNode = (dtf.currNode != null ) ? dtf.currNode : dtf.currNewnode;
                               PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm:  изменения привязки к устройству для события таблицы состояния устройства ModBus"));
                               // The grid labels are set first, because ChangeDeviceAddressEvent
                               // reads cell 5 back to decide between adapter, device and unbound.
                               StateEventsDataGridView.Rows[e.RowIndex].Cells[indZon].Value = dtf.sel_zone_number;
                               if (dtf.sel_dev_address == 0)
                                    StateEventsDataGridView.Rows[e.RowIndex].Cells[indAdr].Value = "Не задано";
                               else
                                   StateEventsDataGridView.Rows[e.RowIndex].Cells[indAdr].Value = dtf.sel_label;

                               ChangeDeviceAddressEvent(Row_clik, e.RowIndex, (int)_Number);
                               PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: Изменена привязка к устройству для события таблицы состояния устройства ModBus");
                           }
                       }
                   }
                   // Изменение смещения
                   if (e.ColumnIndex == codDev)
                   {
                       // Returns while an offset dialog from this handler is still open.
                       if (dtf2 != null) return;
                       int res_old = (int)Row_clik.address/16;
                       int dit_old = (int)Row_clik.address%16;
                       dtf2 = new Common_forms.ChangeAdressOffset(res_old, dit_old, (int)_Number);
                       dtf2.StartPosition = FormStartPosition.CenterScreen;
                       if (dtf2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                       {
                           DelOneNewRegistr((long)Row_clik.address);
                           // The register count moves with the row: the old offset comes out of
                           // numInReg and the new one goes in.
                           Row_clik.address = ((UInt64)(dtf2.reg ) * 16UL) + (UInt64)(dtf2.offset);
                           AddOneNewRegistr(Row_clik.address);
                           StateEventsDataGridView.Rows[e.RowIndex].Cells[1].ReadOnly = false;
                           StateEventsDataGridView.Rows[e.RowIndex].Cells[1].Value = ZBUS.StaticFunction.FormStringAddressMOne(Row_clik.address);
                           StateEventsDataGridView.Rows[e.RowIndex].Cells[2].Value = ZBUS.StaticFunction.FormStringAddressMOneReg(Row_clik.address);
                           StateEventsDataGridView.Rows[e.RowIndex].Cells[3].Value = ZBUS.StaticFunction.FormStringAddressMOneOff(Row_clik.address);
                           StateEventsDataGridView.Rows[e.RowIndex].Cells[1].ReadOnly = true;

                           PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm (_CellClick 2): Изменение смещения {0} {1} address {2:x} {3}",
                               dtf2.reg,
                           dtf2.offset, Row_clik.address, Row_clik.address));
                           dtf2 = null;
                       }
                       else PelreVikMain.AddUserLogEntry(String.Format("ModBusDeviceSForm (_CellClick 2): Отказ от изменение смещения "));
                   }
               }
               catch (Exception exp)
               {
                   PelreVikMain.AddException(exp);
                   dtf = null;
               }
           }
             finally {  
                 // Both references are cleared on every exit, which lets the next click open a
                 // dialog again.
                 dtf = null; 
                 dtf2 = null; }
             
        }

        private void StateEventsDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

       
        private void StateEventsDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Opens the bulk dialog for binding many devices and events at once. The highest register
        /// in use is passed as a start; numInReg keys are sorted ascending, so it is the last key,
        /// or 1 when there is none. The dialog also gets a DataSet copy, the current row count and
        /// the other port's share, so it can apply the same limit.
        /// </summary>
        private void AddAllEventAdr_Click(object sender, EventArgs e)
        {
            PelreVik.Common_forms.AddAllSelectRecordForm dlg = null;

            UInt64 last_register = 1;
            if (numInReg != null && numInReg.Count > 0)
                last_register = (UInt64)numInReg.Keys[numInReg.Count - 1];
            // последный заполненый регистр в таблице ОБЩЕГО  ввода

            dlg = new Common_forms.AddAllSelectRecordForm(DeviceAddress, up_adapter_address,
                Port, BoardType, last_register,Zone_all);
            dlg.MaxStateAdressStringOther = this.MaxStateAdressStringOther;
            dlg.kolNotEmptyInParent = StateEventsDataGridView.RowCount;
            dlg.ds = (CfgDataSet)DeviceData.Copy();
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                PelreVikMain.AddUserLogEntry("ModBusDeviceSForm : Отказ от добавления привязок по кнопке Обобщенного ввода");
            }
            else
            {
                AddAllSelectedEventDevice(dlg.address, dlg.eventLst, dlg.deviceLst);
                PelreVikMain.AddUserLogEntry("ModBusDeviceSForm: добавления привязок по кнопке Обобщенного ввода");
            }
        }
        /// <summary>
        /// Creates one row for each device and event pair, all at the same offset address, and
        /// shows it in the grid. Each row gets a new Number, its count in numInReg, the device
        /// binding and the event. Example: 3 devices and 2 events give 6 rows. Adding stops when
        /// the limit check fails or the pool is empty, and a message then reports the table as
        /// full. An empty list adds nothing.
        /// </summary>
        public void AddAllSelectedEventDevice(UInt64 address, List<int> eventLst, List<PelreVik.Common_forms.OpisDevice> deviceLst)
        {

            int addrLast = 0;
            long number_current = 0;
            bool flag = true;// true устройства заканчились (если false - то заполнили)
            CfgDataSet.modbus_state_eventRow rows = null;
            if (deviceLst.Count > 0 && eventLst.Count > 0)
            {
                foreach (PelreVik.Common_forms.OpisDevice device in deviceLst)
                {
                    for (int i = 0; i < eventLst.Count; i++)
                    {
                        // The check adds addrLast, the rows added so far in this call, to the
                        // grid's current row count.
                        if (addrLast + StateEventsDataGridView.RowCount < (ZBUS.ZBUSBase.MaxStateAdressString - this.MaxStateAdressStringOther))
                        {
                            number_current = FindNewNumber();
                            if (number_current != -1)
                            {

                                // AddNewRecordInStateModbus creates the row with default binding
                                // fields, and the fields are then overwritten from the chosen
                                // device and event. Each row is counted in numInReg here.
                                rows = AddNewRecordInStateModbus(address, number_current);
                                AddOneNewRegistr(address);
                                rows.event_device_address = device.Devadr;
                                rows.isadapter = device.Isadapter;
                                rows.event_type = ZBUS.ZBUSBase.GetNoticeStringByCode((ZBUS.NOTICES)eventLst[i]);
                                rows.address_A0 = device.AdrA0;
                                rows.address_A1 = device.AdrA1;
                                // false shows the row as stored, using the Number and offset
                                // already written into it.
                                this.AddEmptyOrString(false, rows, null);
                                addrLast++;
                            }
                            else
                            {
                                flag = false;
                                break;
                            }
                        }
                        else
                        {
                            flag = false;
                            break;
                        }
                    }
                    // A false flag ends both loops at once.
                    if (!flag)
                    {
                        break;

                    }
                }
                if (!flag)
                {
                    PelreVikMain.AddUserLogEntry(String.Format(
                        "ModBusDeviceSForm.AddAllSelectedEventDevice: не полное добавление привязок по кнопке Обобщенного ввода хотели {0} добавлено {1}",
                        deviceLst.Count * eventLst.Count, addrLast + 1));
                    MessageBox.Show("Добавление всех невозможно (число имеющихся записей максимально)", "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
                PelreVikMain.AddUserLogEntry(String.Format(
                          "ModBusDeviceSForm.AddAllSelectedEventDevice: нет  добавления один из списков пустой"));
        }

        private void PropTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Custom sorting for the grid; e.Handled is set so these results replace the default text
        /// comparison. 'N' compares Numbers numerically. 'Offset' compares offsets, then event
        /// text, then device order, and 'tDeviceColumn' uses device order, then event text, then
        /// offset. 'StateEventsColumn' compares text, and any other column counts as equal.
        /// </summary>
        private void StateEventsDataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            switch (e.Column.Name)
            {
                // Compared numerically, so 10 sorts after 9 rather than after 1.
                case "N":
                    {
                        // сравнить Numbers регистров таблицы состояния
                        if (Int32.Parse(e.CellValue1.ToString()) < Int32.Parse(e.CellValue2.ToString()))
                            e.SortResult = -1;
                        else if (Int32.Parse(e.CellValue1.ToString()) > Int32.Parse(e.CellValue2.ToString()))
                            e.SortResult = 1;
                        else e.SortResult = 0;
                        break;
                    }
                case  "Offset":
                case "tDeviceColumn":
                    {
                        // сравнить адреса регистров таблицы состояния
                        UInt32 Numb1 = UInt32.Parse(StateEventsDataGridView.Rows[e.RowIndex1].Cells["N"].Value.ToString());
                        CfgDataSet.modbus_state_eventRow Row1_clik =
                           bd_data.modbus_state_event.FindBymodbus_device_addressadapter_addressportNumber((byte)DeviceAddress,
                               fulladr, Port, Numb1);

                        UInt32 Numb2 = UInt32.Parse(StateEventsDataGridView.Rows[e.RowIndex2].Cells["N"].Value.ToString());
                        CfgDataSet.modbus_state_eventRow Row2_clik =
                           bd_data.modbus_state_event.FindBymodbus_device_addressadapter_addressportNumber((byte)DeviceAddress,
                               fulladr, Port, Numb2);
                        // Both DataSet rows are found by the Number in cell N; if either is
                        // missing, the rows count as equal.
                        if (Row1_clik == null || Row2_clik == null) { e.SortResult = 0; break; }
                        if (e.Column.Name.CompareTo("Offset") == 0)
                        {
                            if (Row1_clik.address < Row2_clik.address) e.SortResult = -1;
                            else if (Row1_clik.address > Row2_clik.address) e.SortResult = 1;
                            else
                            {

                                e.SortResult = String.Compare(StateEventsDataGridView.Rows[e.RowIndex1].Cells["StateEventsColumn"].Value.ToString(),
                                            StateEventsDataGridView.Rows[e.RowIndex2].Cells["StateEventsColumn"].Value.ToString());
                                if (e.SortResult == 0)
                                { e.SortResult = SortDeviceColumn( Row1_clik, Row2_clik);}
                               }
                       }
                        else
                        {
                            e.SortResult = SortDeviceColumn(Row1_clik, Row2_clik);
                            if (e.SortResult == 0)
                            {
                                e.SortResult = String.Compare(StateEventsDataGridView.Rows[e.RowIndex1].Cells["StateEventsColumn"].Value.ToString(),
                                            StateEventsDataGridView.Rows[e.RowIndex2].Cells["StateEventsColumn"].Value.ToString());
                            }
                                    
                           if (e.SortResult == 0)
                                {
                                    if (Row1_clik.address < Row2_clik.address) e.SortResult = -1;
                                    else if (Row1_clik.address > Row2_clik.address) e.SortResult = 1;
                                }
                            
                        }
                        
                        break;
                    }
                case "StateEventsColumn":
                    {
                        e.SortResult = String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
                        break;
                    }
                default:
                    {
                        e.SortResult = 0;

                        break;
                    }

            }
            e.Handled = true;
        }
        /// <summary>
        /// сначало адаптеры - затем устройства
        /// в устройствах сначала сравниваем адреса сперва байты А1\А2
        /// потом  MAPT(один на всех) а если нет то  Адрес устройства
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        private int SortDeviceColumn(CfgDataSet.modbus_state_eventRow obj1, CfgDataSet.modbus_state_eventRow obj2)
        { int ret = 0;
            // Orders adapter-bound rows before device-bound ones. Rows on the same device compare
            // A1, then A0. Different devices compare a key that is the address / 256 when that
            // exceeds 256, otherwise the whole address, then the low byte. Example: 0x20105 and
            // 0x20107 both give 513, so low bytes 5 and 7 put the first ahead.
            if (obj1.isadapter == obj2.isadapter)
            {
                if (obj1.event_device_address == obj2.event_device_address)
                {
                    if (obj1.address_A1 == obj2.address_A1)
                    {
                        if (obj1.address_A0 == obj2.address_A0)
                        {
                            ret = 0;
                        }
                        else if (obj1.address_A0 < obj2.address_A0)
                            ret = -1;
                        else
                            ret = 1;
                    }
                    else if (obj1.address_A1 < obj2.address_A1)
                        ret = -1;
                    else
                        ret = 1;
                 }
                else
                {
                    // Example: address 300 gives 1 here, which is not above 256, so its key is 300
                    // itself and it sorts before a key of 513.
                    int int1 = (int)obj1.event_device_address / 256;
                    int int2 = (int)obj2.event_device_address / 256;

                    int int3 = (int)obj1.event_device_address % 256;
                    int int4 = (int)obj2.event_device_address % 256;
                    int intP1 = int1 > 256 ? int1 : (int)obj1.event_device_address;
                    int intP2 = int2 > 256 ? int2 : (int)obj2.event_device_address;
                    if (intP1 == intP2)
                    {
                        if (int3 < int4)
                            ret = -1;
                        else if (int3 > int4)
                            ret = 1;
                        else
                            ret = 0;

                    }
                    else if (intP1 < intP2)
                        ret = -1;
                    else
                        ret = 1;
                }
            }
            else
            {
                if (obj1.isadapter)
                    ret = -1;
                else
                    ret = 1;
            }
            return ret;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components when disposing is true, then the base form.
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
        /// Designer layout. Besides building the controls, it subscribes the grid, text box and
        /// menu handlers that Load detaches and reattaches. It sets CloseButton's DialogResult to
        /// Cancel while OkButton has none, adds the ten grid columns whose order gives the indexes
        /// 0..9 used in the handlers, and makes StateAddressTextBox read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModBusDeviceSForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.PortToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AddressToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.CommonPanel = new System.Windows.Forms.Panel();
            this.TablesPanel = new System.Windows.Forms.Panel();
            this.AdapterPanel = new System.Windows.Forms.Panel();
            this.PropTabControl = new System.Windows.Forms.TabControl();
            this.StateTableTabPage = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.StateEventsDataGridView = new System.Windows.Forms.DataGridView();
            this.N = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Offset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Reg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Off = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddressChange = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tDeviceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DevDeviceColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ZoneEventDeviceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StateEventsColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.StateEventParamColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditStateEventsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddStateEventStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteStateEventStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.ClearEventStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.StateTableGroupBox = new System.Windows.Forms.GroupBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.StateAddressTextBox = new CynoVio.EditTextKodeByte();
            this.label3 = new System.Windows.Forms.Label();
            this.AddAllEventAdr = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.StateNumRegTextBox = new CynoVio.EditTextKodeByte();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.OkButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.dop_text = new System.Windows.Forms.Label();
            this.SystemImageList = new System.Windows.Forms.ImageList(this.components);
            this.DeviceColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.toolStrip1.SuspendLayout();
            this.CommonPanel.SuspendLayout();
            this.TablesPanel.SuspendLayout();
            this.AdapterPanel.SuspendLayout();
            this.PropTabControl.SuspendLayout();
            this.StateTableTabPage.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StateEventsDataGridView)).BeginInit();
            this.EditStateEventsContextMenuStrip.SuspendLayout();
            this.panel3.SuspendLayout();
            this.StateTableGroupBox.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PortToolStripLabel,
            this.toolStripSeparator1,
            this.AddressToolStripLabel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(937, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // PortToolStripLabel
            // 
            this.PortToolStripLabel.Name = "PortToolStripLabel";
            this.PortToolStripLabel.Size = new System.Drawing.Size(125, 22);
            this.PortToolStripLabel.Text = "Подключение: Порт2";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // AddressToolStripLabel
            // 
            this.AddressToolStripLabel.Name = "AddressToolStripLabel";
            this.AddressToolStripLabel.Size = new System.Drawing.Size(116, 22);
            this.AddressToolStripLabel.Text = "Адрес устройства: 1";
            // 
            // CommonPanel
            // 
            this.CommonPanel.Controls.Add(this.TablesPanel);
            this.CommonPanel.Controls.Add(this.panel5);
            this.CommonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommonPanel.Location = new System.Drawing.Point(0, 25);
            this.CommonPanel.Name = "CommonPanel";
            this.CommonPanel.Size = new System.Drawing.Size(937, 634);
            this.CommonPanel.TabIndex = 9;
            // 
            // TablesPanel
            // 
            this.TablesPanel.Controls.Add(this.AdapterPanel);
            this.TablesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TablesPanel.Location = new System.Drawing.Point(0, 0);
            this.TablesPanel.Name = "TablesPanel";
            this.TablesPanel.Size = new System.Drawing.Size(937, 601);
            this.TablesPanel.TabIndex = 11;
            // 
            // AdapterPanel
            // 
            this.AdapterPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.AdapterPanel.Controls.Add(this.PropTabControl);
            this.AdapterPanel.Controls.Add(this.panel3);
            this.AdapterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AdapterPanel.Location = new System.Drawing.Point(0, 0);
            this.AdapterPanel.Name = "AdapterPanel";
            this.AdapterPanel.Size = new System.Drawing.Size(937, 601);
            this.AdapterPanel.TabIndex = 8;
            // 
            // PropTabControl
            // 
            this.PropTabControl.Controls.Add(this.StateTableTabPage);
            this.PropTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PropTabControl.ItemSize = new System.Drawing.Size(111, 1);
            this.PropTabControl.Location = new System.Drawing.Point(0, 64);
            this.PropTabControl.Name = "PropTabControl";
            this.PropTabControl.SelectedIndex = 0;
            this.PropTabControl.Size = new System.Drawing.Size(933, 533);
            this.PropTabControl.TabIndex = 12;
            this.PropTabControl.SelectedIndexChanged += new System.EventHandler(this.PropTabControl_SelectedIndexChanged);
            // 
            // StateTableTabPage
            // 
            this.StateTableTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.StateTableTabPage.Controls.Add(this.panel6);
            this.StateTableTabPage.Location = new System.Drawing.Point(4, 5);
            this.StateTableTabPage.Name = "StateTableTabPage";
            this.StateTableTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.StateTableTabPage.Size = new System.Drawing.Size(925, 524);
            this.StateTableTabPage.TabIndex = 1;
            this.StateTableTabPage.Text = "Т";
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel6.Controls.Add(this.StateEventsDataGridView);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(919, 518);
            this.panel6.TabIndex = 1;
            // 
            // StateEventsDataGridView
            // 
            this.StateEventsDataGridView.AllowUserToAddRows = false;
            this.StateEventsDataGridView.AllowUserToDeleteRows = false;
            this.StateEventsDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.StateEventsDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.StateEventsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.StateEventsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.StateEventsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.StateEventsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.N,
            this.Offset,
            this.Reg,
            this.Off,
            this.AddressChange,
            this.tDeviceColumn,
            this.DevDeviceColumn,
            this.ZoneEventDeviceColumn,
            this.StateEventsColumn,
            this.StateEventParamColumn});
            this.StateEventsDataGridView.ContextMenuStrip = this.EditStateEventsContextMenuStrip;
            this.StateEventsDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.StateEventsDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.StateEventsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StateEventsDataGridView.EnableHeadersVisualStyles = false;
            this.StateEventsDataGridView.GridColor = System.Drawing.SystemColors.MenuText;
            this.StateEventsDataGridView.Location = new System.Drawing.Point(0, 0);
            this.StateEventsDataGridView.Name = "StateEventsDataGridView";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.StateEventsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.StateEventsDataGridView.RowHeadersVisible = false;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.StateEventsDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.StateEventsDataGridView.RowTemplate.Height = 20;
            this.StateEventsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.StateEventsDataGridView.Size = new System.Drawing.Size(915, 514);
            this.StateEventsDataGridView.TabIndex = 2;
            this.StateEventsDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.StateEventsDataGridView_CellClick);
            this.StateEventsDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.StateEventsDataGridView_CellValueChanged);
            this.StateEventsDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.StateEventsDataGridView_CellEndEdit);
            this.StateEventsDataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.StateEventsDataGridView_CellEnter);
            this.StateEventsDataGridView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.StateEventsDataGridView_CellLeave);
            this.StateEventsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.StateEventsDataGridView_CellValueChanged);
            this.StateEventsDataGridView.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.StateEventsDataGridView_SortCompare);
            // 
            // N
            // 
            this.N.HeaderText = "Номер";
            this.N.Name = "N";
            this.N.ReadOnly = true;
            this.N.Width = 50;
            // 
            // Offset
            // 
            this.Offset.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Offset.FillWeight = 120.603F;
            this.Offset.HeaderText = "Смещение ";
            this.Offset.Name = "Offset";
            this.Offset.Width = 65;
            // 
            // Reg
            // 
            this.Reg.HeaderText = "Рег";
            this.Reg.MaxInputLength = 2;
            this.Reg.Name = "Reg";
            this.Reg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Reg.Width = 35;
            // 
            // Off
            // 
            this.Off.HeaderText = "Бит";
            this.Off.MaxInputLength = 2;
            this.Off.Name = "Off";
            this.Off.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Off.Width = 35;
            // 
            // AddressChange
            // 
            this.AddressChange.HeaderText = "...";
            this.AddressChange.Name = "AddressChange";
            this.AddressChange.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AddressChange.Width = 20;
            // 
            // tDeviceColumn
            // 
            this.tDeviceColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.tDeviceColumn.FillWeight = 120.603F;
            this.tDeviceColumn.HeaderText = "Устройство ";
            this.tDeviceColumn.Name = "tDeviceColumn";
            this.tDeviceColumn.ReadOnly = true;
            this.tDeviceColumn.Width = 200;
            // 
            // DevDeviceColumn
            // 
            this.DevDeviceColumn.HeaderText = "";
            this.DevDeviceColumn.Name = "DevDeviceColumn";
            this.DevDeviceColumn.Text = "...";
            this.DevDeviceColumn.Width = 20;
            // 
            // ZoneEventDeviceColumn
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ZoneEventDeviceColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.ZoneEventDeviceColumn.HeaderText = "Зона";
            this.ZoneEventDeviceColumn.Name = "ZoneEventDeviceColumn";
            this.ZoneEventDeviceColumn.ReadOnly = true;
            this.ZoneEventDeviceColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ZoneEventDeviceColumn.Width = 60;
            // 
            // StateEventsColumn
            // 
            this.StateEventsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.StateEventsColumn.FillWeight = 135.3787F;
            this.StateEventsColumn.HeaderText = "Событие";
            this.StateEventsColumn.Name = "StateEventsColumn";
            this.StateEventsColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.StateEventsColumn.Sorted = true;
            this.StateEventsColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // StateEventParamColumn
            // 
            this.StateEventParamColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.StateEventParamColumn.FillWeight = 120.603F;
            this.StateEventParamColumn.HeaderText = "Примечание";
            this.StateEventParamColumn.Name = "StateEventParamColumn";
            this.StateEventParamColumn.ReadOnly = true;
            this.StateEventParamColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // EditStateEventsContextMenuStrip
            // 
            this.EditStateEventsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddStateEventStripMenuItem,
            this.DeleteStateEventStripMenuItem,
            this.toolStripSeparator5,
            this.ClearEventStripMenuItem});
            this.EditStateEventsContextMenuStrip.Name = "EditItemsContextMenuStrip";
            this.EditStateEventsContextMenuStrip.Size = new System.Drawing.Size(177, 76);
            this.EditStateEventsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.EditStateEventsContextMenuStrip_Opening);
            // 
            // AddStateEventStripMenuItem
            // 
            this.AddStateEventStripMenuItem.Name = "AddStateEventStripMenuItem";
            this.AddStateEventStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.AddStateEventStripMenuItem.Text = "Добавить событие";
            this.AddStateEventStripMenuItem.Click += new System.EventHandler(this.AddStateEventStripMenuItem_Click);
            // 
            // DeleteStateEventStripMenuItem
            // 
            this.DeleteStateEventStripMenuItem.Name = "DeleteStateEventStripMenuItem";
            this.DeleteStateEventStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.DeleteStateEventStripMenuItem.Text = "Удалить событие";
            this.DeleteStateEventStripMenuItem.Click += new System.EventHandler(this.DeleteStateEventStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(173, 6);
            // 
            // ClearEventStripMenuItem
            // 
            this.ClearEventStripMenuItem.Name = "ClearEventStripMenuItem";
            this.ClearEventStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.ClearEventStripMenuItem.Text = "Очистить событие";
            this.ClearEventStripMenuItem.Click += new System.EventHandler(this.ClearEventStripMenuItem_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.StateTableGroupBox);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(933, 64);
            this.panel3.TabIndex = 11;
            // 
            // StateTableGroupBox
            // 
            this.StateTableGroupBox.Controls.Add(this.panel8);
            this.StateTableGroupBox.Location = new System.Drawing.Point(0, 0);
            this.StateTableGroupBox.Name = "StateTableGroupBox";
            this.StateTableGroupBox.Size = new System.Drawing.Size(809, 63);
            this.StateTableGroupBox.TabIndex = 9;
            this.StateTableGroupBox.TabStop = false;
            this.StateTableGroupBox.Text = "Таблица состояния";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.label1);
            this.panel8.Controls.Add(this.StateAddressTextBox);
            this.panel8.Controls.Add(this.label3);
            this.panel8.Controls.Add(this.AddAllEventAdr);
            this.panel8.Controls.Add(this.label2);
            this.panel8.Controls.Add(this.StateNumRegTextBox);
            this.panel8.Location = new System.Drawing.Point(10, 16);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(803, 31);
            this.panel8.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Адрес:";
            // 
            // StateAddressTextBox
            // 
            this.StateAddressTextBox.Location = new System.Drawing.Point(64, 6);
            this.StateAddressTextBox.Name = "StateAddressTextBox";
            this.StateAddressTextBox.ReadOnly = true;
            this.StateAddressTextBox.Size = new System.Drawing.Size(74, 20);
            this.StateAddressTextBox.TabIndex = 4;
            this.StateAddressTextBox.TabStop = false;
            this.StateAddressTextBox.TextChanged += new System.EventHandler(this.StateAddressTextBox_TextChanged);
            this.StateAddressTextBox.Enter += new System.EventHandler(this.StateAddressTextBox_Enter);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(405, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(264, 28);
            this.label3.TabIndex = 8;
            this.label3.Text = "* округлено в большую сторону(+16, если задан хоть 1 бит регистра)";
            // 
            // AddAllEventAdr
            // 
            this.AddAllEventAdr.Location = new System.Drawing.Point(675, 3);
            this.AddAllEventAdr.Name = "AddAllEventAdr";
            this.AddAllEventAdr.Size = new System.Drawing.Size(124, 25);
            this.AddAllEventAdr.TabIndex = 8;
            this.AddAllEventAdr.Text = "Обобщенные сигналы";
            this.AddAllEventAdr.UseVisualStyleBackColor = true;
            this.AddAllEventAdr.Click += new System.EventHandler(this.AddAllEventAdr_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(175, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(138, 28);
            this.label2.TabIndex = 7;
            this.label2.Text = "Количество сконфигури- рованных  регистров:";
            // 
            // StateNumRegTextBox
            // 
            this.StateNumRegTextBox.Location = new System.Drawing.Point(319, 3);
            this.StateNumRegTextBox.Name = "StateNumRegTextBox";
            this.StateNumRegTextBox.Size = new System.Drawing.Size(80, 20);
            this.StateNumRegTextBox.TabIndex = 6;
            this.StateNumRegTextBox.TextChanged += new System.EventHandler(this.StateNumRegTextBox_TextChanged);
            this.StateNumRegTextBox.Enter += new System.EventHandler(this.StateNumRegTextBox_Enter);
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(0, 79);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(816, 18);
            this.panel4.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 601);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(937, 33);
            this.panel5.TabIndex = 10;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.OkButton);
            this.panel7.Controls.Add(this.CloseButton);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(759, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(178, 33);
            this.panel7.TabIndex = 11;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(19, 4);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 11;
            this.OkButton.Text = "ОК";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(100, 4);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 10;
            this.CloseButton.Text = "Отмена";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // dop_text
            // 
            this.dop_text.AutoSize = true;
            this.dop_text.ForeColor = System.Drawing.Color.Black;
            this.dop_text.Location = new System.Drawing.Point(28, 17);
            this.dop_text.Name = "dop_text";
            this.dop_text.Size = new System.Drawing.Size(789, 13);
            this.dop_text.TabIndex = 2;
            this.dop_text.Text = "Определите соотношение: бит (смещение)  состояния устройства сети ModBus, по которому будет сформировано выбранное событие в выбранной зоне";
            this.dop_text.Visible = false;
            // 
            // SystemImageList
            // 
            this.SystemImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SystemImageList.ImageStream")));
            this.SystemImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.SystemImageList.Images.SetKeyName(0, "APPKP.png");
            this.SystemImageList.Images.SetKeyName(1, "ZeusCB.png");
            // 
            // DeviceColumn
            // 
            this.DeviceColumn.HeaderText = "";
            this.DeviceColumn.Name = "DeviceColumn";
            this.DeviceColumn.Text = "...";
            this.DeviceColumn.Width = 20;
            // 
            // ModBusDeviceSForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(937, 659);
            this.Controls.Add(this.CommonPanel);
            this.Controls.Add(this.dop_text);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ModBusDeviceSForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Параметры таблиц устройства ModBus";
            this.Load += new System.EventHandler(this.ModBusDeviceForm_Load);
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
            this.panel3.ResumeLayout(false);
            this.StateTableGroupBox.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel CommonPanel;
        private System.Windows.Forms.ImageList SystemImageList;
        private System.Windows.Forms.ContextMenuStrip EditStateEventsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem AddStateEventStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteStateEventStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem ClearEventStripMenuItem;
        private System.Windows.Forms.Panel TablesPanel;
        private System.Windows.Forms.Panel AdapterPanel;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox StateTableGroupBox;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label2;
        private CynoVio.EditTextKodeByte StateNumRegTextBox;
        private System.Windows.Forms.Label label1;
        private CynoVio.EditTextKodeByte StateAddressTextBox;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolStripLabel AddressToolStripLabel;
        private System.Windows.Forms.ToolStripLabel PortToolStripLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.TabControl PropTabControl;
        private System.Windows.Forms.TabPage StateTableTabPage;
        private System.Windows.Forms.Panel panel6;
        /// <summary>
        /// Handlers address this grid's cells both by index and by the column names N, Offset,
        /// tDeviceColumn and StateEventsColumn, so renaming or reordering its columns changes their
        /// behaviour.
        /// </summary>
        private System.Windows.Forms.DataGridView StateEventsDataGridView;
        private System.Windows.Forms.DataGridViewButtonColumn DeviceColumn;
        private System.Windows.Forms.Label dop_text;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button AddAllEventAdr;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn StateEventDeviceColumn;
        /// <summary>
        /// N through StateEventParamColumn are added to the grid in this order, which gives them
        /// the indexes 0 to 9.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn N;
        private System.Windows.Forms.DataGridViewTextBoxColumn Offset;
        private System.Windows.Forms.DataGridViewTextBoxColumn Reg;
        private System.Windows.Forms.DataGridViewTextBoxColumn Off;
        private System.Windows.Forms.DataGridViewButtonColumn AddressChange;
        private System.Windows.Forms.DataGridViewTextBoxColumn tDeviceColumn;
        private System.Windows.Forms.DataGridViewButtonColumn DevDeviceColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ZoneEventDeviceColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn StateEventsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn StateEventParamColumn;
    }
}
