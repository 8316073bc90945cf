/*
 * Exercises the ZenriVia service's calls for attachments, custom fields, choice lists and project
 * settings through the fixture's Call. Each request's XML is prefixed by the authentication block
 * from AuthenticationData. Reply elements are read with Value, Values and Fault, and ids returned
 * by one call are spliced into the XML of the next. The attachment test also checks the server's
 * files directory on disk, so it has to run where those files can be seen.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static ZenriVia.Tests.ZenriViaPrograms;

namespace ZenriVia.Tests
{
	[Collection("zenriVia")]
	public class AttachmentsAndFieldsTests
	{
		private readonly ZenriViaPrograms _programs;

		public AttachmentsAndFieldsTests(ZenriViaPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>A text and a binary file attached to a defect, listed, the binary one read back byte for byte, the text one deleted
		/// with its zipped file; the deleted one asked for again is refused.</summary>
		[Fact]
		public void AttachmentsUpAndDown()
		{
			var auth = _programs.AuthenticationData();
			// The defect only serves as the owner of the attachments, and email alerts are turned
			// off for it.
			var bug = Value(_programs.Call("Bugs_Add", auth + "<Bug><Title>Crash on open</Title><StatusCode>New</StatusCode></Bug><SendEmailAlert>false</SendEmailAlert>"),
				"Bugs_AddResult");
			var text = System.Text.Encoding.UTF8.GetBytes("Steps: open, save\r\n");
			// 600 bytes of i*7 mod 256. Because 7 and 256 share no factor, the first 256 values
			// hit every byte value once (e.g. i=37 gives 259 mod 256 = 3), so the round trip
			// covers all byte values.
			var binary = Enumerable.Range(0, 600).Select(i => (byte)(i * 7 % 256)).ToArray();
			// Sends the bytes as Base64 in File and returns the new attachment's id; FileName and
			// Title are both set to the given name.
			Func<string, byte[], string> add = (name, bytes) => Value(_programs.Call("Attachments_Add", auth + "<Attachment><FKId>" + bug + "</FKId><EntityCode>Bugs" +
				"</EntityCode><FileName>" + name + "</FileName><Title>" + name + "</Title></Attachment><File>" + Convert.ToBase64String(bytes) + "</File>" +
				"<SaveOriginal>false</SaveOriginal>"), "Attachments_AddResult");
			var steps = add("steps.txt", text);
			var dump = add("dump.bin", binary);

			var list = _programs.Call("Attachments_GetAttachmentsList", auth + "<EntityCode>Bugs</EntityCode><FKId>" + bug + "</FKId>");
			// Seq numbers the defect's attachments in the order added: steps.txt gets 1 and
			// dump.bin gets 2. The pairs are sorted, so the order of the list doesn't matter.
			Assert.Equal(new[] { "dump.bin 2", "steps.txt 1" }, Values(list, "FileName").Zip(Values(list, "Seq"), (f, s) => f + " " + s).OrderBy(f => f));
			// The zipped name ends in the file name without its extension plus .zip, and that file
			// must exist in the store directory.
			var zipped = Values(list, "FileNameZipped").Single(f => f.EndsWith("steps.zip"));
			Assert.True(File.Exists(Path.Combine("/var/lib/backend/files", zipped)));
			// The download comes back as Base64 and must equal the 600 bytes that were sent.
			Assert.Equal(binary, Convert.FromBase64String(Value(_programs.Call("Attachments_GetAttachment", auth + "<AttachmentId>" + dump + "</AttachmentId>"),
				"Attachments_GetAttachmentResult")));

			// A delete removes both the list entry and the zipped file on disk.
			_programs.Call("Attachments_Delete", auth + "<AttachmentId>" + steps + "</AttachmentId>");
			Assert.Equal(new[] { "dump.bin" }, Values(_programs.Call("Attachments_GetAttachmentsList", auth + "<EntityCode>Bugs</EntityCode><FKId>" + bug + "</FKId>"),
				"FileName"));
			Assert.False(File.Exists(Path.Combine("/var/lib/backend/files", zipped)));
			// A deleted attachment is refused with a LoadException fault, not with an empty
			// result.
			Assert.Equal("LoadException: The attachment was not found.", Fault(_programs.Call("Attachments_GetAttachment", auth + "<AttachmentId>" + steps +
				"</AttachmentId>")));

			// An underscore is no wildcard, so "dump_bin" does not replace "dump.bin"; a name with a space gets a zip name of its own.
			add("dump_bin", binary);
			// The zip name drops the space, ending in "mynotes.zip", and starts with Attach, the
			// defect id and a dash.
			add("my notes.txt", text);
			list = _programs.Call("Attachments_GetAttachmentsList", auth + "<EntityCode>Bugs</EntityCode><FKId>" + bug + "</FKId>");
			Assert.Equal(new[] { "dump.bin", "dump_bin", "my notes.txt" }, Values(list, "FileName").OrderBy(f => f));
			Assert.StartsWith("Attach" + bug + "-", Values(list, "FileNameZipped").Single(f => f.EndsWith("mynotes.zip")));
			// The defect made for this test is deleted at the end.
			_programs.Call("Bugs_Delete", auth + "<BugId>" + bug + "</BugId>");
		}

		/// <summary>Two custom fields of defects, one a list with its values, read back with the defects' choice lists; the list's values
		/// changed; the text field's type changed by adding it again; a field that does not exist deleted without harm; a project
		/// setting added, changed, read and deleted.</summary>
		[Fact]
		public void CustomFieldsLookUpsPreferences()
		{
			var auth = _programs.AuthenticationData();
			// Builds a custom field for defects. The number, name and type vary; the size is
			// always 50, and the field is never required.
			Func<int, string, string, string> field = (nbr, name, type) => "<CustomField><EntityCode>Bugs</EntityCode><CustomFieldNbr>" + nbr + "</CustomFieldNbr>" +
				"<FieldName>" + name + "</FieldName><FieldType>" + type + "</FieldType><FieldSize>50</FieldSize><IsRequired>N</IsRequired></CustomField>";
			_programs.Call("CustomFields_Add", auth + field(12, "Build", "Text"));
			// The list values go one per line. The empty line and the repeated value are dropped,
			// so four lines give two values, in first-seen order.
			_programs.Call("CustomFields_AddLookUp", auth + field(13, "Browser", "Look Up") + "<LookUpsValues>Firefox\nChrome\n\nFirefox</LookUpsValues>");
			var fields = _programs.Call("CustomFields_Load", auth + "<Entity>Bugs</Entity>");
			// The fields come back in number order, and the three value lists are joined by index,
			// so they are expected to line up.
			Assert.Equal(new[] { "12 Build Text", "13 Browser Look Up" }, Values(fields, "CustomFieldNbr").Select((n, i) => n + " " + Values(fields, "FieldName")[i] + " " +
				Values(fields, "FieldType")[i]));

			var lookUps = _programs.Call("LookUps_Load", auth + "<Entity>Bugs</Entity>");
			// A custom list's type is the entity, "-Custom" and the field number, and its
			// description is "Defects - " followed by the field name.
			var browser = lookUps.Descendants().Single(e => e.Name.LocalName == "LookUp" && Value(e, "Type") == "Bugs-Custom13");
			Assert.Equal("Defects - Browser", Value(browser, "Description"));
			Assert.Equal(new[] { "Firefox", "Chrome" }, Values(browser, "string"));
			Assert.Contains("BugStatus", Values(lookUps, "Type"));
			// An update replaces the values as a whole and keeps the order sent.
			_programs.Call("LookUps_Update", auth + "<Entity>Bugs</Entity><LookUp><Type>Bugs-Custom13</Type><Description>Defects - Browser</Description><Values>" +
				"<string>Safari</string><string>Chrome</string></Values></LookUp>");
			browser = _programs.Call("LookUps_Load", auth + "<Entity>Bugs</Entity>").Descendants().Single(e => e.Name.LocalName == "LookUp" &&
				Value(e, "Type") == "Bugs-Custom13");
			Assert.Equal(new[] { "Safari", "Chrome" }, Values(browser, "string"));

			// Adding field 12 again changes its type to Number instead of making a second field.
			_programs.Call("CustomFields_Add", auth + field(12, "Build", "Number"));
			// Deleting a number that holds no field raises no fault, and the next load still shows
			// both fields.
			_programs.Call("CustomFields_Delete", auth + "<Entity>Bugs</Entity><CustomFieldNumber>77</CustomFieldNumber>");
			fields = _programs.Call("CustomFields_Load", auth + "<Entity>Bugs</Entity>");
			Assert.Equal(new[] { "Browser", "Build" }, Values(fields, "FieldName").OrderBy(n => n));
			Assert.Equal("Number", Values(fields, "FieldType")[Array.IndexOf(Values(fields, "FieldName"), "Build")]);
			_programs.Call("CustomFields_Delete", auth + "<Entity>Bugs</Entity><CustomFieldNumber>12</CustomFieldNumber>");
			_programs.Call("CustomFields_Delete", auth + "<Entity>Bugs</Entity><CustomFieldNumber>13</CustomFieldNumber>");
			Assert.Empty(Values(_programs.Call("CustomFields_Load", auth + "<Entity>Bugs</Entity>"), "FieldName"));

			// A second add with the same code returns the first id and overwrites the value, so
			// one setting holds ci-2.
			var first = Value(_programs.Call("Preferences_ProjPreferenceAdd", auth + "<Preference><Code>BuildServer</Code><Value>ci-1</Value></Preference>"),
				"Preferences_ProjPreferenceAddResult");
			Assert.Equal(first, Value(_programs.Call("Preferences_ProjPreferenceAdd", auth + "<Preference><Code>BuildServer</Code><Value>ci-2</Value></Preference>"),
				"Preferences_ProjPreferenceAddResult"));
			Assert.Equal("ci-2", Value(_programs.Call("Preferences_GetProjPreferenceByCode", auth + "<Code>BuildServer</Code>"), "Preferences_GetProjPreferenceByCodeResult"));
			_programs.Call("Preferences_DeleteProjectPreference", auth + "<Code>BuildServer</Code>");
			// After the delete, asking by code gives an empty result instead of a fault.
			Assert.Equal("", Value(_programs.Call("Preferences_GetProjPreferenceByCode", auth + "<Code>BuildServer</Code>"), "Preferences_GetProjPreferenceByCodeResult"));
			Assert.Equal("false", Value(_programs.Call("Preferences_IsEntityRestricted", auth + "<EntityName>Bugs</EntityName>"), "Preferences_IsEntityRestrictedResult"));
		}
	}
}
