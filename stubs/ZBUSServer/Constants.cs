// Замена драйвера производителя (ZBUSServer): константы, которые использует программа.
namespace ZBUSServer
{
    /// <summary>
    /// Коды ответов устройства (на команды чтения типа, версии, состояния и страницы конфигурации)
    /// </summary>
    public enum UART_COMM_QUERY : byte
    {
        _11_GET_STATUS_CONFIG = 0xB1,
        _08_CONFIG_READ = 0xB2,
        _02_DEVICE_TYPE_READ = 0xBB,
        _028_IDENTIFICATION_READ = 0xBC,
    }

    /// <summary>
    /// Дополнительные коды ошибки (SystemErrorEventArgs.ErrorCodeDop) при запуске порта
    /// </summary>
    public enum CodeErrorForSendReseiv : uint
    {
        /// <summary>порт не существует</summary>
        CodeErrorPort = 0x0101,
        /// <summary>порт занят</summary>
        CodeErrorPortInUse = 0x0102,
        /// <summary>сервер ZBus не запущен</summary>
        CodeErrorZBus = 0x0103,
    }

    /// <summary>
    /// Флаги надписи индикатора выполнения задачи
    /// </summary>
    public static class TaskViewStatus
    {
        public const int READCONF = 1;
    }
}
