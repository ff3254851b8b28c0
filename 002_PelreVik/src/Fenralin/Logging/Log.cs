/*
 * Appends timestamped lines to numbered files named template_N.log and rotates to the next number
 * once a file would grow past the size limit. Only the newest files are kept, up to the file
 * limit. All file state and settings are guarded by one lock. The current number is found lazily
 * on first write and rescanned after the directory or template changes. Each written line is then
 * raised through LogUpdated, with a null sender. LogEx adds INFO or EXCEPTION prefixes before
 * passing text to Add.
 */
using System;
using System.IO;

namespace Fenralin.Logging
{
    public delegate void LogDelegate(object sender, LogEventArgs e);

    /// <summary>
    /// Запись журнала
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        public string Message { get; private set; }

        public LogEventArgs(string message)
        {
            Message = message;
        }
    }

    /// <summary>
    /// Журнал действий пользователя: строки с временем в файлах рабочего каталога
    /// "шаблон_N.log"; файл больше максимального размера сменяется следующим,
    /// хранится не более заданного числа файлов.
    /// </summary>
    public static class Log
    {
        private static readonly object sync = new object();
        private static string workDir = "";
        private static string nameTemplate = "log";
        private static int maxLogSize = 1024000;
        private static int maxFile = 10;
        private static int fileNumber = -1;

        public static event LogDelegate LogUpdated;

        public static void SetWorkDir(string dir)
        {
            // Resetting fileNumber makes the next Add rescan the new directory for its highest
            // file number.
            lock (sync) { workDir = dir ?? ""; fileNumber = -1; }
        }

        public static void SetMAX_LOG_SIZE(int size)
        {
            lock (sync) maxLogSize = size;
        }

        public static void SetmaxFile(int count)
        {
            lock (sync) maxFile = Math.Max(1, count);
        }

        public static void SetPathNameFile(string template)
        {
            lock (sync) { nameTemplate = template; fileNumber = -1; }
        }

        public static void Add(string message)
        {
            string line = String.Format("{0:dd.MM.yyyy HH:mm:ss}  {1}", DateTime.Now, message);
            lock (sync)
            {
                // -1 means unknown, so the directory is scanned for the highest existing number.
                if (fileNumber < 0)
                    fileNumber = LastFileNumber();
                string name = FileName(fileNumber);
                if (File.Exists(name) && new FileInfo(name).Length + line.Length > maxLogSize)
                {
                    // Example: the number becomes 12 with maxFile 10, so files 2, 1 and 0 are
                    // deleted while they exist, leaving 3 to 12. Deletion stops at the first
                    // missing file.
                    fileNumber++;
                    name = FileName(fileNumber);
                    // старые файлы сверх допустимого числа удаляются
                    for (int i = fileNumber - maxFile; i >= 0 && File.Exists(FileName(i)); i--)
                        File.Delete(FileName(i));
                }
                File.AppendAllText(name, line + Environment.NewLine);
            }
            // Raised after the lock is released, so handlers run without holding it.
            LogUpdated?.Invoke(null, new LogEventArgs(line));
        }

        private static string FileName(int number)
        {
            // workDir is joined to the template without a separator, so a directory set here must
            // end with one.
            return String.Format("{0}{1}_{2}.log", workDir, nameTemplate, number);
        }

        private static int LastFileNumber()
        {
            // Stays 0 when no file matches, so the first file is template_0.log.
            int number = 0;
            string dir = workDir.Length > 0 ? workDir : ".";
            if (Directory.Exists(dir))
                foreach (string file in Directory.GetFiles(dir, nameTemplate + "_*.log"))
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    int n;
                    // Only text after the last underscore is parsed, and names that do not parse
                    // are skipped.
                    if (int.TryParse(name.Substring(name.LastIndexOf('_') + 1), out n) && n > number)
                        number = n;
                }
            return number;
        }
    }

    /// <summary>
    /// Запись в журнал сведений и исключений
    /// </summary>
    public static class LogEx
    {
        public static void AddInfo(string info)
        {
            Log.Add("[ INFO ] " + info);
        }

        public static void AddException(Exception ex)
        {
            Log.Add("[ EXCEPTION ] " + ex);
        }
    }
}
