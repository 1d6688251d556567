/*
 * The details of one deposit request: the case number, the payor and party, the credit account and
 * type, the amount, the check number, the memo, and the value code and payment as untyped
 * dictionaries.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlDepositRequest
    {
        string _Id;
        int? _CaseNumber;
        MdlTransactionNames _Payor;
        /// <summary>
        /// The party's name is read through Party.Name, while Payor is a MdlTransactionNames
        /// directly.
        /// </summary>
        MdlCaseParty _Party;
        string _CreditAccount;
        string _CreditAccountType;
        double _Amount;
        string _CheckNumber;
        string _Memo;
        /// <summary>
        /// There is no ValueItem here, unlike the check request; the two dictionaries have no fixed
        /// keys, so readers check and cast each value.
        /// </summary>
        Dictionary<string, object> _ValueCode;
        Dictionary<string, object> _ValuePayment;
        public string Id { get => _Id; set => _Id = value; }
        public int? CaseNumber { get => _CaseNumber; set => _CaseNumber = value; }
        public MdlTransactionNames Payor { get => _Payor; set => _Payor = value; }
        public MdlCaseParty Party { get => _Party; set => _Party = value; }
        public string CreditAccount { get => _CreditAccount; set => _CreditAccount = value; }
        public string CreditAccountType { get => _CreditAccountType; set => _CreditAccountType = value; }
        public double Amount { get => _Amount; set => _Amount = value; }
        public string CheckNumber { get => _CheckNumber; set => _CheckNumber = value; }
        public string Memo { get => _Memo; set => _Memo = value; }
        public Dictionary<string, object> ValueCode { get => _ValueCode; set => _ValueCode = value; }
        public Dictionary<string, object> ValuePayment { get => _ValuePayment; set => _ValuePayment = value; }
    }
}
