/*
 * A modal sign-in dialog. Its login button checks that a user name was typed, then sends the name
 * and password to the shared client from Program.GetClient. Only a Success result code sets
 * DialogResult to OK, which closes the dialog; any other result shows the server's message and
 * leaves the dialog open.
 */
using System;
using System.Windows.Forms;
using Dorlevel.Framework.SsoService.SsoContracts.Response;
using Dorlevel.Framework.SsoService.SsoContracts.Enums;

namespace NetUpdate
{
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Logs in to the SSO console; only a successful login closes the form with OK.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name stops here without calling the service. The password
            // is not checked and may be sent empty.
            if (String.IsNullOrWhiteSpace(txtUserName.Text))
            {
                MessageBox.Show("Lütfen kullanıcı adını giriniz.", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            object[] authParams;
            LoginToConsoleResponse response = Program.GetClient().LoginToConsole(txtUserName.Text, txtPassword.Text, LoginType.SsoUser, out authParams);
            if (response.ResultCode == ResultCodes.Success)
                DialogResult = DialogResult.OK;
            else
                MessageBox.Show(response.ResultMessage, "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
