/*
 * Runs one job from Settings.xml, picked by name on the command line. Main parses the arguments
 * into RunJobOptions and passes them to RunJob only when parsing succeeds. RunJob calls
 * LoadSettings, which also fills the static email settings and the global SoltaVo logger. It then
 * finds the job, forces a one-day timeout and executes it. The static _logger is created in Main
 * before either method runs.
 */
using ConsoleRunner.Options;

using CommandLine;

using qacServiceManager.Logger;

using System;
using System.IO;
using System.Linq;
using System.Text;

using SoltaVo.Manager;

namespace ConsoleRunner
{
    static class ConsoleRunner
    {
        private static NewLogger _logger;

        static void Main(string[] args)
        {
            _logger = new NewLogger("ConsoleRunner");
            var parser = new Parser(s =>
            {
                // Unrecognised arguments are skipped instead of failing the parse.
                s.IgnoreUnknownArguments = true;
                s.AutoHelp = true;
                s.HelpWriter = Parser.Default.Settings.HelpWriter;
            });
            // RunJob runs only on a successful parse; on errors or a help request the help writer
            // prints text and nothing runs.
            parser.ParseArguments<RunJobOptions>(args)
                .WithParsed<RunJobOptions>(RunJob);
        }

        private static void RunJob(RunJobOptions runJobOptions)
        {
            _logger.LogDebug($"{nameof(RunJob)} started");
            var settings = LoadSettings();
            // Takes the first job whose Name or ClassName matches the argument ignoring case; a
            // null settings object or Jobs list gives null.
            var job = settings
                ?.Jobs
                ?.FirstOrDefault(
                    x => string.Equals(x.Name, runJobOptions.JobName, StringComparison.InvariantCultureIgnoreCase) ||
                         string.Equals(x.ClassName, runJobOptions.JobName, StringComparison.InvariantCultureIgnoreCase));
            if (job is null)
            {
                _logger.LogError($"Invalid job: {runJobOptions.JobName}");
                // The list of valid names is logged only when at least one job is configured.
                if (settings?.Jobs?.Any() == true)
                {
                    var sb = new StringBuilder($"List of valid jobs:{Environment.NewLine}");
                    foreach (var j in settings.Jobs)
                    {
                        sb.AppendLine($" - Name: \"{j.Name}\" (ClassName: \"{j.ClassName}\")");
                    }

                    _logger.LogInfo(sb.ToString());
                }

                return;
            }

            // The configured job timeout is ignored here in favor of 1 day
            // That way we're allowing jobs to run as long as the job requires to run
            var timeout = TimeSpan.FromDays(1);
            _logger.LogDebug($"Job Timeout set to {timeout}");
            // Stored in seconds, so one day becomes 86400.
            job.Timeout = (int) timeout.TotalSeconds;

            _logger.LogDebug("Creating job executor...");
            var jobExecutor = new SoltaVo.Implementaion.JobExecutor(ref job, _logger);

            _logger.LogDebug("Executing job...");
            jobExecutor.ExecuteJob();
        }

        private static SoltaVo.Data.Settings LoadSettings()
        {
            var settingsFilePath = Path.GetFullPath($@"{AppDomain.CurrentDomain.BaseDirectory}\Settings.xml");

            // A missing file is only logged; ReadConfig is still called, and any exception it
            // throws is logged and rethrown below.
            if (!File.Exists(settingsFilePath))
            {
                _logger.LogError($"Unable to find settings file. Path: {settingsFilePath}");
            }

            try
            {
                _logger.LogDebug($"Loading settings from: {settingsFilePath}");
                var settings = SoltaVo.Data.Settings.ReadConfig(settingsFilePath, null);
                if (settings is null || settings.Jobs?.Any() != true)
                {
                    _logger.LogError("Something went wrong, no jobs were found in settings.xml file");
                }

                // Email and logger setup runs whenever settings were read, even with no jobs; a
                // null result is returned and RunJob treats it as no job found.
                if (!(settings is null))
                {
                    EmailManager.SMTPServer = settings.CommonSettings.SMTPServer;
                    EmailManager.UserName = settings.CommonSettings.UserName;
                    EmailManager.Password = settings.CommonSettings.Password;
                    EmailManager.EmailSendFrom = settings.CommonSettings.EmailSendFrom;
                    EmailManager.EmailDevSendTo = settings.CommonSettings.EmailDevSendTo;
                    SoltaVo.SoltaVo.Logger = new SoltaVo.Implementaion.DebugLogger(
                        settings.CommonSettings.ErrorEmailsTo);
                }

                return settings;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex);
                throw;
            }
        }
    }
}
