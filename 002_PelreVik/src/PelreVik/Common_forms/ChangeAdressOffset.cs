using System;
using System.Windows.Forms;

namespace PelreVik.Common_forms
{
    /// <summary>
    /// Диалог изменения смещения (регистр и бит) строки таблицы состояния устройства ModBus
    /// </summary>
    public partial class ChangeAdressOffset : Form
    {
        /// <summary>
        /// Номер регистра
        /// </summary>
        public int reg = 0;
        /// <summary>
        /// Номер бита в регистре (0..15)
        /// </summary>
        public int offset = 0;

        /// <summary>
        /// Создание диалога
        /// </summary>
        /// <param name="_reg">текущий регистр</param>
        /// <param name="_offset">текущий бит</param>
        /// <param name="number">номер строки таблицы или -1</param>
        public ChangeAdressOffset(int _reg, int _offset, int number)
        {
            InitializeComponent();
            reg = _reg;
            offset = _offset;
            // значения вне допустимого диапазона не принимаются - подставляются границы
            RegNumericUpDown.Value = Math.Max(RegNumericUpDown.Minimum, Math.Min(RegNumericUpDown.Maximum, _reg));
            OffsetNumericUpDown.Value = Math.Max(OffsetNumericUpDown.Minimum, Math.Min(OffsetNumericUpDown.Maximum, _offset));
            if (number >= 0)
                this.Text = "Изменение смещения строки " + number.ToString();
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            reg = (int)RegNumericUpDown.Value;
            offset = (int)OffsetNumericUpDown.Value;
            PelreVikMain.AddUserLogEntry(String.Format("ChangeAdressOffset: регистр {0} бит {1}", reg, offset));
        }
    }
}
