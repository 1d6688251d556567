/*
 * Shows and edits the link between one party record (SelectedLink.Party) and a QuickBooks customer
 * or vendor for the company named in settings. On load a QuickBooks session is started, then
 * FillLinkDetails shows which link types exist and picks one. Every change of cmbQBType runs
 * FillQBDetails, which loads that type's existing link id, sync option and QuickBooks name. The
 * user picks a QuickBooks entity through frmQBEntityLookup. btnUpdateLink then posts a new link
 * when selectedLinkId is empty, or updates the existing one, and with "Link & Update" also pushes
 * the party into QuickBooks. btnUnlink asks the Names API to unlink.
 */
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json.Linq;
using SelteTia.Needles;
using SelteTia.QuickBooks;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace SelteTia
{
    /// <summary>
    /// Modal dialog whose state lives mostly in control values and Tags. SelectedLink must be
    /// assigned before the form loads. DialogResult.OK is set after a successful add or unlink, but
    /// not after an update.
    /// </summary>
    public class frmNameLinkDetail : Form
    {
        /// <summary>
        /// Id of the existing link for the currently selected type. Null or empty routes
        /// btnUpdateLink to the add path and makes btnUnlink do nothing. FillQBDetails resets it to
        /// "" on every type change and then, if several links match, keeps the last one.
        /// </summary>
        private string selectedLinkId = null;
        /// <summary>
        /// Backing field for SelectedLink; only read through the property.
        /// </summary>
        private MdlNameLinkView selectedLink_;

        private Button btnUnlink;
        private Button btnClose;
        private Label lblNeosFullName;
        private Label label3;
        private Button btnSearchQuickBook;
        private Label label5;
        /// <summary>
        /// Text shows the party's ReferenceID, while Tag holds the party Id that is sent as NameId.
        /// ValidateRecord checks the Tag, not the Text.
        /// </summary>
        private TextBox txtNeedleId;
        private Label label6;
        private Label label7;
        private Label label8;
        private RadioButton optLinkOnly;
        private RadioButton optLinkUpdate;
        /// <summary>
        /// Item order fixes the mapping used throughout: index 0 is Customer and becomes LinkType
        /// 1, index 1 is Vendor and becomes LinkType 2, and -1 means nothing is chosen.
        /// </summary>
        private ComboBox cmbQBType;
        /// <summary>
        /// Text is the displayed QuickBooks name, while Tag holds the QuickBooks id (ListId or
        /// ExternalObjectId) that is saved. Typing a name alone leaves the Tag empty and fails
        /// validation.
        /// </summary>
        private TextBox txtQBFullName;
        private Button btnUpdateLink;
        private Label lblQBError;
        private ErrorProvider errPrvdr;
        /// <summary>
        /// Passed to QBAddUpdateCustomer and QBAddUpdateVendor. It is configured for progress
        /// reporting and cancellation.
        /// </summary>
        private BackgroundWorker bgWorker;
        /// <summary>
        /// btnCustomer and btnVendor start hidden. FillLinkDetails shows each only when a link of
        /// its type exists, and clicking one selects that type in cmbQBType.
        /// </summary>
        private Button btnCustomer;
        private Button btnVendor;
        private ToolTip toolTip1;
        private Panel panel1;
        private Panel panel2;
        private PictureBox picIcon;
        private Label label1;
        private IContainer components = null;

        /// <summary>
        /// Load reads SelectedLink.FullName without a null check, so a null value ends in
        /// Common.ExceptionHandler instead of an empty form.
        /// </summary>
        public MdlNameLinkView SelectedLink { get { return selectedLink_; } set { selectedLink_ = value; } }

        /// <summary>
        /// The title is set after InitializeComponent, which assigns "Settings"; doing it earlier
        /// would be overwritten.
        /// </summary>
        public frmNameLinkDetail()
        {
            InitializeComponent();
            Text = Common.ApplicationName;
        }

        private void frmVendorLinking_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                lblNeosFullName.Text = "NEOS FullName [" + SelectedLink.FullName + "]";

                // The session must be open before FillLinkDetails, because setting
                // cmbQBType.SelectedIndex there fires FillQBDetails, which queries QuickBooks by
                // id.
                QBConnection.StartQBSession(Common.Settings.QuickBooksFile);
                FillLinkDetails();

                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                Common.ExceptionHandler(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clears the form, then scans the party's links for the configured QuickBooks company and
        /// shows an icon button per link type found. Example: links with LinkType 1 and 2 show both
        /// buttons and select index 0 (Customer); only LinkType 2 selects index 1; no links leave
        /// the index at -1 and the QuickBooks fields empty. Errors, such as a null NameExternalLink
        /// collection, are shown as a warning rather than closing the form.
        /// </summary>
        private void FillLinkDetails()
        {
            try
            {
                // Hides both buttons first so that only links found in this pass make a button
                // visible.
                ResetFields();
                if (SelectedLink != null)
                {
                    var needleRecord = SelectedLink.Party;
                    if (needleRecord != null)
                    {
                        txtNeedleId.Text = Convert.ToString(needleRecord.ReferenceID);
                        txtNeedleId.Tag = needleRecord.Id;

                        // Only links whose ExtProgramId equals the configured company name count;
                        // links for other companies are ignored entirely.
                        var records = needleRecord.NameExternalLink.Where(st => st.ExtProgramId == Common.Settings.QBCompanyName);
                        foreach (var record in records)
                        {
                            if (record.LinkType == 1)
                            {
                                btnCustomer.Visible = true;
                            }
                            else if (record.LinkType == 2)
                            {
                                btnVendor.Visible = true;
                            }
                        }

                        // Customer wins when both types exist, which is why the first two branches
                        // choose the same index.
                        if (btnCustomer.Visible && btnVendor.Visible)
                            cmbQBType.SelectedIndex = 0;
                        else if (btnCustomer.Visible)
                            cmbQBType.SelectedIndex = 0;
                        else if (btnVendor.Visible)
                            cmbQBType.SelectedIndex = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns every editable field to its blank state. Tags are set to "" rather than null;
        /// Convert.ToString yields "" for both, so ValidateRecord treats them the same.
        /// </summary>
        private void ResetFields()
        {
            btnCustomer.Visible = false;
            btnVendor.Visible = false;
            // Changing the index from 0 or 1 to -1 fires SelectedIndexChanged and so runs
            // FillQBDetails; on the first load the index is already -1 and no event fires.
            cmbQBType.SelectedIndex = -1;
            txtNeedleId.Text = "";
            txtNeedleId.Tag = "";
            optLinkOnly.Checked = false;
            optLinkUpdate.Checked = false;
            txtQBFullName.Text = "";
            txtQBFullName.Tag = "";
            lblQBError.Text = "";
        }

        private void btnSearchQuickBook_Click(object sender, EventArgs e)
        {
            SearchQBName();
        }

        /// <summary>
        /// Validates the form, confirms with the user, then adds or updates a single
        /// MdlNameExternalLink through the Names API. On success with the "Link &amp; Update"
        /// option, it also writes the party into the matching QuickBooks customer or vendor. Any
        /// exception, including JSON parse failures of an error response, ends in a warning box and
        /// resets the cursor.
        /// </summary>
        private void btnUpdateLink_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateRecord())
                {
                    // Used only in the confirmation text; the saved LinkType is derived from the
                    // index separately.
                    string qbTypeName = cmbQBType.SelectedIndex == 0 ? "Customer" : "Vendor";
                    if (SelectedLink != null)
                    {
                        var needleRecord = SelectedLink.Party;

                        #region Add new Link                        

                        // An empty selectedLinkId means FillQBDetails found no link of this type,
                        // so a new one is posted instead of an update.
                        if (string.IsNullOrEmpty(selectedLinkId))
                        {
                            if (MessageBox.Show("Do you want to link Needles Name ''" + needleRecord.FullName + "'' with QuickBooks " + qbTypeName + " ''" + txtQBFullName.Text + "''?", Common.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // The -1 fallback is not reached in practice, because
                                // ValidateRecord already requires one of the radios to be checked;
                                // 0 means link only and 1 means link and update.
                                int linkOption = -1;
                                if (optLinkOnly.Checked) linkOption = 0; else if (optLinkUpdate.Checked) linkOption = 1;

                                MdlPostNewNameLink newRecord = new MdlPostNewNameLink();
                                newRecord.nameExternalLinks = new List<MdlNameExternalLink>();
                                // The record carries the party Id from txtNeedleId.Tag and the
                                // QuickBooks id from txtQBFullName.Tag, a blank EditSequenceKey
                                // and SyncStatus 0. The combo index becomes LinkType 1 or 2.
                                newRecord.nameExternalLinks.Add(
                                    new MdlNameExternalLink
                                    {
                                        LinkType = cmbQBType.SelectedIndex == 0 ? 1 : 2,
                                        EditSequenceKey = "",
                                        SyncOption = linkOption,
                                        NameId = Convert.ToString(txtNeedleId.Tag),
                                        ExternalObjectId = Convert.ToString(txtQBFullName.Tag),
                                        ExtProgramType = (int)1,
                                        ExtProgramId = Common.Settings.QBCompanyName,
                                        SyncStatus = 0
                                    });

                                Cursor = Cursors.WaitCursor;

                                // The QuickBooks push below runs only after the API returns OK and
                                // only for sync option 1, so a failed link never changes
                                // QuickBooks data.
                                Names obj = new Names();
                                NeedleAPIResponse response = obj.AddNameLink(newRecord);

                                if (response.StatusCode == HttpStatusCode.OK)
                                {
                                    //New Linking Done
                                    //Check Sync Option
                                    if (linkOption == 1)
                                    {
                                        if (cmbQBType.SelectedIndex == 0)
                                        {
                                            QBCustomers customerObj = new QBCustomers();
                                            customerObj.QBAddUpdateCustomer(needleRecord, Convert.ToString(txtQBFullName.Tag), bgWorker, 0);
                                        }
                                        else if (cmbQBType.SelectedIndex == 1)
                                        {
                                            QBVendors vendorObj = new QBVendors();
                                            vendorObj.QBAddUpdateVendor(needleRecord, Convert.ToString(txtQBFullName.Tag), bgWorker, 0);
                                        }
                                    }
                                }

                                Cursor = Cursors.Default;

                                // Success sets DialogResult.OK, which closes the modal dialog and
                                // tells the caller the link changed.
                                if (response.StatusCode == HttpStatusCode.OK)
                                {
                                    MessageBox.Show("Successfully Linked.", Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    DialogResult = DialogResult.OK;
                                }
                                else
                                {
                                    // Error bodies are read as JSON with an optional Message
                                    // property; a body that is not JSON throws here and is
                                    // reported by the outer catch.
                                    dynamic resObj = JToken.Parse(response.Content);
                                    if (resObj.Message != null)
                                    {
                                        MessageBox.Show(Convert.ToString(resObj.Message), Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                    else
                                        MessageBox.Show("Error in linking", Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }

                        #endregion

                        #region Update Link
                        else
                        {
                            // Same payload as the add path, plus the existing link Id so the API
                            // targets that record.
                            if (MessageBox.Show("Do you want to Update link?", Common.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                int linkOption = -1;
                                if (optLinkOnly.Checked) linkOption = 0; else if (optLinkUpdate.Checked) linkOption = 1;

                                MdlPostUpdateNameLink record = new MdlPostUpdateNameLink();
                                record.ItemsToAddUpdate = new List<MdlNameExternalLink>();
                                record.ItemsToAddUpdate.Add(
                                    new MdlNameExternalLink
                                    {
                                        Id = selectedLinkId,
                                        LinkType = cmbQBType.SelectedIndex == 0 ? 1 : 2,
                                        EditSequenceKey = "",
                                        SyncOption = linkOption,
                                        NameId = Convert.ToString(txtNeedleId.Tag),
                                        ExternalObjectId = Convert.ToString(txtQBFullName.Tag),
                                        ExtProgramType = (int)1,
                                        ExtProgramId = Common.Settings.QBCompanyName,
                                        SyncStatus = 0
                                    });

                                Cursor = Cursors.WaitCursor;

                                Names obj = new Names();
                                NeedleAPIResponse response = obj.UpdateNameLink(record);

                                if (response.StatusCode == HttpStatusCode.OK)
                                {
                                    //Check Sync Option
                                    if (linkOption == 1)
                                    {
                                        if (cmbQBType.SelectedIndex == 0)
                                        {
                                            QBCustomers customerObj = new QBCustomers();
                                            customerObj.QBAddUpdateCustomer(needleRecord, Convert.ToString(txtQBFullName.Tag), bgWorker, 0);
                                        }
                                        else if (cmbQBType.SelectedIndex == 1)
                                        {
                                            QBVendors vendorObj = new QBVendors();
                                            vendorObj.QBAddUpdateVendor(needleRecord, Convert.ToString(txtQBFullName.Tag), bgWorker, 0);
                                        }
                                    }
                                }

                                Cursor = Cursors.Default;

                                // A successful update leaves the dialog open; only add and unlink
                                // set DialogResult.
                                if (response.StatusCode == HttpStatusCode.OK)
                                {
                                    MessageBox.Show("Successfully Updated.", Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    dynamic resObj = JToken.Parse(response.Content);
                                    if (resObj.Message != null)
                                    {
                                        MessageBox.Show(Convert.ToString(resObj.Message), Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                    else
                                        MessageBox.Show("Error in Updating", Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }

                        #endregion
                    }
                }
                // Also reached when validation fails or the user answers No, so the cursor is
                // always restored.
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Reloads the QuickBooks side of the form for the type now in cmbQBType. It clears the
        /// sync radios, QuickBooks fields, error label and selectedLinkId, then applies any link of
        /// that type. Example: index 1 filters LinkType 2, finds a vendor link, sets selectedLinkId
        /// and its sync option, and fills the name from GetVendorById. With no matching link,
        /// everything stays blank and the next save adds a new link.
        /// </summary>
        private void FillQBDetails()
        {
            try
            {
                if (SelectedLink != null)
                {
                    var needleRecord = SelectedLink.Party;
                    if (needleRecord != null)
                    {
                        optLinkOnly.Checked = false;
                        optLinkUpdate.Checked = false;
                        txtQBFullName.Text = "";
                        txtQBFullName.Tag = "";
                        lblQBError.Text = "";
                        // Clearing the id here decides the add-versus-update choice made later in
                        // btnUpdateLink_Click.
                        selectedLinkId = "";

                        // Any index other than 0, including -1, maps to LinkType 2 in this filter.
                        var records = needleRecord.NameExternalLink.Where(st => st.ExtProgramId == Common.Settings.QBCompanyName && st.LinkType == (cmbQBType.SelectedIndex == 0 ? 1 : 2));
                        foreach (var record in records)
                        {
                            txtNeedleId.Text = Convert.ToString(needleRecord.ReferenceID);
                            txtNeedleId.Tag = needleRecord.Id;
                            selectedLinkId = record.Id;
                            // A SyncOption other than 0 or 1 leaves both radios unchecked, so
                            // validation fails until the user picks one.
                            if (record.SyncOption == 0) optLinkOnly.Checked = true; else if (record.SyncOption == 1) optLinkUpdate.Checked = true;

                            if (record.LinkType == 1)
                            {
                                QBCustomers customerObj = new QBCustomers();
                                var qbRecord = customerObj.GetCustomerById(record.ExternalObjectId);

                                // When the linked customer no longer exists in QuickBooks, the Tag
                                // is cleared so validation forces a new pick. selectedLinkId stays
                                // set, so saving updates the existing link rather than adding one.
                                if (qbRecord != null)
                                {
                                    txtQBFullName.Text = qbRecord.FullName;
                                    txtQBFullName.Tag = record.ExternalObjectId;
                                }
                                else
                                {
                                    lblQBError.Text = "Already linked party not found in connected QuickBooks" + Environment.NewLine + "Create a new Link";
                                    txtQBFullName.Text = "";
                                    txtQBFullName.Tag = "";
                                }
                            }
                            else if (record.LinkType == 2)
                            {
                                QBVendors vendorObj = new QBVendors();
                                var qbRecord = vendorObj.GetVendorById(record.ExternalObjectId);

                                if (qbRecord != null)
                                {
                                    // Vendors are shown by Name, while customers above use
                                    // FullName.
                                    txtQBFullName.Tag = record.ExternalObjectId;
                                    txtQBFullName.Text = qbRecord.Name;
                                }
                                else
                                {
                                    lblQBError.Text = "Already linked provider not found in connected QuickBooks" + Environment.NewLine + "Create a new Link";
                                    txtQBFullName.Text = "";
                                    txtQBFullName.Tag = "";
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Unlinks only when FillQBDetails found an existing link of the selected type; otherwise
        /// the click does nothing and shows no message. Success sets DialogResult.OK so the dialog
        /// closes.
        /// </summary>
        private void btnUnlink_Click(object sender, EventArgs e)
        {
            try
            {
                if (SelectedLink != null)
                {
                    var needleRecord = SelectedLink.Party;
                    // needleRecord is only used for the prompt text here.
                    if (!string.IsNullOrEmpty(selectedLinkId))
                    {
                        if (MessageBox.Show("Do you want to unlink Needles Name ''" + needleRecord.FullName + "''?", Common.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Cursor = Cursors.WaitCursor;

                            Names obj = new Names();
                            NeedleAPIResponse response = obj.UnlinkName(selectedLinkId);

                            Cursor = Cursors.Default;

                            if (response.StatusCode == HttpStatusCode.OK)
                            {
                                MessageBox.Show("Unlinked.", Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // The API error body is handled the same way as in
                                // btnUpdateLink_Click.
                                DialogResult = DialogResult.OK;
                            }
                            else
                            {
                                dynamic resObj = JToken.Parse(response.Content);
                                if (resObj.Message != null)
                                {
                                    MessageBox.Show(Convert.ToString(resObj.Message), Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                else
                                    MessageBox.Show("Error in unlinking", Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Checks all four conditions without stopping at the first failure, so every invalid
        /// control gets its own error icon at once. Selections are judged by Tag values, not
        /// displayed text.
        /// </summary>
        private bool ValidateRecord()
        {
            bool isValid = true;
            // Removes icons from the previous attempt, including one set by SearchQBName, so only
            // current problems are flagged.
            errPrvdr.Clear();

            if (string.IsNullOrEmpty(Convert.ToString(txtNeedleId.Tag)))
            {
                errPrvdr.SetError(txtNeedleId, "Select a valid Needles Name"); isValid = false;
            }
            if (cmbQBType.SelectedIndex == -1)
            {
                errPrvdr.SetError(cmbQBType, "Select a valid QuickBooks Link Type"); isValid = false;
            }
            if (!optLinkOnly.Checked && !optLinkUpdate.Checked)
            {
                // The sync-option error is attached to the second radio button, since the option
                // has no single control.
                errPrvdr.SetError(optLinkUpdate, "Select a valid Sync Option"); isValid = false;
            }

            if (string.IsNullOrEmpty(Convert.ToString(txtQBFullName.Tag)))
            {
                errPrvdr.SetError(txtQBFullName, "Select a valid QuickBooks Entity"); isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Pressing Enter in the name box opens the same lookup as the Search button, using the
        /// typed text as the search word.
        /// </summary>
        private void txtQBFullName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SearchQBName();
            }
        }

        /// <summary>
        /// Opens the QuickBooks lookup for the selected type, prefilled with the current text. On
        /// OK with a selection it stores the record's ListId in the Tag and its FullName as the
        /// text. Cancel, or no selection, leaves the previous values untouched.
        /// </summary>
        private void SearchQBName()
        {
            try
            {
                if (cmbQBType.SelectedIndex == -1)
                {
                    errPrvdr.SetError(cmbQBType, "Select a valid QuickBooks Type");
                    return;
                }

                Cursor = Cursors.WaitCursor;

                frmQBEntityLookup frm = new frmQBEntityLookup();
                // The lookup uses the same 1 = customer, 2 = vendor codes as LinkType.
                frm.QBType = cmbQBType.SelectedIndex == 0 ? 1 : 2;
                frm.SearchWord = Convert.ToString(txtQBFullName.Text);
                // The cursor stays as the wait cursor while the modal lookup is open.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.SelectedRecord != null)
                    {
                        txtQBFullName.Tag = frm.SelectedRecord.ListId;
                        txtQBFullName.Text = frm.SelectedRecord.FullName;
                    }
                }

                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, Common.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs for user picks and for programmatic changes from FillLinkDetails, ResetFields and
        /// the icon buttons alike.
        /// </summary>
        private void cmbQBType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillQBDetails();
        }

        /// <summary>
        /// Setting the index only raises SelectedIndexChanged when it differs, so clicking the
        /// already selected type's button does not reload the details.
        /// </summary>
        private void btnCustomer_Click(object sender, EventArgs e)
        {
            cmbQBType.SelectedIndex = 0;
        }

        private void btnVendor_Click(object sender, EventArgs e)
        {
            cmbQBType.SelectedIndex = 1;
        }

        /// <summary>
        /// Disposes the components container, which owns the ErrorProvider and ToolTip, before the
        /// base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler used above. The combo items are added in
        /// Customer, Vendor order, and the index mapping depends on that order. The "Settings"
        /// title set here is replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmNameLinkDetail));
            btnUnlink = new Button();
            btnClose = new Button();
            lblNeosFullName = new Label();
            label3 = new Label();
            btnSearchQuickBook = new Button();
            label5 = new Label();
            txtNeedleId = new TextBox();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            optLinkOnly = new RadioButton();
            optLinkUpdate = new RadioButton();
            cmbQBType = new ComboBox();
            txtQBFullName = new TextBox();
            btnUpdateLink = new Button();
            lblQBError = new Label();
            errPrvdr = new ErrorProvider(components);
            bgWorker = new BackgroundWorker();
            btnVendor = new Button();
            btnCustomer = new Button();
            toolTip1 = new ToolTip(components);
            panel1 = new Panel();
            panel2 = new Panel();
            picIcon = new PictureBox();
            label1 = new Label();
            ((ISupportInitialize)errPrvdr).BeginInit();
            panel1.SuspendLayout();
            ((ISupportInitialize)picIcon).BeginInit();
            SuspendLayout();
            // 
            // btnUnlink
            // 
            btnUnlink.Location = new Point(164, 433);
            btnUnlink.Name = "btnUnlink";
            btnUnlink.Size = new Size(128, 24);
            btnUnlink.TabIndex = 10;
            btnUnlink.Text = "&Unlink";
            btnUnlink.UseVisualStyleBackColor = true;
            btnUnlink.Click += new EventHandler(btnUnlink_Click);
            // 
            // btnClose
            // 
            btnClose.Location = new Point(411, 433);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(76, 24);
            btnClose.TabIndex = 11;
            btnClose.Text = "&Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // lblNeosFullName
            // 
            lblNeosFullName.AutoSize = true;
            lblNeosFullName.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNeosFullName.Location = new Point(26, 59);
            lblNeosFullName.Name = "lblNeosFullName";
            lblNeosFullName.Size = new Size(112, 21);
            lblNeosFullName.TabIndex = 9;
            lblNeosFullName.Text = "Needles Name";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.Location = new Point(25, 90);
            label3.Name = "label3";
            label3.Size = new Size(191, 21);
            label3.TabIndex = 12;
            label3.Text = "QuickBooks Linking Detail";
            // 
            // btnSearchQuickBook
            // 
            btnSearchQuickBook.Location = new Point(345, 319);
            btnSearchQuickBook.Name = "btnSearchQuickBook";
            btnSearchQuickBook.Size = new Size(61, 23);
            btnSearchQuickBook.TabIndex = 8;
            btnSearchQuickBook.Text = "&Search";
            btnSearchQuickBook.UseVisualStyleBackColor = true;
            btnSearchQuickBook.Click += new EventHandler(btnSearchQuickBook_Click);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label5.Location = new Point(26, 127);
            label5.Name = "label5";
            label5.Size = new Size(23, 21);
            label5.TabIndex = 18;
            label5.Text = "Id";
            // 
            // txtNeedleId
            // 
            txtNeedleId.Location = new Point(30, 151);
            txtNeedleId.Name = "txtNeedleId";
            txtNeedleId.ReadOnly = true;
            txtNeedleId.Size = new Size(376, 22);
            txtNeedleId.TabIndex = 19;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label6.Location = new Point(26, 180);
            label6.Name = "label6";
            label6.Size = new Size(75, 21);
            label6.TabIndex = 20;
            label6.Text = "Link Type";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label7.Location = new Point(26, 238);
            label7.Name = "label7";
            label7.Size = new Size(95, 21);
            label7.TabIndex = 22;
            label7.Text = "Sync Option";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label8.Location = new Point(26, 295);
            label8.Name = "label8";
            label8.Size = new Size(167, 21);
            label8.TabIndex = 23;
            label8.Text = "QuickBooks Full Name";
            // 
            // optLinkOnly
            // 
            optLinkOnly.AutoSize = true;
            optLinkOnly.Location = new Point(123, 262);
            optLinkOnly.Name = "optLinkOnly";
            optLinkOnly.Size = new Size(73, 17);
            optLinkOnly.TabIndex = 5;
            optLinkOnly.TabStop = true;
            optLinkOnly.Text = "Link Only";
            optLinkOnly.UseVisualStyleBackColor = true;
            // 
            // optLinkUpdate
            // 
            optLinkUpdate.AutoSize = true;
            optLinkUpdate.Location = new Point(202, 262);
            optLinkUpdate.Name = "optLinkUpdate";
            optLinkUpdate.Size = new Size(99, 17);
            optLinkUpdate.TabIndex = 6;
            optLinkUpdate.TabStop = true;
            optLinkUpdate.Text = "Link && Update";
            optLinkUpdate.UseVisualStyleBackColor = true;
            // 
            // cmbQBType
            // 
            cmbQBType.FormattingEnabled = true;
            cmbQBType.Items.AddRange(new object[] { "Customer", "Vendor" });
            cmbQBType.Location = new Point(30, 204);
            cmbQBType.Name = "cmbQBType";
            cmbQBType.Size = new Size(376, 21);
            cmbQBType.TabIndex = 3;
            cmbQBType.SelectedIndexChanged += new EventHandler(cmbQBType_SelectedIndexChanged);
            // 
            // txtQBFullName
            // 
            txtQBFullName.Location = new Point(29, 319);
            txtQBFullName.Name = "txtQBFullName";
            txtQBFullName.Size = new Size(310, 22);
            txtQBFullName.TabIndex = 7;
            txtQBFullName.KeyDown += new KeyEventHandler(txtQBFullName_KeyDown);
            // 
            // btnUpdateLink
            // 
            btnUpdateLink.Location = new Point(30, 433);
            btnUpdateLink.Name = "btnUpdateLink";
            btnUpdateLink.Size = new Size(128, 24);
            btnUpdateLink.TabIndex = 9;
            btnUpdateLink.Text = "&Update Link";
            btnUpdateLink.UseVisualStyleBackColor = true;
            btnUpdateLink.Click += new EventHandler(btnUpdateLink_Click);
            // 
            // lblQBError
            // 
            lblQBError.AutoSize = true;
            lblQBError.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblQBError.ForeColor = Color.FromArgb(255, 128, 128);
            lblQBError.Location = new Point(26, 344);
            lblQBError.Name = "lblQBError";
            lblQBError.Size = new Size(66, 21);
            lblQBError.TabIndex = 31;
            lblQBError.Text = "QBError";
            // 
            // errPrvdr
            // 
            errPrvdr.ContainerControl = this;
            // 
            // bgWorker
            // 
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = true;
            // 
            // btnVendor
            // 
            btnVendor.BackColor = Color.Transparent;
            btnVendor.BackgroundImage = Properties.Resources.User2_48;
            btnVendor.BackgroundImageLayout = ImageLayout.Stretch;
            btnVendor.Cursor = Cursors.Hand;
            btnVendor.FlatAppearance.BorderColor = Color.White;
            btnVendor.FlatAppearance.BorderSize = 0;
            btnVendor.FlatAppearance.MouseDownBackColor = Color.FromArgb(154, 194, 216);
            btnVendor.FlatStyle = FlatStyle.Flat;
            btnVendor.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnVendor.ForeColor = SystemColors.ButtonHighlight;
            btnVendor.Location = new Point(370, 77);
            btnVendor.Name = "btnVendor";
            btnVendor.Size = new Size(36, 36);
            btnVendor.TabIndex = 46;
            toolTip1.SetToolTip(btnVendor, "Vendor");
            btnVendor.UseVisualStyleBackColor = false;
            btnVendor.Visible = false;
            btnVendor.Click += new EventHandler(btnVendor_Click);
            // 
            // btnCustomer
            // 
            btnCustomer.BackColor = Color.Transparent;
            btnCustomer.BackgroundImage = Properties.Resources.User1_48;
            btnCustomer.BackgroundImageLayout = ImageLayout.Stretch;
            btnCustomer.Cursor = Cursors.Hand;
            btnCustomer.FlatAppearance.BorderColor = Color.White;
            btnCustomer.FlatAppearance.BorderSize = 0;
            btnCustomer.FlatAppearance.MouseDownBackColor = Color.FromArgb(154, 194, 216);
            btnCustomer.FlatStyle = FlatStyle.Flat;
            btnCustomer.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCustomer.ForeColor = SystemColors.ButtonHighlight;
            btnCustomer.Location = new Point(328, 77);
            btnCustomer.Name = "btnCustomer";
            btnCustomer.Size = new Size(36, 36);
            btnCustomer.TabIndex = 45;
            toolTip1.SetToolTip(btnCustomer, "Customer");
            btnCustomer.UseVisualStyleBackColor = false;
            btnCustomer.Visible = false;
            btnCustomer.Click += new EventHandler(btnCustomer_Click);
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(picIcon);
            panel1.Controls.Add(label1);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(495, 55);
            panel1.TabIndex = 103;
            // 
            // panel2
            // 
            panel2.BackColor = Color.FromArgb(235, 26, 32);
            panel2.Dock = DockStyle.Top;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(495, 6);
            panel2.TabIndex = 85;
            // 
            // picIcon
            // 
            picIcon.BackColor = Color.Transparent;
            picIcon.BackgroundImage = Properties.Resources.Needles_Neos;
            picIcon.BackgroundImageLayout = ImageLayout.Center;
            picIcon.Location = new Point(12, 5);
            picIcon.Name = "picIcon";
            picIcon.Size = new Size(108, 46);
            picIcon.TabIndex = 49;
            picIcon.TabStop = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 15.75F);
            label1.ForeColor = Color.Black;
            label1.Location = new Point(378, 13);
            label1.Name = "label1";
            label1.Size = new Size(110, 30);
            label1.TabIndex = 0;
            label1.Text = "Link Detail";
            // 
            // frmNameLinkDetail
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(495, 471);
            Controls.Add(panel1);
            Controls.Add(btnVendor);
            Controls.Add(btnCustomer);
            Controls.Add(lblQBError);
            Controls.Add(btnUpdateLink);
            Controls.Add(txtQBFullName);
            Controls.Add(cmbQBType);
            Controls.Add(optLinkUpdate);
            Controls.Add(optLinkOnly);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(txtNeedleId);
            Controls.Add(label5);
            Controls.Add(label3);
            Controls.Add(btnSearchQuickBook);
            Controls.Add(lblNeosFullName);
            Controls.Add(btnUnlink);
            Controls.Add(btnClose);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmNameLinkDetail";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Settings";
            Load += new EventHandler(frmVendorLinking_Load);
            ((ISupportInitialize)errPrvdr).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((ISupportInitialize)picIcon).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
