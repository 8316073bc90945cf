using zenriVia.Application.DataObjects;
using zenriVia.Application.Exceptions;

using zenriVia.Application.My.Resources;

using System;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Collections.Generic;

namespace zenriVia.Application.ManagementObjects
{
	/// <summary>
	/// Every method except UpdateFields first gets a session from PersonManager.GetSession and sets
	/// its "EntityCode" to "Contacts". It then calls the COM contacts object made by
	/// Interaction.CreateObject, and the session's "ProjId" limits each read, write and delete to
	/// one project.
	/// </summary>
	public class ContactManager
	{
		/// <summary>
		/// A ContactId of 0 returns an empty Contact. A record that is missing, or that lies
		/// outside the caller's projects, throws LoadException instead of returning null.
		/// </summary>
		public static Contact Load(AuthenticationData AuthenticationData, int ContactId)
		{
			dynamic lSession = PersonManager.GetSession(AuthenticationData);

			lSession["EntityCode"] = "Contacts";

			Contact lItem = new Contact();
			if (ContactId != 0) {
				dynamic lpsContact = Interaction.CreateObject("lormeTro.Contacts", "");

				var lContacts = lpsContact;

				// The "(ProjId=0 OR ProjId<>0)" clause matches any project, so this load finds the
				// contact wherever it lives. The project check comes later through the recordset
				// Filter, which lets "not found" and "no rights" give different messages.
				dynamic lRS = lContacts.Load(Session: lSession, Where: string.Format("ContactId={0} AND (ProjId=0 OR ProjId<>0)", ContactId));
				if (!lRS.EOF) {
					// ProjId is read before the Filter is applied, so the rights message can still
					// name the contact's project after the filter hides the row.
					long ProjId = Conversions.ToLong(lRS["ProjId"].Value);
					string Filter;
					// With no ProjIds list, the contact must belong to the session's own project.
					if (Information.IsNothing(AuthenticationData.ProjIds)) {
						Filter = string.Format("ProjId={0}", lSession["ProjId"]);
					} else {
						Filter = "";
						// Each id adds " OR ProjId=n", and Substring(4) then drops the leading "
						// OR ". For example, ProjIds {3, 7} gives "ProjId=3 OR ProjId=7".
						foreach (int i in AuthenticationData.ProjIds) {
							Filter += " OR ProjId=" + Conversions.ToString(i);
						}
						Filter = Filter.Substring(4);
					}

					lRS.Filter = Filter;

					// Reaching EOF only after filtering means the row exists but its project is
					// not among those allowed.
					if (!lRS.EOF) {
						object lObject = lItem;
						Utilities.FillObjectFromRS(ref lObject, ref lRS);
						lItem = (Contact)lObject;
					} else {
						throw new LoadException(string.Format(MessageStrings.UserHaveNotRightsMessage, "contact", ProjId));
					}
				} else {
					throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "contact"));
					////It should just return null, but we decided to be consistent with every other Load in this logic.
				}

				// Custom field names are looked up for the session's project, not for the
				// contact's own ProjId.
				Utilities.FillCustomFieldNames(Conversions.ToString(lSession["EntityCode"]), Conversions.ToInteger(lSession["ProjId"]), AuthenticationData.AppCode, lItem);
			}

