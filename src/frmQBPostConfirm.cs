/*
 * Shows the post count and, for deposits only, the total amount; the caller must set the three
 * properties before showing the form, because Load reads them once. The designer's Yes and No
 * buttons close it with DialogResult.Yes or DialogResult.No.
 */
using System;
using System.Windows.Forms;

namespace SelteTia
{
    /// <summary>
    /// Asks before posting the selected records. Yes starts the post, No cancels it.
    /// </summary>
    public partial class frmQBPostConfirm : Form
    {
        private double totalAmount;
        private int transactionCount;
        private bool isCheckDeposit;

        public double TotalAmount { get { return totalAmount; } set { totalAmount = value; } }
        public int TransactionCount { get { return transactionCount; } set { transactionCount = value; } }
        public bool IsCheckDeposit { get { return isCheckDeposit; } set { isCheckDeposit = value; } }

        public frmQBPostConfirm()
        {
            InitializeComponent();
            this.Text = Common.ApplicationName;
        }

        private void frmQBPostConfirm_Load(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "Post " + TransactionCount + " record(s) to QuickBooks?";
                // The amount line is filled in either way but shown only for deposits.
                lblAmount.Visible = IsCheckDeposit;
                // No thousands separator and a forced leading zero, e.g. 1234.5 shows as
                // "$1234.50" and 0.5 as "$0.50".
                lblAmount.Text = "Total Amount : $" + TotalAmount.ToString("###0.00");
            }
            catch (Exception ex)
            {
                Common.ExceptionHandler(ex);
            }
        }
    }
}
