using System;
using System.Diagnostics;
using System.Windows.Forms;
using ConnectionStringControl;
using Xunit;

namespace Batch.Tests
{
	/// <summary>The connection string control (ConnectionStringControl), a library, opened as the README's example opens it: hosted on a
	/// form shown on an X server (Xvfb, started here; the test run has no display).</summary>
	public class ConnectionStringControlTests
	{
		[Fact]
		public void Control_gives_a_sql_login_only_when_both_login_and_password_are_set()
		{
			using (var xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -nolisten tcp") { UseShellExecute = false, RedirectStandardOutput = true }))
			{
				Environment.SetEnvironmentVariable("DISPLAY", ":" + xvfb.StandardOutput.ReadLine());
				try
				{
					string sqlLogin = null, windowsLogin = null;
					bool loginEnabled = true;
					var form = new Form();
					var withLogin = new ConnectionInfoContorl();
					var withoutPassword = new ConnectionInfoContorl { Top = 200 };
					form.Controls.Add(withLogin);
					form.Controls.Add(withoutPassword);
					form.Shown += (s, e) =>
					{
						withLogin.SetValues("127.0.0.1", "backend", "backend", "secret");
						sqlLogin = withLogin.GetConnectionString();
						// No password: Windows sign-in stays on and the login boxes stay off.
						withoutPassword.SetValues("127.0.0.1", "backend", "backend", "");
						windowsLogin = withoutPassword.GetConnectionString();
						loginEnabled = withoutPassword.Controls.Find("tbLogin", true)[0].Enabled;
						form.Close();
					};
					Application.Run(form);

					Assert.Equal("Data Source=127.0.0.1;Initial Catalog=backend;User ID=backend;Password=secret;Connect Timeout=3600", sqlLogin);
					Assert.Equal("Data Source=127.0.0.1;Initial Catalog=backend;Integrated Security=True;Connect Timeout=3600", windowsLogin);
					Assert.False(loginEnabled);
				}
				finally
				{
					xvfb.Kill();
				}
			}
		}
	}
}
