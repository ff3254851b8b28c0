namespace PelreVik {
	partial class AMInputCDForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.CDGroupBox = new System.Windows.Forms.GroupBox();
			this.TypControlLabel = new System.Windows.Forms.Label();
			this.TypControlNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.NoticeLabel = new System.Windows.Forms.Label();
			this.NoticeNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.HourLabel = new System.Windows.Forms.Label();
			this.HourNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.MinuteLabel = new System.Windows.Forms.Label();
			this.MinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.CDGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TypControlNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NoticeNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HourNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MinuteNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// CDGroupBox
			// 
			this.CDGroupBox.Controls.Add(this.TypControlNumericUpDown);
			this.CDGroupBox.Controls.Add(this.TypControlLabel);
			this.CDGroupBox.Controls.Add(this.NoticeNumericUpDown);
			this.CDGroupBox.Controls.Add(this.NoticeLabel);
			this.CDGroupBox.Controls.Add(this.HourNumericUpDown);
			this.CDGroupBox.Controls.Add(this.HourLabel);
			this.CDGroupBox.Controls.Add(this.MinuteNumericUpDown);
			this.CDGroupBox.Controls.Add(this.MinuteLabel);
			this.CDGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.CDGroupBox.Location = new System.Drawing.Point(0, 0);
			this.CDGroupBox.Name = "CDGroupBox";
			this.CDGroupBox.Size = new System.Drawing.Size(984, 48);
			this.CDGroupBox.TabIndex = 3;
			this.CDGroupBox.TabStop = false;
			this.CDGroupBox.Text = "Параметры контроля";
			// 
			// TypControlLabel
			// 
			this.TypControlLabel.AutoSize = true;
			this.TypControlLabel.Location = new System.Drawing.Point(9, 21);
			this.TypControlLabel.Name = "TypControlLabel";
			this.TypControlLabel.TabIndex = 0;
			this.TypControlLabel.Text = "Тип контроля";
			// 
			// TypControlNumericUpDown
			// 
			this.TypControlNumericUpDown.Location = new System.Drawing.Point(90, 19);
			this.TypControlNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.TypControlNumericUpDown.Name = "TypControlNumericUpDown";
			this.TypControlNumericUpDown.Size = new System.Drawing.Size(55, 20);
			this.TypControlNumericUpDown.TabIndex = 1;
			this.TypControlNumericUpDown.ValueChanged += new System.EventHandler(this.CDParam_ValueChanged);
			// 
			// NoticeLabel
			// 
			this.NoticeLabel.AutoSize = true;
			this.NoticeLabel.Location = new System.Drawing.Point(160, 21);
			this.NoticeLabel.Name = "NoticeLabel";
			this.NoticeLabel.TabIndex = 2;
			this.NoticeLabel.Text = "Событие";
			// 
			// NoticeNumericUpDown
			// 
			this.NoticeNumericUpDown.Location = new System.Drawing.Point(220, 19);
			this.NoticeNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.NoticeNumericUpDown.Name = "NoticeNumericUpDown";
			this.NoticeNumericUpDown.Size = new System.Drawing.Size(55, 20);
			this.NoticeNumericUpDown.TabIndex = 3;
			this.NoticeNumericUpDown.ValueChanged += new System.EventHandler(this.CDParam_ValueChanged);
			// 
			// HourLabel
			// 
			this.HourLabel.AutoSize = true;
			this.HourLabel.Location = new System.Drawing.Point(290, 21);
			this.HourLabel.Name = "HourLabel";
			this.HourLabel.TabIndex = 4;
			this.HourLabel.Text = "Часы";
			// 
			// HourNumericUpDown
			// 
			this.HourNumericUpDown.Location = new System.Drawing.Point(330, 19);
			this.HourNumericUpDown.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
			this.HourNumericUpDown.Name = "HourNumericUpDown";
			this.HourNumericUpDown.Size = new System.Drawing.Size(55, 20);
			this.HourNumericUpDown.TabIndex = 5;
			this.HourNumericUpDown.ValueChanged += new System.EventHandler(this.CDParam_ValueChanged);
			// 
			// MinuteLabel
			// 
			this.MinuteLabel.AutoSize = true;
			this.MinuteLabel.Location = new System.Drawing.Point(400, 21);
			this.MinuteLabel.Name = "MinuteLabel";
			this.MinuteLabel.TabIndex = 6;
			this.MinuteLabel.Text = "Минуты";
			// 
			// MinuteNumericUpDown
			// 
			this.MinuteNumericUpDown.Location = new System.Drawing.Point(450, 19);
			this.MinuteNumericUpDown.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.MinuteNumericUpDown.Name = "MinuteNumericUpDown";
			this.MinuteNumericUpDown.Size = new System.Drawing.Size(55, 20);
			this.MinuteNumericUpDown.TabIndex = 7;
			this.MinuteNumericUpDown.ValueChanged += new System.EventHandler(this.CDParam_ValueChanged);
			// 
			// AMInputCDForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(984, 409);
			this.Controls.Add(this.CDGroupBox);
			this.Name = "AMInputCDForm";
			this.Text = "Модуль входов (сухие контакты)";
			this.CDGroupBox.ResumeLayout(false);
			this.CDGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TypControlNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NoticeNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HourNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MinuteNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox CDGroupBox;
		private System.Windows.Forms.Label TypControlLabel;
		private System.Windows.Forms.NumericUpDown TypControlNumericUpDown;
		private System.Windows.Forms.Label NoticeLabel;
		private System.Windows.Forms.NumericUpDown NoticeNumericUpDown;
		private System.Windows.Forms.Label HourLabel;
		private System.Windows.Forms.NumericUpDown HourNumericUpDown;
		private System.Windows.Forms.Label MinuteLabel;
		private System.Windows.Forms.NumericUpDown MinuteNumericUpDown;
	}
}
