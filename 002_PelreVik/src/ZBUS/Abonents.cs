namespace ZBUS
{
    /// <summary>
    /// Explicit values 1 and 2, so 0 is not a named member. A default-initialised ABONENTS field
    /// holds neither kind.
    /// </summary>
    public enum ABONENTS
    {
        /// <summary>
        /// абонент, определяемый его адресом
        /// </summary>
        ABONENT_ADDRESS = 1,

        /// <summary>
        /// абонентом явлется зона или номер тревожной группы
        /// </summary>
        ABONENT_ZONE = 2
    }
}
