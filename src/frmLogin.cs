using System;
using System.Linq;
using System.Windows.Forms;
using SelteTia.Needles;

namespace SelteTia
{
    /// <summary>
    /// Signs in through the sign-in proxy and opens the main window. Shown at start by the splash
    /// and again after log-out; closing it without signing in ends the program.
    /// </summary>
    public partial class frmLogin : Form
    {
        public frmLogin()
        {
            InitializeComponent();
            this.Text = Common.ApplicationName;
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty field is named and nothing is sent.
                if (!IsFilled(txtUser, "Enter the User name") || !IsFilled(txtPassword, "Enter the Password") || !IsFilled(txtCompanyId, "Enter the Company Id"))
                {
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                MdlLogin login = NeedleRestAPI.APISignIn(txtUser.Text.Trim(), txtPassword.Text, txtCompanyId.Text.Trim());
                this.Cursor = Cursors.Default;

                if (login.IsAuthenticated)
                {
                    Common.NeedleApiUser = login;
                    Common.NeedleApiBaseUrl = (login.Ishttps ? "https" : "http") + "://" + login.IPAddress + ":" + login.Port;
                    // The main window opens in FormClosed, once this window is closed.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(login.Message, Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPassword.Focus();
                    txtPassword.SelectAll();
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                Common.ExceptionHandler(ex);
            }
        }

        private bool IsFilled(TextBox txt, string message)
        {
            if (txt.Text.Trim() != "")
            {
                return true;
            }
            MessageBox.Show(message, Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txt.Focus();
            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// After a sign-in the main window is shown: the one hidden by a log-out, or a new one at
        /// start. Any other close ends the program.
        /// </summary>
        private void frmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Detached first: an Application.Exit from the main window's Load would raise this
                // event again.
                this.FormClosed -= frmLogin_FormClosed;
                if (this.DialogResult == DialogResult.OK)
                {
                    frmPendingTransaction main = Application.OpenForms.OfType<frmPendingTransaction>().FirstOrDefault();
                    if (main == null)
                    {
                        new frmPendingTransaction().Show();
                    }
                    else
                    {
                        main.Show();
                        main.WindowState = FormWindowState.Normal;
                        main.Activate();
                    }
                }
                else
                {
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }
    }
}
