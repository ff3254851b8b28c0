/*
 * Edits an IPv4 address as four text boxes, one octet each, backed by four cached bytes and four
 * default bytes. The setters write the cache, and ShowString then copies the cache into the boxes.
 * The Get methods go the other way: they parse each box back into the cache and fall back to the
 * default octet when the text is not a byte. Leaving a box, or the whole control, parses that box
 * or all four and rewrites the boxes, so invalid entries are replaced at once. OnLayout and
 * SetBoundsCore size the boxes and the control's height.
 */
using System;
using System.Windows.Forms;

namespace CynoVio
{
    public partial class IPAddressControlOld : UserControl
    {
        /// <summary>
        /// Cached octets, with first the most significant. The setters and the Get methods change
        /// them.
        /// </summary>
        private byte first;
        private byte next1;
        private byte next2;
        private byte last;
        /// <summary>
        /// Fallback octets used by the Get methods when a box does not hold a byte. They are 0
        /// unless SetDefaultValue is called.
        /// </summary>
        private byte defaultfirst;
        private byte defaultnext1;
        private byte defaultnext2;
        private byte defaultlast;

        public IPAddressControlOld()
        {
            // ShowString is not called here, so the boxes start empty, and reading them before any
            // setter runs yields the default octets.
            SetValue(0, 0, 0, 0);
            SetDefaultValue(0, 0, 0, 0);
            InitializeComponent();
        }
        public void IPSetString(byte _first, byte _next1, byte _next2, byte _last)
        {

            SetValue(_first, _next1, _next2, _last);
            ShowString();
        }

        public void IPSetString(UInt32 value)
        {
            byte _last, _next1, _next2, _first;
            // Splits the value most significant byte first: 3232235777 gives last 1, next2 1,
            // next1 168 and first 192, shown as 192.168.1.1.
            _last = (byte)(value % 256);
            _next2 = (byte)(value / 256 % 256);
            _next1 = (byte)(value / 256 / 256 % 256);
            _first = (byte)(value / 256 / 256 / 256);
            SetValue(_first, _next1, _next2, _last);
            ShowString();
        }
        public void IPSetString(string setStr)
        {
            try
            {

                // Either '.' or ',' separates octets, and parts past the fourth are ignored. With
                // fewer than four parts the cache is left unchanged but is still redisplayed. An
                // empty part counts as 0, so "10.0..5" gives 10.0.0.5.
                char[] delimiters = new char[] { '.', ',' };
                string[] loginParams = setStr.Split(delimiters);
                if ((loginParams != null)&&(loginParams.Length >= 4))
                {
                    if ((loginParams[0]!=null)&&(loginParams[0].Length>0)) first = Byte.Parse(loginParams[0]); else first = 0;
                    if ((loginParams[1] != null) && (loginParams[1].Length > 0)) next1 = Byte.Parse(loginParams[1]); else next1 = 0;
                    if ((loginParams[2] != null) && (loginParams[2].Length > 0)) next2 = Byte.Parse(loginParams[2]); else next2 = 0;
                    if ((loginParams[3] != null) && (loginParams[3].Length > 0)) last = Byte.Parse(loginParams[3]); else last = 0;
                }
            }
            catch (Exception)
            {
                // A part that is not a byte, such as "300", or a null string resets all four
                // octets to 0, including any already parsed.
                first=0;
                next1=0;
                next2=0;
                last=0;
            }
            ShowString();
        }
        public string IPGetString()
        {
                // Every box is parsed first, so an unparseable box comes back as its default
                // octet; the boxes themselves are not rewritten here.
                GetFirst();
                GetNext1();
                GetNext2();
                GetLast();
            return FormString();
        }
        public void ShowString()
        {
            numericUpDown1.Text = first.ToString();
            numericUpDown2.Text = next1.ToString();
            numericUpDown3.Text = next2.ToString();
            numericUpDown4.Text = last.ToString();
        }
        public void SetValue(byte _first, byte _next1, byte _next2, byte _last)
        {
            first = _first;
            next1 = _next1;
            next2 = _next2;
            last = _last;
        }
        public void SetDefaultValue(byte _first, byte _next1, byte _next2, byte _last)
        {
            defaultfirst = _first;
            defaultnext1 = _next1;
            defaultnext2 = _next2;
            defaultlast = _last;
        }
        public string FormString()
        {
            // The {0:d} format adds no leading zeros, so the result reads like 10.0.0.5.
            return String.Format("{0:d}.{1:d}.{2:d}.{3:d}", first, next1, next2, last);
        }
        public byte GetFirst()
        {
            string pw = numericUpDown1.Text;
            try
            {
                // Convert.ToByte throws on empty text, on letters and on values above 255 such as
                // "256", and the cached octet then takes the default. Each Get method updates the
                // cache as a side effect.
                first = System.Convert.ToByte(pw);
            }
            catch (Exception)
            {
                this.first = defaultfirst;

            }
            return (this.first);
        }
        public byte GetNext1()
        {
            string pw = numericUpDown2.Text;
            try
            {
                next1 = System.Convert.ToByte(pw);
            }
            catch (Exception)
            {
                this.next1 = defaultnext1;
            }
            return (next1);
        }
        public byte GetNext2()
        {
            string pw = numericUpDown3.Text;
            try
            {
                next2 = System.Convert.ToByte(pw);
            }
            catch (Exception)
            {
                this.next2 = defaultnext2;
            }
            return (next2);
        }
        public byte GetLast()
        {
            string pw = numericUpDown4.Text;
            try
            {
                last = System.Convert.ToByte(pw);
            }
            catch (Exception)
            {
                this.last = this.defaultlast;
            }
            return (last);
        }

