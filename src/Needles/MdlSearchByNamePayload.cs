/*
 * Groups one party record with its list of name external links, the same shape as the party-name
 * entry under different property names.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlSearchByNamePayload
    {
        MdlParty _NameBasicWithProvider;
        List<MdlNameExternalLink> _NameExternalLinks;

        public MdlParty NameBasicWithProvider { get => _NameBasicWithProvider; set => _NameBasicWithProvider = value; }
        public List<MdlNameExternalLink> NameExternalLinks { get => _NameExternalLinks; set => _NameExternalLinks = value; }
    }
}
