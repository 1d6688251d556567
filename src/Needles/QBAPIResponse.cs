namespace SelteTia.Needles
{
    /// <summary>
    /// The outcome of one add or lookup in the accounting file: status code 0 with the record's
    /// ListID and name, or the host's status code and message.
    /// </summary>
    public class QBAPIResponse
    {
        int _StatusCode;
        string _StatusMessage;
        string _QBRecordID;
        string _Name;
        public int StatusCode { get => _StatusCode; set => _StatusCode = value; }
        public string StatusMessage { get => _StatusMessage; set => _StatusMessage = value; }
        public string QBRecordID { get => _QBRecordID; set => _QBRecordID = value; }
        public string Name { get => _Name; set => _Name = value; }
    }
}
