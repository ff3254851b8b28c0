/*
 * Collects a login and password: the first read of DBprops opens the dialog modally, and the
 * button handlers fill dbProps before closing it.
 */
using System;
using System.Windows.Forms;

namespace PelreVik
{
    /// <summary>
    /// Окно входа: логин и пароль. Чтение DBprops показывает окно модально;
    /// по "ОК" введённые данные сохраняются в файле настроек и возвращаются,
    /// по "Отмена" возвращается null.
    /// </summary>
    public partial class LoginForm : Form
    {
        private DataProperties dbProps;
        /// <summary>
        /// Set before ShowDialog, so later reads of DBprops return the stored result and do not
        /// open the dialog again.
        /// </summary>
        private bool shown;

        public LoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null stored value leaves both fields empty.
        /// </summary>
        public LoginForm(DataProperties stored)
            : this()
        {
            if (stored != null)
            {
                LoginTextBox.Text = stored.Login;
                PasswordTextBox.Text = stored.Password;
            }
        }

        public DataProperties DBprops
        {
            get
            {
                if (!shown)
                {
                    shown = true;
                    ShowDialog();
                }
                return dbProps;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            dbProps = new DataProperties(LoginTextBox.Text, PasswordTextBox.Text);
            // WriteDataConfig runs before DialogResult is set, and setting DialogResult closes the
            // modal dialog and lets ShowDialog return.
            new ConfigXML().WriteDataConfig(dbProps);
            DialogResult = DialogResult.OK;
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            dbProps = null;
            DialogResult = DialogResult.Cancel;
        }
    }
}
