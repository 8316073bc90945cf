using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace SoapApi.Tests
{
	/// <summary>The SOAP API with the account of the trial signup: login info, version, server properties, metadata
	/// and locks; and the login check of the zenriVia ASMX service with the same account.</summary>
	[Collection("SOAP API")]
	public class SoapLoginTests
	{
		private const string TestSuite = "http://www.testsuite.example/";
		private readonly SoapPrograms _programs;

		public SoapLoginTests(SoapPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>GetLoginInfo (SOAP 1.2) lists the trial's project; an authenticated call (SOAP 1.1) with those ids reads
		/// the person's e-mail.</summary>
		[Fact]
		public void LoginInfoListsTheTrialProjectAndAuthenticatesACall()
		{
			var loginInfo = _programs.LoginInfo;
			Assert.Equal("Sample Project", SoapPrograms.Value(loginInfo, "ProjName"));
			Assert.True(int.Parse(_programs.UserId) > 0 && int.Parse(_programs.DeptId) > 0 && int.Parse(_programs.ProjId) > 0);
			Assert.Equal(_programs.ProjId, SoapPrograms.Value(loginInfo.Element(XName.Get("Projects", SoapPrograms.Alvora)), "ProjId"));

			var email = _programs.Call11("User_GetEmailById", "<User_GetEmailById xmlns=\"" + SoapPrograms.Alvora + "\">" +
				_programs.AuthenticationData() + "<UserId>" + _programs.UserId + "</UserId></User_GetEmailById>");
			Assert.Equal(_programs.Account.Email, SoapPrograms.Value(email, "User_GetEmailByIdResult"));
		}

		/// <summary>A wrong password: GetLoginInfo gets the membership's refusal, an authenticated call the authenticator's.</summary>
		[Fact]
		public void WrongPasswordIsRefused()
		{
			var login = _programs.Call12("<GetLoginInfo xmlns=\"" + SoapPrograms.Alvora + "\"><Email>" + _programs.Account.Email +
				"</Email><Password>not-" + _programs.Account.Password + "</Password></GetLoginInfo>");
			Assert.Equal("[InvalidCredentials]An invalid password or email address was specified.", SoapPrograms.FaultText(login));

			var call = _programs.Call11("Locks_CheckLock", "<Locks_CheckLock xmlns=\"" + SoapPrograms.Alvora + "\">" +
				_programs.AuthenticationData(passCode: "not-" + _programs.Account.Password) + "<EntityCode>Bugs</EntityCode><FKId>1</FKId></Locks_CheckLock>");
			Assert.Equal("Authentication data is invalid. Please try again ...", SoapPrograms.FaultText(call));
		}

		/// <summary>GetVersion answers without authentication with the service assembly's version.</summary>
		[Fact]
		public void VersionIsTheServiceVersion()
		{
			var version = _programs.Call11("GetVersion", "<GetVersion xmlns=\"" + SoapPrograms.Alvora + "\" />");
			Assert.Matches(@"^\d+\.\d+\.\d+\.\d+$", SoapPrograms.Value(version, "GetVersionResult"));
		}

		/// <summary>The database server's local and UTC time with their offset; a request without a project gets the
		/// validator's error.</summary>
		[Fact]
		public void ServerPropertiesGiveTheDatabaseTime()
		{
			var reply = _programs.Call11("ServerProperties_GetServerProperties", "<ServerProperties_GetServerProperties xmlns=\"" + TestSuite +
				"\">" + _programs.AuthenticationData(elementNamespace: TestSuite) + "</ServerProperties_GetServerProperties>");
			var local = DateTime.Parse(SoapPrograms.Value(reply, "ServerLocalTime"));
			var utc = DateTime.Parse(SoapPrograms.Value(reply, "ServerUTCTime"));
			Assert.True(Math.Abs((utc - DateTime.UtcNow).TotalMinutes) < 5);
			Assert.Equal((int)Math.Round((utc - local).TotalSeconds), int.Parse(SoapPrograms.Value(reply, "ServerOffsetInSecs")));

			var noProject = _programs.Call11("ServerProperties_GetServerProperties", "<ServerProperties_GetServerProperties xmlns=\"" + TestSuite +
				"\">" + _programs.AuthenticationData(elementNamespace: TestSuite, withProject: false) + "</ServerProperties_GetServerProperties>");
			Assert.Contains("At least one of the fields (ProjId or ProjIds) must be populated.", SoapPrograms.FaultText(noProject));
		}

		/// <summary>EntityMetadata_GetAll gives the project's grid layout of a form with the values of its drop-down columns
		/// (Bugs_GetStatuses makes the project's defect layout from the default one and reads the status values); an
		/// unknown form is refused.</summary>
		[Fact]
		public void MetadataOfAForm()
		{
			var statuses = _programs.Call11("Bugs_GetStatuses", "<Bugs_GetStatuses xmlns=\"" + SoapPrograms.Alvora + "\">" +
				_programs.AuthenticationData() + "</Bugs_GetStatuses>").Descendants(XName.Get("string", SoapPrograms.Alvora)).Select(e => e.Value).ToList();
			Assert.NotEmpty(statuses);

			var reply = _programs.Call11("EntityMetadata_GetAll", "<EntityMetadata_GetAll xmlns=\"" + SoapPrograms.Alvora + "\">" +
				_programs.AuthenticationData("authenticationData") + "<formName>Bugs</formName></EntityMetadata_GetAll>");
			var status = reply.Descendants(XName.Get("Grid", SoapPrograms.Alvora)).Single(g => SoapPrograms.Value(g, "ColName") == "StatusCode");
			Assert.Equal("Y", SoapPrograms.Value(status, "IsRequired"));
			Assert.Equal(statuses, status.Descendants(XName.Get("Key", SoapPrograms.Alvora)).Select(e => e.Value).ToList());

			var unknown = _programs.Call11("EntityMetadata_GetAll", "<EntityMetadata_GetAll xmlns=\"" + SoapPrograms.Alvora + "\">" +
				_programs.AuthenticationData("authenticationData") + "<formName>Gadgets</formName></EntityMetadata_GetAll>");
			Assert.Equal("Invalid form name", SoapPrograms.FaultText(unknown));
		}

		/// <summary>Locks_CheckLock answers for the authenticated person (the service keeps no locks: false).</summary>
		[Fact]
		public void LockCheckAnswers()
		{
			var reply = _programs.Call11("Locks_CheckLock", "<Locks_CheckLock xmlns=\"" + SoapPrograms.Alvora + "\">" +
				_programs.AuthenticationData() + "<EntityCode>Bugs</EntityCode><FKId>1</FKId></Locks_CheckLock>");
			Assert.Equal("false", SoapPrograms.Value(reply, "Locks_CheckLockResult"));
		}

		/// <summary>The zenriVia ASMX service's login check with the same account: a wrong pass code gets its invalid-user
		/// refusal; the right one passes the authenticator and goes on to the trial check of the classic Persons object.</summary>
		[Fact]
		public void ZenriViaLoginCheck()
		{
			var wrong = ZenriViaLocksCheck("not-" + _programs.Account.Password);
			Assert.Equal("zenriVia.Application.Exceptions.AuthenticationException", SoapPrograms.Value(wrong, "faultactor"));
			Assert.Equal("Invalid user or the user has no access to this project.", SoapPrograms.FaultText(wrong));

			var right = ZenriViaLocksCheck(_programs.Account.Password);
			Assert.NotEqual("zenriVia.Application.Exceptions.AuthenticationException", SoapPrograms.Value(right, "faultactor"));
		}

		private XDocument ZenriViaLocksCheck(string passCode)
		{
			const string services = "http://services.example/";
			var reply = _programs.ZenriVia.Send("POST", "/Service.asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" +
				"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><Locks_CheckLock xmlns=\"" + services + "\"><AuthenticationData><AppCode>" +
				_programs.AppCode + "</AppCode><DeptId>" + _programs.DeptId + "</DeptId><ProjId>" + _programs.ProjId + "</ProjId><UserId>" +
				_programs.UserId + "</UserId><PassCode>" + passCode + "</PassCode></AuthenticationData><EntityCode>Bugs</EntityCode><FKId>1</FKId>" +
				"</Locks_CheckLock></soap:Body></soap:Envelope>", null, "text/xml; charset=utf-8", soapAction: "\"" + services + "Locks_CheckLock\"");
			return XDocument.Parse(reply.Body);
		}
	}
}
