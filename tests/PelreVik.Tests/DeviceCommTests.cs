using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PelreVik.Common_forms;
using Xunit;
using ZBUS;
using ZBUSServer;
using static PelreVik.Tests.TestHelpers;

namespace PelreVik.Tests
{
    /// <summary>
    /// Обмен с приборами: окно "работа с приборами" ведет DeviceWorker/BaseAction через ZBUSServer (stubs) к замене приборов
    /// (stubs/DeviceStandIn, devices.xml: панель 5 типа PHE_C_PANEL с АМ 0x0503, резервная панель 35).
    /// </summary>
    public class DeviceCommTests : IDisposable
    {
        /// <summary>
        /// Binding flags for reaching private instance members of the form and the worker by
        /// reflection.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly DeviceStandIn.StandIn standIn;
        readonly int devicePort = FreeUdpPort();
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

        /// <summary>
        /// Окно с конфигурацией (панель 5 с АМ 0x0503 типа amType), как после открытия файла (toolStripButtonFileLoad_Click);
        /// порт - 127.0.0.1 замены приборов; more - другие приборы конфигурации
        /// </summary>
        void OpenAndConnect(DEVICES amType = DEVICES.PH_INPUT_CD, Action<CfgDataSet> more = null)
        {
            form = new ReadWriteForm(0);
            form.Show();
            // srvdataW is the form's own data set, so rows added here are exactly what
            // FormSelectTreeFromFile later reads.
            CfgDataSet ds = (CfgDataSet)Field("srvdataW");
            AddPanelC(ds, 5);
            AddZone(ds, 1);
            // АМ - строки, которые пишет окно модуля: у входа 1 зона 1 и текст "Вход 1", остальные входы как их оставляет окно
            using (AMInputForm am = amType == DEVICES.PH_INPUT_CD ? new AMInputCDForm(0x0503, false, false) : new AMInputForm(0x0503, false, false))
            {
                am.DeviceData.Merge(ds);
                am.UpdateData();
                // Only input 1 is edited ("НР", zone 1). The other inputs keep whatever the window
                // puts in them.
                DataGridViewRow r = Field<DataGridView>(am, "InputsDataGridView").Rows[0];
                r.Cells["AvSchemaColumn"].Value = "НР";
                r.Cells["AvZoneColumn"].Value = "1";
                // OKBtn_Click writes the grid back into DeviceData, and the next line merges it
                // into the project set.
                Call(am, "OKBtn_Click");
                ds.Merge(am.DeviceData);
            }
            more?.Invoke(ds);
            // Marks all rows unchanged, as after loading a file.
            ds.AcceptChanges();
            form.isMainInFile = true;
            TreeNode home = form.FormSelectTreeFromFile();
            Field("homeNodeSelectTree", home);
            Field("homeNodeTree", home);
            Field("TypeDev", ((BaseDevice)home.Tag).DevType);
            form.Fulladress = ((BaseDevice)home.Tag).FullAdress;

            // The worker gets the test thread's synchronization context. Wait pumps messages with
            // DoEvents, so work posted to this thread runs while a test waits.
            form.osn_pl.UiContext = SynchronizationContext.Current;
            form.osn_pl.DeviceLinkToCom = (BaseDevice)home.Tag;
            Assert.True(form.osn_pl.SetProperty(new PortPropertie { CType = ConnectType.UDP, IPName = "127.0.0.1", PortName = FreeUdpPort(), PortSendName = devicePort }));
            // поток задач платы запущен (как к нажатию "подключиться" пользователем)
            FieldInfo canStart = typeof(DeviceWorker).GetField("srvThread_canStart", Any);
            // The worker thread is running once srvThread_canStart turns false. Connecting before
            // that would not be served.
            Wait(() => !(bool)canStart.GetValue(form.osn_pl), 5);
            Field("portNumber", 1);
            form.DoConnect();
            Wait(() => form.Flag_do_adres, 10);
            // задача подключения кончается чуть позже флага (CurrentCommand = NOT_SELECTED)
            DateTime settle = DateTime.Now.AddMilliseconds(500);
            // An extra pause of about 0.5 s with messages pumped, so that the connect task has
            // finished before the first Run.
            Wait(() => DateTime.Now > settle, 2);
        }

