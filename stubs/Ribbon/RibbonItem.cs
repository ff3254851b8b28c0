// Замена библиотеки элемента управления Ribbon: общий элемент ленты (кнопка, список).
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// Элемент ленты. Рисуется обычным элементом управления WinForms, который создает наследник.
    /// </summary>
    public abstract class RibbonItem
    {
        /// <summary>
        /// Выравнивание текста элемента
        /// </summary>
        public enum RibbonItemTextAlignment
        {
            Left,
            Center,
            Right,
        }

        private string text = "";
        private bool enabled = true;
        private bool visible = true;
        private Image image;
        private string toolTip = "";
        private RibbonItemTextAlignment textAlignment = RibbonItemTextAlignment.Left;
        private Control control;

        /// <summary>
        /// Панель, на которой лежит элемент (null - элемент выпадающего списка)
        /// </summary>
        internal RibbonPanel Owner { get; set; }

        public object Tag { get; set; }
        public string Value { get; set; }
        public RibbonElementSizeMode MaxSizeMode { get; set; }
        public RibbonElementSizeMode MinSizeMode { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; UpdateControl(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; UpdateControl(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; UpdateControl(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; UpdateControl(); }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value ?? ""; if (Owner != null && Owner.Ribbon != null) Owner.Ribbon.SetToolTip(this); }
        }

        public RibbonItemTextAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; UpdateControl(); }
        }

        /// <summary>
        /// Элемент выбран в выпадающем списке
        /// </summary>
        public bool Selected { get; internal set; }

        /// <summary>
        /// Кнопка нажата (на время обработки щелчка)
        /// </summary>
        public bool Pressed { get; internal set; }

        public Rectangle Bounds
        {
            get { return control != null ? control.Bounds : Rectangle.Empty; }
        }

        public Rectangle ContentBounds
        {
            get { return control != null ? control.DisplayRectangle : Rectangle.Empty; }
        }

        public Size LastMeasuredSize
        {
            get { return control != null ? control.Size : Size.Empty; }
        }

        /// <summary>
        /// Элемент управления, которым элемент показан на ленте (создается при первом обращении)
        /// </summary>
        internal Control Control
        {
            get
            {
                if (control == null)
                {
                    control = CreateControl();
                    ApplyToControl();
                }
                return control;
            }
        }

        protected abstract Control CreateControl();

        /// <summary>
        /// Перенести свойства элемента в его элемент управления
        /// </summary>
        protected virtual void ApplyToControl()
        {
            control.Enabled = enabled;
            control.Visible = visible;
        }

        protected ContentAlignment TextAlign
        {
            get
            {
                switch (textAlignment)
                {
                    case RibbonItemTextAlignment.Center: return ContentAlignment.MiddleCenter;
                    case RibbonItemTextAlignment.Right: return ContentAlignment.MiddleRight;
                    default: return ContentAlignment.MiddleLeft;
                }
            }
        }

        /// <summary>
        /// Обновить элемент управления; из чужого потока - через поток окна
        /// </summary>
        protected void UpdateControl()
        {
            if (control == null || control.IsDisposed) return;
            if (control.InvokeRequired)
                control.BeginInvoke(new MethodInvoker(ApplyToControl));
            else
                ApplyToControl();
        }
    }
}
