/*
 * Builds a per-user HTML summary report and emails it to everyone subscribed to it. The report is
 * weekly on a Sunday and daily on any other day, and that choice sets both the subject and the
 * usage key used to load the alerts. For each alert, the body is built from four sections queried
 * by that alert's user id: defect statistics, active defects, functional specification statistics
 * and test case statistics. A style sheet and an opt-out paragraph are added around them. Each
 * message then goes to the alert's address, or to a developer override address when one is given.
 */
using BatchJobs.Common.Interfaces;
using BatchJobs.Manager;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BatchJobs
{
    public class DailyWeeklySummaryReporter
    {
        /// <summary>
        /// Logger supplied by whoever resolves this class; all progress and debug messages go
        /// through it.
        /// </summary>
        private readonly INLogger _logger;
        /// <summary>
        /// Supplies the three statistics result sets, each fetched by user id and app code:
        /// defects, functional specifications and test cases.
        /// </summary>
        private readonly IDailySummaryRepository _dailySummaryRepository;
        /// <summary>
        /// Supplies the rows for the table of active defects assigned to the user.
        /// </summary>
        private readonly IActiveDefectsByUserRepository _activeDefectsByUserRepository;
        /// <summary>
        /// Resolves the product name shown in the subject, page title, heading and opt-out
        /// paragraph.
        /// </summary>
        private readonly IAppNameLoader _appNameLoader;
        /// <summary>
        /// Returns the alert entries for a report usage; each entry is read by index for its email,
        /// user id, full name and logged fields.
        /// </summary>
        private readonly IAlertsLoader _alertsLoader;
        /// <summary>
        /// Sends each composed message; the reporter fills in every parameter it receives.
        /// </summary>
        private readonly ISendEmailProvider _sendEmailProvider;

        /// <summary>
        /// All collaborators come from the constructor; none is checked for null here.
        /// </summary>
        public DailyWeeklySummaryReporter(INLogger logger,
                                          IDailySummaryRepository dailySummaryRepository,
                                          IActiveDefectsByUserRepository activeDefectsByUserRepository,
                                          IAppNameLoader appNameLoader,
                                          IAlertsLoader alertsLoader,
                                          ISendEmailProvider sendEmailProvider)
        {
            _logger = logger;
            _dailySummaryRepository = dailySummaryRepository;
            _activeDefectsByUserRepository = activeDefectsByUserRepository;
            _appNameLoader = appNameLoader;
            _alertsLoader = alertsLoader;
            _sendEmailProvider = sendEmailProvider;
        }

        /// <summary>
        /// Sends one report per alert, in the order the loader returns them, with the same SMTP
        /// settings and subject for every message.
        /// </summary>
        public void RunSummaryReport(CancellationToken cancellationToken,
                                     string appCode, string connectionString,
                                     string smtpServer, string userName, string password,
                                     string emailSendFrom, string emailDevSendTo)
        {
            // The password argument is never written to the log; a fixed mask takes its place, and
            // the connection string is passed through ClearConnectionString first.
            _logger.LogDebug("The DailyWeeklySummaryReports job has started. AppCode: '{0}', ConnectionString: '{1}', SmtpServer: '{2}', UserName: '{3}', Password: '{4}', EmailSendFrom: '{5}', EmailDevSendTo: '{6}'.",
                             appCode, connectionString.ClearConnectionString(), smtpServer, userName, "*****", emailSendFrom, emailDevSendTo);

            // The day is read once from local machine time at the start, so a single run sends one
            // kind of report to all recipients even if it crosses midnight.
            var todayToCheck = DateTime.Now;
            // Sunday selects the weekly report and every other day the daily one; for a product
            // named P, a Sunday run gives the subject "P - Weekly Summary Report".
            var isWeeklyCheck = todayToCheck.DayOfWeek == DayOfWeek.Sunday;
            _logger.LogDebug("IsWeekly is {0}.", isWeeklyCheck);

            string subject;
            string usageToUse;
            var productName = _appNameLoader.GetAppName(appCode);
            if (isWeeklyCheck)
            {
                subject = productName + " - Weekly Summary Report";
                // This text is also the usage key passed to GetAlerts below, so changing it
                // changes which alert entries are fetched.
                usageToUse = "Weekly Summary Report";
            }
            else
            {
                subject = productName + " - Daily Summary Report";
                usageToUse = "Daily Summary Report";
            }

            var alerts = _alertsLoader.GetAlerts(appCode, usageToUse);
            // The count is taken once, and the loop reads entries by index up to this total.
            var totalAlerts = alerts.Count();
            _logger.LogDebug("{0} alerts found.", totalAlerts);

            for (var i = 0; i < totalAlerts; i++)
            {
                // One-based position, used only in log messages.
                var id = i + 1;
                string to;
                // A non-blank developer address redirects every message to that single address,
                // while the body is still built for the alert's own user. A null, empty or
                // whitespace value sends each message to the alert's own email.
                if (string.IsNullOrWhiteSpace(emailDevSendTo))
                    to = alerts[i].Email;
                else
                    to = emailDevSendTo;
                _logger.LogDebug("Processing email: {0} of {1} messages ({2}) [CreateDailySummaryHTMLBody]", id, totalAlerts, alerts[i].Email);

                // Each recipient gets its own body because every data section is queried with that
                // alert's user id.
                var mailBody = CreateDailySummaryHTMLBody(appCode, productName,
                                                          connectionString,
                                                          alerts[i].UserId,
                                                          alerts[i].FullName);

                _logger.LogDebug("Processing email: {0} of {1} messages ({2}) [SendEmail]", id, totalAlerts, alerts[i].Email);
                // The developer address is passed along as its own field, next to the SendTo value
                // already chosen above.
                var sendEmailParameters = new SendEmailParameters
                {
                    SmtpServer = smtpServer,
                    UserName = userName,
                    Password = password,
                    EmailDevSendTo = emailDevSendTo,
                    EmailSendFrom = emailSendFrom,
                    Subject = subject,
                    Body = mailBody,
                    SendTo = to
                };
                // An exception from sending is not caught in this method; it ends the loop, so
                // later recipients get no message, and it reaches the calling job.
                _sendEmailProvider.SendEmail(sendEmailParameters);

                _logger.LogInfo("Sent {0} of {1} email messages.", id, totalAlerts);
                _logger.LogDebug("AppCode: {0}, DeptId: {1}, FullName: {2}, Email: {3}, EmailSize: {4}.",
                                 alerts[i].AppCode, alerts[i].DeptId, alerts[i].FullName, alerts[i].Email, mailBody.Length);

                // Cancellation is checked only after a message has been sent, so the current
                // message always completes, and even a token cancelled before the run still lets
                // the first message go out.
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                    break;
                }
            }

            // Also logged when the loop stopped early on cancellation.
            _logger.LogDebug("Completed successfully.");
        }

        /// <summary>
        /// Builds the complete HTML page for one user. Every section is produced first, each with
        /// its own repository call where needed, and then placed into a fixed page in this order:
        /// defect statistics, active defects, functional specifications, test cases. isBatchMode
        /// defaults to true and is never passed otherwise here, so the opt-out paragraph is always
        /// included.
        /// </summary>
        private string CreateDailySummaryHTMLBody(string appCode, string productName, string connectionString, int userId, string fullName, bool isBatchMode = true)
        {
            var defectSummaryBody = GetSummaryDefectsSection(userId, appCode);
            var functionalSpecSummaryBody = GetFunctionalSpecSummarySection(userId, appCode);
            var testCaseSummaryBody = GetTestCaseSummarySection(userId, appCode);
            var batchModeSection = GetBatchModeSection(isBatchMode, productName);
            var activeDefectsSection = GetActiveDefectsSection(fullName, userId, appCode);
            // The style sheet is rebuilt for every message, reading the registry each time.
            var styleBody = GetStyleInterior(appCode);

            // CSS braces are doubled because this is an interpolated string; a single brace would
            // start an interpolation. The "As of" line stamps the local build time as weekday
            // abbreviation, MM/dd/yy and 12-hour time with AM/PM.
            var html = $@"
            <!DOCTYPE html PUBLIC ""-//W3C//DTD HTML 4.01//EN"" ""http://www.w3.org/TR/html4/strict.dtd"">
            <!DOCTYPE html PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"" ""http://www.w3.org/TR/html4/loose.dtd"">
            <!DOCTYPE html PUBLIC ""-//W3C//DTD HTML 4.01 Frameset//EN"" ""http://www.w3.org/TR/html4/frameset.dtd"">
            <html>
                <head>
                    <meta http-equiv=""Content-Type"" content=""text/html; charset=windows-1252"">
                    <title>{productName} Summary Report</title>
                    <style type=""text/css"">
                        OPTION{{
                            FONT - SIZE: 9pt;
                            Font -FAMILY: 'Trebuchet MS',verdana,geneva,helvetica,arial
                        }}
                        {styleBody}
                    </style>
                </head>
                <body>
                    <table border=""0"" cellpadding=""1"" cellspacing=""1"" width=""100%"">
                        <tr><td><h4>{productName} Summary Report</h4></td></tr>
                        <tr><td class=""qeBody""><b><i>As of {DateTime.Now.ToString("ddd MM/dd/yy hh:mm tt")}</i></b></td></tr>
                        {batchModeSection}
                        <tr>
                            <td class=""qeBody"">
                                {defectSummaryBody}
                                {activeDefectsSection}
                                {functionalSpecSummaryBody}
                                {testCaseSummaryBody}
                            </td>
                        </tr>
                    </table>
                </body>
            </html>
            ";

            // Collapses line breaks so the message is sent as one long line: each CRLF together
            // with the indentation after it becomes a single space, so a break followed by twelve
            // spaces and "<tr>" becomes " <tr>".
            return Regex.Replace(html.ToString(), @"(\r\n\s+)|(\r\n+)", " ");
        }

        /// <summary>
        /// Returns the CSS text placed inside the style element; every background image is an
        /// absolute URL built from registry values for the given app code.
        /// </summary>
        private string GetStyleInterior(string appCode)
        {
            var protocol = RegistryManager.GetInformationFromRegistry(appCode, "ForceSSL") == "Y" ? "s" : "";
            var ipAddress = RegistryManager.GetInformationFromRegistry(appCode, "IPAddress");
            var serverDnsName =
                $"http{protocol}://{ipAddress}";

            // Doubled braces come out as single braces; serverDnsName is inserted into each
            // url(...) reference under /Common/Themes/Blue/images/.
            var styleContent =
            $@"
            body {{
                font-family: Arial;
                font-size: 11px;
                margin: 0px;
                padding: 0;
            }}

            textarea {{
                font-family: Arial;
                font-size: 11px;
                color: #3E3E3E;
                overflow: auto;
            }}

            select {{
                font-family: Arial;
                font-size: 11px;
                color: #3E3E3E;
            }}

            input {{
                font-family: Arial;
                font-size: 11px;
                color: #3E3E3E;
            }}

            form {{
                margin: 0;
                padding: 0;
            }}

            img {{
                border: 0 none;
            }}

            a {{
                color: #189CD8;
                text-decoration: underline;
            }}

            a:hover {{
                color: red;
                text-decoration: underline;
            }}

            p {{
                margin: 0 0 1em 0;
                padding: 0;
            }}

            th {{
                font-family: Arial;
                font-size: 11px;
                color: #3E3E3E;
                padding: 0px;
            }}

            td {{
                font-family: Arial;
                font-size: 11px;
                vertical-align: top;
            }}

            td.rowImage {{ 
                background: url('{serverDnsName}/Common/Themes/Blue/images/bg2.gif');
                color:white;
                font-size: 12px;
                font-weight: bold;
                Text -Align: center
            }}

            td.qeHdr {{ 
                padding: 2px 5px;
                background: url('{serverDnsName}/Common/Themes/Blue/images/qeHdr.gif');
                color:white;
                font-size: 16px;
                font-weight: bold;
                text-align:left;
            }}

            td.qeBody {{
                background:white;
                font-size: 11px;
                text-align:left;
                padding:10px;
            }}

            div.qeBody {{
                background:white;
                font-size: 11px;
                text-align:left;
                padding:10px;
            }}

            td.qeFieldCaption {{
                text-align: right;
                vertical-align: middle;
                padding:0px;
                font-weight: bold;
                }}

            td.rowOdd  {{
                background-color: #F7F7F2;
            }}

            td.rowEven {{
                background-color: #EAEAE1;
            }}

            tr.rowOdd  {{
                background-color: #F7F7F2;
            }}

            tr.rowEven {{
                background-color: #EAEAE1;
            }}

            tr.rowSummary {{
                background-color: #D9D9D9;
            }}

            tr.rowTop {{
                background-color: #D9D9D9;
            }}

            tr.rowHover {{
                background-color: white;
            }}

            tr.rowHdr  {{
                background: url('{serverDnsName}/Common/Themes/Blue/images/bg2.gif') repeat-x #4B7DAA;
                font-weight: bold;
                color:white;
            }}

            tr.rowHdrA  {{
                background: url('{serverDnsName}/Common/Themes/Blue/images/bg2a.gif') repeat-x #4B7DAA;
                font-weight: bold;
                color:white;
            }}

            td.rowHdr {{
                color:white;
            }}

            td.link {{
                width: 0.1%;
                white-space: nowrap;
            }}

            td.space {{
                width: 10px;
            }}

            .ScreenSection {{
                color:#339933;
                font-size:14px;
                font-weight:bold;
            }}

            .gl {{
                background: url('{serverDnsName}/Common/Themes/Blue/images/gl.gif') repeat-x left top;
                height: 1px;
                font-size: 1px;
                margin-bottom: 10px;
                margin-left: 0px;
                margin-right: 2px;
                margin-top: 10px;
            }}

            .txtTextAlignRight {{
                text-align: right;
            }}

            .txtTextAlignCenter {{
                Text -Align: center
            }}

            .nav {{ border-bottom: 1px solid #D9D9D9; display: table; margin: 8px 0; padding: 0 0 0 8px; width: 246px; }}
            .nav ul {{ padding: 0; }}
            .nav li {{ display: inline; float: left; list-style: none; margin: 0 3px 0 0; }}
            .nav li a {{ 
                background: url(""{serverDnsName}/Common/Themes/Blue/images/mbg.gif"") left top no-repeat;  
                text-decoration: none; 
                color: #262626; 
                display: block; 
                line-height: 20px; 
                text-align: center; width: 61px; 
            }}

            .nav li.activ a {{ 
                background: url(""{serverDnsName}/Common/Themes/Blue/images/mbgr.gif"") left top no-repeat; 
                text-decoration: none;
                line-height : 21px; 
                margin: 0 0 -1px 0; 
                position: relative; 
            }}

            .nav2 {{ display: table; margin: 0 0 0 8px; }}
            .nav2 ul {{ padding: 0; }}
            .nav2 li {{ display: inline; float: left; list-style: none; margin: 0 4px 0 0; }}
            .nav2 li a {{ border: 1px solid #769CAC; color: #262626; display: block; line-height: 19px; text-align: center; width: 68px; }}

            .nav3 {{ color: #2E577F; height: 23px; padding: 5px 0 0 5px; }}
            .nav3 img {{ vertical-align: middle; }}

            .nav4 {{  padding: 0 0 0 18px; }}
            .nav4 input {{ vertical-align: middle; }}
            .nav4 img {{ vertical-align: middle; }}
            .nav4 input {{ border: 1px solid #769CAC; width: 28px; }}

            .importInstructions {{ color:#003366; }}
            .qeBody .importHdr {{ margin-top:0px; color:#003366; }}

            .FEOptions {{list-style-type: none; }}
            .FEOptions li {{ margin-top: 3px; margin-bottom: 3px; }}
            .FEOptions li img {{ padding:0 3px 0 3px; }}
            .FEOptions li p {{ margin-left:25px; margin-top:3px; }}

            div.anchorScrollContainer {{
                width: 100%;        
                overflow: auto ;
                margin: 0 auto;
            }}

            #anchorContainer table {{
                width: 99%;     
                border: none;
            }}

            #anchorContainer table>tbody    {{  
                overflow: auto;
                overflow-x: hidden;
            }}

            #anchorContainer tbody table>tbody  {{
                height:1%;
            }}

            #anchorContainer thead tr   {{
                position:relative;
                top: expression(offsetParent.scrollTop); 
            }}

            #anchorContainer td:last-child {{padding-right: 20px;}} 
            ";

            return styleContent;
        }

        /// <summary>
        /// Returns the row that tells the reader how to stop the report, naming the app twice; with
        /// isBatchMode false it returns an empty string, which leaves nothing in the page.
        /// </summary>
        private string GetBatchModeSection(bool isBatchMode, string appName)
        {
            if (isBatchMode)
            {
                return $@"
                <tr>
                    <td class=""qeBody"">
                        The statistics below are provided to you courtesy of {appName}
                        .&nbsp; If you would like to stop receiving this report or change any
                        of your other email alerts, log into {appName} and choose <b>Home tab / Email Alerts.</b>
                    </td>
                </tr>
                ";
            }

            return "";
        }

        /// <summary>
        /// Alias and entity description are both "Defects", so CreateSummary shows the defect
        /// indicators unchanged.
        /// </summary>
        private string GetSummaryDefectsSection(int userId, string appCode)
        {
            var summaryDefectsResults = _dailySummaryRepository.GetAgDailySummaryDefects(userId, appCode);
            return CreateSummary("Defect Statistics", summaryDefectsResults, "Defects", "Defects");
        }

        /// <summary>
        /// Builds the table of defects assigned to the user. The heading and column header are
        /// always written, and the rest depends on the record count: none gives an empty table,
        /// more than 50 gives a single line with the count, and 1 to 50 lists every defect.
        /// </summary>
        private string GetActiveDefectsSection(string fullName, int userId, string appCode)
        {
            var sb = new StringBuilder();
            // The full name is HTML-encoded because it is placed inside heading markup.
            sb.Append
            (
                $@"
            <tr> 
                <td class=""qeBody"">
                    <table border=""0"" width=""70%"">
                        <tr>
                            <td colspan=6><h3>Active Defects Assigned to {WebUtility.HtmlEncode(fullName)}</h3></td>
                        </tr>
                        <tr class=""rowHdr"">
                            <td width=""10%"" nowrap>Project</td>
                            <td width=""5%"" nowrap>Id</td>
                            <td width=""70%"">Title</td>
                            <td width=""5%"" nowrap>Severity</td>
                            <td width=""5%"" nowrap>Priority</td>
                            <td width=""5%"" nowrap>Date Opened</td>
                        </tr>
            "
            );

            var activeDefectsByUserResults = _activeDefectsByUserRepository.SpGetAgActiveDefectsByUserId(userId, appCode);

            // This count decides which of the three outputs below is built.
            var sendDailySummaryDefectsRecordCount = activeDefectsByUserResults.Count();

            // With no defects the header is returned with only the closing table markup that the
            // full path appends.
            if (sendDailySummaryDefectsRecordCount == 0)
            {
                return sb.Append("</table></tr>").ToString();
            }

            // Exactly 50 defects are still listed in full; 51 or more are replaced by a line such
            // as "You have 51 Defects assigned to you".
            if (sendDailySummaryDefectsRecordCount > 50)
            {
                sb.Append
                    (
                        $@"
                <tr> 
                    <td colspan=6 width=""100%"" nowrap>You have {sendDailySummaryDefectsRecordCount} Defects assigned to you (too many to display here).</td>
                </tr>
                </table>
            </tr>
                "
                    );

                return sb.ToString();
            }

            // Remembers the previous row's project name, so that consecutive rows of one project
            // show the name only on the first of them.
            var prevIndicator = string.Empty;
            var styleOdd = false;
            string style;
            foreach (var defectRecord in activeDefectsByUserResults)
            {
                // The flag flips before it is used, so the first row gets rowEven, the second
                // rowOdd, and so on alternately.
                styleOdd = !styleOdd;
                style = styleOdd ? "rowEven" : "rowOdd";

                sb.Append("<tr>");
                sb.Append($@"<td width=""10%"" class=""{style}"" nowrap>");
                if (prevIndicator != defectRecord.ProjName)
                {
                    sb.Append(WebUtility.HtmlEncode(defectRecord.ProjName));
                    prevIndicator = defectRecord.ProjName;
                }
                sb.Append("</td>");
                // Title is HTML-encoded like the project name; Id, severity and priority are
                // written as they are, and the open date is formatted as weekday abbreviation plus
                // MM/dd/yy.
                sb.Append
                (
                    $@"<td width=""5%"" class=""{style}"" nowrap>{defectRecord.BugId}</td>
                    <td width=""70%"" class=""{style}"" nowrap>{WebUtility.HtmlEncode(defectRecord.Title)}</td>
                    <td width=""5%"" class=""{style}"" nowrap>{defectRecord.SeverityCode}</td>
                    <td width=""5%"" class=""{style}"" nowrap>{defectRecord.PriorityCode}</td>
                    <td width=""5%"" class=""{style}"" nowrap>{defectRecord.DateOpened.ToString("ddd MM/dd/yy")}</td>
                </tr>
                "
                );
            }
            // Closes the inner table and the outer row opened with the header.
            sb.Append(
                @"
                </table>
            </tr>
            ");

            return sb.ToString();
        }

        /// <summary>
        /// Indicator text containing "Functional Specs" is shown with "Functional Specifications"
        /// in its place.
        /// </summary>
        private string GetFunctionalSpecSummarySection(int userId, string appCode)
        {
            var summaryFunctionalSpecsResults = _dailySummaryRepository.GetAgDailySummaryFunctionalSpecs(userId, appCode);
            return CreateSummary("Functional Specification Statistics", summaryFunctionalSpecsResults, "Functional Specifications", "Functional Specs");
        }

        /// <summary>
        /// Alias equals the entity description here, so test case indicators are shown unchanged.
        /// </summary>
        private string GetTestCaseSummarySection(int userId, string appCode)
        {
            var summaryTestCasesResults = _dailySummaryRepository.GetAgDailySummaryTestCases(userId, appCode);
            return CreateSummary("Test Case Statistics", summaryTestCasesResults, "Test Cases", "Test Cases");
        }

        /// <summary>
        /// Renders one statistics table with the columns Project, Statistic, Value and Count.
        /// Consecutive rows repeat neither the project name nor, within a project, the indicator,
        /// so each appears once at the top of its group. An empty result set gives the title and
        /// header with no data rows.
        /// </summary>
        private string CreateSummary(string summaryTitle, IEnumerable<DailySummary> dailySummary, string alias = "", string entityDesc = "")
        {
            var sb = new StringBuilder();
            sb.Append
            (
                $@"
            <tr>
                <td class=""qeBody"">
                    <table border=""0"" width=""70%"">
                        <tr>
                            <td colspan=4><h3>{summaryTitle}</h3></td>
                        </tr>
                        <tr class=""rowHdr"">
                            <td width=""10%"" nowrap>Project</td>
                            <td width=""80%"" nowrap>Statistic</td>
                            <td width=""5%"" nowrap>Value</td>
                            <td width=""5%"" nowrap>Count</td>
                        </tr>
            "
            );

            // Both trackers start empty, so the first row always shows its project name unless
            // that name is itself empty.
            var prevProjectName = string.Empty;
            var prevProjectIndicator = string.Empty;
            var styleOdd = false;
            string style;
            foreach (var dailySummaryRecord in dailySummary)
            {
                styleOdd = !styleOdd;
                style = styleOdd ? "rowEven" : "rowOdd";

                sb.Append("<tr>");
                sb.Append($@"<td width=""10%"" class=""{style}"" nowrap>");
                if (prevProjectName != dailySummaryRecord.ProjName)
                {
                    sb.Append(WebUtility.HtmlEncode(dailySummaryRecord.ProjName));
                    prevProjectName = dailySummaryRecord.ProjName;
                    // Resetting the indicator on a project change makes the first indicator of
                    // each new project appear, even when it matches the last one of the previous
                    // project.
                    prevProjectIndicator = string.Empty;
                }
                sb.Append("</td>");
                sb.Append($@"<td width=""80%"" class=""{style}"" nowrap>");
                if (prevProjectIndicator != dailySummaryRecord.Indicator)
                {
                    var indicator = dailySummaryRecord.Indicator;
                    // Replacement needs a non-blank alias that differs from entityDesc and an
                    // indicator that contains entityDesc, and then every occurrence is replaced.
                    // With alias "Functional Specifications" and entityDesc "Functional Specs",
                    // "Open Functional Specs" becomes "Open Functional Specifications".
                    if (!string.IsNullOrWhiteSpace(alias) && alias != entityDesc && indicator.Contains(entityDesc))
                    {
                        indicator = indicator.Replace(entityDesc, alias);
                    }
                    sb.Append(indicator);
                    // The repository's original indicator is stored, not the replaced text, so the
                    // next row is compared against the unmodified value.
                    prevProjectIndicator = dailySummaryRecord.Indicator;
                }
                sb.Append("</td>");
                // Statistic fills the Value column and NbrRecs fills the right-aligned Count
                // column.
                sb.Append($@"<td width=""5%"" class=""{style}"" nowrap>{dailySummaryRecord.Statistic}</td>");
                sb.Append($@"<td width=""5%"" class=""{style}"" nowrap align=""right"">{dailySummaryRecord.NbrRecs}</td>");
                sb.AppendLine("</tr>");
            }

            sb.Append
            (
                @"
                </table>
            </tr>
            "
            );

            return sb.ToString();
        }
    }
}
