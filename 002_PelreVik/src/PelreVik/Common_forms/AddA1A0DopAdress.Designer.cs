namespace PelreVik.Commom_forms
{
    partial class AddA1A0DopAdress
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
            this.labelDevice = new System.Windows.Forms.Label();
            this.labelA1 = new System.Windows.Forms.Label();
            this.nudA1 = new System.Windows.Forms.NumericUpDown();
            this.labelA0 = new System.Windows.Forms.Label();
            this.nudA0 = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudA1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudA0)).BeginInit();
            this.SuspendLayout();
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new System.Drawing.Point(12, 12);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(70, 13);
            this.labelDevice.TabIndex = 0;
            this.labelDevice.Text = "Устройство";
            // 
            // labelA1
            // 
            this.labelA1.AutoSize = true;
            this.labelA1.Location = new System.Drawing.Point(12, 42);
            this.labelA1.Name = "labelA1";
            this.labelA1.Size = new System.Drawing.Size(20, 13);
            this.labelA1.TabIndex = 1;
            this.labelA1.Text = "A1";
            // 
            // nudA1
            // 
            this.nudA1.Location = new System.Drawing.Point(40, 40);
            this.nudA1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudA1.Name = "nudA1";
            this.nudA1.Size = new System.Drawing.Size(60, 20);
            this.nudA1.TabIndex = 2;
            // 
            // labelA0
            // 
            this.labelA0.AutoSize = true;
            this.labelA0.Location = new System.Drawing.Point(120, 42);
            this.labelA0.Name = "labelA0";
            this.labelA0.Size = new System.Drawing.Size(20, 13);
            this.labelA0.TabIndex = 3;
            this.labelA0.Text = "A0";
            // 
            // nudA0
            // 
            this.nudA0.Location = new System.Drawing.Point(148, 40);
            this.nudA0.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudA0.Name = "nudA0";
            this.nudA0.Size = new System.Drawing.Size(60, 20);
            this.nudA0.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // AddA1A0DopAdress
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 111);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.nudA0);
            this.Controls.Add(this.labelA0);
            this.Controls.Add(this.nudA1);
            this.Controls.Add(this.labelA1);
            this.Controls.Add(this.labelDevice);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddA1A0DopAdress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Адрес подустройства";
            ((System.ComponentModel.ISupportInitialize)(this.nudA1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudA0)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.Label labelA1;
        private System.Windows.Forms.NumericUpDown nudA1;
        private System.Windows.Forms.Label labelA0;
        private System.Windows.Forms.NumericUpDown nudA0;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
