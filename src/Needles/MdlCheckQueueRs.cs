/*
 * One page of queued check payloads with TotalPages beside it; Payload stays null until it is set.
 */
using System.Collections.Generic;

namespace SelteTia.Needles
{
    public class MdlCheckQueueRs
    {
        int _TotalPages;
        List<MdlCheckPayload> _Payload;
        public int TotalPages { get => _TotalPages; set => _TotalPages = value; }
        public List<MdlCheckPayload> Payload { get => _Payload; set => _Payload = value; }
    }
}
