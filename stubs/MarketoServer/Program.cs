// Stand-in for the Marketo REST API, which the batch job UsageStatisticsToMarketo (BatchJobs) posts its usage figures to.
// It cannot be had here, so this one listens on loopback and takes only the calls the job makes:
//   GET  /identity/oauth/token?grant_type=client_credentials&client_id=..&client_secret=..  (the one client of --client)
//   POST /rest/v1/leads.json              {action: createOnly|updateOnly|createOrUpdate, input: [{Email, ...}]}
//   GET  /rest/v1/leads.json?filterType=email&filterValues=a,b&fields=..
//   POST /rest/v1/campaigns/{id}/trigger.json  {input: {leads: [{id}]}}
// The leads are kept in memory by e-mail (a createOnly of a known lead or an updateOnly of an unknown one is skipped,
// as Marketo does), and each posted body is written to <folder>/<n>-<path>.json as received.
// Start: mono MarketoServer.exe --port 8241 --client batchjobs:batchjobs --dir /var/lib/backend/marketo
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MarketoServer
{
	public static class Program
	{
		private static readonly Dictionary<string, JObject> Leads = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// Tokens are never removed, so one keeps working after the 3600 seconds it reports, unlike
		/// Marketo, where it expires.
		/// </summary>
		private static readonly HashSet<string> Tokens = new HashSet<string>();
		private static int _count;

		public static int Main(string[] args)
		{
			var port = 8241;
			var client = "batchjobs:batchjobs";
			var folder = Path.Combine(Path.GetTempPath(), "marketo");
			for (var i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--client") client = args[i + 1];
				else if (args[i] == "--dir") folder = args[i + 1];
			}
			Directory.CreateDirectory(folder);
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("Marketo on 127.0.0.1:{0}, posted bodies to {1}", port, folder);
			while (true)
			{
				var context = listener.GetContext();
				int status;
				JObject answer;
				lock (Leads)
				{
					try
					{
						answer = Serve(context.Request, client, folder, out status);
					}
					catch (Exception ex)
					{
						status = 500;
						answer = Failure(609, ex.Message);
					}
				}
				var bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
				context.Response.StatusCode = status;
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		private static JObject Serve(HttpListenerRequest request, string client, string folder, out int status)
		{
			status = 200;
			var path = request.Url.AbsolutePath;
			var query = request.QueryString;
			if (path == "/identity/oauth/token")
			{
				if (query["grant_type"] != "client_credentials" || query["client_id"] + ":" + query["client_secret"] != client)
				{
					status = 401;
					return new JObject { ["error"] = "unauthorized", ["error_description"] = "Bad client credentials" };
				}
				var token = Guid.NewGuid().ToString("N");
				Tokens.Add(token);
				return new JObject { ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = 3600, ["scope"] = query["client_id"] };
			}
			if (!path.StartsWith("/rest/v1/"))
			{
				status = 404;
				return Failure(404, "Not found");
			}
			// Only the access_token query parameter is read; a bearer Authorization header, which
			// Marketo also accepts, gets error 601 here.
			if (!Tokens.Contains(query["access_token"] ?? "")) return Failure(601, "Access token invalid");
			string body = null;
			if (request.HasEntityBody)
			{
				using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
				var name = (++_count).ToString("D4") + "-" + path.Substring("/rest/v1/".Length).Replace('/', '_');
				File.WriteAllText(Path.Combine(folder, name), body);
			}
			var result = new JArray();
			if (path == "/rest/v1/leads.json" && request.HttpMethod == "GET")
			{
				var fields = (query["fields"] ?? "Email").Split(',');
				foreach (var email in (query["filterValues"] ?? "").Split(','))
				{
					JObject lead;
					if (!Leads.TryGetValue(email, out lead)) continue;
					var found = new JObject { ["id"] = lead["id"] };
					foreach (var field in fields) found[field] = lead[field];
					result.Add(found);
				}
			}
			else if (path == "/rest/v1/leads.json" && request.HttpMethod == "POST")
			{
				var posted = JObject.Parse(body);
				var action = (string)posted["action"] ?? "createOrUpdate";
				foreach (JObject input in posted["input"])
				{
					JObject lead;
					// Leads match only by Email; a posted lookupField is ignored, unlike Marketo,
					// which can match on other fields.
					var known = Leads.TryGetValue((string)input["Email"] ?? "", out lead);
					if (known && action == "createOnly" || !known && action == "updateOnly")
					{
						var reason = known ? Reason(1005, "Lead already exists") : Reason(1004, "Lead not found");
						result.Add(new JObject { ["status"] = "skipped", ["reasons"] = new JArray(reason) });
						continue;
					}
					if (!known) Leads[(string)input["Email"]] = lead = new JObject { ["id"] = Leads.Count + 1 };
					foreach (var field in input.Properties()) lead[field.Name] = field.Value;
					result.Add(new JObject { ["id"] = lead["id"], ["status"] = known ? "updated" : "created" });
				}
			}
			else if (path.StartsWith("/rest/v1/campaigns/") && path.EndsWith("/trigger.json") && request.HttpMethod == "POST")
			{
				// The posted leads are not read and no campaign runs; Marketo would trigger the
				// campaign for them, while here only the id from the path is echoed.
				result.Add(new JObject { ["id"] = int.Parse(path.Split('/')[4]) });
			}
			else
			{
				status = 404;
				return Failure(404, "Not found");
			}
			return new JObject { ["requestId"] = _count.ToString(), ["success"] = true, ["result"] = result };
		}

		private static JObject Reason(int code, string message)
		{
			return new JObject { ["code"] = code.ToString(), ["message"] = message };
		}

		private static JObject Failure(int code, string message)
		{
			return new JObject { ["requestId"] = _count.ToString(), ["success"] = false, ["errors"] = new JArray(Reason(code, message)) };
		}
	}
}
