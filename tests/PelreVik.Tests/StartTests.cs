/*
 * Runs two tests one after the other, as the assembly attribute requires: a login round trip
 * through ConfigXML, and log rolling. The first test creates ConfigXML without running its
 * constructor, sets only _aplname by reflection, writes a login and password, and reads them back.
 * It also checks that the password is not stored in the file as plain text. The second test points
 * Log at a new directory with a 200-byte limit and three files, then counts its own LogUpdated
 * events and the files left.
 */
using System;
using System.IO;
using System.Linq;
using Fenralin.Logging;
using Xunit;

// журнал и настройки программы общие для всех тестов: тесты идут по одному
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelreVik.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginIsSavedAndReadBack()
        {
            string dir = Directory.GetCurrentDirectory();
            // у тестового процесса нет входной сборки: имя программы задаётся как у неё
            var config = (ConfigXML)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ConfigXML));
            string name = "Calvanex-configurator5";
            typeof(ConfigXML).GetField("_aplname", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(config, name);
            // The settings file is expected in the current directory as the program name followed
            // by "Setting.xml"; finally deletes it.
            string saved = string.Format("{0}\\{1}Setting.xml", dir, name);
            // The log is pointed at the temporary directory before any ConfigXML call that might
            // write to it.
            Log.SetWorkDir(Path.GetTempPath());
            try
            {
                config.WriteDataConfig(new DataProperties("оператор", "секрет 1"));
                DataProperties read = config.ReadDataConfig();
                Assert.NotNull(read);
                Assert.Equal("оператор", read.Login);
                Assert.Equal("секрет 1", read.Password);
                // пароль хранится в файле не открытым текстом
                Assert.DoesNotContain("секрет 1", File.ReadAllText(saved));
            }
            finally
            {
                if (File.Exists(saved)) File.Delete(saved);
            }
        }

        [Fact]
        public void LogRollsToNewFileAndKeepsMaxCount()
        {
            // The work directory is passed with a trailing separator, and the files are expected
            // as useraction_N.log directly inside it.
            string dir = Path.Combine(Path.GetTempPath(), "logtest" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            try
            {
                Log.SetWorkDir(dir);
                Log.SetPathNameFile("useraction");
                Log.SetMAX_LOG_SIZE(200);
                Log.SetmaxFile(3);
                int raised = 0;
                // в журнал могут писать и потоки, оставшиеся от других тестов: считаются только свои записи
                LogDelegate handler = (s, e) => { if (e.Message.Contains("запись номер")) raised++; };
                Log.LogUpdated += handler;
                for (int i = 0; i < 20; i++)
                    Log.Add("запись номер " + i + " " + new string('x', 40));
                // The handler is removed right after the loop, so writes made later cannot change
                // the count.
                Log.LogUpdated -= handler;

                Assert.Equal(20, raised);
                string[] files = Directory.GetFiles(dir, "useraction_*.log");
                Assert.Equal(3, files.Length);
                // Each file may go up to 100 bytes past the 200-byte limit, which leaves room for
                // the entry that pushes a file over the limit.
                Assert.All(files, f => Assert.True(new FileInfo(f).Length <= 200 + 100));
                // The newest file is chosen by the numeric suffix, not by the text of the name: as
                // text, "useraction_9" would sort after "useraction_10".
                string newest = files.OrderByDescending(f => int.Parse(Path.GetFileNameWithoutExtension(f).Split('_')[1])).First();
                Assert.Contains("запись номер 19", File.ReadAllText(newest));
            }
            finally
            {
                Log.SetWorkDir(Path.GetTempPath());
                Directory.Delete(dir, true);
            }
        }
    }
}
