/*
 * Builds the zone views of the network configuration form from the typed configuration data set
 * phdata. UpdateZones walks the zones_f rows in number order and gathers the device rows bound to
 * each zone for the current ZoneView. It turns each of them into a grouped ListView item through
 * CreateZoneItem, which maps a device type string to an icon, a caption and a numeric Tag. In the
 * view that is neither activation nor block, it also collects zones without devices into
 * EmptyZonesListView. GetNextZoneNumber finds the lowest free zone number, UpdateAlarmZones fills
 * the alarm zone binding list for one panel address, and PrintDataSet writes the whole data set to
 * the console.
 */
namespace PelreVik
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using CynoVio;
    using ZBUS;

    public partial class PHNetForm : PHEForm
    {
        /// <summary>
        /// Clears both list views and rebuilds them from phdata on every call, so the lists show
        /// the data only as it was at the last call.
        /// </summary>
        private void UpdateZones()
        {
            // Stays true while no device has been found for the current zone in the control view.
            // Any match clears it, and it is set back to true at the end of each zone.
            bool flag = true;
            string filterExpression = "";
            this.EmptyZonesListView.Items.Clear();
            this.ZonesListView.Groups.Clear();
            this.ZonesListView.Items.Clear();
            // One group per current (not deleted) zone row. The sorted rows at the next step have
            // the same count, so index i matches both arrays.
            ListViewGroup[] items = new ListViewGroup[this.phdata.zones_f.Select().Length];
            string str2 = null;
            // str2 is the word put into every group header. If ZoneView is none of the three
            // listed values, it stays null, and the string concatenation in the header treats it
            // as empty.
            switch (this.ZoneView)
            {
                case ZONE_VIEWS.ACTIVATIONS_ZONES:
                    str2 = "срабатывания ";
                    break;

                case ZONE_VIEWS.BLOCK_ZONES:
                    str2 = "блокировки ";
                    break;

                case ZONE_VIEWS.CONTROL_ZONES:
                    str2 = "контроля ";
                    break;
            }
            // The empty filter returns the current rows. Sorting by number keeps the groups and
            // the empty-zone list in ascending zone order, and index i lines up with items[i].
            DataRow[] rowArray = this.phdata.zones_f.Select("", "number Asc");
            for (int i = 0; i < items.Length; i++)
            {
                CfgDataSet.zones_fRow row = (CfgDataSet.zones_fRow)rowArray[i];
                // The group key is the zone number as a string. The header joins the view word,
                // the number and the zone text.
                items[i] = new ListViewGroup(row.number.ToString(), "Зона " + str2 + row.number.ToString() + ": " + row.text);
                // The activation view reads only the binding tables that link devices to zones.
                // Each binding row gives one item, so a device bound to several zones appears
                // under each of those groups.
                if (this.ZoneView == ZONE_VIEWS.ACTIVATIONS_ZONES)
                {
                    filterExpression = "zone_number = " + row.number.ToString();
                    CfgDataSet.mapt_zonesRow[] rowArray2 = (CfgDataSet.mapt_zonesRow[])this.phdata.mapt_zones.Select(filterExpression);
                    foreach (CfgDataSet.mapt_zonesRow row2 in rowArray2)
                    {
                        this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], row2.ph_maptRow.modification, row2.ph_maptRow.address, row2.ph_maptRow.text));
                    }
                    filterExpression = "zone_number = " + row.number.ToString();
                    CfgDataSet.hochiki_zonesRow[] rowArray3 = (CfgDataSet.hochiki_zonesRow[])this.phdata.hochiki_zones.Select(filterExpression);
                    foreach (CfgDataSet.hochiki_zonesRow row3 in rowArray3)
                    {
                        // The composite address puts the loop controller in bits 16 and up, the
                        // device address in bits 8–15 and the output in the low byte. With values
                        // below 256, lc_address 1, hdev_adr 2 and output 3 give 0x010203 = 66051.
                        this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], row3.hochiki_ioRowParent.hochiki_devicesRowParent.type, ((row3.lc_address << 0x10) + (row3.hdev_adr << 8)) + row3.output, row3.hochiki_ioRowParent.text));
                    }
                    filterExpression = "zone_number = " + row.number.ToString();
                    CfgDataSet.unitest_zonesRow[] rowArray4 = (CfgDataSet.unitest_zonesRow[])this.phdata.unitest_zones.Select(filterExpression);
                    foreach (CfgDataSet.unitest_zonesRow row4 in rowArray4)
                    {
                        this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], row4.unitest_ioRowParent.unitest_deviceRowParent.type, ((row4.lc_adress << 0x10) + (row4.hdev_adr << 8)) + row4.output, row4.unitest_ioRowParent.text));
                    }
                    filterExpression = "zone_number = " + row.number.ToString();
                    CfgDataSet.modules_zonesRow[] rowArray5 = (CfgDataSet.modules_zonesRow[])this.phdata.modules_zones.Select(filterExpression);
                    foreach (CfgDataSet.modules_zonesRow row5 in rowArray5)
                    {
                        // A module channel address keeps the I/O number in the low byte: address 7
                        // and io_num 2 give 7*256+2 = 1794.
                        this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], row5.ph_amout_ioRowParent.ph_amoutRow.modification, (row5.address << 8) + row5.io_num, row5.ph_amout_ioRowParent.text));
                    }
                    // Pump station bindings are matched on a column named zone, not zone_number
                    // like the other binding tables.
                    filterExpression = "zone = " + row.number.ToString();
                    CfgDataSet.buns_zonesRow[] rowArray6 = (CfgDataSet.buns_zonesRow[])this.phdata.buns_zones.Select(filterExpression);
                    foreach (CfgDataSet.buns_zonesRow row6 in rowArray6)
                    {
                        // The pump station's modification string picks the label. Anything other
                        // than the PUMP_STATION_6 type string is shown as PUMP_STATION_3.
                        CfgDataSet.ph_bunsRow rowBun = this.phdata.ph_buns.FindByaddress(row6.buns_address);

                        if (rowBun.modification == ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PUMP_STATION_6))
                        {
                            this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PUMP_STATION_6), row6.buns_address, row6.ph_bunsRow.text));
                        }
                        else
                        {
                            this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PUMP_STATION_3), row6.buns_address, row6.ph_bunsRow.text));
                        }
                    }
                }
                else if (this.ZoneView == ZONE_VIEWS.BLOCK_ZONES)
                {
                    // The block view shows only mapt_blocks rows, one item per row.
                    filterExpression = "zone_number = " + row.number.ToString();
                    CfgDataSet.mapt_blocksRow[] rowArray7 = (CfgDataSet.mapt_blocksRow[])this.phdata.mapt_blocks.Select(filterExpression);
                    foreach (CfgDataSet.mapt_blocksRow row7 in rowArray7)
                    {
                        this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], row7.ph_maptRow.modification, row7.ph_maptRow.address, row7.ph_maptRow.text));
                    }
                }
                else
                {
                    // Any other view reads the device tables whose own rows carry the zone. It is
                    // the only view that clears flag and so fills the empty-zone list.
                    filterExpression = "zone = " + row.number.ToString();
                    CfgDataSet.ph_maptRow[] rowArray8 = (CfgDataSet.ph_maptRow[])this.phdata.ph_mapt.Select(filterExpression);
                    foreach (CfgDataSet.ph_maptRow row8 in rowArray8)
                    {
                        flag = false;
                        this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], row8.modification, row8.address, row8.text));
                    }
                    filterExpression = "zone = " + row.number.ToString();
                    CfgDataSet.hochiki_ioRow[] rowArray9 = (CfgDataSet.hochiki_ioRow[])this.phdata.hochiki_io.Select(filterExpression);
                    foreach (CfgDataSet.hochiki_ioRow row9 in rowArray9)
                    {
                        flag = false;
                        this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], row9.hochiki_devicesRowParent.type, ((row9.lc_address << 0x10) + (row9.hdev_adr << 8)) + row9.io_number, row9.text));
                    }
                    filterExpression = "zone = " + row.number.ToString();
                    CfgDataSet.unitest_ioRow[] rowArray10 = (CfgDataSet.unitest_ioRow[])this.phdata.unitest_io.Select(filterExpression);
                    foreach (CfgDataSet.unitest_ioRow row10 in rowArray10)
                    {
                        flag = false;
                        this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], row10.unitest_deviceRowParent.type, ((row10.lc_address << 0x10) + (row10.hdev_adr << 8)) + row10.io_number, row10.text));
                    }
                    // ph_amin stores the zone number split into a low byte and a high byte across
                    // two columns. Zone 300 gives 300 % 256 = 44 and 300 / 256 = 1.
                    filterExpression = string.Format("numberZone = {0} AND numberZoneHIght = {1}", (row.number % 0x100).ToString(), (row.number / 0x100).ToString());
                    CfgDataSet.ph_aminRow[] rowArray11 = (CfgDataSet.ph_aminRow[])this.phdata.ph_amin.Select(filterExpression);
                    foreach (CfgDataSet.ph_aminRow row11 in rowArray11)
                    {
                        flag = false;
                        CfgDataSet.devicesRow row12 = this.phdata.devices.FindByaddress(row11.address);
                        // A devices row of type PH_INPUT gets the PH_INPUT label. Every other type
                        // is labelled PH_INPUT_CD.
                        if (ZBUS.ZBUSBase.GetCodeByTypeStringP(row12.type) == ZBUS.DEVICES.PH_INPUT)
                        {
                            this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PH_INPUT), row11.address, row11.textZone));
                        }
                        else
                        {
                            this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PH_INPUT_CD), row11.address, row11.textZone));
                        }
                    }
                    // Whole output modules use the same low/high byte split of the zone number as
                    // the input modules above.
                    filterExpression = string.Format("numberZone = {0} AND numberZoneHight = {1}", (row.number % 0x100).ToString(), (row.number / 0x100).ToString());
                    CfgDataSet.ph_amoutRow[] rowArray13 = (CfgDataSet.ph_amoutRow[])this.phdata.ph_amout.Select(filterExpression);
                    foreach (CfgDataSet.ph_amoutRow row13 in rowArray13)
                    {
                        flag = false;
                        this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], row13.modification, row13.address, row13.textZone));
                    }
                    filterExpression = "zone = " + row.number.ToString();
                    CfgDataSet.ph_amin_ioRow[] rowArray14 = (CfgDataSet.ph_amin_ioRow[])this.phdata.ph_amin_io.Select(filterExpression);
                    foreach (CfgDataSet.ph_amin_ioRow row14 in rowArray14)
                    {
                        flag = false;

                        // Input channels are always labelled PH_INPUT, whatever module they belong
                        // to, and use the (address << 8) + io_num channel address.
                        this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PH_INPUT), (row14.address << 8) + row14.io_num, row14.text));
                    }
                    // Output channels are matched on their control zone pair, split into low and
                    // high byte in the same way as above.
                    filterExpression = string.Format("controlZone = {0} AND controlZoneHight = {1}", (row.number % 0x100).ToString(), (row.number / 0x100).ToString());
                    CfgDataSet.ph_amout_ioRow[] rowArray16 = (CfgDataSet.ph_amout_ioRow[])this.phdata.ph_amout_io.Select(filterExpression);
                    foreach (CfgDataSet.ph_amout_ioRow row15 in rowArray16)
                    {
                        CfgDataSet.ph_amoutRow row16 = this.phdata.ph_amout.FindByaddress(row15.address);
                        // A channel whose ph_amout parent is not found is skipped. It adds no item
                        // and does not mark the zone as used.
                        if (row16 != null)
                        {
                            flag = false;
                            this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], row16.modification, (row15.address << 8) + row15.io_num, row15.text));
                        }
                    }
                    filterExpression = "zone = " + row.number.ToString();
                    CfgDataSet.ph_bunsRow[] rowArray17 = (CfgDataSet.ph_bunsRow[])this.phdata.ph_buns.Select(filterExpression);
                    foreach (CfgDataSet.ph_bunsRow row17 in rowArray17)
                    {
                        flag = false;
                        CfgDataSet.ph_bunsRow rowBun = this.phdata.ph_buns.FindByaddress(row17.address);
                        // The same pump station label choice as in the activation view, made here
                        // from the row found by its own address.
                        if (rowBun.modification == ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PUMP_STATION_6))
                        {
                            this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PUMP_STATION_6), row17.address, row17.text));
                        }
                        else
                        {
                            this.ZonesListView.Items.Add(this.CreateZoneItem(items[i], ZBUS.ZBUSBase.GetTypeStringByCodeP(ZBUS.DEVICES.PUMP_STATION_3), row17.address, row17.text));
                        }
                    }
                    // A zone with no device in any of the tables above is listed as empty. The
                    // entry is checked by default, and its Tag holds the zone number.
                    if (flag)
                    {
                        this.EmptyZonesListView.Items.Add(new ListViewItem("Зона " + row.number.ToString() + ": " + row.text));
                        this.EmptyZonesListView.Items[this.EmptyZonesListView.Items.Count - 1].Checked = true;
                        this.EmptyZonesListView.Items[this.EmptyZonesListView.Items.Count - 1].Tag = row.number;
                    }
                    // Reset so that the next zone starts out as empty until a device is found.
                    flag = true;
                }
            }
            // The groups are registered only after all items have been built, in the same
            // ascending zone order.
            this.ZonesListView.Groups.AddRange(items);
            // The total comes from Rows.Count, which counts rows in every RowState. The group
            // array above was sized with Select(), which returns current rows.
            this.TotalZonesTextBox.Text = this.phdata.zones_f.Rows.Count.ToString();
            // The select-all and delete controls are enabled only when at least one empty zone
            // exists. Select-all starts checked to match the empty items, which are all added
            // checked.
            if (this.EmptyZonesListView.Items.Count > 0)
            {
                this.SelectAllEmptyZonesCheckBox.Enabled = true;
                this.SelectAllEmptyZonesCheckBox.CheckState = CheckState.Checked;
                this.DeleteEmptyZonesButton.Enabled = true;
            }
            else
            {
                this.SelectAllEmptyZonesCheckBox.Enabled = false;
                this.SelectAllEmptyZonesCheckBox.CheckState = CheckState.Unchecked;
                this.DeleteEmptyZonesButton.Enabled = false;
            }
        }

        /// <summary>
        /// Получить номер следующей новой зоны.
        /// </summary>
        /// <returns>Номер.</returns>
        private ushort GetNextZoneNumber()
        {
            // 0 is the result meaning no free number. It is returned when the table already holds
            // MAX_FIRE_ZONES rows.
            if (this.phdata.zones_f.Rows.Count == 0)
            {
                return 1;
            }
            else if (this.phdata.zones_f.Rows.Count == ZBUS.ZBUSBase.MAX_FIRE_ZONES)
            {
                return 0;
            }
            else
            {
                string filterExpression = "";
                // Scans the sorted numbers for the first gap. For 1, 2, 4 the check at index 2
                // sees 4 ≠ 3 and returns 3.
                DataRow[] rowArray = this.phdata.zones_f.Select(filterExpression, "number ASC");
                int index;
                for (index = 0; index < rowArray.Length; index++)
                {
                    // The unboxing cast requires the number column to hold ushort values; any
                    // other boxed type throws InvalidCastException.
                    if ((ushort)rowArray[index]["number"] != index + 1)
                    {
                        return (ushort)(index + 1);
                    }
                }
                // With no gap, the result is one past the last index. For 1, 2, 3 the loop ends at
                // index 3 and returns 4, unless that index has reached MAX_FIRE_ZONES.
                if (index >= ZBUS.ZBUSBase.MAX_FIRE_ZONES)
                {
                    return 0;
                }
                return (ushort)(index + 1);
            }
        }

        /// <summary>
        /// Builds one list item for a device in a zone group. The type string is tried first
        /// against the main device types, then Hochiki, then Unitest. If all three lookups fail,
        /// ArgumentException is thrown, which aborts UpdateZones.
        /// </summary>
        private ListViewItem CreateZoneItem(ListViewGroup group, string devtype, ulong adr, string description)
        {
            DEVICES devices = ZBUS.ZBUSBase.GetCodeByTypeStringP(devtype);
            HOCHIKIDEVICES hochikidevices = HOCHIKIDEVICES.UNKNOWN;
            UNITESTDEVICES unitestdevices = UNITESTDEVICES.UNKNOWN;
            if (devices == DEVICES.UNKNOWN)
            {
                hochikidevices = ZBUS.ZBUSBase.HOCHIKIBase.GetCodeByTypeString(devtype);
                if (hochikidevices == HOCHIKIDEVICES.UNKNOWN)
                {
                    unitestdevices = ZBUS.ZBUSBase.UNITESTBase.GetCodeByTypeString(devtype);
                    if (unitestdevices == UNITESTDEVICES.UNKNOWN)
                    {
                        throw new ArgumentException("Не удалось определить тип устройства");
                    }
                    // The family type replaces UNKNOWN so that the switch below reaches the
                    // Unitest cases. The item Name then uses the family type string, not the
                    // specific model.
                    devices = DEVICES.UNITEST_LC;
                }
                else
                {
                    // The same for Hochiki: the specific model stays in hochikidevices for the
                    // inner switch.
                    devices = DEVICES.HOCHIKI_LC;
                }
            }
            // Name combines the type string and the full numeric address, so two items share a
            // Name only if both match. Each item gets its own Font instance.
            ListViewItem item = new ListViewItem(new string[] { "", "" }) { Group = group, Name = ZBUS.ZBUSBase.GetTypeStringByCodeP(devices) + "_" + adr.ToString(), Font = new Font("Segoe UI", 10f) };
            item.SubItems[1].Text = description;
            // Tag scales the address per type. FEM, Unitest and pump station items shift it left
            // by 16, the module and some Hochiki items by 8, and the rest keep it as is. For adr 5
            // that gives 327680, 1280 or 5. A type not listed here leaves the image index unset,
            // the caption prefix empty and Tag null.
            switch (devices)
            {
                case DEVICES.FEM_FOAM:
                    item.ImageIndex = 0;
                    item.SubItems[0].Text = "СБ-П-Е ";
                    item.Tag = (adr << 8) << 8;
                    break;

                case DEVICES.FEM_GAS:
                    item.ImageIndex = 10;
                    item.SubItems[0].Text = "СБ-Г-Е ";
                    item.Tag = (adr << 8) << 8;
                    break;

                case DEVICES.FEM_STORY:
                    item.ImageIndex = 8;
                    item.SubItems[0].Text = "СБ-ЭП ";
                    item.Tag = (adr << 8) << 8;
                    break;

                case DEVICES.FEM_WATER:
                    item.ImageIndex = 9;
                    item.SubItems[0].Text = "СБ-В-Е ";
                    item.Tag = (adr << 8) << 8;
                    break;

                case DEVICES.HOCHIKI_LC:
                    // Within Hochiki, the shift depends on the model: CHQ_AB, CHQ_BS_WS, CHQ_MZ
                    // and CHQ_S shift by 8, and the others keep the composite address as built by
                    // the caller.
                    switch (hochikidevices)
                    {
                        case HOCHIKIDEVICES.ALG_E:
                            item.ImageIndex = 14;
                            item.SubItems[0].Text = "ALG-E ";
                            item.Tag = adr;
                            break;

                        case HOCHIKIDEVICES.CHQ_AB:
                            item.ImageIndex = 0x10;
                            item.SubItems[0].Text = "CHQ-AB ";
                            item.Tag = adr << 8;
                            break;

                        case HOCHIKIDEVICES.CHQ_B:
                            item.ImageIndex = 0x13;
                            item.SubItems[0].Text = "CHQ-DSC ";
                            item.Tag = adr;
                            break;

                        case HOCHIKIDEVICES.CHQ_BS_WS:
                            item.ImageIndex = 0x17;
                            item.SubItems[0].Text = "CHQ-WS ";
                            item.Tag = adr << 8;
                            break;

                        case HOCHIKIDEVICES.CHQ_CP_HCP_E:
                            item.ImageIndex = 11;
                            item.SubItems[0].Text = "HCP-E ";
                            item.Tag = adr;
                            break;

                        case HOCHIKIDEVICES.CHQ_MZ:
                            item.ImageIndex = 0x16;
                            item.SubItems[0].Text = "CHQ-SZM ";
                            item.Tag = adr << 8;
                            break;

                        case HOCHIKIDEVICES.CHQ_R:
                            item.ImageIndex = 0x12;
                            item.SubItems[0].Text = "CHQ-DRC ";
                            item.Tag = adr;
                            break;

                        case HOCHIKIDEVICES.CHQ_S:
                            item.ImageIndex = 0x11;
                            item.SubItems[0].Text = "CHQ-DIM ";
                            item.Tag = adr << 8;
                            break;

                        case HOCHIKIDEVICES.CHQ_SIO:
                            item.ImageIndex = 0x15;
                            item.SubItems[0].Text = "CHQ-MRC ";
                            item.Tag = adr;
                            break;

                        case HOCHIKIDEVICES.CHQ_Z_IS:
                            item.ImageIndex = 20;
                            item.SubItems[0].Text = "CHQ-DZM ";
                            item.Tag = adr;
                            break;

                        case HOCHIKIDEVICES.ACA_E:
                            item.ImageIndex = 12;
                            item.SubItems[0].Text = "ACA-E ";
                            item.Tag = adr;
                            break;

                        case HOCHIKIDEVICES.AIE_E:
                            item.ImageIndex = 13;
                            item.SubItems[0].Text = "AIE-E ";
                            item.Tag = adr;
                            break;

                        case HOCHIKIDEVICES.ACB_E_ATG_E:
                            item.ImageIndex = 15;
                            item.SubItems[0].Text = "ACB-E(ATG-E) ";
                            item.Tag = adr;
                            break;
                    }
                    break;

                case DEVICES.UNITEST_LC:
                    switch (unitestdevices)
                    {
                        case UNITESTDEVICES.A16_Ipr:
                            item.ImageIndex = 0x1a;
                            item.SubItems[0].Text = "ИПР ";
                            item.Tag = (adr << 8) << 8;
                            break;

                        case UNITESTDEVICES.A16_Uop:
                            item.ImageIndex = 0x1f;
                            item.SubItems[0].Text = "УОП ";
                            item.Tag = (adr << 8) << 8;
                            break;

                        case UNITESTDEVICES.A16_Tk:
                            item.ImageIndex = 0x1d;
                            item.SubItems[0].Text = "ТК ";
                            item.Tag = (adr << 8) << 8;
                            break;

                        case UNITESTDEVICES.A16_Tk_3:
                            item.ImageIndex = 30;
                            item.SubItems[0].Text = "ТК-3 ";
                            item.Tag = (adr << 8) << 8;
                            break;

                        case UNITESTDEVICES.A16_UOP_B:
                            item.ImageIndex = 0x20;
                            item.SubItems[0].Text = "УОП-В ";
                            item.Tag = (adr << 8) << 8;
                            break;

                        case UNITESTDEVICES.Ip435:
                            item.ImageIndex = 0x19;
                            item.SubItems[0].Text = "ИПГ ";
                            item.Tag = (adr << 8) << 8;
                            break;

                        case UNITESTDEVICES.Ip212:
                            item.ImageIndex = 0x18;
                            item.SubItems[0].Text = "ДИП ";
                            item.Tag = (adr << 8) << 8;
                            break;

                        case UNITESTDEVICES.Ip101:
                            item.ImageIndex = 0x1b;
                            item.SubItems[0].Text = "ИПТ ";
                            item.Tag = (adr << 8) << 8;
                            break;

                        // Makc_U sets no caption prefix, so its caption starts directly with the
                        // address string.
                        case UNITESTDEVICES.Makc_U:
                            item.ImageIndex = 0x1c;
                            item.Tag = (adr << 8) << 8;
                            break;
                    }
                    break;

                case DEVICES.PH_OUTPUT_RELAY:
                    item.ImageIndex = 1;
                    item.SubItems[0].Text = "АМ(р)-Е ";
                    item.Tag = adr << 8;
                    break;

                case DEVICES.PH_OUTPUT_VOLTAGE:
                    item.ImageIndex = 3;
                    item.SubItems[0].Text = "АМ(п)-Е ";
                    item.Tag = adr << 8;
                    break;

                case DEVICES.PH_INPUT:
                    item.ImageIndex = 2;
                    item.SubItems[0].Text = "АМ(в)-Е ";
                    item.Tag = adr << 8;
                    break;

                case DEVICES.PH_INPUT_CD:
                    item.ImageIndex = 2;
                    item.SubItems[0].Text = "АМ(сд)-Е ";
                    item.Tag = adr << 8;
                    break;

                case DEVICES.PUMP_STATION_3:
                    item.ImageIndex = 4;
                    item.SubItems[0].Text = "БУНС-Н3-Е ";
                    item.Tag = (adr << 8) << 8;
                    break;

                case DEVICES.PUMP_STATION_6:
                    item.ImageIndex = 4;
                    item.SubItems[0].Text = "БУНС-Н6-Е ";
                    item.Tag = (adr << 8) << 8;
                    break;
            }
            // The address string is appended after whatever prefix the switch set. The same text
            // becomes the item's main Text.
            item.SubItems[0].Text = item.SubItems[0].Text + ZBUS.ZBUSBase.GetAddressString(adr);
            item.Text = item.SubItems[0].Text;
            // The description is added with a separating space only when it is non-empty, so items
            // without text carry no trailing space.
            if (description.Length > 0)
            {
                item.Text = item.Text + " ";
                item.Text = item.Text + item.SubItems[1].Text;
            }
            return item;
        }

        private void UpdateAlarmZones()
        {
            // The handlers are detached because setting Checked and Value below raises
            // CheckedChanged and ValueChanged. They are attached again at the end, so programmatic
            // refills do not run the user handlers.
            this.UseAriadnaCheckBox.CheckedChanged -= new EventHandler(this.UseAriadnaCheckBox_CheckedChanged);
            this.PostNumericUpDown.ValueChanged -= new EventHandler(this.PostNumericUpDown_ValueChanged);
            this.AriadnaListView.Items.Clear();
            // The panel address is fulladr shifted one byte left plus 0x1e. For fulladr 3 that is
            // 3*256+30 = 798.
            ulong num = (this.fulladr << 8) + 0x1eL;
            CfgDataSet.devicesRow row = this.phdata.devices.FindByaddress(num);
            CfgDataSet.ariadna_bindRow[] rowArray;
            // If no devices row exists at that address, or the row is not an ARIADNA_PANEL, the
            // controls are disabled and the list stays cleared.
            if (row == null)
            {
                this.UseAriadnaCheckBox.Checked = false;
                this.PostNumericUpDown.Enabled = false;
                this.AriadnaListView.Enabled = false;
            }
            else
            {
                DEVICES devices = ZBUS.ZBUSBase.GetCodeByTypeStringP(row.type);
                if (devices != DEVICES.ARIADNA_PANEL)
                {
                    this.UseAriadnaCheckBox.Checked = false;
                    this.PostNumericUpDown.Enabled = false;
                    this.AriadnaListView.Enabled = false;
                }
                else
                {
                    this.UseAriadnaCheckBox.Checked = true;
                    this.PostNumericUpDown.Enabled = true;
                    this.AriadnaListView.Enabled = true;
                    CfgDataSet.ariadnaRow row2 = this.phdata.ariadna.FindByaddress(num);
                    string filterExpression = "address = " + num.ToString();
                    rowArray = (CfgDataSet.ariadna_bindRow[])this.phdata.ariadna_bind.Select(filterExpression);
                    // Assigning Value throws ArgumentOutOfRangeException if post_count lies
                    // outside the control's Minimum and Maximum.
                    this.PostNumericUpDown.Value = row2.post_count;
                    this.AlarmZonesComboBox.Items.Clear();
                    // The combo box offers alarm zones 1 through post_count*8 as bytes. A
                    // post_count of 2 gives the 16 entries 1..16.
                    object[] items = new object[row2.post_count * 8];
                    for (int i = 0; i < items.Length; i++)
                    {
                        items[i] = (byte)(i + 1);
                    }
                    this.AlarmZonesComboBox.Items.AddRange(items);
                    DataRow[] rowArray2 = this.phdata.zones_f.Select("", "number ASC");
                    foreach (CfgDataSet.zones_fRow row3 in rowArray2)
                    {

                        // Each zone is listed with its number as Name. The third column holds the
                        // bound alarm zone.
                        ListViewItem item = new ListViewItem(new string[] { row3.number.ToString(), row3.text, "" }) { Name = row3.number.ToString() };
                        // Only the first binding row for this panel and zone is shown. If there is
                        // none, the third column stays blank.
                        filterExpression = "(address = " + num.ToString() + ") AND (fire_zone = " + row3.number.ToString() + ")";
                        rowArray = (CfgDataSet.ariadna_bindRow[])this.phdata.ariadna_bind.Select(filterExpression);
                        if ((rowArray != null) && (rowArray.Length > 0))
                        {
                            item.SubItems[2].Text = rowArray[0].alarm_zone.ToString();
                        }
                        this.AriadnaListView.Items.Add(item);
                    }
                }
            }
            // Attached again on every path, including both disabled branches.
            this.UseAriadnaCheckBox.CheckedChanged += new EventHandler(this.UseAriadnaCheckBox_CheckedChanged);
            this.PostNumericUpDown.ValueChanged += new EventHandler(this.PostNumericUpDown_ValueChanged);
        }

        /// <summary>
        /// Создать новую зону.
        /// </summary>
        public int CreateNewZone()
        {
            // Returns whatever CreateZone returns, without further processing.
            return CreateZone();
        }
        /// <summary>
        /// Сброс изменений (удаление * у названия).
        /// </summary>
        public void ResetChanges()
        {
            // TrimEnd removes every trailing asterisk, so "Config**" becomes "Config".
            Text = Text.TrimEnd("*".ToCharArray());
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Dumps the form's data set to the console under a fixed label.
            PrintDataSet(phdata, "PHForm data");
        }

        /// <summary>
        /// Prints each table, then each row with its index and RowState, then every column value. A
        /// null data set prints a single "no data" line.
        /// </summary>
        private void PrintDataSet(DataSet ds, string name)
        {
            if (ds == null)
            {
                Console.WriteLine("-------" + name + ": no data---------");
                return;
            }
            Console.WriteLine("-------" + name + "----------------");
            foreach (DataTable table in ds.Tables)
            {
                Console.WriteLine("table \"" + table.TableName + "\":");
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow row = table.Rows[i];
                    Console.WriteLine("--row " + i.ToString() + ": " + row.RowState.ToString());
                    foreach (DataColumn column in table.Columns)
                    {
                        // Deleted rows are read through their Original version, because reading
                        // the Current version of a deleted row throws
                        // DeletedRowInaccessibleException.
                        if (row.RowState == DataRowState.Deleted)
                        {
                            Console.WriteLine("----" + column.ColumnName + "=" + row[column.ColumnName, DataRowVersion.Original].ToString() + "; ");
                        }
                        else
                        {
                            // DBNull values print as an empty string through ToString.
                            Console.WriteLine("----" + column.ColumnName + "=" + row[column.ColumnName, DataRowVersion.Current].ToString() + "; ");
                        }
                    }
                }
            }
            Console.WriteLine("--------------------------------------------");
        }
    }
}
