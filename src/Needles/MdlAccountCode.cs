/*
 * One account of the chart. QBAccounts.GetAccountList fills each one from an AccountRet's ListID,
 * FullName and AccountType text.
 */
namespace SelteTia.Needles
{
    public class MdlAccountCode
    {
        string _ListId;
        string _FullName;
        string _AccountType;
        public string ListId { get => _ListId; set => _ListId = value; }
        public string FullName { get => _FullName; set => _FullName = value; }
        public string AccountType { get => _AccountType; set => _AccountType = value; }
    }
}
