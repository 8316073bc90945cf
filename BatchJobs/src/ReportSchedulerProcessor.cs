/*
 * Runs the scheduled Crystal Reports for one application code. It picks the schedule rows due
 * today, renders each report to a PDF, emails the file, and writes the outcome back into the
 * matching list row. RunReports drives the whole run. GetScheduledReports picks the candidates,
 * and IsQueueLogic reads Preference rows to choose between one standard pass and a department
 * queue. In queue mode GetNextReport claims one row at a time by writing a Running[...] stamp, and
 * the loop stops on a time budget, an empty queue or cancellation. _smtpParameters is set at the
 * start of RunReports and is read later by both email paths, so no email can be sent before
 * RunReports has run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Threading;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Repository;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;

namespace BatchJobs
{
    /// <summary>
    /// The only state kept between calls is _smtpParameters, which each RunReports call overwrites;
    /// everything else is an injected dependency.
    /// </summary>
    public class ReportSchedulerProcessor
    {
        private readonly INLogger _logger;
        private readonly IZipProvider _zipProvider;
        private readonly IDateTokenConverter _dateTokenConverter;
        private readonly ISendEmailProvider _sendEmailProvider;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IListRepository _listRepository;
        private readonly IReportsRepository _reportsRepository;
        private readonly IReportParamsRepository _reportParamsRepository;
        private readonly IViewReportSchedulerRepository _viewReportSchedulerRepository;
        private readonly IPreferenceRepository _preferenceRepository;
        /// <summary>
        /// Name of the registry value that supplies the connection string when a report has no
        /// DbConnectionString or has "LOCAL".
        /// </summary>
        private const string ServerConnectionStr = "WebServer-SQL Server Connection String";

        /// <summary>
        /// SMTP settings for the current run, copied into every success and error email; the
        /// SmtpTimeout copied from it is never assigned here, so it keeps the type's default.
        /// </summary>
        private SendEmailParameters _smtpParameters;

        /// <summary>
        /// Only stores the dependencies; nothing is checked for null here.
        /// </summary>
        public ReportSchedulerProcessor(INLogger logger, IZipProvider zipProvider,
            IListRepository listRepository, IReportsRepository reportsRepository, IReportParamsRepository reportParamsRepository,
            IViewReportSchedulerRepository viewReportSchedulerRepository, IPreferenceRepository preferenceRepository,
            IPagingParamsFactory pagingParamsFactory, ISortingParamsFactory sortingParamsFactory,
            IDateTokenConverter dateTokenConverter, ISendEmailProvider sendEmailProvider)
        {
            _logger = logger;
            _zipProvider = zipProvider;
            _listRepository = listRepository;
            _reportsRepository = reportsRepository;
            _reportParamsRepository = reportParamsRepository;
            _viewReportSchedulerRepository = viewReportSchedulerRepository;
            _preferenceRepository = preferenceRepository;
            _pagingParamsFactory = pagingParamsFactory;
            _sortingParamsFactory = sortingParamsFactory;
            _dateTokenConverter = dateTokenConverter;
            _sendEmailProvider = sendEmailProvider;
        }

        /// <summary>
        /// Processes the due reports either in a single pass (standard mode) or as a queue for the
        /// first report's department that runs until empty, out of time or cancelled. A failure
        /// inside one report is recorded on its row and the loop continues, but exceptions raised
        /// before the loop (registry reads, schedule query) leave the method.
        /// </summary>
        public void RunReports(CancellationToken cancellationToken, string appCode, string connectionString, string smtpServer, string userName, string password, string emailSendFrom, string emailDevSendTo)
        {
            // The password argument is logged as a fixed run of asterisks rather than its value.
            _logger.LogDebug(
                "The RunReports (ReportScheduler) job has started. AppCode: {0}, SMTPServer: {1}, Username: {2}, Password: {3}, EmailSendFrom: {4}, EmailDevSendTo: {5} and ConnectionString: {6}.",
                appCode, smtpServer, userName, "******", emailSendFrom, emailDevSendTo, connectionString.ClearConnectionString());

            // Must be assigned before any report runs, because SendEmailError and the success
            // email copy their server, credentials and sender from this object.
            _smtpParameters = new SendEmailParameters()
            {
                SmtpServer = smtpServer,
                UserName = userName,
                Password = password,
                EmailDevSendTo = emailDevSendTo,
                EmailSendFrom = emailSendFrom
            };

            //Путь к InetPub
            var rootDir = GetRootDir(appCode);
            //Путь к InetPub/Common
            var commonDir = GetCommonDir(appCode);
            
            // GetRootDir and GetCommonDir each add a trailing backslash if it is missing, so
            // rootDir, commonDir and "reports\" can be joined without separators below.
            _logger.LogDebug("The value of the {0} parameter in the registry: {1}.", "RootDir", rootDir);

            //Текущая дата и время
            var nowDateTime = DateTime.Now;
            //Переменная для хранения даты последнего запуска
            var lastRun = nowDateTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            //Выбираем отчеты для запуска
            var reports = GetScheduledReports(appCode);

            //Если отчеты для запуска не найдены, выходим из метода
            if (!reports.Any())
            {
                // Returning here skips IsQueueLogic, so on a day with no due reports the queue's
                // start-time preference is neither read nor written.
                _logger.LogInfo("No reports found. Exiting.");
                return;
            }

            // Only the first row's department is used from here on, both for the queue preferences
            // and for every GetNextReport query.
            _logger.LogInfo("{0} reports to be processed were found.", reports.Count);

            // reports is not empty here, so First() cannot throw.
            var deptId = reports.First().DeptId;

            // Filled by IsQueueLogic in milliseconds, for example 30 minutes gives 1,800,000.
            int allowedRunTime;
            //Проверяем запись в таблице Preference и берем время таймаута для генерирования отчётов 
            //Time Out in Min
            var isFirstTime = false;
            // Returns false when deptId is 0 or the department's queue preference is not "Y";
            // allowedRunTime and isFirstTime then stay 0 and false.
            var queueLogic = IsQueueLogic(appCode, deptId, out allowedRunTime, out isFirstTime);

            string idsStr;
            List<int> ids;

            // ids keeps the identifiers of the due reports for the first-run status reset and for
            // the standard-mode membership check.
            GetReportsIds(reports, out idsStr, out ids);

            _logger.LogDebug("The IDs of the reports to run: {0}.", idsStr);

            // Start of the time budget; in queue mode each report's start time is compared with
            // this value.
            var sWatch = DateTime.Now;

            if (queueLogic)
            {
                // On the first run of the day every due report is set back to Awaiting Run, so the
                // queue query can pick them up.
                if (isFirstTime)
                {
                    // isFirstTime is true only when the start-time preference did not already hold
                    // today's date.
                    _logger.LogDebug("The first start of the service. Updating report statuses. Report IDs: {0}.", idsStr);
                    UpdateReportStatusesToAwaitingRun(ids.ToArray());
                }

                // In queue mode the due list is replaced by at most one claimed row, already
                // stamped Running[...].
                reports = GetNextReport(appCode, deptId);
            }

            // reports now holds either the whole due list (standard) or the single claimed queue
            // row.
            _logger.LogDebug("Second run. DeptId: {0}. AppCode: {1}. Reports to process: {2}.", deptId, appCode, reports.Count);

            // Выходим из метода, если нет ни одного отчета для запуска.
            if (!reports.Any()) return;

            //Бесконечный цикл обработки отчетов if queue logic enabled
            do
            {
                // foreach keeps walking the list it started with even when reports is reassigned
                // inside the body, so in queue mode each pass handles one row and the do-while
                // restarts the foreach on the newly claimed row.
                foreach (var report in reports)
                {
                    // Per-report start time, used both for the budget check and for the generation
                    // time written to Field12.
                    var sWatch2 = DateTime.Now;
                    var rptPath = "";
                    ReportDocument crDoc = null;

                    try
                    {
                        _logger.LogDebug("Processing the report '{0}' with the ID {1}.", report.RptName, report.Id);
                        
                        var runReport = true;
                        if (queueLogic)
                        {
                            // Elapsed time since the run started, compared in milliseconds. With a
                            // 45-minute preference the limit is 2,700,000 ms, and a report that
                            // starts after that ends the whole method.
                            var diff2 = sWatch2 - sWatch;
                            //Время выполнения превышено
                            if (diff2.TotalMilliseconds > allowedRunTime)
                            {
                                // Returning here leaves the claimed row stamped Running[...];
                                // GetNextReport puts such rows back in the queue once the stamp is
                                // 60 minutes old.
                                _logger.LogDebug(" The run time has exceeded the allowed time limit. Exiting.");
                                return;
                            }
                        }
                        else if (!ids.Contains(report.Id))
                        {
                            // Only reached in standard mode, and only for a row whose Id is not
                            // among the due report ids.
                            runReport = false;
                        }

                        if (runReport)
                        {
                            //Путь, где нужно разместить все созданные отчёты: Для примера D:/InetPub/Common/Reports/projCode/CrystalReports/*.*
                            rptPath = $@"{rootDir}{commonDir}reports\{appCode}\crystalreports\";

                            // The .zip archive, the extracted .rpt and the exported PDF all live
                            // in this folder.
                            _logger.LogDebug("The path to the report: {0}.", rptPath);
                            _logger.LogDebug("The report '{0}' will be emailed to {1}.", report.RptName, report.EmailReportTo);

                            //Загружаем отчет из хранилища
                            var reportFromDb = GetReportFromDb(report.ReportId, appCode);

                            //Берем все настроенные параметры для конкретного отчета
                            var reportParams = GetReportParamsFromDb(report.ReportId);

                            // Credentials that every table of the report and its subreports will
                            // log on with.
                            LoginInfo connectionInfo = null;
                            string reportConnectionString;

                            // A blank DbConnectionString is treated like "LOCAL": credentials and
                            // connection string both come from the registry value. If
                            // GetReportFromDb returned null, reading DbConnectionString throws,
                            // and the catch records the error on the row.
                            if (string.IsNullOrWhiteSpace(reportFromDb.DbConnectionString))
                            {
                                connectionInfo = GetLoginInfo(appCode, "Local");
                                reportConnectionString = Manager.RegistryManager.GetInformationFromRegistry(appCode, ServerConnectionStr);
                                _logger.LogDebug("No parameters for connecting to the database are specified. The following parameters will be used: {0}.", reportConnectionString.ClearConnectionString());
                            }
                            else
                            {
                                // GetLoginInfo resolves "LOCAL" in any letter case to the registry
                                // string itself, so both branches log on with the same source.
                                connectionInfo = GetLoginInfo(appCode, reportFromDb.DbConnectionString);

                                // ToUpper makes the "LOCAL" check case-insensitive, matching the
                                // test inside GetLoginInfo.
                                if (reportFromDb.DbConnectionString.ToUpper() == "LOCAL")
                                {
                                    reportConnectionString = Manager.RegistryManager.GetInformationFromRegistry(appCode, ServerConnectionStr);
                                }
                                else
                                {
                                    reportConnectionString = reportFromDb.DbConnectionString;
                                }
                            }

                            //Название вновь создаваемого отчета
                            var reportName = reportFromDb.RptName;
                            //Название создаваемого pdf
                            var genPdfName = $"{reportName}.pdf";
                            //Get Dictionary of params name and value
                            var paramsAndTheirValue = GetParamsAndTheirValue(report.Parameters);

                            //Check parameters
                            if (paramsAndTheirValue.Any())
                            {
                                // Runs only when the schedule row has at least one parsed
                                // parameter; with an empty Parameters string the stored
                                // definitions are not checked.
                                var rptParamsFromDictionary = reportParams;

                                // Every parameter stored for the report must be supplied by the
                                // schedule; the first one missing sends an error email and fails
                                // this report.
                                foreach (var rptparams in rptParamsFromDictionary)
                                {
                                    // Strip the two leading characters and the trailing one from the stored parameter name
                                    var paramName = rptparams.ParamName.Substring(2, rptparams.ParamName.Length - 3);

                                    // Worked example: a stored name "{?startDate}" has 12
                                    // characters, and Substring(2, 9) gives "startDate". The
                                    // dictionary compares keys case-sensitively, so the schedule
                                    // must use the same case. A name shorter than 3 characters
                                    // throws here and is recorded by the catch.
                                    if (!paramsAndTheirValue.ContainsKey(paramName))
                                    {
                                        // The error email goes to the report's EmailErrorsTo
                                        // address; the exception thrown afterwards also puts the
                                        // message into Field10.
                                        SendEmailError($"The parameter '{paramName}' was not found in the list of parameters of the scheduled report.",
                                            report.EmailErrorsTo, report.RptName);
                                        _logger.LogDebug("An error occurred when attempting to run the report {0}.", report.RptName);
                                        _logger.LogDebug("The parameter '{0}' was not found in the list of parameters of the scheduled report.", paramName);
                                        // A missing parameter ends this report with an error
                                        // status; later reports in the list are still processed.
                                        throw new InvalidOperationException($"The parameter '{paramName}' was not found in the list of parameters of the scheduled report.");
                                    }
                                }
                            }

                            // Single quotes are doubled and the doubled form is used for both the
                            // archive and the extracted file name. For example, "Q'1.rpt" becomes
                            // "Q''1.rpt" and is read from "Q''1.zip".
                            var crptSource = reportFromDb.RptSource.Replace("'", "''");

                            // Replace changes every ".rpt" in the name, not only the extension.
                            var sourcePath = $@"{rptPath}{crptSource.Replace(".rpt", ".zip")}";

                            // The callback copies the stream it is given into rptPath plus the
                            // report file name; File.Create overwrites any earlier copy, so the
                            // .rpt loaded next is the freshly unpacked one.
                            _zipProvider.UnzipFileAndDoAction(sourcePath, crptSource, stream =>
                            {
                                using (var file = File.Create($@"{rptPath}{crptSource}"))
                                {
                                    stream.CopyTo(file);
                                }
                            });
                            
                            //Создаем ссылку на отчет
                            crDoc = new ReportDocument();
                            // crDoc is assigned before Load, so the finally block closes and
                            // disposes it even when loading fails.
                            crDoc.Load($@"{rptPath}{crptSource}");

                            _logger.LogDebug("The report '{0}' ({1}) has been opened. Processing the parameters ({2}).", report.RptName, rptPath, report.Parameters);
                            // Table count of the main report before any logon information is
                            // applied.
                            _logger.LogDebug("The number of tables in the initial report: {0}.", crDoc.Database.Tables.Count);

                            //Start parameters processing
                            if (paramsAndTheirValue.Any())
                            {
                                // Schedule parameters the report does not define are skipped
                                // silently: Find returns null for them.
                                foreach (var pair in paramsAndTheirValue)
                                {
                                    // The empty report name limits the lookup to the main report's
                                    // parameter fields.
                                    var param = crDoc.ParameterFields.Find(pair.Key, "");
                                    if (param != null)
                                    {
                                        // Each value is converted to the type the report declares
                                        // for that parameter before it is set.
                                        object typedParsedValue;

                                        switch (param.ParameterValueType)
                                        {
                                            // Date
                                            case ParameterValueKind.DateParameter:
                                                // DateTimeParse takes a literal date or a token such
                                                // as "@ToDate"; for a Date parameter only the date
                                                // part is kept.
                                                var dateVal = DateTimeParse(pair.Value);
                                                typedParsedValue = dateVal.Date;
                                                break;

                                            // Date and time
                                            case ParameterValueKind.DateTimeParameter:
                                                // A DateTime parameter keeps both date and time from
                                                // the parsed value.
                                                typedParsedValue = DateTimeParse(pair.Value);
                                                break;

                                            // Time
                                            case ParameterValueKind.TimeParameter:
                                                var timeVal = DateTimeParse(pair.Value);
                                                // A Time parameter receives a TimeSpan, the time of
                                                // day of the parsed value.
                                                typedParsedValue = timeVal.TimeOfDay;
                                                break;

                                            // Other
                                            default:
                                                // Number, string and other kinds get the raw text
                                                // and rely on the report engine to accept it.
                                                typedParsedValue = pair.Value;
                                                break;
                                        }
                                        // Uses the same parameter name as the lookup above, so
                                        // only parameters found in the main report are set here.
                                        crDoc.SetParameterValue(pair.Key, typedParsedValue);
                                    }
                                }
                            }

                            // Every table gets the same database name, user and password, and its
                            // server name is set to the application code, not to a host from the
                            // connection string.
                            foreach (Table t in crDoc.Database.Tables)
                            {
                                var crTableLogoninfo = t.LogOnInfo;
                                crTableLogoninfo.ConnectionInfo.ServerName = appCode;
                                crTableLogoninfo.ConnectionInfo.UserID = connectionInfo.UserId;
                                crTableLogoninfo.ConnectionInfo.Password = connectionInfo.Password;
                                crTableLogoninfo.ConnectionInfo.DatabaseName = connectionInfo.DbName;
                                t.ApplyLogOnInfo(crTableLogoninfo);
                            }

                            // Subreports need their own table logons; without them they do not use
                            // the credentials applied to the main report.
                            if (crDoc.Subreports.Count > 0)
                            {
                                //SubReport processing
                                foreach (ReportDocument subRep in crDoc.Subreports)
                                {
                                    // Each subreport is opened by name before its tables are
                                    // changed.
                                    crDoc.OpenSubreport(subRep.Name);

                                    foreach (Table t in subRep.Database.Tables)
                                    {
                                        var crTableLogoninfo = t.LogOnInfo;
                                        crTableLogoninfo.ConnectionInfo.ServerName = appCode;
                                        crTableLogoninfo.ConnectionInfo.UserID = connectionInfo.UserId;
                                        crTableLogoninfo.ConnectionInfo.Password = connectionInfo.Password;
                                        crTableLogoninfo.ConnectionInfo.DatabaseName = connectionInfo.DbName;
                                        // Same logon settings as the main report's tables.
                                        t.ApplyLogOnInfo(crTableLogoninfo);
                                    }

                                    //Check parameters
                                    if (paramsAndTheirValue.Any())
                                    {
                                        foreach (var pair in paramsAndTheirValue)
                                        {
                                            // Unlike the main report, subreports receive every
                                            // schedule parameter as raw text with no type
                                            // conversion.
                                            subRep.SetParameterValue(pair.Key, pair.Value);
                                        }
                                    }
                                }
                            }

                            //Export to PDF
                            _logger.LogDebug("Exporting the report to a PDF file...");
                            // The PDF is named after the report record's RptName, so runs of the
                            // same report overwrite each other's output.
                            _logger.LogDebug("The name of the PDF file: {0}.", genPdfName);

                            // An existing file with that name is deleted before exporting.
                            if (File.Exists($"{rptPath}{genPdfName}"))
                            {
                                _logger.LogDebug("The file {0}{1} already exists. It will be overwritten.", rptPath, genPdfName);
                                File.Delete($"{rptPath}{genPdfName}");
                            }

                            _logger.LogDebug("The name of the file and its path: {0}{1}.", rptPath, genPdfName);
                            // Writes the finished PDF into rptPath; the email below attaches it
                            // from there.
                            crDoc.ExportToDisk(ExportFormatType.PortableDocFormat, $"{rptPath}{genPdfName}");

                            // Stays 0 in standard mode, where Field12 is not written.
                            var seconds = 0d;

                            if (queueLogic)
                            {
                                var diff1 = DateTime.Now - sWatch2;
                                // Covers generation and export only, not the email sent
                                // afterwards.
                                seconds = diff1.TotalSeconds;
                                _logger.LogDebug(" Time taken to generate the report: {0} s.", seconds);
                            }

                            _logger.LogDebug("Sending an email to {0}. Scheduled report: {1}, AppCode: {2}.", report.EmailReportTo,
                                reportName, appCode);

                            // A blank EmailSubject or EmailBody falls back to a fixed text; the
                            // attachment is passed as folder plus file name.
                            _sendEmailProvider.SendEmail(new SendEmailParameters()
                            {
                                SmtpServer = _smtpParameters.SmtpServer,
                                UserName = _smtpParameters.UserName,
                                Password = _smtpParameters.Password,
                                EmailDevSendTo = _smtpParameters.EmailDevSendTo,
                                EmailSendFrom = _smtpParameters.EmailSendFrom,
                                SmtpTimeout = _smtpParameters.SmtpTimeout,
                                Subject = string.IsNullOrWhiteSpace(report.EmailSubject)
                                    ? $"Scheduled Report - {reportName}"
                                    : report.EmailSubject,
                                Body = string.IsNullOrWhiteSpace(report.EmailBody)
                                    ? "Here is your scheduled report."
                                    : report.EmailBody,
                                SendTo = report.EmailReportTo,
                                AttachmentPath = rptPath,
                                AttachmentName = genPdfName
                            });

                            //Обновляем LastRunDate в базе данных
                            var reportForUpdate = _listRepository.Get(report.Id);
                            // Clears any error text an earlier failed run left in Field10; Field8
                            // gets the run's date string, computed once for the whole run.
                            reportForUpdate.Field10 = "";
                            reportForUpdate.Field8 = lastRun;
                            reportForUpdate.Field15 = "N";

                            if (queueLogic)
                            {
                                // "Completed" moves the row out of both the Awaiting Run and the
                                // Running[...] searches, so GetNextReport will not claim it again.
                                // The seconds value is formatted with the current culture.
                                reportForUpdate.Field12 = seconds.ToString();
                                reportForUpdate.Field11 = "Completed";
                            }

                            // Saves the same entity instance returned by Get, with its changed
                            // fields.
                            _listRepository.Update(reportForUpdate);

                            _logger.LogDebug("The last run date has been updated.");
                            _logger.LogDebug("------------------------------------------------------");
                        }
                        else
                        {
                            // Only the standard-mode skip reaches this branch.
                            _logger.LogDebug("The report '{0}' was skipped because IsPending is set to false. ReporId: {1}.",
                                report.RptName, report.Id);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure of this report ends up here: an unknown report, a missing
                        // parameter, a duplicate parameter key, unzip, load, export or email. The
                        // loop then continues.
                        _logger.LogDebug("Error. RptPath: {0}, RptName: {1}.", rptPath, report.RptName);
                        _logger.LogError(ex);

                        // The message and location go into Field10, which a later successful run
                        // clears.
                        var errTxt = $"{ex.Message}  RptPath: {rptPath} RptName: {report.RptName}";

                        var reportForUpdate = _listRepository.Get(report.Id);
                        reportForUpdate.Field10 = errTxt;

                        if (queueLogic)
                        {
                            // "Error" keeps a failed queue row from being claimed again, since
                            // GetNextReport only picks rows in Awaiting Run.
                            reportForUpdate.Field11 = "Error";
                        }

                        // This write is not protected, so a repository failure here ends the whole
                        // run.
                        _listRepository.Update(reportForUpdate);
                    }
                    finally
                    {
                        // crDoc is null when the failure came before the document was created;
                        // Close runs before Dispose.
                        crDoc?.Close();
                        crDoc?.Dispose();
                    }

                    // After each report, including a failed one, the queue claims its next row;
                    // the run ends as soon as none is left.
                    if (queueLogic)
                    {
                        _logger.LogDebug("Selecting the next report (queue logic). DeptId: {0}, AppCode: {1}.", deptId, appCode);
                        reports = GetNextReport(appCode, deptId);

                        if (!reports.Any())
                        {
                            _logger.LogDebug("The GetNextReport method has returned nothing. Exiting.");
                            return;
                        }
                    }
                    else
                    {
                        _logger.LogDebug("Selecting the next report (Standard).");
                    }
                    
                    // Cancellation is checked only between reports, never during rendering, export
                    // or email.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                        return;
                    }
                }
            } while (queueLogic);
        }

        /// <summary>
        /// Returns the active schedule rows for appCode that are due today. A broad database query
        /// picks the candidates, then RemoveAll drops those already run in their period. Rows
        /// selected only because Rerun is set are kept, unless their Frequency also meets one of
        /// the removal rules.
        /// </summary>
        private List<ViewReportScheduler> GetScheduledReports(string appCode)
        {
            var frequencyValue = "";
            // Флаг "Сегодня воскресение"
            bool todayIsSunday = false;

            // On a weekday frequencyValue names that day's weekly slot.
            switch (DateTime.Now.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    frequencyValue = "Weekly - Monday";
                    break;
                case DayOfWeek.Tuesday:
                    frequencyValue = "Weekly - Tuesday";
                    break;
                case DayOfWeek.Wednesday:
                    frequencyValue = "Weekly - Wednesday";
                    break;
                case DayOfWeek.Thursday:
                    frequencyValue = "Weekly - Thursday";
                    break;
                case DayOfWeek.Friday:
                    frequencyValue = "Weekly - Friday";
                    break;
                case DayOfWeek.Saturday:
                    frequencyValue = "Weekly - Saturday";
                    break;
                // Sunday leaves frequencyValue empty and instead matches both "Weekly - Sunday"
                // and plain "Weekly", so plain weekly reports are due on Sundays.
                case DayOfWeek.Sunday:
                    todayIsSunday = true;
                    break;
                default:
                    frequencyValue = "Weekly";
                    break;
            }

            //Вычисляем, когда будет неделя с текущих суток
            var weekAgoDate = DateTime.Now.AddDays(-7);
            //Получаем номер текущего года
            int currentYear = DateTime.Now.Year;
            //Получаем первый день текущего месяца
            var firstDayOfMonth = new DateTime(currentYear, DateTime.Now.Month, 1);
            //Получаем первый день следующего месяца
            var firstDayOfNextMonth = firstDayOfMonth.AddMonths(1);
            //Получаем последнй день текущего месяца
            var lastDayOfMonth = firstDayOfNextMonth.AddDays(-1);

            // Candidates are the Rerun rows, the matching weekly rows, every Daily row, every
            // "Last day of month" row and every row whose Frequency starts with "Day". Date
            // filtering is done afterwards in memory.
            var reports = _viewReportSchedulerRepository.GetCollection(
                    x => x.AppCode == appCode
                    && x.IsActive 
                    && (x.Rerun || x.Frequency == frequencyValue
                        || x.Frequency == "Daily"
                        || (todayIsSunday && (x.Frequency == "Weekly - Sunday" || x.Frequency == "Weekly"))
                        || x.Frequency == "Last day of month"
                        || x.Frequency.StartsWith("Day"))
                , null, null, null)
                .ToList();

            // Each rule removes a candidate that is not due or that has already run in its period.
            reports.RemoveAll(x=>
            {
                // A weekly row counts as done when it last ran after the date seven days ago. A
                // run six days ago removes it; a run exactly seven days ago keeps it.
                if (x.Frequency == frequencyValue && x.LastRun.Date > weekAgoDate.Date)
                    return true;
                if (todayIsSunday && (x.Frequency == "Weekly - Sunday" || x.Frequency == "Weekly") && x.LastRun.Date > weekAgoDate.Date)
                    return true;
                // A Daily row counts as done once its LastRun date is today or later.
                if (x.Frequency == "Daily" && x.LastRun.Date >= DateTime.Now.Date)
                    return true;
                // A "Last day of month" report is kept only on the month's last day and only until
                // it has run on or after that day.
                if (x.Frequency == "Last day of month" && (DateTime.Now.Date != lastDayOfMonth.Date || x.LastRun.Date >= lastDayOfMonth.Date))
                    return true;
                // The two characters after "Day " give the day of the month: "Day 05" runs on the
                // 5th, once. int.Parse accepts surrounding spaces, so "Day 5 " also works. A
                // shorter or non-numeric value throws, and this query has no catch, so the
                // exception leaves RunReports.
                if (x.Frequency.StartsWith("Day")
                    && (DateTime.Now.Day != int.Parse(x.Frequency.Substring(4, 2))
                        || x.LastRun.Date >= DateTime.Now.Date))
                    return true;
                
                return false;
            });

            // The list may be empty; RunReports checks for that before calling GetReportsIds.
            return reports;
        }

        /// <summary>
        /// Получить доступный отчет для обработки
        /// </summary>
        private List<ViewReportScheduler> GetNextReport(string appCode, int deptId, bool retry = false)
        {
            int offset = 0;
            int limit = 1;
            
            // Offset 0 and limit 1, so the result has at most one element.
            var pagingParams = _pagingParamsFactory.CreatePagingParam(offset, limit);
            var sortParams = _sortingParamsFactory.CreateSortingParams<ViewReportScheduler>(new Dictionary<string, bool>
            {
                {"Priority", true},
                {"TimeLastRunInSec", true}
            });

            var reportCollection = _viewReportSchedulerRepository.GetCollection(
                x => x.Status == "Awaiting Run" && x.AppCode == appCode && x.DeptId == deptId && x.IsActive, pagingParams,
                sortParams, null).ToList();

            if (reportCollection.Any())
            {
                var first = reportCollection[0];

                var reportDb = _listRepository.Get(first.Id);
                // The stamp uses DateTime.Now's current-culture text; the stale-row check below
                // parses it back from the same position.
                reportDb.Field11 = $"Running[{DateTime.Now}]";
                _listRepository.Update(reportDb);
            }
            else if (!retry)
            {
                // Runs only on the first attempt, when the queue is empty.
                var runningReports = _viewReportSchedulerRepository.GetCollection(
                    x => x.Status != null && x.Status.StartsWith("Running[") && x.AppCode == appCode
                         && x.DeptId == deptId && x.IsActive,
                    null, null, null);

                var reportsWithErrorIds = new List<int>();

                foreach (var report in runningReports)
                {
                    DateTime statusDate;

                    // "Running[" has 8 characters, so the timestamp is read from index 8 for 19
                    // characters. A stamp that does not parse is left untouched.
                    if (DateTime.TryParse(report.Status.Substring(8, 19), out statusDate))
                    {
                        // The 60-minute threshold is fixed and does not depend on the preference
                        // time limit.
                        if ((DateTime.Now - statusDate).TotalMinutes >= 60)
                        {
                            reportsWithErrorIds.Add(report.Id);
                        }
                    }
                }

                if (reportsWithErrorIds.Any())
                {
                    // The stale rows are written back as Awaiting Run before the retry, so the
                    // second query can claim one of them.
                    UpdateReportStatusesToAwaitingRun(reportsWithErrorIds.ToArray());
                    return GetNextReport(appCode, deptId, true);
                }
            }

            // Empty when nothing was waiting, including after a retry that found nothing.
            return reportCollection;
        }

        /// <summary>
        /// Writes "Awaiting Run" into Field11 of each listed row, one Update per row; ids with no
        /// matching row are ignored.
        /// </summary>
        private void UpdateReportStatusesToAwaitingRun(int[] ids)
        {
            var reps = _listRepository.GetCollection(x => ids.Contains(x.Id), null, null, null);

            foreach (var rep in reps)
            {
                _logger.LogDebug(
                    " Updating the status of the report with the ID {0}. It will be changed to 'Awaiting Run'.",
                    rep.Id);
                rep.Field11 = "Awaiting Run";
                _listRepository.Update(rep);
            }
        }
        /// <summary>
        /// Проверить необходимость обработать отчеты через очередь
        /// </summary>
        private bool IsQueueLogic(string appCode, int deptId, out int allowedRunTime, out bool isFirstTime)
        {
            bool result = false;
            allowedRunTime = 0;
            isFirstTime = false;

            // Department 0 never uses the queue, and the outputs keep their defaults.
            if (deptId == 0)
            {
                return result;
            }

            Expression<Func<Preference, bool>> expression;

            if (appCode == "agWICEMC")
            {
                expression = x => x.DeptId == deptId && x.UserId == 0 && x.Code.StartsWith("RptSched-");
            }
            else
            {
                expression = x => x.ProjectId == 0 && x.DeptId == deptId && x.UserId == 0 &&
                                   x.Code.StartsWith("RptSched-");
            }

            var collections = _preferenceRepository.GetCollection(expression, null, null, null);

            if (collections.Any())
            {
                var queueLogic = collections.FirstOrDefault(x => x.Code == "RptSched-QueueReportScheduler");

                // Only the exact value "Y" enables the queue; other values and a missing
                // preference leave standard mode.
                if (queueLogic != null && queueLogic.Value == "Y")
                {
                    result = true;

                    //Default run timeput 30 мин
                    allowedRunTime = 30 * 60000;
                    isFirstTime = true;

                    var pref = collections.FirstOrDefault(x => x.Code == "RptSched-AllowedRunTime");

                    int runTimeout;

                    if (pref != null && int.TryParse(pref.Value, out runTimeout))
                    {
                        // The preference is in minutes; 45 gives 2,700,000 ms. A value that is not
                        // an integer keeps the 30-minute default.
                        allowedRunTime = runTimeout * 60000;
                    }

                    //Check processing of first time
                    var startTimePref = collections.FirstOrDefault(x => x.Code == "RptSched-ReportSchedulerStartTime");

                    // Today's date in two-digit-year invariant form; the stored preference value
                    // is compared with it as plain text.
                    var dayOfMonth = DateTime.Now.ToString("MM/dd/yy", CultureInfo.InvariantCulture);

                    if (startTimePref != null)
                    {
                        if (startTimePref.Value == dayOfMonth)
                        {
                            isFirstTime = false;
                        }
                        else
                        {
                            startTimePref.Value = dayOfMonth;
                            // A stored day that differs from today is replaced through the
                            // repository's Add, and isFirstTime stays true.
                            _preferenceRepository.Add(startTimePref);
                        }
                    }
                    else
                    {
                        // With no start-time row yet, one is created holding today's date;
                        // isFirstTime stays true.
                        _preferenceRepository.Add(new Preference()
                        {
                            AppCode = appCode,
                            UserId = 0,
                            ProjectId = 0,
                            Code = "RptSched-ReportSchedulerStartTime",
                            Value = dayOfMonth,
                            UpdateUserId = 25,
                            DeptId = deptId
                        });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when no report with this id exists for appCode.
        /// </summary>
        private Report GetReportFromDb(int reportId, string appCode)
        {
            return _reportsRepository
                .GetCollection(x => x.Id == reportId && x.AppCode == appCode, null, null, null)
                .FirstOrDefault();
        }

        /// <summary>
        /// An empty list means the report has no stored parameters, so the check in RunReports
        /// passes.
        /// </summary>
        private List<ReportParams> GetReportParamsFromDb(int reportId)
        {
            return _reportParamsRepository
                .GetCollection(x => x.RptId == reportId, null, null, null)
                .ToList();
        }

        /// <summary>
        /// Extracts the user, password and database name from an OLE DB or SQL Server style
        /// connection string. Blank or "LOCAL" (any letter case) means the registry value, which
        /// itself must not be blank or "LOCAL".
        /// </summary>
        private LoginInfo GetLoginInfo(string appCode, string connectionString)
        {
            var loginInfo = new LoginInfo();

            if (string.IsNullOrWhiteSpace(connectionString) || connectionString.ToUpper() == "LOCAL")
            {
                connectionString = Manager.RegistryManager.GetInformationFromRegistry(appCode, ServerConnectionStr);

                if (string.IsNullOrWhiteSpace(connectionString) || connectionString.ToUpper() == "LOCAL")
                {
                    throw new ArgumentException("Failed to find the connection string.", "appCode & connectionString");
                }
            }

            // Read with the plain builder: OleDb's is not implemented on Mono, and the keywords are the same.
            var ocsb = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = connectionString };

            // SqlConnectionStringBuilder rejects the "provider" keyword, so it is removed before
            // the string is handed over.
            ocsb.Remove("provider");

            var scsb = new SqlConnectionStringBuilder(ocsb.ToString());


            loginInfo.Password = scsb.Password;
            loginInfo.UserId = scsb.UserID;
            // Keys missing from the string come back as empty strings from the builder.
            loginInfo.DbName = scsb.InitialCatalog;

            return loginInfo;
        }

        /// <summary>
        /// Produces the ids of the due reports both as a list and as comma-separated text for
        /// logging; rows 4, 9 and 12 give "4,9,12". The list must not be empty, because First()
        /// throws on an empty list.
        /// </summary>
        private void GetReportsIds(List<ViewReportScheduler> reports, out string idsStr, out List<int> ids)
        {
            var sb = new StringBuilder();

            ids = new List<int>();

            sb.Append($"{reports.First().Id}");
            ids.Add(reports.First().Id);

            for (int i = 1; i < reports.Count; i++)
            {
                sb.Append($",{reports[i].Id}");
                ids.Add(reports[i].Id);
            }

            idsStr = sb.ToString();
        }

        /// <summary>
        /// Sends a plain error email with no attachment to the given address, using the run's SMTP
        /// settings.
        /// </summary>
        private void SendEmailError(string emailError, string to, string rptName)
        {
            _logger.LogDebug("Sending an email with an error description. RptName: {0}, To: {1}, Error: {2}",
                rptName, to, emailError);

            _sendEmailProvider.SendEmail(new SendEmailParameters()
            {
                SmtpServer = _smtpParameters.SmtpServer,
                UserName = _smtpParameters.UserName,
                Password = _smtpParameters.Password,
                EmailDevSendTo = _smtpParameters.EmailDevSendTo,
                EmailSendFrom = _smtpParameters.EmailSendFrom,
                SmtpTimeout = _smtpParameters.SmtpTimeout,
                Subject = "Scheduled Report Error",
                Body = $"An error occurred when attempting to run the report {rptName}. {emailError}",
                SendTo = to
            });
        }

        private Dictionary<string, string> GetParamsAndTheirValue(string parameters)
        {

            var dictionary = new Dictionary<string, string>();

            if (!string.IsNullOrWhiteSpace(parameters))
            {
                foreach (var pair in parameters.Split('&'))
                {
                    //Example of entry: startDate=@ToDate
                    var keyValue = pair.Split('=');

                    if (keyValue.Length == 2)
                    {
                        dictionary.Add(keyValue[0].Trim(), keyValue[1].Trim());
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Reads the root folder from the registry and makes sure it ends with a backslash.
        /// </summary>
        private string GetRootDir(string appCode)
        {
            //Путь к InetPub
            var rootDir = Manager.RegistryManager.GetInformationFromRegistry(appCode, "InetpubRootDir");

            if (!rootDir.EndsWith("\\"))
                rootDir = $"{rootDir}\\";

            return rootDir;
        }

        /// <summary>
        /// Reads the common folder and makes sure it ends with a backslash, so it can be joined
        /// directly with "reports\".
        /// </summary>
        private string GetCommonDir(string appCode)
        {
            //Путь к InetPub/Common
            var commonDir = Manager.RegistryManager.GetInformationFromRegistry(appCode, "InetpubCommonDir");

            if (!commonDir.EndsWith(@"\"))
                commonDir += @"\";

            return commonDir;
        }

        /// <summary>
        /// Text that DateTime.TryParse accepts in the current culture is returned as is; anything
        /// else, such as a date token, is converted by _dateTokenConverter relative to the current
        /// time.
        /// </summary>
        private DateTime DateTimeParse(string dateStr)
        {
            DateTime parsedDate;

            if (!DateTime.TryParse(dateStr, out parsedDate))
            {
                return _dateTokenConverter.Convert(DateTime.Now, dateStr, true, "");
            }
            return parsedDate;
        }

        /// <summary>
        /// Credentials read from a connection string by GetLoginInfo and applied to every report
        /// and subreport table.
        /// </summary>
        private class LoginInfo
        {
            public string DbName { get; set; }
            public string UserId { get; set; }
            public string Password { get; set; }
        }
    }
}
