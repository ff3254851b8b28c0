/*
 * Takes focus whenever the list is scrolled horizontally or vertically, before the normal scroll
 * handling. A focused overlay, such as the ComboListViewControl combo box, then loses focus, and
 * its Leave handler hides it.
 */
using System.Windows.Forms;
namespace CynoVio
{
    public partial class FListView : ListView
    {
        private const int WM_HSCROLL = 0x114;
        private const int WM_VSCROLL = 0x115;

        public FListView()
        {
            InitializeComponent();
        }

        protected override void WndProc(ref Message m)
        {
            if ((m.Msg == WM_HSCROLL) || (m.Msg == WM_VSCROLL))
            {
                this.Focus();
            }
            base.WndProc(ref m);
        }
    }
}
