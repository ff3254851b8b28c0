// Замена драйвера производителя (ZBUSServer): кадр обмена. Файл входит и в stubs/DeviceStandIn.
using System;

namespace ZBUSServer
{
    /// <summary>
    /// Кадр: [0] вид (1 - команда, 2 - извещение), [1] режим, [2..9] адрес UInt64 LE, [10] код, [11] длина n, [12..] данные.
    /// </summary>
    internal static class Frame
    {
        public const byte Command = 1;
        public const byte Notice = 2;

        public static byte[] Encode(byte kind, byte mode, ulong adr, byte code, byte[] data)
        {
            byte[] frame = new byte[12 + data.Length];
            frame[0] = kind;
            frame[1] = mode;
            BitConverter.GetBytes(adr).CopyTo(frame, 2);
            frame[10] = code;
            frame[11] = (byte)data.Length;
            data.CopyTo(frame, 12);
            return frame;
        }

        /// <summary>
        /// Кадр вида kind: адрес, код и данные; false - кадр короче заголовка или другого вида
        /// </summary>
        public static bool TryDecode(byte[] frame, byte kind, out ulong adr, out byte code, out byte[] data)
        {
            adr = 0; code = 0; data = null;
            if (frame.Length < 12 || frame[0] != kind) return false;
            adr = BitConverter.ToUInt64(frame, 2);
            code = frame[10];
            data = new byte[Math.Min(frame[11], frame.Length - 12)];
            Array.Copy(frame, 12, data, 0, data.Length);
            return true;
        }
    }
}
