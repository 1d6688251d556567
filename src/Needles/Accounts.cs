using Newtonsoft.Json;
using System;
using System.Net;

namespace SelteTia.Needles
{
    /// <summary>
    /// Sends the chart of accounts of the company file to the web API, with the signed-in user's
    /// access token held in Common.NeedleApiUser.
    /// </summary>
    public class Accounts
    {
        /// <summary>
        /// Export Chart of Accounts
        /// </summary>
        /// <param name="exportAccounts"></param>
        /// <returns></returns>
        public bool ExportAccounts(MdlExportAccountRq exportAccounts)
        {
            bool isSuccess = false;
            try
            {
                //Url
                string url = "/Quickbooks/accounts";
                string inputJson = JsonConvert.SerializeObject(exportAccounts);

                NeedleAPIResponse response = NeedleRestAPI.Post(url, Common.NeedleApiUser.AccessToken, inputJson);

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
