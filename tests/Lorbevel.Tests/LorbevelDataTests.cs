using System;
using System.Text.RegularExpressions;
using Backend.Tests;
using Lorbevel.FilterData;
using Lorbevel.ReportData;
using Xunit;

namespace Lorbevel.Tests
{
	/// <summary>The library's data providers as the ASP UI calls them (JalvaToKit, app code agSP), on the items of a trial
	/// account made and filled through the programs.</summary>
	public class LorbevelDataTests : IClassFixture<LorbevelPrograms>
	{
		private readonly LorbevelPrograms _programs;

		public LorbevelDataTests(LorbevelPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Password recovery: the library's token for a trial person's e-mail validates to that e-mail and sets a
		/// new password through InternalAPI's reset, with which the person logs in; an unknown token does not validate.</summary>
		[Fact]
		public void RecoveryTokenSetsANewPassword()
		{
			var account = TrialAccount.Create(_programs.RestApi, _programs.InternalApi);
			var recovery = _programs.Kit.PasswordRecoveryServiceFactory.Create(LorbevelPrograms.AppCode);
			var token = recovery.GetTokenForEmail(account.Email);
			Assert.True(recovery.ValidateToken(token, out var email));
			Assert.Equal(account.Email, email);
			Assert.False(recovery.ValidateToken("0123456789ABCDEF", out email));
			Assert.Null(email);

			var reset = _programs.InternalApi.Send("POST", "/api/login/resetpassword", "{\"Token\":\"" + token + "\",\"NewPassword\":\"Recovered-9xA\"}", null);
			Assert.True(reset.Status / 100 == 2, reset.ToString());
			Assert.Equal(200, _programs.InternalApi.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + account.Email +
				"\",\"Password\":\"Recovered-9xA\"}", null).Status);
			Assert.NotEqual(200, _programs.InternalApi.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + account.Email + "\",\"Password\":\"" +
				account.Password + "\"}", null).Status);
		}

		/// <summary>Filter data: two filters of defects saved with their conditions are listed and read back; a repeated
		/// name gets the code's message.</summary>
		[Fact]
		public void FiltersAreSavedListedAndReadBack()
		{
			var filters = _programs.Kit.FilterDataFactory.CreateProvider(LorbevelPrograms.AppCode);
			var open = Condition(filters, "Status", "=", "And", "Active");
			var priority = Condition(filters, "Priority", "IN", "", "1-Critical", "2-High");
			var first = filters.SaveFilter(0, "Bugs", "Open urgent", false, new object[] { open, priority }, _programs.ProjectId, _programs.DeptId, _programs.UserId);
			Assert.Contains("\"success\":true", first);
			var second = filters.SaveFilter(0, "Bugs", "Everyone's open", true, new object[] { open }, _programs.ProjectId, _programs.DeptId, _programs.UserId);
			var id = LorbevelPrograms.Id(first);

			var list = filters.GetFilters("Bugs", _programs.ProjectId, _programs.DeptId, _programs.UserId);
			Assert.Contains("{\"value\":" + id + ",\"caption\":\"Open urgent\"", list);
			Assert.Contains("{\"value\":" + LorbevelPrograms.Id(second) + ",\"caption\":\"Public - Everyone's open\"", list);
			Assert.Contains("\"name\":\"Open urgent\",\"ispublic\":false,\"allprojects\":false,\"conditions\":[" +
				"{\"open\":\"\",\"field\":\"Status\",\"caption\":\"Status\",\"condition\":\"=\",\"value\":\"Active\",\"close\":\"\",\"andor\":\"And\"}," +
				"{\"open\":\"\",\"field\":\"Priority\",\"caption\":\"Priority\",\"condition\":\"in\",\"value\":[\"1-Critical\",\"2-High\"]",
				filters.GetFilterDefinition(id, _programs.ProjectId, _programs.DeptId, _programs.UserId));

			var again = filters.SaveFilter(0, "Bugs", "Open urgent", false, new object[] { open }, _programs.ProjectId, _programs.DeptId, _programs.UserId);
			Assert.Contains("\"success\":false,\"msg\":\"This filter name ('Open urgent') is already being used", again);
		}

