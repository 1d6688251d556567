/*
 * A queued deposit: its Id and company, the debit account code and type at this level, the staff
 * person as an untyped dictionary, and the MdlDepositRequest with the details.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlDepositPayload
    {
        string _Id;
        string _CompanyId;
        /// <summary>
        /// The debit account is on the payload while the credit account is in DepositRequest, which
        /// is the reverse of the check payload.
        /// </summary>
        string _DebitAccountCode;
        string _DebitAccountType;
        Dictionary<string, object> _StaffPerson;
        MdlDepositRequest _DepositRequest;
        public string Id { get => _Id; set => _Id = value; }
        public string CompanyId { get => _CompanyId; set => _CompanyId = value; }
        public string DebitAccountCode { get => _DebitAccountCode; set => _DebitAccountCode = value; }
        public string DebitAccountType { get => _DebitAccountType; set => _DebitAccountType = value; }
        public Dictionary<string, object> StaffPerson { get => _StaffPerson; set => _StaffPerson = value; }
        public MdlDepositRequest DepositRequest { get => _DepositRequest; set => _DepositRequest = value; }
    }
}
