/*
 * A name as the web API describes it: ids, whether it is a person, two forms of the full name, its
 * name parts and tax id, a first phone and email, lists of phones and addresses, a default address
 * and its external links. Every property only stores and returns its field.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    /// <summary>
    /// A name of the web API. NameExternalLink starts as an empty list, because the name search
    /// appends the links that come beside the party to it.
    /// </summary>
    public class MdlParty
    {
        string _Id;
        int _ReferenceID;
        /// <summary>
        /// IsPerson defaults to false, so a name whose flag was never set reads as not a person.
        /// </summary>
        bool _IsPerson;
        string _FullName;
        /// <summary>
        /// LastFirstFullName and FullName are both stored as given; nothing here derives either
        /// from the name parts.
        /// </summary>
        string _LastFirstFullName;
        string _Prefix;
        string _FirstName;
        string _MiddleName;
        string _LastName;
        string _TaxId;
        /// <summary>
        /// FirstPhoneFormatNumber and FirstEmailAccount are separate strings, not read from Phones,
        /// so they can disagree with the list.
        /// </summary>
        string _FirstPhoneFormatNumber;
        string _FirstEmailAccount;
        /// <summary>
        /// Phones and Addresses start null, unlike NameExternalLink, so readers must check for null
        /// before walking them.
        /// </summary>
        List<MdlPhone> _Phones;
        /// <summary>
        /// DefaultAddress is its own object and is not kept in step with the Addresses list.
        /// </summary>
        MdlAddress _DefaultAddress;
        List<MdlAddress> _Addresses;
        List<MdlNameExternalLink> _NameExternalLink = new List<MdlNameExternalLink>();
        public string Id { get => _Id; set => _Id = value; }
        public int ReferenceID { get => _ReferenceID; set => _ReferenceID = value; }
        public bool IsPerson { get => _IsPerson; set => _IsPerson = value; }
        public string FullName { get => _FullName; set => _FullName = value; }
        public string LastFirstFullName { get => _LastFirstFullName; set => _LastFirstFullName = value; }
        public string Prefix { get => _Prefix; set => _Prefix = value; }
        public string FirstName { get => _FirstName; set => _FirstName = value; }
        public string MiddleName { get => _MiddleName; set => _MiddleName = value; }
        public string LastName { get => _LastName; set => _LastName = value; }
        public string TaxId { get => _TaxId; set => _TaxId = value; }
        public string FirstPhoneFormatNumber { get => _FirstPhoneFormatNumber; set => _FirstPhoneFormatNumber = value; }
        public string FirstEmailAccount { get => _FirstEmailAccount; set => _FirstEmailAccount = value; }
        public List<MdlPhone> Phones { get => _Phones; set => _Phones = value; }
        public MdlAddress DefaultAddress { get => _DefaultAddress; set => _DefaultAddress = value; }
        public List<MdlAddress> Addresses { get => _Addresses; set => _Addresses = value; }
        public List<MdlNameExternalLink> NameExternalLink { get => _NameExternalLink; set => _NameExternalLink = value; }
    }
}
