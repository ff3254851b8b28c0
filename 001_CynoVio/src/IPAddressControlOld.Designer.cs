namespace CynoVio
{
    partial class IPAddressControlOld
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

        private void InitializeComponent()
        {
            this.numericUpDown1 = new System.Windows.Forms.TextBox();
            this.numericUpDown2 = new System.Windows.Forms.TextBox();
            this.numericUpDown3 = new System.Windows.Forms.TextBox();
            this.numericUpDown4 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown1.Dock = System.Windows.Forms.DockStyle.Left;
            this.numericUpDown1.Location = new System.Drawing.Point(0, 0);
            this.numericUpDown1.MaxLength = 3;
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(41, 20);
            this.numericUpDown1.TabIndex = 8;
            this.numericUpDown1.WordWrap = false;
            this.numericUpDown1.Leave += new System.EventHandler(this.numericUpDown1_Leave);
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown2.Location = new System.Drawing.Point(47, 0);
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(34, 20);
            this.numericUpDown2.TabIndex = 9;
            this.numericUpDown2.WordWrap = false;
            this.numericUpDown2.Leave += new System.EventHandler(this.numericUpDown2_Leave);
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown3.Location = new System.Drawing.Point(87, 0);
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(36, 20);
            this.numericUpDown3.TabIndex = 10;
            this.numericUpDown3.WordWrap = false;
            this.numericUpDown3.Leave += new System.EventHandler(this.numericUpDown3_Leave);
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown4.Location = new System.Drawing.Point(131, 0);
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown4.TabIndex = 11;
            this.numericUpDown4.WordWrap = false;
            this.numericUpDown4.Leave += new System.EventHandler(this.numericUpDown4_Leave);
            // 
            // IPAddressControlOld
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.numericUpDown4);
            this.Controls.Add(this.numericUpDown3);
            this.Controls.Add(this.numericUpDown2);
            this.Controls.Add(this.numericUpDown1);
            this.Name = "IPAddressControlOld";
            this.Size = new System.Drawing.Size(170, 17);
            this.Leave += new System.EventHandler(this.IPAddressControl_Leave);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox numericUpDown1;
        private System.Windows.Forms.TextBox numericUpDown2;
        private System.Windows.Forms.TextBox numericUpDown3;
        private System.Windows.Forms.TextBox numericUpDown4;
    }
}
