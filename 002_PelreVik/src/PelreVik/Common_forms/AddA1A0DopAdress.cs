using System;
using System.Windows.Forms;

namespace PelreVik.Commom_forms
{
    /// <summary>
    /// Диалог ввода адреса подустройства (A1, A0) адаптера мастера для команды в подустройство
    /// </summary>
    public partial class AddA1A0DopAdress : Form
    {
        public byte A1;
        public byte A0;

        /// <param name="dev">адаптер, которому отправляется команда; его A1, A0 предлагаются по умолчанию</param>
        public AddA1A0DopAdress(BaseDevice dev)
        {
            InitializeComponent();
            labelDevice.Text = "Устройство " + ZBUS.StaticFunction.getAddressText(dev.FullAdress);
            nudA1.Value = dev.A1;
            nudA0.Value = dev.A0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            A1 = (byte)nudA1.Value;
            A0 = (byte)nudA0.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
