using System;
using System.Collections.Generic;
using System.IO;
using ADODB;

namespace lormeTro
{
	/// <summary>Files attached to the items of a project (table Attachments); each file is kept zipped in the FEDir folder under FileNameZipped.</summary>
	public class Attachments : ListObject
	{
		public Attachments() : base("Attachments", "attachments", "attachmentid", ItemNames.Person("updateuserid", "UserName"))
		{
		}

		protected override string Restriction(object session)
		{
			return "ProjId = " + SessionValues.Int(session, "ProjId");
		}

		/// <summary>Attaches a file to an item of the session's project after its other files; returns its AttachmentId.</summary>
		public int Add(object Session, int FKId, string EntityCode, string AttachmentTypeCode, string FileName, string FilenameZipped, string Title, string Comments,
			string FileFormatCode, bool WriteAudit = true, object OriginalId = null)
		{
			var seq = Db.Scalar(SessionValues.AppCode(Session), "SELECT COALESCE(max(seq), 0) + 1 FROM dbo.attachments WHERE entitycode = @p0 AND fkid = @p1", EntityCode, FKId);
			return Insert(Session, new Dictionary<string, object>
			{
				{ "FKId", FKId }, { "EntityCode", EntityCode }, { "AttachmentTypeCode", AttachmentTypeCode }, { "Seq", seq }, { "FileName", FileName },
				{ "FileNameZipped", FilenameZipped }, { "Title", Title }, { "Comments", Comments }, { "FileFormatCode", FileFormatCode }, { "OriginalId", OriginalId },
				{ "DeptId", SessionValues.Int(Session, "DeptId") }
			});
		}

		public Recordset GetForUpdate(object Session, int AttachmentId)
		{
			return ForUpdate(Session, AttachmentId);
		}

		public void UpdateWithoutAudits(object Session, Recordset rs)
		{
			Update(Session, rs);
		}

		/// <summary>Removes the attachment, and its zipped file when the session names the FEDir folder.</summary>
		public void Delete(object Session, int AttachmentId, bool WriteAudit = true)
		{
			var feDir = Convert.ToString(SessionValues.Get(Session, "FEDir"));
			var zipped = GetFieldValue(AttachmentId, "FileNameZipped", SessionValues.AppCode(Session));
			base.Delete(Session, AttachmentId);
			if (feDir.Length > 0 && zipped.Length > 0 && File.Exists(Path.Combine(feDir, zipped)))
				File.Delete(Path.Combine(feDir, zipped));
		}
	}
}
