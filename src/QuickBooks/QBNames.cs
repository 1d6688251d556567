/*
 * Builds and sends the add, modify and query requests that customers and vendors share, and turns
 * their replies into records or name links. AddUpdateParty looks the record up by ListID, has
 * SendParty build an Add or Mod request, and sends it a second time when the status is 3100.
 * QueryEntities reads lookup replies into MdlQBEntity objects, while SendChangedEntities queries
 * the records modified since a given time and pushes their fields to the web API through Names.
 * The entityType string is joined into every request and reply tag, so both types take one path,
 * and ReadText turns any missing child element into an empty string.
 */
using SelteTia.Needles;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Xml;

namespace SelteTia.QuickBooks
{
    /// <summary>
    /// What customers and vendors share: a web API name posted as either, the lookups by id or
    /// name, and the changes sent back to the linked names. entityType is "Customer" or "Vendor",
    /// the prefix of the request and reply names.
    /// </summary>
    internal static class QBNames
    {
        /// <summary>
        /// Adds the name, or modifies the record listId when it still exists. A name already in
        /// use is added again with its reference number twice. Returns the link of the record, or
        /// null on failure; progress goes to the worker at index.
        /// </summary>
        internal static MdlNameExternalLink AddUpdateParty(string entityType, MdlParty party, string listId, BackgroundWorker bgWorker, int index)
        {
            MdlNameExternalLink nameLink = null;
            try
            {
                // An empty listId skips the lookup, and a listId that no longer matches a record
                // makes FirstOrDefault return null, so both cases send an Add instead of a Mod.
                MdlQBEntity existing = string.IsNullOrEmpty(listId) ? null : QueryEntities(entityType, "ListID", listId).FirstOrDefault();
                int statusCode;
                string statusMessage;
                // The name argument is written only for an Add, so for a Mod the two attempts send
                // the same fields.
                XmlNode res = SendParty(entityType, party, existing, Common.FormatPartyName(party.FullName, party.ReferenceID), out statusCode, out statusMessage);
                // The retry runs at most once; its status and message replace the first ones, so a
                // second 3100 ends in the error branch below.
                if (statusCode == 3100)
                    res = SendParty(entityType, party, existing, Common.FormatPartyNameAddTwice(party.FullName, party.ReferenceID), out statusCode, out statusMessage);

                if (res != null && statusCode == 0)
                {
                    // ListID and EditSequence are read with InnerText on SelectSingleNode, so a
                    // reply missing either throws, lands in the catch and returns null.
                    XmlNode entityRet = res.SelectSingleNode("./" + entityType + "Ret");
                    bgWorker.ReportProgress(index, entityType + " " + (existing != null ? "updated" : "added") + " Successfully");
                    // The link ties the web API name (party.Id) to the record's ListID and
                    // EditSequence in the company file named by the settings, and is marked as
                    // synced.
                    nameLink = new MdlNameExternalLink()
                    {
                        LinkType = (int)(entityType == "Customer" ? Common.EntityLinkType.CUSTOMER : Common.EntityLinkType.VENDOR),
                        ExternalObjectId = entityRet.SelectSingleNode("./ListID").InnerText,
                        EditSequenceKey = entityRet.SelectSingleNode("./EditSequence").InnerText,
                        NameId = party.Id,
                        ExtProgramType = (int)Common.ProgramType.QB,
                        ExtProgramId = Common.Settings.QBCompanyName,
                        SyncStatus = (int)Common.EntitySyncStatus.SYNCED
                    };
                }
                else
                {
                    // Only the status message of the last attempt is reported; nameLink stays
                    // null, so the caller cannot tell a rejected request from an exception.
                    bgWorker.ReportProgress(index, "Error in " + (existing != null ? "updating " : "adding ") + entityType);
                    bgWorker.ReportProgress(index, statusMessage);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup, request building or sending are shown as two
                // progress lines and logged, then null is returned.
                bgWorker.ReportProgress(index, "Error:");
                bgWorker.ReportProgress(index, ex.Message);
                Common.ApplicationLog(ex.Message, ex.StackTrace, "System Error");
            }
            return nameLink;
        }

        /// <summary>
        /// The records with this ListID (filterTag "ListID") or whose name contains the value
        /// (filterTag "NameFilter"; all records when it is empty).
        /// </summary>
        internal static List<MdlQBEntity> QueryEntities(string entityType, string filterTag, string filterValue)
        {
            // A failed query returns this empty list, never null, so callers that use
            // FirstOrDefault get null.
            List<MdlQBEntity> entities = new List<MdlQBEntity>();
            XmlElement queryRq = QBConnection.CreateRequest(entityType + "QueryRq");
            // There are three cases. A NameFilter with a value adds a Contains filter. A
            // NameFilter with an empty value adds nothing, so every record comes back: ("Vendor",
            // "NameFilter", "") sends a bare VendorQueryRq. Any other tag, such as "ListID", is
            // added as a direct child carrying the value.
            if (filterTag == "NameFilter" && !string.IsNullOrEmpty(filterValue))
            {
                XmlElement nameFilter = queryRq.OwnerDocument.CreateElement("NameFilter");
                queryRq.AppendChild(nameFilter);
                QBConnection.AddElement(nameFilter, "MatchCriterion", "Contains");
                QBConnection.AddElement(nameFilter, "Name", filterValue);
            }
            else if (filterTag != "NameFilter")
                QBConnection.AddElement(queryRq, filterTag, filterValue);
            int statusCode;
            string statusMessage;
            XmlNode res = QBConnection.SendRequest(queryRq, entityType + "QueryRs", out statusCode, out statusMessage);
            if (res != null && statusCode == 0)
            {
                foreach (XmlNode entityRet in res.SelectNodes("./" + entityType + "Ret"))
                {
                    MdlQBEntity entity = new MdlQBEntity();
                    entity.EntityType = entityType;
                    entity.ListID = ReadText(entityRet, "ListID");
                    entity.EditSequence = ReadText(entityRet, "EditSequence");
                    entity.Name = ReadText(entityRet, "Name");
                    // Vendors have no FullName; their Name is the full name.
                    entity.FullName = entityRet.SelectSingleNode("./FullName") != null ? ReadText(entityRet, "FullName") : entity.Name;
                    // A missing IsActive counts as active; a present one goes through
                    // Convert.ToBoolean, which throws on text other than true or false, and this
                    // method does not catch that.
                    entity.IsActive = entityRet.SelectSingleNode("./IsActive") == null || Convert.ToBoolean(ReadText(entityRet, "IsActive"));
                    entity.CompanyName = ReadText(entityRet, "CompanyName");
                    entity.FirstName = ReadText(entityRet, "FirstName");
                    entity.MiddleName = ReadText(entityRet, "MiddleName");
                    entity.LastName = ReadText(entityRet, "LastName");
                    entities.Add(entity);
                }
            }
            return entities;
        }

        /// <summary>
        /// Sends the fields of each record changed since strLastRun to the web API name linked to
        /// it; records without a link are passed over. Errors are logged and swallowed.
        /// </summary>
        internal static void SendChangedEntities(string entityType, string strLastRun)
        {
            try
            {
                // strLastRun is sent as the FromModifiedDate text unchecked, and a failed query or
                // a nonzero status returns at once without logging.
                XmlElement queryRq = QBConnection.CreateRequest(entityType + "QueryRq");
                QBConnection.AddElement(queryRq, "FromModifiedDate", strLastRun);
                int statusCode;
                string statusMessage;
                XmlNode res = QBConnection.SendRequest(queryRq, entityType + "QueryRs", out statusCode, out statusMessage);
                if (res == null || statusCode != 0)
                    return;

                Names names = new Names();
                foreach (XmlNode entityRet in res.SelectNodes("./" + entityType + "Ret"))
                {
                    string listId = ReadText(entityRet, "ListID");
                    // The second argument is true for customers and false for vendors; a record
                    // whose link lookup does not answer OK is passed over.
                    NeedleAPIResponse linkResponse = names.GetNameLink(listId, entityType == "Customer");
                    if (linkResponse.StatusCode != HttpStatusCode.OK)
                        continue;
                    MdlNameLink nameLink = JsonConvert.DeserializeObject<MdlNameLink>(linkResponse.Content);
                    // A link reply that parses to null or holds no external links means nothing is
                    // linked to this record, so it is passed over.
                    if (nameLink == null || nameLink.NameExternalLinks == null || nameLink.NameExternalLinks.Count == 0)
                        continue;

                    MdlName name = new MdlName()
                    {
                        FirstName = ReadText(entityRet, "FirstName"),
                        MiddleName = ReadText(entityRet, "MiddleName"),
                        LastName = ReadText(entityRet, "LastName"),
                        CompanyName = ReadText(entityRet, "CompanyName"),
                        Email = ReadText(entityRet, "Email"),
                        Phones = new List<MdlPhone>()
                    };
                    // The titles mirror Common.GetFirstNumber and GetSecondNumber, so a number
                    // comes back under the title it was sent from.
                    bool isPerson = !string.IsNullOrEmpty(name.FirstName) || !string.IsNullOrEmpty(name.LastName);
                    // Each row holds a tag and a title: a person's Phone goes back as Home and
                    // AltPhone as Business, a company's the other way round, and Fax as Fax.
                    // isPerson comes from the record's own first and last names. A record with
                    // only Phone set gives one phone.
                    string[,] phoneTitles = { { "Phone", isPerson ? "Home" : "Business" }, { "AltPhone", isPerson ? "Business" : "Home" }, { "Fax", "Fax" } };
                    for (int i = 0; i < phoneTitles.GetLength(0); i++)
                    {
                        string number = ReadText(entityRet, phoneTitles[i, 0]);
                        if (!string.IsNullOrEmpty(number))
                            name.Phones.Add(new MdlPhone() { Title = phoneTitles[i, 1], FormatNumber = number });
                    }
                    // Customers keep the address under BillAddress and vendors under
                    // VendorAddress, the same elements SendParty writes; without one, name.Address
                    // stays unset.
                    XmlNode address = entityRet.SelectSingleNode(entityType == "Customer" ? "./BillAddress" : "./VendorAddress");
                    if (address != null)
                    {
                        name.Address = new MdlAddress()
                        {
                            Address1 = ReadText(address, "Addr1"),
                            Address2 = ReadText(address, "Addr2"),
                            City = ReadText(address, "City"),
                            State = ReadText(address, "State"),
                            Zipcode = ReadText(address, "PostalCode")
                        };
                    }
                    // The update is keyed by listId and the company name from the settings; its
                    // result is not checked, so one failed update does not stop the loop.
                    names.UpdateName(new MdlNameUpdate() { Name = name }, listId, Common.Settings.QBCompanyName);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the whole loop, so records after the failing one are not sent
                // in this run.
                Common.Log.Error(ex);
            }
        }

        /// <summary>
        /// Adds the name, or modifies the existing record, with the party's fields in the order
        /// the request wants them: company, person, address, phones, e-mail and, for a vendor, a
        /// valid federal tax id. A modify keeps the record's name.
        /// </summary>
        private static XmlNode SendParty(string entityType, MdlParty party, MdlQBEntity existing, string name, out int statusCode, out string statusMessage)
        {
            // The action forms both tags: "Vendor" with "Mod" gives VendorModRq and waits for
            // VendorModRs.
            string action = existing != null ? "Mod" : "Add";
            XmlElement request = QBConnection.CreateRequest(entityType + action + "Rq");
            XmlElement entity = request.OwnerDocument.CreateElement(entityType + action);
            request.AppendChild(entity);
            if (existing != null)
            {
                // The EditSequence comes from the lookup AddUpdateParty made just before, so it
                // matches the record as read at that moment.
                QBConnection.AddElement(entity, "ListID", existing.ListID);
                QBConnection.AddElement(entity, "EditSequence", existing.EditSequence);
            }
            else
                QBConnection.AddElement(entity, "Name", name);

            // The address used is DefaultAddress, else the first of Addresses, else none, and then
            // no address element is written.
            MdlAddress address = party.DefaultAddress != null ? party.DefaultAddress : party.Addresses != null && party.Addresses.Count > 0 ? party.Addresses[0] : null;
            List<MdlPhone> phones = party.Phones != null ? party.Phones : new List<MdlPhone>();
            // A person's CompanyName is the Company of the chosen address, or empty without one;
            // anyone else sends the full name, cut to 41 characters.
            QBConnection.AddElement(entity, "CompanyName", Common.Truncate(party.IsPerson ? (address != null ? address.Company : "") : party.FullName, 41));
            if (party.IsPerson)
            {
                // When party.Prefix matches an Id in NeedleNamePrefixes, that prefix's Title is
                // sent; otherwise, including when the list is null, Prefix itself is sent, cut to
                // 15 characters.
                MdlPrefix prefix = Common.NeedleNamePrefixes == null ? null : Common.NeedleNamePrefixes.FirstOrDefault(st => st.Id == party.Prefix);
                QBConnection.AddElement(entity, "Salutation", Common.Truncate(prefix != null ? prefix.Title : party.Prefix, 15));
                QBConnection.AddElement(entity, "FirstName", Common.Truncate(party.FirstName, 25));
                QBConnection.AddElement(entity, "MiddleName", Common.Truncate(party.MiddleName, 5));
                QBConnection.AddElement(entity, "LastName", Common.Truncate(party.LastName, 25));
            }
            if (address != null)
            {
                XmlElement addressElem = request.OwnerDocument.CreateElement(entityType == "Customer" ? "BillAddress" : "VendorAddress");
                entity.AppendChild(addressElem);
                QBConnection.AddElement(addressElem, "Addr1", Common.Truncate(address.Address1, 41));
                QBConnection.AddElement(addressElem, "Addr2", Common.Truncate(address.Address2, 41));
                QBConnection.AddElement(addressElem, "City", Common.Truncate(address.City, 31));
                QBConnection.AddElement(addressElem, "State", Common.Truncate(address.State, 21));
                QBConnection.AddElement(addressElem, "PostalCode", Common.Truncate(address.Zipcode, 13));
            }
            // Phone falls back to party.FirstPhoneFormatNumber and AltPhone to the mobile number
            // when Common finds no number for that slot.
            string phone = Common.GetFirstNumber(party.IsPerson, phones);
            string altPhone = Common.GetSecondNumber(party.IsPerson, phones);
            QBConnection.AddElement(entity, "Phone", Common.Truncate(string.IsNullOrEmpty(phone) ? party.FirstPhoneFormatNumber : phone, 21));
            QBConnection.AddElement(entity, "AltPhone", Common.Truncate(string.IsNullOrEmpty(altPhone) ? Common.GetMobileNumber(phones) : altPhone, 21));
            QBConnection.AddElement(entity, "Fax", Common.Truncate(Common.GetFaxNumber(phones), 21));
            QBConnection.AddElement(entity, "Email", Common.Truncate(party.FirstEmailAccount, 1023));
            // Only vendors get a tax id, and a null TaxId reaches GetValidFIN as an empty string.
            if (entityType == "Vendor")
                QBConnection.AddElement(entity, "VendorTaxIdent", Common.GetValidFIN(party.TaxId ?? ""));
            return QBConnection.SendRequest(request, entityType + action + "Rs", out statusCode, out statusMessage);
        }

        /// <summary>
        /// Appends the company or person fields of a check's or deposit's payee, payor or party.
        /// </summary>
        internal static void AddTransactionNameFields(XmlElement entity, MdlTransactionNames name)
        {
            // A person gets an empty CompanyName plus first, middle and last names; anyone else
            // gets only the full name as CompanyName, cut to 41 characters.
            QBConnection.AddElement(entity, "CompanyName", name.IsPerson ? "" : Common.Truncate(name.FullName, 41));
            if (name.IsPerson)
            {
                QBConnection.AddElement(entity, "FirstName", Common.Truncate(name.FirstName, 25));
                QBConnection.AddElement(entity, "MiddleName", Common.Truncate(name.MiddleName, 5));
                QBConnection.AddElement(entity, "LastName", Common.Truncate(name.LastName, 25));
            }
        }

        private static string ReadText(XmlNode node, string tagName)
        {
            // The path is relative to node, so only direct children are read and a missing child
            // gives an empty string.
            XmlNode child = node.SelectSingleNode("./" + tagName);
            return child == null ? "" : child.InnerText;
        }
    }
}
