namespace PelreVik
{
    partial class FEMUserLoopSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FEMUserLoopSettingsForm));
            this.OpenCircuitLabel = new System.Windows.Forms.Label();
            this.Threshold1Label = new System.Windows.Forms.Label();
            this.OpenCircuitComboBox = new System.Windows.Forms.ComboBox();
            this.Threshold1ComboBox = new System.Windows.Forms.ComboBox();
            this.Threshold2ComboBox = new System.Windows.Forms.ComboBox();
            this.ShortCircuitComboBox = new System.Windows.Forms.ComboBox();
            this.Threshold2Label = new System.Windows.Forms.Label();
            this.ShortCircuitLabel = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // OpenCircuitLabel
            // 
            this.OpenCircuitLabel.AutoSize = true;
            this.OpenCircuitLabel.Location = new System.Drawing.Point(12, 51);
            this.OpenCircuitLabel.Name = "OpenCircuitLabel";
            this.OpenCircuitLabel.Size = new System.Drawing.Size(96, 13);
            this.OpenCircuitLabel.TabIndex = 0;
            this.OpenCircuitLabel.Text = "Переход в норму:";
            // 
            // Threshold1Label
            // 
            this.Threshold1Label.AutoSize = true;
            this.Threshold1Label.Location = new System.Drawing.Point(12, 78);
            this.Threshold1Label.Name = "Threshold1Label";
            this.Threshold1Label.Size = new System.Drawing.Size(137, 13);
            this.Threshold1Label.TabIndex = 1;
            this.Threshold1Label.Text = "Извещение при пороге 1:";
            // 
            // OpenCircuitComboBox
            // 
            this.OpenCircuitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OpenCircuitComboBox.FormattingEnabled = true;
            this.OpenCircuitComboBox.Location = new System.Drawing.Point(155, 48);
            this.OpenCircuitComboBox.MaxDropDownItems = 16;
            this.OpenCircuitComboBox.Name = "OpenCircuitComboBox";
            this.OpenCircuitComboBox.Size = new System.Drawing.Size(214, 21);
            this.OpenCircuitComboBox.TabIndex = 2;
            // 
            // Threshold1ComboBox
            // 
            this.Threshold1ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Threshold1ComboBox.FormattingEnabled = true;
            this.Threshold1ComboBox.Location = new System.Drawing.Point(155, 75);
            this.Threshold1ComboBox.MaxDropDownItems = 16;
            this.Threshold1ComboBox.Name = "Threshold1ComboBox";
            this.Threshold1ComboBox.Size = new System.Drawing.Size(214, 21);
            this.Threshold1ComboBox.TabIndex = 3;
            // 
            // Threshold2ComboBox
            // 
            this.Threshold2ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Threshold2ComboBox.FormattingEnabled = true;
            this.Threshold2ComboBox.Location = new System.Drawing.Point(155, 102);
            this.Threshold2ComboBox.MaxDropDownItems = 16;
            this.Threshold2ComboBox.Name = "Threshold2ComboBox";
            this.Threshold2ComboBox.Size = new System.Drawing.Size(214, 21);
            this.Threshold2ComboBox.TabIndex = 4;
            // 
            // ShortCircuitComboBox
            // 
            this.ShortCircuitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ShortCircuitComboBox.Enabled = false;
            this.ShortCircuitComboBox.FormattingEnabled = true;
            this.ShortCircuitComboBox.Location = new System.Drawing.Point(155, 129);
            this.ShortCircuitComboBox.MaxDropDownItems = 16;
            this.ShortCircuitComboBox.Name = "ShortCircuitComboBox";
            this.ShortCircuitComboBox.Size = new System.Drawing.Size(214, 21);
            this.ShortCircuitComboBox.TabIndex = 5;
            this.ShortCircuitComboBox.TabStop = false;
            this.ShortCircuitComboBox.Visible = false;
            // 
            // Threshold2Label
            // 
            this.Threshold2Label.AutoSize = true;
            this.Threshold2Label.Location = new System.Drawing.Point(12, 105);
            this.Threshold2Label.Name = "Threshold2Label";
            this.Threshold2Label.Size = new System.Drawing.Size(137, 13);
            this.Threshold2Label.TabIndex = 6;
            this.Threshold2Label.Text = "Извещение при пороге 2:";
            // 
            // ShortCircuitLabel
            // 
            this.ShortCircuitLabel.AutoSize = true;
            this.ShortCircuitLabel.Enabled = false;
            this.ShortCircuitLabel.Location = new System.Drawing.Point(12, 132);
            this.ShortCircuitLabel.Name = "ShortCircuitLabel";
            this.ShortCircuitLabel.Size = new System.Drawing.Size(107, 13);
            this.ShortCircuitLabel.TabIndex = 7;
            this.ShortCircuitLabel.Text = "Извещение при КЗ:";
            this.ShortCircuitLabel.Visible = false;
            // 
            // OKBtn
            // 
            this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OKBtn.Location = new System.Drawing.Point(213, 156);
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
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelBtn.Location = new System.Drawing.Point(294, 156);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 9;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(201, 12);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(118, 17);
            this.checkBox2.TabIndex = 11;
            this.checkBox2.Text = "Информационный";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(69, 12);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(80, 17);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Text = "Пожарный";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // FEMUserLoopSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 191);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.ShortCircuitLabel);
            this.Controls.Add(this.Threshold2Label);
            this.Controls.Add(this.ShortCircuitComboBox);
            this.Controls.Add(this.Threshold2ComboBox);
            this.Controls.Add(this.Threshold1ComboBox);
            this.Controls.Add(this.OpenCircuitComboBox);
            this.Controls.Add(this.Threshold1Label);
            this.Controls.Add(this.OpenCircuitLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FEMUserLoopSettingsForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Пользовательский шлейф";
            this.Shown += new System.EventHandler(this.FEMUserLoopSettingsForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label OpenCircuitLabel;
        private System.Windows.Forms.Label Threshold1Label;
        private System.Windows.Forms.ComboBox OpenCircuitComboBox;
        private System.Windows.Forms.ComboBox Threshold1ComboBox;
        private System.Windows.Forms.ComboBox Threshold2ComboBox;
        private System.Windows.Forms.ComboBox ShortCircuitComboBox;
        private System.Windows.Forms.Label Threshold2Label;
        private System.Windows.Forms.Label ShortCircuitLabel;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox1;
    }
}
