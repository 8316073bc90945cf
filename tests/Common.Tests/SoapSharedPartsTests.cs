using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static Backend.Tests.Database;

namespace Common.Tests
{
	/// <summary>The parts every item shares through the SOAP API (/zenrivia.asmx), on the defects of the trial project.</summary>
	[Collection("Common")]
	public class SoapSharedPartsTests
	{
		private readonly CommonPrograms _programs;

		public SoapSharedPartsTests(CommonPrograms programs)
		{
			_programs = programs;
		}

		private static string Value(XDocument reply, string name)
		{
			return reply.Descendants().First(e => e.Name.LocalName == name).Value;
		}

		/// <summary>A folder tree (the subfolder named by its parent), a note and a file added to a defect; the file
		/// read back byte for byte; an unknown folder gets the manager's not-found fault.</summary>
		[Fact]
		public void FoldersNotesAndFilesOfADefect()
		{
			var p = _programs.ProjectId;
			var defect = _programs.DefectIds[0];
			Func<string, string, int> addFolder = (name, parent) => int.Parse(Value(_programs.CallSoap("Folders_Add", "<Folder><ProjId>" + p +
				"</ProjId><FolderName>" + name + "</FolderName>" + parent + "<EntityCode>Bugs</EntityCode><IsActive>Y</IsActive></Folder>"), "Folders_AddResult"));
			addFolder("Soap release", "");
			var sub = addFolder("Soap sprint", "<ParentName>Soap release</ParentName>");
			Assert.Equal("Soap release/Soap sprint", Value(_programs.CallSoap("Folders_Load", "<FolderId>" + sub + "</FolderId>"), "FullFolderName"));

			var note = Value(_programs.CallSoap("Notes_Add", "<Notes><FKId>" + defect + "</FKId><EntityCode>Bugs</EntityCode><Description>Soap note</Description></Notes>"),
				"Notes_AddResult");
			Assert.Equal("Soap note", Value(_programs.CallSoap("Notes_Get", "<EntityCode>Bugs</EntityCode><NoteId>" + note + "</NoteId>"), "Description"));

			var content = new byte[3000];
			new Random(5).NextBytes(content);
			var file = Value(_programs.CallSoap("Attachments_Add", "<Attachment><FKId>" + defect + "</FKId><EntityCode>Bugs</EntityCode>" +
				"<AttachmentTypeCode>File</AttachmentTypeCode><FileName>soap.bin</FileName><ProjId>" + p + "</ProjId></Attachment><File>" +
				Convert.ToBase64String(content) + "</File>"), "Attachments_AddResult");
			Assert.Equal(content, Convert.FromBase64String(Value(_programs.CallSoap("Attachments_GetAttachment", "<AttachmentId>" + file + "</AttachmentId>"),
				"Attachments_GetAttachmentResult")));

			Assert.Contains("The entity Folder with the ID 999999 was not found.", _programs.CallSoap("Folders_Load", "<FolderId>999999</FolderId>").ToString());
		}
	
		/// <summary>An audit row and an error log entry added by a SOAP client are read back (the audit trail of the
		/// defect through the SOAP API, the error log through InternalAPI), and its performance log lands in the table
		/// (no program reads it back); a note asked for without its entity code gets the service's fault.</summary>
		[Fact]
		public void AuditsAndErrorLogsOfASoapClient()
		{
			var defect = _programs.DefectIds[1];
			_programs.CallSoap("Audits_Add", "<Audit><FKId>" + defect + "</FKId><EntityCode>Bugs</EntityCode><NewValue>b</NewValue><OldValue>a</OldValue>" +
				"<ProjId>" + _programs.ProjectId + "</ProjId><Title>Checked by SOAP</Title></Audit>");
			var trail = _programs.CallSoap("Audits_LoadElevated", "<EntityCode>Bugs</EntityCode><Where>FKId = " + defect + "</Where><OrderBy>DateCreated DESC</OrderBy>")
				.Descendants().First(e => e.Name.LocalName == "Audit");
			Assert.Equal("Checked by SOAP: a -> b", trail.Elements().First(e => e.Name.LocalName == "Title").Value + ": " +
				trail.Elements().First(e => e.Name.LocalName == "OldValue").Value + " -> " + trail.Elements().First(e => e.Name.LocalName == "NewValue").Value);

			_programs.CallSoap("DbLogs_Add", "<DbLog><Description>Soap client failed</Description><ErrNumber>42</ErrNumber><ErrSource>SoapClient</ErrSource>" +
				"<SeverityCode>3-Error</SeverityCode></DbLog>");
			var userId = (int)_programs.Send("GET", _programs.Project + "/defects/" + defect, null, 200)["update_user_id"];
			var log = _programs.SendInternal("GET", "/api/ui/log/dblog?UserId=" + userId, null, 200)["Results"].Last(l => (string)l["ErrorSource"] == "SoapClient");
			Assert.Equal("Soap client failed", (string)log["Description"]);
			Assert.Equal(42, (int)log["ErrorNumber"]);

			var task = "Soap import " + Guid.NewGuid().ToString("N").Substring(0, 8);
			_programs.CallSoap("PerfLogs_Add", "<PerfLog><Task>" + task + "</Task><BeginDateTime>2026-01-05T10:00:00</BeginDateTime>" +
				"<EndDateTime>2026-01-05T10:00:02.5</EndDateTime></PerfLog>");
			Assert.Equal("2.5|2.5|" + _programs.ProjectId + "|" + userId, Psql("SELECT totresponseinsecs || '|' || avgresponseinsecs || '|' || projid || '|' || " +
				"updateuserid FROM dbo.perflogs WHERE task = '" + task + "'"));

			Assert.Contains("Invalid entity code", _programs.CallSoap("Notes_Get", "<NoteId>1</NoteId>").ToString());
		}
}
}
