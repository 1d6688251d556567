/*
 * One page of queued deposit payloads with TotalPages beside it; Payload stays null until it is
 * set.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlDepositQueueRs
    {
        int _TotalPages;
        List<MdlDepositPayload> _Payload;
        public int TotalPages { get => _TotalPages; set => _TotalPages = value; }
        public List<MdlDepositPayload> Payload { get => _Payload; set => _Payload = value; }
    }
}
