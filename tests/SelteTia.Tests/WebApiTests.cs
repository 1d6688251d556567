using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelteTia;
using SelteTia.Needles;
using SelteTia.QuickBooks;
using Xunit;

namespace SelteTia.Tests
{
    /// <summary>
    /// The web side of the jobs through the program's own classes, with the web API stand-in
    /// hosted in-process and, where a job posts, a copy of the sample company file.
    /// </summary>
    public class WebApiTests : IDisposable
    {
        /// <summary>
        /// Field initializers run in order. CompanyFile sets Common.Settings first, so
        /// WebApiSession finds it set and keeps the company file's settings.
        /// </summary>
        readonly CompanyFile company = new CompanyFile();
        readonly WebApiSession web = new WebApiSession();

        /// <summary>
        /// Teardown runs in the reverse of setup order. The server stops before the company session
        /// ends.
        /// </summary>
        public void Dispose()
        {
            web.Dispose();
            company.Dispose();
        }

        [Fact]
        public void SignInFillsTheLoginFromTheTokenAndRefusesAWrongPassword()
        {
            MdlLogin login = NeedleRestAPI.APISignIn("demo", "demo123", "1");
            Assert.True(login.IsAuthenticated);
            Assert.Equal("101", login.UserId);
            Assert.Equal("DEMO", login.UserName);
            Assert.Equal("1", login.FirmId);
            Assert.Equal("127.0.0.1", login.IPAddress);
            Assert.Equal(WebApiSession.Port, login.Port);

            // A refused sign-in still returns a login object, not null, and it carries the
            // server's message. GetLogin behaves differently, as
            // GetLoginAndEnableIntegrationAreAnswered shows.
            MdlLogin refused = NeedleRestAPI.APISignIn("demo", "wrong", "1");
            Assert.False(refused.IsAuthenticated);
            Assert.Equal("User and/or password are incorrect", refused.Message);

            web.Set("Users[0].Secret", "pa\"ss\\word");
            Assert.True(NeedleRestAPI.APISignIn("demo", "pa\"ss\\word", "1").IsAuthenticated);
        }

        [Fact]
        public void QueuesPageThroughTotalPages()
        {
            // With one item per page, totalPages equals the queue length: 4 checks, 2 deposits, 3
            // names. The change cannot leak into other tests, because every test gets a new
            // settings object.
            Common.Settings.PageSize = 1;
            Transactions transactions = new Transactions();
            int totalPages;

            // Each paged call expects the item numbered one above the page asked for: page 3 gives
            // CQ-4, page 1 gives DQ-2, page 2 gives NQ-3.
            Assert.Equal("CQ-4", transactions.GetCheckQueue(3, out totalPages).Single().Id);
            Assert.Equal(4, totalPages);
            Assert.Equal("DQ-2", transactions.GetDepositQueue(1, out totalPages).Single().Id);
            Assert.Equal(2, totalPages);
            Assert.Equal("NQ-3", new Names().GetNameQueue(2, out totalPages).Single().Id);
            Assert.Equal(3, totalPages);

            // The overloads that take a company name and a worker return the whole queue, so their
            // counts match the page totals above.
            Assert.Equal(4, transactions.GetCheckQueue("Sample Law Firm", web.Worker).Count);
            Assert.Equal(2, transactions.GetDepositQueue("Sample Law Firm", web.Worker).Count);
            Assert.Equal(3, new Names().GetNameQueue("Sample Law Firm", web.Worker).Count);
        }

