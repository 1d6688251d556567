/*
 * Syncs checks between the application and QuickBooks by building qbXML request documents, sending
 * them through QBConnection.ProcessRequest and parsing the single response element each reply
 * carries. QBAddUpdateCheck is the export path: it calls GetCheckById to choose between an add and
 * a modify, creates or updates the payee vendor and the line customers when no name for them is
 * given, and calls itself again after creating an account the reply reports as missing.
 * QBCheckQuery and GetDeletedChecks work the other way, pulling checks changed or deleted since a
 * given point and writing the amount, number and void or delete flags back through
 * Transactions.UpdateCheck. The class keeps no fields, so every call builds and parses its own
 * documents.
 */
using SelteTia.Needles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace SelteTia.QuickBooks
{
    public class QBChecks
    {
        /// <summary>
        /// Queries one check by transaction ID and returns its TxnID and EditSequence in an
        /// MdlQBEntity. It returns null when the reply has no single CheckQueryRs element, reports
        /// a negative status or holds no CheckRet. Exceptions, including those from a malformed
        /// reply, are rethrown to the caller. QBAddUpdateCheck relies on the EditSequence returned
        /// here to modify a check.
        /// </summary>
        public MdlQBEntity GetCheckById(string Id)
        {
            MdlQBEntity vendor = null;
            try
            {
                //Create the QBXML Request Document
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", Common.XMLEncoding, null));
                doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"" + Common.QuickBookVersion + "\""));
                XmlElement qbxml = doc.CreateElement("QBXML");
                doc.AppendChild(qbxml);
                XmlElement qbxmlMsgsRq = doc.CreateElement("QBXMLMsgsRq");
                qbxml.AppendChild(qbxmlMsgsRq);
                // With stopOnError, processing stops at the first failing request in the message
                // set, and this set holds only one request.
                qbxmlMsgsRq.SetAttribute("onError", "stopOnError");

                XmlElement checkQueryRq = doc.CreateElement("CheckQueryRq");
                qbxmlMsgsRq.AppendChild(checkQueryRq);
                
                //Set attributes
                checkQueryRq.AppendChild(MakeSimpleElem(doc, "TxnID", Id));
                // Each IncludeRetElement narrows the returned CheckRet to the listed children. A
                // listed element that the check lacks is simply absent from the reply, which is
                // why most reads below test for null.
                checkQueryRq.AppendChild(MakeSimpleElem(doc, "IncludeRetElement", "TxnID"));
                checkQueryRq.AppendChild(MakeSimpleElem(doc, "IncludeRetElement", "EditSequence"));
                checkQueryRq.AppendChild(MakeSimpleElem(doc, "IncludeRetElement", "Name"));
                checkQueryRq.AppendChild(MakeSimpleElem(doc, "IncludeRetElement", "FullName"));
                checkQueryRq.AppendChild(MakeSimpleElem(doc, "IncludeRetElement", "IsActive"));
                checkQueryRq.AppendChild(MakeSimpleElem(doc, "IncludeRetElement", "CompanyName"));
                checkQueryRq.AppendChild(MakeSimpleElem(doc, "IncludeRetElement", "FirstName"));
                checkQueryRq.AppendChild(MakeSimpleElem(doc, "IncludeRetElement", "MiddleName"));
                checkQueryRq.AppendChild(MakeSimpleElem(doc, "IncludeRetElement", "LastName"));
                //Submit the request and get a response
                string qbXMLMsgsRq = doc.OuterXml;
                string rspStr = QBConnection.ProcessRequest(qbXMLMsgsRq);

                //Parse the response XML string into an XmlDocument
                XmlDocument rspXmlDoc = new XmlDocument();
                rspXmlDoc.LoadXml(rspStr);
                XmlNodeList lists = rspXmlDoc.GetElementsByTagName("CheckQueryRs");
                // Exactly one CheckQueryRs is expected. With zero or several of them nothing is
                // read and null is returned.
                if (lists.Count == 1)
                {
                    XmlNode res = lists.Item(0);
                    XmlAttributeCollection attrColl = res.Attributes;
                    // The three status attributes are read without null checks, so a reply missing
                    // any of them throws NullReferenceException, which the catch rethrows.
                    string statusCode = attrColl.GetNamedItem("statusCode").Value;
                    string statusSeverity = attrColl.GetNamedItem("statusSeverity").Value;
                    string statusMessage = attrColl.GetNamedItem("statusMessage").Value;
                    // Every status, success or not, is written to the application log under the
                    // element name and code, for example "CheckQueryRs - 0".
                    Common.ApplicationLog(res.Name + " - " + statusCode, statusMessage, statusSeverity);
                    // A negative status code reads nothing, so vendor stays null.
                    if (Convert.ToInt32(statusCode) < 0)
                    {
                    }
                    else
                    {
                        // The path starts with //, so it searches the whole reply document and not
                        // only res. Each CheckRet found replaces vendor with a fresh object, so
                        // with several matches the last one is returned.
                        XmlNodeList vendorList = res.SelectNodes("//CheckRet");
                        for (int i = 0; i < vendorList.Count; i++)
                        {
                            vendor = new MdlQBEntity();
                            XmlNode subNode = vendorList.Item(i);
                            vendor.EntityType = "Check";
                            // TxnID and EditSequence are read without a null check, so a reply
                            // missing either throws and the exception is rethrown. A check has no
                            // Name or FullName, so those stay null.
                            vendor.ListID = subNode.SelectSingleNode("./TxnID").InnerText;
                            vendor.EditSequence = subNode.SelectSingleNode("./EditSequence").InnerText;
                            vendor.Name = subNode.SelectSingleNode("./Name")?.InnerText;
                            vendor.FullName = subNode.SelectSingleNode("./FullName")?.InnerText;
                            if (subNode.SelectSingleNode("./IsActive") != null)
                            {
                                // Convert.ToBoolean accepts "true" or "false" in any case. Any
                                // other text throws FormatException, which is rethrown.
                                vendor.IsActive = Convert.ToBoolean(subNode.SelectSingleNode("./IsActive").InnerText);
                            }
                            if (subNode.SelectSingleNode("./CompanyName") != null)
                            {
                                vendor.CompanyName = subNode.SelectSingleNode("./CompanyName").InnerText;
                            }
                            if (subNode.SelectSingleNode("./FirstName") != null)
                            {
                                vendor.FirstName = subNode.SelectSingleNode("./FirstName").InnerText;
                            }
                            if (subNode.SelectSingleNode("./MiddleName") != null)
                            {
                                vendor.MiddleName = subNode.SelectSingleNode("./MiddleName").InnerText;
                            }
                            if (subNode.SelectSingleNode("./LastName") != null)
                            {
                                vendor.LastName = subNode.SelectSingleNode("./LastName").InnerText;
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
        /// Exports one check with its expense lines and returns the link record for the stored
        /// check, or null when nothing was written. Progress and errors go to bgWorker under index
        /// instead of being thrown, and every exception is caught, reported and logged. A non-empty
        /// qbTxnId makes the request a modify only when GetCheckById still finds that check.
        /// Otherwise a new check is added.
        /// </summary>
        public MdlValueExternalLink QBAddUpdateCheck(MdlCheckPayload check, List<MdlQBExpenseLines> expenseLines, string qbTxnId, BackgroundWorker bgWorker, int index)
        {
            MdlValueExternalLink qbResponse = null;
            try
            {
                // Without a CheckRequest nothing can be built, so the worker is told and null is
                // returned before any request is sent.
                if (check.CheckRequest == null)
                {
                    bgWorker.ReportProgress(index, "No requests to export");
                    return null;
                }
                bool IsEdit = false;
                string EditSequence = "";
                // IsEdit stays false when qbTxnId is null or empty, or when the lookup returns
                // null. An exception from GetCheckById lands in the catch at the end, so the check
                // is never sent and null is returned.
                if (!string.IsNullOrEmpty(qbTxnId))
                {
                    MdlQBEntity check2 = GetCheckById(qbTxnId);
                    if (check2 != null)
                    {
                        EditSequence = check2.EditSequence;
                        IsEdit = true;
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

                // Add and modify share one builder. Only the request, body and expense line
                // element names change with IsEdit, plus the TxnID and EditSequence added next.
                XmlElement checkAddRq = doc.CreateElement(IsEdit ? "CheckModRq" : "CheckAddRq");
                qbxmlMsgsRq.AppendChild(checkAddRq);

                XmlElement checkAdd = doc.CreateElement(IsEdit ? "CheckMod" : "CheckAdd");
                checkAddRq.AppendChild(checkAdd);

                if (IsEdit)
                {
                    // The EditSequence comes from the GetCheckById call just made. These two
                    // elements go first because qbXML expects child elements in schema order.
                    checkAdd.AppendChild(MakeSimpleElem(doc, "TxnID", qbTxnId));
                    checkAdd.AppendChild(MakeSimpleElem(doc, "EditSequence", EditSequence));
                }

                // Mandatory elements
                string bankAccountFullName = check.CreditAccountCode;
                // The bank account name is trimmed and passed to Common.Truncate with 159.
                // CreditAccountCode must not be null, because Trim is called on it directly.
                bankAccountFullName = Common.Truncate(bankAccountFullName.Trim(), 159);
                XmlElement accountRef = doc.CreateElement("AccountRef");
                checkAdd.AppendChild(accountRef);
                accountRef.AppendChild(MakeSimpleElem(doc, "FullName", bankAccountFullName));

                // When the request already names a payee, it is referenced by that FullName as
                // given. Otherwise the payee is created or updated as a vendor and referenced by
                // the ListID that call returns.
                if (!string.IsNullOrEmpty(check.CheckRequest.QBPayeeFullName))
                {
                    XmlElement entityRef = doc.CreateElement("PayeeEntityRef");
                    checkAdd.AppendChild(entityRef);
                    entityRef.AppendChild(MakeSimpleElem(doc, "FullName", check.CheckRequest.QBPayeeFullName));
                }
                else
                {
                    QBVendors vendor = new QBVendors();
                    QBAPIResponse response = vendor.QBAddUpdateVendor(check.CheckRequest.Payee, bgWorker, index);
                    string party = "";
                    // Only StatusCode 0 counts as success. Any other code reports the vendor
                    // call's status message and aborts with null before the check is sent.
                    if (response != null && response.StatusCode == 0)
                    {
                        party = response.Name;
                        XmlElement entityRef = doc.CreateElement("PayeeEntityRef");
                        checkAdd.AppendChild(entityRef);
                        entityRef.AppendChild(MakeSimpleElem(doc, "ListID", response.QBRecordID));
                    }
                    else
                    {
                        bgWorker.ReportProgress(index, response.StatusMessage);
                        return null;
                    }
                }
                DateTime now = DateTime.Now;
                // TxnDate is always the local date at export time, in yyyy-MM-dd form. It is not
                // taken from the request.
                checkAdd.AppendChild(MakeSimpleElem(doc, "TxnDate", now.ToString("yyyy-MM-dd")));
                
                string memo = "";
                
                // With a single expense line, the header memo carries the case number, the party
                // name and the request's Memo value, for example "1234 / Party X / Filing fee".
                // With zero or several lines it holds only that Memo value, and each line carries
                // its own case and party details.
                if(expenseLines.Count == 1)
                {
                    
                    if(check.CheckRequest.CaseNumber != null)
                    {
                        memo = check.CheckRequest.CaseNumber.ToString() + " / ";
                    }
                    
                    // Party.Name.FullName is read without null checks, so this path needs a party
                    // that has a name.
                    memo = memo + check.CheckRequest.Party.Name.FullName + " / ";
                    
                    if (check.CheckRequest.ValueItem != null )
                    {
                        // A ValueItem without a "Memo" key adds nothing to the memo.
                        memo += check.CheckRequest.ValueItem.ContainsKey("Memo") ? Convert.ToString(check.CheckRequest.ValueItem["Memo"]) : "";
                    }
                }
                else
                {
                    
                    if (check.CheckRequest.ValueItem != null)
                    {
                        memo = check.CheckRequest.ValueItem.ContainsKey("Memo") ? Convert.ToString(check.CheckRequest.ValueItem["Memo"]) : "";
                    }
                }
                // Trim drops the trailing separator space, so with no case number and no Memo the
                // result is "Party X /". The text is then passed to Common.Truncate with 4000.
                memo = Common.Truncate(memo.Trim(), 4000);
                checkAdd.AppendChild(MakeSimpleElem(doc, "Memo", memo));
                // Every exported check is sent with IsToBePrinted set to 1.
                checkAdd.AppendChild(MakeSimpleElem(doc, "IsToBePrinted", "1"));

                // Each expense line becomes one ExpenseLineAdd, or ExpenseLineMod on an edit, in
                // list order. An empty list sends a check with no lines.
                foreach (MdlQBExpenseLines expenseLine in expenseLines)
                {
                    string eMemo = "";
                    
                    if(expenseLine.CaseNumber != null)
                    {
                        eMemo = expenseLine.CaseNumber.ToString() + " / ";
                    }
                    
                    // Line memos follow the same "case / party / memo" pattern as the single-line
                    // header memo, but they take the party and case from the line itself.
                    eMemo = eMemo + expenseLine.Party.FullName + " / ";
                    eMemo += expenseLine.Memo;
                    string expenseAccountFullName = expenseLine.ExpenseAccount;
                    // Unlike the bank account name, the expense account name is not trimmed before
                    // truncation.
                    expenseAccountFullName = Common.Truncate(expenseAccountFullName, 159);
                    double amt = expenseLine.Amount;

                    XmlElement expenseLineAdd = doc.CreateElement(IsEdit ? "ExpenseLineMod" : "ExpenseLineAdd");
                    checkAdd.AppendChild(expenseLineAdd);
                    
                    // Every modified line is sent with TxnLineID -1, which qbXML treats as a new
                    // line. An edit therefore sends the current lines instead of addressing stored
                    // lines by their IDs.
                    if(IsEdit)
                        expenseLineAdd.AppendChild(MakeSimpleElem(doc, "TxnLineID", "-1"));
                    
                    XmlElement accountRef1 = doc.CreateElement("AccountRef");
                    expenseLineAdd.AppendChild(accountRef1);
                    accountRef1.AppendChild(MakeSimpleElem(doc, "FullName", expenseAccountFullName));
                    // The invariant culture keeps a dot as the decimal separator whatever the
                    // machine's locale. The format always gives two decimals and at least one
                    // integer digit: 1234.5 becomes "1234.50" and 0.456 becomes "0.46".
                    expenseLineAdd.AppendChild(MakeSimpleElem(doc, "Amount", amt.ToString("###0.00", CultureInfo.InvariantCulture)));

                    eMemo = Common.Truncate(eMemo.Trim(), 4000);
                    expenseLineAdd.AppendChild(MakeSimpleElem(doc, "Memo", eMemo));

                    // A named customer is referenced by FullName. Otherwise the line's party and
                    // case are created or updated as a customer and referenced by ListID.
                    if (!string.IsNullOrEmpty(expenseLine.Customer))
                    {
                        XmlElement entityRef = doc.CreateElement("CustomerRef");
                        expenseLineAdd.AppendChild(entityRef);
                        entityRef.AppendChild(MakeSimpleElem(doc, "FullName", expenseLine.Customer));
                    }
                    else
                    {
                        QBCustomers customer = new QBCustomers();
                        QBAPIResponse response = customer.QBAddUpdateCustomer(expenseLine.Party, expenseLine.CaseNumber, bgWorker, index);
                        // If that call does not return StatusCode 0, the line is still sent
                        // without a CustomerRef, and no progress message is reported.
                        if (response.StatusCode == 0)
                        {
                            XmlElement entityRef = doc.CreateElement("CustomerRef");
                            expenseLineAdd.AppendChild(entityRef);
                            entityRef.AppendChild(MakeSimpleElem(doc, "ListID", response.QBRecordID));
                        }
                    }
                }

                //Submit the request and get a response
                string qbXMLMsgsRq = doc.OuterXml;
                string rspStr = QBConnection.ProcessRequest(qbXMLMsgsRq);

                //Parse the response XML string into an XmlDocument
                XmlDocument rspXmlDoc = new XmlDocument();
                rspXmlDoc.LoadXml(rspStr);
                // The name of the reply element follows IsEdit. A reply without exactly one such
                // element ends the method with null and no progress message.
                XmlNodeList lists = rspXmlDoc.GetElementsByTagName(IsEdit ? "CheckModRs" : "CheckAddRs");

                if (lists.Count == 1)
                {
                    XmlNode res = lists.Item(0);
                    XmlAttributeCollection attrColl = res.Attributes;
                    string statusCode = attrColl.GetNamedItem("statusCode").Value;
                    string statusSeverity = attrColl.GetNamedItem("statusSeverity").Value;
                    string statusMessage = attrColl.GetNamedItem("statusMessage").Value; 
                    // Non-negative codes split three ways: the account-recovery case below,
                    // success at 0, and other warnings. A negative code is reported as-is by the
                    // final else.
                    if (Convert.ToInt32(statusCode) >= 0)
                    {
                        // This code is handled only when its message names an invalid account
                        // reference. One branch covers the bank account, one covers an expense
                        // line account, and any other message is just reported.
                        if (statusCode == "3140")
                        {
                            if (statusMessage.Contains("There is an invalid reference to QuickBooks Account"))
                            {
                                // Splitting on double quotes isolates the quoted account name. For
                                // a message containing Account "Assets:Bank:Main", splitVal[1] is
                                // Assets:Bank:Main. Without a quoted part there is no second
                                // entry, and the bank-account message is reported instead.
                                string[] splitVal = statusMessage.Split(new string[] { "\"" }, StringSplitOptions.RemoveEmptyEntries);
                                if (splitVal.Count() > 1)
                                {
                                    string AccountName = splitVal[1];
                                    string AccountType = "Bank";
                                    // The account is created as a Bank account, unless the missing
                                    // name equals CreditAccountCode and CreditAccountType is set,
                                    // in which case that type is used.
                                    if (check.CreditAccountCode == AccountName && !string.IsNullOrEmpty(check.CreditAccountType))
                                        AccountType = check.CreditAccountType;
                                    string Name = AccountName;
                                    // The colon path is split into a leaf and a parent.
                                    // Assets:Bank:Main gives Name Main and fullName Assets:Bank,
                                    // while a name without a colon keeps itself as Name and gets
                                    // an empty parent.
                                    string[] splitName = AccountName.Split(':');
                                    if (splitName.Count() > 1)
                                        Name = splitName[splitName.Length - 1];
                                    string fullName = "";
                                    // Rejoins every segment except the last with colons, which
                                    // rebuilds the parent path.
                                    for (int j = 0; j < splitName.Length - 1; j++)
                                    {
                                        if (string.IsNullOrEmpty(fullName))
                                            fullName = splitName[j];
                                        else
                                            fullName = fullName + ":" + splitName[j];
                                    }
                                    QBAccounts account = new QBAccounts();
                                    // After the account is created, the whole check is sent again
                                    // with the same qbTxnId, so an update stays an update. If the next
                                    // missing account is a different one, this recursion repeats,
                                    // once for each missing account.
                                    if (account.AddAccount(Name, fullName, AccountType, bgWorker))
                                        qbResponse = QBAddUpdateCheck(check, expenseLines, qbTxnId, bgWorker, index);
                                    else
                                    {
                                        // If the account cannot be created, the original status
                                        // message is reported and qbResponse stays null.
                                        bgWorker.ReportProgress(index, statusMessage);
                                    }
                                }
                                else
                                    bgWorker.ReportProgress(index, "Bank Account does not exist in QuickBooks");
                            }
                            else if (statusMessage.Contains("There is an invalid reference to QuickBooks CheckExpenseLineItem Account"))
                            {
                                // Same recovery for an expense line account. It defaults to the
                                // Expense type and uses DebitAccountType when the missing name
                                // equals the request's DebitAccount.
                                string[] splitVal = statusMessage.Split(new string[] { "\"" }, StringSplitOptions.RemoveEmptyEntries);
                                if (splitVal.Count() > 1)
                                {
                                    string AccountName = splitVal[1];
                                    string AccountType = "Expense";
                                    if (check.CheckRequest.DebitAccount == AccountName && !string.IsNullOrEmpty(check.CheckRequest.DebitAccountType))
                                        AccountType = check.CheckRequest.DebitAccountType;
                                    string Name = AccountName;
                                    string[] splitName = AccountName.Split(':');
                                    if (splitName.Count() > 1)
                                        Name = splitName[splitName.Length - 1];
                                    string fullName = "";
                                    for (int j = 0; j < splitName.Length - 1; j++)
                                    {
                                        if (string.IsNullOrEmpty(fullName))
                                            fullName = splitName[j];
                                        else
                                            fullName = fullName + ":" + splitName[j];
                                    }
                                    QBAccounts account = new QBAccounts();
                                    if (account.AddAccount(Name, fullName, AccountType, bgWorker))
                                        qbResponse = QBAddUpdateCheck(check, expenseLines, qbTxnId, bgWorker, index);
                                    else
                                    {
                                        bgWorker.ReportProgress(index, statusMessage);
                                    }
                                }
                                else
                                    bgWorker.ReportProgress(index, "Expense Account does not exist in QuickBooks");
                            }
                            else
                            {
                                bgWorker.ReportProgress(index, statusMessage);
                            }
                        }
                        else if (Convert.ToInt32(statusCode) == 0)
                        {
                            // Status 0 means the check was stored. As in GetCheckById, the // path
                            // searches the whole reply, so with several CheckRet entries each one
                            // reports success and the last one's link is returned.
                            XmlNodeList vendorList = res.SelectNodes("//CheckRet");
                            for (int i = 0; i < vendorList.Count; i++)
                            {
                                XmlNode subNode = vendorList.Item(i);
                                string retxnId = subNode.SelectSingleNode("./TxnID").InnerText;
                                string editseq = subNode.SelectSingleNode("./EditSequence").InnerText;
                                string paymentid = "";
                                // The payment ID comes from ValuePayment["Id"] when that key is
                                // present and is empty otherwise.
                                if (check.CheckRequest.ValuePayment != null && check.CheckRequest.ValuePayment.ContainsKey("Id"))
                                    paymentid = Convert.ToString(check.CheckRequest.ValuePayment["Id"]);
                                bgWorker.ReportProgress(index, "Check " + (IsEdit ? "updated" : "added") + " Successfully");
                                
                                // The link ties the stored check's TxnID and EditSequence to the
                                // payment and to the QBCompanyName setting, and marks the check as
                                // synced.
                                qbResponse = new MdlValueExternalLink()
                                {
                                    LinkType = (int)Common.EntityLinkType.CHECK,
                                    EditSequenceKey = editseq,
                                    ValuePayment = paymentid,
                                    ExternalObjectId = retxnId,
                                    ExtProgramType = (int)Common.ProgramType.QB,
                                    ExtProgramId = Common.Settings.QBCompanyName,
                                    SyncStatus = (int)Common.EntitySyncStatus.SYNCED
                                };

                            }

                        }
                        else
                        {
                            // Positive codes other than the one handled above are reported as an
                            // add or update error, followed by the message.
                            bgWorker.ReportProgress(index, "Error in " + (IsEdit ? "updating" : "adding") + " Check");
                            bgWorker.ReportProgress(index, statusMessage);
                        }
                    }
                    else
                        bgWorker.ReportProgress(index, statusMessage);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including those from GetCheckById, the vendor and customer calls
                // and XML parsing, is reported in two progress messages and logged with its stack
                // trace. qbResponse is returned, and it is null unless it was set before the
                // throw.
                bgWorker.ReportProgress(index, "Error:");
                bgWorker.ReportProgress(index, ex.Message);
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
            }
            return qbResponse;
        }

        /// <summary>
        /// Pulls every check modified since strLastRun, page by page, and writes its amount, check
        /// number and void flag back through Transactions.UpdateCheck. It returns 1 once any page
        /// is read with a non-negative status, and 0 otherwise. Exceptions are logged and end the
        /// loop, and updates already written are kept.
        /// </summary>
        public int QBCheckQuery(string strLastRun)
        {
            int iRetValue = 0;
            try
            {
                // Paging state. The first request carries the iterator Start, and each reply
                // supplies the iteratorID and iteratorRemainingCount that drive the next request
                // and the loop condition.
                string strIterator = "Start";
                string strIteratorID = "";
                string iteratorRemainingCount = "0";
                // The loop repeats while the last reply reported a remaining count above 0. An
                // absent count becomes an empty string and stops the loop. A reply without a
                // CheckQueryRs leaves the previous count in place.
                do
                {
                    XmlDocument doc = new XmlDocument();

                    //Create the XML document based on QBXML request.
                    doc.AppendChild(doc.CreateXmlDeclaration("1.0", Common.XMLEncoding, null));
                    doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"" + Common.QuickBookVersion + "\""));

                    XmlElement qbxml = doc.CreateElement("QBXML");
                    doc.AppendChild(qbxml);

                    XmlElement qbxmlMsgsRq = doc.CreateElement("QBXMLMsgsRq");
                    qbxml.AppendChild(qbxmlMsgsRq);
                    qbxmlMsgsRq.SetAttribute("onError", "stopOnError");

                    XmlElement InvoiceQueryRq = doc.CreateElement("CheckQueryRq");
                    qbxmlMsgsRq.AppendChild(InvoiceQueryRq);
                    // requestID 1 tags the request, but the reply is found by its element name and
                    // not by this ID.
                    InvoiceQueryRq.SetAttribute("requestID", "1");

                    if (!string.IsNullOrEmpty(strIterator))
                        InvoiceQueryRq.SetAttribute("iterator", strIterator);

                    if (!string.IsNullOrEmpty(strIteratorID))
                        InvoiceQueryRq.SetAttribute("iteratorID", strIteratorID);

                    // MaxReturned caps each page at QBConnection.MAX_RETURNED checks, and the
                    // iterator delivers the rest on later passes.
                    InvoiceQueryRq.AppendChild(MakeSimpleElem(doc, "MaxReturned", QBConnection.MAX_RETURNED));

                    XmlElement ModifiedDateRangeFilter = doc.CreateElement("ModifiedDateRangeFilter");
                    InvoiceQueryRq.AppendChild(ModifiedDateRangeFilter);
                    // strLastRun is sent unchanged as FromModifiedDate, so it must already be in a
                    // date form qbXML accepts.
                    ModifiedDateRangeFilter.AppendChild(MakeSimpleElem(doc, "FromModifiedDate", strLastRun));


                    //Get the request XML
                    string inputXMLDoc = doc.OuterXml;
                    // Call the request processor method
                    string rspStr = QBConnection.ProcessRequest(inputXMLDoc);
                    //Parse the request processor response.
                    XmlDocument rspXMLDoc = new XmlDocument();
                    rspXMLDoc.LoadXml(rspStr);
                    XmlNodeList responseList = rspXMLDoc.GetElementsByTagName("CheckQueryRs");
                    if (responseList.Count == 1)
                    {
                        XmlNode node = responseList.Item(0);
                        XmlAttributeCollection attrColl = node.Attributes;
                        string statusCode = attrColl.GetNamedItem("statusCode").Value;
                        string statusSeverity = attrColl.GetNamedItem("statusSeverity").Value;
                        string statusMessage = attrColl.GetNamedItem("statusMessage").Value;
                        iteratorRemainingCount = attrColl.GetNamedItem("iteratorRemainingCount") == null ? "" : attrColl.GetNamedItem("iteratorRemainingCount").Value;
                        strIteratorID = attrColl.GetNamedItem("iteratorID") == null ? "" : attrColl.GetNamedItem("iteratorID").Value;
                        // After the first reply, every further request continues the same
                        // iterator.
                        strIterator = "Continue";
                        if (Convert.ToInt32(statusCode) < 0)
                        {
                        }
                        else
                        {
                            // Each CheckRet needs TxnID, Amount and TxnDate children, which are
                            // read without null checks. A missing one throws, which is logged and
                            // ends all remaining pages.
                            XmlNodeList CheckList = node.SelectNodes("//CheckRet");

                            for (int i = 0; i < CheckList.Count; i++)
                            {
                                XmlNode subNode = CheckList.Item(i);
                                string qbTxnId = subNode.SelectSingleNode("./TxnID").InnerText;
                                Dictionary<string, object> dicValues = new Dictionary<string, object>();
                                bool QBsyncFail = false;
                                //CheckNumber
                                string qbAmount = subNode.SelectSingleNode("./Amount").InnerText;
                                dicValues.Add("Amount", qbAmount);
                                string qbMemo = "";
                                if (subNode.SelectSingleNode("./Memo") != null)
                                {
                                    qbMemo = subNode.SelectSingleNode("./Memo").InnerText;
                                }
                                string qbrefNumber = "";
                                if (subNode.SelectSingleNode("./RefNumber") != null)
                                {
                                    qbrefNumber = subNode.SelectSingleNode("./RefNumber").InnerText;
                                }
                                // A zero amount marks a void check. RefNumber 1001 becomes "1001
                                // VOID", no RefNumber becomes "VOID", and IsVoided is set. Any
                                // other amount sends the RefNumber as-is, which may be empty.
                                if (Convert.ToDouble(qbAmount) == 0)
                                {
                                    dicValues.Add("CheckNumber", string.IsNullOrEmpty(qbrefNumber) ? "VOID" : qbrefNumber + " VOID");
                                    dicValues.Add("IsVoided", true);
                                }
                                else
                                    dicValues.Add("CheckNumber", qbrefNumber);
                                DateTime qbdate = Convert.ToDateTime(subNode.SelectSingleNode("./TxnDate").InnerText);
                                Transactions TransactionUtil = new Transactions();
                                // Each check is written as soon as it is read, keyed by its TxnID
                                // and the QBCompanyName setting, so a later failure does not undo
                                // earlier updates.
                                TransactionUtil.UpdateCheck(dicValues, qbTxnId, Common.Settings.QBCompanyName);
                            }
                            // Set as soon as a page with a non-negative status is processed, even
                            // one with no checks, and never reset to 0.
                            iRetValue = 1;
                        }
                    }
                } while (!string.IsNullOrEmpty(iteratorRemainingCount) && Convert.ToInt32(iteratorRemainingCount) > 0);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown. A caller sees failure only as a 0
                // return, and only when no page succeeded first.
                Common.Log.Error(ex);
            }
            return iRetValue;
        }

        /// <summary>
        /// Marks every check deleted since strLastRun: each deleted check's record gets amount 0,
        /// check number DELETED and IsDeleted true. Unlike QBCheckQuery, it sends a single request
        /// without paging and returns nothing. Exceptions are logged and not rethrown.
        /// </summary>
        public void GetDeletedChecks(string strLastRun)
        {
            try
            {
                XmlDocument doc = new XmlDocument();

                //Create the XML document based on QBXML request.
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", Common.XMLEncoding, null));
                doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"" + Common.QuickBookVersion + "\""));
                //Create the outer request envelope tag
                XmlElement qbxml = doc.CreateElement("QBXML");
                doc.AppendChild(qbxml);
                XmlElement qbxmlMsgsRq = doc.CreateElement("QBXMLMsgsRq");
                qbxml.AppendChild(qbxmlMsgsRq);
                // continueOnError is used here, while the other requests in the class use
                // stopOnError.
                qbxmlMsgsRq.SetAttribute("onError", "continueOnError");

                XmlElement txnDeletedQueryRq = doc.CreateElement("TxnDeletedQueryRq");
                qbxmlMsgsRq.AppendChild(txnDeletedQueryRq);

                txnDeletedQueryRq.SetAttribute("requestID", "1");
                // TxnDelType limits the query to deleted checks.
                txnDeletedQueryRq.AppendChild(MakeSimpleElem(doc, "TxnDelType", "Check"));

                XmlElement DeletedDateRangeFilter = doc.CreateElement("DeletedDateRangeFilter");
                txnDeletedQueryRq.AppendChild(DeletedDateRangeFilter);
                // strLastRun is passed unchanged as the start of the deletion date range.
                DeletedDateRangeFilter.AppendChild(MakeSimpleElem(doc, "FromDeletedDate", strLastRun));

                //Get the request XML
                string inputXMLDoc = doc.OuterXml;
                // Call the request processor method
                string rspStr = QBConnection.ProcessRequest(inputXMLDoc);
                //Parse the request processor response.
                XmlDocument rspXMLDoc = new XmlDocument();
                rspXMLDoc.LoadXml(rspStr);
                XmlNodeList responseList = rspXMLDoc.GetElementsByTagName("TxnDeletedQueryRs");
                // With no single TxnDeletedQueryRs, or with a negative status code, nothing is
                // updated.
                if (responseList.Count == 1)
                {
                    XmlNode node = responseList.Item(0);
                    XmlAttributeCollection attrColl = node.Attributes;
                    string statusCode = attrColl.GetNamedItem("statusCode").Value;
                    string statusSeverity = attrColl.GetNamedItem("statusSeverity").Value;
                    string statusMessage = attrColl.GetNamedItem("statusMessage").Value;

                    if (Convert.ToInt32(statusCode) < 0)
                    {
                    }
                    else
                    {
                        // TxnDelType and TxnID are read without null checks for each TxnDeletedRet
                        // found anywhere in the reply.
                        XmlNodeList DeletedCheckList = node.SelectNodes("//TxnDeletedRet");
                        for (int i = 0; i < DeletedCheckList.Count; i++)
                        {
                            XmlNode subNode = DeletedCheckList.Item(i);
                            string deletedEntityType = subNode.SelectSingleNode("./TxnDelType").InnerText;
                            string qbTxnId = subNode.SelectSingleNode("./TxnID").InnerText;
                            // Entries of any other type are skipped.
                            if (deletedEntityType == "Check")
                            {
                                Dictionary<string, object> dicValues = new Dictionary<string, object>();
                                // Amount 0 and CheckNumber DELETED overwrite the stored values,
                                // matching the void marking in QBCheckQuery but with its own
                                // IsDeleted flag.
                                dicValues.Add("Amount", 0);
                                dicValues.Add("CheckNumber", "DELETED");
                                dicValues.Add("IsDeleted", true);
                                Transactions TransactionUtil = new Transactions();
                                TransactionUtil.UpdateCheck(dicValues, qbTxnId, Common.Settings.QBCompanyName);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Log.Error(ex);
            }
        }

        /// <summary>
        /// Wraps a value in a text-only element. Setting InnerText escapes characters such as &amp;
        /// and &lt; when OuterXml is written, so raw names and memos can be passed in.
        /// </summary>
        private XmlElement MakeSimpleElem(XmlDocument doc, string tagName, string tagVal)
        {
            XmlElement elem = doc.CreateElement(tagName);
            elem.InnerText = tagVal;
            return elem;
        }
    }
}
