namespace PelreVik {
	partial class UNITESTLCForm {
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
			this.CancelBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
			this.DescriptionTextBox = new CynoVio.EditTextKodeByte();
			this.label1 = new System.Windows.Forms.Label();
			this.LCGroupBox = new System.Windows.Forms.GroupBox();
			this.AddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.LCAdrLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).BeginInit();
			this.MainSplitContainer.Panel1.SuspendLayout();
			this.MainSplitContainer.SuspendLayout();
			this.LCGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CancelBtn.Location = new System.Drawing.Point(992, 587);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 4;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OKBtn.Location = new System.Drawing.Point(911, 587);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 3;
			this.OKBtn.Text = "ОК";
			this.OKBtn.UseVisualStyleBackColor = true;
			// 
			// MainSplitContainer
			// 
			this.MainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.MainSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MainSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.MainSplitContainer.Name = "MainSplitContainer";
			// 
			// MainSplitContainer.Panel1
			// 
			this.MainSplitContainer.Panel1.Controls.Add(this.DescriptionTextBox);
			this.MainSplitContainer.Panel1.Controls.Add(this.label1);
			this.MainSplitContainer.Panel1.Controls.Add(this.LCGroupBox);
			this.MainSplitContainer.Size = new System.Drawing.Size(1079, 580);
			this.MainSplitContainer.SplitterDistance = 227;
			this.MainSplitContainer.TabIndex = 5;
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.DescriptionTextBox.Location = new System.Drawing.Point(3, 67);
			this.DescriptionTextBox.MaxLength = 20;
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Size = new System.Drawing.Size(143, 23);
			this.DescriptionTextBox.TabIndex = 8;
			this.DescriptionTextBox.TextChanged += new System.EventHandler(this.DescriptionTextBox_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Описание (дополнительно)";
			// 
			// LCGroupBox
			// 
			this.LCGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.LCGroupBox.Controls.Add(this.AddressNumericUpDown);
			this.LCGroupBox.Controls.Add(this.LCAdrLabel);
			this.LCGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.LCGroupBox.Location = new System.Drawing.Point(3, 3);
			this.LCGroupBox.Name = "LCGroupBox";
			this.LCGroupBox.Size = new System.Drawing.Size(219, 45);
			this.LCGroupBox.TabIndex = 0;
			this.LCGroupBox.TabStop = false;
			this.LCGroupBox.Text = "Контроллер шлейфа";
			// 
			// AddressNumericUpDown
			// 
			this.AddressNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.AddressNumericUpDown.Location = new System.Drawing.Point(53, 19);
			this.AddressNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.AddressNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.AddressNumericUpDown.Name = "AddressNumericUpDown";
			this.AddressNumericUpDown.Size = new System.Drawing.Size(160, 20);
			this.AddressNumericUpDown.TabIndex = 1;
			this.AddressNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// LCAdrLabel
			// 
			this.LCAdrLabel.AutoSize = true;
			this.LCAdrLabel.Location = new System.Drawing.Point(6, 21);
			this.LCAdrLabel.Name = "LCAdrLabel";
			this.LCAdrLabel.Size = new System.Drawing.Size(41, 13);
			this.LCAdrLabel.TabIndex = 0;
			this.LCAdrLabel.Text = "Адрес:";
			// 
			// UNITESTLCForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1079, 622);
			this.Controls.Add(this.MainSplitContainer);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "UNITESTLCForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Контроллер шлейфа КШ-Ю: *";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UNITESTLCForm_FormClosing);
			this.Shown += new System.EventHandler(this.UNITESTLCForm_Shown);
			this.MainSplitContainer.Panel1.ResumeLayout(false);
			this.MainSplitContainer.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).EndInit();
			this.MainSplitContainer.ResumeLayout(false);
			this.LCGroupBox.ResumeLayout(false);
			this.LCGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.SplitContainer MainSplitContainer;
		private System.Windows.Forms.GroupBox LCGroupBox;
		private System.Windows.Forms.NumericUpDown AddressNumericUpDown;
		private System.Windows.Forms.Label LCAdrLabel;
		private CynoVio.EditTextKodeByte DescriptionTextBox;
		private System.Windows.Forms.Label label1;
	}
}