        /// <summary>
        /// Posts queued checks as the main window does and returns their links, in order.
        /// </summary>
        List<MdlValueExternalLink> PostChecks(params string[] queueIds)
        {
            Transactions transactions = new Transactions();
            List<MdlCheckPayload> queue = transactions.GetCheckQueue("Sample Law Firm", web.Worker);
            MdlPostNewValueLink newLinks = new MdlPostNewValueLink() { valueExternalLinks = new List<MdlValueExternalLink>() };
            MdlUpdateCheckDeposit updates = new MdlUpdateCheckDeposit() { ItemsToUpdate = new List<MdlItemsToUpdate>() };
            // Only the given ids are posted, in queue order rather than argument order. The
            // returned links follow that order, and callers index into them.
            foreach (MdlCheckPayload check in queue.Where(c => queueIds.Contains(c.Id)))
            {
                // Each check gets a single expense line built from its request's debit account,
                // amount, party name and case number.
                List<MdlQBExpenseLines> lines = new List<MdlQBExpenseLines>()
                {
                    new MdlQBExpenseLines() { ExpenseAccount = check.CheckRequest.DebitAccount, Amount = check.CheckRequest.Amount, Party = check.CheckRequest.Party.Name, CaseNumber = check.CheckRequest.CaseNumber }
                };
                // Writes the check into the company file and returns the link that ties the new
                // transaction to the web record. Progress goes to the company worker.
                newLinks.valueExternalLinks.Add(new QBChecks().QBAddUpdateCheck(check, lines, "", company.Worker, 0));
                // Each posted check also records its credit and debit accounts, sent with
                // UpdateCheckDeposit below.
                updates.ItemsToUpdate.Add(new MdlItemsToUpdate() { Id = check.CheckRequest.Id, CreditAccount = check.CreditAccountCode, DebitAccount = check.CheckRequest.DebitAccount, CompanyId = "Sample Law Firm" });
            }
            // Order matters: links are saved first, then the queue entries are removed, then the
            // requests are updated. Each step must report success.
            Assert.True(transactions.UpdateValueLink(newLinks));
            Assert.True(transactions.DeleteCheckQueue(queueIds.ToList()));
            Assert.True(transactions.UpdateCheckDeposit(updates, false));
            return newLinks.valueExternalLinks;
        }

        [Fact]
        public void PostedCheckIsLinkedDequeuedAndItsRequestUpdated()
        {
            MdlValueExternalLink link = PostChecks("CQ-1").Single();

            // Single also proves that posting one check created exactly one link.
            JToken valueLink = web.State("ValueLinks").Single();
            Assert.Equal(link.ExternalObjectId, (string)valueLink["ExternalObjectId"]);
            Assert.Equal("VP-701", (string)valueLink["ValuePayment"]);
            Assert.DoesNotContain(web.State("CheckQueue"), q => (string)q["Id"] == "CQ-1");
            // The sample queue holds four checks, so one posted leaves 3.
            Assert.Equal(3, web.State("CheckQueue").Count());
            Assert.Equal("Client Costs", (string)web.State("CheckRequests.CR-501.DebitAccount"));
        }

        /// <summary>
        /// Edits a check straight in the company file. It adds a RefNumber, sets the total and
        /// every expense line to the same amount, and stamps TimeModified with the current time, so
        /// a query for changes since a minute ago picks it up. The XPath lookup needs the TxnID to
        /// exist, or checkRet is null.
        /// </summary>
        void EditCheck(string txnId, string refNumber, string amount)
        {
            XmlDocument file = new XmlDocument();
            file.Load(company.FileName);
            XmlElement checkRet = (XmlElement)file.SelectSingleNode("//CheckRet[TxnID='" + txnId + "']");
            XmlElement number = file.CreateElement("RefNumber");
            number.InnerText = refNumber;
            checkRet.InsertAfter(number, checkRet.SelectSingleNode("PayeeEntityRef"));
            checkRet.SelectSingleNode("Amount").InnerText = amount;
            foreach (XmlNode line in checkRet.SelectNodes("ExpenseLineRet/Amount"))
                line.InnerText = amount;
            // Sortable local time, in the same format as the since values the tests build.
            checkRet.SelectSingleNode("TimeModified").InnerText = DateTime.Now.ToString("s");
            file.Save(company.FileName);
        }

