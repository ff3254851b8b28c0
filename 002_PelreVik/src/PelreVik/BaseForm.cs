using System.Windows.Forms;

namespace PelreVik
{
    /// <summary>
    /// Базовая форма окон программы (от нее наследуется ReadWriteForm)
    /// </summary>
    public class BaseForm : Form
    {
        public BaseForm()
        {
        }
    }
}
