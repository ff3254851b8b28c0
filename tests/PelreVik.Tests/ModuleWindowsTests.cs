/*
 * Checks that the module, router and remote-table windows copy what is typed into their grids and
 * numeric controls into CfgDataSet rows when the OK handler runs. Each test builds a window for
 * Adr and may first merge zone rows from WithZone so that zone cells can resolve. It then calls
 * UpdateData to fill the controls, edits controls found through Ctl, runs handlers through Call,
 * and asserts on DialogResult and on rows looked up by address. The order UpdateData, edit,
 * handler matters, because the grids have no rows to index before UpdateData. The last test checks
 * AmInput validation directly on a dataset built by hand.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PelreVik.Ver2_0;
using Xunit;
using ZBUS;
using static PelreVik.Tests.TestHelpers;

namespace PelreVik.Tests
{
    /// <summary>
    /// Окна модулей, концентратора и выносного табло: значения, заданные в окне, по OK попадают в строки устройства.
    /// Окна открываются как из окна прибора (с кнопкой OK) и не показываются: данные окна строит UpdateData
    /// (его вызывает обработчик Shown), обработчики вызываются напрямую.
    /// </summary>
    public class ModuleWindowsTests
    {
        /// <summary>
        /// The one device address used by every test; rows are found by it, and the router test
        /// derives the child address from it.
        /// </summary>
        const ulong Adr = 0x0107;

        /// <summary>
        /// Find with true also searches nested containers. If no control has that name, [0] throws,
        /// and the cast throws if the control is of another type. With several matches the first
        /// one is used.
        /// </summary>
        static T Ctl<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        static CfgDataSet WithZone(ushort number)
        {
            CfgDataSet ds = new CfgDataSet();
            AddZone(ds, number);
            // AcceptChanges marks the zone row Unchanged, so merging it into a window's DeviceData
            // brings it in as existing data, not as a newly added row.
            ds.AcceptChanges();
            return ds;
        }

        [Fact]
        public void AMInputSettingsLandInInputRow()
        {
            // Модуль уже в проекте (строки создало окно), у входа 2 включен режим перегрузки - его в окне нет
            AMInputForm prev = new AMInputForm(Adr, false, false);
            // This first window only produces the module's rows, so that input 2 exists and can be
            // marked.
            prev.UpdateData();
            prev.DeviceData.ph_amin_io.FindByaddressio_num(Adr, 2).rejim_overload = true;
            // Accepting makes the rows arrive in the second window as Unchanged, like a project
            // that has already been loaded.
            prev.DeviceData.AcceptChanges();
            AMInputForm f = new AMInputForm(Adr, false, false);
            // The zone is merged before UpdateData so that the value "3" typed into the zone cell
            // names an existing zone.
            f.DeviceData.Merge(WithZone(3));
            f.DeviceData.Merge(prev.DeviceData);
            f.UpdateData();
            // Grid row index 1 is input 2: the assertion below looks up io_num 2, so input rows
            // are numbered from one.
            DataGridViewRow r = Ctl<DataGridView>(f, "InputsDataGridView").Rows[1];
            r.Cells["AvSchemaColumn"].Value = "НЗ";
            r.Cells["AvZoneColumn"].Value = "3";
            r.Cells["AvTextColumn"].Value = "Дверь";
            Call(f, "OKBtn_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            CfgDataSet.ph_amin_ioRow io = f.DeviceData.ph_amin_io.FindByaddressio_num(Adr, 2);
            Assert.True(io.enabled);
            Assert.True(io.isnormalclosed);
            Assert.Equal(3, io.zone);
            Assert.Equal("Дверь", io.text);
            // The window has no control for the overload mode, so this checks that OK keeps a
            // value it did not show.
            Assert.True(io.rejim_overload);
            // Eight rows means that merging prev's rows and then running UpdateData did not
            // duplicate any input.
            Assert.Equal(8, f.DeviceData.ph_amin_io.Count);
        }

        [Fact]
        public void AMInputCDParamsLandInParamRow()
        {
            AMInputCDForm f = new AMInputCDForm(Adr, false, false);
            f.UpdateData();
            // 7 and 30 entered here must come back as the hour and minute of the ph_aminCD_param
            // row for Adr.
            Ctl<NumericUpDown>(f, "HourNumericUpDown").Value = 7;
            Ctl<NumericUpDown>(f, "MinuteNumericUpDown").Value = 30;
            Call(f, "OKBtn_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            CfgDataSet.ph_aminCD_paramRow p = f.DeviceData.ph_aminCD_param.FindByaddress(Adr);
            Assert.Equal(7, p.hour);
            Assert.Equal(30, p.minute);
            // OK also stores the CD input type code in the device row, converted through its type
            // string.
            Assert.Equal(DEVICES.PH_INPUT_CD, ZBUSBase.GetCodeByTypeStringP(f.DeviceData.devices.FindByaddress(Adr).type));
            // This variant is expected to leave ten input rows, against eight for the plain input
            // window.
            Assert.Equal(10, f.DeviceData.ph_amin_io.Count);
        }

        [Fact]
        public void AMOutputSettingsLandInOutputRow()
        {
            AMOutputForm f = new AMOutputForm(Adr, false, DEVICES.PH_OUTPUT_RELAY, false);
            // ModifiVer is set before UpdateData; after OK it is expected in the device row's
            // NumPR.
            f.ModifiVer = 5003;
            f.UpdateData();
            // Takes the first activation whose key is above 63 and is not 148; the same string
            // must come back in the activation column.
            string act = AmOutput.GetActivationsC().First(p => p.Key > 63 && p.Key != 148).Value;
            // Row 0 is output 1, matching the FindByaddressio_num(Adr, 1) lookup below.
            DataGridViewRow r = Ctl<DataGridView>(f, "OutputsDataGridView").Rows[0];
            r.Cells["ApActivationCColumn"].Value = act;
            // The delay is typed as text and is expected to be saved as the number 15.
            r.Cells["ApDelayColumn"].Value = "15";
            r.Cells["ApTextColumn"].Value = "Клапан";
            Call(f, "OKBtn_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            CfgDataSet.ph_amout_ioRow io = f.DeviceData.ph_amout_io.FindByaddressio_num(Adr, 1);
            Assert.Equal(act, io.activation);
            Assert.Equal(15, io.delay);
            Assert.Equal("Клапан", io.text);
            Assert.Equal(5003u, f.DeviceData.devices.FindByaddress(Adr).NumPR);
        }

        [Fact]
        public void RemoteTablePairsLandInVtPairRows()
        {
            RemoteTableFormN f = new RemoteTableFormN(Adr, false);
            // The level string is set before UpdateData and is expected to end up in the device
            // row's level_id.
            f.MasterIDString = BaseDevice.PH_MASTER_ID_STRING;
            f.UpdateData();
            // The extension count is set to 1 before the grid is edited; the count of 64 vt_pair
            // rows asserted below is what the test expects with this setting.
            Ctl<NumericUpDown>(f, "ExtNumericUpDown").Value = 1;
            // Unlike the input grid, pair rows are numbered from zero: grid row 33 is looked up as
            // pair_number 33.
            DataGridViewRow r = Ctl<DataGridView>(f, "PairsDataGridView").Rows[33];
            // The mode cell holds the display string for the mode code, and the assertion turns it
            // back into a code with GetRTModeCodeByString.
            r.Cells["PairTypeColumn"].Value = ZBUSBase.GetRTModeStringByCode(REMOTE_TABLE_MODES.FIRE_ALARM);
            r.Cells["PairBaseColumn"].Value = "4";
            Call(f, "OKBtn_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.Equal(64, f.DeviceData.vt_pair.Count);
            CfgDataSet.vt_pairRow p = f.DeviceData.vt_pair.FindByaddresspair_number(Adr, 33);
            Assert.Equal(REMOTE_TABLE_MODES.FIRE_ALARM, ZBUSBase.GetRTModeCodeByString(p.pair_type));
            Assert.Equal(4, p.pair_base);
            Assert.Equal(BaseDevice.PH_MASTER_ID_STRING, f.DeviceData.devices.FindByaddress(Adr).level_id);
        }

        [Fact]
        public void RemoteTableZonesAndModesReachStickerTexts()
        {
            RemoteTableFormN f = new RemoteTableFormN(Adr, false);
            f.DeviceData.Merge(WithZone(3));
            // Zones 3 and 4 both have to exist so that each of the two pairs below can be bound to
            // one of them.
            f.DeviceData.Merge(WithZone(4));
            f.UpdateData();
            DataGridView grid = Ctl<DataGridView>(f, "PairsDataGridView");
            grid.Rows[0].Cells["PairTypeColumn"].Value = ZBUSBase.GetRTModeStringByCode(REMOTE_TABLE_MODES.FIRE_ALARM);
            grid.Rows[0].Cells["PairBaseColumn"].Value = "3";
            grid.Rows[1].Cells["PairTypeColumn"].Value = ZBUSBase.GetRTModeStringByCode(REMOTE_TABLE_MODES.FIRE_EXT);
            grid.Rows[1].Cells["PairBaseColumn"].Value = "4";

            // Мастер наклеек с данными табло, как его открывает кнопка "Печать наклеек..."
            StickerMasterForm sm = new StickerMasterForm(false);
            // OK is never clicked here, so the expected sticker texts rely on the grid edits
            // already being in f.DeviceData when it is merged.
            sm.DeviceData.Merge(f.DeviceData);
            sm.VTAddress = Adr;
            // The items are captured before the Shown handler runs, because that handler may close
            // the form.
            ListViewItem[] left = Ctl<ListView>(sm, "LeftLineListView").Items.Cast<ListViewItem>().ToArray();
            // Без принтера мастер сообщает об этом и закрывается; принтер CUPS под Mono - сообщение о формате A4
            using (WhenFormOpens(x => x.GetType().Name == "MessageBoxForm",
                box => box.BeginInvoke((Action)(() => box.DialogResult = DialogResult.OK)), false))
                Call(sm, "StickerMasterForm_Shown");

            // After the first item, each zone contributes two texts: zone 3 with the fire alarm
            // mode gives two alarm lines, and zone 4 with the extinguishing mode gives two.
            // Take(5) ignores any items that follow.
            Assert.Equal(new[] { "ПОСЕЙДОН-Н-Т", "Зона 3: Пожар", "Зона 3: Неиспр.", "Зона 4: Тушение", "Зона 4: Авт.откл." },
                left.Take(5).Select(i => i.Text));
        }

        [Fact]
        public void RouterChildDeviceLandsInDevicesRows()
        {
            FireRouterForm f = new FireRouterForm(Adr, false);
            // The concentrator type is set before UpdateData; after OK it is expected in the
            // device row for Adr.
            f.DeviceType = DEVICES.PH_E_ROUTER;
            f.UpdateData();
            // The type is chosen before the CREATE action, so that the slave device it creates is
            // an input.
            Ctl<ComboBox>(f, "DeviceTypeComboBox").SelectedItem = ZBUSBase.GetTypeStringByCodeP(DEVICES.PH_INPUT);
            DevicePanel panel = Ctl<DevicePanel>(f, "SlaveDevicePanel");
            // Arguments are passed explicitly, so Call does not substitute (o, EventArgs.Empty)
            // and instead picks the three-parameter handler.
            Call(f, "DevicePanel_DeviceAction", panel, 3, DevicePanel.DeviceActions.CREATE);
            Call(f, "OKBtn_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            Assert.NotNull(f.DeviceData.ph_concentrator.FindByaddress(Adr));
            Assert.Equal(DEVICES.PH_E_ROUTER, ZBUSBase.GetCodeByTypeStringP(f.DeviceData.devices.FindByaddress(Adr).type));
            // The child address is the parent address shifted left by 8 plus the slot: 0x0107 << 8
            // = 0x010700, plus 3 gives 0x010703.
            Assert.Equal(DEVICES.PH_INPUT, ZBUSBase.GetCodeByTypeStringP(f.DeviceData.devices.FindByaddress((Adr << 8) + 3).type));
        }

        [Fact]
        public void EnabledInputWithoutZoneIsRejected()
        {
            CfgDataSet ds = WithZone(3);
            CfgDataSet.devicesRow d = ds.devices.NewdevicesRow();
            d.address = Adr;
            d.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.PH_INPUT);
            ds.devices.AdddevicesRow(d);
            CfgDataSet.ph_aminRow am = ds.ph_amin.Newph_aminRow();
            am.address = Adr;
            ds.ph_amin.Addph_aminRow(am);
            CfgDataSet.ph_amin_ioRow io = ds.ph_amin_io.Newph_amin_ioRow();
            io.address = Adr;
            io.io_num = 1;
            io.io_typ = false;
            io.enabled = true;
            io.isnormalclosed = false;
            // Only zone 3 exists in ds, so zone 9 refers to a zone that is not there.
            io.zone = 9;
            // The chained assignment gives all three notice columns the same "no notices" string.
            io.threshold1 = io.threshold2 = io.norm = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
            io.text = "";
            io.recalc = 0;
            io.offPowerTime = 0;
            io.timeIgnore = 0;
            io.fireResetFlag = 0;
            ds.ph_amin_io.Addph_amin_ioRow(io);

            // Зоны 9 нет в zones_f: вход загружается без зоны и не может быть сохранен
            AmInput inp = new AmInput(ds, io, Adr);
            Assert.Equal(0, inp.Zone);
            // While the zone is 0, Validate returns a non-null result, which means the input is
            // refused.
            Assert.NotNull(inp.Validate());
            inp.Zone = 3;
            // Once the input is set to an existing zone, Validate returns null and the input is
            // accepted.
            Assert.Null(inp.Validate());
        }
    }
}
