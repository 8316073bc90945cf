/*
 * Starts the zenriVia service on a local port and imports two project plans through its SOAP
 * operation, one Active and one Closed. It then signs in to InternalAPI and reads the project-plan
 * combo with a search for the prefix both names share. The combo is read with and without
 * DontShowClosed, and once for project 0 to check the validator's refusal.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Backend.Tests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Items.Tests
{
	/// <summary>Project plans: plans made through the zenriVia service's MS Project import (zenriVia on the IIS stand-in) are
	/// read back from InternalAPI's project-plan combo.</summary>
	[Collection("Items")]
	public class ProjectPlanComboTests
	{
		private readonly ItemsPrograms _programs;

		public ProjectPlanComboTests(ItemsPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>An active and a closed plan imported; the combo lists both by title, only the active one when closed plans
		/// are left out, and refuses a project id of 0 with the validator's error.</summary>
		[Fact]
		public void ImportedPlansAreOfferedInTheCombo()
		{
			// The UserId in the SOAP authentication data becomes the owner of each imported plan.
			var user = Regex.Match(_programs.SoapAuthenticationData, "<UserId>(\\d+)<").Groups[1].Value;
			// The service runs only inside this block; the reads below all go to InternalAPI.
			using (var zenriVia = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app zenriVia/src --port 8790",
				"http://127.0.0.1:8790/", "/Service.asmx"))
			{
				// Each entry is split at '|' into the plan name and its status code.
				foreach (var plan in new[] { "Combo plan: open|Active", "Combo plan: closed|Closed" }.Select(p => p.Split('|')))
				{
					var reply = zenriVia.Send("POST", "/Service.asmx", "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" +
						"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><ProjectPlans_ImportMSProject xmlns=\"http://services.example/\">" +
						_programs.SoapAuthenticationData + "<ProjectPlan><Name>" + plan[0] + "</Name><OwnerUserId>" + user + "</OwnerUserId><StatusCode>" + plan[1] + "</StatusCode><Tasks><PPTask>" +
						"<TaskId>1</TaskId><TaskName>Design</TaskName><IsParent>N</IsParent><Indent>1</Indent><EstStart>2026-01-05T08:00:00</EstStart>" +
						"<EstFinish>2026-01-06T17:00:00</EstFinish><Work>960</Work></PPTask></Tasks></ProjectPlan></ProjectPlans_ImportMSProject></soap:Body>" +
						"</soap:Envelope>", null, "text/xml; charset=utf-8", soapAction: "\"http://services.example/ProjectPlans_ImportMSProject\"");
					// Any reply without the result element fails the test, with the whole reply as
					// the message.
					Assert.True(reply.Body.Contains("<ProjectPlans_ImportMSProjectResult>"), reply.ToString());
				}
			}

			var api = _programs.InternalApi;
			var cookies = new CookieContainer();
			Assert.Equal(200, api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + _programs.Account.Email + "\",\"Password\":\"" +
				_programs.Account.Password + "\"}", null, cookies: cookies).Status);
			// Selects the DeptId from the same SOAP authentication data the plans were imported
			// with.
			DeptSession.Select(api, cookies, int.Parse(Regex.Match(_programs.SoapAuthenticationData, "<DeptId>(\\d+)<").Groups[1].Value));
			// Search=Combo+plan matches both plan names; the + is a form-encoded space.
			var combo = "/api/ui/projects/" + _programs.ProjectId + "/projectplans/comboelementsforlinking?Search=Combo+plan";

			var all = JObject.Parse(api.Send("GET", combo, null, null, cookies: cookies).Body);
			// Each entry is checked as title plus status, in the order returned, so "closed" comes
			// before "open".
			Assert.Equal(new[] { "Combo plan: closed Closed", "Combo plan: open Active" }, all["Results"].Select(p => p["Title"] + " " + p["StatusCode"]).ToArray());
			var open = JObject.Parse(api.Send("GET", combo + "&DontShowClosed=true", null, null, cookies: cookies).Body);
			Assert.Equal(new[] { "Combo plan: open" }, open["Results"].Select(p => (string)p["Title"]).ToArray());
			// Project id 0 fails validation with 400 before any plans are looked up.
			var refused = api.Send("GET", "/api/ui/projects/0/projectplans/comboelementsforlinking", null, null, cookies: cookies);
			Assert.Equal(400, refused.Status);
			Assert.Equal("'Project Id' must be greater than '0'.", (string)JObject.Parse(refused.Body)["errors"][0]["message"]);
		}
	}
}
