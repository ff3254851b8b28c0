/*
 * Form for a ModBus RTU adapter whose port 2 holds AUMA drives, each kept as a modbus_rtu_devices
 * row keyed by drive address and this adapter's fulladr. On load it hooks the port-2 panel
 * handlers and paints every drive row of this adapter onto the panel. The toolbar button switches
 * the panel into add mode, and the panel then reports create, delete, view or reset actions to one
 * handler. That handler looks up the row first, so adding only happens in add mode on an empty
 * address no higher than 127.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Форма модуля сопряжения ModBus RTU: на порту 2 находятся приводы AUMA (таблицы modbus_rtu_*)
    /// </summary>
    public partial class ModBusAdapterRTUForm : ModBusAdapterForm
    {
        /// <summary>
        /// Максимальный адрес привода на линии RTU (4 страницы по 32 адреса, адрес 0 не используется)
        /// </summary>
        private const int max_adr_rtu = 127;

        public ModBusAdapterRTUForm(ulong fadr, DEVICES devtype, bool isRoot)
            : base(fadr, devtype, isRoot)
        {
            InitializeComponent();
            // The base limit is replaced so the CREATE check rejects addresses above 127; for
            // example, address 128 gets an error box.
            kol_max_item1 = max_adr_rtu;
            // The base toolbar items are removed so the AUMA button, built by InitializeComponent
            // above, is the only add tool offered.
            DeviceToolStrip.Items.Clear();
            DeviceToolStrip.Items.Add(this.AddAumaButton);
            PelreVikMain.AddUserLogEntry("ModBusAdapterRTUForm: создание формы, адрес " + fadr.ToString());
        }

        /// <summary>
        /// Выполняется после загрузки базовой формы: панель порта 2 работает с таблицей modbus_rtu_devices
        /// </summary>
        private void ModBusAdapterRTUForm_Load(object sender, EventArgs e)
        {
            try
            {
                SetPort2Handlers(new DevicePanel.DeviceEventHandler(Port2RTUDevicePanel_DeviceAction),
                    new CancelEventHandler(Port2RTUDevicePanel_ContextMenuOpening));
                // Only rows whose adapter_address equals this form's fulladr are painted, so
                // drives of other adapters in the shared table stay off this panel.
                CfgDataSet.modbus_rtu_devicesRow[] rows = (CfgDataSet.modbus_rtu_devicesRow[])DeviceData.modbus_rtu_devices.Select("adapter_address = " + fulladr.ToString());
                foreach (CfgDataSet.modbus_rtu_devicesRow row in rows)
                    Port2NetTableLayoutPanel.SetDevice(row.address, DEVICES.MODBUS_ADAPTER_RTU, MODBUS.MODBUSDEVICES.AUMA);
            }
            catch (Exception ex)
            {
                // Errors while loading go to the program log instead of escaping the Load event.
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Кнопка "Привод AUMA": включает/выключает режим добавления привода
        /// </summary>
        private void AddAumaButton_Click(object sender, EventArgs e)
        {
            // The panel's selection mode follows the button's checked state, so a second click
            // turns add mode off again.
            Port2NetTableLayoutPanel.SelectionMode = AddAumaButton.Checked;
            PelreVikMain.AddUserLogEntry("ModBusAdapterRTUForm: режим добавления " + AddAumaButton.Checked.ToString());
        }

        /// <summary>
        /// Обработчик событий на панели устройств порта 2
        /// </summary>
        void Port2RTUDevicePanel_DeviceAction(DevicePanel target, int adr, DevicePanel.DeviceActions action)
        {
            try
            {
                // The row is looked up before the switch because create, delete and view all
                // depend on whether this address is already taken.
                CfgDataSet.modbus_rtu_devicesRow row = DeviceData.modbus_rtu_devices.FindByaddressadapter_address((byte)adr, fulladr);
                switch (action)
                {
                    case DevicePanel.DeviceActions.CREATE:
                        // The range check runs before the add-mode check, so a too-high address is
                        // reported even when add mode is off.
                        if (adr > kol_max_item1)
                        {
                            MessageBox.Show("Невозможно добавление устройства на указанный адрес", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                        // Clicks outside add mode, or on an address that already has a row, are
                        // ignored, which keeps one row per address.
                        if (!AddAumaButton.Checked || row != null)
                            return;
                        row = DeviceData.modbus_rtu_devices.Newmodbus_rtu_devicesRow();
                        row.address = (byte)adr;
                        row.adapter_address = fulladr;
                        row.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.AUMA);
                        row.zone = 0;
                        row.time_out = 0;
                        row.delay = 0;
                        row.duration = 0;
                        row.text = "";
                        DeviceData.modbus_rtu_devices.Addmodbus_rtu_devicesRow(row);
                        // The new row is committed at once, and SetChanges then marks the project
                        // as modified.
                        DeviceData.modbus_rtu_devices.AcceptChanges();
                        target.SetDevice(adr, DEVICES.MODBUS_ADAPTER_RTU, MODBUS.MODBUSDEVICES.AUMA);
                        SetChanges();
                        PelreVikMain.AddUserLogEntry("ModBusAdapterRTUForm: создан привод AUMA по адресу " + adr.ToString());
                        break;
                    case DevicePanel.DeviceActions.DELETE:
                        // Deleting needs both an existing row and a Yes answer to the warning.
                        if (row != null && MessageBox.Show("Удалить устройство? . Все привязки устройства будут удалены.", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            DeleteDeviceFromPort2Net((byte)adr);
                            SetChanges();
                        }
                        break;
                    case DevicePanel.DeviceActions.RESET_SELECTION:
                        // Both the button and the panel are cleared together, so the button never
                        // shows add mode while the panel is out of it.
                        AddAumaButton.Checked = false;
                        target.SelectionMode = false;
                        break;
                    case DevicePanel.DeviceActions.VIEW:
                        if (row != null)
                        {
                            target.SetFontColor(adr, Color.Red);
                            UpdateDeviceData(MODBUS.MODBUSDEVICES.AUMA, (ulong)adr, "Порт2");
                            PelreVikMain.AddUserLogEntry("ModBusAdapterRTUForm: просмотр настроек привода по адресу " + adr.ToString());
                        }
                        break;
                    default:
                        break;
                }
                // Any action that reaches this point redraws the form and its children, but the
                // early returns in CREATE skip the redraw.
                this.Invalidate(true);
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Обработка открытия контекстного меню привода
        /// </summary>
        void Port2RTUDevicePanel_ContextMenuOpening(object sender, CancelEventArgs e)
        {
            // The predicate is true only when this adapter already has a drive row at the clicked
            // address.
            SetViewDeleteMenu(sender, adr => DeviceData.modbus_rtu_devices.FindByaddressadapter_address(adr, fulladr) != null);
        }
    }
}
