namespace PelreVik {
	partial class RemoteTableFormN {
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
			this.TopPanel = new System.Windows.Forms.Panel();
			this.StickersBtn = new System.Windows.Forms.Button();
			this.ExtNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.ExtLabel = new System.Windows.Forms.Label();
			this.DescriptionTextBox = new System.Windows.Forms.TextBox();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.AddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.AddressLabel = new System.Windows.Forms.Label();
			this.PairsDataGridView = new System.Windows.Forms.DataGridView();
			this.PairNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PairTypeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.PairBaseColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.TopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ExtNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PairsDataGridView)).BeginInit();
			this.BottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// TopPanel
			// 
			this.TopPanel.Controls.Add(this.StickersBtn);
			this.TopPanel.Controls.Add(this.ExtNumericUpDown);
			this.TopPanel.Controls.Add(this.ExtLabel);
			this.TopPanel.Controls.Add(this.DescriptionTextBox);
			this.TopPanel.Controls.Add(this.DescriptionLabel);
			this.TopPanel.Controls.Add(this.AddressNumericUpDown);
			this.TopPanel.Controls.Add(this.AddressLabel);
			this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopPanel.Location = new System.Drawing.Point(0, 0);
			this.TopPanel.Name = "TopPanel";
			this.TopPanel.Size = new System.Drawing.Size(484, 64);
			this.TopPanel.TabIndex = 0;
			// 
			// StickersBtn
			// 
			this.StickersBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.StickersBtn.Location = new System.Drawing.Point(321, 34);
			this.StickersBtn.Name = "StickersBtn";
			this.StickersBtn.Size = new System.Drawing.Size(151, 23);
			this.StickersBtn.TabIndex = 6;
			this.StickersBtn.Text = "Печать наклеек...";
			this.StickersBtn.UseVisualStyleBackColor = true;
			this.StickersBtn.Click += new System.EventHandler(this.StickersBtn_Click);
			// 
			// ExtNumericUpDown
			// 
			this.ExtNumericUpDown.Location = new System.Drawing.Point(131, 36);
			this.ExtNumericUpDown.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
			this.ExtNumericUpDown.Name = "ExtNumericUpDown";
			this.ExtNumericUpDown.Size = new System.Drawing.Size(55, 20);
			this.ExtNumericUpDown.TabIndex = 5;
			this.ExtNumericUpDown.ValueChanged += new System.EventHandler(this.ExtNumericUpDown_ValueChanged);
			// 
			// ExtLabel
			// 
			this.ExtLabel.AutoSize = true;
			this.ExtLabel.Location = new System.Drawing.Point(9, 38);
			this.ExtLabel.Name = "ExtLabel";
			this.ExtLabel.Size = new System.Drawing.Size(116, 13);
			this.ExtLabel.TabIndex = 4;
			this.ExtLabel.Text = "Табло расширения";
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.Location = new System.Drawing.Point(189, 8);
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Size = new System.Drawing.Size(283, 20);
			this.DescriptionTextBox.TabIndex = 3;
			this.DescriptionTextBox.TextChanged += new System.EventHandler(this.DescriptionTextBox_TextChanged);
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.AutoSize = true;
			this.DescriptionLabel.Location = new System.Drawing.Point(126, 11);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(57, 13);
			this.DescriptionLabel.TabIndex = 2;
			this.DescriptionLabel.Text = "Описание";
			// 
			// AddressNumericUpDown
			// 
			this.AddressNumericUpDown.Enabled = false;
			this.AddressNumericUpDown.Location = new System.Drawing.Point(53, 9);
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
			this.AddressLabel.Location = new System.Drawing.Point(9, 11);
			this.AddressLabel.Name = "AddressLabel";
			this.AddressLabel.Size = new System.Drawing.Size(38, 13);
			this.AddressLabel.TabIndex = 0;
			this.AddressLabel.Text = "Адрес";
			// 
			// PairsDataGridView
			// 
			this.PairsDataGridView.AllowUserToAddRows = false;
			this.PairsDataGridView.AllowUserToDeleteRows = false;
			this.PairsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.PairsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PairNumberColumn,
            this.PairTypeColumn,
            this.PairBaseColumn});
			this.PairsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PairsDataGridView.Location = new System.Drawing.Point(0, 64);
			this.PairsDataGridView.Name = "PairsDataGridView";
			this.PairsDataGridView.RowHeadersVisible = false;
			this.PairsDataGridView.Size = new System.Drawing.Size(484, 362);
			this.PairsDataGridView.TabIndex = 1;
			this.PairsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.PairsDataGridView_CellValueChanged);
			this.PairsDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.PairsDataGridView_CurrentCellDirtyStateChanged);
			// 
			// PairNumberColumn
			// 
			this.PairNumberColumn.HeaderText = "Табло: лампа";
			this.PairNumberColumn.Name = "PairNumberColumn";
			this.PairNumberColumn.ReadOnly = true;
			this.PairNumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.PairNumberColumn.Width = 110;
			// 
			// PairTypeColumn
			// 
			this.PairTypeColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.PairTypeColumn.HeaderText = "Режим";
			this.PairTypeColumn.Name = "PairTypeColumn";
			this.PairTypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.PairTypeColumn.Width = 150;
			// 
			// PairBaseColumn
			// 
			this.PairBaseColumn.HeaderText = "Зона / направление";
			this.PairBaseColumn.MaxInputLength = 5;
			this.PairBaseColumn.Name = "PairBaseColumn";
			this.PairBaseColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.PairBaseColumn.Width = 150;
			// 
			// BottomPanel
			// 
			this.BottomPanel.Controls.Add(this.OKBtn);
			this.BottomPanel.Controls.Add(this.CancelBtn);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomPanel.Location = new System.Drawing.Point(0, 426);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(484, 35);
			this.BottomPanel.TabIndex = 2;
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OKBtn.Location = new System.Drawing.Point(316, 6);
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
			this.CancelBtn.Location = new System.Drawing.Point(397, 6);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// RemoteTableFormN
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(484, 461);
			this.Controls.Add(this.PairsDataGridView);
			this.Controls.Add(this.TopPanel);
			this.Controls.Add(this.BottomPanel);
			this.Name = "RemoteTableFormN";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Выносное табло";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RemoteTableFormN_FormClosing);
			this.Shown += new System.EventHandler(this.RemoteTableFormN_Shown);
			this.TopPanel.ResumeLayout(false);
			this.TopPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ExtNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PairsDataGridView)).EndInit();
			this.BottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel TopPanel;
		private System.Windows.Forms.Button StickersBtn;
		private System.Windows.Forms.NumericUpDown ExtNumericUpDown;
		private System.Windows.Forms.Label ExtLabel;
		private System.Windows.Forms.TextBox DescriptionTextBox;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.NumericUpDown AddressNumericUpDown;
		private System.Windows.Forms.Label AddressLabel;
		private System.Windows.Forms.DataGridView PairsDataGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn PairNumberColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn PairTypeColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn PairBaseColumn;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
	}
}
