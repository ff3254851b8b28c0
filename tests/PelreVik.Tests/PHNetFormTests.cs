/*
 * Drives the project window PHNetForm as the program builds it, without ever showing it.
 * OpenProject creates the form for a root panel, optionally merges a prepared data set and runs
 * the Shown handler. The tests then click toolbar buttons, invoke private handlers through Call
 * and Field, and check rows of frm.DeviceData. Any modal dialog opened inside a call is answered
 * by a WhenFormOpens timer, which must be started before that call and disposed after it. Each
 * test disposes its form at the end.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZBUS;
using static PelreVik.Tests.TestHelpers;

namespace PelreVik.Tests
{
    /// <summary>
    /// Окно проекта (PHNetForm), созданное как в программе: ZBUSDevice.CreateDevice корневой панели.
    /// Окно не показывается: его обработчики вызываются напрямую, диалог зоны закрывает таймер.
    /// </summary>
    public class PHNetFormTests
    {
        /// <summary>
        /// file may be null for an empty project; otherwise its rows are merged in before the Shown
        /// handler runs, so the window is set up from the merged data.
        /// </summary>
        static PHNetForm OpenProject(DEVICES panel, CfgDataSet file)
        {
            CfgDataSet data;
            // The cast assumes CreateDevice returns a PHNetForm for the panel types used here; any
            // other form type would throw InvalidCastException.
            PHNetForm frm = (PHNetForm)ZBUSDevice.CreateDevice(true, panel, null, 1, 0, out data);
            if (file != null)
            {
                data.Merge(file);
                // Marks the merged rows as unchanged, so that only what the test does afterwards
                // is pending in the data set.
                data.AcceptChanges();
            }
            Call(frm, "PHNetForm_Shown");
            return frm;
        }

        // Создание зоны через EditZoneForm, который закрывается кнопкой OK с заданным текстом
        static int CreateZone(PHNetForm frm, string text)
        {
            // CreateNewZone blocks in the dialog's modal loop, and the 50 ms timer ticks inside
            // that loop; without it the call would never return.
            using (WhenFormOpens(f => f is EditZoneForm, f =>
            {
                ((EditZoneForm)f).ZoneText = text;
                // Setting DialogResult on a modal form closes it, so CreateNewZone returns the new
                // zone's number.
                f.DialogResult = DialogResult.OK;
            }))
                return frm.CreateNewZone();
        }

        [Fact]
        public void ZoneAndDeviceBindingOfNewProjectEndInZonesAndMaptZones()
        {
            PHNetForm frm = OpenProject(DEVICES.PHE_C_PANEL, null);
            CfgDataSet data = frm.DeviceData;
            Assert.NotNull(data.ph_panel.FindByaddress(1));

            // In an empty project zones are numbered in creation order: the first is 1, the second
            // 2.
            Assert.Equal(1, CreateZone(frm, "Склад"));
            Assert.Equal(2, CreateZone(frm, "Насосная"));
            Assert.Equal("Насосная", data.zones_f.FindBynumber(2).text);

            // Прибор СБ-Г-Е ставится на подчиненную панель кнопкой панели инструментов и щелчком по ячейке 5
            ToolStrip strip = Field<ToolStrip>(frm, "DeviceToolStrip");
            ((ToolStripButton)strip.Items["HermesHSBIToolStripButton"]).PerformClick();
            DevicePanel slave = Field<DevicePanel>(frm, "SlaveDevicePanel");
            // Cell "5" of the slave panel of panel 1 gives address 0x105: panel 1 in the high
            // byte, cell 5 in the low byte.
            slave.devpb_MouseClick(slave.Controls["5"], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            CfgDataSet.devicesRow fem = data.devices.FindByaddress(0x105);
            Assert.Equal(DEVICES.FEM_GAS, ZBUSBase.GetCodeByTypeStringP(fem.type));
            // The new device takes the current last device number for its type.
            Assert.Equal(MainForm.GetLastNumPr(false, DEVICES.FEM_GAS), fem.NumPR);

            // Настройки прибора (как их сохраняет окно СБ): зона контроля 1, срабатывание в зоне 1
            CfgDataSet.ph_maptRow mapt = data.ph_mapt.Newph_maptRow();
            mapt.address = 0x105;
            mapt.modification = fem.type;
            mapt.text = "СБ-Г";
            mapt.zone = 1;
            data.ph_mapt.Addph_maptRow(mapt);
            CfgDataSet.mapt_zonesRow act = data.mapt_zones.Newmapt_zonesRow();
            act.mapt_address = 0x105;
            act.zone_number = 1;
            act.condition = ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_2);
            data.mapt_zones.Addmapt_zonesRow(act);
            // The settings rows are added directly and accepted, as if the device window had
            // already saved them.
            data.AcceptChanges();

            // Вид "зоны срабатывания"; устройство перетаскивается с Ctrl (копирование) в зону 2
            ContextMenuStrip menu = Field<ContextMenuStrip>(frm, "ZonesContextMenuStrip");
            ToolStripMenuItem mode = (ToolStripMenuItem)menu.Items["ViewModeZonesToolStripMenuItem"];
            ((ToolStripMenuItem)mode.DropDownItems["ActivationsZonesToolStripMenuItem"]).PerformClick();
            ListView zones = Field<ListView>(frm, "ZonesListView");
            // In the activations view only the single mapt_zones row (zone 1) falls into group
            // "1".
            ListViewItem dragged = zones.Items.Cast<ListViewItem>().Single(i => i.Group.Name == "1");
            ListViewItem target = new ListViewItem { Group = zones.Groups["2"] };
            // The drop target is placed in the private field dropZoneItem instead of coming from a
            // real drag over the list.
            typeof(PHNetForm).GetField("dropZoneItem", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frm, target);
            // In DragEventArgs key state 8 is the Ctrl bit, and the chosen effect is Copy, so the
            // row should be copied rather than moved.
            Call(frm, "ZonesListView_DragDrop", zones,
                new DragEventArgs(new DataObject(dragged), 8, 0, 0, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.Copy));

            Assert.NotNull(data.mapt_zones.FindBymapt_addresszone_number(0x105, 2));
            Assert.NotNull(data.mapt_zones.FindBymapt_addresszone_number(0x105, 1));
            // A trailing "*" in the title marks unsaved changes after the drop.
            Assert.EndsWith("*", frm.Text);
            frm.Dispose();
        }

        [Fact]
        public void AMOutputBoundToControlZoneInItsWindowShowsInThatZone()
        {
            PHNetForm frm = OpenProject(DEVICES.PHE_C_PANEL, null);
            CreateZone(frm, "Склад");
            ((ToolStripButton)Field<ToolStrip>(frm, "DeviceToolStrip").Items["AMOutRelayToolStripButton"]).PerformClick();
            DevicePanel slave = Field<DevicePanel>(frm, "SlaveDevicePanel");
            slave.devpb_MouseClick(slave.Controls["5"], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));

            // окно модуля: выход 1 получает зону контроля 1, OK
            using (WhenFormOpens(f => f is Ver2_0.AMOutputForm, f =>
            {
                // The zone is entered as text, as a user would type it into the grid cell.
                Field<DataGridView>(f, "OutputsDataGridView").Rows[0].Cells["ApZoneKColumn"].Value = "1";
                Field<Button>(f, "OKBtn").PerformClick();
            }))
                Call(frm, "DevicePanel_DeviceAction", slave, 5, DevicePanel.DeviceActions.VIEW);

            Assert.Equal(1, frm.DeviceData.ph_amout_io.FindByaddressio_num(0x105, 1).controlZone);
            ListView zones = Field<ListView>(frm, "ZonesListView");
            // The output shows in group "1" only after the module window has written controlZone
            // back to the data.
            Assert.Contains(zones.Items.Cast<ListViewItem>(), i => i.Group.Name == "1" && i.SubItems[0].Text.StartsWith("АМ(р)-Е"));
            frm.Dispose();
        }

        [Fact]
        public void DuplicateIPOfTwoRoutersMarksTheSlavePanel()
        {
            CfgDataSet file = new CfgDataSet();
            AddDevice(file, 1, DEVICES.PHE_E_PANEL);
            CfgDataSet.ph_panelRow p = file.ph_panel.Newph_panelRow();
            p.address = 1;
            p.modification = ZBUSBase.GetPHCBStringByTypeCode(PH_CB_TYPE.PHE0_E);
            file.ph_panel.Addph_panelRow(p);
            foreach (ulong a in new ulong[] { 0x105, 0x106 })
            {
                // Both routers are placed at the master level, next to each other on panel 1.
                AddDevice(file, a, DEVICES.PH_E_ROUTER).level_id = BaseDevice.PH_MASTER_ID_STRING;
                CfgDataSet.tcp_ipRow t = file.tcp_ip.Newtcp_ipRow();
                t.address = a;
                t.IPAdres = "192.168.1.10";
                t.Maska = "255.255.255.0";
                t.Shlus = "192.168.1.1";
                t.IpAdresDown = "192.168.2.10";
                t.MaskaDown = "255.255.255.0";
                t.ShlusDown = "192.168.2.1";
                // Both rows carry the same IPAdres and the same numeric IPValue, which is the
                // duplicate the window is expected to find when it opens.
                t.IPValue = MainForm.GetUintIP(t.IPAdres);
                file.tcp_ip.Addtcp_ipRow(t);
            }

            PHNetForm frm = OpenProject(DEVICES.PHE_E_PANEL, file);

            Assert.Equal(DEVICES.PHE_E_PANEL, frm.DeviceType);
            DevicePanel slave = Field<DevicePanel>(frm, "SlaveDevicePanel");
            // The slave panel turns Cyan because of that duplicate.
            Assert.Equal(Color.Cyan, slave.BackColor);
            frm.Dispose();
        }

        [Fact]
        public void ModificationChangeRetypesTheReserveBoard()
        {
            // панель 1 с резервной платой (адрес 31) из файла; модификация сменена на E - тип резервной платы тоже
            CfgDataSet file = new CfgDataSet();
            AddPanelC(file, 1);
            // Address 31 on its own is the reserve board of panel 1, so opening the file ticks
            // ResDevCheckBox.
            AddDevice(file, 31, DEVICES.PHE_C_PANEL);
            PHNetForm frm = OpenProject(DEVICES.PHE_C_PANEL, file);
            Assert.True(Field<CheckBox>(frm, "ResDevCheckBox").Checked);

            // Setting SelectedValue raises the combo box's change handler, which must retype the
            // reserve board as well.
            Field<ComboBox>(frm, "ModificationComboBox").SelectedValue = PH_CB_TYPE.PHE0_E;

            Assert.Equal(ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_E_PANEL), frm.DeviceData.devices.FindByaddress(31).type);
            frm.Dispose();
        }

        [Fact]
        public void AlarmZoneEditConfirmedWithoutChangeKeepsTheBoundAlarmZone()
        {
            PHNetForm frm = OpenProject(DEVICES.PHE_C_PANEL, null);
            CreateZone(frm, "Склад");
            CreateZone(frm, "Насосная");
            Field<CheckBox>(frm, "UseAriadnaCheckBox").Checked = true;
            ListView lv = Field<ListView>(frm, "AriadnaListView");
            ComboBox cb = Field<ComboBox>(frm, "AlarmZonesComboBox");

            // Правый щелчок по ячейке "Зона оповещения" строки row, выбор зоны (если задана) и Enter
            Action<int, object> edit = (row, zone) =>
            {
                // X is past the first two columns, which lands in the alarm-zone column; Y sits 2
                // pixels inside the row.
                Rectangle r = lv.GetItemRect(row);
                Call(frm, "AriadnaListView_MouseClick", lv,
                    new MouseEventArgs(MouseButtons.Right, 1, r.X + lv.Columns[0].Width + lv.Columns[1].Width + 5, r.Y + 2, 0));
                // With zone null the combo box keeps what it offers first; the Enter key then
                // confirms the choice.
                if (zone != null) cb.SelectedItem = zone;
                Call(frm, "AlarmZonesComboBox_KeyPress", cb, new KeyPressEventArgs('\r'));
            };
            edit(0, null);       // зона 1 -> оповещение 1 (первое в списке)
            edit(1, (byte)5);    // зона 2 -> оповещение 5
            // Reopening row 0 and confirming without a new selection must not replace alarm zone 1
            // with the first item of the list again.
            edit(0, null);       // зона 1 открыта снова и подтверждена без изменения

            // Привязки "Ариадны" панели 1 (адрес 0x11e): зона 1 осталась на оповещении 1
            Assert.NotNull(frm.DeviceData.ariadna_bind.FindByaddressalarm_zonefire_zone(0x11e, 1, 1));
            // Arguments are the address, the alarm zone and the fire zone: fire zone 2 stays bound
            // to alarm zone 5.
            Assert.NotNull(frm.DeviceData.ariadna_bind.FindByaddressalarm_zonefire_zone(0x11e, 5, 2));
            frm.Dispose();
        }
    }
}
