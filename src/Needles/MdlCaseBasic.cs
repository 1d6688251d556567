/*
 * The minimal identity of a case: a string Id and a nullable CaseNumber, which stays null, not 0,
 * when no number is given.
 */
namespace SelteTia.Needles
{
    public class MdlCaseBasic
    {
        string _Id;
        int? _CaseNumber;
        string _CaseName;
        public string Id { get => _Id; set => _Id = value; }
        public int? CaseNumber { get => _CaseNumber; set => _CaseNumber = value; }
        public string CaseName { get => _CaseName; set => _CaseName = value; }
    }
}
