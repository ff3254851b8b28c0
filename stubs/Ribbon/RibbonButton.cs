// Замена библиотеки элемента управления Ribbon: кнопка ленты.
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// Кнопка ленты (обычная или с фиксацией, в том числе переключатель группы CheckedGroup)
    /// </summary>
    public class RibbonButton : RibbonItem
    {
        private Image smallImage;
        private bool isChecked;

        public RibbonButton()
        {
            CheckedGroup = "";
            DropDownItems = new RibbonCollection<RibbonItem>(null, null);
        }

        public event EventHandler Click;

        public Image SmallImage
        {
            get { return smallImage; }
            set { smallImage = value; UpdateControl(); }
        }

        /// <summary>
        /// Имя группы переключателей: отмеченная кнопка снимает отметку с других кнопок группы на панели
        /// </summary>
        public string CheckedGroup { get; set; }

        public bool CheckOnClick { get; set; }

        public bool IsRadio { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                if (isChecked) UncheckGroup();
                UpdateControl();
            }
        }

        /// <summary>
        /// Элементы выпадающей части кнопки (в заменителе не показываются)
        /// </summary>
        public RibbonCollection<RibbonItem> DropDownItems { get; private set; }

        protected override Control CreateControl()
        {
            CheckBox btn = new CheckBox();
            btn.Appearance = Appearance.Button;
            btn.AutoCheck = false;
            btn.AutoSize = true;
            btn.FlatStyle = FlatStyle.Flat;
            btn.FlatAppearance.BorderSize = 0;
            btn.FlatAppearance.CheckedBackColor = SystemColors.GradientActiveCaption;
            btn.TextImageRelation = TextImageRelation.ImageBeforeText;
            btn.ImageAlign = ContentAlignment.MiddleLeft;
            btn.Margin = new Padding(1, 0, 1, 0);
            btn.Padding = new Padding(0);
            btn.Click += new EventHandler(btn_Click);
            return btn;
        }

        protected override void ApplyToControl()
        {
            base.ApplyToControl();
            CheckBox btn = (CheckBox)Control;
            btn.Text = Text;
            // The stub shows SmallImage when it is set, otherwise Image, whatever the size mode.
            // The Ribbon library draws Image for large buttons and SmallImage for smaller ones.
            btn.Image = smallImage ?? Image;
            btn.TextAlign = TextAlign;
            btn.Checked = isChecked;
        }

        private void btn_Click(object sender, EventArgs e)
        {
            if (!Enabled) return;
            if (CheckOnClick)
                Checked = IsRadio ? true : !isChecked;
            Pressed = true;
            try
            {
                if (Click != null) Click(this, e);
            }
            finally
            {
                Pressed = false;
            }
        }

        private void UncheckGroup()
        {
            if (Owner == null || string.IsNullOrEmpty(CheckedGroup)) return;
            foreach (RibbonItem item in Owner.Items)
            {
                RibbonButton other = item as RibbonButton;
                if (other != null && other != this && other.CheckedGroup == CheckedGroup && other.Checked)
                    other.Checked = false;
            }
        }
    }
}
