/*
 * Pairs one party record with its list of name external links; both start null, and the setters
 * accept any value without checks.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlPartyName
    {
        MdlParty _PartyName;
        List<MdlNameExternalLink> _NameExternalLink;
        public MdlParty PartyName { get => _PartyName; set => _PartyName = value; }
        public List<MdlNameExternalLink> NameExternalLink { get => _NameExternalLink; set => _NameExternalLink = value; }
    }
}
