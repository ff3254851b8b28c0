using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelreVik.Common_forms;
using Xunit;
using ZBUS;
using ZBUSServer;
using static PelreVik.Tests.TestHelpers;

namespace PelreVik.Tests
{
    /// <summary>
    /// Окно "работа с устройствами" (ReadWriteForm) без приборов: файл конфигурации, отчет, диалог соединения.
    /// </summary>
    public class ReadWriteFormTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // connectParam.xml лежит рядом с программой; у тестов путь без "\\" - в текущем каталоге
        const string Settings = "connectParam.xml";
        readonly string dir = Path.Combine(Path.GetTempPath(), "rwform" + Guid.NewGuid().ToString("N"));
        readonly string keptSettings = File.Exists(Settings) ? File.ReadAllText(Settings) : null;
        ReadWriteForm form;

        public ReadWriteFormTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.osn_pl.Clear();
                form.Dispose();
            }
            Directory.Delete(dir, true);
            if (keptSettings != null) File.WriteAllText(Settings, keptSettings);
            else if (File.Exists(Settings)) File.Delete(Settings);
        }

        /// <summary>
        /// Конфигурация проекта: панель C по адресу 1 и КШ HOCHIKI 0x0103 на ее линии, сохраненная как в программе (DiffGram)
        /// </summary>
        CfgDataSet SaveModel(string file)
        {
            CfgDataSet model = new CfgDataSet();
            AddPanelC(model, 1);
            AddDevice(model, 0x0103, DEVICES.HOCHIKI_LC);
            CfgDataSet.ph_lcRow lc = model.ph_lc.Newph_lcRow();
            lc.address = 0x0103;
            model.ph_lc.Addph_lcRow(lc);
            model.AcceptChanges();
            model.WriteXml(file, XmlWriteMode.DiffGram);
            return model;
        }

        /// <summary>
        /// Окно открывает файл через диалог соединения (кнопка "Настроить", DoConnectPort):
        /// выбор, сохраненный в прошлый раз (connectParam.xml), - этот файл и UDP на 127.0.0.1
        /// </summary>
        void OpenInWindow(string file)
        {
            using (SelectComAndAdressForm dlg = new SelectComAndAdressForm())
            {
                dlg.SetCType(true, ConnectType.UDP);
                dlg.SetIPAdr(true, 0x7F000001);
                dlg.SetNumPOrt(true, 2, (uint)FreeUdpPort());
                dlg.SetNumPOrt(true, 3, (uint)FreeUdpPort());
                dlg.SetFileName(file);
                XMLFiles.UpdateSettingsFile(dlg);
            }
            form = new ReadWriteForm(0);
            bool shown = false;
            using (WhenFormOpens(f => f is SelectComAndAdressForm, f =>
            {
                SelectComAndAdressForm dlg = (SelectComAndAdressForm)f;
                // выбор прошлого раза снова в диалоге
                shown = dlg.isSelectFile && dlg.filename == file && dlg.SetProperty(true).CType == ConnectType.UDP
                    && dlg.SetProperty(true).IPName == "127.0.0.1";
                dlg.AcceptButton.PerformClick();
            }))
                form.DoConnectPort();
            Assert.True(shown);
        }

        [Fact]
        public void OpenedConfigurationGivesDeviceTreeAndSavesBackEqual()
        {
            string src = Path.Combine(dir, "model.xml");
            string dst = Path.Combine(dir, "saved.xml");
            CfgDataSet model = SaveModel(src);

            OpenInWindow(src);

            BaseDevice panel = form.FindOsnPHDeviceInTree(true, true);
            Assert.NotNull(panel);
            Assert.Equal(1UL, panel.FullAdress);
            Assert.Equal(DEVICES.PHE_C_PANEL, panel.DevType);
            Assert.NotNull(form.FindDeviceInTree(0x0103, false, DEVICES.HOCHIKI_LC));
            Assert.Equal(1UL, form.Fulladress);

            // сохранение окна (SaveForm без диалога имени): устройства, не прочитанные из приборов, берутся из файла
            CfgDataSet srvdataW = (CfgDataSet)typeof(ReadWriteForm).GetField("srvdataW", Any).GetValue(form);
            CfgDataSet saved = form.MergeWRdata(srvdataW);
            saved.AcceptChanges();
            saved.WriteXml(dst, XmlWriteMode.DiffGram);

            CfgDataSet back = new CfgDataSet();
            back.ReadXml(dst);
            // описание устройства (Description) при копировании из файла не переносится (BaseDevice.CopyOneDeviceData_*)
            foreach (DataTable t in model.Tables)
            {
                DataTable s = back.Tables[t.TableName];
                Assert.Equal(t.Rows.Count, s.Rows.Count);
                for (int i = 0; i < t.Rows.Count; i++)
                    foreach (DataColumn c in t.Columns)
                        if (c != model.devices.DescriptionColumn)
                            Assert.Equal(t.Rows[i][c.ColumnName], s.Rows[i][c.ColumnName]);
            }
        }

        [Fact]
        public void TreeReportListsItsDevices()
        {
            string src = Path.Combine(dir, "model.xml");
            string report = Path.Combine(dir, "report.html");
            SaveModel(src);
            OpenInWindow(src);

            // отчет "дерево устройств" (DoReport без открытия файла в браузере)
            SpReports.HtmlWrite hr;
            Assert.True(form.Jurnal_WriteFileBeg(SELECTED_REPORT.READ_TrereDevice, report, out hr));
            form.Tree_WriteFile(SELECTED_REPORT.READ_TrereDevice, hr);
            hr.EndTable();
            hr.EndDocument();

            string html = File.ReadAllText(report);
            Assert.Contains("Всего устройств 2", html);
            Assert.Contains(ZBUSBase.GetTypeStringByCodeP(DEVICES.PHE_C_PANEL), html);
            Assert.Contains(ZBUSBase.GetTypeStringByCodeP(DEVICES.HOCHIKI_LC), html);
        }

        [Fact]
        public void ReadStoryDeviceKeepsTheLoopsOfItsHalf()
        {
            // два этажных прибора на линии панели 1: половины 0x0110/0x0111 и 0x0112/0x0113
            string src = Path.Combine(dir, "model.xml");
            CfgDataSet model = new CfgDataSet();
            AddPanelC(model, 1);
            for (ulong a = 0x0110; a <= 0x0113; a++) AddDevice(model, a, DEVICES.FEM_STORY);
            model.AcceptChanges();
            model.WriteXml(src, XmlWriteMode.DiffGram);
            OpenInWindow(src);

            // прочитанная из 0x0112 страница 2 запись 1 (зона 1, все 7 шлейфов включены), таблицы - как при сохранении (MergeWRdata)
            BaseDevice dev = form.FindDeviceInTree(0x0112, false, DEVICES.FEM_STORY);
            dev.ReadSizeConfChange(0x201, new byte[] { 0, 1, 0, 0, 0, 10, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1 });
            CfgDataSet read = new CfgDataSet();
            form.FormTableDown(dev, read, false);

            // 0x0112 - первая половина второго прибора: шлейфы 1, 2, 5, 6, 9, 10, 13
            Assert.Equal(new[] { 1, 2, 5, 6, 9, 10, 13 }, read.mapt_loops.Select(r => (int)r.loop_number));
        }
    }
}
