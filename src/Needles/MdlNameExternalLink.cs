/*
 * A record joining a web API name, through NameId, to an object of the company file, through
 * ExternalObjectId. The sync fields are held as raw ints and the edit key as a string.
 */
namespace SelteTia.Needles
{
    /// <summary>
    /// Links a web API name to a customer (LinkType 1) or vendor (LinkType 2) of a company file.
    /// </summary>
    public class MdlNameExternalLink
    {
        string _Id;
        /// <summary>
        /// The setter stores any int; values other than the two above are not rejected here.
        /// </summary>
        int _LinkType;
        string _EditSequenceKey;
        /// <summary>
        /// SyncOption, ExtProgramType and SyncStatus have no enum here, so what their numbers mean
        /// is set by the code that writes them.
        /// </summary>
        int _SyncOption;
        string _NameId;
        string _ExternalObjectId;
        int _ExtProgramType;
        string _ExtProgramId;
        int _SyncStatus;
        public string Id { get => _Id; set => _Id = value; }
        public int LinkType { get => _LinkType; set => _LinkType = value; }
        public string EditSequenceKey { get => _EditSequenceKey; set => _EditSequenceKey = value; }
        public int SyncOption { get => _SyncOption; set => _SyncOption = value; }
        public string NameId { get => _NameId; set => _NameId = value; }
        public string ExternalObjectId { get => _ExternalObjectId; set => _ExternalObjectId = value; }
        public int ExtProgramType { get => _ExtProgramType; set => _ExtProgramType = value; }
        public string ExtProgramId { get => _ExtProgramId; set => _ExtProgramId = value; }
        public int SyncStatus { get => _SyncStatus; set => _SyncStatus = value; }
    }
}