		/// <summary>Report data: a report saved from the Defects Report template with its fields, sorting and linked items
		/// is listed among the saved reports and read back; a repeated name gets the code's message.</summary>
		[Fact]
		public void ReportIsSavedFromATemplateAndReadBack()
		{
			var reports = _programs.Kit.ReportDataFactory.CreateProvider(LorbevelPrograms.AppCode);
			var template = int.Parse(Regex.Match(reports.GetReports(_programs.UserId, _programs.ProjectId, _programs.DeptId), "\"reportid\":(\\d+),\"reportname\":\"Defects Report\"").Groups[1].Value);
			var sort = reports.GetSortbyObject();
			sort.Value = "Title";
			sort.Desc = true;
			var saved = reports.SaveReport(0, "Defects by title", 0, 0, new object[] { "Title", "Status", "AssignedToName" }, new object[] { sort },
				new object[] { "Tests" }, template, _programs.UserId, _programs.ProjectId, _programs.DeptId);
			Assert.Contains("\"success\":true", saved);
			var id = LorbevelPrograms.Id(saved);

			Assert.Contains("\"reportid\":" + id + ",\"reportname\":\"Defects by title\"", reports.GetSavedReports(_programs.UserId, _programs.ProjectId, _programs.DeptId));
			var data = reports.GetReportData(id, _programs.UserId, _programs.ProjectId, _programs.DeptId);
			Assert.Contains("\"name\":\"Defects by title\",\"entitycode\":\"Bugs\"", data);
			Assert.Contains("\"fields\":[{\"value\":\"Title\",\"caption\":\"Title\"},{\"value\":\"Status\",\"caption\":\"Status\"},{\"value\":\"AssignedToName\",", data);
			Assert.Contains("\"sortby\":[{\"value\":\"Title\",\"desc\":true}]", data);
			Assert.Contains("\"selectedlinkeditems\":[\"Tests\"]", data);

			Assert.Contains("A report with this name already exists.", reports.SaveReport(0, "Defects by title", 0, 0, new object[0], new object[0],
				new object[0], template, _programs.UserId, _programs.ProjectId, _programs.DeptId));
		}

		/// <summary>SSO data: a department without settings gets a domain made of its company's name; settings filled from
		/// an identity provider's metadata are saved and read back by department and by domain; enabled settings without a
		/// security group get the code's message.</summary>
		[Fact]
		public void SsoSettingsAreSavedAndReadBackByDepartmentAndDomain()
		{
			var sso = _programs.Kit.SSODataFactory.CreateProvider(LorbevelPrograms.AppCode);
			var domain = Regex.Replace(_programs.Account.Company.ToLower(), @"[\W\d_]", "");
			Assert.Equal(domain, sso.GetSSOSettingsByDeptId(_programs.DeptId, _programs.UserId).Domain);

			var setting = sso.ParseSSOSetting("<md:EntityDescriptor xmlns:md=\"urn:oasis:names:tc:SAML:2.0:metadata\" entityID=\"https://idp.example.test/saml\">" +
				"<md:IDPSSODescriptor><md:SingleSignOnService Binding=\"urn:oasis:names:tc:SAML:2.0:bindings:HTTP-Redirect\" " +
				"Location=\"https://idp.example.test/sso\"/></md:IDPSSODescriptor></md:EntityDescriptor>");
			setting.IsEnabled = true;
			setting.DefaultProjectId = _programs.ProjectId;
			setting.DefaultTimeZone = TrialAccount.TimeZone;
			Assert.StartsWith("The selected Default security group is invalid.", sso.SaveSSOSetting(setting, _programs.DeptId, _programs.UserId));
			setting.IsEnabled = false;
			setting.DefaultSecurityGroupId = int.Parse(Regex.Match(_programs.Api("GET", "/api/ui/projects/editfields/securitygroupid/combobox").Body,
				"\"Value\":\"?(\\d+)").Groups[1].Value);
			setting.CreateUserOnDemand = true;
			Assert.Equal("", sso.SaveSSOSetting(setting, _programs.DeptId, _programs.UserId));

			var read = sso.GetSSOSettingsByDomain(domain, _programs.UserId);
			Assert.Equal(_programs.DeptId, read.DeptId);
			Assert.Equal("https://idp.example.test/saml", read.EntityId);
			Assert.Equal("https://idp.example.test/sso", read.SingleSignOnUrl);
			Assert.Equal(setting.DefaultSecurityGroupId, read.DefaultSecurityGroupId);
			Assert.True(read.CreateUserOnDemand);
			Assert.Equal(read.Id, sso.GetSSOSettingsByDeptId(_programs.DeptId, _programs.UserId).Id);
		}

