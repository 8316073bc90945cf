using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Backend.Tests;
using Xunit;

namespace Lorbevel.Tests
{
	/// <summary>AD auth as the ASP UI calls it through JalvaToKit, from a caller built and run as the README's example is,
	/// against a directory of its own: Debian's slapd on a free loopback port with the few AD attributes the library searches
	/// by (Directory/ad.schema) and one person.</summary>
	public class ActiveDirectoryAuthTests
	{
		private const string Caller = @"using System;
class Caller
{
	static void Main(string[] args)
	{
		using (var kit = new Lorbevel.Core.JalvaToKit())
		{
			var ad = kit.ActiveDirectoryAuthFactory.Create();
			foreach (var person in new[] { ""ann@example.test Ann-pass-1"", ""ann@example.test Ann-pass-2"", ""bob@example.test Ann-pass-1"" })
			{
				string log, trace, message;
				var code = ad.CheckAuthenticationData(args[0], ""dc=example,dc=test"", ""cn=admin,dc=example,dc=test"", ""admin-secret"", """",
					person.Split(' ')[0], person.Split(' ')[1], """", out log);
				ad.GetLastError(out trace, out message);
				Console.WriteLine(code + ""|"" + (log + message).Replace(""\n"", "" ""));
			}
		}
	}
}";

		[Fact]
		public void TheRightPasswordPassesAndAWrongOneIsRefused()
		{
			var folder = Path.Combine(Path.GetTempPath(), "lorbevel-ldap-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "data"));
			var source = Path.Combine(RunningProgram.Root, "tests/Lorbevel.Tests/Directory");
			var bin = Path.Combine(RunningProgram.Root, "Lorbevel/src/bin/Debug");
			File.Copy(Path.Combine(source, "ad.schema"), Path.Combine(folder, "ad.schema"));
			File.WriteAllText(Path.Combine(folder, "slapd.conf"), File.ReadAllText(Path.Combine(source, "slapd.conf")).Replace("DIR", folder));
			File.WriteAllText(Path.Combine(folder, "Caller.cs"), Caller);
			var config = Path.Combine(folder, "slapd.conf");
			Assert.Equal(0, Run("/usr/sbin/slapadd", "-f " + config + " -l " + Path.Combine(source, "people.ldif"), null, out _).ExitCode);
			Assert.Equal(0, Run("mcs", "-r:" + bin + "/Lorbevel.dll -r:" + bin + "/Lorbevel.ActiveDirectoryAuth.dll -out:" + folder + "/Caller.exe " +
				folder + "/Caller.cs", null, out _).ExitCode);
			var port = FreePort();
			var slapd = Process.Start(new ProcessStartInfo("/usr/sbin/slapd", "-d 0 -f " + config + " -h ldap://127.0.0.1:" + port + "/") { UseShellExecute = false });
			try
			{
				WaitForPort(port);
				// Mono's own LDAP client (Novell.Directory.Ldap, under its System.DirectoryServices) now and then races with its
				// reader thread when a connection closes: a call then fails on a NullReferenceException, or the process ends. The
				// caller runs again then, at most three times.
				string[] answers = null;
				for (var run = 0; run < 3 && answers == null; run++)
				{
					var caller = Run("mono", folder + "/Caller.exe LDAP://127.0.0.1:" + port, bin, out var output);
					if (caller.ExitCode == 0 && !output.Contains("NullReferenceException")) answers = output.Split('\n');
				}
				Assert.NotNull(answers);

				Assert.StartsWith("0|", answers[0]);
				Assert.Contains("Validate credentials: success", answers[0]);
				Assert.StartsWith("-1|", answers[1]);
				Assert.Contains("Validate credentials: fail.", answers[1]);
				Assert.Contains("Invalid Credentials", answers[1]);
				// The harmless mistake: an e-mail that no one in the directory has.
				Assert.StartsWith("1|", answers[2]);
				Assert.Contains("Search user by email: fail.", answers[2]);
			}
			finally
			{
				slapd.Kill();
				slapd.WaitForExit();
				Directory.Delete(folder, true);
			}
		}

		/// <summary>Runs a program to its end (at most two minutes); with a library folder, as the README runs its example.</summary>
		private static Process Run(string file, string arguments, string libraries, out string output)
		{
			var start = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = libraries != null };
			if (libraries != null)
			{
				start.WorkingDirectory = libraries;
				start.EnvironmentVariables["MONO_PATH"] = libraries;
				start.EnvironmentVariables["MONO_IOMAP"] = "all";
			}
			var process = Process.Start(start);
			var read = libraries != null ? process.StandardOutput.ReadToEndAsync() : null;
			if (!process.WaitForExit(120000)) process.Kill();
			process.WaitForExit();
			output = read?.Result;
			return process;
		}

		private static void WaitForPort(int port)
		{
			for (var tries = 0; ; tries++)
			{
				try
				{
					using (new TcpClient("127.0.0.1", port)) return;
				}
				catch (SocketException) when (tries < 50)
				{
					Thread.Sleep(200);
				}
			}
		}

		private static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}
	}
}
