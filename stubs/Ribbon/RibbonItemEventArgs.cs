// Замена библиотеки элемента управления Ribbon: аргументы события выбора элемента списка.
namespace System.Windows.Forms
{
    /// <summary>
    /// Аргументы события DropDownItemClicked: выбранный элемент выпадающего списка
    /// </summary>
    public class RibbonItemEventArgs : EventArgs
    {
        public RibbonItemEventArgs(RibbonItem item)
        {
            Item = item;
        }

        public RibbonItem Item { get; private set; }
    }
}
