namespace PelreVik
{
	partial class SettingsForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			PelreVik.Properties.Settings settings = PelreVik.Properties.Settings.Default;
			PelreVik.Properties.Settings settings2 = PelreVik.Properties.Settings.Default;
			PelreVik.Properties.Settings settings3 = PelreVik.Properties.Settings.Default;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PelreVik.SettingsForm));
			this.BrowseConfigButton = new System.Windows.Forms.Button();
			this.ConfigPathLabel = new System.Windows.Forms.Label();
			this.CommonSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.BrowseUserLogButton = new System.Windows.Forms.Button();
			this.UserLogPathLabel = new System.Windows.Forms.Label();
			this.ServerSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.PortLabel = new System.Windows.Forms.Label();
			this.FileTemplateLabel = new System.Windows.Forms.Label();
			this.MaxFileSizeUnitLabel = new System.Windows.Forms.Label();
			this.MaxFileSizeLabel = new System.Windows.Forms.Label();
			this.MaxLogCountLabel = new System.Windows.Forms.Label();
			this.BrowseLogButton = new System.Windows.Forms.Button();
			this.LogPathLabel = new System.Windows.Forms.Label();
			this.OKBtn = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.BrowseReportButton = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ConfigPathTextBox = new CynoVio.EditTextKodeByte();
			this.EncryptConfigFilesCheckBox = new System.Windows.Forms.CheckBox();
			this.PortComboBox = new System.Windows.Forms.ComboBox();
			this.LogNameTemplate = new CynoVio.EditTextKodeByte();
			this.MaxFileSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.MaxLogCountNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.LogPathTextBox = new CynoVio.EditTextKodeByte();
			this.DoLogCheckBox = new System.Windows.Forms.CheckBox();
			this.BeginNameReport = new CynoVio.EditTextKodeByte();
			this.ReportPathTextBox = new CynoVio.EditTextKodeByte();
			this.DoUserLogCheckBox = new System.Windows.Forms.CheckBox();
			this.UserLogPathTextBox = new CynoVio.EditTextKodeByte();
			this.AutoPathSAve = new System.Windows.Forms.CheckBox();
			this.CommonSettingsGroupBox.SuspendLayout();
			this.ServerSettingsGroupBox.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MaxFileSizeNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxLogCountNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// BrowseConfigButton
			// 
			this.BrowseConfigButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BrowseConfigButton.Location = new System.Drawing.Point(433, 19);
			this.BrowseConfigButton.Name = "BrowseConfigButton";
			this.BrowseConfigButton.Size = new System.Drawing.Size(25, 20);
			this.BrowseConfigButton.TabIndex = 2;
			this.BrowseConfigButton.Text = "...";
			this.BrowseConfigButton.UseVisualStyleBackColor = true;
			this.BrowseConfigButton.Click += new System.EventHandler(this.BrowseButton_Click);
			// 
			// ConfigPathLabel
			// 
			this.ConfigPathLabel.AutoSize = true;
			this.ConfigPathLabel.Location = new System.Drawing.Point(6, 22);
			this.ConfigPathLabel.Name = "ConfigPathLabel";
			this.ConfigPathLabel.Size = new System.Drawing.Size(161, 13);
			this.ConfigPathLabel.TabIndex = 0;
			this.ConfigPathLabel.Text = "Путь к файлам конфигурации:";
			// 
			// CommonSettingsGroupBox
			// 
			this.CommonSettingsGroupBox.Controls.Add(this.ConfigPathLabel);
			this.CommonSettingsGroupBox.Controls.Add(this.ConfigPathTextBox);
			this.CommonSettingsGroupBox.Controls.Add(this.BrowseConfigButton);
			this.CommonSettingsGroupBox.Controls.Add(this.EncryptConfigFilesCheckBox);
			this.CommonSettingsGroupBox.Location = new System.Drawing.Point(478, 12);
			this.CommonSettingsGroupBox.Name = "CommonSettingsGroupBox";
			this.CommonSettingsGroupBox.Size = new System.Drawing.Size(464, 97);
			this.CommonSettingsGroupBox.TabIndex = 0;
			this.CommonSettingsGroupBox.TabStop = false;
			this.CommonSettingsGroupBox.Text = "Конфигурация";
			// 
			// BrowseUserLogButton
			// 
			this.BrowseUserLogButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BrowseUserLogButton.Location = new System.Drawing.Point(433, 41);
			this.BrowseUserLogButton.Name = "BrowseUserLogButton";
			this.BrowseUserLogButton.Size = new System.Drawing.Size(25, 20);
			this.BrowseUserLogButton.TabIndex = 7;
			this.BrowseUserLogButton.Text = "...";
			this.BrowseUserLogButton.UseVisualStyleBackColor = true;
			this.BrowseUserLogButton.Click += new System.EventHandler(this.BrowseButton_Click);
			// 
			// UserLogPathLabel
			// 
			this.UserLogPathLabel.AutoSize = true;
			this.UserLogPathLabel.Location = new System.Drawing.Point(6, 41);
			this.UserLogPathLabel.Name = "UserLogPathLabel";
			this.UserLogPathLabel.Size = new System.Drawing.Size(148, 13);
			this.UserLogPathLabel.TabIndex = 5;
			this.UserLogPathLabel.Text = "Путь к файлам протоколов:";
			// 
			// ServerSettingsGroupBox
			// 
			this.ServerSettingsGroupBox.Controls.Add(this.label3);
			this.ServerSettingsGroupBox.Controls.Add(this.PortComboBox);
			this.ServerSettingsGroupBox.Controls.Add(this.PortLabel);
			this.ServerSettingsGroupBox.Controls.Add(this.LogNameTemplate);
			this.ServerSettingsGroupBox.Controls.Add(this.FileTemplateLabel);
			this.ServerSettingsGroupBox.Controls.Add(this.MaxFileSizeUnitLabel);
			this.ServerSettingsGroupBox.Controls.Add(this.MaxFileSizeNumericUpDown);
			this.ServerSettingsGroupBox.Controls.Add(this.MaxFileSizeLabel);
			this.ServerSettingsGroupBox.Controls.Add(this.MaxLogCountNumericUpDown);
			this.ServerSettingsGroupBox.Controls.Add(this.MaxLogCountLabel);
			this.ServerSettingsGroupBox.Controls.Add(this.BrowseLogButton);
			this.ServerSettingsGroupBox.Controls.Add(this.LogPathTextBox);
			this.ServerSettingsGroupBox.Controls.Add(this.LogPathLabel);
			this.ServerSettingsGroupBox.Controls.Add(this.DoLogCheckBox);
			this.ServerSettingsGroupBox.Location = new System.Drawing.Point(8, 115);
			this.ServerSettingsGroupBox.Name = "ServerSettingsGroupBox";
			this.ServerSettingsGroupBox.Size = new System.Drawing.Size(464, 173);
			this.ServerSettingsGroupBox.TabIndex = 1;
			this.ServerSettingsGroupBox.TabStop = false;
			this.ServerSettingsGroupBox.Text = "Сервер";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 150);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(331, 13);
			this.label3.TabIndex = 13;
			this.label3.Text = "!! Изменения вступят в силу после переподключения к серверу";
			// 
			// PortLabel
			// 
			this.PortLabel.AutoSize = true;
			this.PortLabel.Location = new System.Drawing.Point(195, 22);
			this.PortLabel.Name = "PortLabel";
			this.PortLabel.Size = new System.Drawing.Size(105, 13);
			this.PortLabel.TabIndex = 0;
			this.PortLabel.Text = "Порт подключения:";
			this.PortLabel.Visible = false;
			// 
			// FileTemplateLabel
			// 
			this.FileTemplateLabel.AutoSize = true;
			this.FileTemplateLabel.Location = new System.Drawing.Point(6, 122);
			this.FileTemplateLabel.Name = "FileTemplateLabel";
			this.FileTemplateLabel.Size = new System.Drawing.Size(119, 13);
			this.FileTemplateLabel.TabIndex = 11;
			this.FileTemplateLabel.Text = "Шаблон имени файла:";
			// 
			// MaxFileSizeUnitLabel
			// 
			this.MaxFileSizeUnitLabel.AutoSize = true;
			this.MaxFileSizeUnitLabel.Location = new System.Drawing.Point(303, 100);
			this.MaxFileSizeUnitLabel.Name = "MaxFileSizeUnitLabel";
			this.MaxFileSizeUnitLabel.Size = new System.Drawing.Size(20, 13);
			this.MaxFileSizeUnitLabel.TabIndex = 10;
			this.MaxFileSizeUnitLabel.Text = "Кб";
			// 
			// MaxFileSizeLabel
			// 
			this.MaxFileSizeLabel.AutoSize = true;
			this.MaxFileSizeLabel.Location = new System.Drawing.Point(6, 95);
			this.MaxFileSizeLabel.Name = "MaxFileSizeLabel";
			this.MaxFileSizeLabel.Size = new System.Drawing.Size(165, 13);
			this.MaxFileSizeLabel.TabIndex = 8;
			this.MaxFileSizeLabel.Text = "Максимальный размер файла:";
			// 
			// MaxLogCountLabel
			// 
			this.MaxLogCountLabel.AutoSize = true;
			this.MaxLogCountLabel.Location = new System.Drawing.Point(6, 69);
			this.MaxLogCountLabel.Name = "MaxLogCountLabel";
			this.MaxLogCountLabel.Size = new System.Drawing.Size(160, 13);
			this.MaxLogCountLabel.TabIndex = 6;
			this.MaxLogCountLabel.Text = "Максимальное число файлов:";
			// 
			// BrowseLogButton
			// 
			this.BrowseLogButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BrowseLogButton.Location = new System.Drawing.Point(433, 41);
			this.BrowseLogButton.Name = "BrowseLogButton";
			this.BrowseLogButton.Size = new System.Drawing.Size(25, 20);
			this.BrowseLogButton.TabIndex = 5;
			this.BrowseLogButton.Text = "...";
			this.BrowseLogButton.UseVisualStyleBackColor = true;
			this.BrowseLogButton.Click += new System.EventHandler(this.BrowseButton_Click);
			// 
			// LogPathLabel
			// 
			this.LogPathLabel.AutoSize = true;
			this.LogPathLabel.Location = new System.Drawing.Point(6, 44);
			this.LogPathLabel.Name = "LogPathLabel";
			this.LogPathLabel.Size = new System.Drawing.Size(138, 13);
			this.LogPathLabel.TabIndex = 3;
			this.LogPathLabel.Text = "Путь к файлам журналов:";
			// 
			// OKBtn
			// 
			this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OKBtn.Location = new System.Drawing.Point(867, 304);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 2;
			this.OKBtn.Text = "Закрыть";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.BeginNameReport);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.BrowseReportButton);
			this.groupBox1.Controls.Add(this.ReportPathTextBox);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Location = new System.Drawing.Point(478, 124);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(464, 99);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Журналы, Отчеты ";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(2, 47);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(119, 13);
			this.label2.TabIndex = 11;
			this.label2.Text = "Шаблон имени файла:";
			// 
			// BrowseReportButton
			// 
			this.BrowseReportButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BrowseReportButton.Location = new System.Drawing.Point(429, 17);
			this.BrowseReportButton.Name = "BrowseReportButton";
			this.BrowseReportButton.Size = new System.Drawing.Size(25, 20);
			this.BrowseReportButton.TabIndex = 5;
			this.BrowseReportButton.Text = "...";
			this.BrowseReportButton.UseVisualStyleBackColor = true;
			this.BrowseReportButton.Click += new System.EventHandler(this.BrowseButton_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(2, 20);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(89, 13);
			this.label6.TabIndex = 3;
			this.label6.Text = "Путь к файлам :";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.DoUserLogCheckBox);
			this.groupBox2.Controls.Add(this.BrowseUserLogButton);
			this.groupBox2.Controls.Add(this.UserLogPathLabel);
			this.groupBox2.Controls.Add(this.UserLogPathTextBox);
			this.groupBox2.Location = new System.Drawing.Point(8, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(464, 97);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Лог приложения";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 69);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(378, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "!! Не рекомендуется изменять каалог при  произведенном подключении";
			this.label1.Visible = false;
			// 
			// ConfigPathTextBox
			// 
			this.ConfigPathTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", settings, "ConfigPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ConfigPathTextBox.Location = new System.Drawing.Point(177, 19);
			this.ConfigPathTextBox.Name = "ConfigPathTextBox";
			this.ConfigPathTextBox.Size = new System.Drawing.Size(250, 20);
			this.ConfigPathTextBox.TabIndex = 1;
			this.ConfigPathTextBox.Text = PelreVik.Properties.Settings.Default.ConfigPath;
			// 
			// EncryptConfigFilesCheckBox
			// 
			this.EncryptConfigFilesCheckBox.AutoSize = true;
			this.EncryptConfigFilesCheckBox.Checked = PelreVik.Properties.Settings.Default.EncryptConfig;
			this.EncryptConfigFilesCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", settings2, "EncryptConfig", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.EncryptConfigFilesCheckBox.Enabled = false;
			this.EncryptConfigFilesCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.EncryptConfigFilesCheckBox.Location = new System.Drawing.Point(6, 45);
			this.EncryptConfigFilesCheckBox.Name = "EncryptConfigFilesCheckBox";
			this.EncryptConfigFilesCheckBox.Size = new System.Drawing.Size(264, 17);
			this.EncryptConfigFilesCheckBox.TabIndex = 3;
			this.EncryptConfigFilesCheckBox.Text = "Шифровать содержимое файлов конфигурации";
			this.EncryptConfigFilesCheckBox.UseVisualStyleBackColor = true;
			// 
			// PortComboBox
			// 
			this.PortComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", settings3, "ConnectionPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.PortComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PortComboBox.FormattingEnabled = true;
			this.PortComboBox.Location = new System.Drawing.Point(306, 18);
			this.PortComboBox.Name = "PortComboBox";
			this.PortComboBox.Size = new System.Drawing.Size(121, 21);
			this.PortComboBox.TabIndex = 1;
			this.PortComboBox.Text = PelreVik.Properties.Settings.Default.ConnectionPort;
			this.PortComboBox.Visible = false;
			// 
			// LogNameTemplate
			// 
			this.LogNameTemplate.DataBindings.Add(new System.Windows.Forms.Binding("Text", PelreVik.Properties.Settings.Default, "LogNameTemplate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.LogNameTemplate.Location = new System.Drawing.Point(177, 119);
			this.LogNameTemplate.Name = "LogNameTemplate";
			this.LogNameTemplate.Size = new System.Drawing.Size(120, 20);
			this.LogNameTemplate.TabIndex = 12;
			this.LogNameTemplate.Text = PelreVik.Properties.Settings.Default.LogNameTemplate;
			// 
			// MaxFileSizeNumericUpDown
			// 
			this.MaxFileSizeNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", PelreVik.Properties.Settings.Default, "LogFileSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.MaxFileSizeNumericUpDown.Location = new System.Drawing.Point(177, 93);
			this.MaxFileSizeNumericUpDown.Maximum = new decimal(new int[] {
            1048576,
            0,
            0,
            0});
			this.MaxFileSizeNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.MaxFileSizeNumericUpDown.Name = "MaxFileSizeNumericUpDown";
			this.MaxFileSizeNumericUpDown.Size = new System.Drawing.Size(120, 20);
			this.MaxFileSizeNumericUpDown.TabIndex = 9;
			this.MaxFileSizeNumericUpDown.Value = PelreVik.Properties.Settings.Default.LogFileSize;
			// 
			// MaxLogCountNumericUpDown
			// 
			this.MaxLogCountNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", PelreVik.Properties.Settings.Default, "LogFilesCount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.MaxLogCountNumericUpDown.Location = new System.Drawing.Point(177, 67);
			this.MaxLogCountNumericUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.MaxLogCountNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.MaxLogCountNumericUpDown.Name = "MaxLogCountNumericUpDown";
			this.MaxLogCountNumericUpDown.Size = new System.Drawing.Size(120, 20);
			this.MaxLogCountNumericUpDown.TabIndex = 7;
			this.MaxLogCountNumericUpDown.Value = PelreVik.Properties.Settings.Default.LogFilesCount;
			// 
			// LogPathTextBox
			// 
			this.LogPathTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", settings, "LogPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.LogPathTextBox.Location = new System.Drawing.Point(177, 41);
			this.LogPathTextBox.Name = "LogPathTextBox";
			this.LogPathTextBox.Size = new System.Drawing.Size(250, 20);
			this.LogPathTextBox.TabIndex = 4;
			this.LogPathTextBox.Text = PelreVik.Properties.Settings.Default.LogPath;
			// 
			// DoLogCheckBox
			// 
			this.DoLogCheckBox.AutoSize = true;
			this.DoLogCheckBox.Checked = PelreVik.Properties.Settings.Default.DoLog;
			this.DoLogCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", settings2, "DoLog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DoLogCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.DoLogCheckBox.Location = new System.Drawing.Point(6, 18);
			this.DoLogCheckBox.Name = "DoLogCheckBox";
			this.DoLogCheckBox.Size = new System.Drawing.Size(101, 17);
			this.DoLogCheckBox.TabIndex = 2;
			this.DoLogCheckBox.Text = "Вести журналы";
			this.DoLogCheckBox.UseVisualStyleBackColor = true;
			this.DoLogCheckBox.CheckedChanged += new System.EventHandler(this.DoLogCheckBox_CheckedChanged);
			// 
			// BeginNameReport
			// 
			this.BeginNameReport.DataBindings.Add(new System.Windows.Forms.Binding("Text", PelreVik.Properties.Settings.Default, "BeginNameReport", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.BeginNameReport.Location = new System.Drawing.Point(173, 47);
			this.BeginNameReport.Name = "BeginNameReport";
			this.BeginNameReport.Size = new System.Drawing.Size(120, 20);
			this.BeginNameReport.TabIndex = 12;
			this.BeginNameReport.Text = PelreVik.Properties.Settings.Default.BeginNameReport;
			// 
			// ReportPathTextBox
			// 
			this.ReportPathTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", PelreVik.Properties.Settings.Default, "ReportPathTextBox", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.ReportPathTextBox.Location = new System.Drawing.Point(173, 17);
			this.ReportPathTextBox.Name = "ReportPathTextBox";
			this.ReportPathTextBox.Size = new System.Drawing.Size(250, 20);
			this.ReportPathTextBox.TabIndex = 4;
			this.ReportPathTextBox.Text = PelreVik.Properties.Settings.Default.ReportPathTextBox;
			// 
			// DoUserLogCheckBox
			// 
			this.DoUserLogCheckBox.AutoSize = true;
			this.DoUserLogCheckBox.Checked = PelreVik.Properties.Settings.Default.DoUserLog;
			this.DoUserLogCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DoUserLogCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", settings3, "DoUserLog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DoUserLogCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.DoUserLogCheckBox.Location = new System.Drawing.Point(6, 21);
			this.DoUserLogCheckBox.Name = "DoUserLogCheckBox";
			this.DoUserLogCheckBox.Size = new System.Drawing.Size(237, 17);
			this.DoUserLogCheckBox.TabIndex = 4;
			this.DoUserLogCheckBox.Text = "Протоколировать действия пользователя";
			this.DoUserLogCheckBox.UseVisualStyleBackColor = true;
			this.DoUserLogCheckBox.CheckedChanged += new System.EventHandler(this.DoUserLogCheckBox_CheckedChanged);
			// 
			// UserLogPathTextBox
			// 
			this.UserLogPathTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", settings, "UserLogPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.UserLogPathTextBox.Location = new System.Drawing.Point(177, 41);
			this.UserLogPathTextBox.Name = "UserLogPathTextBox";
			this.UserLogPathTextBox.Size = new System.Drawing.Size(250, 20);
			this.UserLogPathTextBox.TabIndex = 6;
			this.UserLogPathTextBox.Text = PelreVik.Properties.Settings.Default.UserLogPath;
			this.UserLogPathTextBox.TextChanged += new System.EventHandler(this.UserLogPathTextBox_TextChanged);
			// 
			// AutoPathSAve
			// 
			this.AutoPathSAve.Checked = PelreVik.Properties.Settings.Default.AutoSaveSelectedPath;
			this.AutoPathSAve.CheckState = System.Windows.Forms.CheckState.Checked;
			this.AutoPathSAve.DataBindings.Add(new System.Windows.Forms.Binding("Checked", settings, "AutoSaveSelectedPath", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.AutoPathSAve.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.AutoPathSAve.Location = new System.Drawing.Point(478, 224);
			this.AutoPathSAve.Name = "AutoPathSAve";
			this.AutoPathSAve.Size = new System.Drawing.Size(445, 41);
			this.AutoPathSAve.TabIndex = 9;
			this.AutoPathSAve.Text = "Автоматически изменять путь к файлам конфигурации или к файлам отчетов  при выборе " +
    "каталога пользователем";
			this.AutoPathSAve.UseVisualStyleBackColor = true;
			this.AutoPathSAve.CheckedChanged += new System.EventHandler(this.AutoPathSAve_CheckedChanged);
			// 
			// SettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(954, 339);
			this.Controls.Add(this.AutoPathSAve);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.ServerSettingsGroupBox);
			this.Controls.Add(this.CommonSettingsGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Настройки";
			this.CommonSettingsGroupBox.ResumeLayout(false);
			this.CommonSettingsGroupBox.PerformLayout();
			this.ServerSettingsGroupBox.ResumeLayout(false);
			this.ServerSettingsGroupBox.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MaxFileSizeNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxLogCountNumericUpDown)).EndInit();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.CheckBox EncryptConfigFilesCheckBox;
		private CynoVio.EditTextKodeByte ConfigPathTextBox;
		private System.Windows.Forms.Button BrowseConfigButton;
		private System.Windows.Forms.Label ConfigPathLabel;
		private System.Windows.Forms.GroupBox CommonSettingsGroupBox;
		private System.Windows.Forms.GroupBox ServerSettingsGroupBox;
		private System.Windows.Forms.CheckBox DoLogCheckBox;
		private CynoVio.EditTextKodeByte LogPathTextBox;
		private System.Windows.Forms.Label LogPathLabel;
		private System.Windows.Forms.Button BrowseLogButton;
		private System.Windows.Forms.NumericUpDown MaxLogCountNumericUpDown;
		private System.Windows.Forms.Label MaxLogCountLabel;
		private System.Windows.Forms.Label MaxFileSizeUnitLabel;
		private System.Windows.Forms.NumericUpDown MaxFileSizeNumericUpDown;
		private System.Windows.Forms.Label MaxFileSizeLabel;
		private CynoVio.EditTextKodeByte LogNameTemplate;
		private System.Windows.Forms.Label FileTemplateLabel;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.ComboBox PortComboBox;
		private System.Windows.Forms.Label PortLabel;
		private System.Windows.Forms.Button BrowseUserLogButton;
        private CynoVio.EditTextKodeByte UserLogPathTextBox;
        private System.Windows.Forms.Label UserLogPathLabel;
        private System.Windows.Forms.CheckBox DoUserLogCheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private CynoVio.EditTextKodeByte BeginNameReport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button BrowseReportButton;
        private CynoVio.EditTextKodeByte ReportPathTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox AutoPathSAve;
		private System.Windows.Forms.Label label1;
	}
}
