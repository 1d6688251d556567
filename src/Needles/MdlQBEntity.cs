/*
 * Each kind of record has the same shape, with its ids, edit sequence, names, active flag and
 * person name parts. Every property is a plain get/set.
 */
namespace SelteTia.Needles
{
    /// <summary>
    /// A record of the accounting file: a customer, vendor, account, check or deposit.
    /// </summary>
    public class MdlQBEntity
    {
        /// <summary>
        /// EntityType is a free string; nothing here ties which other fields are filled to its
        /// value, so readers check each field.
        /// </summary>
        string _EntityType;
        string _ListID;
        /// <summary>
        /// EditSequence is kept as the string it was read as.
        /// </summary>
        string _EditSequence;
        string _Name;
        string _FullName;
        /// <summary>
        /// IsActive defaults to false, so a record whose flag was never set reads as inactive.
        /// </summary>
        bool _IsActive;
        string _CompanyName;
        string _FirstName;
        string _MiddleName;
        string _LastName;
        public string EntityType { get => _EntityType; set => _EntityType = value; }
        public string ListID { get => _ListID; set => _ListID = value; }
        public string EditSequence { get => _EditSequence; set => _EditSequence = value; }
        public string Name { get => _Name; set => _Name = value; }
        public string FullName { get => _FullName; set => _FullName = value; }
        public bool IsActive { get => _IsActive; set => _IsActive = value; }
        public string CompanyName { get => _CompanyName; set => _CompanyName = value; }
        public string FirstName { get => _FirstName; set => _FirstName = value; }
        public string MiddleName { get => _MiddleName; set => _MiddleName = value; }
        public string LastName { get => _LastName; set => _LastName = value; }
    }
}
