/*
 * Drives the settings page of a network panel form. It binds alarm zones to fire zones through a
 * combo box that floats over a list view cell. It refreshes the device slots, error flags and tabs
 * from the CfgDataSet rows of the panel at fulladr. It also loads and saves the serial Modbus port
 * fields of the ph_panel row. Edits go straight into phdata, are committed with AcceptChanges, and
 * SetChanges marks the window title as modified. UpdateData needs fulladr and DeviceAddress set
 * first, and it calls MsiPanelUpdateDate when the MSI tab is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using ZBUS;

namespace PelreVik
{
    public partial class PHNetForm : PHEForm
    {
        /// <summary>
        /// Keeps the alarm zone list in step with post_count of the ariadna row, at eight alarm
        /// zones per post. Growing adds combo items, and shrinking removes the tail items along
        /// with every binding that points at them.
        /// </summary>
        private void PostNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The ariadna address is fulladr shifted left 8 bits plus 0x1e, e.g. fulladr 2 gives
            // 0x21e (542). AlarmZonesComboBox_KeyPress uses the same formula, so bindings written
            // there are the ones found here.
            ulong concadr = (fulladr << 8) + 0x1e;
            // The row is used without a null check, so a missing ariadna row throws before
            // anything changes.
            CfgDataSet.ariadnaRow r = phdata.ariadna.FindByaddress(concadr);
            int oldpostcnt = r.post_count;
            r.post_count = (byte)PostNumericUpDown.Value;
            int newpostcnt = r.post_count;

            if (newpostcnt > oldpostcnt)
            {
                object[] zones = new object[(newpostcnt - oldpostcnt) * 8];
                // Zones are numbered from 1 by post, e.g. going from 2 to 3 posts adds 16 zones,
                // the zones 17 to 24.
                for (int i = 0; i < zones.Length; i++) zones[i] = (byte)(oldpostcnt * 8 + i + 1);
                AlarmZonesComboBox.Items.AddRange(zones);

            }

            if (newpostcnt < oldpostcnt)
            {
                for (int i = 0; i < (oldpostcnt - newpostcnt) * 8; i++)
                {
                    // Reads the same index every pass because RemoveAt below shifts the next
                    // surplus item into it. Going from 3 to 2 posts, index 16 is read and removed
                    // eight times.
                    byte azone = (byte)AlarmZonesComboBox.Items[newpostcnt * 8];
                    string sel = "(address = " + concadr.ToString() + ") AND (alarm_zone = " + azone.ToString() + ")";
                    // Finds every binding of the zone being removed for this ariadna address,
                    // across all fire zones.
                    CfgDataSet.ariadna_bindRow[] rr = (CfgDataSet.ariadna_bindRow[])phdata.ariadna_bind.Select(sel);
                    foreach (CfgDataSet.ariadna_bindRow rrr in rr)
                    {
                        // List items are keyed by fire zone text. item[0] throws if no item has
                        // that key.
                        ListViewItem[] item = AriadnaListView.Items.Find(rrr.fire_zone.ToString(), true);
                        item[0].SubItems[2].Text = "";
                        // Delete only marks the row. AcceptChanges at the end of the method
                        // removes it from the table for good.
                        rrr.Delete();
                    }
                    AlarmZonesComboBox.Items.RemoveAt(newpostcnt * 8);
                }
            }

            // Commits every pending change in phdata, so these edits can no longer be rolled back
            // with RejectChanges.
            phdata.AcceptChanges();

            SetChanges();
        }

        private void AriadnaListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {

            // Column 2 holds the alarm zone, and the combo box is kept 2 px narrower than it so it
            // fits inside the cell.
            if (e.ColumnIndex == 2)
            {
                AlarmZonesComboBox.Width = NotificationZonesColumn.Width - 2;
            }

        }

        /// <summary>
        /// Opens the alarm zone editor when the user right-clicks in column 2 of a row. Clicks
        /// elsewhere are ignored.
        /// </summary>
        private void AriadnaListView_MouseClick(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                ListViewItem item = AriadnaListView.GetItemAt(e.X, e.Y);
                if (item == null) return;
                ListViewItem.ListViewSubItem subitem = item.GetSubItemAt(e.X, e.Y);
                int subind = item.SubItems.IndexOf(subitem);
                if (subind == 2)
                {
                    Rectangle itemrect = AriadnaListView.GetItemRect(item.Index);
                    AriadnaListView.EnsureVisible(item.Index);
                    // The combo shares the list view's parent, so the list view location is added.
                    // X skips the two columns before the alarm zone column plus 4 px.
                    AlarmZonesComboBox.Location = new Point(4 + itemrect.X + AriadnaListView.Location.X + FireZonesColumn.Width + FireDescriptionColumn.Width, itemrect.Y + AriadnaListView.Location.Y);
                    byte res = 0;
                    // An empty cell means the fire zone has no binding yet, so the first zone is
                    // preselected. Otherwise the byte value selects the equal boxed byte item.
                    if (byte.TryParse(item.SubItems[2].Text, out res)) AlarmZonesComboBox.SelectedItem = res; else AlarmZonesComboBox.SelectedIndex = 0;
                    AlarmZonesComboBox.Visible = true;
                    AlarmZonesComboBox.BringToFront();
                    AlarmZonesComboBox.Focus();
                }
            }

        }

        /// <summary>
        /// Losing focus hides the editor without saving the selection.
        /// </summary>
        private void AlarmZonesComboBox_Leave(object sender, EventArgs e)
        {
            AlarmZonesComboBox.Visible = false;
        }

        /// <summary>
        /// Enter saves the selected alarm zone for the row under the editor and shows it in the
        /// cell. Both Enter and Escape close the editor.
        /// </summary>
        private void AlarmZonesComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                int x = AlarmZonesComboBox.Location.X + AlarmZonesComboBox.Width / 2;
                int y = AlarmZonesComboBox.Location.Y + AlarmZonesComboBox.Height / 2;
                // The target row is found by hit-testing the combo box centre, which works because
                // the box was placed over that row's cell.
                ListViewItem item = AriadnaListView.HitTest(x, y).Item;
                ulong concadr = (fulladr << 8) + 0x1e;
                ushort fz = ushort.Parse(item.SubItems[0].Text);
                byte az = 0;
                CfgDataSet.ariadna_bindRow r = null;
                // A number in the cell means a binding already exists. It is looked up by address,
                // old alarm zone and fire zone, and its alarm zone is then overwritten below.
                if (byte.TryParse(item.SubItems[2].Text, out az))
                {
                    r = phdata.ariadna_bind.FindByaddressalarm_zonefire_zone(concadr, az, fz);
                }
                else
                {
                    // An empty cell creates a new binding row for this fire zone.
                    r = phdata.ariadna_bind.Newariadna_bindRow();
                    r.address = concadr;
                    r.fire_zone = fz;
                    r.alarm_zone = (byte)AlarmZonesComboBox.SelectedItem;
                    phdata.ariadna_bind.Addariadna_bindRow(r);
                }
                // For an existing binding this changes a key column of the row.
                r.alarm_zone = (byte)AlarmZonesComboBox.SelectedItem;
                phdata.AcceptChanges();
                SetChanges();
                item.SubItems[2].Text = r.alarm_zone.ToString();
            }
            // Escape closes the editor without saving anything.
            if ((e.KeyChar == '\r') || (e.KeyChar == (char)Keys.Escape)) AlarmZonesComboBox.Visible = false;
        }

        /// <summary>
        /// Rebuilds the whole page from phdata: the description, panel type, TCP fields, IP error
        /// flags, the three device panels and the choice of hardware tab.
        /// </summary>
        private void UpdateData()
        {
            CfgDataSet.devicesRow devicesRow = null;
            CfgDataSet.tcp_ipRow tcp_row = null;
            // NumericUpDown throws ArgumentOutOfRangeException if fulladr lies outside its Minimum
            // and Maximum.
            AddressNumericUpDown.Value = fulladr;
            devicesRow = phdata.devices.FindByaddress(fulladr);
            DescriptionTextBox.Text = devicesRow.Description;
            CfgDataSet.ph_panelRow row = phdata.ph_panel.FindByaddress(fulladr);
            // This address is fulladr plus 0x1e with no shift, e.g. fulladr 2 gives 32. Whether
            // that row exists sets the checkbox, rezPlatExist and, for E panels, the extra TCP
            // group.
            CfgDataSet.devicesRow devicesRowResPan = phdata.devices.FindByaddress((0x1e) + fulladr);

            if (devicesRowResPan != null)
            {
                ResDevCheckBox.Checked = true;
                rezPlatExist = true;
            }
            else
            {
                ResDevCheckBox.Checked = false;
                rezPlatExist = false;
            }

            // The panel type is read back from the combo box, so the code from the modification
            // string must be one of its values. Otherwise SelectedValue stays null and the cast
            // throws.
            ModificationComboBox.SelectedValue = ZBUSBase.GetPHCBTypeCodeByString(row.modification);

            PH_CB_TYPE panelType = (PH_CB_TYPE)ModificationComboBox.SelectedValue;
            //определяем тип плат на основании типа платы в БД

            if (ZBUSBase.IsPEPanel(panelType))
            {
                // The C check runs before the E check. Each branch writes the matching type string
                // back into the devices row.
                if (ZBUSBase.IsCPanel(panelType))
                {
                    DeviceType = DEVICES.PHE_C_PANEL;
                    devicesRow.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_C_PANEL);
                }
                else
                    if (ZBUSBase.IsEPanel(panelType))
                    {
                        DeviceType = DEVICES.PHE_E_PANEL;
                        devicesRow.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_E_PANEL);
                    }
            }
            else
            {
            }
            // E panels get TCP settings. Other panels have their TCP rows deleted and the TCP
            // controls disabled.
            if (ZBUSBase.IsEPanel(panelType))
            {
                TcpInterfaceEnabled(true);
                b_tcp_row = phdata.tcp_ip.FindByaddress(DeviceAddress);
                SetTcpValueDown(ipAddressControl1, ipMaskrdControl2, ipMaskrdControl3, numericUpDown1, numericUpDown2);

                if (devicesRowResPan != null)
                {
                    TcpInterfaceDopEnabled(true);
                    SetTcpValueDopDown(ipAddressControl1, label4, ipAddressControl4, groupBox2, label3, ipAddressControl3, label2, ipAddressControl2);
                }
                else TcpInterfaceDopEnabled(false);

                PelreVikMain.AddUserLogEntry("PHNETForm: UpdateDate TcpInterfaceEnabled(true)");
            }
            else
            {
                TcpInterfaceEnabled(false);
                TcpInterfaceDopEnabled(false);
                b_tcp_row = phdata.tcp_ip.FindByaddress(DeviceAddress);
                if (b_tcp_row != null)
                    b_tcp_row.Delete();

                // The extra row at DeviceAddress + 30 is removed only for addresses 1 to 30, e.g.
                // address 5 also deletes row 35.
                if ((DeviceAddress > 0) & (DeviceAddress <= 30))
                {
                    b_tcp_row = phdata.tcp_ip.FindByaddress(DeviceAddress + 30);
                    if (b_tcp_row != null)
                        b_tcp_row.Delete();
                }
                b_tcp_row = null;
            }
            //ErrorDetectionIP
            devList = new List<CfgDataSet.devicesRow>();
            // errorIP is used as bits: bit 0 is set when duplicate IPs exist, and bit 1 when this
            // panel has more than six broadcast addresses. Each parity test sets or clears one bit
            // and leaves the other alone, e.g. 2 becomes 3 with duplicates and 3 becomes 2 without
            // them.
            List<uint> existIP = MainForm.CountIPEqualOneAdr(phdata);
            if (existIP.Count > 0)
            {
                if (errorIP % 2 == 0) errorIP++;
            }
            else
            {
                if (errorIP % 2 == 1) errorIP--;
            }
            //ErrorDetectionIPAll


            for (int i = 1; i <= 64; i++)
            {
                // Sub-device address is fulladr shifted 8 bits plus slot 1 to 64, e.g. fulladr 2
                // slot 5 gives 517.
                ulong inadr = (fulladr << 8) + (ulong)(i);

                devicesRow = phdata.devices.FindByaddress(inadr);
                if (devicesRow != null)
                {
                    devList.Add(devicesRow);
                }
            }
            MainForm.broadcastListForming(phdata, fulladr, devList, exsistAdress);
            if (exsistAdress.Count > 6)
            {
                // errorIP / 2 % 2 reads bit 1, and adding or subtracting 2 flips only that bit.
                if (errorIP / 2 % 2 == 0) errorIP += 2;
            }
            else
            {
                if (errorIP / 2 % 2 == 1) errorIP -= 2;
            }

            for (int i = 1; i <= 64; i++)
            {
                ulong inadr = (fulladr << 8) + (ulong)(i);
                // Bits per slot: 1 duplicate IP, 2 failed address and gateway check, 4 not
                // unicast. For E routers also: 0x10 and 0x20 for the same two checks on the down
                // interface, 0x40 more than six broadcast addresses, 0x80 duplicate down IP. Empty
                // slots keep 0.
                uint ErrorCode = 0;

                devicesRow = phdata.devices.FindByaddress(inadr);
                tcp_row = phdata.tcp_ip.FindByaddress(inadr);

                if (devicesRow != null)
                {
                    DEVICES curr = ZBUSBase.GetCodeByTypeStringP(devicesRow.type);

                    // Router types are switched to the generation of the panel, C or E, and
                    // written back into the devices row.
                    if ((ZBUSBase.IsERouter(curr)) && ZBUSBase.IsCPanel(panelType))
                    {
                        curr = DEVICES.PH_ROUTER;
                        devicesRow.type = ZBUSBase.GetTypeStringByCodeP(curr);
                    }

                    if ((ZBUSBase.IsCRouter(curr)) && ZBUSBase.IsEPanel(panelType))
                    {
                        curr = DEVICES.PH_E_ROUTER;
                        devicesRow.type = ZBUSBase.GetTypeStringByCodeP(curr);
                    }

                    // The IP and mask are shown only for E panels with a TCP row. Other slots get
                    // an empty list.
                    List<string> arrIP = new List<string>();
                    if ((tcp_row != null) && (ZBUSBase.IsEPanel(panelType)))
                    {
                        // Selects every address strictly between fulladr << 8 and (fulladr + 1) <<
                        // 8, i.e. all sub-devices of this panel. For fulladr 2 that is 513 to 767.
                        string curRou = "((address > " + (fulladr << 8).ToString()
                        + ") AND (address < " + ((fulladr + 1) << 8).ToString() + "))";
                        List<uint> listadr = new List<uint>();
                        List<CfgDataSet.devicesRow> listroud = new List<CfgDataSet.devicesRow>();
                        CfgDataSet.devicesRow[] curarr = (CfgDataSet.devicesRow[])phdata.devices.Select(curRou);
                        if ((curarr != null) && (curarr.Length > 0)) listroud.AddRange(curarr);

                        arrIP.Add(tcp_row.IPAdres);
                        arrIP.Add(tcp_row.Maska);

                        //ErrorDetectionIP
                        if (existIP.Contains(tcp_row.IPValue))
                        {
                            ErrorCode += 1;
                        }
                        bool isIP = MainForm.isAdrAndShlus(tcp_row.IPAdres, tcp_row.Maska, tcp_row.Shlus);
                        if (!isIP) ErrorCode += 2;
                        List<uint> lBrAdresses = new List<uint>();
                        // The list of all broadcast addresses is rebuilt for each slot that has a
                        // TCP row.
                        MainForm.AllbroadcastListForming(phdata, lBrAdresses);
                        bool adrResult;
                        bool isUni = MainForm.isAdrUnicast(tcp_row.IPAdres, tcp_row.Maska, tcp_row.Shlus, lBrAdresses, out adrResult);
                        if (!isUni) ErrorCode += 4;

                        if (curr == DEVICES.PH_E_ROUTER)
                        {
                            // Counts broadcast addresses for the router's own address over this
                            // panel's sub-devices. More than six sets 0x40.
                            MainForm.broadcastListForming(phdata, tcp_row.address, listroud, listadr);
                            if (listadr.Count > 6)
                            {
                                ErrorCode += 0x40;
                            }
                            uint IPDown = MainForm.GetUintIP(tcp_row.IpAdresDown);
                            isIP = MainForm.isAdrAndShlus(tcp_row.IpAdresDown, tcp_row.MaskaDown, tcp_row.ShlusDown);
                            if (!isIP) ErrorCode += 0x10;
                            isUni = MainForm.isAdrUnicast(tcp_row.IpAdresDown, tcp_row.MaskaDown, tcp_row.ShlusDown, lBrAdresses, out adrResult);
                            if (!isUni) ErrorCode += 0x20;
                            if (existIP.Contains(IPDown))
                            {
                                ErrorCode += 0x80;
                            }

                        }
                        //ErrorDetectionIPAll
                    }
                    SlaveDevicePanel.SetDevice(i, curr, arrIP);
                    // Red marks a device whose type has a settings row according to IsData.
                    if (IsData(phdata, curr, inadr)) SlaveDevicePanel.SetFontColor(i, Color.Red); else SlaveDevicePanel.SetFontColor(i, Color.Black);
                }
                else
                {
                    SlaveDevicePanel.SetDevice(i, DEVICES.UNKNOWN);
                    SlaveDevicePanel.SetFontColor(i, Color.Black);
                }

                // Called for every slot so that a slot left empty clears its old error colour.
                SlaveDevicePanel.SetErrorColor(i, ErrorCode);
            }

            // The mate panel shows top-level devices at addresses 1 to 60, which are used
            // unshifted.
            for (int i = 1; i <= 60; i++)
            {
                devicesRow = phdata.devices.FindByaddress((ulong)i);
                if (devicesRow != null)
                {
                    DEVICES curr = ZBUSBase.GetCodeByTypeStringP(devicesRow.type);
                    MateDevicePanel.SetDevice(i, curr);
                }
                else
                {
                    MateDevicePanel.SetDevice(i, DEVICES.UNKNOWN);
                }
            }

            // E panels show the commutator tab and hide the MSI tab, and other panels do the
            // reverse. The ContainsKey checks keep a page from being added twice.
            if (DeviceType == DEVICES.PHE_E_PANEL)
            {
                if (!HardwareTabControl.Controls.ContainsKey("CommSysTabPage")) HardwareTabControl.Controls.Add(CommSysTabPage);
                CfgDataSet.ph_CommutatorRow[] arr = null;
                CfgDataSet.ph_CommutatorRow rt = null;
                for (int i = 1; i <= 20; i++)
                {
                    // Commutator slots 1 to 20 are looked up as commutator addresses 65 to 84
                    // under this panel. Any match is shown as ZEUS_PANEL.
                    arr = (CfgDataSet.ph_CommutatorRow[])phdata.ph_Commutator.Select(String.Format("commutator_address={0} AND address= {1}", 64 + i, fulladr));
                    if (arr != null && arr.Length > 0) rt = arr[0]; else rt = null;

                    if (rt != null)
                    {
                        DEVICES curr = DEVICES.ZEUS_PANEL;
                        CommutatorDevicePanel.SetDevice(i, curr);
                    }
                    else
                    {
                        CommutatorDevicePanel.SetDevice(i, DEVICES.UNKNOWN);
                    }
                }

                if (HardwareTabControl.Controls.ContainsKey("MSIDevTabPage")) HardwareTabControl.Controls.RemoveByKey("MSIDevTabPage");
            }
            else
            {
                if (HardwareTabControl.Controls.ContainsKey("CommSysTabPage")) HardwareTabControl.Controls.RemoveByKey("CommSysTabPage");
                if (!HardwareTabControl.Controls.ContainsKey("MSIDevTabPage")) HardwareTabControl.Controls.Add(MSIDevTabPage);

                MsiPanelUpdateDate();
            }

            // Passes the panel-wide errorIP bits. Invalidate(true) repaints the child controls as
            // well.
            this.SlaveDevicePanel.SetErrorColor(errorIP);
            this.Invalidate(true);

        }

        /// <summary>
        /// Loads the serial port fields of the ph_panel row into the controls. A typed getter
        /// throws when its column is DBNull, so each try writes a default first, and the reads that
        /// follow always succeed.
        /// </summary>
        public void MsiPanelUpdateDate()
        {
            PelreVikMain.AddUserLogEntry("PHNETForm: MsiPanelUpdateDate beg");
            CfgDataSet.ph_panelRow row = phdata.ph_panel.FindByaddress(fulladr);

            byte temp;
            try
            {
                temp = row.portNum1;
            }
            catch (Exception ex)
            {
                row.portNum1 = 0xFF;
            }
            try
            {
                temp = row.modbusAdres1;
            }
            catch (Exception ex)
            {
                row.modbusAdres1 = 1;
            }

            try
            {
                temp = row.rateFlag1;
            }
            catch (Exception ex)
            {
                row.rateFlag1 = 2;
            }
            try
            {
                temp = row.stopBit1;
            }
            catch (Exception ex)
            {
                row.stopBit1 = 0;
            }
            try
            {
                temp = row.parity1;
            }
            catch (Exception ex)
            {
                row.parity1 = 1;
            }
            try
            {
                temp = row.id1;
            }
            catch (Exception ex)
            {
                row.id1 = 0;
            }
            try
            {
                temp = row.flagAnswer1;
            }
            catch (Exception ex)
            {
                row.flagAnswer1 = 0;
            }
            int temp22;
            try
            {
                temp22 = row.offsetDataMaster1;
            }
            catch (Exception ex)
            {
                row.offsetDataMaster1 = 0;
            }

            try
            {
                temp22 = row.offsetDataSlave1;
            }
            catch (Exception ex)
            {
                row.offsetDataSlave1 = 10;
            }
            // portNum1 of 0xFF means no port is configured. SetDefaultValue then rewrites every
            // field before the controls are filled from the row.
            if (row.portNum1 == 0xFF)
            {
                isExistPortMSI = false;
                uart4Chtck.Checked = false;
                SetDefaultValue();
                SetEnabledMSI(false);
            }
            else
            {
                isExistPortMSI = true;
                SetEnabledMSI(true);
                uart4Chtck.Checked = true;
            }
            packageAdresValue.Value = row.offsetDataMaster1;
            devAderaValue.Value = row.offsetDataSlave1;
            stopbitValue.SelectedIndex = row.stopBit1;
            // Stored parity values 0 and 1 map to the same index, and anything above 1 maps to
            // index 2. MsiValueSave stores index 2 as 4, so 4 reads back as 2.
            parityValue.SelectedIndex = row.parity1 > 1 ? 2 : row.parity1;
            speedValue.SelectedIndex = row.rateFlag1;
            modbusAdresValue.Value = row.modbusAdres1;
            acknowledgment.Checked = row.flagAnswer1 == 1 ? true : false;
            PelreVikMain.AddUserLogEntry("PHNETForm: MsiPanelUpdateDate end");
        }

        /// <summary>
        /// With the port checked, writes port number 5 and every control value into the row.
        /// Unchecked, resets the row to defaults instead. Then commits phdata.
        /// </summary>
        public void MsiValueSave()
        {
            PelreVikMain.AddUserLogEntry(String.Format("PHNETForm: сохранение данных формы MsiValueSave {0} {1}", uart4Chtck.Checked, stopbitValue.SelectedIndex));
            CfgDataSet.ph_panelRow row = phdata.ph_panel.FindByaddress(fulladr);
            if (!uart4Chtck.Checked) SetDefaultValue();
            else
            {
                row.portNum1 = 5;
                row.offsetDataMaster1 = (short)packageAdresValue.Value;
                row.offsetDataSlave1 = (short)devAderaValue.Value;
                row.stopBit1 = (byte)stopbitValue.SelectedIndex;
                // Index 2 is saved as 4, the reverse of the mapping in MsiPanelUpdateDate.
                row.parity1 = (byte)(parityValue.SelectedIndex == 2 ? 4 : parityValue.SelectedIndex);
                row.rateFlag1 = (byte)speedValue.SelectedIndex;
                row.modbusAdres1 = (byte)modbusAdresValue.Value;
                row.flagAnswer1 = acknowledgment.Checked ? (byte)1 : (byte)0;
            }

            phdata.AcceptChanges();
        }

        /// <summary>
        /// Resets the port fields to the no-port values and commits only this row. flagAnswer1 ends
        /// at 0 because the later assignment wins.
        /// </summary>
        public void SetDefaultValue()
        {
            CfgDataSet.ph_panelRow row = phdata.ph_panel.FindByaddress(fulladr);
            PelreVikMain.AddUserLogEntry("PHNETForm: SetDefaultValue beg");
            row.portNum1 = 0xFF;
            row.modbusAdres1 = 1;
            row.parity1 = 1;
            row.rateFlag1 = 2;
            row.stopBit1 = 0;
            row.id1 = 0;
            row.flagAnswer1 = acknowledgment.Checked ? (byte)1 : (byte)0;
            row.offsetDataMaster1 = 10;
            row.offsetDataSlave1 = 0;
            row.flagAnswer1 = 0;
            row.AcceptChanges();
            PelreVikMain.AddUserLogEntry("PHNETForm: SetDefaultValue end");
        }


        /// <summary>
        /// Checking enables the port controls. Unchecking resets the row to defaults at once,
        /// before any save, and disables them.
        /// </summary>
        private void uart4Chtck_CheckedChanged(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(String.Format("PHNETForm: uart4Chtck_CheckedChanged {0}", uart4Chtck.Checked));
            if (uart4Chtck.Checked)
            {
                isExistPortMSI = true;
                SetEnabledMSI(true);
            }
            else
            {
                // If the port was already marked absent, the controls are enabled first, so the
                // disable call below starts from the enabled state.
                if (!isExistPortMSI) SetEnabledMSI(true);
                isExistPortMSI = false;
                SetDefaultValue();
                SetEnabledMSI(false);
            }
        }

        /// <summary>
        /// The dialog edits a merged copy of phdata. On OK, phdata is replaced by a copy of the
        /// dialog data and committed. On cancel, nothing changes.
        /// </summary>
        private void filterSetting_Click(object sender, EventArgs e)
        {
            filterModBusDeviceForm frm = new filterModBusDeviceForm();
            frm.DeviceData.Merge(phdata);
            frm.fulladr = fulladr;
            frm.Port = ZBUSBase.mdf_port5;
            frm.BoardAddress = DeviceAddress;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                phdata = (CfgDataSet)frm.DeviceData.Copy();
                phdata.AcceptChanges();
                this.SetChanges();
                this.Invalidate(true);
            }
        }

        private void stopbitValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(String.Format("PHNETForm: stopbitValue_SelectedIndexChanged {0}", stopbitValue.SelectedIndex));
        }

        private void parityValue_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(String.Format("PHNETForm: parityValue_SelectedIndexChanged {0} {1}",
                parityValue.SelectedIndex, stopbitValue.SelectedValue));

            // Parity index 0 or 1 forces the first stop bit option and locks the box. The box is
            // enabled just long enough to set it.
            if (parityValue.SelectedIndex == 0 || parityValue.SelectedIndex == 1)
            {
                stopbitValue.Enabled = true;
                stopbitValue.SelectedIndex = 0;
                stopbitValue.Enabled = false;
            }
            else
            {
                stopbitValue.Enabled = true;
            }
        }

        private void speedValue_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Включение/отключение панели параметров полявключения и выбора порта СОМ4
        /// </summary>
        /// <param name="setValue">Значение , которое надо установить </param>
        public void SetEnabledMSI(bool setValue)
        {
            PelreVikMain.AddUserLogEntry(String.Format("PHNETForm: SetEnabledMSI beg {0}",setValue));
            packageAdresValue.Enabled = setValue;
            devAderaValue.Enabled = setValue;
            // Same parity rule as the parity handler, except that here SelectedValue is set to 0
            // instead of SelectedIndex.
            if (parityValue.SelectedIndex == 0 || parityValue.SelectedIndex == 1)
            {
                stopbitValue.Enabled = true;
                stopbitValue.SelectedValue = 0;
                stopbitValue.Enabled = false;
            }
            else stopbitValue.Enabled = setValue;
            
            parityValue.Enabled = setValue;
            speedValue.Enabled = setValue;
            modbusAdresValue.Enabled = setValue;
            filterSetting.Enabled = setValue;
            PelreVikMain.AddUserLogEntry("PHNETForm: SetEnabledMSI end");
        }

        public void SetChanges()
        {
            // Trimming before appending leaves exactly one trailing asterisk however often this
            // runs, e.g. "Panel*" stays "Panel*".
            Text = Text.TrimEnd("*".ToCharArray()) + "*";
        }

        /// <summary>
        /// Returns true when a device of this type has a row in the table that holds its settings.
        /// Types not listed return otherTypes.
        /// </summary>
        internal static bool IsData(CfgDataSet phdata, DEVICES devtype, ulong address, bool otherTypes = false)
        {
            // Each type is checked against its own settings table by address. REMOTE_TABLE looks
            // only for pair number 1.
            switch (devtype)
            {
                case DEVICES.FEM_GAS:
                case DEVICES.FEM_WATER:
                case DEVICES.FEM_FOAM:
                case DEVICES.FEM_STORY:
                    if (phdata.ph_mapt.FindByaddress(address) != null) return true; else return false;
                case DEVICES.HOCHIKI_LC:
                    if (phdata.ph_lc.FindByaddress(address) != null) return true; else return false;
                case DEVICES.PH_INPUT:
                case DEVICES.PH_INPUT_CD:
                    if (phdata.ph_amin.FindByaddress(address) != null) return true; else return false;
                case DEVICES.PH_OUTPUT_VOLTAGE:
                case DEVICES.PH_OUTPUT_RELAY:
                    if (phdata.ph_amout.FindByaddress(address) != null) return true; else return false;
                case DEVICES.PH_ROUTER:
                case DEVICES.PH_E_ROUTER:
                    if (phdata.ph_concentrator.FindByaddress(address) != null) return true; else return false;
                case DEVICES.PUMP_STATION_6:
                case DEVICES.PUMP_STATION_3:
                    if (phdata.ph_buns.FindByaddress(address) != null) return true; else return false;
                case DEVICES.REMOTE_TABLE:
                    if (phdata.vt_pair.FindByaddresspair_number(address, 1) != null) return true; else return false;
            }
            return otherTypes;
        }

        /// <summary>
        /// Unchecks the tool strip buttons, clears seldev and restores the default cursors on both
        /// device panels.
        /// </summary>
        private void RemoveToolStripSelection()
        {
            foreach (object item in DeviceToolStrip.Items)
            {
                // Matches on the exact runtime type name, so items of classes derived from
                // ToolStripButton are left as they are.
                if (item.GetType().Name == "ToolStripButton") ((ToolStripButton)item).Checked = false;
            }
            seldev = null;
            SlaveDevicePanel.Cursor = Cursors.Default;
            MateDevicePanel.Cursor = Cursors.Default;
        }

    }

}
