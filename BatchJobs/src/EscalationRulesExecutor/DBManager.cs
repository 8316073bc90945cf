/*
 * Gives the escalation rules batch job its data access. It loads the active rules of active
 * projects that belong to paying or trial accounts. It also reads rule actions, preferences,
 * users, hosts, fields and email templates, and writes escalation state back into extended
 * attributes. GetItems builds one SQL query per rule through GenerateSelectItemsCommand and
 * collects the ids and titles of the matching items. When that query fails, it logs the error and
 * emails the rule's last updater instead of throwing. The user lookups and filter building read
 * ids from the shared request context, so the caller must set that context first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BatchJobs.Common.Interfaces;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business.Email;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using qacServiceManager.Logger.Inteface;

namespace BatchJobs.EscalationRulesExecutor
{
    public class DBManager
    {
        private readonly IEscalationRuleRepository _escalationRuleRepository;
        private readonly IEscalationRuleActionRepository _escalationRuleActionRepository;
        private readonly IProjectRepository _projectRepository;
        private readonly IDeptAppRepository _deptAppRepository;
        private readonly IPreferenceRepository _preferenceRepository;
        private readonly ICustomSQLRepository _customSQLRepository;
        private readonly IPersonCurrProjRepository _personCurrProjRepository;
        private readonly IExtendedAttributesRepository _extendedAttributesRepository;
        private readonly ITestHostRepository _testHostRepository;
        private readonly IEmailTemplateRepository _emailTemplateRepository;
        private readonly IMetadataManager _metadataManager;
        private readonly IDbLogManager _dbLogManager;
        private readonly IFilterManager _filterManager;
        /// <summary>
        /// The request context supplies the project id for user lookups, and the project,
        /// department and user ids for filter building.
        /// </summary>
        private readonly IContextProvider _contextProvider;
        private readonly INLogger _logger;
        private readonly ISendEmailProvider _sendEmailProvider;

        public DBManager(IEscalationRuleRepository escalationRuleRepository,
            IEscalationRuleActionRepository escalationRuleActionRepository,
            IProjectRepository projectRepository,
            IDeptAppRepository deptAppRepository,
            IPreferenceRepository preferenceRepository,
            ICustomSQLRepository customSQLRepository,
            IPersonCurrProjRepository personCurrProjRepository,
            IExtendedAttributesRepository extendedAttributesRepository,
            ITestHostRepository testHostRepository,
            IEmailTemplateRepository emailTemplateRepository,
            IMetadataManager metadataManager,
            IDbLogManager dbLogManager,
            IFilterManager filterManager,
            IContextProvider contextProvider,
            INLogger logger,
            ISendEmailProvider sendEmailProvider)
        {
            _escalationRuleRepository = escalationRuleRepository;
            _escalationRuleActionRepository = escalationRuleActionRepository;

            _projectRepository = projectRepository;
            _deptAppRepository = deptAppRepository;
            _preferenceRepository = preferenceRepository;
            _customSQLRepository = customSQLRepository;
            _personCurrProjRepository = personCurrProjRepository;
            _extendedAttributesRepository = extendedAttributesRepository;
            _testHostRepository = testHostRepository;
            _emailTemplateRepository = emailTemplateRepository;
            _metadataManager = metadataManager;
            _dbLogManager = dbLogManager;
            _contextProvider = contextProvider;
            _filterManager = filterManager;
            _logger = logger;
            _sendEmailProvider = sendEmailProvider;
        }

        /// <summary>
        /// Rules are filtered in memory, with one project lookup and one subscription lookup per
        /// active rule. The result is ordered by project, entity code and ApplyOrder, so the rules
        /// of one project and entity come out in ApplyOrder sequence.
        /// </summary>
        public List<EscalationRule> LoadEscalationRules()
        {
            var result = new List<EscalationRule>();

            var rules = _escalationRuleRepository.GetCollection(x => x.IsActive);

            foreach (var rule in rules)
            {
                var project = _projectRepository.Get(rule.ProjectId);
                if (project == null || !project.IsActive)
                {
                    continue;
                }

                // A rule is kept only if its department has a subscription with no end date that
                // is either a trial or has a CCExpireDate later than now. Example: a paying
                // account whose CCExpireDate was yesterday is skipped, while a subscription with
                // CCNbr "Trial" is kept whatever its expiry.
                var dept = _deptAppRepository.GetByDeptId(project.DeptId);

                //do not show escalation rules for the inactive account
                if (dept == null || dept.DateSubEnd != null || (dept.CCNbr != "Trial" && !(dept.CCExpireDate > DateTime.Now)))
                {
                    continue;
                }
                result.Add(rule);
            }
            return result.OrderBy(x => x.ProjectId).ThenBy(x => x.EntityCode).ThenBy(x => x.ApplyOrder).ToList();
        }

        public List<EscalationRuleAction> GetEscalationRuleActions(int ruleId)
        {
            // A rule's actions come back in order of DateUpdated, oldest first.
            return _escalationRuleActionRepository.GetCollection(x => x.RuleId == ruleId).OrderBy(x => x.DateUpdated).ToList();
        }

        public void WriteLog(string severityCode, string errorSource, int errorNumber, string description)
        {
            // The argument order differs: Add takes the number before the source, while this
            // method takes the source before the number.
            _dbLogManager.Add(severityCode,errorNumber, errorSource, description);
        }

        /// <summary>
        /// Return value of a preference for a particular project
        /// </summary>
        /// <param name="code"></param>
        /// <param name="projectId"></param>
        /// <returns>First value from the Preferences table</returns>
        public string GetPreferenceValue(string code, int projectId)
        {
            // Only department-wide preferences of the project's department are read, meaning rows
            // with ProjectId 0; project-specific rows are not used. The method returns null when
            // the project is unknown or no row matches, and the first value when several match.
            Project project = _projectRepository.Get(projectId);

            if (project == null)
            {
                return null;
            }

            return _preferenceRepository.GetCollection(x => x.DeptId == project.DeptId && x.ProjectId == 0 && x.Code == code).Select(x => x.Value).FirstOrDefault();
        }

        public int? GetUserId(string userName)
        {
            // Returns null when no user of the current project has this trimmed name.
            return GetPersonByName(userName)?.Id;
        }

        public string GetUserEmail(string userName)
        {
            return GetPersonByName(userName)?.Email;
        }

        private Person GetPersonByName(string personName)
        {
            // Both sides are trimmed, so a name with stray spaces still matches. A null personName
            // makes Trim throw. The search covers only users of the request context's project.
            var personNameTrimmed = personName.Trim();
            return _personCurrProjRepository.GetUsersByProjId(_contextProvider.RequestContext.ProjId, x => x.PersonName.Trim() == personNameTrimmed).FirstOrDefault();
        }

        public string GetUserEmail(int userId)
        {
            // Only users of the request context's project are searched, so the id of a user
            // outside that project yields null.
            return _personCurrProjRepository.GetUsersByProjId(_contextProvider.RequestContext.ProjId, x => x.Id == userId).FirstOrDefault()?.Email;
        }

        public int? GetHostId(string hostTitle)
        {
            // Returns the first host whose title matches exactly, or null when there is none.
            return _testHostRepository.GetCollection(x => x.Title == hostTitle).FirstOrDefault()?.Id;
        }

        public IEnumerable<Metadata> GetProjectFields(string entityCode, int projectId)
        {
            return _metadataManager.GetProjectFields(entityCode.ToEntityCode(), projectId);
        }

        public void UpdateLastEscalationFields(IHasEscalationRule entity, int id, string entityCode)
        {
            // A null entity is a no-op, so callers need not check first.
            if (entity == null)
            {
                return;
            }

            //For some entities, EscalationRule definition does not match to EntityCode in the Extended Attributes table 
            if (entityCode.ToEntityCode() == EntityCode.ProjectTasks)
            {
                // Example: a rule whose code maps to ProjectTasks, called with id 42, updates the
                // row with FKId 42 and EntityCode "Tasks".
                entityCode = "Tasks";
            }

            var extendedAttribute =
                    _extendedAttributesRepository.GetCollection(x => x.FKId == id && x.EntityCode == entityCode).
                        FirstOrDefault();

            // Only an existing row is updated. When none matches, the escalation state is not
            // saved anywhere.
            if (extendedAttribute != null)
            {
                extendedAttribute.NbrEscalations = entity.NbrEscalations;
                extendedAttribute.LastEscalationRuleId = entity.LastEscalationRuleId;
                extendedAttribute.LastEscalationRule = entity.LastEscalationRule;
                extendedAttribute.DateLastEscalated = entity.DateLastEscalated;

                _extendedAttributesRepository.Update(extendedAttribute);
            }
        }

        public string GetEmailTemplateBody(int templateId)
        {
            // Returns null when the template does not exist.
            return _emailTemplateRepository.Get(templateId)?.EmailBody;
        }

        public Dictionary<int, string> GetItems(EscalationRule rule, SendEmailParameters smtpParameters)
        {
            _logger.LogDebug("[{0}.{1}] Getting items for the rule with the ID {2}.",
                nameof(DBManager),
                nameof(GetItems),
                rule.Id);

            // Building the query happens outside the try, so an exception thrown while building it
            // reaches the caller and skips the email path.
            var sqlText = GenerateSelectItemsCommand(rule);
            var itemsInfo = new Dictionary<int, string>();

            try
            {
                // Each row must carry Id and Title columns, which the generated query aliases.
                // Rows whose Id does not parse as an integer are skipped, and a null Title is
                // stored as null.
                _customSQLRepository.RunSqlAndDoActionForRows(sqlText, (row, columns) =>
                {
                    if (row != null && row.Any())
                    {
                        if (int.TryParse(row["Id"]?.ToString(), out var itemId))
                        {
                            itemsInfo.Add(itemId, row["Title"]?.ToString());
                        }
                    }
                });
            }
            catch (Exception exception)
            {
                // The error is logged and reported but not rethrown. The caller gets the items
                // collected before the failure, or an empty dictionary. The {4} placeholder puts
                // the message and the SQL on separate lines.
                _logger.LogError("[{0}.{1}] Unable to get data from the database. {4}Exception message: '{2}'. {4}SQL command: {3}.",
                    nameof(DBManager),
                    nameof(GetItems),
                    exception.Message,
                    sqlText,
                    Environment.NewLine);

                //Send notification message
                var email = GetUserEmail(rule.UpdateUserId);
                // The notice goes to the rule's last updater, looked up among the current
                // project's users. If no email is found, nothing is sent. The SMTP settings are
                // copied from smtpParameters, while the subject, body, recipient and sender name
                // are set here.
                if (!string.IsNullOrWhiteSpace(email))
                {
                    _sendEmailProvider.SendEmail(new SendEmailParameters
                    {
                        SmtpServer = smtpParameters.SmtpServer,
                        UserName = smtpParameters.UserName,
                        Password = smtpParameters.Password,
                        EmailDevSendTo = smtpParameters.EmailDevSendTo,
                        EmailSendFrom = smtpParameters.EmailSendFrom,
                        SmtpTimeout = smtpParameters.SmtpTimeout,
                        Subject = "Escalation rule: incorrect syntax",
                        Body = $"The escalation rule '{rule.Title}' (ID: {rule.Id}) has incorrect syntax.<br>Exception message: '{exception.Message}'<br>SQL command:<br>'{sqlText}'",
                        SendTo = email,
                        FromName = "QAComplete"
                    });
                }
            }

            return itemsInfo;
        }

        /// <summary>
        /// The query takes the items of the rule's project that are in the rule's status. For each
        /// item it finds when the item last entered that status, using audit rows whose NewValue
        /// equals the current status. It falls back to the item's creation date when no such audit
        /// exists. It keeps the items whose date lies more than Duration units before now. Example:
        /// Duration 3 with "Days" returns an item that became Open five days ago, but not one that
        /// became Open yesterday.
        /// </summary>
        private string GenerateSelectItemsCommand(EscalationRule rule)
        {
            string table = null;
            string idField = null;
            string idCondition = null;
            string titleField = null;
            string statusField = null;
            string additionalCondition = null;

            // A FilterId of null or 0 means no filter. Otherwise the saved filter becomes a
            // condition against the alias T and is ANDed into the WHERE clause.
            if (rule.FilterId != null && rule.FilterId != 0)
            {
                var filterConditions = _filterManager.GetFilterString((int) rule.FilterId, rule.EntityCode, _contextProvider.RequestContext.ProjId, _contextProvider.RequestContext.DeptId, _contextProvider.RequestContext.UserId, "T");
                if (!string.IsNullOrWhiteSpace(filterConditions))
                {
                    additionalCondition = $" AND ({filterConditions})";
                }
            }

            switch (rule.EntityCode.ToEntityCode())
            {
                case EntityCode.Bugs:
                    table = "View_Bugs";
                    idField = "BugId";
                    // Bug audits are matched under either the Defects or the Bugs entity code.
                    idCondition = "(A.EntityCode='Defects' or A.EntityCode='Bugs')";
                    titleField = "Title";
                    statusField = "StatusCode";
                    break;
                case EntityCode.Contacts:
                    table = "View_Contacts";
                    idField = "ContactId";
                    idCondition = "A.EntityCode='Contacts'";
                    titleField = "ContactPerson";
                    statusField = "Status";
                    break;
                case EntityCode.ProjectTasks:
                    table = "View_Tasks";
                    idField = "TaskId";
                    idCondition = "A.EntityCode='ProjectTasks'";
                    titleField = "Title";
                    statusField = "StatusCode";
                    // Because of +=, any filter condition is kept and the task type test is
                    // appended. Appending to a null string yields just this text.
                    additionalCondition += " AND T.TaskTypeCode ='ProjectTasks' "; //if the ProjectTasks and ModelTasks are both exist AND TaskId=X
                    break;
                case EntityCode.FunctionalSpecs:
                    table = "View_FunctionalSpecs";
                    idField = "FunctSpecId";
                    idCondition = "A.EntityCode='FunctionalSpecs'";
                    titleField = "Title";
                    statusField = "StatusCode";
                    break;
                case EntityCode.Tests:
                    table = "View_Tests";
                    idField = "TestId";
                    idCondition = "A.EntityCode='Tests'";
                    titleField = "Title";
                    statusField = "StatusCode";
                    break;
                default:
                    // An unsupported entity code gets a query that returns no rows, so GetItems
                    // yields an empty result.
                    return $"Select BugId as Id, Title from Bugs Where 1=0";
            }

            // Single quotes in StatusCode and DurationUnits are doubled so that each value stays
            // inside its SQL string literal. A DurationUnits value outside the listed ones makes
            // the CASE yield NULL, and then no row passes the date test.
            return $@"Select D.{idField} AS Id, D.{titleField} As Title From 
(Select T.{idField},T.{titleField},Max(IsNULL(A.DateCreated,T.DateCreated)) AS LastDate From {table} T
Left JOIN Audits A ON T.{idField}=A.FKId And {idCondition} And T.ProjId= A.ProjId And (A.Title like '%Updated StatusCode' Or A.Title like '%Updated Status') And A.NewValue = T.{statusField}
Where T.ProjId={rule.ProjectId} And T.{statusField}='{rule.StatusCode.Replace("'","''")}'
{additionalCondition}
Group By T.{idField},T.{titleField}) D
Where D.LastDate < CASE '{rule.DurationUnits.Replace("'", "''")}' WHEN 'Minutes' Then DateAdd(n,-1* {rule.Duration}, getdate())
	When 'Hours' Then DateAdd(hh,-1* {rule.Duration}, getdate())
	When 'Days' Then DateAdd(dd,-1* {rule.Duration}, getdate()) 
	When 'Weeks' Then DateAdd(ww,-1* {rule.Duration}, getdate())
	When 'Months' Then DateAdd(mm,-1* {rule.Duration}, getdate())
	When 'Years' Then DateAdd(yy,-1* {rule.Duration}, getdate()) END";
        }
    }
}
