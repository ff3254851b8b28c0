namespace PelreVik
{
    /// <summary>
    /// Константы размеров конфигурации
    /// </summary>
    public static class ConstConf
    {
        /// <summary>
        /// количество байт в одной строке (странице) конфигурации концентратора
        /// </summary>
        public const byte sizeByteConcOneStr = 32;

        /// <summary>
        /// ключ первой страницы конфигурации адаптера: том 4 (A1 * 256)
        /// </summary>
        public const uint KeyAdapterConf = 4 * 256;
    }
}
