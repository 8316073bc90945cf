/*
 * Sends a reminder email for each reminder-view row of one app code, then marks the matching
 * person-task row as notified. TaskReminders stores the SMTP settings in a field that
 * SendTaskReminderEmail copies for every message, so those settings exist only after TaskReminders
 * has started. For each row the processor loads the task and converts its begin date into the
 * reminded user's time zone. It then builds a snooze URL from registry settings or the given
 * server name and renders an HTML body with encoded values. A failure on one task is logged and
 * the loop moves on, and cancellation is checked only between tasks.
 */
using BatchJobs.Common.Interfaces;
using BatchJobs.Manager;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace BatchJobs
{
    public class TaskRemindersProcessor
    {
        #region Fields, Constructor

        private readonly INLogger _logger;
        private readonly IAppNameLoader _appNameLoader;
        private readonly IContextProvider _contextProvider;
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;
        private readonly IViewTaskRemindersRepository _viewTaskRemindersRepository;
        private readonly ITaskRepository _taskRepository;
        private readonly IPersonTaskRepository _personTaskRepository;
        private readonly ISendEmailProvider _sendEmailProvider;
        /// <summary>
        /// Set at the start of each TaskReminders run and read by every later send in that run;
        /// SmtpTimeout is never assigned here, so its default value is what gets copied.
        /// </summary>
        private SendEmailParameters _smtpParameters;

        public TaskRemindersProcessor(INLogger logger, IAppNameLoader appNameLoader, IContextProvider contextProvider, 
            IDateTimeFormattedHelper dateTimeFormattedHelper, IViewTaskRemindersRepository viewTaskRemindersRepository, 
            ITaskRepository taskRepository, IPersonTaskRepository personTaskRepository, ISendEmailProvider sendEmailProvider)
        {
            _logger = logger;
            _appNameLoader = appNameLoader;
            _contextProvider = contextProvider;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
            _viewTaskRemindersRepository = viewTaskRemindersRepository;
            _taskRepository = taskRepository;
            _personTaskRepository = personTaskRepository;
            _sendEmailProvider = sendEmailProvider;
        }

        #endregion

        #region Public Methods

        public void TaskReminders(CancellationToken cancellationToken, string appCode, string connectionString, 
            string smtpServer, string userName, string password, string emailSendFrom, string emailDevSendTo, string appServerName)
        {
            // The password is logged only as a fixed mask, and the connection string goes through
            // ClearConnectionString before it is written to the log.
            _logger.LogDebug("The TaskReminder job has started. AppCode: {0}, SMTPServer: {1}, Username: {2}, Password: {3}, EmailSendFrom: {4}, EmailDevSendTo: {5} and ConnectionString: {6}.", 
                appCode, smtpServer, userName, "******", emailSendFrom, emailDevSendTo, connectionString.ClearConnectionString());

            _smtpParameters = new SendEmailParameters
            {
                SmtpServer = smtpServer,
                UserName = userName,
                Password = password,
                EmailDevSendTo = emailDevSendTo,
                EmailSendFrom = emailSendFrom
            };

            var viewTaskRemindersList = _viewTaskRemindersRepository.GetCollection(x => x.AppCode == appCode);
            var viewTaskRemindersCount = viewTaskRemindersList.Count();
            _logger.LogDebug("{0} tasks to be reminded about were found.", viewTaskRemindersCount);

            foreach (var viewTaskReminder in viewTaskRemindersList)
            {
                _logger.LogDebug("Processing the task with the ID {0}...", viewTaskReminder.Id);

                try
                {
                    // The view row's Id is used as the task id, while the recipient's user id and
                    // address come from the view row rather than from the task.
                    var task = _taskRepository.Get(viewTaskReminder.Id);
                    SendTaskReminderEmail(appCode, viewTaskReminder.UserId, viewTaskReminder.Email, task, appServerName);
                }
                catch (Exception ex)
                {
                    // Catching per task keeps one bad task from stopping the rest; if the send
                    // throws, UpdatePersonTasksTable is not reached, so that person-task row stays
                    // unflagged.
                    _logger.LogError("The reminder for the task with the ID {0} could not be sent: {1}", viewTaskReminder.Id, ex);
                }

                // Checked after each task, including a failed one, so a cancel request still lets
                // the current task finish before the method returns.
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                    return;
                }
            }
        }

        #endregion

        #region Private Methods
            
        private void SendTaskReminderEmail(string appCode, int userId, string email, ProjectTask task, string appServerName)
        {
            var appName = GetAppName(appCode);
            // A task without a begin date gets an empty string, which leaves the bold date in the
            // body empty and TaskDate empty in the URL.
            var dateBegin = task.DateBegin.HasValue ? GetUserTaskDateStr(task.DateBegin.Value, userId, task.ProjectId) : "";
                
            var url = GetURL(task.Id, appCode, dateBegin, appServerName);
            var body = GetBody(appName, dateBegin, url, email, task);
                
            var subject = string.Format("{0} reminder from {1}", task.TaskTypeCode, appName);
            // The placeholders are out of order on purpose: argument {0} is the address and {1} is
            // the subject.
            _logger.LogDebug("Sending an email with the subject '{1}' to {0}. AppName: {2}.", email, subject, appName);

            // A new parameter object is built for every message from the shared settings plus
            // subject, body and recipient, so the stored _smtpParameters is never changed.
            _sendEmailProvider.SendEmail(
                new SendEmailParameters
                {
                    SmtpServer = _smtpParameters.SmtpServer,
                    UserName = _smtpParameters.UserName,
                    Password = _smtpParameters.Password,
                    EmailDevSendTo = _smtpParameters.EmailDevSendTo,
                    EmailSendFrom = _smtpParameters.EmailSendFrom,
                    SmtpTimeout = _smtpParameters.SmtpTimeout,
                    Subject = subject,
                    Body = body,
                    SendTo = email
                });

            // Reached only after SendEmail returns without throwing.
            UpdatePersonTasksTable(task.Id, userId);
        }
            
        private string GetAppName(string appCode)
        {
            var appName = string.Empty;
            // Four fixed codes map to hard-coded display names without calling the loader; any
            // other code, null included, is resolved by the app name loader.
            switch (appCode)
            {
                case "DefectTracker":
                    appName = "Defect Tracker";
                    break;
                case "JalvaTo":
                    appName = "Software Planner";
                    break;
                case "agAtrium":
                    appName = "Atrium";
                    break;
                case "agPO":
                    appName = "Pragmatic Office";
                    break;
                default:
                    appName = _appNameLoader.GetAppName(appCode);
                    break;
            }

            return appName;
        }

        private string GetURL(int taskId, string appCode, string dateBegin, string appServerName)
        {
            // The scheme is https only when the ForceSSL registry value is exactly "Y"; "y", any
            // other value or a missing value gives http.
            var http = string.Format("http{0}", RegistryManager.GetInformationFromRegistry(appCode, "ForceSSL", null) == "Y" ? "s" : "");
            // A non-blank appServerName overrides the registry IPAddress; the job passes an empty
            // string by default, which falls back to the registry.
            var ip = string.IsNullOrWhiteSpace(appServerName) ? RegistryManager.GetInformationFromRegistry(appCode, "IPAddress", null) : appServerName;

            // The values are inserted as they are; GetBody attribute-encodes the finished URL
            // before putting it into the link.
            return string.Format("{0}://{1}/common/Logon.asp?WCI=tplGeneric&WCE=SnoozeReminder&TaskId={2}&AppCode={3}&TaskDate={4}",
                http, ip, taskId, appCode, dateBegin);
        }
            
        private string GetUserTaskDateStr(DateTime taskDate, int userId, int projId)
        {
            // Called first so that the time-zone conversion and date formatting that follow run in
            // this user's and project's context.
            _contextProvider.FillContext(userId, projId);
            var userTaskDate = _dateTimeFormattedHelper.GetDateTimeUsingTzOffset(taskDate);
            return _dateTimeFormattedHelper.GetFormattedValueForDateProp(userTaskDate);
        }

        private string GetBody(string appName, string dateBegin, string url, string email, ProjectTask task)
        {
            // Placeholders {0} and {1} take the app name, {2} the date, {3} the URL with {4}, the
            // URL-encoded address, appended as the Email parameter, {5} the task type, {6} the
            // title and {7} to {14} the optional rows; doubled braces in the style block are
            // string.Format escapes for literal braces.
            var body = string.Format(@"
            <html>
                <head>
                    <meta http-equiv=""Content - Type"" content=""text / html; charset = windows - 1252"">
                    <title>Reminder from {0}</title>            
                    <STYLE TYPE = text/css>
                        BODY {{ 
                            {{ margin: 5px; font - family: verdana,geneva,helvetica,arial; font - size: 9 pt}} 
                        }}
                        TD {{ 
                            {{ font - family: verdana,geneva,helvetica,arial; font - size: 9 pt}} 
                        }}
                    </STYLE>
                </head>
                <body bgcolor = ""white"">
                    <p>
                        <font face = ""Arial"" >Hello,</font>      
                    </p>      
                    <p>      
                        <font face = ""Arial"">This is an automated reminder from {1}
                            The task below has a begin date of <b>{2}</b>:<br><br>
         
                            <a href = ""{3}&AL=Y&Email={4}""><h5>Remind Me Later >>></h5></a>
             
                            <h2>{5}</h2>
                
                            <table border = ""1"" width = ""80%"">                   
                                <tr>                   
                                    <td width = ""5%"" bgcolor = ""#336699"" nowrap>
                                        <font color = ""white"" face = ""Arial""><b>Task</b></font>
                                    </td>
                                    <td width = ""75%"" bgcolor = ""#FFFFFF"")>
                                        <font face = ""Arial"">{6}</font>
                                    </td>
                                </tr>
                                {7}
                                {8}
                                {9}
                                {10}
                                {11}
                                {12}
                                {13}
                                {14}
                            </table>
                        </font>
                    </p>
                </body>
            </html>
            ",
            
            HttpUtility.HtmlEncode(appName), HttpUtility.HtmlEncode(appName), HttpUtility.HtmlEncode(dateBegin),
            HttpUtility.HtmlAttributeEncode(url), HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(email)),
            HttpUtility.HtmlEncode(task.TaskTypeCode), HttpUtility.HtmlEncode(task.Title),
            //Parameters
            GetTableRow("Description", task.Description),
            GetTableRow("Status", task.StatusCode),
            GetTableRow("% Complete", task.PctComplete.ToString()),
            GetTableRow("Priority", task.PriorityCode),
            GetTableRow("Date Due", task.DateDue.HasValue ? task.DateDue.Value.ToString() : ""),
            GetTableRow("Owner", task.OwnerName),
            GetTableRow("Requested By", task.RequestedBy),
            GetTableRow("Assigned To", task.AssignedToName));

            // Collapses each CRLF and the indentation after it into one space, so the multi-line
            // template becomes a single line; for example, a CRLF followed by twelve spaces and
            // "<tr>" becomes " <tr>".
            return Regex.Replace(body, @"(\r\n\s+)|(\r\n+)", " ");
        }

        private string GetTableRow(string name, string value)
        {
            // A blank value drops the whole row, so a task with no description gets no Description
            // row at all.
            if (string.IsNullOrWhiteSpace(value))
                return "";

            // Only the value is HTML-encoded; the label is inserted as it is.
            return string.Format(@"
            <tr>
                <td width=""5%"" bgcolor=""#336699"" nowrap>
                    <font color = ""white"" face = ""Arial""><b>{0}</b></font>
                </td>
                <td width = ""75%"" bgcolor = ""#FFFFFF"">
                    <font face = ""Arial"">{1}</font>
                </td>
            </tr>
            ", name, HttpUtility.HtmlEncode(value));
        }

        /// <summary>
        /// Flags the PersonTask row of the reminded user for the task, so the task's other recipients
        /// keep their own reminders. If there is none, nothing is updated.
        /// </summary>
        private void UpdatePersonTasksTable(int taskId, int userId)
        {
            // Only the first row matching both the task and the user is taken; any other matches
            // are left as they are.
            var personTask = _personTaskRepository.GetCollection(x => x.TaskId == taskId && x.UserId == userId).FirstOrDefault();

            if (personTask == null)
                return;

            personTask.IsNotified = true;
            // Stamped with local server time.
            personTask.DateUpdated = DateTime.Now;
            personTask.UpdateUserId = 999999;
            _personTaskRepository.Update(personTask);
        }

        #endregion
    }
}
