using System;
using System.Collections.Generic;
using ADODB;

namespace lormeTro
{
	/// <summary>The custom fields Custom1..Custom90 of an entity (table CustomFields) in a group: the project, or the department for the
	/// entities kept per department; a field of type "Look Up" or "Multiselect" reads its values from the choice list "Entity-CustomN".</summary>
	public class CustomFields : TableObject
	{
		public CustomFields() : base("CustomFields", "customfields", "fieldid")
		{
		}

		private static int GroupId(object session, string entityCode, int projId)
		{
			return entityCode == "Persons" || entityCode == "Projects" || entityCode == "TestHosts" ? SessionValues.Int(session, "DeptId") : projId;
		}

		/// <summary>The entity's fields in the session's group, by number.</summary>
		public Recordset Load(object Session, string EntityCode)
		{
			return Db.Query(SessionValues.AppCode(Session), "SELECT * FROM dbo.customfields WHERE entitycode = @p0 AND groupid = @p1 ORDER BY customfieldnbr",
				EntityCode ?? "", GroupId(Session, EntityCode, SessionValues.Int(Session, "ProjId")));
		}

		/// <summary>The FieldId of the form's field of the number in the project's group, 0 when there is none.</summary>
		public int GetFieldId(object Session, int ProjId, string FormName, string ColName, int CustomFieldNbr)
		{
			return Convert.ToInt32(Db.Scalar(SessionValues.AppCode(Session), "SELECT COALESCE(min(fieldid), 0) FROM dbo.customfields WHERE entitycode = @p0 AND " +
				"customfieldnbr = @p1 AND groupid = @p2", FormName ?? "", CustomFieldNbr, GroupId(Session, FormName, ProjId)));
		}

		public Recordset GetForUpdate(object Session, int FieldId)
		{
			return ForUpdate(Session, FieldId);
		}

		/// <summary>Adds a field to the entity in the session's group; a list field gets its choice list with the values given one a line.
		/// Returns its FieldId.</summary>
		public int Add(object Session, string EntityCode, int CustomFieldNbr, string FieldName, string FieldType, int FieldSize, string FieldRule, string IsRequired,
			string strValues)
		{
			var groupId = GroupId(Session, EntityCode, SessionValues.Int(Session, "ProjId"));
			var isList = FieldType == "Look Up" || FieldType == "Multiselect";
			var lookupName = isList ? EntityCode + "-Custom" + CustomFieldNbr : null;
			var id = Insert(Session, new Dictionary<string, object>
			{
				{ "EntityCode", EntityCode }, { "CustomFieldNbr", CustomFieldNbr }, { "FieldName", FieldName }, { "FieldType", FieldType }, { "FieldSize", FieldSize },
				{ "FieldRule", FieldRule }, { "IsRequired", IsRequired }, { "GroupId", groupId }, { "LookupName", lookupName }
			});
			if (isList)
			{
				var lookUps = new LookUps();
				lookUps.ConvertListToDropDownSQL(Session, lookUps.ConvertListToCollection(Session, strValues), lookupName, SessionValues.AppCode(Session),
					LookupDescription(EntityCode, FieldName), groupId, false);
			}
			return id;
		}

		/// <summary>The description of a field's choice list: the entity's caption and the field's name.</summary>
		private static string LookupDescription(string entityCode, string fieldName)
		{
			switch ((entityCode ?? "").ToLowerInvariant())
			{
				case "testcases": return "Test Cases - " + fieldName;
				case "persons": return "Users - " + fieldName;
				case "functionalspecs": return "Functional Specs - " + fieldName;
				case "bugs": return "Defects - " + fieldName;
				case "tasks": return "Tasks - " + fieldName;
				default: return entityCode + " - " + fieldName;
			}
		}

		public new void Delete(object Session, int FieldId)
		{
			base.Delete(Session, FieldId);
		}
	}
}
