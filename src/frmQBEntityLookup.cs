/*
 * Shows a modal pick list of QuickBooks accounts, customers or vendors and hands the chosen row
 * back to the caller. Load sets the heading from QBType, copies SearchWord into the search box,
 * opens a QuickBooks session on the configured company file and fills the grid. Each later search
 * (the button or Enter) calls FillList again. Accounts are read once and then filtered in memory,
 * while customers and vendors are asked for again with the search word on each search. OK or a
 * double-click on a data row stores the bound row in SelectedRecord and closes the form with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelteTia.Needles;
using SelteTia.QuickBooks;

namespace SelteTia
{
    /// <summary>
    /// Lists the accounts, customers or vendors of the company file (QBType, the values of
    /// enumQBEntityLookup) and returns the chosen row in SelectedRecord. Names use the account
    /// row type too, with AccountType "Customer" or "Vendor".
    /// </summary>
    public partial class frmQBEntityLookup : Form
    {
        private int qBType;
        private string searchWord;
        private string searchType;
        private MdlAccountCode selectedRecord;

        /// <summary>
        /// The accounts of the requested type, read once; the search filters this list.
        /// </summary>
        private List<MdlAccountCode> accounts;

        public int QBType { get { return qBType; } set { qBType = value; } }
        public string SearchWord { get { return searchWord; } set { searchWord = value; } }
        /// <summary>
        /// An account type such as "Bank"; empty lists every account.
        /// </summary>
        public string SearchType { get { return searchType; } set { searchType = value; } }
        public MdlAccountCode SelectedRecord { get { return selectedRecord; } set { selectedRecord = value; } }

        public frmQBEntityLookup()
        {
            InitializeComponent();
            this.Text = Common.ApplicationName;
            // Without this the grid would add a column for every public property of the bound
            // rows, not just the designed columns.
            grdList.AutoGenerateColumns = false;
        }

        private void frmQBEntityLookup_Load(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                label1.Text = QBType == (int)enumQBEntityLookup.Customer ? "Customers" : QBType == (int)enumQBEntityLookup.Vendor ? "Vendors" : "Accounts";
                txtSearch.Text = SearchWord;

                // Its own session, as the link detail opens one; it stays open after closing.
                QBConnection.StartQBSession(Common.Settings.QuickBooksFile);
                FillList();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                Common.ExceptionHandler(ex);
            }
        }

        private void FillList()
        {
            string word = txtSearch.Text.Trim();
            List<MdlAccountCode> rows;
            if (QBType == (int)enumQBEntityLookup.Account)
            {
                if (accounts == null)
                {
                    accounts = new QBAccounts().GetAccountList().Where(a => string.IsNullOrEmpty(SearchType) || string.Equals(a.AccountType, SearchType, StringComparison.OrdinalIgnoreCase)).ToList();
                }
                // Case-insensitive substring match on FullName, e.g. the word "fee" matches "Bank
                // Fees"; an empty word keeps every cached account.
                rows = accounts.Where(a => word == "" || (a.FullName ?? "").IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            }
            else
            {
                bool isCustomer = QBType == (int)enumQBEntityLookup.Customer;
                // The word goes to the QuickBooks side, so how customers and vendors are matched
                // depends on those list classes, not on the filter above.
                List<MdlQBEntity> names = isCustomer ? new QBCustomers().GetCustomerList(word) : new QBVendors().GetVendorList(word);
                // A null result becomes an empty grid; each name is wrapped in the account row
                // type so the grid and SelectedRecord use one type for all three lookups.
                rows = (names ?? new List<MdlQBEntity>()).Select(n => new MdlAccountCode() { ListId = n.ListID, FullName = n.FullName, AccountType = isCustomer ? "Customer" : "Vendor" }).ToList();
            }
            // Binding a new list replaces all rows and resets the current row.
            grdList.DataSource = rows;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                FillList();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                Common.ExceptionHandler(ex);
            }
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Stops Enter from going on to the text box as a key press once the search has
                // been run.
                e.SuppressKeyPress = true;
                btnSearch_Click(sender, e);
            }
        }

        private void SelectRow()
        {
            // CurrentRow is null when the grid is empty, and the type check skips any row that is
            // not bound to an account row.
            if (grdList.CurrentRow == null || !(grdList.CurrentRow.DataBoundItem is MdlAccountCode))
            {
                MessageBox.Show("Select a record", Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            SelectedRecord = (MdlAccountCode)grdList.CurrentRow.DataBoundItem;
            // Setting DialogResult on a modal form closes it, so the caller reads SelectedRecord
            // only after an OK result.
            this.DialogResult = DialogResult.OK;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                SelectRow();
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }

        private void grdList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header cells report RowIndex -1, so a double-click on a header does not select
                // anything.
                if (e.RowIndex >= 0)
                {
                    SelectRow();
                }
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
