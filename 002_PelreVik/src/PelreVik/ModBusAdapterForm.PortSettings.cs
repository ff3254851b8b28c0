/*
 * Handles the port 2 and port 3 controls of the ModBus adapter form. Most handlers look up the
 * adapter row for fulladr in DeviceData.modbus_adapter, write the chosen value into it, call
 * SetChanges and add a user log entry, and pass any exception to PelreVikMain.AddException. The
 * Rejim2, Rejim3 and Port3CheckBox handlers share two fields: kol_max_item1 is the highest address
 * on port 2 and kol_max_item2 the highest on port 3. IsDeleteDev turns a topology string into such
 * a limit, and CountGrenz gives the address where port 3 starts. Before a new limit is kept, rows
 * of bd_data.modbus_devices are moved or deleted, usually after asking the operator, and
 * InitPort2Mode then InitPort3Mode run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using ZBUS;

namespace PelreVik
{
    public partial class ModBusAdapterForm : PHEForm
    {
        /// <summary>
        /// Stores the chosen data bit count for port 2. The combo's text is parsed as a byte, so an
        /// empty selection or non-numeric text throws. The catch logs it, and the row and the
        /// change flag are left untouched.
        /// </summary>
        private void port2kbit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // FindByaddress is the typed-dataset lookup on the table key. It returns null when
                // no adapter row has address fulladr, and the handler then does nothing.
                CfgDataSet.modbus_adapterRow p_rek = DeviceData.modbus_adapter.FindByaddress(fulladr);
                if (p_rek != null)
                {
                    p_rek.port2_DataBits = byte.Parse(port2kbit.SelectedItem.ToString());
                    SetChanges();
                    // Argument {0} is the adapter address and {1} the value just stored, read back
                    // from the row.
                    PelreVikMain.AddUserLogEntry(string.Format("ModBusDeviceForm: Изменена число бит на {1} для порта 2 для адаптера ModBus с адресом {0}", AdapterAddress.ToString(), p_rek.port2_DataBits));
                }
            }
            catch (Exception ee)
            {
                PelreVikMain.AddException(ee);
            }
        }
        /// <summary>
        /// Stores the port 2 stop-bit choice as the combo's SelectedIndex, not its text, so the
        /// stored byte depends on the order of items in port2kStopBit. Unlike the data-bits
        /// handler, it first checks that DeviceData exists.
        /// </summary>
        private void port2kStopBit_SelectedIndexChanged(object sender, EventArgs e)
        {
            CfgDataSet.modbus_adapterRow p_rek;
            Exception ee;

            try
            {
                if (DeviceData != null)
                {
                    // найдем Адаптер в базе
                    p_rek = DeviceData.modbus_adapter.FindByaddress(fulladr);

                    if (p_rek != null)
                    {
                        // The inner try means a failed assignment is logged without skipping
                        // SetChanges and the log entry below. With no selection the index is -1:
                        // the byte cast either wraps it to 255 or, under checked arithmetic,
                        // throws into this catch.
                        try
                        {
                            p_rek.port2_StopBits = (byte)port2kStopBit.SelectedIndex;
                        }
                        catch (Exception ee2)
                        {
                            ee = ee2;
                            PelreVikMain.AddException(ee);
                        }

                    }

                    // Runs whenever DeviceData is present, whether or not the assignment above
                    // succeeded.
                    SetChanges();
                    PelreVikMain.AddUserLogEntry(
                        string.Format("ModBusDeviceForm: Изменена схема паритета на {1} для порта 2 для адаптера ModBus с адресом {0}",
                          AdapterAddress.ToString(),
                        p_rek.port2_StopBits));
                }
            }
            catch (Exception ee1)
            {
                ee = ee1;
                PelreVikMain.AddException(ee);
            }
        }
        /// <summary>
        /// Changes the operating mode of port 2. Choosing default_mode is refused for an adapter
        /// that is not independent, unless MBdevtype is ZBUS.DEVICES.MODBUS_ADAPTER_RW. After a
        /// refusal the combo is set back to the stored port2_mode and the refusal is logged.
        /// </summary>
        private void Port2ModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CfgDataSet.modbus_adapterRow p_rek=DeviceData.modbus_adapter.FindByaddress(fulladr);
                //Проверяем возможность смены режима Сделаем это только в первый раз как вызвали форму
                if (p_rek!=null)
                {
                    bool f_ok = true;
                    // string.CompareTo is a culture-sensitive comparison, and "== 0" is used
                    // throughout this file to test mode and topology strings for equality.
                    string one = Port2ModeComboBox.SelectedItem.ToString();
                    string one3 = p_rek.port3_mode;
                    // если адаптер подчиненный и пытаемся установить его в режим slave  ошибка
                    if (one.CompareTo(default_mode) == 0 && isindependent == false && MBdevtype!=ZBUS.DEVICES.MODBUS_ADAPTER_RW)
                    {
                        MessageBox.Show("Нельзя установить режим Slave для подчиненного адаптера", "Ошибка");
                        f_ok = false;
                    }
                    if (f_ok == true)
                    {
                        string two = p_rek.port2_mode;
                        // Only a real difference from the stored mode is written. When the combo
                        // is set to the value already stored, nothing is written, logged or
                        // refreshed.
                        if (p_rek.port2_mode.CompareTo(Port2ModeComboBox.SelectedItem.ToString()) != 0)
                        {
                            p_rek.port2_mode = Port2ModeComboBox.SelectedItem.ToString();
                            SetChanges();
                            PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменен режим работы для порта 2 для адаптера ModBus с адресом " + AdapterAddress.ToString());
                            // The tool strip is rebuilt only while the tab paired with port 2 is
                            // selected: index 1 for an independent adapter, index 0 otherwise, the
                            // same mapping Rejim2_SelectedIndexChanged uses. && binds tighter than
                            // ||, so the condition reads as these two alternatives.
                            if (isindependent && AdapterDevicesTabControl.SelectedIndex == 1 || isindependent == false && AdapterDevicesTabControl.SelectedIndex == 0)
                            {
                                // SuspendLayout and ResumeLayout bracket the Clear and AddRange,
                                // so the strip is laid out once after its buttons are replaced.
                                DeviceToolStrip.SuspendLayout();
                                DeviceToolStrip.Items.Clear();
                                // default_mode gets AdapterToolStripButton and AddAcypButton. Any
                                // other mode gets ModBusDeviceStripButton and AddFireAlertButton.
                                if (p_rek.port2_mode.CompareTo(default_mode) == 0)
                                    DeviceToolStrip.Items.AddRange(new ToolStripItem[] {
                        this.AdapterToolStripButton,
                        this.AddAcypButton});
                                else
                                    DeviceToolStrip.Items.AddRange(new ToolStripItem[] {
                        this.ModBusDeviceStripButton,
                        this.AddFireAlertButton});
                                DeviceToolStrip.ResumeLayout();
                            }

                              // Both port panels are refreshed after a real mode change, not only
                              // port 2's.
                              InitPort2Mode();
                              InitPort3Mode();
                        }
                    }
                    else
                    {
                        // вернем назад значения
                        Port2ModeComboBox.SelectedItem = p_rek.port2_mode;
                        // Setting SelectedItem back to the stored mode just above raises this
                        // handler again. On that pass the selection equals port2_mode, so nothing
                        // is written, unless the stored mode itself fails the same default_mode
                        // check.
                        PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Не изменен режим работы для порта 2  для адаптера ModBus с адресом " + AdapterAddress.ToString());
                    }

                }
            }
            catch (Exception ee)
            {
                PelreVikMain.AddException(ee);
            }
        }
        /// <summary>
        /// Turns port 3 on or off. Enabling is refused when port 2 is in default_modeN and port 3's
        /// limit is not 247 while port 2's is. Otherwise, on a real change of state, this adapter's
        /// devices are checked against the address limits, and the operator moves, deletes or
        /// cancels. A cancel flips the box back and returns before port3_enable is written. On the
        /// normal path the port 3 controls follow the box, port3_enable is stored and both panels
        /// are refreshed.
        /// </summary>
        private void Port3CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool ff_ok=true;
            try
            {
                int gran;
               
                CfgDataSet.modbus_adapterRow p_rek = DeviceData.modbus_adapter.FindByaddress(fulladr);
                if (Port3CheckBox.Checked)
                {
                    PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Включение порта 3 для адаптера ModBus с адресом " + AdapterAddress.ToString());
                    // Comparing with the stored port3_enable skips the check when the box was set
                    // in code to the value already saved, as happens on a cancel further down.
                    if (p_rek != null && Port3CheckBox.Checked != p_rek.port3_enable)
                    {
                        // The refusal test only applies when port 2 is in default_modeN.
                        // kol_max_item2 here is still the limit from before this handler reads
                        // Rejim3.
                        if (p_rek.port2_mode.CompareTo(default_modeN) == 0)
                        {
                            if((kol_max_item2 != 247) && (kol_max_item1 == 247))
                            {
                                // When enabling is refused, ff_ok skips all the work below. The
                                // box stays ticked and port3_enable keeps its stored value.
                                ff_ok = false;
                                MessageBox.Show("Установка данного режима может привести к запрещенной комбинации режимов.Включение порта не будет произведена. ", "Предупреждение", MessageBoxButtons.OK);
                            }
                        }
                    }
                }

                else
                    PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Отключение порта 3 для адаптера ModBus с адресом " + AdapterAddress.ToString());

                if (ff_ok)
                {
                    string dev_ex_ret;
                    CfgDataSet.modbus_devicesRow[] mod_string;
                    CfgDataSet.modbus_devicesRow[] udalenie_ret;
                    string dev_cur_ret;

                    // Device rows are examined only on a real change of state. A re-entered call
                    // caused by resetting the box finds the box equal to port3_enable and goes
                    // straight to the control updates.
                    if (p_rek != null && Port3CheckBox.Checked != p_rek.port3_enable)
                    {
                    
                        // kol_max_item2 is set from Rejim3's index: 0 gives 247, 1 gives 28, 2
                        // gives 32. Any other index keeps the previous value.
                        if (Rejim3.SelectedIndex == 0)
                            kol_max_item2 = 247;
                        if (Rejim3.SelectedIndex == 1)
                            kol_max_item2 = 28;
                        if (Rejim3.SelectedIndex == 2)
                            kol_max_item2 = 32;

                        // проверим породит ли это границы
                        if ((p_rek.port2_mode.CompareTo(default_modeN) == 0 )&& (p_rek.port3_mode.CompareTo(default_modeN) == 0))
                            gran = CountGrenz(kol_max_item2, kol_max_item1);
                        else
                            gran = kol_max_item2;

                        // gran, computed just above, is the first address that belongs to port 3
                        // when both ports are in default_modeN; otherwise it is simply
                        // kol_max_item2. Example: kol_max_item2 247 and kol_max_item1 28 give
                        // CountGrenz(247, 28) = 29, so port 2 devices at 29 and above fall into
                        // port 3's range.
                        DialogResult ret;
                        // Enabling: the address checks below apply only when both ports are in
                        // default_modeN.
                        if (Port3CheckBox.Checked)
                        {
                            
                            // если устройства выходят за границу адресов 
                            if ((p_rek.port2_mode.CompareTo(default_modeN) == 0) && (p_rek.port3_mode.CompareTo(default_modeN) == 0))
                            {
                                // First pass: port 2 devices with addresses above port 3's limit
                                // kol_max_item2 can only be deleted. OK deletes and logs each one;
                                // Cancel unticks the box and leaves.
                                dev_ex_ret = string.Format("adapter_address = {0}  AND port = 'Порт2' AND address > {1}", fulladr, kol_max_item2);
                                // DataTable.Select applies the filter expression to the rows. The
                                // cast gives the typed row array, whose address and port
                                // properties the loops use.
                                mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                                if (mod_string.Length > 0)
                                {
                                    ret = MessageBox.Show("Для 2 порта есть устройства адреса которых превышают возможные для 3 порта. Удалить устройства ?", "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                    if (ret == DialogResult.OK)
                                    {
                                        foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                        {
                                            PelreVikMain.AddUserLogEntry(string.Format("{2} ModBusDeviceForm: aдаптер {0} при подключении 3 порта сконфигурированное на 2 порту устройство с адресом {1}  удаляется (адрес превышает максимально возможный {3}) ", AdapterAddress.ToString(), current.address, "WARNING",kol_max_item2));
                                            current.Delete();
                                        }
                                    }
                                    if (ret == DialogResult.Cancel)
                                    {
                                        // Unticking raises CheckedChanged again. That pass logs a
                                        // switch-off and, since the box now matches port3_enable,
                                        // only refreshes the controls.
                                        Port3CheckBox.Checked = false;
                                        return;
                                    }
                                }
                                // Rows deleted in the first pass are not returned here, because
                                // Select by default returns only current rows. gran-1 makes the
                                // filter select port 2 devices at gran and above. With port 2
                                // disabled they can only be deleted. With it enabled, Yes moves
                                // them to 'Порт3', No deletes them and Cancel unticks the box.
                                dev_ex_ret = string.Format(" adapter_address = {0}  AND  port = 'Порт2' AND address > {1}", fulladr, gran-1);
                                mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                                if (mod_string.Length > 0)
                                {
                                    if (p_rek.port2_enable == false)
                                    {
                                        ret = MessageBox.Show("Для 2 порта есть устройства в адресном пространстве 3. Порт 2 отключен. Удалить устройства ?", "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                        if (ret == DialogResult.OK)
                                        {
                                            foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                            {
                                                PelreVikMain.AddUserLogEntry(string.Format("{2} ModBusDeviceForm: aдаптер {0} при подключении 3 порта сконфигурированное устройство с адресом {1}  удаляется (порт2 отключен) ", AdapterAddress.ToString(), current.address, "WARNING"));
                                                current.Delete();
                                            }
                                        }
                                        if (ret == DialogResult.Cancel)
                                        {
                                            Port3CheckBox.Checked = false;
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // попытаемся перенести на третий порт
                                        ret = MessageBox.Show("Для 2 порта есть устройства в адресном пространстве 3. Их можно  перенести на 3 порт или удалить . Перенести ?", "Подтверждение", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                        if (ret == DialogResult.Yes)
                                        {
                                            // переносим 
                                            foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                            {
                                                // A moved row keeps its address; only its port
                                                // column changes.
                                                current.port = "Порт3";
                                            }

                                        }
                                        if (ret == DialogResult.No)
                                        {
                                            foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                            {
                                                PelreVikMain.AddUserLogEntry(string.Format("{2} ModBusDeviceForm: aдаптер {0} при подключении 3 порта сконфигурированное устройство с адресом {1}  удаляется (по запросу оператора) ", AdapterAddress.ToString(), current.address, "WARNING"));
                                                current.Delete();
                                            }

                                        }
                                        if (ret == DialogResult.Cancel)
                                        {
                                            Port3CheckBox.Checked = false;
                                            return;
                                        }
                                    }
                                }

                            }
                        }
                        else   // отключение третьего
                        {
                            // если устройства выходят за границу адресов 
                            if ((p_rek.port2_mode.CompareTo(default_modeN) == 0) && (p_rek.port3_mode.CompareTo(default_modeN) == 0))
                            {
                                // Disabling with both ports in default_modeN: port 3 devices above
                                // port 2's limit kol_max_item1 are offered for deletion, and OK
                                // deletes them without a log entry. Cancel returns before
                                // port3_enable is written or the controls are updated.
                                dev_ex_ret = string.Format("adapter_address = {0}  AND port = 'Порт3' AND address > {1}", fulladr, kol_max_item1);
                                mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                                if (mod_string.Length > 0)
                                {
                                    ret = MessageBox.Show("Для 3 порта есть устройства адреса которых превышают возможные для 2 порта. Удалить устройства ?", "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                    if (ret == DialogResult.OK)
                                    {
                                        foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                        {
                                            current.Delete();
                                        }
                                    }
                                    if (ret == DialogResult.Cancel)
                                    {
                                        Port3CheckBox.Checked = false;
                                        return;
                                    }
                                }
                            }

                            // если устройства выходят за границу адресов  при выключении 
                            dev_ex_ret = string.Format(" adapter_address = {0}  AND  port = 'Порт3'", fulladr);
                            // Every remaining port 3 device of this adapter is then offered for
                            // removal. When one port is in default_mode and the other in
                            // default_modeN, only delete or cancel is offered; otherwise the
                            // operator can move, delete or cancel.
                            mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                            if (mod_string.Length > 0)
                            {
                                // ret starts as Cancel and is overwritten by whichever dialog is
                                // shown.
                                ret = DialogResult.Cancel;
                                if ((p_rek.port2_mode.CompareTo(default_mode) == 0) && (p_rek.port3_mode.CompareTo(default_modeN) == 0) ||
                                    (p_rek.port2_mode.CompareTo(default_modeN) == 0) && (p_rek.port3_mode.CompareTo(default_mode) == 0))
                                    ret = MessageBox.Show("Для 3 порта eсть устройства. Порты в разном режиме . Удалить ?", "Подтверждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                                else
                                    ret = MessageBox.Show("Для 3 порта eсть устройства. Попытаться  перенести их на 2 порт или удалить . Перенести ?", "Подтверждение", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                if (ret == DialogResult.Yes)
                                {
                                    // переносим 
                                    foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                    {
                                        // A device moves to port 2 only if no port 2 device of
                                        // this adapter already has its address. Otherwise its row
                                        // is deleted and the loss is logged.
                                        dev_cur_ret = string.Format(" adapter_address = {0}  AND  port = 'Порт2' AND address= {1}", fulladr, current.address);
                                        udalenie_ret = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_cur_ret);
                                        if (udalenie_ret != null && udalenie_ret.Length > 0)
                                        {
                                            PelreVikMain.AddUserLogEntry(string.Format("{2} ModBusDeviceForm: aдаптер {0} при отключении 3 порта устройство с адресом {1} не может быть перенесено на 2 порт, его конфигурация удаляется ", AdapterAddress.ToString(), current.address, "WARNING"));
                                            current.Delete();
                                        }
                                        else
                                            current.port = "Порт2";

                                    }
                                }
                                // OK comes from the OKCancel dialog and No from the YesNoCancel
                                // one; both delete and log all port 3 devices of this adapter.
                                if ((ret == DialogResult.No) || (ret == DialogResult.OK))
                                {
                                    foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                    {
                                        PelreVikMain.AddUserLogEntry(string.Format("{2} ModBusDeviceForm: aдаптер {0} при отключении 3 порта сконфигурированное устройство с адресом {1}  удаляется по требованию оператора ", AdapterAddress.ToString(), current.address, "WARNING"));
                                        current.Delete();
                                    }
                                }
                                if (ret == DialogResult.Cancel)
                                {
                                    // Cancel re-ticks the box. That raises this handler again,
                                    // which sees the box equal to port3_enable and only refreshes
                                    // the controls.
                                    Port3CheckBox.Checked = true;
                                    return;
                                }
                            }
                        }
                    }

                    // This point is reached after any change, including a re-entered call. Rate
                    // and parity follow the box, while the mode combo is left disabled on every
                    // path.
                    Port3RateComboBox.Enabled = Port3CheckBox.Checked;
                    Port3ParityComboBox.Enabled = Port3CheckBox.Checked;

                    if (Port3CheckBox.Checked)
                    {
                        CfgDataSet.modbus_devicesRow[] dv = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select("adapter_address = " + fulladr.ToString() + " AND port = 'Порт3'");
                        if (dv.Length > 0)
                        {
                            Port3ModeComboBox.Enabled = false;
                        }
                        else
                        {
                            Port3ModeComboBox.Enabled = false;
                        }
                    }
                    else
                    {
                        Port3ModeComboBox.Enabled = false;
                        // Rejim3 is only touched when the port is switched off, and then it is
                        // disabled.
                        Rejim3.Enabled = Port3CheckBox.Checked;
                    }
                    // port3_enable is written only after the device moves and deletions above, so
                    // a cancelled switch never reaches it.
                    if (p_rek != null)
                        p_rek.port3_enable = Port3CheckBox.Checked;

                    SetChanges();

                    // The refresh runs on every path that reaches here, including the re-entered
                    // call caused by a cancel.
                    InitPort2Mode();
                    InitPort3Mode();
                }
            }
            catch (Exception ee)
            {
                PelreVikMain.AddException(ee);
            }
        }
        /// <summary>
        /// Stores port 3's rate, parsed as an unsigned integer from the combo text. A non-numeric
        /// or missing selection throws and is logged, and the row is not touched.
        /// </summary>
        private void Port3RateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CfgDataSet.modbus_adapterRow p_rek=DeviceData.modbus_adapter.FindByaddress(fulladr);
                if (p_rek!=null)
                {
                    p_rek.port3_rate = uint.Parse(Port3RateComboBox.SelectedItem.ToString());
                    SetChanges();
                    PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменена скорость обмена для порта 3 для адаптера ModBus с адресом " + AdapterAddress.ToString());
                }
            }
            catch (Exception ee)
            {
                PelreVikMain.AddException(ee);
            }
        }
        /// <summary>
        /// Stores port 3's parity as the combo's text, without conversion.
        /// </summary>
        private void Port3ParityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CfgDataSet.modbus_adapterRow p_rek=DeviceData.modbus_adapter.FindByaddress(fulladr);
                if (p_rek!=null)
                {
                    p_rek.port3_parity = Port3ParityComboBox.SelectedItem.ToString();
                    SetChanges();
                    PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменена схема паритета для порта 3 для адаптера ModBus с адресом " + AdapterAddress.ToString());
                }
            }
            catch (Exception ee)
            {
                PelreVikMain.AddException(ee);
            }
        }
        /// <summary>
        /// Port 3 counterpart of Port2ModeComboBox_SelectedIndexChanged, with the same default_mode
        /// restriction and the same revert. Here the tool strip is rebuilt while the tab paired
        /// with port 3 is selected: index 2 for an independent adapter, index 1 otherwise.
        /// </summary>
        private void Port3ModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CfgDataSet.modbus_adapterRow p_rek=DeviceData.modbus_adapter.FindByaddress(fulladr);
                //Проверяем возможность смены режима Сделаем это только в первый раз как вызвали форму
                if (p_rek!=null)
                {
                    bool f_ok = true;
                    string one = Port3ModeComboBox.SelectedItem.ToString();
                    string one2 = p_rek.port2_mode;
                    // если адаптер подчиненный и пытаемся установить его в режим slave  ошибка
                    if (one.CompareTo(default_mode) == 0 && isindependent == false && MBdevtype!=ZBUS.DEVICES.MODBUS_ADAPTER_RW)
                    {
                        MessageBox.Show("Нельзя установить режим Slave для подчиненного адаптера", "Ошибка");
                        f_ok = false;
                    }
                    if (f_ok == true)
                    {
                        string two = p_rek.port3_mode;
                        if (p_rek.port3_mode.CompareTo(Port3ModeComboBox.SelectedItem.ToString()) != 0)
                        {
                            p_rek.port3_mode = Port3ModeComboBox.SelectedItem.ToString();
                            SetChanges();
                            PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменен режим работы для порта 3 для адаптера ModBus с адресом " + AdapterAddress.ToString());
                            if (isindependent && AdapterDevicesTabControl.SelectedIndex == 2 || isindependent == false && AdapterDevicesTabControl.SelectedIndex == 1)
                            {
                                DeviceToolStrip.SuspendLayout();
                                DeviceToolStrip.Items.Clear();
                                if (p_rek.port3_mode.CompareTo(default_mode) == 0)
                                    DeviceToolStrip.Items.AddRange(new ToolStripItem[] {
                        this.AdapterToolStripButton,
                        this.AddAcypButton});
                                else
                                    DeviceToolStrip.Items.AddRange(new ToolStripItem[] {
                        this.ModBusDeviceStripButton,
                        this.AddFireAlertButton});
                                DeviceToolStrip.ResumeLayout();
                            }

                            InitPort2Mode();
                            InitPort3Mode();
                        }
                    }
                    else
                    {
                        // вернем назад значения
                        Port3ModeComboBox.SelectedItem = p_rek.port3_mode;
                        // Setting SelectedItem back to port3_mode raises this handler again. That
                        // pass finds no difference and writes nothing, unless the stored mode
                        // itself fails the same check.
                        PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Не изменен режим работы для порта 3  для адаптера ModBus с адресом " + AdapterAddress.ToString());
                    }

                }
            }
            catch (Exception ee)
            {
                PelreVikMain.AddException(ee);
            }
        }
        /// <summary>
        /// Maps a topology string to a port's address limit: rejim_0 and any unrecognised string
        /// give 247, rejim_1 gives 28 and rejim_2 gives 32. The limit is always returned through
        /// new_dev, and the result is true only when it differs from old_dev. Example: old_dev 247
        /// with new_mode equal to rejim_2 gives new_dev 32 and true. Callers read new_dev even when
        /// the result is false.
        /// </summary>
        bool IsDeleteDev(string old_mode, string new_mode, int old_dev, out int new_dev)
        {
            bool capacityChanged = false;

            new_dev = 247;
            if (new_mode.CompareTo(rejim_0) == 0) new_dev = 247;
            if (new_mode.CompareTo(rejim_1) == 0) new_dev = 28;
            if (new_mode.CompareTo(rejim_2) == 0) new_dev = 32;

            if (new_dev != old_dev)
                capacityChanged = true;

            return capacityChanged;
        }
        /// <summary>
        /// Changes port 3's topology. It compares Rejim3's selection against
        /// port3_rejim. The old index is derived from kol_max_item2: 0 for 247, 1 for 28, 2 for 32.
        /// That index is used to restore the combo box when the change is dropped.
        /// </summary>
        private void Rejim3_SelectedIndexChanged(object sender, EventArgs e)
        {
            {
                #region CodeRegion1

                try
                {
                    CfgDataSet.modbus_adapterRow p_rek = DeviceData.modbus_adapter.FindByaddress(fulladr);
                    int rej_n = 0;

                    if (kol_max_item2 == 28)
                        rej_n = 1;
                    if (kol_max_item2 == 32)
                        rej_n = 2;

                    // With no row for fulladr, nothing happens. When the selected text equals
                    // port3_rejim, nothing happens either, and the revert assignment at the end
                    // relies on that to end its re-entry.
                    if (p_rek != null)
                    {
                        
                        // запоминаем
                        bool goodchange = true;
                        int variant_chenge = 0;
                        int new_kol_max = 247;
                        string old_10_selindex = p_rek.port3_rejim;
                        string new_10_selindex = Rejim3.SelectedItem.ToString();

                        if (old_10_selindex.CompareTo(new_10_selindex) != 0)
                        {
                            // проверим на потерю устройств при любом режиме второго порта для порта3
                            if(IsDeleteDev(old_10_selindex, Rejim3.SelectedItem.ToString(), kol_max_item2, out new_kol_max))
                            {
                                // Only a smaller limit asks for confirmation; a larger one goes on
                                // with goodchange still true. In both cases new_kol_max now holds
                                // the new limit.
                                if (new_kol_max < kol_max_item2)
                                    goodchange = (MessageBox.Show("Установка данного режима может привести к потере внесенных данных. Продолжить?", "Предупреждение", MessageBoxButtons.OKCancel) == DialogResult.OK);
                                if (goodchange)
                                {
                                    // With port 2 enabled, devices are redistributed between the
                                    // ports. The IsDeleteDev call below repeats the same test with
                                    // the same arguments and result.
                                    if (p_rek.port2_enable && goodchange==true)
                                    {
                                        if (IsDeleteDev(old_10_selindex, new_10_selindex, kol_max_item2, out new_kol_max))
                                        {
                                            DialogResult ret=MessageBox.Show("Установка данного режима может приводит к перераспределению адресов между портами и возможному удалению их  При выборе 'Да',  устройства будут перенесены на другой порт, если это возможно и удалены, если нет , при выборе 'Нет' все устройства будут удалены, при выборе отмена изменения режима не произойдет", "Предупреждение", MessageBoxButtons.YesNoCancel);
                                            // Yes first deletes port 3 devices above the new limit
                                            // when the limit shrinks. It then splits the devices
                                            // at granzz: port 2 devices at granzz or above move to
                                            // port 3, and port 3 devices below granzz move to port
                                            // 2.
                                            if (ret == DialogResult.Yes)
                                            {
                                                if (new_kol_max < kol_max_item2)
                                                {
                                                    string dev_ex_ret;
                                                    CfgDataSet.modbus_devicesRow[] mod_string;

                                                    dev_ex_ret = string.Format(" (adapter_address = {0} ) AND ( port = 'Порт3') AND (address > {1}) ", fulladr, new_kol_max);
                                                    mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                                                    if (mod_string.Length > 0)
                                                    {
                                                        foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                                        {
                                                            current.Delete();
                                                        }
                                                        // AcceptChanges removes rows marked Deleted from the
                                                        // table and resets modified rows to Unchanged. It
                                                        // acts on the whole modbus_devices table, so any
                                                        // other pending edits in it are committed too.
                                                        bd_data.modbus_devices.AcceptChanges();
                                                    }
                                                }
                                                // Example: a new limit of 32 with kol_max_item1 at
                                                // 28 gives granzz 15. Port 2 devices at 15 or above
                                                // become port 3 devices, and port 3 devices at 14 or
                                                // below become port 2 devices.
                                                int granzz = CountGrenz(new_kol_max, kol_max_item1);

                                                // аппаратная схема изменилась с 247 на 32, нужно запихнуть все что на кальцуле границ  с номером адаптера адр=2 порт =2 переписать на порт =3 
                                                {
                                                    string dev_ex_ret;
                                                    CfgDataSet.modbus_devicesRow[] mod_string;
                                                    dev_ex_ret = string.Format(" (adapter_address = {0} ) AND ( port = 'Порт2') AND (address > {1})", fulladr, granzz - 1);
                                                    mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                                                    if (mod_string.Length > 0)
                                                    {
                                                        foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                                        {
                                                            current.port = "Порт3";
                                                        }
                                                        bd_data.modbus_devices.AcceptChanges();
                                                    }

                                                    // The port 2 rows just moved have addresses at
                                                    // granzz or above, so this filter, address below
                                                    // granzz, does not pick them up again. The moves
                                                    // made here are not followed by AcceptChanges and
                                                    // stay pending.
                                                    dev_ex_ret = string.Format(" (adapter_address = {0} ) AND ( port = 'Порт3') AND (address < {1})", fulladr, granzz);
                                                    mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                                                    if (mod_string.Length > 0)
                                                    {
                                                        foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                                        {
                                                            current.port = "Порт2";
                                                        }
                                                    }
                                                }
                                            }
                                            // No deletes every device of this adapter on both
                                            // ports and commits the deletions.
                                            if (ret == DialogResult.No)
                                            {

                                                string dev_ex_ret;
                                                CfgDataSet.modbus_devicesRow[] mod_string;

                                                dev_ex_ret = string.Format("adapter_address = {0} ", fulladr);
                                                mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                                                if (mod_string.Length > 0)
                                                {
                                                    foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                                    {
                                                        current.Delete();
                                                    }
                                                    bd_data.modbus_devices.AcceptChanges();
                                                }
                                            }

                                            // Cancel drops the whole topology change, and Rejim3
                                            // is restored further down.
                                            if (ret == DialogResult.Cancel)
                                                goodchange = false;

                                        }
                                    }
                                    // проверим не вылезет ли за границы новой ситуации третий модуль
                                    if (p_rek.port2_enable == false && goodchange == true)
                                    {
                                        // With port 2 disabled nothing is moved. A shrinking limit
                                        // deletes every device of this adapter, on any port, whose
                                        // address exceeds the new limit.
                                        if (IsDeleteDev(old_10_selindex, new_10_selindex, kol_max_item2, out new_kol_max))
                                        {
                                            if (new_kol_max < kol_max_item2)
                                            {
                                                string dev_ex_ret;
                                                CfgDataSet.modbus_devicesRow[] mod_string;

                                                dev_ex_ret = string.Format("adapter_address = {0}  AND address > {1}", fulladr, new_kol_max);
                                                mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                                                if (mod_string.Length > 0)
                                                {
                                                    foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                                    {
                                                        current.Delete();
                                                    }
                                                    bd_data.modbus_devices.AcceptChanges();
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            // This also catches the case where the limit does not change, for
                            // example when IsDeleteDev returned false. port3_rejim is rewritten
                            // only when the limit really changes; otherwise the change is logged
                            // as not made and Rejim3 goes back to rej_n. That assignment is
                            // guarded, so the same index is never set again.
                            if (kol_max_item2 == new_kol_max)
                                goodchange = false;

                        
                            // изменяем максимальный адрес
                            if (goodchange)
                            {
                                kol_max_item2 = new_kol_max;
                                p_rek.port3_rejim = Rejim3.SelectedItem.ToString();
                                SetChanges();
                                // and message to the log
                                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменен режим работы для порта 3 для адаптера ModBus с адресом " + AdapterAddress.ToString());
                            
                                // variant_chenge records whether the tab paired with port 3 is
                                // showing: index 2 when independent, 1 otherwise. Selecting
                                // another tab before InitPort2Mode and InitPort3Mode, and that tab
                                // again afterwards, makes the TabControl raise its selection
                                // change once the new settings are in place.
                                if ((AdapterDevicesTabControl.SelectedIndex == 2) && isindependent)
                                    variant_chenge = 1;    
                                if ((AdapterDevicesTabControl.SelectedIndex == 1) && (isindependent == false))
                                    variant_chenge = 2;    
                            
                                if (variant_chenge == 1)
                                    AdapterDevicesTabControl.SelectedIndex = 1;
                                if (variant_chenge==2)
                                    AdapterDevicesTabControl.SelectedIndex = 2;
                                InitPort2Mode();
                                InitPort3Mode();
                                if (variant_chenge == 1)
                                    AdapterDevicesTabControl.SelectedIndex = 2;
                                if (variant_chenge==2)
                                    AdapterDevicesTabControl.SelectedIndex =1;

                            }
                            else
                            {
                                // and message to the log
                                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Не стали менять режим работы для порта 3 для адаптера ModBus с адресом " + AdapterAddress.ToString());
                                // вернем первоначальное значение
                                if(Rejim3.SelectedIndex!=rej_n)
                                    Rejim3.SelectedIndex = rej_n;
                        
                            }
                        }

                    }
                }
                catch (Exception ee)
                {
                    PelreVikMain.AddException(ee);
                }
                #endregion
            }
        }
        /// <summary>
        /// Returns the first address that belongs to port 3 when the ports split one range: callers
        /// move port 2 devices at or above it to port 3, and port 3 devices below it to port 2.
        /// new_dev is port 3's limit. Traced: (247, 247) gives 124, (247, 28) gives 29, (247, 32)
        /// gives 33, and 28 gives 15 whatever kol_max is. For 32 the result depends on the field
        /// kol_max_item1: 15 for 28, 17 for 32. Any other combination keeps the starting 124.
        /// </summary>
        int CountGrenz(int new_dev, int kol_max)
        {
            int gran = 124;
            if (new_dev == 247)
            {
                if (kol_max == 247)
                    gran = 124;
                if (kol_max == 28)
                    gran = 29;
                if (kol_max == 32)
                    gran = 33;
            }
            if (new_dev == 28)
            {
                gran = 15;
            }
            if (new_dev == 32)
            {
                if (kol_max_item1 == 28)
                    gran = 15;
                if (kol_max_item1 == 32)
                    gran = 17;
            }

            return gran;
        }
        /// <summary>
        /// Changes port 2's topology, with kol_max_item1 as the limit being changed. rejim_0 is
        /// refused while port 3 is on with a limit other than 247. With port 3 on, Yes moves the
        /// devices between the old and new limit to the other port, No deletes all of this
        /// adapter's devices and Cancel drops the change. With port 3 off, devices above the new
        /// limit are deleted after confirmation if the limit shrinks.
        /// </summary>
        private void Rejim2_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region CodeRegeon2
            try
            {
                CfgDataSet.modbus_adapterRow p_rek = DeviceData.modbus_adapter.FindByaddress(fulladr);
                if (p_rek != null)
                {
                    bool goodchange = true;
                    string dev_ex_ret;
                    CfgDataSet.modbus_devicesRow[] mod_string;
                    int variant_chenge = 0;
                    int new_kol_max = 247;
                    string old_10_selindex = p_rek.port2_rejim;
                    // rej_port2 is the Rejim2 index matching the current limit: 0 for 247, 1 for
                    // 28, 2 for 32. It is used to restore the combo when the change is dropped.
                    int rej_port2 = 0;
                    if (kol_max_item1 == 28)
                        rej_port2 = 1;
                    if (kol_max_item1 == 32)
                        rej_port2 = 2;
                    string new_10_selindex = Rejim2.SelectedItem.ToString();
                    if (new_10_selindex.CompareTo(old_10_selindex) == 0) return; // тот же режим (в том числе при загрузке формы)

                    // если выбрана схема ретранслятора, а порт 3 включен, и кол-во для порта 3 активен то
                    // выбор этого режима не возможен
                    if (p_rek.port3_enable && (kol_max_item2!=247) && (new_10_selindex.CompareTo(rejim_0) == 0))
                    {
                        goodchange = false;
                        MessageBox.Show("Установка данного режима может привести к запрещенной комбинации режимов. Смена режима не будет произведена. ", "Предупреждение", MessageBoxButtons.OK);
                    }
                    // если порт3 активен и меняется конфигурация
                    if (p_rek.port3_enable && goodchange == true && IsDeleteDev(old_10_selindex, new_10_selindex, kol_max_item1, out new_kol_max))
                    {
                        DialogResult ret = MessageBox.Show("Установка данного режима может привести к перераспределению адресов между портами .  При выборе 'Да',  устройства будут перенесены на другой порт , при выборе 'Нет' все устройства удалены, при выборе отмена изменения режима не произойдет", "Предупреждение", MessageBoxButtons.YesNoCancel);
                        if (ret == DialogResult.Yes)
                        {
                            // When shrinking, port 2 devices from new_kol_max+1 up to the old
                            // limit go to port 3; for example, old 247 and new 32 select addresses
                            // 33 to 247. When growing, port 3 devices from the old limit+1 up to
                            // the new one return to port 2; for example, old 28 and new 247 select
                            // 29 to 247.
                            if (new_kol_max < kol_max_item1)
                            {
                                dev_ex_ret = string.Format(" (adapter_address = {0} ) AND ( port = 'Порт2') AND (address > {1}) AND ( address < {2})",
                                        fulladr, new_kol_max, kol_max_item1 + 1);
                            }
                            else
                                if (new_kol_max > kol_max_item1)
                                {
                                    dev_ex_ret = string.Format(" (adapter_address = {0} ) AND ( port = 'Порт3') AND (address > {1}) AND ( address < {2})",
                                         fulladr, kol_max_item1, new_kol_max + 1);
                                }
                                else dev_ex_ret = string.Format(" (adapter_address = {0} ) AND ( port = 'Порт3') AND (address > {1}) AND ( address < {2})",
                                        fulladr, kol_max_item2, kol_max_item1);

                            mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                            if (mod_string.Length > 0)
                            {
                                if (new_kol_max < kol_max_item1)
                                {
                                    foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                    {
                                        current.port = "Порт3";
                                    }

                                }
                                else
                                {
                                    foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                    {
                                        current.port = "Порт2";
                                    }
                                }
                                // AcceptChanges acts on the whole modbus_devices table, so the
                                // port changes above and any other pending edits in it are
                                // committed together.
                                bd_data.modbus_devices.AcceptChanges();
                            }
                        }
                        else
                            if (ret == DialogResult.No)
                            {
                                // No deletes every device row of this adapter, on either port, and
                                // AcceptChanges runs even when no row matched.
                                dev_ex_ret = string.Format("adapter_address = {0} ", fulladr);
                                mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                                if (mod_string.Length > 0)
                                {
                                    foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                    {
                                        current.Delete();
                                    }
                                }
                                bd_data.modbus_devices.AcceptChanges();
                            }
                            else
                                goodchange = false;
                    }

                    // new_kol_max is computed from the selected topology before this query. The
                    // IsDeleteDev call in the condition below yields the same value.
                    IsDeleteDev(old_10_selindex, new_10_selindex, kol_max_item1, out new_kol_max);
                    // This query covers every port of this adapter, not just port 2.
                    dev_ex_ret = string.Format("adapter_address = {0}  AND address > {1}", fulladr, new_kol_max);

                    mod_string = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(dev_ex_ret);
                    // This path runs only with port 3 off, after the change has passed the checks
                    // above, and when devices above the new limit exist. The confirmation is shown
                    // in that case, but rows are deleted only when the new limit is smaller.
                    if (mod_string != null && p_rek.port3_enable == false && goodchange == true && IsDeleteDev(old_10_selindex, new_10_selindex, kol_max_item1, out new_kol_max)
                        && mod_string.Length > 0)
                    {

                        goodchange = (MessageBox.Show("Установка данного режима может привести к потере внесенных данных. Продолжить?", "Предупреждение", MessageBoxButtons.OKCancel) == DialogResult.OK);
                        if (goodchange)
                        {

                            if (new_kol_max < kol_max_item1)
                            {

                                if (mod_string.Length > 0)
                                {
                                    foreach (CfgDataSet.modbus_devicesRow current in mod_string)
                                    {
                                        current.Delete();
                                    }
                                }
                                bd_data.modbus_devices.AcceptChanges();
                            }
                        }
                        else
                            goodchange = false;
                    }


                    // A change whose computed limit equals the current one is not applied, even if
                    // the text differs, and Rejim2 is set back to rej_port2.
                    if (kol_max_item1 == new_kol_max)
                        goodchange = false;
                    // если поменялась схема работы порта 2 то надо поменять все остальное
                    if (goodchange)
                    {
                        kol_max_item1 = new_kol_max;
                        p_rek.port2_rejim = Rejim2.SelectedItem.ToString();
                        SetChanges();
                        // пере заходим в закладку адаптера
                        if ((AdapterDevicesTabControl.SelectedIndex == 1) && isindependent)
                            variant_chenge = 1;   // если лежим под независимым адаптером
                        if ((AdapterDevicesTabControl.SelectedIndex == 0) && (isindependent == false))
                            variant_chenge = 2;   // если лежим под ведомым адаптером


                        if (variant_chenge == 1)
                            AdapterDevicesTabControl.SelectedIndex = 2;
                        if (variant_chenge == 2)
                            AdapterDevicesTabControl.SelectedIndex = 1;
                        InitPort2Mode();
                        InitPort3Mode();

                        if (variant_chenge == 1)
                            AdapterDevicesTabControl.SelectedIndex = 1;
                        if (variant_chenge == 2)
                            AdapterDevicesTabControl.SelectedIndex = 0;

                        // and message to the log
                        PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Изменен режим работы для порта 2 для адаптера ModBus с адресом " + AdapterAddress.ToString());
                        // Rejim3 is enabled only while port 2's limit differs from 247.
                        if (kol_max_item1 == 247)
                            Rejim3.Enabled = false;
                        else
                            Rejim3.Enabled = true;

                    }
                    else
                    {
                        // and message to the log
                        PelreVikMain.AddUserLogEntry("ModBusDeviceForm: Не стали менять режим работы для порта 2 для адаптера ModBus с адресом " + AdapterAddress.ToString());
                        // вернем первоначальное значение
                        if(Rejim2.SelectedIndex!=rej_port2)
                            Rejim2.SelectedIndex = rej_port2;
                    }
                }
            }
            catch (Exception ee)
            {
                PelreVikMain.AddException(ee);
            }
            #endregion
        }
    }
}
