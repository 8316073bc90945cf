using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Common.Tests
{
	/// <summary>The parts every item shares, on the defects of the trial project, through the public REST API.</summary>
	[Collection("Common")]
	public class RestSharedPartsTests
	{
		private readonly CommonPrograms _programs;

		public RestSharedPartsTests(CommonPrograms programs)
		{
			_programs = programs;
		}

		private string Item(int index)
		{
			return _programs.Project + "/defects/" + _programs.DefectIds[index];
		}

		private static string Message(JToken reply)
		{
			return (string)reply["errors"][0]["message"];
		}

		/// <summary>Two files uploaded to a defect come back byte for byte and are listed with it; an upload without a
		/// file gets the service's error.</summary>
		[Fact]
		public void FilesAreUploadedAndReadBackByteForByte()
		{
			var binary = new byte[4000];
			new Random(7).NextBytes(binary);
			var text = Encoding.UTF8.GetBytes("Steps to reproduce\r\n1. Save\r\n");
			var ids = new[] { Tuple.Create("dump.bin", binary), Tuple.Create("steps.txt", text) }.Select(f =>
			{
				var reply = _programs.Upload(Item(0) + "/files", f.Item1, f.Item2);
				Assert.True(reply.Status == 200, reply.ToString());
				Assert.Equal(f.Item1, (string)JObject.Parse(reply.Body)["file_name"]);
				return (int)JObject.Parse(reply.Body)["id"];
			}).ToArray();

			Assert.Equal(binary, _programs.Download(Item(0) + "/files/" + ids[0]));
			Assert.Equal(text, _programs.Download(Item(0) + "/files/" + ids[1]));
			var list = _programs.Send("GET", Item(0) + "/files", null, 200);
			Assert.Equal(new[] { "dump.bin", "steps.txt" }, list["results"].Select(f => (string)f["file_name"]).OrderBy(n => n).ToArray());

			var empty = _programs.Upload(Item(0) + "/files", null, null);
			Assert.Equal(400, empty.Status);
			Assert.Equal("The File field is empty.", Message(JObject.Parse(empty.Body)));
		}

		/// <summary>Notes are added to one defect, listed, changed and deleted; the other defect has none; an empty
		/// description gets the validator's error.</summary>
		[Fact]
		public void NotesAreAddedChangedAndDeleted()
		{
			var notes = Item(1) + "/notes";
			var first = (int)_programs.Send("POST", notes, "{\"description\":\"Seen on build 12\"}", 200)["id"];
			var second = (int)_programs.Send("POST", notes, "{\"description\":\"Also on build 13\"}", 200)["id"];
			Assert.Equal(new[] { "Seen on build 12", "Also on build 13" },
				_programs.Send("GET", notes, null, 200)["results"].Select(n => (string)n["description"]).ToArray());

			var changed = _programs.Send("PUT", notes + "/" + second, "{\"description\":\"Also on builds 13 and 14\"}", 200);
			Assert.Equal("Also on builds 13 and 14", (string)changed["description"]);
			Assert.Equal(2, (int)changed["seq"]);
			_programs.Send("DELETE", notes + "/" + first, null, 200);
			Assert.Contains("was not found", Message(_programs.Send("GET", notes + "/" + first, null, 404)));

			Assert.Contains("'Description' must be between 1", _programs.Send("POST", notes, "{\"description\":\"\"}", 400).ToString());
		}

		/// <summary>A link from one defect to the other is listed from both ends with the other end's title; a link
		/// without the linked entity code gets the validator's error.</summary>
		[Fact]
		public void LinkedItemsAreSeenFromBothEnds()
		{
			var link = _programs.Send("POST", Item(0) + "/linkeditems",
				"{\"linked_entity_code\":\"defects\",\"linked_entity_id\":" + _programs.DefectIds[1] + "}", 200);
			Assert.Equal("Wrong total", (string)link["title"]);

			var fromFirst = _programs.Send("GET", Item(0) + "/linkeditems", null, 200)["results"].Single();
			Assert.Equal(_programs.DefectIds[1], (int)fromFirst["linked_entity_id"]);
			var fromSecond = _programs.Send("GET", Item(1) + "/linkeditems", null, 200)["results"].Single();
			Assert.Equal(_programs.DefectIds[0], (int)fromSecond["linked_entity_id"]);
			Assert.Equal("Crash on save", (string)fromSecond["title"]);
			Assert.Equal((int)link["link_id"], (int)fromSecond["link_id"]);

			Assert.Equal("The LinkedEntityCode field must not be empty",
				Message(_programs.Send("POST", Item(0) + "/linkeditems", "{\"linked_entity_id\":1}", 400)));
		}

		/// <summary>A folder tree for defects: a subfolder named by its parent, a defect moved into it and found by the
		/// folder, a folder changed; an unknown parent gets the folder rules' error.</summary>
		[Fact]
		public void DefectsAreMovedIntoAFolderTree()
		{
			var folders = "/api/v2/projects/" + _programs.ProjectId + "/defects/folders";
			var top = _programs.Send("POST", folders, "{\"folder_name\":\"Release 1\",\"description\":\"First release\"}", 200);
			var sub = _programs.Send("POST", folders, "{\"folder_name\":\"Sprint 1\",\"parent_name\":\"Release 1\"}", 200);
			Assert.Equal((int)top["id"], (int)sub["parent_id"]);
			Assert.Equal("Release 1/Sprint 1", (string)sub["full_folder_name"]);

			_programs.Send("PATCH", Item(1), "{\"folder_id\":" + (int)sub["id"] + "}", 200);
			var found = _programs.Send("POST", _programs.Project + "/defects/search", "{\"filter\":\"FolderId = " + (int)sub["id"] + "\"}", 200);
			Assert.Equal(new[] { "Wrong total" }, found["results"].Select(d => (string)d["title"]).ToArray());

			Assert.Equal("Second sprint", (string)_programs.Send("PATCH", folders + "/" + (int)sub["id"], "{\"description\":\"Second sprint\"}", 200)["description"]);
			Assert.Equal("The Nowhere folder was not found in the Defects entity of the " + _programs.ProjectId + " project.",
				Message(_programs.Send("POST", folders, "{\"folder_name\":\"Lost\",\"parent_name\":\"Nowhere\"}", 500)));
		}

		/// <summary>The audit trail of a defect shows the notes and files added to it, newest first; an unknown defect
		/// gets the not-found error.</summary>
		[Fact]
		public void AuditsShowTheChangesOfAnItem()
		{
			var item = _programs.Project + "/defects/" + (int)_programs.Send("POST", _programs.Project + "/defects",
				"{\"title\":\"Audited\",\"status\":\"Active\"}", 200)["id"];
			_programs.Send("POST", item + "/notes", "{\"description\":\"Audited note\"}", 200);
			Assert.Equal(200, _programs.Upload(item + "/files", "audit.txt", Encoding.UTF8.GetBytes("x")).Status);

			var audits = "/api/v2" + item.Substring("/api/v1".Length) + "/audits";
			var trail = _programs.Send("GET", audits, null, 200)["results"].Select(a => (string)a["title"] + ": " + (string)a["new_value"]).ToArray();
			Assert.Equal(new[] { "Added file: audit.txt", "Added Note: Audited note" }, trail.Take(2).ToArray());

			Assert.Contains("was not found", Message(_programs.Send("GET", "/api/v2/projects/" + _programs.ProjectId + "/defects/999999/audits", null, 404)));
		}

		/// <summary>A defect sent by e-mail to the account's own user (who made it) reaches the SMTP server with the defect in its
		/// subject and body; a user of no department of the account gets the service's error.</summary>
		[Fact]
		public void ItemsAreSentByEmail()
		{
			var user = (int)_programs.Send("GET", Item(0), null, 200)["update_user_id"];
			var send = "/api/v2/projects/" + _programs.ProjectId + "/sendemail/defects/" + _programs.DefectIds[0];
			_programs.Send("POST", send, "{\"users_ids\":[" + user + "]}", 200);

			var mail = _programs.MailsTo(_programs.Account.Email).Single();
			Assert.Contains("Subject: Defects # " + _programs.DefectIds[0], mail);
			Assert.Contains("Crash on save", mail);

			Assert.StartsWith("The user with ID '99999999' does not belong to the department",
				Message(_programs.Send("POST", send, "{\"users_ids\":[99999999]}", 500)));
		}
	}
}
