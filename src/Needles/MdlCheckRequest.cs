/*
 * The details of one check request: the case number, the payee and party, the accounting file full
 * names chosen for them, the debit account and type, the amount, and the value records as untyped
 * dictionaries.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlCheckRequest
    {
        string _Id;
        int? _CaseNumber;
        MdlTransactionNames _Payee;
        /// <summary>
        /// Party wraps a MdlTransactionNames in MdlCaseParty, so the party's name is read at
        /// Party.Name, while Payee is the name itself.
        /// </summary>
        MdlCaseParty _Party;
        /// <summary>
        /// These full-name strings are separate fields, and nothing here derives them from Payee or
        /// Party.
        /// </summary>
        string _QBPayeeFullName;
        string _QBPartyFullName;
        string _DebitAccount;
        string _DebitAccountType;
        double _Amount;
        /// <summary>
        /// The three value dictionaries have no fixed keys here; readers must check that a key is
        /// present and cast its object value.
        /// </summary>
        Dictionary<string, object> _ValueCode;
        Dictionary<string, object> _ValueItem;
        Dictionary<string, object> _ValuePayment;
        public string Id { get => _Id; set => _Id = value; }
        public int? CaseNumber { get => _CaseNumber; set => _CaseNumber = value; }
        public MdlTransactionNames Payee { get => _Payee; set => _Payee = value; }
        public MdlCaseParty Party { get => _Party; set => _Party = value; }
        public string QBPayeeFullName { get => _QBPayeeFullName; set => _QBPayeeFullName = value; }
        public string QBPartyFullName { get => _QBPartyFullName; set => _QBPartyFullName = value; }
        public string DebitAccount { get => _DebitAccount; set => _DebitAccount = value; }
        public string DebitAccountType { get => _DebitAccountType; set => _DebitAccountType = value; }
        public double Amount { get => _Amount; set => _Amount = value; }
        public Dictionary<string, object> ValueCode { get => _ValueCode; set => _ValueCode = value; }
        public Dictionary<string, object> ValueItem { get => _ValueItem; set => _ValueItem = value; }
        public Dictionary<string, object> ValuePayment { get => _ValuePayment; set => _ValuePayment = value; }
    }
}
