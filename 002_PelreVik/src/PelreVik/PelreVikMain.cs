/*
 * Starts the Windows Forms application. It stops with a message when more than one process with a
 * fixed module name is running. It then fills empty settings with defaults under the current
 * directory, makes sure every configured folder exists, and opens the user-action log file. If any
 * folder or that file cannot be created, it reports missing rights and returns. Otherwise it
 * configures the logging library from the settings, writes a start entry, asks the login form for
 * connection properties and runs the main form only when they are returned. The finally block
 * saves settings, writes a stop entry when the write check passed, and closes the open streams.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using Fenralin.Logging;
using System.Diagnostics;
using PelreVik.Properties;

namespace PelreVik
{
    static class PelreVikMain
    {
        /// <summary>
        /// Set from the process's current working directory, not the executable's folder, so every
        /// default path below depends on where the program was launched from.
        /// </summary>
        public static string MainDir = "";
        static StreamWriter swr;
        /// <summary>
        /// Holds the log file opened in Main with FileShare.Read, so others may read it while it is
        /// open; it is closed in the finally block.
        /// </summary>
        static Stream f;
        public static string ZeroZone = "<- НЕТ ->"; 
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            f = null;
            bool bIsPresent = false;
            bool bCheckWriteOK = true;

            try
            {
                // Only a count above one blocks startup, so a single matching process is allowed
                // to run.
                int instanceCount = 0;
                // Проверка - не запущен ли уже !
                Process[] processess = Process.GetProcesses();
                foreach (Process process in processess)
                {
                    // Reading MainModule can throw for processes this user is not allowed to
                    // inspect; the empty catch skips such a process so the scan goes on.
                    try
                    { 
                        if (process.MainModule != null)
                            if (process.MainModule.ModuleName != null)
                                if (process.MainModule.ModuleName.CompareTo("Calvanex-configurator5.exe") == 0)
                                    instanceCount++;                        
                    }
                    catch (System.Exception ex)
                    {
                    }
                }
                if (instanceCount > 1)
                    bIsPresent = true;

                if (bIsPresent)
                {
                    MessageBox.Show("Приложение уже запущено", "Ошибка", MessageBoxButtons.OK);
                    return;
                }

                MainDir = Directory.GetCurrentDirectory();
                // An empty string or zero means unset, and each gets a default, e.g. an empty
                // LogPath becomes MainDir + "\LogJur". Saving right away keeps these defaults even
                // if a later step fails.
                if (Settings.Default.LogPath.Length == 0) Settings.Default.LogPath = MainDir + "\\LogJur";
                if (Settings.Default.UserLogPath.Length == 0) Settings.Default.UserLogPath = MainDir + "\\LogUser";
                if (Settings.Default.ConfigPath.Length == 0) Settings.Default.ConfigPath = MainDir + "\\ConfigFile";
                if (Settings.Default.ReportPathTextBox.Length == 0) Settings.Default.ReportPathTextBox = MainDir + "\\Report";
                if (Settings.Default.ConfigPathLCD.Length == 0) Settings.Default.ConfigPathLCD = MainDir + "\\Bases";
                if (Settings.Default.UserLogLCDPath.Length == 0) Settings.Default.UserLogLCDPath = MainDir + "\\SysLogs";             
                if (Settings.Default.LogFileSize == 0) Settings.Default.LogFileSize = 1024;
                if (Settings.Default.LogFilesCount == 0) Settings.Default.LogFilesCount = 10;
                if (Settings.Default.LogNameTemplate.Length == 0) Settings.Default.LogNameTemplate = "useraction";
                Settings.Default.Save();

                try
                {
                    // For each folder, a configured path that does not exist is replaced by its
                    // default subfolder rather than created as given. It is then created, and
                    // checking existence again afterwards turns a silent failure into
                    // bCheckWriteOK = false.
                    if (!Directory.Exists(Settings.Default.LogPath))
                    {
                        if (Settings.Default.LogPath.CompareTo(MainDir + "\\LogJur") != 0) Settings.Default.LogPath = MainDir + "\\LogJur";
                        Directory.CreateDirectory(Settings.Default.LogPath);
                        if (!Directory.Exists(Settings.Default.LogPath)) bCheckWriteOK = false;
                    }
                    if (!Directory.Exists(Settings.Default.UserLogPath))
                    {
                        if (Settings.Default.UserLogPath.CompareTo(MainDir + "\\LogUser") != 0) Settings.Default.UserLogPath = MainDir + "\\LogUser";
                        Directory.CreateDirectory(Settings.Default.UserLogPath);
                        if (!Directory.Exists(Settings.Default.UserLogPath)) bCheckWriteOK = false;
                    }

                    if (!Directory.Exists(Settings.Default.ConfigPath))
                    {
                        if (Settings.Default.ConfigPath.CompareTo(MainDir + "\\ConfigFile") != 0) Settings.Default.ConfigPath = MainDir + "\\ConfigFile";
                        Directory.CreateDirectory(Settings.Default.ConfigPath);
                        if (!Directory.Exists(Settings.Default.ConfigPath)) bCheckWriteOK = false;
                    }

                    if (!Directory.Exists(Settings.Default.ReportPathTextBox))
                    {
                        if (Settings.Default.ReportPathTextBox.CompareTo(MainDir + "\\Report") != 0) Settings.Default.ReportPathTextBox = MainDir + "\\Report";
                        Directory.CreateDirectory(Settings.Default.ReportPathTextBox);
                        if (!Directory.Exists(Settings.Default.ReportPathTextBox)) bCheckWriteOK = false;
                    }

                    if (!Directory.Exists(Settings.Default.ConfigPathLCD))
                    {
                        if (Settings.Default.ConfigPathLCD.CompareTo(MainDir + "\\Bases") != 0) Settings.Default.ConfigPathLCD = MainDir + "\\Bases";
                        Directory.CreateDirectory(Settings.Default.ConfigPathLCD);
                        if (!Directory.Exists(Settings.Default.ConfigPathLCD)) bCheckWriteOK = false;
                    }

                    if (!Directory.Exists(Settings.Default.UserLogLCDPath))
                    {
                        if (Settings.Default.UserLogLCDPath.CompareTo(MainDir + "\\SysLogs") != 0) Settings.Default.UserLogLCDPath = MainDir + "\\SysLogs";
                        Directory.CreateDirectory(Settings.Default.UserLogLCDPath);
                        if (!Directory.Exists(Settings.Default.UserLogLCDPath)) bCheckWriteOK = false;
                    }

                    // FileMode.Create empties any existing useraction.log on every start. An
                    // exception here, like one from any directory step, also marks the write check
                    // as failed.
                    f = File.Open(Settings.Default.UserLogPath + "\\useraction.log", FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                }
                catch (Exception err)
                {
                    bCheckWriteOK = false;
                }   

                // This return happens before the log is configured; because bCheckWriteOK is now
                // false, the finally block skips the stop entry.
                if( !bCheckWriteOK )
                {
                    MessageBox.Show("У пользователя отсутствуют права на создание каталогов или запись файлов в подкаталоги каталогов приложения", "Ошибка", MessageBoxButtons.OK);
                    return;
                }
                
                Log.SetWorkDir(Settings.Default.UserLogPath + "\\");
                // The setting is multiplied by 1000, so the default 1024 passes a limit of
                // 1,024,000 to the log; the default file count is 10.
                Log.SetMAX_LOG_SIZE((int)Settings.Default.LogFileSize * 1000);
                Log.SetmaxFile((int)Settings.Default.LogFilesCount);
                Log.SetPathNameFile(Settings.Default.LogNameTemplate);

                // Every log update is forwarded to AddMessage.
                Log.LogUpdated += new LogDelegate(Log_LogUpdated);
                AddUserLogEntry("***********************____Start - Запуск на " + SystemInformation.ComputerName + " пользователем " + SystemInformation.UserName);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // A null result skips Application.Run and the program ends.
                DataProperties DBprops = MakeAutorize();
                if (DBprops != null)
                {
                    Application.Run(new MainForm(DBprops));
                }
                else
                    Application.Exit();
                
            }
            catch (Exception err)
            {
                // Catches anything thrown from startup or from the running main form, and shows
                // both the message and the full exception text.
                MessageBox.Show(String.Format("Приложение не может быть запущено {0} {1}",err.Message, err.ToString()), "Ошибка", MessageBoxButtons.OK);
            }
            finally
            {
                // The finally block also runs after the early returns. bCheckWriteOK starts as
                // true, so a stop entry is attempted after the already-running return too.
                Settings.Default.Save();
                if (bCheckWriteOK) AddUserLogEntry("***********************____Stop - Завершение работы на " + SystemInformation.ComputerName + " пользователем " + SystemInformation.UserName);
                if (swr != null) swr.Close();
                if (f != null) f.Close();
            }            
        }        
        
        /// <summary>
        /// Reads configuration through ConfigXML.ReadDataConfig, passes it to a new LoginForm and
        /// returns that form's DBprops as they stand after construction; Main exits when this is
        /// null.
        /// </summary>
        private static DataProperties MakeAutorize()
        {
            DataProperties DBProps = null;
            ConfigXML ReadData = new ConfigXML();
            LoginForm AuthForm = null;
            if (ReadData != null)
                AuthForm = new LoginForm(ReadData.ReadDataConfig());
            else
                AuthForm = new LoginForm();
            DBProps = AuthForm.DBprops;
            return DBProps;
        }

        static void Log_LogUpdated(object Sender, LogEventArgs e)
        {
            AddMessage(e.Message);
        }

        public static void AddMessage(string str)
        {
            string resstr = null;
            try
            {
            }
            catch (Exception err)
            {
                AddException(err);
            }
        }

        /// <summary>
        /// Returns at once when DoUserLog is off. Errors from the logging library are shown in a
        /// message box instead of being thrown to the caller.
        /// </summary>
        public static void AddUserLogEntry(string entry)
        {
            if (!Settings.Default.DoUserLog)
                return;

            string DataTime =  String.Format("{0:00}.{1:00}.{2:00}  {3:00}:{4:00}:{5:00}",
                DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            
            try
            { 
                Fenralin.Logging.Log.Add(entry);
            }
            catch( Exception err )
            {
                MessageBox.Show("При открытии файла произошла ошибка.\r\nЛибо запускается второй экземпляр приложения, либо отсутствуют права на запись файлов", "Ошибка", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// StackFrame(1) is the method that called AddException, so the entry names the class and
        /// method that caught the exception. The format places TargetSite at {5}, its declaring
        /// type at {6} and the stack trace last.
        /// </summary>
        public static void AddException(Exception exc)
        {
            System.Diagnostics.StackFrame stackFrame = new System.Diagnostics.StackFrame(1);
            string classname = string.Format("[{0}] [{1}]", stackFrame.GetMethod().DeclaringType.Name, stackFrame.GetMethod().Name);
            AddUserLogEntry(String.Format("{0} [ EXCEPTION ] : {5} Message: {1}  Source: {2} \n HelpLink: {3}  \n {6} {4}",
                classname, exc.Message, exc.Source, exc.HelpLink, exc.StackTrace, exc.TargetSite, exc.TargetSite.DeclaringType));           
        }

        /// <summary>
        /// StackFrame(2) skips this method and its direct caller, so the entry names the caller one
        /// level further up. The extra text str is placed after Source.
        /// </summary>
        public static void AddExceptionStr(string str, Exception exc)
        {
            System.Diagnostics.StackFrame stackFrame = new System.Diagnostics.StackFrame(2);
            string classname = string.Format("[{0}] [{1}]", stackFrame.GetMethod().DeclaringType.Name, stackFrame.GetMethod().Name);
            AddUserLogEntry(String.Format("{0} [ EXCEPTION ] : {5} Message: {1}  Source: {2} {7} \n HelpLink: {3}  \n {6} {4}",
                classname, exc.Message, exc.Source, exc.HelpLink, exc.StackTrace, exc.TargetSite, exc.TargetSite.DeclaringType, str));
        }
    }
}
