/*
 * Tests ServiceForUpdate.asmx, where each change needs a one-time key. GetAuthKeyString hands out
 * a key, Hash turns it into the value sent back as AuthKeyString, and the update then sets only
 * the fields listed in FieldsNames. Call posts its own SOAP envelope directly to that page.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Xunit;
using static ZenriVia.Tests.ZenriViaPrograms;

namespace ZenriVia.Tests
{
	[Collection("zenriVia")]
	public class ServiceForUpdateTests
	{
		/// <summary>
		/// Namespace of the method element in the request body and prefix of the SOAPAction header.
		/// </summary>
		private const string Vendor = "http://www.vendor.example/";
		private readonly ZenriViaPrograms _programs;

		public ServiceForUpdateTests(ZenriViaPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>The update protocol of ServiceForUpdate.asmx: a key handed out, its hash sent back with the named fields of
		/// a defect, then of a change list, each with a new key; a spent key refused.</summary>
		[Fact]
		public void FieldsUpdatedWithOneTimeKeys()
		{
			var auth = _programs.AuthenticationData();
			var bugs = new[] { "Slow start", "Blank page" }.Select(t => Value(_programs.Call("Bugs_Add", auth + "<Bug><Title>" + t + "</Title><StatusCode>New</StatusCode>" +
				"</Bug><SendEmailAlert>false</SendEmailAlert>"), "Bugs_AddResult")).ToArray();
			var list = Value(_programs.Call("SCMChangeLists_Add", auth + "<Description>Draft</Description>"), "SCMChangeLists_AddResult");

			var hash = Hash(Value(Call("GetAuthKeyString", auth), "GetAuthKeyStringResult"));
			// PriorityCode is sent but not named in FieldsNames, so it must stay unset while Title
			// and StatusCode change.
			Call("Bug_UpdateFields", auth + "<AuthKeyString>" + hash + "</AuthKeyString><Bug><BugId>" + bugs[1] + "</BugId><Title>Blank page on login</Title>" +
				"<StatusCode>Closed</StatusCode><PriorityCode>High</PriorityCode></Bug><FieldsNames><string>Title</string><string>StatusCode</string></FieldsNames>");
			var loaded = _programs.Call("Bugs_Load", auth + "<BugId>" + bugs[1] + "</BugId>");
			// Value gives null for a missing PriorityCode, hence the ?? before comparing it with
			// the empty string.
			Assert.Equal(new[] { "Blank page on login", "Closed", "" }, new[] { Value(loaded, "Title"), Value(loaded, "StatusCode"), Value(loaded, "PriorityCode") ?? "" });
			Assert.Equal("Slow start", Value(_programs.Call("Bugs_Load", auth + "<BugId>" + bugs[0] + "</BugId>"), "Title"));

			// Sending the same hash a second time is refused, because the first update spent the
			// key.
			Assert.Equal("zenriVia.Application.Exceptions.AuthenticationException: Invalid authentication key.", Fault(Call("Bug_UpdateFields", auth + "<AuthKeyString>" + hash + "</AuthKeyString><Bug><BugId>" + bugs[0] + "</BugId><Title>Again</Title></Bug>" +
				"<FieldsNames><string>Title</string></FieldsNames>")));

			// A new key is fetched and hashed inline for the change list update.
			Call("SCMChangeList_UpdateFields", auth + "<AuthKeyString>" + Hash(Value(Call("GetAuthKeyString", auth), "GetAuthKeyStringResult")) + "</AuthKeyString>" +
				"<SCMChangeList><ChangeListId>" + list + "</ChangeListId><Description>Released</Description></SCMChangeList><FieldsNames><string>Description</string></FieldsNames>");
			Assert.Equal("Released", Value(_programs.Call("SCMChangeLists_Load", auth + "<ChangeListId>" + list + "</ChangeListId>"), "Description"));
		}

		private XDocument Call(string method, string parameters)
		{
			// A SOAP 1.1 envelope whose method element is in the Vendor namespace, sent with a
			// quoted SOAPAction made of that namespace plus the method name.
			var reply = _programs.ZenriVia.Send("POST", "/ServiceForUpdate.asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" +
				"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><" + method + " xmlns=\"" + Vendor + "\">" + parameters + "</" + method +
				"></soap:Body></soap:Envelope>", null, "text/xml; charset=utf-8", soapAction: "\"" + Vendor + method + "\"");
			// Faults also come back as a parsed reply, for Fault and Value to read.
			return XDocument.Parse(reply.Body);
		}

		private static string Hash(string key)
		{
			// SHA-256 of the key's UTF-8 bytes, written as 64 upper-case hex digits, two per byte.
			using (var sha = SHA256.Create())
				return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(key)).Select(b => b.ToString("X2")));
		}
	}
}
