namespace SelteTia
{
    partial class frmSettings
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblSyncInterval = new System.Windows.Forms.Label();
            this.txtSyncInterval = new System.Windows.Forms.TextBox();
            this.lblPageSize = new System.Windows.Forms.Label();
            this.txtPageSize = new System.Windows.Forms.TextBox();
            this.chkAutoSyncNames = new System.Windows.Forms.CheckBox();
            this.chkAutoSyncChecks = new System.Windows.Forms.CheckBox();
            this.chkAutoSyncDeposit = new System.Windows.Forms.CheckBox();
            this.chkCombinePayee = new System.Windows.Forms.CheckBox();
            this.btnLogOut = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.picIcon);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 55);
            this.panel1.TabIndex = 100;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(26)))), ((int)(((byte)(32)))));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(420, 6);
            this.panel2.TabIndex = 0;
            // 
            // picIcon
            // 
            this.picIcon.BackColor = System.Drawing.Color.Transparent;
            this.picIcon.BackgroundImage = global::SelteTia.Properties.Resources.Needles_Neos;
            this.picIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picIcon.Location = new System.Drawing.Point(12, 5);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(108, 46);
            this.picIcon.TabIndex = 1;
            this.picIcon.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(318, 13);
            this.label1.Name = "label1";
            this.label1.TabIndex = 2;
            this.label1.Text = "Settings";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(24, 70);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.TabIndex = 0;
            this.lblCompany.Text = "Connected To";
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(164, 67);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(232, 22);
            this.txtCompany.TabIndex = 1;
            this.txtCompany.ReadOnly = true;
            this.txtCompany.TabStop = false;
            // 
            // lblSyncInterval
            // 
            this.lblSyncInterval.AutoSize = true;
            this.lblSyncInterval.Location = new System.Drawing.Point(24, 102);
            this.lblSyncInterval.Name = "lblSyncInterval";
            this.lblSyncInterval.TabIndex = 2;
            this.lblSyncInterval.Text = "Sync interval (minutes)";
            // 
            // txtSyncInterval
            // 
            this.txtSyncInterval.Location = new System.Drawing.Point(164, 99);
            this.txtSyncInterval.Name = "txtSyncInterval";
            this.txtSyncInterval.Size = new System.Drawing.Size(60, 22);
            this.txtSyncInterval.TabIndex = 3;
            this.txtSyncInterval.MaxLength = 4;
            this.txtSyncInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // lblPageSize
            // 
            this.lblPageSize.AutoSize = true;
            this.lblPageSize.Location = new System.Drawing.Point(24, 134);
            this.lblPageSize.Name = "lblPageSize";
            this.lblPageSize.TabIndex = 4;
            this.lblPageSize.Text = "Page size";
            // 
            // txtPageSize
            // 
            this.txtPageSize.Location = new System.Drawing.Point(164, 131);
            this.txtPageSize.Name = "txtPageSize";
            this.txtPageSize.Size = new System.Drawing.Size(60, 22);
            this.txtPageSize.TabIndex = 5;
            this.txtPageSize.MaxLength = 4;
            this.txtPageSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber_KeyPress);
            // 
            // chkAutoSyncNames
            // 
            this.chkAutoSyncNames.AutoSize = true;
            this.chkAutoSyncNames.Location = new System.Drawing.Point(24, 166);
            this.chkAutoSyncNames.Name = "chkAutoSyncNames";
            this.chkAutoSyncNames.TabIndex = 6;
            this.chkAutoSyncNames.Text = "Auto sync names";
            this.chkAutoSyncNames.UseVisualStyleBackColor = true;
            // 
            // chkAutoSyncChecks
            // 
            this.chkAutoSyncChecks.AutoSize = true;
            this.chkAutoSyncChecks.Location = new System.Drawing.Point(24, 190);
            this.chkAutoSyncChecks.Name = "chkAutoSyncChecks";
            this.chkAutoSyncChecks.TabIndex = 7;
            this.chkAutoSyncChecks.Text = "Auto sync checks";
            this.chkAutoSyncChecks.UseVisualStyleBackColor = true;
            // 
            // chkAutoSyncDeposit
            // 
            this.chkAutoSyncDeposit.AutoSize = true;
            this.chkAutoSyncDeposit.Location = new System.Drawing.Point(24, 214);
            this.chkAutoSyncDeposit.Name = "chkAutoSyncDeposit";
            this.chkAutoSyncDeposit.TabIndex = 8;
            this.chkAutoSyncDeposit.Text = "Auto sync deposits";
            this.chkAutoSyncDeposit.UseVisualStyleBackColor = true;
            // 
            // chkCombinePayee
            // 
            this.chkCombinePayee.AutoSize = true;
            this.chkCombinePayee.Location = new System.Drawing.Point(24, 238);
            this.chkCombinePayee.Name = "chkCombinePayee";
            this.chkCombinePayee.TabIndex = 9;
            this.chkCombinePayee.Text = "Combine checks by payee";
            this.chkCombinePayee.UseVisualStyleBackColor = true;
            // 
            // btnLogOut
            // 
            this.btnLogOut.Location = new System.Drawing.Point(24, 276);
            this.btnLogOut.Name = "btnLogOut";
            this.btnLogOut.Size = new System.Drawing.Size(75, 26);
            this.btnLogOut.TabIndex = 10;
            this.btnLogOut.Text = "&Log Out";
            this.btnLogOut.UseVisualStyleBackColor = true;
            this.btnLogOut.Click += new System.EventHandler(this.btnLogOut_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(240, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(321, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 318);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnLogOut);
            this.Controls.Add(this.chkCombinePayee);
            this.Controls.Add(this.chkAutoSyncDeposit);
            this.Controls.Add(this.chkAutoSyncChecks);
            this.Controls.Add(this.chkAutoSyncNames);
            this.Controls.Add(this.txtPageSize);
            this.Controls.Add(this.lblPageSize);
            this.Controls.Add(this.txtSyncInterval);
            this.Controls.Add(this.lblSyncInterval);
            this.Controls.Add(this.txtCompany);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label lblSyncInterval;
        private System.Windows.Forms.TextBox txtSyncInterval;
        private System.Windows.Forms.Label lblPageSize;
        private System.Windows.Forms.TextBox txtPageSize;
        private System.Windows.Forms.CheckBox chkAutoSyncNames;
        private System.Windows.Forms.CheckBox chkAutoSyncChecks;
        private System.Windows.Forms.CheckBox chkAutoSyncDeposit;
        private System.Windows.Forms.CheckBox chkCombinePayee;
        private System.Windows.Forms.Button btnLogOut;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
