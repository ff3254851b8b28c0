/*
 * Loads one ModBus adapter's configuration, keyed by fulladr, into the form and lets the user
 * place devices on its port 2 address grid. The load handler finds or creates the adapter row,
 * derives AdapterAddress and BoardAddress, fills the vertical network grid and copies the stored
 * port settings into the controls. It also sets the per-port address limits kol_max_item1 and
 * kol_max_item2. These limits must be set before InitPort2Mode and InitPort3Mode run, because
 * those methods size and rebuild the port grids from them and use the port modes to split the
 * address range between the two ports. The port 2 click handler then reads and writes
 * modbus_devices rows keyed by address, adapter address and port name, and seldev chooses the type
 * of any new device.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ZBUS;
using MODBUS;
namespace PelreVik
{
    public partial class ModBusAdapterForm : PHEForm
    {
        /// <summary>
        /// Runs when the form loads. Every later step works from fulladr and the adapter row found
        /// or created first. Control setup sits in one try block, so a failure there is logged and
        /// leaves the remaining controls at their designer values.
        /// </summary>
        private void ModBusAdapterForm_Load(object sender, EventArgs e)
        {
            // FindByaddress returns null when no adapter row exists for fulladr, and that is what
            // makes the code create one with defaults.
            CfgDataSet.modbus_adapterRow madap = 
                DeviceData.modbus_adapter.FindByaddress(fulladr);
            if (madap == null)
            {
                // A new row starts with both ports at the default rate and parity, rejim_0, 8 data
                // bits and zero for stop bits and line type. The branches below only choose the
                // port modes and which ports are enabled.
                madap = DeviceData.modbus_adapter.Newmodbus_adapterRow();
                madap.address = fulladr;
                madap.port2_rate = default_rate;
                madap.port2_parity = default_parity;
                madap.port3_rate = default_rate;
                madap.port3_parity = default_parity;
                madap.port2_rejim = rejim_0;
                madap.port3_rejim = rejim_0;
                madap.Description = "";
                madap.port2_DataBits = 8;
                madap.port2_StopBits = 0;
                madap.port2_TypLine = 0;
                // An independent adapter gets both ports enabled in default_mode. A nested adapter
                // has port 3 disabled; a nested MODBUS_ADAPTER_RW uses default_mode and any other
                // nested type uses default_modeN.
                if (isindependent)
                {
                    madap.port2_mode = default_mode;
                    madap.port3_mode = default_mode;
                    madap.port2_enable = true;
                    madap.port3_enable = true;              
                }
                else
                {
                    if (MBdevtype == DEVICES.MODBUS_ADAPTER_RW)
                    {
                        //устройство любого размера можно добавить без подчинения 
                        madap.port2_mode = default_mode;
                        madap.port3_mode = default_mode;
                        madap.port2_enable = true;
                        madap.port3_enable = false;  
                        // A nested RW adapter whose full address does not fit in one byte is
                        // switched to rejim_1 on both ports, for example 773, which is 3*256+5.
                        if (fulladr > 255)
                        {
                            madap.port2_rejim = rejim_1;
                            madap.port3_rejim = rejim_1;                         
                        }
                    }
                    else { madap.port2_mode = default_modeN; madap.port3_mode = default_modeN; madap.port2_enable = true; madap.port3_enable = false; }
                }
                // The row is added and then AcceptChanges is called at once, so the table's change
                // tracking treats the new defaults as already committed rather than as an added
                // row.
                madap.type = MBdevtype.GetTypeStringByCodeP();
                DeviceData.modbus_adapter.Addmodbus_adapterRow(madap);
                DeviceData.modbus_adapter.AcceptChanges();

                PelreVikMain.AddUserLogEntry("ModBusDeviceForm: добавлено устройство ModBus с адресом " + fulladr.ToString());
                // The flag records that a default row was created. A later load that finds an
                // existing row uses it to remove the adapter row at address 1.
                add_default = true;
                
            }
            else
            {                
                // When a default was created earlier and the adapter found is not at address 1,
                // the row at address 1 is removed and the flag is cleared, so this removal happens
                // only once.
                if (add_default && madap.address !=1)
                {
                    CfgDataSet.modbus_adapterRow defaultdevice = DeviceData.modbus_adapter.FindByaddress(1);
                    if (defaultdevice != null)
                    {                        
                        DeviceData.modbus_adapter.Removemodbus_adapterRow(defaultdevice);
                        DeviceData.AcceptChanges();
                    }
                    add_default = false;
                }
                fulladr = madap.address;
                if (fulladr < 255 )MainForm.CorrectModBusInfo(fulladr,DeviceData); 
            }
            
            // AdapterAddress keeps only the low byte of the full address, so 773 (0x305) gives 5.
            // This is the value shown in the address box.
            AdapterAddress = madap.address&255;
            // The first device bound to this adapter supplies BoardAddress, and the "address ASC"
            // sort makes that the lowest such address.
            CfgDataSet.devicesRow[] dev_adapter = (CfgDataSet.devicesRow[])bd_data.devices.Select("adapter_address = " + fulladr.ToString(), "address ASC");
            if (dev_adapter.Length > 0) BoardAddress = dev_adapter[0].address;
            else
            {
                // With no bound device, the full address is divided by 256 until it fits in one
                // byte, and uladdress keeps the value from before the last division. For 773 the
                // loop runs once: uladdress becomes 773 and BoardAddress becomes 3. For 66051
                // (0x10203) it runs twice, ending with uladdress 258 and BoardAddress 1.
                BoardAddress = fulladr;
                ulong uladdress=BoardAddress;
                while (BoardAddress>255) 
                	{
                		uladdress = BoardAddress;
                		BoardAddress = BoardAddress/256;
                	}
                string filter = string.Format("(address = {0}) ", BoardAddress);
                CfgDataSet.devicesRow[] rr = (CfgDataSet.devicesRow[])bd_data.devices.Select(filter);
                // If a device exists at the reduced address and isPoType rejects its type,
                // BoardAddress falls back to uladdress. For addresses up to 255 the loop never
                // runs and uladdress equals BoardAddress, so nothing changes.
                if ((rr!=null)&&(rr.Length>0)&&(!GetString.isPoType(rr[0].type.GetCodeByTypeStringP()))){BoardAddress = uladdress;}
            }
            // For adapters below 255, a devices row with address 0 and type 0 is added when the
            // filter finds none, so loading again does not add a duplicate.
            if (fulladr < 255)
            {
                string fillter = "(address = 0) ";
                CfgDataSet.devicesRow[] rr=(CfgDataSet.devicesRow[])bd_data.devices.Select(fillter);
                if ((rr == null) || (rr.Length == 0))
                {
                   CfgDataSet.devicesRow newRow = (CfgDataSet.devicesRow)bd_data.devices.NewRow();
                   newRow["address"] = 0;
                   newRow["type"] = 0;
                   bd_data.devices.AdddevicesRow(newRow);
                }            
            }
            if (fulladr < 255)
            {
                // The vertical grid is filled cell by cell, and each cell gets the type of the
                // device row at its address or UNKNOWN when there is no such row.
                for (int r = 0; r < VerticalNetTableLayoutPanel.RowCount; r++)
                {
                    for (int c = 0; c < VerticalNetTableLayoutPanel.ColumnCount; c++)
                    {
                        // Addresses count row by row from 1. With 10 columns, row 2, column 3 is
                        // 2*10+3+1 = 24. The byte cast wraps any value above 255.
                        byte address = (byte)(r * VerticalNetTableLayoutPanel.ColumnCount + c + 1);
                        DevicePictureBox dpb = (DevicePictureBox)VerticalNetTableLayoutPanel.GetControlFromPosition(c, r);
                        CfgDataSet.devicesRow row = bd_data.devices.FindByaddress(address);
                        if (row != null) dpb.DeviceType = row.type.GetCodeByTypeStringP();
                        else dpb.DeviceType = DEVICES.UNKNOWN;                        
                    }
                }
            }
            try
            {
                // If reading Description throws, for example because a typed row holds a DBNull
                // value, the row and the text box are both set to an empty string.
                try { DescriptionTextBox.Text = madap.Description;}
                catch (Exception ec) { madap.Description = ""; DescriptionTextBox.Text = ""; }
                AddressNumericUpDown.Value = AdapterAddress;
                if (isindependent) AddressNumericUpDown.Enabled = true; else AddressNumericUpDown.Enabled = false; // нельзя менять адрес у вложенных ModBus
                Port2CheckBox.Checked = madap.port2_enable;
                Port2RateComboBox.SelectedItem = madap.port2_rate.ToString();
                Port2ModeComboBox.SelectedItem = madap.port2_mode;
                // For MODBUS_ADAPTERMB_RW the port 2 limit starts at 127 and drops to 30 when port
                // 2 of this adapter already holds an EP4 device. InitPort2Mode then builds a 13x10
                // or a 6x5 grid from these values.
                if (MBdevtype == DEVICES.MODBUS_ADAPTERMB_RW)
                {
                    kol_max_item1 = 127;
                    CfgDataSet.modbus_devicesRow[] rr=(CfgDataSet.modbus_devicesRow[]) DeviceData.modbus_devices.Select(
                    string.Format("adapter_address={0} AND port='{1}' AND type='{2}'", fulladr, "Порт2",MODBUS.MODBUSBase.GetTypeStringByCode(MODBUS.MODBUSDEVICES.EP4)));
                    if (rr != null && rr.Length > 0) kol_max_item1 = 30;
                    // Each extended port 2 setting is restored in its own try block. A bad stored
                    // value falls back to the first item, or to 8 data bits, and is logged without
                    // stopping the other settings.
                    try { port2TypLine.SelectedIndex = (int)madap.port2_TypLine; }
                    catch (Exception ef) { port2TypLine.SelectedIndex = 0; PelreVikMain.AddException(ef); }
                    try { Port2ParityComboBox.SelectedIndex = (byte)madap.port2_parity.GetCodeByParityStringM(); }
                    catch (Exception ef) { Port2ParityComboBox.SelectedIndex = 0; PelreVikMain.AddException(ef); }
                    try { port2kbit.SelectedItem = madap.port2_DataBits.ToString(); }
                    catch (Exception ef) { port2kbit.SelectedItem = ((byte)8).ToString(); PelreVikMain.AddException(ef); }
                    try { port2kStopBit.SelectedIndex = (int)madap.port2_StopBits; }
                    catch (Exception ef) { port2kStopBit.SelectedIndex = 0; PelreVikMain.AddException(ef); }
                }
                // RW and RTU adapters select parity by its stored string, while the MB_RW branch
                // above selects it by the index from GetCodeByParityStringM.
                if (MBdevtype == DEVICES.MODBUS_ADAPTER_RW || MBdevtype == DEVICES.MODBUS_ADAPTER_RTU)
                    Port2ParityComboBox.SelectedItem = madap.port2_parity;
                if (MBdevtype == DEVICES.MODBUS_ADAPTER_RW)
                {
                    Port3CheckBox.Checked = madap.port3_enable;
                    Port3RateComboBox.SelectedItem = madap.port3_rate.ToString();
                    Port3ParityComboBox.SelectedItem = madap.port3_parity;
                    Port3ModeComboBox.SelectedItem = madap.port3_mode;
                    Rejim2.SelectedItem = madap.port2_rejim;
                    // When both ports use default_modeN and port 2 is in rejim_0, port 3's rejim
                    // is overwritten in the row itself to match port 2, and its selector is
                    // locked.
                    if (madap.port2_mode.CompareTo(default_modeN) == 0 && madap.port2_mode == madap.port3_mode && madap.port2_rejim.CompareTo(rejim_0) == 0)
                    { //два порта в модифицированном режиме MB+
                        if (madap.port3_rejim != madap.port2_rejim) madap.port3_rejim = madap.port2_rejim;
                        Rejim3.SelectedItem = madap.port3_rejim;
                        Rejim3.Enabled = false;
                    }
                    else Rejim3.SelectedItem = madap.port3_rejim;
                    // Each port's rejim sets its address limit: rejim_0 gives 247, rejim_1 gives
                    // 28 and rejim_2 gives 32. For RTU adapters this method assigns neither limit,
                    // so kol_max_item1 keeps whatever value it already holds.
                    if (madap.port2_rejim.CompareTo(rejim_0) == 0) kol_max_item1 = 247; //в режиме с подчинением вложеных ModBus маска 127
                    if (madap.port2_rejim.CompareTo(rejim_1) == 0) kol_max_item1 = 28;//в режиме без ретранслятора вложеных ModBus маска 11
                    if (madap.port2_rejim.CompareTo(rejim_2) == 0) kol_max_item1 = 32;//в режиме с подчинением вложеных ModBus маска 15+т-рный 15+1
                    if (madap.port3_rejim.CompareTo(rejim_0) == 0) kol_max_item2 = 247; //в режиме с подчинением вложеных ModBus маска 127
                    if (madap.port3_rejim.CompareTo(rejim_1) == 0) kol_max_item2 = 28; //в режиме без ретранслятора вложеных ModBus маска 11
                    if (madap.port3_rejim.CompareTo(rejim_2) == 0) kol_max_item2 = 32;//в режиме с подчинением вложеных ModBus маска 15+т-рный 15+1
                }
                // These calls come after the limits are set because they size the grids from them.
                // Only RW adapters have port 3.
                InitPort2Mode();
                if (MBdevtype == DEVICES.MODBUS_ADAPTER_RW) InitPort3Mode();
                // The checkbox handlers are called directly to apply each port's enable state.
                // Setting Checked above does not raise the event when the value is unchanged.
                Port2CheckBox_CheckedChanged(sender, e);
                if (MBdevtype == DEVICES.MODBUS_ADAPTER_RW) Port3CheckBox_CheckedChanged(sender, e);
            }
            catch (Exception ex)
            {
                // Any failure ends the rest of the control setup, and the full exception text goes
                // to the user log.
                PelreVikMain.AddUserLogEntry("ModBusAdapterForm_Load: " + ex.ToString());
            }

        }
        /// <summary>
        /// Re-reads the adapter row and rebuilds the port 3 grid from kol_max_item2. When both
        /// ports share default_modeN, enable_dev_item2 is the lowest address port 3 may use. The
        /// method does nothing when no adapter row exists and logs any exception.
        /// </summary>
        private void InitPort3Mode()
        {
            int rows = 25;
            int columns = 10;
            try
            {
                CfgDataSet.modbus_adapterRow madap = DeviceData.modbus_adapter.FindByaddress(fulladr);
                enable_dev_item2 = 247;
                if (madap != null)
                {
                    if (Port3NetTableLayoutPanel != null) Port3NetTableLayoutPanel.SuspendLayout();
                    // A limit of 247 gives a 25x10 grid of 250 cells, and the check below disables
                    // the cells for 248 to 250. When port 2 is also at 247, port 3 starts at 124,
                    // right after port 2's range of 1 to 123.
                    if (kol_max_item2 == 247)
                    {
                        rows = 25; columns = 10;
                        if (kol_max_item1 == 247) enable_dev_item2 = 124;
                        if (kol_max_item1 == 28) enable_dev_item2 = 29;
                        if (kol_max_item1 == 32) enable_dev_item2 = 33;
                    }
                    // Limits of 28 and 32 use 6x5 and 6x6 grids. Pairing either one with a port 2
                    // limit of 247 logs a warning and leaves the cut-off at 247, so in the
                    // shared-mode case no port 3 cell is enabled.
                    if (kol_max_item2 == 28)
                    {
                        rows = 6; columns = 5;
                        if (kol_max_item1 == 247)
                        {
                            Fenralin.Logging.Log.Add(string.Format("WARNING InitPort3Mode- запрещенная комбинация режимов - проверить в программе port2 {0} port3 {1}", madap.port2_rejim, madap.port3_rejim)); 
                        }
                        if (kol_max_item1 == 28) enable_dev_item2 = 15;
                        if (kol_max_item1 == 32) enable_dev_item2 = 15;
                    }
                    if (kol_max_item2 == 32)
                    {
                        rows = 6; columns = 6;
                        if (kol_max_item1 == 247)
                        {
                            Fenralin.Logging.Log.Add(string.Format("WARNING InitPort3Mode- запрещенная комбинация режимов - проверить в программе port2 {0} port3 {1}", madap.port2_rejim, madap.port3_rejim));
                        }
                        if (kol_max_item1 == 28) enable_dev_item2 = 15;
                        // With both limits at 32, port 3 starts at 17, after port 2's range of 1
                        // to 16. Any mix of 28 and 32 starts port 3 at 15, after port 2's range of
                        // 1 to 14.
                        if (kol_max_item1 == 32) enable_dev_item2 = 17;
                    }
                    // The panel is replaced only when its size has to change. Handlers are
                    // detached from the old panel and the tab page is cleared before the new panel
                    // is created, wired and added, so the old panel no longer delivers device
                    // events.
                    if (Port3NetTableLayoutPanel == null ||
                        Port3NetTableLayoutPanel.RowCount != rows || Port3NetTableLayoutPanel.ColumnCount != columns)
                    {
                        if (Port3NetTableLayoutPanel != null)
                        {
                            Port3NetTableLayoutPanel.DeviceAction -= new DevicePanel.DeviceEventHandler(Port3DevicePanel_DeviceAction);
                            Port3NetTableLayoutPanel.ContextMenuOpening -= new System.ComponentModel.CancelEventHandler(Port3DevicePanel_ContextMenuOpening);
                            Port3DevicesTabPage.Controls.Clear();
                        }
                        Port3NetTableLayoutPanel = new DevicePanel(rows, columns);
                        Port3NetTableLayoutPanel.DeviceAction += new DevicePanel.DeviceEventHandler(Port3DevicePanel_DeviceAction);
                        Port3NetTableLayoutPanel.ContextMenuOpening += new System.ComponentModel.CancelEventHandler(Port3DevicePanel_ContextMenuOpening);
                        Port3DevicesTabPage.Controls.Add(Port3NetTableLayoutPanel);
                    }
                    bool ispecial = false;
                    // Shared mode means both ports are in default_modeN and port 2 is enabled.
                    // Only in that mode are port 3 cells below enable_dev_item2 disabled.
                    if (madap.port2_mode.CompareTo(default_modeN) == 0 && madap.port3_mode.CompareTo(default_modeN) == 0 && madap.port2_enable) ispecial = true;
                    for (int r = 0; r < Port3NetTableLayoutPanel.RowCount; r++)
                    {
                        for (int c = 0; c < Port3NetTableLayoutPanel.ColumnCount; c++)
                        {
                            byte address = (byte)(r * Port3NetTableLayoutPanel.ColumnCount + c + 1);
                            DevicePictureBox dpb = (DevicePictureBox)Port3NetTableLayoutPanel.GetControlFromPosition(c, r);
                            // A disabled port disables every cell, and addresses above the port's
                            // limit are disabled as well.
                            if (!madap.port3_enable)
                            {
                                dpb.DeviceType = DEVICES.UNKNOWN; dpb.Enabled = false;
                                continue;
                            }
                            if (address > kol_max_item2) { dpb.DeviceType = DEVICES.UNKNOWN; dpb.Enabled = false; continue; }
                            if (!ispecial || (ispecial && address >= enable_dev_item2))
                            {
                                // Each enabled cell looks up the port 3 device by address, adapter
                                // and port name. A found device sets the cell's ModBus type and
                                // marks the cell with the adapter's own device type.
                                CfgDataSet.modbus_devicesRow row = bd_data.modbus_devices.FindByaddressadapter_addressport(address, fulladr, "Порт3");
                                dpb.Enabled = true;
                                if (row != null)
                                {
                                    dpb.MBDeviceType = row.type.GetCodeByTypeStringM();
                                    dpb.DeviceType = MBdevtype;
                                }
                            }
                            else { dpb.DeviceType = DEVICES.UNKNOWN; dpb.Enabled = false; }                            
                        }
                    }
                    // ResumeLayout is called on whichever panel is current after any rebuild.
                    Port3NetTableLayoutPanel.ResumeLayout();
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }
        /// <summary>
        /// Builds the port 2 grid the same way InitPort3Mode builds port 3, except that
        /// enable_dev_item1 is the highest address port 2 may use in shared mode. The grid stays
        /// hidden while it is rebuilt and filled.
        /// </summary>
        private void InitPort2Mode()
        {
            // These starting values apply when kol_max_item1 matches none of the branches below,
            // as with the MB_RW limit of 127. A 13x10 grid then gives 130 cells, and the limit
            // disables 128 to 130.
            int rows = (MBdevtype == DEVICES.MODBUS_ADAPTERMB_RW) ? 13 : 25;
            int columns = 10;
            try
            {
                CfgDataSet.modbus_adapterRow madap = DeviceData.modbus_adapter.FindByaddress(fulladr);
                enable_dev_item1 = (MBdevtype == DEVICES.MODBUS_ADAPTERMB_RW) ? 127 : 247;
                if (madap != null)
                {
                    if (Port2NetTableLayoutPanel != null) Port2NetTableLayoutPanel.SuspendLayout();
                    if (kol_max_item1 == 247)
                    {
                        rows = 25; columns = 10; 
                        enable_dev_item1 = 123;
                    }
                    // Limits of 28 and 30 share a 6x5 grid of exactly 30 cells. The cut-off starts
                    // at the limit itself; it becomes 28 when port 3's limit is 247 and 14 when it
                    // is 28 or 32.
                    if ((kol_max_item1==28)||(kol_max_item1==30))
                    {
                        rows = 6; columns = 5;
                        enable_dev_item1 = kol_max_item1;
                        if (kol_max_item2 == 247) enable_dev_item1 = 28; //если второй транслирует 28
                        if (kol_max_item2 == 28) enable_dev_item1 = 14;
                        if (kol_max_item2 == 32) enable_dev_item1 = 14;
                    }
                    // With port 3 at 247, port 2 keeps all 32 addresses. With port 3 at 28 or 32,
                    // port 2 gets 14 or 16, which ends just before the start of port 3's range.
                    if (kol_max_item1 == 32)
                    {
                        rows = 6; columns = 6;
                        if (kol_max_item2 == 247) enable_dev_item1 = 32;
                        if (kol_max_item2 == 28) enable_dev_item1 = 14;
                        if (kol_max_item2 == 32) enable_dev_item1 = 16;
                    }
                    if (Port2NetTableLayoutPanel == null ||
                        Port2NetTableLayoutPanel.RowCount != rows || Port2NetTableLayoutPanel.ColumnCount != columns)
                    {
                        if (Port2NetTableLayoutPanel != null)
                        {
                            // The old panel is hidden before it is detached and removed, and the
                            // new one stays hidden until every cell is set, so a partly filled
                            // grid is never shown.
                            Port2NetTableLayoutPanel.Visible = false;
                            Port2NetTableLayoutPanel.DeviceAction -= new DevicePanel.DeviceEventHandler(Port2DevicePanel_DeviceAction);
                            Port2NetTableLayoutPanel.ContextMenuOpening -= new System.ComponentModel.CancelEventHandler(Port2DevicePanel_ContextMenuOpening);
                            Port2DevicesTabPage.Controls.Clear();
                        }
                        Port2NetTableLayoutPanel = new DevicePanel(rows, columns);
                        Port2NetTableLayoutPanel.Visible = false;
                        Port2NetTableLayoutPanel.DeviceAction += new DevicePanel.DeviceEventHandler(Port2DevicePanel_DeviceAction);
                        Port2NetTableLayoutPanel.ContextMenuOpening += new System.ComponentModel.CancelEventHandler(Port2DevicePanel_ContextMenuOpening);
                        Port2DevicesTabPage.Controls.Add(Port2NetTableLayoutPanel);
                    }
                    bool ispecial = false;
                    // Shared mode for port 2 requires port 3 to be enabled. In that mode only
                    // addresses up to enable_dev_item1 stay usable.
                    if (madap.port2_mode.CompareTo(default_modeN) == 0 && madap.port3_mode.CompareTo(default_modeN) == 0&& madap.port3_enable ) ispecial = true;
                    for (int r = 0; r < Port2NetTableLayoutPanel.RowCount; r++)
                    {
                        for (int c = 0; c < Port2NetTableLayoutPanel.ColumnCount; c++)
                        {
                            byte address = (byte)(r * Port2NetTableLayoutPanel.ColumnCount + c + 1);
                            DevicePictureBox dpb = (DevicePictureBox)Port2NetTableLayoutPanel.GetControlFromPosition(c, r);
                            if (!madap.port2_enable) { dpb.DeviceType = DEVICES.UNKNOWN; dpb.Enabled = false;continue; }                            
                            if (address > kol_max_item1) { dpb.DeviceType = DEVICES.UNKNOWN; dpb.Enabled = false; continue; }
                            // For example, both limits at 32 give a cut-off of 16, so cells 1 to
                            // 16 are enabled and cells 17 to 32 are left to port 3.
                            if (!ispecial || (ispecial && address <= enable_dev_item1)) 
                            {
                                CfgDataSet.modbus_devicesRow row = bd_data.modbus_devices.FindByaddressadapter_addressport(address, fulladr, "Порт2");
                                dpb.Enabled = true;
                                if (row != null)
                                {
                                    dpb.MBDeviceType = row.type.GetCodeByTypeStringM();
                                    dpb.DeviceType = MBdevtype;
                                }
                            }
                            else { dpb.DeviceType = DEVICES.UNKNOWN; dpb.Enabled = false; }                                      
                        }
                    }
                    Port2NetTableLayoutPanel.Visible = true;
                    Port2NetTableLayoutPanel.ResumeLayout();
                }
            }
            catch (Exception ex)
            {
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Handles a click on a port 2 grid cell. The clicked cell is highlighted first. A right
        /// click then deletes the device there or ends placement. A left click opens an existing
        /// device's settings, or creates a device of the kind in seldev when the cell's cursor is
        /// not the default one.
        /// </summary>
        private void Port2DevicesNet_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                byte address = ((DevicePictureBox)sender).Address;
                // The device is looked up before any branch, and whether it exists decides between
                // edit or delete on one side and create or cancel on the other.
                CfgDataSet.modbus_devicesRow device = bd_data.modbus_devices.FindByaddressadapter_addressport(address, fulladr, "Порт2");
                for (int r = 0; r < Port2NetTableLayoutPanel.RowCount; r++)
                {
                    for (int c = 0; c < Port2NetTableLayoutPanel.ColumnCount; c++)
                    {
                        DevicePictureBox dpb = (DevicePictureBox)Port2NetTableLayoutPanel.GetControlFromPosition(c, r);
                        // Only the clicked cell turns gold. Addresses of 248 and above are never
                        // highlighted, which matches the 247 limit the branches below apply.
                        if (dpb.Address == address && dpb.Address <248) dpb.BackColor = Color.Gold;
                        else dpb.BackColor = System.Drawing.SystemColors.Control;
                    }
                }
                if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
                {
                    if (address > 247) return;
                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: щелчок правой кнопкой мыши");
                    if (device != null)
                    {
                        DeleteDeviceFromPort2Net(address);
                        SetChanges();
                        PelreVikMain.AddUserLogEntry("ModBusAdapterForm: удалено ModBus-устройство с адреса " + address.ToString());
                    }
                    else//выход из режима выбора устройства
                    {
                        // A right click on an empty cell ends placement: all three grid cursors go
                        // back to default, the tool buttons are unchecked and seldev is cleared.
                        Port2NetTableLayoutPanel.Cursor = Cursors.Default;
                        Port3NetTableLayoutPanel.Cursor = Cursors.Default;
                        VerticalNetTableLayoutPanel.Cursor = Cursors.Default;
                        foreach (Object toolItem in DeviceToolStrip.Items)
                        {
                            // Items are matched by exact type name, so only items whose type is
                            // exactly ToolStripButton are unchecked, not items of derived types.
                            if (toolItem.GetType().Name == typeof(ToolStripButton).Name)
                            {
                                ((ToolStripButton)toolItem).Checked = false;
                            }
                        }
                        seldev = null;
                        PelreVikMain.AddUserLogEntry("ModBusAdapterForm: сброшен режим выделения устройства");
                    }
                }
                else
                {
                    PelreVikMain.AddUserLogEntry("ModBusAdapterForm: щелчок левой кнопкой мыши");
                    if (device != null)
                    {
                        if (address > 247) return;
                        // A left click on an existing device opens its port 2 settings through
                        // UpdateDeviceData, using the type decoded from the stored string.
                        MODBUS.MODBUSDEVICES dt = device.type.GetCodeByTypeStringM();
                        UpdateDeviceData(dt, address, "Порт2");
                        PelreVikMain.AddUserLogEntry("ModBusAdapterForm: просмотр настроек ModBus-устройства по адресу " + address.ToString());
                    }
                    else 
                    {
                        // An empty cell accepts a new device only while its cursor differs from
                        // the default, which is how active placement is detected here.
                        if (((Control)sender).Cursor != Cursors.Default)
                        {
                            if (address > 247) { MessageBox.Show("Невозможно добавление устройства на указанный адрес", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand); return; }
                            // In default_mode, port 2 rejects fire detectors and takes only one
                            // device in total. The Select counts every device already on port 2 of
                            // this adapter.
                            if (Port2ModeComboBox.SelectedItem.ToString() == default_mode)
                            {
                                if (seldev == AddFireAlertButton) { MessageBox.Show("Невозможно добавление пожарного извещателя для порта в заданном режиме работы", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand); PelreVikMain.AddUserLogEntry("ModBusAdapterForm: попытка создания ModBus-устройства типа пожарный извещатель на адресе " + address.ToString() + " для порта 2 в режиме " + default_mode); return; }
                                CfgDataSet.modbus_devicesRow[] mdr = (CfgDataSet.modbus_devicesRow[])bd_data.modbus_devices.Select(
                                    "adapter_address = " + fulladr.ToString() + " AND port = 'Порт2'", "address ASC");
                                if (mdr.Length > 0) { MessageBox.Show("Невозможно добавление более одного устройства для порта в заданном режиме работы", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand); PelreVikMain.AddUserLogEntry("ModBusAdapterForm: попытка создания более одного устройства ModBus на адресе " + address.ToString() + " для порта 2 в режиме " + default_mode); return; }
                            }
                            CfgDataSet.modbus_devicesRow newDevice = bd_data.modbus_devices.Newmodbus_devicesRow();
                            newDevice.adapter_address = fulladr;
                            newDevice.address = address;
                            newDevice.port = "Порт2";
                            // The new device gets the opposite of the port's mode: a default_modeN
                            // port stores default_mode, and any other port mode stores
                            // default_modeN.
                            if (Port2ModeComboBox.SelectedItem.ToString() == default_modeN) newDevice.mode = default_mode; else newDevice.mode = default_modeN;
                            newDevice.name = "Устройство " + address.ToString();
                            // seldev picks the type: fire detector, ADAPTER, ADAPTER_S or ASUTP,
                            // and each branch also updates the clicked cell. Any other seldev
                            // throws, the outer catch logs it, and no row is added.
                            if (seldev == AddFireAlertButton)
                            {
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm: создание ModBus устройства типа пожарный извещатель на адресе " + address.ToString());
                                newDevice.type = MODBUS.MODBUSDEVICES.FIRE_ALERT.GetTypeStringByCode();
                                ((DevicePictureBox)sender).MBDeviceType = MODBUS.MODBUSDEVICES.FIRE_ALERT;
                                ((DevicePictureBox)sender).DeviceType = MBdevtype;
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm: успешно");
                            }
                            else if (seldev == ModBusDeviceStripButton)
                            {
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm: создание ModBus устройства типа пожарный извещатель на адресе " + address.ToString());
                                newDevice.type = MODBUS.MODBUSDEVICES.ADAPTER.GetTypeStringByCode();
                                ((DevicePictureBox)sender).MBDeviceType = MODBUS.MODBUSDEVICES.ADAPTER;
                                ((DevicePictureBox)sender).DeviceType = MBdevtype;
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm: успешно");
                            }
                            else if (seldev == AdapterToolStripButton)
                            {
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm: создание ModBus устройства типа адаптер на адресе " + address.ToString());
                                newDevice.type = MODBUS.MODBUSDEVICES.ADAPTER_S.GetTypeStringByCode();
                                ((DevicePictureBox)sender).MBDeviceType = MODBUS.MODBUSDEVICES.ADAPTER_S;
                                ((DevicePictureBox)sender).DeviceType = MBdevtype;
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm: успешно");
                            }
                            else if (seldev == AddAcypButton)
                            {
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm: создание ModBus устройства типа Acytp " + address.ToString());
                                newDevice.type = MODBUS.MODBUSDEVICES.ASUTP.GetTypeStringByCode();
                                ((DevicePictureBox)sender).MBDeviceType = MODBUS.MODBUSDEVICES.ASUTP;
                                ((DevicePictureBox)sender).DeviceType = MBdevtype;
                                PelreVikMain.AddUserLogEntry("ModBusAdapterForm: успешно");
                            }
                            else throw new Exception();
                            // The row is committed with AcceptChanges. The port 2 mode selector is
                            // then locked, so the mode cannot change once a device is placed, and
                            // SetChanges is called last.
                            bd_data.modbus_devices.Addmodbus_devicesRow(newDevice);
                            bd_data.modbus_devices.AcceptChanges();
                            Port2ModeComboBox.Enabled = false;
                            SetChanges();
                        }
                    }
                }
            }
            catch (Exception ex) { PelreVikMain.AddException(ex); }
        }
    }
}
