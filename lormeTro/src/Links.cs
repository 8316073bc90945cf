/*
 * Keeps a project's folders and the links between items. Folders reads and writes through its
 * TableObject base, adding a computed full name and the names of the owning and updating people.
 * TraceabilityLinks goes straight to Db and stores each link once. When read, each link is
 * returned from both ends, so a caller can find an item's links whichever end it was stored at.
 * Adding and removing links is bound to the session's project.
 */
using System;
using System.Collections.Generic;
using ADODB;

namespace lormeTro
{
	/// <summary>Folders of a project's items (table Folders); a folder's full name is its parent's path and its name.</summary>
	public class Folders : TableObject
	{
		/// <summary>
		/// NULLIF turns an empty parent into NULL, so the slash is dropped: parent 'A' and name 'B'
		/// give 'A/B', while parent '' or NULL gives 'B'.
		/// </summary>
		public Folders() : base("Folders", "folders", "folderid", "(COALESCE(NULLIF(t.parentname, '') || '/', '') || COALESCE(t.foldername, '')) AS FullFolderName, " +
			ItemNames.Person("owneruserid", "OwnerUserName") + ", " + ItemNames.Person("updateuserid", "UserName"))
		{
		}

		/// <summary>The folders of the entity ("*" for all) that meet the criteria.</summary>
		public Recordset Load(object Session, string EntityCode, ref string Where)
		{
			// The four-argument overload takes its order by ref, so an empty order needs a
			// variable of its own.
			var orderBy = "";
			return Load(Session, EntityCode, ref Where, ref orderBy);
		}

		public Recordset Load(object Session, string EntityCode, ref string Where, ref string OrderBy)
		{
			// The caller's criteria are wrapped in parentheses so that an OR inside them cannot
			// get past the entity filter. "*" or an empty entity code leaves the criteria as
			// given.
			var where = EntityCode == "*" || string.IsNullOrEmpty(EntityCode) ? Where : "(" + Where + ") AND EntityCode = '" + EntityCode.Replace("'", "''") + "'";
			return Select(Session, "*", where, OrderBy, 0, 0, "FolderId");
		}

		public Recordset GetForUpdate(object Session, int FolderId)
		{
			return ForUpdate(Session, FolderId);
		}

		/// <summary>Adds a folder of the session's project and department, owned by the session's user; returns its FolderId.</summary>
		public int Add(object Session, string FolderName, string Description, string EntityCode, string IsPublic, string ParentName, string IsActive, string IsVersion)
		{
			return Insert(Session, new Dictionary<string, object>
			{
				{ "FolderName", FolderName }, { "Description", Description }, { "EntityCode", EntityCode }, { "IsPublic", IsPublic }, { "ParentName", ParentName },
				{ "IsActive", IsActive }, { "IsVersion", IsVersion }, { "OwnerUserId", SessionValues.Int(Session, "UserId") }, { "DeptId", SessionValues.Int(Session, "DeptId") }
			});
		}

		public new void Delete(object Session, int FolderId)
		{
			base.Delete(Session, FolderId);
		}
	}

	/// <summary>Links between two items (table TraceabilityLinks), read from either end: the item's end as EntityCode/FKId, the other
	/// as LinkedEntityCode/LinkedFKId with its title and status.</summary>
	public class TraceabilityLinks
	{
		/// <summary>
		/// {0} and {1} name this end's columns and {2} and {3} the other end's. {4} and {5} hold
		/// the linked item's title and status, and COALESCE falls back to the link row's own values
		/// when these are NULL.
		/// </summary>
		private const string Item = "SELECT l.linkid AS LinkId, l.projid AS ProjId, l.{0} AS EntityCode, l.{1} AS FKId, l.{2} AS LinkedEntityCode, l.{3} AS LinkedFKId, " +
			"l.linktype AS LinkType, l.dateupdated AS DateUpdated, COALESCE({4}, l.title) AS Title, COALESCE({5}, l.status) AS Status FROM dbo.traceabilitylinks l";

