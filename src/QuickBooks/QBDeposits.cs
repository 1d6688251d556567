/*
 * Builds qbXML requests that look up, add or modify one QuickBooks deposit. It sends them through
 * QBConnection.ProcessRequest and reads the status attributes on the single response element.
 * QBAddUpdateDeposit first calls GetDepositById when it is given a transaction id; a found record
 * switches the request to its Mod form and carries that record's EditSequence. Before the deposit
 * is sent, the payor is passed to the vendor helper and the party to the customer helper, and the
 * customer's returned record id becomes the line's entity. When QuickBooks answers with code 3140
 * for a missing account or payment method, the code creates that item and calls QBAddUpdateDeposit
 * again with the same arguments.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using SelteTia.Needles;


namespace SelteTia.QuickBooks
{
    /// <summary>
    /// Holds no fields, so each call builds its own request and response documents and keeps no
    /// state between calls.
    /// </summary>
    public class QBDeposits
    {

        /// <summary>
        /// Queries one deposit by transaction id and maps it to an MdlQBEntity. Returns null when
        /// the response has no single DepositQueryRs, has a negative status code, or has no
        /// DepositRet. Exceptions are rethrown to the caller.
        /// </summary>
        public MdlQBEntity GetDepositById(string Id)
        {
            // Stays null unless a DepositRet is parsed below; QBAddUpdateDeposit takes null as
            // "not found" and falls back to an add.
            MdlQBEntity Deposit = null;
            try
            {
                XmlDocument requestXmlDoc = new XmlDocument();
                // The XML declaration and the qbxml processing instruction take their encoding and
                // version from Common, so both requests in this class share them.
                requestXmlDoc.AppendChild(requestXmlDoc.CreateXmlDeclaration("1.0", Common.XMLEncoding, null));
                requestXmlDoc.AppendChild(requestXmlDoc.CreateProcessingInstruction("qbxml", "version=\"" + Common.QuickBookVersion + "\""));
                XmlElement qbXML = requestXmlDoc.CreateElement("QBXML");
                requestXmlDoc.AppendChild(qbXML);
                XmlElement qbxmlMsgsRq = requestXmlDoc.CreateElement("QBXMLMsgsRq");
                qbXML.AppendChild(qbxmlMsgsRq);
                // With stopOnError, QuickBooks stops at the first failing message; each request
                // here holds only one message.
                qbxmlMsgsRq.SetAttribute("onError", "stopOnError");
                XmlElement DepositQueryRq = requestXmlDoc.CreateElement("DepositQueryRq");
                qbxmlMsgsRq.AppendChild(DepositQueryRq);

                DepositQueryRq.AppendChild(MakeSimpleElem(requestXmlDoc, "TxnID", Id));
                
                // Each IncludeRetElement names one field to return; fields that are not listed are
                // left out of the DepositRet.
                DepositQueryRq.AppendChild(MakeSimpleElem(requestXmlDoc, "IncludeRetElement", "TxnID"));
                DepositQueryRq.AppendChild(MakeSimpleElem(requestXmlDoc, "IncludeRetElement", "EditSequence"));
                DepositQueryRq.AppendChild(MakeSimpleElem(requestXmlDoc, "IncludeRetElement", "Name"));
                DepositQueryRq.AppendChild(MakeSimpleElem(requestXmlDoc, "IncludeRetElement", "FullName"));
                DepositQueryRq.AppendChild(MakeSimpleElem(requestXmlDoc, "IncludeRetElement", "IsActive"));
                DepositQueryRq.AppendChild(MakeSimpleElem(requestXmlDoc, "IncludeRetElement", "CompanyName"));
                DepositQueryRq.AppendChild(MakeSimpleElem(requestXmlDoc, "IncludeRetElement", "FirstName"));
                DepositQueryRq.AppendChild(MakeSimpleElem(requestXmlDoc, "IncludeRetElement", "MiddleName"));
                DepositQueryRq.AppendChild(MakeSimpleElem(requestXmlDoc, "IncludeRetElement", "LastName"));

                string inputXmlStr = requestXmlDoc.OuterXml;
                // Sends the serialized request and gets the raw response text back; LoadXml below
                // throws on malformed text, and the catch block rethrows that error.
                string responseXmlStr = QBConnection.ProcessRequest(inputXmlStr);

                XmlDocument outputXmlDoc = new XmlDocument();
                outputXmlDoc.LoadXml(responseXmlStr);
                // GetElementsByTagName searches the whole response document, so the count check
                // below needs exactly one match.
                XmlNodeList outputXmlDocList = outputXmlDoc.GetElementsByTagName("DepositQueryRs");

                if (outputXmlDocList.Count == 1)
                {
                    XmlNode XmlNodelst = outputXmlDocList.Item(0);
                    XmlAttributeCollection xmlNodeAttributes = XmlNodelst.Attributes;
                    // All three status attributes are read from the response element, and the
                    // result is written to the application log before the code is checked.
                    string statusCode = xmlNodeAttributes.GetNamedItem("statusCode").Value;
                    string statusSeverity = xmlNodeAttributes.GetNamedItem("statusSeverity").Value;
                    string statusMessage = xmlNodeAttributes.GetNamedItem("statusMessage").Value;
                    Common.ApplicationLog(XmlNodelst.Name + " - " + statusCode, statusMessage, statusSeverity);

                    // Zero and positive codes go on to parsing; a negative code leaves Deposit
                    // null.
                    if (Convert.ToInt32(statusCode) >= 0)
                    {
                        // "//DepositRet" is an absolute XPath, so it matches DepositRet anywhere
                        // in the document, not only under this response node.
                        XmlNodeList AccountNodelst = XmlNodelst.SelectNodes("//DepositRet");

                        // Each pass creates a new entity and overwrites Deposit, so with several
                        // matches only the last one is returned.
                        for (int i = 0; i < AccountNodelst.Count; i++)
                        {
                            Deposit = new MdlQBEntity();
                            XmlNode AccountNode = AccountNodelst.Item(i);
                            Deposit.EntityType = "Deposit";
                            // TxnID and EditSequence are read without a null check, so a missing
                            // element throws; the other fields are optional, and a deposit has no
                            // Name or FullName.
                            Deposit.ListID = AccountNode.SelectSingleNode("./TxnID").InnerText;
                            Deposit.EditSequence = AccountNode.SelectSingleNode("./EditSequence").InnerText;
                            Deposit.Name = AccountNode.SelectSingleNode("./Name")?.InnerText;
                            Deposit.FullName = AccountNode.SelectSingleNode("./FullName")?.InnerText;
                            // Convert.ToBoolean accepts "true" or "false" in any letter case; any
                            // other text throws a FormatException, which reaches the caller.
                            if (AccountNode.SelectSingleNode("./IsActive") != null)
                            {
                                Deposit.IsActive = Convert.ToBoolean(AccountNode.SelectSingleNode("./IsActive").InnerText);
                            }
                            if (AccountNode.SelectSingleNode("./CompanyName") != null)
                            {
                                Deposit.CompanyName = AccountNode.SelectSingleNode("./CompanyName").InnerText;
                            }
                            if (AccountNode.SelectSingleNode("./FirstName") != null)
                            {
                                Deposit.FirstName = AccountNode.SelectSingleNode("./FirstName").InnerText;
                            }
                            if (AccountNode.SelectSingleNode("./MiddleName") != null)
                            {
                                Deposit.MiddleName = AccountNode.SelectSingleNode("./MiddleName").InnerText;
                            }
                            if (AccountNode.SelectSingleNode("./LastName") != null)
                            {
                                Deposit.LastName = AccountNode.SelectSingleNode("./LastName").InnerText;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Passes the error up; QBAddUpdateDeposit's catch block reports it and returns
                // null.
                throw ex;
            }
            return Deposit;
        }

        /// <summary>
        /// Adds a deposit to QuickBooks, or modifies it when qbTxnId names an existing one.
        /// Progress and errors go to bgWorker under index. Returns an MdlValueExternalLink on
        /// success, the result of a retry after an account or payment method is created, or null on
        /// any other outcome, including exceptions.
        /// </summary>
        public MdlValueExternalLink QBAddUpdateDeposit(MdlDepositPayload deposit, string qbTxnId, BackgroundWorker bgWorker, int index)
        {
            MdlValueExternalLink ret = null;
            try
            {
                // A payload without a request reports this message and exports nothing.
                if (deposit.DepositRequest == null)
                {                    
                    bgWorker.ReportProgress(index, "No requests to export");
                    return null;
                }
                // These stay false and empty unless the lookup below finds the transaction, which
                // keeps the request in its Add form.
                bool isUpdate = false;
                string editSequence = "";
                //Validate if update
                if (!string.IsNullOrEmpty(qbTxnId))
                {
                    // If the id is set but QuickBooks returns no deposit, the code sends an add
                    // instead of a modify.
                    MdlQBEntity qbDeposit = GetDepositById(qbTxnId);
                    if (qbDeposit != null)
                    {
                        editSequence = qbDeposit.EditSequence;
                        isUpdate = true;
                    }
                }
                XmlDocument requestXmlDoc = new XmlDocument();
                requestXmlDoc.AppendChild(requestXmlDoc.CreateXmlDeclaration("1.0", Common.XMLEncoding, null));
                requestXmlDoc.AppendChild(requestXmlDoc.CreateProcessingInstruction("qbxml", "version=\"" + Common.QuickBookVersion + "\""));
                XmlElement qbXML = requestXmlDoc.CreateElement("QBXML");
                requestXmlDoc.AppendChild(qbXML);
                XmlElement qbxmlMsgsRq = requestXmlDoc.CreateElement("QBXMLMsgsRq");
                qbXML.AppendChild(qbxmlMsgsRq);
                qbxmlMsgsRq.SetAttribute("onError", "stopOnError");
                // The message, body and line element names below all switch together on isUpdate,
                // and the response tag read later matches the same choice.
                XmlElement DepositAddRq = requestXmlDoc.CreateElement(isUpdate ? "DepositModRq" : "DepositAddRq");
                qbxmlMsgsRq.AppendChild(DepositAddRq);
                //Add or Update Deposit
                XmlElement DepositAdd = requestXmlDoc.CreateElement(isUpdate ? "DepositMod" : "DepositAdd");
                DepositAddRq.AppendChild(DepositAdd);

                if (isUpdate)
                {
                    // In the Mod form, TxnID and EditSequence are appended before any other field,
                    // so they come first in the body.
                    DepositAdd.AppendChild(MakeSimpleElem(requestXmlDoc, "TxnID", qbTxnId));
                    DepositAdd.AppendChild(MakeSimpleElem(requestXmlDoc, "EditSequence", editSequence));
                }

                DateTime checkDate = DateTime.Now;
                string debitAccountName = deposit.DebitAccountCode;
                // The debit account name is trimmed, then cut to at most 159 characters, and sent
                // as the DepositToAccountRef full name.
                debitAccountName = Common.Truncate(debitAccountName.Trim(), 159);
                XmlElement DepositToAccountRef = requestXmlDoc.CreateElement("DepositToAccountRef");
                DepositAdd.AppendChild(DepositToAccountRef);
                DepositToAccountRef.AppendChild(MakeSimpleElem(requestXmlDoc, "FullName", debitAccountName));

                //Memo
                string depositMemo = "";
                // The memo is built as "case / party name / memo". For example, case 42, party
                // "Party Name" and memo "Fee" give "42 / Party Name / Fee". With no case number,
                // the memo starts at the party name.
                if (deposit.DepositRequest.CaseNumber != null)
                {
                    depositMemo = deposit.DepositRequest.CaseNumber.ToString() + " / ";
                }
                depositMemo = depositMemo + deposit.DepositRequest.Party.Name.FullName + " / ";
                depositMemo += deposit.DepositRequest != null ? deposit.DepositRequest.Memo : "";
                // The header memo is trimmed and capped at 4000 characters; the same text is
                // reused for the line memo further down.
                depositMemo = Common.Truncate(depositMemo.Trim(), 4000);
                DepositAdd.AppendChild(MakeSimpleElem(requestXmlDoc, "Memo", depositMemo));

                //Entity - Vendor - 
                QBVendors qbVendor = new QBVendors();
                // The payor is added or updated as a vendor first. A nonzero status is only
                // reported, so the deposit export goes on; a null response reports nothing.
                QBAPIResponse resp = qbVendor.QBAddUpdateVendor(deposit.DepositRequest.Payor, bgWorker, index);
                if (resp != null && resp.StatusCode != 0)
                {
                    bgWorker.ReportProgress(index, resp.StatusMessage);
                }
                
                //DepositLineAdd, only one from the whole deposit screen
                //Memo
                string DepositRet_Memo = deposit.DepositRequest.Memo;
                string DepositRet_Credit = deposit.DepositRequest.CreditAccount;
                // The credit account name is cut to 159 characters without trimming, unlike the
                // debit account name.
                DepositRet_Credit = Common.Truncate(DepositRet_Credit, 159);
                double DepositRet_Amount = deposit.DepositRequest.Amount;

                // Exactly one line is written, and its element name follows the same add or modify
                // choice as the body.
                XmlElement DepositLineAdd = requestXmlDoc.CreateElement(isUpdate ? "DepositLineMod" : "DepositLineAdd");
                DepositAdd.AppendChild(DepositLineAdd);
                // In qbXML, a TxnLineID of -1 in a Mod request marks the line as a new one.
                if (isUpdate) DepositLineAdd.AppendChild(MakeSimpleElem(requestXmlDoc, "TxnLineID", "-1"));

                //Add update Customer then it can be used in other transactions in same export for eg. Invoice... 
                QBCustomers qbCustomer = new QBCustomers();
                // The customer must come back with status 0. Any other status reports its message
                // and returns null, so no deposit request is sent.
                QBAPIResponse custResp = qbCustomer.QBAddUpdateCustomer(deposit.DepositRequest.Party.Name, deposit.DepositRequest.CaseNumber, bgWorker, index);
                if (custResp != null && custResp.StatusCode == 0)
                {
                    XmlElement EntityRef = requestXmlDoc.CreateElement("EntityRef");
                    DepositLineAdd.AppendChild(EntityRef);
                    // The line's entity is referenced by the ListID the customer call returned,
                    // not by a name.
                    EntityRef.AppendChild(MakeSimpleElem(requestXmlDoc, "ListID", custResp.QBRecordID));
                }
                else
                {
                    bgWorker.ReportProgress(index, custResp.StatusMessage);
                    return null;
                }

                XmlElement AccountRef = requestXmlDoc.CreateElement("AccountRef");
                DepositLineAdd.AppendChild(AccountRef);
                AccountRef.AppendChild(MakeSimpleElem(requestXmlDoc, "FullName", DepositRet_Credit));

                //Memo
                depositMemo = Common.Truncate(depositMemo.Trim(), 4000);
                // The line memo carries the same case, party and memo text as the header memo.
                DepositLineAdd.AppendChild(MakeSimpleElem(requestXmlDoc, "Memo", depositMemo));

                //Check Number
                if (!string.IsNullOrEmpty(deposit.DepositRequest.CheckNumber))
                    DepositLineAdd.AppendChild(MakeSimpleElem(requestXmlDoc, "CheckNumber", deposit.DepositRequest.CheckNumber));

                //Add the Payment Method element too
                XmlElement PaymentMethodRef = requestXmlDoc.CreateElement("PaymentMethodRef");
                // The payment method is always "Check". If QuickBooks does not know that method,
                // the 3140 branch below tries to create it.
                DepositLineAdd.AppendChild(PaymentMethodRef);
                PaymentMethodRef.AppendChild(MakeSimpleElem(requestXmlDoc, "FullName", "Check"));

                //Amount, line amount
                DepositLineAdd.AppendChild(MakeSimpleElem(requestXmlDoc, "Amount", DepositRet_Amount.ToString("###0.00", CultureInfo.InvariantCulture)));

                // The finished request is serialized and sent in a single call; the answer is
                // parsed the same way as in GetDepositById.
                string inputXmlStr = requestXmlDoc.OuterXml;
                string responseXmlStr = QBConnection.ProcessRequest(inputXmlStr);

                XmlDocument outputXmlDoc = new XmlDocument();
                outputXmlDoc.LoadXml(responseXmlStr);
                // An add reply is read from DepositAddRs and a modify reply from DepositModRs; a
                // response with any other count of that tag returns null and reports nothing.
                XmlNodeList outputXmlDocList = outputXmlDoc.GetElementsByTagName(isUpdate ? "DepositModRs" : "DepositAddRs");

                if (outputXmlDocList.Count == 1)
                {
                    XmlNode XmlNodelst = outputXmlDocList.Item(0);
                    XmlAttributeCollection xmlNodeAttributes = XmlNodelst.Attributes;
                    string statusCode = xmlNodeAttributes.GetNamedItem("statusCode").Value;
                    string statusSeverity = xmlNodeAttributes.GetNamedItem("statusSeverity").Value;
                    string statusMessage = xmlNodeAttributes.GetNamedItem("statusMessage").Value;

                    // A negative status skips every branch below and only reports the message.
                    if (Convert.ToInt32(statusCode) >= 0)
                    {
                        // Code 3140 is checked before the success case. Its message text decides
                        // whether the code creates the missing item and retries, or only reports
                        // it.
                        if (statusCode == "3140")
                        {
                            if (statusMessage.Contains("There is an invalid reference to QuickBooks Account"))
                            {
                                string[] quotes = { "\"" };
                                // Splitting on double quotes puts the first quoted name at index
                                // 1. For example, a message such as `... Account "Assets:Bank" in
                                // ...` yields "Assets:Bank" there.
                                string[] arrstatusMesage = statusMessage.Split(quotes, StringSplitOptions.RemoveEmptyEntries);
                                if (arrstatusMesage.Count() > 1)
                                {
                                    string accountName = arrstatusMesage[1];

                                    // New accounts default to the Bank type. The type is taken
                                    // from the debit or credit account type instead when that
                                    // account's name matches and its type is set.
                                    string actType = "Bank";
                                    if(deposit.DebitAccountCode == accountName && !string.IsNullOrEmpty(deposit.DebitAccountType))
                                        actType = deposit.DebitAccountType;
                                    else if(deposit.DepositRequest.CreditAccount == accountName && !string.IsNullOrEmpty(deposit.DepositRequest.CreditAccountType))
                                        actType = deposit.DepositRequest.CreditAccountType;

                                    // The name is split into a leaf and a parent path. For
                                    // example, "Assets:Bank:Checking" gives actName "Checking" and
                                    // parentAccount "Assets:Bank". A name with no colon keeps the
                                    // whole name and an empty parent.
                                    string actName = accountName;
                                    string[] arrAccounts = accountName.Split(':');
                                    if (arrAccounts.Count() > 1)
                                        actName = arrAccounts[arrAccounts.Length - 1];
                                    string parentAccount = "";
                                    for (int i = 0; i < arrAccounts.Length - 1; i++)
                                    {
                                        if (string.IsNullOrEmpty(parentAccount))
                                            parentAccount = arrAccounts[i];
                                        else
                                            parentAccount = parentAccount + ":" + arrAccounts[i];
                                    }

                                    QBAccounts customerAct = new QBAccounts();
                                    // After the account is created, the whole export runs again: a
                                    // new lookup, new vendor and customer calls and a new request.
                                    // The retry's result becomes this call's result.
                                    if (customerAct.AddAccount(actName, parentAccount, actType, bgWorker))
                                        ret = QBAddUpdateDeposit(deposit, qbTxnId, bgWorker, index);
                                    else
                                    {
                                        // When the account cannot be created, the original
                                        // QuickBooks message is reported and the method returns
                                        // null.
                                        bgWorker.ReportProgress(index, statusMessage);                                        
                                    }
                                }
                                else
                                    bgWorker.ReportProgress(index, "Account does not exist in QuickBooks");
                            }
                            else if (statusMessage.Contains("There is an invalid reference to QuickBooks DepositLineItem Entity"))
                            {
                                string[] quotes = { "\"" };
                                string[] arrstatusMesage = statusMessage.Split(quotes, StringSplitOptions.RemoveEmptyEntries);
                                if (arrstatusMesage.Count() > 1)
                                {
                                    // An invalid payor reference is only reported, with no retry;
                                    // if the message holds no quoted name, nothing is reported.
                                    string custFullName = arrstatusMesage[1];
                                    bgWorker.ReportProgress(index, "There is an invalid reference to Payor \"" + custFullName + "\" in the Deposit line.");
                                }
                            }
                            else if (statusMessage.Contains("There is an invalid reference to QuickBooks PaymentMethod"))
                            {
                                string[] quotes = { "\"" };
                                string[] arrstatusMesage = statusMessage.Split(quotes, StringSplitOptions.RemoveEmptyEntries);
                                if (arrstatusMesage.Count() > 1)
                                {
                                    // The quoted text is the payment method name. If it cannot be
                                    // created, nothing is reported and the method returns null.
                                    string actType = arrstatusMesage[1];

                                    QBGeneral generalObj = new QBGeneral();
                                    if (generalObj.AddPaymentMethod(actType))
                                    {
                                        ret = QBAddUpdateDeposit(deposit, qbTxnId, bgWorker, index);
                                    }
                                }
                            }
                            else
                            {
                                // Any other 3140 message is passed on to the user as it stands.
                                bgWorker.ReportProgress(index, statusMessage);
                            }
                        }
                        else if (Convert.ToInt32(statusCode) == 0)
                        {
                            // As in GetDepositById, the absolute XPath matches DepositRet
                            // anywhere, and with several matches the link built last is returned.
                            XmlNodeList DepositAddNodelst = XmlNodelst.SelectNodes("//DepositRet");
                            for (int i = 0; i < DepositAddNodelst.Count; i++)
                            {
                                XmlNode DepositAddNode = DepositAddNodelst.Item(i);
                                string qbId = DepositAddNode.SelectSingleNode("./TxnID").InnerText;
                                string qbEditSequence = DepositAddNode.SelectSingleNode("./EditSequence").InnerText;
                                string valueId = "";
                                // The link's ValuePayment holds the request's "Id" entry as text,
                                // or the empty string when that entry is missing.
                                if (deposit.DepositRequest.ValuePayment != null && deposit.DepositRequest.ValuePayment.ContainsKey("Id"))
                                    valueId = Convert.ToString(deposit.DepositRequest.ValuePayment["Id"]);

                                bgWorker.ReportProgress(index, "Deposit " + (isUpdate ? "updated" : "added") + " Successfully");
                                // The link records the QuickBooks TxnID and EditSequence so later
                                // calls can pass the id back as qbTxnId for a modify.
                                ret = new MdlValueExternalLink
                                {
                                    LinkType = 4,
                                    EditSequenceKey = qbEditSequence,
                                    ValuePayment = valueId,
                                    ExternalObjectId = qbId,
                                    ExtProgramType = 1,
                                    ExtProgramId = Common.Settings.QBCompanyName,
                                    SyncStatus = 0
                                };

                            }
                        }
                        else
                        {
                            // A positive status other than 3140 is reported as a failure and
                            // returns null.
                            bgWorker.ReportProgress(index, "Error in " + (isUpdate ? "updating" : "adding") + " Deposit");
                            bgWorker.ReportProgress(index, statusMessage);
                        }
                    }
                    else
                        bgWorker.ReportProgress(index, statusMessage);
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one rethrown by GetDepositById or an XML parse error,
                // is reported, logged with its stack trace, and gives a null result.
                bgWorker.ReportProgress(index, "Error:");
                bgWorker.ReportProgress(index, ex.Message);
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
            }
            return ret;
        }

        /// <summary>
        /// Creates an element holding tagVal as its text; setting InnerText makes special
        /// characters escaped when the document is serialized.
        /// </summary>
        private XmlElement MakeSimpleElem(XmlDocument doc, string tagName, string tagVal)
        {
            XmlElement element = doc.CreateElement(tagName);
            element.InnerText = tagVal;
            return element;
        }
    }
}
