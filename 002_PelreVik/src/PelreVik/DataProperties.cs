/*
 * Holds a login and password pair as two settable strings, created empty, copied from another
 * instance, or built from two given strings.
 */
namespace PelreVik
{
    /// <summary>
    /// класс для хранения данных о логине/пароле
    /// </summary>
    public class DataProperties
    {
        public string Login { get; set; }
        public string Password { get; set; }
 
        public DataProperties()
        {
            this.Login = this.Password = string.Empty; 
        }
 
        /// <summary>
        /// Copies both strings from dp, so a null dp throws a NullReferenceException.
        /// </summary>
        public DataProperties(DataProperties dp)
        {
            this.Login = dp.Login;
            this.Password = dp.Password;
        }
 
        public DataProperties(string login, string password)
        {
            this.Login = login;
            this.Password = password;
        }
    }
}
