using System;
using System.Diagnostics;
using System.IO;
using Backend.Tests;
using SimpleInjector.Lifestyles;
using Xunit;
using ZALNETIA.Core.Business;

namespace Batch.Tests
{
	/// <summary>EncryptPersonsInfo, its form as its start opens it, under Xvfb: the connection from the registry
	/// (its own key, in a registry of this test: the tool writes MasterPassword there), a new key typed, Start pressed.
	/// It runs on a copy of the person tables of the database (never on the shared one).</summary>
	[Collection("batch")]
	public class EncryptPersonsInfoTests
	{
		private readonly BatchFixture _batch;

		public EncryptPersonsInfoTests(BatchFixture batch) { _batch = batch; }

		// Presses Start on the form and prints the progress line and the message box that ends the run.
		private const string Presser = @"using System; using System.Linq; using System.Windows.Forms;
class Presser { [STAThread] static void Main(string[] args) {
	var form = new EncryptPersonsInfo.Form1();
	var timer = new Timer { Interval = 200 };
	timer.Tick += (s, e) => { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray()) {
		var text = box.GetType().GetField(""msgbox_text"", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
		Console.WriteLine(form.Controls.Find(""lblPasswords"", true)[0].Text + ""\n"" + box.Text + "": "" + text); Environment.Exit(0); } };
	form.Shown += (s, e) => { form.Controls.Find(""tbNewPassword"", true)[0].Text = args[0]; ((Button)form.Controls.Find(""btnStart"", true)[0]).PerformClick(); timer.Start(); };
	Application.Run(form);
} }";

		[Fact]
		public void Encrypt_passwords_rewrites_every_person_of_the_database_and_keeps_the_new_key()
		{
			var tag = Guid.NewGuid().ToString("N").Substring(0, 10);
			// A database with people in it, also when this test runs first.
			Account account;
			using (ThreadScopedLifestyle.BeginScope(_batch.Container))
				account = _batch.NewAccount(tag);
			var db = "backend_t1_" + tag;
			var dir = Path.Combine(Path.GetTempPath(), "encrypt-persons-" + tag);
			var bin = Path.Combine(RunningProgram.Root, "EncryptPersonsInfo/src/bin/Debug");
			Directory.CreateDirectory(dir);
			foreach (var file in Directory.GetFiles(bin)) File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
			File.WriteAllText(Path.Combine(dir, "Presser.cs"), Presser);
			File.Copy(Path.Combine(bin, "EncryptPersonsInfo.exe.config"), Path.Combine(dir, "Presser.exe.config"));
			Shell("mcs -r:System.Windows.Forms.dll -r:EncryptPersonsInfo.exe Presser.cs", dir);
			Shell("su postgres -c 'createdb -O backend " + db + "' && " + Psql(db) + " -c 'CREATE SCHEMA dbo' && PGPASSWORD=backend pg_dump -h 127.0.0.1 -U backend -d backend "
				+ "-t dbo.persons -t dbo.itginstances -t dbo.preferences --no-owner | " + Psql(db), dir);
			try
			{
				var persons = int.Parse(Shell(Psql(db) + " -Atc 'SELECT count(*) FROM dbo.persons'", dir).Trim());
				Assert.True(persons > 0);
				var password = StoredPassword(dir, db, account.Person.Email);
				Assert.False(string.IsNullOrEmpty(password));

				var result = Press(dir, db, "backend", "Key-" + tag);
				Assert.Contains("Encrypt Passwords (" + persons + " of " + persons + ")\nOK: Passwords Encryption - OK", result);
				Assert.Equal("Key-" + tag, MasterPassword(dir));
				var stored = StoredPassword(dir, db, account.Person.Email);
				Assert.NotEqual(password, stored);
				Assert.Equal(password, new LorbevelCryptoObject().Decrypt("AES", stored, "Key-" + tag));

				// The next run takes the kept key as the old one (the form prefills it) and rewrites every password with a new key.
				result = Press(dir, db, "backend", "Key2-" + tag);
				Assert.Contains("Encrypt Passwords (" + persons + " of " + persons + ")\nOK: Passwords Encryption - OK", result);
				Assert.Equal("Key2-" + tag, MasterPassword(dir));
				var restored = StoredPassword(dir, db, account.Person.Email);
				Assert.NotEqual(stored, restored);
				Assert.Equal(password, new LorbevelCryptoObject().Decrypt("AES", restored, "Key2-" + tag));

				// A wrong database password: the run stops before any row, with the provider's error, and changes no key.
				result = Press(dir, db, "not-the-password", "Key3-" + tag);
				Assert.Contains("ERROR: Passwords Encryption Error:\r\nThe underlying provider failed on Open.", result);
				Assert.Equal("Key2-" + tag, MasterPassword(dir));
			}
			finally
			{
				Shell("su postgres -c 'dropdb --if-exists " + db + "'", dir);
				Directory.Delete(dir, true);
			}
		}

		private static string Press(string dir, string db, string password, string newKey)
		{
			var key = Path.Combine(dir, "registry/LocalMachine/software/sydenor/server information");
			// The key that an earlier run kept stays beside the connection.
			var masterPassword = Directory.Exists(key) ? MasterPassword(dir) : null;
			Directory.CreateDirectory(key);
			File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"WebServer-SQL Server Connection String DataWriter\" type=\"string\">"
				+ "Provider=SQLOLEDB;Network Address=127.0.0.1;Initial Catalog=" + db + ";User ID=backend;PWD=" + password + "</value>"
				+ (masterPassword == null ? "" : "<value name=\"MasterPassword\" type=\"string\">" + masterPassword + "</value>") + "</values>");
			return Shell("MONO_REGISTRY_PATH=\"" + dir + "/registry\" MONO_IOMAP=all timeout 120 xvfb-run -a mono Presser.exe " + newKey, dir);
		}

		private static string MasterPassword(string dir)
		{
			var values = File.ReadAllText(Path.Combine(dir, "registry/LocalMachine/software/sydenor/server information/values.xml"));
			var at = values.IndexOf("name=\"MasterPassword\"", StringComparison.Ordinal);
			return at < 0 ? null : values.Substring(values.IndexOf('>', at) + 1, values.IndexOf("</value>", at, StringComparison.Ordinal) - values.IndexOf('>', at) - 1);
		}

		private static string StoredPassword(string dir, string db, string email)
		{
			return Shell(Psql(db) + " -Atc \"SELECT password FROM dbo.persons WHERE email = '" + email + "'\"", dir).TrimEnd('\n');
		}

		private static string Psql(string db)
		{
			return "PGPASSWORD=backend psql -h 127.0.0.1 -U backend -qX -v ON_ERROR_STOP=1 -d " + db;
		}

		private static string Shell(string command, string dir)
		{
			using (var process = Process.Start(new ProcessStartInfo("bash", "-c \"" + command.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"")
				{ WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
			{
				var output = process.StandardOutput.ReadToEndAsync();
				var error = process.StandardError.ReadToEndAsync();
				process.WaitForExit();
				return output.Result + error.Result;
			}
		}
	}
}