        /// <summary>
        /// Задача, выбранная в списке задач, и кнопка "выполнить"; ждет ее конца
        /// </summary>
        void Run(SELECTED_ACTION task, Action whileWaiting = null, int seconds = 20)
        {
            RibbonComboBox tasks = (RibbonComboBox)Field("cmbTasks");
            // First throws if the task is missing from the list, which fails the test early.
            RibbonItem item = tasks.DropDownItems.First(i => (SELECTED_ACTION)i.Tag == task);
            tasks.SelectedItem = item;
            // The click handler is called directly with the chosen item, as a user's choice from
            // the list would call it. DoSelectedCommand then plays the "execute" button.
            typeof(ReadWriteForm).GetMethod("cmbTasks_DropDownItemClicked", Any).Invoke(form, new object[] { tasks, new RibbonItemEventArgs(item) });
            typeof(ReadWriteForm).GetMethod("DoSelectedCommand", Any).Invoke(form, null);
            // whileWaiting runs on every poll before the busy flag is checked, which lets a test
            // adjust the running task.
            Wait(() => { whileWaiting?.Invoke(); return !form.Flag_do_command; }, seconds);
        }

        /// <summary>
        /// Выбор устройства в дереве выбора (щелчок по узлу)
        /// </summary>
        void Select(ulong adr, DEVICES type)
        {
            TreeView tree = (TreeView)Field("SelectNodeTree");
            TreeNode node = form.FindNodeDeviceInTree(adr, type);
            Assert.NotNull(node);
            tree.SelectedNode = node;
            // Assert.Same confirms that the tree accepted the node as its selection.
            Assert.Same(node, tree.SelectedNode);
        }

        BaseDevice Device(ulong adr, DEVICES type)
        {
            return form.FindDeviceInTree(adr, false, type);
        }

        /// <summary>
        /// A null value means read only, so this helper can never set a field to null.
        /// </summary>
        object Field(string name, object value = null)
        {
            FieldInfo f = typeof(ReadWriteForm).GetField(name, Any);
            if (value != null) f.SetValue(form, value);
            return f.GetValue(form);
        }

        /// <summary>
        /// Ответ на MessageBox, который задача показывает в конце (под Mono - форма MessageBoxForm): кнопка answer;
        /// текст окна - в boxText
        /// </summary>
        string boxText;
        /// <summary>
        /// The returned timer watches for the message box. The caller's using block disposes it,
        /// which ends the watch.
        /// </summary>
        System.Windows.Forms.Timer AnswerMessageBox(DialogResult answer)
        {
            return WhenFormOpens(x => x.GetType().Name == "MessageBoxForm", box =>
            {
                // Uses the msgbox_text field when the form has one and the window caption
                // otherwise.
                boxText = (string)box.GetType().GetField("msgbox_text", Any)?.GetValue(box) ?? box.Text;
                // DialogResult is set through BeginInvoke, after the current callback, which
                // closes the modal box with that answer.
                box.BeginInvoke((Action)(() => box.DialogResult = answer));
            }, false);
        }

        /// <summary>
        /// Polls every 50 ms while pumping messages. For example, seconds = 5 gives at most about
        /// 100 polls. The final Assert checks the condition once more, so it passes if the
        /// condition turns true exactly at the deadline.
        /// </summary>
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
            // и БУНС 0x0504 в своей зоне 3 (младший бит зоны - 1), как его пишет окно: резервирование задвижек и "гидропуск"
            // включены, "пуск по входу 37" - нет
            standIn.Devices[0x0504] = new DeviceStandIn.Device { Adr = 0x0504, Type = (byte)DEVICES.PUMP_STATION_6, Prefix = 1, Version = 3, State = new byte[3] };
            OpenAndConnect(DEVICES.PH_INPUT_CD, ds =>
            {
                AddZone(ds, 3);
                using (BUNSForm buns = new BUNSForm(0x0504, false, false))
                {
                    buns.DeviceData.Merge(ds);
                    Call(buns, "BUNSForm_Shown");
                    Field<ComboBox>(buns, "ControlZoneComboBox").SelectedItem = (ushort)3;
                    Field<ComboBox>(buns, "ModificationComboBox").SelectedValue = PUMP_STATION_MODE.PSMODE_2OPN_RPN_JOCKEY;
                    Field<CheckBox>(buns, "rezJOCKEYCheckBox").Checked = true;
                    Field<CheckBox>(buns, "hidroPuskOnlyOPH1").Checked = true;
                    Call(buns, "OKBtn_Click");
                    ds.Merge(buns.DeviceData);
                }
            });
            // запись с верификацией: после записи каждая страница читается обратно и сравнивается с записанной;
            // в конце записи - "Сформировать отчет?"
            using (AnswerMessageBox(DialogResult.Cancel))
                Run(SELECTED_ACTION.WRITE_CONFIG_AND_VERIFI, null, 90);
            Assert.Contains("успешно", boxText);
            Assert.Equal(StateProg.WRITED_VERIFI_YES, Device(5, DEVICES.PHE_C_PANEL).StatWriteProg);
            Assert.NotEmpty(standIn.Devices[5].Pages);

