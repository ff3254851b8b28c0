/*
 * Runs a three-step wizard that turns the pair configuration of one remote panel and its extension
 * panels into printable stickers. The caller fills the data set through DeviceData and sets
 * VTAddress before the form is shown. The Shown handler then fills the fixed first tab and creates
 * a tab for each further panel number found in the pair rows. Each tab holds two 33-row lists,
 * where row 0 is the column header and rows 2p+1 and 2p+2 hold the two texts of pair p. On the
 * last step the user picks a printer and a copy count, and the PrintPage handler draws the edited
 * texts from those lists, two stickers per sheet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik
{
	public partial class StickerMasterForm: Form
	{
		/* Поля */
		private const int MAX_STAGES = 3;
		/// <summary>
		/// Данные от контроллера
		/// </summary>
		private CfgDataSet wdata;
		/// <summary>
		/// Адрес ВТ
		/// </summary>
		private ulong vtadr;
		/// <summary>
		/// Текущий этап работы мастера
		/// </summary>
		private int currentstage;
		/// <summary>
		/// Chooses which of the two title strings the column headers and sticker titles use; it is
		/// set once in the constructor.
		/// </summary>
		private bool isZeus;
		/// <summary>
		/// Настройки принтера
		/// </summary>
		private PrinterSettings ps;
		/* Поля печати */
		/// <summary>
		/// Страниц в документе
		/// </summary>
		private int totalPages;
		/// <summary>
		/// Печатаемая страница
		/// </summary>
		private int currentPage;

		/* Свойства */
		/// <summary>
		/// Получение данных от контроллера
		/// </summary>
		public CfgDataSet DeviceData
		{
			// Returns the same instance the form reads from, so a caller fills this data set
			// before the form is shown rather than replacing it.
			get { return wdata; }
		}
		/// <summary>
		/// Получение/задание адреса ВТ
		/// </summary>
		public ulong VTAddress
		{
			// The Shown handler and PrintSticker both look up rows by this address, so it has to
			// be set before the form is shown.
			get { return vtadr; }
			set { vtadr = value; }
		}

		/// <summary>
		/// Read by the designer's Dispose; it stays null, so that Dispose only calls the base
		/// implementation.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/* Конструкторы */
		/// <summary>
		/// Конструктор для мастера выносного табло
		/// </summary>
		/// <param name="iszeus">true - Зевс</param>
		public StickerMasterForm(bool iszeus)
			:base()
		{
			// Must run first, because the fields set below refer to controls that
			// InitializeComponent creates.
			InitializeComponent();
			wdata = new CfgDataSet();
			// Stage numbers run from 1 to MAX_STAGES and must match the panel names Stage1Panel to
			// Stage3Panel.
			currentstage = 1;
			isZeus = iszeus;
			// This one settings object is handed to the print document and then changed in place
			// by the printer and copy-count handlers.
			ps = new PrinterSettings();
			totalPages = 0;
			// A value of -1 tells VTPrintDocument_PrintPage that a new print or preview run is
			// starting, so it recomputes the page count.
			currentPage = -1;
			// Keeps the drawing origin away from the page margins, because the sticker layout is
			// computed from PageBounds.
			VTPrintDocument.OriginAtMargins = false;
		}

		/* Методы */
		private void CancelBtn_Click(object sender, EventArgs e)
		{
			// Closes the form only after the user confirms with Yes; any other answer leaves the
			// wizard on its current stage.
			if (MessageBox.Show("Закрыть мастер?", "Подтверждение", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
				== DialogResult.Yes)
			{
				Close();
			}
		}
		/// <summary>
		/// Acts on the button caption, not on the stage number: StagePanel_VisibleChanged sets the
		/// caption to the "next" text on stages 1 and 2 and to the "print" text on stage 3.
		/// </summary>
		private void ForwardBtn_Click(object sender, EventArgs e)
		{
			if (ForwardBtn.Text == "Вперед")
			{
				// Скрываем текущую панель страниц
				string panelname = "Stage" + currentstage.ToString() + "Panel";
				// Controls.Find searches nested controls by name and returns an array, so a panel
				// renamed in the designer would leave the array empty here. Hiding the old panel
				// first means the VisibleChanged of the new panel runs last and decides the
				// caption.
				Control[] ctr1 = Controls.Find(panelname, true); ctr1[0].Visible = false;
				// Активируем следующую панель страниц
				currentstage++;
				// Если дошли до максимума этапов, блокируем кнопку "Вперед"
				if (currentstage == MAX_STAGES) ForwardBtn.Enabled = false;
				panelname = "Stage" + currentstage.ToString() + "Panel";
				// Showing stage 3 fires StagePanel_VisibleChanged, which switches the caption to
				// print and enables the button again after the line above disabled it.
				Control[] ctr = Controls.Find(panelname, true); ctr[0].Visible = true;
				// Разблокируем кнопку "Назад"
				BackwardBtn.Enabled = true;
			}
			else if (ForwardBtn.Text == "Печать")
			{
				// Предпросмотр Mono оставляет документу свой контроллер печати: задаем обычный (как по умолчанию в .NET)
				VTPrintDocument.PrintController = new PrintControllerWithStatusDialog(new StandardPrintController());
				// Each call starts a fresh run: VTPrintDocument_PrintPage sees currentPage at -1
				// and prints every tab, two per sheet.
				VTPrintDocument.Print();
			}
		}
		private void BackwardBtn_Click(object sender, EventArgs e)
		{
			// Скрываем текущую панель страниц
			string panelname = "Stage" + currentstage.ToString() + "Panel";
			// Mirrors ForwardBtn_Click in reverse. The current panel is hidden before the previous
			// one is shown, so the caption that panel sets on becoming visible takes effect.
			Control[] ctr1 = Controls.Find(panelname, true); ctr1[0].Visible = false;
			// Активируем предыдущую панель страниц
			currentstage--;
			// Если мы досигли первого этапа, блокируем кнопку "Назад"
			if (currentstage == 1) BackwardBtn.Enabled = false;
			panelname = "Stage" + currentstage.ToString() + "Panel";
			// Showing stage 1 or 2 resets the caption to the "next" text through
			// StagePanel_VisibleChanged, so ForwardBtn_Click moves between stages again instead of
			// printing.
			Control[] ctr = Controls.Find(panelname, true); ctr[0].Visible = true;
			// Разблокируем кнопку "Вперед"
			ForwardBtn.Enabled = true;
		}
		/// <summary>
		/// Обработка скрытия/показа панелей одной функцией
		/// </summary>
		private void StagePanel_VisibleChanged(object sender, EventArgs e)
		{
			// VisibleChanged also fires when a panel is hidden; only the panel that becomes
			// visible updates the title and the forward button.
			if ((sender as Control).Visible)
			{
				switch ((sender as Control).Name)
				{
					case "Stage1Panel": this.Text = "Выносное табло: печать наклеек";
						ForwardBtn.Text = "Вперед";
						break;

					case "Stage2Panel": this.Text = "Выносное табло: задание текстов";
						ForwardBtn.Text = "Вперед";
						break;

					case "Stage3Panel": this.Text = "Выносное табло: настройка печати";
						ForwardBtn.Text = "Печать";
						ForwardBtn.Enabled = true;
						// Forces the preview to call PrintPage again, so any texts edited on stage
						// 2 appear in it.
						VTPreviewControl.InvalidatePreview();
						break;
				}
			}
		}

		/// <summary>
		/// Обработка появления формы
		/// </summary>
		private void StickerMasterForm_Shown(object sender, EventArgs e)
		{
			// The device row for vtadr must exist in wdata; its pair rows drive the tabs and the
			// list texts below.
			CfgDataSet.vt_pairRow[] vt_pairrows = wdata.devices.FindByaddress(vtadr).Getvt_pairRows();
			int vtnum, pairnum;
			TabPage page;
			ListView lv;
			ListViewItem item1, item2;
			// Перебираем все пары ВТ
			foreach (CfgDataSet.vt_pairRow row in vt_pairrows)
			{
				// Each panel has 32 pairs. For example, pair_number 50 gives panel 1 and pair 18,
				// which goes to the right list of the tab named TabPage1.
				vtnum = row.pair_number / 32;
				pairnum = row.pair_number % 32;
				page = TextsTabControl.TabPages["TabPage" + vtnum.ToString()];
				// Tabs for panels after 0 are created the first time a row refers to them, so the
				// tab order follows the order of the rows. A panel number that no row uses gets no
				// tab.
				if (page == null) page = CreateTab(vtnum);
				// Pairs 0 to 15 go to the left list and pairs 16 to 31 to the right list, so each
				// list holds 16 pairs.
				lv = page.Controls.Find((pairnum > 15) ? "RightLineListView" : "LeftLineListView", true)[0] as ListView;
				// Row 0 of each list is the column header that PrintColumn prints above the
				// column.
				if (vtnum == 0) lv.Items[0].Text = isZeus ? "ЗЕВС-Т" : "ПОСЕЙДОН-Н-Т";
				else lv.Items[0].Text = isZeus ? "ЗЕВС-ТР" : "ПОСЕЙДОН-Н-ТР";
				// Pair p of a column maps to rows 2p+1 and 2p+2. For example, pairnum 18 becomes
				// column pair 2, which uses rows 5 and 6.
				item1 = lv.Items[((pairnum > 15) ? (pairnum - 16 + 1) * 2 - 1 : (pairnum + 1) * 2 - 1)];
				item2 = lv.Items[(pairnum > 15) ? (pairnum - 16 + 1) * 2 : (pairnum + 1) * 2];
				switch (ZBUSBase.GetRTModeCodeByString(row.pair_type))
				{
					case REMOTE_TABLE_MODES.FIRE_ALARM:
						CfgDataSet.zones_fRow fr = wdata.zones_f.FindBynumber(row.pair_base);
						// When the zone number is not in zones_f, only the first row gets a
						// fallback text that includes the number, and the second row keeps its old
						// text.
						if (fr == null)
						{
							item1.Text = "Зона Посейдон-Н " + row.pair_base.ToString();
						}
						else
						{
							item1.Text = fr.text + ": Пожар";
							item2.Text = fr.text + ": Неиспр.";
						}
						break;

					case REMOTE_TABLE_MODES.FIRE_EXT:
						CfgDataSet.zones_fRow ff = wdata.zones_f.FindBynumber(row.pair_base);
						if (ff == null)
						{
							item1.Text = "Направление Посейдон-Н " + row.pair_base.ToString();
						}
						else
						{
							item1.Text = ff.text + ": Тушение";
							item2.Text = ff.text + ": Авт.откл.";
						}
						break;

					case REMOTE_TABLE_MODES.PUMP_STATION:
						// The texts depend on the pair's position in its column, 0 to 15, and
						// match what PrintColumn expects in this mode. Rows 1, 4, 6 and 20 become
						// the captions and single boxes that PrintColumn draws in place of cells 0
						// to 2 and cell 9.
						int rem = pairnum % 16;
						switch (rem)
						{
							case 0: item1.Text = "ПИТАНИЕ"; item2.Text = "Основное: отказ"; break;
							case 1: item2.Text = "Резервное: отказ"; break;
							case 2: item2.Text = "ПРИВОДЫ"; break;
							case 3:
							case 4:
							case 5:
							case 6:
							case 7:
							// Positions 3 to 8 stand for drives 1 to 6. For example, position 5
							// labels drive 3.
							case 8: item1.Text = "Пр." + (rem - 2).ToString() + ":Работа";
								item2.Text = "Пр." + (rem - 2).ToString() + ":Блок.авт.пуска";
								break;
							case 9: item2.Text = "АВАР. СИГНАЛЫ"; break;
							case 10: item2.Text = "Переп. дренажа"; break;
							case 11: item2.Text = "Давление воды"; break;
							case 12: item2.Text = "Давление воздуха"; break;
							case 13: item2.Text = "Уровень ОТВ"; break;
							case 14: item2.Text = "Переполнение ПБ"; break;
							case 15: item2.Text = "Доступ в насосную"; break;
						}
						break;
				}
			}
			// Проверяем, установлены ли принтеры на компьютере
			if (PrinterSettings.InstalledPrinters.Count == 0)
			{
				// Если нет, то закрываем мастер
				MessageBox.Show("В системе нет установленных принтеров.\r\nНевозможно создать наклейки", "Ошибка",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Close is followed by return, so the printer list below is never filled when no
				// printer is installed.
				Close();
				return;
			}
			// Если есть, то добавляем их в список
			foreach (string printer in PrinterSettings.InstalledPrinters)
				NameComboBox.Items.Add(printer);
			// Selecting index 0 raises NameComboBox_SelectedIndexChanged, which sets up ps and the
			// print document for the first printer.
			NameComboBox.SelectedIndex = 0;
		}
		/// <summary>
		/// Динамическое создание новой страницы
		/// </summary>
		private TabPage CreateTab(int vtnum)
		{
			// Rebuilds the designer layout of TabPage0 in code. The control names
			// "LeftLineListView" and "RightLineListView" must stay the same, because the Shown
			// handler and the print methods find the lists by these names.
			TabPage newpage = new TabPage();
			SplitContainer sc = new SplitContainer();
			ListView rightlist = new System.Windows.Forms.ListView();
			ColumnHeader rightheader = new System.Windows.Forms.ColumnHeader();
			ListView leftlist = new System.Windows.Forms.ListView();
			ColumnHeader leftheader = new System.Windows.Forms.ColumnHeader();
			newpage.SuspendLayout();
			sc.Panel1.SuspendLayout();
			sc.Panel2.SuspendLayout();
			sc.SuspendLayout();
			// 
			// TabPage
			// 
			newpage.Controls.Add(sc);
			newpage.Location = new System.Drawing.Point(4, 22);
			// The Shown handler looks tabs up by this name, which keeps a second row with the same
			// panel number from creating a duplicate tab.
			newpage.Name = "TabPage" + vtnum.ToString();
			newpage.Padding = new System.Windows.Forms.Padding(3);
			newpage.Size = new System.Drawing.Size(457, 266);
			newpage.TabIndex = vtnum;
			// PrintSticker parses the panel number back out of this text, so the prefix and number
			// format must stay in step with it.
			newpage.Text = "ВТР" + vtnum.ToString();
			newpage.UseVisualStyleBackColor = true;
			// 
			// SplitContainer
			// 
			sc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			sc.Dock = System.Windows.Forms.DockStyle.Fill;
			sc.Location = new System.Drawing.Point(3, 3);
			sc.Name = "TextSplitContainer";
			sc.Panel1.Controls.Add(leftlist);
			sc.Panel2.Controls.Add(rightlist);
			sc.Size = new System.Drawing.Size(451, 260);
			sc.SplitterDistance = 223;
			sc.TabIndex = 0;
			// 
			// RightLineListView
			// 
			rightlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
			rightlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { rightheader });
			rightlist.Dock = System.Windows.Forms.DockStyle.Fill;
			rightlist.FullRowSelect = true;
			rightlist.GridLines = true;
			rightlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			// There are 33 rows, one header row plus two rows for each of the 16 pairs, and this
			// is the same count the designer gives TabPage0.
			rightlist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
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
			rightlist.LabelEdit = true;
			rightlist.Location = new System.Drawing.Point(0, 0);
			rightlist.MultiSelect = false;
			rightlist.Name = "RightLineListView";
			rightlist.Size = new System.Drawing.Size(222, 258);
			rightlist.TabIndex = 1;
			rightlist.UseCompatibleStateImageBehavior = false;
			rightlist.View = System.Windows.Forms.View.Details;
			// 
			// RightPartColumn
			// 
			rightheader.Text = "Правая линейка";
			rightheader.Width = 220;
			// 
			// LeftLineListView
			// 
			leftlist.BorderStyle = System.Windows.Forms.BorderStyle.None;
			leftlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { leftheader });
			leftlist.Dock = System.Windows.Forms.DockStyle.Fill;
			leftlist.FullRowSelect = true;
			leftlist.GridLines = true;
			leftlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			leftlist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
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
			leftlist.LabelEdit = true;
			leftlist.Location = new System.Drawing.Point(0, 0);
			leftlist.MultiSelect = false;
			leftlist.Name = "LeftLineListView";
			leftlist.Size = new System.Drawing.Size(221, 258);
			leftlist.TabIndex = 0;
			leftlist.UseCompatibleStateImageBehavior = false;
			leftlist.View = System.Windows.Forms.View.Details;
			// 
			// LeftPartColumn
			// 
			leftheader.Text = "Левая линейка";
			leftheader.Width = 220;
			// 
			TextsTabControl.Controls.Add(newpage);
			newpage.ResumeLayout(false);
			sc.Panel1.ResumeLayout(false);
			sc.Panel2.ResumeLayout(false);
			sc.ResumeLayout(false);
			return newpage;
		}

		private void NameComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Every change of printer resets the copy count to 1 and forces single-sided printing
			// from page 0.
			ps.PrinterName = (string)NameComboBox.SelectedItem;
			ps.Copies = 1;
			ps.Duplex = Duplex.Simplex;
			ps.FromPage = 0;
			// MaximumCopies is read from the printer just selected, so the allowed copy count
			// follows the printer; Mono reports 0 for CUPS printers, so it is kept at least 1.
			NumberOfCopiesNumericUpDown.Maximum = Math.Max(ps.MaximumCopies, 1);
			VTPrintDocument.PrinterSettings = ps;
			// After the loop, index equals the paper-size count when the printer lists no A4 size.
			// For example, 5 sizes without A4 leave index at 5, which leads to the error message.
			int index = 0;
			for (index = 0; index < ps.PaperSizes.Count; index++)
			{
				if (ps.PaperSizes[index].Kind == PaperKind.A4)
				{
					break;
				}
			}
			if (index < ps.PaperSizes.Count)
			{
				// Only the A4 case changes the document's paper size; in the other case the
				// previous page settings stay in place.
				VTPrintDocument.DefaultPageSettings.PaperSize = ps.PaperSizes[index];
				VTPrintDocument.PrinterSettings = ps;
			}
			else
			{
				MessageBox.Show("Выбранный принтер не поддерживает формат A4", "Ошибка",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void NumberOfCopiesNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			// The value lands on the ps object that the print document already holds, so the next
			// Print uses the new count.
			ps.Copies = (short)NumberOfCopiesNumericUpDown.Value;
		}

		private void VTPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			if (currentPage == -1)
			{
				// Each sheet carries two tabs, so the count is rounded up: 3 tabs give (3+1)/2 = 2
				// sheets, and 1 tab gives 1 sheet.
				totalPages = (TextsTabControl.TabPages.Count + 1) / 2;
				currentPage = 0;
				// Shows all sheets side by side in the preview.
				VTPreviewControl.Columns = totalPages;
			}
			// Печать левой части
			PrintSticker(e.Graphics, TextsTabControl.TabPages[currentPage * 2],
				new Rectangle(e.PageBounds.X, e.PageBounds.Y, e.PageBounds.Width / 2, e.PageBounds.Height));
			// Печать правой части
			if (TextsTabControl.TabPages.Count > currentPage * 2 + 1)
				PrintSticker(e.Graphics, TextsTabControl.TabPages[currentPage * 2 + 1],
				new Rectangle(e.PageBounds.X + (int)(e.PageBounds.Width / 2 * 0.94), e.PageBounds.Y,
				e.PageBounds.Width / 2, e.PageBounds.Height));
			// Sheet k prints tab 2k on its left half and, if that tab exists, tab 2k+1 on its
			// right half. The right half starts at 94% of the half width, so both stickers overlap
			// where their 6% margins meet.
			currentPage++;
			if (currentPage == totalPages)
			{
				e.HasMorePages = false;
				// Resetting to -1 lets the next preview or print run start again from the first
				// sheet.
				currentPage = -1;
				totalPages = 0;
			}
			else
			{
				e.HasMorePages = true;
			}
		}

		private void VTPreviewControl_MouseClick(object sender, MouseEventArgs e)
		{
			// Если нормальный масштаб, то выбираем некрупный масштаб
			if (VTPreviewControl.Zoom == 1.0)
			{
				// Switches between full size and the 0.12 zoom that the designer sets at start.
				VTPreviewControl.Zoom = (double)120/1000;
			}
			else // Если некрупный, то выбираем нормальный масштаб
			{
				VTPreviewControl.Zoom = 1.0;
			}
		}

		private void PrintSticker(Graphics gr, TabPage page, Rectangle rect)
		{
			Pen pen = new Pen(Color.Black, 1.0f); // Черное перо для линий
			// The sticker outline keeps the top edge of the given area, leaves 6% of the width on
			// the left, takes 88% of the width and 94% of the height.
			Rectangle rect2 = new Rectangle((int)(rect.X + (rect.Width * 0.06)), rect.Y,
				(int)(rect.Width * 0.88), (int)(rect.Height * 0.94));
			// Печатаем контур наклейки
			gr.DrawRectangle(pen, rect2);
			// Печатаем фон
			gr.FillRectangle(new SolidBrush(Color.FromArgb(150, 150, 150)), rect2);
			// Печатаем заголовок наклейки
			string str = null;
			// Only the first tab is the main panel; every other tab gets the extension-panel
			// title.
			if (page == TextsTabControl.TabPages[0]) str = isZeus ? "ЗЕВС-Т" : "ПОСЕЙДОН-Н-Т";
			else str = isZeus ? "ЗЕВС-ТР" : "ПОСЕЙДОН-Н-ТР";
			Font font = new Font("Arial", 18, FontStyle.Bold);
			Size size = TextRenderer.MeasureText(str, font);
			// Centres the text horizontally using its measured width. The text is drawn half its
			// own height below the top edge of the sticker.
			float strposx = rect2.X + (rect2.Width / 2) - (size.Width / 2);
			float strposy = rect2.Y + (size.Height / 2);
			gr.DrawString(str, font, new SolidBrush(Color.Black), strposx, strposy);
			strposy += size.Height / 2;
			// Печатаем тип табло
			string typestr = "ТАБЛО ВЫНОСНОЕ";
			font = new Font("Arial", 10, FontStyle.Bold);
			size = TextRenderer.MeasureText(typestr, font);
			strposx = rect2.X + (rect2.Width / 2) - (size.Width / 2);
			strposy += rect2.Y + (size.Height / 2) + 8f;
			gr.DrawString(typestr, font, new SolidBrush(Color.Black), strposx, strposy);
			// Определяем, какие алгоритмы у данного ВТ
			bool isbuns = false;
			int vtnum = 0;
			// The first tab's text has no number. For other tabs, the three prefix characters are
			// trimmed from the start, so a tab text with the prefix and 2 yields panel 2.
			if (page.Text == "ВТ") vtnum = 0;
			else vtnum = int.Parse(page.Text.TrimStart("ВТР".ToCharArray()));
			// The mode of a column is judged by its second pair (number 1 on the left, 17 on the
			// right) and applies to the whole column. FindByaddresspair_number returns null if
			// that pair is not configured, and the column is then printed in the normal mode.
			CfgDataSet.vt_pairRow vt_pairrow = wdata.vt_pair.FindByaddresspair_number(vtadr, (byte)(vtnum * 32 + 1));
			if (vt_pairrow != null && vt_pairrow.pair_type == ZBUSBase.GetRTModeStringByCode(REMOTE_TABLE_MODES.PUMP_STATION)) isbuns = true;
			// The left column starts a fixed offset from the sticker's left edge and is half the
			// sticker wide, and the right column starts at the middle of the sticker.
			PrintColumn(gr, new Rectangle((int)(rect2.X + 7.846f), rect2.Y, rect2.Width / 2, rect2.Height),
				page.Controls.Find("LeftLineListView", true)[0] as ListView, isbuns);
			isbuns = false;
			vt_pairrow = wdata.vt_pair.FindByaddresspair_number(vtadr, (byte)(vtnum * 32 + 17));
			if (vt_pairrow != null && vt_pairrow.pair_type == ZBUSBase.GetRTModeStringByCode(REMOTE_TABLE_MODES.PUMP_STATION)) isbuns = true;
			PrintColumn(gr, new Rectangle(rect2.X + (rect2.Width / 2), rect2.Y, rect2.Width / 2, rect2.Height),
				page.Controls.Find("RightLineListView", true)[0] as ListView, isbuns);
			// Draws fixed separator lines starting 100 units below the top of the sticker: a short
			// line and a vertical line at the left edge, and a similar pair just right of the
			// middle.
			gr.DrawLine(pen, (float)rect2.X, (float)(rect2.Y + 100), rect2.X + 44.384f, (float)(rect2.Y + 100));
			gr.DrawLine(pen, rect2.X + 44.384f, (float)(rect2.Y + 100), rect2.X + 44.384f, (float)(rect2.Y + rect2.Height));
			gr.DrawLine(pen, rect2.X + (rect2.Width / 2) + 7, rect2.Y + rect2.Height, rect2.X + (rect2.Width / 2) + 7, rect2.Y + 100);
			gr.DrawLine(pen, (float)(rect2.X + (rect2.Width / 2) + 7), (float)(rect2.Y + 100), rect2.X + (rect2.Width / 2) + 36.538f, (float)(rect2.Y + 100));
			gr.DrawLine(pen, rect2.X + (rect2.Width / 2) + 36.538f, (float)(rect2.Y + 100), rect2.X + (rect2.Width / 2) + 36.538f, (float)(rect2.Y + rect2.Height));
		}

		private void PrintColumn(Graphics gr, Rectangle rect, ListView src, bool isbuns)
		{
			Pen pen = new Pen(Color.Black, 1.0f); // Черное перо для линий
			// Печатаем заголовок
			string str = src.Items[0].Text.ToUpperInvariant();
			Font font = new Font("Arial", 10, FontStyle.Underline);
			Size size = TextRenderer.MeasureText(str, font);
			gr.DrawString(str, font, Brushes.Black, (float)(rect.X + (rect.Width / 2) - (size.Width / 2)), rect.Y - (size.Height / 2) + 85);
			// Печатаем шаблоны
			font = new Font("Arial", 10, FontStyle.Regular);
			Rectangle rect2 = Rectangle.Empty;
			// Draws 16 cells. Cell i has a top and a bottom lamp circle and shows rows 2i+1 and
			// 2i+2, and each cell starts 100 + i*62.768 units down. For example, cell 3 shows rows
			// 7 and 8 and starts about 288 units below the column top.
			for (int i = 0; i < 16; i++)
			{
				// Печать ревунов
				if (isbuns)
				{
					Font fontbold = new Font("Arial", 10, FontStyle.Bold);
					// This mode replaces cells 0 to 2 with a bold caption from row 1, two
					// single-lamp boxes showing rows 2 and 4, and a second bold caption from row
					// 6.
					if (i == 0)
					{
						str = src.Items[1].Text;
						size = TextRenderer.MeasureText(str, fontbold);
						float spx = rect.X + (rect.Width / 2) - (size.Width / 2);
						float spy = rect.Y + (size.Height / 2) + 95;
						gr.DrawString(str, fontbold, new SolidBrush(Color.Black), spx, spy);
						rect2 = new Rectangle((int)(rect.X + 11.769f), rect.Y + 124, 165, 25);
						gr.DrawRoundRect(pen, 10, rect2, Color.White);
						gr.DrawEllipse(pen, rect2.X + 11.769f, rect2.Y + 6.67f, 13, 13);
						str = src.Items[2].Text;
						size = TextRenderer.MeasureText(str, font);
						gr.DrawString(str, font, Brushes.Black, rect2.X + 30, rect2.Y + (rect2.Height / 2) - (size.Height / 2));
						rect2 = new Rectangle((int)(rect.X + 11.769f), rect.Y + 187, 165, 25);
						gr.DrawRoundRect(pen, 10, rect2, Color.White);
						gr.DrawEllipse(pen, rect2.X + 11.769f, rect2.Y + 6.67f, 13, 13);
						str = src.Items[4].Text;
						size = TextRenderer.MeasureText(str, font);
						gr.DrawString(str, font, Brushes.Black, rect2.X + 30, rect2.Y + (rect2.Height / 2) - (size.Height / 2));
						str = src.Items[6].Text;
						size = TextRenderer.MeasureText(str, fontbold);
						spx = rect.X + (rect.Width / 2) - (size.Width / 2);
						spy = rect.Y + (size.Height / 2) + 255;
						gr.DrawString(str, fontbold, new SolidBrush(Color.Black), spx, spy);
						// Setting i to 2 makes the loop's increment go on to cell 3, so cells 1
						// and 2 are not drawn again.
						i = 2;
						continue;
					}
					// This mode replaces cell 9 with a bold caption taken from row 20, and no lamp
					// box is drawn for that cell.
					if (i == 9)
					{
						str = src.Items[20].Text;
						size = TextRenderer.MeasureText(str, fontbold);
						float spx = rect.X + 40;
						float spy = rect.Y + (size.Height / 2) + 695;
						gr.DrawString(str, fontbold, new SolidBrush(Color.Black), spx, spy);
						continue;
					}
				}
				// Печать лампочек
				rect2 = new Rectangle((int)(rect.X + 11.769f), (int)(rect.Y + (i * (51 + 11.768)) + 100), 165, 51);
				// Прямоугольник перекрашивает цвет линий
				gr.DrawRoundRect(pen, 10, rect2, Color.White);
				gr.DrawEllipse(pen, rect2.X + 11.769f, rect2.Y + 6.67f, 13, 13);  // Верхний кружок
				gr.DrawEllipse(pen, rect2.X + 11.769f, rect2.Y + rect2.Height - 19.615f, 13, 13); // Нижний кружок
				str = src.Items[(i * 2) + 1].Text;
				size = TextRenderer.MeasureText(str, font);
				gr.DrawString(str, font, Brushes.Black, rect2.X + 30, rect2.Y + (rect2.Height / 4) - (size.Height / 2) + 2);
				str = src.Items[(i * 2) + 2].Text;
				size = TextRenderer.MeasureText(str, font);
				gr.DrawString(str, font, Brushes.Black, rect2.X + 30, rect2.Y + ((rect2.Height * 3) / 4) - (size.Height / 2));
			}
		}
	}
}
