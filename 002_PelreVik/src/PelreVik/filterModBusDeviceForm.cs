/*
 * Edits one port's ModBus filter rows for a device in the dataset exposed by DeviceData, so
 * callers load fdata and set BoardAddress and Port before showing. On Shown it adds any missing
 * row, switched off, for each zone in zones_f, each event code of the conversion table and each
 * command. It then binds three grids to views limited to address 1, this adapter address and this
 * port. OK commits the grid edits and accepts the changes of the whole dataset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Фильтры ModBus встроенного порта прибора (UART4, порт ZBUSBase.mdf_port5):
    /// зоны (modbus_filter_zone1), коды событий (modbus_filter_cod1) и команды (modbus_filter_command1).
    /// Строки фильтров прибора имеют адрес 1 и адрес адаптера, равный адресу прибора.
    /// </summary>
    public partial class filterModBusDeviceForm : Form
    {
        private CfgDataSet fdata = new CfgDataSet();

        /// <summary>
        /// Полный адрес прибора
        /// </summary>
        public ulong fulladr;

        /// <summary>
        /// Порт, фильтры которого редактируются
        /// </summary>
        public string Port = ZBUSBase.mdf_port5;

        /// <summary>
        /// Адрес прибора (адрес адаптера в строках фильтров)
        /// </summary>
        public ulong BoardAddress;

        public CfgDataSet DeviceData
        {
            get { return fdata; }
        }

        public filterModBusDeviceForm()
        {
            InitializeComponent();
        }

        private void filterModBusDeviceForm_Shown(object sender, EventArgs e)
        {
            // Каждая зона проекта, код события и команда получают строку фильтра (по умолчанию выключенную)
            foreach (CfgDataSet.zones_fRow zr in fdata.zones_f.Select("", "number ASC"))
            {
                // Lookup by the full key (1, BoardAddress, Port, zone number); rows that already
                // exist keep their flags and name.
                if (fdata.modbus_filter_zone1.FindByaddressadapter_addressportnumber(1, BoardAddress, Port, zr.number) == null)
                {
                    CfgDataSet.modbus_filter_zone1Row r = fdata.modbus_filter_zone1.Newmodbus_filter_zone1Row();
                    r.address = 1;
                    r.adapter_address = BoardAddress;
                    r.port = Port;
                    r.number = zr.number;
                    r.name = zr.text;
                    r.InModBus = false;
                    r.OutModBus = false;
                    r.OutCommandModBus = false;
                    fdata.modbus_filter_zone1.Addmodbus_filter_zone1Row(r);
                }
            }
            // Таблица кодов: ключ - код ZBUS, значение - код ModBus
            SortedList<byte, byte> codes = ZBUSBase.InitConvertTablePU(new SortedList<byte, byte>());
            // The ModBus code (Value) keys the filter row and is the default user code; the ZBUS
            // code (Key) only supplies the event text.
            foreach (KeyValuePair<byte, byte> c in codes)
            {
                if (fdata.modbus_filter_cod1.FindByaddressadapter_addressportcod(1, BoardAddress, Port, c.Value) == null)
                {
                    CfgDataSet.modbus_filter_cod1Row r = fdata.modbus_filter_cod1.Newmodbus_filter_cod1Row();
                    r.address = 1;
                    r.adapter_address = BoardAddress;
                    r.port = Port;
                    r.cod = c.Value;
                    r.code_user = c.Value;
                    r.ZBusMessage = ZBUSBase.GetNoticeStringByCode((NOTICES)c.Key);
                    r.InModBus = false;
                    r.OutModBus = false;
                    fdata.modbus_filter_cod1.Addmodbus_filter_cod1Row(r);
                }
            }
            SortedList<byte, byte> commands = new SortedList<byte, byte>();
            // Fills the list passed in; the key is the ModBus command, and the ZBUS command is
            // stored as its decimal string.
            ZBUSBase.InitConvertCommandTablePU(commands);
            foreach (KeyValuePair<byte, byte> c in commands)
            {
                if (fdata.modbus_filter_command1.FindByaddressadapter_addressportModBusCommand(1, BoardAddress, Port, c.Key) == null)
                {
                    CfgDataSet.modbus_filter_command1Row r = fdata.modbus_filter_command1.Newmodbus_filter_command1Row();
                    r.address = 1;
                    r.adapter_address = BoardAddress;
                    r.port = Port;
                    r.ModBusCommand = c.Key;
                    r.ZBusCommand = c.Value.ToString();
                    r.OutCommandModBus = false;
                    fdata.modbus_filter_command1.Addmodbus_filter_command1Row(r);
                }
            }

            // With BoardAddress 5 the filter reads "address=1 AND adapter_address=5 AND port='…'",
            // the port inserted as a quoted literal.
            string filter = string.Format("address=1 AND adapter_address={0} AND port='{1}'", BoardAddress, Port);
            // CurrentRows leaves out deleted rows, and AllowNew/AllowDelete keep the grids from
            // adding or removing filter rows.
            ZonesDataGridView.DataSource = new DataView(fdata.modbus_filter_zone1, filter, "number ASC", DataViewRowState.CurrentRows) { AllowNew = false, AllowDelete = false };
            CodesDataGridView.DataSource = new DataView(fdata.modbus_filter_cod1, filter, "cod ASC", DataViewRowState.CurrentRows) { AllowNew = false, AllowDelete = false };
            CommandsDataGridView.DataSource = new DataView(fdata.modbus_filter_command1, filter, "ModBusCommand ASC", DataViewRowState.CurrentRows) { AllowNew = false, AllowDelete = false };
            // headers holds pairs of column name and header text; the first array lists the
            // read-only columns.
            SetColumns(ZonesDataGridView, new string[] { "number", "name" },
                new string[] { "number", "Зона", "name", "Описание", "InModBus", "Прием из ModBus", "OutModBus", "Передача в ModBus", "OutCommandModBus", "Команды в ModBus" });
            SetColumns(CodesDataGridView, new string[] { "cod", "ZBusMessage" },
                new string[] { "cod", "Код", "ZBusMessage", "Событие", "code_user", "Код пользователя", "InModBus", "Прием из ModBus", "OutModBus", "Передача в ModBus" });
            SetColumns(CommandsDataGridView, new string[] { "ModBusCommand", "ZBusCommand" },
                new string[] { "ModBusCommand", "Команда ModBus", "ZBusCommand", "Команда", "OutCommandModBus", "Передача в ModBus" });
        }

        /// <summary>
        /// Ключевые столбцы скрываются, столбцы readonly только показываются, остальные подписываются
        /// </summary>
        private void SetColumns(DataGridView grid, string[] readonly_columns, string[] headers)
        {
            foreach (DataGridViewColumn col in grid.Columns)
            {
                // A name not in headers, or one matching a header text at an odd index, is hidden.
                // For example, address is hidden, and InModBus at index 4 gets the header at index
                // 5.
                int i = Array.IndexOf(headers, col.DataPropertyName);
                if (i < 0 || i % 2 == 1)
                    col.Visible = false;
                else
                    col.HeaderText = headers[i + 1];
                // E.g. on the zones grid number and name are shown but cannot be edited, while the
                // flag columns stay editable.
                col.ReadOnly = Array.IndexOf(readonly_columns, col.DataPropertyName) >= 0;
            }
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            ZonesDataGridView.EndEdit();
            CodesDataGridView.EndEdit();
            CommandsDataGridView.EndEdit();
            // Grid EndEdit writes the cell into the row view; EndCurrentEdit then commits the
            // current row view to its DataRow, so the last edited row is included when changes are
            // accepted.
            BindingContext[ZonesDataGridView.DataSource].EndCurrentEdit();
            BindingContext[CodesDataGridView.DataSource].EndCurrentEdit();
            BindingContext[CommandsDataGridView.DataSource].EndCurrentEdit();
            // Marks rows of every table in the dataset as unchanged, not only the three filter
            // tables.
            fdata.AcceptChanges();
            PelreVikMain.AddUserLogEntry("filterModBusDeviceForm: фильтры порта " + Port + " прибора " + BoardAddress.ToString() + " сохранены");
            DialogResult = DialogResult.OK;
        }
    }
}
