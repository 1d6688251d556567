/*
 * One page of queued name payloads with TotalPages beside it; Payload stays null until it is set.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlNameQueueRs
    {
        int _TotalPages;
        List<MdlNameQueuePayload> _Payload;
        public int TotalPages { get => _TotalPages; set => _TotalPages = value; }
        public List<MdlNameQueuePayload> Payload { get => _Payload; set => _Payload = value; }
    }
}
