// Замена драйвера производителя (ZBUSServer): аргументы событий сервера.
using System;

namespace ZBUSServer
{
    /// <summary>
    /// Сообщение от устройства: код извещения, полный адрес (адрес на шине << 16 | A1 << 8 | A0), данные
    /// </summary>
    public class NewMessageEventArgs : EventArgs
    {
        public byte Code { get; private set; }
        public ulong Fulladr { get; private set; }
        public byte[] data { get; private set; }

        public NewMessageEventArgs(byte code, ulong fulladr, byte[] data)
        {
            Code = code;
            Fulladr = fulladr;
            this.data = data ?? new byte[0];
        }
    }

    /// <summary>
    /// Новое устройство в сети
    /// </summary>
    public class NewAddressEventArgs : EventArgs
    {
        public byte OwnAdr { get; private set; }
        public byte TypeDev { get; private set; }
    }

    /// <summary>
    /// Связь с прослушиваемым устройством появилась или пропала
    /// </summary>
    public class OwnDeviceEventArgs : EventArgs
    {
        public byte OwnAdr { get; private set; }
    }

    /// <summary>
    /// Ошибка сервера; ErrorCode = 0 и ErrorCodeDop = 0 - порт открыт
    /// </summary>
    public class SystemErrorEventArgs : EventArgs
    {
        public uint ErrorCode { get; private set; }
        public uint ErrorCodeDop { get; private set; }

        public SystemErrorEventArgs(uint errorCode, uint errorCodeDop)
        {
            ErrorCode = errorCode;
            ErrorCodeDop = errorCodeDop;
        }
    }
}
