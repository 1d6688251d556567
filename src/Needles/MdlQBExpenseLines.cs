/*
 * One expense line: the expense account, amount, memo, customer name and case number, with the
 * party as a full MdlTransactionNames. Customer is a plain string held apart from Party, and
 * CaseNumber stays null when it is absent.
 */
namespace SelteTia.Needles
{
    public class MdlQBExpenseLines
    {
        string _ExpenseAccount;
        double _Amount;
        string _Memo;
        string _Customer;
        MdlTransactionNames _Party;
        int? _CaseNumber;
        public string ExpenseAccount { get => _ExpenseAccount; set => _ExpenseAccount = value; }
        public double Amount { get => _Amount; set => _Amount = value; }
        public string Memo { get => _Memo; set => _Memo = value; }
        public string Customer { get => _Customer; set => _Customer = value; }
        public MdlTransactionNames Party { get => _Party; set => _Party = value; }
        public int? CaseNumber { get => _CaseNumber; set => _CaseNumber = value; }
    }
}
