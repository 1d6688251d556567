using System;
using System.Windows.Forms;

namespace SelteTia
{
    /// <summary>
    /// The form Program.Main runs. It loads the settings, shows itself briefly, then hides and
    /// opens the sign-in window. It stays the hidden main form while the program runs, so the
    /// program ends only through Application.Exit.
    /// </summary>
    public partial class frmSplash : Form
    {
        public frmSplash()
        {
            InitializeComponent();
            this.Text = Common.ApplicationName;
            lblAppName.Text = Common.ApplicationName;
            lblVersion.Text = "Version " + Common.CurrentVersion;
        }

        private void frmSplash_Load(object sender, EventArgs e)
        {
            try
            {
                AppSettings.GetSettings();
                tmrSplash.Start();
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        private void tmrSplash_Tick(object sender, EventArgs e)
        {
            try
            {
                tmrSplash.Stop();
                this.Hide();

                // The sign-in window opens the main window itself; anything but a sign-in ends
                // the program.
                frmLogin login = new frmLogin();
                if (login.ShowDialog() != DialogResult.OK)
                {
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
                Application.Exit();
            }
        }
    }
}
