/*
 * Names carry an Id, a person flag, a full name and name parts, and nothing here derives FullName
 * from the parts.
 */
namespace SelteTia.Needles
{
    /// <summary>
    /// The payee, payor or party of a check or deposit request.
    /// </summary>
    public class MdlTransactionNames
    {
        string _Id;
        /// <summary>
        /// IsPerson defaults to false when it is not given.
        /// </summary>
        bool _IsPerson;
        string _FullName;
        string _FirstName;
        string _MiddleName;
        string _LastName;
        public string Id { get => _Id; set => _Id = value; }
        public bool IsPerson { get => _IsPerson; set => _IsPerson = value; }
        public string FullName { get => _FullName; set => _FullName = value; }
        public string FirstName { get => _FirstName; set => _FirstName = value; }
        public string MiddleName { get => _MiddleName; set => _MiddleName = value; }
        public string LastName { get => _LastName; set => _LastName = value; }
    }
}
