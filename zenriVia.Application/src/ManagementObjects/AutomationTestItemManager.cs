/*
 * Provides static load, add, delete and update operations for automation test items by driving the
 * late-bound COM component "lormeTro.AutomationTestItems" through the Visual Basic late-binding
 * helpers. Each static method gets a session object from PersonManager.GetSession and sets its
 * EntityCode (plus NotesEntityCode for Add and Update) before calling the component. Reads, Delete
 * and Update are limited to the session's ProjId. Loaded recordset rows are copied into
 * AutomationTestItem objects by Utilities.FillObjectFromRS, while Update edits the fields of a
 * recordset from GetForUpdate and hands it back to the component. Failures surface as
 * LoadException or zenriViaException carrying resource message strings.
 */
using System.Web.Security;
using zenriVia.Application.Exceptions;
using zenriVia.Application.DataObjects;
using zenriVia.Application.ManagementObjects;
using System.Web;
using Microsoft.VisualBasic;
using zenriVia.Application.My.Resources;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;

namespace zenriVia.Application.ManagementObjects
{
	/// <summary>
	/// Keeps no state between calls: each method fetches its own session and creates its own
	/// component instance, so callers never need an instance.
	/// </summary>
	public class AutomationTestItemManager
	{
		public AutomationTestItemManager()
		{
			//Empty
		}

