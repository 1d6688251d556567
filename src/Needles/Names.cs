/*
 * Wraps a REST API for names: searching parties, reading and clearing a name queue, creating,
 * updating and removing name links, updating a name, and reading mini-directory entries. Every
 * call builds a relative URI and sends it through NeedleRestAPI with the access token held in
 * Common.NeedleApiUser. Each method then either returns the raw NeedleAPIResponse or deserializes
 * the JSON body with Newtonsoft.Json. The list readers page through results by incrementing a
 * zero-based page index until it reaches the TotalPages reported by the last parsed page. The
 * class has no fields, so its methods share no state and can be called in any order once a token
 * is available.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Serialization.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;

namespace SelteTia.Needles
{
    public class Names
    {
        /// <summary>
        /// Collects parties for a case or name search across all result pages, 50 per page.
        /// totalPages starts at 1, so the first page is always requested, and each parsed page
        /// replaces it with that page's TotalPages. Example: a TotalPages of 3 fetches pages 0, 1
        /// and 2, and the loop stops when pageIndex becomes 3. A searchType other than "case" or
        /// "name" still fetches page 0 but adds nothing. Exceptions are rethrown to the caller.
        /// </summary>
        public List<MdlParty> SearchProviders(string companyId, string searchType, string search)
        {
            List<MdlParty> parties = new List<MdlParty>();
            try
            {
                int pageIndex = 0;
                int pageSize = 50;
                int totalPages = 1;

                do
                {
                    // The search text is percent-escaped so that spaces or slashes stay inside one
                    // path segment; searchType and companyId are inserted as given.
                    string uri = $"/Quickbooks/search/{searchType}/{Uri.EscapeDataString(search)}?pageIndex={pageIndex}&pageSize={pageSize}";
                    // With a company id the query gains a companyid parameter; otherwise the
                    // search is sent without one.
                    if (!string.IsNullOrEmpty(companyId))
                    {
                        uri = $"/Quickbooks/search/{searchType}/{Uri.EscapeDataString(search)}?companyid={companyId}&pageIndex={pageIndex}&pageSize={pageSize}";
                    }
                    NeedleAPIResponse response = NeedleRestAPI.Get(uri, Common.NeedleApiUser.AccessToken);
                    // A non-OK status skips parsing, so totalPages keeps its previous value and
                    // the loop moves on to the next page index.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        Newtonsoft.Json.Linq.JObject obj = null;
                        // A body that TryParseJSON rejects ends the whole search with null, and
                        // parties gathered from earlier pages are not returned, so callers must
                        // handle null as well as an empty list.
                        if (!Common.TryParseJSON(response.Content, out obj))
                        {
                            return null;
                        }
                        if (!string.IsNullOrEmpty(response.Content))
                        {
                            if (searchType == "case")
                            {
                                // Case results nest parties: each payload item may list several
                                // party names, and each one becomes its own entry in the result.
                                var rs = JsonConvert.DeserializeObject<MdlSearchByCaseRs>(response.Content);
                                if (rs != null)
                                {
                                    totalPages = rs.TotalPages;
                                    foreach (var pl in rs.Payload)
                                    {
                                        if (pl.PartyNames != null)
                                        {
                                            foreach (MdlPartyName partyName in pl.PartyNames)
                                            {
                                                MdlParty party = partyName.PartyName;
                                                // Links carried beside the party name are appended
                                                // to the party's own NameExternalLink list, which
                                                // must already be non-null for AddRange to run.
                                                if (partyName.NameExternalLink != null && partyName.NameExternalLink.Count > 0)
                                                    party.NameExternalLink.AddRange(partyName.NameExternalLink);
                                                parties.Add(party);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (searchType == "name")
                            {
                                var rs = JsonConvert.DeserializeObject<MdlSearchByNameRs>(response.Content);
                                if (rs != null)
                                {
                                    totalPages = rs.TotalPages;
                                    foreach (var pl in rs.Payload)
                                    {
                                        // Name results hold one party per payload item, taken from
                                        // NameBasicWithProvider, with its NameExternalLinks
                                        // appended the same way.
                                        MdlParty party = pl.NameBasicWithProvider;
                                        if (pl.NameExternalLinks != null && pl.NameExternalLinks.Count > 0) party.NameExternalLink.AddRange(pl.NameExternalLinks);
                                        parties.Add(party);
                                    }
                                }
                            }
                        }
                    }
                    pageIndex++;
                }
                while (totalPages > pageIndex);
            }
            catch (Exception)
            {

                throw;
            }

            return parties;
        }

        /// <summary>
        /// Gathers every queued name entry for one company, 50 per page, and reports problems
        /// through bgWorker instead of throwing. A non-OK page posts its status code and message as
        /// progress at 0 percent, and the loop continues with the next page index. An exception is
        /// reported, written to the application log, and the pages gathered so far are returned;
        /// unparseable JSON returns null. bgWorker must have WorkerReportsProgress enabled, because
        /// ReportProgress throws otherwise.
        /// </summary>
        public List<MdlNameQueuePayload> GetNameQueue(string companyId, BackgroundWorker bgWorker)
        {
            List<MdlNameQueuePayload> queues = new List<MdlNameQueuePayload>();
            try
            {
                int? pageIndex = 0;
                int totalPages = 1;
                int? pageSize = 50;

                do
                {
                    // The company id is always sent here and is escaped, so a null companyId makes
                    // Uri.EscapeDataString throw, which the catch below reports.
                    string uri = $"/Quickbooks/namequeue?companyid={Uri.EscapeDataString(companyId)}&pageIndex={pageIndex}&pageSize={pageSize}";
                    NeedleAPIResponse response = NeedleRestAPI.Get(uri, Common.NeedleApiUser.AccessToken);
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        JObject obj = null;
                        if (!Common.TryParseJSON(response.Content, out obj))
                        {
                            return null;
                        }
                        if (!string.IsNullOrEmpty(response.Content))
                        {
                            MdlNameQueueRs rs = JsonConvert.DeserializeObject<MdlNameQueueRs>(response.Content);
                            if (rs != null)
                            {
                                // Payload must be non-null, since AddRange rejects a null
                                // collection.
                                queues.AddRange(rs.Payload);
                                totalPages = rs.TotalPages;
                            }
                        }
                    }
                    else
                    {
                        bgWorker.ReportProgress(0, "API Response Code: " + response.StatusCode);
                        bgWorker.ReportProgress(0, response.StatusMessage);
                    }
                    pageIndex++;
                }
                while (totalPages > pageIndex);
            }
            catch (Exception ex)
            {
                bgWorker.ReportProgress(0, "Error:");
                bgWorker.ReportProgress(0, ex.Message);
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
            }

            return queues;
        }

        /// <summary>
        /// Fetches one page of the queue without a company filter, using Common.Settings.PageSize,
        /// and leaves paging to the caller through totalPages. totalPages is set to 1 before the
        /// request, so the out value is usable even when the status is not OK or an exception
        /// occurs. Exceptions are logged and passed to Common.ExceptionHandler. Null is returned
        /// only when the body is not valid JSON.
        /// </summary>
        public List<MdlNameQueuePayload> GetNameQueue(int pageIndex, out int totalPages)
        {
            totalPages = 1;
            List<MdlNameQueuePayload> queues = new List<MdlNameQueuePayload>();
            try
            {
                int? pageSize = Common.Settings.PageSize;
                string uri = $"/Quickbooks/namequeue?pageIndex={pageIndex}&pageSize={pageSize}";
                NeedleAPIResponse response = NeedleRestAPI.Get(uri, Common.NeedleApiUser.AccessToken);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    JObject obj = null;
                    if (!Common.TryParseJSON(response.Content, out obj))
                    {
                        return null;
                    }
                    if (!string.IsNullOrEmpty(response.Content))
                    {
                        MdlNameQueueRs rs = JsonConvert.DeserializeObject<MdlNameQueueRs>(response.Content);
                        if (rs != null)
                        {
                            queues.AddRange(rs.Payload);
                            totalPages = rs.TotalPages;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
                Common.ExceptionHandler(ex);
            }

            return queues;
        }

        /// <summary>
        /// Looks up name links for one external object, sending linkType 1 when isCustomer is true
        /// and 2 otherwise. listId goes into the query as given. The raw response is returned, so
        /// the caller must check its status and body.
        /// </summary>
        public NeedleAPIResponse GetNameLink(string listId, bool isCustomer)
        {
            try
            {
                string uri = "/Quickbooks/namelinks?ExternalObjectId=" + listId + "&linkType=" + (isCustomer ? "1" : "2");
                NeedleAPIResponse response = NeedleRestAPI.Get(uri, Common.NeedleApiUser.AccessToken);
                return response;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Serializes the new links with default Newtonsoft settings and POSTs them; success is
        /// judged by the caller from the returned response.
        /// </summary>
        public NeedleAPIResponse AddNameLink(MdlPostNewNameLink newNameLinks)
        {
            try
            {
                string uri = "/Quickbooks/namelinks";
                string json = JsonConvert.SerializeObject(newNameLinks);
                NeedleAPIResponse response = NeedleRestAPI.Post(uri, Common.NeedleApiUser.AccessToken, json);
                return response;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Uses the same namelinks endpoint as AddNameLink, but with a PUT of the serialized
        /// update.
        /// </summary>
        public NeedleAPIResponse UpdateNameLink(MdlPostUpdateNameLink updateNameLinks)
        {
            try
            {
                string uri = "/Quickbooks/namelinks";
                string json = JsonConvert.SerializeObject(updateNameLinks);
                NeedleAPIResponse response = NeedleRestAPI.Put(uri, Common.NeedleApiUser.AccessToken, json);
                return response;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Updates one name addressed by ListId. qbCompanyName is escaped into the ExtProgramId
        /// query parameter, and the serialized update is sent as the PUT body.
        /// </summary>
        public NeedleAPIResponse UpdateName(MdlNameUpdate updateName, string ListId, string qbCompanyName)
        {
            try
            {
                string uri = "/Quickbooks/Integrator/Name/" + ListId + "?ExtProgramId=" + Uri.EscapeDataString(qbCompanyName);

                string json = JsonConvert.SerializeObject(updateName);
                NeedleAPIResponse response = NeedleRestAPI.Put(uri, Common.NeedleApiUser.AccessToken, json);
                return response;
            }
            catch (Exception)
            {

                throw;
            }
        }

        public NeedleAPIResponse UnlinkName(string nameLinkId)
        {
            try
            {
                string uri = "/Quickbooks/namelinks";
                // The body is built by string concatenation rather than serialization, with the
                // single nameLinkId as the only ItemsToDelete entry, and it is PUT to the
                // namelinks endpoint.
                string json = "{\"ItemsToDelete\": [\"" + nameLinkId + "\"],}";
                NeedleAPIResponse response = NeedleRestAPI.Put(uri, Common.NeedleApiUser.AccessToken, json);
                return response;
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Deletes queue entries by sending their ids as a JSON array in the body of a DELETE
        /// request. It returns true only for 200 OK, false for any other status, and lets
        /// exceptions propagate.
        /// </summary>
        public bool DeleteNameQueue(List<string> queueIds)
        {
            bool isSuccess = false;
            try
            {
                string uri = "/Quickbooks/namequeue";
                string json = JsonConvert.SerializeObject(queueIds);
                NeedleAPIResponse response = NeedleRestAPI.Delete(uri, Common.NeedleApiUser.AccessToken, json);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    isSuccess = true;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return isSuccess;
        }

        /// <summary>
        /// Reads the mini-directory list for the given entity, which is appended as a path segment.
        /// A non-OK status or an empty body returns an empty list, while a body of JSON null
        /// deserializes to null.
        /// </summary>
        public List<MdlPrefix> GetMiniDirectories(string entity)
        {
            List<MdlPrefix> mprefix = new List<MdlPrefix>();
            try
            {
                string uri = "/minidirectory/" + entity;
                NeedleAPIResponse response = NeedleRestAPI.Get(uri, Common.NeedleApiUser.AccessToken);
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    if (!string.IsNullOrEmpty(response.Content))
                    {
                        mprefix = JsonConvert.DeserializeObject<List<MdlPrefix>>(response.Content);
                    }
                }

                return mprefix;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
