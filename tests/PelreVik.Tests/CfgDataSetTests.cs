using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;
using ZBUS;

namespace PelreVik.Tests
{
    public class CfgDataSetTests
    {
        const ulong Adr = 0x10005;

        // конфигурация из связанных строк: устройство, его TCP/IP, зона и привязка зоны к МАПТ
        static CfgDataSet Filled()
        {
            CfgDataSet ds = new CfgDataSet();
            CfgDataSet.devicesRow dev = ds.devices.NewdevicesRow();
            dev.address = Adr;
            dev.type = "MAPT";
            dev.level_id = "1";
            dev.NumPR = 2;
            ds.devices.AdddevicesRow(dev);
            CfgDataSet.tcp_ipRow tcp = ds.tcp_ip.Newtcp_ipRow();
            tcp.address = Adr;
            tcp.IPAdres = "127.0.0.1";
            tcp.PortIn = 5000;
            ds.tcp_ip.Addtcp_ipRow(tcp);
            CfgDataSet.zones_fRow zone = ds.zones_f.Newzones_fRow();
            zone.number = 7;
            zone.text = "Зона 7";
            ds.zones_f.Addzones_fRow(zone);
            CfgDataSet.ph_maptRow mapt = ds.ph_mapt.Newph_maptRow();
            mapt.address = Adr;
            mapt.zone = 7;
            ds.ph_mapt.Addph_maptRow(mapt);
            CfgDataSet.mapt_zonesRow mz = ds.mapt_zones.Newmapt_zonesRow();
            mz.mapt_address = Adr;
            mz.zone_number = 7;
            mz.condition = "Пожар";
            ds.mapt_zones.Addmapt_zonesRow(mz);
            ds.AcceptChanges();
            return ds;
        }

        [Fact]
        public void DiffGramRoundTripKeepsRowsAndRelations()
        {
            MemoryStream ms = new MemoryStream();
            Filled().WriteXml(ms, XmlWriteMode.DiffGram);
            ms.Position = 0;
            CfgDataSet read = new CfgDataSet();
            read.ReadXml(ms);

            Assert.Equal("MAPT", read.devices.FindByaddress(Adr).type);
            Assert.Equal((uint)2, read.devices.FindByaddress(Adr).NumPR);
            Assert.Equal("127.0.0.1", read.tcp_ip.FindByaddress(Adr).IPAdres);
            Assert.Equal("Зона 7", read.zones_f.FindBynumber(7).text);
            CfgDataSet.mapt_zonesRow[] links = read.ph_mapt.FindByaddress(Adr).Getmapt_zonesRows();
            Assert.Single(links);
            Assert.Equal("Пожар", links[0].condition);
            Assert.Equal(Adr, links[0].ph_maptRow.address);
            Assert.Same(links[0], read.mapt_zones.FindBymapt_addresszone_number(Adr, 7));
        }

        [Fact]
        public void SecondRowWithSameKeyIsRefused()
        {
            CfgDataSet ds = Filled();
            CfgDataSet.devicesRow dup = ds.devices.NewdevicesRow();
            dup.address = Adr;
            Assert.Throws<ConstraintException>(() => ds.devices.AdddevicesRow(dup));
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
            ds.WriteXml(ms, XmlWriteMode.DiffGram);
            ms.Position = 0;
            CfgDataSet read = new CfgDataSet();
            read.ReadXml(ms);

            Assert.Null(read.devices.FindByaddress(1).Description);
            BaseDevice panel = new BaseDevice(1);
            panel.DevType = DEVICES.PHE_C_PANEL;
            byte[][][] pages = (byte[][][])typeof(BaseDevice).GetMethod("GetInitConfigData", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(panel, new object[] { read, "", @"C:\cfg\obj.xml", null, (byte)0 });
            Assert.Equal("obj.xml", Encoding.GetEncoding(1251).GetString(pages[0][2]).TrimEnd('\0'));
        }
    }
}
