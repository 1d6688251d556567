/*
 * One check or deposit picked out by Id, carrying a credit account, a debit account and CompanyId;
 * MdlUpdateCheckDeposit holds a list of these.
 */
namespace SelteTia.Needles
{
    public class MdlItemsToUpdate
    {
        string _Id;
        string _CreditAccount;
        string _DebitAccount;
        string _CompanyId;
        public string Id { get => _Id; set => _Id = value; }
        public string CreditAccount { get => _CreditAccount; set => _CreditAccount = value; }
        public string DebitAccount { get => _DebitAccount; set => _DebitAccount = value; }
        public string CompanyId { get => _CompanyId; set => _CompanyId = value; }
    }
}