        private void numericUpDown1_Leave(object sender, EventArgs e)
        {
            // Normalises the box just left. ShowString also rewrites the other three boxes from
            // the cache.
            GetFirst(); ShowString();
        }

        private void numericUpDown2_Leave(object sender, EventArgs e)
        {
            GetNext1(); ShowString();
        }

        private void numericUpDown3_Leave(object sender, EventArgs e)
        {
            GetNext2(); ShowString();
        }

        private void numericUpDown4_Leave(object sender, EventArgs e)
        {
            GetLast(); ShowString();
        }

        private void IPAddressControl_Leave(object sender, EventArgs e)
        {
            // Leaving the whole control parses all four boxes and redisplays them.
            GetFirst();
            GetNext1();
            GetNext2();
            GetLast();
            ShowString();
        }

        private bool allowInternalTab = true;
        private bool autoHeight = false;

        /// <summary>
        /// false: клавиша Tab уходит из элемента сразу, поля 2-4 в обход табуляции.
        /// </summary>
        public bool AllowInternalTab
        {
            get { return allowInternalTab; }
            set
            {
                allowInternalTab = value;
                // The first box's tab stop is not changed here, so Tab still enters the control.
                numericUpDown2.TabStop = numericUpDown3.TabStop = numericUpDown4.TabStop = value;
            }
        }

        /// <summary>
        /// true: высота элемента подгоняется под высоту поля ввода.
        /// </summary>
        public bool AutoHeight
        {
            get { return autoHeight; }
            // Setting this does not resize the control; it takes effect at the next SetBoundsCore
            // call.
            set { autoHeight = value; }
        }

        public bool ReadOnly
        {
            // The getter reports only the first box, while the setter sets all four.
            get { return numericUpDown1.ReadOnly; }
            set { numericUpDown1.ReadOnly = numericUpDown2.ReadOnly = numericUpDown3.ReadOnly = numericUpDown4.ReadOnly = value; }
        }

        public byte[] GetAddressBytes()
        {
            // The array starts with the most significant octet, and the cache is updated as each
            // box is read.
            return new byte[] { GetFirst(), GetNext1(), GetNext2(), GetLast() };
        }

        /// <summary>
        /// Показывает значения (в т.ч. заданные SetValue) и ставит курсор в поле field (0-3).
        /// </summary>
        public void SetFieldFocus(int field)
        {
            ShowString();
            TextBox[] fields = { numericUpDown1, numericUpDown2, numericUpDown3, numericUpDown4 };
            if ((field >= 0) && (field < 4))
            {
                // Вызов приходит из Enter, когда щелчок мышью еще ставит фокус в выбранное поле (Mono):
                // курсор переносится после его обработки
                MethodInvoker setFocus = delegate { fields[field].Focus(); fields[field].SelectAll(); };
                // Without a window handle BeginInvoke cannot be used, so focus is set at once. A
                // field outside 0-3 only redisplays the values.
                if (IsHandleCreated) BeginInvoke(setFocus); else setFocus();
            }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Height minus ClientSize.Height is the border thickness, so the control becomes one
            // box tall plus its border: a preferred height of 20 with a 2-pixel border gives 22.
            // The null check covers calls made before InitializeComponent creates the box.
            if (autoHeight && (numericUpDown1 != null)) height = numericUpDown1.PreferredHeight + Height - ClientSize.Height;
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>
        /// Четыре поля делят ширину элемента поровну, чтобы при любой ширине были видны все части адреса.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (numericUpDown4 == null) return;
            // A client width of 170 gives w = 42 and boxes at 0, 42, 84 and 126, each 40 wide with
            // a 2-pixel gap. The last box takes the remaining 44 pixels, and the first box is
            // docked left, so only its width is set.
            int w = ClientSize.Width / 4;
            numericUpDown1.Width = w - 2;
            numericUpDown2.SetBounds(w, 0, w - 2, numericUpDown1.Height);
            numericUpDown3.SetBounds(2 * w, 0, w - 2, numericUpDown1.Height);
            numericUpDown4.SetBounds(3 * w, 0, ClientSize.Width - 3 * w, numericUpDown1.Height);
        }

    }
}
