// A small working replacement of the case-management web API and its sign-in proxy, for running
// and testing this program on one machine; it is not the real service. It answers the routes
// that src/Needles calls, on http://127.0.0.1:PORT/ with HttpListener, and keeps its state in a
// JSON data file that it loads at start and writes back after every change. Shapes follow the
// program's models (src/Needles/Mdl*.cs), property names as written there.
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Text;
using System.Threading;

namespace WebApi
{
    /// <summary>
    /// Status code and JSON body of one answer.
    /// </summary>
    public class WebApiReply
    {
        /// <summary>
        /// Accepts requests on a background thread after Start and hands each one to the thread
        /// pool, where Serve reads the body, calls Handle and writes the reply's status and compact
        /// JSON. Handle splits the URL into unescaped path segments and a case-insensitive query
        /// dictionary. Then, under the lock, it lets users/signin and login through without a
        /// token, answers 401 unless the header carries a "NeedlesToken" JWT that validates against
        /// the fixed key, and passes everything else to Route, which matches method and segment
        /// patterns. Handlers work on the shared Data object through Arr and Obj, which create
        /// missing collections. Each change is followed by Save, which rewrites the whole data
        /// file. List answers are paged by pageSize (50 when missing or not positive) and a 0-based
        /// pageIndex. Stop ends the listen loop because GetContext then throws.
        /// </summary>
        public int Status { get; set; }
        public JToken Body { get; set; }
    }

    /// <summary>
    /// The stand-in server. Requests run one at a time under a lock around the state; tests that
    /// read or change Data while the server runs should lock SyncRoot too.
    /// </summary>
    public class WebApiServer : IDisposable
    {
        // Fixed key, so that tokens stay valid across restarts. Local testing only.
        const string SigningKey = "SelteTia WebApi stand-in signing key - local testing only";
        const string Scheme = "NeedlesToken ";

        readonly object sync = new object();
        readonly string dataFile;
        HttpListener listener;

        public WebApiServer(int port, string dataFile)
        {
            Port = port;
            this.dataFile = dataFile;
            Data = !string.IsNullOrEmpty(dataFile) && File.Exists(dataFile) ? JObject.Parse(File.ReadAllText(dataFile)) : new JObject();
        }

        public int Port { get; }
        public string BaseUrl => "http://127.0.0.1:" + Port + "/";
        /// <summary>The live state (users, queues, names, links, ...), as loaded from the data file.</summary>
        public JObject Data { get; }
        public object SyncRoot => sync;
        /// <summary>When set, one line per request ("METHOD url -> status").</summary>
        public TextWriter Log { get; set; }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            HttpListener current = listener;
            new Thread(() => Listen(current)) { IsBackground = true, Name = "WebApi " + Port }.Start();
        }

        public void Stop()
        {
            HttpListener current = listener;
            listener = null;
            if (current == null)
                return;
            try
            {
                current.Stop();
                current.Close();
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>
        /// Makes the JWT that sign-in hands out, for a Users entry (UserId, UserName, FirmId).
        /// </summary>
        public string IssueToken(JObject user)
        {
            var claims = new[]
            {
                new Claim("FirmId", S(user, "FirmId") ?? ""),
                new Claim("Sid", S(user, "UserId") ?? ""),
                new Claim("unique_name", S(user, "UserName") ?? "")
            };
            var credentials = new SigningCredentials(Key(), SecurityAlgorithms.HmacSha256);
            var token = new JwtSecurityToken("WebApi stand-in", "SelteTia", claims, DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddDays(30), credentials);
            var handler = new JwtSecurityTokenHandler();
            handler.OutboundClaimTypeMap.Clear();
            return handler.WriteToken(token);
        }

        void Listen(HttpListener current)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = current.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        void Serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            WebApiReply reply;
            try
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                reply = Handle(request.HttpMethod, request.RawUrl, request.Headers["authorization"], body);
            }
            catch (Exception ex)
            {
                reply = Error(500, ex.Message);
            }

            try
            {
                byte[] bytes = new UTF8Encoding(false).GetBytes(reply.Body == null ? "" : reply.Body.ToString(Formatting.None));
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.OutputStream.Close();
            }
            catch (Exception)
            {
                // the client went away
            }
            Log?.WriteLine(request.HttpMethod + " " + request.RawUrl + " -> " + reply.Status);
        }

