namespace PelreVik {
	partial class FireRouterForm {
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
			this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.DeviceTypeComboBox = new System.Windows.Forms.ComboBox();
			this.DeviceTypeLabel = new System.Windows.Forms.Label();
			this.DescriptionTextBox = new System.Windows.Forms.TextBox();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.AddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.AddressLabel = new System.Windows.Forms.Label();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).BeginInit();
			this.MainSplitContainer.Panel1.SuspendLayout();
			this.MainSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).BeginInit();
			this.BottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainSplitContainer
			// 
			this.MainSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.MainSplitContainer.Name = "MainSplitContainer";
			// 
			// MainSplitContainer.Panel1
			// 
			this.MainSplitContainer.Panel1.Controls.Add(this.DeviceTypeComboBox);
			this.MainSplitContainer.Panel1.Controls.Add(this.DeviceTypeLabel);
			this.MainSplitContainer.Panel1.Controls.Add(this.DescriptionTextBox);
			this.MainSplitContainer.Panel1.Controls.Add(this.DescriptionLabel);
			this.MainSplitContainer.Panel1.Controls.Add(this.AddressNumericUpDown);
			this.MainSplitContainer.Panel1.Controls.Add(this.AddressLabel);
			this.MainSplitContainer.Size = new System.Drawing.Size(1079, 580);
			this.MainSplitContainer.SplitterDistance = 227;
			this.MainSplitContainer.TabIndex = 0;
			// 
			// DeviceTypeComboBox
			// 
			this.DeviceTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DeviceTypeComboBox.FormattingEnabled = true;
			this.DeviceTypeComboBox.Location = new System.Drawing.Point(9, 124);
			this.DeviceTypeComboBox.Name = "DeviceTypeComboBox";
			this.DeviceTypeComboBox.Size = new System.Drawing.Size(207, 21);
			this.DeviceTypeComboBox.TabIndex = 5;
			this.DeviceTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.DeviceTypeComboBox_SelectedIndexChanged);
			// 
			// DeviceTypeLabel
			// 
			this.DeviceTypeLabel.AutoSize = true;
			this.DeviceTypeLabel.Location = new System.Drawing.Point(6, 106);
			this.DeviceTypeLabel.Name = "DeviceTypeLabel";
			this.DeviceTypeLabel.Size = new System.Drawing.Size(175, 13);
			this.DeviceTypeLabel.TabIndex = 4;
			this.DeviceTypeLabel.Text = "Добавляемое устройство";
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.Location = new System.Drawing.Point(9, 70);
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Size = new System.Drawing.Size(207, 20);
			this.DescriptionTextBox.TabIndex = 3;
			this.DescriptionTextBox.TextChanged += new System.EventHandler(this.DescriptionTextBox_TextChanged);
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.AutoSize = true;
			this.DescriptionLabel.Location = new System.Drawing.Point(6, 52);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(57, 13);
			this.DescriptionLabel.TabIndex = 2;
			this.DescriptionLabel.Text = "Описание";
			// 
			// AddressNumericUpDown
			// 
			this.AddressNumericUpDown.Location = new System.Drawing.Point(118, 16);
			this.AddressNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.AddressNumericUpDown.Name = "AddressNumericUpDown";
			this.AddressNumericUpDown.Size = new System.Drawing.Size(55, 20);
			this.AddressNumericUpDown.TabIndex = 1;
			// 
			// AddressLabel
			// 
			this.AddressLabel.AutoSize = true;
			this.AddressLabel.Location = new System.Drawing.Point(6, 18);
			this.AddressLabel.Name = "AddressLabel";
			this.AddressLabel.Size = new System.Drawing.Size(106, 13);
			this.AddressLabel.TabIndex = 0;
			this.AddressLabel.Text = "Адрес концентратора";
			// 
			// BottomPanel
			// 
			this.BottomPanel.Controls.Add(this.OKBtn);
			this.BottomPanel.Controls.Add(this.CancelBtn);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomPanel.Location = new System.Drawing.Point(0, 580);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(1079, 35);
			this.BottomPanel.TabIndex = 1;
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OKBtn.Location = new System.Drawing.Point(911, 6);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 0;
			this.OKBtn.Text = "ОК";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CancelBtn.Location = new System.Drawing.Point(992, 6);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// FireRouterForm
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(1079, 615);
			this.Controls.Add(this.MainSplitContainer);
			this.Controls.Add(this.BottomPanel);
			this.Name = "FireRouterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Концентратор";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FireRouterForm_FormClosing);
			this.Shown += new System.EventHandler(this.FireRouterForm_Shown);
			this.MainSplitContainer.Panel1.ResumeLayout(false);
			this.MainSplitContainer.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).EndInit();
			this.MainSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).EndInit();
			this.BottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.SplitContainer MainSplitContainer;
		private System.Windows.Forms.ComboBox DeviceTypeComboBox;
		private System.Windows.Forms.Label DeviceTypeLabel;
		private System.Windows.Forms.TextBox DescriptionTextBox;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.NumericUpDown AddressNumericUpDown;
		private System.Windows.Forms.Label AddressLabel;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
	}
}
