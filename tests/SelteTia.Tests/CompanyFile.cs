using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using SelteTia;
using SelteTia.QuickBooks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelteTia.Tests
{
    /// <summary>
    /// Opens a copy of the sample company file through QBConnection for each test and closes it
    /// after; the worker collects the progress texts the classes report.
    /// </summary>
    public class CompanyFile : IDisposable
    {
        public readonly string FileName = Path.Combine(Path.GetTempPath(), "company-" + Guid.NewGuid().ToString("N") + ".xml");
        public readonly List<string> Progress = new List<string>();
        public readonly BackgroundWorker Worker = new BackgroundWorker() { WorkerReportsProgress = true };

        public CompanyFile()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-company.xml"), FileName);
            Common.Settings = new MdlSettings() { QBCompanyName = "Sample Law Firm", QuickBooksFile = FileName };
            Worker.ProgressChanged += (sender, e) => { lock (Progress) Progress.Add((string)e.UserState); };
            QBConnection.StartQBSession(FileName);
        }

        /// <summary>
        /// Sends one request, given as its inner XML, and returns its response element.
        /// </summary>
        public XmlElement Send(string request)
        {
            XmlDocument response = new XmlDocument();
            response.LoadXml(QBConnection.ProcessRequest("<?xml version=\"1.0\"?><?qbxml version=\"13.0\"?><QBXML><QBXMLMsgsRq onError=\"stopOnError\">" + request + "</QBXMLMsgsRq></QBXML>"));
            return (XmlElement)response.SelectSingleNode("//QBXMLMsgsRs/*");
        }

        public void Dispose()
        {
            QBConnection.EndQBSession();
            File.Delete(FileName);
        }
    }
}
