using System;
using System.Linq;
using System.Xml.Linq;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Items.Tests
{
	/// <summary>The public REST API as its README start runs it (http://127.0.0.1:8088/), InternalAPI on the IIS stand-in
	/// (where the trial account sets its first password), the SOAP API (http://127.0.0.1:51640/, SOAP 1.2 at
	/// /zenrivia.asmx), and one trial account with its sample project and its SOAP login info.</summary>
	public sealed class ItemsPrograms : IDisposable
	{
		public ItemsPrograms()
		{
			RestApi = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources");
			try
			{
				InternalApi = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
					"http://127.0.0.1:8797/", "/api/login/status");
				Account = TrialAccount.Create(RestApi, InternalApi);
				var projects = RestApi.Send("GET", "/api/v1/projects", null, Account.BasicAuth);
				Assert.Equal(200, projects.Status);
				ProjectId = (int)JObject.Parse(projects.Body)["results"].Single(p => (string)p["proj_name"] == "Sample Project")["id"];
				Soap = new RunningProgram("welvoDor.Bootstrapper/src/bin/Debug/welvoDor.Bootstrapper.exe", "", "http://127.0.0.1:51640/", "/zenrivia.asmx");
				var login = CallSoap("<GetLoginInfo xmlns=\"" + Alvora + "\"><Email>" + Account.Email + "</Email><Password>" + Account.Password +
					"</Password></GetLoginInfo>");
				SoapAuthenticationData = "<AuthenticationData><AppCode>" + Value(login, "AppCode") + "</AppCode><DeptId>" + Value(login, "DeptId") +
					"</DeptId><ProjId>" + ProjectId + "</ProjId><UserId>" + Value(login, "UserId") + "</UserId><PassCode>" + Account.Password +
					"</PassCode></AuthenticationData>";
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		public RunningProgram RestApi { get; }

		public RunningProgram InternalApi { get; }

		public TrialAccount Account { get; }

		public int ProjectId { get; }

		public const string Alvora = "http://www.alvora.com/";

		public RunningProgram Soap { get; private set; }

		/// <summary>The AuthenticationData element of the account in its sample project (inside an Alvora-namespace call).</summary>
		public string SoapAuthenticationData { get; }

		/// <summary>A SOAP 1.2 call (no SOAPAction) to /zenrivia.asmx.</summary>
		public XDocument CallSoap(string body)
		{
			var reply = Soap.Send("POST", "/zenrivia.asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap12:Envelope xmlns:soap12=\"" +
				"http://www.w3.org/2003/05/soap-envelope\"><soap12:Body>" + body + "</soap12:Body></soap12:Envelope>", null,
				"application/soap+xml; charset=utf-8");
			return XDocument.Parse(reply.Body);
		}

		/// <summary>The values of the elements of this local name, in document order.</summary>
		public static string[] Values(XContainer parent, string name)
		{
			return parent.Descendants().Where(e => e.Name.LocalName == name && !e.HasElements && e.Value != "").Select(e => e.Value).ToArray();
		}

		public static string Value(XContainer parent, string name)
		{
			return Values(parent, name).FirstOrDefault();
		}

		public void Dispose()
		{
			Soap?.Dispose();
			RestApi.Dispose();
			InternalApi?.Dispose();
		}
	}

	[CollectionDefinition("Items")]
	public class ItemsCollection : ICollectionFixture<ItemsPrograms>
	{
	}
}
