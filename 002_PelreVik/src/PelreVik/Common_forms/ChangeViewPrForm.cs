using System;
using System.Windows.Forms;
using ZBUS;

namespace PelreVik.Common_forms
{
    /// <summary>
    /// Выбор варианта прошивки (NumPR) устройства из вариантов его типа
    /// (от MainForm.GetFirstNumPr до MainForm.GetLastNumPr)
    /// </summary>
    public partial class ChangeViewPrForm : Form
    {
        /// <summary>
        /// Вариант прошивки до изменения
        /// </summary>
        public uint oldPr { get; private set; }

        /// <summary>
        /// Выбранный вариант прошивки
        /// </summary>
        public uint newPr
        {
            get { return PrComboBox.SelectedItem == null ? oldPr : (uint)PrComboBox.SelectedItem; }
        }

        public ChangeViewPrForm(DEVICES type, uint numPr)
        {
            InitializeComponent();
            oldPr = numPr;
            TypeLabel.Text = ZBUSBase.GetTypeStringByCodeP(type);
            uint first = MainForm.GetFirstNumPr(false, type);
            uint last = MainForm.GetLastNumPr(false, type);
            for (uint pr = first; pr <= last && pr != 0; pr++)
                PrComboBox.Items.Add(pr);
            if (!PrComboBox.Items.Contains(numPr))
                PrComboBox.Items.Insert(0, numPr);
            PrComboBox.SelectedItem = numPr;
            // У типа без вариантов прошивки выбирать нечего
            PrComboBox.Enabled = PrComboBox.Items.Count > 1;
        }
    }
}
