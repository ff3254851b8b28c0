namespace PelreVik {
	partial class AMInputForm {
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
			this.InputsDataGridView = new System.Windows.Forms.DataGridView();
			this.AvIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AvTypeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.AvSchemaColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.AvZoneColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AvThreshold1Column = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.AvThreshold2Column = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.AvNormColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.AvTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AvRecalcColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.AvOffPowerLenghtColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AvIgnoreTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AvFireResetFlagColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.BottomPanel = new System.Windows.Forms.Panel();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.TopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.InputsDataGridView)).BeginInit();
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
			// InputsDataGridView
			// 
			this.InputsDataGridView.AllowUserToAddRows = false;
			this.InputsDataGridView.AllowUserToDeleteRows = false;
			this.InputsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.InputsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AvIdColumn,
            this.AvTypeColumn,
            this.AvSchemaColumn,
            this.AvZoneColumn,
            this.AvThreshold1Column,
            this.AvThreshold2Column,
            this.AvNormColumn,
            this.AvTextColumn,
            this.AvRecalcColumn,
            this.AvOffPowerLenghtColumn,
            this.AvIgnoreTimeColumn,
            this.AvFireResetFlagColumn});
			this.InputsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.InputsDataGridView.Location = new System.Drawing.Point(0, 36);
			this.InputsDataGridView.Name = "InputsDataGridView";
			this.InputsDataGridView.RowHeadersVisible = false;
			this.InputsDataGridView.Size = new System.Drawing.Size(984, 290);
			this.InputsDataGridView.TabIndex = 1;
			this.InputsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.InputsDataGridView_CellValueChanged);
			this.InputsDataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.InputsDataGridView_ColumnWidthChanged);
			this.InputsDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.InputsDataGridView_CurrentCellDirtyStateChanged);
			// 
			// AvIdColumn
			// 
			this.AvIdColumn.HeaderText = "№";
			this.AvIdColumn.Name = "AvIdColumn";
			this.AvIdColumn.ReadOnly = true;
			this.AvIdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AvTypeColumn
			// 
			this.AvTypeColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.AvTypeColumn.HeaderText = "Вид входа";
			this.AvTypeColumn.Name = "AvTypeColumn";
			this.AvTypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AvSchemaColumn
			// 
			this.AvSchemaColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.AvSchemaColumn.HeaderText = "Схема";
			this.AvSchemaColumn.Name = "AvSchemaColumn";
			this.AvSchemaColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AvZoneColumn
			// 
			this.AvZoneColumn.HeaderText = "Зона";
			this.AvZoneColumn.MaxInputLength = 5;
			this.AvZoneColumn.Name = "AvZoneColumn";
			this.AvZoneColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AvThreshold1Column
			// 
			this.AvThreshold1Column.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.AvThreshold1Column.HeaderText = "Порог 1";
			this.AvThreshold1Column.Name = "AvThreshold1Column";
			this.AvThreshold1Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AvThreshold2Column
			// 
			this.AvThreshold2Column.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.AvThreshold2Column.HeaderText = "Порог 2";
			this.AvThreshold2Column.Name = "AvThreshold2Column";
			this.AvThreshold2Column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AvNormColumn
			// 
			this.AvNormColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.AvNormColumn.HeaderText = "Норма";
			this.AvNormColumn.Name = "AvNormColumn";
			this.AvNormColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AvTextColumn
			// 
			this.AvTextColumn.HeaderText = "Текст";
			this.AvTextColumn.MaxInputLength = 20;
			this.AvTextColumn.Name = "AvTextColumn";
			this.AvTextColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AvRecalcColumn
			// 
			this.AvRecalcColumn.HeaderText = "Перезапрос";
			this.AvRecalcColumn.Name = "AvRecalcColumn";
			this.AvRecalcColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AvOffPowerLenghtColumn
			// 
			this.AvOffPowerLenghtColumn.HeaderText = "Откл. питания";
			this.AvOffPowerLenghtColumn.MaxInputLength = 3;
			this.AvOffPowerLenghtColumn.Name = "AvOffPowerLenghtColumn";
			this.AvOffPowerLenghtColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AvIgnoreTimeColumn
			// 
			this.AvIgnoreTimeColumn.HeaderText = "Игнорирование";
			this.AvIgnoreTimeColumn.MaxInputLength = 3;
			this.AvIgnoreTimeColumn.Name = "AvIgnoreTimeColumn";
			this.AvIgnoreTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AvFireResetFlagColumn
			// 
			this.AvFireResetFlagColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
			this.AvFireResetFlagColumn.HeaderText = "Сброс пожаров";
			this.AvFireResetFlagColumn.Name = "AvFireResetFlagColumn";
			this.AvFireResetFlagColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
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
			// AMInputForm
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(984, 361);
			this.Controls.Add(this.InputsDataGridView);
			this.Controls.Add(this.TopPanel);
			this.Controls.Add(this.BottomPanel);
			this.Name = "AMInputForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Модуль входов";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AMInputForm_FormClosing);
			this.Shown += new System.EventHandler(this.AMInputForm_Shown);
			this.TopPanel.ResumeLayout(false);
			this.TopPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.AddressNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.InputsDataGridView)).EndInit();
			this.BottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel TopPanel;
		private System.Windows.Forms.Label AddressLabel;
		private System.Windows.Forms.NumericUpDown AddressNumericUpDown;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.TextBox DescriptionTextBox;
		private System.Windows.Forms.DataGridView InputsDataGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn AvIdColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn AvTypeColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn AvSchemaColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn AvZoneColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn AvThreshold1Column;
		private System.Windows.Forms.DataGridViewComboBoxColumn AvThreshold2Column;
		private System.Windows.Forms.DataGridViewComboBoxColumn AvNormColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn AvTextColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn AvRecalcColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn AvOffPowerLenghtColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn AvIgnoreTimeColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn AvFireResetFlagColumn;
		private System.Windows.Forms.Panel BottomPanel;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
	}
}
