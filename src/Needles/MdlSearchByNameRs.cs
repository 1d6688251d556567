/*
 * One page of search-by-name payloads with TotalPages beside it; Payload stays null until it is
 * set.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlSearchByNameRs
    {
        int _TotalPages;
        List<MdlSearchByNamePayload> _Payload;
        public int TotalPages { get => _TotalPages; set => _TotalPages = value; }
        public List<MdlSearchByNamePayload> Payload { get => _Payload; set => _Payload = value; }
    }
}
