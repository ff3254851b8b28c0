namespace PelreVik.Ver2_0 {
	partial class AMOutputForm {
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
			this.AddressLabel = new System.Windows.Forms.Label();
			this.AddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.DescriptionTextBox = new System.Windows.Forms.TextBox();
			this.OutputsDataGridView = new System.Windows.Forms.DataGridView();
			this.ApIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ApActivationCColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.ApDeactivationCColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.ApActivationMColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.ApDeactivationMColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.ApDelayColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ApDurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ApFlagKColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.ApZoneKColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ApZoneAColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ApTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.TopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OutputsDataGridView)).BeginInit();
			this.BottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// TopPanel
			// 
			this.TopPanel.Controls.Add(this.DescriptionTextBox);
			this.TopPanel.Controls.Add(this.DescriptionLabel);
			this.TopPanel.Controls.Add(this.AddressNumericUpDown);
			this.TopPanel.Controls.Add(this.AddressLabel);
			this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopPanel.Location = new System.Drawing.Point(0, 0);
			this.TopPanel.Name = "TopPanel";
			this.TopPanel.Size = new System.Drawing.Size(984, 36);
			this.TopPanel.TabIndex = 0;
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
			// AddressNumericUpDown
			// 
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
			// DescriptionLabel
			// 
			this.DescriptionLabel.AutoSize = true;
			this.DescriptionLabel.Location = new System.Drawing.Point(126, 11);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(57, 13);
			this.DescriptionLabel.TabIndex = 2;
			this.DescriptionLabel.Text = "Описание";
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.Location = new System.Drawing.Point(189, 8);
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Size = new System.Drawing.Size(400, 20);
			this.DescriptionTextBox.TabIndex = 3;
			this.DescriptionTextBox.TextChanged += new System.EventHandler(this.DescriptionTextBox_TextChanged);
			// 
			// OutputsDataGridView
			// 
			this.OutputsDataGridView.AllowUserToAddRows = false;
			this.OutputsDataGridView.AllowUserToDeleteRows = false;
			this.OutputsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.OutputsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ApIDColumn,
            this.ApActivationCColumn,
            this.ApDeactivationCColumn,
            this.ApActivationMColumn,
            this.ApDeactivationMColumn,
            this.ApDelayColumn,
            this.ApDurationColumn,
            this.ApFlagKColumn,
            this.ApZoneKColumn,
            this.ApZoneAColumn,
            this.ApTextColumn});
			this.OutputsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OutputsDataGridView.Location = new System.Drawing.Point(0, 36);
			this.OutputsDataGridView.Name = "OutputsDataGridView";
			this.OutputsDataGridView.RowHeadersVisible = false;
			this.OutputsDataGridView.Size = new System.Drawing.Size(984, 290);
			this.OutputsDataGridView.TabIndex = 1;
			this.OutputsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OutputsDataGridView_CellValueChanged);
			this.OutputsDataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.OutputsDataGridView_ColumnWidthChanged);
			this.OutputsDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.OutputsDataGridView_CurrentCellDirtyStateChanged);
			// 
			// ApIDColumn
			// 
			this.ApIDColumn.HeaderText = "№";
			this.ApIDColumn.Name = "ApIDColumn";
			this.ApIDColumn.ReadOnly = true;
			this.ApIDColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ApActivationCColumn
			// 
			this.ApActivationCColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.ApActivationCColumn.HeaderText = "Включение";
			this.ApActivationCColumn.Name = "ApActivationCColumn";
			this.ApActivationCColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ApDeactivationCColumn
			// 
			this.ApDeactivationCColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.ApDeactivationCColumn.HeaderText = "Выключение";
			this.ApDeactivationCColumn.Name = "ApDeactivationCColumn";
			this.ApDeactivationCColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ApActivationMColumn
			// 
			this.ApActivationMColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.ApActivationMColumn.HeaderText = "Сообщение при включении";
			this.ApActivationMColumn.Name = "ApActivationMColumn";
			this.ApActivationMColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ApDeactivationMColumn
			// 
			this.ApDeactivationMColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.ApDeactivationMColumn.HeaderText = "Сообщение при выключении";
			this.ApDeactivationMColumn.Name = "ApDeactivationMColumn";
			this.ApDeactivationMColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ApDelayColumn
			// 
			this.ApDelayColumn.HeaderText = "Задержка, с";
			this.ApDelayColumn.MaxInputLength = 5;
			this.ApDelayColumn.Name = "ApDelayColumn";
			this.ApDelayColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ApDurationColumn
			// 
			this.ApDurationColumn.HeaderText = "Длительность, с";
			this.ApDurationColumn.MaxInputLength = 5;
			this.ApDurationColumn.Name = "ApDurationColumn";
			this.ApDurationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ApFlagKColumn
			// 
			this.ApFlagKColumn.HeaderText = "Контроль";
			this.ApFlagKColumn.Name = "ApFlagKColumn";
			this.ApFlagKColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ApZoneKColumn
			// 
			this.ApZoneKColumn.HeaderText = "Зона контроля";
			this.ApZoneKColumn.MaxInputLength = 5;
			this.ApZoneKColumn.Name = "ApZoneKColumn";
			this.ApZoneKColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ApZoneAColumn
			// 
			this.ApZoneAColumn.HeaderText = "Зоны активации";
			this.ApZoneAColumn.Name = "ApZoneAColumn";
			this.ApZoneAColumn.ReadOnly = true;
			this.ApZoneAColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ApTextColumn
			// 
			this.ApTextColumn.HeaderText = "Текст";
			this.ApTextColumn.MaxInputLength = 20;
			this.ApTextColumn.Name = "ApTextColumn";
			this.ApTextColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// BottomPanel
			// 
			this.BottomPanel.Controls.Add(this.OKBtn);
			this.BottomPanel.Controls.Add(this.CancelBtn);
			this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.BottomPanel.Location = new System.Drawing.Point(0, 326);
			this.BottomPanel.Name = "BottomPanel";
			this.BottomPanel.Size = new System.Drawing.Size(984, 35);
			this.BottomPanel.TabIndex = 2;
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OKBtn.Location = new System.Drawing.Point(816, 6);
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
			this.CancelBtn.Location = new System.Drawing.Point(897, 6);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// AMOutputForm
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(984, 361);
			this.Controls.Add(this.OutputsDataGridView);
			this.Controls.Add(this.TopPanel);
			this.Controls.Add(this.BottomPanel);
			this.Name = "AMOutputForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Модуль выходов";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AMOutputForm_FormClosing);
			this.Shown += new System.EventHandler(this.AMOutputForm_Shown);
			this.TopPanel.ResumeLayout(false);
			this.TopPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OutputsDataGridView)).EndInit();
			this.BottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel TopPanel;
		private System.Windows.Forms.Label AddressLabel;
		private System.Windows.Forms.NumericUpDown AddressNumericUpDown;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.TextBox DescriptionTextBox;
		private System.Windows.Forms.DataGridView OutputsDataGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn ApIDColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn ApActivationCColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn ApDeactivationCColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn ApActivationMColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn ApDeactivationMColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ApDelayColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ApDurationColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ApFlagKColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ApZoneKColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ApZoneAColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ApTextColumn;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
	}
}
