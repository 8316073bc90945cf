using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Backend.Tests;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using Xunit;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace Batch.Tests
{
	/// <summary>What the batch jobs run with: the console runner started by its README command (ConsoleRunner/src/bin/Debug,
	/// Settings.xml beside it, application code agSP), the SMTP stand-in on the loopback port of the runner's
	/// config writing each message to a folder, and the jobs' own container (Bootstrapper.JobBootstrapper) on the database of
	/// .ci/run, through whose managers the tests make their data as the programs do.</summary>
	public sealed class BatchFixture : IDisposable
	{
		public const string AppCode = "agSP";
		public readonly Container Container = new Container();
		public readonly string MailDir = Path.Combine(Path.GetTempPath(), "batch-mail-" + Guid.NewGuid().ToString("N"));
		private readonly Process _smtp;

		public BatchFixture()
		{
			Bootstrapper.JobBootstrapper.Init(Container, AppCode, "Data Source=127.0.0.1;Initial Catalog=backend;User ID=backend;Password=backend");
			Container.Verify();
			Directory.CreateDirectory(MailDir);
			_smtp = Mono(Path.Combine(RunningProgram.Root, "stubs/SmtpServer/bin/Debug/SmtpServer.exe"), "--port 2525 --dir \"" + MailDir + "\"", RunningProgram.Root);
			_smtp.BeginOutputReadLine();
			_smtp.BeginErrorReadLine();
			for (var tries = 0; !Listening(2525); tries++)
			{
				if (tries > 60 || _smtp.HasExited) throw new InvalidOperationException("The SMTP stand-in did not start.");
				Thread.Sleep(250);
			}
		}

		/// <summary>runjob -n NAME, as the README starts it; returns what it logged.</summary>
		public string RunJob(string name)
		{
			var bin = Path.Combine(RunningProgram.Root, "ConsoleRunner/src/bin/Debug");
			using (var process = Mono(Path.Combine(bin, "ConsoleRunner.exe"), "runjob -n " + name, bin))
			{
				var output = new StringBuilder();
				process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
				process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
				process.BeginOutputReadLine();
				process.BeginErrorReadLine();
				if (!process.WaitForExit(600000)) process.Kill();
				process.WaitForExit();
				lock (output) return output.ToString();
			}
		}

		/// <summary>The messages the SMTP stand-in received for an address, as sent.</summary>
		public string[] MailsTo(string address)
		{
			return Directory.GetFiles(MailDir, "*.eml").OrderBy(x => x).Select(File.ReadAllText)
				.Where(x => x.Split('\n').First(l => l.StartsWith("X-Envelope-To:")).Contains(address)).ToArray();
		}

		public T Get<T>() where T : class { return Container.GetInstance<T>(); }

		/// <summary>Makes a row older: its DateCreated set back, as time would (inside a scope).</summary>
		public void SetDateCreated(string table, string idColumn, int id, DateTime value)
		{
			using (var db = Get<IConnectionProvider>().GetWriteConnection())
			using (var command = db.CreateCommand())
			{
				command.CommandText = "UPDATE dbo." + table + " SET DateCreated = @DateCreated WHERE " + idColumn + " = @Id";
				foreach (var parameter in new[] { Tuple.Create("DateCreated", (object)value), Tuple.Create("Id", (object)id) })
				{
					var p = command.CreateParameter();
					p.ParameterName = parameter.Item1;
					p.Value = parameter.Item2;
					command.Parameters.Add(p);
				}
				command.ExecuteNonQuery();
			}
		}

		/// <summary>A department on a trial subscription with its first person and a project, made as the trial signup
		/// (AlmeVia.TrialSignup.Manager.Actions) makes them; the request context is that person's, as after a login.</summary>
		public Account NewAccount(string tag)
		{
			var context = Get<ILorbevelRequestContext>();
			var dept = Get<IDeptManager>().Add(new Dept { DeptName = "Batch " + tag, CompanyId = 1, UpdateUserId = 0 });
			var person = Get<IPersonManager>().Add(new Person
			{
				FirstName = "Bea", LastName = "Batch" + tag, Email = "bea." + tag + "@batch.test", Password = "Pass-" + tag,
				TimeZoneCode = "GMT London, Dublin, Lisbon", IsActive = true, DeptId = dept.Id, PrimaryDeptId = dept.Id, UpdateUserId = 0
			});
			Get<IDeptManager>().AddDeptApp(dept, new DeptApp
			{
				AppCode = AppCode, PayerUserId = person.Id, CCNbr = "Trial", CCExpireDate = DateTime.Today.AddDays(30),
				DateSubBegin = DateTime.Now, LicenseNbrUsers = 5, UpdateUserId = person.Id
			});
			context.DeptId = dept.Id;
			// The project is added by the system user (0): a person's session sees only its AllowedProjects.
			var entityCode = context.EntityCode;
			context.UserId = 0;
			context.EntityCode = ZALNETIA.Common.Constants.EntityCode.Project;
			var project = Get<IProjectManager>().Add(new Project { ProjName = "Batch project " + tag, DeptId = dept.Id, IsActive = true, UpdateUserId = person.Id });
			context.EntityCode = entityCode;
			context.UserId = person.Id;
			context.ProjId = project.Id;
			return new Account { Dept = dept, Person = person, Project = project };
		}

		public void Dispose()
		{
			try { if (!_smtp.HasExited) _smtp.Kill(); _smtp.WaitForExit(5000); } catch (InvalidOperationException) { }
			_smtp.Dispose();
			Container.Dispose();
		}

		private static Process Mono(string exe, string arguments, string directory)
		{
			var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments)
			{
				WorkingDirectory = directory, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
			};
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			return Process.Start(start);
		}

		private static bool Listening(int port)
		{
			try { using (new TcpClient("127.0.0.1", port)) return true; }
			catch (SocketException) { return false; }
		}
	}

	public class Account
	{
		public Dept Dept;
		public Person Person;
		public Project Project;
	}

	[CollectionDefinition("batch")]
	public class BatchCollection : ICollectionFixture<BatchFixture>
	{
	}
}