        [Fact]
        public void ChangedVoidedAndDeletedChecksAreSentBack()
        {
            List<MdlValueExternalLink> links = PostChecks("CQ-1", "CQ-2", "CQ-3");
            // Set one minute back, so all three edits below fall after it.
            string since = DateTime.Now.AddMinutes(-1).ToString("s");
            // An amount of 0.00 is expected to come back as a voided payment; 99.00 as a plain
            // amount and number change.
            EditCheck(links[0].ExternalObjectId, "1050", "0.00");
            EditCheck(links[1].ExternalObjectId, "1051", "99.00");
            // Deleted through a TxnDelRq request, so GetDeletedChecks reports it rather than
            // QBCheckQuery.
            company.Send("<TxnDelRq><TxnDelType>Check</TxnDelType><TxnID>" + links[2].ExternalObjectId + "</TxnID></TxnDelRq>");

            Assert.Equal(1, new QBChecks().QBCheckQuery(since));
            new QBChecks().GetDeletedChecks(since);

            // Expected results: the zero-amount check gets " VOID" appended and IsVoided set, the
            // edited check carries its new number and amount, and the deleted check's number
            // becomes DELETED.
            Assert.Equal("1050 VOID", (string)web.State("ValuePayments[?(@.Id=='VP-701')].CheckNumber"));
            Assert.True((bool)web.State("ValuePayments[?(@.Id=='VP-701')].IsVoided"));
            Assert.Equal("1051", (string)web.State("ValuePayments[?(@.Id=='VP-702')].CheckNumber"));
            Assert.Equal(99.0, (double)web.State("ValuePayments[?(@.Id=='VP-702')].Amount"));
            Assert.Equal("DELETED", (string)web.State("ValuePayments[?(@.Id=='VP-703')].CheckNumber"));
            Assert.True((bool)web.State("ValuePayments[?(@.Id=='VP-703')].IsDeleted"));

            // A company id containing an ampersand, stored on the link, must still match when
            // UpdateCheck sends it.
            web.Set("ValueLinks[0].ExtProgramId", "Roe & Smith");
            Assert.True(new Transactions().UpdateCheck(new Dictionary<string, object>() { { "CheckNumber", "1052" } }, links[0].ExternalObjectId, "Roe & Smith"));
            Assert.Equal("1052", (string)web.State("ValuePayments[?(@.Id=='VP-701')].CheckNumber"));
        }

        [Fact]
        public void ChangedLinkedCustomerAndVendorAreSentBackToTheirNames()
        {
            string since = DateTime.Now.AddMinutes(-1).ToString("s");
            // Known list ids in the sample company file. The lookups supply the EditSequence that
            // the mod requests below require.
            MdlQBEntity customer = new QBCustomers().GetCustomerById("80000006-1704186000");
            MdlQBEntity vendor = new QBVendors().GetVendorById("80000007-1704186000");
            company.Send("<CustomerModRq><CustomerMod><ListID>" + customer.ListID + "</ListID><EditSequence>" + customer.EditSequence + "</EditSequence><FirstName>Janet</FirstName><LastName>Roe</LastName><Phone>555-0123</Phone></CustomerMod></CustomerModRq>");
            company.Send("<VendorModRq><VendorMod><ListID>" + vendor.ListID + "</ListID><EditSequence>" + vendor.EditSequence + "</EditSequence><Email>billing@acme.example</Email></VendorMod></VendorModRq>");

            // Each query sends the list entries changed since then back to their linked names on
            // the web.
            new QBCustomers().CustomerQuery(since);
            new QBVendors().VendorQuery(since);

            Assert.Equal("Janet", (string)web.State("Names[?(@.Id=='N-1001')].FirstName"));
            // The changed phone lands in the name's phone entry titled Home.
            Assert.Equal("555-0123", (string)web.State("Names[?(@.Id=='N-1001')].Phones[?(@.Title=='Home')].FormatNumber"));
            Assert.Equal("billing@acme.example", (string)web.State("Names[?(@.Id=='N-2001')].FirstEmailAccount"));

            // Again an ampersand in the company id, this time for UpdateName on the vendor's list
            // id.
            web.Set("NameLinks[1].ExtProgramId", "Roe & Smith");
            Assert.Equal(HttpStatusCode.OK, new Names().UpdateName(new MdlNameUpdate() { Name = new MdlName() { FirstName = "Ann" } }, vendor.ListID, "Roe & Smith").StatusCode);
        }

