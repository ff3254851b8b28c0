// Замена приборов для проверки обмена без устройств: отвечает на кадры драйвера ZBUSServer (stubs/ZBUSServer) по UDP.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using ZBUSServer;

namespace DeviceStandIn
{
    /// <summary>
    /// Прибор из файла описания: тип, версия, идентификация, байты состояния; страницы конфигурации, флаги, журналы
    /// </summary>
    public class Device
    {
        public ulong Adr;
        public byte Type, Prefix, Version;
        public byte[][] Ident = new byte[3][];
        public byte[] State = new byte[0];
        public bool Masked;
        public Dictionary<ushort, byte[]> Pages = new Dictionary<ushort, byte[]>();
        /// <summary>журналы (тип 1, 2, 5, 6, 7, 8) - записи по 18 байт, номер записи ставится при чтении</summary>
        public Dictionary<byte, List<byte[]>> Journals = new Dictionary<byte, List<byte[]>>();
    }

    /// <summary>
    /// Замена приборов: слушает 127.0.0.1 на заданных портах, на каждую команду отвечает по состоянию приборов
    /// </summary>
    public class StandIn
    {
        // команды и извещения ZBUS (PelreVik ZBUS_COMMANDS / ZBUS_NOTICES)
        const byte CFG_PAGE_RD = 0x01, J_PAGE_RD = 0x08, CFG_GET_TYPE = 0x0A, CFG_GET_SN = 0x0D, STATE_READ = 0x0E, J_PAGE_NUM = 0x10,
            CFG_PAGE_WR = 0x81, DEACTIVATE = 0x83, UNMASK = 0x84, CFG_MASK = 0x8C, ACTIVATE = 0xC3, MASK = 0xC4, RST_RESET = 0xD0;
        const byte EVT_DELETE_FILE = 0x40, ERR_CMD = 0xA1, ERR_ADR = 0xA5, STATE = 0xB1, STATE_CFG_PAGE = 0xB2, STATE_J_PAGE = 0xB4,
            STATE_J_CURRENT_PAGE = 0xB7, STATE_TYPE = 0xBB, STATE_SN = 0xBC, EVT_RESET = 0xC0, EVT_DEVICE_MASKED = 0xC1,
            EVT_OUTPUT_ACTIVE = 0xC2, EVT_OUTPUT_NOT_ACTIVE = 0xC3, EVT_DEVICE_UNMASKED = 0xC6, EVT_CONFIG_MODE = 0xCC;
        static readonly byte[] JournalTypes = { 1, 2, 5, 6, 7, 8 };
        const byte JUR_COMMON = 1, JUR_MASK = 8;

        public readonly Dictionary<ulong, Device> Devices = new Dictionary<ulong, Device>();
        /// <summary>размер страницы, которая не записывалась: тип -> (A1*256+A0 -> размер)</summary>
        readonly Dictionary<byte, Dictionary<ushort, byte>> pageSizes = new Dictionary<byte, Dictionary<ushort, byte>>();
        readonly List<UdpClient> sockets = new List<UdpClient>();
        /// <summary>принятая команда: адрес, код команды</summary>
        public event Action<ulong, byte> Received;

        /// <summary>
        /// Читает файл описания приборов (см. devices.xml)
        /// </summary>
        public StandIn(string file)
        {
            XElement root = XElement.Load(file);
            foreach (XElement t in root.Elements("type"))
            {
                var sizes = pageSizes[(byte)Num(t, "code")] = new Dictionary<ushort, byte>();
                foreach (XElement p in t.Elements("pages"))
                {
                    string[] range = ((string)p.Attribute("a0")).Split('-');
                    for (int a0 = int.Parse(range[0]); a0 <= int.Parse(range[range.Length - 1]); a0++)
                        sizes[(ushort)((int)Num(p, "a1") * 256 + a0)] = (byte)Num(p, "size");
                }
            }
            foreach (XElement d in root.Elements("device"))
            {
                Device dev = new Device { Adr = Num(d, "adr"), Type = (byte)Num(d, "type"), Prefix = (byte)Num(d, "prefix"), Version = (byte)Num(d, "version"), State = Hex((string)d.Attribute("state")) };
                List<XElement> ident = d.Elements("ident").ToList();
                for (int i = 0; i < 3; i++) dev.Ident[i] = i < ident.Count ? Hex(ident[i].Value) : new byte[20];
                if (IsPanel(dev))
                    foreach (byte j in JournalTypes) dev.Journals[j] = new List<byte[]>();
                foreach (XElement r in d.Elements("row"))
                    dev.Journals[(byte)Num(r, "jur")].Add(new byte[2].Concat(Hex(r.Value)).ToArray());
                Devices[dev.Adr] = dev;
            }
        }

