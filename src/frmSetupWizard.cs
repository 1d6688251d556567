/*
 * Lets the user pick a company file, test it and save it. Load fills the box from the settings.
 * Any edit to the box clears the last result and disables Finish, so a company name is kept only
 * for the text now in the box. Connect opens a session on the trimmed path, reads the company name
 * and closes the session. Finish writes the path, the name and the done flag, saves them, and
 * closes the form with OK.
 */
using System;
using System.Windows.Forms;
using SelteTia.QuickBooks;

namespace SelteTia
{
    /// <summary>
    /// First run: connects once to the company file and keeps its path and company name in the
    /// settings. OK lets the main window go on; anything else ends the program.
    /// </summary>
    public partial class frmSetupWizard : Form
    {
        private string companyName;

        public frmSetupWizard()
        {
            InitializeComponent();
            this.Text = Common.ApplicationName;
        }

        private void frmSetupWizard_Load(object sender, EventArgs e)
        {
            try
            {
                txtFile.Text = Common.Settings.QuickBooksFile;
                // Setting the text raises TextChanged only when the value differs, so an empty
                // saved path would leave Finish enabled without this call.
                ResetConnection();
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = "QuickBooks Company File (*.qbw)|*.qbw|All Files (*.*)|*.*";
                    dlg.CheckFileExists = true;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        txtFile.Text = dlg.FileName;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        /// <summary>
        /// An empty file name means the file open in QuickBooks. The session is only opened to read
        /// the company name, and is closed again.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Cleared before trying, so a failed attempt shows no stale name and leaves Finish
            // disabled.
            ResetConnection();
            try
            {
                this.Cursor = Cursors.WaitCursor;
                QBConnection.StartQBSession(txtFile.Text.Trim());
                string name = QBConnection.GetCompanyName();
                QBConnection.EndQBSession();
                this.Cursor = Cursors.Default;

                if (string.IsNullOrEmpty(name))
                {
                    lblError.Text = "The company file did not return a company name.";
                }
                else
                {
                    companyName = name;
                    lblCompany.Text = "Connected To : " + name;
                    btnFinish.Enabled = true;
                }
            }
            catch (ApplicationException ex)
            {
                this.Cursor = Cursors.Default;
                // An ApplicationException's message goes to the form's error label. Other failures
                // end the session and go to the common handler.
                lblError.Text = ex.Message;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                QBConnection.EndQBSession();
                Common.ExceptionHandler(ex);
            }
        }

        private void txtFile_TextChanged(object sender, EventArgs e)
        {
            ResetConnection();
        }

        private void ResetConnection()
        {
            companyName = null;
            lblCompany.Text = "";
            lblError.Text = "";
            btnFinish.Enabled = false;
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimmed like the path given to StartQBSession, so the saved path is the file
                // that was tested. Empty still means the file open in QuickBooks.
                Common.Settings.QuickBooksFile = txtFile.Text.Trim();
                Common.Settings.QBCompanyName = companyName;
                Common.Settings.QBSetupWizard = true;
                AppSettings.SaveSettings();
                // Setting DialogResult on a modal form closes it with that result.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also makes this the form's CancelButton, so Escape ends up here too.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
