/*
 * One queued name: the case it belongs to, the name with its own list of links, and a single
 * external link held apart from that list.
 */
namespace SelteTia.Needles
{
    public class MdlNameQueuePayload
    {
        string _Id;
        MdlCaseBasic _CaseBasic;
        MdlParty _NameBasicWithProvider;
        /// <summary>
        /// This single link is not added to NameBasicWithProvider.NameExternalLink by anything
        /// here.
        /// </summary>
        MdlNameExternalLink _NameExternalLink;
        public string Id { get => _Id; set => _Id = value; }
        public MdlCaseBasic CaseBasic { get => _CaseBasic; set => _CaseBasic = value; }
        public MdlParty NameBasicWithProvider { get => _NameBasicWithProvider; set => _NameBasicWithProvider = value; }
        public MdlNameExternalLink NameExternalLink { get => _NameExternalLink; set => _NameExternalLink = value; }
    }
}
