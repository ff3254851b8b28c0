namespace PelreVik
{
    /// <summary>
    /// Сведения об устройстве, конфигурация которого загружается из файла
    /// </summary>
    public static class DeviceInfo
    {
        /// <summary>
        /// имя устройства в сообщениях и отчетах о загрузке
        /// </summary>
        public const string DEV_NAME = "КШ-Ю";
    }
}
