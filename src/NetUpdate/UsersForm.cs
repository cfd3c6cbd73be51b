/*
 * Lists the online users from Program.GetOnlineUsers in a read-only grid and lets the selected one
 * be logged off through Program.LogoffOnlineUser. The grid is reloaded after each logoff attempt,
 * whether or not it succeeded.
 */
using System;
using System.Windows.Forms;

namespace NetUpdate
{
    public partial class UsersForm : Form
    {
        public UsersForm()
        {
            InitializeComponent();
        }

        private void LoadUsers()
        {
            // Kept off so only the designer's four columns, bound by DataPropertyName, are shown.
            dgUsers.AutoGenerateColumns = false;
            dgUsers.DataSource = Program.GetOnlineUsers();
        }

        private void UsersForm_Load(object sender, EventArgs e)
        {
            LoadUsers();
        }

        /// <summary>
        /// Logs the selected user off the SSO service, then reloads the list.
        /// </summary>
        private void btnLogoff_Click(object sender, EventArgs e)
        {
            if (dgUsers.SelectedRows.Count == 0)
                return;

            MainForm.SsoUser user = dgUsers.SelectedRows[0].DataBoundItem as MainForm.SsoUser;
            if (!Program.LogoffOnlineUser(user))
                MessageBox.Show(user.UserName + " kullanıcısı düşürülemedi.", "Hata", MessageBoxButtons.OK, MessageBoxIcon.Error);

            LoadUsers();
        }
    }
}
