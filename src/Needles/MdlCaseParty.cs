namespace SelteTia.Needles
{
    /// <summary>
    /// The case party of a check or deposit request.
    /// </summary>
    public class MdlCaseParty
    {
        MdlTransactionNames _Name;
        public MdlTransactionNames Name { get => _Name; set => _Name = value; }
    }
}
