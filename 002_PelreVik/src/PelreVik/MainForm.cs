using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using PelreVik.PRM24;
using PelreVik.Properties;
using PelreVik.Ver2_0;
using ZBUS;

namespace PelreVik
{
    /// <summary>
    /// Главное окно: MDI-контейнер окон устройств, меню команд и общие функции
    /// (проверки IP, широковещательные адреса, выбор файлов, подготовка конфигурации к сохранению).
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Окно текущего проекта (корневой PHNetForm), в котором создаются новые зоны
        /// </summary>
        public static PHNetForm PHWindow = null;

        /// <summary>
        /// Данные авторизации пользователя
        /// </summary>
        private DataProperties dbProps;

        /// <summary>
        /// Буфер "Копировать" / "Вставить" настроек одного устройства
        /// </summary>
        private static CfgDataSet deviceInfo = null;

        /// <summary>
        /// Файлы конфигурации окон устройств (открытые или сохраненные)
        /// </summary>
        private Dictionary<Form, string> fileNames = new Dictionary<Form, string>();

        public MainForm(DataProperties props)
        {
            InitializeComponent();
            dbProps = props;
            if (dbProps != null)
                Text = Text + " - " + dbProps.Login;
        }

        #region Команды меню

        private void CreateProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(@"MainForm: Выбор команды ""Создать проект""");
            // Тип панели (C или E) выбирается в окне проекта списком модификаций
            Form frm = ZBUSDevice.CreateDevice(true, DEVICES.PHE_C_PANEL, this, 1, GetFirstNumPr(true, DEVICES.PHE_C_PANEL));
            if (frm == null) return;
            PHWindow = frm as PHNetForm;
            frm.Show();
        }

        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(@"MainForm: Выбор команды ""Открыть""");
            string filename = GetSourceFileNameFromUser();
            if (filename == null) return;
            try
            {
                Form frm = OpenConfigFile(filename);
                if (frm != null) frm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Не удалось распознать структуру файла.\r\nФайл поврежден или не является файлом конфигурации.",
                                "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                PelreVikMain.AddException(ex);
            }
        }

        /// <summary>
        /// Открывает файл конфигурации в окне его корневого устройства (панели, если она есть в файле)
        /// </summary>
        public Form OpenConfigFile(string filename)
        {
            CfgDataSet filedata = new CfgDataSet();
            filedata.ReadXml(filename);
            filedata.AcceptChanges();

            CfgDataSet.devicesRow root = null;
            foreach (CfgDataSet.devicesRow dr in filedata.devices.Select("", "address ASC"))
            {
                DEVICES t = ZBUSBase.GetCodeByTypeStringP(dr.type);
                if (t == DEVICES.PHE_C_PANEL || t == DEVICES.PHE_E_PANEL)
                {
                    root = dr;
                    break;
                }
                // строка с адресом 0 - заглушка, которую добавляет окно адаптера ModBus, а не устройство
                if (root == null && dr.address != 0) root = dr;
            }
            if (root == null)
            {
                MessageBox.Show(this, "В файле нет ни одного устройства.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            DEVICES roottype = ZBUSBase.GetCodeByTypeStringP(root.type);
            // NumPR 0 (или нет в файле) - версия не выбрана: первая известная версия типа, как в окне проекта
            uint numpr = root.IsNull("NumPR") ? 0 : root.NumPR;
            if (numpr == 0) numpr = GetFirstNumPr(true, roottype);
            CfgDataSet formdata;
            Form frm = ZBUSDevice.CreateDevice(true, roottype, this, root.address, numpr, out formdata);
            if (frm == null) return null;
            formdata.Merge(filedata);
            formdata.AcceptChanges();
            SetFileName(frm, filename);
            // окно при показе заполняет свои поля из данных и отмечает это как изменение: только что открытое не изменено
            frm.Shown += delegate { ResetChanges(frm); };
            if (frm is PHNetForm) PHWindow = (PHNetForm)frm;
            PelreVikMain.AddUserLogEntry("MainForm: открыт файл " + filename);
            return frm;
        }

        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(@"MainForm: Выбор команды ""Сохранить""");
            if (ActiveMdiChild != null) SaveChild(ActiveMdiChild, false);
        }

        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(@"MainForm: Выбор команды ""Сохранить как""");
            if (ActiveMdiChild != null) SaveChild(ActiveMdiChild, true);
        }

        /// <summary>
        /// Сохраняет конфигурацию окна устройства в его файл; имя файла спрашивается, если файла еще нет или askName
        /// </summary>
        private bool SaveChild(Form frm, bool askName)
        {
            if (GetDeviceData(frm) == null) return false;
            string filename;
            if (askName || !fileNames.TryGetValue(frm, out filename))
                filename = GetTargetFileNameFromUser("xml");
            if (filename == null) return false;
            return SaveConfigFile(frm, filename);
        }

        /// <summary>
        /// Сохранение конфигурации окна устройства в файл: проверки и коррекция как при сохранении
        /// прочитанной конфигурации (ReadWriteForm), запись DiffGram, снятие отметки изменений
        /// </summary>
        public bool SaveConfigFile(Form frm, string filename)
        {
            if (frm is PHEForm) ((PHEForm)frm).SaveForm();
            CfgDataSet data = (CfgDataSet)GetDeviceData(frm).Copy();

            string log_msg_com = "";
            string log_msg_bon = "";
            int resps = TestDeviceConfig(typeof(PHNetForm), data, out log_msg_com);
            int respb = TestDeviceConfig(typeof(BUNSForm), data, out log_msg_bon);
            if (resps == 1 || respb == 1)
            {
                if (MessageBox.Show(this, "В системе присутствуют устройства с ненастроенными параметрами.\nСохранить данные в файл?", "Внимание", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    return false;
            }
            if (resps == 2 || respb == 2)
            {
                if (MessageBox.Show(this, "Ошибка при задании интерфейсных параметров " + log_msg_com + log_msg_bon + "\nСохранить данные в файл?", "Внимание", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    return false;
            }
            if (respb == 3)
            {
                if (MessageBox.Show(this, "Ошибка - Зона контроля Бунс  " + log_msg_com + log_msg_bon + "\n Зона используется в качестве зоны контроля других приборов.\n При сохранении файла она будет сброшена. Сохранить файл?", "Внимание", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    return false;
            }
            try
            {
                //Внесение версий ПО МК
                AddVersionString(data, data);
                CorrectTCPOrNOTTCPSelecttedType(data);
                data.AcceptChanges();
                CorrectModBusInfo(0, data);
                data.WriteXml(filename, XmlWriteMode.DiffGram);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Не удается сохранить данные конфигурации в файл.\nВозможно доступ на запись в указанный каталог запрещен.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
                PelreVikMain.AddException(ex);
                return false;
            }
            ResetChanges(frm);
            SetFileName(frm, filename);
            PelreVikMain.AddUserLogEntry("MainForm: Файл конфигурации " + filename + " успешно сохранен");
            return true;
        }

        /// <summary>
        /// Файл конфигурации окна: его имя в заголовке вместо имени прежнего файла
        /// </summary>
        private void SetFileName(Form frm, string filename)
        {
            string title = frm.Text.TrimEnd("*".ToCharArray());
            string old;
            if (fileNames.TryGetValue(frm, out old) && title.EndsWith(" - " + Path.GetFileName(old)))
                title = title.Substring(0, title.Length - Path.GetFileName(old).Length - 3);
            frm.Text = title + " - " + Path.GetFileName(filename);
            fileNames[frm] = filename;
        }

        private void NewDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(@"MainForm: Выбор команды ""Новое устройство""");
            DeviceSelectionForm f = new DeviceSelectionForm();
            if (f.ShowDialog(this) != DialogResult.OK) return;
            foreach (DEVICES t in f.SelectedDevice)
            {
                Form frm = ZBUSDevice.CreateDevice(true, t, this, 1, GetFirstNumPr(true, t));
                if (frm != null) frm.Show();
            }
        }

        private void ReadWriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(@"MainForm: Выбор команды ""Работа с устройствами""");
            // Номер порта берется из настройки "Порт подключения" (например COM3 -> 3)
            string digits = "";
            foreach (char c in Settings.Default.ConnectionPort)
                if (char.IsDigit(c)) digits += c;
            ReadWriteForm frm = new ReadWriteForm(digits.Length > 0 ? int.Parse(digits) : 0);
            frm.MdiParent = this;
            frm.Show();
        }

        private void SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PelreVikMain.AddUserLogEntry(@"MainForm: Выбор команды ""Настройки""");
            new SettingsForm().ShowDialog(this);
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Закрытие окна устройства: окно с несохраненными изменениями (* в заголовке) предлагает сохранить их
        /// </summary>
        public void MainForm_ChildFormClosing(object sender, FormClosingEventArgs e)
        {
            Form frm = (Form)sender;
            if (frm.Text.EndsWith("*"))
            {
                DialogResult dr = MessageBox.Show(this, "Конфигурация \"" + frm.Text.TrimEnd("*".ToCharArray()) + "\" изменена.\nСохранить изменения в файл?",
                                                  "Внимание", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Cancel || (dr == DialogResult.Yes && !SaveChild(frm, false)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            if (frm == PHWindow) PHWindow = null;
            fileNames.Remove(frm);
        }

        /// <summary>
        /// Данные конфигурации окна устройства
        /// </summary>
        private static CfgDataSet GetDeviceData(Form frm)
        {
            if (frm is PHNetForm) return ((PHNetForm)frm).DeviceData;
            if (frm is ModBusAdapterForm) return ((ModBusAdapterForm)frm).DeviceData;
            if (frm is HOCHIKILCForm) return ((HOCHIKILCForm)frm).DeviceData;
            if (frm is AMOutputForm) return ((AMOutputForm)frm).DeviceData;
            if (frm is AMInputForm) return ((AMInputForm)frm).DeviceData;
            if (frm is RemoteTableFormN) return ((RemoteTableFormN)frm).DeviceData;
            if (frm is FEMForm) return ((FEMForm)frm).DeviceData;
            if (frm is FEMStoryForm) return ((FEMStoryForm)frm).DeviceData;
            if (frm is BUNSForm) return ((BUNSForm)frm).DeviceData;
            if (frm is FireRouterForm) return ((FireRouterForm)frm).DeviceData;
            return null;
        }

        /// <summary>
        /// Сброс отметки изменений (*) окна после сохранения
        /// </summary>
        private static void ResetChanges(Form frm)
        {
            if (frm is PHNetForm) ((PHNetForm)frm).ResetChanges();
            else if (frm is HOCHIKILCForm) ((HOCHIKILCForm)frm).ResetChanges();
            else if (frm is FEMForm) ((FEMForm)frm).ResetChanges();
            else if (frm is BUNSForm) ((BUNSForm)frm).ResetChanges();
            else frm.Text = frm.Text.TrimEnd("*".ToCharArray());
        }

        #endregion

        #region Общие функции

        /// <summary>
        /// Запрет изменения значения колесом мыши (списки и поля адресов)
        /// </summary>
        public static void DisableAddresMouseWheel(object sender, MouseEventArgs e)
        {
            HandledMouseEventArgs he = e as HandledMouseEventArgs;
            if (he != null) he.Handled = true;
        }

        /// <summary>
        /// IP адрес "a.b.c.d" в виде числа a*2^24 + b*2^16 + c*2^8 + d; 0 если строка не является адресом
        /// </summary>
        public static uint GetUintIP(string ip)
        {
            byte[] b = IPMaskrdString(ip);
            if (b == null) return 0;
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }

        /// <summary>
        /// IP адрес (маска) строкой в 4 байта по порядку записи; null если строка не является адресом
        /// </summary>
        public static byte[] IPMaskrdString(string ip)
        {
            if (ip == null) return null;
            string[] parts = ip.Trim().Split('.');
            if (parts.Length != 4) return null;
            byte[] res = new byte[4];
            for (int i = 0; i < 4; i++)
                if (!byte.TryParse(parts[i].Trim(), out res[i])) return null;
            return res;
        }

        /// <summary>
        /// IP адрес (маска) числом (см. GetUintIP) в 4 байта по порядку записи
        /// </summary>
        public static byte[] IPMaskrdString(uint ip)
        {
            return new byte[] { (byte)(ip >> 24), (byte)(ip >> 16), (byte)(ip >> 8), (byte)ip };
        }

        /// <summary>
        /// Широковещательный адрес подсети: адрес с единицами во всех битах узла
        /// </summary>
        public static void CalcBroarCast(byte[] ip, byte[] mask, byte[] result)
        {
            for (int i = 0; i < 4; i++)
                result[i] = (byte)(ip[i] | ~mask[i]);
        }

        private static uint CalcBroarCast(uint ip, uint mask)
        {
            return ip | ~mask;
        }

        /// <summary>
        /// Адрес и шлюз (служебный адрес) в одной подсети. Не заданный (0.0.0.0) шлюз не проверяется.
        /// </summary>
        public static bool isAdrAndShlus(string ip, string mask, string gw)
        {
            uint uip = GetUintIP(ip);
            uint umask = GetUintIP(mask);
            uint ugw = GetUintIP(gw);
            if (ugw == 0) return true;
            return (uip & umask) == (ugw & umask);
        }

        /// <summary>
        /// Адрес может быть адресом конкретного устройства: не пустой, не адрес подсети,
        /// не широковещательный (своей подсети или из списка bcast) и не групповой (224.0.0.0 и выше).
        /// isBroadcast - адрес широковещательный.
        /// </summary>
        public static bool isAdrUnicast(string ip, string mask, string gw, List<uint> bcast, out bool isBroadcast)
        {
            uint uip = GetUintIP(ip);
            uint umask = GetUintIP(mask);
            isBroadcast = (uip == CalcBroarCast(uip, umask) && umask != 0xFFFFFFFF) || (bcast != null && bcast.Contains(uip));
            if (uip == 0 || isBroadcast) return false;
            if (umask != 0xFFFFFFFF && (uip & ~umask) == 0) return false;   // адрес подсети
            if ((uip >> 28) >= 0xE) return false;                           // групповой
            return true;
        }

        private static string ColStr(DataRow r, string col)
        {
            return r.IsNull(col) ? "" : r[col].ToString();
        }

        /// <summary>
        /// Широковещательные адреса подсетей приборов devList, подчиненных прибору addr
        /// (не более 6 у одного прибора)
        /// </summary>
        public static void broadcastListForming(CfgDataSet data, ulong addr, List<CfgDataSet.devicesRow> devList, List<uint> list)
        {
            list.Clear();
            foreach (CfgDataSet.devicesRow dr in devList)
            {
                if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached || dr.address == addr) continue;
                CfgDataSet.tcp_ipRow tr = data.tcp_ip.FindByaddress(dr.address);
                if (tr != null) AddBroadcast(list, tr, "IPAdres", "Maska");
            }
        }

        /// <summary>
        /// Широковещательные адреса всех подсетей конфигурации (оба интерфейса каждого прибора)
        /// </summary>
        public static void AllbroadcastListForming(CfgDataSet data, List<uint> list)
        {
            list.Clear();
            foreach (CfgDataSet.tcp_ipRow tr in data.tcp_ip.Select())
            {
                AddBroadcast(list, tr, "IPAdres", "Maska");
                AddBroadcast(list, tr, "IpAdresDown", "MaskaDown");
            }
        }

        /// <summary>
        /// Добавляет в список широковещательный адрес подсети интерфейса строки tr (если IP задан)
        /// </summary>
        private static void AddBroadcast(List<uint> list, DataRow tr, string ipCol, string maskCol)
        {
            uint ip = GetUintIP(ColStr(tr, ipCol));
            uint b = CalcBroarCast(ip, GetUintIP(ColStr(tr, maskCol)));
            if (ip != 0 && !list.Contains(b)) list.Add(b);
        }

        /// <summary>
        /// IP адрес -> адреса приборов с этим IP (верхний и нижний интерфейсы). AdrF.Count >= 2 - повтор
        /// </summary>
        public static SortedList<uint, AdrDouble> CountIPEqual(CfgDataSet data)
        {
            SortedList<uint, AdrDouble> res = new SortedList<uint, AdrDouble>();
            foreach (CfgDataSet.tcp_ipRow tr in data.tcp_ip.Select())
            {
                uint ip = GetUintIP(ColStr(tr, "IPAdres"));
                uint ipdown = GetUintIP(ColStr(tr, "IpAdresDown"));
                foreach (uint v in (ipdown != ip ? new uint[] { ip, ipdown } : new uint[] { ip }))
                {
                    if (v == 0) continue;
                    if (res.ContainsKey(v)) res[v].AddDouble(tr.address);
                    else res.Add(v, new AdrDouble(v, tr.address));
                }
            }
            return res;
        }

        /// <summary>
        /// IP адреса, назначенные более чем одному прибору
        /// </summary>
        public static List<uint> CountIPEqualOneAdr(CfgDataSet data)
        {
            List<uint> res = new List<uint>();
            foreach (KeyValuePair<uint, AdrDouble> kv in CountIPEqual(data))
                if (kv.Value.AdrF.Count >= 2) res.Add(kv.Key);
            return res;
        }

        /// <summary>
        /// Проверка конфигурации перед сохранением.
        /// PHNetForm: 1 - есть устройства с ненастроенными параметрами, 2 - ошибки интерфейсных (IP) параметров.
        /// BUNSForm: 1 - не задана зона контроля БУНС, 3 - зона контроля БУНС используется как зона контроля
        /// других приборов (она сбрасывается). 0 - ошибок нет. msg - адреса приборов с ошибками.
        /// </summary>
        public static int TestDeviceConfig(Type formType, CfgDataSet data, out string msg)
        {
            int res = 0;
            msg = "";
            if (formType == typeof(PHNetForm))
            {
                foreach (CfgDataSet.devicesRow dr in data.devices.Select())
                    if (!PHNetForm.IsData(data, ZBUSBase.GetCodeByTypeStringP(dr.type), dr.address, true))
                        res = 1;
                List<uint> doubleIP = CountIPEqualOneAdr(data);
                List<uint> bcast = new List<uint>();
                AllbroadcastListForming(data, bcast);
                foreach (CfgDataSet.tcp_ipRow tr in data.tcp_ip.Select())
                {
                    bool isBroadcast;
                    string ip = ColStr(tr, "IPAdres");
                    string mask = ColStr(tr, "Maska");
                    string gw = ColStr(tr, "Shlus");
                    if (doubleIP.Contains(GetUintIP(ip)) || !isAdrAndShlus(ip, mask, gw) || !isAdrUnicast(ip, mask, gw, bcast, out isBroadcast))
                    {
                        res = 2;
                        msg += String.Format(" {0} ({1})", ZBUSBase.GetAddressString(tr.address), ip);
                    }
                }
            }
            else if (formType == typeof(BUNSForm))
            {
                foreach (CfgDataSet.ph_bunsRow br in data.ph_buns.Select())
                {
                    if (br.zone == 0)
                    {
                        if (res == 0) res = 1;
                        continue;
                    }
                    string z = br.zone.ToString();
                    if (data.ph_buns.Select("(zone = " + z + ") AND (address <> " + br.address.ToString() + ")").Length > 0 ||
                        data.ph_mapt.Select("(zone = " + z + ")").Length > 0 ||
                        data.ph_amin_io.Select("(zone = " + z + ")").Length > 0 ||
                        data.hochiki_io.Select("(zone = " + z + ") AND (isinput = true)").Length > 0)
                    {
                        res = 3;
                        msg += String.Format(" {0} (зона {1})", ZBUSBase.GetAddressString(br.address), z);
                        br.zone = 0;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Диалог выбора файла для записи; null если выбор отменен
        /// </summary>
        public static string GetTargetFileNameFromUser(string ext)
        {
            string name = GetTargetFileNameFromUser(ext, Settings.Default.ConfigPath, "");
            if (name != null && Settings.Default.AutoSaveSelectedPath)
                Settings.Default.ConfigPath = Path.GetDirectoryName(name);
            return name;
        }

        /// <summary>
        /// Диалог выбора файла для записи в папке initialDir с именем по умолчанию; null если выбор отменен
        /// </summary>
        public static string GetTargetFileNameFromUser(string ext, string initialDir, string defaultName)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.DefaultExt = ext;
            dlg.Filter = String.Format("Файлы {0} (*.{0})|*.{0}|Все файлы (*.*)|*.*", ext);
            dlg.InitialDirectory = initialDir;
            dlg.FileName = defaultName;
            dlg.OverwritePrompt = true;
            if (dlg.ShowDialog() != DialogResult.OK) return null;
            // отчеты: путь к файлам отчетов запоминается при выборе
            if (ext == "html" && Settings.Default.AutoSaveSelectedPath)
                Settings.Default.ReportPathTextBox = Path.GetDirectoryName(dlg.FileName);
            return dlg.FileName;
        }

        /// <summary>
        /// Диалог выбора файла конфигурации (xml) для чтения; null если выбор отменен
        /// </summary>
        public static string GetSourceFileNameFromUser()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = "xml";
            dlg.Filter = "Файлы конфигурации (*.xml)|*.xml|Все файлы (*.*)|*.*";
            dlg.InitialDirectory = Settings.Default.ConfigPath;
            dlg.CheckFileExists = true;
            if (dlg.ShowDialog() != DialogResult.OK) return null;
            if (Settings.Default.AutoSaveSelectedPath)
                Settings.Default.ConfigPath = Path.GetDirectoryName(dlg.FileName);
            return dlg.FileName;
        }

        /// <summary>
        /// Первый вариант прошивки (NumPR) типа устройства; 0 - у типа нет вариантов.
        /// Варианты: ПРК (ГАЗ, ВОДА, ПЕНА) 5001-5003, МА выходов 5001-5003, МА входов 5001.
        /// isView - вызов при просмотре настроек устройства (варианты от него не зависят).
        /// </summary>
        public static uint GetFirstNumPr(bool isView, DEVICES type)
        {
            switch (type)
            {
                case DEVICES.FEM_GAS:
                case DEVICES.FEM_WATER:
                case DEVICES.FEM_FOAM:
                case DEVICES.PH_OUTPUT_VOLTAGE:
                case DEVICES.PH_OUTPUT_RELAY:
                case DEVICES.PH_INPUT:
                case DEVICES.PH_INPUT_CD:
                    return 5001;
            }
            return 0;
        }

        /// <summary>
        /// Последний (новейший) вариант прошивки (NumPR) типа устройства; 0 - у типа нет вариантов
        /// </summary>
        public static uint GetLastNumPr(bool isView, DEVICES type)
        {
            switch (type)
            {
                case DEVICES.FEM_GAS:
                case DEVICES.FEM_WATER:
                case DEVICES.FEM_FOAM:
                case DEVICES.PH_OUTPUT_VOLTAGE:
                case DEVICES.PH_OUTPUT_RELAY:
                    return 5003;
                case DEVICES.PH_INPUT:
                case DEVICES.PH_INPUT_CD:
                    return 5001;
            }
            return 0;
        }

        /// <summary>
        /// Заполняет параметры портов адаптеров ModBus, отсутствующие в файлах прежних версий,
        /// значениями по умолчанию. addr - адрес адаптера, 0 - все адаптеры.
        /// </summary>
        public static void CorrectModBusInfo(ulong addr, CfgDataSet data)
        {
            foreach (CfgDataSet.modbus_adapterRow ar in data.modbus_adapter.Select())
            {
                if (addr != 0 && ar.address != addr) continue;
                if (ar.IsNull("rtu_tcp")) ar["rtu_tcp"] = 0;
                if (ar.IsNull("port2_DataBits")) ar["port2_DataBits"] = 8;
                if (ar.IsNull("port2_StopBits")) ar["port2_StopBits"] = 0;
                if (ar.IsNull("port2_TypLine")) ar["port2_TypLine"] = 0;
            }
        }

        /// <summary>
        /// Приводит типы панелей и концентраторов к модификации панели: C (без TCP) - PHE_C_PANEL и PH_ROUTER,
        /// E (TCP) - PHE_E_PANEL и PH_E_ROUTER
        /// </summary>
        public static void CorrectTCPOrNOTTCPSelecttedType(CfgDataSet data)
        {
            foreach (CfgDataSet.ph_panelRow pr in data.ph_panel.Select())
            {
                CfgDataSet.devicesRow panel = data.devices.FindByaddress(pr.address);
                if (panel == null || pr.IsNull("modification")) continue;
                PH_CB_TYPE pt = ZBUSBase.GetPHCBTypeCodeByString(pr.modification);
                if (!ZBUSBase.IsPEPanel(pt)) continue;
                bool isE = ZBUSBase.IsEPanel(pt);
                panel.type = ZBUSBase.GetTypeStringByCodeP(isE ? DEVICES.PHE_E_PANEL : DEVICES.PHE_C_PANEL);
                foreach (CfgDataSet.devicesRow dr in data.devices.Select(GetString.GetStringByQueryDataSetString(QueryDataSetString.AdressOneTYpeChildrn, pr.address)))
                {
                    DEVICES t = ZBUSBase.GetCodeByTypeStringP(dr.type);
                    if (t == DEVICES.PH_ROUTER || t == DEVICES.PH_E_ROUTER)
                        dr.type = ZBUSBase.GetTypeStringByCodeP(isE ? DEVICES.PH_E_ROUTER : DEVICES.PH_ROUTER);
                }
            }
        }

        /// <summary>
        /// Внесение версий ПО МК: по строке на каждое устройство source (адрес, тип, версия прошивки) в informVer target
        /// </summary>
        public static void AddVersionString(CfgDataSet target, CfgDataSet source)
        {
            DataTable t = target.informVer;
            foreach (CfgDataSet.devicesRow dr in source.devices.Select())
            {
                DataRow vr = t.Rows.Find(dr.address);
                if (vr == null)
                {
                    vr = t.NewRow();
                    vr["address"] = dr.address;
                    t.Rows.Add(vr);
                }
                uint numpr = dr.IsNull("NumPR") ? 0 : dr.NumPR;
                vr["type"] = dr.type;
                vr["version"] = new VersijaPR((int)(numpr / 1000), (byte)(numpr % 1000)).Ver();
            }
        }

        /// <summary>
        /// "Копировать": запоминает настройки устройства fadr (строки всех таблиц, подчиненных устройству;
        /// у прибора FEM_STORY - и второго адреса)
        /// </summary>
        public static bool SaveDeviceInfo(CfgDataSet data, ulong fadr, DEVICES panelType)
        {
            CfgDataSet.devicesRow dr = data.devices.FindByaddress(fadr);
            if (dr == null) return false;
            CfgDataSet clip = new CfgDataSet();
            clip.EnforceConstraints = false;
            HashSet<DataRow> done = new HashSet<DataRow>();
            CopyDeviceRows(dr, clip, done);
            if (ZBUSBase.GetCodeByTypeStringP(dr.type) == DEVICES.FEM_STORY && data.devices.FindByaddress(fadr + 1) != null)
                CopyDeviceRows(data.devices.FindByaddress(fadr + 1), clip, done);
            // строки с адресом устройства в таблицах, не связанных с devices (например modbus_adapter)
            foreach (DataTable t in data.Tables)
                if (t != data.devices && t.Columns.Contains("address"))
                    foreach (DataRow r in t.Select("address = " + fadr.ToString()))
                        CopyDeviceRows(r, clip, done);
            // зоны и другие общие строки проекта в буфер не входят, поэтому связи в нем не проверяются
            clip.AcceptChanges();
            deviceInfo = clip;
            PelreVikMain.AddUserLogEntry(String.Format("MainForm: скопированы настройки устройства {0} {1} (панель {2})", fadr, dr.type, panelType));
            return true;
        }

        private static void CopyDeviceRows(DataRow r, CfgDataSet clip, HashSet<DataRow> done)
        {
            if (!done.Add(r)) return;
            clip.Tables[r.Table.TableName].ImportRow(r);
            foreach (DataRelation rel in r.Table.ChildRelations)
                foreach (DataRow child in r.GetChildRows(rel))
                    CopyDeviceRows(child, clip, done);
        }

        /// <summary>
        /// "Вставить": вставляет запомненные настройки устройства по адресу fadr; тип концентратора
        /// приводится к типу панели panelType
        /// </summary>
        public static bool LoadDeviceInfo(CfgDataSet data, ulong fadr, DEVICES panelType)
        {
            if (deviceInfo == null || deviceInfo.devices.Rows.Count == 0) return false;
            try
            {
                CfgDataSet clip = (CfgDataSet)deviceInfo.Copy();
                DataRow[] devs = clip.devices.Select("", "address ASC");
                ulong oldadr = ((CfgDataSet.devicesRow)devs[0]).address;
                // адрес меняется сначала у старших строк, чтобы новые адреса не совпали со старыми
                DataRow[] order = fadr > oldadr ? clip.devices.Select("", "address DESC") : devs;
                foreach (CfgDataSet.devicesRow dr in order)
                {
                    ulong newadr = dr.address - oldadr + fadr;
                    foreach (DataTable t in clip.Tables)
                        if (t != clip.devices && t.Columns.Contains("address") && t.ParentRelations.Count == 0)
                            foreach (DataRow r in t.Select("address = " + dr.address.ToString()))
                                SetDeviceAddress(r, t.Columns["address"], newadr);
                    SetDeviceAddress(dr, clip.devices.addressColumn, newadr);
                    DEVICES t2 = ZBUSBase.GetCodeByTypeStringP(dr.type);
                    if (t2 == DEVICES.PH_ROUTER || t2 == DEVICES.PH_E_ROUTER)
                        dr.type = ZBUSBase.GetTypeStringByCodeP(panelType == DEVICES.PHE_E_PANEL ? DEVICES.PH_E_ROUTER : DEVICES.PH_ROUTER);
                }
                clip.AcceptChanges();
                data.Merge(clip);
                data.AcceptChanges();
            }
            catch (Exception e)
            {
                PelreVikMain.AddException(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Новый адрес строки и всех подчиненных ей по связям строк
        /// </summary>
        private static void SetDeviceAddress(DataRow r, DataColumn col, ulong newadr)
        {
            foreach (DataRelation rel in r.Table.ChildRelations)
                if (rel.ParentColumns.Length == 1 && rel.ParentColumns[0] == col)
                    foreach (DataRow child in r.GetChildRows(rel))
                        SetDeviceAddress(child, rel.ChildColumns[0], newadr);
            r[col] = newadr;
        }

        #endregion
    }
}
