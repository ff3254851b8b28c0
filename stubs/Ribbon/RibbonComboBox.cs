// Замена библиотеки элемента управления Ribbon: выпадающий список ленты.
namespace System.Windows.Forms
{
    /// <summary>
    /// Выпадающий список ленты: подпись и поле со списком элементов DropDownItems
    /// </summary>
    public class RibbonComboBox : RibbonItem
    {
        public delegate void RibbonItemEventHandler(object sender, RibbonItemEventArgs e);

        private string textBoxText = "";
        private int textBoxWidth = 100;
        private RibbonItem selectedItem;
        private Label label;
        private ComboBox combo;
        private bool itemsChanged = true;

        public RibbonComboBox()
        {
            DropDownItems = new RibbonCollection<RibbonItem>(null, new Action(DropDownItemsChanged));
        }

        /// <summary>
        /// Пользователь выбрал элемент списка (SelectedItem уже установлен)
        /// </summary>
        public event RibbonItemEventHandler DropDownItemClicked;

        public RibbonCollection<RibbonItem> DropDownItems { get; private set; }

        /// <summary>
        /// Разрешен ли ввод текста в поле (иначе только выбор из списка)
        /// </summary>
        public bool AllowTextEdit { get; set; }

        public int TextBoxWidth
        {
            get { return textBoxWidth; }
            set { textBoxWidth = value; UpdateControl(); }
        }

        public string TextBoxText
        {
            get { return textBoxText; }
            set { textBoxText = value ?? ""; UpdateControl(); }
        }

        public RibbonItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (selectedItem != null) selectedItem.Selected = false;
                selectedItem = value;
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                    textBoxText = selectedItem.Text;
                }
                UpdateControl();
            }
        }

        /// <summary>
        /// Выбрать элемент с таким значением (Value или текстом); если его нет - показать только текст
        /// </summary>
        public string SelectedValue
        {
            get { return selectedItem != null ? (selectedItem.Value ?? selectedItem.Text) : null; }
            set
            {
                RibbonItem found = null;
                foreach (RibbonItem item in DropDownItems)
                {
                    if ((item.Value ?? item.Text) == value) { found = item; break; }
                }
                SelectedItem = found;
                if (found == null) TextBoxText = value;
            }
        }

        protected override Control CreateControl()
        {
            FlowLayoutPanel pnl = new FlowLayoutPanel();
            pnl.AutoSize = true;
            pnl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnl.WrapContents = false;
            pnl.Margin = new Padding(1, 0, 1, 0);
            label = new Label();
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDown;
            combo.DisplayMember = "Text";
            combo.SelectionChangeCommitted += new EventHandler(combo_SelectionChangeCommitted);
            combo.KeyPress += new KeyPressEventHandler(combo_KeyPress);
            pnl.Controls.Add(label);
            pnl.Controls.Add(combo);
            return pnl;
        }

        protected override void ApplyToControl()
        {
            base.ApplyToControl();
            label.Text = Text;
            label.Visible = Text.Length > 0;
            combo.Width = textBoxWidth;
            if (itemsChanged)
            {
                itemsChanged = false;
                combo.BeginUpdate();
                combo.Items.Clear();
                foreach (RibbonItem item in DropDownItems)
                    combo.Items.Add(item);
                combo.EndUpdate();
            }
            int index = selectedItem != null ? DropDownItems.IndexOf(selectedItem) : -1;
            combo.SelectedIndex = index;
            if (index < 0) combo.Text = textBoxText;
        }

        private void DropDownItemsChanged()
        {
            if (selectedItem != null && !DropDownItems.Contains(selectedItem))
            {
                selectedItem.Selected = false;
                selectedItem = null;
            }
            itemsChanged = true;
            UpdateControl();
        }

        private void combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            RibbonItem item = combo.SelectedItem as RibbonItem;
            if (item == null) return;
            SelectedItem = item;
            if (DropDownItemClicked != null) DropDownItemClicked(this, new RibbonItemEventArgs(item));
        }

        private void combo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!AllowTextEdit) e.Handled = true;
        }
    }
}
