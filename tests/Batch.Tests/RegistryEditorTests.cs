using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Backend.Tests;
using Microsoft.Win32;
using Xunit;

namespace Batch.Tests
{
	/// <summary>The dorveTor registry editor (dorveTor), its README start under Xvfb, as a process of its own; the test reads
	/// the window tree of the X server (xwininfo), where Mono names the windows of labels, buttons and the session timeout
	/// box by their first text, and the screen that Xvfb keeps in a file. Writing a setting takes a click on Apply, which
	/// only a UI robot could give: not tested here.</summary>
	public class RegistryEditorTests
	{
		[Fact]
		public void The_editor_shows_the_settings_of_the_hive_and_app_code_of_its_settings_file()
		{
			var hive = @"SOFTWARE\dorveTorTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
			var folder = Path.Combine(Path.GetTempPath(), "dorvetor-" + Guid.NewGuid().ToString("N"));
			var bin = Path.Combine(RunningProgram.Root, "dorveTor/src/bin/Debug");
			Directory.CreateDirectory(folder);
			foreach (var file in Directory.GetFiles(bin)) File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			try
			{
				// The harmless mistake: no settings file beside the program; it says so in a message box.
				Assert.Contains("\"OK\"", Run(folder, "\"OK\"", out _));

				File.WriteAllText(Path.Combine(folder, "Settings.xml"), "<Settings><AppCode>agDorveTor</AppCode><HelpFilePath>help.chm</HelpFilePath>" +
					"<JalvaToRegistryHive>" + hive + "</JalvaToRegistryHive><ODBCDriverRegistryHive>" + hive + @"\ODBC</ODBCDriverRegistryHive></Settings>");
				var screens = new[] { "45", "7" }.Select(timeout =>
				{
					using (var sessions = Registry.LocalMachine.CreateSubKey(hive + @"\LORBEVEL_Sessions"))
					{
						sessions.SetValue("Timeout", timeout);
						sessions.Flush();
					}
					var tree = Run(folder, "\"Test DB Connections\"", out var screen);
					Assert.Contains("\"JalvaTo belrelor\"", tree);
					Assert.DoesNotContain("\"OK\"", tree);
					return new { Label = Area(screen, tree, "Session DB Timeout:"), Box = Area(screen, tree, "0") };
				}).ToList();
				// The session timeout box shows the value of the registry, the label beside it stays as it is.
				Assert.Equal(screens[0].Label, screens[1].Label);
				Assert.NotEqual(screens[0].Box, screens[1].Box);
				// The keys of its app code and of the ODBC driver, under the hive its settings file names, are opened (made).
				using (var key = Registry.LocalMachine.OpenSubKey(hive))
				{
					Assert.Contains("agDorveTor", key.GetSubKeyNames(), StringComparer.OrdinalIgnoreCase);
					Assert.Contains("ODBC", key.GetSubKeyNames(), StringComparer.OrdinalIgnoreCase);
				}
			}
			finally
			{
				Registry.LocalMachine.DeleteSubKeyTree(hive, false);
				Directory.Delete(folder, true);
			}
		}

		/// <summary>Runs the editor from the folder under xvfb-run until a window of the given name shows (at most 40 s);
		/// gives the X server's window tree then, and its screen as Xvfb keeps it (an XWD image).</summary>
		private static string Run(string folder, string awaited, out byte[] screen)
		{
			var script = "timeout 60 mono dorveTor.exe & for i in $(seq 40); do sleep 1; xwininfo -root -tree | grep -qF '" + awaited +
				"' && break; done; sleep 2; xwininfo -root -tree; cp Xvfb_screen0 screen.xwd; kill $!";
			var start = new ProcessStartInfo("xvfb-run", "-a -s \"-screen 0 1024x768x24 -fbdir " + folder + "\" sh -c \"" + script.Replace("\"", "\\\"") + "\"")
			{
				WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true
			};
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (var process = Process.Start(start))
			{
				var output = process.StandardOutput.ReadToEndAsync();
				if (!process.WaitForExit(90000)) process.Kill();
				screen = File.ReadAllBytes(Path.Combine(folder, "screen.xwd"));
				return output.Result;
			}
		}

		/// <summary>The pixels of the screen under the window of that name in the tree.</summary>
		private static byte[] Area(byte[] xwd, string tree, string window)
		{
			var where = Regex.Match(tree, "\"" + Regex.Escape(window) + "\": \\(\\)\\s+(\\d+)x(\\d+)\\S*\\s+\\+(\\d+)\\+(\\d+)");
			Assert.True(where.Success, tree);
			var size = where.Groups.Cast<Group>().Skip(1).Select(g => int.Parse(g.Value)).ToArray();
			Func<int, int> field = offset => (xwd[offset] << 24) | (xwd[offset + 1] << 16) | (xwd[offset + 2] << 8) | xwd[offset + 3];
			int bytesPerPixel = field(44) / 8, bytesPerLine = field(48), pixels = field(0) + field(76) * 12;
			var area = new byte[size[0] * size[1] * bytesPerPixel];
			for (var row = 0; row < size[1]; row++)
			{
				Array.Copy(xwd, pixels + (size[3] + row) * bytesPerLine + size[2] * bytesPerPixel, area, row * size[0] * bytesPerPixel, size[0] * bytesPerPixel);
			}
			return area;
		}
	}
}
