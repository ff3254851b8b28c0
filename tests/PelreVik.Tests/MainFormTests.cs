/*
 * Tests of the main window: the first two save a configuration through MainForm.SaveConfigFile
 * into temporary files and read it back or reopen it with OpenConfigFile, and the rest call
 * MainForm's static address, broadcast and configuration checks directly with hand-built
 * CfgDataSet rows. AddIP and NewConcentrator only build rows for these tests. OpenConfigFile
 * stores the opened network window in the static MainForm.PHWindow, so the first test clears it
 * again in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZBUS;
using static PelreVik.Tests.TestHelpers;

namespace PelreVik.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// The plain and Down columns get the same IP, mask and gateway, and IPValue gets the
        /// numeric form from GetUintIP, so a check that reads any of them sees one address.
        /// </summary>
        private static void AddIP(CfgDataSet data, ulong address, string ip, string mask, string gw)
        {
            CfgDataSet.tcp_ipRow tr = data.tcp_ip.Newtcp_ipRow();
            tr.address = address;
            tr.IPAdres = tr.IpAdresDown = ip;
            tr.Maska = tr.MaskaDown = mask;
            tr.Shlus = tr.ShlusDown = gw;
            tr.IPValue = MainForm.GetUintIP(ip);
            data.tcp_ip.Addtcp_ipRow(tr);
        }

        [Fact]
        public void ConfigurationOpenedAndSavedByMainWindowReadsBackEqual()
        {
            // A GUID-named folder keeps parallel runs apart. It is removed recursively in finally,
            // whether the asserts pass or fail.
            string dir = Path.Combine(Path.GetTempPath(), "mainform" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string src = Path.Combine(dir, "model.xml");
            string dst = Path.Combine(dir, "saved.xml");
            try
            {
                // проект: панель C по адресу 1, КШ HOCHIKI на ее линии, одна зона
                CfgDataSet model = new CfgDataSet();
                AddPanelC(model, 1);
                // Address (1 << 8) + 3 = 259 has high byte 1, the panel's address, and low byte 3.
                AddDevice(model, (1 << 8) + 3, DEVICES.HOCHIKI_LC).Description = "КШ 3";
                CfgDataSet.ph_lcRow lc = model.ph_lc.Newph_lcRow();
                lc.address = (1 << 8) + 3;
                model.ph_lc.Addph_lcRow(lc);
                CfgDataSet.zones_fRow z = model.zones_f.Newzones_fRow();
                z.number = 1; z.text = "Зона 1"; z.ph_panel_address = 1;
                model.zones_f.Addzones_fRow(z);
                // AcceptChanges marks every row Unchanged, so the DiffGram holds plain current
                // rows with no before images to replay on load.
                model.AcceptChanges();
                model.WriteXml(src, XmlWriteMode.DiffGram);

                using (MainForm main = new MainForm(null))
                {
                    Form frm = main.OpenConfigFile(src);
                    Assert.IsType<PHNetForm>(frm);
                    Assert.Same(frm, MainForm.PHWindow);
                    Assert.True(main.SaveConfigFile(frm, dst));
                    // A title that still ends in "*" would mean the window was not marked saved
                    // after a successful save.
                    Assert.False(frm.Text.EndsWith("*"));
                }

                CfgDataSet saved = new CfgDataSet();
                saved.ReadXml(dst);
                // Rows are compared by index, so this also requires the save to keep row order.
                // Table informVer is skipped.
                foreach (DataTable t in model.Tables)
                {
                    if (t.TableName == "informVer") continue;
                    DataTable s = saved.Tables[t.TableName];
                    Assert.Equal(t.Rows.Count, s.Rows.Count);
                    for (int i = 0; i < t.Rows.Count; i++)
                        Assert.Equal(t.Rows[i].ItemArray, s.Rows[i].ItemArray);
                }
                // версии ПО устройств внесены в файл
                Assert.Contains("Версия прошивки", File.ReadAllText(dst));
            }
            finally
            {
                // Cleared here so a window left by this test is not seen by later tests through
                // the static property.
                MainForm.PHWindow = null;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void NewDeviceSavedByMainWindowReopensInItsWindow()
        {
            // "Новое устройство": этажный прибор без окна проекта, версия ПО в строке devices не записана
            string file = Path.Combine(Path.GetTempPath(), "story" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (MainForm main = new MainForm(null))
                {
                    // The story device window is created directly at address 1, without any
                    // network project window.
                    FEMStoryForm f = (FEMStoryForm)ZBUSDevice.CreateDevice(true, DEVICES.FEM_STORY, main, 1, MainForm.GetFirstNumPr(true, DEVICES.FEM_STORY));
                    // The form is never displayed, so its Shown handler is run through the Call
                    // helper.
                    Call(f, "FEMStoryForm_Shown");
                    Field<TextBox>(f, "TextTextBox").Text = "Этаж 3";
                    Assert.True(main.SaveConfigFile(f, file));
                    // Disposed before reopening, so the window checked below comes from the file
                    // alone.
                    f.Dispose();
                    // тип в файле читается обратно (иначе открытие остановится на сообщении "не поддерживается")
                    CfgDataSet saved = new CfgDataSet();
                    saved.ReadXml(file);
                    Assert.Equal(DEVICES.FEM_STORY, ZBUSBase.GetCodeByTypeStringP(saved.devices.FindByaddress(1).type));

                    Form again = main.OpenConfigFile(file);
                    Assert.IsType<FEMStoryForm>(again);
                    // The text typed into the form must land in the ph_mapt row at address 1, and
                    // a row at address 2 must also exist after reopening.
                    Assert.Equal("Этаж 3", ((FEMStoryForm)again).DeviceData.ph_mapt.FindByaddress(1).text);
                    Assert.NotNull(((FEMStoryForm)again).DeviceData.ph_mapt.FindByaddress(2));
                }
            }
            finally
            {
                // File.Delete does not throw when the file is missing, so this is fine even if the
                // save failed.
                File.Delete(file);
            }
        }

        [Fact]
        public void AddressAndGatewayMustShareSubnet()
        {
            Assert.True(MainForm.isAdrAndShlus("192.168.1.10", "255.255.255.0", "192.168.1.1"));
            Assert.False(MainForm.isAdrAndShlus("192.168.1.10", "255.255.255.0", "192.168.2.1"));
            Assert.True(MainForm.isAdrAndShlus("10.0.5.1", "255.255.0.0", "10.0.200.1"));
        }

        [Fact]
        public void BroadcastAndNetworkAddressesAreNotUnicast()
        {
            bool isBroadcast;
            // With mask /24, a host part of all ones (.255) is rejected with isBroadcast true. A
            // host part of zero (.0) is rejected with isBroadcast false.
            Assert.True(MainForm.isAdrUnicast("192.168.1.10", "255.255.255.0", "192.168.1.1", new List<uint>(), out isBroadcast));
            Assert.False(isBroadcast);
            Assert.False(MainForm.isAdrUnicast("192.168.1.255", "255.255.255.0", "192.168.1.1", new List<uint>(), out isBroadcast));
            Assert.True(isBroadcast);
            Assert.False(MainForm.isAdrUnicast("192.168.1.0", "255.255.255.0", "192.168.1.1", new List<uint>(), out isBroadcast));
            Assert.False(isBroadcast);
            // адрес, широковещательный в другой подсети конфигурации
            List<uint> all = new List<uint> { MainForm.GetUintIP("10.0.255.255") };
            Assert.False(MainForm.isAdrUnicast("10.0.255.255", "255.0.0.0", "10.0.0.1", all, out isBroadcast));
            Assert.True(isBroadcast);
            // сообщение проверки окна прибора (PHEForm) о широковещательном адресе
            CfgDataSet data = new CfgDataSet();
            AddDevice(data, 1, DEVICES.HOCHIKI_LC);
            AddIP(data, 1, "10.0.0.255", "255.255.255.0", "10.0.0.1");
            string msg = "";
            uint error = 0;
            bool ok;
            PHEForm.ProverkaIPAdress(data.tcp_ip[0], true, data.tcp_ip[0].IPValue, ref msg, ref error, new SortedList<uint, AdrDouble>(), new List<uint>(), out ok);
            Assert.Contains("(broadcast)", msg);
        }

        [Fact]
        public void BroadcastAddressAndSubnetList()
        {
            byte[] res = new byte[4];
            MainForm.CalcBroarCast(MainForm.IPMaskrdString("10.1.2.3"), MainForm.IPMaskrdString("255.255.0.0"), res);
            Assert.Equal(new byte[] { 10, 1, 255, 255 }, res);

            // три прибора панели 1 в двух подсетях - два широковещательных адреса
            CfgDataSet data = new CfgDataSet();
            List<CfgDataSet.devicesRow> devs = new List<CfgDataSet.devicesRow>();
            devs.Add(AddDevice(data, 257, DEVICES.PH_E_ROUTER));
            devs.Add(AddDevice(data, 258, DEVICES.PH_E_ROUTER));
            devs.Add(AddDevice(data, 259, DEVICES.PH_E_ROUTER));
            AddIP(data, 257, "192.168.1.10", "255.255.255.0", "192.168.1.1");
            AddIP(data, 258, "192.168.1.11", "255.255.255.0", "192.168.1.1");
            AddIP(data, 259, "10.0.0.5", "255.0.0.0", "10.0.0.1");
            List<uint> list = new List<uint> { 12345 };
            MainForm.broadcastListForming(data, 1, devs, list);
            Assert.Equal(2, list.Count);
            Assert.Contains(MainForm.GetUintIP("192.168.1.255"), list);
            Assert.Contains(MainForm.GetUintIP("10.255.255.255"), list);
        }

        [Fact]
        public void TestDeviceConfigCodes()
        {
            string msg;
            CfgDataSet data = new CfgDataSet();
            AddDevice(data, 1, DEVICES.PHE_E_PANEL);
            AddDevice(data, 257, DEVICES.PH_E_ROUTER);
            data.ph_concentrator.Addph_concentratorRow(NewConcentrator(data, 257));
            AddIP(data, 257, "192.168.1.10", "255.255.255.0", "192.168.1.1");
            // The panel plus a router that has both a concentrator row and an IP row pass with
            // code 0.
            Assert.Equal(0, MainForm.TestDeviceConfig(typeof(PHNetForm), data, out msg));

            // ПРК без настроек - 1
            AddDevice(data, 258, DEVICES.FEM_GAS);
            // The FEM_GAS device at 258 has no settings rows at all.
            Assert.Equal(1, MainForm.TestDeviceConfig(typeof(PHNetForm), data, out msg));

            // повтор IP - 2, в сообщении адреса приборов
            AddDevice(data, 259, DEVICES.PH_E_ROUTER);
            data.ph_concentrator.Addph_concentratorRow(NewConcentrator(data, 259));
            AddIP(data, 259, "192.168.1.10", "255.255.255.0", "192.168.1.1");
            // Router 259 repeats router 257's IP, so the check returns code 2 and names the
            // address in msg.
            Assert.Equal(2, MainForm.TestDeviceConfig(typeof(PHNetForm), data, out msg));
            Assert.Contains("192.168.1.10", msg);

            // зона контроля БУНС не задана - 1; занята ПРК - 3 и сбрасывается
            AddDevice(data, 260, DEVICES.PUMP_STATION_6);
            CfgDataSet.ph_bunsRow br = data.ph_buns.Newph_bunsRow();
            br.address = 260;
            // Zone 0 counts as unset, so the BUNS check returns 1.
            br.zone = 0;
            data.ph_buns.Addph_bunsRow(br);
            Assert.Equal(1, MainForm.TestDeviceConfig(typeof(BUNSForm), data, out msg));
            br.zone = 7;
            Assert.Equal(0, MainForm.TestDeviceConfig(typeof(BUNSForm), data, out msg));
            CfgDataSet.ph_maptRow mr = data.ph_mapt.Newph_maptRow();
            mr.address = 258;
            mr.zone = 7;
            data.ph_mapt.Addph_maptRow(mr);
            // Zone 7 is now also taken by the ph_mapt row of device 258. The check returns 3 and
            // writes 0 back into the BUNS row, which is asserted next.
            Assert.Equal(3, MainForm.TestDeviceConfig(typeof(BUNSForm), data, out msg));
            Assert.Equal(0, (int)br.zone);
        }

        /// <summary>
        /// The row is returned unattached; the caller must add it to ph_concentrator itself.
        /// </summary>
        private static CfgDataSet.ph_concentratorRow NewConcentrator(CfgDataSet data, ulong address)
        {
            CfgDataSet.ph_concentratorRow r = data.ph_concentrator.Newph_concentratorRow();
            r.address = address;
            return r;
        }
    }
}
