using System;
using System.Windows.Forms;

namespace CynoVio
{
	/// <summary>
	/// Represents extended text box for restricted input
	/// </summary>
	public class EditTextKodeByte : TextBox
	{
        /// <summary>
        /// 770 is the standard Windows WM_PASTE message number (0x0302).
        /// </summary>
        private const int WM_PASTE = 770;

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_PASTE)
            {
            }
            // Every message, including paste, is still passed to the base text box.
            base.WndProc(ref m);
        }

        public EditTextKodeByte()
        {
            // Both handlers are attached to this control's own events, so they run for every
            // keystroke and text change.
            KeyPress += new KeyPressEventHandler(textBox1_KeyPress);
            this.TextChanged += new EventHandler(textBox1_TextChanged);
        }
        /// <summary>
        /// Custom drawing
        /// </summary>
        /// <param name="pe">PaintEventArgs instance that contains information about this event</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        
        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }
	}
}
