/*
 * One page of search-by-case payloads with TotalPages beside it; Payload stays null until it is
 * set.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlSearchByCaseRs
    {
        int _TotalPages;
        List<MdlSearchByCasePayload> _Payload;
        public int TotalPages { get => _TotalPages; set => _TotalPages = value; }
        public List<MdlSearchByCasePayload> Payload { get => _Payload; set => _Payload = value; }
    }
}
