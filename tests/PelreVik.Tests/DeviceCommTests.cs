using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZBUS;
using ZBUSServer;

namespace PelreVik.Tests
{
    /// <summary>
    /// Обмен с приборами: окно "работа с приборами" ведет DeviceWorker/BaseAction через ZBUSServer (stubs) к замене приборов
    /// (stubs/DeviceStandIn, devices.xml: панель 5 типа PHE_C_PANEL с АМ 0x0503, резервная панель 35).
    /// </summary>
    public class DeviceCommTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly DeviceStandIn.StandIn standIn;
        readonly int devicePort = FreePort();
        ReadWriteForm form;

        public DeviceCommTests()
        {
            standIn = new DeviceStandIn.StandIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.xml"));
            standIn.Start(devicePort);
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.osn_pl.Clear();
                form.Dispose();
            }
            standIn.Stop();
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Окно с конфигурацией (панель 5 с АМ 0x0503), как после открытия файла; порт - 127.0.0.1 замены приборов
        /// </summary>
        void OpenAndConnect(DEVICES panelType)
        {
            form = new ReadWriteForm(0);
            CfgDataSet ds = (CfgDataSet)Field("srvdataW");
            CfgDataSet.devicesRow panel = ds.devices.NewdevicesRow();
            panel.address = 5;
            panel.type = ZBUSBase.GetTypeStringByCodeP(panelType);
            ds.devices.AdddevicesRow(panel);
            CfgDataSet.devicesRow am = ds.devices.NewdevicesRow();
            am.address = 0x0503;
            am.type = ZBUSBase.GetTypeStringByCodeP(DEVICES.PH_INPUT_CD);
            ds.devices.AdddevicesRow(am);
            ds.AcceptChanges();
            // то же, что toolStripButtonFileLoad_Click после ReadXml
            form.isMainInFile = true;
            TreeNode home = form.FormSelectTreeFromFile();
            Field("homeNodeSelectTree", home);
            Field("homeNodeTree", home);
            form.Fulladress = ((BaseDevice)home.Tag).FullAdress;
            form.SetTypeDev(((BaseDevice)home.Tag).DevType);

            form.osn_pl.UiContext = SynchronizationContext.Current;
            form.osn_pl.DeviceLinkToCom = (BaseDevice)home.Tag;
            Assert.True(form.osn_pl.SetProperty(new PortPropertie { CType = ConnectType.UDP, IPName = "127.0.0.1", PortName = FreePort(), PortSendName = devicePort }));
            Field("portNumber", 1);
            form.DoConnect();
            Wait(() => form.Flag_do_adres, 10);
        }

        /// <summary>
        /// Задача из списка задач, как кнопка "выполнить"; ждет ее конца
        /// </summary>
        void Run(SELECTED_ACTION task, int seconds = 60)
        {
            Field("currentCommand", task);
            typeof(ReadWriteForm).GetMethod("DoSelectedCommand", Any).Invoke(form, null);
            Wait(() => !form.Flag_do_command, seconds);
        }

        BaseDevice Device(ulong adr, DEVICES type)
        {
            return form.FindDeviceInTree(adr, false, type);
        }

        object Field(string name, object value = null)
        {
            FieldInfo f = typeof(ReadWriteForm).GetField(name, Any);
            if (value != null) f.SetValue(form, value);
            return f.GetValue(form);
        }

        static void Wait(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(done(), "не дождались за " + seconds + " с");
        }

        [Fact]
        public void WrittenConfigurationReadsBackEqual()
        {
            OpenAndConnect(DEVICES.PHE_C_PANEL);
            Run(SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI);
            BaseDevice panel = Device(5, DEVICES.PHE_C_PANEL);
            Assert.Equal(StateProg.WRITED_VERIFI_YES, panel.StatProg);
            Assert.NotEmpty(standIn.Devices[5].Pages);

            Run(SELECTED_ACTION.READ_CONFIG_ALL);
            Assert.Equal(StateProg.READED_OK, Device(5, DEVICES.PHE_C_PANEL).StatProg);
        }

        [Fact]
        public void FireJournalHoldsTheRowsOfThePanel()
        {
            OpenAndConnect(DEVICES.PHE_C_PANEL);
            Run(SELECTED_ACTION.READ_JURNAL_FIRE);
            Assert.Equal(standIn.Devices[5].Journals[5].Count, Device(5, DEVICES.PHE_C_PANEL).GetKolReadRowJur(Type_Active_Jurnal.Fire));
        }

        [Fact]
        public void MaskedDeviceShowsInTheMaskJournal()
        {
            OpenAndConnect(DEVICES.PHE_C_PANEL);
            ((TreeView)Field("SelectNodeTree")).SelectedNode = form.FindNodeDeviceInTree(0x0503, DEVICES.PH_INPUT_CD);
            Run(SELECTED_ACTION.MASKED);
            Assert.True(standIn.Devices[0x0503].Masked);

            ((TreeView)Field("SelectNodeTree")).SelectedNode = form.FindNodeDeviceInTree(5, DEVICES.PHE_C_PANEL);
            Run(SELECTED_ACTION.READ_JURNAL_MASK);
            Assert.True(Device(5, DEVICES.PHE_C_PANEL).isMaskState(0, 3, 0, 0));
        }

        [Fact]
        public void TypeOtherThanInTheFileFailsTheRead()
        {
            OpenAndConnect(DEVICES.PHE_E_PANEL);
            Run(SELECTED_ACTION.READ_CONFIG_ALL);
            Assert.Equal(StateProg.Type_Error, Device(5, DEVICES.PHE_E_PANEL).StatProg);
        }

        [Fact]
        public void SilentDeviceFailsAfterTimeoutAndOneResend()
        {
            OpenAndConnect(DEVICES.PHE_C_PANEL);
            standIn.Devices.Remove(5);
            DateTime start = DateTime.Now;
            // 0x0A ждет 0xBB 30 с, повтор еще 30 с
            Run(SELECTED_ACTION.READ_CONFIG_ALL, 120);
            Assert.True(DateTime.Now - start >= TimeSpan.FromSeconds(55));
            Assert.NotEqual(StateProg.READED_OK, Device(5, DEVICES.PHE_C_PANEL).StatProg);
        }

        [Fact]
        public void PortInUseIsReportedAndLeavesThePortClosed()
        {
            int local = FreePort();
            using (UdpClient busy = new UdpClient(AddressFamily.InterNetwork) { ExclusiveAddressUse = true })
            {
                busy.Client.Bind(new IPEndPoint(IPAddress.Any, local));
                form = new ReadWriteForm(0);
                Assert.True(form.osn_pl.SetProperty(new PortPropertie { CType = ConnectType.UDP, IPName = "127.0.0.1", PortName = local, PortSendName = devicePort }));
                form.osn_pl.ConnectPort();
                Wait(() => form.osn_pl.ErrorCodeDop != 0, 5);
                Assert.Equal((uint)CodeErrorForSendReseiv.CodeErrorPortInUse, form.osn_pl.ErrorCodeDop);
                Assert.NotEqual(ZBUS_NOTICES_PROG.OK, form.osn_pl.StateDriveProg);
            }
        }

        [Fact]
        public void TimeStampIsTheLocalTimeWithoutKernel32()
        {
            DateTime now = DateTime.Now;
            byte[] t = DBSystemTime.GetTime();
            Assert.Equal(new byte[] { (byte)now.Day, (byte)now.Month, (byte)(now.Year % 100), (byte)now.Hour }, new[] { t[0], t[1], t[2], t[3] });
        }
    }
}
