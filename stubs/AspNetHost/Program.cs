// Stands in for IIS (not available here): starts an ASP.NET application from its folder
// (Global.asax, Web.config, bin/) and serves it on a loopback port.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Threading;
using System.Web.Hosting;

namespace AspNetHost
{
	/// <summary>
	/// Usage: mono AspNetHost.exe --app &lt;application folder&gt; [--port 8080] [--vpath /]
	/// The application's app domain is made by ApplicationHost.CreateApplicationHost, so this
	/// assembly is copied into the application's bin/ first. When ASP.NET unloads that domain
	/// (a change in bin/ or Web.config) a new one is made and the port is served again.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string appFolder = null;
			var port = 8080;
			var virtualPath = "/";
			for (var i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--app": appFolder = args[i + 1]; break;
					case "--port": port = int.Parse(args[i + 1]); break;
					case "--vpath": virtualPath = args[i + 1]; break;
					default:
						Console.Error.WriteLine("Unknown option " + args[i]);
						return 2;
				}
			}
			if (appFolder == null || !Directory.Exists(appFolder))
			{
				Console.Error.WriteLine("Usage: AspNetHost --app <application folder> [--port 8080] [--vpath /]");
				return 2;
			}

			appFolder = Path.GetFullPath(appFolder);
			if (!virtualPath.EndsWith("/"))
				virtualPath += "/";
			var prefix = string.Format("http://127.0.0.1:{0}{1}", port, virtualPath);

			CopySelfToBin(appFolder);

			var stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };

			ListenerHost host = null;
			while (!stop.WaitOne(host == null ? 0 : 1000))
			{
				if (host != null && IsAlive(host))
					continue;
				if (host != null)
					Console.WriteLine("Application domain unloaded; starting it again.");
				host = (ListenerHost)ApplicationHost.CreateApplicationHost(typeof(ListenerHost), virtualPath.TrimEnd('/').Length == 0 ? "/" : virtualPath.TrimEnd('/'), appFolder);
				host.Start(prefix);
				Console.WriteLine("Serving {0} at {1}", appFolder, prefix);
			}

			if (IsAlive(host))
				host.Stop();
			return 0;
		}

		private static bool IsAlive(ListenerHost host)
		{
			try
			{
				return host.IsListening;
			}
			catch (AppDomainUnloadedException)
			{
				return false;
			}
			catch (RemotingException)
			{
				return false;
			}
		}

		/// <summary>The new app domain loads ListenerHost from the application's bin/.</summary>
		private static void CopySelfToBin(string appFolder)
		{
			var bin = Path.Combine(appFolder, "bin");
			Directory.CreateDirectory(bin);
			var self = Assembly.GetExecutingAssembly().Location;
			var target = Path.Combine(bin, Path.GetFileName(self));
			if (!File.Exists(target) || File.GetLastWriteTimeUtc(target) != File.GetLastWriteTimeUtc(self) || new FileInfo(target).Length != new FileInfo(self).Length)
			{
				File.Copy(self, target, true);
				File.SetLastWriteTimeUtc(target, File.GetLastWriteTimeUtc(self));
			}
		}
	}
}
