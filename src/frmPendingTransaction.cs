/*
 * Shows the check, deposit and name queues returned by Needles.Transactions and Needles.Names in
 * paged DevExpress grids. The user picks accounts and rows, and the chosen rows are posted through
 * QBChecks, QBDeposits, QBCustomers and QBVendors on bgWorkerQBPost. On load, bgWorker exports the
 * account list from QBAccounts and builds the first checks page off the UI thread; later a Windows
 * Forms timer runs AutoSync on bgWorkerTimer, which posts whole queues with no selection and then
 * pulls recent changes back. The three view lists, the page fields and selectedTabIndex are the
 * shared state: the fill methods rebuild a list, Sync marks rows IsPosted and the completion
 * handler removes them. Common.Settings.AccountLinks maps a value code title to a credit and debit
 * account; filling reads it to preset rows, and posting writes the user's choices back before
 * saving settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelteTia.QuickBooks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelteTia.Needles;
using DevExpress.XtraGrid.Columns;
using System.Diagnostics;
using Microsoft.Win32;

namespace SelteTia
{
    public partial class frmPendingTransaction : Form
    {
        /// <summary>
        /// Rows of the current checks page. FillChecks and bgWorker_DoWork replace it with a new
        /// list, and grdChecks is bound to it. Sync and the progress handler address rows by their
        /// position in it, so its order must not change while a post runs.
        /// </summary>
        List<MdlCheckView> lstChecks;
        /// <summary>
        /// Rows of the current deposits page, rebuilt by FillDeposit and bound to grdDeposit.
        /// Posted rows are removed from it in place after a post.
        /// </summary>
        List<MdlDepositView> lstDeposit;
        /// <summary>
        /// Rows of the current names page, rebuilt by FillNames and bound to grdName. The progress
        /// handler indexes into it by row position during a post.
        /// </summary>
        List<MdlNameView> lstNames;

        /// <summary>
        /// Set only in tbMain_SelectedIndexChanged and starts at 0, the checks tab. Refresh, Post,
        /// Sync, the progress handler and the completion handler all branch on it. Sync reads this
        /// field rather than the worker argument, so tbMain is disabled for the whole post to keep
        /// the tab, and therefore the value, from changing mid-run.
        /// </summary>
        int selectedTabIndex;

        /// <summary>
        /// Zero-based page number sent to GetCheckQueue. The next and previous buttons move it by
        /// one, and SetCheckNavigation enables them only while a neighbouring page exists.
        /// </summary>
        int checkPageIndex;
        /// <summary>
        /// Filled through the out parameter of GetCheckQueue on each fetch; SetCheckNavigation
        /// compares it with the page index to decide which buttons to enable.
        /// </summary>
        int checkTotalPages;
        /// <summary>
        /// Zero-based deposit page number, moved by the deposit next and previous buttons and sent
        /// to GetDepositQueue.
        /// </summary>
        int depositPageIndex;
        /// <summary>
        /// Written by GetDepositQueue through its out parameter and read by SetDepositNavigation.
        /// </summary>
        int depositTotalPages;
        /// <summary>
        /// Zero-based names page number, moved by the name next and previous buttons and sent to
        /// GetNameQueue.
        /// </summary>
        int namePageIndex;
        /// <summary>
        /// Written by GetNameQueue through its out parameter and read by SetNameNavigation.
        /// </summary>
        int nameTotalPages;

        /// <summary>
        /// A Windows Forms timer, so timer_Tick runs on the UI thread and can check
        /// bgWorkerTimer.IsBusy without locking. It is created stopped and is started only when
        /// SyncTimeInterval is above zero.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Builds the designer controls first, because the title and the timer setup below rely on
        /// a fully constructed form.
        /// </summary>
        public frmPendingTransaction()
        {
            InitializeComponent();
            // The designer title is replaced with the application name followed by " Ver " and the
            // current version from Common.
            this.Text = Common.ApplicationName + " Ver " + Common.CurrentVersion;
            timer = new System.Windows.Forms.Timer();
        }
        #region Tab Change

        /// <summary>
        /// Fills a tab only when its list is null or empty, so a tab that already has rows keeps
        /// showing them until Refresh or a page button fetches again. A tab whose last fetch was
        /// empty is fetched again every time it is selected.
        /// </summary>
        private void tbMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Recorded before any fill so that later Refresh and Post clicks act on the tab
                // the user now sees.
                selectedTabIndex = tbMain.SelectedIndex;

                if (tbMain.SelectedTab == tbPgChecks)
                {
                    if (lstChecks == null || lstChecks.Count() == 0) FillChecks();
                }
                else if (tbMain.SelectedTab == tbPgDeposit)
                {
                    if (lstDeposit == null || lstDeposit.Count() == 0) FillDeposit();
                }
                else if (tbMain.SelectedTab == tbPgNames)
                {
                    if (lstNames == null || lstNames.Count() == 0) FillNames();
                }
            }
            catch (System.Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        #endregion

        #region FIll Grids

        /// <summary>
        /// Fetches one checks page synchronously on the UI thread and turns each payload with a
        /// CheckRequest into an MdlCheckView; payloads without one are dropped. The row keeps its
        /// payload in CheckPayload so Sync can post the original request with the edited accounts
        /// copied into it.
        /// </summary>
        private void FillChecks()
        {
            try
            {
                // A wait cursor is shown because the fetch blocks the UI thread; both the success
                // and the exception paths set it back to the default.
                this.Cursor = Cursors.WaitCursor;
                // A fresh list replaces the old one, so rows from the previous page and their
                // selections are discarded rather than merged.
                lstChecks = new List<MdlCheckView>();

                Needles.Transactions T = new Needles.Transactions();

                // checkTotalPages is overwritten here through the out parameter and then read by
                // SetCheckNavigation.
                List<MdlCheckPayload> lstResult = T.GetCheckQueue(checkPageIndex, out checkTotalPages);
                foreach (MdlCheckPayload obj in lstResult)
                {
                    if (obj.CheckRequest != null)
                    {
                        MdlCheckView chk = new MdlCheckView();
                        chk.Id = obj.Id;
                        chk.CompanyId = obj.CompanyId;
                        chk.CreditAccount = obj.CreditAccountCode;
                        // Payee and Party names are read without null checks, so a request missing
                        // either one raises an exception and jumps to the catch block, leaving the
                        // grid as it was.
                        chk.Payee = obj.CheckRequest.Payee.FullName;
                        chk.DebitAccount = obj.CheckRequest.DebitAccount;
                        chk.Amount = obj.CheckRequest.Amount;
                        chk.Party = obj.CheckRequest.Party.Name.FullName;
                        chk.CheckPayload = obj;

                        if (obj.CheckRequest.ValueItem != null)
                        {
                            // ValueItem is a keyed collection; the memo comes from its "Memo"
                            // entry, or an empty string when that key is absent.
                            chk.Memo = obj.CheckRequest.ValueItem.ContainsKey("Memo") ? Convert.ToString(obj.CheckRequest.ValueItem["Memo"]) : "";
                        }
                        if (obj.StaffPerson != null)
                        {
                            // StaffCode is taken from the "StaffCode" entry of StaffPerson and
                            // stays unset when StaffPerson is null.
                            chk.StaffCode = obj.StaffPerson.ContainsKey("StaffCode") ? Convert.ToString(obj.StaffPerson["StaffCode"]) : "";
                        }
                        // The case number is kept as text for display and stays unset when the
                        // request has none.
                        if (obj.CheckRequest.CaseNumber != (int?)null)
                        {
                            chk.CaseNumber = obj.CheckRequest.CaseNumber.ToString();
                        }
                        if (obj.CheckRequest.ValueCode != null)
                        {
                            // The "Title" entry of ValueCode is what AccountLinks is keyed on, so
                            // the same title text must be used when Sync writes links back.
                            chk.ValueCode = obj.CheckRequest.ValueCode.ContainsKey("Title") ? Convert.ToString(obj.CheckRequest.ValueCode["Title"]) : "";
                            if (Common.Settings.AccountLinks != null)
                            {
                                // A saved link for the value code overrides both accounts taken
                                // from the payload. Sync writes the accounts a user posted with
                                // back into AccountLinks, so, for example, choosing a new debit
                                // account for one value code makes it the preset for every later
                                // row with that title.
                                MdlAccount ac = Common.Settings.AccountLinks.Where(st => st.ValueCode == chk.ValueCode).FirstOrDefault();
                                if (ac != null)
                                {
                                    chk.CreditAccount = ac.CreditAccount;
                                    chk.DebitAccount = ac.DebitAccount;
                                }
                            }
                        }
                        lstChecks.Add(chk);
                    }
                }
                // Binding the list shows the new page; a later in-place change to the list needs
                // RefreshDataSource, because a List<T> raises no change events.
                grdChecks.DataSource = lstChecks;
                SetCheckNavigation();

                this.Cursor = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;
                Common.ExceptionHandler(ex);
            }
        }
        /// <summary>
        /// Builds one MdlDepositView per payload that has a DepositRequest, in the same way as
        /// FillChecks, and keeps the payload in DepositPayload for Sync. The credit account comes
        /// from the request and the debit account from the payload, the reverse of the check rows.
        /// </summary>
        private void FillDeposit()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                lstDeposit = new List<MdlDepositView>();

                Needles.Transactions T = new Needles.Transactions();
                // depositTotalPages is overwritten through the out parameter and drives
                // SetDepositNavigation.
                List<MdlDepositPayload> lstResult = T.GetDepositQueue(depositPageIndex, out depositTotalPages);
                foreach (MdlDepositPayload obj in lstResult)
                {
                    if (obj.DepositRequest != null)
                    {
                        MdlDepositView dpt = new MdlDepositView();
                        dpt.DebitAccount = obj.DebitAccountCode;
                        dpt.Payor = obj.DepositRequest.Payor.FullName;
                        dpt.Party = obj.DepositRequest.Party.Name.FullName;
                        dpt.Memo = obj.DepositRequest != null ? obj.DepositRequest.Memo : "";
                        // The request's credit account is passed through Common.Truncate with 159
                        // before display; a matching AccountLinks entry below replaces it
                        // entirely.
                        dpt.CreditAccount = Common.Truncate(obj.DepositRequest.CreditAccount, 159);
                        dpt.Amount = obj.DepositRequest.Amount;
                        // The check number is copied so the user sees it, and Sync writes it back
                        // into the request before posting.
                        dpt.CheckNo = obj.DepositRequest.CheckNumber;
                        dpt.CompanyId = obj.CompanyId;
                        dpt.Id = obj.Id;
                        dpt.DepositPayload = obj;

                        if (obj.StaffPerson != null)
                        {
                            dpt.StaffCode = obj.StaffPerson.ContainsKey("StaffCode") ? Convert.ToString(obj.StaffPerson["StaffCode"]) : "";
                        }
                        if (obj.DepositRequest.CaseNumber != (int?)null)
                        {
                            dpt.CaseNumber = obj.DepositRequest.CaseNumber.ToString();
                        }
                        if (obj.DepositRequest.ValueCode != null)
                        {
                            dpt.ValueCode = obj.DepositRequest.ValueCode.ContainsKey("Title") ? Convert.ToString(obj.DepositRequest.ValueCode["Title"]) : "";
                            if (Common.Settings.AccountLinks != null)
                            {
                                // A link matched by value code title presets both deposit
                                // accounts, with the same precedence as for checks.
                                MdlAccount ac = Common.Settings.AccountLinks.Where(st => st.ValueCode == dpt.ValueCode).FirstOrDefault();
                                if (ac != null)
                                {
                                    dpt.CreditAccount = ac.CreditAccount;
                                    dpt.DebitAccount = ac.DebitAccount;
                                }
                            }
                        }
                        lstDeposit.Add(dpt);
                    }
                }
                grdDeposit.DataSource = lstDeposit;
                SetDepositNavigation();

                this.Cursor = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;
                Common.ExceptionHandler(ex);
            }
        }
        /// <summary>
        /// Builds one MdlNameView per payload that has NameBasicWithProvider; others are skipped.
        /// The Type column follows the same rule Sync uses to choose between a customer and a
        /// vendor, so the grid shows what each row will become.
        /// </summary>
        private void FillNames()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                lstNames = new List<MdlNameView>();

                Needles.Names n = new Needles.Names();
                // nameTotalPages is set through the out parameter and drives SetNameNavigation.
                List<MdlNameQueuePayload> lstResult = n.GetNameQueue(namePageIndex, out nameTotalPages);
                // These locals are reused across iterations; each is reassigned before it is read,
                // so no value carries over from one payload to the next.
                MdlNameView name = null;
                MdlParty p = null;
                MdlAddress a = null;
                foreach (MdlNameQueuePayload ds in lstResult)
                {
                    name = new MdlNameView();

                    if (ds.CaseBasic != null)
                    {
                        // The case number is set before the provider check, but it is only kept
                        // when the row is added inside that check.
                        name.CaseNumber = ds.CaseBasic.CaseNumber.ToString();
                    }
                    if (ds.NameBasicWithProvider != null)
                    {

                        p = ds.NameBasicWithProvider;
                        name.FullName = p.FullName;
                        name.Prefix = p.Prefix;
                        name.FirstName = p.FirstName;
                        name.MiddleName = p.MiddleName;
                        name.LastName = p.LastName;
                        name.Phone = p.FirstPhoneFormatNumber;
                        name.Email = p.FirstEmailAccount;
                        // Id is copied from the payload, so later code that uses either the row Id
                        // or NamePayload.Id refers to the same value.
                        name.Id = ds.Id;
                        name.NamePayload = ds;
                        if (p.Phones != null)
                        {
                            // When the party has a phone collection, Common.GetFirstNumber
                            // replaces the FirstPhoneFormatNumber value set above.
                            name.Phone = Common.GetFirstNumber(p.IsPerson, p.Phones);
                        }
                        if (ds.NameExternalLink == null)
                        {
                            // With no external link, a name without a case is shown as Provider
                            // and one with a case as Party.
                            if (ds.CaseBasic == null) { name.Type = "Provider"; } else { name.Type = "Party"; }
                        }
                        else
                        {
                            // A link with an empty ExternalObjectId leaves Type unset; Sync also
                            // posts nothing for such a row.
                            if (!string.IsNullOrEmpty(ds.NameExternalLink.ExternalObjectId))
                            {
                                // LinkType 1 marks a Party and LinkType 2 a Provider; any other
                                // value leaves Type unset.
                                if (ds.NameExternalLink.LinkType == 1)
                                {
                                    name.Type = "Party";
                                }
                                else if (ds.NameExternalLink.LinkType == 2)
                                {
                                    name.Type = "Provider";
                                }
                                // The link's object id is kept as QBListID only when the link
                                // belongs to the company in Settings.QBCompanyName.
                                if (ds.NameExternalLink.ExtProgramId == Common.Settings.QBCompanyName) name.QBListID = ds.NameExternalLink.ExternalObjectId;
                            }
                        }

                        // Chooses the default address, else the first entry of Addresses, else
                        // null when both are missing or the list is empty.
                        a = p.DefaultAddress != null ? p.DefaultAddress : p.Addresses != null && p.Addresses.Count() > 0 ? p.Addresses[0] : null;

                        // For a person the company column shows the company on the chosen address,
                        // or an empty string without one; for an organisation it shows
                        // LastFirstFullName.
                        if (p.IsPerson)
                        {
                            name.CompanyName = a!=null? Convert.ToString(a.Company):"";
                        }
                        else
                        {
                            name.CompanyName = p.LastFirstFullName;
                        }

                        if (a != null)
                        {
                            // Each non-empty address line is appended with a leading space: "12
                            // Main St" and "Apt 4" give " 12 Main St Apt 4", and two empty lines
                            // leave Address unchanged.
                            name.Address += string.IsNullOrEmpty(a.Address1) ? "" : " " + a.Address1;
                            name.Address += string.IsNullOrEmpty(a.Address2) ? "" : " " + a.Address2;
                            name.City = a.City;
                            name.State = a.State;
                            name.ZipCode = a.Zipcode;
                        }

                        lstNames.Add(name);
                    }
                }

                grdName.DataSource = lstNames;
                SetNameNavigation();

                this.Cursor = Cursors.Default;
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;
                Common.ExceptionHandler(ex);
            }
        }

        #endregion

        #region Form Methods

        /// <summary>
        /// Settings that are null exit the application. When the setup wizard has been completed,
        /// the page fields are reset, the timer is armed and bgWorker loads the checks. Otherwise
        /// the wizard is shown, and cancelling it exits as well.
        /// </summary>
        private void frmPendingTransaction_Load(object sender, EventArgs e)
        {
            try
            {
                if (Common.Settings != null)
                {
                    if (Common.Settings.QBSetupWizard)
                    {
                        // Total pages start at 1 so that SetCheckNavigation treats the form as
                        // single-page until the first fetch reports the real count.
                        checkPageIndex = 0;
                        checkTotalPages = 1;
                        depositPageIndex = 0;
                        depositTotalPages = 1;
                        namePageIndex = 0;
                        nameTotalPages = 1;

                        lblFileName.Text = "Connected To : " + Common.Settings.QBCompanyName;

                        ToolTip tt2 = new ToolTip
                        {
                            Active = true,
                            AutoPopDelay = 4000,
                            InitialDelay = 600,
                            IsBalloon = true,
                        };
                        // Show's third argument is a duration in milliseconds.
                        tt2.Show("Name should start with Capital letter", this, 30);

                        // The tick handler is attached here, once per load; later interval changes
                        // in tsBtnSettings_Click only reset the interval, so the handler is not
                        // attached twice.
                        timer.Tick += new EventHandler(timer_Tick);
                        if (Common.Settings.SyncTimeInterval > 0)
                        {
                            // SyncTimeInterval is in minutes; for example 5 gives 60000 × 5 =
                            // 300000 ms. A value of 0 or less leaves the timer stopped, which
                            // turns off automatic sync.
                            timer.Interval = (60000 * Common.Settings.SyncTimeInterval);  //1 minit = 60000 miliseconds
                            timer.Enabled = true;
                            timer.Start();
                        }

                        // The wait cursor stays until bgWorker_RunWorkerCompleted resets it.
                        this.Cursor = Cursors.WaitCursor;
                        lblCheckTotal.Text = "Loading Checks..........";
                        // The account export and the first checks fetch run on bgWorker so the
                        // form can appear while they work; the completion handler binds lstChecks.
                        bgWorker.RunWorkerAsync();
                    }
                    else
                    {
                        // After a successful wizard only the label and the timer are set up; no
                        // list is fetched here, so the checks grid stays empty until a tab change,
                        // Refresh or the timer.
                        frmSetupWizard setupWizard = new frmSetupWizard();
                        if (setupWizard.ShowDialog() == DialogResult.OK)
                        {
                            lblFileName.Text = "Connected To : " + Common.Settings.QBCompanyName;

                            timer.Tick += new EventHandler(timer_Tick);
                            if (Common.Settings.SyncTimeInterval > 0)
                            {
                                timer.Interval = (60000 * Common.Settings.SyncTimeInterval);  //1 minit = 60000 miliseconds
                                timer.Enabled = true;
                                timer.Start();
                            }
                        }
                        else
                        {
                            notifyIcon1.Visible = false;
                            if (Application.MessageLoop)
                            {
                                // WinForms app
                                Application.Exit();
                            }
                            else
                            {
                                // Console app
                                System.Environment.Exit(0);
                            }
                        }
                    }
                }
                else
                {
                    // With no settings the tray icon is hidden before exit, so no icon is left in
                    // the notification area.
                    notifyIcon1.Visible = false;
                    if (Application.MessageLoop)
                    {
                        // WinForms app
                        Application.Exit();
                    }
                    else
                    {
                        // Console app
                        System.Environment.Exit(0);
                    }
                    // Returning skips the connection label below, which would read Common.Settings
                    // while it is null.
                    return;
                }

                lblFileName.Text = "Connected To : " + Common.Settings.QBCompanyName;
            }
            catch (System.Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Starts an automatic sync only when bgWorkerTimer is idle and the API user is
        /// authenticated. A tick that arrives while a sync is running is dropped rather than
        /// queued.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!bgWorkerTimer.IsBusy)
                {
                    if (Common.NeedleApiUser.IsAuthenticated)
                    {
                        bgWorkerTimer.RunWorkerAsync();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // On an error the timer is stopped, so automatic sync stays off until
                // tsBtnSettings_Click restarts it with a positive interval.
                this.Cursor = Cursors.Default;
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
                timer.Stop();
            }
        }

        #endregion

        #region Buttons Methods

        #region Post To Quickbooks

        /// <summary>
        /// Runs Sync on the worker thread. Sync catches and logs its own exceptions, so the
        /// completion handler usually sees no Error.
        /// </summary>
        private void bgWorkerQBPost_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Sync(e);
            }
            catch (System.Exception ex)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// ProgressPercentage carries a row index in the current tab's list, not a percentage, and
        /// UserState carries a status line. The QB classes receive the row index from Sync and
        /// report it back through bgWorkerQBPost. Each message is appended with a newline, so a row
        /// collects its whole history in the Status column.
        /// </summary>
        private void bgWorkerQBPost_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // The index is the position Sync took from the list before the post, which stays
                // valid because the list is only changed after the worker completes.
                int rowIndex = e.ProgressPercentage;

                if (selectedTabIndex == 0)
                {
                    MdlCheckView chk = lstChecks[rowIndex];
                    chk.PostResponse = chk.PostResponse + (string)e.UserState + Environment.NewLine;
                }
                if (selectedTabIndex == 1)
                {
                    MdlDepositView dpt = lstDeposit[rowIndex];
                    dpt.PostResponse = dpt.PostResponse + (string)e.UserState + Environment.NewLine;
                }
                else if (selectedTabIndex == 2)
                {
                    MdlNameView name = lstNames[rowIndex];
                    name.PostResponse = name.PostResponse + (string)e.UserState + Environment.NewLine;
                }
            }
            catch (System.Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread after Sync. It counts and removes the rows that Sync marked
        /// IsPosted, refreshes the grid, updates the record label and enables the controls that
        /// tsBtnPost_Click disabled. For example, with 5 rows selected and 3 posted, the message
        /// reads "3 record(s) successfully posted." and 2 rows remain, still selected if their post
        /// failed.
        /// </summary>
        private void bgWorkerQBPost_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null)
                {
                    int PostCount = 0;
                    if (selectedTabIndex == 0)
                    {
                        PostCount = lstChecks.Count(c => c.IsPosted == true);
                        // Rows are removed in place, so the grid keeps the same list object and
                        // needs RefreshDataSource to show the change.
                        lstChecks.RemoveAll(c => c.IsPosted == true);
                        grdChecks.RefreshDataSource();
                        // The label is replaced with a plain count, overwriting the "Showing
                        // record No." range text set by SetCheckNavigation.
                        lblCheckTotal.Text = lstChecks == null ? "Total Records : 0 " : "Total Records : " + lstChecks.Count();
                    }
                    else if (selectedTabIndex == 1)
                    {
                        PostCount = lstDeposit.Count(c => c.IsPosted == true);
                        lstDeposit.RemoveAll(c => c.IsPosted == true);
                        grdDeposit.RefreshDataSource();
                        lblDepositTotal.Text = lstDeposit == null ? "Total Records : 0 " : "Total Records : " + lstDeposit.Count();
                    }
                    else if (selectedTabIndex == 2)
                    {
                        PostCount = lstNames.Count(c => c.IsPosted == true);
                        lstNames.RemoveAll(c => c.IsPosted == true);
                        grdName.RefreshDataSource();
                        lblNamesTotal.Text = lstNames == null ? "Total Records : 0 " : "Total Records : " + lstNames.Count();
                    }
                    this.Cursor = Cursors.Default;
                    tbMain.Enabled = true;
                    tsbtnClose.Enabled = true;
                    tsBtnPost.Enabled = true;
                    tsBtnRefresh.Enabled = true;

                    // The confirmation appears only when at least one row was posted; failed rows
                    // report through their Status text instead.
                    if (PostCount > 0)
                        MessageBox.Show(PostCount.ToString() + " record(s) successfully posted.", Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (System.Exception ex)
            {
                this.Cursor = Cursors.Default;
                Common.ExceptionHandler(ex);
            }
        }

        /// <summary>
        /// Posts the selected rows of the tab in selectedTabIndex on bgWorkerQBPost's thread. Only
        /// a row whose post returns a non-null link is marked posted, deselected and collected.
        /// After the loop, three batched calls go to the Needles side in order: record the new
        /// links, delete the posted items from the queue, then store the posted accounts. The grid
        /// is disabled while this runs, so the lists are not edited from the UI at the same time.
        /// </summary>
        private bool Sync(DoWorkEventArgs e)
        {
            bool result = false;
            try
            {
                //Open Connection with QB
                QBConnection.StartQBSession(Common.Settings.QuickBooksFile);
                // One Transactions client serves all three batched calls of the check and deposit
                // branches.
                Needles.Transactions t = new Needles.Transactions();

                if (selectedTabIndex == 0)
                {
                    SelteTia.QuickBooks.QBChecks qbCheck = new QBChecks();

                    List<string> iDs = new List<string>();
                    MdlPostNewValueLink mdlPostNewValuek = new MdlPostNewValueLink();
                    mdlPostNewValuek.valueExternalLinks = new List<MdlValueExternalLink>();
                    MdlUpdateCheckDeposit mdlUpdateCheckDeposit = new MdlUpdateCheckDeposit();
                    mdlUpdateCheckDeposit.ItemsToUpdate = new List<MdlItemsToUpdate>();

                    // With QBTransactionCombinePayee, the selected rows are grouped by Payee text
                    // and each group becomes one check with one expense line per row. For example,
                    // rows for payee A of 100 and 50 and for payee B of 20 post two checks: A with
                    // two lines and B with one.
                    if (Common.Settings.QBTransactionCombinePayee)
                    {
                        IEnumerable<string> payeeNameList = lstChecks.Where(st => st.IsSelected).Select(st => st.Payee).Distinct();
                        foreach (string strPayeeName in payeeNameList)
                        {
                            // sortedRows is a deferred query over lstChecks, so each enumeration
                            // re-applies the IsSelected filter to the list as it is at that
                            // moment.
                            IEnumerable<MdlCheckView> sortedRows = lstChecks.Where(st => st.IsSelected && st.Payee == strPayeeName);
                            List<MdlQBExpenseLines> lstExpenses = new List<MdlQBExpenseLines>();

                            foreach (MdlCheckView chkRow in sortedRows)
                            {
                                if (Common.Settings.AccountLinks != null)
                                {
                                    // The row's current accounts are written into AccountLinks,
                                    // updating the entry for its value code or adding one, and
                                    // they are saved at the end of the branch whether or not the
                                    // post succeeds. When AccountLinks is null nothing is stored.
                                    MdlAccount ac = Common.Settings.AccountLinks.Where(st => st.ValueCode == chkRow.ValueCode).FirstOrDefault();
                                    if (ac != null)
                                    {
                                        ac.CreditAccount = chkRow.CreditAccount;
                                        ac.DebitAccount = chkRow.DebitAccount;
                                    }
                                    else
                                    {
                                        Common.Settings.AccountLinks.Add(new MdlAccount() { ValueCode = chkRow.ValueCode, CreditAccount = chkRow.CreditAccount, DebitAccount = chkRow.DebitAccount });
                                    }
                                }
                                // Accounts edited in the grid live only on the view row, so they
                                // are copied into the payload that QBAddUpdateCheck receives.
                                chkRow.CheckPayload.CreditAccountCode = chkRow.CreditAccount;
                                chkRow.CheckPayload.CheckRequest.DebitAccount = chkRow.DebitAccount;

                                lstExpenses.Add(new MdlQBExpenseLines()
                                {
                                    ExpenseAccount = chkRow.CheckPayload.CheckRequest.DebitAccount,
                                    Amount = chkRow.CheckPayload.CheckRequest.Amount,
                                    Memo = chkRow.Memo,
                                    Customer = chkRow.CheckPayload.CheckRequest.QBPartyFullName,
                                    Party = chkRow.CheckPayload.CheckRequest.Party.Name,
                                    CaseNumber = chkRow.CheckPayload.CheckRequest.CaseNumber
                                });
                            }

                            // The first row of the group heads the check and supplies the row
                            // index, so all status text for the group is appended to that row.
                            int rowIndex = lstChecks.IndexOf(sortedRows.ToList()[0]);
                            MdlValueExternalLink valueExLink = qbCheck.QBAddUpdateCheck(sortedRows.ToList()[0].CheckPayload, lstExpenses, "", bgWorkerQBPost, rowIndex);
                            if (valueExLink != null)
                            {
                                // Deselecting rows during this loop does not drop later group
                                // members, because the query tests each row only once per pass and
                                // every member was still selected when its turn came.
                                foreach (MdlCheckView chkRow in sortedRows)
                                {
                                    chkRow.IsPosted = true;
                                    chkRow.IsSelected = false;

                                    // The single link returned for the combined check is added
                                    // once for every row in the group.
                                    mdlPostNewValuek.valueExternalLinks.Add(valueExLink);
                                    // The queue deletion uses the queue item Id, while the account
                                    // update below uses the Id of the check request; the two are
                                    // different fields.
                                    iDs.Add(chkRow.Id);

                                    mdlUpdateCheckDeposit.ItemsToUpdate.Add(new MdlItemsToUpdate()
                                    {
                                        Id = chkRow.CheckPayload.CheckRequest.Id,
                                        CreditAccount = chkRow.CreditAccount,
                                        DebitAccount = chkRow.DebitAccount,
                                        CompanyId = Common.Settings.QBCompanyName
                                    });
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without combining, each selected row becomes its own check with a single
                        // expense line.
                        IEnumerable<MdlCheckView> selectedRows = lstChecks.Where(st => st.IsSelected);
                        foreach (MdlCheckView chkRow in selectedRows)
                        {
                            if (Common.Settings.AccountLinks != null)
                            {
                                MdlAccount ac = Common.Settings.AccountLinks.Where(st => st.ValueCode == chkRow.ValueCode).FirstOrDefault();
                                if (ac != null)
                                {
                                    ac.CreditAccount = chkRow.CreditAccount;
                                    ac.DebitAccount = chkRow.DebitAccount;
                                }
                                else
                                {
                                    Common.Settings.AccountLinks.Add(new MdlAccount() { ValueCode = chkRow.ValueCode, CreditAccount = chkRow.CreditAccount, DebitAccount = chkRow.DebitAccount });
                                }
                            }
                            chkRow.CheckPayload.CreditAccountCode = chkRow.CreditAccount;
                            chkRow.CheckPayload.CheckRequest.DebitAccount = chkRow.DebitAccount;

                            List<MdlQBExpenseLines> lstExpenses = new List<MdlQBExpenseLines>();
                            lstExpenses.Add(new MdlQBExpenseLines()
                            {
                                ExpenseAccount = chkRow.CheckPayload.CheckRequest.DebitAccount,
                                Amount = chkRow.CheckPayload.CheckRequest.Amount,
                                Memo = chkRow.Memo,
                                Customer = chkRow.CheckPayload.CheckRequest.QBPartyFullName,
                                Party = chkRow.CheckPayload.CheckRequest.Party.Name,
                                CaseNumber = chkRow.CheckPayload.CheckRequest.CaseNumber
                            });

                            // The row's position in lstChecks is passed so progress lines land on
                            // this row.
                            int rowIndex = lstChecks.IndexOf(chkRow);
                            MdlValueExternalLink valueExLink = qbCheck.QBAddUpdateCheck(chkRow.CheckPayload, lstExpenses, "", bgWorkerQBPost, rowIndex);
                            if (valueExLink != null)
                            {
                                chkRow.IsPosted = true;
                                chkRow.IsSelected = false;

                                mdlPostNewValuek.valueExternalLinks.Add(valueExLink);
                                iDs.Add(chkRow.Id);

                                mdlUpdateCheckDeposit.ItemsToUpdate.Add(new MdlItemsToUpdate()
                                {
                                    Id = chkRow.CheckPayload.CheckRequest.Id,
                                    CreditAccount = chkRow.CreditAccount,
                                    DebitAccount = chkRow.DebitAccount,
                                    CompanyId = Common.Settings.QBCompanyName
                                });
                            }
                        }
                    }

                    // Each call runs only when its batch is non-empty; the links are recorded
                    // before the queue items are deleted.
                    if (mdlPostNewValuek.valueExternalLinks.Count() > 0)
                    {
                        t.UpdateValueLink(mdlPostNewValuek);
                    }

                    if (iDs.Count() > 0)
                    {
                        t.DeleteCheckQueue(iDs);
                    }

                    if (mdlUpdateCheckDeposit.ItemsToUpdate.Count() > 0)
                    {
                        // The false flag is used for checks and true for deposits in every
                        // UpdateCheckDeposit call here.
                        t.UpdateCheckDeposit(mdlUpdateCheckDeposit, false);
                    }

                    // Saving persists the AccountLinks changes made above, so they become presets
                    // for the next fill.
                    AppSettings.SaveSettings();
                }
                else if (selectedTabIndex == 1)
                {
                    // Deposits are always posted one per row; there is no payee grouping here.
                    SelteTia.QuickBooks.QBDeposits qbDeposit = new QBDeposits();

                    List<string> iDs = new List<string>();
                    MdlPostNewValueLink mdlPostNewValuek = new MdlPostNewValueLink();
                    mdlPostNewValuek.valueExternalLinks = new List<MdlValueExternalLink>();
                    MdlUpdateCheckDeposit mdlUpdateCheckDeposit = new MdlUpdateCheckDeposit();
                    mdlUpdateCheckDeposit.ItemsToUpdate = new List<MdlItemsToUpdate>();

                    IEnumerable<MdlDepositView> selectedRows = lstDeposit.Where(st => st.IsSelected);
                    foreach (MdlDepositView dptRow in selectedRows)
                    {
                        if (Common.Settings.AccountLinks != null)
                        {
                            MdlAccount ac = Common.Settings.AccountLinks.Where(st => st.ValueCode == dptRow.ValueCode).FirstOrDefault();
                            if (ac != null)
                            {
                                ac.CreditAccount = dptRow.CreditAccount;
                                ac.DebitAccount = dptRow.DebitAccount;
                            }
                            else
                            {
                                Common.Settings.AccountLinks.Add(new MdlAccount() { ValueCode = dptRow.ValueCode, CreditAccount = dptRow.CreditAccount, DebitAccount = dptRow.DebitAccount });
                            }
                        }

                        // The row index is read before any change to the row, and it is passed so
                        // progress lines reach this row.
                        int rowIndex = lstDeposit.IndexOf(dptRow);
                        // The debit account, credit account and check number shown in the grid are
                        // copied into the payload before QBAddUpdateDeposit reads it.
                        dptRow.DepositPayload.DebitAccountCode = dptRow.DebitAccount;
                        dptRow.DepositPayload.DepositRequest.CreditAccount = dptRow.CreditAccount;
                        dptRow.DepositPayload.DepositRequest.CheckNumber = dptRow.CheckNo;

                        MdlValueExternalLink valueExLink = qbDeposit.QBAddUpdateDeposit(dptRow.DepositPayload, "", bgWorkerQBPost, rowIndex);
                        if (valueExLink != null)
                        {
                            dptRow.IsPosted = true;
                            dptRow.IsSelected = false;

                            mdlPostNewValuek.valueExternalLinks.Add(valueExLink);
                            iDs.Add(dptRow.Id);

                            mdlUpdateCheckDeposit.ItemsToUpdate.Add(new MdlItemsToUpdate()
                            {
                                Id = dptRow.DepositPayload.DepositRequest.Id,
                                DebitAccount = dptRow.DebitAccount,
                                CreditAccount = dptRow.CreditAccount,
                                CompanyId = Common.Settings.QBCompanyName
                            });
                        }
                    }

                    if (mdlPostNewValuek.valueExternalLinks.Count() > 0)
                    {
                        t.UpdateValueLink(mdlPostNewValuek);
                    }

                    if (iDs.Count() > 0)
                    {
                        t.DeleteDepositQueue(iDs);
                    }

                    if (mdlUpdateCheckDeposit.ItemsToUpdate.Count() > 0)
                    {
                        t.UpdateCheckDeposit(mdlUpdateCheckDeposit, true);
                    }

                    AppSettings.SaveSettings();
                }
                else if (selectedTabIndex == 2)
                {
                    // Names choose the target by the same rule FillNames uses for Type: no link
                    // and no case posts a vendor, no link with a case posts a customer, LinkType 1
                    // updates a customer and LinkType 2 updates a vendor.
                    Needles.Names n = new Needles.Names();
                    SelteTia.QuickBooks.QBCustomers qbCustomer = new QBCustomers();
                    SelteTia.QuickBooks.QBVendors qbVendor = new QBVendors();

                    List<string> iDs = new List<string>();
                    MdlPostNewNameLink mdlPostNewName = new MdlPostNewNameLink();
                    mdlPostNewName.nameExternalLinks = new List<MdlNameExternalLink>();

                    IEnumerable<MdlNameView> selectedRows = lstNames.Where(st => st.IsSelected);
                    foreach (MdlNameView nameRow in selectedRows)
                    {
                        // The index is taken before the provider check, so progress for a row
                        // without provider data still points to the right place.
                        int rowIndex = lstNames.IndexOf(nameRow);
                        if (nameRow.NamePayload.NameBasicWithProvider != null)
                        {
                            MdlParty party = nameRow.NamePayload.NameBasicWithProvider;

                            if (nameRow.NamePayload.NameExternalLink == null)
                            {
                                if (nameRow.NamePayload.CaseBasic == null)
                                {
                                    // An empty id string asks QBAddUpdateVendor for a new vendor;
                                    // the linked branches below pass the existing ExternalObjectId
                                    // instead.
                                    MdlNameExternalLink nameExLink = qbVendor.QBAddUpdateVendor(party, "", bgWorkerQBPost, rowIndex);
                                    if (nameExLink != null)
                                    {
                                        nameRow.IsPosted = true;
                                        nameRow.IsSelected = false;
                                        mdlPostNewName.nameExternalLinks.Add(nameExLink);
                                        // nameRow.Id and NamePayload.Id hold the same value,
                                        // because FillNames copies one into the other.
                                        iDs.Add(nameRow.Id);
                                    }
                                }
                                else
                                {
                                    MdlNameExternalLink nameExLink = qbCustomer.QBAddUpdateCustomer(party, "", bgWorkerQBPost, rowIndex);
                                    if (nameExLink != null)
                                    {
                                        nameRow.IsPosted = true;
                                        nameRow.IsSelected = false;
                                        mdlPostNewName.nameExternalLinks.Add(nameExLink);
                                        iDs.Add(nameRow.NamePayload.Id);
                                    }
                                }
                            }
                            else
                            {
                                // A link without an object id gets no post; the row stays selected
                                // and in the queue.
                                if (!string.IsNullOrEmpty(nameRow.NamePayload.NameExternalLink.ExternalObjectId))
                                {
                                    if (nameRow.NamePayload.NameExternalLink.LinkType == 1)
                                    {
                                        MdlNameExternalLink nameExLink = qbCustomer.QBAddUpdateCustomer(party, nameRow.NamePayload.NameExternalLink.ExternalObjectId, bgWorkerQBPost, rowIndex);
                                        if (nameExLink != null)
                                        {
                                            nameRow.IsPosted = true;
                                            nameRow.IsSelected = false;
                                            mdlPostNewName.nameExternalLinks.Add(nameExLink);
                                            iDs.Add(nameRow.NamePayload.Id);
                                        }
                                    }
                                    else if (nameRow.NamePayload.NameExternalLink.LinkType == 2)
                                    {
                                        MdlNameExternalLink nameExLink = qbVendor.QBAddUpdateVendor(party, nameRow.NamePayload.NameExternalLink.ExternalObjectId, bgWorkerQBPost, rowIndex);
                                        if (nameExLink != null)
                                        {
                                            nameRow.IsPosted = true;
                                            nameRow.IsSelected = false;
                                            mdlPostNewName.nameExternalLinks.Add(nameExLink);
                                            iDs.Add(nameRow.NamePayload.Id);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Names are recorded with AddNameLink and then removed from the queue; the
                    // names branch does not save settings.
                    if (mdlPostNewName.nameExternalLinks.Count() > 0)
                    {
                        n.AddNameLink(mdlPostNewName);
                    }

                    if (iDs.Count() > 0)
                    {
                        n.DeleteNameQueue(iDs);
                    }
                }
            }
            catch (System.Exception ex)
            {
                //Close Connection
                QBConnection.EndQBSession();

                // On failure the session is closed and the error goes to the application log; rows
                // posted before the exception keep IsPosted, but the batched calls that follow the
                // loop are not made.
                result = false;
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
            }
            return result;
        }

        #endregion

        #region GridView Methods - View Credit Account

        /// <summary>
        /// Opens the account lookup filtered with SearchType "Bank" and writes the chosen FullName
        /// into the focused check row's CreditAccount cell. A cancelled dialog or no selection
        /// leaves the cell unchanged.
        /// </summary>
        private void btnChkCreditAcct_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                frmQBEntityLookup frmQBBasic = new frmQBEntityLookup();
                frmQBBasic.QBType = (int)enumQBEntityLookup.Account;
                frmQBBasic.SearchWord = string.Empty;
                frmQBBasic.SearchType = "Bank";

                DialogResult dlgResult = frmQBBasic.ShowDialog();

                if (dlgResult == DialogResult.OK)
                {
                    if (frmQBBasic.SelectedRecord != null)
                    {
                        // SetFocusedRowCellValue writes through to the bound MdlCheckView, so Sync
                        // sees the new account without any further step.
                        gridViewChecks.SetFocusedRowCellValue("CreditAccount", frmQBBasic.SelectedRecord.FullName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        #endregion

        #region GridView Methods - View Debit Account

        /// <summary>
        /// Same lookup for the check debit account, but without the SearchType filter, so any
        /// account type can be chosen.
        /// </summary>
        private void btnChkDebitAcct_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                frmQBEntityLookup frmQBBasic = new frmQBEntityLookup();
                frmQBBasic.QBType = (int)enumQBEntityLookup.Account;
                frmQBBasic.SearchWord = string.Empty;

                DialogResult dlgResult = frmQBBasic.ShowDialog();

                if (dlgResult == DialogResult.OK)
                {
                    if (frmQBBasic.SelectedRecord != null)
                    {
                        // The value goes into DebitAccount of the focused check row, which Sync
                        // copies into CheckRequest.DebitAccount before posting.
                        gridViewChecks.SetFocusedRowCellValue("DebitAccount", frmQBBasic.SelectedRecord.FullName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        #endregion

        #region GridView Methods - View Credit Account

        /// <summary>
        /// Deposit credit lookup with no SearchType filter; the choice goes into the focused
        /// deposit row's CreditAccount.
        /// </summary>
        private void btnDptCreditAcct_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                frmQBEntityLookup frmQBBasic = new frmQBEntityLookup();
                frmQBBasic.QBType = (int)enumQBEntityLookup.Account;
                frmQBBasic.SearchWord = string.Empty;

                DialogResult dlgResult = frmQBBasic.ShowDialog();

                if (dlgResult == DialogResult.OK)
                {
                    if (frmQBBasic.SelectedRecord != null)
                    {
                        gridViewDeposit.SetFocusedRowCellValue("CreditAccount", frmQBBasic.SelectedRecord.FullName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        #endregion

        #region GridView Methods - View Debit Account

        /// <summary>
        /// Deposit debit lookup with SearchType "Bank"; the bank filter thus applies to the check
        /// credit side and the deposit debit side.
        /// </summary>
        private void btnDptDebitAcct_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                frmQBEntityLookup frmQBBasic = new frmQBEntityLookup();
                frmQBBasic.QBType = (int)enumQBEntityLookup.Account;
                frmQBBasic.SearchWord = string.Empty; ;
                frmQBBasic.SearchType = "Bank";

                DialogResult dlgResult = frmQBBasic.ShowDialog();

                if (dlgResult == DialogResult.OK)
                {
                    if (frmQBBasic.SelectedRecord != null)
                    {
                        gridViewDeposit.SetFocusedRowCellValue("DebitAccount", frmQBBasic.SelectedRecord.FullName);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        #endregion

        #region Menu Buttons

        /// <summary>
        /// Closing raises FormClosing, which exits the whole application.
        /// </summary>
        private void tsbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// When the settings dialog returns OK with LogOut set, running workers are asked to cancel
        /// and the login form is shown modally over the hidden form. Any other OK restarts the
        /// timer with the current interval.
        /// </summary>
        private void tsBtnSettings_Click(object sender, EventArgs e)
        {
            frmSettings setting = new frmSettings();
            if (setting.ShowDialog() == DialogResult.OK)
            {
                if (setting.LogOut)
                {
                    // CancelAsync only requests cancellation; the sync code shown here does not
                    // check CancellationPending, so a running post or sync goes on to its end.
                    if (bgWorkerQBPost.IsBusy) bgWorkerQBPost.CancelAsync();
                    if (bgWorkerTimer.IsBusy) bgWorkerTimer.CancelAsync();
                    this.Hide();
                    frmLogin login = new frmLogin();
                    login.BringToFront();
                    login.ShowDialog();
                }
                else
                {
                    // The timer is stopped first so a changed interval takes effect from now; an
                    // interval of 0 or less leaves it off.
                    timer.Stop();
                    timer.Enabled = false;
                    if (Common.Settings.SyncTimeInterval > 0)
                    {
                        // The interval is in minutes converted to milliseconds, as in the load
                        // handler.
                        timer.Interval = (60000 * Common.Settings.SyncTimeInterval);  //1 minit = 60000 miliseconds
                        timer.Enabled = true;
                        timer.Start();
                    }
                }
            }
        }
        /// <summary>
        /// Fetches the current page of the selected tab again on the UI thread. Rows are rebuilt,
        /// so selections and status text are discarded.
        /// </summary>
        private void tsBtnRefresh_Click(object sender, EventArgs e)
        {
            if (selectedTabIndex == 0)
            {
                FillChecks();
            }
            else if (selectedTabIndex == 1)
            {
                FillDeposit();
            }
            else if (selectedTabIndex == 2)
            {
                FillNames();
            }
        }

        /// <summary>
        /// Ignored while a post is running. It commits the grid's open edit, clears the old status
        /// text, fills the confirmation dialog from the selection and, on Yes, disables the form's
        /// controls and starts bgWorkerQBPost.
        /// </summary>
        private void tsBtnPost_Click(object sender, EventArgs e)
        {
            try
            {
                if (!bgWorkerQBPost.IsBusy)
                {
                    frmQBPostConfirm qbPostConfirm = new frmQBPostConfirm();
                    if (selectedTabIndex == 0)
                    {
                        // PostEditor, CloseEditor and UpdateCurrentRow push a just-clicked
                        // checkbox into IsSelected; without them the row being edited could be
                        // left out of the count and of the post.
                        gridViewChecks.PostEditor();
                        gridViewChecks.CloseEditor();
                        gridViewChecks.UpdateCurrentRow();

                        // ForEach runs on a copy made by ToList and clears the text on the shared
                        // row objects, so each post starts with an empty Status column.
                        lstChecks.ToList().ForEach(c => c.PostResponse = string.Empty);

                        // The confirmation shows the sum and count of selected rows; for example,
                        // selected amounts of 12.50 and 7.25 give a total of 19.75 over 2
                        // transactions.
                        qbPostConfirm.TotalAmount = lstChecks.Where(st => st.IsSelected == true).Select(st => st.Amount).Sum();
                        qbPostConfirm.TransactionCount = lstChecks.Where(st => st.IsSelected == true).Count();
                        qbPostConfirm.IsCheckDeposit = true;
                    }
                    else if (selectedTabIndex == 1)
                    {
                        gridViewDeposit.PostEditor();
                        gridViewDeposit.CloseEditor();
                        gridViewDeposit.UpdateCurrentRow();

                        lstDeposit.ToList().ForEach(c => c.PostResponse = string.Empty);

                        qbPostConfirm.TotalAmount = lstDeposit.Where(st => st.IsSelected == true).Select(st => st.Amount).Sum();
                        qbPostConfirm.TransactionCount = lstDeposit.Where(st => st.IsSelected == true).Count();
                        qbPostConfirm.IsCheckDeposit = false;
                    }
                    else if (selectedTabIndex == 2)
                    {
                        gridViewNames.PostEditor();
                        gridViewNames.CloseEditor();
                        gridViewNames.UpdateCurrentRow();

                        lstNames.ToList().ForEach(c => c.PostResponse = string.Empty);

                        // Names carry no amount, so the dialog gets a zero total and only the
                        // count.
                        qbPostConfirm.TotalAmount = 0;
                        qbPostConfirm.TransactionCount = lstNames.Where(st => st.IsSelected == true).Count();
                        qbPostConfirm.IsCheckDeposit = false;
                    }

                    DialogResult dlgResult = qbPostConfirm.ShowDialog();

                    // Only DialogResult.Yes starts a post; any other result leaves the form
                    // unchanged, apart from the status text already cleared.
                    if (dlgResult == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // These controls stay disabled until bgWorkerQBPost_RunWorkerCompleted
                        // enables them again, which keeps selectedTabIndex and the lists fixed
                        // while Sync reads them.
                        tbMain.Enabled = false;
                        tsBtnPost.Enabled = false;
                        tsBtnRefresh.Enabled = false;
                        tsbtnClose.Enabled = false;

                        bgWorkerQBPost.RunWorkerAsync(selectedTabIndex);
                    }
                }


            }
            catch (System.Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }
        #endregion

        #region Form Events

        /// <summary>
        /// Shows the name linking form modally, with a wait cursor while it opens; no grid is
        /// refreshed afterwards.
        /// </summary>
        private void tsBtnLink_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            frmNameLinking frm = new frmNameLinking();
            frm.ShowDialog();
            this.Cursor = Cursors.Default;
        }

        #endregion

        #endregion


        #region Notiffy Icon

        /// <summary>
        /// Tray menu exit asks for confirmation first; any exception during shutdown is swallowed.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("Do you want to close application?", Common.ApplicationName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The icon is cleared and hidden before exiting so the notification area does
                    // not keep a stale icon.
                    notifyIcon1.Icon = null;
                    notifyIcon1.Visible = false;
                    if (Application.MessageLoop)
                    {
                        // WinForms app
                        Application.Exit();
                    }
                    else
                    {
                        // Console app
                        System.Environment.Exit(0);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Closing the form ends the application instead of leaving it in the tray; minimizing is
        /// the only way to keep it running in the background.
        /// </summary>
        private void frmPendingTransaction_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                notifyIcon1.Icon = null;
                notifyIcon1.Visible = false;
                Application.Exit();
            }
            catch (System.Exception)
            {
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Under mono, Show() on a form hidden while minimized raises Resize with the state still
            // Minimized, and the handler would hide the form again: keep it out until restored,
            // then run it once for the normal state, which hides the tray icon.
            this.Resize -= frmPendingTransaction_Resize;
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Resize += frmPendingTransaction_Resize;
            // Called directly once the form is restored, so the Normal branch hides the tray icon.
            frmPendingTransaction_Resize(this, EventArgs.Empty);
        }

        /// <summary>
        /// Minimizing moves the application to the tray: the icon and a balloon tip are shown and
        /// the form is hidden. Returning to Normal hides the icon, and a Maximized state changes
        /// nothing.
        /// </summary>
        private void frmPendingTransaction_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == this.WindowState)
            {
                notifyIcon1.Visible = true;
                // ShowBalloonTip takes a timeout in milliseconds and shows the balloon title and
                // text set in the designer.
                notifyIcon1.ShowBalloonTip(500);
                this.Hide();
            }

            else if (FormWindowState.Normal == this.WindowState)
            {
                notifyIcon1.Visible = false;
            }
        }

        #endregion

        #region Background Worker SyncTime
        /// <summary>
        /// Runs AutoSync on bgWorkerTimer's thread. Errors are written to Common.Log only, since
        /// this runs unattended.
        /// </summary>
        private void bgWorkerTimer_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                AutoSync(e);
            }
            catch (System.Exception ex)
            {
                e.Cancel = true;
                Common.Log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Every status line from the automatic sync goes to the log; nothing is shown in the
        /// grids.
        /// </summary>
        private void bgWorkerTimer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                AutoSyncProgress(e);
            }
            catch (System.Exception ex)
            {
                Common.Log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Only logs the outcome; the grids are not refreshed after an automatic sync, so rows
        /// posted by it stay visible until the next fetch.
        /// </summary>
        private void bgWorkerTimer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null)
                {
                    if (e.Cancelled)
                    {
                        Common.Log.Info("Auto Syncing has been cancelled!");
                    }
                    else if (e.Error != null)
                    {
                        Common.Log.Error(e.Error.Message, e.Error);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.Log.Error(ex.Message, ex);
            }
        }
        /// <summary>
        /// UserState is expected to be a string; the percentage argument is ignored.
        /// </summary>
        private void AutoSyncProgress(ProgressChangedEventArgs e)
        {
            Common.Log.Info((string)e.UserState);
        }

        #endregion

        #region Background Worker QB Querys
        /// <summary>
        /// Runs in the background on a timer tick or from button1. It opens a session, then runs up
        /// to three phases, names, checks and deposits, each switched on by its own setting and
        /// each over the whole queue for Settings.QBCompanyName with no selection. After that it
        /// queries recent changes since the saved timestamps and saves settings. result holds the
        /// return value of the last batched call made.
        /// </summary>
        private bool AutoSync(DoWorkEventArgs e)
        {
            bool result = false;
            try
            {
                //Open Connection with QB

                QBConnection.StartQBSession(Common.Settings.QuickBooksFile);
                Common.Log.Info("Auto Sync Start");

                Needles.Names n = new Needles.Names();

                // Prefixes are fetched once and cached on Common for the rest of the process.
                if (Common.NeedleNamePrefixes == null)
                    Common.NeedleNamePrefixes = n.GetMiniDirectories("Prefix");

                if (Common.Settings.AutoSyncNames)
                {
                    bgWorkerTimer.ReportProgress(0, "Syncing Names");

                    SelteTia.QuickBooks.QBCustomers qbCustomer = new QBCustomers();
                    SelteTia.QuickBooks.QBVendors qbVendor = new QBVendors();

                    List<string> iDs = new List<string>();
                    MdlPostNewNameLink mdlPostNewName = new MdlPostNewNameLink();
                    mdlPostNewName.nameExternalLinks = new List<MdlNameExternalLink>();

                    // This overload fetches the whole name queue for the company rather than one
                    // page.
                    List<MdlNameQueuePayload> results = n.GetNameQueue(Common.Settings.QBCompanyName, bgWorkerTimer);
                    foreach (MdlNameQueuePayload obj in results)
                    {
                        if (obj.NameBasicWithProvider != null)
                        {
                            MdlParty rq = obj.NameBasicWithProvider;
                            // An empty status line is written to the log before each name is
                            // posted.
                            bgWorkerTimer.ReportProgress(0, "");

                            if (obj.NameExternalLink == null)
                            {
                                if (obj.CaseBasic == null)
                                {
                                    // Row index -1 is passed because automatic posts have no grid
                                    // row to report to.
                                    MdlNameExternalLink nameExLink = qbVendor.QBAddUpdateVendor(obj.NameBasicWithProvider, "", bgWorkerTimer, -1);
                                    if (nameExLink != null)
                                    {
                                        mdlPostNewName.nameExternalLinks.Add(nameExLink);
                                        iDs.Add(obj.Id);
                                    }
                                }
                                else
                                {
                                    MdlNameExternalLink nameExLink = qbCustomer.QBAddUpdateCustomer(obj.NameBasicWithProvider, "", bgWorkerTimer, -1);
                                    if (nameExLink != null)
                                    {
                                        mdlPostNewName.nameExternalLinks.Add(nameExLink);
                                        iDs.Add(obj.Id);
                                    }
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(obj.NameExternalLink.ExternalObjectId))
                                {
                                    // Updates of names that already have a link only remove the
                                    // queue item; a new link is recorded only for names created in
                                    // this run.
                                    if (obj.NameExternalLink.LinkType == 1)
                                    {
                                        MdlNameExternalLink nameExLink = qbCustomer.QBAddUpdateCustomer(obj.NameBasicWithProvider, obj.NameExternalLink.ExternalObjectId, bgWorkerTimer, -1);
                                        if (nameExLink != null)
                                        {
                                            iDs.Add(obj.Id);
                                        }
                                    }
                                    else if (obj.NameExternalLink.LinkType == 2)
                                    {
                                        MdlNameExternalLink nameExLink = qbVendor.QBAddUpdateVendor(obj.NameBasicWithProvider, obj.NameExternalLink.ExternalObjectId, bgWorkerTimer, -1);
                                        if (nameExLink != null)
                                        {
                                            iDs.Add(obj.Id);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (mdlPostNewName.nameExternalLinks.Count() > 0)
                    {
                        /// Name Exrternal Link Post in NEOS Server
                        NeedleAPIResponse lnk = n.AddNameLink(mdlPostNewName);
                    }

                    if (iDs.Count() > 0)
                    {
                        result = n.DeleteNameQueue(iDs);
                    }

                    // The empty-queue message is logged after the batched calls, which were
                    // skipped because nothing was collected.
                    if (results.Count() == 0)
                    {
                        bgWorkerTimer.ReportProgress(0, "There is no record.");
                    }
                }

                if (Common.Settings.AutuSyncChecks)
                {
                    bgWorkerTimer.ReportProgress(0, "Syncing Checks");
                    Needles.Transactions t = new Needles.Transactions();
                    SelteTia.QuickBooks.QBChecks qbCheck = new QBChecks();

                    List<string> iDs = new List<string>();
                    MdlPostNewValueLink mdlPostNewValuek = new MdlPostNewValueLink();
                    mdlPostNewValuek.valueExternalLinks = new List<MdlValueExternalLink>();
                    MdlUpdateCheckDeposit mdlUpdateCheckDeposit = new MdlUpdateCheckDeposit();
                    mdlUpdateCheckDeposit.ItemsToUpdate = new List<MdlItemsToUpdate>();

                    // The whole check queue for the company is fetched; the QB links and queue
                    // deletions below cover only the payloads that post.
                    List<MdlCheckPayload> results = t.GetCheckQueue(Common.Settings.QBCompanyName, bgWorkerTimer);

                    if (Common.Settings.QBTransactionCombinePayee)
                    {
                        // Grouping is by Payee.FullName across the items of the fetched queue that
                        // have a check request; there is no selection in this path.
                        IEnumerable<string> payeeNameList = results.Where(st => st.CheckRequest != null).Select(st => st.CheckRequest.Payee.FullName).Distinct();
                        foreach (string strPayeeName in payeeNameList)
                        {
                            IEnumerable<MdlCheckPayload> sortedResults = results.Where(st => st.CheckRequest != null && st.CheckRequest.Payee.FullName == strPayeeName);
                            List<MdlQBExpenseLines> lstExpenses = new List<MdlQBExpenseLines>();
                            List<MdlCheckPayload> postedResults = new List<MdlCheckPayload>();

                            foreach (MdlCheckPayload value in sortedResults)
                            {
                                MdlCheckPayload obj = value;
                                // These locals start empty so that a payload lacking any part
                                // fails the check below and is skipped.
                                string CreditAccount = string.Empty;
                                string Payee = string.Empty;
                                string DebitAccount = string.Empty;
                                string Party = string.Empty;
                                string valuePayment = "";
                                if (obj.CheckRequest != null)
                                {
                                    CreditAccount = obj.CreditAccountCode;
                                    Payee = obj.CheckRequest.Payee.FullName;
                                    // The debit account goes through Common.Truncate with 159,
                                    // unless a matching AccountLinks entry replaces it.
                                    DebitAccount = Common.Truncate(obj.CheckRequest.DebitAccount, 159);
                                    if (obj.CheckRequest.ValueCode != null)
                                    {
                                        string ValueCode = obj.CheckRequest.ValueCode.ContainsKey("Title") ? Convert.ToString(obj.CheckRequest.ValueCode["Title"]) : "";
                                        if (Common.Settings.AccountLinks != null)
                                        {
                                            // AutoSync reads AccountLinks to choose accounts and
                                            // writes them into the payload, but never adds to or
                                            // changes the links.
                                            MdlAccount ac = Common.Settings.AccountLinks.Where(st => st.ValueCode == ValueCode).FirstOrDefault();
                                            if (ac != null)
                                            {
                                                CreditAccount = ac.CreditAccount;
                                                DebitAccount = ac.DebitAccount;
                                                obj.CreditAccountCode = CreditAccount;
                                                obj.CheckRequest.DebitAccount = DebitAccount;
                                            }
                                        }
                                    }
                                    if (obj.CheckRequest.Party != null && obj.CheckRequest.Party.Name != null)
                                    {
                                        Party = obj.CheckRequest.Party.Name.FullName;
                                    }
                                    // valuePayment is the "Id" entry of ValuePayment; without it
                                    // the item is treated as incomplete.
                                    if (obj.CheckRequest.ValuePayment != null && obj.CheckRequest.ValuePayment.ContainsKey("Id")) valuePayment = Convert.ToString(obj.CheckRequest.ValuePayment["Id"]);
                                }
                                // Items missing a payment id, either account, the payee or the
                                // party get no expense line and stay in the queue.
                                if (string.IsNullOrEmpty(valuePayment) || string.IsNullOrEmpty(CreditAccount) || string.IsNullOrEmpty(Payee) || string.IsNullOrEmpty(DebitAccount) || string.IsNullOrEmpty(Party))
                                {
                                    continue;
                                }

                                string Memo = "";
                                if (obj.CheckRequest.ValueItem != null)
                                {
                                    Memo = obj.CheckRequest.ValueItem.ContainsKey("Memo") ? Convert.ToString(obj.CheckRequest.ValueItem["Memo"]) : "";
                                }

                                lstExpenses.Add(new MdlQBExpenseLines()
                                {
                                    ExpenseAccount = obj.CheckRequest.DebitAccount,
                                    Amount = obj.CheckRequest.Amount,
                                    Memo = Memo,
                                    Customer = obj.CheckRequest.QBPartyFullName,
                                    Party = obj.CheckRequest.Party.Name,
                                    CaseNumber = obj.CheckRequest.CaseNumber
                                });
                                postedResults.Add(obj);
                            }
                            // A payee whose items were all skipped posts no check.
                            if (postedResults.Count == 0)
                                continue;

                            // The group total is only for the log line; for example, lines of 100
                            // and 50.25 give "150.25", and 0.5 would print as "0.50".
                            double Amount = lstExpenses.Sum(m => m.Amount);

                            // The log line reads, for example, "Bank Account: 'X', Amount: 150.25,
                            // Payee: Y", taken from the first payload of the group.
                            string progressText = "Bank Account: '" + sortedResults.ToList()[0].CreditAccountCode + "'";
                            progressText = progressText + ", Amount: " + Amount.ToString("###0.00");
                            progressText = progressText + ", Payee: " + sortedResults.ToList()[0].CheckRequest.Payee.FullName;
                            bgWorkerTimer.ReportProgress(0, progressText);

                            // The first payload of the group heads the check, and the single
                            // returned link is recorded for every payload that has a line in it.
                            MdlValueExternalLink valueExLink = qbCheck.QBAddUpdateCheck(sortedResults.ToList()[0], lstExpenses, "", bgWorkerTimer, 0);
                            if (valueExLink != null)
                            {
                                // The same link object is recorded for each payload that has a
                                // line in the check, and each one is dequeued and stored with its
                                // accounts.
                                foreach (MdlCheckPayload cVal in postedResults)
                                {
                                    MdlCheckPayload obj = cVal;

                                    mdlPostNewValuek.valueExternalLinks.Add(valueExLink);
                                    iDs.Add(obj.Id);

                                    mdlUpdateCheckDeposit.ItemsToUpdate.Add(new MdlItemsToUpdate()
                                    {
                                        Id = obj.CheckRequest.Id,
                                        CreditAccount = obj.CreditAccountCode,
                                        DebitAccount = obj.CheckRequest.DebitAccount,
                                        CompanyId = Common.Settings.QBCompanyName
                                    });
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without combining, each complete payload becomes its own check with one
                        // expense line.
                        foreach (MdlCheckPayload value in results)
                        {
                            MdlCheckPayload obj = value;
                            string CreditAccount = string.Empty;
                            string Payee = string.Empty;
                            string DebitAccount = string.Empty;
                            string Party = string.Empty;
                            double Amount = 0;
                            string valuePayment = "";
                            if (obj.CheckRequest != null)
                            {
                                Amount = obj.CheckRequest.Amount;
                                CreditAccount = obj.CreditAccountCode;
                                Payee = obj.CheckRequest.Payee.FullName;
                                DebitAccount = Common.Truncate(obj.CheckRequest.DebitAccount, 159);
                                if (obj.CheckRequest.ValueCode != null)
                                {
                                    string ValueCode = obj.CheckRequest.ValueCode.ContainsKey("Title") ? Convert.ToString(obj.CheckRequest.ValueCode["Title"]) : "";
                                    if (Common.Settings.AccountLinks != null)
                                    {
                                        MdlAccount ac = Common.Settings.AccountLinks.Where(st => st.ValueCode == ValueCode).FirstOrDefault();
                                        if (ac != null)
                                        {
                                            CreditAccount = ac.CreditAccount;
                                            DebitAccount = ac.DebitAccount;
                                            obj.CreditAccountCode = CreditAccount;
                                            obj.CheckRequest.DebitAccount = DebitAccount;
                                        }
                                    }
                                }
                                if (obj.CheckRequest.Party != null && obj.CheckRequest.Party.Name != null)
                                {
                                    Party = obj.CheckRequest.Party.Name.FullName;
                                }
                                if (obj.CheckRequest.ValuePayment != null && obj.CheckRequest.ValuePayment.ContainsKey("Id")) valuePayment = Convert.ToString(obj.CheckRequest.ValuePayment["Id"]);
                            }

                            // The log line is built before the completeness check but is reported
                            // only for payloads that pass it.
                            string progressText = "Bank Account: '" + CreditAccount + "'";
                            progressText = progressText + ", Amount: " + Amount.ToString("###0.00");
                            progressText = progressText + ", Payee: " + Payee;

                            // Same completeness rule as the grouped path: payment id, both
                            // accounts, payee and party must all be non-empty.
                            if (string.IsNullOrEmpty(valuePayment) || string.IsNullOrEmpty(CreditAccount) || string.IsNullOrEmpty(Payee) || string.IsNullOrEmpty(DebitAccount) || string.IsNullOrEmpty(Party))
                            {
                                continue;
                            }
                            string Memo = "";
                            if (obj.CheckRequest.ValueItem != null)
                            {
                                Memo = obj.CheckRequest.ValueItem.ContainsKey("Memo") ? Convert.ToString(obj.CheckRequest.ValueItem["Memo"]) : "";
                            }

                            List<MdlQBExpenseLines> lstExpenses = new List<MdlQBExpenseLines>();
                            lstExpenses.Add(new MdlQBExpenseLines()
                            {
                                ExpenseAccount = obj.CheckRequest.DebitAccount,
                                Amount = obj.CheckRequest.Amount,
                                Memo = Memo,
                                Customer = obj.CheckRequest.QBPartyFullName,
                                Party = obj.CheckRequest.Party.Name,
                                CaseNumber = obj.CheckRequest.CaseNumber
                            });

                            bgWorkerTimer.ReportProgress(0, progressText);

                            // Row index 0 is passed here even though there is no grid; the
                            // progress goes to the log handler, which ignores it.
                            MdlValueExternalLink valueExLink = qbCheck.QBAddUpdateCheck(obj, lstExpenses, "", bgWorkerTimer, 0);
                            if (valueExLink != null)
                            {
                                mdlPostNewValuek.valueExternalLinks.Add(valueExLink);
                                iDs.Add(obj.Id);

                                mdlUpdateCheckDeposit.ItemsToUpdate.Add(new MdlItemsToUpdate()
                                {
                                    Id = obj.CheckRequest.Id,
                                    CreditAccount = obj.CreditAccountCode,
                                    DebitAccount = obj.CheckRequest.DebitAccount,
                                    CompanyId = Common.Settings.QBCompanyName
                                });
                            }
                        }
                    }


                    // Each later call overwrites result, so AutoSync returns the outcome of the
                    // last call made.
                    if (mdlPostNewValuek.valueExternalLinks.Count() > 0)
                    {
                        /// Value Exrternal Link Post in NEOS Server
                        result = t.UpdateValueLink(mdlPostNewValuek);
                    }

                    if (iDs.Count() > 0)
                    {
                        result = t.DeleteCheckQueue(iDs);
                    }

                    if (mdlUpdateCheckDeposit.ItemsToUpdate.Count() > 0)
                    {
                        result = t.UpdateCheckDeposit(mdlUpdateCheckDeposit, false);
                    }

                    if (results.Count() == 0)
                    {
                        bgWorkerTimer.ReportProgress(0, "There is no record.");
                    }
                }

                if (Common.Settings.AutoSyncDeposit)
                {
                    bgWorkerTimer.ReportProgress(0, "Syncing Deposits");
                    Needles.Transactions t = new Needles.Transactions();
                    SelteTia.QuickBooks.QBDeposits qbDeposit = new QBDeposits();

                    List<string> iDs = new List<string>();
                    MdlPostNewValueLink mdlPostNewValuek = new MdlPostNewValueLink();
                    mdlPostNewValuek.valueExternalLinks = new List<MdlValueExternalLink>();
                    MdlUpdateCheckDeposit mdlUpdateCheckDeposit = new MdlUpdateCheckDeposit();
                    mdlUpdateCheckDeposit.ItemsToUpdate = new List<MdlItemsToUpdate>();

                    // Deposits are posted one per payload; the rule checks the payment id, both
                    // accounts and the payor, with no party check.
                    List<MdlDepositPayload> results = t.GetDepositQueue(Common.Settings.QBCompanyName, bgWorkerTimer);
                    foreach (MdlDepositPayload obj in results)
                    {
                        string CreditAccount = string.Empty;
                        string DebitAccount = string.Empty;
                        string Payor = string.Empty;
                        double Amount = 0;
                        string valuePayment = "";
                        if (obj.DepositRequest != null)
                        {
                            // The debit account comes from the payload and the credit account from
                            // Common.Truncate with 159, each replaced by a matching AccountLinks
                            // entry.
                            DebitAccount = obj.DebitAccountCode;
                            CreditAccount = Common.Truncate(obj.DepositRequest.CreditAccount, 159);
                            Amount = obj.DepositRequest.Amount;
                            if (obj.DepositRequest.ValueCode != null)
                            {
                                string ValueCode = obj.DepositRequest.ValueCode.ContainsKey("Title") ? Convert.ToString(obj.DepositRequest.ValueCode["Title"]) : "";
                                if (Common.Settings.AccountLinks != null)
                                {
                                    MdlAccount ac = Common.Settings.AccountLinks.Where(st => st.ValueCode == ValueCode).FirstOrDefault();
                                    if (ac != null)
                                    {
                                        CreditAccount = ac.CreditAccount;
                                        DebitAccount = ac.DebitAccount;
                                        obj.DepositRequest.CreditAccount = CreditAccount;
                                        obj.DebitAccountCode = DebitAccount;
                                    }
                                }
                            }
                            if (obj.DepositRequest.Payor != null)
                            {
                                Payor = obj.DepositRequest.Payor.FullName;
                            }
                            if (obj.DepositRequest.ValuePayment != null && obj.DepositRequest.ValuePayment.ContainsKey("Id")) valuePayment = Convert.ToString(obj.DepositRequest.ValuePayment["Id"]);
                        }

                        // The line reads, for example, "Deposit Account: 'X', Amount: 1234.50,
                        // Payor: Y".
                        string progressText = "Deposit Account: '" + obj.DebitAccountCode + "'";
                        progressText = progressText + ", Amount: " + obj.DepositRequest.Amount.ToString("###0.00");
                        progressText = progressText + ", Payor: " + Payor;

                        // Any missing value leaves the item in the queue for a later run.
                        if (string.IsNullOrEmpty(valuePayment) || string.IsNullOrEmpty(CreditAccount) || string.IsNullOrEmpty(Payor) || string.IsNullOrEmpty(DebitAccount))
                        {
                            continue;
                        }

                        bgWorkerTimer.ReportProgress(0, progressText);

                        // The payload itself carries the accounts chosen above, because the link
                        // lookup wrote them back into it.
                        MdlValueExternalLink valueExLink = qbDeposit.QBAddUpdateDeposit(obj, "", bgWorkerTimer, 0);
                        if (valueExLink != null)
                        {
                            mdlPostNewValuek.valueExternalLinks.Add(valueExLink);
                            iDs.Add(obj.Id);

                            mdlUpdateCheckDeposit.ItemsToUpdate.Add(new MdlItemsToUpdate()
                            {
                                Id = obj.DepositRequest.Id,
                                DebitAccount = obj.DebitAccountCode,
                                CreditAccount = obj.DepositRequest.CreditAccount,
                                CompanyId = Common.Settings.QBCompanyName
                            });
                        }
                    }

                    if (mdlPostNewValuek.valueExternalLinks.Count() > 0)
                    {
                        /// Value Exrternal Link Post in NEOS Server
                        result = t.UpdateValueLink(mdlPostNewValuek);
                    }

                    if (iDs.Count() > 0)
                    {
                        result = t.DeleteDepositQueue(iDs);
                    }

                    if (mdlUpdateCheckDeposit.ItemsToUpdate.Count() > 0)
                    {
                        // The true flag is the one the deposit branches pass to
                        // UpdateCheckDeposit.
                        result = t.UpdateCheckDeposit(mdlUpdateCheckDeposit, true);
                    }

                    if (results.Count() == 0)
                    {
                        bgWorkerTimer.ReportProgress(0, "There is no record.");
                    }
                }

                /// Query Recently Added Check
                Needles.Transactions t1 = new Needles.Transactions();
                // This step runs on every automatic sync, whatever the three phase settings are.
                SelteTia.QuickBooks.QBChecks qbCheck1 = new QBChecks();
                SelteTia.QuickBooks.QBCustomers qbCustomer1 = new QBCustomers();
                SelteTia.QuickBooks.QBVendors qbVendor1 = new QBVendors();

                bgWorkerTimer.ReportProgress(0, "Updating Check in NEOS");
                // The "s" format gives a sortable local time as yyyy-MM-ddTHH:mm:ss, used as the
                // lower bound for changed and deleted checks.
                qbCheck1.QBCheckQuery(Common.Settings.LastCheckSync.ToString("s"));
                qbCheck1.GetDeletedChecks(Common.Settings.LastCheckSync.ToString("s"));
                // The saved mark is set two minutes before now, so the next window overlaps this
                // one and changes made while the queries ran are picked up again.
                Common.Settings.LastCheckSync = DateTime.Now.AddMinutes(-2);

                bgWorkerTimer.ReportProgress(0, "Updating Parties in NEOS");
                // Customers and vendors share LastNameSync, which is moved forward only after both
                // queries have run.
                qbCustomer1.CustomerQuery(Common.Settings.LastNameSync.ToString("s"));

                bgWorkerTimer.ReportProgress(0, "Updating Providers in NEOS");
                qbVendor1.VendorQuery(Common.Settings.LastNameSync.ToString("s"));

                Common.Settings.LastNameSync = DateTime.Now.AddMinutes(-2);
                // Saving persists both timestamps; when an exception occurs earlier they are not
                // saved, so the next run repeats the same window.
                AppSettings.SaveSettings();
                //Close Connection
                QBConnection.EndQBSession();
            }
            catch (System.Exception ex)
            {
                //Close Connection
                QBConnection.EndQBSession();

                result = false;
                Common.Log.Error(ex.Message, ex);
            }
            return result;
        }
        #endregion

        #region Background Worker Checks and Deposits
        /// <summary>
        /// Runs on load. It opens a session, sends the account list with the company name and API
        /// user id to Needles.Accounts.ExportAccounts, closes the session, and then builds
        /// lstChecks off the UI thread. The row-building loop matches FillChecks, so any change to
        /// one should be made to both. Binding is left to the completion handler, which runs on the
        /// UI thread.
        /// </summary>
        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                QBConnection.StartQBSession(Common.Settings.QuickBooksFile);

                Common.Log.Info("Update QB COA in NEOS");

                QBAccounts qBAccount = new QBAccounts();
                List<MdlAccountCode> accounts = qBAccount.GetAccountList();
                MdlExportAccountRq exportAccountRq = new MdlExportAccountRq();
                exportAccountRq.Accounts = new List<Needles.MdlAccount>();
                exportAccountRq.Accounts.Add(new Needles.MdlAccount() { CompanyId = Common.Settings.QBCompanyName, AccountCodes = accounts, StaffPerson = Common.NeedleApiUser.UserId });
                Needles.Accounts na = new Needles.Accounts();
                na.ExportAccounts(exportAccountRq);

                // The session is closed before the checks fetch, which only needs the Needles
                // side.
                SelteTia.QuickBooks.QBConnection.EndQBSession();

                lstChecks = new List<MdlCheckView>();
                Needles.Transactions T = new Needles.Transactions();
                // checkTotalPages is set here on the worker thread and read by SetCheckNavigation
                // in the completion handler.
                List<MdlCheckPayload> lstResult = T.GetCheckQueue(checkPageIndex, out checkTotalPages);
                foreach (MdlCheckPayload obj in lstResult)
                {
                    if (obj.CheckRequest != null)
                    {
                        MdlCheckView chk = new MdlCheckView();
                        chk.Id = obj.Id;
                        chk.CompanyId = obj.CompanyId;
                        chk.CreditAccount = obj.CreditAccountCode;
                        chk.Payee = obj.CheckRequest.Payee.FullName;
                        chk.DebitAccount = obj.CheckRequest.DebitAccount;
                        chk.Amount = obj.CheckRequest.Amount;
                        chk.Party = obj.CheckRequest.Party.Name.FullName;
                        chk.CheckPayload = obj;

                        if (obj.CheckRequest.ValueItem != null)
                        {
                            chk.Memo = obj.CheckRequest.ValueItem.ContainsKey("Memo") ? Convert.ToString(obj.CheckRequest.ValueItem["Memo"]) : "";
                        }   
                        if (obj.StaffPerson != null)
                        {
                            chk.StaffCode = obj.StaffPerson.ContainsKey("StaffCode") ? Convert.ToString(obj.StaffPerson["StaffCode"]) : "";
                        }
                        if (obj.CheckRequest.CaseNumber != (int?)null)
                        {
                            chk.CaseNumber = obj.CheckRequest.CaseNumber.ToString();
                        }
                        if (obj.CheckRequest.ValueCode != null)
                        {
                            chk.ValueCode = obj.CheckRequest.ValueCode.ContainsKey("Title") ? Convert.ToString(obj.CheckRequest.ValueCode["Title"]) : "";
                            if (Common.Settings.AccountLinks != null)
                            {
                                MdlAccount ac = Common.Settings.AccountLinks.Where(st => st.ValueCode == chk.ValueCode).FirstOrDefault();
                                if (ac != null)
                                {
                                    chk.CreditAccount = ac.CreditAccount;
                                    chk.DebitAccount = ac.DebitAccount;
                                }
                            }
                        }
                        lstChecks.Add(chk);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure closes the session and marks the run cancelled, so the completion
                // handler logs it and binds nothing.
                QBConnection.EndQBSession();
                e.Cancel = true;
                Common.Log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The loading worker reports no progress, so this handler does nothing.
        /// </summary>
        private void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {

            }
            catch (System.Exception ex)
            {
                Common.Log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Clears the loading text and cursor, then binds lstChecks on success; SetCheckNavigation
        /// writes the final record label afterwards.
        /// </summary>
        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                lblCheckTotal.Text = "";
                this.Cursor = Cursors.Default;
                if (e.Error == null)
                {
                    if (e.Cancelled)
                    {
                        Common.Log.Info("SelteTia Loading Canceled!");
                    }
                    else
                    {
                        grdChecks.DataSource = lstChecks;
                        SetCheckNavigation();
                    }
                }
                else if (e.Error != null)
                {
                    Common.Log.Error(e.Error.Message, e.Error);
                }
            }
            catch (System.Exception ex)
            {
                Common.Log.Error(ex.Message, ex);
            }
        }
        #endregion

        #region Navigation

        /// <summary>
        /// The hidden button starts an automatic sync at once, unless one is already running.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!bgWorkerTimer.IsBusy)
                bgWorkerTimer.RunWorkerAsync();
        }

        /// <summary>
        /// The page index moves before the fetch; SetCheckNavigation enables Next only while
        /// another page exists, which keeps the index within range.
        /// </summary>
        private void btnCheckNext_Click(object sender, EventArgs e)
        {
            checkPageIndex++;
            FillChecks();
        }

        /// <summary>
        /// Previous is enabled only when the index is above 0, so the index does not go below the
        /// first page.
        /// </summary>
        private void btnCheckPrev_Click(object sender, EventArgs e)
        {
            checkPageIndex--;
            FillChecks();
        }

        /// <summary>
        /// Moves to the next deposit page and fetches it on the UI thread.
        /// </summary>
        private void btnDepositNext_Click(object sender, EventArgs e)
        {
            depositPageIndex++;
            FillDeposit();
        }

        /// <summary>
        /// Moves to the previous deposit page and fetches it.
        /// </summary>
        private void btnDepositPrev_Click(object sender, EventArgs e)
        {
            depositPageIndex--;
            FillDeposit();
        }

        /// <summary>
        /// Moves to the next names page and fetches it.
        /// </summary>
        private void btnNameNext_Click(object sender, EventArgs e)
        {
            namePageIndex++;
            FillNames();
        }

        /// <summary>
        /// Moves to the previous names page and fetches it.
        /// </summary>
        private void btnNamePrev_Click(object sender, EventArgs e)
        {
            namePageIndex--;
            FillNames();
        }

        /// <summary>
        /// With more than one page it sets both buttons and shows the record range of the page;
        /// with one page or none it shows the count alone and leaves the buttons as they are.
        /// </summary>
        private void SetCheckNavigation()
        {
            if (checkTotalPages > 1)
            {
                if (checkPageIndex > 0)
                    btnCheckPrev.Enabled = true;
                else
                    btnCheckPrev.Enabled = false;

                // The last page is the one whose index equals totalPages - 1, so Next is disabled
                // there.
                if (checkTotalPages == checkPageIndex + 1)
                    btnCheckNext.Enabled = false;
                else
                    btnCheckNext.Enabled = true;

                // First and last record numbers come from PageSize: with PageSize 50, page index 2
                // and 30 rows, the label reads "Showing record No. 101 to 130".
                lblCheckTotal.Text = "Showing record No. " + (Common.Settings.PageSize * checkPageIndex + 1).ToString() + " to " + (Common.Settings.PageSize * checkPageIndex + lstChecks.Count).ToString();
            }
            else
            {
                // A single page reads, for example, "Showing record No. : 1 to 12", or "No Record
                // " when the list is empty.
                lblCheckTotal.Text = lstChecks == null || lstChecks.Count == 0 ? "No Record " : "Showing record No. : 1 to " + lstChecks.Count();
            }
        }
        /// <summary>
        /// Same rules as SetCheckNavigation, applied to the deposit page fields, buttons and label.
        /// </summary>
        private void SetDepositNavigation()
        {
            if (depositTotalPages > 1)
            {
                if (depositPageIndex > 0)
                    btnDepositPrev.Enabled = true;
                else
                    btnDepositPrev.Enabled = false;

                if (depositTotalPages == depositPageIndex + 1)
                    btnDepositNext.Enabled = false;
                else
                    btnDepositNext.Enabled = true;

                lblDepositTotal.Text = "Showing record No. " + (Common.Settings.PageSize * depositPageIndex + 1).ToString() + " to " + (Common.Settings.PageSize * depositPageIndex + lstDeposit.Count).ToString();
            }
            else
            {
                lblDepositTotal.Text = lstDeposit == null || lstDeposit.Count == 0 ? "No Record " : "Showing record No. : 1 to " + lstDeposit.Count();
            }
        }
        /// <summary>
        /// Same rules as SetCheckNavigation, applied to the names page fields, buttons and label.
        /// </summary>
        private void SetNameNavigation()
        {
            if (nameTotalPages > 1)
            {
                if (namePageIndex > 0)
                    btnNamePrev.Enabled = true;
                else
                    btnNamePrev.Enabled = false;

                if (nameTotalPages == namePageIndex + 1)
                    btnNameNext.Enabled = false;
                else
                    btnNameNext.Enabled = true;

                lblNamesTotal.Text = "Showing record No. " + (Common.Settings.PageSize * namePageIndex + 1).ToString() + " to " + (Common.Settings.PageSize * namePageIndex + lstNames.Count).ToString();
            }
            else
            {
                lblNamesTotal.Text = lstNames == null || lstNames.Count == 0 ? "No Record " : "Showing record No. : 1 to " + lstNames.Count();
            }
        }

        #endregion

        /// <summary>
        /// The edit is committed first so the row's IsSelected already holds the new state when the
        /// sum is taken. For example, selected amounts of 12.5 and 7.25 show "Total Amount :
        /// $19.75". Errors are swallowed and leave the label unchanged.
        /// </summary>
        private void chkSelectItemCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                gridViewChecks.PostEditor();
                gridViewChecks.CloseEditor();
                gridViewChecks.UpdateCurrentRow();
                double totAmount = lstChecks.Where(m => m.IsSelected == true).Sum(m => m.Amount);
                lblCheckSelectedTotalAmount.Text = "Total Amount : $" + totAmount.ToString("###0.00");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as the checks handler, for the deposit grid and its total label.
        /// </summary>
        private void dptSelectItemCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                gridViewDeposit.PostEditor();
                gridViewDeposit.CloseEditor();
                gridViewDeposit.UpdateCurrentRow();
                double totAmount = lstDeposit.Where(m => m.IsSelected == true).Sum(m => m.Amount);
                lblDepositSelectedTotalAmount.Text = "Total Amount : $" + totAmount.ToString("###0.00");
            }
            catch (Exception)
            {
            }
        }
    }
}
