/*
 * Checks how CfgDataSet rows behave when device windows merge their data back into the project
 * set. Each test builds a data set with TestHelpers, fills it directly or through a device window
 * opened by reflection, and then checks row counts, field values or the configuration pages built
 * from the result. Merging is done twice where the test needs to show that repeated OK presses or
 * merges do not duplicate rows.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZBUS;
using static PelreVik.Tests.TestHelpers;

namespace PelreVik.Tests
{
    public class CfgDataSetTests
    {
        [Fact]
        public void SecondRowWithSameKeyIsRefused()
        {
            CfgDataSet ds = new CfgDataSet();
            AddDevice(ds, 0x10005, DEVICES.FEM_GAS);
            // The second row reuses the address key of the first, so the devices table's key
            // constraint throws ConstraintException.
            Assert.Throws<ConstraintException>(() => AddDevice(ds, 0x10005, DEVICES.FEM_GAS));
        }

        // окно коммутатора создает 3 x 5 строк событий; слияния его данных (как по OK окон устройств) их не умножают;
        // сброшенный в 0 код SNMP сохраняется нулями
        [Fact]
        public void CommutatorEventRowsStayOnceAfterTwoMerges()
        {
            CfgDataSet ds = new CfgDataSet();
            AddPanelC(ds, 1);
            CfgDataSet.ph_CommutatorRow c = ds.ph_Commutator.Newph_CommutatorRow();
            c.address = 1;
            c.commutator_address = 65;
            ds.ph_Commutator.Addph_CommutatorRow(c);
            CommutatorForm f = new CommutatorForm(c);
            // The project set is merged into the window's own DeviceData so that the window can
            // see panel 1 before it is shown.
            f.DeviceData.Merge(ds);
            // The Shown handler is where the window creates its event rows: 3 x 5 = 15.
            Call(f, "CommutatorForm_Shown");
            // код SNMP события 1 задан, затем сброшен в 0 ("не задано")
            DataGridView events = Field<DataGridView>(f, "EventsDataGridView");
            events.Rows[0].Cells[2].Value = "290";
            Call(f, "OKBtn_Click");
            // Entering "0" after "290" exercises the reset path: the stored code must become zeros
            // and not keep the earlier value.
            events.Rows[0].Cells[2].Value = "0";
            Call(f, "OKBtn_Click");

            ds.Merge(f.DeviceData);
            // DataSet.Merge matches rows by primary key, so the second merge updates the existing
            // rows instead of adding 15 more.
            ds.Merge(f.DeviceData);

            Assert.Equal(15, ds.ph_CommutatorEvent.Count);
            Assert.Equal(new byte[4], ((CfgDataSet.ph_CommutatorEventRow)ds.ph_CommutatorEvent.Select("numberID=1 AND numberEvent=1")[0]).SNMPEvent);
        }

        // окно БУНС создает 40 входов (34 и 35 - "НЗ"); слияния его данных их не умножают, и страница схемы входов -
        // по биту на вход ("НР" - 1)
        [Fact]
        public void BunsInputRowsStayOnceAfterTwoMerges()
        {
            CfgDataSet ds = new CfgDataSet();
            BUNSForm f = new BUNSForm(0x0504, false, false);
            f.DeviceData.Merge(ds);
            Call(f, "BUNSForm_Shown");

            ds.Merge(f.DeviceData);
            ds.Merge(f.DeviceData);

            Assert.Equal(40, ds.buns_inputs.Count);
            byte[][][] config = ZBUSBase.GetConfigBuns(ds, ds.devices.FindByaddress(0x0504), 0);
            // Forty inputs at one bit each fill five bytes. The only cleared bits are two in the
            // fifth byte, which match the two "НЗ" inputs.
            Assert.Equal("FF-FF-FF-FF-F9", BitConverter.ToString(config[1][1]));
        }

        // описание (Description) не задано в сохраненной и снова открытой конфигурации: страница 2 заголовка - имя файла
        [Fact]
        public void PanelWithoutDescriptionWritesFileNameInHeader()
        {
            CfgDataSet ds = new CfgDataSet();
            CfgDataSet.devicesRow dev = ds.devices.NewdevicesRow();
            dev.address = 1;
            dev.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_C_PANEL);
            dev.level_id = "";
            dev.NumPR = 0;
            ds.devices.AdddevicesRow(dev);
            CfgDataSet.ph_panelRow pr = ds.ph_panel.Newph_panelRow();
            pr.address = 1;
            pr.modification = ZBUSBase.GetPHCBStringByTypeCode(PH_CB_TYPE.PHE0_C);
            ds.ph_panel.Addph_panelRow(pr);
            ds.AcceptChanges();
            MemoryStream ms = new MemoryStream();
            // A DiffGram written after AcceptChanges and then read back reproduces a file that was
            // saved and opened again, with Description left null.
            ds.WriteXml(ms, XmlWriteMode.DiffGram);
            ms.Position = 0;
            CfgDataSet read = new CfgDataSet();
            read.ReadXml(ms);

            Assert.Null(read.devices.FindByaddress(1).Description);
            BaseDevice panel = new BaseDevice(1);
            panel.DevType = DEVICES.PHE_C_PANEL;
            // GetInitConfigData is private, so it is called by reflection with the file path as
            // the third argument.
            byte[][][] pages = (byte[][][])typeof(BaseDevice).GetMethod("GetInitConfigData", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(panel, new object[] { read, "", @"C:\cfg\obj.xml", null, (byte)0 });
            // Page 0, block 2 is decoded as code page 1251 and its trailing NUL padding is
            // trimmed. Only the file name is expected, without the directory.
            Assert.Equal("obj.xml", Encoding.GetEncoding(1251).GetString(pages[0][2]).TrimEnd('\0'));
        }
    }
}
