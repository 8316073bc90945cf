using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Backend.Tests
{
	/// <summary>One of the back end's programs, started by its README command under Mono as a child process, until
	/// Dispose. Its settings are the ones the start reads (App.config, Configuration.ini, the registry that .ci/run
	/// writes); the tests call it over loopback HTTP.</summary>
	public sealed class RunningProgram : IDisposable
	{
		public static readonly string Root = FindRoot();
		private readonly Process _process;
		private readonly StringBuilder _output = new StringBuilder();

		/// <param name="exe">the program, relative to the repository root</param>
		/// <param name="baseUrl">where it answers, e.g. http://127.0.0.1:8088/</param>
		/// <param name="probe">a path that answers once it is up</param>
		public RunningProgram(string exe, string arguments, string baseUrl, string probe)
		{
			BaseUrl = baseUrl;
			var start = new ProcessStartInfo("mono", "\"" + Path.Combine(Root, exe) + "\" " + arguments)
			{
				WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
			};
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			_process = Process.Start(start);
			_process.OutputDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
			_process.ErrorDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
			_process.BeginOutputReadLine();
			_process.BeginErrorReadLine();
			for (var tries = 0; Send("GET", probe, null, null).Status == 0; tries++)
			{
				if (tries > 120 || _process.HasExited)
				{
					// A program that does not answer is ended here: no Dispose follows a failed constructor.
					Dispose();
					throw new InvalidOperationException("The program did not answer:\n" + Output);
				}
				Thread.Sleep(500);
			}
		}

		public string BaseUrl { get; }

		public string Output { get { lock (_output) return _output.ToString(); } }

		/// <summary>Sends a request; Status 0 means no answer at all.</summary>
		public Reply Send(string method, string path, string body, string basicAuth, string contentType = "application/json",
			CookieContainer cookies = null, string soapAction = null)
		{
			var request = (HttpWebRequest)WebRequest.Create(BaseUrl.TrimEnd('/') + path);
			request.Method = method;
			request.Timeout = 120000;
			request.CookieContainer = cookies;
			request.Accept = "application/json";
			if (basicAuth != null) request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(basicAuth));
			if (soapAction != null) request.Headers["SOAPAction"] = soapAction;
			try
			{
				if (body != null)
				{
					request.ContentType = contentType;
					var bytes = Encoding.UTF8.GetBytes(body);
					using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
				}
				using (var response = (HttpWebResponse)request.GetResponse()) return Reply.From(response);
			}
			catch (WebException e) when (e.Response is HttpWebResponse failed)
			{
				using (failed) return Reply.From(failed);
			}
			catch (WebException)
			{
				return new Reply();
			}
		}

		public void Dispose()
		{
			try { if (!_process.HasExited) _process.Kill(); _process.WaitForExit(10000); } catch (InvalidOperationException) { }
			_process.Dispose();
		}

		private static string FindRoot()
		{
			var dir = AppDomain.CurrentDomain.BaseDirectory;
			while (dir != null && !File.Exists(Path.Combine(dir, "Backend.sln"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}

		public class Reply
		{
			public int Status;
			public string Body;

			internal static Reply From(HttpWebResponse response)
			{
				using (var reader = new StreamReader(response.GetResponseStream())) return new Reply { Status = (int)response.StatusCode, Body = reader.ReadToEnd() };
			}

			public override string ToString() { return Status + " " + Body; }
		}
	}
}
