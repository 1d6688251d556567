/*
 * A deposit row as shown for review. It holds display strings for the deposit's case, accounts,
 * payor, party, check number, amount and memo, plus the selection and posting state that the
 * deposit payload lacks. Properties only store and return their fields.
 */
using SelteTia.Needles;

namespace SelteTia
{
    public class MdlDepositView
    {
        bool _IsSelected;
        string _Id;
        string _CompanyId;
        string _StaffCode;
        string _CaseNumber;
        string _ValueCode;
        string _DebitAccount;
        string _Payor;
        string _Party;
        string _CreditAccount;
        /// <summary>
        /// CheckNo matches the request's CheckNumber under a shorter name; both are strings, so
        /// leading zeros and letters survive as given.
        /// </summary>
        string _CheckNo;
        double _Amount;
        string _Memo;
        string _PostResponse;
        /// <summary>
        /// IsPosted starts false and PostResponse null, and each is set on its own, so one can
        /// change without the other.
        /// </summary>
        bool _IsPosted;
        /// <summary>
        /// Nothing here keeps the display fields above in step with this payload.
        /// </summary>
        MdlDepositPayload _DepositPayload;
        public bool IsSelected { get => _IsSelected; set => _IsSelected = value; }
        public string Id { get => _Id; set => _Id = value; }
        public string CompanyId { get => _CompanyId; set => _CompanyId = value; }
        public string StaffCode { get => _StaffCode; set => _StaffCode = value; }
        public string CaseNumber { get => _CaseNumber; set => _CaseNumber = value; }
        public string ValueCode { get => _ValueCode; set => _ValueCode = value; }
        public string DebitAccount { get => _DebitAccount; set => _DebitAccount = value; }
        public string Payor { get => _Payor; set => _Payor = value; }
        public string Party { get => _Party; set => _Party = value; }
        public string CreditAccount { get => _CreditAccount; set => _CreditAccount = value; }
        public string CheckNo { get => _CheckNo; set => _CheckNo = value; }
        public double Amount { get => _Amount; set => _Amount = value; }
        public string Memo { get => _Memo; set => _Memo = value; }
        public string PostResponse { get => _PostResponse; set => _PostResponse = value; }
        public bool IsPosted { get => _IsPosted; set => _IsPosted = value; }
        public MdlDepositPayload DepositPayload { get => _DepositPayload; set => _DepositPayload = value; }
    }
}
