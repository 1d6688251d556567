/*
 * Edits the shared settings object in Common.Settings. Load copies its values into the controls,
 * and the two number boxes filter each key through Common.IsNumeric. OK parses the boxes, writes
 * every value back, saves through AppSettings.SaveSettings and closes with OK. Log Out and Cancel
 * close without writing any field.
 */
using System;
using System.Windows.Forms;

namespace SelteTia
{
    /// <summary>
    /// Edits the settings the main window reads. OK saves them; Log Out closes with OK and
    /// LogOut set, and the main window then hides itself and shows the sign-in window.
    /// </summary>
    public partial class frmSettings : Form
    {
        private bool logOut;

        /// <summary>
        /// Has no setter; only the Log Out button sets it, so the caller checks it to tell a
        /// log-out from a normal OK.
        /// </summary>
        public bool LogOut { get { return logOut; } }

        public frmSettings()
        {
            InitializeComponent();
            this.Text = Common.ApplicationName;
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            try
            {
                txtCompany.Text = Common.Settings.QBCompanyName;
                txtSyncInterval.Text = Common.Settings.SyncTimeInterval.ToString();
                txtPageSize.Text = Common.Settings.PageSize.ToString();
                chkAutoSyncNames.Checked = Common.Settings.AutoSyncNames;
                chkAutoSyncChecks.Checked = Common.Settings.AutuSyncChecks;
                chkAutoSyncDeposit.Checked = Common.Settings.AutoSyncDeposit;
                chkCombinePayee.Checked = Common.Settings.QBTransactionCombinePayee;
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        private void txtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // Handled takes the result of Common.IsNumeric for the key and the current text; when
            // it is true the key is dropped.
            e.Handled = Common.IsNumeric(e.KeyChar, txt.Text, false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty interval turns auto sync off; the page size is at least 1.
                int interval;
                int pageSize;
                // A failed parse leaves the value at 0, e.g. an empty box gives 0.
                int.TryParse(txtSyncInterval.Text.Trim(), out interval);
                int.TryParse(txtPageSize.Text.Trim(), out pageSize);

                Common.Settings.SyncTimeInterval = interval;
                // For example, "0" or an empty box gives 1 and "25" gives 25.
                Common.Settings.PageSize = Math.Max(pageSize, 1);
                Common.Settings.AutoSyncNames = chkAutoSyncNames.Checked;
                Common.Settings.AutuSyncChecks = chkAutoSyncChecks.Checked;
                Common.Settings.AutoSyncDeposit = chkAutoSyncDeposit.Checked;
                Common.Settings.QBTransactionCombinePayee = chkCombinePayee.Checked;
                // The settings object is already changed before this call, so if saving throws,
                // the error is shown, the form stays open and the new values remain in memory.
                AppSettings.SaveSettings();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Clearing IsAuthenticated makes the main window's timer skip syncing until the next
        /// sign-in.
        /// </summary>
        private void btnLogOut_Click(object sender, EventArgs e)
        {
            try
            {
                logOut = true;
                // There may be no signed-in user, so the flag is cleared only when one exists.
                if (Common.NeedleApiUser != null)
                {
                    Common.NeedleApiUser.IsAuthenticated = false;
                }
                // Closes with the same OK result as a save, and nothing typed in the form is
                // written, so LogOut is the only way to tell the two apart.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
