/*
 * Each search stores its type and text, fills the grid with one row per returned name, and
 * OpenLink reuses that stored pair to refresh the grid after the detail dialog. The search type is
 * the string "case" or "name", taken from the two radio buttons. Whether a name counts as linked
 * is worked out on this side from its external links, not by the API. Errors from any handler go
 * to Common.ExceptionHandler after the cursor is restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelteTia.Needles;

namespace SelteTia
{
    /// <summary>
    /// Searches the web API's names by case number or by name and opens the link detail for the
    /// chosen one. When the detail closes the same search runs again.
    /// </summary>
    public partial class frmNameLinking : Form
    {
        /// <summary>
        /// Set by every Search call and replayed by OpenLink. Before the first search the grid has
        /// no rows, so OpenLink stops at "Select a name" and never replays these while they are
        /// still null.
        /// </summary>
        private string lastSearchType;
        private string lastSearchText;

        public frmNameLinking()
        {
            InitializeComponent();
            this.Text = Common.ApplicationName;
            // Only the four designer columns bind, through their DataPropertyName, so the Party
            // property on each row stays out of the grid.
            grdNames.AutoGenerateColumns = false;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                string text = txtSearch.Text.Trim();
                if (text == "")
                {
                    MessageBox.Show("Enter the " + (optCase.Checked ? "Case number" : "Name") + " to search", Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtSearch.Focus();
                    return;
                }
                Search(optCase.Checked ? "case" : "name", text);
            }
            catch (Exception ex)
            {
                // Search sets the wait cursor before calling the API, and an exception there skips
                // its own reset.
                this.Cursor = Cursors.Default;
                Common.ExceptionHandler(ex);
            }
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Keeps the Enter key from also being processed by the text box once the search
                // has run.
                e.SuppressKeyPress = true;
                btnSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// Linked names the customer and vendor links to the connected company file only, as the
        /// link detail does.
        /// </summary>
        private void Search(string searchType, string text)
        {
            this.Cursor = Cursors.WaitCursor;
            lastSearchType = searchType;
            lastSearchText = text;

            // A null result is handled as an empty list, and null entries are skipped.
            List<MdlParty> parties = new Names().SearchProviders(Common.NeedleApiUser.CompanyId, searchType, text) ?? new List<MdlParty>();
            List<MdlNameLinkView> rows = new List<MdlNameLinkView>();
            foreach (MdlParty party in parties.Where(p => p != null))
            {
                // Only links whose ExtProgramId equals the configured company name count, so links
                // to other company files leave Linked blank.
                var links = (party.NameExternalLink ?? new List<MdlNameExternalLink>()).Where(l => l.ExtProgramId == Common.Settings.QBCompanyName).ToList();
                bool isCustomer = links.Any(l => l.LinkType == (int)Common.EntityLinkType.CUSTOMER);
                bool isVendor = links.Any(l => l.LinkType == (int)Common.EntityLinkType.VENDOR);
                // Linked shows "Customer, Vendor" when both link types exist, "Customer" or
                // "Vendor" for one, and "" for neither.
                rows.Add(new MdlNameLinkView()
                {
                    ReferenceID = party.ReferenceID,
                    FullName = party.FullName,
                    Type = party.IsPerson ? "Person" : "Company",
                    Linked = isCustomer && isVendor ? "Customer, Vendor" : isCustomer ? "Customer" : isVendor ? "Vendor" : "",
                    Party = party
                });
            }
            grdNames.DataSource = rows;
            // For example, three rows give "3 name(s) found".
            lblTotal.Text = rows.Count == 0 ? "No Record" : rows.Count + " name(s) found";
            this.Cursor = Cursors.Default;
        }

        private void OpenLink()
        {
            // CurrentRow is null when the grid has no rows.
            MdlNameLinkView row = grdNames.CurrentRow == null ? null : grdNames.CurrentRow.DataBoundItem as MdlNameLinkView;
            if (row == null)
            {
                MessageBox.Show("Select a name", Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The search runs again however the detail closes: an update leaves it open and ends
            // with Close, and the rows must show the links as they are now.
            frmNameLinkDetail detail = new frmNameLinkDetail() { SelectedLink = row };
            detail.ShowDialog();
            Search(lastSearchType, lastSearchText);
        }

        private void btnLink_Click(object sender, EventArgs e)
        {
            try
            {
                OpenLink();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                Common.ExceptionHandler(ex);
            }
        }

        private void grdNames_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A double-click on the header row gives RowIndex -1, and nothing opens.
                if (e.RowIndex >= 0)
                {
                    OpenLink();
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                Common.ExceptionHandler(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
