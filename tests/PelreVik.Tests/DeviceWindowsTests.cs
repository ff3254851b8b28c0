/*
 * Tests that values edited in the HOCHIKI, UNITEST and floor FEM settings windows end up in
 * CfgDataSet rows. Each test builds rows in memory and merges them into a newly constructed form's
 * DeviceData. It then runs the form's Shown handler to fill the controls, edits controls or tab
 * pages, runs the OK handler, and reads the rows back by their key columns. Every test that uses a
 * Shown handler follows the order Shown, edit, OK, because the tab pages and combo boxes it
 * touches are read only after Shown.
 */
using System;
using System.Windows.Forms;
using Xunit;
using ZBUS;
using static PelreVik.Tests.TestHelpers;

namespace PelreVik.Tests
{
    /// <summary>
    /// Окна настроек устройств: значения, введенные в элементы окна, по OK попадают в строки CfgDataSet.
    /// Окна открываются в автономном режиме (список зон 0..255, без окна проекта) и не показываются:
    /// обработчики Shown и OK вызываются напрямую.
    /// </summary>
    public class DeviceWindowsTests
    {
        /// <summary>
        /// Address of the КШ row in every builder, form constructor and row lookup here; the FEM
        /// test also uses Lc + 1 as the device's second address.
        /// </summary>
        const ulong Lc = 0x0105;

