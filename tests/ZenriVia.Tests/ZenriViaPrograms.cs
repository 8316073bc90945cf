using System;
using System.Linq;
using System.Xml.Linq;
using Backend.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenriVia.Tests
{
	/// <summary>The zenriVia ASMX service as its README start runs it (zenriVia on the IIS stand-in, http://127.0.0.1:8790/Service.asmx),
	/// and the programs where the trial account is made: the public REST API (signup) and InternalAPI (first password).</summary>
	public sealed class ZenriViaPrograms : IDisposable
	{
		public const string Services = "http://services.example/";

		public ZenriViaPrograms()
		{
			try
			{
				RestApi = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources");
				InternalApi = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
					"http://127.0.0.1:8797/", "/api/login/status");
				ZenriVia = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app zenriVia/src --port 8790",
					"http://127.0.0.1:8790/", "/Service.asmx");
				Account = TrialAccount.Create(RestApi, InternalApi);
				LoginInfo = Call("GetLoginInfo", "<AppCode>agSP</AppCode><Email>" + Account.Email + "</Email><Password>" + Account.Password + "</Password>");
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		public RunningProgram RestApi { get; }
		public RunningProgram InternalApi { get; }
		public RunningProgram ZenriVia { get; }
		public TrialAccount Account { get; }
		public XDocument LoginInfo { get; }

		/// <summary>The AuthenticationData element of the account's login info.</summary>
		public string AuthenticationData(string elementName = "AuthenticationData")
		{
			return "<" + elementName + "><AppCode>agSP</AppCode><DeptId>" + Value(LoginInfo, "DeptId") + "</DeptId><ProjId>" + Value(LoginInfo, "ProjId") +
				"</ProjId><UserId>" + Value(LoginInfo, "UserId") + "</UserId><PassCode>" + Account.Password + "</PassCode></" + elementName + ">";
		}

		/// <summary>A SOAP 1.1 call of a web method (its SOAPAction) to /Service.asmx.</summary>
		public XDocument Call(string method, string parameters, string path = "/Service.asmx")
		{
			var reply = ZenriVia.Send("POST", path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" +
				"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><" + method + " xmlns=\"" + Services + "\">" + parameters + "</" + method +
				"></soap:Body></soap:Envelope>", null, "text/xml; charset=utf-8", soapAction: "\"" + Services + method + "\"");
			return XDocument.Parse(reply.Body);
		}

		public static string Value(XContainer parent, string name)
		{
			var element = parent.Descendants().FirstOrDefault(e => e.Name.LocalName == name);
			return element == null ? null : element.Value;
		}

		public static string[] Values(XContainer parent, string name)
		{
			return parent.Descendants().Where(e => e.Name.LocalName == name).Select(e => e.Value).ToArray();
		}

		/// <summary>The fault's kind (faultactor) and text (the Description's Text) as the service writes them.</summary>
		public static string Fault(XDocument reply)
		{
			var description = reply.Descendants().FirstOrDefault(e => e.Name.LocalName == "Description");
			return Value(reply, "faultactor") + ": " + (description == null ? Value(reply, "faultstring") : (string)description.Attribute("Text"));
		}

		public void Dispose()
		{
			foreach (var program in new[] { ZenriVia, InternalApi, RestApi })
			{
				if (program != null)
					program.Dispose();
			}
		}
	}

	[CollectionDefinition("zenriVia")]
	public class ZenriViaCollection : ICollectionFixture<ZenriViaPrograms>
	{
	}
}
