namespace PelreVik.Common_forms
{
    partial class SelectComAndAdressForm
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows Forms

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpOsn = new System.Windows.Forms.GroupBox();
            this.rbComOsn = new System.Windows.Forms.RadioButton();
            this.nudComOsn = new System.Windows.Forms.NumericUpDown();
            this.rbIPOsn = new System.Windows.Forms.RadioButton();
            this.ipOsn = new CynoVio.IPAddressControlOld();
            this.lblPortPOsn = new System.Windows.Forms.Label();
            this.nudPortPOsn = new System.Windows.Forms.NumericUpDown();
            this.lblPortOOsn = new System.Windows.Forms.Label();
            this.nudPortOOsn = new System.Windows.Forms.NumericUpDown();
            this.chkRez = new System.Windows.Forms.CheckBox();
            this.grpRez = new System.Windows.Forms.GroupBox();
            this.rbComRez = new System.Windows.Forms.RadioButton();
            this.nudComRez = new System.Windows.Forms.NumericUpDown();
            this.rbIPRez = new System.Windows.Forms.RadioButton();
            this.ipRez = new CynoVio.IPAddressControlOld();
            this.lblPortPRez = new System.Windows.Forms.Label();
            this.nudPortPRez = new System.Windows.Forms.NumericUpDown();
            this.lblPortORez = new System.Windows.Forms.Label();
            this.nudPortORez = new System.Windows.Forms.NumericUpDown();
            this.grpHead = new System.Windows.Forms.GroupBox();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.rbFile = new System.Windows.Forms.RadioButton();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.btnFile = new System.Windows.Forms.Button();
            this.rbAdres = new System.Windows.Forms.RadioButton();
            this.nudAdres = new System.Windows.Forms.NumericUpDown();
            this.chkHistory = new System.Windows.Forms.CheckBox();
            this.txtHistory = new System.Windows.Forms.TextBox();
            this.btnHistory = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpOsn.SuspendLayout();
            this.grpRez.SuspendLayout();
            this.grpHead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudComOsn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortPOsn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortOOsn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudComRez)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortPRez)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortORez)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAdres)).BeginInit();
            this.SuspendLayout();
            // 
            // grpOsn
            // 
            this.grpOsn.Controls.Add(this.rbComOsn);
            this.grpOsn.Controls.Add(this.nudComOsn);
            this.grpOsn.Controls.Add(this.rbIPOsn);
            this.grpOsn.Controls.Add(this.ipOsn);
            this.grpOsn.Controls.Add(this.lblPortPOsn);
            this.grpOsn.Controls.Add(this.nudPortPOsn);
            this.grpOsn.Controls.Add(this.lblPortOOsn);
            this.grpOsn.Controls.Add(this.nudPortOOsn);
            this.grpOsn.Location = new System.Drawing.Point(12, 12);
            this.grpOsn.Name = "grpOsn";
            this.grpOsn.Size = new System.Drawing.Size(446, 108);
            this.grpOsn.TabIndex = 0;
            this.grpOsn.TabStop = false;
            this.grpOsn.Text = "Основная плата";
            // 
            // rbComOsn
            // 
            this.rbComOsn.AutoSize = true;
            this.rbComOsn.Checked = true;
            this.rbComOsn.Location = new System.Drawing.Point(10, 22);
            this.rbComOsn.Name = "rbComOsn";
            this.rbComOsn.Size = new System.Drawing.Size(90, 17);
            this.rbComOsn.TabIndex = 0;
            this.rbComOsn.TabStop = true;
            this.rbComOsn.Text = "COM-порт";
            this.rbComOsn.UseVisualStyleBackColor = true;
            this.rbComOsn.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
            // 
            // nudComOsn
            // 
            this.nudComOsn.Location = new System.Drawing.Point(130, 20);
            this.nudComOsn.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudComOsn.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudComOsn.Name = "nudComOsn";
            this.nudComOsn.Size = new System.Drawing.Size(60, 20);
            this.nudComOsn.TabIndex = 1;
            this.nudComOsn.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rbIPOsn
            // 
            this.rbIPOsn.AutoSize = true;
            this.rbIPOsn.Location = new System.Drawing.Point(10, 50);
            this.rbIPOsn.Name = "rbIPOsn";
            this.rbIPOsn.Size = new System.Drawing.Size(90, 17);
            this.rbIPOsn.TabIndex = 2;
            this.rbIPOsn.Text = "IP-адрес";
            this.rbIPOsn.UseVisualStyleBackColor = true;
            this.rbIPOsn.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
            // 
            // ipOsn
            // 
            this.ipOsn.AllowInternalTab = true;
            this.ipOsn.BackColor = System.Drawing.SystemColors.Window;
            this.ipOsn.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipOsn.Location = new System.Drawing.Point(130, 49);
            this.ipOsn.Name = "ipOsn";
            this.ipOsn.Size = new System.Drawing.Size(170, 20);
            this.ipOsn.TabIndex = 3;
            // 
            // lblPortPOsn
            // 
            this.lblPortPOsn.AutoSize = true;
            this.lblPortPOsn.Location = new System.Drawing.Point(28, 80);
            this.lblPortPOsn.Name = "lblPortPOsn";
            this.lblPortPOsn.Size = new System.Drawing.Size(80, 13);
            this.lblPortPOsn.TabIndex = 4;
            this.lblPortPOsn.Text = "Порт приема";
            // 
            // nudPortPOsn
            // 
            this.nudPortPOsn.Location = new System.Drawing.Point(130, 78);
            this.nudPortPOsn.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPortPOsn.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPortPOsn.Name = "nudPortPOsn";
            this.nudPortPOsn.Size = new System.Drawing.Size(70, 20);
            this.nudPortPOsn.TabIndex = 5;
            this.nudPortPOsn.Value = new decimal(new int[] {
            50001,
            0,
            0,
            0});
            // 
            // lblPortOOsn
            // 
            this.lblPortOOsn.AutoSize = true;
            this.lblPortOOsn.Location = new System.Drawing.Point(216, 80);
            this.lblPortOOsn.Name = "lblPortOOsn";
            this.lblPortOOsn.Size = new System.Drawing.Size(80, 13);
            this.lblPortOOsn.TabIndex = 6;
            this.lblPortOOsn.Text = "Порт передачи";
            // 
            // nudPortOOsn
            // 
            this.nudPortOOsn.Location = new System.Drawing.Point(320, 78);
            this.nudPortOOsn.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPortOOsn.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPortOOsn.Name = "nudPortOOsn";
            this.nudPortOOsn.Size = new System.Drawing.Size(70, 20);
            this.nudPortOOsn.TabIndex = 7;
            this.nudPortOOsn.Value = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            // 
            // chkRez
            // 
            this.chkRez.AutoSize = true;
            this.chkRez.Location = new System.Drawing.Point(12, 128);
            this.chkRez.Name = "chkRez";
            this.chkRez.Size = new System.Drawing.Size(250, 17);
            this.chkRez.TabIndex = 1;
            this.chkRez.Text = "Резервная плата подключена ко второму порту";
            this.chkRez.UseVisualStyleBackColor = true;
            this.chkRez.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
            // 
            // grpRez
            // 
            this.grpRez.Controls.Add(this.rbComRez);
            this.grpRez.Controls.Add(this.nudComRez);
            this.grpRez.Controls.Add(this.rbIPRez);
            this.grpRez.Controls.Add(this.ipRez);
            this.grpRez.Controls.Add(this.lblPortPRez);
            this.grpRez.Controls.Add(this.nudPortPRez);
            this.grpRez.Controls.Add(this.lblPortORez);
            this.grpRez.Controls.Add(this.nudPortORez);
            this.grpRez.Location = new System.Drawing.Point(12, 150);
            this.grpRez.Name = "grpRez";
            this.grpRez.Size = new System.Drawing.Size(446, 108);
            this.grpRez.TabIndex = 2;
            this.grpRez.TabStop = false;
            this.grpRez.Text = "Резервная плата";
            // 
            // rbComRez
            // 
            this.rbComRez.AutoSize = true;
            this.rbComRez.Checked = true;
            this.rbComRez.Location = new System.Drawing.Point(10, 22);
            this.rbComRez.Name = "rbComRez";
            this.rbComRez.Size = new System.Drawing.Size(90, 17);
            this.rbComRez.TabIndex = 0;
            this.rbComRez.TabStop = true;
            this.rbComRez.Text = "COM-порт";
            this.rbComRez.UseVisualStyleBackColor = true;
            this.rbComRez.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
            // 
            // nudComRez
            // 
            this.nudComRez.Location = new System.Drawing.Point(130, 20);
            this.nudComRez.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudComRez.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudComRez.Name = "nudComRez";
            this.nudComRez.Size = new System.Drawing.Size(60, 20);
            this.nudComRez.TabIndex = 1;
            this.nudComRez.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rbIPRez
            // 
            this.rbIPRez.AutoSize = true;
            this.rbIPRez.Location = new System.Drawing.Point(10, 50);
            this.rbIPRez.Name = "rbIPRez";
            this.rbIPRez.Size = new System.Drawing.Size(90, 17);
            this.rbIPRez.TabIndex = 2;
            this.rbIPRez.Text = "IP-адрес";
            this.rbIPRez.UseVisualStyleBackColor = true;
            this.rbIPRez.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
            // 
            // ipRez
            // 
            this.ipRez.AllowInternalTab = true;
            this.ipRez.BackColor = System.Drawing.SystemColors.Window;
            this.ipRez.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipRez.Location = new System.Drawing.Point(130, 49);
            this.ipRez.Name = "ipRez";
            this.ipRez.Size = new System.Drawing.Size(170, 20);
            this.ipRez.TabIndex = 3;
            // 
            // lblPortPRez
            // 
            this.lblPortPRez.AutoSize = true;
            this.lblPortPRez.Location = new System.Drawing.Point(28, 80);
            this.lblPortPRez.Name = "lblPortPRez";
            this.lblPortPRez.Size = new System.Drawing.Size(80, 13);
            this.lblPortPRez.TabIndex = 4;
            this.lblPortPRez.Text = "Порт приема";
            // 
            // nudPortPRez
            // 
            this.nudPortPRez.Location = new System.Drawing.Point(130, 78);
            this.nudPortPRez.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPortPRez.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPortPRez.Name = "nudPortPRez";
            this.nudPortPRez.Size = new System.Drawing.Size(70, 20);
            this.nudPortPRez.TabIndex = 5;
            this.nudPortPRez.Value = new decimal(new int[] {
            50003,
            0,
            0,
            0});
            // 
            // lblPortORez
            // 
            this.lblPortORez.AutoSize = true;
            this.lblPortORez.Location = new System.Drawing.Point(216, 80);
            this.lblPortORez.Name = "lblPortORez";
            this.lblPortORez.Size = new System.Drawing.Size(80, 13);
            this.lblPortORez.TabIndex = 6;
            this.lblPortORez.Text = "Порт передачи";
            // 
            // nudPortORez
            // 
            this.nudPortORez.Location = new System.Drawing.Point(320, 78);
            this.nudPortORez.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPortORez.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPortORez.Name = "nudPortORez";
            this.nudPortORez.Size = new System.Drawing.Size(70, 20);
            this.nudPortORez.TabIndex = 7;
            this.nudPortORez.Value = new decimal(new int[] {
            50002,
            0,
            0,
            0});
            // 
            // grpHead
            // 
            this.grpHead.Controls.Add(this.rbNone);
            this.grpHead.Controls.Add(this.rbFile);
            this.grpHead.Controls.Add(this.txtFile);
            this.grpHead.Controls.Add(this.btnFile);
            this.grpHead.Controls.Add(this.rbAdres);
            this.grpHead.Controls.Add(this.nudAdres);
            this.grpHead.Location = new System.Drawing.Point(12, 266);
            this.grpHead.Name = "grpHead";
            this.grpHead.Size = new System.Drawing.Size(446, 108);
            this.grpHead.TabIndex = 3;
            this.grpHead.TabStop = false;
            this.grpHead.Text = "Устройство верхнего уровня";
            // 
            // rbNone
            // 
            this.rbNone.AutoSize = true;
            this.rbNone.Checked = true;
            this.rbNone.Location = new System.Drawing.Point(10, 22);
            this.rbNone.Name = "rbNone";
            this.rbNone.Size = new System.Drawing.Size(120, 17);
            this.rbNone.TabIndex = 0;
            this.rbNone.TabStop = true;
            this.rbNone.Text = "Не менять";
            this.rbNone.UseVisualStyleBackColor = true;
            this.rbNone.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
            // 
            // rbFile
            // 
            this.rbFile.AutoSize = true;
            this.rbFile.Location = new System.Drawing.Point(10, 49);
            this.rbFile.Name = "rbFile";
            this.rbFile.Size = new System.Drawing.Size(120, 17);
            this.rbFile.TabIndex = 1;
            this.rbFile.Text = "Файл конфигурации";
            this.rbFile.UseVisualStyleBackColor = true;
            this.rbFile.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(150, 47);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(250, 20);
            this.txtFile.TabIndex = 2;
            // 
            // btnFile
            // 
            this.btnFile.Location = new System.Drawing.Point(406, 45);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(30, 23);
            this.btnFile.TabIndex = 3;
            this.btnFile.Text = "...";
            this.btnFile.UseVisualStyleBackColor = true;
            this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
            // 
            // rbAdres
            // 
            this.rbAdres.AutoSize = true;
            this.rbAdres.Location = new System.Drawing.Point(10, 79);
            this.rbAdres.Name = "rbAdres";
            this.rbAdres.Size = new System.Drawing.Size(120, 17);
            this.rbAdres.TabIndex = 4;
            this.rbAdres.Text = "Адрес";
            this.rbAdres.UseVisualStyleBackColor = true;
            this.rbAdres.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
            // 
            // nudAdres
            // 
            this.nudAdres.Location = new System.Drawing.Point(150, 77);
            this.nudAdres.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudAdres.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudAdres.Name = "nudAdres";
            this.nudAdres.Size = new System.Drawing.Size(60, 20);
            this.nudAdres.TabIndex = 5;
            this.nudAdres.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkHistory
            // 
            this.chkHistory.AutoSize = true;
            this.chkHistory.Location = new System.Drawing.Point(12, 384);
            this.chkHistory.Name = "chkHistory";
            this.chkHistory.Size = new System.Drawing.Size(200, 17);
            this.chkHistory.TabIndex = 4;
            this.chkHistory.Text = "Вести историю работы в файле";
            this.chkHistory.UseVisualStyleBackColor = true;
            this.chkHistory.CheckedChanged += new System.EventHandler(this.Selection_CheckedChanged);
            // 
            // txtHistory
            // 
            this.txtHistory.Location = new System.Drawing.Point(12, 407);
            this.txtHistory.Name = "txtHistory";
            this.txtHistory.Size = new System.Drawing.Size(410, 20);
            this.txtHistory.TabIndex = 5;
            // 
            // btnHistory
            // 
            this.btnHistory.Location = new System.Drawing.Point(428, 405);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new System.Drawing.Size(30, 23);
            this.btnHistory.TabIndex = 6;
            this.btnHistory.Text = "...";
            this.btnHistory.UseVisualStyleBackColor = true;
            this.btnHistory.Click += new System.EventHandler(this.btnHistory_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(302, 442);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(383, 442);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SelectComAndAdressForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(470, 477);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnHistory);
            this.Controls.Add(this.txtHistory);
            this.Controls.Add(this.chkHistory);
            this.Controls.Add(this.grpHead);
            this.Controls.Add(this.grpRez);
            this.Controls.Add(this.chkRez);
            this.Controls.Add(this.grpOsn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectComAndAdressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Соединение";
            this.grpOsn.ResumeLayout(false);
            this.grpOsn.PerformLayout();
            this.grpRez.ResumeLayout(false);
            this.grpRez.PerformLayout();
            this.grpHead.ResumeLayout(false);
            this.grpHead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudComOsn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortPOsn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortOOsn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudComRez)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortPRez)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPortORez)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAdres)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpOsn;
        private System.Windows.Forms.RadioButton rbComOsn;
        private System.Windows.Forms.NumericUpDown nudComOsn;
        private System.Windows.Forms.RadioButton rbIPOsn;
        private CynoVio.IPAddressControlOld ipOsn;
        private System.Windows.Forms.Label lblPortPOsn;
        private System.Windows.Forms.NumericUpDown nudPortPOsn;
        private System.Windows.Forms.Label lblPortOOsn;
        private System.Windows.Forms.NumericUpDown nudPortOOsn;
        private System.Windows.Forms.CheckBox chkRez;
        private System.Windows.Forms.GroupBox grpRez;
        private System.Windows.Forms.RadioButton rbComRez;
        private System.Windows.Forms.NumericUpDown nudComRez;
        private System.Windows.Forms.RadioButton rbIPRez;
        private CynoVio.IPAddressControlOld ipRez;
        private System.Windows.Forms.Label lblPortPRez;
        private System.Windows.Forms.NumericUpDown nudPortPRez;
        private System.Windows.Forms.Label lblPortORez;
        private System.Windows.Forms.NumericUpDown nudPortORez;
        private System.Windows.Forms.GroupBox grpHead;
        private System.Windows.Forms.RadioButton rbNone;
        private System.Windows.Forms.RadioButton rbFile;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Button btnFile;
        private System.Windows.Forms.RadioButton rbAdres;
        private System.Windows.Forms.NumericUpDown nudAdres;
        private System.Windows.Forms.CheckBox chkHistory;
        private System.Windows.Forms.TextBox txtHistory;
        private System.Windows.Forms.Button btnHistory;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
