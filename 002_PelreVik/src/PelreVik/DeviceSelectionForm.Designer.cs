namespace PelreVik
{
	partial class DeviceSelectionForm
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
			if (disposing && (components != null)) {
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
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Адресные устройства \"HOCHIKI-Е\"", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Устройства СПБ \"Посейдон-Н-ПТ-0-Е\"", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("Устройства СОТС \"Зевс\"", System.Windows.Forms.HorizontalAlignment.Left);
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("КШ HOCHIKI", 0);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("МА \"Посейдон-Н-АМ(п)-Е\"", 1);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("МА \"Посейдон-Н-АМ(р)-Е\"", 2);
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("МА \"Посейдон-Н-АМ(в)-Е\"", 3);
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("ВТ \"Посейдон-Н-Т-Е\"", 4);
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("ППКУП(БУП) \"Посейдон-Н-СБ-Г-Е\"", 5);
			System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("ППКУП(БУП) \"Посейдон-Н-СБ-В-Е\"", 6);
			System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("ППКУП(БУП) \"Посейдон-Н-СБ-П-Е\"", 7);
			System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("БУНС \"БУНС-Н-Е\"", 9);
			System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem("Концентратор \"Посейдон-Н-К-Е\"", 10);
			System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem("Концентратор \"Посейдон-Н-К-E\"", 10);
			System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem("КЛО \"Зевс-КЛО\"", 11);
			System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem("ВТ \"Зевс-Т\"", 4);
			System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem("ППКУП(БУП) \"Посейдон-Н-СБ-ЭП\"", 8);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSelectionForm));
			this.DeviceSelectionLabel = new System.Windows.Forms.Label();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this.DeviceSelectionListView = new System.Windows.Forms.ListView();
			this.LargeImageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// DeviceSelectionLabel
			// 
			this.DeviceSelectionLabel.AutoSize = true;
			this.DeviceSelectionLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.DeviceSelectionLabel.Location = new System.Drawing.Point(12, 9);
			this.DeviceSelectionLabel.Name = "DeviceSelectionLabel";
			this.DeviceSelectionLabel.Size = new System.Drawing.Size(120, 13);
			this.DeviceSelectionLabel.TabIndex = 0;
			this.DeviceSelectionLabel.Text = "Выберите устройство:";
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CancelBtn.Location = new System.Drawing.Point(357, 435);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 1;
			this.CancelBtn.Text = "Отмена";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Enabled = false;
			this.OKBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OKBtn.Location = new System.Drawing.Point(276, 435);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 2;
			this.OKBtn.Text = "ОК";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// DeviceSelectionListView
			// 
			this.DeviceSelectionListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.DeviceSelectionListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.DeviceSelectionListView.FullRowSelect = true;
			listViewGroup1.Header = "Адресные устройства \"HOCHIKI-Е\"";
			listViewGroup1.Name = "HOCHIKIDevicesListViewGroup";
			listViewGroup2.Header = "Устройства СПБ \"Посейдон-Н-ПТ-0-Е\"";
			listViewGroup2.Name = "PoseidonHDevicesListViewGroup";
			listViewGroup3.Header = "Устройства СОТС \"Зевс\"";
			listViewGroup3.Name = "IntruderAlarmDevicesListViewGroup";
			this.DeviceSelectionListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3});
			this.DeviceSelectionListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.DeviceSelectionListView.HideSelection = false;
			listViewItem1.StateImageIndex = 0;
			listViewItem1.ToolTipText = "КШ HOCHIKI";
			listViewItem2.StateImageIndex = 0;
			listViewItem2.ToolTipText = "МА \"Посейдон-Н-АМ(п)-Е\"";
			listViewItem3.StateImageIndex = 0;
			listViewItem3.ToolTipText = "МА \"Посейдон-Н-АМ(р)-Е\"";
			listViewItem4.StateImageIndex = 0;
			listViewItem4.ToolTipText = "МА \"Посейдон-Н-АМ(в)-Е\"";
			listViewItem5.StateImageIndex = 0;
			listViewItem5.ToolTipText = "ВТ \"Посейдон-Н-Т-Е\"";
			listViewItem6.StateImageIndex = 0;
			listViewItem6.ToolTipText = "ППКУП(БУП) \"Посейдон-Н-СБ-Г-Е\"";
			listViewItem7.StateImageIndex = 0;
			listViewItem7.ToolTipText = "ППКУП(БУП) \"Посейдон-Н-СБ-В-Е\"";
			listViewItem8.StateImageIndex = 0;
			listViewItem8.ToolTipText = "ППКУП(БУП) \"Посейдон-Н-СБ-П-Е\"";
			listViewItem9.StateImageIndex = 0;
			listViewItem9.ToolTipText = "БУНС \"БУНС-Н-Е\"";
			listViewItem10.StateImageIndex = 0;
			listViewItem10.ToolTipText = "Концентратор \"Посейдон-Н-К-Е\"";
			listViewItem11.StateImageIndex = 0;
			listViewItem11.ToolTipText = "Концентратор \"Посейдон-Н-К-E\"";
			listViewItem12.StateImageIndex = 0;
			listViewItem12.ToolTipText = "КЛО \"Зевс-КЛО\"";
			listViewItem13.StateImageIndex = 0;
			listViewItem13.ToolTipText = "ВТ \"Зевс-Т\"";
			listViewItem14.StateImageIndex = 0;
			listViewItem14.ToolTipText = "ППКУП(БУП) \"Посейдон-Н-СБ-ЭП\"";
			this.DeviceSelectionListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem14,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13});
			this.DeviceSelectionListView.LargeImageList = this.LargeImageList;
			this.DeviceSelectionListView.Location = new System.Drawing.Point(12, 25);
			this.DeviceSelectionListView.Name = "DeviceSelectionListView";
			this.DeviceSelectionListView.ShowItemToolTips = true;
			this.DeviceSelectionListView.Size = new System.Drawing.Size(420, 404);
			this.DeviceSelectionListView.TabIndex = 3;
			this.DeviceSelectionListView.UseCompatibleStateImageBehavior = false;
			this.DeviceSelectionListView.SelectedIndexChanged += new System.EventHandler(this.DeviceSelectionListView_SelectedIndexChanged);
			this.DeviceSelectionListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DeviceSelectionListView_MouseDoubleClick);
			// 
			// LargeImageList
			// 
			this.LargeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LargeImageList.ImageStream")));
			this.LargeImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.LargeImageList.Images.SetKeyName(0, "hochiki_logo_32.png");
			this.LargeImageList.Images.SetKeyName(1, "AM(п)_32.png");
			this.LargeImageList.Images.SetKeyName(2, "AM(p)_32.png");
			this.LargeImageList.Images.SetKeyName(3, "AM(в)_32.png");
			this.LargeImageList.Images.SetKeyName(4, "ВТ_32.png");
			this.LargeImageList.Images.SetKeyName(5, "СП(Б)-Г_32_2.png");
			this.LargeImageList.Images.SetKeyName(6, "СП(Б)-В_32.png");
			this.LargeImageList.Images.SetKeyName(7, "СП(Б)-П_32.png");
			this.LargeImageList.Images.SetKeyName(8, "СБ-ЭП.png");
			this.LargeImageList.Images.SetKeyName(9, "BUNS_321.png");
			this.LargeImageList.Images.SetKeyName(10, "К_32.png");
			this.LargeImageList.Images.SetKeyName(11, "КЛО32.png");
			this.LargeImageList.Images.SetKeyName(12, "АЛПУ_32.png");
			this.LargeImageList.Images.SetKeyName(13, "AОБ_32.png");
			this.LargeImageList.Images.SetKeyName(14, "AРБ_32.png");
			// 
			// DeviceSelectionForm
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(444, 470);
			this.Controls.Add(this.DeviceSelectionListView);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.DeviceSelectionLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "DeviceSelectionForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Создание нового устройства";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.Label DeviceSelectionLabel;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.ImageList LargeImageList;
		private System.Windows.Forms.ListView DeviceSelectionListView;
	}
}