        /// <summary>
        /// Answers one request: method, raw URL (path and query), authorization header, body.
        /// </summary>
        public WebApiReply Handle(string method, string rawUrl, string authorization, string body)
        {
            string[] parts = (rawUrl ?? "").Split(new[] { '?' }, 2);
            string[] seg = parts[0].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => Uri.UnescapeDataString(s).Trim()).Where(s => s.Length > 0).ToArray();
            Dictionary<string, string> query = ParseQuery(parts.Length > 1 ? parts[1] : "");
            method = (method ?? "").ToUpperInvariant();

            lock (sync)
            {
                try
                {
                    if (method == "POST" && seg.Length >= 2 && Same(seg[seg.Length - 2], "users") && Same(seg[seg.Length - 1], "signin"))
                        return SignIn(body);
                    if (method == "POST" && Is(seg, "login"))
                        return Login(body);
                    if (!IsAuthorized(authorization))
                        return Error(401, "Unauthorized");
                    return Route(method, seg, query, body);
                }
                catch (JsonException ex)
                {
                    return Error(400, "Invalid JSON: " + ex.Message);
                }
            }
        }

        WebApiReply Route(string method, string[] seg, Dictionary<string, string> query, string body)
        {
            if (method == "PUT" && Is(seg, "integrations", "*", "enable"))
                return EnableIntegration(seg[1]);
            if (method == "GET" && Is(seg, "minidirectory", "*"))
                return Ok(P(Obj("MiniDirectories"), seg[1]) as JArray ?? new JArray());
            if (seg.Length < 2 || !Same(seg[0], "quickbooks"))
                return Error(404, "Not found");

            string[] queues = { "checkqueue", "depositqueue", "namequeue" };
            string[] dataKeys = { "CheckQueue", "DepositQueue", "NameQueue" };
            int queue = seg.Length == 2 ? Array.FindIndex(queues, q => Same(q, seg[1])) : -1;
            if (queue >= 0 && method == "GET")
                return GetQueue(Arr(dataKeys[queue]), query);
            if (queue >= 0 && method == "DELETE")
                return DeleteQueue(Arr(dataKeys[queue]), body);

            if (method == "POST" && Is(seg, "quickbooks", "valuelinks"))
                return AddValueLinks(body);
            if (method == "PUT" && Is(seg, "quickbooks", "integrator", "checkrequests"))
                return UpdateRequests("CheckRequests", body);
            if (method == "PUT" && Is(seg, "quickbooks", "integrator", "depositrequests"))
                return UpdateRequests("DepositRequests", body);
            if (method == "PUT" && Is(seg, "quickbooks", "integrator", "valuepayment", "*"))
                return UpdateValuePayment(seg[3], Q(query, "QBCompanyName"), body);
            if (method == "PUT" && Is(seg, "quickbooks", "integrator", "name", "*"))
                return UpdateName(seg[3], Q(query, "ExtProgramId"), body);
            if (method == "GET" && Is(seg, "quickbooks", "search", "case", "*"))
                return SearchCases(seg[3], query);
            if (method == "GET" && Is(seg, "quickbooks", "search", "name", "*"))
                return SearchNames(seg[3], query);
            if (Is(seg, "quickbooks", "namelinks"))
            {
                if (method == "GET")
                    return GetNameLinks(query);
                if (method == "POST")
                    return AddNameLinks(body);
                if (method == "PUT")
                    return UpdateNameLinks(body);
            }
            if (method == "POST" && Is(seg, "quickbooks", "accounts"))
                return ExportAccounts(body);
            return Error(404, "Not found");
        }

        #region Sign-in

        WebApiReply SignIn(string body)
        {
            JObject request = JObject.Parse(body);
            string token = S(request, "token") ?? "";
            string companyId = S(request, "companyId") ?? "";
            JObject credentials = null;
            try
            {
                // The client sends Base64 of {key:"USER", secret:"PASS"} (unquoted keys).
                credentials = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(token)));
            }
            catch (Exception)
            {
            }
            JObject user = credentials == null ? null : FindUser(S(credentials, "key"), S(credentials, "secret"), false);

            var metadata = new JObject
            {
                ["status"] = "401",
                ["message"] = "Invalid user or password",
                ["ip_address"] = "127.0.0.1",
                ["port"] = Port,
                ["is_https"] = false,
                ["web_service_version"] = "1.0"
            };
            if (user == null)
                return Ok(new JObject { ["metadata"] = metadata, ["result"] = null });

            metadata["status"] = "200";
            metadata["message"] = "Login response forwarded successfully";
            metadata["firmId"] = S(user, "FirmId");
            var result = new JObject
            {
                ["AccessToken"] = IssueToken(user),
                ["SigninRequest"] = new JObject { ["Token"] = token, ["CompanyId"] = companyId }
            };
            return Ok(new JObject { ["metadata"] = metadata, ["result"] = result });
        }

        WebApiReply Login(string body)
        {
            JObject request = JObject.Parse(body);
            JObject user = FindUser(S(request, "Username"), S(request, "Password"), true);
            if (user == null)
                return Error(401, "Invalid user or password");
            return Ok(new JObject
            {
                ["IsAuthenticated"] = true,
                ["UserName"] = S(user, "UserName"),
                ["UserId"] = S(user, "UserId"),
                ["FirmId"] = S(user, "FirmId"),
                ["AccessToken"] = IssueToken(user),
                ["Message"] = "OK"
            });
        }

        /// <summary>Users entry whose Key (or, when allowed, UserName) and Secret match.</summary>
        JObject FindUser(string key, string secret, bool allowUserName)
        {
            if (string.IsNullOrEmpty(key) || secret == null)
                return null;
            return Arr("Users").OfType<JObject>().FirstOrDefault(u =>
                (Same(S(u, "Key"), key) || (allowUserName && Same(S(u, "UserName"), key))) && S(u, "Secret") == secret);
        }

        bool IsAuthorized(string header)
        {
            header = (header ?? "").Trim();
            if (!header.StartsWith(Scheme, StringComparison.OrdinalIgnoreCase))
                return false;
            var parameters = new TokenValidationParameters
            {
                IssuerSigningKey = Key(),
                ValidateIssuerSigningKey = true,
                ValidateIssuer = false,
                ValidateAudience = false,
                ValidateLifetime = true
            };
            try
            {
                new JwtSecurityTokenHandler().ValidateToken(header.Substring(Scheme.Length).Trim(), parameters, out SecurityToken _);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        static SymmetricSecurityKey Key()
        {
            return new SymmetricSecurityKey(Encoding.UTF8.GetBytes(SigningKey));
        }

        WebApiReply EnableIntegration(string id)
        {
            Obj("Integrations")[id] = new JObject { ["Id"] = id, ["Enabled"] = true, ["EnabledAt"] = DateTime.UtcNow.ToString("o") };
            Save();
            return Ok(new JObject { ["Message"] = "Integration enabled" });
        }

        #endregion

        #region Queues, value links, check and deposit requests

        WebApiReply GetQueue(JArray items, Dictionary<string, string> query)
        {
            string company = Q(query, "companyid");
            return Page(items.Where(i => string.IsNullOrEmpty(company) || string.IsNullOrEmpty(S(i, "CompanyId")) || Same(S(i, "CompanyId"), company))
                .Select(i => i.DeepClone()), query);
        }

        WebApiReply DeleteQueue(JArray items, string body)
        {
            var ids = new HashSet<string>(JArray.Parse(body).Select(t => (string)t));
            List<JToken> gone = items.Where(i => ids.Contains(S(i, "Id"))).ToList();
            foreach (JToken item in gone)
                item.Remove();
            Save();
            return Ok(new JObject { ["Message"] = "Deleted", ["Count"] = gone.Count });
        }

        WebApiReply AddValueLinks(string body)
        {
            if (!(P(JObject.Parse(body), "valueExternalLinks") is JArray links))
                return Error(400, "valueExternalLinks is required");
            var added = new JArray();
            foreach (JObject link in links.OfType<JObject>())
            {
                JObject copy = (JObject)link.DeepClone();
                copy["Id"] = NewId();
                Arr("ValueLinks").Add(copy);
                added.Add(copy.DeepClone());
            }
            Save();
            return Ok(new JObject { ["Message"] = "Value links added", ["valueExternalLinks"] = added });
        }

        WebApiReply UpdateRequests(string key, string body)
        {
            if (!(P(JObject.Parse(body), "ItemsToUpdate") is JArray items))
                return Error(400, "ItemsToUpdate is required");
            JObject store = Obj(key);
            foreach (JObject item in items.OfType<JObject>())
            {
                string id = S(item, "Id") ?? "";
                JObject entry = store[id] as JObject ?? new JObject();
                entry["Id"] = id;
                entry["CreditAccount"] = S(item, "CreditAccount");
                entry["DebitAccount"] = S(item, "DebitAccount");
                entry["CompanyId"] = S(item, "CompanyId");
                entry["Exported"] = true;
                store[id] = entry;
            }
            Save();
            return Ok(new JObject { ["Message"] = "Updated", ["Count"] = items.Count });
        }

        WebApiReply UpdateValuePayment(string txnId, string company, string body)
        {
            JObject changes = JObject.Parse(body);
            JToken link = Arr("ValueLinks").FirstOrDefault(l => S(l, "ExternalObjectId") == txnId
                && (string.IsNullOrEmpty(company) || Same(S(l, "ExtProgramId"), company)));
            if (link == null)
                return Error(404, "Value link not found");
            string paymentId = S(link, "ValuePayment");
            JObject payment = Arr("ValuePayments").OfType<JObject>().FirstOrDefault(p => S(p, "Id") == paymentId);
            if (payment == null)
            {
                payment = new JObject { ["Id"] = paymentId };
                Arr("ValuePayments").Add(payment);
            }
            foreach (JProperty change in changes.Properties())
                payment[change.Name] = change.Value.DeepClone();
            Save();
            return Ok(payment.DeepClone());
        }

        WebApiReply ExportAccounts(string body)
        {
            if (!(P(JObject.Parse(body), "Accounts") is JArray accounts))
                return Error(400, "Accounts is required");
            foreach (JObject account in accounts.OfType<JObject>())
                Obj("Accounts")[S(account, "CompanyId") ?? ""] = account.DeepClone();
            Save();
            return Ok(new JObject { ["Message"] = "Accounts saved", ["Count"] = accounts.Count });
        }

        #endregion

        #region Names, cases and name links

        WebApiReply SearchCases(string term, Dictionary<string, string> query)
        {
            var found = new List<JToken>();
            foreach (JObject c in Arr("Cases").OfType<JObject>().Where(c => (S(c, "CaseNumber") ?? "").Contains(term)))
            {
                var partyNames = new JArray();
                foreach (JToken id in P(c, "PartyIds") as JArray ?? new JArray())
                {
                    JObject name = FindName((string)id);
                    if (name != null)
                        partyNames.Add(new JObject { ["PartyName"] = Party(name), ["NameExternalLink"] = LinksOf((string)id) });
                }
                var caseBasic = new JObject { ["Id"] = P(c, "Id"), ["CaseNumber"] = P(c, "CaseNumber"), ["CaseName"] = P(c, "CaseName") };
                found.Add(new JObject { ["CaseBasic"] = caseBasic, ["PartyNames"] = partyNames });
            }
            return Page(found, query);
        }

        WebApiReply SearchNames(string term, Dictionary<string, string> query)
        {
            IEnumerable<JToken> found = Arr("Names").OfType<JObject>()
                .Where(n => (S(n, "FullName") ?? "").IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(n => new JObject { ["NameBasicWithProvider"] = Party(n), ["NameExternalLinks"] = LinksOf(S(n, "Id")) });
            return Page(found, query);
        }

        WebApiReply GetNameLinks(Dictionary<string, string> query)
        {
            string objectId = Q(query, "ExternalObjectId");
            string linkType = Q(query, "linkType");
            string program = Q(query, "ExtProgramId");
            var links = new JArray(Arr("NameLinks").Where(l =>
                (objectId == null || S(l, "ExternalObjectId") == objectId)
                && (string.IsNullOrEmpty(linkType) || S(l, "LinkType") == linkType)
                && (string.IsNullOrEmpty(program) || Same(S(l, "ExtProgramId"), program))).Select(l => l.DeepClone()));
            return Ok(new JObject { ["NameExternalLinks"] = links });
        }

        WebApiReply AddNameLinks(string body)
        {
            if (!(P(JObject.Parse(body), "nameExternalLinks") is JArray links))
                return Error(400, "nameExternalLinks is required");
            var added = new JArray();
            foreach (JObject link in links.OfType<JObject>())
            {
                JObject copy = (JObject)link.DeepClone();
                // A name keeps one link of a type to a company file: posting it again replaces it.
                JToken same = Arr("NameLinks").FirstOrDefault(l => S(l, "NameId") == S(copy, "NameId") && S(l, "LinkType") == S(copy, "LinkType") && Same(S(l, "ExtProgramId"), S(copy, "ExtProgramId")));
                copy["Id"] = same != null ? S(same, "Id") : string.IsNullOrEmpty(S(copy, "Id")) ? NewId() : S(copy, "Id");
                if (same != null)
                    same.Replace(copy);
                else
                    Arr("NameLinks").Add(copy);
                added.Add(copy.DeepClone());
            }
            Save();
            return Ok(new JObject { ["Message"] = "Name links added", ["NameExternalLinks"] = added });
        }

        /// <summary>
        /// PUT namelinks: {"ItemsToAddUpdate":[links]} updates by Id (adds when Id is empty);
        /// {"ItemsToDelete":["id"]} removes. Nothing changes when an id is unknown.
        /// </summary>
        WebApiReply UpdateNameLinks(string body)
        {
            JObject request = JObject.Parse(body);
            JArray updates = P(request, "ItemsToAddUpdate") as JArray ?? new JArray();
            JArray deletes = P(request, "ItemsToDelete") as JArray ?? new JArray();
            if (updates.Count == 0 && deletes.Count == 0)
                return Error(400, "ItemsToAddUpdate or ItemsToDelete is required");
            JArray links = Arr("NameLinks");
            IEnumerable<string> ids = updates.Select(u => S(u, "Id")).Where(id => !string.IsNullOrEmpty(id)).Concat(deletes.Select(d => (string)d));
            if (ids.Any(id => FindLink(id) == null))
                return Error(404, "Name link not found");

            var changed = new JArray();
            foreach (JObject update in updates.OfType<JObject>())
            {
                JObject copy = (JObject)update.DeepClone();
                JObject existing = FindLink(S(copy, "Id"));
                if (existing == null)
                {
                    copy["Id"] = NewId();
                    links.Add(copy);
                }
                else
                {
                    foreach (JProperty property in copy.Properties())
                        existing[property.Name] = property.Value;
                }
                changed.Add((existing ?? copy).DeepClone());
            }
            foreach (JToken id in deletes)
                FindLink((string)id).Remove();
            Save();
            return Ok(new JObject { ["Message"] = "Name links updated", ["NameExternalLinks"] = changed, ["Deleted"] = deletes.Count });
        }

        /// <summary>
        /// PUT Integrator/Name/{ListId}: copies the given MdlName fields onto every name linked to
        /// that accounting record (of the company ExtProgramId, when given).
        /// </summary>
        WebApiReply UpdateName(string listId, string program, string body)
        {
            if (!(P(JObject.Parse(body), "Name") is JObject update))
                return Error(400, "Name is required");
            var nameIds = Arr("NameLinks").Where(l => S(l, "ExternalObjectId") == listId
                && (string.IsNullOrEmpty(program) || Same(S(l, "ExtProgramId"), program))).Select(l => S(l, "NameId")).ToList();
            List<JObject> names = Arr("Names").OfType<JObject>().Where(n => nameIds.Contains(S(n, "Id"))).ToList();
            if (names.Count == 0)
                return Error(404, "Name link not found");
            foreach (JObject name in names)
                ApplyName(name, update);
            Save();
            return Ok(new JObject { ["Message"] = "Name updated", ["Names"] = new JArray(names.Select(n => n.DeepClone())) });
        }

        static void ApplyName(JObject name, JObject update)
        {
            foreach (string field in new[] { "FirstName", "MiddleName", "LastName" })
            {
                if (S(update, field) != null)
                    name[field] = S(update, field);
            }
            if (S(update, "Email") != null)
                name["FirstEmailAccount"] = S(update, "Email");
            if (P(update, "Phones") is JArray phones)
            {
                name["Phones"] = phones.DeepClone();
                name["FirstPhoneFormatNumber"] = phones.Count > 0 ? S(phones[0], "FormatNumber") : null;
            }
            if (P(update, "Address") is JObject address)
                name["DefaultAddress"] = address.DeepClone();

            string company = S(update, "CompanyName");
            if ((bool?)P(name, "IsPerson") == true)
            {
                string first = string.Join(" ", new[] { S(name, "FirstName"), S(name, "MiddleName") }.Where(s => !string.IsNullOrWhiteSpace(s)));
                string last = S(name, "LastName") ?? "";
                name["FullName"] = string.Join(" ", new[] { first, last }.Where(s => !string.IsNullOrWhiteSpace(s)));
                name["LastFirstFullName"] = last.Length > 0 && first.Length > 0 ? last + ", " + first : last + first;
                if (!string.IsNullOrEmpty(company) && P(name, "DefaultAddress") is JObject defaultAddress)
                    defaultAddress["Company"] = company;
            }
            else if (!string.IsNullOrEmpty(company))
            {
                name["FullName"] = company;
                name["LastFirstFullName"] = company;
                name["LastName"] = company;
            }
        }

        /// <summary>A copy of a Names entry as MdlParty, its NameExternalLink list empty.</summary>
        static JObject Party(JObject name)
        {
            JObject copy = (JObject)name.DeepClone();
            copy["NameExternalLink"] = new JArray();
            return copy;
        }

        /// <summary>NameLinks of one name; of one company (or of none) when company is given.</summary>
        JArray LinksOf(string nameId)
        {
            return new JArray(Arr("NameLinks").Where(l => S(l, "NameId") == nameId).Select(l => l.DeepClone()));
        }

        JObject FindName(string id)
        {
            return Arr("Names").OfType<JObject>().FirstOrDefault(n => S(n, "Id") == id);
        }

        JObject FindLink(string id)
        {
            return Arr("NameLinks").OfType<JObject>().FirstOrDefault(l => S(l, "Id") == id);
        }

        #endregion

        #region Helpers

        /// <summary>{"TotalPages": ceil(count / pageSize), "Payload": [page pageIndex (0-based)]}.</summary>
        static WebApiReply Page(IEnumerable<JToken> items, Dictionary<string, string> query)
        {
            List<JToken> all = items.ToList();
            int.TryParse(Q(query, "pageSize"), out int size);
            int.TryParse(Q(query, "pageIndex"), out int index);
            if (size <= 0)
                size = 50;
            index = Math.Max(0, index);
            return Ok(new JObject
            {
                ["TotalPages"] = (all.Count + size - 1) / size,
                ["Payload"] = new JArray(all.Skip(index * size).Take(size))
            });
        }

        /// <summary>Writes the state back to the data file (none when the file name is empty).</summary>
        void Save()
        {
            if (!string.IsNullOrEmpty(dataFile))
                File.WriteAllText(dataFile, Data.ToString(Formatting.Indented));
        }

        JArray Arr(string key)
        {
            if (!(Data[key] is JArray array))
                Data[key] = array = new JArray();
            return array;
        }

        JObject Obj(string key)
        {
            if (!(Data[key] is JObject obj))
                Data[key] = obj = new JObject();
            return obj;
        }

        static WebApiReply Ok(JToken body)
        {
            return new WebApiReply { Status = 200, Body = body };
        }

        static WebApiReply Error(int status, string message)
        {
            return new WebApiReply { Status = status, Body = new JObject { ["Message"] = message } };
        }

        static string NewId()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>Property of an object, name matched case-insensitively; null otherwise.</summary>
        static JToken P(JToken token, string name)
        {
            return (token as JObject)?.GetValue(name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Property as text (numbers as written); null when missing or null.</summary>
        static string S(JToken token, string name)
        {
            JToken value = P(token, name);
            if (value == null || value.Type == JTokenType.Null)
                return null;
            return value is JValue ? Convert.ToString(((JValue)value).Value, System.Globalization.CultureInfo.InvariantCulture) : value.ToString(Formatting.None);
        }

        static string Q(Dictionary<string, string> query, string name)
        {
            return query.TryGetValue(name, out string value) ? value : null;
        }

        static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Path segments against a pattern, case-insensitive; "*" matches any segment.</summary>
        static bool Is(string[] seg, params string[] pattern)
        {
            return seg.Length == pattern.Length && seg.Zip(pattern, (s, p) => p == "*" || Same(s, p)).All(m => m);
        }

        static Dictionary<string, string> ParseQuery(string query)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                result[Unescape(kv[0])] = kv.Length > 1 ? Unescape(kv[1]) : "";
            }
            return result;
        }

        static string Unescape(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        #endregion
    }
}
