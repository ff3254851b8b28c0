/*
 * Handles the user's edits in one part of the ModBus adapter configuration form and writes each
 * one straight into the bd_data tables. The four Add*Button_Click handlers store a device kind in
 * seldev and switch a grid's cursor to UpArrow. Port3DevicesNet_MouseClick then reads that cursor
 * and seldev to add a device row, show its settings or delete it for one address of the port 3
 * grid. The address, port 2 switch, rate, parity and line type handlers rewrite the
 * modbus_adapter, devices and modbus_devices rows keyed by fulladr, and the port 2 switch may move
 * or delete devices between the ports after asking the user. Handlers that change rows call
 * SetChanges afterwards, and most of them pass any exception to PelreVikMain.AddException.
 */
namespace PelreVik
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Data.Common;
    using System.Windows.Forms;

    /// <summary>
    /// Класс окна конфигурации модуля сопряжения ModBus
    /// </summary>
    public partial class ModBusAdapterForm : PHEForm
    {
        /// <summary>
        /// Обработка щелчка мыши на условном обозначении
        /// подчиненного устройства.
        /// </summary>
        /// <param name="sender">Условное обозначение подчиненного устройства.
        /// При щелчке правой кнопкой осуществляется удаление устройства или сброс режима добавления,
        /// при щелчке левой кнопкой - просмотр настроек или добавление устройства
        /// в зависимости от выбранного режима</param>
        /// <param name="e">Параметры.</param>
        private void Port3DevicesNet_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Handles a click on one address cell of the port 3 device grid. Right click removes
            // the device at that address, or, on an empty cell, cancels the add mode. Left click
            // opens the device's settings, or adds a device when an add button is active. Any
            // exception is passed to PelreVikMain.AddException rather than escaping the handler.
            try
            {
                // The handler treats sender as a DevicePictureBox of the port 3 grid. The cell's
                // own Address is the ModBus address the click acts on, and a failed cast ends up
                // in AddException.
                byte address = ((DevicePictureBox)sender).Address;
                // Finds the device row by its address, the adapter's full address fulladr and the
                // port name. md is null when the address is free, and that null test chooses
                // between delete and leaving add mode on a right click, and between viewing and
                // adding on a left click.
                CfgDataSet.modbus_devicesRow md = bd_data.modbus_devices.FindByaddressadapter_addressport(address, fulladr, "Порт3");
                // Redraws the highlight. Every cell of the grid is repainted: the one whose
                // Address matches turns Gold and the rest go back to Control. Addresses above 247
                // lie outside the ModBus slave range 1–247 and are never highlighted, so clicking
                // such a cell only clears the highlight. Each position is cast to
                // DevicePictureBox, so a position without a control would throw here before any
                // data changes.
                for (int j = 0; j < Port3NetTableLayoutPanel.RowCount; j++)
                {
                    for (int i = 0; i < Port3NetTableLayoutPanel.ColumnCount; i++)
                    {
                        DevicePictureBox Device = (DevicePictureBox)Port3NetTableLayoutPanel.GetControlFromPosition(i, j);
                        if (Device.Address == address && Device.Address < 248)
                            Device.BackColor = System.Drawing.Color.Gold;
                        else
                            Device.BackColor = System.Drawing.SystemColors.Control;
                    }
                }
                // MouseButtons is a flag set, so the right button is tested by masking. Any click
                // without the right bit, the middle button included, takes the left-click branch
                // below.
                if ((e.Button & System.Windows.Forms.MouseButtons.Right) == System.Windows.Forms.MouseButtons.Right)
                {
                    // A right click on address 248 or above stops here, after the highlight was
                    // cleared.
                    if (address > 247)
                        return;
                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: щелчок правой кнопкой мыши");
                    // With a device on the address, a right click removes it through
                    // DeleteDeviceFromPort3Net and marks the form as changed. On a free address it
                    // leaves add mode instead.
                    if (md != null)
                    {
                        DeleteDeviceFromPort3Net(address);
                        SetChanges();
                        PelreVikMain.AddUserLogEntry("ModBusAdapterForm: удалено ModBus-устройство с адреса " + address.ToString());
                    }
                    else
                    {
                        // Leaving add mode sets all three grids back to the Default cursor, which
                        // is the state the left-click branch reads as "not adding". It also
                        // unchecks every ToolStripButton of DeviceToolStrip and clears seldev, so
                        // a later left click on a free cell adds nothing.
                        Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                        Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                        VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                        foreach (object tmp in DeviceToolStrip.Items)
                        {
                            // Compares the exact runtime type name, so items of other types are
                            // skipped, and so are classes derived from ToolStripButton, whose Name
                            // differs.
                            if (tmp.GetType().Name == "ToolStripButton")
                            {
                                ((System.Windows.Forms.ToolStripButton)tmp).Checked = false;
                            }
                        }
                        seldev = null;
                        PelreVikMain.AddUserLogEntry("ModBusAdapterForm: сброшен режим выделения устройства");
                    }
                }
                else
                {
                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: щелчок левой кнопкой мыши");
                    // A left click on an occupied address opens its settings. The stored type
                    // string is turned back into a MODBUSDEVICES code for UpdateDeviceData, and
                    // the byte address is widened to ulong.
                    if (md != null)
                    {
                        if (address > 247)
                            return;
                        MODBUS.MODBUSDEVICES devtype = MODBUS.MODBUSBase.GetCodeByTypeStringM(md.type);
                        UpdateDeviceData(devtype, (ulong)address, "Порт3");
                        PelreVikMain.AddUserLogEntry("ModBusAdapterForm: просмотр настроек ModBus-устройства по адресу " + address.ToString());
                    }
                    else
                    {
                        // Add mode is read from the clicked cell's cursor. A WinForms control
                        // without a cursor of its own reports its parent's, so the UpArrow that
                        // the Add*Button_Click handlers put on the grid turns adding on, and
                        // Default turns it off.
                        if (((System.Windows.Forms.Control)sender).Cursor != System.Windows.Forms.Cursors.Default)
                        {
                            // Addresses 248 and above are refused with a message before any row is
                            // built.
                            if (address > 247)
                            {
                                System.Windows.Forms.MessageBox.Show("Невозможно добавление устройства на указанный адрес", "Ошибка", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                                return;
                            }
                            // While port 3 runs in default_mode, the fire alert and ModBus device
                            // buttons are refused outright. Any other kind is allowed only while
                            // port 3 of this adapter has no device at all.
                            if (Port3ModeComboBox.SelectedItem.ToString() == default_mode)
                            {
                                if (seldev == AddFireAlertButton)
                                {
                                    System.Windows.Forms.MessageBox.Show("Невозможно добавление пожарного извещателя для порта в заданном режиме работы", "Ошибка", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: попытка создания ModBus-устройства типа пожарный извещатель на адресе " + address.ToString() + " для порта 3 в режиме Slave");
                                    return;
                                }
                                else
                                {
                                    if (seldev == ModBusDeviceStripButton)
                                    {
                                        System.Windows.Forms.MessageBox.Show("Невозможно добавление устройства ModBus для порта в заданном режиме работы", "Ошибка", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                                        PelreVikMain.AddUserLogEntry("ModBusAdapterForm: попытка создания ModBus-устройства типа устройство MODBUS на адресе " + address.ToString() + " для порта 3 в режиме Slave");
                                        return;
                                    }
                                    else
                                    {
                                        // Selects every port 3 device of this adapter at any
                                        // address. A single existing row is enough to refuse the
                                        // add.
                                        CfgDataSet.modbus_devicesRow[] mda = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select("adapter_address = " + fulladr.ToString() + " AND port = 'Порт3'", "address ASC");
                                        if (mda.Length > 0)
                                        {
                                            System.Windows.Forms.MessageBox.Show("Невозможно добавление более одного устройства для порта в заданном режиме работы", "Ошибка", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                                            PelreVikMain.AddUserLogEntry("ModBusAdapterForm: попытка создания более одного устройства ModBus на адресе " + address.ToString() + " для порта 3 в режиме Slave");
                                            return;
                                        }
                                    }
                                }
                            }
                            // Newmodbus_devicesRow only builds a detached row. It joins the table
                            // at Addmodbus_devicesRow below, so an exception thrown before that
                            // point leaves the table untouched.
                            CfgDataSet.modbus_devicesRow newdev = bd_data.modbus_devices.Newmodbus_devicesRow();
                            // The row stores the whole of fulladr, the same key that the lookup
                            // above uses, so later lookups by fulladr find it.
                            newdev.adapter_address = fulladr;
                            newdev.address = address;
                            newdev.port = "Порт3";
                            // The device gets the opposite of the port's mode. A port in
                            // default_modeN gives a device in default_mode, and any other port
                            // selection gives a device in default_modeN.
                            if (Port3ModeComboBox.SelectedItem.ToString() == default_modeN)
                                newdev.mode = default_mode;
                            else
                                newdev.mode = default_modeN;
                            // The default name is built from the address; for example, address 17
                            // gives "Устройство 17".
                            newdev.name = "Устройство " + address.ToString();
                            // The kind comes from the toolbar button held in seldev: the fire
                            // alert button maps to FIRE_ALERT, ModBusDeviceStripButton to ADAPTER
                            // and AdapterToolStripButton to ADAPTER_S. The type string goes into
                            // the row, and the clicked cell's MBDeviceType and DeviceType are set
                            // so the grid shows the new device.
                            if (seldev == AddFireAlertButton)
                            {
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm: создание ModBus устройства типа пожарный извещатель на адресе " + address.ToString());
                                newdev.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.FIRE_ALERT);
                                ((DevicePictureBox)sender).MBDeviceType = MODBUS.MODBUSDEVICES.FIRE_ALERT;
                                ((DevicePictureBox)sender).DeviceType = MBdevtype;
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm: успешно");
                            }
                            else
                                if (seldev == ModBusDeviceStripButton)
                                {
                                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: создание ModBus устройства типа пожарный извещатель на адресе " + address.ToString());
                                    newdev.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ADAPTER);
                                    ((DevicePictureBox)sender).MBDeviceType = MODBUS.MODBUSDEVICES.ADAPTER;
                                    ((DevicePictureBox)sender).DeviceType = MBdevtype;
                                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: успешно");
                                }
                                else
                                    if (seldev == AdapterToolStripButton)
                                    {
                                        PelreVikMain.AddUserLogEntry("ModBusAdapterForm: создание ModBus устройства типа адаптер на адресе " + address.ToString());
                                        newdev.type = MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.ADAPTER_S);
                                        ((DevicePictureBox)sender).MBDeviceType = MODBUS.MODBUSDEVICES.ADAPTER_S;
                                        ((DevicePictureBox)sender).DeviceType = MBdevtype;
                                        PelreVikMain.AddUserLogEntry("ModBusAdapterForm: успешно");
                                    }
                                    else
                                        throw new System.Exception();
                            // AcceptChanges commits every pending change of the whole
                            // modbus_devices table, not only the new row. All rows become
                            // Unchanged, and rows marked as deleted are dropped from the table for
                            // good.
                            bd_data.modbus_devices.Addmodbus_devicesRow(newdev);
                            bd_data.modbus_devices.AcceptChanges();
                            // After an add, the port 3 mode list is locked.
                            Port3ModeComboBox.Enabled = false;
                            // seldev and the grid cursors are left as they are, so further clicks
                            // on free cells keep adding the same kind until add mode is left.
                            SetChanges();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Catches failures from any step, including the casts and the Exception thrown
                // above, and passes them to PelreVikMain.AddException. UI changes made before the
                // failure, such as the highlight, remain.
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Обработка события начала перемещения границы элемента пользовательского 
        /// интерфейса. Переводит все панели дискретных устройств в невидимый режим
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события</param>
        private void ModBusAdapterForm_ResizeBegin(object sender, System.EventArgs e)
        {
            // The three grids stay hidden while the window border is dragged, so they are not laid
            // out or drawn at each step of the drag.
            Port2NetTableLayoutPanel.Visible = false;
            Port3NetTableLayoutPanel.Visible = false;
            VerticalNetTableLayoutPanel.Visible = false;
        }

        /// <summary>
        /// Обработка события завершения перемещения границы элемента пользовательского 
        /// интерфейса. Переводит все панели дискретных устройств в видимый режим
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события</param>
        private void ModBusAdapterForm_ResizeEnd(object sender, System.EventArgs e)
        {
            // Shows the grids hidden by ModBusAdapterForm_ResizeBegin once the drag ends. The two
            // handlers work as a pair: without this one the grids stay invisible.
            Port2NetTableLayoutPanel.Visible = true;
            Port3NetTableLayoutPanel.Visible = true;
            VerticalNetTableLayoutPanel.Visible = true;
        }

        /// <summary>
        /// Обработка щелчка кнопки "Устройство ModBus" на панели выбора режимов
        /// в которых можно добавить устройства на модуль сопряжения ModBus
        /// </summary>
        /// <param name="sender">Обработка щелчка по кнопке "Устройство ModBus".</param>
        /// Устанавливает/Отменяет режим добавления устройства
        /// путем установки курсора
        /// <param name="e">Параметры.</param>
        private void AddModBusDeviceButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // btn.Checked is read as the state after the click. Checked turns add mode on for
                // this button's device kind, and unchecked turns it off and clears seldev.
                System.Windows.Forms.ToolStripButton btn = (System.Windows.Forms.ToolStripButton)sender;
                if (btn.Checked)
                {
                    // Makes the toolbar act like a radio group by unchecking every other
                    // ToolStripButton of DeviceToolStrip, so seldev names only one kind. Setting
                    // Checked from code does not raise Click, so the other buttons' handlers do
                    // not run.
                    foreach (object tmp in DeviceToolStrip.Items)
                    {
                        if (tmp.GetType().Name == "ToolStripButton")
                        {
                            System.Windows.Forms.ToolStripButton sbtn = (System.Windows.Forms.ToolStripButton)tmp;
                            if (sbtn != btn)
                                sbtn.Checked = false;
                        }
                    }
                    // seldev is what Port3DevicesNet_MouseClick reads to choose the type of the
                    // row it creates.
                    seldev = btn;
                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: выбрана кнопка " + btn.Text);
                }
                else
                    seldev = null;
                // Holds the form's monitor while the grid cursors and SelectionMode flags are set.
                lock (this)
                {
                    // With isindependent set and ind_palel equal to 0, the add cursor goes to the
                    // vertical grid and both port grids are reset to Default. Otherwise the port 2
                    // and port 3 grids get the add cursor and the vertical grid is reset. Only one
                    // target therefore shows UpArrow at a time.
                    if (isindependent && ind_palel == 0)
                    {
                        if (btn.Checked)
                        {
                            VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;
                            VerticalNetTableLayoutPanel.SelectionMode = true;
                        }
                        else
                        {
                            VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            VerticalNetTableLayoutPanel.SelectionMode = false;
                        }

                        Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                        Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                    else
                    {
                        if (btn.Checked)
                        {
                            // UpArrow on a port grid is the signal that Port3DevicesNet_MouseClick
                            // reads through the cell's cursor to allow an add.
                            Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;
                            Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;

                            if (isindependent)
                            {
                                Port2NetTableLayoutPanel.SelectionMode = true;
                                Port3NetTableLayoutPanel.SelectionMode = true;
                            }
                            else
                            {
                                Port2NetTableLayoutPanel.SelectionMode = true;
                                Port3NetTableLayoutPanel.SelectionMode = true;
                            }
                        }
                        else
                        {
                            // Unchecking returns the port grids to Default and turns SelectionMode
                            // off, which ends adding on those grids.
                            Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            Port2NetTableLayoutPanel.SelectionMode = false;
                            Port3NetTableLayoutPanel.SelectionMode = false;
                        }
                        VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                        VerticalNetTableLayoutPanel.SelectionMode = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Обработка щелчка кнопки "Устройство ModBus" на панели выбора режимов
        /// в которых можно добавить устройства на модуль сопряжения ModBus
        /// </summary>
        /// <param name="sender">Обработка щелчка по кнопке "Устройство ModBus".</param>
        /// Устанавливает/Отменяет режим добавления устройства
        /// путем установки курсора
        /// <param name="e">Параметры.</param>
        private void AddModBusDeviceMBButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Runs the same steps as AddModBusDeviceButton_Click for the button that raised
                // this click. The only difference in effect is which button ends up in seldev, and
                // that decides the device kind created later.
                System.Windows.Forms.ToolStripButton btn = (System.Windows.Forms.ToolStripButton)sender;
                if (btn.Checked)
                {
                    // Unchecks the other toolbar buttons so that only this one stays selected.
                    foreach (object tmp in DeviceToolStrip.Items)
                    {
                        if (tmp.GetType().Name == "ToolStripButton")
                        {
                            System.Windows.Forms.ToolStripButton sbtn = (System.Windows.Forms.ToolStripButton)tmp;
                            if (sbtn != btn)
                                sbtn.Checked = false;
                        }
                    }
                    // This button in seldev selects the ADAPTER type when a free port 3 cell is
                    // clicked.
                    seldev = btn;
                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: выбрана кнопка " + btn.Text);
                }
                else
                    seldev = null;
                lock (this)
                {
                    // Chooses the target grid for add mode in the same way: the vertical grid when
                    // isindependent is set and ind_palel is 0, otherwise the two port grids.
                    if (isindependent && ind_palel == 0)
                    {
                        if (btn.Checked)
                        {
                            VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;
                            VerticalNetTableLayoutPanel.SelectionMode = true;
                        }
                        else
                        {
                            VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            VerticalNetTableLayoutPanel.SelectionMode = false;
                        }

                        Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                        Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                    else
                    {
                        if (btn.Checked)
                        {
                            Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;
                            Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;

                            if (isindependent)
                            {
                                Port2NetTableLayoutPanel.SelectionMode = true;
                                Port3NetTableLayoutPanel.SelectionMode = true;
                            }
                            else
                            {
                                Port2NetTableLayoutPanel.SelectionMode = true;
                                Port3NetTableLayoutPanel.SelectionMode = true;
                            }
                        }
                        else
                        {
                            // Turning the button off restores the Default cursor that the click
                            // handler reads as "not adding".
                            Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            Port2NetTableLayoutPanel.SelectionMode = false;
                            Port3NetTableLayoutPanel.SelectionMode = false;
                        }
                        VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                        VerticalNetTableLayoutPanel.SelectionMode = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Обработка щелчка кнопки "Адаптер ModBus" на панели выбора режимов
        /// в которых можно добавить устройства на модуль сопряжения ModBus
        /// </summary>
        /// <param name="sender">Обработка щелчка по кнопке "Адаптер ModBus".</param>
        /// Устанавливает/Отменяет режим добавления устройства
        /// путем установки курсора
        /// <param name="e">Параметры.</param>
        private void AddAcypButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Handles the adapter button. The same add-mode switching as the other toolbar
                // handlers applies, with this button stored in seldev.
                System.Windows.Forms.ToolStripButton btn = (System.Windows.Forms.ToolStripButton)sender;
                if (btn.Checked)
                {
                    foreach (object tmp in DeviceToolStrip.Items)
                    {
                        if (tmp.GetType().Name == "ToolStripButton")
                        {
                            System.Windows.Forms.ToolStripButton sbtn = (System.Windows.Forms.ToolStripButton)tmp;
                            if (sbtn != btn)
                                sbtn.Checked = false;
                        }
                    }
                    // This button in seldev makes a click on a free port 3 cell create an
                    // ADAPTER_S row. It is also the only kind that the port 3 default_mode check
                    // can let through.
                    seldev = btn;
                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: выбрана кнопка " + btn.Text);
                }
                else
                    seldev = null;
                lock (this)
                {
                    // The target grid is chosen by isindependent and ind_palel, the same as in the
                    // other toolbar handlers.
                    if (isindependent && ind_palel == 0)
                    {
                        if (btn.Checked)
                        {
                            VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;
                            VerticalNetTableLayoutPanel.SelectionMode = true;
                        }
                        else
                        {
                            VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            VerticalNetTableLayoutPanel.SelectionMode = false;
                        }

                        Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                        Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                    else
                    {
                        if (btn.Checked)
                        {
                            // Both port grids get the add cursor, so a click on either of them is
                            // treated as an add.
                            Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;
                            Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;

                            if (isindependent)
                            {
                                Port2NetTableLayoutPanel.SelectionMode = true;
                                Port3NetTableLayoutPanel.SelectionMode = true;
                            }
                            else
                            {
                                Port2NetTableLayoutPanel.SelectionMode = true;
                                Port3NetTableLayoutPanel.SelectionMode = true;
                            }
                        }
                        else
                        {
                            Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            Port2NetTableLayoutPanel.SelectionMode = false;
                            Port3NetTableLayoutPanel.SelectionMode = false;
                        }
                        VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                        VerticalNetTableLayoutPanel.SelectionMode = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Обработка щелчка кнопки "Пожарный извещатель" на панели выбора режимов
        /// в которых можно добавить устройства на модуль сопряжения ModBus
        /// </summary>
        /// <param name="sender">Обработка щелчка по кнопке "Пожарный извещатель".</param>
        /// Устанавливает/Отменяет режим добавления устройства
        /// путем установки курсора
        /// <param name="e">Параметры.</param>
        private void AddEPButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Handles the fire alert button. Apart from the button stored in seldev, the steps
                // match the other toolbar handlers.
                System.Windows.Forms.ToolStripButton btn = (System.Windows.Forms.ToolStripButton)sender;
                if (btn.Checked)
                {
                    foreach (object tmp in DeviceToolStrip.Items)
                    {
                        if (tmp.GetType().Name == "ToolStripButton")
                        {
                            System.Windows.Forms.ToolStripButton sbtn = (System.Windows.Forms.ToolStripButton)tmp;
                            if (sbtn != btn)
                                sbtn.Checked = false;
                        }
                    }
                    // With this button in seldev a free cell gets a FIRE_ALERT row, unless port 3
                    // is in default_mode, where the click handler refuses it.
                    seldev = btn;
                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: выбрана кнопка " + btn.Text);
                }
                else
                    seldev = null;
                lock (this)
                {
                    // The vertical grid is the add target only for an independent form with
                    // ind_palel at 0.
                    if (isindependent && ind_palel == 0)
                    {
                        if (btn.Checked)
                        {
                            VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;
                            VerticalNetTableLayoutPanel.SelectionMode = true;
                        }
                        else
                        {
                            VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            VerticalNetTableLayoutPanel.SelectionMode = false;
                        }

                        Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                        Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                    else
                    {
                        if (btn.Checked)
                        {
                            Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;
                            Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.UpArrow;

                            if (isindependent)
                            {
                                Port2NetTableLayoutPanel.SelectionMode = true;
                                Port3NetTableLayoutPanel.SelectionMode = true;
                            }
                            else
                            {
                                Port2NetTableLayoutPanel.SelectionMode = true;
                                Port3NetTableLayoutPanel.SelectionMode = true;
                            }
                        }
                        else
                        {
                            // Clearing the button resets the port grids to Default.
                            Port2NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            Port3NetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                            Port2NetTableLayoutPanel.SelectionMode = false;
                            Port3NetTableLayoutPanel.SelectionMode = false;
                        }
                        VerticalNetTableLayoutPanel.Cursor = System.Windows.Forms.Cursors.Default;
                        VerticalNetTableLayoutPanel.SelectionMode = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// обработка изменения значения в поле ввода адреса адаптера
        /// изменяет значение в базе данных
        /// </summary>
        /// <param name="sender">Изменения значения в поле ввода адреса адаптера
        /// в окне свойств.</param>
        /// <param name="e">EventArgs.</param>
        private void AddressNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            // AdapterAddress holds the low byte of fulladr. When the box already shows that value,
            // nothing is rewritten.
            if ((decimal)AdapterAddress != AddressNumericUpDown.Value)
            {
                try
                {
                    // These three selects run before fulladr changes, because they find the rows
                    // by the old full address: the adapter row, the devices row whose own address
                    // is the adapter, and the devices attached to it through adapter_address.
                    CfgDataSet.modbus_adapterRow[] modbus_adapter = (CfgDataSet.modbus_adapterRow[])bd_data.modbus_adapter.Select("address = " + fulladr.ToString());
                    CfgDataSet.devicesRow[] base_devices = (CfgDataSet.devicesRow[])bd_data.devices.Select("address = " + fulladr.ToString());
                    CfgDataSet.devicesRow[] low_devices = (CfgDataSet.devicesRow[])bd_data.devices.Select("adapter_address = " + fulladr.ToString());
                    // Swaps only the low byte of the full address. For example, fulladr 0x1205
                    // with AdapterAddress 5 and a new value of 7 becomes 0x1207, and
                    // AdapterAddress is read back as 7. This relies on the low byte of fulladr
                    // being equal to AdapterAddress.
                    fulladr -= AdapterAddress;
                    fulladr += (ulong)AddressNumericUpDown.Value;
                    AdapterAddress = fulladr & 0xFF;
                    if (modbus_adapter != null)
                    {
                        // Each adapter row found by the old address gets the new full address.
                        foreach (CfgDataSet.modbus_adapterRow tmp in modbus_adapter)
                            tmp.address = fulladr;
                    }
                    // The devices row that stands for the adapter itself is rewritten only when
                    // fulladr has bits above the low byte. A value of 0xFF or less leaves it as it
                    // was.
                    if (fulladr > 0xFF)
                    {
                        if (base_devices != null)
                        {
                            foreach (CfgDataSet.devicesRow tmp in base_devices)
                                tmp.address = fulladr;
                        }
                    }
                    // Attached devices are pointed at the new full address through
                    // adapter_address.
                    if (low_devices != null)
                    {
                        foreach (CfgDataSet.devicesRow tmp in low_devices)
                            tmp.adapter_address = fulladr;
                    }
                    SetChanges();
                }
                catch (System.Exception ex)
                {
                    PelreVikMain.AddException(ex);
                }
            }
        }
        
        /// <summary>
        /// обработка изменения флага включения порта 2
        /// изменяет значение в базе данных
        /// </summary>
        /// <param name="sender">Изменения флага включения порта 2
        /// в окне свойств.</param>
        /// <param name="e">EventArgs.</param>
        private void Port2CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // flag turns false only when enabling port 2 is refused. In that case none of the
            // later steps run, and the adapter row keeps its stored port2_enable.
            bool flag = true;
            try
            {
                int a;
                // Reads the adapter row from DeviceData rather than bd_data. When no row matches,
                // the data steps are skipped, but the control states below still follow the box.
                CfgDataSet.modbus_adapterRow modbus_adapter = DeviceData.modbus_adapter.FindByaddress(fulladr);
                if (Port2CheckBox.Checked)
                {
                    PelreVikMain.AddUserLogEntry(string.Format("ModBusDeviceForm: Включение порта 2 для адаптера ModBus с адресом {0} полным {1:x}", AdapterAddress, fulladr));
                    // The refusal check applies only when the box differs from the stored flag and
                    // port 2 is in default_modeN. Enabling is then refused if kol_max_item1 is 247
                    // and kol_max_item2 is any other value.
                    if (modbus_adapter !=null && Port2CheckBox.Checked != modbus_adapter.port2_enable && modbus_adapter.port2_mode.CompareTo(default_modeN) == 0)
                    {
                        if (kol_max_item2 != 247 && kol_max_item1 == 247)
                        {
                            flag = false; 
                            MessageBox.Show("Установка данного режима может привести к запрещенной комбинации режимов.Включение порта не будет произведена. ", "Предупреждение", MessageBoxButtons.OK);
                        }
                    }
                }
                else
                    PelreVikMain.AddUserLogEntry(string.Format("ModBusDeviceForm: Отключение порта 2 для адаптера ModBus с адресом  {0} полным {1:x}",AdapterAddress,fulladr));
                if (flag)
                {
                    if (modbus_adapter != null && Port2CheckBox.Checked != modbus_adapter.port2_enable)
                    {
                        // kol_max_item1 is reset from the Rejim2 choice before it is used: index 0
                        // gives 247, index 1 gives 28 and index 2 gives 32. Any other index keeps
                        // the old value.
                        if (Rejim2.SelectedIndex == 0) kol_max_item1 = 247;
                        if (Rejim2.SelectedIndex == 1) kol_max_item1 = 28;
                        if (Rejim2.SelectedIndex == 2) kol_max_item1 = 32;
                        // a is the address bound used below. It is CountGrenz of the two limits
                        // when both ports are in default_modeN, and simply kol_max_item1
                        // otherwise.
                        if (modbus_adapter.port2_mode.CompareTo(default_modeN) == 0 && modbus_adapter.port3_mode.CompareTo(default_modeN) == 0) a = CountGrenz(kol_max_item2, kol_max_item1);
                        else a = kol_max_item1;
                        string sCommand;
                        CfgDataSet.modbus_devicesRow[] modbus_Rows;
                        if (Port2CheckBox.Checked)
                        {
                                // When port 2 is switched on with both ports in default_modeN,
                                // port 3 devices whose address is below a fall into port 2's
                                // address range, so they must be moved or removed first.
                                if (modbus_adapter.port2_mode.CompareTo(default_modeN) == 0 && modbus_adapter.port3_mode.CompareTo(default_modeN) == 0)
                                {
                                    sCommand = string.Format(" adapter_address = {0}  AND  port = 'Порт3' AND address < {1}", fulladr, a);
                                    modbus_Rows = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(sCommand);
                                    if (modbus_Rows.Length > 0)
                                    {
                                        // With port 3 disabled the devices can only be deleted. OK
                                        // deletes all of them, and Cancel unchecks the box and
                                        // stops.
                                        if (!modbus_adapter.port3_enable)
                                        {
                                            System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show("Для 3 порта есть устройства в адресном пространстве 2. Порт 3 отключен. Удалить устройства ?", "Подтверждение", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                                            if (dr == System.Windows.Forms.DialogResult.OK)
                                            {
                                                foreach (CfgDataSet.modbus_devicesRow modbus in modbus_Rows)
                                                {
                                                    PelreVikMain.AddUserLogEntry(string.Format("{2} ModBusDeviceForm: aдаптер {0} при подключении 2 порта сконфигурированное устройство с адресом {1}  удаляется (порт3 отключен) ", fulladr.ToString(), modbus.address, "WARNING"));
                                                    modbus.Delete();
                                                }
                                            }
                                            if (dr == System.Windows.Forms.DialogResult.Cancel)
                                            {
                                                // Setting Checked here raises CheckedChanged again,
                                                // so this handler runs once more for the unchecked
                                                // state before the return below.
                                                Port2CheckBox.Checked = false;
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // With port 3 enabled the user chooses. Yes moves each
                                            // device to port 2 with its address kept, No deletes
                                            // them, and Cancel unchecks the box and stops.
                                            System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show("Для 3 порта есть устройства в адресном пространстве 2. Их можно  перенести на 2 порт или удалить . Перенести ?", "Подтверждение", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
                                            if (dr == System.Windows.Forms.DialogResult.Yes)
                                            {
                                                foreach (CfgDataSet.modbus_devicesRow modbus in modbus_Rows)
                                                {
                                                    modbus.port = "Порт2";
                                                }
                                            }
                                            if (dr == System.Windows.Forms.DialogResult.No)
                                            {
                                                foreach (CfgDataSet.modbus_devicesRow modbus in modbus_Rows)
                                                {
                                                    PelreVikMain.AddUserLogEntry(string.Format("{2} ModBusDeviceForm: aдаптер {0} при подключении 2 порта сконфигурированное устройство с адресом {1}  удаляется (по запросу оператора) ", fulladr.ToString(), modbus.address, "WARNING"));
                                                    modbus.Delete();
                                                }
                                            }
                                            if (dr == System.Windows.Forms.DialogResult.Cancel)
                                            {
                                                Port2CheckBox.Checked = false;
                                                return;
                                            }
                                        }
                                    }
                                }
                        }
                        else
                        {
                            // Switching port 2 off locks its mode list and Rejim2, and then deals
                            // with every device still on port 2.
                            Port2ModeComboBox.Enabled = false;
                            Rejim2.Enabled = Port2CheckBox.Checked;
                            sCommand = string.Format(" adapter_address = {0}  AND  port = 'Порт2'", fulladr);
                            modbus_Rows = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(sCommand);
                            if (modbus_Rows.Length > 0)
                            {
                                System.Windows.Forms.DialogResult dr = System.Windows.Forms.DialogResult.Cancel;
                                // When the ports are in different modes, one in default_mode and
                                // the other in default_modeN, moving is not offered and the
                                // OKCancel prompt can only delete. Otherwise the YesNoCancel
                                // prompt offers to move the devices to port 3.
                                if ((modbus_adapter.port2_mode.CompareTo(default_mode) == 0 && modbus_adapter.port3_mode.CompareTo(default_modeN) == 0) || (modbus_adapter.port2_mode.CompareTo(default_modeN) == 0 && modbus_adapter.port3_mode.CompareTo(default_mode) == 0))
                                {
                                    dr = System.Windows.Forms.MessageBox.Show("Для 2 порта eсть устройства. Порты в разном режиме . Удалить ?", "Подтверждение", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                                }
                                else
                                {
                                    dr = System.Windows.Forms.MessageBox.Show("Для 2 порта eсть устройства. Попытаться  перенести их на 3 порт или удалить . Перенести ?", "Подтверждение", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
                                }
                                // Yes moves each device to port 3 unless port 3 already holds one
                                // at the same address; in that case the port 2 device is deleted.
                                // For example, port 2 devices at 5 and 9, with port 3 holding 9,
                                // leave 5 moved and 9 deleted.
                                if (dr == System.Windows.Forms.DialogResult.Yes)
                                {
                                   foreach (CfgDataSet.modbus_devicesRow modbus in modbus_Rows)
                                   {
                                       sCommand = string.Format(" adapter_address = {0}  AND  port = 'Порт3' AND address= {1}", fulladr, modbus.address);
                                       CfgDataSet.modbus_devicesRow[] modbus_Rows1 = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(sCommand);
                                       if (modbus_Rows1 != null && modbus_Rows1.Length > 0)
                                       {
                                           PelreVikMain.AddUserLogEntry(string.Format("{2} ModBusDeviceForm: aдаптер {0} при отключении 2 порта устройство с адресом {1} не может быть перенесено на 3 порт, его конфигурация удаляется ", fulladr.ToString(), modbus.address, "WARNING"));
                                           modbus.Delete();
                                       }
                                       else
                                           modbus.port = "Порт3";
                                   }
                                }
                                // No from the move prompt and OK from the delete prompt both
                                // delete every port 2 device.
                                if (dr == System.Windows.Forms.DialogResult.No || dr == System.Windows.Forms.DialogResult.OK)
                                {
                                    foreach (CfgDataSet.modbus_devicesRow modbus in modbus_Rows)
                                   {
                                       PelreVikMain.AddUserLogEntry(string.Format("{2} ModBusDeviceForm: aдаптер {0} при отключении 2 порта сконфигурированное устройство с адресом {1}  удаляется по требованию оператора ", fulladr.ToString(), modbus.address, "WARNING"));
                                       modbus.Delete();
                                    }
                                }
                                // Cancel puts the check back and returns. Setting Checked again
                                // raises CheckedChanged for the checked state.
                                if (dr == System.Windows.Forms.DialogResult.Cancel)
                                {
                                    Port2CheckBox.Checked = true;
                                    return;
                                }
                            }   
                        }
                    }
                    // Rate and parity controls are enabled only while port 2 is on.
                    Port2RateComboBox.Enabled = Port2CheckBox.Checked;
                    Port2ParityComboBox.Enabled = Port2CheckBox.Checked;
                    if (Port2CheckBox.Checked)
                    {
                        Rejim2.Enabled = Port2CheckBox.Checked;
                        CfgDataSet.modbus_devicesRow[] modbus = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select("adapter_address = " + fulladr.ToString() + " AND port = 'Порт2'");
                        if (modbus.Length > 0)
                        {
                            Port2ModeComboBox.Enabled = false;
                        }
                        else
                        {
                            Port2ModeComboBox.Enabled = false;
                        }
                    }
                    else
                    {
                        Port2ModeComboBox.Enabled = Port2CheckBox.Checked;
                        Rejim2.Enabled = Port2CheckBox.Checked;
                    }
                    // The enable flag is written only after the device rows are settled.
                    // SetChanges, InitPort2Mode and InitPort3Mode then run in that order, with the
                    // row already holding the new value.
                    if (modbus_adapter != null)
                        modbus_adapter.port2_enable = Port2CheckBox.Checked;
                    SetChanges();
                    InitPort2Mode();
                    InitPort3Mode();
                }
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// обработка изменения значения в списке скоростей обмена порта 2
        /// изменяет значение в базе данных
        /// </summary>
        /// <param name="sender">Изменения значения в списке скоростей обмена порта 2
        /// в окне свойств.</param>
        /// <param name="e">EventArgs.</param>
        private void Port2RateComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                CfgDataSet.modbus_adapterRow modbus_adapter = DeviceData.modbus_adapter.FindByaddress(fulladr);
                if (modbus_adapter != null)
                {
                    // The item text is parsed as a uint. Text that is not a number throws before
                    // the assignment, so the row keeps its old rate and the error goes to
                    // AddException.
                    modbus_adapter.port2_rate = uint.Parse(Port2RateComboBox.SelectedItem.ToString());
                    SetChanges();
                    PelreVikMain.AddUserLogEntry(string.Format("ModBusDeviceForm: Изменена скорость обмена на {1} для порта 2 для адаптера ModBus с адресом {0}",AdapterAddress.ToString(),modbus_adapter.port2_rate));
                }
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }
        
        /// <summary>
        /// обработка изменения значения в списке схем паритета порта 2
        /// изменяет значение в базе данных
        /// </summary>
        /// <param name="sender">Изменения значения в списке схем паритета порта 2
        /// в окне свойств.</param>
        /// <param name="e">EventArgs.</param>
        private void Port2ParityComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Nothing is read or stored when DeviceData is not set.
                if (DeviceData != null)
                {
                    CfgDataSet.modbus_adapterRow modbus_adapter = DeviceData.modbus_adapter.FindByaddress(fulladr);
                    if (modbus_adapter != null)
                    {
                        // The way parity is stored depends on the adapter model. MODBUS_ADAPTER_RW
                        // and MODBUS_ADAPTER_RTU store the item text as shown. MODBUS_ADAPTERMB_RW
                        // converts the selected index through ParityInd, so the order of the list
                        // must match that enum.
                        if (MBdevtype == ZBUS.DEVICES.MODBUS_ADAPTER_RW || MBdevtype == ZBUS.DEVICES.MODBUS_ADAPTER_RTU)
                            modbus_adapter.port2_parity = Port2ParityComboBox.SelectedItem.ToString();
                        if (MBdevtype == ZBUS.DEVICES.MODBUS_ADAPTERMB_RW)
                        {
                            try
                            {
                                // A failed conversion is caught here, so SetChanges and the log
                                // line below still run, with port2_parity left as it was.
                                modbus_adapter.port2_parity = MODBUS.MODBUSBase.GetParityStringByCode((MODBUS.ParityInd)(byte)Port2ParityComboBox.SelectedIndex);
                            }
                            catch (Exception ex)
                            {
                                PelreVikMain.AddException(ex);
                            }
                        }
                        // SetChanges and the log run for every adapter type, including one matched
                        // by neither test above, where nothing is stored.
                        SetChanges();
                        PelreVikMain.AddUserLogEntry(string.Format("ModBusDeviceForm: Изменена схема паритета на {1} для порта 2 для адаптера ModBus с адресом {0}", AdapterAddress.ToString(), modbus_adapter.port2_parity));
                    }
                }
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }
         /// <summary>
        /// обработка изменения типа линии порта 2
        /// </summary>
        /// <param name="sender">Изменения типа линии порта 2.</param>
        /// <param name="e">EventArgs.</param>
        private void port2TypLine_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                CfgDataSet.modbus_adapterRow modbus_adapter = DeviceData.modbus_adapter.FindByaddress(fulladr);
                if (modbus_adapter != null)
                {
                    // The list index is stored as the line type code, so the order of
                    // port2TypLine's items defines the codes. With no selection, the index -1
                    // becomes 255 under the default unchecked conversion.
                    modbus_adapter.port2_TypLine = (byte)port2TypLine.SelectedIndex;
                    SetChanges();
                    PelreVikMain.AddUserLogEntry(string.Format("ModBusDeviceForm: Изменена тип линии на {1} для порта 2 для адаптера ModBus с адресом {0}", AdapterAddress.ToString(), modbus_adapter.port2_TypLine));
                }
            }
            catch (System.Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }
    }
}
