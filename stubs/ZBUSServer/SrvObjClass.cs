// Замена драйвера производителя (ZBUSServer): сервер порта ZBUS поверх UDP (или COM).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ZBUSServer
{
    /// <summary>
    /// Сервер одного порта. Каждая команда Send уходит одним кадром (Frame), каждый пришедший кадр - событие NewMessage.
    /// </summary>
    public class SrvObjClass
    {
        static readonly object lockLog = new object();

        private string logPath;
        private PortPropertie prop;
        private UdpClient udp;
        private IPEndPoint remote;
        private SerialPort serial;
        private volatile bool started;

        public event EventHandler<NewAddressEventArgs> NewAddress;
        public event EventHandler<NewMessageEventArgs> NewMessage;
        public event EventHandler<OwnDeviceEventArgs> OwnDeviceOnline;
        public event EventHandler<OwnDeviceEventArgs> OwnDeviceOffline;
        public event EventHandler PutDequeEmpty;
        public event EventHandler<SystemErrorEventArgs> SystemError;

        /// <summary>
        /// p == null - COM порт с номером из Start(byte)
        /// </summary>
        public SrvObjClass(string logPath, PortPropertie p)
        {
            this.logPath = string.IsNullOrEmpty(logPath) ? Environment.CurrentDirectory : logPath;
            prop = p;
        }

        public string LogPath { get { return logPath; } }
        public int LogMaxCount { get; set; }
        public int LogMaxSize { get; set; }
        public string LogNameTemplate { get; set; }
        public bool TrafficLog { get; set; }
        public bool OneLevelNetwork { get; set; }

        public static List<string> GetSerialPorts()
        {
            return new List<string>(SerialPort.GetPortNames());
        }

        public void Start()
        {
            Start(0);
        }

        /// <summary>
        /// Открывает порт; номер comPort нужен только без PortPropertie. Открыт - SystemError(0, 0), нет - SystemError(1, код CodeErrorForSendReseiv)
        /// </summary>
        public void Start(byte comPort)
        {
            if (started) return;
            uint errorDop = 0;
            try
            {
                if (prop != null && prop.CType == ConnectType.UDP)
                {
                    remote = new IPEndPoint(IPAddress.Parse(prop.IPName), prop.PortSendName);
                    // без ExclusiveAddressUse Mono открывает и занятый порт
                    udp = new UdpClient(AddressFamily.InterNetwork) { ExclusiveAddressUse = true };
                    udp.Client.Bind(new IPEndPoint(IPAddress.Any, prop.PortName));
                }
                else
                {
                    serial = new SerialPort("COM" + (prop != null ? prop.PortName : comPort));
                    serial.Open();
                }
                started = true;
                new Thread(ReadFrames) { IsBackground = true, Name = "ZBUSServer " + PortText(comPort) }.Start();
            }
            catch (SocketException e)
            {
                errorDop = (uint)(e.SocketErrorCode == SocketError.AddressAlreadyInUse ? CodeErrorForSendReseiv.CodeErrorPortInUse : CodeErrorForSendReseiv.CodeErrorPort);
            }
            catch (UnauthorizedAccessException)
            {
                errorDop = (uint)CodeErrorForSendReseiv.CodeErrorPortInUse;
            }
            catch (Exception)
            {
                errorDop = (uint)CodeErrorForSendReseiv.CodeErrorPort;
            }
            WriteLog(string.Format("Start {0} ошибка {1}", PortText(comPort), errorDop));
            if (errorDop != 0) Stop();
            RaiseSystemError(errorDop == 0 ? 0u : 1u, errorDop);
        }

        public void Stop()
        {
            started = false;
            if (udp != null) udp.Close();
            if (serial != null) serial.Close();
            udp = null;
            serial = null;
            WriteLog("Stop");
        }

        public void CloseSrvObj()
        {
            Stop();
        }

        public void AddDevice(byte ownAdr)
        {
            WriteLog(string.Format("AddDevice {0}", ownAdr));
        }

        public void RemoveDevice(byte ownAdr)
        {
            WriteLog(string.Format("RemoveDevice {0}", ownAdr));
        }

        /// <summary>
        /// Отправка команды cmd по адресу dstAddr одним кадром
        /// </summary>
        public void Send(byte mode, ulong dstAddr, byte cmd, byte[] prm)
        {
            if (prm == null) prm = new byte[0];
            byte[] frame = Frame.Encode(Frame.Command, mode, dstAddr, cmd, prm);
            WriteLog(string.Format("> {0:X8} {1:X2} {2}", dstAddr, cmd, BitConverter.ToString(prm)));
            if (udp != null) udp.Send(frame, frame.Length, remote);
            else if (serial != null) serial.Write(frame, 0, frame.Length);
        }

        private void ReadFrames()
        {
            try
            {
                while (started)
                {
                    byte[] frame;
                    if (udp != null)
                    {
                        IPEndPoint from = null;
                        frame = udp.Receive(ref from);
                    }
                    else
                    {
                        byte[] head = ReadSerial(12);
                        frame = new byte[12 + head[11]];
                        head.CopyTo(frame, 0);
                        ReadSerial(head[11]).CopyTo(frame, 12);
                    }
                    ulong adr;
                    byte code;
                    byte[] data;
                    if (!Frame.TryDecode(frame, Frame.Notice, out adr, out code, out data)) continue;
                    WriteLog(string.Format("< {0:X8} {1:X2} {2}", adr, code, BitConverter.ToString(data)));
                    EventHandler<NewMessageEventArgs> h = NewMessage;
                    if (h != null) h(this, new NewMessageEventArgs(code, adr, data));
                }
            }
            catch (Exception e)
            {
                // порт закрыт в Stop - чтение кончается
                if (started) WriteLog("Чтение прервано: " + e.Message);
            }
        }

        private byte[] ReadSerial(int n)
        {
            byte[] b = new byte[n];
            for (int i = 0; i < n; ) i += serial.Read(b, i, n - i);
            return b;
        }

        private void RaiseSystemError(uint code, uint dop)
        {
            EventHandler<SystemErrorEventArgs> h = SystemError;
            if (h != null) h(this, new SystemErrorEventArgs(code, dop));
        }

        private string PortText(byte comPort)
        {
            if (prop == null) return "COM" + comPort;
            return prop.CType == ConnectType.UDP ? prop.IPName + "_" + prop.PortSendName : "COM" + prop.PortName;
        }

        /// <summary>
        /// Лог обмена (при TrafficLog): LogPath\LogNameTemplate_порт.log, не больше LogMaxCount файлов по LogMaxSize байт
        /// </summary>
        private void WriteLog(string text)
        {
            if (!TrafficLog) return;
            try
            {
                lock (lockLog)
                {
                    Directory.CreateDirectory(logPath);
                    string name = Path.Combine(logPath, LogNameTemplate + "_" + PortText(0));
                    if (File.Exists(name + ".log") && new FileInfo(name + ".log").Length > LogMaxSize)
                    {
                        // name.log -> name.1.log -> ... -> name.(LogMaxCount-1).log, самый старый удаляется
                        for (int i = LogMaxCount - 1; i > 0; i--)
                        {
                            string from = i == 1 ? name + ".log" : name + "." + (i - 1) + ".log";
                            string to = name + "." + i + ".log";
                            if (File.Exists(to)) File.Delete(to);
                            if (File.Exists(from)) File.Move(from, to);
                        }
                        if (File.Exists(name + ".log")) File.Delete(name + ".log");
                    }
                    File.AppendAllText(name + ".log", DateTime.Now.ToString("dd.MM.yy HH:mm:ss.fff ") + text + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
