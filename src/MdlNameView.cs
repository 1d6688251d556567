/*
 * A name row as shown for review: the case number, company and type, the person's name parts, one
 * phone, one email, a flat address, the accounting file ListID and posting state. These sit beside
 * the queued payload the row stands for. Every property is a plain get/set with no checks.
 */
using SelteTia.Needles;

namespace SelteTia
{
    public class MdlNameView
    {
        bool _IsSelected;
        string _Id;
        string _CompanyName;
        string _Type;
        string _CaseNumber;
        /// <summary>
        /// FullName is stored apart from Prefix, FirstName, MiddleName and LastName, and nothing
        /// here builds one from the others.
        /// </summary>
        string _FullName;
        string _Prefix;
        string _FirstName;
        string _MiddleName;
        string _LastName;
        /// <summary>
        /// Only one phone and one email fit here, though MdlParty holds a list of phones, so
        /// whatever fills the row chooses which one is shown.
        /// </summary>
        string _Phone;
        string _Email;
        string _Address;
        string _City;
        string _State;
        string _ZipCode;
        string _QBListID;
        string _PostResponse;
        /// <summary>
        /// IsPosted starts false and PostResponse null; each is set on its own.
        /// </summary>
        bool _IsPosted;
        /// <summary>
        /// The flat fields above are separate copies, and nothing here updates them when this
        /// payload changes.
        /// </summary>
        MdlNameQueuePayload _NamePayload;
        public bool IsSelected { get => _IsSelected; set => _IsSelected = value; }
        public string Id { get => _Id; set => _Id = value; }
        public string CompanyName { get => _CompanyName; set => _CompanyName = value; }
        public string Type { get => _Type; set => _Type = value; }
        public string CaseNumber { get => _CaseNumber; set => _CaseNumber = value; }
        public string FullName { get => _FullName; set => _FullName = value; }
        public string Prefix { get => _Prefix; set => _Prefix = value; }
        public string FirstName { get => _FirstName; set => _FirstName = value; }
        public string MiddleName { get => _MiddleName; set => _MiddleName = value; }
        public string LastName { get => _LastName; set => _LastName = value; }
        public string Phone { get => _Phone; set => _Phone = value; }
        public string Email { get => _Email; set => _Email = value; }
        public string Address { get => _Address; set => _Address = value; }
        public string City { get => _City; set => _City = value; }
        public string State { get => _State; set => _State = value; }
        public string ZipCode { get => _ZipCode; set => _ZipCode = value; }
        public string QBListID { get => _QBListID; set => _QBListID = value; }
        public string PostResponse { get => _PostResponse; set => _PostResponse = value; }
        public bool IsPosted { get => _IsPosted; set => _IsPosted = value; }
        public MdlNameQueuePayload NamePayload { get => _NamePayload; set => _NamePayload = value; }
    }
}
