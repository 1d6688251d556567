using System.Collections.Generic;

namespace SelteTia.Needles
{
    /// <summary>
    /// The fields of a customer or vendor changed in the accounting file, sent back to its linked name.
    /// </summary>
    public class MdlName
    {
        string _FirstName;
        string _MiddleName;
        string _LastName;
        string _CompanyName;
        string _Email;
        List<MdlPhone> _Phones;
        MdlAddress _Address;
        public string FirstName { get => _FirstName; set => _FirstName = value; }
        public string MiddleName { get => _MiddleName; set => _MiddleName = value; }
        public string LastName { get => _LastName; set => _LastName = value; }
        public string CompanyName { get => _CompanyName; set => _CompanyName = value; }
        public string Email { get => _Email; set => _Email = value; }
        public List<MdlPhone> Phones { get => _Phones; set => _Phones = value; }
        public MdlAddress Address { get => _Address; set => _Address = value; }
    }
}