			return lItem;
		}

		/// <summary>
		/// PageNumber is 1-based because it is passed to AbsolutePage. No matches, or a page past
		/// the last one, yields an empty array rather than an error.
		/// </summary>
		public static Contact[] LoadByCriteria(AuthenticationData AuthenticationData, string strXML, string Sorting, int PageSize, int PageNumber)
		{
			Custom lReference = new Custom();

			dynamic lSession = PersonManager.GetSession(AuthenticationData);
			lSession["EntityCode"] = "Contacts";

			string Criteria = "";
			Criteria = Conversions.ToString(Utilities.TryToParseCondition(strXML, Sorting, PageSize, PageNumber, new Contact()));
			dynamic lpsContact = Interaction.CreateObject("lormeTro.Contacts", "");
			// Criteria is wrapped in parentheses so that an OR inside it cannot bypass the ProjId
			// restriction.
			string strSQLWhere = string.Format("({0}) AND ProjId={1}", Criteria, lSession["ProjId"]);
			// Custom field names are looked up once into lReference and then assigned to each
			// returned Contact, rather than being fetched per row.
			Utilities.FillCustomFieldNames(Conversions.ToString(lSession["EntityCode"]), Conversions.ToInteger(lSession["ProjId"]), AuthenticationData.AppCode, lReference);

			List<Contact> lList = new List<Contact>();

			var lContacts = lpsContact;
			dynamic lRS = lContacts.Load(Session: lSession, Where: strSQLWhere, OrderBy: Sorting);
			if (lRS.RecordCount != 0) {
				lRS.PageSize = PageSize;
				if (PageNumber <= Utilities.GetPageCount(lRS)) {
					lRS.AbsolutePage = PageNumber;
					int counter = 1;
					// The counter stops the loop after PageSize rows, because EOF alone would keep
					// reading to the end of the recordset.
					while (!lRS.EOF && counter <= PageSize) {
						Contact objItem = new Contact();
						object lObject = objItem;
						Utilities.FillObjectFromRS(ref lObject, ref lRS);
						objItem = (Contact)lObject;

						objItem.CustomFieldNames = lReference.CustomFieldNames;

						lList.Add(objItem);
						counter += 1;
						lRS.MoveNext();
					}
				}
			}

			Contact[] lItems = lList.ToArray();
			return lItems;
		}

		/// <summary>
		/// A ContactId of 0 does nothing. An id that is unknown or belongs to another project
		/// throws zenriViaException with InvalidContactId.
		/// </summary>
		public static void Update(AuthenticationData AuthenticationData, Contact Contact, bool SendEmailAlert)
		{
			dynamic lSession = PersonManager.GetSession(AuthenticationData);

			lSession["EntityCode"] = "Contacts";
			lSession["NotesEntityCode"] = "Contacts";
			lSession["FormName"] = "Contacts";

			// Mantis 2654: added option to not trigger email notifications when a contact is updated.
			if (!SendEmailAlert) {
				lSession["Email"] = null;
			}

			int lContactId = Contact.ContactId;
			if (lContactId != 0) {
				dynamic lpsContact = Interaction.CreateObject("lormeTro.Contacts", "");

				var lContacts = lpsContact;
				dynamic lRS = lContacts.GetForUpdate(Session: lSession, ContactId: lContactId);

				if (!lRS.EOF) {
					// The row is loaded by id alone, so this comparison is what keeps the update
					// within the session's project.
					if (lRS["ProjId"].Value != lSession["ProjId"]) {
						throw new zenriViaException(MessageStrings.InvalidContactId);
					}

					////The proper way to set values into recordsets.
					lRS["ContactPerson"].value = Contact.ContactPerson;
					lRS["CompanyName"].value = Contact.CompanyName;
					lRS["Email"].value = Contact.Email;
					lRS["Title"].value = Contact.Title;
					lRS["WorkPhone"].value = Contact.WorkPhone;
					lRS["HomePhone"].value = Contact.HomePhone;
					lRS["CellPhone"].value = Contact.CellPhone;
					lRS["OtherPhone"].value = Contact.OtherPhone;
					lRS["Pager"].value = Contact.Pager;
					lRS["Fax"].value = Contact.Fax;
					lRS["Website"].value = Contact.Website;
					lRS["Status"].value = Contact.Status;
					lRS["ContactType"].value = Contact.ContactType;
					lRS["Description"].value = Contact.Description;
					// A DateTime equal to default(DateTime) is treated as "no date", so null is
					// stored instead of year 0001. DateCallBack follows the same rule.
					lRS["Date1stContact"].value = Interaction.IIf(DateTime.Compare(Contact.Date1stContact, default(DateTime)) == 0, null, Contact.Date1stContact);
					lRS["DateCallBack"].value = Interaction.IIf(DateTime.Compare(Contact.DateCallBack, default(DateTime)) == 0, null, Contact.DateCallBack);
					lRS["AssigneeUserId"].value = Contact.AssigneeUserId;
					lRS["OwnerUserId"].value = Contact.OwnerUserId;
					lRS["PrimaryAddress"].value = Contact.PrimaryAddress;
					lRS["FolderId"].value = Contact.FolderId;
					lRS["OutlookId"].value = Contact.OutlookId;

					// Custom fields
					int n = 1;
					// Copies CustomFields[0] through CustomFields[89] into Custom1 through
					// Custom90, so CustomFields must hold at least 90 entries or the indexing
					// throws.
					do {
						lRS["Custom" + Conversions.ToString(n)].Value = Contact.CustomFields[n - 1];
						n += 1;
					} while (n <= 90);

					// Validation runs after every field is set and before Update, so it checks the
					// final state of the record.
					Utilities.ValidateRecordset(lSession, ref lRS);

					lContacts.Update(lSession, lRS);
				} else {
					throw new zenriViaException(MessageStrings.InvalidContactId);
				}
			}
		}

		/// <summary>
		/// Returns the id that the COM Add call gives back, converted to int. NewNotes is passed as
		/// RecentNote and ImportId is always null.
		/// </summary>
		public static int Add(AuthenticationData AuthenticationData, Contact Contact, bool SendEmailAlert, string NewNotes = null)
		{
			dynamic lSession = PersonManager.GetSession(AuthenticationData);

			lSession["EntityCode"] = "Contacts";
			lSession["NotesEntityCode"] = "Contacts";

			// Mantis 2654: added option to not trigger email notifications when a contact is created.
			if (!SendEmailAlert) {
				// Dates use the same default(DateTime)-to-null rule as Update, and FolderId is
				// passed while OutlookId is not.
				lSession["Email"] = null;
			}


			////No date is an uninizaled variable in VBScript.  So sending date 0 (as in C#) is bad practice.   We need to send the right nothing (vbEmpty).

			return Conversions.ToInteger(((dynamic)Interaction.CreateObject("lormeTro.Contacts", "")).Add(
				Session: lSession,
				ContactPerson: Contact.ContactPerson,
				CompanyName: Contact.CompanyName,
				Email: Contact.Email,
				Title: Contact.Title,
				WorkPhone: Contact.WorkPhone,
				HomePhone: Contact.HomePhone,
				CellPhone: Contact.CellPhone,
				OtherPhone: Contact.OtherPhone,
				Pager: Contact.Pager,
				Fax: Contact.Fax,
				WebSite: Contact.Website,
				Status: Contact.Status,
				ContactType: Contact.ContactType,
				Description: Contact.Description,
				Date1stContact: Interaction.IIf(DateTime.Compare(Contact.Date1stContact, default(DateTime)) == 0, null, Contact.Date1stContact),
				DateCallBack: Interaction.IIf(DateTime.Compare(Contact.DateCallBack, default(DateTime)) == 0, null, Contact.DateCallBack),
				AssigneeUserId: Contact.AssigneeUserId,
				OwnerUserId: Contact.OwnerUserId,
				PrimaryAddress: Contact.PrimaryAddress,
				ImportId: null,
				Customs: Utilities.ShiftCustomFields(Contact.CustomFields),
				RecentNote: NewNotes,
				FolderId: Contact.FolderId
			));
		}

		/// <summary>
		/// A ContactId of 0 does nothing. The contact is loaded with both its id and the session's
		/// ProjId, so one in another project throws before Delete is called.
		/// </summary>
		public static void Delete(AuthenticationData AuthenticationData, int ContactId)
		{
			dynamic lSession = PersonManager.GetSession(AuthenticationData);

			lSession["EntityCode"] = "Contacts";

			Contact lRequest = new Contact();
			if (ContactId != 0) {
				dynamic lpsContact = Interaction.CreateObject("lormeTro.Contacts", "");
				string strSQLWhere = string.Format("ContactId={0} AND ProjId={1}", ContactId, lSession["ProjId"]);
				var lContacts = lpsContact;

				dynamic lRS = lContacts.Load(Session: lSession, Where: strSQLWhere);

				if (!lRS.EOF) {
					var lContactsToDelete = lpsContact;
					lContactsToDelete.Delete(Session: lSession, ContactId: ContactId);
				} else {
					throw new zenriViaException(MessageStrings.InvalidContactId);
				}
			}
		}

		/// <summary>
		/// Takes an AppCode instead of AuthenticationData and builds no session. It passes straight
		/// to Utilities.UpdateEntityFields on the "Contacts" table, keyed by ContactId, and only
		/// the names in FieldsNames are written.
		/// </summary>
		public static void UpdateFields(string AppCode, ContactForUpdate Contact, List<string> FieldsNames)
		{
			Utilities.UpdateEntityFields(AppCode, Contact, FieldsNames, Table: "Contacts", PKName: "ContactId", PKId: Contact.ContactId);
		}
	}
}
