using System.Collections.Generic;

namespace SelteTia.Needles
{
    /// <summary>
    /// The chart of accounts of one company file, exported by one user.
    /// </summary>
    public class MdlAccount
    {
        string _CompanyId;
        string _StaffPerson;
        List<MdlAccountCode> _AccountCodes;
        public string CompanyId { get => _CompanyId; set => _CompanyId = value; }
        public string StaffPerson { get => _StaffPerson; set => _StaffPerson = value; }
        public List<MdlAccountCode> AccountCodes { get => _AccountCodes; set => _AccountCodes = value; }
    }
}
