// Stand-in for the accounting program's qbXML request processor (Interop.QBXMLRP2.RequestProcessor2).
// The accounting program is a host program and is not rebuilt here. This library is a small working
// replacement for it: the "company file" is a plain XML file, loaded by BeginSession, reloaded when it
// changes on disk, and written back after every add, mod, delete or void.
//
// Which company file: BeginSession(path, mode) opens that path. An empty path means "the file open in
// the accounting program", which is the path in the environment variable QBXMLRP2_COMPANY_FILE. When
// there is no such file, BeginSession throws a COMException with code 0x80040408 (-2147220472), the
// code the program turns into its "You must have QuickBooks running..." message.
//
// File format (see sample-company.xml). Each record is stored as the Ret element that a query
// returns, and answers are copies of it:
//   <CompanyFile>
//     <CompanyRet><CompanyName>...</CompanyName></CompanyRet>
//     <Accounts>       AccountRet ...       </Accounts>
//     <Customers>      CustomerRet ...      </Customers>   (sub-customers: ParentRef, FullName "A:B")
//     <Vendors>        VendorRet ...        </Vendors>
//     <PaymentMethods> PaymentMethodRet ... </PaymentMethods>
//     <Checks>         CheckRet ...         </Checks>
//     <Deposits>       DepositRet ...       </Deposits>
//     <DeletedTxns>    TxnDeletedRet ...    </DeletedTxns>
//   </CompanyFile>
// Ids look like "80000001-1700000000": a hex counter that continues after the highest id in the
// file, then the Unix time. EditSequence is the Unix time, raised by at least one on every mod.
// Times are local, "yyyy-MM-ddTHH:mm:ss". Names are compared without regard to case. A check added
// with IsToBePrinted true has no RefNumber (as the accounting program leaves it until printing);
// otherwise it gets the next number from 1001 on.
//
// Working "in the accounting program" means editing the file by hand:
//   - change a record: edit it and set its TimeModified to now, or queries with FromModifiedDate
//     will not see the change;
//   - void a check: set its Amount and the Amounts of its ExpenseLineRet elements to 0.00 and set
//     TimeModified to now;
//   - delete a check or deposit: remove its CheckRet / DepositRet and add to DeletedTxns
//     <TxnDeletedRet><TxnDelType>Check</TxnDelType><TxnID>...</TxnID>
//       <TimeCreated>...</TimeCreated><TimeDeleted>...</TimeDeleted></TxnDeletedRet>
//     (a TxnDelRq request does the same).
//
// Requests answered: CompanyQuery; Account, Customer, Vendor and PaymentMethod Query/Add/Mod;
// EntityQuery; Check and Deposit Query/Add/Mod; TxnDeletedQuery, TxnDel. Anything else is
// answered with statusCode 3. Status codes: 0 done, 1 no match, 3100 name in use, 3120 id not found,
// 3140 invalid reference, 3200 stale edit sequence.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace Interop.QBXMLRP2
{
    public enum QBFileMode { qbFileOpenSingleUser, qbFileOpenMultiUser, qbFileOpenDoNotCare }

    public class RequestProcessor2
    {
        public const string CompanyFileVariable = "QBXMLRP2_COMPANY_FILE";

        private const int ErrorBadCall = unchecked((int)0x80040400);
        private const int ErrorCannotOpenFile = unchecked((int)0x80040403);
        private const int ErrorNoCompanyFile = unchecked((int)0x80040408);

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // Fields that a request never sets directly: the stand-in computes them.
        private static readonly string[] ListSkip = { "ListID", "TimeCreated", "TimeModified", "EditSequence", "Name", "FullName", "ParentRef", "Sublevel" };
        private static readonly string[] TxnSkip = { "TxnID", "TimeCreated", "TimeModified", "EditSequence", "TxnNumber", "Amount", "DepositTotal" };
        private static readonly string[] LineSkip = { "TxnLineID" };

        /// <summary>
        /// What the stand-in knows about one kind of record: where it lives in the file, the element
        /// order of its Ret, and for transactions the names of its line elements.
        /// </summary>
        private class Kind
        {
            public string Name, Section, Ret, LineAdd, LineMod, LineRet, Total;
            public string[] Order, LineOrder;
            public bool Tree, Txn;
        }

        private static readonly Dictionary<string, Kind> Kinds = new[]
        {
            new Kind
            {
                Name = "Account", Section = "Accounts", Ret = "AccountRet", Tree = true,
                Order = new[] { "ListID", "TimeCreated", "TimeModified", "EditSequence", "Name", "FullName", "IsActive", "ParentRef", "Sublevel", "AccountType", "AccountNumber", "Desc" }
            },
            new Kind
            {
                Name = "Customer", Section = "Customers", Ret = "CustomerRet", Tree = true,
                Order = new[] { "ListID", "TimeCreated", "TimeModified", "EditSequence", "Name", "FullName", "IsActive", "ParentRef", "Sublevel", "CompanyName", "Salutation", "FirstName", "MiddleName", "LastName", "BillAddress", "Phone", "AltPhone", "Fax", "Email" }
            },
            new Kind
            {
                Name = "Vendor", Section = "Vendors", Ret = "VendorRet",
                Order = new[] { "ListID", "TimeCreated", "TimeModified", "EditSequence", "Name", "IsActive", "CompanyName", "Salutation", "FirstName", "MiddleName", "LastName", "VendorAddress", "Phone", "AltPhone", "Fax", "Email", "NameOnCheck", "VendorTaxIdent" }
            },
            new Kind
            {
                Name = "PaymentMethod", Section = "PaymentMethods", Ret = "PaymentMethodRet",
                Order = new[] { "ListID", "TimeCreated", "TimeModified", "EditSequence", "Name", "IsActive", "PaymentMethodType" }
            },
            new Kind
            {
                Name = "Check", Section = "Checks", Ret = "CheckRet", Txn = true, Total = "Amount",
                LineAdd = "ExpenseLineAdd", LineMod = "ExpenseLineMod", LineRet = "ExpenseLineRet",
                Order = new[] { "TxnID", "TimeCreated", "TimeModified", "EditSequence", "TxnNumber", "AccountRef", "PayeeEntityRef", "RefNumber", "TxnDate", "Amount", "Memo", "IsToBePrinted" },
                LineOrder = new[] { "TxnLineID", "AccountRef", "Amount", "Memo", "CustomerRef" }
            },
            new Kind
            {
                Name = "Deposit", Section = "Deposits", Ret = "DepositRet", Txn = true, Total = "DepositTotal",
                LineAdd = "DepositLineAdd", LineMod = "DepositLineMod", LineRet = "DepositLineRet",
                Order = new[] { "TxnID", "TimeCreated", "TimeModified", "EditSequence", "TxnNumber", "TxnDate", "DepositToAccountRef", "Memo", "DepositTotal" },
                LineOrder = new[] { "TxnLineID", "EntityRef", "AccountRef", "Memo", "CheckNumber", "PaymentMethodRef", "Amount" }
            },
        }.ToDictionary(k => k.Name);

        /// <summary>
        /// A request-level failure: it becomes the status of that one response, not an exception.
        /// </summary>
        private class QbFail : Exception
        {
            public readonly int Code;

            public QbFail(int code, string message) : base(message)
            {
                Code = code;
            }
        }

        private readonly object m_lock = new object();
        private readonly Dictionary<string, List<XmlElement>> m_iterators = new Dictionary<string, List<XmlElement>>();
        private string m_file;
        private string m_ticket;
        private XmlDocument m_doc;
        private DateTime m_stamp;
        private long m_lastId;

        /// <summary>
        /// Nothing to connect to: the company file is opened by BeginSession.
        /// </summary>
        public void OpenConnection(string appID, string appName)
        {
        }

        /// <summary>
        /// The mode argument is ignored here, and the same file is opened whichever mode is asked
        /// for. The real processor opens the company file in single-user or multi-user mode as
        /// requested.
        /// </summary>
        public string BeginSession(string qbFileName, QBFileMode mode)
        {
            lock (m_lock)
            {
                string path = string.IsNullOrEmpty(qbFileName) ? Environment.GetEnvironmentVariable(CompanyFileVariable) : qbFileName;
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    string which = string.IsNullOrEmpty(path) ? "set " + CompanyFileVariable + " to the company file" : "\"" + path + "\" does not exist";
                    throw new COMException("Could not start QuickBooks: no company file is open (" + which + ").", ErrorNoCompanyFile);
                }
                m_file = Path.GetFullPath(path);
                Load();
                m_iterators.Clear();
                m_ticket = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
                return m_ticket;
            }
        }

        public void EndSession(string ticket)
        {
            lock (m_lock)
            {
                CheckTicket(ticket);
                CloseConnection();
            }
        }

        public void CloseConnection()
        {
            lock (m_lock)
            {
                m_ticket = null;
                m_doc = null;
                m_iterators.Clear();
            }
        }

        public string GetCurrentCompanyFileName(string ticket)
        {
            lock (m_lock)
            {
                CheckTicket(ticket);
                return m_file;
            }
        }

        public string ProcessRequest(string ticket, string request)
        {
            lock (m_lock)
            {
                CheckTicket(ticket);
                // The request is only checked for being well-formed XML with a QBXMLMsgsRq
                // element. Its qbXML version and the qbXML schema are not checked here, while the
                // real processor rejects a request that does not validate against the schema.
                XmlDocument rq = new XmlDocument();
                try
                {
                    rq.LoadXml(request);
                }
                catch (XmlException ex)
                {
                    throw new COMException("The request is not well-formed XML: " + ex.Message, ErrorBadCall);
                }
                XmlElement msgs = rq.SelectSingleNode("/QBXML/QBXMLMsgsRq") as XmlElement;
                if (msgs == null)
                    throw new COMException("The request has no QBXML/QBXMLMsgsRq element.", ErrorBadCall);
                if (File.Exists(m_file) && File.GetLastWriteTimeUtc(m_file) != m_stamp)
                    Load();

                XmlDocument rs = new XmlDocument();
                XmlNode outMsgs = rs.AppendChild(rs.CreateElement("QBXML")).AppendChild(rs.CreateElement("QBXMLMsgsRs"));
                bool stopOnError = msgs.GetAttribute("onError") == "stopOnError";
                foreach (XmlElement one in Children(msgs))
                {
                    XmlElement answer = Answer(one, rs);
                    outMsgs.AppendChild(answer);
                    if (stopOnError && answer.GetAttribute("statusSeverity") == "Error")
                        break;
                }
                return "<?xml version=\"1.0\" ?>\r\n" + rs.DocumentElement.OuterXml;
            }
        }

        private void CheckTicket(string ticket)
        {
            if (m_ticket == null || ticket != m_ticket)
                throw new COMException("The ticket does not belong to an open session.", ErrorBadCall);
        }

        // ---------------------------------------------------------------- company file

        private void Load()
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(m_file);
            }
            catch (Exception ex) when (ex is XmlException || ex is IOException)
            {
                throw new COMException("Could not open the company file \"" + m_file + "\": " + ex.Message, ErrorCannotOpenFile);
            }
            if (doc.DocumentElement == null)
                doc.AppendChild(doc.CreateElement("CompanyFile"));
            m_doc = doc;
            m_stamp = File.GetLastWriteTimeUtc(m_file);
            m_lastId = 0x80000000;
            foreach (XmlNode id in doc.SelectNodes("//ListID | //TxnID | //TxnLineID"))
            {
                long value;
                int dash = id.InnerText.IndexOf('-');
                if (dash > 0 && long.TryParse(id.InnerText.Substring(0, dash), NumberStyles.HexNumber, Inv, out value))
                    m_lastId = Math.Max(m_lastId, value);
            }
        }

        private void Save()
        {
            m_doc.Save(m_file);
            m_stamp = File.GetLastWriteTimeUtc(m_file);
        }

        private XmlElement Section(string name)
        {
            XmlElement section = m_doc.DocumentElement[name];
            if (section == null)
                section = (XmlElement)m_doc.DocumentElement.AppendChild(m_doc.CreateElement(name));
            return section;
        }

        private List<XmlElement> Records(string section)
        {
            XmlElement s = m_doc.DocumentElement[section];
            return s == null ? new List<XmlElement>() : Children(s);
        }

        // ---------------------------------------------------------------- requests

        private XmlElement Answer(XmlElement rq, XmlDocument rsDoc)
        {
            string name = rq.Name.EndsWith("Rq") ? rq.Name.Substring(0, rq.Name.Length - 2) : rq.Name;
            XmlElement rs = rsDoc.CreateElement(name + "Rs");
            if (rq.HasAttribute("requestID"))
                rs.SetAttribute("requestID", rq.GetAttribute("requestID"));
            SetStatus(rs, 0, "Status OK");
            try
            {
                Handle(name, rq, rs);
            }
            catch (Exception ex)
            {
                QbFail fail = ex as QbFail ?? new QbFail(3, "The request could not be processed: " + ex.Message);
                while (rs.HasChildNodes)
                {
                    rs.RemoveChild(rs.FirstChild);
                }
                rs.RemoveAttribute("iteratorRemainingCount");
                rs.RemoveAttribute("iteratorID");
                SetStatus(rs, fail.Code, fail.Message);
            }
            return rs;
        }

        private static void SetStatus(XmlElement rs, int code, string message)
        {
            rs.SetAttribute("statusCode", code.ToString(Inv));
            rs.SetAttribute("statusSeverity", code == 0 ? "Info" : code == 1 ? "Warn" : "Error");
            rs.SetAttribute("statusMessage", message);
        }

        private void Handle(string name, XmlElement rq, XmlElement rs)
        {
            Kind kind;
            if (name == "CompanyQuery")
            {
                XmlElement company = m_doc.DocumentElement["CompanyRet"];
                Page(rq, rs, company == null ? new List<XmlElement>() : new List<XmlElement> { company });
            }
            else if (name == "EntityQuery")
            {
                Page(rq, rs, Find(Kinds["Customer"], rq).Concat(Find(Kinds["Vendor"], rq)));
            }
            else if (name == "TxnDeletedQuery")
            {
                List<string> types = Texts(rq, "TxnDelType");
                string from = Text(rq, "DeletedDateRangeFilter/FromDeletedDate");
                string to = Text(rq, "DeletedDateRangeFilter/ToDeletedDate");
                Page(rq, rs, Records("DeletedTxns").Where(d => (types.Count == 0 || types.Contains(Text(d, "TxnDelType")))
                    && InRange(Text(d, "TimeDeleted"), from, to)));
            }
            else if (name == "TxnDel")
            {
                DeleteTxn(rq, rs);
            }
            else if (name.EndsWith("Query") && Kinds.TryGetValue(name.Substring(0, name.Length - 5), out kind))
            {
                Page(rq, rs, Find(kind, rq));
            }
            else if ((name.EndsWith("Add") || name.EndsWith("Mod")) && Kinds.TryGetValue(name.Substring(0, name.Length - 3), out kind))
            {
                XmlElement body = rq[name] ?? throw Missing(name);
                bool mod = name.EndsWith("Mod");
                Emit(rs, kind.Txn ? SaveTxn(kind, body, mod) : SaveList(kind, body, mod));
            }
            else
            {
                throw new QbFail(3, "Unsupported request: " + rq.Name + " is not supported by this stand-in.");
            }
        }

        /// <summary>
        /// Answers a query with copies of the matches, in pages when the request starts or continues
        /// an iterator (MaxReturned per page); status 1 when the page is empty.
        /// </summary>
        private void Page(XmlElement rq, XmlElement rs, IEnumerable<XmlElement> found)
        {
            string iterator = rq.GetAttribute("iterator");
            string iteratorId = null;
            List<XmlElement> items;
            if (iterator == "Continue")
            {
                iteratorId = rq.GetAttribute("iteratorID");
                if (!m_iterators.TryGetValue(iteratorId, out items))
                    throw new QbFail(3, "The iterator \"" + iteratorId + "\" is unknown or has ended.");
            }
            else
            {
                items = found.ToList();
                if (iterator == "Start")
                {
                    iteratorId = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
                }
            }
            int max;
            if (!int.TryParse(Text(rq, "MaxReturned"), NumberStyles.Integer, Inv, out max) || max <= 0)
                max = int.MaxValue;
            List<XmlElement> page = items.Take(max).ToList();
            List<XmlElement> rest = items.Skip(page.Count).ToList();
            if (iteratorId != null)
            {
                if (rest.Count > 0)
                {
                    m_iterators[iteratorId] = rest;
                }
                else
                {
                    m_iterators.Remove(iteratorId);
                }
                rs.SetAttribute("iteratorRemainingCount", rest.Count.ToString(Inv));
                rs.SetAttribute("iteratorID", iteratorId);
            }
            foreach (XmlElement ret in page)
            {
                Emit(rs, ret);
            }
            if (page.Count == 0)
                SetStatus(rs, 1, "A query request did not find a matching object in QuickBooks");
        }

        /// <summary>
        /// Adds a copy of a stored element to a response.
        /// </summary>
        private static void Emit(XmlElement rs, XmlElement ret)
        {
            rs.AppendChild(rs.OwnerDocument.ImportNode(ret, true));
        }

        private IEnumerable<XmlElement> Find(Kind kind, XmlElement rq)
        {
            if (kind.Txn && rq["ListID"] != null)
                throw new QbFail(3, rq.Name + " has no ListID: a transaction is found by its TxnID.");
            return Records(kind.Section).Where(r => Matches(kind, r, rq));
        }

        private static bool Matches(Kind kind, XmlElement rec, XmlElement rq)
        {
            List<string> ids = Texts(rq, kind.Txn ? "TxnID" : "ListID");
            List<string> names = Texts(rq, kind.Txn ? "RefNumber" : "FullName");
            if (ids.Count > 0 || names.Count > 0)
            {
                return ids.Contains(Text(rec, kind.Txn ? "TxnID" : "ListID"))
                    || names.Any(n => Same(n, kind.Txn ? Text(rec, "RefNumber") : Key(rec)));
            }
            if (!kind.Txn)
            {
                string active = Text(rq, "ActiveStatus") ?? "ActiveOnly";
                bool isActive = Text(rec, "IsActive") == null || IsTrue(Text(rec, "IsActive"));
                if ((active == "ActiveOnly" && !isActive) || (active == "InactiveOnly" && isActive))
                    return false;
                string part = Text(rq, "NameFilter/Name");
                if (part != null)
                {
                    string how = Text(rq, "NameFilter/MatchCriterion");
                    string key = Key(rec);
                    bool hit = how == "StartsWith" ? key.StartsWith(part, StringComparison.OrdinalIgnoreCase)
                        : how == "EndsWith" ? key.EndsWith(part, StringComparison.OrdinalIgnoreCase)
                        : key.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
                    if (!hit)
                        return false;
                }
                List<string> types = Texts(rq, "AccountType");
                if (types.Count > 0 && !types.Contains(Text(rec, "AccountType")))
                    return false;
            }
            string from = Text(rq, "FromModifiedDate") ?? Text(rq, "ModifiedDateRangeFilter/FromModifiedDate");
            string to = Text(rq, "ToModifiedDate") ?? Text(rq, "ModifiedDateRangeFilter/ToModifiedDate");
            return InRange(Text(rec, "TimeModified"), from, to)
                && InRange(Text(rec, "TxnDate"), Text(rq, "TxnDateRangeFilter/FromTxnDate"), Text(rq, "TxnDateRangeFilter/ToTxnDate"));
        }

        // ---------------------------------------------------------------- list records

        /// <summary>
        /// Adds or modifies an account, customer, vendor or payment method. Names must be free:
        /// accounts and payment methods within their own list, customers and vendors together.
        /// </summary>
        private XmlElement SaveList(Kind kind, XmlElement body, bool mod)
        {
            XmlElement old = null;
            if (mod)
            {
                old = ById(kind, Required(body, "ListID"));
                CheckEditSequence(old, body);
            }
            XmlElement ret = old != null ? (XmlElement)old.CloneNode(true) : NewRecord(kind);
            string name = Text(body, "Name") ?? Text(old, "Name");
            if (string.IsNullOrEmpty(name))
                throw Missing("Name");
            XmlElement parent = null;
            XmlElement parentRef = body["ParentRef"] ?? (old == null ? null : old["ParentRef"]);
            if (kind.Tree && parentRef != null)
                parent = Resolve(kind.Section, parentRef) ?? throw Invalid(kind.Name, parentRef, kind.Name);
            string fullName = parent == null ? name : Text(parent, "FullName") + ":" + name;
            IEnumerable<XmlElement> rivals = kind.Name == "Customer" || kind.Name == "Vendor"
                ? Records("Customers").Concat(Records("Vendors")) : Records(kind.Section);
            if (rivals.Any(r => Same(Key(r), fullName) && (old == null || Text(r, "ListID") != Text(old, "ListID"))))
                throw new QbFail(3100, "The name \"" + fullName + "\" of the list element is already in use.");

            Put(ret, kind.Order, El("Name", name));
            if (kind.Tree)
                PlaceUnder(kind, ret, parent);
            CopyFields(body, ret, kind.Order, ListSkip, null);
            Commit(kind, ret, old);
            if (old != null)
                Rename(kind, ret);
            Save();
            return ret;
        }

        private void PlaceUnder(Kind kind, XmlElement rec, XmlElement parent)
        {
            Put(rec, kind.Order, El("FullName", parent == null ? Text(rec, "Name") : Text(parent, "FullName") + ":" + Text(rec, "Name")));
            XmlElement oldRef = rec["ParentRef"];
            if (parent == null && oldRef != null)
                rec.RemoveChild(oldRef);
            if (parent != null)
                Put(rec, kind.Order, RefTo("ParentRef", parent));
            int level = parent == null ? 0 : int.Parse(Text(parent, "Sublevel") ?? "0", Inv) + 1;
            Put(rec, kind.Order, El("Sublevel", level.ToString(Inv)));
        }

        /// <summary>
        /// After a mod, the records below this one get a FullName from its new FullName, and every
        /// reference to a renamed record shows the new name.
        /// </summary>
        private void Rename(Kind kind, XmlElement rec)
        {
            List<XmlElement> renamed = new List<XmlElement> { rec };
            for (int i = 0; kind.Tree && i < renamed.Count; i++)
            {
                foreach (XmlElement child in Records(kind.Section).Where(r => Text(r, "ParentRef/ListID") == Text(renamed[i], "ListID")))
                {
                    PlaceUnder(kind, child, renamed[i]);
                    renamed.Add(child);
                }
            }
            Dictionary<string, string> names = renamed.ToDictionary(r => Text(r, "ListID"), r => Key(r));
            foreach (XmlElement r in m_doc.GetElementsByTagName("*").OfType<XmlElement>().Where(e => e.Name.EndsWith("Ref")).ToList())
            {
                string name;
                if (r["FullName"] != null && names.TryGetValue(Text(r, "ListID") ?? "", out name))
                    r["FullName"].InnerText = name;
            }
        }

        // ---------------------------------------------------------------- transactions

        /// <summary>
        /// Adds or modifies a check or deposit. Every reference is checked first, in document order,
        /// and the first missing one is answered with 3140; on a mod, line requests replace the lines
        /// (TxnLineID -1 = a new line, an existing TxnLineID = that line changed).
        /// </summary>
        private XmlElement SaveTxn(Kind kind, XmlElement body, bool mod)
        {
            XmlElement old = null;
            if (mod)
            {
                old = ById(kind, Required(body, "TxnID"));
                CheckEditSequence(old, body);
            }
            Dictionary<XmlElement, XmlElement> refs = new Dictionary<XmlElement, XmlElement>();
            foreach (XmlElement r in body.GetElementsByTagName("*").OfType<XmlElement>().Where(e => e.Name.EndsWith("Ref")).ToList())
            {
                refs[r] = ResolveRef(r) ?? throw Invalid(RefLabel(kind, r, r.ParentNode != body), r, kind.Name);
            }

            XmlElement ret = old != null ? (XmlElement)old.CloneNode(true) : NewRecord(kind);
            CopyFields(body, ret, kind.Order, TxnSkip, refs);
            if (old == null && Text(ret, "TxnDate") == null)
                Put(ret, kind.Order, El("TxnDate", DateTime.Today.ToString("yyyy-MM-dd", Inv)));
            if (kind.Name == "Check" && old == null && Text(ret, "RefNumber") == null && !IsTrue(Text(ret, "IsToBePrinted")))
            {
                int last = Records("Checks").Select(c => { int n; return int.TryParse(Text(c, "RefNumber"), out n) ? n : 0; }).DefaultIfEmpty(1000).Max();
                Put(ret, kind.Order, El("RefNumber", (Math.Max(last, 1000) + 1).ToString(Inv)));
            }

            List<XmlElement> lineRqs = Children(body).Where(e => e.Name == kind.LineAdd || e.Name == kind.LineMod).ToList();
            if (lineRqs.Count > 0)
            {
                List<XmlElement> oldLines = Children(ret).Where(e => e.Name == kind.LineRet).ToList();
                List<XmlElement> lines = new List<XmlElement>();
                foreach (XmlElement lineRq in lineRqs)
                {
                    string lineId = Text(lineRq, "TxnLineID");
                    XmlElement line;
                    if (string.IsNullOrEmpty(lineId) || lineId == "-1")
                    {
                        line = m_doc.CreateElement(kind.LineRet);
                        line.AppendChild(El("TxnLineID", NewId()));
                    }
                    else
                    {
                        line = oldLines.FirstOrDefault(l => Text(l, "TxnLineID") == lineId) ?? throw NotFound(lineId);
                    }
                    CopyFields(lineRq, line, kind.LineOrder, LineSkip, refs);
                    lines.Add(line);
                }
                foreach (XmlElement line in oldLines)
                {
                    ret.RemoveChild(line);
                }
                foreach (XmlElement line in lines)
                {
                    ret.AppendChild(line);
                }
            }
            decimal total = Children(ret).Where(e => e.Name == kind.LineRet).Sum(l => ParseAmount(Text(l, "Amount") ?? "0"));
            Put(ret, kind.Order, El(kind.Total, Money(total)));
            Commit(kind, ret, old);
            Save();
            return ret;
        }

        private XmlElement ResolveRef(XmlElement r)
        {
            switch (r.Name)
            {
                case "AccountRef":
                case "DepositToAccountRef":
                    return Resolve("Accounts", r);
                case "CustomerRef":
                    return Resolve("Customers", r);
                case "PaymentMethodRef":
                    return Resolve("PaymentMethods", r);
                default:
                    return Resolve("Customers", r) ?? Resolve("Vendors", r);
            }
        }

        /// <summary>
        /// The words the accounting program puts before the quoted name in a 3140 message; the
        /// program recognises the missing record by them.
        /// </summary>
        private static string RefLabel(Kind kind, XmlElement r, bool inLine)
        {
            switch (r.Name)
            {
                case "AccountRef":
                    return inLine && kind.Name == "Check" ? "CheckExpenseLineItem Account" : "Account";
                case "PayeeEntityRef":
                    return "EntityRef";
                case "CustomerRef":
                    return "CheckExpenseLineItem Customer";
                case "EntityRef":
                    return "DepositLineItem Entity";
                case "PaymentMethodRef":
                    return "PaymentMethod";
                default:
                    return "Account";
            }
        }

        private void DeleteTxn(XmlElement rq, XmlElement rs)
        {
            string type = Required(rq, "TxnDelType");
            XmlElement old = ById(TxnKind(type), Required(rq, "TxnID"));
            string now = Now();
            XmlElement deleted = m_doc.CreateElement("TxnDeletedRet");
            deleted.AppendChild(El("TxnDelType", type));
            deleted.AppendChild(El("TxnID", Text(old, "TxnID")));
            deleted.AppendChild(El("TimeCreated", Text(old, "TimeCreated") ?? now));
            deleted.AppendChild(El("TimeDeleted", now));
            if (Text(old, "RefNumber") != null)
                deleted.AppendChild(El("RefNumber", Text(old, "RefNumber")));
            old.ParentNode.RemoveChild(old);
            Section("DeletedTxns").AppendChild(deleted);
            Save();
            Emit(rs, deleted["TxnDelType"]);
            Emit(rs, deleted["TxnID"]);
            Emit(rs, deleted["TimeDeleted"]);
        }

        private static Kind TxnKind(string type)
        {
            Kind kind;
            if (!Kinds.TryGetValue(type, out kind) || !kind.Txn)
                throw new QbFail(3, "The transaction type \"" + type + "\" is not supported by this stand-in.");
            return kind;
        }

        // ---------------------------------------------------------------- record helpers

        private XmlElement NewRecord(Kind kind)
        {
            XmlElement ret = m_doc.CreateElement(kind.Ret);
            string now = Now();
            Put(ret, kind.Order, El(kind.Txn ? "TxnID" : "ListID", NewId()));
            Put(ret, kind.Order, El("TimeCreated", now));
            Put(ret, kind.Order, El("TimeModified", now));
            Put(ret, kind.Order, El("EditSequence", NextSequence(null)));
            if (kind.Txn)
            {
                int last = Records("Checks").Concat(Records("Deposits"))
                    .Select(t => { int n; return int.TryParse(Text(t, "TxnNumber"), out n) ? n : 0; }).DefaultIfEmpty(0).Max();
                Put(ret, kind.Order, El("TxnNumber", (last + 1).ToString(Inv)));
            }
            else
            {
                Put(ret, kind.Order, El("IsActive", "true"));
            }
            return ret;
        }

        /// <summary>
        /// Stores a new record, or puts a changed copy in place of the old one with a new
        /// TimeModified and EditSequence.
        /// </summary>
        private void Commit(Kind kind, XmlElement ret, XmlElement old)
        {
            if (old == null)
            {
                Section(kind.Section).AppendChild(ret);
                return;
            }
            Put(ret, kind.Order, El("TimeModified", Now()));
            Put(ret, kind.Order, El("EditSequence", NextSequence(Text(old, "EditSequence"))));
            old.ParentNode.ReplaceChild(ret, old);
        }

        /// <summary>
        /// Copies the fields of an add or mod request that belong in the Ret, replacing the values it
        /// had; references become ListID + FullName of the record they point to.
        /// </summary>
        private void CopyFields(XmlElement body, XmlElement ret, string[] order, string[] skip, Dictionary<XmlElement, XmlElement> refs)
        {
            foreach (XmlElement field in Children(body))
            {
                if (Array.IndexOf(order, field.Name) < 0 || Array.IndexOf(skip, field.Name) >= 0)
                    continue;
                XmlElement value;
                if (refs != null && refs.ContainsKey(field))
                {
                    value = RefTo(field.Name, refs[field]);
                }
                else if (field.Name == "Amount")
                {
                    value = El(field.Name, Money(ParseAmount(field.InnerText)));
                }
                else if (field.Name.StartsWith("Is"))
                {
                    value = El(field.Name, IsTrue(field.InnerText) ? "true" : "false");
                }
                else
                {
                    value = (XmlElement)m_doc.ImportNode(field, true);
                }
                Put(ret, order, value);
            }
        }

        /// <summary>
        /// Sets one child of a Ret, keeping the element order of the Ret; names that are not in the
        /// order (such as line elements) stay at the end.
        /// </summary>
        private static void Put(XmlElement ret, string[] order, XmlElement child)
        {
            foreach (XmlElement old in Children(ret).Where(e => e.Name == child.Name))
            {
                ret.RemoveChild(old);
            }
            int rank = Rank(order, child.Name);
            XmlElement before = Children(ret).FirstOrDefault(e => Rank(order, e.Name) > rank);
            ret.InsertBefore(child, before);
        }

        private static int Rank(string[] order, string name)
        {
            int i = Array.IndexOf(order, name);
            return i < 0 ? int.MaxValue : i;
        }

        private XmlElement RefTo(string name, XmlElement target)
        {
            XmlElement r = m_doc.CreateElement(name);
            r.AppendChild(El("ListID", Text(target, "ListID")));
            r.AppendChild(El("FullName", Key(target)));
            return r;
        }

        private XmlElement Resolve(string section, XmlElement r)
        {
            string id = Text(r, "ListID");
            string name = Text(r, "FullName");
            return Records(section).FirstOrDefault(e => id != null ? Text(e, "ListID") == id : Same(Key(e), name));
        }

        private XmlElement ById(Kind kind, string id)
        {
            return Records(kind.Section).FirstOrDefault(r => Text(r, kind.Txn ? "TxnID" : "ListID") == id) ?? throw NotFound(id);
        }

        private static void CheckEditSequence(XmlElement old, XmlElement body)
        {
            string given = Text(body, "EditSequence");
            if (given != Text(old, "EditSequence"))
                throw new QbFail(3200, "The provided edit sequence \"" + given + "\" is out-of-date.");
        }

        private XmlElement El(string name, string text)
        {
            return El(m_doc, name, text);
        }

        private static XmlElement El(XmlDocument doc, string name, string text)
        {
            XmlElement e = doc.CreateElement(name);
            e.InnerText = text ?? "";
            return e;
        }

        private string NewId()
        {
            m_lastId++;
            return m_lastId.ToString("X8", Inv) + "-" + DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString(Inv);
        }

        private static string NextSequence(string old)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            long previous;
            if (long.TryParse(old, NumberStyles.Integer, Inv, out previous) && previous >= now)
                now = previous + 1;
            return now.ToString(Inv);
        }

        // ---------------------------------------------------------------- small helpers

        private static QbFail Invalid(string label, XmlElement r, string inWhat)
        {
            return new QbFail(3140, "There is an invalid reference to QuickBooks " + label + " \"" + (Text(r, "ListID") ?? Text(r, "FullName"))
                + "\" in the " + inWhat + ". QuickBooks error message: Invalid argument. The specified record does not exist in the list.");
        }

        private static QbFail NotFound(string id)
        {
            return new QbFail(3120, "Object \"" + id + "\" specified in the request cannot be found.");
        }

        private static QbFail Missing(string name)
        {
            return new QbFail(3, "The request is missing the element " + name + ".");
        }

        private static string Required(XmlElement e, string name)
        {
            string value = Text(e, name);
            if (string.IsNullOrEmpty(value))
                throw Missing(name);
            return value;
        }

        private static List<XmlElement> Children(XmlNode node)
        {
            return node.ChildNodes.OfType<XmlElement>().ToList();
        }

        private static string Text(XmlNode node, string path)
        {
            XmlNode found = node == null ? null : node.SelectSingleNode(path);
            return found == null ? null : found.InnerText;
        }

        private static List<string> Texts(XmlElement e, string name)
        {
            return Children(e).Where(c => c.Name == name).Select(c => c.InnerText).ToList();
        }

        /// <summary>
        /// The name a reference uses: FullName for accounts and customers, Name for the others.
        /// </summary>
        private static string Key(XmlElement rec)
        {
            return Text(rec, "FullName") ?? Text(rec, "Name") ?? "";
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsTrue(string s)
        {
            s = (s ?? "").Trim();
            return s == "1" || Same(s, "true");
        }

        private static string Now()
        {
            // Times are written without a UTC offset. The real processor's date-times carry one,
            // such as "-05:00" after the seconds.
            return DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss", Inv);
        }

        private static string Money(decimal amount)
        {
            return amount.ToString("0.00", Inv);
        }

        private static decimal ParseAmount(string s)
        {
            decimal d;
            NumberStyles style = NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite;
            if (decimal.TryParse(s, style, Inv, out d))
                return d;
            throw new QbFail(3, "The amount \"" + s + "\" is not a number.");
        }

        private static bool InRange(string value, string from, string to)
        {
            if (from == null && to == null)
                return true;
            DateTime v;
            if (!DateTime.TryParse(value, Inv, DateTimeStyles.None, out v))
                return false;
            return (from == null || v >= ParseDate(from, false)) && (to == null || v <= ParseDate(to, true));
        }

        private static DateTime ParseDate(string s, bool endOfDay)
        {
            DateTime d;
            if (!DateTime.TryParse(s, Inv, DateTimeStyles.None, out d))
                throw new QbFail(3, "The date \"" + s + "\" is not a valid date.");
            return endOfDay && s.Trim().Length <= 10 ? d.AddDays(1).AddTicks(-1) : d;
        }
    }
}
