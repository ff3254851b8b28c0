/*
 * Holds an IPv4 address in one masked text box and four cached octets. The setters write the cache
 * and then the box as zero-padded text. GetIPbyString parses the box back into the cache. The byte
 * getters return the cache as last set or parsed, not what is currently typed.
 */
using System;
using System.Windows.Forms;
using System.Net;

namespace CynoVio
{
    public partial class IPMaskrdControl1 : UserControl
    {

        private byte first;
        private byte next1;
        private byte next2;
        private byte last;
        public IPMaskrdControl1()
        {
            SetValue(0, 0, 0, 0);
            InitializeComponent();
            maskedTextBox1.Text = FormString();
        }
        public void IPSetString(byte _first, byte _next1, byte _next2, byte _last)
        {

            SetValue(_first, _next1, _next2, _last);
            maskedTextBox1.Text = FormString();
        }
        public void IPMaskrdString(string setStr)
        {
            try
            {

                char[] delimiters = new char[] { '.', ',' };
                // With fewer than four parts the cache is kept, an empty part gives 0, and any
                // part that is not a byte zeroes all four. Leading zeros parse away, so "001"
                // becomes 1.
                string[] loginParams = setStr.Split(delimiters);
                if ((loginParams != null) && (loginParams.Length >= 4))
                {
                    if ((loginParams[0] != null) && (loginParams[0].Length > 0)) first = Byte.Parse(loginParams[0]); else first = 0;
                    if ((loginParams[1] != null) && (loginParams[1].Length > 0)) next1 = Byte.Parse(loginParams[1]); else next1 = 0;
                    if ((loginParams[2] != null) && (loginParams[2].Length > 0)) next2 = Byte.Parse(loginParams[2]); else next2 = 0;
                    if ((loginParams[3] != null) && (loginParams[3].Length > 0)) last = Byte.Parse(loginParams[3]); else last = 0;
                }
            }
            catch (Exception)
            {
                first = 0;
                next1 = 0;
                next2 = 0;
                last = 0;
            }
            SetValue(first, next1, next2, last);
            // Writing the parsed value back replaces the typed text with its padded form.
            maskedTextBox1.Text = FormString();
        }
        public void SetValue(byte _first, byte _next1, byte _next2, byte _last)
        {
            first = _first;
            next1 = _next1;
            next2 = _next2;
            last = _last;
        }
        public string FormString()
        {
            return String.Format("{0:d3}.{1:d3}.{2:d3}.{3:d3}", first, next1, next2, last);
        }
        public string GetIPbyString()
        {
            try
            {
                // Refreshes the cache from the typed text before formatting it.
                IPMaskrdString(maskedTextBox1.Text);
            }
            catch (Exception e)
            {
                MessageBox.Show(String.Format("EXCEPTIOB {0}", e.ToString()));
            }
            return FormString();
        }
        public byte GetFirst()
        {
            return (first);
        }
        public byte GetNext1()
        {
            return (next1);
        }
        public byte GetNext2()
        {
            return (next2);
        }
        public byte GetLast()
        {
            return (last);
        }
        public IPAddress GetIpAddress()
        {
            return IPAddress.Parse(string.Format("{0}.{1}.{2}.{3}", first, next1, next2, last));
        }

        private void maskedTextBox1_Enter(object sender, EventArgs e)
        {
        }

        private void maskedTextBox1_Leave(object sender, EventArgs e)
        {
        }

        private void maskedTextBox1_TextChanged(object sender, EventArgs e)
        {
        }

    }
}
