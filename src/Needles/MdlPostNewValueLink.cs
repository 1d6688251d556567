/*
 * Wraps a list of value links; the property name starts lowercase, unlike the rest of these
 * classes.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlPostNewValueLink
    {
        List<MdlValueExternalLink> _valueExternalLinks;
        public List<MdlValueExternalLink> valueExternalLinks { get => _valueExternalLinks; set => _valueExternalLinks = value; }
    }
}
