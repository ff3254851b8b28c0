namespace PelreVik
{
	partial class StickerMasterForm
	{
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button ForwardBtn;
		private System.Windows.Forms.Button BackwardBtn;
		private System.Windows.Forms.Panel Stage1Panel;
		private System.Windows.Forms.PictureBox LogoPictureBox;
		private System.Windows.Forms.Label HeaderLabel;
		private System.Windows.Forms.Label WelcomeLabel;
		private System.Windows.Forms.Panel Stage2Panel;
		private System.Windows.Forms.TabControl TextsTabControl;
		private System.Windows.Forms.TabPage TabPage0;
		private System.Windows.Forms.SplitContainer TextSplitContainer;
		private System.Windows.Forms.ListView LeftLineListView;
		private System.Windows.Forms.ColumnHeader LeftPartColumn;
		private System.Windows.Forms.ListView RightLineListView;
		private System.Windows.Forms.ColumnHeader RightPartColumn;
		private System.Windows.Forms.Panel Stage3Panel;
		private System.Windows.Forms.GroupBox PrinterGroupBox;
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.ComboBox NameComboBox;
		private System.Windows.Forms.GroupBox PreviewGroupBox;
		private System.Windows.Forms.NumericUpDown NumberOfCopiesNumericUpDown;
		private System.Windows.Forms.Label NumberOfCopiesLabel;
		private System.Windows.Forms.PrintPreviewControl VTPreviewControl;
		private System.Drawing.Printing.PrintDocument VTPrintDocument;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StickerMasterForm));
			this.CancelBtn = new System.Windows.Forms.Button();
			this.ForwardBtn = new System.Windows.Forms.Button();
			this.BackwardBtn = new System.Windows.Forms.Button();
			this.Stage1Panel = new System.Windows.Forms.Panel();
			this.LogoPictureBox = new System.Windows.Forms.PictureBox();
			this.WelcomeLabel = new System.Windows.Forms.Label();
			this.HeaderLabel = new System.Windows.Forms.Label();
			this.Stage2Panel = new System.Windows.Forms.Panel();
			this.TextsTabControl = new System.Windows.Forms.TabControl();
			this.TabPage0 = new System.Windows.Forms.TabPage();
			this.TextSplitContainer = new System.Windows.Forms.SplitContainer();
			this.LeftLineListView = new System.Windows.Forms.ListView();
			this.LeftPartColumn = new System.Windows.Forms.ColumnHeader();
			this.RightLineListView = new System.Windows.Forms.ListView();
			this.RightPartColumn = new System.Windows.Forms.ColumnHeader();
			this.Stage3Panel = new System.Windows.Forms.Panel();
			this.PreviewGroupBox = new System.Windows.Forms.GroupBox();
			this.VTPreviewControl = new System.Windows.Forms.PrintPreviewControl();
			this.VTPrintDocument = new System.Drawing.Printing.PrintDocument();
			this.PrinterGroupBox = new System.Windows.Forms.GroupBox();
			this.NumberOfCopiesNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.NameComboBox = new System.Windows.Forms.ComboBox();
			this.NumberOfCopiesLabel = new System.Windows.Forms.Label();
			this.NameLabel = new System.Windows.Forms.Label();
			this.Stage1Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
			this.Stage2Panel.SuspendLayout();
			this.TextsTabControl.SuspendLayout();
			this.TabPage0.SuspendLayout();
			this.TextSplitContainer.Panel1.SuspendLayout();
			this.TextSplitContainer.Panel2.SuspendLayout();
			this.TextSplitContainer.SuspendLayout();
			this.Stage3Panel.SuspendLayout();
			this.PreviewGroupBox.SuspendLayout();
			this.PrinterGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumberOfCopiesNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CancelBtn.Location = new System.Drawing.Point(402, 310);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// ForwardBtn
			// 
			this.ForwardBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ForwardBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ForwardBtn.Location = new System.Drawing.Point(321, 310);
			this.ForwardBtn.Name = "ForwardBtn";
			this.ForwardBtn.Size = new System.Drawing.Size(75, 23);
			this.ForwardBtn.TabIndex = 2;
			this.ForwardBtn.Text = "Вперед";
			this.ForwardBtn.UseVisualStyleBackColor = true;
			this.ForwardBtn.Click += new System.EventHandler(this.ForwardBtn_Click);
			// 
			// BackwardBtn
			// 
			this.BackwardBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BackwardBtn.Enabled = false;
			this.BackwardBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BackwardBtn.Location = new System.Drawing.Point(240, 310);
			this.BackwardBtn.Name = "BackwardBtn";
			this.BackwardBtn.Size = new System.Drawing.Size(75, 23);
			this.BackwardBtn.TabIndex = 1;
			this.BackwardBtn.Text = "Назад";
			this.BackwardBtn.UseVisualStyleBackColor = true;
			this.BackwardBtn.Click += new System.EventHandler(this.BackwardBtn_Click);
			// 
			// Stage1Panel
			// 
			this.Stage1Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Stage1Panel.Controls.Add(this.LogoPictureBox);
			this.Stage1Panel.Controls.Add(this.WelcomeLabel);
			this.Stage1Panel.Controls.Add(this.HeaderLabel);
			this.Stage1Panel.Location = new System.Drawing.Point(12, 12);
			this.Stage1Panel.Name = "Stage1Panel";
			this.Stage1Panel.Size = new System.Drawing.Size(465, 292);
			this.Stage1Panel.TabIndex = 0;
			this.Stage1Panel.VisibleChanged += new System.EventHandler(this.StagePanel_VisibleChanged);
			// 
			// LogoPictureBox
			// 
			this.LogoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)));
			this.LogoPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LogoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("LogoPictureBox.Image")));
			this.LogoPictureBox.Location = new System.Drawing.Point(0, 0);
			this.LogoPictureBox.Name = "LogoPictureBox";
			this.LogoPictureBox.Size = new System.Drawing.Size(149, 292);
			this.LogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.LogoPictureBox.TabIndex = 14;
			this.LogoPictureBox.TabStop = false;
			// 
			// WelcomeLabel
			// 
			this.WelcomeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.WelcomeLabel.Location = new System.Drawing.Point(155, 25);
			this.WelcomeLabel.Name = "WelcomeLabel";
			this.WelcomeLabel.Size = new System.Drawing.Size(307, 87);
			this.WelcomeLabel.TabIndex = 15;
			this.WelcomeLabel.Text = "Этот мастер поможет вам создать и напечатать наклейки выносных табло \"Посейдон-Н-Т\" и \"Зевс-Т\", а также наклейки табло расширения \"Посейдон-Н-ТР\" и \"Зевс-ТР\"";
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.HeaderLabel.AutoSize = true;
			this.HeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.HeaderLabel.Location = new System.Drawing.Point(155, 3);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(254, 13);
			this.HeaderLabel.TabIndex = 0;
			this.HeaderLabel.Text = "Мастер печати наклеек выносного табло";
			// 
			// Stage2Panel
			// 
			this.Stage2Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Stage2Panel.Controls.Add(this.TextsTabControl);
			this.Stage2Panel.Location = new System.Drawing.Point(12, 12);
			this.Stage2Panel.Name = "Stage2Panel";
			this.Stage2Panel.Size = new System.Drawing.Size(465, 292);
			this.Stage2Panel.TabIndex = 4;
			this.Stage2Panel.Visible = false;
			this.Stage2Panel.VisibleChanged += new System.EventHandler(this.StagePanel_VisibleChanged);
			// 
			// TextsTabControl
			// 
			this.TextsTabControl.Controls.Add(this.TabPage0);
			this.TextsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextsTabControl.HotTrack = true;
			this.TextsTabControl.Location = new System.Drawing.Point(0, 0);
			this.TextsTabControl.Multiline = true;
			this.TextsTabControl.Name = "TextsTabControl";
			this.TextsTabControl.SelectedIndex = 0;
			this.TextsTabControl.Size = new System.Drawing.Size(465, 292);
			this.TextsTabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			this.TextsTabControl.TabIndex = 1;
			// 
			// TabPage0
			// 
			this.TabPage0.Controls.Add(this.TextSplitContainer);
			this.TabPage0.Location = new System.Drawing.Point(4, 22);
			this.TabPage0.Name = "TabPage0";
			this.TabPage0.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage0.Size = new System.Drawing.Size(457, 266);
			this.TabPage0.TabIndex = 0;
			this.TabPage0.Text = "ВТ";
			this.TabPage0.UseVisualStyleBackColor = true;
			// 
			// TextSplitContainer
			// 
			this.TextSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TextSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextSplitContainer.Location = new System.Drawing.Point(3, 3);
			this.TextSplitContainer.Name = "TextSplitContainer";
			this.TextSplitContainer.Panel1.Controls.Add(this.LeftLineListView);
			this.TextSplitContainer.Panel2.Controls.Add(this.RightLineListView);
			this.TextSplitContainer.Size = new System.Drawing.Size(451, 260);
			this.TextSplitContainer.SplitterDistance = 223;
			this.TextSplitContainer.TabIndex = 0;
			// 
			// LeftLineListView
			// 
			this.LeftLineListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LeftLineListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.LeftPartColumn });
			this.LeftLineListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LeftLineListView.FullRowSelect = true;
			this.LeftLineListView.GridLines = true;
			this.LeftLineListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.LeftLineListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem("")});
			this.LeftLineListView.LabelEdit = true;
			this.LeftLineListView.Location = new System.Drawing.Point(0, 0);
			this.LeftLineListView.MultiSelect = false;
			this.LeftLineListView.Name = "LeftLineListView";
			this.LeftLineListView.Size = new System.Drawing.Size(221, 258);
			this.LeftLineListView.TabIndex = 0;
			this.LeftLineListView.UseCompatibleStateImageBehavior = false;
			this.LeftLineListView.View = System.Windows.Forms.View.Details;
			// 
			// LeftPartColumn
			// 
			this.LeftPartColumn.Text = "Левая линейка";
			this.LeftPartColumn.Width = 204;
			// 
			// RightLineListView
			// 
			this.RightLineListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.RightLineListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.RightPartColumn });
			this.RightLineListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RightLineListView.FullRowSelect = true;
			this.RightLineListView.GridLines = true;
			this.RightLineListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.RightLineListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem(""),
				new System.Windows.Forms.ListViewItem("")});
			this.RightLineListView.LabelEdit = true;
			this.RightLineListView.Location = new System.Drawing.Point(0, 0);
			this.RightLineListView.MultiSelect = false;
			this.RightLineListView.Name = "RightLineListView";
			this.RightLineListView.Size = new System.Drawing.Size(222, 258);
			this.RightLineListView.TabIndex = 1;
			this.RightLineListView.UseCompatibleStateImageBehavior = false;
			this.RightLineListView.View = System.Windows.Forms.View.Details;
			// 
			// RightPartColumn
			// 
			this.RightPartColumn.Text = "Правая линейка";
			this.RightPartColumn.Width = 205;
			// 
			// Stage3Panel
			// 
			this.Stage3Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Stage3Panel.Controls.Add(this.PreviewGroupBox);
			this.Stage3Panel.Controls.Add(this.PrinterGroupBox);
			this.Stage3Panel.Location = new System.Drawing.Point(12, 12);
			this.Stage3Panel.Name = "Stage3Panel";
			this.Stage3Panel.Size = new System.Drawing.Size(465, 292);
			this.Stage3Panel.TabIndex = 5;
			this.Stage3Panel.Visible = false;
			this.Stage3Panel.VisibleChanged += new System.EventHandler(this.StagePanel_VisibleChanged);
			// 
			// PreviewGroupBox
			// 
			this.PreviewGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PreviewGroupBox.Controls.Add(this.VTPreviewControl);
			this.PreviewGroupBox.Location = new System.Drawing.Point(3, 55);
			this.PreviewGroupBox.Name = "PreviewGroupBox";
			this.PreviewGroupBox.Size = new System.Drawing.Size(459, 234);
			this.PreviewGroupBox.TabIndex = 2;
			this.PreviewGroupBox.TabStop = false;
			this.PreviewGroupBox.Text = "Предпросмотр";
			// 
			// VTPreviewControl
			// 
			this.VTPreviewControl.AutoZoom = false;
			this.VTPreviewControl.Columns = 4;
			this.VTPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.VTPreviewControl.Document = this.VTPrintDocument;
			this.VTPreviewControl.Location = new System.Drawing.Point(3, 16);
			this.VTPreviewControl.Name = "VTPreviewControl";
			this.VTPreviewControl.Size = new System.Drawing.Size(453, 215);
			this.VTPreviewControl.TabIndex = 0;
			this.VTPreviewControl.UseAntiAlias = true;
			this.VTPreviewControl.Zoom = 0.12D;
			this.VTPreviewControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.VTPreviewControl_MouseClick);
			// 
			// VTPrintDocument
			// 
			this.VTPrintDocument.DocumentName = "ВТ: наклейка";
			this.VTPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.VTPrintDocument_PrintPage);
			// 
			// PrinterGroupBox
			// 
			this.PrinterGroupBox.Controls.Add(this.NumberOfCopiesNumericUpDown);
			this.PrinterGroupBox.Controls.Add(this.NameComboBox);
			this.PrinterGroupBox.Controls.Add(this.NumberOfCopiesLabel);
			this.PrinterGroupBox.Controls.Add(this.NameLabel);
			this.PrinterGroupBox.Location = new System.Drawing.Point(3, 3);
			this.PrinterGroupBox.Name = "PrinterGroupBox";
			this.PrinterGroupBox.Size = new System.Drawing.Size(459, 46);
			this.PrinterGroupBox.TabIndex = 0;
			this.PrinterGroupBox.TabStop = false;
			this.PrinterGroupBox.Text = "Принтер";
			// 
			// NumberOfCopiesNumericUpDown
			// 
			this.NumberOfCopiesNumericUpDown.Location = new System.Drawing.Point(382, 20);
			this.NumberOfCopiesNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.NumberOfCopiesNumericUpDown.Name = "NumberOfCopiesNumericUpDown";
			this.NumberOfCopiesNumericUpDown.Size = new System.Drawing.Size(71, 20);
			this.NumberOfCopiesNumericUpDown.TabIndex = 1;
			this.NumberOfCopiesNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.NumberOfCopiesNumericUpDown.ValueChanged += new System.EventHandler(this.NumberOfCopiesNumericUpDown_ValueChanged);
			// 
			// NameComboBox
			// 
			this.NameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.NameComboBox.FormattingEnabled = true;
			this.NameComboBox.Location = new System.Drawing.Point(73, 19);
			this.NameComboBox.Name = "NameComboBox";
			this.NameComboBox.Size = new System.Drawing.Size(257, 21);
			this.NameComboBox.TabIndex = 4;
			this.NameComboBox.SelectedIndexChanged += new System.EventHandler(this.NameComboBox_SelectedIndexChanged);
			// 
			// NumberOfCopiesLabel
			// 
			this.NumberOfCopiesLabel.AutoSize = true;
			this.NumberOfCopiesLabel.Location = new System.Drawing.Point(335, 22);
			this.NumberOfCopiesLabel.Name = "NumberOfCopiesLabel";
			this.NumberOfCopiesLabel.Size = new System.Drawing.Size(41, 13);
			this.NumberOfCopiesLabel.TabIndex = 0;
			this.NumberOfCopiesLabel.Text = "Копий:";
			// 
			// NameLabel
			// 
			this.NameLabel.AutoSize = true;
			this.NameLabel.Location = new System.Drawing.Point(7, 22);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(60, 13);
			this.NameLabel.TabIndex = 0;
			this.NameLabel.Text = "Название:";
			// 
			// StickerMasterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(489, 345);
			this.Controls.Add(this.Stage3Panel);
			this.Controls.Add(this.Stage2Panel);
			this.Controls.Add(this.Stage1Panel);
			this.Controls.Add(this.BackwardBtn);
			this.Controls.Add(this.ForwardBtn);
			this.Controls.Add(this.CancelBtn);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "StickerMasterForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Выносное табло: печать наклеек";
			this.Shown += new System.EventHandler(this.StickerMasterForm_Shown);
			this.Stage1Panel.ResumeLayout(false);
			this.Stage1Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
			this.Stage2Panel.ResumeLayout(false);
			this.TextsTabControl.ResumeLayout(false);
			this.TabPage0.ResumeLayout(false);
			this.TextSplitContainer.Panel1.ResumeLayout(false);
			this.TextSplitContainer.Panel2.ResumeLayout(false);
			this.TextSplitContainer.ResumeLayout(false);
			this.Stage3Panel.ResumeLayout(false);
			this.PreviewGroupBox.ResumeLayout(false);
			this.PrinterGroupBox.ResumeLayout(false);
			this.PrinterGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumberOfCopiesNumericUpDown)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
