/*
 * Wraps one settable list of name external links; the list stays null until a caller assigns it.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlPostNewNameLink
    {
        private List<MdlNameExternalLink> _nameExternalLinks;

        public List<MdlNameExternalLink> nameExternalLinks { get => _nameExternalLinks; set => _nameExternalLinks = value; }
    }
}