		/// <summary>
		/// An id of 0 returns a blank AutomationTestItem without touching the component. Otherwise
		/// the id is checked in two stages so that "missing" and "other project" give different
		/// errors. Example: item 42 exists in project 7 and the session is on project 3, so the
		/// first EOF check passes, ProjId reads 7, the filter "AutomationTestItemId=42 AND
		/// ProjId=3" leaves no row, and the rights message is thrown with 7.
		/// </summary>
		public static AutomationTestItem Load(AuthenticationData AuthenticationData, int AutomationTestItemId)
		{
			object objSess = zenriVia.Application.ManagementObjects.PersonManager.GetSession(AuthenticationData);
			// Every method in this class sets this session key before its first component call.
			NewLateBinding.LateIndexSet(objSess, new object[] { "EntityCode", "AutomationTestItems" }, null);
			object rs;
			AutomationTestItem obj = new AutomationTestItem();

			if (AutomationTestItemId != 0) {
				rs = Interaction.CreateObject("lormeTro.AutomationTestItems");

				string strWhere = string.Format("AutomationTestItemId={0}", AutomationTestItemId);
				object[] loadArgs = new object[] { objSess, strWhere };
				// The copy-back flags let the late-bound call write ByRef arguments back into
				// loadArgs. The where clause is re-read from it so that the later Filter uses
				// whatever the component left there.
				bool[] loadCopyBack = new bool[] { true, true };
				rs = NewLateBinding.LateGet(rs, null, "Load", loadArgs, new string[] { "Session", "Where" }, null, loadCopyBack);
				if (loadCopyBack[1]) {
					strWhere = (string)Conversions.ChangeType(loadArgs[1], typeof(string));
				}
				if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(rs, null, "EOF", new object[] { }, null, null, null)))) {
					// The first row's ProjId is read before filtering and is used only in the
					// rights error message.
					int ProjId = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(rs, new object[] { "ProjId" }, null), null, "Value", new object[] { }, null, null, null));
					// Narrows the recordset that is already loaded by filtering it, rather than
					// loading it again.
					NewLateBinding.LateSet(rs, null, "Filter", new object[] { string.Format("{0} AND ProjId={1}", strWhere, NewLateBinding.LateIndexGet(objSess, new object[] { "ProjId" }, null)) }, null, null);
					if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(rs, null, "EOF", new object[] { }, null, null, null)))) {
						object objItem = obj;
						// FillObjectFromRS takes an object by ref, so the item goes through
						// objItem and is cast back afterwards.
						Utilities.FillObjectFromRS(ref objItem, ref rs);
						obj = (AutomationTestItem)objItem;
					} else {
						throw new LoadException(string.Format(MessageStrings.UserHaveNotRightsMessage, "automation test item", ProjId));
					}
				} else {
					throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "automation test item"));
				}
			}

			return obj;
		}
		
		/// <summary>
		/// Uses the same two-stage check as Load. However, when a host has rows only in other
		/// projects, the filter leaves nothing and an empty array is returned instead of a rights
		/// error. Only a host with no rows at all throws NotFound.
		/// </summary>
		public static AutomationTestItem[] LoadByHostId(AuthenticationData AuthenticationData, int AutomationHostId)
		{
			object objSess = zenriVia.Application.ManagementObjects.PersonManager.GetSession(AuthenticationData);
			NewLateBinding.LateIndexSet(objSess, new object[] { "EntityCode", "AutomationTestItems" }, null);
			object rs;
			List<AutomationTestItem> objList = new List<AutomationTestItem>();
			rs = Interaction.CreateObject("lormeTro.AutomationTestItems");
			string strWhere = string.Format("AutomationHostId={0}", AutomationHostId);
			object[] loadArgs = new object[] { objSess, strWhere };
			bool[] loadCopyBack = new bool[] { true, true };
			rs = NewLateBinding.LateGet(rs, null, "Load", loadArgs, new string[] { "Session", "Where" }, null, loadCopyBack);
			if (loadCopyBack[1]) {
				strWhere = (string)Conversions.ChangeType(loadArgs[1], typeof(string));
			}
			if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(rs, null, "EOF", new object[] { }, null, null, null)))) {
				int ProjId = Conversions.ToInteger(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(rs, new object[] { "ProjId" }, null), null, "Value", new object[] { }, null, null, null));
				NewLateBinding.LateSet(rs, null, "Filter", new object[] { string.Format("{0} AND ProjId={1}", strWhere, NewLateBinding.LateIndexGet(objSess, new object[] { "ProjId" }, null)) }, null, null);
				while (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(rs, null, "EOF", new object[] { }, null, null, null)))) {
					AutomationTestItem obj = new AutomationTestItem();
					object objItem = obj;
					Utilities.FillObjectFromRS(ref objItem, ref rs);
					obj = (AutomationTestItem)objItem;
					objList.Add(obj);
					// Without MoveNext the EOF test would never change and the loop would not end.
					NewLateBinding.LateCall(rs, null, "MoveNext", new object[] { }, null, null, null, true);
				}
			} else {
				throw new LoadException(string.Format(MessageStrings.NotFoundMessage, "automation test item"));
			}

			return objList.ToArray();
		}
		
		/// <summary>
		/// Returns one page of items matching XML criteria. It returns an empty array, never
		/// throwing, when nothing matches or when the page number lies beyond the last page.
		/// </summary>
		public static AutomationTestItem[] LoadByCriteria(AuthenticationData AuthenticationData, string strXML, string Sorting, int PageSize, int PageNumber)
		{
			AutomationTestItem[] TheArray;
			object objSess = zenriVia.Application.ManagementObjects.PersonManager.GetSession(AuthenticationData);
			NewLateBinding.LateIndexSet(objSess, new object[] { "EntityCode", "AutomationTestItems" }, null);
			object rs;

			string strWhere = Utilities.TryToParseCondition(strXML, Sorting, PageSize, PageNumber, new AutomationTestItem());

			rs = Interaction.CreateObject("lormeTro.AutomationTestItems");
			// The parentheses keep an OR in the parsed criteria from escaping the project limit.
			// Example: "A=1 OR B=2" becomes "(A=1 OR B=2) AND ProjId=3".
			strWhere = string.Format("({0}) AND ProjId={1}", strWhere, NewLateBinding.LateIndexGet(objSess, new object[] { "ProjId" }, null));
			List<AutomationTestItem> objList = new List<AutomationTestItem>();

			rs = NewLateBinding.LateGet(rs, null, "Load", new object[] { objSess, strWhere, Sorting }, new string[] { "Session", "Where", "OrderBy" }, null, new bool[] { true, true, true });
			// An empty result skips all paging, so PageSize and AbsolutePage are never set on an
			// empty recordset.
			if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(rs, null, "RecordCount", new object[] { }, null, null, null), 0, false)) {
				// PageSize is set before the page count is read, so the count is measured in pages
				// of this size.
				NewLateBinding.LateSet(rs, null, "PageSize", new object[] { PageSize }, null, null);
				//Protect out from asking too big pages
				if (PageNumber <= Utilities.GetPageCount(rs)) {
					// Moves the cursor to the first row of the requested page. The loop then stops
					// after PageSize rows or at EOF. Example: 25 rows, PageSize 10 and PageNumber
					// 3 give rows 21 to 25, so 5 items.
					NewLateBinding.LateSet(rs, null, "AbsolutePage", new object[] { PageNumber }, null, null);
					int i = 1;
					while (Operators.ConditionalCompareObjectEqual(Operators.NotObject(NewLateBinding.LateGet(rs, null, "EOF", new object[] { }, null, null, null)), true, false) && i <= PageSize) {
						AutomationTestItem obj = new AutomationTestItem();
						object objItem = obj;
						Utilities.FillObjectFromRS(ref objItem, ref rs);
						obj = (AutomationTestItem)objItem;

						objList.Add(obj);
						// Checked arithmetic throws OverflowException instead of wrapping.
						i = checked(i + 1);
						NewLateBinding.LateCall(rs, null, "MoveNext", new object[] { }, null, null, null, true);
					}
				}
			}
			TheArray = objList.ToArray();

			return TheArray;
		}
		
		/// <summary>
		/// Passes the item's fields to the component's Add with copy-back enabled, so any values
		/// the component changes are written back into the caller's item through the ref parameter.
		/// The component's return value is converted to an int. Unlike Update, it sends
		/// AutomationHostName rather than AutomationHostId and makes no ProjId check of its own.
		/// </summary>
		public static int Add(ref AuthenticationData AuthenticationData, ref AutomationTestItem AutomationTestItem)
		{
			object objSess = zenriVia.Application.ManagementObjects.PersonManager.GetSession(AuthenticationData);
			NewLateBinding.LateIndexSet(objSess, new object[] { "EntityCode", "AutomationTestItems" }, null);
			// NotesEntityCode is set only by the writing methods Add and Update, not by the loads.
			NewLateBinding.LateIndexSet(objSess, new object[] { "NotesEntityCode", "AutomationTestItems" }, null);
			object rs;
			
			rs = Interaction.CreateObject("lormeTro.AutomationTestItems");
			object[] addArgs = new object[] {objSess, AutomationTestItem.AutomationHostName, AutomationTestItem.TestName, AutomationTestItem.FullPath, AutomationTestItem.TestType, AutomationTestItem.AutomationTestParentId, AutomationTestItem.Description, AutomationTestItem.AutomationType};
			bool[] addCopyBack = new bool[] { true, true, true, true, true, true, true, true };
			object result = NewLateBinding.LateGet(rs, null, "Add", addArgs, new string[] { "Session", "HostName", "TestName", "FullPath", "TestType", "AutomationTestParentId", "Description", "AutomationType" }, null, addCopyBack);
			// Each copy-back slot matches its position in addArgs: slot 0 is the session, and
			// slots 1 to 7 map to the item's properties in order.
			if (addCopyBack[1]) {
				AutomationTestItem.AutomationHostName = (string)Conversions.ChangeType(addArgs[1], typeof(string));
			}
			if (addCopyBack[2]) {
				AutomationTestItem.TestName = (string)Conversions.ChangeType(addArgs[2], typeof(string));
			}
			if (addCopyBack[3]) {
				AutomationTestItem.FullPath = (string)Conversions.ChangeType(addArgs[3], typeof(string));
			}
			if (addCopyBack[4]) {
				AutomationTestItem.TestType = (string)Conversions.ChangeType(addArgs[4], typeof(string));
			}
			if (addCopyBack[5]) {
				AutomationTestItem.AutomationTestParentId = (int)Conversions.ChangeType(addArgs[5], typeof(int));
			}
			if (addCopyBack[6]) {
				AutomationTestItem.Description = (string)Conversions.ChangeType(addArgs[6], typeof(string));
			}
			if (addCopyBack[7]) {
				AutomationTestItem.AutomationType = (string)Conversions.ChangeType(addArgs[7], typeof(string));
			}
			return Conversions.ToInteger(result);
		}
		
		/// <summary>
		/// An id of 0 is a no-op. Because the where clause includes the session's ProjId, an item
		/// in another project looks missing and raises InvalidAutomationTestItemId, the same as a
		/// nonexistent id.
		/// </summary>
		public static void Delete(AuthenticationData AuthenticationData, int AutomationTestItemId)
		{
			object objSess = zenriVia.Application.ManagementObjects.PersonManager.GetSession(AuthenticationData);
			NewLateBinding.LateIndexSet(objSess, new object[] { "EntityCode", "AutomationTestItems" }, null);
			object rs;
			AutomationTestItem obj = new AutomationTestItem();

			if (AutomationTestItemId != 0) {
				object objTest = Interaction.CreateObject("lormeTro.AutomationTestItems");

				string strWhere = string.Format("AutomationTestItemId={0} AND ProjId={1}", AutomationTestItemId, NewLateBinding.LateIndexGet(objSess, new object[] { "ProjId" }, null));
				object[] loadArgs = new object[] { objSess, strWhere };
				bool[] loadCopyBack = new bool[] { true, true };
				rs = NewLateBinding.LateGet(objTest, null, "Load", loadArgs, new string[] { "Session", "Where" }, null, loadCopyBack);
				// The session as left by Load is the one passed on to the component's Delete.
				if (loadCopyBack[0]) {
					objSess = loadArgs[0];
				}
				if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(rs, null, "EOF", new object[] { }, null, null, null)))) {
					NewLateBinding.LateCall(objTest, null, "Delete", new object[] { objSess, AutomationTestItemId }, new string[] { "Session", "AutomationTestItemId" }, null, new bool[] { true, true }, true);
				}else {
					throw new zenriViaException(MessageStrings.InvalidAutomationTestItemId);
				}
			}
		}
		
		/// <summary>
		/// An id of 0 is silently ignored. The row is fetched through GetForUpdate, and the same
		/// InvalidAutomationTestItemId error is thrown whether the row is missing or belongs to
		/// another project, so callers cannot tell the two apart.
		/// </summary>
		public static void Update(AuthenticationData AuthenticationData, AutomationTestItem AutomationTestItem)
		{
			object objSess = zenriVia.Application.ManagementObjects.PersonManager.GetSession(AuthenticationData);
			NewLateBinding.LateIndexSet(objSess, new object[] { "EntityCode", "AutomationTestItems" }, null);
			NewLateBinding.LateIndexSet(objSess, new object[] { "NotesEntityCode", "AutomationTestItems" }, null);
			object rs;
			int TestId = AutomationTestItem.AutomationTestItemId;

			if (TestId != 0) {
				object objTest = Interaction.CreateObject("lormeTro.AutomationTestItems");
				object[] getArgs = new object[] { objSess, TestId };
				bool[] getCopyBack = new bool[] { true, true };
				rs = NewLateBinding.LateGet(objTest, null, "GetForUpdate", getArgs, new string[] { "Session", "AutomationTestItemId" }, null, getCopyBack);
				if (getCopyBack[0]) {
					objSess = getArgs[0];
				}
				if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(rs, null, "EOF", new object[] { }, null, null, null)))) {
					// Compares the row's ProjId with the session's ProjId using late-bound object
					// comparison, with text comparison off.
					if (Operators.ConditionalCompareObjectNotEqual(NewLateBinding.LateGet(NewLateBinding.LateIndexGet(rs, new object[] { "ProjId" }, null), null, "Value", new object[] { }, null, null, null), NewLateBinding.LateIndexGet(objSess, new object[] { "ProjId" }, null), false)) {
						throw new zenriViaException(MessageStrings.InvalidAutomationTestItemId);
					}
					// Only these seven fields are written. AutomationTestItemId and ProjId on the
					// row stay as loaded.
					NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "AutomationHostId" }, null), null, "value", new object[] { AutomationTestItem.AutomationHostId }, null, null, false, true);
					NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "AutomationTestParentId" }, null), null, "value", new object[] { AutomationTestItem.AutomationTestParentId }, null, null, false, true);
					NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "FullPath" }, null), null, "value", new object[] { AutomationTestItem.FullPath }, null, null, false, true);
					NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "TestName" }, null), null, "value", new object[] { AutomationTestItem.TestName }, null, null, false, true);
					NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "TestType" }, null), null, "value", new object[] { AutomationTestItem.TestType }, null, null, false, true);
					NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "Description" }, null), null, "value", new object[] { AutomationTestItem.Description }, null, null, false, true);
					NewLateBinding.LateSetComplex(NewLateBinding.LateIndexGet(rs, new object[] { "AutomationType" }, null), null, "value", new object[] { AutomationTestItem.AutomationType }, null, null, false, true);
					// Validation runs after all fields are set and before the recordset is given
					// back to the component's Update.
					Utilities.ValidateRecordset(objSess, ref rs);
					NewLateBinding.LateCall(objTest, null, "Update", new object[] { objSess, rs }, new string[] { "Session", "rs" }, null, new bool[] { true, true }, true);
				} else {
					throw new zenriViaException(MessageStrings.InvalidAutomationTestItemId);
				}
			}
		}
	}
}
