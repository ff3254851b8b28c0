/*
 * Backs a settings dialog whose controls are bound two-way to the application settings, so edits
 * land in the settings object as they are typed. The constructor fills the port list from the
 * registry and syncs which controls are enabled with the loaded checkbox states. Folder pickers
 * write into the bound path boxes. Closing fills empty settings with defaults, passes the logging
 * settings to the Log class, then saves.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Fenralin.Logging;


namespace PelreVik
{
	public partial class SettingsForm : System.Windows.Forms.Form
	{
		public SettingsForm()
		{
			InitializeComponent();

			// Attaches a handler from MainForm to the mouse wheel of the port list and both
			// numeric boxes.
			this.PortComboBox.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
			this.MaxLogCountNumericUpDown.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);
			this.MaxFileSizeNumericUpDown.MouseWheel += new MouseEventHandler(MainForm.DisableAddresMouseWheel);

			//заполняем выпадающие списки.
			Microsoft.Win32.RegistryKey key=Microsoft.Win32.Registry.LocalMachine.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM");
			// If the key is absent, the port list stays empty.
			if(key!=null)
			{
				foreach(string value in key.GetValueNames())
					PortComboBox.Items.Add((string)key.GetValue(value));
			}
			// The designer sets Checked before subscribing CheckedChanged, so the handlers are
			// called here to make the enabled state match the loaded settings.
			DoLogCheckBox_CheckedChanged(DoLogCheckBox,null);
			DoUserLogCheckBox_CheckedChanged(DoUserLogCheckBox,null);
			AutoPathSAve_CheckedChanged(AutoPathSAve,null);
			AutoPathSAve_CheckedChanged(AutoPathSAve,null);
		}

		/// <summary>
		/// Shared by all four browse buttons, told apart by Name; any unmatched name is treated as
		/// the log-path button.
		/// </summary>
		private void BrowseButton_Click(object sender, EventArgs e)
		{
			Button btn=(Button)sender;
			FolderBrowserDialog fld=new FolderBrowserDialog();
			fld.RootFolder=Environment.SpecialFolder.MyComputer;
			if(btn.Name=="BrowseConfigButton") 
                fld.Description="Выберите папку, по умолчанию используемую для хранения вновь создаваемых файлов конфигурации:";
			else if( btn.Name=="BrowseReportButton")
                fld.Description = "Выберите папку, по умолчанию используемую для записи отчетов о конфигурации";
            else if( btn.Name=="BrowseUserLogButton")
                fld.Description = "Выберите папку, по умолчанию используемую для хранения файлов протоколов действий пользователя:";
			else 
                fld.Description="Выберите папку, по умолчанию используемую для хранения файлов журналов:";
			if(fld.ShowDialog()==DialogResult.OK)
			{
				// Setting Text goes through the data binding, so the chosen folder updates the
				// settings before Save.
				if(btn.Name=="BrowseConfigButton")  ConfigPathTextBox.Text=fld.SelectedPath ;
				else if( btn.Name=="BrowseReportButton") ReportPathTextBox.Text = fld.SelectedPath; 
                else if (btn.Name == "BrowseUserLogButton") UserLogPathTextBox.Text = fld.SelectedPath ;
                else LogPathTextBox.Text=fld.SelectedPath;
			}	
		}

		private void OKBtn_Click(object sender, EventArgs e)
		{
			string path=Directory.GetCurrentDirectory();
			// Empty or zero settings get defaults; paths are based on the current working
			// directory.
			if(Properties.Settings.Default.LogPath.Length==0)
				Properties.Settings.Default.LogPath=path;
			if(Properties.Settings.Default.UserLogPath.Length==0)
				Properties.Settings.Default.UserLogPath=path+@"\LogUser";
			if(Properties.Settings.Default.ConfigPath.Length==0)
				Properties.Settings.Default.ConfigPath=path;
			if(Properties.Settings.Default.LogFileSize==0)
				Properties.Settings.Default.LogFileSize=1024;
			if(Properties.Settings.Default.LogFilesCount==0)
				Properties.Settings.Default.LogFilesCount=10;
			if(Properties.Settings.Default.LogNameTemplate.Length==0)
				Properties.Settings.Default.LogNameTemplate="useraction";

			// The Log class takes the user-log path, not LogPath, with a trailing backslash.
			Log.SetWorkDir(PelreVik.Properties.Settings.Default.UserLogPath + @"\");
			// The size is in Kb times 1000, e.g. the default 1024 becomes 1,024,000.
			Log.SetMAX_LOG_SIZE((int)Properties.Settings.Default.LogFileSize*1000);
			Log.SetmaxFile((int)Properties.Settings.Default.LogFilesCount);
			Log.SetPathNameFile(PelreVik.Properties.Settings.Default.LogNameTemplate);
			
			Properties.Settings.Default.Save();
			Close();
		}

		private void DoLogCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Enables the server-log controls only while journaling is checked.
			if(DoLogCheckBox.Checked)
			{
				LogPathTextBox.Enabled=true;
				BrowseLogButton.Enabled=true;
				MaxLogCountNumericUpDown.Enabled=true;
				MaxFileSizeNumericUpDown.Enabled=true;
				LogNameTemplate.Enabled = true;
			}else
			{
				LogPathTextBox.Enabled=false;
				BrowseLogButton.Enabled=false;
				MaxLogCountNumericUpDown.Enabled=false;
				MaxFileSizeNumericUpDown.Enabled=false;
				LogNameTemplate.Enabled = false;
			}
		}

		private void DoUserLogCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Enables the user-log path box and its browse button only while user logging is
			// checked.
			if (DoUserLogCheckBox.Checked)
			{
				this.UserLogPathTextBox.Enabled=true;
				BrowseUserLogButton.Enabled=true;
			}
			else
			{
				this.UserLogPathTextBox.Enabled=false;
				BrowseUserLogButton.Enabled=false;
			}
		}

		private void UserLogPathTextBox_TextChanged(object sender, EventArgs e)
		{

		}


		private void AutoPathSAve_CheckedChanged(object sender, EventArgs e) {
        }

        
    }
}
