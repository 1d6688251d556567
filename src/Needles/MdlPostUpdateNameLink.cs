/*
 * Wraps one settable list of name external links, with no validation on assignment.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlPostUpdateNameLink
    {
         /// <summary>
         /// Null until assigned, so readers must handle a missing list.
         /// </summary>
         private List<MdlNameExternalLink> _ItemsToAddUpdate;

        public List<MdlNameExternalLink> ItemsToAddUpdate { get => _ItemsToAddUpdate; set => _ItemsToAddUpdate = value; }
    }
}