        // КШ HOCHIKI с одним устройством по адресу 5 и его входом/выходом 1
        static CfgDataSet HochikiData(HOCHIKIDEVICES type, bool isinput, double treshold)
        {
            // Builds the smallest consistent set: a devices row, a ph_lc row, one hochiki_devices
            // row at address 5 and its IO row 1. Only isinput and treshold vary between tests.
            CfgDataSet ds = new CfgDataSet();
            CfgDataSet.devicesRow d = ds.devices.NewdevicesRow();
            d.address = Lc;
            d.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.HOCHIKI_LC);
            d.level_id = "";
            ds.devices.AdddevicesRow(d);
            CfgDataSet.ph_lcRow lc = ds.ph_lc.Newph_lcRow();
            lc.address = Lc;
            ds.ph_lc.Addph_lcRow(lc);
            CfgDataSet.hochiki_devicesRow h = ds.hochiki_devices.Newhochiki_devicesRow();
            h.lc_address = Lc;
            h.hdev_adr = 5;
            h.type = ZBUSBase.HOCHIKIBase.GetTypeStringByCode(type);
            ds.hochiki_devices.Addhochiki_devicesRow(h);
            CfgDataSet.hochiki_ioRow io = ds.hochiki_io.Newhochiki_ioRow();
            io.lc_address = Lc;
            io.hdev_adr = 5;
            io.io_number = 1;
            io.isinput = isinput;
            // Activation is FIRE_2 and deactivation NO_NOTICES; the output test edits only
            // deactivation, so FIRE_2 must survive OK unchanged.
            io.act_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_2);
            io.deact_condition = ZBUSBase.GetNoticeStringByCode(NOTICES.NO_NOTICES);
            io.delay = 0;
            io.duration = 0;
            io.gradient = 0;
            io.reask = false;
            io.text = "";
            // The builder stores the threshold unchecked, so the out-of-range test can hand the
            // form a value of 150.
            io.treshold = treshold;
            io.zone = 0;
            ds.hochiki_io.Addhochiki_ioRow(io);
            // Marks every row unchanged before the merge, so the form starts from committed rows.
            ds.AcceptChanges();
            return ds;
        }

        static HOCHIKIEditForm OpenHochiki(HOCHIKIDEVICES type, CfgDataSet ds)
        {
            // Address 5 matches hdev_adr in the builder rows, so later lookups with keys (Lc, 5,
            // 1) find the row this form edits.
            HOCHIKIEditForm f = new HOCHIKIEditForm(type, Lc, 5, true, false);
            // The rows are merged into the form's existing DeviceData object rather than replacing
            // it.
            f.DeviceData.Merge(ds);
            Call(f, "HOCHIKIEditForm_Shown");
            return f;
        }

        // КШ UNITEST с одним устройством типа type по адресу 5, пока без строк входов/выходов
        static CfgDataSet UnitestData(UNITESTDEVICES type)
        {
            // Unlike the HOCHIKI builder, this adds no IO rows and does not call AcceptChanges;
            // each UNITEST test adds its own IO rows and accepts them.
            CfgDataSet ds = new CfgDataSet();
            AddDevice(ds, Lc, DEVICES.UNITEST_LC);
            CfgDataSet.pu_lcRow lc = ds.pu_lc.Newpu_lcRow();
            lc.address = Lc;
            lc.reservAddress = 0;
            lc.typAddressLine = 1;
            lc.CRC = 0;
            ds.pu_lc.Addpu_lcRow(lc);
            CfgDataSet.unitest_deviceRow u = ds.unitest_device.Newunitest_deviceRow();
            u.lc_address = Lc;
            u.hdev_adr = 5;
            u.type = ZBUSBase.UNITESTBase.GetTypeStringByCode(type);
            u.sn_num = 1234;
            ds.unitest_device.Addunitest_deviceRow(u);
            return ds;
        }

        [Fact]
        public void HochikiOutputPageSettingsLandInIoRow()
        {
            // The IO row is built with isinput false, so tab 0 holds an output page.
            HOCHIKIEditForm f = OpenHochiki(HOCHIKIDEVICES.CHQ_AB, HochikiData(HOCHIKIDEVICES.CHQ_AB, false, 0));
            // The cast fails with InvalidCastException if the form built a different page type for
            // this IO row.
            OutputUPage op = (OutputUPage)Field<TabControl>(f, "IOTabControl").TabPages[0];
            op.Delay = 7;
            op.Duration = 30;
            op.OutputText = "Сирена 1 эт";
            op.ControlZone = 12;
            op.DeactivationCondition = ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_1);

            Call(f, "OKBtn_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            CfgDataSet.hochiki_ioRow io = f.DeviceData.hochiki_io.FindBylc_addresshdev_adrio_number(Lc, 5, 1);
            Assert.Equal(7, io.delay);
            Assert.Equal(30, io.duration);
            Assert.Equal("Сирена 1 эт", io.text);
            Assert.Equal(12, io.zone);
            // The activation condition was not touched on the page, so it must still be the FIRE_2
            // written by the builder.
            Assert.Equal(ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_2), io.act_condition);
            Assert.Equal(ZBUSBase.GetNoticeStringByCode(NOTICES.FIRE_1), io.deact_condition);
            // OK must not flip the direction of the IO row.
            Assert.False(io.isinput);
        }

        [Fact]
        public void HochikiThresholdOutOfRangeIsRefusedAndDefaultStored()
        {
            // тепловой извещатель: порог 20..100 °C, по умолчанию 58; сохраненные 150 не принимаются
            HOCHIKIEditForm f = OpenHochiki(HOCHIKIDEVICES.ACB_E_ATG_E, HochikiData(HOCHIKIDEVICES.ACB_E_ATG_E, true, 150));
            // isinput was true in the builder, so tab 0 is an input page.
            InputPage ip = (InputPage)Field<TabControl>(f, "IOTabControl").TabPages[0];
            // The form substitutes the default while loading, before OK runs.
            Assert.Equal(58m, ip.ThresholdValue);

            Call(f, "OKBtn_Click");

            // OK writes back the substituted value, so the stored 150 becomes 58.0.
            Assert.Equal(58.0, f.DeviceData.hochiki_io.FindBylc_addresshdev_adrio_number(Lc, 5, 1).treshold);
        }

        [Fact]
        public void UnitestOutputSettingsLandInIoRow()
        {
            CfgDataSet ds = UnitestData(UNITESTDEVICES.A16_Uop);
            // The default output row only gets its key columns afterwards, and they must be set
            // before the row is added to the table.
            CfgDataSet.unitest_ioRow io = ZBUSBase.UNITESTBase.CreateDefaultUOutput(ds);
            io.lc_address = Lc;
            io.hdev_adr = 5;
            io.io_number = 1;
            ds.unitest_io.Addunitest_ioRow(io);
            ds.AcceptChanges();

            // The type passed here matches the unitest_device row built by UnitestData.
            UNITESTEditForm f = new UNITESTEditForm(UNITESTDEVICES.A16_Uop, Lc, 5, true, false);
            f.DeviceData.Merge(ds);
            Call(f, "UNITESTEditForm_Shown");
            OutputUPage op = (OutputUPage)Field<TabControl>(f, "IOTabControl").TabPages[0];
            op.Delay = 3;
            op.Duration = 15;
            op.ControlZone = 4;

            Call(f, "OKBtn_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            io = f.DeviceData.unitest_io.FindBylc_addresshdev_adrio_number(Lc, 5, 1);
            Assert.Equal(3, io.delay);
            Assert.Equal(15, io.duration);
            Assert.Equal(4, io.zone);
        }

        [Fact]
        public void UnitestThreeInputsLoadAndSurviveOkWhenFirstZoneIsEmpty()
        {
            // А16-Тк-3: у входа 1 зона не задана (DBNull); входы 2 и 3 все равно загружаются и по OK не затираются
            CfgDataSet ds = UnitestData(UNITESTDEVICES.A16_Tk_3);
            // Input n gets text "Шлейф n" and zone n + 1, so input 3 ends with zone 4.
            for (byte n = 1; n <= 3; n++)
            {
                CfgDataSet.unitest_ioRow io = ZBUSBase.UNITESTBase.CreateDefaultUInput(ds);
                io.lc_address = Lc;
                io.hdev_adr = 5;
                io.io_number = n;
                io.text = "Шлейф " + n;
                io.zone = (ushort)(n + 1);
                ds.unitest_io.Addunitest_ioRow(io);
            }
            // The typed zone property accepts only ushort, so the null is written through the
            // column indexer.
            ds.unitest_io.FindBylc_addresshdev_adrio_number(Lc, 5, 1)["zone"] = DBNull.Value;
            ds.AcceptChanges();

            UNITESTEditForm f = new UNITESTEditForm(UNITESTDEVICES.A16_Tk_3, Lc, 5, true, false);
            f.DeviceData.Merge(ds);
            Call(f, "UNITESTEditForm_Shown");
            // Tab 1 is input 2; its text shows that loading went on past the null zone of input 1.
            Assert.Equal("Шлейф 2", ((InputPage)Field<TabControl>(f, "IOTabControl").TabPages[1]).InputText);

            Call(f, "OKBtn_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            CfgDataSet.unitest_ioRow io3 = f.DeviceData.unitest_io.FindBylc_addresshdev_adrio_number(Lc, 5, 3);
            Assert.Equal("Шлейф 3", io3.text);
            // 4 is the zone the loop gave input 3 (3 + 1); OK must not overwrite it.
            Assert.Equal(4, io3.zone);
        }

        [Fact]
        public void FemStorySecondAddressSettingsLandInItsOwnRows()
        {
            // новый этажный прибор: строки создаются для обоих адресов, вкладка 2 правит адрес +1
            FEMStoryForm f = new FEMStoryForm(Lc, true, false);
            Call(f, "FEMStoryForm_Shown");
            ComboBox zone = Field<ComboBox>(f, "ControlZoneComboBox");
            // Boxed as ushort so that it equals one of the combo box items.
            zone.SelectedItem = (ushort)3;
            // Param_Changed is run by hand after each batch of edits, once per tab.
            Call(f, "Param_Changed");
            TabControl tabs = Field<TabControl>(f, "HalfTabControl");
            tabs.SelectedIndex = 1;
            // After this handler, edits apply to address Lc + 1.
            Call(f, "HalfTabControl_SelectedIndexChanged");
            zone.SelectedItem = (ushort)12;
            // The first address keeps its start delay of 10, as asserted below.
            Field<NumericUpDown>(f, "StartDelayNumericUpDown").Value = 20;
            // As the assertions show, text box 0 on tab 2 maps to loop 3 and check box 6 to loop
            // 14 of address Lc + 1.
            Field<TextBox[]>(f, "LoopTextBoxes")[0].Text = "Дымовые 2 эт";
            Field<CheckBox[]>(f, "LoopCheckBoxes")[6].Checked = false;
            Call(f, "Param_Changed");

            Call(f, "OKBtn_Click");

            Assert.Equal(DialogResult.OK, f.DialogResult);
            CfgDataSet.ph_maptRow first = f.DeviceData.ph_mapt.FindByaddress(Lc);
            CfgDataSet.ph_maptRow second = f.DeviceData.ph_mapt.FindByaddress(Lc + 1);
            Assert.Equal(3, first.zone);
            Assert.Equal(10, first.start_delay);
            Assert.Equal(12, second.zone);
            Assert.Equal(20, second.start_delay);
            // 14 loop rows in total for the two addresses together.
            Assert.Equal(14, f.DeviceData.mapt_loops.Rows.Count);
            Assert.Equal("Дымовые 2 эт", f.DeviceData.mapt_loops.FindBymapt_addressloop_number(Lc + 1, 3).text);
            Assert.False(f.DeviceData.mapt_loops.FindBymapt_addressloop_number(Lc + 1, 14).enabled);
            // Loop 13 of the first address stays enabled, showing that the cleared box on tab 2
            // did not touch address Lc.
            Assert.True(f.DeviceData.mapt_loops.FindBymapt_addressloop_number(Lc, 13).enabled);
            // The form creates a devices row for the second address as well.
            Assert.NotNull(f.DeviceData.devices.FindByaddress(Lc + 1));
        }

        [Fact]
        public void FemUserLoopOldFormOkGivesItsDefaults()
        {
            // старое окно пользовательского шлейфа без заданных значений: по OK - значения, выбранные по умолчанию
            FEMUserLoopSettingsOldForm f = new FEMUserLoopSettingsOldForm();
            Call(f, "OKBtn_Click");
            Assert.Equal(NOTICES.FAULT_OPEN_CIRCUIT, f.SL8OpenCircuitEvent);
            Assert.Equal(NOTICES.EVENT_INPUT_ACTIVE, f.SL8Threshold1Event);
            Assert.Equal(NOTICES.EVENT_INPUT_ACTIVE, f.SL8Threshold2Event);
            Assert.Equal(NOTICES.FAULT_SHORT_CIRCUIT, f.SL8ShortCircuitEvent);

            // извещения, заданного после "нет", нет в списке (внутренняя неисправность): список остается без выбора, OK его сохраняет
            f.SL8Threshold1Event = NOTICES.NO_NOTICES;
            f.SL8Threshold1Event = NOTICES.FAULT_INNER;
            Call(f, "OKBtn_Click");
            Assert.Equal(NOTICES.FAULT_INNER, f.SL8Threshold1Event);
        }
    }
}
