/*
 * Reads and updates the QuickBooks check and deposit queues through the NeedleRestAPI helpers,
 * passing Common.NeedleApiUser.AccessToken as the token on every call. Each queue has two readers.
 * One walks every page for a company in fixed 50-item pages and reports problems through a
 * BackgroundWorker. The other fetches one page sized by Common.Settings.PageSize and returns the
 * page count, so the caller drives the paging. The write methods serialize their argument with
 * Json.NET, count only HTTP 200 as success and let exceptions reach the caller.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;

namespace SelteTia.Needles
{
    /// <summary>
    /// Holds no state, so each method call stands on its own; Common.NeedleApiUser must already be
    /// set, since every request reads its AccessToken.
    /// </summary>
    public class Transactions
    {
        /// <summary>
        /// Get Check Queue Data
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public List<MdlCheckPayload> GetCheckQueue(string companyId, BackgroundWorker bgWorker)
        {
            // Collects payloads across pages; when an exception stops the loop, whatever was
            // gathered so far is returned.
            List<MdlCheckPayload> lstCheckPayload = new List<MdlCheckPayload>();
            try
            {
                // Paging starts at 0 and runs while totalPages > pageIndex: with TotalPages 3,
                // pages 0, 1 and 2 are fetched and the loop stops when pageIndex reaches 3.
                var pageIndex = Convert.ToInt32(0);
                var pageSize = Convert.ToInt32(50);
                // Starting at 1 makes page 0 always requested; if that first reply is not 200,
                // pageIndex becomes 1 and the loop ends after one attempt.
                int totalPages = 1;
                do
                {
                    // Uri.EscapeDataString keeps companyId from breaking the query string, so A&B
                    // is sent as A%26B.
                    string url = "/Quickbooks/checkqueue?companyid=" + Uri.EscapeDataString(companyId) + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize;
                    NeedleAPIResponse response = NeedleRestAPI.Get(url, Common.NeedleApiUser.AccessToken);

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        JObject parseJObject = null;
                        // A body that Common.TryParseJSON rejects ends the method with null
                        // instead of the list, dropping pages already gathered, so callers must
                        // handle both null and an empty list.
                        if (!Common.TryParseJSON(response.Content, out parseJObject))
                            return null;
                        if (!string.IsNullOrEmpty(response.Content))
                        {
                            JToken token = JToken.Parse(response.Content);
                            MdlCheckQueueRs tmpQueues = JsonConvert.DeserializeObject<MdlCheckQueueRs>(response.Content);
                            if (tmpQueues != null)
                            {
                                // AddRange throws ArgumentNullException when Payload is null; the
                                // catch below then returns the pages read so far.
                                lstCheckPayload.AddRange(tmpQueues.Payload);
                                // TotalPages is re-read on every page, so the loop bound follows
                                // the latest reply.
                                totalPages = tmpQueues.TotalPages;
                            }
                        }
                    }
                    else
                    {
                        // A non-200 page is reported but skipped: pageIndex still advances, so the
                        // next page is tried with the last known page count.
                        bgWorker.ReportProgress(0, "API Response Code: " + response.StatusCode);
                        bgWorker.ReportProgress(0, response.StatusMessage);
                    }
                    pageIndex++;
                } while (totalPages > pageIndex);
            }
            catch (Exception ex)
            {
                // ReportProgress throws InvalidOperationException if the worker was not created
                // with WorkerReportsProgress set, and here that would escape the catch block.
                bgWorker.ReportProgress(0, "Error:");
                bgWorker.ReportProgress(0, ex.Message);
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
            }
            return lstCheckPayload;
        }

        /// <summary>
        /// Get Check Queue Data
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="totalPages"></param>
        /// <returns></returns>
        public List<MdlCheckPayload> GetCheckQueue(int pageIndex, out int totalPages)
        {
            // Defaults to 1, so a failed or empty fetch tells the caller there is a single page
            // and nothing more to read.
            totalPages = 1;
            List<MdlCheckPayload> lstCheckPayload = new List<MdlCheckPayload>();
            try
            {
                // Page size comes from Common.Settings.PageSize rather than the fixed 50, and this
                // URL carries no companyid filter.
                int pageSize = Common.Settings.PageSize;
                string url = "/Quickbooks/checkqueue?pageIndex=" + pageIndex + "&pageSize=" + pageSize;
                NeedleAPIResponse response = NeedleRestAPI.Get(url, Common.NeedleApiUser.AccessToken);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    JObject parseJObject = null;
                    // As in the worker overload, a body Common.TryParseJSON rejects gives null,
                    // while totalPages stays 1.
                    if (!Common.TryParseJSON(response.Content, out parseJObject))
                        return null;
                    if (!string.IsNullOrEmpty(response.Content))
                    {
                        JToken token = JToken.Parse(response.Content);
                        MdlCheckQueueRs tmpQueues = JsonConvert.DeserializeObject<MdlCheckQueueRs>(response.Content);
                        if (tmpQueues != null)
                        {
                            lstCheckPayload.AddRange(tmpQueues.Payload);
                            totalPages = tmpQueues.TotalPages;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
                // After logging, the error goes to Common.ExceptionHandler instead of a worker,
                // and the empty list is still returned.
                Common.ExceptionHandler(ex);
            }
            return lstCheckPayload;
        }

        /// <summary>
        /// Get Deposit Queue Data
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="bgWorker"></param>
        /// <returns></returns>
        public List<MdlDepositPayload> GetDepositQueue(string companyId, BackgroundWorker bgWorker)
        {
            // Follows the same paging rules as the check-queue worker overload: 50 items per page
            // from index 0 while TotalPages exceeds the index, skipped pages on non-200 replies,
            // and null for a body Common.TryParseJSON rejects.
            List<MdlDepositPayload> lstDepositPayload = new List<MdlDepositPayload>();
            try
            {
                var pageIndex = Convert.ToInt32(0);
                var pageSize = Convert.ToInt32(50);
                int totalPages = 1;
                do
                {
                    string url = "/Quickbooks/depositqueue?companyid=" + Uri.EscapeDataString(companyId) + "&pageIndex=" + pageIndex + "&pageSize=" + pageSize;
                    NeedleAPIResponse response = NeedleRestAPI.Get(url, Common.NeedleApiUser.AccessToken);

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        JObject parseJObject = null;
                        if (!Common.TryParseJSON(response.Content, out parseJObject))
                            return null;
                        if (!string.IsNullOrEmpty(response.Content))
                        {
                            MdlDepositQueueRs tmpQueues = JsonConvert.DeserializeObject<MdlDepositQueueRs>(response.Content);
                            if (tmpQueues != null)
                            {
                                lstDepositPayload.AddRange(tmpQueues.Payload);
                                totalPages = tmpQueues.TotalPages;
                            }
                        }
                    }
                    else
                    {
                        bgWorker.ReportProgress(0, "API Response Code: " + response.StatusCode);
                        bgWorker.ReportProgress(0, response.StatusMessage);
                    }
                    pageIndex++;
                } while (totalPages > pageIndex);
            }

            catch (Exception ex)
            {
                // Errors are both shown through the worker and written with Common.ApplicationLog;
                // the list gathered so far is still returned.
                bgWorker.ReportProgress(0, "Error:");
                bgWorker.ReportProgress(0, ex.Message);
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
            }
            return lstDepositPayload;
        }

        /// <summary>
        /// Get Deposit Queue Data
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="totalPages"></param>
        /// <returns></returns>
        public List<MdlDepositPayload> GetDepositQueue(int pageIndex, out int totalPages)
        {
            // Reads one deposit page under the same rules as the single-page check reader:
            // totalPages falls back to 1, and the page size comes from Common.Settings.PageSize.
            totalPages = 1;
            List<MdlDepositPayload> lstDepositPayload = new List<MdlDepositPayload>();
            try
            {
                int pageSize = Common.Settings.PageSize;

                string url = "/Quickbooks/depositqueue?pageIndex=" + pageIndex + "&pageSize=" + pageSize;
                NeedleAPIResponse response = NeedleRestAPI.Get(url, Common.NeedleApiUser.AccessToken);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    JObject parseJObject = null;
                    if (!Common.TryParseJSON(response.Content, out parseJObject))
                        return null;
                    if (!string.IsNullOrEmpty(response.Content))
                    {
                        MdlDepositQueueRs tmpQueues = JsonConvert.DeserializeObject<MdlDepositQueueRs>(response.Content);
                        if (tmpQueues != null)
                        {
                            lstDepositPayload.AddRange(tmpQueues.Payload);
                            totalPages = tmpQueues.TotalPages;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
                Common.ExceptionHandler(ex);
            }
            return lstDepositPayload;
        }

        /// <summary>
        /// Update Value Link Info For Check and Deposit Queue
        /// </summary>
        /// <param name="newValueLinks"></param>
        /// <returns></returns>
        public bool UpdateValueLink(MdlPostNewValueLink newValueLinks)
        {
            // Only an exact 200 counts as success, so other 2xx codes such as 201 or 204 return
            // false.
            bool isSuccess = false;
            try
            {
                //Url
                string url = "/Quickbooks/valuelinks";
                // The whole MdlPostNewValueLink is sent as the POST body, using Json.NET's default
                // settings.
                string inputJson = JsonConvert.SerializeObject(newValueLinks);

                NeedleAPIResponse response = NeedleRestAPI.Post(url, Common.NeedleApiUser.AccessToken, inputJson);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    isSuccess = true;
                }
            }
            catch (Exception)
            {
                // Exceptions, including transport failures that the helper's .Result wraps in
                // AggregateException, are rethrown to the caller with their stack trace kept.
                throw;
            }
            return isSuccess;
        }

        /// <summary>
        /// Delete Check Queue
        /// </summary>
        /// <param name="queueIds"></param>
        /// <returns></returns>
        public bool DeleteCheckQueue(List<string> queueIds)
        {
            bool isSuccess = false;
            try
            {
                //Url
                string url = "/Quickbooks/checkqueue ";
                // The ids are sent as a JSON array, for example ["7","9"], in the body of a DELETE
                // request.
                string inputJson = JsonConvert.SerializeObject(queueIds);

                NeedleAPIResponse response = NeedleRestAPI.Delete(url, Common.NeedleApiUser.AccessToken, inputJson);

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
        /// Delete Deposit Queue
        /// </summary>
        /// <param name="queueIds"></param>
        /// <returns></returns>
        public bool DeleteDepositQueue(List<string> queueIds)
        {
            bool isSuccess = false;
            try
            {
                //Url
                string url = "/Quickbooks/depositqueue ";
                // Same as the check-queue delete, with the ids sent as a JSON array in a DELETE
                // body to the deposit queue.
                string inputJson = JsonConvert.SerializeObject(queueIds);

                NeedleAPIResponse response = NeedleRestAPI.Delete(url, Common.NeedleApiUser.AccessToken, inputJson);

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
        /// Update Check and Deposit Queue
        /// </summary>
        /// <param name="updateItems"></param>
        /// <param name="isDeposit"></param>
        /// <returns></returns>
        public bool UpdateCheckDeposit(MdlUpdateCheckDeposit updateItems, bool isDeposit)
        {
            bool isSuccess = false;
            try
            {
                //Url
                string url = isDeposit ? "/Quickbooks/Integrator/depositrequests" : "/Quickbooks/Integrator/checkrequests";
                // isDeposit true sends the update to depositrequests and false to checkrequests;
                // both use PUT with the same serialized MdlUpdateCheckDeposit.
                string inputJson = JsonConvert.SerializeObject(updateItems);

                NeedleAPIResponse response = NeedleRestAPI.Put(url, Common.NeedleApiUser.AccessToken, inputJson);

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
        /// Update Check and Revised
        /// </summary>
        /// <param name="updateCheck"></param>
        /// <param name="txnId"></param>
        /// <returns></returns>
        public bool UpdateCheck(Dictionary<string, object> updateCheck, string txnId, string qbCompanyName)
        {
            bool isSuccess = false;
            try
            {
                //Url

                string url = "/Quickbooks/Integrator/valuepayment/" + txnId + "?QBCompanyName=" + Uri.EscapeDataString(qbCompanyName);
                // txnId becomes a path segment. The company name is escaped as a query value, so
                // Smith & Co becomes Smith%20%26%20Co. The dictionary is serialized as one JSON
                // object of its keys and values.
                string inputJson = JsonConvert.SerializeObject(updateCheck);

                NeedleAPIResponse response = NeedleRestAPI.Put(url, Common.NeedleApiUser.AccessToken, inputJson);

                // As with the other writes, any status but 200 returns false, and a thrown
                // exception reaches the caller instead.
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
    }
}
