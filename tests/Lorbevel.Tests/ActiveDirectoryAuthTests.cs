using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Backend.Tests;
using Lorbevel.Core;
using Xunit;

namespace Lorbevel.Tests
{
	/// <summary>L1 AD auth as the ASP UI calls it through JalvaToKit, against a directory of its own: Debian's slapd on a
	/// free loopback port with the few AD attributes the library searches by (Directory/ad.schema) and one person.</summary>
	public class ActiveDirectoryAuthTests : IClassFixture<JalvaToKit>
	{
		private const string UserBase = "dc=example,dc=test", Lookup = "cn=admin,dc=example,dc=test", LookupPassword = "admin-secret";
		private readonly JalvaToKit _kit;

		public ActiveDirectoryAuthTests(JalvaToKit kit) { _kit = kit; }

		[Fact]
		public void TheRightPasswordPassesAndAWrongOneIsRefused()
		{
			var folder = Path.Combine(Path.GetTempPath(), "lorbevel-ldap-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "data"));
			var source = Path.Combine(RunningProgram.Root, "tests/Lorbevel.Tests/Directory");
			File.Copy(Path.Combine(source, "ad.schema"), Path.Combine(folder, "ad.schema"));
			File.WriteAllText(Path.Combine(folder, "slapd.conf"), File.ReadAllText(Path.Combine(source, "slapd.conf")).Replace("DIR", folder));
			var config = Path.Combine(folder, "slapd.conf");
			Assert.Equal(0, Run("/usr/sbin/slapadd", "-f " + config + " -l " + Path.Combine(source, "people.ldif")).ExitCode);
			var port = FreePort();
			var slapd = Process.Start(new ProcessStartInfo("/usr/sbin/slapd", "-d 0 -f " + config + " -h ldap://127.0.0.1:" + port + "/") { UseShellExecute = false });
			try
			{
				WaitForPort(port);
				var url = "LDAP://127.0.0.1:" + port;
				var ad = _kit.ActiveDirectoryAuthFactory.Create();

				Assert.Equal(0, ad.CheckAuthenticationData(url, UserBase, Lookup, LookupPassword, "", "ann@example.test", "Ann-pass-1", "", out var log));
				Assert.Contains("Validate credentials: success", log);

				Assert.NotEqual(0, ad.CheckAuthenticationData(url, UserBase, Lookup, LookupPassword, "", "ann@example.test", "Ann-pass-2", "", out log));
				Assert.Contains("Validate credentials: fail.", log);
				ad.GetLastError(out _, out var message);
				Assert.Contains("Invalid Credentials", message);

				// The harmless mistake: an e-mail that no one in the directory has.
				Assert.Equal(1, ad.CheckAuthenticationData(url, UserBase, Lookup, LookupPassword, "", "bob@example.test", "Ann-pass-1", "", out log));
				Assert.Contains("Search user by email: fail.", log);
			}
			finally
			{
				slapd.Kill();
				slapd.WaitForExit();
				Directory.Delete(folder, true);
			}
		}

		private static Process Run(string file, string arguments)
		{
			var process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false });
			process.WaitForExit();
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