            // АМ читается обратно (чтение выбранного устройства) и сохраняется, как в toolStripButtonFileSave_Click: все 10 входов
            Select(0x0503, DEVICES.PH_INPUT_CD);
            Run(SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT);
            // MergeWRdata combines what was read with the project set, as saving does.
            CfgDataSet read = form.MergeWRdata((CfgDataSet)Field("srvdataW"));
            // 1283 is 0x0503 in decimal. Sorting by io_num puts input 1 at index 0.
            CfgDataSet.ph_amin_ioRow[] io = (CfgDataSet.ph_amin_ioRow[])read.ph_amin_io.Select("address = 1283", "io_num ASC");
            Assert.Equal(10, io.Length);
            Assert.Equal(1, io[0].zone);
            Assert.Equal("Вход 1", io[0].text.TrimEnd('\0'));
            // окно АМ на прочитанной конфигурации (как его открывает окно проекта): вход 1 включен, "НР", зона 1
            using (AMInputCDForm am = new AMInputCDForm(0x0503, false, false))
            {
                am.DeviceData.Merge(read);
                // Accepting changes before UpdateData matches how the project window opens a
                // device.
                am.DeviceData.AcceptChanges();
                am.UpdateData();
                DataGridViewRow r = Field<DataGridView>(am, "InputsDataGridView").Rows[0];
                Assert.Equal("НР", r.Cells["AvSchemaColumn"].Value);
                // ToString is used because the cell may hold a non-string value.
                Assert.Equal("1", r.Cells["AvZoneColumn"].Value.ToString());
            }

            // около сотни страниц БУНС
            Select(0x0504, DEVICES.PUMP_STATION_6);
            // The long timeout covers the roughly hundred pages of the BUNS.
            Run(SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT, null, 90);
            CfgDataSet.ph_bunsRow buns = form.MergeWRdata((CfgDataSet)Field("srvdataW")).ph_buns.FindByaddress(0x0504);
            Assert.Equal(3, buns.zone);
            Assert.True(buns.rezJOCKEY);
            Assert.True(buns.flagHidroPuskOnly);
            Assert.False(buns.flagPusk37Only);
        }

        [Fact]
        public void ReadConfigurationFindsPanelTypeAndVersion()
        {
            // как пользователь: "Настроить" - адрес 5 без файла (тип неизвестен), UDP к замене; "Подключиться"; "Читать полностью"
            string kept = File.Exists("connectParam.xml") ? File.ReadAllText("connectParam.xml") : null;
            form = new ReadWriteForm(0);
            form.Show();
            using (WhenFormOpens(f => f is SelectComAndAdressForm, f =>
            {
                SelectComAndAdressForm dlg = (SelectComAndAdressForm)f;
                dlg.SetCType(true, ConnectType.UDP);
                dlg.SetIPAdr(true, 0x7F000001);
                dlg.SetNumPOrt(true, 2, (uint)FreeUdpPort());
                dlg.SetNumPOrt(true, 3, (uint)devicePort);
                Field<RadioButton>(dlg, "rbAdres").Checked = true;
                Field<NumericUpDown>(dlg, "nudAdres").Value = 5;
                dlg.AcceptButton.PerformClick();
            }))
                form.DoConnectPort();
            if (kept != null) File.WriteAllText("connectParam.xml", kept); else File.Delete("connectParam.xml");
            // With no file, address 5 exists in the tree only with type UNKNOWN until the read
            // finds its real type.
            Assert.NotNull(Device(5, DEVICES.UNKNOWN));
            Call(form, "btnDeviceConnect_Click");
            Wait(() => form.Flag_do_adres, 10);
            // около сотни страниц панели, по странице за проход задачи
            Run(SELECTED_ACTION.READ_CONFIG_ALL, null, 90);

            // замена: панель 5 типа 8 (PHE_C_PANEL), версия 1.20
            BaseDevice panel = Device(5, DEVICES.PHE_C_PANEL);
            Assert.Equal(StateProg.READED_OK, panel.StatProg);
            // Versija 20 with VersijaPrefix 1 is version 1.20.
            Assert.Equal(20, panel.ver.Versija);
            Assert.Equal(1, panel.ver.VersijaPrefix);
        }

