/*
 * The body for updating checks or deposits; ItemsToUpdate stays null until it is set.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlUpdateCheckDeposit
    {
        List<MdlItemsToUpdate> _ItemsToUpdate;
        public List<MdlItemsToUpdate> ItemsToUpdate { get => _ItemsToUpdate; set => _ItemsToUpdate = value; }
    }
}
