namespace PelreVik
{
    partial class DeviceTreeForm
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
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ZoneList = new System.Windows.Forms.ListBox();
            this.DevicesTreeView = new System.Windows.Forms.TreeView();
            this.OkButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.NotAddress = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.TreePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TreePanel
            // 
            this.TreePanel.Controls.Add(this.label2);
            this.TreePanel.Controls.Add(this.label1);
            this.TreePanel.Controls.Add(this.ZoneList);
            this.TreePanel.Controls.Add(this.DevicesTreeView);
            this.TreePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TreePanel.Location = new System.Drawing.Point(0, 0);
            this.TreePanel.Name = "TreePanel";
            this.TreePanel.Size = new System.Drawing.Size(735, 415);
            this.TreePanel.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(477, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(233, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Зоны выбранного устройства";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(601, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Следует выбрать устройство, если для него есть несколько зон, то после выбора устройства следует выбрать зону";
            // 
            // ZoneList
            // 
            this.ZoneList.FormattingEnabled = true;
            this.ZoneList.Location = new System.Drawing.Point(480, 80);
            this.ZoneList.Name = "ZoneList";
            this.ZoneList.Size = new System.Drawing.Size(230, 329);
            this.ZoneList.TabIndex = 1;
            this.ZoneList.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // DevicesTreeView
            // 
            this.DevicesTreeView.HideSelection = false;
            this.DevicesTreeView.Location = new System.Drawing.Point(0, 35);
            this.DevicesTreeView.Name = "DevicesTreeView";
            this.DevicesTreeView.Size = new System.Drawing.Size(444, 380);
            this.DevicesTreeView.TabIndex = 0;
            this.DevicesTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.DevicesTreeView_BeforeSelect);
            this.DevicesTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DevicesTreeView_AfterSelect);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(481, 421);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 1;
            this.OkButton.Text = "ОК";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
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
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // NotAddress
            // 
            this.NotAddress.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.NotAddress.Location = new System.Drawing.Point(3, 421);
            this.NotAddress.Name = "NotAddress";
            this.NotAddress.Size = new System.Drawing.Size(103, 23);
            this.NotAddress.TabIndex = 3;
            this.NotAddress.Text = NotDefineString;
            this.NotAddress.UseVisualStyleBackColor = true;
            this.NotAddress.Click += new System.EventHandler(this.NotAddress_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(225, 421);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(103, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Свернуть";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(341, 421);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(103, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "Развернуть";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // DeviceTreeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(735, 452);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.NotAddress);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.TreePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceTreeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Устройства сети";
            this.Load += new System.EventHandler(this.DeviceTreeForm_Load);
            this.TreePanel.ResumeLayout(false);
            this.TreePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel TreePanel;
        private System.Windows.Forms.TreeView DevicesTreeView;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox ZoneList;
        private System.Windows.Forms.Button NotAddress;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
