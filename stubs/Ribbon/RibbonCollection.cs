// Замена библиотеки элемента управления Ribbon: коллекции вкладок, панелей и элементов.
using System.Collections.ObjectModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// Коллекция, сообщающая владельцу о каждом изменении (владелец перестраивает свои элементы управления)
    /// </summary>
    public class RibbonCollection<T> : Collection<T>
    {
        private readonly Action<T> added;
        private readonly Action changed;

        internal RibbonCollection(Action<T> added, Action changed)
        {
            this.added = added;
            this.changed = changed;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (added != null) added(item);
            if (changed != null) changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            if (added != null) added(item);
            if (changed != null) changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            if (changed != null) changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            if (changed != null) changed();
        }
    }
}
