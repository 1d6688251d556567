/*
 * A check row as shown for review: display strings for the check's case, accounts, payee, party,
 * amount and memo, plus selection and posting state that the check payload itself lacks. Every
 * property is a plain get/set over its field, with no checks and no change notice.
 */
using SelteTia.Needles;

namespace SelteTia
{
    public class MdlCheckView
    {
        bool _IsSelected;
        string _Id;
        string _CompanyId;
        string _StaffCode;
        /// <summary>
        /// CaseNumber is a string here while MdlCheckRequest holds an int?, so whatever fills the
        /// row decides how a missing case number is shown.
        /// </summary>
        string _CaseNumber;
        string _ValueCode;
        string _CreditAccount;
        string _Payee;
        string _DebitAccount;
        string _Party;
        double _Amount;
        string _Memo;
        string _PostResponse;
        bool _IsPosted;
        /// <summary>
        /// The string properties above are separate fields, so nothing here keeps them in step with
        /// this payload when either one changes.
        /// </summary>
        MdlCheckPayload _CheckPayload;
        public bool IsSelected { get => _IsSelected; set => _IsSelected = value; }
        public string Id { get => _Id; set => _Id = value; }
        public string CompanyId { get => _CompanyId; set => _CompanyId = value; }
        public string StaffCode { get => _StaffCode; set => _StaffCode = value; }
        public string CaseNumber { get => _CaseNumber; set => _CaseNumber = value; }
        public string ValueCode { get => _ValueCode; set => _ValueCode = value; }
        public string CreditAccount { get => _CreditAccount; set => _CreditAccount = value; }
        public string Payee { get => _Payee; set => _Payee = value; }
        public string DebitAccount { get => _DebitAccount; set => _DebitAccount = value; }
        public string Party { get => _Party; set => _Party = value; }
        public double Amount { get => _Amount; set => _Amount = value; }
        public string Memo { get => _Memo; set => _Memo = value; }
        public string PostResponse { get => _PostResponse; set => _PostResponse = value; }
        public bool IsPosted { get => _IsPosted; set => _IsPosted = value; }
        public MdlCheckPayload CheckPayload { get => _CheckPayload; set => _CheckPayload = value; }
    }
}
