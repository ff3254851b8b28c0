/*
 * Exposes the form's file name, configuration data set and controller address to callers. Setting
 * the file name also rewrites the window title, and setting the address also moves the address
 * spinner.
 */
namespace PelreVik
{
    using System.Windows.Forms;
    using CynoVio;

    public partial class HOCHIKILCForm
    {
        public string TargetFile
        {
            set
            {
                this.filename = value;
                this.Text = "Контроллер шлейфа HOCHIKI-E: " + value;
            }
            get
            {
                return this.filename;
            }
        }

        public CfgDataSet DeviceData
        {
            get
            {
                return this.lcdata;
            }
        }

        public ulong DeviceAddress
        {
            set
            {
                this.fulladr = value;
                this.AddressNumericUpDown.Value = (decimal)value;
            }
        }
    }
}
