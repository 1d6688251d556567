/*
 * The link record with the same sync fields as MdlNameExternalLink, but with no Id of its own, and
 * with ValuePayment in place of NameId.
 */
namespace SelteTia.Needles
{
    /// <summary>
    /// Links a value payment to the check or deposit posted for it.
    /// </summary>
    public class MdlValueExternalLink
    {
        int _LinkType;
        string _EditSequenceKey;
        /// <summary>
        /// ValuePayment is a plain string id, while the requests hold ValuePayment as an untyped
        /// dictionary.
        /// </summary>
        string _ValuePayment;
        string _ExternalObjectId;
        int _ExtProgramType;
        string _ExtProgramId;
        /// <summary>
        /// SyncStatus and the other int fields have no enum here; any int is stored as given.
        /// </summary>
        int _SyncStatus;
        public int LinkType { get => _LinkType; set => _LinkType = value; }
        public string EditSequenceKey { get => _EditSequenceKey; set => _EditSequenceKey = value; }
        public string ValuePayment { get => _ValuePayment; set => _ValuePayment = value; }
        public string ExternalObjectId { get => _ExternalObjectId; set => _ExternalObjectId = value; }
        public int ExtProgramType { get => _ExtProgramType; set => _ExtProgramType = value; }
        public string ExtProgramId { get => _ExtProgramId; set => _ExtProgramId = value; }
        public int SyncStatus { get => _SyncStatus; set => _SyncStatus = value; }
    }
}
