namespace SelteTia
{
    partial class frmPendingTransaction
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPendingTransaction));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblFileName = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.tbMain = new System.Windows.Forms.TabControl();
            this.tbPgChecks = new System.Windows.Forms.TabPage();
            this.lblCheckSelectedTotalAmount = new System.Windows.Forms.Label();
            this.btnCheckPrev = new System.Windows.Forms.Button();
            this.btnCheckNext = new System.Windows.Forms.Button();
            this.grdChecks = new DevExpress.XtraGrid.GridControl();
            this.gridViewChecks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChkSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkSelectItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colChkCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChkStaffCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChkCaseNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChkValueCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChkCreditAcct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnChkCreditAcct = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colChkPayee = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChkDebitAcct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnChkDebitAcct = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colChkParty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChkAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChkMemo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChkPostResponse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblCheckTotal = new System.Windows.Forms.Label();
            this.tbPgDeposit = new System.Windows.Forms.TabPage();
            this.lblDepositSelectedTotalAmount = new System.Windows.Forms.Label();
            this.btnDepositPrev = new System.Windows.Forms.Button();
            this.btnDepositNext = new System.Windows.Forms.Button();
            this.grdDeposit = new DevExpress.XtraGrid.GridControl();
            this.gridViewDeposit = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dptSelectItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnDptDebitAcct = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnDptCreditAcct = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblDepositTotal = new System.Windows.Forms.Label();
            this.tbPgNames = new System.Windows.Forms.TabPage();
            this.btnNamePrev = new System.Windows.Forms.Button();
            this.btnNameNext = new System.Windows.Forms.Button();
            this.grdName = new DevExpress.XtraGrid.GridControl();
            this.gridViewNames = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemButtonEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.lblNamesTotal = new System.Windows.Forms.Label();
            this.bgWorkerQBPost = new System.ComponentModel.BackgroundWorker();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsBtnSettings = new System.Windows.Forms.ToolStripButton();
            this.tsbtnClose = new System.Windows.Forms.ToolStripButton();
            this.tsBtnPost = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tsBtnLink = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bgWorkerTimer = new System.ComponentModel.BackgroundWorker();
            this.bgWorker = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.tbMain.SuspendLayout();
            this.tbPgChecks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChecks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewChecks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChkCreditAcct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChkDebitAcct)).BeginInit();
            this.tbPgDeposit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeposit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDeposit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dptSelectItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDptDebitAcct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDptCreditAcct)).BeginInit();
            this.tbPgNames.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewNames)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit4)).BeginInit();
            this.tsMain.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.lblFileName);
            this.panel1.Controls.Add(this.picIcon);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1012, 55);
            this.panel1.TabIndex = 29;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(26)))), ((int)(((byte)(32)))));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1012, 6);
            this.panel2.TabIndex = 84;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(126, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(219, 30);
            this.label2.TabIndex = 83;
            this.label2.Text = "QuickBooks Integrator";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(398, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 82;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileName.ForeColor = System.Drawing.Color.Black;
            this.lblFileName.Location = new System.Drawing.Point(376, 18);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFileName.Size = new System.Drawing.Size(624, 13);
            this.lblFileName.TabIndex = 80;
            this.lblFileName.Text = "QuickBooks File Name";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // picIcon
            // 
            this.picIcon.BackColor = System.Drawing.Color.Transparent;
            this.picIcon.BackgroundImage = global::SelteTia.Properties.Resources.Needles_Neos;
            this.picIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picIcon.Location = new System.Drawing.Point(12, 5);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(108, 46);
            this.picIcon.TabIndex = 81;
            this.picIcon.TabStop = false;
            // 
            // tbMain
            // 
            this.tbMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMain.Controls.Add(this.tbPgChecks);
            this.tbMain.Controls.Add(this.tbPgDeposit);
            this.tbMain.Controls.Add(this.tbPgNames);
            this.tbMain.Location = new System.Drawing.Point(0, 84);
            this.tbMain.Name = "tbMain";
            this.tbMain.SelectedIndex = 0;
            this.tbMain.Size = new System.Drawing.Size(1012, 465);
            this.tbMain.TabIndex = 102;
            this.tbMain.SelectedIndexChanged += new System.EventHandler(this.tbMain_SelectedIndexChanged);
            // 
            // tbPgChecks
            // 
            this.tbPgChecks.Controls.Add(this.lblCheckSelectedTotalAmount);
            this.tbPgChecks.Controls.Add(this.btnCheckPrev);
            this.tbPgChecks.Controls.Add(this.btnCheckNext);
            this.tbPgChecks.Controls.Add(this.grdChecks);
            this.tbPgChecks.Controls.Add(this.lblCheckTotal);
            this.tbPgChecks.Location = new System.Drawing.Point(4, 22);
            this.tbPgChecks.Name = "tbPgChecks";
            this.tbPgChecks.Padding = new System.Windows.Forms.Padding(3);
            this.tbPgChecks.Size = new System.Drawing.Size(1004, 439);
            this.tbPgChecks.TabIndex = 0;
            this.tbPgChecks.Text = "Checks";
            this.tbPgChecks.UseVisualStyleBackColor = true;
            // 
            // lblCheckSelectedTotalAmount
            // 
            this.lblCheckSelectedTotalAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCheckSelectedTotalAmount.AutoSize = true;
            this.lblCheckSelectedTotalAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblCheckSelectedTotalAmount.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCheckSelectedTotalAmount.Location = new System.Drawing.Point(762, 9);
            this.lblCheckSelectedTotalAmount.Name = "lblCheckSelectedTotalAmount";
            this.lblCheckSelectedTotalAmount.Size = new System.Drawing.Size(91, 13);
            this.lblCheckSelectedTotalAmount.TabIndex = 110;
            this.lblCheckSelectedTotalAmount.Text = "Total Amount : 0";
            // 
            // btnCheckPrev
            // 
            this.btnCheckPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckPrev.BackColor = System.Drawing.Color.Transparent;
            this.btnCheckPrev.BackgroundImage = global::SelteTia.Properties.Resources.Previous_32;
            this.btnCheckPrev.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCheckPrev.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCheckPrev.Enabled = false;
            this.btnCheckPrev.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnCheckPrev.FlatAppearance.BorderSize = 0;
            this.btnCheckPrev.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(194)))), ((int)(((byte)(216)))));
            this.btnCheckPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckPrev.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnCheckPrev.Location = new System.Drawing.Point(942, 2);
            this.btnCheckPrev.Name = "btnCheckPrev";
            this.btnCheckPrev.Size = new System.Drawing.Size(24, 24);
            this.btnCheckPrev.TabIndex = 109;
            this.toolTip1.SetToolTip(this.btnCheckPrev, "Previous Records");
            this.btnCheckPrev.UseVisualStyleBackColor = false;
            this.btnCheckPrev.Click += new System.EventHandler(this.btnCheckPrev_Click);
            // 
            // btnCheckNext
            // 
            this.btnCheckNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckNext.BackColor = System.Drawing.Color.Transparent;
            this.btnCheckNext.BackgroundImage = global::SelteTia.Properties.Resources.Next_32;
            this.btnCheckNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCheckNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCheckNext.Enabled = false;
            this.btnCheckNext.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnCheckNext.FlatAppearance.BorderSize = 0;
            this.btnCheckNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(194)))), ((int)(((byte)(216)))));
            this.btnCheckNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckNext.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnCheckNext.Location = new System.Drawing.Point(970, 2);
            this.btnCheckNext.Name = "btnCheckNext";
            this.btnCheckNext.Size = new System.Drawing.Size(24, 24);
            this.btnCheckNext.TabIndex = 108;
            this.toolTip1.SetToolTip(this.btnCheckNext, "Next Records");
            this.btnCheckNext.UseVisualStyleBackColor = false;
            this.btnCheckNext.Click += new System.EventHandler(this.btnCheckNext_Click);
            // 
            // grdChecks
            // 
            this.grdChecks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdChecks.Location = new System.Drawing.Point(8, 27);
            this.grdChecks.MainView = this.gridViewChecks;
            this.grdChecks.Name = "grdChecks";
            this.grdChecks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnChkCreditAcct,
            this.btnChkDebitAcct,
            this.chkSelectItemCheckEdit});
            this.grdChecks.Size = new System.Drawing.Size(988, 406);
            this.grdChecks.TabIndex = 107;
            this.grdChecks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewChecks});
            // 
            // gridViewChecks
            // 
            this.gridViewChecks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChkSelect,
            this.colChkCompany,
            this.colChkStaffCode,
            this.colChkCaseNo,
            this.colChkValueCode,
            this.colChkCreditAcct,
            this.colChkPayee,
            this.colChkDebitAcct,
            this.colChkParty,
            this.colChkAmount,
            this.colChkMemo,
            this.colChkPostResponse});
            this.gridViewChecks.GridControl = this.grdChecks;
            this.gridViewChecks.Name = "gridViewChecks";
            // 
            // colChkSelect
            // 
            this.colChkSelect.Caption = "√";
            this.colChkSelect.ColumnEdit = this.chkSelectItemCheckEdit;
            this.colChkSelect.FieldName = "IsSelected";
            this.colChkSelect.Name = "colChkSelect";
            this.colChkSelect.Visible = true;
            this.colChkSelect.VisibleIndex = 0;
            this.colChkSelect.Width = 29;
            // 
            // chkSelectItemCheckEdit
            // 
            this.chkSelectItemCheckEdit.AutoHeight = false;
            this.chkSelectItemCheckEdit.Name = "chkSelectItemCheckEdit";
            this.chkSelectItemCheckEdit.CheckedChanged += new System.EventHandler(this.chkSelectItemCheckEdit_CheckedChanged);
            // 
            // colChkCompany
            // 
            this.colChkCompany.Caption = "Company";
            this.colChkCompany.FieldName = "CompanyId";
            this.colChkCompany.Name = "colChkCompany";
            this.colChkCompany.OptionsColumn.AllowEdit = false;
            this.colChkCompany.Visible = true;
            this.colChkCompany.VisibleIndex = 1;
            this.colChkCompany.Width = 79;
            // 
            // colChkStaffCode
            // 
            this.colChkStaffCode.Caption = "Staff Name";
            this.colChkStaffCode.FieldName = "StaffCode";
            this.colChkStaffCode.Name = "colChkStaffCode";
            this.colChkStaffCode.OptionsColumn.AllowEdit = false;
            this.colChkStaffCode.Visible = true;
            this.colChkStaffCode.VisibleIndex = 2;
            this.colChkStaffCode.Width = 69;
            // 
            // colChkCaseNo
            // 
            this.colChkCaseNo.Caption = "Case#";
            this.colChkCaseNo.FieldName = "CaseNumber";
            this.colChkCaseNo.Name = "colChkCaseNo";
            this.colChkCaseNo.OptionsColumn.AllowEdit = false;
            this.colChkCaseNo.Visible = true;
            this.colChkCaseNo.VisibleIndex = 3;
            this.colChkCaseNo.Width = 68;
            // 
            // colChkValueCode
            // 
            this.colChkValueCode.Caption = "Value Code";
            this.colChkValueCode.FieldName = "ValueCode";
            this.colChkValueCode.Name = "colChkValueCode";
            this.colChkValueCode.OptionsColumn.AllowEdit = false;
            this.colChkValueCode.Visible = true;
            this.colChkValueCode.VisibleIndex = 4;
            this.colChkValueCode.Width = 68;
            // 
            // colChkCreditAcct
            // 
            this.colChkCreditAcct.Caption = "Credit Account";
            this.colChkCreditAcct.ColumnEdit = this.btnChkCreditAcct;
            this.colChkCreditAcct.FieldName = "CreditAccount";
            this.colChkCreditAcct.Name = "colChkCreditAcct";
            this.colChkCreditAcct.Visible = true;
            this.colChkCreditAcct.VisibleIndex = 5;
            this.colChkCreditAcct.Width = 106;
            // 
            // btnChkCreditAcct
            // 
            this.btnChkCreditAcct.AutoHeight = false;
            this.btnChkCreditAcct.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnChkCreditAcct.Name = "btnChkCreditAcct";
            this.btnChkCreditAcct.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnChkCreditAcct_ButtonClick);
            // 
            // colChkPayee
            // 
            this.colChkPayee.Caption = "Payee";
            this.colChkPayee.FieldName = "Payee";
            this.colChkPayee.Name = "colChkPayee";
            this.colChkPayee.OptionsColumn.AllowEdit = false;
            this.colChkPayee.Visible = true;
            this.colChkPayee.VisibleIndex = 6;
            this.colChkPayee.Width = 106;
            // 
            // colChkDebitAcct
            // 
            this.colChkDebitAcct.Caption = "Debit Account";
            this.colChkDebitAcct.ColumnEdit = this.btnChkDebitAcct;
            this.colChkDebitAcct.FieldName = "DebitAccount";
            this.colChkDebitAcct.Name = "colChkDebitAcct";
            this.colChkDebitAcct.Visible = true;
            this.colChkDebitAcct.VisibleIndex = 7;
            this.colChkDebitAcct.Width = 98;
            // 
            // btnChkDebitAcct
            // 
            this.btnChkDebitAcct.AutoHeight = false;
            this.btnChkDebitAcct.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnChkDebitAcct.Name = "btnChkDebitAcct";
            this.btnChkDebitAcct.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnChkDebitAcct_ButtonClick);
            // 
            // colChkParty
            // 
            this.colChkParty.Caption = "Party";
            this.colChkParty.FieldName = "Party";
            this.colChkParty.Name = "colChkParty";
            this.colChkParty.OptionsColumn.AllowEdit = false;
            this.colChkParty.Visible = true;
            this.colChkParty.VisibleIndex = 8;
            this.colChkParty.Width = 106;
            // 
            // colChkAmount
            // 
            this.colChkAmount.Caption = "Amount";
            this.colChkAmount.DisplayFormat.FormatString = "C";
            this.colChkAmount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colChkAmount.FieldName = "Amount";
            this.colChkAmount.Name = "colChkAmount";
            this.colChkAmount.OptionsColumn.AllowEdit = false;
            this.colChkAmount.Visible = true;
            this.colChkAmount.VisibleIndex = 9;
            this.colChkAmount.Width = 90;
            // 
            // colChkMemo
            // 
            this.colChkMemo.Caption = "Memo";
            this.colChkMemo.FieldName = "Memo";
            this.colChkMemo.Name = "colChkMemo";
            this.colChkMemo.OptionsColumn.AllowEdit = false;
            this.colChkMemo.Visible = true;
            this.colChkMemo.VisibleIndex = 10;
            this.colChkMemo.Width = 66;
            // 
            // colChkPostResponse
            // 
            this.colChkPostResponse.Caption = "Status";
            this.colChkPostResponse.FieldName = "PostResponse";
            this.colChkPostResponse.Name = "colChkPostResponse";
            this.colChkPostResponse.OptionsColumn.AllowEdit = false;
            this.colChkPostResponse.Visible = true;
            this.colChkPostResponse.VisibleIndex = 11;
            this.colChkPostResponse.Width = 78;
            // 
            // lblCheckTotal
            // 
            this.lblCheckTotal.AutoSize = true;
            this.lblCheckTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblCheckTotal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCheckTotal.Location = new System.Drawing.Point(10, 7);
            this.lblCheckTotal.Name = "lblCheckTotal";
            this.lblCheckTotal.Size = new System.Drawing.Size(91, 13);
            this.lblCheckTotal.TabIndex = 106;
            this.lblCheckTotal.Text = "Total Records : 0";
            // 
            // tbPgDeposit
            // 
            this.tbPgDeposit.Controls.Add(this.lblDepositSelectedTotalAmount);
            this.tbPgDeposit.Controls.Add(this.btnDepositPrev);
            this.tbPgDeposit.Controls.Add(this.btnDepositNext);
            this.tbPgDeposit.Controls.Add(this.grdDeposit);
            this.tbPgDeposit.Controls.Add(this.lblDepositTotal);
            this.tbPgDeposit.Location = new System.Drawing.Point(4, 22);
            this.tbPgDeposit.Name = "tbPgDeposit";
            this.tbPgDeposit.Padding = new System.Windows.Forms.Padding(3);
            this.tbPgDeposit.Size = new System.Drawing.Size(1004, 439);
            this.tbPgDeposit.TabIndex = 1;
            this.tbPgDeposit.Text = "Deposits";
            this.tbPgDeposit.UseVisualStyleBackColor = true;
            // 
            // lblDepositSelectedTotalAmount
            // 
            this.lblDepositSelectedTotalAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDepositSelectedTotalAmount.AutoSize = true;
            this.lblDepositSelectedTotalAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblDepositSelectedTotalAmount.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDepositSelectedTotalAmount.Location = new System.Drawing.Point(772, 7);
            this.lblDepositSelectedTotalAmount.Name = "lblDepositSelectedTotalAmount";
            this.lblDepositSelectedTotalAmount.Size = new System.Drawing.Size(91, 13);
            this.lblDepositSelectedTotalAmount.TabIndex = 112;
            this.lblDepositSelectedTotalAmount.Text = "Total Amount : 0";
            // 
            // btnDepositPrev
            // 
            this.btnDepositPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDepositPrev.BackColor = System.Drawing.Color.Transparent;
            this.btnDepositPrev.BackgroundImage = global::SelteTia.Properties.Resources.Previous_32;
            this.btnDepositPrev.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDepositPrev.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDepositPrev.Enabled = false;
            this.btnDepositPrev.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDepositPrev.FlatAppearance.BorderSize = 0;
            this.btnDepositPrev.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(194)))), ((int)(((byte)(216)))));
            this.btnDepositPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDepositPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDepositPrev.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnDepositPrev.Location = new System.Drawing.Point(944, 0);
            this.btnDepositPrev.Name = "btnDepositPrev";
            this.btnDepositPrev.Size = new System.Drawing.Size(24, 24);
            this.btnDepositPrev.TabIndex = 111;
            this.toolTip1.SetToolTip(this.btnDepositPrev, "Previous Records");
            this.btnDepositPrev.UseVisualStyleBackColor = false;
            this.btnDepositPrev.Click += new System.EventHandler(this.btnDepositPrev_Click);
            // 
            // btnDepositNext
            // 
            this.btnDepositNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDepositNext.BackColor = System.Drawing.Color.Transparent;
            this.btnDepositNext.BackgroundImage = global::SelteTia.Properties.Resources.Next_32;
            this.btnDepositNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDepositNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDepositNext.Enabled = false;
            this.btnDepositNext.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnDepositNext.FlatAppearance.BorderSize = 0;
            this.btnDepositNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(194)))), ((int)(((byte)(216)))));
            this.btnDepositNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDepositNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDepositNext.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnDepositNext.Location = new System.Drawing.Point(972, 0);
            this.btnDepositNext.Name = "btnDepositNext";
            this.btnDepositNext.Size = new System.Drawing.Size(24, 24);
            this.btnDepositNext.TabIndex = 110;
            this.toolTip1.SetToolTip(this.btnDepositNext, "Next Records");
            this.btnDepositNext.UseVisualStyleBackColor = false;
            this.btnDepositNext.Click += new System.EventHandler(this.btnDepositNext_Click);
            // 
            // grdDeposit
            // 
            this.grdDeposit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDeposit.Location = new System.Drawing.Point(8, 26);
            this.grdDeposit.MainView = this.gridViewDeposit;
            this.grdDeposit.Name = "grdDeposit";
            this.grdDeposit.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnDptCreditAcct,
            this.btnDptDebitAcct,
            this.dptSelectItemCheckEdit});
            this.grdDeposit.Size = new System.Drawing.Size(988, 407);
            this.grdDeposit.TabIndex = 108;
            this.grdDeposit.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDeposit});
            // 
            // gridViewDeposit
            // 
            this.gridViewDeposit.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn28,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn7,
            this.gridColumn6,
            this.gridColumn8,
            this.gridColumn5,
            this.gridColumn23,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11});
            this.gridViewDeposit.GridControl = this.grdDeposit;
            this.gridViewDeposit.Name = "gridViewDeposit";
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "√";
            this.gridColumn1.ColumnEdit = this.dptSelectItemCheckEdit;
            this.gridColumn1.FieldName = "IsSelected";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 32;
            // 
            // dptSelectItemCheckEdit
            // 
            this.dptSelectItemCheckEdit.AutoHeight = false;
            this.dptSelectItemCheckEdit.Name = "dptSelectItemCheckEdit";
            this.dptSelectItemCheckEdit.CheckedChanged += new System.EventHandler(this.dptSelectItemCheckEdit_CheckedChanged);
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Company";
            this.gridColumn2.FieldName = "CompanyId";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 86;
            // 
            // gridColumn28
            // 
            this.gridColumn28.Caption = "Staff Name";
            this.gridColumn28.FieldName = "StaffCode";
            this.gridColumn28.Name = "gridColumn28";
            this.gridColumn28.OptionsColumn.AllowEdit = false;
            this.gridColumn28.Visible = true;
            this.gridColumn28.VisibleIndex = 2;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Case#";
            this.gridColumn3.FieldName = "CaseNumber";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 74;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Value Code";
            this.gridColumn4.FieldName = "ValueCode";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            this.gridColumn4.Width = 74;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Debit Account";
            this.gridColumn7.ColumnEdit = this.btnDptDebitAcct;
            this.gridColumn7.FieldName = "DebitAccount";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 5;
            this.gridColumn7.Width = 106;
            // 
            // btnDptDebitAcct
            // 
            this.btnDptDebitAcct.AutoHeight = false;
            this.btnDptDebitAcct.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnDptDebitAcct.Name = "btnDptDebitAcct";
            this.btnDptDebitAcct.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnDptDebitAcct_ButtonClick);
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Payor";
            this.gridColumn6.FieldName = "Payor";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 6;
            this.gridColumn6.Width = 115;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Party";
            this.gridColumn8.FieldName = "Party";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 7;
            this.gridColumn8.Width = 115;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Credit Account";
            this.gridColumn5.ColumnEdit = this.btnDptCreditAcct;
            this.gridColumn5.FieldName = "CreditAccount";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 8;
            this.gridColumn5.Width = 115;
            // 
            // btnDptCreditAcct
            // 
            this.btnDptCreditAcct.AutoHeight = false;
            this.btnDptCreditAcct.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnDptCreditAcct.Name = "btnDptCreditAcct";
            this.btnDptCreditAcct.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnDptCreditAcct_ButtonClick);
            // 
            // gridColumn23
            // 
            this.gridColumn23.Caption = "Check#";
            this.gridColumn23.FieldName = "CheckNo";
            this.gridColumn23.Name = "gridColumn23";
            this.gridColumn23.OptionsColumn.AllowEdit = false;
            this.gridColumn23.Visible = true;
            this.gridColumn23.VisibleIndex = 9;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Amount";
            this.gridColumn9.DisplayFormat.FormatString = "C";
            this.gridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn9.FieldName = "Amount";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 10;
            this.gridColumn9.Width = 70;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "Memo";
            this.gridColumn10.FieldName = "Memo";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.OptionsColumn.AllowEdit = false;
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 11;
            this.gridColumn10.Width = 86;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Status";
            this.gridColumn11.FieldName = "PostResponse";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowEdit = false;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 12;
            this.gridColumn11.Width = 90;
            // 
            // lblDepositTotal
            // 
            this.lblDepositTotal.AutoSize = true;
            this.lblDepositTotal.Location = new System.Drawing.Point(6, 7);
            this.lblDepositTotal.Name = "lblDepositTotal";
            this.lblDepositTotal.Size = new System.Drawing.Size(91, 13);
            this.lblDepositTotal.TabIndex = 105;
            this.lblDepositTotal.Text = "Total Records : 0";
            // 
            // tbPgNames
            // 
            this.tbPgNames.Controls.Add(this.btnNamePrev);
            this.tbPgNames.Controls.Add(this.btnNameNext);
            this.tbPgNames.Controls.Add(this.grdName);
            this.tbPgNames.Controls.Add(this.lblNamesTotal);
            this.tbPgNames.Location = new System.Drawing.Point(4, 22);
            this.tbPgNames.Name = "tbPgNames";
            this.tbPgNames.Padding = new System.Windows.Forms.Padding(3);
            this.tbPgNames.Size = new System.Drawing.Size(1004, 439);
            this.tbPgNames.TabIndex = 2;
            this.tbPgNames.Text = "Names";
            this.tbPgNames.UseVisualStyleBackColor = true;
            // 
            // btnNamePrev
            // 
            this.btnNamePrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNamePrev.BackColor = System.Drawing.Color.Transparent;
            this.btnNamePrev.BackgroundImage = global::SelteTia.Properties.Resources.Previous_32;
            this.btnNamePrev.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNamePrev.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNamePrev.Enabled = false;
            this.btnNamePrev.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNamePrev.FlatAppearance.BorderSize = 0;
            this.btnNamePrev.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(194)))), ((int)(((byte)(216)))));
            this.btnNamePrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNamePrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNamePrev.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnNamePrev.Location = new System.Drawing.Point(944, 3);
            this.btnNamePrev.Name = "btnNamePrev";
            this.btnNamePrev.Size = new System.Drawing.Size(24, 24);
            this.btnNamePrev.TabIndex = 111;
            this.toolTip1.SetToolTip(this.btnNamePrev, "Previous Records");
            this.btnNamePrev.UseVisualStyleBackColor = false;
            this.btnNamePrev.Click += new System.EventHandler(this.btnNamePrev_Click);
            // 
            // btnNameNext
            // 
            this.btnNameNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNameNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNameNext.BackgroundImage = global::SelteTia.Properties.Resources.Next_32;
            this.btnNameNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnNameNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNameNext.Enabled = false;
            this.btnNameNext.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnNameNext.FlatAppearance.BorderSize = 0;
            this.btnNameNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(194)))), ((int)(((byte)(216)))));
            this.btnNameNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNameNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNameNext.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnNameNext.Location = new System.Drawing.Point(972, 3);
            this.btnNameNext.Name = "btnNameNext";
            this.btnNameNext.Size = new System.Drawing.Size(24, 24);
            this.btnNameNext.TabIndex = 110;
            this.toolTip1.SetToolTip(this.btnNameNext, "Next Records");
            this.btnNameNext.UseVisualStyleBackColor = false;
            this.btnNameNext.Click += new System.EventHandler(this.btnNameNext_Click);
            // 
            // grdName
            // 
            this.grdName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdName.Location = new System.Drawing.Point(8, 30);
            this.grdName.MainView = this.gridViewNames;
            this.grdName.Name = "grdName";
            this.grdName.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit3,
            this.repositoryItemButtonEdit4});
            this.grdName.Size = new System.Drawing.Size(988, 409);
            this.grdName.TabIndex = 108;
            this.grdName.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewNames});
            // 
            // gridViewNames
            // 
            this.gridViewNames.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn15,
            this.gridColumn14,
            this.gridColumn17,
            this.gridColumn19,
            this.gridColumn22,
            this.gridColumn16,
            this.gridColumn18,
            this.gridColumn20,
            this.gridColumn21,
            this.gridColumn24,
            this.gridColumn25,
            this.gridColumn26,
            this.gridColumn27});
            this.gridViewNames.GridControl = this.grdName;
            this.gridViewNames.Name = "gridViewNames";
            this.gridViewNames.OptionsView.ColumnAutoWidth = false;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "√";
            this.gridColumn12.FieldName = "IsSelected";
            this.gridColumn12.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 0;
            this.gridColumn12.Width = 32;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "Company";
            this.gridColumn13.FieldName = "CompanyName";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.AllowEdit = false;
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 1;
            this.gridColumn13.Width = 86;
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "Type";
            this.gridColumn15.FieldName = "Type";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.OptionsColumn.AllowEdit = false;
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 2;
            this.gridColumn15.Width = 74;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "Case#";
            this.gridColumn14.FieldName = "CaseNumber";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.OptionsColumn.AllowEdit = false;
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 3;
            this.gridColumn14.Width = 74;
            // 
            // gridColumn17
            // 
            this.gridColumn17.Caption = "Prefix";
            this.gridColumn17.FieldName = "Prefix";
            this.gridColumn17.Name = "gridColumn17";
            this.gridColumn17.OptionsColumn.AllowEdit = false;
            this.gridColumn17.Visible = true;
            this.gridColumn17.VisibleIndex = 4;
            this.gridColumn17.Width = 80;
            // 
            // gridColumn19
            // 
            this.gridColumn19.Caption = "First Name";
            this.gridColumn19.FieldName = "FirstName";
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn19.OptionsColumn.AllowEdit = false;
            this.gridColumn19.Visible = true;
            this.gridColumn19.VisibleIndex = 5;
            this.gridColumn19.Width = 120;
            // 
            // gridColumn22
            // 
            this.gridColumn22.Caption = "Middle Name";
            this.gridColumn22.FieldName = "MiddleName";
            this.gridColumn22.Name = "gridColumn22";
            this.gridColumn22.OptionsColumn.AllowEdit = false;
            this.gridColumn22.Visible = true;
            this.gridColumn22.VisibleIndex = 6;
            this.gridColumn22.Width = 120;
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "Last Name";
            this.gridColumn16.FieldName = "LastName";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.OptionsColumn.AllowEdit = false;
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 7;
            this.gridColumn16.Width = 120;
            // 
            // gridColumn18
            // 
            this.gridColumn18.Caption = "Phone";
            this.gridColumn18.FieldName = "Phone";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.OptionsColumn.AllowEdit = false;
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 8;
            this.gridColumn18.Width = 100;
            // 
            // gridColumn20
            // 
            this.gridColumn20.Caption = "Email";
            this.gridColumn20.FieldName = "Email";
            this.gridColumn20.Name = "gridColumn20";
            this.gridColumn20.OptionsColumn.AllowEdit = false;
            this.gridColumn20.Visible = true;
            this.gridColumn20.VisibleIndex = 9;
            this.gridColumn20.Width = 100;
            // 
            // gridColumn21
            // 
            this.gridColumn21.Caption = "Address";
            this.gridColumn21.FieldName = "Address";
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn21.OptionsColumn.AllowEdit = false;
            this.gridColumn21.Visible = true;
            this.gridColumn21.VisibleIndex = 10;
            this.gridColumn21.Width = 150;
            // 
            // gridColumn24
            // 
            this.gridColumn24.Caption = "City";
            this.gridColumn24.FieldName = "City";
            this.gridColumn24.Name = "gridColumn24";
            this.gridColumn24.OptionsColumn.AllowEdit = false;
            this.gridColumn24.Visible = true;
            this.gridColumn24.VisibleIndex = 11;
            this.gridColumn24.Width = 80;
            // 
            // gridColumn25
            // 
            this.gridColumn25.Caption = "State";
            this.gridColumn25.FieldName = "State";
            this.gridColumn25.Name = "gridColumn25";
            this.gridColumn25.OptionsColumn.AllowEdit = false;
            this.gridColumn25.Visible = true;
            this.gridColumn25.VisibleIndex = 12;
            this.gridColumn25.Width = 80;
            // 
            // gridColumn26
            // 
            this.gridColumn26.Caption = "Zip Code";
            this.gridColumn26.FieldName = "ZipCode";
            this.gridColumn26.Name = "gridColumn26";
            this.gridColumn26.OptionsColumn.AllowEdit = false;
            this.gridColumn26.Visible = true;
            this.gridColumn26.VisibleIndex = 13;
            this.gridColumn26.Width = 80;
            // 
            // gridColumn27
            // 
            this.gridColumn27.Caption = "Status";
            this.gridColumn27.FieldName = "PostResponse";
            this.gridColumn27.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.gridColumn27.Name = "gridColumn27";
            this.gridColumn27.OptionsColumn.AllowEdit = false;
            this.gridColumn27.Visible = true;
            this.gridColumn27.VisibleIndex = 14;
            this.gridColumn27.Width = 150;
            // 
            // repositoryItemButtonEdit3
            // 
            this.repositoryItemButtonEdit3.AutoHeight = false;
            this.repositoryItemButtonEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit3.Name = "repositoryItemButtonEdit3";
            // 
            // repositoryItemButtonEdit4
            // 
            this.repositoryItemButtonEdit4.AutoHeight = false;
            this.repositoryItemButtonEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit4.Name = "repositoryItemButtonEdit4";
            // 
            // lblNamesTotal
            // 
            this.lblNamesTotal.AutoSize = true;
            this.lblNamesTotal.Location = new System.Drawing.Point(10, 6);
            this.lblNamesTotal.Name = "lblNamesTotal";
            this.lblNamesTotal.Size = new System.Drawing.Size(91, 13);
            this.lblNamesTotal.TabIndex = 106;
            this.lblNamesTotal.Text = "Total Records : 0";
            // 
            // bgWorkerQBPost
            // 
            this.bgWorkerQBPost.WorkerReportsProgress = true;
            this.bgWorkerQBPost.WorkerSupportsCancellation = true;
            this.bgWorkerQBPost.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerQBPost_DoWork);
            this.bgWorkerQBPost.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerQBPost_ProgressChanged);
            this.bgWorkerQBPost.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerQBPost_RunWorkerCompleted);
            // 
            // tsMain
            // 
            this.tsMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnSettings,
            this.tsbtnClose,
            this.tsBtnPost,
            this.toolStripSeparator6,
            this.toolStripSeparator2,
            this.tsBtnRefresh,
            this.tsBtnLink});
            this.tsMain.Location = new System.Drawing.Point(0, 55);
            this.tsMain.Name = "tsMain";
            this.tsMain.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsMain.Size = new System.Drawing.Size(1012, 31);
            this.tsMain.TabIndex = 104;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsBtnSettings
            // 
            this.tsBtnSettings.Image = global::SelteTia.Properties.Resources.Settings_red_32;
            this.tsBtnSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnSettings.Name = "tsBtnSettings";
            this.tsBtnSettings.Size = new System.Drawing.Size(77, 28);
            this.tsBtnSettings.Text = "Settings";
            this.tsBtnSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsBtnSettings.Click += new System.EventHandler(this.tsBtnSettings_Click);
            // 
            // tsbtnClose
            // 
            this.tsbtnClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsbtnClose.Image = global::SelteTia.Properties.Resources.Cross;
            this.tsbtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnClose.Name = "tsbtnClose";
            this.tsbtnClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsbtnClose.Size = new System.Drawing.Size(64, 28);
            this.tsbtnClose.Text = "Close";
            this.tsbtnClose.Visible = false;
            this.tsbtnClose.Click += new System.EventHandler(this.tsbtnClose_Click);
            // 
            // tsBtnPost
            // 
            this.tsBtnPost.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsBtnPost.Image = global::SelteTia.Properties.Resources.Export_32;
            this.tsBtnPost.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnPost.Name = "tsBtnPost";
            this.tsBtnPost.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsBtnPost.Size = new System.Drawing.Size(138, 28);
            this.tsBtnPost.Text = "Post to QuickBooks";
            this.tsBtnPost.Click += new System.EventHandler(this.tsBtnPost_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // tsBtnRefresh
            // 
            this.tsBtnRefresh.Image = global::SelteTia.Properties.Resources.Reset;
            this.tsBtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnRefresh.Name = "tsBtnRefresh";
            this.tsBtnRefresh.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsBtnRefresh.Size = new System.Drawing.Size(74, 28);
            this.tsBtnRefresh.Text = "Refresh";
            this.tsBtnRefresh.Click += new System.EventHandler(this.tsBtnRefresh_Click);
            // 
            // tsBtnLink
            // 
            this.tsBtnLink.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsBtnLink.Image = global::SelteTia.Properties.Resources.Link_red_32;
            this.tsBtnLink.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtnLink.Name = "tsBtnLink";
            this.tsBtnLink.Size = new System.Drawing.Size(144, 28);
            this.tsBtnLink.Text = "Add New Name Link";
            this.tsBtnLink.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsBtnLink.Click += new System.EventHandler(this.tsBtnLink_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(94, 26);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(93, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipText = "Sync Needles Data with QuickBooks";
            this.notifyIcon1.BalloonTipTitle = "QuickBooks Data Sync Utility is Still Running";
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Sync Needles Data with QuickBooks";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // bgWorkerTimer
            // 
            this.bgWorkerTimer.WorkerReportsProgress = true;
            this.bgWorkerTimer.WorkerSupportsCancellation = true;
            this.bgWorkerTimer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerTimer_DoWork);
            this.bgWorkerTimer.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkerTimer_ProgressChanged);
            this.bgWorkerTimer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerTimer_RunWorkerCompleted);
            // 
            // bgWorker
            // 
            this.bgWorker.WorkerReportsProgress = true;
            this.bgWorker.WorkerSupportsCancellation = true;
            this.bgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
            this.bgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            // 
            // frmPendingTransaction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1012, 547);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPendingTransaction";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pending List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPendingTransaction_FormClosing);
            this.Load += new System.EventHandler(this.frmPendingTransaction_Load);
            this.Resize += new System.EventHandler(this.frmPendingTransaction_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.tbMain.ResumeLayout(false);
            this.tbPgChecks.ResumeLayout(false);
            this.tbPgChecks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChecks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewChecks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSelectItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChkCreditAcct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnChkDebitAcct)).EndInit();
            this.tbPgDeposit.ResumeLayout(false);
            this.tbPgDeposit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dptSelectItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDptDebitAcct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDptCreditAcct)).EndInit();
            this.tbPgNames.ResumeLayout(false);
            this.tbPgNames.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit4)).EndInit();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tbMain;
        private System.Windows.Forms.TabPage tbPgChecks;
        private System.Windows.Forms.TabPage tbPgDeposit;
        private System.Windows.Forms.TabPage tbPgNames;
        private System.ComponentModel.BackgroundWorker bgWorkerQBPost;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Label lblCheckTotal;
        private System.Windows.Forms.Label lblDepositTotal;
        private System.Windows.Forms.Label lblNamesTotal;
        private System.Windows.Forms.PictureBox picIcon;
        private DevExpress.XtraGrid.GridControl grdChecks;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewChecks;
        private DevExpress.XtraGrid.Columns.GridColumn colChkSelect;
        private DevExpress.XtraGrid.Columns.GridColumn colChkCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colChkCaseNo;
        private DevExpress.XtraGrid.Columns.GridColumn colChkValueCode;
        private DevExpress.XtraGrid.Columns.GridColumn colChkCreditAcct;
        private DevExpress.XtraGrid.Columns.GridColumn colChkPayee;
        private DevExpress.XtraGrid.Columns.GridColumn colChkDebitAcct;
        private DevExpress.XtraGrid.Columns.GridColumn colChkParty;
        private DevExpress.XtraGrid.Columns.GridColumn colChkAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colChkMemo;
        private DevExpress.XtraGrid.Columns.GridColumn colChkPostResponse;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnChkCreditAcct;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnChkDebitAcct;
        private DevExpress.XtraGrid.GridControl grdDeposit;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDeposit;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnDptDebitAcct;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnDptCreditAcct;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.GridControl grdName;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewNames;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn25;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn26;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn27;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit4;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbtnClose;
        private System.Windows.Forms.ToolStripButton tsBtnPost;
        private System.Windows.Forms.ToolStripButton tsBtnSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsBtnRefresh;
        private System.Windows.Forms.ToolStripButton tsBtnLink;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.BackgroundWorker bgWorkerTimer;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnCheckNext;
        private System.Windows.Forms.Button btnCheckPrev;
        private System.Windows.Forms.Button btnDepositPrev;
        private System.Windows.Forms.Button btnDepositNext;
        private System.Windows.Forms.Button btnNamePrev;
        private System.Windows.Forms.Button btnNameNext;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraGrid.Columns.GridColumn colChkStaffCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn28;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkSelectItemCheckEdit;
        private System.Windows.Forms.Label lblCheckSelectedTotalAmount;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit dptSelectItemCheckEdit;
        private System.Windows.Forms.Label lblDepositSelectedTotalAmount;
    }
}