        /// <summary>
        /// Слушать 127.0.0.1 на портах (по порту на плату)
        /// </summary>
        public void Start(params int[] ports)
        {
            foreach (int port in ports)
            {
                UdpClient udp = new UdpClient(AddressFamily.InterNetwork) { ExclusiveAddressUse = true };
                udp.Client.Bind(new IPEndPoint(IPAddress.Loopback, port));
                sockets.Add(udp);
                new Thread(() => Listen(udp)) { IsBackground = true, Name = "StandIn " + port }.Start();
            }
        }

        public void Stop()
        {
            foreach (UdpClient udp in sockets) udp.Close();
            sockets.Clear();
        }

        private void Listen(UdpClient udp)
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] f = udp.Receive(ref from);
                    ulong adr;
                    byte cmd;
                    byte[] data;
                    if (!Frame.TryDecode(f, Frame.Command, out adr, out cmd, out data)) continue;
                    Received?.Invoke(adr, cmd);
                    List<Tuple<ulong, byte, byte[]>> answers;
                    lock (Devices) answers = Answer(adr, cmd, data);
                    foreach (var a in answers)
                    {
                        byte[] r = Frame.Encode(Frame.Notice, 0, a.Item1, a.Item2, a.Item3);
                        udp.Send(r, r.Length, from);
                    }
                }
            }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
        }

        /// <summary>
        /// Ответ на команду cmd по адресу adr = (адрес на шине &lt;&lt; 16) | (A1 &lt;&lt; 8) | A0; ответ идет с тем же адресом.
        /// Прибора нет в файле: отвечает родитель (ERR_ADR), нет и родителя - ответа нет.
        /// </summary>
        public List<Tuple<ulong, byte, byte[]>> Answer(ulong adr, byte cmd, byte[] data)
        {
            var res = new List<Tuple<ulong, byte, byte[]>>();
            ulong bus = adr >> 16;
            byte a1 = (byte)(adr >> 8), a0 = (byte)adr;
            Action<byte, byte[]> say = (code, d) => res.Add(Tuple.Create(adr, code, d));
            Device dev;
            if (!Devices.TryGetValue(bus, out dev))
            {
                if (Devices.ContainsKey(bus >> 8))
                    res.Add(Tuple.Create(((bus >> 8) << 16) | (adr & 0xFFFF), ERR_ADR, new[] { cmd, (byte)bus }));
                return res;
            }
            ushort key = (ushort)(a1 * 256 + a0);
            switch (cmd)
            {
                case CFG_GET_TYPE: say(STATE_TYPE, new[] { dev.Type }); break;
                // версии нет в файле (0) - на запрос версии прибор молчит
                case CFG_GET_SN: if (dev.Version != 0) say(STATE_SN, new[] { dev.Prefix, dev.Version }); break;
                case STATE_READ: say(STATE, dev.State); break;
                case CFG_MASK: say(EVT_CONFIG_MODE, new byte[0]); break;
                case RST_RESET: say(EVT_RESET, new byte[0]); break;
                case CFG_PAGE_RD:
                    // записанная страница (и идентификации тоже), иначе - из файла описания
                    byte[] page;
                    if (dev.Pages.TryGetValue(key, out page)) { }
                    else if (a1 == 1 && a0 >= 1 && a0 <= 3) page = dev.Ident[a0 - 1];
                    else page = Enumerable.Repeat((byte)0xFF, PageSize(dev.Type, key)).ToArray();
                    say(STATE_CFG_PAGE, page);
                    break;
                case CFG_PAGE_WR:
                    // A1 = A0 = 0 без данных - стереть конфигурацию; страницы пишутся без ответа
                    if (key == 0 && data.Length == 0) { dev.Pages.Clear(); say(EVT_DELETE_FILE, new byte[0]); }
                    else dev.Pages[key] = data;
                    break;
                case MASK:
                case UNMASK:
                case ACTIVATE:
                case DEACTIVATE:
                    if (cmd == MASK || cmd == UNMASK) dev.Masked = cmd == MASK;
                    byte evt = cmd == MASK ? EVT_DEVICE_MASKED : cmd == UNMASK ? EVT_DEVICE_UNMASKED : cmd == ACTIVATE ? EVT_OUTPUT_ACTIVE : EVT_OUTPUT_NOT_ACTIVE;
                    JournalEvent(dev, evt);
                    say(evt, new byte[0]);
                    break;
                case J_PAGE_NUM:
                case J_PAGE_RD:
                    List<byte[]> rows;
                    if (!dev.Journals.TryGetValue(a1, out rows)) { say(ERR_CMD, new[] { cmd, (byte)0 }); break; }
                    if (cmd == J_PAGE_NUM) { say(STATE_J_CURRENT_PAGE, BitConverter.GetBytes((short)rows.Count)); break; }
                    // запись с номером страницы; за пределами журнала - пустая запись (код события 0xFF)
                    ushort n = data.Length >= 2 ? BitConverter.ToUInt16(data, 0) : (ushort)0;
                    byte[] row = n >= 1 && n <= rows.Count ? (byte[])rows[n - 1].Clone() : Enumerable.Repeat((byte)0xFF, 18).ToArray();
                    BitConverter.GetBytes(n).CopyTo(row, 0);
                    say(STATE_J_PAGE, row);
                    break;
                default: say(ERR_CMD, new[] { cmd, (byte)0 }); break;
            }
            return res;
        }

        /// <summary>
        /// Событие прибора в журнал его прибора-панели: перекрытие - строка журнала перекрытий (снятие - удаление строки),
        /// пуск/останов - строка общего журнала. Адрес в строке: CU, A2 = младший байт адреса прибора.
        /// </summary>
        private void JournalEvent(Device dev, byte code)
        {
            Device panel = dev;
            for (ulong a = dev.Adr >> 8; !IsPanel(panel); a >>= 8)
            {
                if (a == 0) return;
                Devices.TryGetValue(a, out panel);
            }
            byte cu = dev.Adr > 0xFFFF ? (byte)(dev.Adr >> 8) : (byte)0;
            byte a2 = dev == panel ? (byte)0 : (byte)dev.Adr;
            DateTime t = DateTime.Now;
            byte[] row = { 0, 0, code, dev.Type, 0, 0, 0, a2, 0, 0, cu, 0, (byte)t.Hour, (byte)t.Minute, (byte)t.Second, (byte)t.Day, (byte)t.Month, (byte)(t.Year % 100) };
            if (code == EVT_DEVICE_UNMASKED) panel.Journals[JUR_MASK].RemoveAll(r => r[7] == a2 && r[10] == cu);
            else if (code == EVT_DEVICE_MASKED) panel.Journals[JUR_MASK].Add(row);
            else panel.Journals[JUR_COMMON].Add(row);
        }

        private int PageSize(byte type, ushort key)
        {
            Dictionary<ushort, byte> sizes;
            byte size;
            return pageSizes.TryGetValue(type, out sizes) && sizes.TryGetValue(key, out size) ? size : 0;
        }

        /// <summary>панель (ПО): PHE_C_PANEL 8, PHE_E_PANEL 9</summary>
        private static bool IsPanel(Device d)
        {
            return d != null && (d.Type == 8 || d.Type == 9);
        }

        private static ulong Num(XElement e, string name)
        {
            string s = (string)e.Attribute(name) ?? "0";
            return s.StartsWith("0x") ? ulong.Parse(s.Substring(2), NumberStyles.HexNumber) : ulong.Parse(s);
        }

        private static byte[] Hex(string s)
        {
            return (s ?? "").Split(new[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries).Select(x => byte.Parse(x, NumberStyles.HexNumber)).ToArray();
        }
    }
}
