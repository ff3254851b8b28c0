namespace Fenralin.BaseAuthoriz
{
    /// <summary>
    /// Values are implicit, running 0 to 7 in declaration order. Inserting or reordering members
    /// shifts every later value, so anything that stores or compares the number changes meaning.
    /// </summary>
    internal enum AccessEnum
    {
        /// <summary>
        /// Отсутствует регистрация компьютера в системе прав.
        /// </summary>
        NoComputerRegister,

        /// <summary>
        /// В системе нет правил для указанного приложения.
        /// </summary>
        ApplicationNoPermission,

        /// <summary>
        /// Отказано в доступе.
        /// </summary>
        AccessDeny,

        /// <summary>
        /// У пользователя нет прав на приложение.
        /// </summary>
        UserNoRole,

        /// <summary>
        /// При обращении к базе авторизации произошла ошибка.
        /// </summary>
        AccessFail,

        /// <summary>
        /// Нет связи с сервертом.
        /// </summary>
        NoConnection,

        /// <summary>
        /// Связь установить не удалось. Необходимо подключиться позднее.
        /// </summary>
        NeedRetry,

        /// <summary>
        /// Отсутствуют обноления.
        /// </summary>
        MissingUpdates,
    }
}
