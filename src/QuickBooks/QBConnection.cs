/*
 * Keeps a single QuickBooks connection and session for the whole process and sends qbXML request
 * strings through the QBXMLRP2 request processor. StartQBSession opens the connection if needed
 * and begins a session, and it stores the returned ticket in static state. ProcessRequest,
 * GetCurrentFileName, GetCompanyName and SendRequest all use that ticket, so StartQBSession must
 * succeed before they run, and EndQBSession releases the session. CreateRequest, AddElement and
 * SendRequest let callers build a request under the standard qbXML header, fill it, send it and
 * read back the named response with its status. All state is static, so every caller shares one
 * session.
 */
using System;
using System.Xml;
using Interop.QBXMLRP2;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace SelteTia.QuickBooks
{
    public static class QBConnection
    {
        public static string MAX_RETURNED = "500";

        /// <summary>
        /// Session ticket from BeginSession; null means no session is open, and StartQBSession
        /// begins a new session only in that case.
        /// </summary>
        private static string m_ticket;

        /// <summary>
        /// Request processor, created lazily by ReqProcess and set back to null whenever the
        /// connection is closed, so the next start builds a fresh one.
        /// </summary>
        private static RequestProcessor2 m_ReqProcess;
        /// <summary>
        /// True only after OpenConnection has succeeded on the current processor; it is reset in
        /// the same places that drop the processor.
        /// </summary>
        private static bool connected = false;

        public static string Ticket
        {
            set
            {
                m_ticket = value;
            }
            get
            {
                return m_ticket;
            }
        }

        public static RequestProcessor2 ReqProcess
        {
            get
            {
                // Created on first access, so StartQBSession can call OpenConnection without
                // setting up the processor first.
                if (m_ReqProcess == null)
                    m_ReqProcess = new RequestProcessor2();

                return m_ReqProcess;
            }
            set
            {
                m_ReqProcess = value;
            }
        }

        public static void StartQBSession(string strFile)
        {
            try
            {
                if (!connected)
                {
                    // Opening only while not connected stops repeated StartQBSession calls from
                    // opening a second connection on the same processor.
                    ReqProcess.OpenConnection("", Common.ApplicationName);
                    connected = true;
                }

                // A non-null ticket means a session is already running, so the call leaves the
                // existing session in place.
                if (Ticket == null)
                {
                    // null = company file is opened currently
                    Ticket = m_ReqProcess.BeginSession(strFile, QBFileMode.qbFileOpenDoNotCare);


                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Any COM failure closes and discards the processor, so the next StartQBSession
                // starts from a new connection.
                if (m_ReqProcess != null)
                {
                    m_ReqProcess.CloseConnection();
                    connected = false;
                    m_ReqProcess = null;
                }

                // This error code is turned into a message asking the user to run QuickBooks with
                // the company file open, and the COM exception is kept as the inner exception.
                if (ex.ErrorCode == -2147220472)
                {
                    throw new ApplicationException("You must have QuickBooks running with the company" + Environment.NewLine + "file open to use this application.", ex);
                }
                else
                {
                    // The second code gets the same message only when no file path was passed;
                    // every other error is rethrown.
                    if (string.IsNullOrEmpty(strFile) && ex.ErrorCode == -2147220457)
                    {
                        throw new ApplicationException("You must have QuickBooks running with the company" + Environment.NewLine + "file open to use this application.", ex);
                    }
                    throw ex;
                }

            }
        }

        public static void EndQBSession()
        {

            try
            {
                // The session is ended before the connection is closed, because the ticket belongs
                // to that connection.
                if (m_ticket != null)
                {
                    m_ReqProcess.EndSession(m_ticket);
                    m_ticket = null;
                }
                if (m_ReqProcess != null)
                {
                    m_ReqProcess.CloseConnection();
                    connected = false;
                    m_ReqProcess = null;
                }

            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // Even when ending the session fails, the ticket is cleared, the connection closed
                // and the processor dropped, so no half-open state remains.
                m_ticket = null;
                if (m_ReqProcess != null)
                {
                    m_ReqProcess.CloseConnection();
                    connected = false;
                    m_ReqProcess = null;
                }
                throw ex;
            }
        }
        /// <summary>
        /// Passes the raw qbXML string to the processor with the current ticket and returns the
        /// response XML; m_ReqProcess is used directly, so a session must already be open.
        /// </summary>
        public static string ProcessRequest(string Request)
        {

            try
            {
                string strCustomerRs = null;
                strCustomerRs = m_ReqProcess.ProcessRequest(m_ticket, Request);
                return strCustomerRs;
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw ex;
            }
        }

        public static string GetCurrentFileName()
        {
            string ReturnVal = "";
            // Returns an empty string when there is no connection or session, instead of calling
            // the processor.
            if (connected && m_ticket != null)
            {
                ReturnVal = m_ReqProcess.GetCurrentCompanyFileName(m_ticket);
            }

            return ReturnVal;
        }

        /// <summary>
        /// This function is for determining which company(file) this is.
        /// </summary>
        public static string GetCompanyName()
        {
            // Stays empty on any failure, because exceptions are logged and swallowed below
            // instead of reaching the caller.
            string ReturnVal = "";
            try
            {
                XmlDocument inputXMLDoc = new XmlDocument();

                // Builds the same header and message wrapper that CreateRequest produces, with a
                // bare CompanyQueryRq.
                inputXMLDoc.AppendChild(inputXMLDoc.CreateXmlDeclaration("1.0", Common.XMLEncoding, null));
                inputXMLDoc.AppendChild(inputXMLDoc.CreateProcessingInstruction("qbxml", "version=\"" + Common.QuickBookVersion + "\""));

                XmlElement qbXML = inputXMLDoc.CreateElement("QBXML");
                inputXMLDoc.AppendChild(qbXML);
                XmlElement qbXMLMsgsRq = inputXMLDoc.CreateElement("QBXMLMsgsRq");
                qbXML.AppendChild(qbXMLMsgsRq);
                qbXMLMsgsRq.SetAttribute("onError", "stopOnError");

                XmlElement CompanyQueryRq = inputXMLDoc.CreateElement("CompanyQueryRq");
                qbXMLMsgsRq.AppendChild(CompanyQueryRq);


                string strCustomerRq = inputXMLDoc.OuterXml;

                string strCustomerRs = ProcessRequest(strCustomerRq);



                XmlDocument outputXMLDoc = new XmlDocument();
                outputXMLDoc.LoadXml(strCustomerRs);
                XmlNodeList customerRsList = outputXMLDoc.GetElementsByTagName("CompanyQueryRs");
                // Only a reply with exactly one CompanyQueryRs is read; zero or several leave the
                // result empty.
                if (customerRsList.Count == 1)
                {
                    XmlNode customerRet = customerRsList.Item(0);
                    XmlAttributeCollection rsAttributes = customerRet.Attributes;

                    string statusCode = rsAttributes.GetNamedItem("statusCode").Value;
                    string statusSeverity = rsAttributes.GetNamedItem("statusSeverity").Value;
                    string statusMessage = rsAttributes.GetNamedItem("statusMessage").Value;

                    Common.ApplicationLog(customerRet.Name + " - " + statusCode, (string)statusMessage, (string)statusSeverity);


                    // A non-numeric status code throws here, which the catch below logs.
                    if (Convert.ToInt32(statusCode) == 0)
                    {
                        // status code =0 returns data
                        XmlNodeList CompanyRetNodeList = customerRet.SelectNodes("//CompanyRet");
                        // The "//CompanyRet" query searches the whole document, and each match
                        // with a CompanyName overwrites the result; for example, CompanyRet nodes
                        // named A then B return B.
                        for (int i = 0; i < CompanyRetNodeList.Count; i++)
                        {
                            XmlNode curNode = CompanyRetNodeList.Item(i);
                            if (curNode != null)
                            {
                                if (curNode.SelectSingleNode("./CompanyName") != null)
                                    ReturnVal = curNode.SelectSingleNode("./CompanyName").InnerText;
                            }

                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Logged with "System Error" as the severity, and the method then returns whatever
                // value it had reached.
                Common.ApplicationLog(e.Message, e.StackTrace, "System Error");
            }

            return ReturnVal;
        }

        /// <summary>
        /// Starts a request document as the other classes build theirs and returns its request
        /// element named requestName, for the caller to fill.
        /// </summary>
        public static XmlElement CreateRequest(string requestName)
        {
            // Each request gets its own document, so requests built by separate calls share no
            // nodes.
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", Common.XMLEncoding, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"" + Common.QuickBookVersion + "\""));
            XmlElement qbXML = doc.CreateElement("QBXML");
            doc.AppendChild(qbXML);
            XmlElement qbXMLMsgsRq = doc.CreateElement("QBXMLMsgsRq");
            qbXML.AppendChild(qbXMLMsgsRq);
            qbXMLMsgsRq.SetAttribute("onError", "stopOnError");
            XmlElement request = doc.CreateElement(requestName);
            qbXMLMsgsRq.AppendChild(request);
            return request;
        }

        /// <summary>
        /// Appends a simple element, or nothing when the value is empty, and returns the parent.
        /// </summary>
        public static XmlElement AddElement(XmlElement parent, string tagName, string tagVal)
        {
            // Null or empty values are skipped, so AddElement(req, "Name", "") adds nothing;
            // returning the parent lets calls be chained.
            if (!string.IsNullOrEmpty(tagVal))
                parent.AppendChild(MakeSimpleElem(parent.OwnerDocument, tagName, tagVal));
            return parent;
        }

        /// <summary>
        /// Sends the document of a request made by CreateRequest and returns the response element
        /// named responseName with its status, or null when the reply holds no such element.
        /// </summary>
        public static XmlNode SendRequest(XmlElement request, string responseName, out int statusCode, out string statusMessage)
        {
            // These values stay at -1 and "" when the method returns null because the response
            // element is missing.
            statusCode = -1;
            statusMessage = "";
            XmlDocument outputXMLDoc = new XmlDocument();
            outputXMLDoc.LoadXml(ProcessRequest(request.OwnerDocument.OuterXml));
            XmlNodeList responseList = outputXMLDoc.GetElementsByTagName(responseName);
            // Zero matches, or more than one, both give null.
            if (responseList.Count != 1)
                return null;

            XmlNode response = responseList.Item(0);
            XmlAttributeCollection rsAttributes = response.Attributes;
            // The status code and message are read from the response attributes and logged
            // together with the severity before the element is returned.
            statusCode = Convert.ToInt32(rsAttributes.GetNamedItem("statusCode").Value);
            statusMessage = rsAttributes.GetNamedItem("statusMessage").Value;
            Common.ApplicationLog(response.Name + " - " + statusCode, statusMessage, rsAttributes.GetNamedItem("statusSeverity").Value);
            return response;
        }

        private static XmlElement MakeSimpleElem(XmlDocument doc, string tagName, string tagVal)
        {
            // Setting InnerText makes XmlDocument escape characters such as "<" and "&" in the
            // value.
            XmlElement elem = doc.CreateElement(tagName);
            elem.InnerText = tagVal;
            return elem;
        }

    }
}
