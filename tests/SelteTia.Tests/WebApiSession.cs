using System;
using System.ComponentModel;
using System.IO;
using Newtonsoft.Json.Linq;
using SelteTia;
using SelteTia.Needles;
using WebApi;

namespace SelteTia.Tests
{
    /// <summary>
    /// Hosts the web API stand-in on a copy of its sample data at the port of the tests'
    /// SignInProxy setting and signs in as the sign-in window does.
    /// </summary>
    public class WebApiSession : IDisposable
    {
        public const int Port = 8811;
        readonly string dataFile = Path.Combine(Path.GetTempPath(), "webapi-" + Guid.NewGuid().ToString("N") + ".json");
        readonly WebApiServer server;
        public readonly BackgroundWorker Worker = new BackgroundWorker() { WorkerReportsProgress = true };

        public WebApiSession()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-data.json"), dataFile);
            server = new WebApiServer(Port, dataFile);
            server.Start();
            if (Common.Settings == null)
                Common.Settings = new MdlSettings() { QBCompanyName = "Sample Law Firm" };
            MdlLogin login = NeedleRestAPI.APISignIn("demo", "demo123", "1");
            Common.NeedleApiUser = login;
            Common.NeedleApiBaseUrl = (login.Ishttps ? "https" : "http") + "://" + login.IPAddress + ":" + login.Port;
        }

        /// <summary>
        /// The stand-in's state at path, e.g. "CheckRequests.CR-501".
        /// </summary>
        public JToken State(string path)
        {
            lock (server.SyncRoot)
            {
                JToken token = server.Data.SelectToken(path);
                return token == null ? null : token.DeepClone();
            }
        }

        /// <summary>
        /// Replaces the stand-in's value at path, e.g. "Users[0].Secret".
        /// </summary>
        public void Set(string path, JToken value)
        {
            lock (server.SyncRoot)
                server.Data.SelectToken(path).Replace(value);
        }

        public void Dispose()
        {
            server.Dispose();
            File.Delete(dataFile);
        }
    }
}
