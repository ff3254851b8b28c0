/*
 * Shows four bytes of a stored property value in four numeric boxes and lets the user close the
 * form.
 */
using InitTableAdapters;
using PelreVik.CfgDataSetTableAdapters;
using System;
using System.Data;
using System.Windows.Forms;

namespace prib
{
    public partial class forma_props : Form
    {
        private properties prp;
        private TableAdapters.propertiesTableAdapter tapt = new TableAdapters.propertiesTableAdapter();
        static byte[] prop;

        public forma_props()
        {
            InitializeComponent();
            prp = tapt.GetData();
            // The bytes come from the first parameter of the adapter's SelectCommand. prop is
            // static, so all instances share it.
            prop = (byte[])prp.SelectCommand.Parameters[0].Value;
            // With fewer than four bytes, the boxes keep their designer values.
            if (prop.Length >= 4)
            {
                numericUpDown1.Value = prop[0];
                numericUpDown2.Value = prop[1];
                numericUpDown3.Value = prop[2];
                numericUpDown5.Value = prop[3];
            }
        }


        private void button1_Click(object sender, EventArgs e)
        {
            Close();
            Hide();
        }
    }
}
