/*
 * Sends the integration's HTTP calls to the Needles service and turns the replies into login
 * models. Post, Get, Put and Delete each build a short-lived HttpClient on
 * Common.NeedleApiBaseUrl. When a token is given they add a NeedlesToken authorization header,
 * then block on the reply and copy its body, status code and reason phrase into a
 * NeedleAPIResponse. GetLogin and EnableIntegration are thin wrappers over these helpers.
 * APISignIn instead posts to a separately configured sign-in proxy, then reads the returned
 * metadata and the JWT claims named in NeedlesClaims into an MdlLogin.
 */
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Security.Claims;
using RestSharp;

namespace SelteTia.Needles
{
    /// <summary>
    /// Claim type names read from the service's JWT.
    /// </summary>
    public static class NeedlesClaims
    {
        public static string FirmId = "FirmId";
        /// <summary>
        /// These strings are compared with == against the raw claim types in the token payload, so
        /// they must match exactly, case included. APISignIn reads FirmId, StaffId and StaffCode
        /// this way to fill FirmId, UserId and UserName.
        /// </summary>
        public static string StaffId = "Sid";
        public static string StaffCode = "unique_name";
        public static string StaffRoles = "role";
        public static string IntegrationId = "IntegrationId";
        public static string TimeZone = "TimeZone";
        public static string Token = "Token";
        public static string Modules = "Modules";
        public static string StaffEmail = "Email";
        public static string StaffNickname = "Nickname";
        public static string StaffFullName = "FullName";
    }

    /// <summary>
    /// Holds no fields, and every helper opens and disposes its own HttpClient, so nothing carries
    /// over from one call to the next.
    /// </summary>
    public class NeedleRestAPI
    {
        /// <summary>
        /// Sends a JSON login request through RestSharp's synchronous Execute, apart from the
        /// HttpClient helpers below and from Common.NeedleApiBaseUrl.
        /// </summary>
        public void CallAPI()
        {
            #region My API with RestsHARP
            
            var client = new RestClient("http://203.0.113.10:8801/Login");
            var request = new RestRequest(Method.POST);
            request.AddHeader("postman-token", "9550e2e0-63a7-cbb8-7936-5ca5572a00c6");
            request.AddHeader("cache-control", "no-cache");
            request.AddHeader("content-type", "application/json");
            request.AddParameter("application/json", "{\r\n  \"Username\": \"<username>\",\r\n  \"Password\": \"<password>\"\r\n}", ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            #endregion
        }

        /// <summary>
        /// Login API
        /// </summary>
        /// <param name="strUser"></param>
        /// <param name="strPassword"></param>
        /// <returns></returns>
        public static MdlLogin GetLogin(string strUser, string strPassword)
        {
            // Stays null unless the service answers 200 with a non-empty body, so callers must
            // null-check the result.
            MdlLogin login = null;

            string uRL = "/Login";

            // The user name and password are written as JSON strings, so a quote or backslash in
            // them is escaped.
            string body = "{\r\n  \"Username\": " + JsonConvert.ToString(strUser) + ",\r\n  \"Password\": " + JsonConvert.ToString(strPassword) + "\r\n}";

            // The empty authorization string makes Post leave out the header, since no token
            // exists yet at login.
            NeedleAPIResponse response = NeedleRestAPI.Post(uRL, "", body);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                if (!string.IsNullOrEmpty(response.Content))
                    login = JsonConvert.DeserializeObject<MdlLogin>(response.Content);
            }

            return login;
        }

