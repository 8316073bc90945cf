using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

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

		/// <summary>S5: a folder tree (the subfolder named by its parent), a note and a file added to a defect; the file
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
	}
}
