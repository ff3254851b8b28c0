/*
 * Checks that OK in SettingsForm stores the logging values in Settings.Default and that Log starts
 * using them at once. The test saves the old values and points the log at a new temporary
 * directory. It then sets the form's private controls through Field, clicks OK, and writes 40
 * entries to count the rolled files. The finally block restores and saves the settings and sets
 * Log back to the temporary directory, so that later tests do not write into the deleted folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Fenralin.Logging;
using PelreVik.Properties;
using Xunit;
using static PelreVik.Tests.TestHelpers;

namespace PelreVik.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ValuesOkedInSettingsDialogAreInSettingsAndInLog()
        {
            Settings s = Settings.Default;
            string oldPath = s.UserLogPath, oldTemplate = s.LogNameTemplate;
            decimal oldSize = s.LogFileSize, oldCount = s.LogFilesCount;
            bool oldDoLog = s.DoLog;
            string dir = Path.Combine(Path.GetTempPath(), "settings" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // журнал пишет в каталог настройки с добавленным "\" (под Mono MONO_IOMAP=all делает его "/")
            string prefix = Path.Combine(dir, "settingstest_");
            try
            {
                using (SettingsForm f = new SettingsForm())
                {
                    // PerformClick raises Click only when the button can be selected, which
                    // requires the form to be shown.
                    f.Show();
                    Field<CheckBox>(f, "DoLogCheckBox").Checked = true;
                    Field<TextBox>(f, "UserLogPathTextBox").Text = dir;
                    Field<TextBox>(f, "LogNameTemplate").Text = "settingstest";
                    Field<NumericUpDown>(f, "MaxFileSizeNumericUpDown").Value = 1;
                    Field<NumericUpDown>(f, "MaxLogCountNumericUpDown").Value = 2;
                    Field<Button>(f, "OKBtn").PerformClick();
                }

                Assert.Equal(dir, s.UserLogPath);
                Assert.Equal("settingstest", s.LogNameTemplate);
                Assert.Equal(1m, s.LogFileSize);
                Assert.Equal(2m, s.LogFilesCount);

                // журнал сразу ведется по новым настройкам: файлы по 1000 байт, не более двух
                for (int i = 0; i < 40; i++)
                    Log.Add("запись " + i + " " + new string('x', 50));
                int count = 0;
                string last = null;
                // File numbers are not known in advance, so indices 0 to 99 are probed; last ends
                // up as the highest existing index.
                for (int n = 0; n < 100; n++)
                    if (File.Exists(prefix + n + ".log")) { count++; last = prefix + n + ".log"; }
                Assert.Equal(2, count);
                // The file with the highest index is the newest one and must hold the final entry.
                Assert.Contains("запись 39", File.ReadAllText(last));
            }
            finally
            {
                for (int n = 0; n < 100; n++)
                    if (File.Exists(prefix + n + ".log")) File.Delete(prefix + n + ".log");
                Directory.Delete(dir, true);
                s.UserLogPath = oldPath;
                s.LogNameTemplate = oldTemplate;
                s.LogFileSize = oldSize;
                s.LogFilesCount = oldCount;
                s.DoLog = oldDoLog;
                // Save persists the restored values, so the user's real settings are not left
                // pointing at the test directory.
                s.Save();
                Log.SetWorkDir(Path.GetTempPath());
                Log.SetPathNameFile("log");
                Log.SetMAX_LOG_SIZE(1024000);
                Log.SetmaxFile(10);
            }
        }
    }
}
