// Замена библиотеки элемента управления Ribbon: вкладка ленты.
namespace System.Windows.Forms
{
    /// <summary>
    /// Вкладка ленты: ряд панелей
    /// </summary>
    public class RibbonTab
    {
        private string text = "";

        public RibbonTab()
        {
            Panels = new RibbonCollection<RibbonPanel>(new Action<RibbonPanel>(PanelAdded), new Action(Changed));
        }

        internal Ribbon Ribbon { get; set; }

        public RibbonCollection<RibbonPanel> Panels { get; private set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Changed(); }
        }

        private void PanelAdded(RibbonPanel panel)
        {
            panel.Tab = this;
        }

        private void Changed()
        {
            if (Ribbon != null) Ribbon.Rebuild();
        }
    }
}