        [Fact]
        public void FireJournalHoldsTheRowsOfThePanel()
        {
            OpenAndConnect();
            Run(SELECTED_ACTION.READ_JURNAL_FIRE);
            BaseDevice panel = Device(5, DEVICES.PHE_C_PANEL);
            Assert.Equal(standIn.Devices[5].Journals[5].Count, panel.GetKolReadRowJur(Type_Active_Jurnal.Fire));
            // дата записи 1 - как у замены (devices.xml): 12:30:00 15.03.2024
            Assert.Equal(new DateTime(2024, 3, 15, 12, 30, 0), panel.FJur.GetJurRow(1).DT);
        }

        [Fact]
        public void MaskedDeviceShowsInTheMaskJournal()
        {
            OpenAndConnect();
            Select(0x0503, DEVICES.PH_INPUT_CD);
            Run(SELECTED_ACTION.MASKED);
            Assert.True(standIn.Devices[0x0503].Masked);

            Select(5, DEVICES.PHE_C_PANEL);
            Run(SELECTED_ACTION.READ_JURNAL_MASK);
            Assert.True(Device(5, DEVICES.PHE_C_PANEL).isMaskState(0, 3, 0, 0));
        }

        [Fact]
        public void TypeOtherThanInTheFileFailsTheRead()
        {
            // в файле АМ 0x0503 - модуль входов, замена отвечает типом PH_INPUT_CD
            OpenAndConnect(DEVICES.PH_INPUT);
            Select(0x0503, DEVICES.PH_INPUT);
            Run(SELECTED_ACTION.READ_CONFIG_SELECTED_OBJECT);
            BaseDevice am = Device(0x0503, DEVICES.PH_INPUT);
            Assert.Equal(StateProg.READED_ERROR, am.StatProg);
            Assert.Equal(StateProg.Type_Error, am.StatWriteProg);
        }

        [Fact]
        public void SilentDeviceFailsAfterTimeoutAndOneResend()
        {
            OpenAndConnect();
            // прибор 5 выключен: на запрос типа 0x0A ответа нет (ждет 0xBB 30 с, повтор, еще 30 с);
            // ожидание ответа - таймером задачи, укороченным до 0,5 с
            lock (standIn.Devices) standIn.Devices.Remove(5);
            int sent0A = 0;
            // Only type requests (0x0A) sent to bus address 5 are counted. The bus address is the
            // full address shifted right by 16.
            standIn.Received += (adr, cmd) => { if (cmd == 0x0A && adr >> 16 == 5) sent0A++; };
            FieldInfo current = typeof(DeviceWorker).GetField("currentTask", Any);
            Run(SELECTED_ACTION.READ_CONFIG_ALL, () =>
            {
                BaseAction task = (BaseAction)current.GetValue(form.osn_pl);
                // The timer is shortened only while it is above 500 ms, so it is not restarted on
                // every poll.
                if (task != null && task.WaitReceivCommandTimer.Enabled && task.WaitReceivCommandTimer.Interval > 500)
                    task.WaitReceivCommandTimer.Interval = 500;
            });
            // Two requests means the original plus exactly one resend.
            Assert.Equal(2, sent0A);
            Assert.NotEqual(StateProg.READED_OK, Device(5, DEVICES.PHE_C_PANEL).StatProg);
        }

        [Fact]
        public void PortInUseIsReportedAndLeavesThePortClosed()
        {
            int local = FreeUdpPort();
            // With ExclusiveAddressUse the socket holds the port alone, so the worker's own bind
            // to it fails.
            using (UdpClient busy = new UdpClient(AddressFamily.InterNetwork) { ExclusiveAddressUse = true })
            {
                busy.Client.Bind(new IPEndPoint(IPAddress.Any, local));
                form = new ReadWriteForm(0);
                Assert.True(form.osn_pl.SetProperty(new PortPropertie { CType = ConnectType.UDP, IPName = "127.0.0.1", PortName = local, PortSendName = devicePort }));
                form.osn_pl.ConnectPort();
                // ErrorCodeDop turns non-zero once the worker reports the failed start.
                Wait(() => form.osn_pl.ErrorCodeDop != 0, 5);
                Assert.Equal((uint)CodeErrorForSendReseiv.CodeErrorPortInUse, form.osn_pl.ErrorCodeDop);
                // The driver state must not be OK, because the port stayed closed.
                Assert.NotEqual(ZBUS_NOTICES_PROG.OK, form.osn_pl.StateDriveProg);
            }
        }
    }
}
