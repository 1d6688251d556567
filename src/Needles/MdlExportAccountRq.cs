/*
 * The request body that Accounts.ExportAccounts serializes to JSON, holding a list of MdlAccount
 * charts.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlExportAccountRq
    {
        List<MdlAccount> _Accounts;
        public List<MdlAccount> Accounts { get => _Accounts; set => _Accounts = value; }
    }
}