        /// <summary>
        /// Staff Login API
        /// </summary>
        /// <param name="strUser"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static MdlLogin APISignIn(string strUser, string strPassword, string strCompanyId)
        {
            // Starts as a failed result; only the nested checks below switch it to authenticated.
            MdlLogin login = new MdlLogin();
            string url = "users/signin";
            // JsonConvert.ToString adds the surrounding quotes and escapes, so user a and password
            // b give the text {key:"a", secret:"b"}, with the key names left unquoted, before
            // Common.Base64Encode is applied.
            string credentialKey = Common.Base64Encode("{key:" + JsonConvert.ToString(strUser) + ", secret:" + JsonConvert.ToString(strPassword) + "}");
            // The encoded credential and the company id are sent as the two JSON string properties
            // token and companyId.
            string body = "{\"token\": " + JsonConvert.ToString(credentialKey) + ",\"companyId\": " + JsonConvert.ToString(strCompanyId) + "}";
            NeedleAPIResponse response = new NeedleAPIResponse();

            // A missing SignInProxy setting leaves baseUrl null, and new Uri then throws
            // ArgumentNullException before any request is made.
            var baseUrl = ConfigurationManager.AppSettings["SignInProxy"];
            var baseAddress = new Uri(baseUrl);
            using (var httpClient = new HttpClient { BaseAddress = baseAddress })
            {
                using (var content = new StringContent(body, Encoding.UTF8, "application/json"))
                {
                    // .Result blocks until the reply arrives; a transport failure surfaces as
                    // AggregateException, while an HTTP error status does not throw and is kept in
                    // response.
                    var result = httpClient.PostAsync(url, content);
                    response.Content = result.Result.Content.ReadAsStringAsync().Result;
                    response.IsSuccessStatusCode = result.Result.IsSuccessStatusCode;
                    response.StatusCode = result.Result.StatusCode;
                    response.StatusMessage = result.Result.ReasonPhrase;
                }
            }

            // Token holds the encoded credential whatever the outcome, so a failed result still
            // carries it.
            login.Token = credentialKey;
            login.IsAuthenticated = false;
            login.Message = "User and/or password are incorrect";

            if (response.StatusCode == HttpStatusCode.OK)
            {
                if (!string.IsNullOrEmpty(response.Content))
                {
                    var output = JsonConvert.DeserializeObject<MdlSignIn>(response.Content);
                    // Authentication needs three things at once: a 200 HTTP status, a metadata
                    // status that prints as 200, and a message equal to the exact success text
                    // below; any other mix keeps the defaults set above.
                    if (output != null && output.metadata.ContainsKey("status") && output.metadata["status"].ToString() == "200")
                    {
                        if (output.metadata.ContainsKey("message") && Convert.ToString(output.metadata["message"]) == "Login response forwarded successfully")
                        {
                            login.CompanyId = strCompanyId;
                            login.Message = Convert.ToString(output.metadata["message"]);
                            login.IsAuthenticated = true;

                            // Each connection detail is copied only when its key is present, so
                            // absent keys leave the MdlLogin defaults. Convert.ToInt32 and
                            // Convert.ToBoolean throw on values they can't convert, such as a port
                            // of "abc".
                            if (output.metadata.ContainsKey("ip_address"))
                            {
                                login.IPAddress = output.metadata["ip_address"].ToString();
                            }
                            if (output.metadata.ContainsKey("port"))
                            {
                                login.Port = Convert.ToInt32(output.metadata["port"]);
                            }

                            if (output.metadata.ContainsKey("is_https"))
                            {
                                login.Ishttps = Convert.ToBoolean(output.metadata["is_https"]);
                            }
                            if (output.metadata.ContainsKey("web_service_version"))
                            {
                                login.WebServiceVersion = Convert.ToString(output.metadata["web_service_version"]);
                            }
                            // This FirmId is provisional: a non-empty AccessToken below overwrites
                            // it with the token's FirmId claim.
                            if (output.metadata.ContainsKey("firmId"))
                            {
                                login.FirmId = Convert.ToString(output.metadata["firmId"]);
                            }
                            if (output.result != null)
                            {
                                if (output.result.ContainsKey("SigninRequest"))
                                {
                                    // The value is turned into text by Convert.ToString and parsed
                                    // again as MdlSigninRequest; an empty value leaves
                                    // SigninRequest unset.
                                    var siningRequest = Convert.ToString(output.result["SigninRequest"]);
                                    if (!string.IsNullOrEmpty(siningRequest))
                                    {
                                        login.SigninRequest = JsonConvert.DeserializeObject<MdlSigninRequest>(siningRequest);
                                    }
                                }
                                string jwttoken = "";
                                if (output.result.ContainsKey("AccessToken"))
                                {
                                    jwttoken = Convert.ToString(output.result["AccessToken"]);
                                    login.AccessToken = Convert.ToString(output.result["AccessToken"]);
                                }

                                if (!string.IsNullOrEmpty(jwttoken))
                                {
                                    var handler = new JwtSecurityTokenHandler();
                                    // ReadToken decodes the JWT only to read its claims. First
                                    // throws InvalidOperationException if FirmId, Sid or
                                    // unique_name is missing, so the exception leaves APISignIn
                                    // after IsAuthenticated was already set and no MdlLogin is
                                    // returned.
                                    var tokenS = handler.ReadToken(jwttoken) as JwtSecurityToken;
                                    login.FirmId = tokenS.Claims.First(claim => claim.Type == NeedlesClaims.FirmId).Value;
                                    login.UserId = tokenS.Claims.First(claim => claim.Type == NeedlesClaims.StaffId).Value;
                                    login.UserName = tokenS.Claims.First(claim => claim.Type == NeedlesClaims.StaffCode).Value;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Restates the failure defaults for a non-200 status; a 200 reply that fails the
                // metadata checks keeps the same defaults from the assignments above.
                login.IsAuthenticated = false;
                login.Message = "User and/or password are incorrect";
            }

            return login;
        }

        /// <summary>
        /// Enable Integration API
        /// </summary>
        /// <param name="authorization"></param>
        /// <returns></returns>
        public static NeedleAPIResponse EnableIntegration(string authorization)
        {
            // Sends a PUT with an empty JSON body and hands back the raw response; callers must
            // inspect StatusCode themselves.
            string url = "/Integrations/<integration-id>/Enable";
            NeedleAPIResponse response = NeedleRestAPI.Put(url, authorization, "");

            return response;
        }

        /// <summary>
        /// API Post Method
        /// </summary>
        /// <param name="url"></param>
        /// <param name="authorization"></param>
        /// <param name="bodyContent"></param>
        /// <returns></returns>
        public static NeedleAPIResponse Post(string url, string authorization, string bodyContent)
        {
            // The returned object mirrors the HTTP reply whatever its status; only transport
            // failures or timeouts throw, wrapped in AggregateException by .Result.
            NeedleAPIResponse response = new NeedleAPIResponse();

            var baseAddress = new Uri(Common.NeedleApiBaseUrl);
            // The client is disposed when the using block ends, so a default header such as
            // authorization never reaches another request.
            using (var httpClient = new HttpClient { BaseAddress = baseAddress })
            {
                if (!string.IsNullOrEmpty(authorization)) // Pass NeedlesToken only if it needs to be
                    httpClient.DefaultRequestHeaders.TryAddWithoutValidation("authorization", "NeedlesToken " + authorization);

                // The body is always sent as UTF-8 with content type application/json, even when
                // it is an empty string.
                using (var content = new StringContent(bodyContent, Encoding.UTF8, "application/json"))
                {
                    var result = httpClient.PostAsync(url, content);
                    response.Content = result.Result.Content.ReadAsStringAsync().Result;
                    response.IsSuccessStatusCode = result.Result.IsSuccessStatusCode;
                    response.StatusCode = result.Result.StatusCode;
                    response.StatusMessage = result.Result.ReasonPhrase;
                    // Returning inside both using blocks still disposes the content and the
                    // client, after the body has been read into a string.
                    return response;
                }
            }
        }

        /// <summary>
        /// API Get Method
        /// </summary>
        /// <param name="url"></param>
        /// <param name="authorization"></param>
        /// <returns></returns>
        public static NeedleAPIResponse Get(string url, string authorization)
        {
            NeedleAPIResponse response = new NeedleAPIResponse();

            var baseAddress = new Uri(Common.NeedleApiBaseUrl);
            using (var httpClient = new HttpClient { BaseAddress = baseAddress })
            {
                // TryAddWithoutValidation adds the value verbatim without header-format checks, so
                // token abc123 goes out as authorization: NeedlesToken abc123.
                if (!string.IsNullOrEmpty(authorization))
                    httpClient.DefaultRequestHeaders.TryAddWithoutValidation("authorization", "NeedlesToken " + authorization);

                // A GET sends no content, so there is no content block; the reply is copied the
                // same way as in Post.
                var result = httpClient.GetAsync(url);
                response.Content = result.Result.Content.ReadAsStringAsync().Result;
                response.IsSuccessStatusCode = result.Result.IsSuccessStatusCode;
                response.StatusCode = result.Result.StatusCode;
                response.StatusMessage = result.Result.ReasonPhrase;
                return response;
            }
        }

        /// <summary>
        /// API Put Method
        /// </summary>
        /// <param name="url"></param>
        /// <param name="authorization"></param>
        /// <param name="bodyContent"></param>
        /// <returns></returns>
        public static NeedleAPIResponse Put(string url, string authorization, string bodyContent)
        {
            NeedleAPIResponse response = new NeedleAPIResponse();

            var baseAddress = new Uri(Common.NeedleApiBaseUrl);
            using (var httpClient = new HttpClient { BaseAddress = baseAddress })
            {
                if (!string.IsNullOrEmpty(authorization))
                    httpClient.DefaultRequestHeaders.TryAddWithoutValidation("authorization", "NeedlesToken " + authorization);

                using (var content = new StringContent(bodyContent, Encoding.UTF8, "application/json"))
                {
                    // Same flow as Post, except the body is sent with PUT.
                    var result = httpClient.PutAsync(url, content);
                    response.Content = result.Result.Content.ReadAsStringAsync().Result;
                    response.IsSuccessStatusCode = result.Result.IsSuccessStatusCode;
                    response.StatusCode = result.Result.StatusCode;
                    response.StatusMessage = result.Result.ReasonPhrase;
                    return response;
                }
            }
        }

        /// <summary>
        /// API Delete Method
        /// </summary>
        /// <param name="url"></param>
        /// <param name="authorization"></param>
        /// <param name="bodyContent"></param>
        /// <returns></returns>
        public static NeedleAPIResponse Delete(string url, string authorization, string bodyContent)
        {
            NeedleAPIResponse response = new NeedleAPIResponse();

            var baseAddress = new Uri(Common.NeedleApiBaseUrl);
            using (var httpClient = new HttpClient { BaseAddress = baseAddress })
            {
                if (!string.IsNullOrEmpty(authorization))
                    httpClient.DefaultRequestHeaders.TryAddWithoutValidation("authorization", "NeedlesToken " + authorization);

                using (var content = new StringContent(bodyContent, Encoding.UTF8, "application/json"))
                {
                    // HttpClient.DeleteAsync cannot carry a body, so the DELETE is built as an
                    // HttpRequestMessage to send the JSON content with it.
                    var result = httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Delete, url) { Content = content });
                    response.Content = result.Result.Content.ReadAsStringAsync().Result;
                    response.IsSuccessStatusCode = result.Result.IsSuccessStatusCode;
                    response.StatusCode = result.Result.StatusCode;
                    response.StatusMessage = result.Result.ReasonPhrase;
                    return response;
                }
            }
        }
    }
}