		/// <summary>Test runner data: a run of a test set made through InternalAPI is started, its tests and their steps are
		/// listed and its status saved through the library; an unknown run gets the code's message.</summary>
		[Fact]
		public void TestRunIsListedStartedAndSaved()
		{
			var signIn = LorbevelPrograms.Id(_programs.Api("POST", "/api/ui/projects/{p}/tests", "{\"Title\":\"Sign in\",\"StatusCode\":\"New\",\"IsActive\":true}").Body);
			_programs.Api("POST", "/api/ui/projects/{p}/tests/" + signIn + "/steps/collection", "{\"Items\":[{\"Seq\":1,\"Step\":\"Open the login page\"," +
				"\"ExpectedResult\":\"The form shows\"},{\"Seq\":2,\"Step\":\"Sign in\",\"ExpectedResult\":\"Home shows\"}]}");
			var signOut = LorbevelPrograms.Id(_programs.Api("POST", "/api/ui/projects/{p}/tests", "{\"Title\":\"Sign out\",\"StatusCode\":\"New\",\"IsActive\":true}").Body);
			var set = LorbevelPrograms.Id(_programs.Api("POST", "/api/ui/projects/{p}/testsets", "{\"Title\":\"Sessions\",\"StatusCode\":\"New\",\"IsActive\":true}").Body);
			_programs.Api("POST", "/api/ui/projects/{p}/testsets/" + set + "/items/collection", "{\"Items\":[{\"TestId\":" + signIn + ",\"Seq\":1," +
				"\"IsTestSetItemActive\":true},{\"TestId\":" + signOut + ",\"Seq\":2,\"IsTestSetItemActive\":true}]}");
			var run = LorbevelPrograms.Id(_programs.Api("POST", "/api/ui/projects/{p}/testruns", "{\"TestSetId\":" + set + "}").Body);

			var runner = _programs.Kit.TestRunnerDataFactory.CreateProvider(LorbevelPrograms.AppCode);
			Assert.Contains("\"success\":true", runner.StartRun(run, _programs.ProjectId, _programs.DeptId, _programs.UserId));
			var tests = runner.GetTests(run, _programs.ProjectId, _programs.DeptId, _programs.UserId);
			Assert.Matches("Sign in.*Sign out", tests);
			var item = int.Parse(Regex.Match(tests, "\"testrunitemid\":(\\d+)[^}]*Sign in").Groups[1].Value);
			var steps = runner.GetSteps(run, item, _programs.ProjectId, _programs.DeptId, _programs.UserId);
			Assert.Matches("Open the login page.*Sign in", steps);
			Assert.Contains("\"success\":true", runner.SaveRun(run, "Failed", _programs.ProjectId, _programs.DeptId, _programs.UserId));
			Assert.Contains("\"statuscode\":\"Failed\"", runner.GetRun(run, _programs.ProjectId, _programs.DeptId, _programs.UserId));

			Assert.Contains("\"msg\":\"Test run not found.\"", runner.SaveRun(999999, "Passed", _programs.ProjectId, _programs.DeptId, _programs.UserId));
		}

		private static ConditionParams Condition(IFilterDataProvider filters, string field, string condition, string andOr, params object[] values)
		{
			var item = filters.GetConditionItem();
			item.Field = field;
			item.Caption = field;
			item.Condition = condition;
			item.Val = values;
			item.Andor = andOr;
			item.Open = "";
			item.Close = "";
			return item;
		}
	}
}
