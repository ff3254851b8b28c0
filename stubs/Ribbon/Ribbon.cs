// Замена библиотеки элемента управления Ribbon: сама лента (элемент управления вверху окна).
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// Лента: вкладки, на вкладках панели, на панелях кнопки и списки.
    /// Рисуется обычными элементами WinForms: TabControl, GroupBox, FlowLayoutPanel.
    /// </summary>
    public class Ribbon : Control
    {
        private readonly TabControl tabControl;
        private readonly ToolTip toolTip;

        public Ribbon()
        {
            Dock = DockStyle.Top;
            Size = new Size(200, 130);
            Tabs = new RibbonCollection<RibbonTab>(new Action<RibbonTab>(TabAdded), new Action(Rebuild));
            OrbDropDown = new RibbonOrbDropDown();
            CaptionBarVisible = true;
            OrbVisible = true;
            tabControl = new TabControl();
            tabControl.Dock = DockStyle.Fill;
            Controls.Add(tabControl);
            toolTip = new ToolTip();
        }

        public RibbonCollection<RibbonTab> Tabs { get; private set; }

        /// <summary>
        /// Меню кнопки orb (в заменителе не показывается)
        /// </summary>
        public RibbonOrbDropDown OrbDropDown { get; private set; }

        /// <summary>
        /// OrbImage, OrbStyle, OrbVisible, CaptionBarVisible, Minimized, ThemeColor and TabsMargin
        /// are only stored in this stub and change nothing on screen. The Ribbon library, in
        /// contrast, draws the orb and the caption bar, applies the colour theme and collapses the
        /// ribbon when it is minimized.
        /// </summary>
        public Image OrbImage { get; set; }
        public RibbonOrbStyle OrbStyle { get; set; }
        public bool OrbVisible { get; set; }
        public bool CaptionBarVisible { get; set; }
        public bool Minimized { get; set; }
        public RibbonTheme ThemeColor { get; set; }
        public Padding TabsMargin { get; set; }

        /// <summary>
        /// Шрифт заголовков вкладок
        /// </summary>
        public Font RibbonTabFont
        {
            get { return tabControl.Font; }
            set { tabControl.Font = value; }
        }

        private void TabAdded(RibbonTab tab)
        {
            tab.Ribbon = this;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Rebuild();
        }

        /// <summary>
        /// Заново разложить вкладки, панели и элементы (после создания окна и при изменении состава)
        /// </summary>
        internal void Rebuild()
        {
            if (!IsHandleCreated) return;
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(Rebuild)); return; }

            int selected = tabControl.SelectedIndex;
            tabControl.SuspendLayout();
            foreach (TabPage page in tabControl.TabPages)
            {
                // элементы управления элементов ленты остаются жить, убираются только вкладки и группы
                foreach (Control pnl in page.Controls)
                    foreach (Control grp in pnl.Controls)
                        foreach (Control flow in grp.Controls)
                            flow.Controls.Clear();
                page.Dispose();
            }
            tabControl.TabPages.Clear();

            // высота столбца элементов панели: место на вкладке без заголовка и рамки группы
            int itemsHeight = Math.Max(30, tabControl.DisplayRectangle.Height - Font.Height - 12);
            foreach (RibbonTab tab in Tabs)
            {
                TabPage page = new TabPage(tab.Text);
                FlowLayoutPanel panels = new FlowLayoutPanel();
                panels.Dock = DockStyle.Fill;
                panels.WrapContents = false;
                panels.AutoScroll = true;
                panels.Font = Font;
                foreach (RibbonPanel panel in tab.Panels)
                {
                    GroupBox grp = new GroupBox();
                    grp.Text = panel.Text;
                    grp.AutoSize = true;
                    grp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    grp.Margin = new Padding(2, 0, 2, 0);
                    grp.Padding = new Padding(2, 0, 2, 2);
                    FlowLayoutPanel items = new FlowLayoutPanel();
                    items.FlowDirection = FlowDirection.TopDown;
                    items.WrapContents = true;
                    items.AutoSize = true;
                    items.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                    items.MaximumSize = new Size(0, itemsHeight);
                    items.Margin = new Padding(0);
                    items.Location = grp.DisplayRectangle.Location;
                    foreach (RibbonItem item in panel.Items)
                    {
                        items.Controls.Add(item.Control);
                        SetToolTip(item);
                    }
                    grp.Controls.Add(items);
                    panels.Controls.Add(grp);
                }
                page.Controls.Add(panels);
                tabControl.TabPages.Add(page);
            }
            if (selected >= 0 && selected < tabControl.TabCount) tabControl.SelectedIndex = selected;
            tabControl.ResumeLayout();
        }

        internal void SetToolTip(RibbonItem item)
        {
            toolTip.SetToolTip(item.Control, item.ToolTip);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
                OrbDropDown.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Меню кнопки orb ленты (заменитель его не показывает, хранит только свойства)
    /// </summary>
    public class RibbonOrbDropDown : Control
    {
        public int BorderRoundness { get; set; }
    }
}
