using System;
using System.Windows.Forms;

namespace PelreVik.Common_forms
{
    /// <summary>
    /// Диалог ввода адреса устройства верхнего уровня (работа без файла конфигурации)
    /// </summary>
    public partial class AddHomeAdress : Form
    {
        /// <summary>
        /// Введенный адрес
        /// </summary>
        public ulong adr;

        /// <param name="adres">адрес, предлагаемый по умолчанию</param>
        public AddHomeAdress(int adres)
        {
            InitializeComponent();
            nudAdres.Value = adres;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            adr = (ulong)nudAdres.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
