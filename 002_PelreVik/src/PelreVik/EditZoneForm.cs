using System;
using System.Windows.Forms;

namespace PelreVik
{
    /// <summary>
    /// Создание и редактирование зоны: номер и текстовое описание
    /// </summary>
    public partial class EditZoneForm : Form
    {
        public EditZoneForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Номер зоны (1..1022)
        /// </summary>
        public ushort SelectedZone
        {
            get { return (ushort)ZoneNumberNumericUpDown.Value; }
            set { ZoneNumberNumericUpDown.Value = value; }
        }

        /// <summary>
        /// Описание зоны
        /// </summary>
        public string ZoneText
        {
            get { return ZoneTextTextBox.Text; }
            set { ZoneTextTextBox.Text = value; }
        }

        /// <summary>
        /// Номер существующей зоны является ключом таблицы и не меняется
        /// </summary>
        public void DenyZoneNumberEdit()
        {
            ZoneNumberNumericUpDown.Enabled = false;
            Text = "Редактирование зоны";
        }
    }
}
