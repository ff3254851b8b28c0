/*
 * Tests the ModBus adapter window and its Slave, Master and EP device windows against CfgDataSet
 * rows, without displaying any of them. Loading the adapter window on a panel data set creates the
 * modbus_adapter row. Tests reuse that data set for device windows, which get their addresses and
 * DeviceData through properties before their Load or Shown handler runs. Dialogs that the code
 * under test opens modally are answered by callbacks registered through WhenFormOpens. Two tests
 * go further, into configuration building with GetConfigAdapterRW and into saving and loading a
 * device selection as an XML file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PelreVik.Common_forms;
using Xunit;
using ZBUS;
using static PelreVik.Tests.TestHelpers;

namespace PelreVik.Tests
{
    /// <summary>
    /// Модуль сопряжения ModBus и его устройства: настройки портов и таблица состояний попадают в строки
    /// modbus_adapter / modbus_state_event через обработчики самих окон; окна не показываются.
    /// </summary>
    public class ModBusTests
    {
        /// <summary>
        /// Panel address that owns zone 1. Adapter serves as both adapter_address and fulladr in
        /// most tests; the Master table test uses 0x0102 instead.
        /// </summary>
        const ulong Panel = 1;
        const ulong Adapter = 2;


        // Панель ПТ-Е с одной зоной и адаптером ModBus (адрес 2) с устройством 5 на порту 2
        static CfgDataSet PanelData()
        {
            // One PHE_C_PANEL device and its zone 1; the EP test uses zone 1 as the zone taken by
            // the pump station.
            CfgDataSet ds = new CfgDataSet();
            CfgDataSet.devicesRow d = ds.devices.NewdevicesRow();
            d.address = Panel;
            d.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_C_PANEL);
            d.level_id = "";
            ds.devices.AdddevicesRow(d);
            CfgDataSet.zones_fRow z = ds.zones_f.Newzones_fRow();
            z.number = 1;
            z.text = "Зона";
            z.ph_panel_address = Panel;
            ds.zones_f.Addzones_fRow(z);
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>
        /// With data null a fresh panel set is used; passing an existing set reopens the window on
        /// rows already edited.
        /// </summary>
        static ModBusAdapterForm OpenAdapter(ulong address = Adapter, DEVICES type = DEVICES.MODBUS_ADAPTER_RW, CfgDataSet data = null)
        {
            ModBusAdapterForm f = new ModBusAdapterForm(address, type, false);
            f.DeviceData.Merge(data ?? PanelData());
            // Only the Load handler runs; it creates the adapter row that the device windows and
            // the port assertions need.
            Call(f, "ModBusAdapterForm_Load");
            return f;
        }

        static void AddModBusDevice(CfgDataSet ds, byte address, ulong adapter, string port, string mode)
        {
            // All table addresses and register counts start at zero, so any non-zero value
            // asserted later was written by a form.
            CfgDataSet.modbus_devicesRow m = ds.modbus_devices.Newmodbus_devicesRow();
            m.address = address;
            m.adapter_address = adapter;
            m.port = port;
            m.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ADAPTER);
            m.mode = mode;
            m.name = "Устройство " + address;
            m.state_numreg_table = 0;
            m.state_address_table = 0;
            m.zone_address_table = 0;
            m.zone_numreg_table = 0;
            m.impact_address_table = 0;
            m.impact_numreg_table = 0;
            m.IsOnRepeat = false;
            ds.modbus_devices.Addmodbus_devicesRow(m);
            // Commits the row, like the other builders.
            ds.AcceptChanges();
        }

        static ModBusDeviceSForm OpenDevice()
        {
            // строку адаптера (и пустое устройство 0 для привязок) создаёт загрузка окна адаптера
            CfgDataSet ds = OpenAdapter().DeviceData;
            AddModBusDevice(ds, 5, Adapter, "Порт2", "Slave");
            // Addresses, port and data are assigned before Load, which reads them.
            ModBusDeviceSForm f = new ModBusDeviceSForm(MODBUS.MODBUSDEVICES.ADAPTER);
            f.BoardAddress = Panel;
            f.AdapterAddress = Adapter;
            f.fulladr = Adapter;
            f.DeviceAddress = 5;
            f.Port = "Порт2";
            f.DeviceData = ds;
            Call(f, "ModBusDeviceForm_Load");
            // Adds one state-event row, so that grid row 0 exists for the tests.
            Call(f, "AddStateEventStripMenuItem_Click");
            return f;
        }

        [Fact]
        public void AdapterPortSettingsLandInModbusAdapterRow()
        {
            ModBusAdapterForm f = OpenAdapter();
            // No OK call follows: choosing the items is enough to change the row, so the combo
            // handlers write straight to DeviceData.
            Field<ComboBox>(f, "Port2RateComboBox").SelectedItem = "9600";
            Field<ComboBox>(f, "Port3ParityComboBox").SelectedItem = "Нечет";

            CfgDataSet.modbus_adapterRow row = f.DeviceData.modbus_adapter.FindByaddress(Adapter);
            Assert.Equal(9600u, row.port2_rate);
            Assert.Equal("Нечет", row.port3_parity);
            // Port 2 enable was not set by the test; the loaded adapter row already holds true.
            Assert.True(row.port2_enable);

            // адаптер RTU: чётность порта 2 хранится текстом и показывается в окне, открытом снова
            ModBusAdapterForm rtu = OpenAdapter(Adapter, DEVICES.MODBUS_ADAPTER_RTU);
            Field<ComboBox>(rtu, "Port2ParityComboBox").SelectedItem = "Нечет";
            Assert.Equal("Нечет", rtu.DeviceData.modbus_adapter.FindByaddress(Adapter).port2_parity);
            // Reopening on rtu.DeviceData shows that the stored parity text is selected again on
            // load.
            Assert.Equal("Нечет", Field<ComboBox>(OpenAdapter(Adapter, DEVICES.MODBUS_ADAPTER_RTU, rtu.DeviceData), "Port2ParityComboBox").SelectedItem);

            // изменения, отмеченные опросом, видны в заголовке окна адаптера RTU
            rtu.Text = "RTU";
            // The callback posts the DialogResult assignment through BeginInvoke instead of
            // setting it inside the callback itself, which closes the message box that SetChange
            // opens.
            using (WhenFormOpens(x => x.GetType().Name == "MessageBoxForm", box => box.BeginInvoke((Action)(() => box.DialogResult = DialogResult.OK)), false))
                ZBUSDevice.SetChange(rtu, DEVICES.MODBUS_ADAPTER_RTU, 0);
            // The asterisk marks the unsaved change in the title.
            Assert.Equal("RTU*", rtu.Text);
        }

        [Fact]
        public void DeviceStateEventLandsInStateEventRowOnOk()
        {
            ModBusDeviceSForm f = OpenDevice();
            DataGridView grid = Field<DataGridView>(f, "StateEventsDataGridView");
            string fire = ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_2);
            // The notice must be one of the column's items before it is assigned; otherwise the
            // cell would hold a value outside the combo list.
            Assert.Contains(fire, Field<DataGridViewComboBoxColumn>(f, "StateEventsColumn").Items.Cast<object>().Select(i => i.ToString()));
            // Column 8 is the event column of the state table.
            grid.Rows[0].Cells[8].Value = fire;
            Call(f, "OkButton_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            // Select returns DataRow[]; the cast to the typed array works because the table
            // creates typed rows.
            CfgDataSet.modbus_state_eventRow[] rows = (CfgDataSet.modbus_state_eventRow[])f.DeviceData.modbus_state_event.Select("modbus_device_address = 5 AND port = 'Порт2'");
            Assert.Single(rows);
            Assert.Equal(fire, rows[0].event_type);
            // The adapter address comes into the row from the window's properties.
            Assert.Equal(Adapter, rows[0].adapter_address);
        }

        [Fact]
        public void RegisterOutOfRangeIsRefused()
        {
            ModBusDeviceSForm f = OpenDevice();
            DataGridView grid = Field<DataGridView>(f, "StateEventsDataGridView");
            CfgDataSet.modbus_state_eventRow row = ((CfgDataSet.modbus_state_eventRow[])f.DeviceData.modbus_state_event.Select("modbus_device_address = 5"))[0];
            // Column 2 takes the register number as text, and row.address holds register * 16 +
            // bit, so register 2 gives an address from 32 to 47.
            grid.Rows[0].Cells[2].Value = "2";
            ulong inRange = row.address;
            Assert.Equal(2u, inRange / 16);

            // 63 is refused, and the row keeps the address it got for register 2.
            grid.Rows[0].Cells[2].Value = "63";

            Assert.Equal(inRange, row.address);

            // строка 0 перешла в регистр 2: после добавления за строкой 1 (регистр 0) число регистров
            // в строке устройства считает оба регистра
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Call(f, "AddStateEventStripMenuItem_Click");
            CfgDataSet.modbus_state_eventRow[] rows = (CfgDataSet.modbus_state_eventRow[])f.DeviceData.modbus_state_event.Select("modbus_device_address = 5");
            // Registers 2 and 0 are two distinct values, so the expected count is 16 * 2 = 32.
            Assert.Equal(16 * rows.Select(r => r.address / 16).Distinct().Count(),
                f.DeviceData.modbus_devices.FindByaddressadapter_addressport(5, Adapter, "Порт2").state_numreg_table);
        }

        [Fact]
        public void SlaveEventTableInAdapterConfigHoldsCountAndEntryOfLastSingleCode()
        {
            // обобщённый ввод: Пожар 2 от КШ 3 и КШ 4 панели 1, затем Пожар 3 от КШ 3 (последний код - один)
            ModBusDeviceSForm f = OpenDevice();
            // Devices rows for the two КШ, so the event records refer to existing devices.
            AddDevice(f.DeviceData, 0x0103, DEVICES.HOCHIKI_LC);
            AddDevice(f.DeviceData, 0x0104, DEVICES.HOCHIKI_LC);
            OpisDevice ks3 = new OpisDevice(0x0103, 0x0103, 0, 0, "КШ 3", "1: 3", false, DEVICES.HOCHIKI_LC);
            OpisDevice ks4 = new OpisDevice(0x0104, 0x0104, 0, 0, "КШ 4", "1: 4", false, DEVICES.HOCHIKI_LC);
            f.AddAllSelectedEventDevice(16, new List<int> { (int)NOTICES.FIRE_2 }, new List<OpisDevice> { ks3, ks4 });
            // The second call selects only КШ 3, so FIRE_3 gets a single entry.
            f.AddAllSelectedEventDevice(16, new List<int> { (int)NOTICES.FIRE_3 }, new List<OpisDevice> { ks3 });
            Call(f, "OkButton_Click");
            Assert.Equal(DialogResult.OK, f.DialogResult);

            // The result is indexed as [volume][row][byte], as the two assertions below use it.
            byte[][][] cfg = ZBUSBase.GetConfigAdapterRW(f.DeviceData, Adapter);

            // индекс кода Пожар 3 (строка 243/8, байты 4*(243%8)..+3): число 1, начало 2
            Assert.Equal(new byte[] { 0, 1, 0, 2 }, cfg[2][243 / 8].Skip(243 % 8 * 4).Take(4));
            // третья запись - в начале второй строки первого тома записей (3)
            Assert.Equal((byte)NOTICES.FIRE_3, cfg[3][1][0]);
        }

        [Fact]
        public void MasterDeviceTableAddressLandsInItsRowUnderAdapterInPanel()
        {
            // адаптер в ячейке 2 панели 1: полный адрес 0x0102, устройство Master 3 на порту 3
            const ulong full = 0x0102;
            // The full address serves both as the window address and as adapter_address of the
            // device row.
            ModBusAdapterForm adapter = OpenAdapter(full);
            AddModBusDevice(adapter.DeviceData, 3, full, "Порт3", "Master");

            // The callback fills the state address of the modal Master dialog and confirms it with
            // its own OK button.
            using (WhenFormOpens(x => x is ModBusDeviceMForm, dlg =>
            {
                Field<TextBox>(dlg, "StateAddressTextBox").Text = "100";
                Field<Button>(dlg, "OkButton").PerformClick();
            }))
                Call(adapter, "UpdateDeviceData", MODBUS.MODBUSDEVICES.ADAPTER, 3ul, "Порт3");

            Assert.Equal(100, adapter.DeviceData.modbus_devices.FindByaddressadapter_addressport(3, full, "Порт3").state_address_table);

            // окно без строки устройства: поля адресов пусты; нецифра в поле возвращает его к 1, а не роняет обработчик
            ModBusDeviceMForm none = OpenMaster(adapter.DeviceData, 4);
            foreach (string box in new[] { "StateAddressTextBox", "ImpactAddressTextBox" })
            {
                // Enter runs before the text is typed, as it would when focus arrives in the box.
                Call(none, box + "_Enter");
                Field<TextBox>(none, box).Text = "x";
                Assert.Equal("1", Field<TextBox>(none, box).Text);
            }
        }

        /// <summary>
        /// Like OpenDevice, but it adds no rows and uses Порт3. Callers supply the data and decide
        /// whether a device row exists.
        /// </summary>
        static ModBusDeviceMForm OpenMaster(CfgDataSet ds, byte address)
        {
            ModBusDeviceMForm f = new ModBusDeviceMForm(MODBUS.MODBUSDEVICES.ADAPTER);
            f.BoardAddress = Panel;
            f.AdapterAddress = Adapter;
            f.fulladr = Adapter;
            f.DeviceAddress = address;
            f.Port = "Порт3";
            f.DeviceData = ds;
            Call(f, "ModBusDeviceForm_Load");
            return f;
        }

        [Fact]
        public void EventChosenForClearedBitLandsInItsRow()
        {
            CfgDataSet ds = OpenAdapter().DeviceData;
            AddModBusDevice(ds, 3, Adapter, "Порт3", "Master");
            ModBusDeviceMForm f = OpenMaster(ds, 3);
            // таблица управления (событие - столбец 1) и таблица состояния (событие - столбец 2)
            foreach (string InOut in new[] { "Work", "State" })
            {
                // The same strings also serve as the InOut key of modbus_zone_f_event rows.
                bool work = InOut == "Work";
                DataGridView grid = Field<DataGridView>(f, work ? "WorkEventsDataGridView" : "StateEventsDataGridView");
                Call(f, work ? "AddWorkEventStripMenuItem_Click" : "AddStateEventStripMenuItem_Click");
                int col = work ? 1 : 2;
                // The current cell tells the clear handler which cell to empty.
                grid.CurrentCell = grid.Rows[0].Cells[col];
                Call(f, work ? "ClearWorkEventStripMenuItem_Click" : "ClearEventStripMenuItem_Click");
                // Items[1] is the first real choice after the cell was cleared.
                string ev = Field<DataGridViewComboBoxColumn>(f, work ? "WorkEventsColumn" : "StateEventsColumn").Items[1].ToString();
                grid.Rows[0].Cells[col].Value = ev;
                CfgDataSet.modbus_zone_f_eventRow row = ds.modbus_zone_f_event.FindByaddressmodbus_device_addressadapter_addressportInOut(1, 3, Adapter, "Порт3", InOut);
                // With ?. a missing row makes the assertion fail instead of throwing
                // NullReferenceException.
                Assert.Equal(ev, row?.event_type);
            }
        }

        [Fact]
        public void EPDeviceZoneTakenByPumpStationIsSelectedAndFilterRowsMade()
        {
            // зона 1 устройства занята насосной станцией: её нет в списке свободных зон, но она есть в zones_f
            CfgDataSet ds = OpenAdapter().DeviceData;
            AddModBusDevice(ds, 5, Adapter, "Порт2", "Slave");
            // The zone number here is 1, the same zone the pump station takes below.
            ds.modbus_devices.FindByaddressadapter_addressport(5, Adapter, "Порт2").zone_address_table = 1;
            AddDevice(ds, 0x0103, DEVICES.PUMP_STATION_6);
            CfgDataSet.ph_bunsRow b = ds.ph_buns.Newph_bunsRow();
            b.address = 0x0103;
            // A ph_buns row with zone 1 marks the zone as taken by the pump station.
            b.zone = 1;
            ds.ph_buns.Addph_bunsRow(b);
            ModBusDeviceEPForm f = new ModBusDeviceEPForm(MODBUS.MODBUSDEVICES.EP4, false);
            f.fulladr = Adapter;
            f.DeviceAddress = 5;
            f.Port = "Порт2";
            f.DeviceData = ds;
            Call(f, "ModBusDeviceEPForm_Shown");

            // Zone 1 is still selected, although it is not among the free zones.
            Assert.Equal((ushort)1, Field<ComboBox>(f, "ControlZoneComboBox").SelectedItem);
            // Shown creates the filter row for zone 1 of this device.
            Assert.NotNull(ds.modbus_filter_zone.FindByaddressadapter_addressportnumber(5, Adapter, "Порт2", 1));

            // то же окно устройства адаптера RTU
            CfgDataSet.modbus_rtu_devicesRow r = ds.modbus_rtu_devices.Newmodbus_rtu_devicesRow();
            r.address = 5;
            r.adapter_address = Adapter;
            r.text = "ДУ";
            r.zone = 1;
            r.duration = 0;
            r.delay = 0;
            r.time_out = 0;
            // The RTU window reads the zone from its own table, modbus_rtu_devices, not from
            // modbus_devices.
            ds.modbus_rtu_devices.Addmodbus_rtu_devicesRow(r);
            ModBusRTUDeviceEPForm rtu = new ModBusRTUDeviceEPForm(MODBUS.MODBUSDEVICES.EP4, false);
            rtu.fulladr = Adapter;
            rtu.DeviceAddress = 5;
            rtu.DeviceData = ds;
            // The RTU form gets no Port; only fulladr and DeviceAddress identify the row.
            Call(rtu, "ModBusDeviceEPForm_Shown");
            Assert.Equal((ushort)1, Field<ComboBox>(rtu, "ControlZoneComboBox").SelectedItem);
        }

        // Диалог выбора файла (под Mono - форма CommonDialog.DialogForm): имя файла в поле с фокусом, кнопка Сохранить/Открыть
        static Timer AnswerFileDialog(string file)
        {
            // Waits for the file dialog form, types the name into whatever control has focus and
            // clicks its accept button. The caller disposes the returned timer with using.
            return WhenFormOpens(x => x.GetType().Name == "DialogForm", dlg =>
            {
                dlg.ActiveControl.Text = file;
                ((Button)dlg.AcceptButton).PerformClick();
            });
        }

        [Fact]
        public void SelectionSavedAndLoadedThroughOpisDataSetGivesSameItems()
        {
            string board = ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_C_PANEL);
            AddAllSelectRecordForm saver = new AddAllSelectRecordForm(5, Adapter, "Порт2", board, Adapter, null);
            saver.deviceLst.Add(new OpisDevice(0x0203, 7, 1, 2, "Устройство 7", "ПТ-Е 1: 7", true, DEVICES.MODBUS_ADAPTER_RW));
            saver.eventLst.Add((int)NOTICES.FIRE_2);
            // A GUID in the name keeps the temporary file unique for each run.
            string file = Path.Combine(Path.GetTempPath(), "opis_" + Guid.NewGuid().ToString("N") + ".xml");
            using (AnswerFileDialog(file)) Call(saver, "SaveDeviceList_Click");

            AddAllSelectRecordForm loader = new AddAllSelectRecordForm(5, Adapter, "Порт2", board, Adapter, null);
            using (AnswerFileDialog(file)) Call(loader, "LoadDeviceList_Click");
            // Deleted only after both handlers have run, because the loader reads the file.
            File.Delete(file);

            OpisDevice dev = saver.deviceLst[0];
            OpisDevice back = Assert.Single(loader.deviceLst);
            // Packing all eight properties into object arrays checks them in one assertion, with
            // their values compared one by one.
            Assert.Equal(new object[] { dev.Fulladr, dev.Devadr, dev.AdrA1, dev.AdrA0, dev.Name, dev.Text, dev.Isadapter, dev.TypDevice },
                new object[] { back.Fulladr, back.Devadr, back.AdrA1, back.AdrA0, back.Name, back.Text, back.Isadapter, back.TypDevice });
            // The event list must round-trip through the same file.
            Assert.Equal(saver.eventLst, loader.eventLst);
        }
    }
}
