namespace PelreVik
{
    partial class ZoneDeviceTreeForm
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
            this.TreePanel = new System.Windows.Forms.Panel();
            this.SelectBunc = new System.Windows.Forms.Button();
            this.SelectZoneLst = new System.Windows.Forms.ListBox();
            this.AllSelect = new System.Windows.Forms.Button();
            this.DelSelected = new System.Windows.Forms.Button();
            this.AddSelected = new System.Windows.Forms.Button();
            this.ClearSelect = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.zoneSelect = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ZoneList = new System.Windows.Forms.ListBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.TreePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreePanel
            // 
            this.TreePanel.Controls.Add(this.SelectBunc);
            this.TreePanel.Controls.Add(this.SelectZoneLst);
            this.TreePanel.Controls.Add(this.AllSelect);
            this.TreePanel.Controls.Add(this.DelSelected);
            this.TreePanel.Controls.Add(this.AddSelected);
            this.TreePanel.Controls.Add(this.ClearSelect);
            this.TreePanel.Controls.Add(this.label3);
            this.TreePanel.Controls.Add(this.zoneSelect);
            this.TreePanel.Controls.Add(this.label2);
            this.TreePanel.Controls.Add(this.label1);
            this.TreePanel.Controls.Add(this.ZoneList);
            this.TreePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TreePanel.Location = new System.Drawing.Point(0, 0);
            this.TreePanel.Name = "TreePanel";
            this.TreePanel.Size = new System.Drawing.Size(735, 455);
            this.TreePanel.TabIndex = 0;
            // 
            // SelectBunc
            // 
            this.SelectBunc.Location = new System.Drawing.Point(329, 139);
            this.SelectBunc.Name = "SelectBunc";
            this.SelectBunc.Size = new System.Drawing.Size(112, 23);
            this.SelectBunc.TabIndex = 11;
            this.SelectBunc.Text = "Все (только  Бунс)";
            this.SelectBunc.UseVisualStyleBackColor = true;
            this.SelectBunc.Click += new System.EventHandler(this.SelectBunc_Click);
            // 
            // SelectZoneLst
            // 
            this.SelectZoneLst.FormattingEnabled = true;
            this.SelectZoneLst.Location = new System.Drawing.Point(447, 109);
            this.SelectZoneLst.Name = "SelectZoneLst";
            this.SelectZoneLst.Size = new System.Drawing.Size(276, 303);
            this.SelectZoneLst.TabIndex = 5;
            this.SelectZoneLst.SelectedIndexChanged += new System.EventHandler(this.SelectZoneLst_SelectedIndexChanged);
            // 
            // AllSelect
            // 
            this.AllSelect.Location = new System.Drawing.Point(329, 110);
            this.AllSelect.Name = "AllSelect";
            this.AllSelect.Size = new System.Drawing.Size(112, 23);
            this.AllSelect.TabIndex = 10;
            this.AllSelect.Text = "Все (кроме Бунс)";
            this.AllSelect.UseVisualStyleBackColor = true;
            this.AllSelect.Click += new System.EventHandler(this.AllSelect_Click);
            // 
            // DelSelected
            // 
            this.DelSelected.Location = new System.Drawing.Point(329, 204);
            this.DelSelected.Name = "DelSelected";
            this.DelSelected.Size = new System.Drawing.Size(112, 23);
            this.DelSelected.TabIndex = 9;
            this.DelSelected.Text = "<=";
            this.DelSelected.UseVisualStyleBackColor = true;
            this.DelSelected.Click += new System.EventHandler(this.DelSelected_Click);
            // 
            // AddSelected
            // 
            this.AddSelected.Location = new System.Drawing.Point(329, 165);
            this.AddSelected.Name = "AddSelected";
            this.AddSelected.Size = new System.Drawing.Size(112, 23);
            this.AddSelected.TabIndex = 8;
            this.AddSelected.Text = "=>";
            this.AddSelected.UseVisualStyleBackColor = true;
            this.AddSelected.Click += new System.EventHandler(this.AddSelected_Click);
            // 
            // ClearSelect
            // 
            this.ClearSelect.Location = new System.Drawing.Point(329, 243);
            this.ClearSelect.Name = "ClearSelect";
            this.ClearSelect.Size = new System.Drawing.Size(112, 23);
            this.ClearSelect.TabIndex = 7;
            this.ClearSelect.Text = "Очистить";
            this.ClearSelect.UseVisualStyleBackColor = true;
            this.ClearSelect.Click += new System.EventHandler(this.ClearSelect_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(443, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 20);
            this.label3.TabIndex = 6;
            this.label3.Text = " выбранные устройства ";
            // 
            // zoneSelect
            // 
            this.zoneSelect.FormattingEnabled = true;
            this.zoneSelect.Location = new System.Drawing.Point(24, 41);
            this.zoneSelect.Name = "zoneSelect";
            this.zoneSelect.Size = new System.Drawing.Size(287, 21);
            this.zoneSelect.TabIndex = 4;
            this.zoneSelect.SelectedIndexChanged += new System.EventHandler(this.zoneSelect_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(11, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(291, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = " все устройства для выбранной зоны";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(703, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Следует выбрать устройство, если для него есть несколько зон, то после выбора зоны следует выбрать одно или несколько устройств";
            // 
            // ZoneList
            // 
            this.ZoneList.FormattingEnabled = true;
            this.ZoneList.Location = new System.Drawing.Point(12, 110);
            this.ZoneList.Name = "ZoneList";
            this.ZoneList.Size = new System.Drawing.Size(290, 303);
            this.ZoneList.TabIndex = 1;
            this.ZoneList.SelectedIndexChanged += new System.EventHandler(this.ZoneList_SelectedIndexChanged);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(447, 421);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "ОК";
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(635, 421);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = "Отмена";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // ZoneDeviceTreeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 452);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.TreePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZoneDeviceTreeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Устройства сети";
            this.Load += new System.EventHandler(this.ZoneDeviceTreeForm_Load);
            this.TreePanel.ResumeLayout(false);
            this.TreePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel TreePanel;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox ZoneList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox SelectZoneLst;
        private System.Windows.Forms.ComboBox zoneSelect;
        private System.Windows.Forms.Button AllSelect;
        private System.Windows.Forms.Button DelSelected;
        private System.Windows.Forms.Button AddSelected;
        private System.Windows.Forms.Button ClearSelect;
        private System.Windows.Forms.Button SelectBunc;
    }
}
