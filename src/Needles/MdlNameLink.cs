/*
 * Wraps a list of external links, exposed directly: it is null until set, and callers can change
 * it in place.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlNameLink
    {
        private List<MdlNameExternalLink> _nameExternalLinks;
        
        public List<MdlNameExternalLink> NameExternalLinks
        {
            get { return _nameExternalLinks; }
            set { _nameExternalLinks = value; }
        }
    }
}
