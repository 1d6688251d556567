/*
 * Tests that post checks, deposits and customer or vendor names through QBChecks, QBDeposits,
 * QBCustomers and QBVendors, then read the stored records back with raw qbXML queries sent through
 * the company's Send method. Each AccountingTests instance holds one CompanyFile, and the posting
 * calls take its Worker. Static helpers build payloads and expense lines, and several tests change
 * a payload and post it again under the returned id to check that the record is modified in place.
 * ConnectionTests covers restarting a session after a failed end, and the error raised when no
 * company file is available.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using SelteTia;
using SelteTia.Needles;
using SelteTia.QuickBooks;
using Xunit;

namespace SelteTia.Tests
{
    /// <summary>
    /// Checks, deposits and names posted to a copy of the sample company file through the
    /// program's own classes.
    /// </summary>
    public class AccountingTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test, so each test posts into its
        /// own CompanyFile.
        /// </summary>
        readonly CompanyFile company = new CompanyFile();

        /// <summary>
        /// xUnit calls this after each test because the class implements IDisposable, which
        /// releases that test's CompanyFile.
        /// </summary>
        public void Dispose()
        {
            company.Dispose();
        }

        /// <summary>
        /// FullName is first and last joined by a space, for example "Jane Roe". The case customers
        /// expected below are this name, a colon and the case number.
        /// </summary>
        static MdlTransactionNames Person(string first, string last)
        {
            return new MdlTransactionNames() { IsPerson = true, FirstName = first, LastName = last, FullName = first + " " + last };
        }

        /// <summary>
        /// Builds a check from the given bank account to the given expense account, paid to a
        /// company payee whose FullName equals its LastName, for party Jane Roe on case 1234. The
        /// "Id" in ValuePayment, "vp1", is expected back as the link's ValuePayment.
        /// </summary>
        static MdlCheckPayload Check(string bank, string expense, double amount)
        {
            return new MdlCheckPayload()
            {
                Id = "q1",
                CreditAccountCode = bank,
                CheckRequest = new MdlCheckRequest()
                {
                    Id = "r1",
                    CaseNumber = 1234,
                    Payee = new MdlTransactionNames() { FullName = "Acme Court Reporting", LastName = "Acme Court Reporting" },
                    Party = new MdlCaseParty() { Name = Person("Jane", "Roe") },
                    DebitAccount = expense,
                    Amount = amount,
                    ValueItem = new Dictionary<string, object>() { { "Memo", "Filing fee" } },
                    ValuePayment = new Dictionary<string, object>() { { "Id", "vp1" } }
                }
            };
        }

        /// <summary>
        /// Copies account, amount, party and case number from the check's request, so calling it
        /// again after the request changes gives a line that follows the change.
        /// </summary>
        static List<MdlQBExpenseLines> Lines(MdlCheckPayload check)
        {
            return new List<MdlQBExpenseLines>()
            {
                new MdlQBExpenseLines() { ExpenseAccount = check.CheckRequest.DebitAccount, Amount = check.CheckRequest.Amount, Memo = "Filing fee", Party = check.CheckRequest.Party.Name, CaseNumber = check.CheckRequest.CaseNumber }
            };
        }

        /// <summary>
        /// Returns the CheckRet child of the response element that Send gives for a CheckQueryRq on
        /// one transaction id.
        /// </summary>
        XmlNode CheckRet(string txnId)
        {
            return company.Send("<CheckQueryRq><TxnID>" + txnId + "</TxnID></CheckQueryRq>").SelectSingleNode("CheckRet");
        }

        [Fact]
        public void CheckPostCreatesPayeeVendorCaseCustomerAndCheck()
        {
            // The amount 125.5 is expected back written with two decimals, as "125.50".
            MdlCheckPayload check = Check("Operating", "Client Costs", 125.5);
            // An empty existing id makes this an add rather than a modify.
            MdlValueExternalLink link = new QBChecks().QBAddUpdateCheck(check, Lines(check), "", company.Worker, 0);

            Assert.NotNull(link);
            Assert.Equal((int)Common.EntityLinkType.CHECK, link.LinkType);
            Assert.Equal("vp1", link.ValuePayment);
            Assert.Equal("Sample Law Firm", link.ExtProgramId);
            XmlNode checkRet = CheckRet(link.ExternalObjectId);
            Assert.Equal("125.50", checkRet.SelectSingleNode("Amount").InnerText);
            Assert.Equal("Acme Court Reporting", checkRet.SelectSingleNode("PayeeEntityRef/FullName").InnerText);
            // Expected customer on the expense line: "Jane Roe" + ":" + 1234.
            Assert.Equal("Jane Roe:1234", checkRet.SelectSingleNode("ExpenseLineRet/CustomerRef/FullName").InnerText);
            // With one line, the memo is expected to join the case number, party full name and
            // line memo with " / ".
            Assert.Equal("1234 / Jane Roe / Filing fee", checkRet.SelectSingleNode("Memo").InnerText);

            // A second check for the same payee and case finds both names instead of adding them.
            Assert.NotNull(new QBChecks().QBAddUpdateCheck(check, Lines(check), "", company.Worker, 0));
            // Only one vendor and one customer exist after two posts, so the second post reused
            // the names it found.
            Assert.Single(new QBVendors().GetVendorList("Acme Court Reporting"));
            Assert.Single(new QBCustomers().GetCustomerList("Jane Roe:1234"));

            // A company party's case customer is filed and found again under its last name.
            check.CheckRequest.Party.Name = new MdlTransactionNames() { FullName = "Northside Medical Group LLC", LastName = "Northside Medical Group" };
            // The first post creates the case customer. The second must find it again, and the
            // expected name uses LastName "Northside Medical Group", not the FullName ending in
            // "LLC".
            new QBChecks().QBAddUpdateCheck(check, Lines(check), "", company.Worker, 0);
            link = new QBChecks().QBAddUpdateCheck(check, Lines(check), "", company.Worker, 0);
            Assert.Equal("Northside Medical Group:1234", CheckRet(link.ExternalObjectId).SelectSingleNode("ExpenseLineRet/CustomerRef/FullName").InnerText);
        }

        [Fact]
        public void MissingBankAndExpenseAccountsAreCreatedAndThePostRetried()
        {
            // The colon in "Case Costs:Filing Fees" makes "Case Costs" a parent account, which is
            // expected to be created along with the sub-account.
            MdlCheckPayload check = Check("Second Bank", "Case Costs:Filing Fees", 40);
            // The created expense account is expected to have this type, "Expense", while the bank
            // account comes out as "Bank".
            check.CheckRequest.DebitAccountType = "Expense";

            MdlValueExternalLink link = new QBChecks().QBAddUpdateCheck(check, Lines(check), "", company.Worker, 0);

            Assert.NotNull(link);
            List<MdlAccountCode> accounts = new QBAccounts().GetAccountList();
            Assert.Equal("Bank", accounts.Single(a => a.FullName == "Second Bank").AccountType);
            Assert.Equal("Expense", accounts.Single(a => a.FullName == "Case Costs:Filing Fees").AccountType);
            Assert.Contains(accounts, a => a.FullName == "Case Costs");
            Assert.Equal("Case Costs:Filing Fees", CheckRet(link.ExternalObjectId).SelectSingleNode("ExpenseLineRet/AccountRef/FullName").InnerText);

            // Posted again under its transaction id with another missing account, the check is
            // modified in place.
            check.CheckRequest.DebitAccount = "Case Costs:Court Fees";
            // Passing the earlier transaction id as the existing id modifies that check, so the
            // returned id is unchanged.
            Assert.Equal(link.ExternalObjectId, new QBChecks().QBAddUpdateCheck(check, Lines(check), link.ExternalObjectId, company.Worker, 0).ExternalObjectId);
            Assert.Equal("Case Costs:Court Fees", CheckRet(link.ExternalObjectId).SelectSingleNode("ExpenseLineRet/AccountRef/FullName").InnerText);
            // A CheckQueryRq with no filter returns every check, and only one is expected, so the
            // repost added nothing.
            Assert.Single(company.Send("<CheckQueryRq />").SelectNodes("CheckRet"));
        }

        [Fact]
        public void TwoExpenseLinesMakeOneCheck()
        {
            MdlCheckPayload check = Check("Operating", "Client Costs", 100);
            List<MdlQBExpenseLines> lines = Lines(check);
            // The second line is on another party and case, so the check total is 100 + 25.5 =
            // 125.50.
            lines.Add(new MdlQBExpenseLines() { ExpenseAccount = "Client Costs", Amount = 25.5, Memo = "Copies", Party = Person("John", "Doe"), CaseNumber = 1235 });

            MdlValueExternalLink link = new QBChecks().QBAddUpdateCheck(check, lines, "", company.Worker, 0);

            XmlNode checkRet = CheckRet(link.ExternalObjectId);
            Assert.Equal("125.50", checkRet.SelectSingleNode("Amount").InnerText);
            // Each line keeps its own case customer, in the order the lines were given.
            Assert.Equal(new[] { "Jane Roe:1234", "John Doe:1235" }, checkRet.SelectNodes("ExpenseLineRet/CustomerRef/FullName").Cast<XmlNode>().Select(n => n.InnerText));
            // With two lines, the check memo is just the first line's memo, not the " / " form the
            // single-line check gets.
            Assert.Equal("Filing fee", checkRet.SelectSingleNode("Memo").InnerText);
        }

        [Fact]
        public void DepositPostCreatesItsMissingPaymentMethod()
        {
            // The deposit into the trust account is paid by a company payor for Jane Roe on case
            // 1234, by check number 7781.
            MdlDepositPayload deposit = new MdlDepositPayload()
            {
                Id = "d1",
                DebitAccountCode = "Trust Account",
                DepositRequest = new MdlDepositRequest()
                {
                    Id = "dr1",
                    CaseNumber = 1234,
                    Payor = new MdlTransactionNames() { FullName = "Big Insurance Co", LastName = "Big Insurance Co" },
                    Party = new MdlCaseParty() { Name = Person("Jane", "Roe") },
                    CreditAccount = "Settlement Income",
                    Amount = 5000,
                    CheckNumber = "7781",
                    Memo = "Settlement",
                    ValuePayment = new Dictionary<string, object>() { { "Id", "vp9" } }
                }
            };

            // Amounts are written with a decimal point whatever the machine's culture.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, so an amount formatted with the current culture
            // would read "5000,00" rather than the expected "5000.00".
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            MdlValueExternalLink link;
            try
            {
                link = new QBDeposits().QBAddUpdateDeposit(deposit, "", company.Worker, 0);
            }
            finally
            {
                // The culture is restored in finally so that a throwing post cannot leave de-DE
                // set for later tests.
                CultureInfo.CurrentCulture = culture;
            }

            Assert.NotNull(link);
            // Deposit links carry LinkType 4, while checks use the CHECK entity link type.
            Assert.Equal(4, link.LinkType);
            Assert.Equal("vp9", link.ValuePayment);
            // The post is expected to have created a payment method named "Check". A statusCode of
            // "0" is qbXML success, so the query found it.
            XmlElement method = company.Send("<PaymentMethodQueryRq><FullName>Check</FullName></PaymentMethodQueryRq>");
            Assert.Equal("0", method.GetAttribute("statusCode"));
            XmlNode line = company.Send("<DepositQueryRq><TxnID>" + link.ExternalObjectId + "</TxnID></DepositQueryRq>").SelectSingleNode("DepositRet/DepositLineRet");
            // The deposit line's entity is the case customer, in the same "name:case" form used on
            // checks.
            Assert.Equal("Jane Roe:1234", line.SelectSingleNode("EntityRef/FullName").InnerText);
            Assert.Equal("7781", line.SelectSingleNode("CheckNumber").InnerText);
            Assert.Equal("5000.00", line.SelectSingleNode("Amount").InnerText);

            // With its payment method renamed and a new credit account, posting it again under its
            // transaction id creates both and modifies the deposit in place.
            company.Send("<PaymentMethodModRq><PaymentMethodMod><ListID>" + method.SelectSingleNode("PaymentMethodRet/ListID").InnerText + "</ListID><EditSequence>" + method.SelectSingleNode("PaymentMethodRet/EditSequence").InnerText + "</EditSequence><Name>Cheque</Name></PaymentMethodMod></PaymentMethodModRq>");
            deposit.DepositRequest.CreditAccount = "Referral Income";
            // The rename above left no method named "Check", and "Referral Income" does not exist
            // yet. This modify must create both, and it keeps the transaction id.
            Assert.Equal(link.ExternalObjectId, new QBDeposits().QBAddUpdateDeposit(deposit, link.ExternalObjectId, company.Worker, 0).ExternalObjectId);
            // An unfiltered DepositQueryRq returns one deposit, so the repost modified the record
            // rather than adding one.
            XmlNodeList deposits = company.Send("<DepositQueryRq />").SelectNodes("DepositRet");
            Assert.Single(deposits);
            Assert.Equal("Referral Income", deposits[0].SelectSingleNode("DepositLineRet/AccountRef/FullName").InnerText);
        }

        /// <summary>
        /// ReferenceID 77 is expected as a "(77)" suffix on the posted name. A company party's
        /// FullName is its last name only. The phones titled Home and Fax are expected to land in
        /// the record's Phone and Fax fields.
        /// </summary>
        static MdlParty Party(string id, bool isPerson, string first, string last)
        {
            return new MdlParty()
            {
                Id = id,
                ReferenceID = 77,
                IsPerson = isPerson,
                FirstName = first,
                LastName = last,
                FullName = isPerson ? first + " " + last : last,
                Phones = new List<MdlPhone>() { new MdlPhone() { Title = "Home", FormatNumber = "555-0100" }, new MdlPhone() { Title = "Fax", FormatNumber = "555-0199" } },
                DefaultAddress = new MdlAddress() { Address1 = "1 Main St", City = "Springfield", State = "IL", Zipcode = "62701" },
                FirstEmailAccount = "someone@example.com"
            };
        }

        [Fact]
        public void NamePostedAsCustomerAndAsVendorThenModifiedThroughItsListId()
        {
            MdlParty party = Party("n1", true, "Mary", "Major");

            MdlNameExternalLink customerLink = new QBCustomers().QBAddUpdateCustomer(party, "", company.Worker, 0);
            MdlNameExternalLink vendorLink = new QBVendors().QBAddUpdateVendor(Party("n2", false, "", "Acme Imaging"), "", company.Worker, 0);

            // Customer links carry LinkType 1, and NameId echoes the party's Id.
            Assert.Equal(1, customerLink.LinkType);
            Assert.Equal("n1", customerLink.NameId);
            // Expected customer name: "Mary Major" + "(77)".
            Assert.Equal("Mary Major(77)", new QBCustomers().GetCustomerById(customerLink.ExternalObjectId).FullName);
            Assert.Equal(2, vendorLink.LinkType);
            // Vendor links carry LinkType 2, and the company vendor is named from its last name:
            // "Acme Imaging" + "(77)".
            Assert.Equal("Acme Imaging(77)", new QBVendors().GetVendorById(vendorLink.ExternalObjectId).Name);

            party.LastName = "Major-Smith";
            // Passing the customer's ListID as the existing id modifies that customer instead of
            // adding one.
            MdlNameExternalLink modified = new QBCustomers().QBAddUpdateCustomer(party, customerLink.ExternalObjectId, company.Worker, 0);

            Assert.Equal(customerLink.ExternalObjectId, modified.ExternalObjectId);
            // The EditSequence changes with each modification, so the returned link must carry the
            // new value.
            Assert.NotEqual(customerLink.EditSequenceKey, modified.EditSequenceKey);
            XmlNode customerRet = company.Send("<CustomerQueryRq><ListID>" + modified.ExternalObjectId + "</ListID></CustomerQueryRq>").SelectSingleNode("CustomerRet");
            Assert.Equal("Major-Smith", customerRet.SelectSingleNode("LastName").InnerText);
            Assert.Equal("555-0100", customerRet.SelectSingleNode("Phone").InnerText);
            Assert.Equal("555-0199", customerRet.SelectSingleNode("Fax").InnerText);
            Assert.Equal("Springfield", customerRet.SelectSingleNode("BillAddress/City").InnerText);
        }

        [Fact]
        public void NameWhoseLinkedRecordIsGoneIsAddedAgain()
        {
            // The existing id names no record in the company, so the vendor is added and gets a
            // new ListID.
            MdlNameExternalLink link = new QBVendors().QBAddUpdateVendor(Party("n4", false, "", "Acme Imaging"), "80000999-1700000000", company.Worker, 0);

            Assert.NotEqual("80000999-1700000000", link.ExternalObjectId);
            Assert.Equal("Acme Imaging(77)", new QBVendors().GetVendorById(link.ExternalObjectId).Name);
        }

        [Fact]
        public void NameInUseGetsTheDoubledSuffix()
        {
            MdlParty party = Party("n3", true, "Mary", "Major");
            // The vendor takes "Mary Major(77)". QuickBooks does not let customers and vendors
            // share a name, so the customer added next is expected to get a second "(77)".
            new QBVendors().QBAddUpdateVendor(party, "", company.Worker, 0);

            MdlNameExternalLink link = new QBCustomers().QBAddUpdateCustomer(party, "", company.Worker, 0);

            Assert.Equal("Mary Major(77)(77)", new QBCustomers().GetCustomerById(link.ExternalObjectId).FullName);
        }
    }

    public class ConnectionTests
    {
        [Fact]
        public void SessionWhoseEndFailedIsBegunAgain()
        {
            // The using block disposes the company file even if an assertion fails.
            using (CompanyFile company = new CompanyFile())
            {
                // The accounting program ends the session first, so ending it here fails.
                QBConnection.ReqProcess.EndSession(QBConnection.Ticket);
                // The session was already ended above with the same ticket, so ending it again is
                // expected to throw a COMException.
                Assert.Throws<COMException>(() => QBConnection.EndQBSession());

                // Starting a session after that failed end must still work, and reading the
                // company name shows that the new session answers requests.
                QBConnection.StartQBSession(company.FileName);
                Assert.Equal("Sample Law Firm", QBConnection.GetCompanyName());
            }
        }

        [Fact]
        public void NoOpenCompanyFileGivesTheRunningMessage()
        {
            // The variable is saved so the finally block can restore it. It is cleared so that
            // StartQBSession, given an empty file name, has no company file to open.
            string variable = Environment.GetEnvironmentVariable("QBXMLRP2_COMPANY_FILE");
            Environment.SetEnvironmentVariable("QBXMLRP2_COMPANY_FILE", null);
            try
            {
                // The message is expected to tell the user to have QuickBooks running with the
                // company file open.
                ApplicationException ex = Assert.Throws<ApplicationException>(() => QBConnection.StartQBSession(""));
                Assert.StartsWith("You must have QuickBooks running with the company", ex.Message);
            }
            finally
            {
                Environment.SetEnvironmentVariable("QBXMLRP2_COMPANY_FILE", variable);
            }
        }
    }
}
