using SelteTia.Needles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml;

namespace SelteTia.QuickBooks
{
    /// <summary>
    /// Adds, modifies and reads the vendors of the company file: the payees and payors of the
    /// checks and deposits, and the names posted without a case.
    /// </summary>
    public class QBVendors
    {
        /// <summary>
        /// Finds the vendor named as the payee, or adds it. Returns null when an exception ends
        /// it.
        /// </summary>
        public QBAPIResponse QBAddUpdateVendor(MdlTransactionNames payee, BackgroundWorker bgWorker, int index)
        {
            QBAPIResponse response = null;
            try
            {
                QBEntity entity = new QBEntity();
                MdlQBEntity vendor = entity.GetQBNameId(payee, "Vendor", "", bgWorker, index);
                if (vendor != null)
                    return new QBAPIResponse() { StatusCode = 0, QBRecordID = vendor.ListID, Name = vendor.Name };

                XmlElement vendorAddRq = QBConnection.CreateRequest("VendorAddRq");
                XmlElement vendorAdd = vendorAddRq.OwnerDocument.CreateElement("VendorAdd");
                vendorAddRq.AppendChild(vendorAdd);
                QBConnection.AddElement(vendorAdd, "Name", Common.Truncate(payee.FullName, 41));
                QBNames.AddTransactionNameFields(vendorAdd, payee);

                int statusCode;
                string statusMessage;
                XmlNode res = QBConnection.SendRequest(vendorAddRq, "VendorAddRs", out statusCode, out statusMessage);
                response = new QBAPIResponse() { StatusCode = statusCode, StatusMessage = statusMessage };
                if (res != null && statusCode == 0)
                {
                    XmlNode vendorRet = res.SelectSingleNode("./VendorRet");
                    response.QBRecordID = vendorRet.SelectSingleNode("./ListID").InnerText;
                    response.Name = vendorRet.SelectSingleNode("./Name").InnerText;
                    bgWorker.ReportProgress(index, "Vendor " + response.Name + " added Successfully");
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
        /// Adds a name of the web API as a vendor, or modifies the vendor listId when it still
        /// exists. Returns the link of the vendor, or null on failure.
        /// </summary>
        public MdlNameExternalLink QBAddUpdateVendor(MdlParty party, string listId, BackgroundWorker bgWorker, int index)
        {
            return QBNames.AddUpdateParty("Vendor", party, listId, bgWorker, index);
        }

        /// <summary>
        /// Returns the vendor with this ListID, or null when there is none.
        /// </summary>
        public MdlQBEntity GetVendorById(string listId)
        {
            return QBNames.QueryEntities("Vendor", "ListID", listId).FirstOrDefault();
        }

        /// <summary>
        /// The vendors whose name contains searchWord, or all of them when it is empty.
        /// </summary>
        public List<MdlQBEntity> GetVendorList(string searchWord)
        {
            return QBNames.QueryEntities("Vendor", "NameFilter", searchWord);
        }

        /// <summary>
        /// Sends the vendors changed since strLastRun back to the names they are linked to.
        /// </summary>
        public void VendorQuery(string strLastRun)
        {
            QBNames.SendChangedEntities("Vendor", strLastRun);
        }
    }
}
