namespace CynoVio
{
    partial class ComboListViewControl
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
            this.MainListView = new CynoVio.FListView();
            this.ZonesListColumn = new System.Windows.Forms.ColumnHeader();
            this.ConditionsListColumn = new System.Windows.Forms.ColumnHeader();
            this.ActivationComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // MainListView
            // 
            this.MainListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ZonesListColumn,
            this.ConditionsListColumn});
            this.MainListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainListView.FullRowSelect = true;
            this.MainListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.MainListView.Location = new System.Drawing.Point(0, 0);
            this.MainListView.MultiSelect = false;
            this.MainListView.Name = "MainListView";
            this.MainListView.ShowGroups = false;
            this.MainListView.Size = new System.Drawing.Size(217, 338);
            this.MainListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.MainListView.TabIndex = 0;
            this.MainListView.UseCompatibleStateImageBehavior = false;
            this.MainListView.View = System.Windows.Forms.View.Details;
            this.MainListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainListView_MouseUp);
            // 
            // ZonesListColumn
            // 
            this.ZonesListColumn.Text = "Зоны";
            // 
            // ConditionsListColumn
            // 
            this.ConditionsListColumn.Text = "Условия";
            this.ConditionsListColumn.Width = 152;
            // 
            // ActivationComboBox
            // 
            this.ActivationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ActivationComboBox.FormattingEnabled = true;
            this.ActivationComboBox.Location = new System.Drawing.Point(69, 55);
            this.ActivationComboBox.MaxDropDownItems = 16;
            this.ActivationComboBox.Name = "ActivationComboBox";
            this.ActivationComboBox.Size = new System.Drawing.Size(121, 21);
            this.ActivationComboBox.TabIndex = 1;
            this.ActivationComboBox.Visible = false;
            this.ActivationComboBox.Leave += new System.EventHandler(this.ActivationComboBox_Leave);
            this.ActivationComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ActivationComboBox_KeyPress);
            this.ActivationComboBox.SelectedValueChanged += new System.EventHandler(this.ActivationComboBox_SelectedValueChanged);
            // 
            // ComboListViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActivationComboBox);
            this.Controls.Add(this.MainListView);
            this.Name = "ComboListViewControl";
            this.Size = new System.Drawing.Size(217, 338);
            this.ResumeLayout(false);
        }

        private FListView MainListView;
        private System.Windows.Forms.ColumnHeader ZonesListColumn;
        private System.Windows.Forms.ColumnHeader ConditionsListColumn;
        private System.Windows.Forms.ComboBox ActivationComboBox;
    }
}
