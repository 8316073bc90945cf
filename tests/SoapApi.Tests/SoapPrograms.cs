using System;
using System.Linq;
using System.Xml.Linq;
using Backend.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SoapApi.Tests
{
	/// <summary>The SOAP API as its README start runs it (http://127.0.0.1:51640/, SOAP 1.1 at /zenrivia.asmx with a
	/// SOAPAction header, 1.2 without), the zenriVia ASMX service on the IIS stand-in, and the programs where the trial
	/// account is made: the public REST API (signup) and InternalAPI (first password). One account serves every test.</summary>
	public sealed class SoapPrograms : IDisposable
	{
		public const string Alvora = "http://www.alvora.com/";

		public SoapPrograms()
		{
			try
			{
				RestApi = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources");
				InternalApi = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
					"http://127.0.0.1:8797/", "/api/login/status");
				Soap = new RunningProgram("welvoDor.Bootstrapper/src/bin/Debug/welvoDor.Bootstrapper.exe", "", "http://127.0.0.1:51640/",
					"/zenrivia.asmx");
				ZenriVia = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app zenriVia/src --port 8790",
					"http://127.0.0.1:8790/", "/Service.asmx");
				Account = TrialAccount.Create(RestApi, InternalApi);
				var login = Call12("<GetLoginInfo xmlns=\"" + Alvora + "\"><Email>" + Account.Email + "</Email><Password>" + Account.Password +
					"</Password></GetLoginInfo>");
				LoginInfo = login.Descendants(XName.Get("GetLoginInfoResult", Alvora)).Single();
			}
			catch
			{
				// No Dispose follows a failed constructor: the programs started so far are ended here.
				Dispose();
				throw;
			}
		}

		public RunningProgram RestApi { get; }
		public RunningProgram InternalApi { get; }
		public RunningProgram Soap { get; }
		public RunningProgram ZenriVia { get; }
		public TrialAccount Account { get; }

		/// <summary>The GetLoginInfo answer of the account.</summary>
		public XElement LoginInfo { get; }

		public string AppCode { get { return Value(LoginInfo, "AppCode"); } }
		public string UserId { get { return Value(LoginInfo, "UserId"); } }
		public string DeptId { get { return Value(LoginInfo, "DeptId"); } }
		public string ProjId { get { return Value(LoginInfo, "ProjId"); } }

		/// <summary>The AuthenticationData of the account's login info: the element in the request's namespace, its fields in
		/// the Alvora one; another pass code, or no project, on demand.</summary>
		public string AuthenticationData(string elementName = "AuthenticationData", string elementNamespace = Alvora, string passCode = null,
			bool withProject = true)
		{
			return "<a:" + elementName + " xmlns:a=\"" + elementNamespace + "\" xmlns=\"" + Alvora + "\"><AppCode>" + AppCode + "</AppCode><DeptId>" +
				DeptId + "</DeptId>" + (withProject ? "<ProjId>" + ProjId + "</ProjId>" : "") + "<UserId>" + UserId + "</UserId><PassCode>" +
				(passCode ?? Account.Password) + "</PassCode></a:" + elementName + ">";
		}

		/// <summary>A SOAP 1.1 call (with its SOAPAction) to /zenrivia.asmx.</summary>
		public XDocument Call11(string action, string body)
		{
			var reply = Soap.Send("POST", "/zenrivia.asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" +
				"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>", null, "text/xml; charset=utf-8",
				soapAction: "\"" + Alvora + action + "\"");
			return XDocument.Parse(reply.Body);
		}

		/// <summary>A SOAP 1.2 call (no SOAPAction) to /zenrivia.asmx.</summary>
		public XDocument Call12(string body)
		{
			var reply = Soap.Send("POST", "/zenrivia.asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap12:Envelope xmlns:soap12=\"" +
				"http://www.w3.org/2003/05/soap-envelope\"><soap12:Body>" + body + "</soap12:Body></soap12:Envelope>", null,
				"application/soap+xml; charset=utf-8");
			return XDocument.Parse(reply.Body);
		}

		public static string Value(XContainer parent, string name)
		{
			var element = parent.Descendants().FirstOrDefault(e => e.Name.LocalName == name);
			return element == null ? null : element.Value;
		}

		/// <summary>The fault's text as the service's MessageFault writes it (the Description's Text).</summary>
		public static string FaultText(XDocument reply)
		{
			var description = reply.Descendants().FirstOrDefault(e => e.Name.LocalName == "Description");
			return description == null ? null : (string)description.Attribute("Text");
		}

		public void Dispose()
		{
			foreach (var program in new[] { ZenriVia, Soap, InternalApi, RestApi })
			{
				if (program != null)
					program.Dispose();
			}
		}
	}

	[CollectionDefinition("SOAP API")]
	public class SoapApiCollection : ICollectionFixture<SoapPrograms>
	{
	}
}
