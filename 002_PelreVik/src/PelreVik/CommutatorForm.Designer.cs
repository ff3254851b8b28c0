namespace PelreVik
{
    partial class CommutatorForm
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
            this.CommutatorAddressLabel = new System.Windows.Forms.Label();
            this.CommutatorAddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.IPLabel = new System.Windows.Forms.Label();
            this.ipAddressControl1 = new CynoVio.IPAddressControlOld();
            this.CommunityLabel = new System.Windows.Forms.Label();
            this.CommunityTextBox = new System.Windows.Forms.TextBox();
            this.IDDataGridView = new System.Windows.Forms.DataGridView();
            this.NumberIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IdParamColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SNMPIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventsGroupBox = new System.Windows.Forms.GroupBox();
            this.EventsDataGridView = new System.Windows.Forms.DataGridView();
            this.NumberEventColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.SNMPEventColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.CommutatorAddressNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDDataGridView)).BeginInit();
            this.EventsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EventsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // CommutatorAddressLabel
            // 
            this.CommutatorAddressLabel.AutoSize = true;
            this.CommutatorAddressLabel.Location = new System.Drawing.Point(12, 15);
            this.CommutatorAddressLabel.Name = "CommutatorAddressLabel";
            this.CommutatorAddressLabel.Size = new System.Drawing.Size(119, 13);
            this.CommutatorAddressLabel.TabIndex = 0;
            this.CommutatorAddressLabel.Text = "Адрес коммутатора";
            // 
            // CommutatorAddressNumericUpDown
            // 
            this.CommutatorAddressNumericUpDown.Location = new System.Drawing.Point(150, 12);
            this.CommutatorAddressNumericUpDown.Maximum = new decimal(new int[] {
            84,
            0,
            0,
            0});
            this.CommutatorAddressNumericUpDown.Minimum = new decimal(new int[] {
            65,
            0,
            0,
            0});
            this.CommutatorAddressNumericUpDown.Name = "CommutatorAddressNumericUpDown";
            this.CommutatorAddressNumericUpDown.ReadOnly = true;
            this.CommutatorAddressNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.CommutatorAddressNumericUpDown.TabIndex = 1;
            this.CommutatorAddressNumericUpDown.Value = new decimal(new int[] {
            65,
            0,
            0,
            0});
            // 
            // IPLabel
            // 
            this.IPLabel.AutoSize = true;
            this.IPLabel.Location = new System.Drawing.Point(12, 42);
            this.IPLabel.Name = "IPLabel";
            this.IPLabel.Size = new System.Drawing.Size(56, 13);
            this.IPLabel.TabIndex = 2;
            this.IPLabel.Text = "IP адрес";
            // 
            // ipAddressControl1
            // 
            this.ipAddressControl1.AllowInternalTab = false;
            this.ipAddressControl1.AutoHeight = true;
            this.ipAddressControl1.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressControl1.Location = new System.Drawing.Point(150, 39);
            this.ipAddressControl1.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddressControl1.Name = "ipAddressControl1";
            this.ipAddressControl1.ReadOnly = false;
            this.ipAddressControl1.Size = new System.Drawing.Size(130, 20);
            this.ipAddressControl1.TabIndex = 3;
            // 
            // CommunityLabel
            // 
            this.CommunityLabel.AutoSize = true;
            this.CommunityLabel.Location = new System.Drawing.Point(12, 69);
            this.CommunityLabel.Name = "CommunityLabel";
            this.CommunityLabel.Size = new System.Drawing.Size(63, 13);
            this.CommunityLabel.TabIndex = 4;
            this.CommunityLabel.Text = "Community";
            // 
            // CommunityTextBox
            // 
            this.CommunityTextBox.Location = new System.Drawing.Point(150, 66);
            this.CommunityTextBox.MaxLength = 10;
            this.CommunityTextBox.Name = "CommunityTextBox";
            this.CommunityTextBox.Size = new System.Drawing.Size(130, 20);
            this.CommunityTextBox.TabIndex = 5;
            // 
            // IDDataGridView
            // 
            this.IDDataGridView.AllowUserToAddRows = false;
            this.IDDataGridView.AllowUserToDeleteRows = false;
            this.IDDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.IDDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NumberIDColumn,
            this.IdParamColumn,
            this.SNMPIDColumn});
            this.IDDataGridView.Location = new System.Drawing.Point(12, 96);
            this.IDDataGridView.MultiSelect = false;
            this.IDDataGridView.Name = "IDDataGridView";
            this.IDDataGridView.RowHeadersVisible = false;
            this.IDDataGridView.Size = new System.Drawing.Size(560, 100);
            this.IDDataGridView.TabIndex = 6;
            this.IDDataGridView.SelectionChanged += new System.EventHandler(this.IDDataGridView_SelectionChanged);
            // 
            // NumberIDColumn
            // 
            this.NumberIDColumn.ReadOnly = true;
            this.NumberIDColumn.HeaderText = "№";
            this.NumberIDColumn.Name = "NumberIDColumn";
            this.NumberIDColumn.Width = 40;
            // 
            // IdParamColumn
            // 
            this.IdParamColumn.HeaderText = "Параметр";
            this.IdParamColumn.Name = "IdParamColumn";
            this.IdParamColumn.Width = 220;
            // 
            // SNMPIDColumn
            // 
            this.SNMPIDColumn.HeaderText = "Идентификатор SNMP (OID)";
            this.SNMPIDColumn.Name = "SNMPIDColumn";
            this.SNMPIDColumn.Width = 280;
            // 
            // EventsGroupBox
            // 
            this.EventsGroupBox.Controls.Add(this.EventsDataGridView);
            this.EventsGroupBox.Location = new System.Drawing.Point(12, 205);
            this.EventsGroupBox.Name = "EventsGroupBox";
            this.EventsGroupBox.Size = new System.Drawing.Size(560, 170);
            this.EventsGroupBox.TabIndex = 7;
            this.EventsGroupBox.TabStop = false;
            this.EventsGroupBox.Text = "События";
            // 
            // EventsDataGridView
            // 
            this.EventsDataGridView.AllowUserToAddRows = false;
            this.EventsDataGridView.AllowUserToDeleteRows = false;
            this.EventsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.EventsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NumberEventColumn,
            this.EventColumn,
            this.SNMPEventColumn});
            this.EventsDataGridView.Location = new System.Drawing.Point(6, 19);
            this.EventsDataGridView.MultiSelect = false;
            this.EventsDataGridView.Name = "EventsDataGridView";
            this.EventsDataGridView.RowHeadersVisible = false;
            this.EventsDataGridView.Size = new System.Drawing.Size(548, 145);
            this.EventsDataGridView.TabIndex = 0;
            // 
            // NumberEventColumn
            // 
            this.NumberEventColumn.ReadOnly = true;
            this.NumberEventColumn.HeaderText = "№";
            this.NumberEventColumn.Name = "NumberEventColumn";
            this.NumberEventColumn.Width = 40;
            // 
            // EventColumn
            // 
            this.EventColumn.HeaderText = "Событие";
            this.EventColumn.Name = "EventColumn";
            this.EventColumn.Width = 300;
            // 
            // SNMPEventColumn
            // 
            this.SNMPEventColumn.HeaderText = "Код события SNMP";
            this.SNMPEventColumn.Name = "SNMPEventColumn";
            this.SNMPEventColumn.Width = 180;
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(416, 385);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 8;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(497, 385);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 9;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // CommutatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(584, 420);
            this.Controls.Add(this.CommutatorAddressLabel);
            this.Controls.Add(this.CommutatorAddressNumericUpDown);
            this.Controls.Add(this.IPLabel);
            this.Controls.Add(this.ipAddressControl1);
            this.Controls.Add(this.CommunityLabel);
            this.Controls.Add(this.CommunityTextBox);
            this.Controls.Add(this.IDDataGridView);
            this.Controls.Add(this.EventsGroupBox);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommutatorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Коммутатор";
            this.Shown += new System.EventHandler(this.CommutatorForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.CommutatorAddressNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDDataGridView)).EndInit();
            this.EventsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EventsDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label CommutatorAddressLabel;
        private System.Windows.Forms.NumericUpDown CommutatorAddressNumericUpDown;
        private System.Windows.Forms.Label IPLabel;
        private CynoVio.IPAddressControlOld ipAddressControl1;
        private System.Windows.Forms.Label CommunityLabel;
        private System.Windows.Forms.TextBox CommunityTextBox;
        private System.Windows.Forms.DataGridView IDDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumberIDColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn IdParamColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SNMPIDColumn;
        private System.Windows.Forms.GroupBox EventsGroupBox;
        private System.Windows.Forms.DataGridView EventsDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumberEventColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn EventColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SNMPEventColumn;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
