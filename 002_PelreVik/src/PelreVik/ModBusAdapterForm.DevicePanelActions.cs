/*
 * Handles the device-panel events for ports 3 and 2 of a ModBus adapter, plus the opening of the
 * port 2 context menu. Each action works on bd_data.modbus_devices rows keyed by adapter address
 * (fulladr), device address and port string. CREATE reads the toolbar button held in seldev and
 * checks the address limit, the port's mode and cross-port rules about ASUTP devices. It then adds
 * and accepts a new row, sets the panel cell and calls SetChanges. DELETE, VIEW and
 * RESET_SELECTION locate or clear state the same way. Afterwards the port panel's click handler is
 * replayed for the affected cell, and exceptions go to PelreVikMain.AddException.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PelreVik
{
    /// <summary>
    /// Форма управления адаптером ModBus
    /// </summary>
    public partial class ModBusAdapterForm : PHEForm
    {
        /// <summary>
        /// Обработчик событий на панели устройств для канала 3
        /// </summary>
        void Port3DevicePanel_DeviceAction(DevicePanel target, int adr, DevicePanel.DeviceActions action)
        {

            // Holds the row that the chosen action creates or finds. It stays null when nothing
            // applies, and the block after the switch runs only when it is non-null.
            CfgDataSet.modbus_devicesRow row = null;

            // Every exception in the handler, including the one thrown for an unrecognised seldev,
            // ends in the catch below and is logged rather than passed back to the panel.
            try
            {

                DevicePictureBox deviceitem;

                ulong ul = (ulong)adr;

                if (target == VerticalNetTableLayoutPanel)
                    ul = (ulong)adr;

                // The clicked address is stored on the panel as ulong before the action is
                // dispatched; for adr 7, fadr becomes 7.
                target.fadr = ul;

                switch (action)
                {
                    case DevicePanel.DeviceActions.CREATE:

                        // kol_max_item2 is the upper bound for port 3. An address equal to it is
                        // accepted, and only strictly larger ones are refused, without a log
                        // entry.
                        if (adr > kol_max_item2)
                        {
                            MessageBox.Show("Невозможно добавление устройства на указанный адрес", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }


                        // With no toolbar button selected, CREATE does nothing: row stays null and
                        // only the final Invalidate runs.
                        if (seldev != null)
                        {
                            // When the port 3 combo shows default_mode, the port accepts neither
                            // fire alerts nor ModBus devices and holds at most one device. Each
                            // refusal shows a message, writes a log entry and returns.
                            if (Port3ModeComboBox.SelectedItem.ToString() == default_mode)
                            {

                                if (seldev == AddFireAlertButton)
                                {
                                    MessageBox.Show("Невозможно добавление пожарного извещателя для порта в заданном режиме работы", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: попытка создания ModBus-устройства типа пожарный извещатель на адресе " + adr.ToString() + " для порта 2 в режиме Slave"); return;
                                }

                                if (seldev == ModBusDeviceStripButton)
                                {
                                    MessageBox.Show("Невозможно добавление устройства ModBus для порта в заданном режиме работы", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: попытка создания ModBus-устройства типа устройство MODBUS на адресе " + adr.ToString() + " для порта 3 в режиме Slave"); return;
                                }

                                // The filter is built as text; for fulladr 5 it reads
                                // adapter_address = 5 AND port = 'Порт3', sorted by address. Any
                                // match means port 3 already has a device.
                                CfgDataSet.modbus_devicesRow[] rev = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select("adapter_address = " + fulladr.ToString() + " AND port = 'Порт3'", "address ASC");

                                if (rev.Length > 0)
                                {
                                    MessageBox.Show("Невозможно добавление более одного устройства для порта в заданном режиме работы", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: попытка создания более одного устройства ModBus на адресе " + adr.ToString() + " для порта 3 в режиме Slave"); return;
                                }

                            }

                            // Rule for every non-ASUTP type: it is refused when port 2 of the same
                            // adapter holds any ASUTP device.
                            if (seldev != AddAcypButton)
                            {
                                CfgDataSet.modbus_devicesRow[] rev = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select("adapter_address = " + fulladr.ToString() + " AND port = 'Порт2'", "address ASC");

				                if (rev.Length > 0)
                                {
                                    bool err = false;
                                    string mt = "";

                                    // The loop stops at the first ASUTP row, so mt records only
                                    // that row's type for the log.
                                    for(int ilk = 0; ilk < rev.Length; ilk++)
                                    {
                                        if (rev[ilk].type == MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ASUTP))
                                        {
                                            err = true;
                                            mt = rev[ilk].type;
                                            break;
                                        }
                                    }

                                    if (err)
                                    {
                                        MessageBox.Show("Невозможно добавление  устройства  данного типа, поскольку на другом порту было добавлено устройство другого типа", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                        PelreVikMain.AddUserLogEntry(
                                            string.Format("ModBusAdapterForm: попытка создания не ASYTP на адресе {0} для порта 3 в режиме Slave когда на порту 2 eсть  устройство типа {1}", adr.ToString(), mt)); return;
                                    }
                                }
                            }

                            // An ASUTP device gets a rule that depends on the adapter address,
                            // checked against port 2's rows.
                            if (seldev == AddAcypButton)
                            {
                                CfgDataSet.modbus_devicesRow[] rev = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select("adapter_address = " + fulladr.ToString() + " AND port = 'Порт2'", "address ASC");

                                // Above 256 (for example fulladr 300), ASUTP requires port 2 to be
                                // empty. On success, rtu_tcp is forced to RTU and the port 2
                                // checkbox is cleared and locked, before the row is built.
                                if (fulladr > 256)
                                {
                                    if (rev.Length > 0)
                                    {
                                        MessageBox.Show("Невозможно добавление  устройства  данного типа, поскольку на другом порту было добавлено устройство", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                        PelreVikMain.AddUserLogEntry(string.Format("ModBusAdapterForm: попытка создания устройства ASYTP на адресе {0} для порта 3 в режиме Slave когда на порту 2 eсть используемое устройство", adr.ToString())); return;
                                    }
                                    rtu_tcp = ZBUS.ADAPTER_PROTOCOL.RTU;

                                    this.Port2CheckBox.Checked = false;
                                    this.Port2CheckBox.Enabled = false;
                                }
                                else
                                { 
                                    // At 256 or below (for example fulladr 10), ASUTP is allowed
                                    // only if every port 2 device is also ASUTP. The first other
                                    // type found is reported in the log.
                                    if (rev.Length > 0)
                                    {
                                        bool err = false;
                                        string mt = "";

                                        for (int ilk = 0; ilk < rev.Length; ilk++)
                                        {
                                            if (rev[ilk].type != MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ASUTP))
                                            {
                                                err = true;
                                                mt = rev[ilk].type;
                                                break;
                                            }
                                        }

                                        if (err)
                                        {
                                            MessageBox.Show("Невозможно добавление  устройства  данного типа, поскольку на другом порту было добавлено устройство другого типа", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                            PelreVikMain.AddUserLogEntry(
                                                string.Format("ModBusAdapterForm: попытка создания устройства ASYTP на адресе {0} для порта 3 в режиме Slave когда на порту 2 eсть  устройство типа {1}", adr.ToString(), mt)); return;
                                        }
				                    }
                                }
				            }

                            // The new row is keyed by fulladr, the byte address and "Порт3", the
                            // same three values DELETE and VIEW later search by. (byte)adr keeps
                            // only the low 8 bits, so the key matches adr only for 0–255.
                            row = bd_data.modbus_devices.Newmodbus_devicesRow();
                            row.adapter_address = fulladr;
                            row.address = (byte)adr;
			                row.port = "Порт3";
                            // The stored mode is the opposite of the one shown in the port 3
                            // combo: default_modeN there gives default_mode here, and anything
                            // else gives default_modeN.
                            if (Port3ModeComboBox.SelectedItem.ToString() == default_modeN)
                                row.mode = default_mode;
                            else row.mode = default_modeN;
                            // The default display name appends the address, for example
                            // "Устройство 12" for adr 12.
                            row.name = "Устройство " + adr.ToString();
                            

                            // The selected button sets both the stored type string and the cell's
                            // icon. Fire alert, ModBus device and adapter register with
                            // ZBUS.DEVICES.MODBUS_ADAPTER_RW, while ASUTP uses MBdevtype.
                            if (seldev == AddFireAlertButton)
                            {
                                row.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.FIRE_ALERT);
                                target.SetDevice(adr, ZBUS.DEVICES.MODBUS_ADAPTER_RW, MODBUS.MODBUSDEVICES.FIRE_ALERT);
                            }
                            else if (seldev == ModBusDeviceStripButton)
                            {
                                row.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ADAPTER);
                                target.SetDevice(adr, ZBUS.DEVICES.MODBUS_ADAPTER_RW, MODBUS.MODBUSDEVICES.ADAPTER);
                            }
                            else if (seldev == AdapterToolStripButton)
                            {
                                row.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ADAPTER_S);
                                target.SetDevice(adr, ZBUS.DEVICES.MODBUS_ADAPTER_RW, MODBUS.MODBUSDEVICES.ADAPTER_S);
                            }
                            else if (seldev == AddAcypButton)
                            {
                                row.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ASUTP);
                                target.SetDevice(adr, MBdevtype, MODBUS.MODBUSDEVICES.ASUTP);
                            }
                            else throw new System.Exception();

                            bd_data.modbus_devices.Addmodbus_devicesRow(row);
                            // AcceptChanges commits every pending change in the modbus_devices
                            // table, not only this row, and leaves the new row Unchanged. The
                            // form's unsaved state is flagged separately by SetChanges.
                            bd_data.modbus_devices.AcceptChanges();
                            if (!isindependent)
                                Port3ModeComboBox.Enabled = true;
                            else Port3ModeComboBox.Enabled = true;
                            SetChanges();
                            // The log uses row.address, the byte value actually stored, rather
                            // than adr.
                            PelreVikMain.AddUserLogEntry("ModBusAdapterForm: создано устройство " + row.type + " по адресу " + row.address.ToString());
                        }

                        break;

                    case DevicePanel.DeviceActions.DELETE:

                        // DELETE looks the device up by address, adapter and port. With no row for
                        // the cell, nothing is removed and the post-switch block is skipped.
                        row = bd_data.modbus_devices.FindByaddressadapter_addressport((byte)adr,fulladr,"Порт3");

                        
                        if (row != null)
                        {
                            // Removal, including the device's bindings, is done by
                            // DeleteDeviceFromPort3Net only after Yes. On No, row stays non-null,
                            // so the post-switch click is still replayed for the cell.
                            if (MessageBox.Show("Удалить устройство? . Все привязки устройства будут удалены.", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                DeleteDeviceFromPort3Net((byte)adr);
                                SetChanges();

				                // The second lookup shows whether the device is really gone. If it
				                // returns null, the mode combo is locked and, since row is now
				                // null, the post-switch block is skipped.
				                row = bd_data.modbus_devices.FindByaddressadapter_addressport((byte)adr, fulladr,"Порт3");
                                if (row == null)
                                    Port3ModeComboBox.Enabled = false;
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm:Порт3 удалено ModBus-устройство с адреса " + adr.ToString());
                            }
                            // The form is redrawn whichever answer was given.
                            this.Invalidate(true);
                        }

                        break;

                    // RESET_SELECTION leaves the port 3 panel's selection mode and unchecks the
                    // toolbar buttons. It also clears seldev, so later CREATE events do nothing
                    // until a button is chosen again.
                    case DevicePanel.DeviceActions.RESET_SELECTION:

                        if (target == Port3NetTableLayoutPanel)
                            Port3NetTableLayoutPanel.SelectionMode = false;

                        foreach (object tso in DeviceToolStrip.Items)
                        {

                            // This compares the exact runtime type name, so items of other types,
                            // including classes derived from ToolStripButton, keep their checked
                            // state.
                            if (tso.GetType().Name == "ToolStripButton")
                            {
                                ((ToolStripButton)tso).Checked = false;
                            }
                        }
                        this.seldev = null;
                        this.Invalidate(true);
                        PelreVikMain.AddUserLogEntry("ModBusAdapterForm: Порт3 сброс режима выделения устройства");
                        break;

                    // VIEW marks the cell's label red and loads the device's settings through
                    // UpdateDeviceData. The type code comes from decoding the stored type string.
                    case DevicePanel.DeviceActions.VIEW:

                        row = bd_data.modbus_devices.FindByaddressadapter_addressport((byte)adr, fulladr, "Порт3");
                        if (row != null)
                        {
                            MODBUS.MODBUSDEVICES md = MODBUS.MODBUSBase.GetCodeByTypeStringM(row.type);
                            target.SetFontColor(adr, Color.Red);

                            UpdateDeviceData(md, (ulong)adr, "Порт3");
                            PelreVikMain.AddUserLogEntry("ModBusAdapterForm: просмотр настроек ModBus устройства " + row.type + " по адресу " + adr.ToString());
                        }
                        break;

                    default:
                        break;
                }

                // Reached for rows created in CREATE, found in VIEW, or kept after a declined
                // DELETE. A fresh DevicePictureBox for the address is passed to the panel's own
                // click handler as a left click at (0,0), with DrawOnly true only for that call.
                if (row != null)
                {
                    Port3NetTableLayoutPanel.DrawOnly = true;
                    deviceitem = new DevicePictureBox((byte)adr);

                    // If the row is detached or deleted, the picture box keeps its default device
                    // types; otherwise both are taken from the row.
                    if (row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted)
                    {
                        deviceitem.MBDeviceType = MODBUS.MODBUSBase.GetCodeByTypeStringM(row.type);
                        deviceitem.DeviceType = ZBUS.DEVICES.MODBUS_ADAPTER_RW;
                    }
                    Port3NetTableLayoutPanel.devpb_MouseClick(deviceitem, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Port3NetTableLayoutPanel.DrawOnly = false;
                }
                // Early returns in CREATE leave the handler before this line, so refused additions
                // skip this redraw.
                this.Invalidate(true);
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Обработка событий о присоединении вложенного меню к девайсу для канала 2
        /// </summary>
        void Port2DevicePanel_ContextMenuOpening(object sender, CancelEventArgs e)
        {
            // All items are disabled first, then re-enabled by index. Which ones depends on
            // whether port 2 has a device at the clicked cell and on the panel's selection mode.
            try
            {
                // The as casts yield null on a mismatch. A menu opened from anything other than a
                // DevicePictureBox inside a DevicePanel fails on a later member access and ends in
                // the catch.
                ContextMenuStrip senderT = sender as ContextMenuStrip;
                DevicePictureBox item = senderT.SourceControl as DevicePictureBox;
                DevicePanel Parent = item.Parent as DevicePanel;
                int PositionNumber = item.Address;
                ZBUS.DEVICES DeviceType = item.DeviceType;
                bool IsHightLevel = ZBUS.ZBUSBase.IsHighLevelDevice(DeviceType);

                // Тут некоторый возможный сбой из-за того что одновременно в контекстном меню может быть
                // и устройства ZBUS и MODBUS
                byte adr = 0;

                for (int i = 0; i < senderT.Items.Count; i++)
                    senderT.Items[i].Enabled = false;

                // The cell position is narrowed to byte to match the address column of the key;
                // position 5 looks up address 5 on "Порт2".
                adr = (byte)PositionNumber;
                CfgDataSet.modbus_devicesRow row = bd_data.modbus_devices.FindByaddressadapter_addressport(adr,fulladr,"Порт2");
                if (row != null)
                {
                    // With a device present, view, delete, change of address and CHANGE_PR are
                    // allowed. Items 2, 3 and 4 are enabled only if the menu has that many
                    // entries, so a shorter menu does not throw.
                    Parent.EnabledActions = DevicePanel.DeviceActions.VIEW | DevicePanel.DeviceActions.DELETE | DevicePanel.DeviceActions.CHANGE_ADRES | DevicePanel.DeviceActions.CHANGE_PR;

                    if (senderT.Items.Count > 2)
                        senderT.Items[2].Enabled = true;
                    if (senderT.Items.Count > 3)
                        senderT.Items[3].Enabled = true;
                    if (senderT.Items.Count > 4)
                        senderT.Items[4].Enabled = true;
                }
                else
                {
                    // An empty cell allows no actions, and every menu item stays disabled.
                    Parent.EnabledActions = DevicePanel.DeviceActions.NONE;
                }

                // Selection mode adds RESET_SELECTION to whatever was set above and enables item
                // 3, even on an empty cell.
                if (Parent.SelectionMode)
                {
                    Parent.EnabledActions |= DevicePanel.DeviceActions.RESET_SELECTION;

                    if (senderT.Items.Count > 3)
                        senderT.Items[3].Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Обработчик событий на панели устройств для канала 2
        /// </summary>
        void Port2DevicePanel_DeviceAction(DevicePanel target, int adr, DevicePanel.DeviceActions action)
        {
            // Mirrors the port 3 handler with the ports swapped: its own rows use "Порт2" and its
            // cross-port checks look at "Порт3".
            CfgDataSet.modbus_devicesRow row = null;

            try
            {
                // Each event is logged first with the raw address, the current
                // AddressNumericUpDown value and the action name.
                PelreVikMain.AddUserLogEntry(string.Format("DevicePanel_DeviceAction: {0} {1} {2}", adr, AddressNumericUpDown.Value, action));

                DevicePictureBox deviceitem;

                ulong ul = (ulong)adr;

                target.fadr = ul;

                switch (action)
                {
                    case DevicePanel.DeviceActions.CREATE:
                        // kol_max_item1 is the port 2 bound. As with port 3, only addresses
                        // strictly above it are refused.
                        if (adr > kol_max_item1)
                        {
                            MessageBox.Show("Невозможно добавление устройства на указанный адрес", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }

                        // EP4 devices are limited to addresses up to 30; adr 31 with AddEPButton
                        // selected is refused here, before any other check.
                        if (adr > 30 && seldev == AddEPButton)
                        {
                            MessageBox.Show("Невозможно добавление устройства на указанный адрес. Допустимый диапазон адресов для данного типа от 1 до 30", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }


                        if (seldev != null)
                        {
                            // In default_mode, port 2 refuses fire alerts and ModBus devices and
                            // allows at most one device, as port 3 does.
                            if (Port2ModeComboBox.SelectedItem.ToString() == default_mode)
                            {
                                if (seldev == AddFireAlertButton)
                                {
                                    MessageBox.Show("Невозможно добавление пожарного извещателя для порта в заданном режиме работы", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: попытка создания ModBus-устройства типа пожарный извещатель на адресе " + adr.ToString() + " для порта 2 в режиме Slave"); return;
                                }

                                if (seldev == ModBusDeviceStripButton)
                                {
                                    MessageBox.Show("Невозможно добавление устройства ModBus для порта в заданном режиме работы", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: попытка создания ModBus-устройства типа устройство MODBUS на адресе " + adr.ToString() + " для порта 3 в режиме Slave"); return;
                                }

                                CfgDataSet.modbus_devicesRow[] rev = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select("adapter_address = " + fulladr.ToString() + " AND port = 'Порт2'", "address ASC");

                                if (rev.Length > 0)
                                {
                                    MessageBox.Show("Невозможно добавление более одного устройства для порта в заданном режиме работы", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: попытка создания более одного устройства ModBus на адресе " + adr.ToString() + " для порта 2 в режиме Slave"); return;
                                }
                            }

                            // Every non-ASUTP type is refused while port 3 of the same adapter
                            // holds an ASUTP device; mt keeps the first such type for the log.
                            if (seldev != AddAcypButton)
                            {
                                CfgDataSet.modbus_devicesRow[] rev = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select("adapter_address = " + fulladr.ToString() + " AND port = 'Порт3'", "address ASC");

                                if (rev.Length > 0)
                                {
                                    bool err = false;
                                    string mt = "";

                                    for (int ilk = 0; ilk < rev.Length; ilk++)
                                    {
                                        if (rev[ilk].type == MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ASUTP))
                                        {
                                            err = true;
                                            mt = rev[ilk].type;
                                            break;
                                        }
                                    }
                                    if (err)
                                    {
                                        MessageBox.Show("Невозможно добавление  устройства  данного типа, поскольку на другом порту было добавлено устройство другого типа", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                        PelreVikMain.AddUserLogEntry(
                                            string.Format("ModBusAdapterForm: попытка создания не ASYTP на адресе {0} для порта 2 в режиме Slave когда на порту 3 eсть  устройство типа {1}", adr.ToString(), mt)); return;

                                    }
                                }
                            }

                            if (seldev == AddAcypButton)
                            {
                                CfgDataSet.modbus_devicesRow[] rev = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select("adapter_address = " + fulladr.ToString() + " AND port = 'Порт3'", "address ASC");

                                // Above 256, ASUTP on port 2 requires port 3 to be empty. It then
                                // forces RTU and clears and locks the port 3 checkbox.
                                if (fulladr > 256)
                                {

                                    if (rev.Length > 0)
                                    {
                                        MessageBox.Show("Невозможно добавление  устройства  данного типа, поскольку на другом порту было добавлено устройство", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                        PelreVikMain.AddUserLogEntry(string.Format("ModBusAdapterForm: попытка создания устройства ASYTP на адресе {0} для порта 3 в режиме Slave когда на порту 2 eсть используемое устройство", adr.ToString())); return;
                                    }
                                    rtu_tcp = ZBUS.ADAPTER_PROTOCOL.RTU;

                                    this.Port3CheckBox.Checked = false;
                                    this.Port3CheckBox.Enabled = false;
                                }
                                else
                                {
                                    // At 256 or below, ASUTP is refused as soon as any port 3
                                    // device has a different type.
                                    if (rev.Length > 0)
                                    {
                                        bool err = false;
                                        string mt = "";

                                        for (int ilk = 0; ilk < rev.Length; ilk++)
                                        {
                                            if (rev[ilk].type != MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ASUTP))
                                            {
                                                err = true;
                                                mt = rev[ilk].type;
                                                break;
                                            }
                                        }
                                        if (err)
                                        {
                                            MessageBox.Show("Невозможно добавление  устройства  данного типа, поскольку на другом порту было добавлено устройство другого типа", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                            PelreVikMain.AddUserLogEntry(
                                                string.Format("ModBusAdapterForm: попытка создания устройства ASYTP на адресе {0} для порта 2 в режиме Slave когда на порту 3 eсть  устройство типа {1}", adr.ToString(), mt));
                                            return;

                                        }
                                    }
                               }
                            }

                            // The row is keyed by fulladr, the byte address and "Порт2". The
                            // stored mode is inverted against Port2ModeComboBox in the same way as
                            // for port 3.
                            row = bd_data.modbus_devices.Newmodbus_devicesRow();
                            row.adapter_address = fulladr;
                            row.address = (byte)adr;
                            row.port = "Порт2";
                            if (Port2ModeComboBox.SelectedItem.ToString() == default_modeN)
                                row.mode = default_mode;
                            else row.mode = default_modeN;
                            row.name = "Устройство " + adr.ToString();

                            // On port 2, every type, EP4 included, registers its cell with
                            // MBdevtype, whereas on port 3 only ASUTP does.
                            if (seldev == AddFireAlertButton)
                            {
                                row.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.FIRE_ALERT);
                                target.SetDevice(adr, MBdevtype, MODBUS.MODBUSDEVICES.FIRE_ALERT);
                            }
                            else if (seldev == ModBusDeviceStripButton)
                            {
                                row.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ADAPTER);
                                target.SetDevice(adr, MBdevtype, MODBUS.MODBUSDEVICES.ADAPTER);
                            }
                            else if (seldev == AdapterToolStripButton)
                            {
                                row.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ADAPTER_S);
                                target.SetDevice(adr, MBdevtype, MODBUS.MODBUSDEVICES.ADAPTER_S);
                            }
                            else if (seldev == AddAcypButton)
                            {
                                row.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ASUTP);
                                target.SetDevice(adr, MBdevtype, MODBUS.MODBUSDEVICES.ASUTP);
                            }
                            else if (seldev == AddEPButton)
                            {
                                row.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.EP4);
                                target.SetDevice(adr, MBdevtype, MODBUS.MODBUSDEVICES.EP4);
                            }
                            else throw new System.Exception();

                            // After adding and accepting the row, the port 2 mode combo is
                            // disabled, unlike port 3, which enables its own.
                            bd_data.modbus_devices.Addmodbus_devicesRow(row);
                            bd_data.modbus_devices.AcceptChanges();
                            Port2ModeComboBox.Enabled = false;
                            SetChanges();
                            PelreVikMain.AddUserLogEntry("ModBusAdapterForm: создано устройство " + row.type + " по адресу " + row.address.ToString());

                        }
                            break;
                    case DevicePanel.DeviceActions.DELETE:
                            // DELETE for port 2 looks up the row by the same key used at creation;
                            // with no row, nothing is removed.
                            row = bd_data.modbus_devices.FindByaddressadapter_addressport((byte)adr,fulladr,"Порт2");
                            if (row != null)
                            {
                                if (MessageBox.Show("Удалить устройство? . Все привязки устройства будут удалены.", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // Removal and the device's bindings are handled by
                                    // DeleteDeviceFromPort2Net. The lookup after it decides
                                    // whether the combo is locked and whether the post-switch
                                    // block runs.
                                    DeleteDeviceFromPort2Net((byte)adr);
                                    SetChanges();
                                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm:Порт2  удалено ModBus-устройство с адреса " + adr.ToString());

                                    row = bd_data.modbus_devices.FindByaddressadapter_addressport((byte)adr,fulladr,"Порт2");
                                    if (row == null)
                                    {
                                        Port2ModeComboBox.Enabled = false;
                                    }
                                }
                                this.Invalidate(true);
                            }
                            break;
                    // The toolbar buttons are unchecked and seldev is cleared, so later CREATE
                    // events add nothing until a new button is chosen.
                    case DevicePanel.DeviceActions.RESET_SELECTION:

                            if (target == Port3NetTableLayoutPanel)
                                Port3NetTableLayoutPanel.SelectionMode = false;

                            foreach (object tso in DeviceToolStrip.Items)
                            {
                                if (tso.GetType().Name == "ToolStripButton")
                                {
                                    ((ToolStripButton)tso).Checked = false;
                                }
                            }
                            this.seldev = null;
                            this.Invalidate(true);
                            PelreVikMain.AddUserLogEntry("ModBusAdapterForm: Порт2 сброс режима выделения устройства");
                            break;

                    case DevicePanel.DeviceActions.VIEW:

                            // VIEW marks the cell red and loads the settings of the stored type
                            // through UpdateDeviceData for "Порт2".
                            row = bd_data.modbus_devices.FindByaddressadapter_addressport((byte)adr,fulladr,"Порт2");
                            if (row != null)
                            {
                                MODBUS.MODBUSDEVICES md = MODBUS.MODBUSBase.GetCodeByTypeStringM(row.type);
                                target.SetFontColor(adr, Color.Red);
                                UpdateDeviceData(md, (ulong)adr, "Порт2");
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm: просмотр настроек ModBus устройства " + row.type + " по адресу " + adr.ToString());
                            }
                            break;

                    default:
                            break;

                }
                // The stored cell is replayed on the port 2 panel as a left click with DrawOnly
                // set, using MBdevtype as the device type while the row is neither detached nor
                // deleted.
                if (row != null)
                {
                    Port2NetTableLayoutPanel.DrawOnly = true;
                    deviceitem = new DevicePictureBox((byte)adr);

                    if (row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted)
                    {
                        deviceitem.MBDeviceType = MODBUS.MODBUSBase.GetCodeByTypeStringM(row.type);
                        deviceitem.DeviceType = MBdevtype;
                    }

                    Port2NetTableLayoutPanel.devpb_MouseClick(deviceitem, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Port2NetTableLayoutPanel.DrawOnly = false;
                }
                // As for port 3, refused CREATE attempts return before this redraw.
                this.Invalidate(true);
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }
    }
}
