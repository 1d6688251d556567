/*
 * Groups one basic case record with a list of party-name entries, each of which pairs a party with
 * its links.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlSearchByCasePayload
    {
        MdlCaseBasic _CaseBasic;
        List<MdlPartyName> _PartyNames;

        public MdlCaseBasic CaseBasic { get => _CaseBasic; set => _CaseBasic = value; }
        public List<MdlPartyName> PartyNames { get => _PartyNames; set => _PartyNames = value; }
    }
}
