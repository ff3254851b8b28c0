namespace PelreVik
{
	partial class UNITESTEditForm
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.HOCHIKIDeviceGroupBox = new System.Windows.Forms.GroupBox();
			this.paraIP101V = new System.Windows.Forms.ComboBox();
			this.DescriptionTextBox = new CynoVio.EditTextKodeByte();
			this.TypeComboBox = new System.Windows.Forms.ComboBox();
			this.paramIP101 = new System.Windows.Forms.Label();
			this.TypeLabel = new System.Windows.Forms.Label();
			this.AddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.AddressLabel = new System.Windows.Forms.Label();
			this.IOTabControl = new System.Windows.Forms.TabControl();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).BeginInit();
			this.MainSplitContainer.Panel1.SuspendLayout();
			this.MainSplitContainer.Panel2.SuspendLayout();
			this.MainSplitContainer.SuspendLayout();
			this.HOCHIKIDeviceGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// MainSplitContainer
			// 
			this.MainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.MainSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MainSplitContainer.IsSplitterFixed = true;
			this.MainSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.MainSplitContainer.Name = "MainSplitContainer";
			// 
			// MainSplitContainer.Panel1
			// 
			this.MainSplitContainer.Panel1.Controls.Add(this.HOCHIKIDeviceGroupBox);
			this.MainSplitContainer.Panel1MinSize = 136;
			// 
			// MainSplitContainer.Panel2
			// 
			this.MainSplitContainer.Panel2.Controls.Add(this.IOTabControl);
			this.MainSplitContainer.Size = new System.Drawing.Size(636, 241);
			this.MainSplitContainer.SplitterDistance = 204;
			this.MainSplitContainer.TabIndex = 0;
			// 
			// HOCHIKIDeviceGroupBox
			// 
			this.HOCHIKIDeviceGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.HOCHIKIDeviceGroupBox.Controls.Add(this.paraIP101V);
			this.HOCHIKIDeviceGroupBox.Controls.Add(this.DescriptionTextBox);
			this.HOCHIKIDeviceGroupBox.Controls.Add(this.TypeComboBox);
			this.HOCHIKIDeviceGroupBox.Controls.Add(this.paramIP101);
			this.HOCHIKIDeviceGroupBox.Controls.Add(this.TypeLabel);
			this.HOCHIKIDeviceGroupBox.Controls.Add(this.AddressNumericUpDown);
			this.HOCHIKIDeviceGroupBox.Controls.Add(this.AddressLabel);
			this.HOCHIKIDeviceGroupBox.Location = new System.Drawing.Point(3, 3);
			this.HOCHIKIDeviceGroupBox.Name = "HOCHIKIDeviceGroupBox";
			this.HOCHIKIDeviceGroupBox.Size = new System.Drawing.Size(196, 193);
			this.HOCHIKIDeviceGroupBox.TabIndex = 0;
			this.HOCHIKIDeviceGroupBox.TabStop = false;
			this.HOCHIKIDeviceGroupBox.Text = "АУ";
			// 
			// paraIP101V
			// 
			this.paraIP101V.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.paraIP101V.Enabled = false;
			this.paraIP101V.FormattingEnabled = true;
			this.paraIP101V.Location = new System.Drawing.Point(123, 72);
			this.paraIP101V.Name = "paraIP101V";
			this.paraIP101V.Size = new System.Drawing.Size(67, 21);
			this.paraIP101V.TabIndex = 8;
			this.paraIP101V.Visible = false;
			this.paraIP101V.SelectedValueChanged += new System.EventHandler(this.paraIP101V_SelectedValueChanged);
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.DescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DescriptionTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.DescriptionTextBox.Location = new System.Drawing.Point(3, 105);
			this.DescriptionTextBox.Multiline = true;
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.ReadOnly = true;
			this.DescriptionTextBox.Size = new System.Drawing.Size(184, 96);
			this.DescriptionTextBox.TabIndex = 4;
			this.DescriptionTextBox.Text = "Описание не задано";
			// 
			// TypeComboBox
			// 
			this.TypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TypeComboBox.FormattingEnabled = true;
			this.TypeComboBox.Location = new System.Drawing.Point(53, 45);
			this.TypeComboBox.Name = "TypeComboBox";
			this.TypeComboBox.Size = new System.Drawing.Size(137, 21);
			this.TypeComboBox.TabIndex = 3;
			this.TypeComboBox.SelectedValueChanged += new System.EventHandler(this.TypeComboBox_SelectedValueChanged);
			// 
			// paramIP101
			// 
			this.paramIP101.AutoSize = true;
			this.paramIP101.Location = new System.Drawing.Point(-2, 75);
			this.paramIP101.Name = "paramIP101";
			this.paramIP101.Size = new System.Drawing.Size(119, 13);
			this.paramIP101.TabIndex = 6;
			this.paramIP101.Text = "температурный класс";
			this.paramIP101.Visible = false;
			// 
			// TypeLabel
			// 
			this.TypeLabel.AutoSize = true;
			this.TypeLabel.Location = new System.Drawing.Point(8, 48);
			this.TypeLabel.Name = "TypeLabel";
			this.TypeLabel.Size = new System.Drawing.Size(29, 13);
			this.TypeLabel.TabIndex = 2;
			this.TypeLabel.Text = "Тип:";
			// 
			// AddressNumericUpDown
			// 
			this.AddressNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.AddressNumericUpDown.Location = new System.Drawing.Point(53, 19);
			this.AddressNumericUpDown.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
			this.AddressNumericUpDown.Name = "AddressNumericUpDown";
			this.AddressNumericUpDown.Size = new System.Drawing.Size(137, 20);
			this.AddressNumericUpDown.TabIndex = 1;
			// 
			// AddressLabel
			// 
			this.AddressLabel.AutoSize = true;
			this.AddressLabel.Location = new System.Drawing.Point(6, 21);
			this.AddressLabel.Name = "AddressLabel";
			this.AddressLabel.Size = new System.Drawing.Size(41, 13);
			this.AddressLabel.TabIndex = 0;
			this.AddressLabel.Text = "Адрес:";
			// 
			// IOTabControl
			// 
			this.IOTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.IOTabControl.Location = new System.Drawing.Point(0, 0);
			this.IOTabControl.Multiline = true;
			this.IOTabControl.Name = "IOTabControl";
			this.IOTabControl.SelectedIndex = 0;
			this.IOTabControl.Size = new System.Drawing.Size(426, 239);
			this.IOTabControl.TabIndex = 0;
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CancelBtn.Location = new System.Drawing.Point(549, 247);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OKBtn.Location = new System.Drawing.Point(468, 247);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 2;
			this.OKBtn.Text = "ОК";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// UNITESTEditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(636, 282);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.MainSplitContainer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "UNITESTEditForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Редактирование  АУ  № ";
			this.Load += new System.EventHandler(this.UNITESTEditForm_Load);
			this.Shown += new System.EventHandler(this.UNITESTEditForm_Shown);
			this.MainSplitContainer.Panel1.ResumeLayout(false);
			this.MainSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).EndInit();
			this.MainSplitContainer.ResumeLayout(false);
			this.HOCHIKIDeviceGroupBox.ResumeLayout(false);
			this.HOCHIKIDeviceGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.SplitContainer MainSplitContainer;
		private System.Windows.Forms.GroupBox HOCHIKIDeviceGroupBox;
		private System.Windows.Forms.NumericUpDown AddressNumericUpDown;
		private System.Windows.Forms.Label AddressLabel;
		private System.Windows.Forms.ComboBox TypeComboBox;
		private System.Windows.Forms.Label TypeLabel;
		private CynoVio.EditTextKodeByte DescriptionTextBox;
		private System.Windows.Forms.TabControl IOTabControl;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Label paramIP101;
		private System.Windows.Forms.ComboBox paraIP101V;
	}
}
