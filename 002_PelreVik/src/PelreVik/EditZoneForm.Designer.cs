namespace PelreVik
{
    partial class EditZoneForm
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
            this.ZoneNumberLabel = new System.Windows.Forms.Label();
            this.ZoneNumberNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ZoneTextLabel = new System.Windows.Forms.Label();
            this.ZoneTextTextBox = new System.Windows.Forms.TextBox();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ZoneNumberNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // ZoneNumberLabel
            // 
            this.ZoneNumberLabel.AutoSize = true;
            this.ZoneNumberLabel.Location = new System.Drawing.Point(12, 15);
            this.ZoneNumberLabel.Name = "ZoneNumberLabel";
            this.ZoneNumberLabel.Size = new System.Drawing.Size(72, 13);
            this.ZoneNumberLabel.TabIndex = 0;
            this.ZoneNumberLabel.Text = "Номер зоны";
            // 
            // ZoneNumberNumericUpDown
            // 
            this.ZoneNumberNumericUpDown.Location = new System.Drawing.Point(100, 12);
            this.ZoneNumberNumericUpDown.Maximum = new decimal(new int[] {
            1022,
            0,
            0,
            0});
            this.ZoneNumberNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ZoneNumberNumericUpDown.Name = "ZoneNumberNumericUpDown";
            this.ZoneNumberNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.ZoneNumberNumericUpDown.TabIndex = 1;
            this.ZoneNumberNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ZoneTextLabel
            // 
            this.ZoneTextLabel.AutoSize = true;
            this.ZoneTextLabel.Location = new System.Drawing.Point(12, 45);
            this.ZoneTextLabel.Name = "ZoneTextLabel";
            this.ZoneTextLabel.Size = new System.Drawing.Size(57, 13);
            this.ZoneTextLabel.TabIndex = 2;
            this.ZoneTextLabel.Text = "Описание";
            // 
            // ZoneTextTextBox
            // 
            this.ZoneTextTextBox.Location = new System.Drawing.Point(100, 42);
            this.ZoneTextTextBox.MaxLength = 32;
            this.ZoneTextTextBox.Name = "ZoneTextTextBox";
            this.ZoneTextTextBox.Size = new System.Drawing.Size(260, 20);
            this.ZoneTextTextBox.TabIndex = 3;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(204, 78);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 4;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(285, 78);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // EditZoneForm
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(372, 113);
            this.Controls.Add(this.ZoneNumberLabel);
            this.Controls.Add(this.ZoneNumberNumericUpDown);
            this.Controls.Add(this.ZoneTextLabel);
            this.Controls.Add(this.ZoneTextTextBox);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditZoneForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Создание зоны";
            ((System.ComponentModel.ISupportInitialize)(this.ZoneNumberNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ZoneNumberLabel;
        private System.Windows.Forms.NumericUpDown ZoneNumberNumericUpDown;
        private System.Windows.Forms.Label ZoneTextLabel;
        private System.Windows.Forms.TextBox ZoneTextTextBox;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