        [Fact]
        public void NameSearchByCaseAndByNameReturnsPartiesWithTheirLinks()
        {
            // A case search returns the party together with its external links.
            MdlParty byCase = new Names().SearchProviders("1", "case", "1234").Single();
            Assert.Equal("Jane Roe", byCase.FullName);
            Assert.Equal("80000006-1704186000", byCase.NameExternalLink.Single().ExternalObjectId);

            MdlParty byName = new Names().SearchProviders("1", "name", "Acme").Single();
            Assert.Equal("N-2001", byName.Id);
            // The vendor-linked name carries LinkType 2, the same type
            // NameLinkAddedUpdatedAndUnlinked uses for this vendor record.
            Assert.Equal(2, byName.NameExternalLink.Single().LinkType);

            // A slash in the search text must still find the renamed name.
            web.Set("Names[2].FullName", "A/B Court Reporting");
            Assert.Equal("N-2001", new Names().SearchProviders("1", "name", "A/B").Single().Id);
        }

        [Fact]
        public void NameLinkAddedUpdatedAndUnlinked()
        {
            Names names = new Names();
            MdlNameExternalLink link = new MdlNameExternalLink() { LinkType = 2, NameId = "N-1002", ExternalObjectId = "80000007-1704186000", ExtProgramType = 1, ExtProgramId = "Sample Law Firm", SyncOption = 0 };
            Assert.Equal(HttpStatusCode.OK, names.AddNameLink(new MdlPostNewNameLink() { nameExternalLinks = new List<MdlNameExternalLink>() { link } }).StatusCode);

            // The vendor record may already have other links, so the new one is picked out by
            // NameId. The server-assigned Id travels with it into the update and the unlink.
            List<MdlNameExternalLink> found = JsonConvert.DeserializeObject<MdlNameLink>(names.GetNameLink("80000007-1704186000", false).Content).NameExternalLinks;
            MdlNameExternalLink added = found.Single(l => l.NameId == "N-1002");
            added.SyncOption = 1;
            Assert.Equal(HttpStatusCode.OK, names.UpdateNameLink(new MdlPostUpdateNameLink() { ItemsToAddUpdate = new List<MdlNameExternalLink>() { added } }).StatusCode);
            Assert.Equal(1, (int)web.State("NameLinks[?(@.NameId=='N-1002')].SyncOption"));

            Assert.Equal(HttpStatusCode.OK, names.UnlinkName(added.Id).StatusCode);
            // After unlinking, the filter matches nothing and State returns null.
            Assert.Null(web.State("NameLinks[?(@.NameId=='N-1002')]"));
        }

        [Fact]
        public void ChartOfAccountsIsExported()
        {
            // Qualified because SelteTia and SelteTia.Needles both define MdlAccount, and both are
            // imported here.
            MdlExportAccountRq export = new MdlExportAccountRq() { Accounts = new List<Needles.MdlAccount>() };
            // StaffPerson comes from the signed-in user, so the stored value is the sign-in's user
            // id, 101.
            export.Accounts.Add(new Needles.MdlAccount() { CompanyId = "Sample Law Firm", AccountCodes = new QBAccounts().GetAccountList(), StaffPerson = Common.NeedleApiUser.UserId });

            Assert.True(new Accounts().ExportAccounts(export));

            Assert.Equal("Bank", (string)web.State("Accounts['Sample Law Firm'].AccountCodes[?(@.FullName=='Trust Account')].AccountType"));
            Assert.Equal("101", (string)web.State("Accounts['Sample Law Firm'].StaffPerson"));
        }

        [Fact]
        public void GetLoginAndEnableIntegrationAreAnswered()
        {
            MdlLogin login = NeedleRestAPI.GetLogin("demo", "demo123");
            Assert.True(login.IsAuthenticated);
            // Unlike APISignIn, GetLogin returns null for a wrong password.
            Assert.Null(NeedleRestAPI.GetLogin("demo", "wrong"));
            web.Set("Users[0].Secret", "pa\"ss\\word");
            Assert.True(NeedleRestAPI.GetLogin("demo", "pa\"ss\\word").IsAuthenticated);

            // EnableIntegration is called with the access token taken from GetLogin's answer.
            Assert.Equal(HttpStatusCode.OK, NeedleRestAPI.EnableIntegration(login.AccessToken).StatusCode);
        }
    }
}
