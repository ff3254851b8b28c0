namespace PelreVik
{
	partial class FEMStoryForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AddressGroupBox = new System.Windows.Forms.GroupBox();
			this.AddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.AdrLabel = new System.Windows.Forms.Label();
			this.HalfTabControl = new System.Windows.Forms.TabControl();
			this.Half1TabPage = new System.Windows.Forms.TabPage();
			this.Half2TabPage = new System.Windows.Forms.TabPage();
			this.TextLabel = new System.Windows.Forms.Label();
			this.TextTextBox = new CynoVio.EditTextKodeByte();
			this.ControlZoneLabel = new System.Windows.Forms.Label();
			this.ControlZoneComboBox = new System.Windows.Forms.ComboBox();
			this.FireDecisionGroupBox = new System.Windows.Forms.GroupBox();
			this.FD2in1RadioButton = new System.Windows.Forms.RadioButton();
			this.FD2in3RadioButton = new System.Windows.Forms.RadioButton();
			this.FD2inAnyRadioButton = new System.Windows.Forms.RadioButton();
			this.StartConfirmCheckBox = new System.Windows.Forms.CheckBox();
			this.StartConfirmTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.EqDurationLabel = new System.Windows.Forms.Label();
			this.EqDurationNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.StartDelayLabel = new System.Windows.Forms.Label();
			this.StartDelayNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.StartDurationLabel = new System.Windows.Forms.Label();
			this.StartDurationNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.LoopResetTimeLabel = new System.Windows.Forms.Label();
			this.LoopResetTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.LoopIgnoreTimeLabel = new System.Windows.Forms.Label();
			this.LoopIgnoreTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.CRelayLabel = new System.Windows.Forms.Label();
			this.CRelayComboBox = new System.Windows.Forms.ComboBox();
			this.LoopsGroupBox = new System.Windows.Forms.GroupBox();
			this.NetActivationButton = new System.Windows.Forms.Button();
			this.BlockButton = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.AddressGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.StartConfirmTimeNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EqDurationNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.StartDelayNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.StartDurationNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LoopResetTimeNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LoopIgnoreTimeNumericUpDown)).BeginInit();
			this.HalfTabControl.SuspendLayout();
			this.FireDecisionGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// AddressGroupBox
			// 
			this.AddressGroupBox.Controls.Add(this.AddressNumericUpDown);
			this.AddressGroupBox.Controls.Add(this.AdrLabel);
			this.AddressGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.AddressGroupBox.Location = new System.Drawing.Point(6, 6);
			this.AddressGroupBox.Name = "AddressGroupBox";
			this.AddressGroupBox.Size = new System.Drawing.Size(250, 45);
			this.AddressGroupBox.TabIndex = 0;
			this.AddressGroupBox.TabStop = false;
			this.AddressGroupBox.Text = "Этажный прибор БУП-ЭП";
			// 
			// AddressNumericUpDown
			// 
			this.AddressNumericUpDown.Location = new System.Drawing.Point(53, 19);
			this.AddressNumericUpDown.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
			this.AddressNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.AddressNumericUpDown.Name = "AddressNumericUpDown";
			this.AddressNumericUpDown.Size = new System.Drawing.Size(120, 20);
			this.AddressNumericUpDown.TabIndex = 1;
			this.AddressNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// AdrLabel
			// 
			this.AdrLabel.AutoSize = true;
			this.AdrLabel.Location = new System.Drawing.Point(6, 21);
			this.AdrLabel.Name = "AdrLabel";
			this.AdrLabel.Size = new System.Drawing.Size(41, 13);
			this.AdrLabel.TabIndex = 0;
			this.AdrLabel.Text = "Адрес:";
			// 
			// HalfTabControl
			// 
			this.HalfTabControl.Controls.Add(this.Half1TabPage);
			this.HalfTabControl.Controls.Add(this.Half2TabPage);
			this.HalfTabControl.Location = new System.Drawing.Point(6, 57);
			this.HalfTabControl.Name = "HalfTabControl";
			this.HalfTabControl.SelectedIndex = 0;
			this.HalfTabControl.Size = new System.Drawing.Size(730, 24);
			this.HalfTabControl.TabIndex = 1;
			this.HalfTabControl.SelectedIndexChanged += new System.EventHandler(this.HalfTabControl_SelectedIndexChanged);
			// 
			// Half1TabPage
			// 
			this.Half1TabPage.Location = new System.Drawing.Point(4, 22);
			this.Half1TabPage.Name = "Half1TabPage";
			this.Half1TabPage.Size = new System.Drawing.Size(722, 0);
			this.Half1TabPage.TabIndex = 0;
			this.Half1TabPage.Text = "Адрес 1";
			this.Half1TabPage.UseVisualStyleBackColor = true;
			// 
			// Half2TabPage
			// 
			this.Half2TabPage.Location = new System.Drawing.Point(4, 22);
			this.Half2TabPage.Name = "Half2TabPage";
			this.Half2TabPage.Size = new System.Drawing.Size(722, 0);
			this.Half2TabPage.TabIndex = 1;
			this.Half2TabPage.Text = "Адрес 2";
			this.Half2TabPage.UseVisualStyleBackColor = true;
			// 
			// TextLabel
			// 
			this.TextLabel.AutoSize = true;
			this.TextLabel.Location = new System.Drawing.Point(6, 93);
			this.TextLabel.Name = "TextLabel";
			this.TextLabel.TabIndex = 2;
			this.TextLabel.Text = "Текстовое описание:";
			// 
			// TextTextBox
			// 
			this.TextTextBox.Location = new System.Drawing.Point(200, 90);
			this.TextTextBox.MaxLength = 20;
			this.TextTextBox.Name = "TextTextBox";
			this.TextTextBox.Size = new System.Drawing.Size(160, 20);
			this.TextTextBox.TabIndex = 3;
			this.TextTextBox.TextChanged += new System.EventHandler(this.Param_Changed);
			// 
			// ControlZoneLabel
			// 
			this.ControlZoneLabel.AutoSize = true;
			this.ControlZoneLabel.Location = new System.Drawing.Point(6, 121);
			this.ControlZoneLabel.Name = "ControlZoneLabel";
			this.ControlZoneLabel.TabIndex = 4;
			this.ControlZoneLabel.Text = "Зона контроля:";
			// 
			// ControlZoneComboBox
			// 
			this.ControlZoneComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ControlZoneComboBox.FormattingEnabled = true;
			this.ControlZoneComboBox.Location = new System.Drawing.Point(200, 118);
			this.ControlZoneComboBox.Name = "ControlZoneComboBox";
			this.ControlZoneComboBox.Size = new System.Drawing.Size(160, 21);
			this.ControlZoneComboBox.TabIndex = 5;
			this.ControlZoneComboBox.SelectedIndexChanged += new System.EventHandler(this.Param_Changed);
			// 
			// FireDecisionGroupBox
			// 
			this.FireDecisionGroupBox.Controls.Add(this.FD2in1RadioButton);
			this.FireDecisionGroupBox.Controls.Add(this.FD2in3RadioButton);
			this.FireDecisionGroupBox.Controls.Add(this.FD2inAnyRadioButton);
			this.FireDecisionGroupBox.Location = new System.Drawing.Point(6, 148);
			this.FireDecisionGroupBox.Name = "FireDecisionGroupBox";
			this.FireDecisionGroupBox.Size = new System.Drawing.Size(354, 92);
			this.FireDecisionGroupBox.TabIndex = 6;
			this.FireDecisionGroupBox.TabStop = false;
			this.FireDecisionGroupBox.Text = "Решение о пожаре";
			// 
			// FD2in1RadioButton
			// 
			this.FD2in1RadioButton.AutoSize = true;
			this.FD2in1RadioButton.Location = new System.Drawing.Point(6, 19);
			this.FD2in1RadioButton.Name = "FD2in1RadioButton";
			this.FD2in1RadioButton.TabIndex = 0;
			this.FD2in1RadioButton.Text = "по двум датчикам в одном шлейфе";
			this.FD2in1RadioButton.CheckedChanged += new System.EventHandler(this.Param_Changed);
			// 
			// FD2in3RadioButton
			// 
			this.FD2in3RadioButton.AutoSize = true;
			this.FD2in3RadioButton.Location = new System.Drawing.Point(6, 42);
			this.FD2in3RadioButton.Name = "FD2in3RadioButton";
			this.FD2in3RadioButton.TabIndex = 1;
			this.FD2in3RadioButton.Text = "по двум датчикам в разных шлейфах";
			this.FD2in3RadioButton.CheckedChanged += new System.EventHandler(this.Param_Changed);
			// 
			// FD2inAnyRadioButton
			// 
			this.FD2inAnyRadioButton.AutoSize = true;
			this.FD2inAnyRadioButton.Location = new System.Drawing.Point(6, 65);
			this.FD2inAnyRadioButton.Name = "FD2inAnyRadioButton";
			this.FD2inAnyRadioButton.TabIndex = 2;
			this.FD2inAnyRadioButton.Text = "по двум датчикам в любых шлейфах";
			this.FD2inAnyRadioButton.CheckedChanged += new System.EventHandler(this.Param_Changed);
			// 
			// StartConfirmCheckBox
			// 
			this.StartConfirmCheckBox.AutoSize = true;
			this.StartConfirmCheckBox.Location = new System.Drawing.Point(6, 250);
			this.StartConfirmCheckBox.Name = "StartConfirmCheckBox";
			this.StartConfirmCheckBox.TabIndex = 7;
			this.StartConfirmCheckBox.Text = "Ожидать подтверждения пуска, с:";
			this.StartConfirmCheckBox.CheckedChanged += new System.EventHandler(this.Param_Changed);
			// 
			// StartConfirmTimeNumericUpDown
			// 
			this.StartConfirmTimeNumericUpDown.Location = new System.Drawing.Point(300, 249);
			this.StartConfirmTimeNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.StartConfirmTimeNumericUpDown.Name = "StartConfirmTimeNumericUpDown";
			this.StartConfirmTimeNumericUpDown.Size = new System.Drawing.Size(60, 20);
			this.StartConfirmTimeNumericUpDown.TabIndex = 8;
			this.StartConfirmTimeNumericUpDown.ValueChanged += new System.EventHandler(this.Param_Changed);
			// 
			// EqDurationLabel
			// 
			this.EqDurationLabel.AutoSize = true;
			this.EqDurationLabel.Location = new System.Drawing.Point(6, 281);
			this.EqDurationLabel.Name = "EqDurationLabel";
			this.EqDurationLabel.TabIndex = 9;
			this.EqDurationLabel.Text = "Длительность работы оборудования, с:";
			// 
			// EqDurationNumericUpDown
			// 
			this.EqDurationNumericUpDown.Location = new System.Drawing.Point(300, 279);
			this.EqDurationNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.EqDurationNumericUpDown.Name = "EqDurationNumericUpDown";
			this.EqDurationNumericUpDown.Size = new System.Drawing.Size(60, 20);
			this.EqDurationNumericUpDown.TabIndex = 10;
			this.EqDurationNumericUpDown.ValueChanged += new System.EventHandler(this.Param_Changed);
			// 
			// StartDelayLabel
			// 
			this.StartDelayLabel.AutoSize = true;
			this.StartDelayLabel.Location = new System.Drawing.Point(6, 309);
			this.StartDelayLabel.Name = "StartDelayLabel";
			this.StartDelayLabel.TabIndex = 11;
			this.StartDelayLabel.Text = "Задержка пуска, с:";
			// 
			// StartDelayNumericUpDown
			// 
			this.StartDelayNumericUpDown.Location = new System.Drawing.Point(300, 307);
			this.StartDelayNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.StartDelayNumericUpDown.Name = "StartDelayNumericUpDown";
			this.StartDelayNumericUpDown.Size = new System.Drawing.Size(60, 20);
			this.StartDelayNumericUpDown.TabIndex = 12;
			this.StartDelayNumericUpDown.ValueChanged += new System.EventHandler(this.Param_Changed);
			// 
			// StartDurationLabel
			// 
			this.StartDurationLabel.AutoSize = true;
			this.StartDurationLabel.Location = new System.Drawing.Point(6, 337);
			this.StartDurationLabel.Name = "StartDurationLabel";
			this.StartDurationLabel.TabIndex = 13;
			this.StartDurationLabel.Text = "Длительность пуска, с:";
			// 
			// StartDurationNumericUpDown
			// 
			this.StartDurationNumericUpDown.Location = new System.Drawing.Point(300, 335);
			this.StartDurationNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.StartDurationNumericUpDown.Name = "StartDurationNumericUpDown";
			this.StartDurationNumericUpDown.Size = new System.Drawing.Size(60, 20);
			this.StartDurationNumericUpDown.TabIndex = 14;
			this.StartDurationNumericUpDown.ValueChanged += new System.EventHandler(this.Param_Changed);
			// 
			// LoopResetTimeLabel
			// 
			this.LoopResetTimeLabel.AutoSize = true;
			this.LoopResetTimeLabel.Location = new System.Drawing.Point(6, 365);
			this.LoopResetTimeLabel.Name = "LoopResetTimeLabel";
			this.LoopResetTimeLabel.TabIndex = 15;
			this.LoopResetTimeLabel.Text = "Время сброса шлейфов, с:";
			// 
			// LoopResetTimeNumericUpDown
			// 
			this.LoopResetTimeNumericUpDown.Location = new System.Drawing.Point(300, 363);
			this.LoopResetTimeNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.LoopResetTimeNumericUpDown.Name = "LoopResetTimeNumericUpDown";
			this.LoopResetTimeNumericUpDown.Size = new System.Drawing.Size(60, 20);
			this.LoopResetTimeNumericUpDown.TabIndex = 16;
			this.LoopResetTimeNumericUpDown.ValueChanged += new System.EventHandler(this.Param_Changed);
			// 
			// LoopIgnoreTimeLabel
			// 
			this.LoopIgnoreTimeLabel.AutoSize = true;
			this.LoopIgnoreTimeLabel.Location = new System.Drawing.Point(6, 393);
			this.LoopIgnoreTimeLabel.Name = "LoopIgnoreTimeLabel";
			this.LoopIgnoreTimeLabel.TabIndex = 17;
			this.LoopIgnoreTimeLabel.Text = "Время игнорирования шлейфов, с:";
			// 
			// LoopIgnoreTimeNumericUpDown
			// 
			this.LoopIgnoreTimeNumericUpDown.Location = new System.Drawing.Point(300, 391);
			this.LoopIgnoreTimeNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.LoopIgnoreTimeNumericUpDown.Name = "LoopIgnoreTimeNumericUpDown";
			this.LoopIgnoreTimeNumericUpDown.Size = new System.Drawing.Size(60, 20);
			this.LoopIgnoreTimeNumericUpDown.TabIndex = 18;
			this.LoopIgnoreTimeNumericUpDown.ValueChanged += new System.EventHandler(this.Param_Changed);
			// 
			// CRelayLabel
			// 
			this.CRelayLabel.AutoSize = true;
			this.CRelayLabel.Location = new System.Drawing.Point(6, 421);
			this.CRelayLabel.Name = "CRelayLabel";
			this.CRelayLabel.TabIndex = 19;
			this.CRelayLabel.Text = "Условие контрольного реле:";
			// 
			// CRelayComboBox
			// 
			this.CRelayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CRelayComboBox.FormattingEnabled = true;
			this.CRelayComboBox.Location = new System.Drawing.Point(160, 418);
			this.CRelayComboBox.Name = "CRelayComboBox";
			this.CRelayComboBox.Size = new System.Drawing.Size(200, 21);
			this.CRelayComboBox.TabIndex = 20;
			this.CRelayComboBox.SelectionChangeCommitted += new System.EventHandler(this.Param_Changed);
			// 
			// LoopsGroupBox
			// 
			this.LoopsGroupBox.Location = new System.Drawing.Point(380, 90);
			this.LoopsGroupBox.Name = "LoopsGroupBox";
			this.LoopsGroupBox.Size = new System.Drawing.Size(356, 210);
			this.LoopsGroupBox.TabIndex = 21;
			this.LoopsGroupBox.TabStop = false;
			this.LoopsGroupBox.Text = "Шлейфы";
			// 
			// NetActivationButton
			// 
			this.NetActivationButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.NetActivationButton.Location = new System.Drawing.Point(380, 310);
			this.NetActivationButton.Name = "NetActivationButton";
			this.NetActivationButton.Size = new System.Drawing.Size(170, 23);
			this.NetActivationButton.TabIndex = 22;
			this.NetActivationButton.Text = "Зоны срабатывания";
			this.NetActivationButton.UseVisualStyleBackColor = true;
			this.NetActivationButton.Click += new System.EventHandler(this.ZonesButton_Click);
			// 
			// BlockButton
			// 
			this.BlockButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BlockButton.Location = new System.Drawing.Point(560, 310);
			this.BlockButton.Name = "BlockButton";
			this.BlockButton.Size = new System.Drawing.Size(170, 23);
			this.BlockButton.TabIndex = 23;
			this.BlockButton.Text = "Зоны блокировки";
			this.BlockButton.UseVisualStyleBackColor = true;
			this.BlockButton.Click += new System.EventHandler(this.ZonesButton_Click);
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OKBtn.Location = new System.Drawing.Point(580, 455);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 24;
			this.OKBtn.Text = "ОК";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CancelBtn.Location = new System.Drawing.Point(661, 455);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 25;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// FEMStoryForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(744, 490);
			this.Controls.Add(this.AddressGroupBox);
			this.Controls.Add(this.HalfTabControl);
			this.Controls.Add(this.TextLabel);
			this.Controls.Add(this.TextTextBox);
			this.Controls.Add(this.ControlZoneLabel);
			this.Controls.Add(this.ControlZoneComboBox);
			this.Controls.Add(this.FireDecisionGroupBox);
			this.Controls.Add(this.StartConfirmCheckBox);
			this.Controls.Add(this.StartConfirmTimeNumericUpDown);
			this.Controls.Add(this.EqDurationLabel);
			this.Controls.Add(this.EqDurationNumericUpDown);
			this.Controls.Add(this.StartDelayLabel);
			this.Controls.Add(this.StartDelayNumericUpDown);
			this.Controls.Add(this.StartDurationLabel);
			this.Controls.Add(this.StartDurationNumericUpDown);
			this.Controls.Add(this.LoopResetTimeLabel);
			this.Controls.Add(this.LoopResetTimeNumericUpDown);
			this.Controls.Add(this.LoopIgnoreTimeLabel);
			this.Controls.Add(this.LoopIgnoreTimeNumericUpDown);
			this.Controls.Add(this.CRelayLabel);
			this.Controls.Add(this.CRelayComboBox);
			this.Controls.Add(this.LoopsGroupBox);
			this.Controls.Add(this.NetActivationButton);
			this.Controls.Add(this.BlockButton);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FEMStoryForm";
			this.ShowInTaskbar = false;
			this.Text = "Этажный прибор БУП-ЭП: *";
			this.Shown += new System.EventHandler(this.FEMStoryForm_Shown);
			this.AddressGroupBox.ResumeLayout(false);
			this.AddressGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StartConfirmTimeNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EqDurationNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StartDelayNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.StartDurationNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LoopResetTimeNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LoopIgnoreTimeNumericUpDown)).EndInit();
			this.HalfTabControl.ResumeLayout(false);
			this.FireDecisionGroupBox.ResumeLayout(false);
			this.FireDecisionGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.GroupBox AddressGroupBox;
		private System.Windows.Forms.NumericUpDown AddressNumericUpDown;
		private System.Windows.Forms.Label AdrLabel;
		private System.Windows.Forms.TabControl HalfTabControl;
		private System.Windows.Forms.TabPage Half1TabPage;
		private System.Windows.Forms.TabPage Half2TabPage;
		private System.Windows.Forms.Label TextLabel;
		private CynoVio.EditTextKodeByte TextTextBox;
		private System.Windows.Forms.Label ControlZoneLabel;
		private System.Windows.Forms.ComboBox ControlZoneComboBox;
		private System.Windows.Forms.GroupBox FireDecisionGroupBox;
		private System.Windows.Forms.RadioButton FD2in1RadioButton;
		private System.Windows.Forms.RadioButton FD2in3RadioButton;
		private System.Windows.Forms.RadioButton FD2inAnyRadioButton;
		private System.Windows.Forms.CheckBox StartConfirmCheckBox;
		private System.Windows.Forms.NumericUpDown StartConfirmTimeNumericUpDown;
		private System.Windows.Forms.Label EqDurationLabel;
		private System.Windows.Forms.NumericUpDown EqDurationNumericUpDown;
		private System.Windows.Forms.Label StartDelayLabel;
		private System.Windows.Forms.NumericUpDown StartDelayNumericUpDown;
		private System.Windows.Forms.Label StartDurationLabel;
		private System.Windows.Forms.NumericUpDown StartDurationNumericUpDown;
		private System.Windows.Forms.Label LoopResetTimeLabel;
		private System.Windows.Forms.NumericUpDown LoopResetTimeNumericUpDown;
		private System.Windows.Forms.Label LoopIgnoreTimeLabel;
		private System.Windows.Forms.NumericUpDown LoopIgnoreTimeNumericUpDown;
		private System.Windows.Forms.Label CRelayLabel;
		private System.Windows.Forms.ComboBox CRelayComboBox;
		private System.Windows.Forms.GroupBox LoopsGroupBox;
		private System.Windows.Forms.Button NetActivationButton;
		private System.Windows.Forms.Button BlockButton;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
	}
}
