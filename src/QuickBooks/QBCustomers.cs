using SelteTia.Needles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;

namespace SelteTia.QuickBooks
{
    /// <summary>
    /// Adds, modifies and reads the customers of the company file. The customer of a check or
    /// deposit is the sub-customer "party:case" under the party's own customer.
    /// </summary>
    public class QBCustomers
    {
        /// <summary>
        /// Finds the customer of a transaction, or adds it: first the party's own customer (a
        /// person by full name, anyone else by last name), then the case under it. Without a case
        /// number the party's own customer is the answer. Returns null when an exception ends it.
        /// </summary>
        public QBAPIResponse QBAddUpdateCustomer(MdlTransactionNames party, int? caseNumber, BackgroundWorker bgWorker, int index)
        {
            QBAPIResponse response = null;
            try
            {
                QBEntity entity = new QBEntity();
                string caseName = caseNumber == null ? "" : caseNumber.ToString();
                MdlQBEntity customer = entity.GetQBNameId(party, "Customer", caseName, bgWorker, index);
                if (customer != null)
                    return new QBAPIResponse() { StatusCode = 0, QBRecordID = customer.ListID, Name = customer.FullName };

                MdlQBEntity parent = caseNumber == null ? null : entity.GetQBNameId(party, "Customer", "", bgWorker, index);
                if (parent == null)
                {
                    XmlElement customerAdd = NewCustomerAdd(party.IsPerson ? party.FullName : party.LastName);
                    QBNames.AddTransactionNameFields(customerAdd, party);
                    response = AddCustomer(customerAdd, bgWorker, index);
                }
                else
                    response = new QBAPIResponse() { StatusCode = 0, QBRecordID = parent.ListID, Name = parent.FullName };

                if (caseNumber != null && response.StatusCode == 0)
                {
                    XmlElement customerAdd = NewCustomerAdd(caseName);
                    XmlElement parentRef = customerAdd.OwnerDocument.CreateElement("ParentRef");
                    customerAdd.AppendChild(parentRef);
                    QBConnection.AddElement(parentRef, "ListID", response.QBRecordID);
                    response = AddCustomer(customerAdd, bgWorker, index);
                }
            }
            catch (Exception ex)
            {
                bgWorker.ReportProgress(index, "Error:");
                bgWorker.ReportProgress(index, ex.Message);
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
            }
            return response;
        }

        /// <summary>
        /// Adds a name of the web API as a customer, or modifies the customer listId when it still
        /// exists. Returns the link of the customer, or null on failure.
        /// </summary>
        public MdlNameExternalLink QBAddUpdateCustomer(MdlParty party, string listId, BackgroundWorker bgWorker, int index)
        {
            return QBNames.AddUpdateParty("Customer", party, listId, bgWorker, index);
        }

        /// <summary>
        /// Returns the customer with this ListID, or null when there is none.
        /// </summary>
        public MdlQBEntity GetCustomerById(string listId)
        {
            return QBNames.QueryEntities("Customer", "ListID", listId).FirstOrDefault();
        }

        /// <summary>
        /// The customers whose full name contains searchWord, or all of them when it is empty.
        /// </summary>
        public List<MdlQBEntity> GetCustomerList(string searchWord)
        {
            return QBNames.QueryEntities("Customer", "NameFilter", searchWord);
        }

        /// <summary>
        /// Sends the customers changed since strLastRun back to the names they are linked to.
        /// </summary>
        public void CustomerQuery(string strLastRun)
        {
            QBNames.SendChangedEntities("Customer", strLastRun);
        }

        private XmlElement NewCustomerAdd(string name)
        {
            XmlElement customerAddRq = QBConnection.CreateRequest("CustomerAddRq");
            XmlElement customerAdd = customerAddRq.OwnerDocument.CreateElement("CustomerAdd");
            customerAddRq.AppendChild(customerAdd);
            return QBConnection.AddElement(customerAdd, "Name", Common.Truncate(name, 41));
        }

        private QBAPIResponse AddCustomer(XmlElement customerAdd, BackgroundWorker bgWorker, int index)
        {
            int statusCode;
            string statusMessage;
            XmlNode res = QBConnection.SendRequest((XmlElement)customerAdd.ParentNode, "CustomerAddRs", out statusCode, out statusMessage);
            QBAPIResponse response = new QBAPIResponse() { StatusCode = statusCode, StatusMessage = statusMessage };
            if (res != null && statusCode == 0)
            {
                XmlNode customerRet = res.SelectSingleNode("./CustomerRet");
                response.QBRecordID = customerRet.SelectSingleNode("./ListID").InnerText;
                response.Name = customerRet.SelectSingleNode("./FullName").InnerText;
                bgWorker.ReportProgress(index, "Customer " + response.Name + " added Successfully");
            }
            return response;
        }
    }
}
