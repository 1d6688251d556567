using SelteTia.Needles;

namespace SelteTia
{
    /// <summary>
    /// One row of the name linking search: the name found and the links it has to the connected
    /// company file. Party is the whole name, which the link detail reads.
    /// </summary>
    public class MdlNameLinkView
    {
        int _ReferenceID;
        string _FullName;
        string _Type;
        string _Linked;
        MdlParty _Party;
        public int ReferenceID { get => _ReferenceID; set => _ReferenceID = value; }
        public string FullName { get => _FullName; set => _FullName = value; }
        public string Type { get => _Type; set => _Type = value; }
        public string Linked { get => _Linked; set => _Linked = value; }
        public MdlParty Party { get => _Party; set => _Party = value; }
    }
}