		private static string Linked(string code, string id, string column)
		{
			// The CASE has no ELSE, so an entity code not listed here gives NULL, and the caller's
			// COALESCE then uses the link's stored value.
			return string.Format("CASE l.{0} WHEN 'Bugs' THEN (SELECT x.{2} FROM dbo.bugs x WHERE x.bugid = l.{1}) WHEN 'Tests' THEN (SELECT x.{2} FROM dbo.tests x " +
				"WHERE x.testid = l.{1}) WHEN 'FunctionalSpecs' THEN (SELECT x.{2} FROM dbo.functionalspecs x WHERE x.functspecid = l.{1}) WHEN 'Releases' THEN " +
				"(SELECT x.{2} FROM dbo.releases x WHERE x.id = l.{1}) WHEN 'TestSets' THEN (SELECT x.{2} FROM dbo.testsets x WHERE x.testsetid = l.{1}) END", code, id, column);
		}

		public Recordset LoadLinkedItems(object Session, string Where, string OrderBy = "")
		{
			// The two halves of the UNION swap the ends. A link between Bugs 5 and Tests 9 comes
			// back once as Bugs 5 linked to Tests 9 and once as Tests 9 linked to Bugs 5, so a
			// filter on EntityCode and FKId finds it from either item.
			var sql = "SELECT * FROM (" + string.Format(Item, "entitycode1", "fkid1", "entitycode2", "fkid2", Linked("entitycode2", "fkid2", "title"),
				Linked("entitycode2", "fkid2", "statuscode")) + " UNION ALL " + string.Format(Item, "entitycode2", "fkid2", "entitycode1", "fkid1",
				Linked("entitycode1", "fkid1", "title"), Linked("entitycode1", "fkid1", "statuscode")) + ") AS TraceabilityLinks WHERE (" + Where + ")" +
				" ORDER BY " + (string.IsNullOrEmpty(OrderBy) ? "LinkId" : OrderBy);
			// Db.Sql translates the whole text, including the caller's Where and OrderBy, from the
			// product's T-SQL form.
			return Db.Query(SessionValues.AppCode(Session), Db.Sql(sql));
		}

		/// <summary>Links two items of the session's project; returns the LinkId.</summary>
		public int Add(object Session, string EntityCode1, int FKId1, string EntityCode2, int FKId2, string LinkType)
		{
			// IsActive is given as a bool; Db.Typed turns it into the column's own type, for
			// example "Y" for a text column.
			return Db.Insert(SessionValues.AppCode(Session), "traceabilitylinks", "linkid", new Dictionary<string, object>
			{
				{ "EntityCode1", EntityCode1 }, { "FKId1", FKId1 }, { "EntityCode2", EntityCode2 }, { "FKId2", FKId2 }, { "LinkType", LinkType },
				{ "ProjId", SessionValues.Int(Session, "ProjId") }, { "IsActive", true }, { "UpdateUserId", SessionValues.Int(Session, "UserId") }, { "DateUpdated", DateTime.Now }
			});
		}

		/// <summary>Removes the links between the two items, of either direction.</summary>
		public void RemoveByIdsEntityCodes(object Session, string EntityCode, int FKId, string LinkedEntityCode, int LinkedFKId)
		{
			// Both orientations are matched, so a link goes however it was stored, but only within
			// the session's project.
			Db.Execute(SessionValues.AppCode(Session), "DELETE FROM dbo.traceabilitylinks WHERE projid = @p4 AND ((entitycode1 = @p0 AND fkid1 = @p1 AND entitycode2 = @p2 " +
				"AND fkid2 = @p3) OR (entitycode1 = @p2 AND fkid1 = @p3 AND entitycode2 = @p0 AND fkid2 = @p1))", EntityCode, FKId, LinkedEntityCode, LinkedFKId,
				SessionValues.Int(Session, "ProjId"));
		}
	}
}
