// Замена библиотеки элемента управления Ribbon: панель (группа элементов) вкладки.
namespace System.Windows.Forms
{
    /// <summary>
    /// Панель вкладки: подписанная группа кнопок и списков
    /// </summary>
    public class RibbonPanel
    {
        private string text = "";

        public RibbonPanel()
        {
            Items = new RibbonCollection<RibbonItem>(new Action<RibbonItem>(ItemAdded), new Action(Changed));
        }

        internal RibbonTab Tab { get; set; }

        internal Ribbon Ribbon
        {
            get { return Tab != null ? Tab.Ribbon : null; }
        }

        public RibbonCollection<RibbonItem> Items { get; private set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Changed(); }
        }

        /// <summary>
        /// Кнопка "еще" в углу панели (в заменителе не показывается)
        /// </summary>
        public bool ButtonMoreEnabled { get; set; }

        public bool ButtonMoreVisible { get; set; }

        private void ItemAdded(RibbonItem item)
        {
            item.Owner = this;
        }

        private void Changed()
        {
            if (Ribbon != null) Ribbon.Rebuild();
        }
    }
}
