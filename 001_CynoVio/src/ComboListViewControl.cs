/*
 * Shows a two-column list of zones and their conditions, and lets the user change a row's
 * condition through a drop-down list laid over the clicked cell. A mouse-up on a row records the
 * row's index in _index, moves the hidden combo box onto that row's second column and focuses it.
 * Picking a value, pressing Enter or leaving the combo box copies its text into the cell and hides
 * it, while Escape hides it without copying. Rows are added and removed by zone number, and
 * RemoveZone keeps _index pointing at the same row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CynoVio
{
    [System.Drawing.ToolboxBitmap(typeof(ComboListViewControl), "ComboListViewToolboxImage")]
    public partial class ComboListViewControl : UserControl
    {
        /// <summary>
        /// Index of the row whose condition the combo box edits, or -1 when there is none; it stays
        /// set after the combo box is hidden.
        /// </summary>
        private int _index;
        public ComboListViewControl()
        {
            InitializeComponent();
            _index = -1;
        }
        [Category("Layout"), Description("Specifies the data source for control combo box")]
        public object DataSource
        {
            get
            {
                return ActivationComboBox.DataSource;
            }
            set
            {
                ActivationComboBox.DataSource = value;
            }
        }
        [Category("Layout"), Description("Specifies the display member for control combo box")]
        public string DisplayMember
        {
            get
            {
                return ActivationComboBox.DisplayMember;
            }
            set
            {
                ActivationComboBox.DisplayMember = value;
            }
        }
        [Category("Layout"), Description("Specifies the value member for control combo box")]
        public string ValueMember
        {
            get
            {
                return ActivationComboBox.ValueMember;
            }
            set
            {
                ActivationComboBox.ValueMember = value;
            }
        }
        [Category("Layout"), Description("Gets or sets the sort order for items in the control")]
        public SortOrder Sorting
        {
            get
            {
                return MainListView.Sorting;
            }
            set
            {
                MainListView.Sorting = value;
            }
        }
        public ListView.ListViewItemCollection Items
        {
            get
            {
                return MainListView.Items;
            }
        }

        /// <summary>
        /// This handler runs both when the user picks an entry and when the selection changes from
        /// code, so it writes into the cell only when _index names a row.
        /// </summary>
        private void ActivationComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_index != -1) MainListView.Items[_index].SubItems[1].Text = ActivationComboBox.Text;
            ActivationComboBox.Visible = false;
        }

        private void ActivationComboBox_Leave(object sender, EventArgs e)
        {
            if (_index != -1) MainListView.Items[_index].SubItems[1].Text = ActivationComboBox.Text;
            ActivationComboBox.Visible = false;
        }

        private void ActivationComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Escape hides the editor without copying its text. Any key other than Escape and
                // Enter is left to the combo box.
                case (char)Keys.Escape: ActivationComboBox.Visible = false; break;
                case (char)Keys.Enter:
                    if (_index != -1) MainListView.Items[_index].SubItems[1].Text = ActivationComboBox.Text;
                    ActivationComboBox.Visible = false;
                    break;
                default: return;
            }
        }

        private void MainListView_MouseUp(object sender, MouseEventArgs e)
        {
            // GetItemAt returns null for a click on empty space, and then no editor is opened.
            ListViewItem item = MainListView.GetItemAt(e.X, e.Y);
            if (item == null) return;
            else
            {
                _index = MainListView.Items.IndexOf(item);
                // The list view fills the control from (0,0), so the cell bounds are used directly
                // as the combo box position.
                ActivationComboBox.Bounds = item.SubItems[1].Bounds;
                ActivationComboBox.Text = item.SubItems[1].Text;
                // Visible is set after Text. If setting Text selects a different entry, the
                // SelectedValueChanged it raises hides the combo box, and this line shows it
                // again.
                ActivationComboBox.Visible = true;
                ActivationComboBox.BringToFront();
                // With focus, Leave commits the edit once the user clicks elsewhere, and Enter and
                // Escape reach the KeyPress handler.
                ActivationComboBox.Focus();
            }
        }

        public void AddZone(byte zone, string condition)
        {
            ListViewItem newItem;
            // The first column holds "Зона " plus the number, so zone 3 gives "Зона 3"; RemoveZone
            // finds rows by this same text.
            newItem=new ListViewItem(new string[]{"Зона "+zone.ToString(),condition});
            MainListView.Items.Add(newItem);
            foreach (ColumnHeader header in MainListView.Columns)
            {
                // A width of -2 makes the list view autosize the column, so every column is
                // refitted after each added row.
                header.Width = -2;
            }
        }
        public void RemoveZone(byte zone)
        {
            string title;
            title = "Зона " + zone.ToString();
            for (int i = 0; i < MainListView.Items.Count; i++)
            {
                if (MainListView.Items[i].Text==title)
                {
                    // Removing the edited row resets _index and hides the editor. Removing a row
                    // above it shifts it up by one: removing row 1 while row 3 is edited leaves
                    // _index at 2.
                    if (i == _index)
                    {
                        _index = -1;
                        ActivationComboBox.Visible = false;
                    }
                    else if (i < _index) _index--;
                    MainListView.Items.RemoveAt(i);
                    break;
                }
            }
        }
    }
}
