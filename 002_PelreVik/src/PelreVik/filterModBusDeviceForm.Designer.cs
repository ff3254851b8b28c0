namespace PelreVik
{
    partial class filterModBusDeviceForm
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
            this.FilterTabControl = new System.Windows.Forms.TabControl();
            this.ZonesTabPage = new System.Windows.Forms.TabPage();
            this.ZonesDataGridView = new System.Windows.Forms.DataGridView();
            this.CodesTabPage = new System.Windows.Forms.TabPage();
            this.CodesDataGridView = new System.Windows.Forms.DataGridView();
            this.CommandsTabPage = new System.Windows.Forms.TabPage();
            this.CommandsDataGridView = new System.Windows.Forms.DataGridView();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.FilterTabControl.SuspendLayout();
            this.ZonesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZonesDataGridView)).BeginInit();
            this.CodesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CodesDataGridView)).BeginInit();
            this.CommandsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CommandsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // FilterTabControl
            // 
            this.FilterTabControl.Controls.Add(this.ZonesTabPage);
            this.FilterTabControl.Controls.Add(this.CodesTabPage);
            this.FilterTabControl.Controls.Add(this.CommandsTabPage);
            this.FilterTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FilterTabControl.Location = new System.Drawing.Point(12, 12);
            this.FilterTabControl.Name = "FilterTabControl";
            this.FilterTabControl.SelectedIndex = 0;
            this.FilterTabControl.Size = new System.Drawing.Size(660, 400);
            this.FilterTabControl.TabIndex = 0;
            // 
            // ZonesTabPage
            // 
            this.ZonesTabPage.Controls.Add(this.ZonesDataGridView);
            this.ZonesTabPage.Location = new System.Drawing.Point(4, 22);
            this.ZonesTabPage.Name = "ZonesTabPage";
            this.ZonesTabPage.Size = new System.Drawing.Size(652, 374);
            this.ZonesTabPage.TabIndex = 0;
            this.ZonesTabPage.Text = "Зоны";
            this.ZonesTabPage.UseVisualStyleBackColor = true;
            // 
            // ZonesDataGridView
            // 
            this.ZonesDataGridView.AllowUserToAddRows = false;
            this.ZonesDataGridView.AllowUserToDeleteRows = false;
            this.ZonesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ZonesDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZonesDataGridView.Location = new System.Drawing.Point(0, 0);
            this.ZonesDataGridView.Name = "ZonesDataGridView";
            this.ZonesDataGridView.RowHeadersVisible = false;
            this.ZonesDataGridView.Size = new System.Drawing.Size(652, 374);
            this.ZonesDataGridView.TabIndex = 0;
            // 
            // CodesTabPage
            // 
            this.CodesTabPage.Controls.Add(this.CodesDataGridView);
            this.CodesTabPage.Location = new System.Drawing.Point(4, 22);
            this.CodesTabPage.Name = "CodesTabPage";
            this.CodesTabPage.Size = new System.Drawing.Size(652, 374);
            this.CodesTabPage.TabIndex = 1;
            this.CodesTabPage.Text = "События";
            this.CodesTabPage.UseVisualStyleBackColor = true;
            // 
            // CodesDataGridView
            // 
            this.CodesDataGridView.AllowUserToAddRows = false;
            this.CodesDataGridView.AllowUserToDeleteRows = false;
            this.CodesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CodesDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CodesDataGridView.Location = new System.Drawing.Point(0, 0);
            this.CodesDataGridView.Name = "CodesDataGridView";
            this.CodesDataGridView.RowHeadersVisible = false;
            this.CodesDataGridView.Size = new System.Drawing.Size(652, 374);
            this.CodesDataGridView.TabIndex = 0;
            // 
            // CommandsTabPage
            // 
            this.CommandsTabPage.Controls.Add(this.CommandsDataGridView);
            this.CommandsTabPage.Location = new System.Drawing.Point(4, 22);
            this.CommandsTabPage.Name = "CommandsTabPage";
            this.CommandsTabPage.Size = new System.Drawing.Size(652, 374);
            this.CommandsTabPage.TabIndex = 2;
            this.CommandsTabPage.Text = "Команды";
            this.CommandsTabPage.UseVisualStyleBackColor = true;
            // 
            // CommandsDataGridView
            // 
            this.CommandsDataGridView.AllowUserToAddRows = false;
            this.CommandsDataGridView.AllowUserToDeleteRows = false;
            this.CommandsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CommandsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommandsDataGridView.Location = new System.Drawing.Point(0, 0);
            this.CommandsDataGridView.Name = "CommandsDataGridView";
            this.CommandsDataGridView.RowHeadersVisible = false;
            this.CommandsDataGridView.Size = new System.Drawing.Size(652, 374);
            this.CommandsDataGridView.TabIndex = 0;
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.Location = new System.Drawing.Point(516, 420);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 1;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(597, 420);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // filterModBusDeviceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(684, 455);
            this.Controls.Add(this.FilterTabControl);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.MinimizeBox = false;
            this.Name = "filterModBusDeviceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Фильтры ModBus";
            this.Shown += new System.EventHandler(this.filterModBusDeviceForm_Shown);
            this.FilterTabControl.ResumeLayout(false);
            this.ZonesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ZonesDataGridView)).EndInit();
            this.CodesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CodesDataGridView)).EndInit();
            this.CommandsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CommandsDataGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl FilterTabControl;
        private System.Windows.Forms.TabPage ZonesTabPage;
        private System.Windows.Forms.DataGridView ZonesDataGridView;
        private System.Windows.Forms.TabPage CodesTabPage;
        private System.Windows.Forms.DataGridView CodesDataGridView;
        private System.Windows.Forms.TabPage CommandsTabPage;
        private System.Windows.Forms.DataGridView CommandsDataGridView;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
