/*
 * Handles edits to this panel's own address, its fire zones, and the device in slave slot 30 that
 * UseAriadnaCheckBox controls. All of these work by changing rows of the shared phdata data set.
 * Most edits run in the same order: rows are added, changed or deleted, phdata.AcceptChanges
 * commits them, SetChanges marks the configuration as modified, and UpdateZones or the device
 * panels redraw. Zone bindings are kept in separate tables for each device family. ZoneView
 * decides whether a drag or a delete changes a device's own zone field or its activation and block
 * binding rows. Several handlers detach an event handler while they set control values, so these
 * programmatic changes do not run the same logic again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZBUS;


namespace PelreVik {
    public partial class PHNetForm : PHEForm {

        /// <summary>
        /// Moves the panel to the address chosen in AddressNumericUpDown. curadr is compared first,
        /// so putting the same value back does nothing. After the user confirms, any device already
        /// at the target address (and at target+30) is deleted. The panel row takes the new
        /// address, the MateDevicePanel slots swap, every slave device is removed, and fulladr and
        /// curadr take the new value. Example: curadr 5, new value 7. The rows at 7 and 37 are
        /// deleted, the panel row becomes 7, slot 5 is cleared and slot 7 shows PHE_C_PANEL.
        /// </summary>
        private void AddressNumericUpDown_ValueChanged(object sender, EventArgs e) {
            if(AddressNumericUpDown.Value != curadr) {
                // The row is looked up by the old fulladr, before curadr and fulladr change, so it
                // is the panel's own device row. When no such row exists there is nothing to move
                // and the handler stops.
                CfgDataSet.devicesRow myrow = phdata.devices.FindByaddress(fulladr);
                curadr = (int)(fulladr & 0xFF);
                if(myrow == null)
                    return;

                // While initForm is set, the value is simply put back to curadr with no prompt and
                // no data change. Setting it to curadr re-enters this handler, but the first check
                // then finds Value equal to curadr.
                if(!initForm) {
                    PelreVikMain.AddUserLogEntry("PHNetForm: попытка изменения адреса");
                    if(MessageBox.Show("ВНИМАНИЕ: при смене адреса будут удалены все устройства, " +
                        "\r\nподчиненные панели со старым адресом." +
                        "\r\nПродолжить?", "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                        ulong nval = (ulong)AddressNumericUpDown.Value;
                        // A device that already sits at the target address would share its key
                        // with the moved panel row. It is deleted after a notice, together with
                        // any row at that address plus 30.
                        CfgDataSet.devicesRow devses = phdata.devices.FindByaddress(nval);
                        if(devses != null) {
                            MessageBox.Show("Внимание: удалено устройство \"" + devses.type + "\" по адресу " + nval, "Информация", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            devses.Delete();
                            devses = phdata.devices.FindByaddress(30 + nval);
                            if(devses != null) {
                                devses.Delete();
                            }
                            this.Invalidate(true);
                        }
                        // Changes the address key of the panel's own row, the value FindByaddress
                        // searches on.
                        myrow.address = nval;
                        // MateDevicePanel slots are indexed by the plain address: the old slot
                        // becomes UNKNOWN and the new slot shows the panel.
                        MateDevicePanel.SetDevice(curadr, DEVICES.UNKNOWN);
                        MateDevicePanel.SetDevice((int)nval, DEVICES.PHE_C_PANEL);
                        // When the reserve box is checked, the panel also holds slot address+30,
                        // and that slot moves in the same way. Example: old 5, new 7. Slot 35 is
                        // cleared, slot 37 is set, the text box shows "37", any row at 37 is
                        // deleted and the row at 35 is readdressed to 37.
                        if(ResDevCheckBox.Checked) {
                            MateDevicePanel.SetDevice(30 + curadr, DEVICES.UNKNOWN);
                            MateDevicePanel.SetDevice(30 + (int)nval, DEVICES.PHE_C_PANEL);
                            ResDevTextBox.Text = (30 + (int)nval).ToString();
                            CfgDataSet.devicesRow rd = phdata.devices.FindByaddress(30 + nval);
                            if(rd != null) {
                                rd.Delete();
                            }
                            rd = phdata.devices.FindByaddress(30 + (ulong)curadr);
                            if(rd != null) {
                                rd.address = 30 + nval;
                            }
                        }
                        //   Удаляем подчиненные устройства
                        for(int i = 1; i <= SlaveDevicePanel.Controls.Count; i++) {
                            SlaveDevicePanel.SetDevice(i, DEVICES.UNKNOWN);
                            DeleteDevice(i, false, SlaveDevicePanel);
                        }
                        // curadr and fulladr change only here, after every lookup by the old
                        // address has run.
                        curadr = (int)nval;
                        fulladr = nval;
                        // Commits the deletions and the new address, so later FindByaddress calls
                        // see only the new layout.
                        phdata.devices.AcceptChanges();

                        // The synthetic click on slave slot 1 runs with seldev set to null. seldev
                        // is put back afterwards, so the toolbar selection survives the call.
                        ToolStripButton store = seldev;
                        seldev = null;
                        // A slave address is the panel address shifted left 8 bits plus the slot
                        // number. For panel 7, slot 1 is (7 << 8) + 1 = 1793.
                        SlaveDevicePanel.fadr = (fulladr << 8) + 1;
                        SlaveDevicePanel.devpb_MouseClick(new DevicePictureBox(1), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                        SetChanges();
                        seldev = store;
                        // If a ph_panel row exists at the new address, its modification string is
                        // turned into a type code and passed to DoKCHInner.
                        CfgDataSet.ph_panelRow phrow = phdata.ph_panel.FindByaddress(fulladr);
                        if(phrow != null) {
                            DoKCHInner(ZBUSBase.GetPHCBTypeCodeByString(phrow.modification));
                        }
                        PelreVikMain.AddUserLogEntry("PHNetForm: адрес изменен");
                    }
                    else {
                        // Declining puts curadr back in the control. The handler is detached
                        // meanwhile so setting Value does not re-enter this method, and Invalidate
                        // and Update repaint the control at once.
                        AddressNumericUpDown.ValueChanged -= new EventHandler(AddressNumericUpDown_ValueChanged);
                        AddressNumericUpDown.ResetText();
                        AddressNumericUpDown.Value = curadr;
                        AddressNumericUpDown.Invalidate(true);
                        AddressNumericUpDown.Update();
                        AddressNumericUpDown.ValueChanged += new EventHandler(AddressNumericUpDown_ValueChanged);
                        PelreVikMain.AddUserLogEntry("PHNetForm: отказ от изменения адреса");
                    }
                }
                else {
                    AddressNumericUpDown.Value = curadr;
                    AddressNumericUpDown.Invalidate(true);
                    AddressNumericUpDown.Update();
                }

            }
        }

        #region PHNetConfig_Zones
        #region PHNetConfig_Zones_Common

        /// <summary>
        /// The three items act as a radio group for the ListView layout. Clicking the item that is
        /// already checked does nothing. Otherwise exactly one item ends up checked, and
        /// ZonesListView.View becomes LargeIcon, Details or List. A sender with any other name
        /// changes nothing.
        /// </summary>
        private void ViewsToolStripMenuItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            if(tsi.Checked)
                return;
            switch(tsi.Name) {
                case "ZonesDevicesToolStripMenuItem":
                    ZonesDevicesToolStripMenuItem.Checked = true;
                    DevicesLayoutToolStripMenuItem.Checked = false;
                    DeviceListToolStripMenuItem.Checked = false;
                    ZonesListView.View = View.LargeIcon;
                    break;
                case "DevicesLayoutToolStripMenuItem":
                    ZonesDevicesToolStripMenuItem.Checked = false;
                    DevicesLayoutToolStripMenuItem.Checked = true;
                    DeviceListToolStripMenuItem.Checked = false;
                    ZonesListView.View = View.Details;
                    break;
                case "DeviceListToolStripMenuItem":
                    ZonesDevicesToolStripMenuItem.Checked = false;
                    DevicesLayoutToolStripMenuItem.Checked = false;
                    DeviceListToolStripMenuItem.Checked = true;
                    ZonesListView.View = View.List;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A radio group for ZoneView: CONTROL_ZONES, ACTIVATIONS_ZONES or BLOCK_ZONES. ZoneView
        /// decides what the drag-drop and delete-binding handlers edit, so UpdateZones then
        /// rebuilds the list for the new mode. UpdateZones runs even when the sender matches none
        /// of the three names.
        /// </summary>
        private void ViewModeZonesToolStripMenuItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem btn = sender as ToolStripMenuItem;
            if(btn.Checked)
                return;
            if(btn.Name == "ControlZonesToolStripMenuItem") {
                ZoneView = ZONE_VIEWS.CONTROL_ZONES;
                ControlZonesToolStripMenuItem.Checked = true;
                ActivationsZonesToolStripMenuItem.Checked = false;
                BlockZonesToolStripMenuItem.Checked = false;
            }
            else if(btn.Name == "ActivationsZonesToolStripMenuItem") {
                ZoneView = ZONE_VIEWS.ACTIVATIONS_ZONES;
                ControlZonesToolStripMenuItem.Checked = false;
                ActivationsZonesToolStripMenuItem.Checked = true;
                BlockZonesToolStripMenuItem.Checked = false;
            }
            else if(btn.Name == "BlockZonesToolStripMenuItem") {
                ZoneView = ZONE_VIEWS.BLOCK_ZONES;
                ControlZonesToolStripMenuItem.Checked = false;
                ActivationsZonesToolStripMenuItem.Checked = false;
                BlockZonesToolStripMenuItem.Checked = true;
            }
            UpdateZones();
        }


        #endregion Common

        #region Free Zones

        /// <summary>
        /// Checks every item in EmptyZonesListView, whatever state the box has just moved to.
        /// ItemChecked is detached during the loop so the tri-state logic below does not run once
        /// per item and write back to this box.
        /// </summary>
        private void SelectAllEmptyZonesCheckBox_CheckedChanged(object sender, EventArgs e) {
            EmptyZonesListView.ItemChecked -= EmptyZonesListView_ItemChecked;
            for(int i = 0; i < EmptyZonesListView.Items.Count; i++) {
                EmptyZonesListView.Items[i].Checked = true;
            }
            EmptyZonesListView.ItemChecked += EmptyZonesListView_ItemChecked;
        }

        /// <summary>
        /// Keeps the select-all box in step with the item checks: none checked gives Unchecked,
        /// some give Indeterminate, all give Checked. Example: 3 of 5 checked gives Indeterminate.
        /// The box's own handler is detached so this update cannot check every item.
        /// </summary>
        private void EmptyZonesListView_ItemChecked(object sender, ItemCheckedEventArgs e) {
            SelectAllEmptyZonesCheckBox.CheckedChanged -= SelectAllEmptyZonesCheckBox_CheckedChanged;
            if(EmptyZonesListView.CheckedIndices.Count == 0)
                SelectAllEmptyZonesCheckBox.CheckState = CheckState.Unchecked;
            else {
                if(EmptyZonesListView.CheckedIndices.Count < EmptyZonesListView.Items.Count)
                    SelectAllEmptyZonesCheckBox.CheckState = CheckState.Indeterminate;
                else
                    SelectAllEmptyZonesCheckBox.CheckState = CheckState.Checked;
            }
            SelectAllEmptyZonesCheckBox.CheckedChanged += SelectAllEmptyZonesCheckBox_CheckedChanged;
        }

        /// <summary>
        /// Editing needs a selected free zone, so the menu item is disabled when the list is empty
        /// or nothing is selected.
        /// </summary>
        private void FreeZonesContextMenuStrip_Opening(object sender, CancelEventArgs e) {
            if(EmptyZonesListView.Items.Count == 0 || EmptyZonesListView.SelectedItems.Count == 0)
                EditFreeZoneToolStripMenuItem.Enabled = false;
            else
                EditFreeZoneToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Each free-zone item stores its zone number in Tag, which is used to find the zones_f
        /// row. The number is locked in the dialog, so only the text can change. OK writes the
        /// text, marks the change, commits and rebuilds both lists.
        /// </summary>
        private void EditFreeZoneToolStripMenuItem_Click(object sender, EventArgs e) {
            if(EmptyZonesListView.SelectedIndices.Count > 0) {
                ushort zoneNumber = Convert.ToUInt16(EmptyZonesListView.Items[EmptyZonesListView.SelectedIndices[0]].Tag);
                CfgDataSet.zones_fRow row = phdata.zones_f.FindBynumber(zoneNumber);
                EditZoneForm EZForm = new EditZoneForm();
                EZForm.SelectedZone = row.number;
                EZForm.DenyZoneNumberEdit();
                EZForm.ZoneText = row.text;

                if(EZForm.ShowDialog() == DialogResult.OK) {
                    row.text = EZForm.ZoneText;
                    SetChanges();
                    phdata.AcceptChanges();
                    UpdateZones();
                }
            }
        }

        /// <summary>
        /// Deletes the zones_f row for every checked item. row.Delete leaves the list items in
        /// place, so the loop indexes stay valid until UpdateZones rebuilds the view after the
        /// commit.
        /// </summary>
        private void DeleteEmptyZonesButton_Click(object sender, EventArgs e) {
            for(int i = 0; i < EmptyZonesListView.Items.Count; i++) {
                if(EmptyZonesListView.Items[i].Checked) {
                    ushort zoneNumber = Convert.ToUInt16(EmptyZonesListView.Items[i].Tag);
                    CfgDataSet.zones_fRow row = phdata.zones_f.FindBynumber(zoneNumber);
                    row.Delete();
                }
            }
            phdata.AcceptChanges();
            SetChanges();
            UpdateZones();
        }
        #endregion FreeZones

        #region Busy Zones

        private void CreateZoneToolStripMenuItem_Click(object sender, EventArgs e) {
            CreateZone();
        }

        /// <summary>
        /// Asks the user for a new zone and adds it to zones_f under this panel's fulladr. Returns
        /// the new zone number, or 0 when no number is free, the dialog is cancelled, or the chosen
        /// number already exists. A return of 0 from GetNextZoneNumber is read as "range
        /// exhausted".
        /// </summary>
        private int CreateZone() {
            int res = 0;
            EditZoneForm EZForm = new EditZoneForm();

            ushort nextZoneNum = GetNextZoneNumber();
            if(nextZoneNum == 0) {
                MessageBox.Show("Невозможно создать зону: исчерпан диапазон номеров", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else {
                EZForm.SelectedZone = nextZoneNum;
                if(EZForm.ShowDialog() == DialogResult.OK) {
                    // The row is only built here. It joins the table after the duplicate check,
                    // which is needed because the user may have changed the suggested number in
                    // the dialog.
                    CfgDataSet.zones_fRow zone_f_row = phdata.zones_f.Newzones_fRow();

                    zone_f_row.number = EZForm.SelectedZone;
                    zone_f_row.ph_panel_address = fulladr;
                    zone_f_row.text = EZForm.ZoneText;

                    if(phdata.zones_f.FindBynumber(zone_f_row.number) != null) {
                        MessageBox.Show("Зона с заданным номером уже существует", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else {
                        phdata.zones_f.Addzones_fRow(zone_f_row);
                        SetChanges();
                        phdata.AcceptChanges();
                        UpdateZones();
                        PelreVikMain.AddUserLogEntry("PHNetForm: Создана новая зона с номером " + EZForm.SelectedZone.ToString());
                        res = EZForm.SelectedZone;
                    }
                }
            }
            return res;
        }

        private void EditZoneToolStripMenuItem_Click(object sender, EventArgs e) {
            // TrimStart removes any leading characters found in the prefix's character set, not
            // the prefix as a whole string. Digits are not in that set, so "Редактировать зону 12"
            // leaves "12". The menu text is set in ZonesContextMenuStrip_Opening from the group
            // name, which holds the zone number.
            string zoneNumber = (sender as ToolStripMenuItem).Text.TrimStart("Редактировать зону ".ToCharArray());
            ushort number = ushort.Parse(zoneNumber);
            CfgDataSet.zones_fRow row = phdata.zones_f.FindBynumber(number);

            EditZoneForm EZForm = new EditZoneForm();
            EZForm.SelectedZone = row.number;
            EZForm.DenyZoneNumberEdit();
            EZForm.ZoneText = row.text;

            if(EZForm.ShowDialog() == DialogResult.OK) {
                row.text = EZForm.ZoneText;
                SetChanges();
                phdata.AcceptChanges();
                UpdateZones();
            }
        }

        /// <summary>
        /// Cancels the menu if any modifier key is held. Otherwise it hit-tests the mouse position
        /// for the item under the cursor. The edit entry is labelled with that item's group name,
        /// the zone number. Removing a binding is enabled only in the activation and block views.
        /// </summary>
        private void ZonesContextMenuStrip_Opening(object sender, CancelEventArgs e) {
            if(Control.ModifierKeys != Keys.None) {
                e.Cancel = true;
                return;
            }
            Point cpos = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            cpos = ZonesListView.PointToClient(cpos);
            ListViewItem selectedItem = ZonesListView.GetItemAt(cpos.X, cpos.Y);
            if(selectedItem == null) {
                EditZoneToolStripMenuItem.Enabled = false;
                DeleteZoneBindingToolStripMenuItem.Enabled = false;
            }
            else {
                EditZoneToolStripMenuItem.Text = "Редактировать зону " + selectedItem.Group.Name;
                EditZoneToolStripMenuItem.Enabled = true;

                if(ZoneView == ZONE_VIEWS.ACTIVATIONS_ZONES || ZoneView == ZONE_VIEWS.BLOCK_ZONES)
                    DeleteZoneBindingToolStripMenuItem.Enabled = true;
                else
                    DeleteZoneBindingToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Copy is offered only in the activation and block views, where one device can be bound to
        /// several zones. In CONTROL_ZONES a device has a single zone field, so only Move is
        /// allowed.
        /// </summary>
        private void ZonesListView_ItemDrag(object sender, ItemDragEventArgs e) {
            DragDropEffects effect = DragDropEffects.None;
            if(ZoneView == ZONE_VIEWS.ACTIVATIONS_ZONES || ZoneView == ZONE_VIEWS.BLOCK_ZONES)
                effect = DragDropEffects.Copy | DragDropEffects.Move;
            else
                effect = DragDropEffects.Move;
            // The ListViewItem itself is the drag payload. DragDrop reads it back to get the
            // device type, the address and the source zone.
            ZonesListView.DoDragDrop(e.Item, effect);
        }

        private void ZonesListView_DragOver(object sender, DragEventArgs e) {
            // Mouse coordinates in DragEventArgs are screen coordinates, so they are converted
            // before hit-testing.
            Point cpos = ZonesListView.PointToClient(new Point(e.X, e.Y));
            // Сначала элемент под курсором: FindNearestItem(Up) в Mono ищет только элементы,
            // лежащие выше курсора на целую высоту элемента, и сам целевой элемент не находит.
            ListViewItem item = ZonesListView.GetItemAt(cpos.X, cpos.Y) ?? ZonesListView.FindNearestItem(SearchDirectionHint.Up, cpos);

            if(item == null)
                e.Effect = DragDropEffects.None;
            else {
                if(ZoneView == ZONE_VIEWS.ACTIVATIONS_ZONES || ZoneView == ZONE_VIEWS.BLOCK_ZONES) {
                    // Bit 8 of KeyState is the Ctrl key, so a Ctrl-drag copies a binding and a
                    // plain drag moves it.
                    if((e.KeyState & 8) == 8)
                        e.Effect = DragDropEffects.Copy;
                    else
                        e.Effect = DragDropEffects.Move;
                }
                else /*(ZoneView == ZONE_VIEWS.CONTROL_ZONES)*/
                    e.Effect = DragDropEffects.Move;

                // dropZoneItem remembers the highlighted target. The previous target is deselected
                // so only the item under the cursor stays selected, and DragDrop reads its group
                // as the destination zone.
                if(dropZoneItem != null && dropZoneItem != item)
                    dropZoneItem.Selected = false;
                item.Selected = true;
                dropZoneItem = item;
            }
        }

        /// <summary>
        /// Rebinds the dragged device to the target zone. Item names have the form "type_address"
        /// and group names are zone numbers. In the activation and block views a binding row for
        /// the destination zone is added with a new list item; on a Move the source zone's row and
        /// the dragged item are then removed. In the other views the device's own zone field is set
        /// and the item is regrouped.
        /// </summary>
        private void ZonesListView_DragDrop(object sender, DragEventArgs e) {
            if(dropZoneItem != null) {
                ListViewItem dragItem = e.Data.GetData(typeof(ListViewItem)) as ListViewItem;
                ListViewGroup dragGroup = dragItem.Group;
                ushort srcZoneNumber = ushort.Parse(dragGroup.Name);
                ushort dstZoneNumber = ushort.Parse(dropZoneItem.Group.Name);

                string[] pdata = dragItem.Name.Split("_".ToCharArray());
                DEVICES dragDevice = ZBUSBase.GetCodeByTypeStringP(pdata[0]);
                // A type string with no known code is treated as a HOCHIKI_LC output.
                if(dragDevice == DEVICES.UNKNOWN)
                    dragDevice = DEVICES.HOCHIKI_LC;
                ulong dragAddr = ZBUSBase.GetAddressValue(pdata[1]);

                switch(dragDevice) {
                    case DEVICES.FEM_GAS:
                    case DEVICES.FEM_WATER:
                    case DEVICES.FEM_FOAM:
                    case DEVICES.FEM_STORY:
                        CfgDataSet.ph_maptRow drow = phdata.ph_mapt.FindByaddress(dragAddr);
                        // A device may activate in a zone or be blocked in it, but not both.
                        // Activation is refused when the address and zone pair already exists in
                        // mapt_zones or in mapt_blocks. New rows default to condition FIRE_2.
                        if(ZoneView == ZONE_VIEWS.ACTIVATIONS_ZONES) {
                            // Проверка наличия записи с том же номером зоны
                            CfgDataSet.mapt_zonesRow fatherRow = phdata.mapt_zones.FindBymapt_addresszone_number(dragAddr, dstZoneNumber);
                            if(fatherRow != null) {
                                MessageBox.Show("Устройство уже срабатывает в этой зоне!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            CfgDataSet.mapt_blocksRow fatherBlockRow = phdata.mapt_blocks.FindBymapt_addresszone_number(dragAddr, dstZoneNumber);
                            if(fatherBlockRow != null) {
                                MessageBox.Show("Прибор блокируется в этой зоне!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            fatherRow = phdata.mapt_zones.Newmapt_zonesRow();
                            fatherRow.condition = ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_2);
                            fatherRow.mapt_address = dragAddr;
                            fatherRow.zone_number = dstZoneNumber;
                            phdata.mapt_zones.Addmapt_zonesRow(fatherRow);

                            // The new item is added before the source is removed. On a Copy both
                            // items stay, showing the device in both zones.
                            ZonesListView.Items.Add(CreateZoneItem(dropZoneItem.Group, pdata[0], dragAddr, fatherRow.ph_maptRow.text));
                            // With Ctrl held, the source binding stays. On a Move, the source
                            // zone's row is deleted and the dragged item is removed from the list.
                            if((e.KeyState & 8) == 8) {
                                // Копирование
                            }
                            else {
                                // Перемещение
                                fatherRow = phdata.mapt_zones.FindBymapt_addresszone_number(dragAddr, srcZoneNumber);
                                fatherRow.Delete();
                                ZonesListView.Items.Remove(dragItem);
                            }
                        }
                        else if(ZoneView == ZONE_VIEWS.BLOCK_ZONES) {
                            // Проверка наличия записи с том же номером зоны
                            CfgDataSet.mapt_blocksRow fatherRow = phdata.mapt_blocks.FindBymapt_addresszone_number(dragAddr, dstZoneNumber);
                            if(fatherRow != null) {
                                MessageBox.Show("Прибор уже блокируется в этой зоне!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            CfgDataSet.mapt_zonesRow fatherMountRow = phdata.mapt_zones.FindBymapt_addresszone_number(dragAddr, dstZoneNumber);
                            if(fatherMountRow != null) {
                                MessageBox.Show("Прибор срабатывает в этой зоне!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            fatherRow = phdata.mapt_blocks.Newmapt_blocksRow();
                            fatherRow.condition = ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_2);
                            fatherRow.mapt_address = dragAddr;
                            fatherRow.zone_number = dstZoneNumber;
                            phdata.mapt_blocks.Addmapt_blocksRow(fatherRow);

                            ZonesListView.Items.Add(CreateZoneItem(dropZoneItem.Group, pdata[0], dragAddr, fatherRow.ph_maptRow.text));
                            if((e.KeyState & 8) == 8) {
                                // Копирование
                            }
                            else {
                                // Перемещение
                                fatherRow = phdata.mapt_blocks.FindBymapt_addresszone_number(dragAddr, srcZoneNumber);
                                fatherRow.Delete();
                                ZonesListView.Items.Remove(dragItem);
                            }
                        }
                        else {
                            //ZONE_VIEWS.CONTROL_ZONES
                            drow.zone = dstZoneNumber;
                            // drow.zone was just changed in ph_mapt. Regrouping the item updates
                            // the view without a rebuild, and no binding row is created.
                            dragItem.Group = dropZoneItem.Group;
                        }
                        break;
                    case DEVICES.HOCHIKI_LC:
                        // The address packs three fields: bits 16 and up hold the loop address,
                        // bits 8-15 the device, and bits 0-7 the output. Example: 0x020305 gives
                        // loop 2, device 3, output 5.
                        ulong lc_addr = dragAddr >> 16;
                        ulong hdev_adr = (dragAddr & 0xFF00) >> 8;
                        byte out_num = (byte)(dragAddr & 0xFF);

                        CfgDataSet.hochiki_ioRow hiorow = phdata.hochiki_io.FindBylc_addresshdev_adrio_number(lc_addr, hdev_adr, out_num);
                        // HOCHIKI_LC outputs have only an activation table, so no block check is
                        // made. Any view other than ACTIVATIONS_ZONES takes the else branch and
                        // sets the output's own zone in hochiki_io.
                        if(ZoneView == ZONE_VIEWS.ACTIVATIONS_ZONES) {
                            // Проверка наличия записи с том же номером зоны
                            CfgDataSet.hochiki_zonesRow fatherRow = phdata.hochiki_zones.FindBylc_addresshdev_adroutputzone_number(lc_addr, hdev_adr, out_num, dstZoneNumber);
                            if(fatherRow != null) {
                                MessageBox.Show("Устройство уже срабатывает в этой зоне!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            fatherRow = phdata.hochiki_zones.Newhochiki_zonesRow();
                            fatherRow.hdev_adr = hdev_adr;
                            fatherRow.lc_address = lc_addr;
                            fatherRow.output = out_num;
                            fatherRow.zone_number = dstZoneNumber;
                            phdata.hochiki_zones.Addhochiki_zonesRow(fatherRow);

                            // The list label comes from the hochiki_io row found above.
                            ZonesListView.Items.Add(CreateZoneItem(dropZoneItem.Group, pdata[0], dragAddr, hiorow.text));
                            if((e.KeyState & 8) == 8) {
                                // Копирование
                            }
                            else {
                                // Перемещение
                                fatherRow = phdata.hochiki_zones.FindBylc_addresshdev_adroutputzone_number(lc_addr, hdev_adr, out_num, srcZoneNumber);
                                fatherRow.Delete();
                                ZonesListView.Items.Remove(dragItem);
                            }
                        }
                        else /* ZONE_VIEW.CONTROL_ZONES */ {
                            hiorow.zone = dstZoneNumber;
                            dragItem.Group = dropZoneItem.Group;
                        }
                        break;
                    case DEVICES.PH_OUTPUT_VOLTAGE:
                    case DEVICES.PH_OUTPUT_RELAY:
                        // The high part is the module address and the low byte is the I/O number.
                        // Example: 0x0A03 gives module 10, I/O 3. Only ACTIVATIONS_ZONES has a
                        // branch that adds a modules_zones row.
                        ulong ad = dragAddr >> 8;
                        byte io_num = (byte)(dragAddr & 0xFF);
                        CfgDataSet.ph_amout_ioRow aorow = phdata.ph_amout_io.FindByaddressio_num(ad, io_num);
                        if(ZoneView == ZONE_VIEWS.ACTIVATIONS_ZONES) {
                            // Проверка наличия записи с том же номером зоны
                            CfgDataSet.modules_zonesRow fatherRow = phdata.modules_zones.FindByaddressio_numzone_number(ad, io_num, dstZoneNumber);
                            if(fatherRow != null) {
                                MessageBox.Show("Устройство уже срабатывает в этой зоне!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            fatherRow = phdata.modules_zones.Newmodules_zonesRow();
                            fatherRow.address = ad;
                            fatherRow.io_num = io_num;
                            fatherRow.zone_number = dstZoneNumber;
                            phdata.modules_zones.Addmodules_zonesRow(fatherRow);

                            ZonesListView.Items.Add(CreateZoneItem(dropZoneItem.Group, pdata[0], dragAddr, aorow.text));
                            if((e.KeyState & 8) == 8) {
                                // Копирование
                            }
                            else {
                                // Перемещение
                                fatherRow = phdata.modules_zones.FindByaddressio_numzone_number(ad, io_num, srcZoneNumber);
                                fatherRow.Delete();
                                ZonesListView.Items.Remove(dragItem);
                            }
                        }
                        else throw new Exception();
                        break;
                    case DEVICES.PUMP_STATION_6:
                    case DEVICES.PUMP_STATION_3:
                        // Pump station bindings are created with condition FIRE_2, ext_duration 5
                        // and start_all set, and there is no block-table check. Other views set
                        // bunsRow.zone and regroup the item.
                        CfgDataSet.ph_bunsRow bunsRow = phdata.ph_buns.FindByaddress(dragAddr);
                        if(ZoneView == ZONE_VIEWS.ACTIVATIONS_ZONES) {
                            // Проверка наличия записи с том же номером зоны
                            CfgDataSet.buns_zonesRow fatherRow = phdata.buns_zones.FindBybuns_addresszone(dragAddr, dstZoneNumber);
                            if(fatherRow != null) {
                                MessageBox.Show("Устройство уже срабатывает в этой зоне!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            fatherRow = phdata.buns_zones.Newbuns_zonesRow();
                            fatherRow.buns_address = dragAddr;
                            fatherRow.condition = ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_2);
                            fatherRow.ext_duration = 5;
                            fatherRow.start_all = true;
                            fatherRow.zone = dstZoneNumber;
                            phdata.buns_zones.Addbuns_zonesRow(fatherRow);

                            ZonesListView.Items.Add(CreateZoneItem(dropZoneItem.Group, pdata[0], dragAddr, fatherRow.ph_bunsRow.text));
                            if((e.KeyState & 8) == 8) {
                                // Копирование
                            }
                            else {
                                // Перемещение
                                fatherRow = phdata.buns_zones.FindBybuns_addresszone(dragAddr, srcZoneNumber);
                                fatherRow.Delete();
                                ZonesListView.Items.Remove(dragItem);
                            }
                        }
                        else {
                            bunsRow.zone = dstZoneNumber;
                            dragItem.Group = dropZoneItem.Group;
                        }
                        break;
                    case DEVICES.PH_INPUT:
                    case DEVICES.PH_INPUT_CD:
                        // Same split as the outputs: module address above bit 8, I/O number in the
                        // low byte. Outside ACTIVATIONS_ZONES, the input's zone field in
                        // ph_amin_io is set directly.
                        ulong ai_ad = dragAddr >> 8;
                        byte ai_io_num = (byte)(dragAddr & 0xFF);
                        CfgDataSet.ph_amin_ioRow aminIoRow = phdata.ph_amin_io.FindByaddressio_num(ai_ad, ai_io_num);
                        if(ZoneView == ZONE_VIEWS.ACTIVATIONS_ZONES) {
                            throw new Exception();
                        }
                        else {
                            aminIoRow.zone = dstZoneNumber;
                            dragItem.Group = dropZoneItem.Group;
                        }
                        break;
                    // These types have no zone binding here. They fall through to the commit with
                    // no row changed.
                    case DEVICES.BACKLIGHT:
                        break;
                    case DEVICES.PH_E_ROUTER:
                        break;
                    case DEVICES.UNITEST_LC:
                        break;
                    case DEVICES.MODBUS_ADAPTER_RW:
                        break;
                    case DEVICES.PDP8_PANEL:
                        break;
                    case DEVICES.FEM_AUTONOMOUS:
                        break;
                    default:
                        break;
                }

                // Every type that reaches this point is committed and marked changed. The refusal
                // branches return earlier, so dropZoneItem keeps its value until the next DragOver
                // replaces it.
                phdata.AcceptChanges();
                SetChanges();
                dropZoneItem = null;
            }
        }

        /// <summary>
        /// Removes the selected item's binding row, found by the device address and the item's
        /// group name as the zone number, then removes the item and commits. FEM devices choose
        /// mapt_zones or mapt_blocks by ZoneView. HOCHIKI_LC outputs, module outputs and pump
        /// stations use only their activation tables. Types without a case only lose the list item.
        /// </summary>
        private void DeleteZoneBindingToolStripMenuItem_Click(object sender, EventArgs e) {

            ListViewItem selitem = ZonesListView.SelectedItems[0];
            string[] pdata = selitem.Name.Split("_".ToCharArray());
            DEVICES delDevice = ZBUSBase.GetCodeByTypeStringP(pdata[0]);
            // Same fallback as in DragDrop, so both handlers decode item names the same way.
            if(delDevice == DEVICES.UNKNOWN)
                delDevice = DEVICES.HOCHIKI_LC;
            ulong delAddress = ZBUSBase.GetAddressValue(pdata[1]);
            ushort delZone_number = ushort.Parse(selitem.Group.Name);
            switch(delDevice) {
                case DEVICES.FEM_GAS:
                case DEVICES.FEM_WATER:
                case DEVICES.FEM_FOAM:
                case DEVICES.FEM_STORY:
                    if(ZoneView == ZONE_VIEWS.ACTIVATIONS_ZONES) {
                        CfgDataSet.mapt_zonesRow delRow = phdata.mapt_zones.FindBymapt_addresszone_number(delAddress, delZone_number);
                        delRow.Delete();
                    }
                    else if(ZoneView == ZONE_VIEWS.BLOCK_ZONES) {
                        CfgDataSet.mapt_blocksRow delRow = phdata.mapt_blocks.FindBymapt_addresszone_number(delAddress, delZone_number);
                        delRow.Delete();
                    }
                    break;
                case DEVICES.HOCHIKI_LC:
                    // Same bit layout as in DragDrop: loop address from bit 16 up, device in bits
                    // 8-15, output in the low byte.
                    ulong lc_address = delAddress >> 16;
                    ulong hdev_adr = (delAddress & 0xFF00) >> 8;
                    byte output_num = (byte)(delAddress & 0xFF);
                    CfgDataSet.hochiki_zonesRow hdelrow = phdata.hochiki_zones.FindBylc_addresshdev_adroutputzone_number(lc_address, hdev_adr, output_num, delZone_number);
                    hdelrow.Delete();
                    break;
                case DEVICES.PH_OUTPUT_VOLTAGE:
                case DEVICES.PH_OUTPUT_RELAY:
                    ulong address = delAddress >> 8;
                    byte io_num = (byte)(delAddress & 0xFF);
                    CfgDataSet.modules_zonesRow amdelrow = phdata.modules_zones.FindByaddressio_numzone_number(address, io_num, delZone_number);
                    amdelrow.Delete();
                    break;
                case DEVICES.PUMP_STATION_6:
                case DEVICES.PUMP_STATION_3:
                    CfgDataSet.buns_zonesRow bdelrow = phdata.buns_zones.FindBybuns_addresszone(delAddress, delZone_number);
                    bdelrow.Delete();
                    break;
                case DEVICES.BACKLIGHT:
                    break;
                case DEVICES.PDP8_PANEL:
                    break;
                case DEVICES.FEM_AUTONOMOUS:
                    break;
                default:
                    break;
            }
            // The item is removed from the list for every type, including types where no row was
            // deleted.
            ZonesListView.Items.Remove(selitem);
            phdata.AcceptChanges();
            SetChanges();
        }
        #endregion Busy Zones

        #endregion PHNetConfig_Zones

        #region PHNetConfig_SlaveDevices
        #region PHNetConfig_SlaveDevices_AriadnaSettings

        /// <summary>
        /// Turning the box on sets up an ARIADNA_PANEL device in slave slot 30. If that slot is
        /// already occupied, the occupant is deleted after the user confirms. Then a devices row
        /// and an ariadna row with one post are created. Turning the box off deletes slot 30 after
        /// confirmation. Declining either prompt flips the box back with its handler detached, so
        /// the revert does not re-run this logic.
        /// </summary>
        private void UseAriadnaCheckBox_CheckedChanged(object sender, EventArgs e) {
            if(UseAriadnaCheckBox.Checked) {
                PostNumericUpDown.Enabled = UseAriadnaCheckBox.Checked;
                AriadnaListView.Enabled = UseAriadnaCheckBox.Checked;

                // Проверка резервирования нужного адреса
                ulong addr = (ulong)((int)AddressNumericUpDown.Value << 8) + 30;
                CfgDataSet.devicesRow drow = phdata.devices.FindByaddress(addr);
                if(drow != null)    //Устройство по адресу "Ариадны" уже существует -> удаляем?
                {
                    if(MessageBox.Show("СОУЭ \"Ариадна\" имеет фиксированный адрес 30\nЭтот адрес занят. Удалить устройство и назначить адрес \"Ариадне\"?",
                        "Подтверждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                        UseAriadnaCheckBox.CheckedChanged -= UseAriadnaCheckBox_CheckedChanged;
                        UseAriadnaCheckBox.Checked = false;
                        PostNumericUpDown.Enabled = false;
                        AriadnaListView.Enabled = false;
                        AriadnaListView.Items.Clear();
                        UseAriadnaCheckBox.CheckedChanged += UseAriadnaCheckBox_CheckedChanged;
                        return;
                    }
                    else
                        DeleteDevice(30, false, SlaveDevicePanel);
                }
                // Создание устройства под Ариадну
                CfgDataSet.devicesRow newArrow = phdata.devices.NewdevicesRow();
                // level_id PH_MASTER_ID_STRING and the ARIADNA_PANEL type string identify this row
                // as a device under this panel.
                newArrow.address = (fulladr << 8) + 30;
                newArrow.level_id = PH_MASTER_ID_STRING;
                newArrow.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.ARIADNA_PANEL);
                phdata.devices.AdddevicesRow(newArrow);

                CfgDataSet.ariadnaRow ariadnaRow = phdata.ariadna.NewariadnaRow();
                ariadnaRow.address = newArrow.address;
                ariadnaRow.post_count = 1;
                phdata.ariadna.AddariadnaRow(ariadnaRow);

                // AlarmZonesComboBox receives the byte values 1 to 8.
                object[] objs = new object[8];
                for(int i = 0; i < objs.Length; i++) {
                    objs[i] = (byte)(i + 1);
                }
                AlarmZonesComboBox.Items.AddRange(objs);
                // The rows are committed before UpdateAlarmZones runs and the slave panel shows
                // the new device in slot 30.
                phdata.AcceptChanges();
                SetChanges();
                UpdateAlarmZones();
                SlaveDevicePanel.SetDevice(30, DEVICES.ARIADNA_PANEL);
            }
            else {
                if(MessageBox.Show("Отключить функции управления речевым оповещением?",
                    "Подтверждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    UseAriadnaCheckBox.CheckedChanged -= UseAriadnaCheckBox_CheckedChanged;
                    UseAriadnaCheckBox.Checked = true;
                    UseAriadnaCheckBox.CheckedChanged += UseAriadnaCheckBox_CheckedChanged;
                }
                else {
                    // Checked is false here, so both Ariadna controls become disabled before slot
                    // 30 is deleted and the list is cleared.
                    PostNumericUpDown.Enabled = UseAriadnaCheckBox.Checked;
                    AriadnaListView.Enabled = UseAriadnaCheckBox.Checked;
                    DeleteDevice(30, false, SlaveDevicePanel);
                    AriadnaListView.Items.Clear();
                }
            }
        }

        #endregion
        #endregion PHNetConfig_SlaveDevices
    }
}
