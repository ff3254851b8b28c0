namespace PelreVik
{
    /// <summary>
    /// Уровень доступа к задачам окна работы с устройствами.
    /// Полный доступ открывает задачи записи программы, загрузчика и очистки памяти (ReadWriteForm.access).
    /// </summary>
    public enum ACCESSTYPE
    {
        /// <summary>обычный доступ</summary>
        USER = 0,
        /// <summary>полный доступ</summary>
        FULL = 1,
    }
}
