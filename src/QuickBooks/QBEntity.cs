/*
 * Looks up a customer or vendor by full name with one qbXML EntityQueryRq and returns its ListID,
 * EditSequence and name in an MdlQBEntity. For customers the name is built from the party and an
 * optional case number before the query is sent. The reply is parsed the same way as the check
 * queries, and null is returned when nothing matched or the reply was not a success.
 */
using SelteTia.Needles;
using System;
using System.ComponentModel;
using System.Xml;

namespace SelteTia.QuickBooks
{
    public class QBEntity
    {
        /// <summary>
        /// Returns null unless the reply holds exactly one EntityQueryRs with status code 0 and at
        /// least one CustomerRet or VendorRet matching QBType. For any other QBType nothing is
        /// read. Exceptions are rethrown to the caller.
        /// </summary>
        public MdlQBEntity GetQBNameId(Needles.MdlTransactionNames party, string QBType, string caseNumber, BackgroundWorker bgWorker, int index)
        {
            MdlQBEntity vendor = null;
            try
            {
                // Vendors, and any QBType other than Customer, are queried under party.FullName as
                // given.
                string party_FullName = party.FullName;
                if (QBType == "Customer")
                {
                    if (party.IsPerson)
                    {
                        // A customer is looked up as a sub-customer named by the case, for example
                        // "Jane Roe:1234". A person is looked up under its full name and any other
                        // party under its last name.
                        party_FullName = string.IsNullOrEmpty(caseNumber) ? party.FullName : party.FullName + ":" + caseNumber;
                    }
                    else
                    {
                        party_FullName = string.IsNullOrEmpty(caseNumber) ? party.LastName : party.LastName + ":" + caseNumber;
                    }
                }
                //Create the QBXML Request Document
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", Common.XMLEncoding, null));
                doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"" + Common.QuickBookVersion + "\""));
                XmlElement qbxml = doc.CreateElement("QBXML");
                doc.AppendChild(qbxml);
                XmlElement qbxmlMsgsRq = doc.CreateElement("QBXMLMsgsRq");
                qbxml.AppendChild(qbxmlMsgsRq);
                qbxmlMsgsRq.SetAttribute("onError", "stopOnError");

                XmlElement entityQueryRq = doc.CreateElement("EntityQueryRq");
                qbxmlMsgsRq.AppendChild(entityQueryRq);
                // The query names only a FullName. What is read back depends on which Ret elements
                // the reply carries, filtered below by QBType.
                entityQueryRq.AppendChild(MakeSimpleElem(doc, "FullName", party_FullName));

                //Submit the request and get a response
                string qbXMLMsgsRq = doc.OuterXml;
                string rspStr = QBConnection.ProcessRequest(qbXMLMsgsRq);

                //Parse the response XML string into an XmlDocument
                XmlDocument rspXmlDoc = new XmlDocument();
                rspXmlDoc.LoadXml(rspStr);
                XmlNodeList lists = rspXmlDoc.GetElementsByTagName("EntityQueryRs");
                if (lists.Count == 1)
                {
                    XmlNode res = lists.Item(0);
                    XmlAttributeCollection attrColl = res.Attributes;
                    string statusCode = attrColl.GetNamedItem("statusCode").Value;
                    string statusSeverity = attrColl.GetNamedItem("statusSeverity").Value;
                    string statusMessage = attrColl.GetNamedItem("statusMessage").Value;
                    // Every status is written to the application log under the element name and
                    // code, as in the check queries.
                    Common.ApplicationLog(res.Name + " - " + statusCode, statusMessage, statusSeverity);
                    if (Convert.ToInt32(statusCode) == 0)
                    {
                        if (QBType == "Customer")
                        {
                            // The // path scans the whole reply, and each CustomerRet replaces the
                            // result, so the last one wins.
                            XmlNodeList customerList = res.SelectNodes("//CustomerRet");
                            for (int i = 0; i < customerList.Count; i++)
                            {
                                vendor = new MdlQBEntity();
                                XmlNode subNode = customerList.Item(i);
                                vendor.EntityType = "Customer";
                                // ListID, EditSequence, Name and FullName are read without null
                                // checks. A CustomerRet missing any of them throws, and the
                                // exception is rethrown.
                                vendor.ListID = subNode.SelectSingleNode("./ListID").InnerText;
                                vendor.EditSequence = subNode.SelectSingleNode("./EditSequence").InnerText;
                                vendor.Name = subNode.SelectSingleNode("./Name").InnerText;
                                vendor.FullName = subNode.SelectSingleNode("./FullName").InnerText;
                            }
                        }
                        if (QBType == "Vendor")
                        {
                            XmlNodeList vendorList = res.SelectNodes("//VendorRet");
                            for (int i = 0; i < vendorList.Count; i++)
                            {
                                vendor = new MdlQBEntity();
                                XmlNode subNode = vendorList.Item(i);
                                vendor.EntityType = "Vendor";
                                vendor.ListID = subNode.SelectSingleNode("./ListID").InnerText;
                                vendor.EditSequence = subNode.SelectSingleNode("./EditSequence").InnerText;
                                // Vendors get only ListID, EditSequence and Name, so FullName
                                // stays null.
                                vendor.Name = subNode.SelectSingleNode("./Name").InnerText;
                            }
                        }
                    }
                    if (vendor == null)
                    {
                        if (QBType == "Vendor")
                        {
                        }
                        else if (QBType == "Customer")
                        {
                            QBCustomers QBCustomer = new QBCustomers();
                            string parent_name = "";
                            if (party.IsPerson)
                            {
                                parent_name = party.FullName;
                            }
                            else
                            {
                                parent_name = party.LastName;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return vendor;
        }

        /// <summary>
        /// Same helper as in QBChecks: the value goes in as text content and is escaped when the
        /// document is written.
        /// </summary>
        private XmlElement MakeSimpleElem(XmlDocument doc, string tagName, string tagVal)
        {
            XmlElement elem = doc.CreateElement(tagName);
            elem.InnerText = tagVal;
            return elem;
        }
    }
}
