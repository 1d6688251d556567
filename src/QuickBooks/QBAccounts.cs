using SelteTia.Needles;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace SelteTia.QuickBooks
{
    /// <summary>
    /// The chart of accounts of the company file: the accounts a post finds missing are added
    /// here, and the whole chart is read for the web API and the account lookup.
    /// </summary>
    public class QBAccounts
    {
        /// <summary>
        /// Adds the account name under parentFullName ("" for none) with its type, adding a
        /// missing parent first with the same type. Returns true when the account was added.
        /// </summary>
        public bool AddAccount(string name, string parentFullName, string accountType, BackgroundWorker bgWorker)
        {
            XmlElement accountAddRq = QBConnection.CreateRequest("AccountAddRq");
            XmlElement accountAdd = accountAddRq.OwnerDocument.CreateElement("AccountAdd");
            accountAddRq.AppendChild(accountAdd);
            QBConnection.AddElement(accountAdd, "Name", Common.Truncate(name, 31));
            if (!string.IsNullOrEmpty(parentFullName))
            {
                XmlElement parentRef = accountAddRq.OwnerDocument.CreateElement("ParentRef");
                accountAdd.AppendChild(parentRef);
                QBConnection.AddElement(parentRef, "FullName", parentFullName);
            }
            QBConnection.AddElement(accountAdd, "AccountType", accountType);

            int statusCode;
            string statusMessage;
            XmlNode res = QBConnection.SendRequest(accountAddRq, "AccountAddRs", out statusCode, out statusMessage);
            if (statusCode == 3140 && !string.IsNullOrEmpty(parentFullName))
            {
                int split = parentFullName.LastIndexOf(':');
                if (AddAccount(parentFullName.Substring(split + 1), split < 0 ? "" : parentFullName.Substring(0, split), accountType, bgWorker))
                    res = QBConnection.SendRequest(accountAddRq, "AccountAddRs", out statusCode, out statusMessage);
            }
            return res != null && statusCode == 0;
        }

        /// <summary>
        /// Every account of the company file with its type.
        /// </summary>
        public List<MdlAccountCode> GetAccountList()
        {
            List<MdlAccountCode> accounts = new List<MdlAccountCode>();
            int statusCode;
            string statusMessage;
            XmlNode res = QBConnection.SendRequest(QBConnection.CreateRequest("AccountQueryRq"), "AccountQueryRs", out statusCode, out statusMessage);
            if (res != null && statusCode == 0)
            {
                foreach (XmlNode accountRet in res.SelectNodes("./AccountRet"))
                {
                    accounts.Add(new MdlAccountCode()
                    {
                        ListId = accountRet.SelectSingleNode("./ListID").InnerText,
                        FullName = accountRet.SelectSingleNode("./FullName").InnerText,
                        AccountType = accountRet.SelectSingleNode("./AccountType").InnerText
                    });
                }
            }
            return accounts;
        }
    }
}
