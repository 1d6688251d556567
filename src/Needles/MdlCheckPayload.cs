/*
 * A queued check: its Id and company, the credit account code and type at this level, the staff
 * person as an untyped dictionary, and the MdlCheckRequest with the details.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlCheckPayload
    {
        string _Id;
        string _CompanyId;
        /// <summary>
        /// The credit account sits here on the payload while the debit account sits in
        /// CheckRequest; MdlDepositPayload mirrors this with the two sides swapped.
        /// </summary>
        string _CreditAccountCode;
        string _CreditAccountType;
        Dictionary<string, object> _StaffPerson;
        MdlCheckRequest _CheckRequest;
        public string Id { get => _Id; set => _Id = value; }
        public string CompanyId { get => _CompanyId; set => _CompanyId = value; }
        public string CreditAccountCode { get => _CreditAccountCode; set => _CreditAccountCode = value; }
        public string CreditAccountType { get => _CreditAccountType; set => _CreditAccountType = value; }
        public Dictionary<string, object> StaffPerson { get => _StaffPerson; set => _StaffPerson = value; }
        public MdlCheckRequest CheckRequest { get => _CheckRequest; set => _CheckRequest = value; }
    }
}
