/*
 * Data holder that pairs a value code with a credit account string and a debit account string;
 * each property only reads or writes its backing field.
 */
namespace SelteTia
{
    public class MdlAccount
    {
        string _valueCode;
        string _creditAccount;
        string _debitAccount;

        public string ValueCode {
            get { return _valueCode; }
            set {  _valueCode= value; }
        }

        public string CreditAccount
        {
            get { return _creditAccount; }
            set { _creditAccount = value; }
        }

        public string DebitAccount
        {
            get { return _debitAccount; }
            set { _debitAccount = value; }
        }
    }
}
