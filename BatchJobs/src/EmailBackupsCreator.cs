/*
 * Builds a backup of each eligible department for one application code. The backup is a set of CSV
 * exports of the department's work items and lists, packed into a password-protected zip,
 * published under a web directory and announced by email with a download link. EmailBackups drives
 * the run: it loads the frequency settings and skips departments already backed up today or not
 * due. For each due department it calls BackupDbTables, CreateZipFileBackup,
 * CopyFileToPublishingDirectory and the send helpers, then calls DeleteOldBackups once at the end.
 * BackupDbTables fans out to BackupDbTableToCSV/BackupToFile and BackupDbListToCSV. The send
 * helpers read the SMTP settings that EmailBackups stores in _smtpParameters, so they must not be
 * called before it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Repository;
using BatchJobs.Manager;
using BatchJobs.Common.Interfaces;
using ZALNETIA.Core.Contracts.Business.Email;
using FieldInfo = ZALNETIA.Common.ContentForExportToFileCreator.FieldInfo;

namespace BatchJobs
{
    /// <summary>
    /// Besides its injected dependencies, an instance holds the SMTP settings of the latest run and
    /// two project caches that are never cleared, so a later run on the same instance reuses
    /// project data loaded by an earlier one.
    /// </summary>
    public class EmailBackupsCreator
    {
        private readonly INLogger _logger;
        private readonly IAppNameLoader _appNameLoader;
        private readonly IZipProvider _zipProvider;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IHtmlToPlainTextConverter _htmlToPlainTextConverter;
        private readonly IUnicodeConverter _unicodeConverter;
        private readonly IDeptAppRepository _deptAppRepository;
        private readonly IValidationRepository _validationRepository;
        private readonly IListManagerRepository _listManagerRepository;
        private readonly IEmailBackupRepository _emailBackupRepository;
        private readonly ICompanyRepository _companyRepository;
        private readonly IDeptRepository _deptRepository;
        private readonly IMetadataRepository _metadataRepository;
        private readonly IDefectRepository _defectRepository;
        private readonly IProjectRepository _projectRepository;
        private readonly IRequirementRepository _requirementRepository;
        private readonly ITaskRepository _taskRepository;
        private readonly IContactRepository _contactRepository;
        private readonly ITestSetRepository _testSetRepository;
        private readonly ITestConfigurationRepository _testConfigurationRepository;
        private readonly IReleaseRepository _releaseRepository;
        private readonly ITestCaseRepository _testCaseRepository;
        private readonly IListRepository _listRepository;
        private readonly ITestRepository _testRepository;
        private readonly ISendEmailProvider _sendEmailProvider;
        // The root of the runner's drive (c: where it is installed); without a drive letter Mono finds it too.
        private const string BatchJobsDirectoryName = @"\psBatchJobs\";
        /// <summary>
        /// Month-first date with a 24-hour clock; GetValue applies it with the invariant culture,
        /// and BackupDbListToCSV hands it to the list exporter.
        /// </summary>
        private const string DateFormatForValuesIntoFile = "MM/dd/yyyy HH:mm:ss";
        /// <summary>
        /// Rows fetched per page in BackupToFile; for 2500 matching rows the pages start at 0, 1000
        /// and 2000, and the remaining count goes 2500, 1500, 500, -500, so the loop stops after
        /// three pages.
        /// </summary>
        private const int PageSize = 1000;
        /// <summary>
        /// Assigned at the start of EmailBackups; every send helper copies its server, credentials
        /// and sender fields into a new parameter object.
        /// </summary>
        private SendEmailParameters _smtpParameters;
        /// <summary>
        /// Department id to the ids of its projects, filled the first time BackupToFile sees a
        /// department, so the nine entity exports of one department share a single project query.
        /// </summary>
        private Dictionary<int, IEnumerable<int>> deptAndTheirProjCache = new Dictionary<int, IEnumerable<int>>();
        /// <summary>
        /// Project id to project name, filled together with the cache above; GetValue uses it to
        /// print the project name in the ProjectId column.
        /// </summary>
        private Dictionary<int, string> projAndTheirNameCache = new Dictionary<int, string>();

        /// <summary>
        /// Only the first entry is read: ReplaceFieldsForSearch renames a metadata field named
        /// FolderId to FolderName, so reflection reads the FolderName property instead.
        /// </summary>
        private readonly Dictionary<string, string> _replaceFolder = new Dictionary<string, string> { { "FolderId", "FolderName" } };

        /// <summary>
        /// Per entity code, metadata key names renamed to "Id" so GetValue finds the entity's Id
        /// property by reflection; for example a Defect field named BugId is read from Id. Release
        /// has no entry, so only the folder rename applies to it.
        /// </summary>
        private readonly List<Tuple<EntityCode, Dictionary<string, string>>> _replaceList = new List<Tuple<EntityCode, Dictionary<string, string>>>
        {
            new Tuple<EntityCode, Dictionary<string, string>>
                (EntityCode.Defect, new Dictionary<string, string> { { "BugId", "Id" } }),
            new Tuple<EntityCode, Dictionary<string, string>>
                (EntityCode.Requirement, new Dictionary<string, string> { { "FunctSpecId", "Id" } }),
            new Tuple<EntityCode, Dictionary<string, string>>
                (EntityCode.Test, new Dictionary<string, string> { { "TestId", "Id" } }),
            new Tuple<EntityCode, Dictionary<string, string>>
                (EntityCode.TestSet, new Dictionary<string, string> { { "TestSetId", "Id" } }),
            new Tuple<EntityCode, Dictionary<string, string>>
                (EntityCode.TestConfiguration, new Dictionary<string, string> { { "ConfigId", "Id" } }),
            new Tuple<EntityCode, Dictionary<string, string>>
                (EntityCode.ProjectTask, new Dictionary<string, string> { { "TaskId", "Id" } }),
            new Tuple<EntityCode, Dictionary<string, string>>
                (EntityCode.Contact, new Dictionary<string, string> { { "ContactId", "Id" } }),
            new Tuple<EntityCode, Dictionary<string, string>>
                (EntityCode.TestCase, new Dictionary<string, string> { { "TestCaseId", "Id" } })
        };

        /// <summary>
        /// Stores each dependency as given; no argument is checked for null here.
        /// </summary>
        public EmailBackupsCreator(
            INLogger logger,
            IDeptAppRepository deptAppRepository,
            IValidationRepository validationRepository,
            IListManagerRepository listManagerRepository,
            IEmailBackupRepository emailBackupRepository,
            IAppNameLoader appNameLoader,
            ICompanyRepository companyRepository,
            IDeptRepository deptRepository,
            IZipProvider zipProvider,
            IMetadataRepository metadataRepository,
            ISortingParamsFactory sortingParamsFactory,
            IDefectRepository defectRepository,
            IProjectRepository projectRepository,
            IHtmlToPlainTextConverter htmlToPlainTextConverter,
            IUnicodeConverter unicodeConverter,
            IRequirementRepository requirementRepository,
            ITaskRepository taskRepository,
            IContactRepository contactRepository,
            ITestSetRepository testSetRepository,
            ITestConfigurationRepository testConfigurationRepository,
            IReleaseRepository releaseRepository,
            ITestCaseRepository testCaseRepository,
            IListRepository listRepository,
            IPagingParamsFactory pagingParamsFactory,
            ITestRepository testRepository,
            ISendEmailProvider sendEmailProvider
            )
        {
            _logger = logger;
            _deptAppRepository = deptAppRepository;
            _validationRepository = validationRepository;
            _listManagerRepository = listManagerRepository;
            _emailBackupRepository = emailBackupRepository;
            _appNameLoader = appNameLoader;
            _companyRepository = companyRepository;
            _deptRepository = deptRepository;
            _zipProvider = zipProvider;
            _metadataRepository = metadataRepository;
            _sortingParamsFactory = sortingParamsFactory;
            _defectRepository = defectRepository;
            _projectRepository = projectRepository;
            _htmlToPlainTextConverter = htmlToPlainTextConverter;
            _unicodeConverter = unicodeConverter;
            _requirementRepository = requirementRepository;
            _taskRepository = taskRepository;
            _contactRepository = contactRepository;
            _testSetRepository = testSetRepository;
            _testConfigurationRepository = testConfigurationRepository;
            _releaseRepository = releaseRepository;
            _testCaseRepository = testCaseRepository;
            _listRepository = listRepository;
            _pagingParamsFactory = pagingParamsFactory;
            _testRepository = testRepository;
            _sendEmailProvider = sendEmailProvider;
        }


        /// <summary>
        /// Runs one backup pass for appCode. backupEmail may be blank; when set, it receives a copy
        /// of every backup mail and an error mail for each department that fails. A failure in one
        /// department is caught so the loop continues with the next one.
        /// </summary>
        public void EmailBackups(CancellationToken cancellationToken, string appCode, string connectionString, string smtpServer, string userName, string password, string emailSendFrom, string emailDevSendTo, string backupEmail)
        {
            // The password argument is logged as "***", and the connection string is logged only
            // after ClearConnectionString has processed it.
            _logger.LogDebug("The EmailBackups job has started. AppCode: {0}, SMTPServer: {1}, Username: {2}, Password: {3}, EmailSendFrom: {4}, EmailDevSendTo: {5}, BackupEmail: {6} and ConnectionString: {7}.",
                appCode, smtpServer, userName, "***", emailSendFrom, emailDevSendTo, backupEmail, connectionString.ClearConnectionString());
            // One Validation per department: ProjectId carries the department id and Code carries
            // the frequency text that IsNowBackup reads.
            var validationSettings = GetEmailBackupsInfo(appCode);
            var index = 1;
            var total = validationSettings.Count;
            _smtpParameters = new SendEmailParameters
            {
                SmtpServer = smtpServer,
                UserName = userName,
                Password = password,
                EmailDevSendTo = emailDevSendTo,
                EmailSendFrom = emailSendFrom
            };
            _logger.LogDebug("{0} email backups to process were found.", total);
            var deptsIds = validationSettings.Select(x => x.ProjectId).ToArray();
            // A single query for all candidate departments loads the active backup records created
            // between today's midnight and the next one. A record exists only after
            // CopyFileToPublishingDirectory has run, so a department whose zip was missing will be
            // tried again on a later run the same day.
            var emailBackups = _emailBackupRepository.GetCollection(x => deptsIds.Contains(x.DeptId) && x.IsActive && x.DateCreated >= DateTime.Today && x.DateCreated < DateTime.Today.AddDays(1)).ToList();
            foreach (var info in validationSettings)
            {
                // The try wraps a single department, so an exception skips only the rest of that
                // department's work.
                try
                {
                    // Cancellation is checked before each department; break leaves the loop, but
                    // DeleteOldBackups below still runs.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                        break;
                    }
                    _logger.LogDebug("Processing a backup [{0} of {1}]. AppCode: {2}, DeptId: {3}, Frequency: {4}.", index, total, info.AppCode, info.ProjectId, info.Code);
                    // The counter advances before the skip checks, so the progress numbers count
                    // skipped departments too.
                    index++;
                    //Checking if the email backup for this department was already made today.
                    var todaysBackup = emailBackups.FirstOrDefault(x => x.DeptId == info.ProjectId);
                    if (todaysBackup != null)
                    {
                        _logger.LogDebug($"The backup for department '{todaysBackup.DeptId}' was skipped because it was already processed at '{todaysBackup.DateCreated}'.");
                        continue;
                    }
                    // A department due today but without a record from earlier today gets a full
                    // export, zip, publish and mail.
                    if (IsNowBackup(info.Code))
                    {
                        // BackupDbTables returns null when cancelled midway; the check below
                        // breaks before that null list can reach CreateZipFileBackup.
                        var fileNames = BackupDbTables(info.ProjectId, appCode, cancellationToken);                       
                        if (cancellationToken.IsCancellationRequested)
                        {
                            _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                            break;
                        }

                        // An empty string when no password setting exists; it is passed to the zip
                        // provider unchanged.
                        var filePassword = GetFilePassword(info.ProjectId, info.AppCode);

                        // CreateZipFileBackup also deletes the CSV files it zipped, so only the
                        // zip remains in the working directory.
                        var fileToEmail = CreateZipFileBackup(info.ProjectId, fileNames, filePassword);

                        // Stays empty when the zip is missing, which leaves the link in the mail
                        // body empty, and no backup record is written.
                        var publicFileName = string.Empty;
                        if (File.Exists(fileToEmail))
                        {
                            publicFileName = CopyFileToPublishingDirectory(fileToEmail, appCode, info.ProjectId);
                        }
                        else
                        {
                            _logger.LogDebug("The file '{0}' was not copied because it does not exist.", fileToEmail);
                        }

                        // Addresses are the Description values of the department's
                        // EmailBackups-Emails settings, in the order the repository returns them.
                        var emails = GetEmails(info.ProjectId, info.AppCode);
                        _logger.LogDebug("Emails to send: {0}.", emails.Count);

                        var productName = "QAComplete";
                        var subject = $"{productName} Backup Files";
                        // An empty name only produces a log line; the body then reads "EMAIL
                        // BACKUPS for " with nothing after it.
                        var companyName = GetCompanyName(info.ProjectId);
                        if (string.IsNullOrWhiteSpace(companyName))
                        {
                            _logger.LogDebug("The company name was not found.");
                        }
                        // Built once and reused for every recipient and for the backup copy.
                        var body = GetEmailHTMLBody(productName, companyName, info.Code, publicFileName);

                        foreach (var email in emails)
                        {
                            // A blank address throws into the catch below. Addresses earlier in
                            // the list have already been mailed, while the later ones and the
                            // backup copy are not sent.
                            if (string.IsNullOrWhiteSpace(email))
                            {
                                throw new Exception($"The customer subscribed to emails, but did not specify any email address. AppCode: {appCode}, DeptId: {info.ProjectId}.");
                            }
                            _logger.LogDebug("Sending an email message with the subject '{1}' to {0}.", email, subject);
                            _sendEmailProvider.SendEmail(new SendEmailParameters
                            {
                                SmtpServer = _smtpParameters.SmtpServer,
                                UserName = _smtpParameters.UserName,
                                Password = _smtpParameters.Password,
                                EmailDevSendTo = _smtpParameters.EmailDevSendTo,
                                EmailSendFrom = _smtpParameters.EmailSendFrom,
                                Subject = subject,
                                Body = body,
                                SendTo = email
                            });
                        }
                        // The backup copy goes out even when the department has no addresses
                        // configured.
                        SendEmailToBackupEmail(backupEmail, body, info.ProjectId, companyName, publicFileName, subject);
                    }
                    else
                    {
                        _logger.LogDebug("Skipping this backup, because it is not planned for today. AppCode: {0}, DeptId: {1}, Frequency: {2}.", info.AppCode, info.ProjectId, info.Code);
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is mailed. An exception thrown by SendErrorEmail
                    // itself is not caught here, so it ends the run before DeleteOldBackups.
                    _logger.LogError(ex);
                    SendErrorEmail(backupEmail, ex.Message);
                }
            }

            // Cleanup runs once per pass and is not limited to the departments processed above.
            DeleteOldBackups();
        }

        /// <summary>
        /// Exports one entity type of a department to a CSV file and returns its path. It returns
        /// "" when the entity has no metadata, and BackupDbTables then leaves that entity out of
        /// the zip.
        /// </summary>
        private string BackupDbTableToCSV(EntityCode entityCode, int deptId)
        {
            _logger.LogDebug("[BackupDbTableToCSV] FormName: {0}, DeptId: {1}.", entityCode, deptId);

            // GetFieldsInfo returns an empty list when no metadata exists and otherwise adds the
            // Project column and the Custom11–Custom90 columns.
            var fieldsInfo = GetFieldsInfo(entityCode);
            if (!fieldsInfo.Any())
            {
                _logger.LogDebug("[BackupDbTableToCSV] No information about the fields of the {0} entity was found.", entityCode);
                _logger.LogDebug("Exiting.");
                return "";
            }

            var fileValue = EntityCodeUtilities.GetUserFriendlyEntityNamePlural(entityCode);
            // For department 42 this is the working directory followed by the entity's plural name
            // and "-42.csv".
            var fileName = $"{BatchJobsDirectoryName}{fileValue}-{deptId}.csv";
            // A newly created directory cannot hold an old file, so the delete check is only
            // needed in the else branch.
            if (!Directory.Exists(BatchJobsDirectoryName))
            {
                _logger.LogDebug("Creating the directory {0}.", BatchJobsDirectoryName);
                Directory.CreateDirectory(BatchJobsDirectoryName);
            }
            else
            {
                // BackupToFile only appends, so a file left from an earlier run must be removed or
                // its rows would stay in front of the new ones.
                if (File.Exists(fileName))
                {
                    _logger.LogDebug("[BackupDbTableToCSV] Overwriting the existing file: {0}.", fileName);
                    File.Delete(fileName);
                }
            }

            _logger.LogDebug("[BackupDbTableToCSV] Writing data to the file {0}.", fileName);

            BackupToFile(entityCode, deptId, fieldsInfo, fileName);

            return fileName;
        }

        /// <summary>
        /// Writes the header and every matching row of one entity type for the department's
        /// projects. Each supported case follows the same steps: header, count, then paged reads
        /// appended through WriteEntitiesToFile. Codes without a case write nothing.
        /// </summary>
        private void BackupToFile(EntityCode entityCode, int deptId, List<Metadata> fieldsInfo, string fileName)
        {
            int[] projIds;
            // A cache hit skips the project query for the later entity types of the same
            // department.
            if (deptAndTheirProjCache.ContainsKey(deptId))
            {
                projIds = deptAndTheirProjCache[deptId].ToArray();
            }
            else
            {
                // Loads the department's projects once; their ids filter every entity query, and
                // their names fill the name cache.
                var projects = _projectRepository.GetCollection(x => x.DeptId == deptId).ToList();
                var projectsIdsPerDept = projects.Select(x => x.Id);
                deptAndTheirProjCache.Add(deptId, projectsIdsPerDept);
                projIds = projectsIdsPerDept.ToArray();
                projects.ForEach(x => projAndTheirNameCache.Add(x.Id, x.ProjName));
            }
            // The filter in each case matches ProjectId against the department's project ids; a
            // department without projects makes every count 0.
            switch (entityCode)
            {
                //Start with Defects
                case EntityCode.Defect:
                    {
                        // The header is written before counting, so an entity with no rows still
                        // yields a header-only file that goes into the zip.
                        var captionContent = GetCaptionContent(fieldsInfo);
                        File.AppendAllText(fileName, captionContent);
                        Expression<Func<Defect, bool>> filter = x => projIds.Contains(x.ProjectId);
                        var recCount = _defectRepository.Count(filter);
                        _logger.LogDebug("[GetFileContent] The {0} table returned {1} rows.", "View_Bugs", recCount);

                        // Nothing to page through; the file keeps only its header row.
                        if (recCount == 0)
                            return;

                        //processPacks
                        int position = 0;
                        // recCount works as a countdown of rows still expected, not as a count of
                        // rows actually read; the trace is given at PageSize.
                        while (recCount > 0)
                        {
                            var ppInfo = _pagingParamsFactory.CreatePagingParam(position, PageSize);
                            // Reads the page of PageSize rows that starts at the given position,
                            // using the same filter as the count.
                            var defects = _defectRepository.GetCollectionNoLock(filter, ppInfo).ToList();

                            // Rows are appended in the order the repository returns them, with
                            // columns in fieldsInfo order to match the header.
                            WriteEntitiesToFile<Defect>(fileName, defects, fieldsInfo, projAndTheirNameCache);
                            recCount -= PageSize;
                            position += PageSize;
                        }
                        break;
                    }
                // Same steps as the Defect case, reading test cases.
                case EntityCode.TestCase:
                    {
                        var captionContent = GetCaptionContent(fieldsInfo);
                        File.AppendAllText(fileName, captionContent);
                        Expression<Func<TestCase, bool>> filter = x => projIds.Contains(x.ProjectId);
                        var recCount = _testCaseRepository.Count(filter);
                        _logger.LogDebug("[GetFileContent] The {0} table returned {1} rows.", "View_TestCases", recCount);

                        if (recCount == 0)
                            return;

                        //processPacks
                        int position = 0;
                        while (recCount > 0)
                        {
                            var ppInfo = _pagingParamsFactory.CreatePagingParam(position, PageSize);
                            var testCases = _testCaseRepository.GetCollectionNoLock(filter, ppInfo).ToList();

                            WriteEntitiesToFile<TestCase>(fileName, testCases, fieldsInfo, projAndTheirNameCache);
                            recCount -= PageSize;
                            position += PageSize;
                        }
                        break;
                    }
                // Same steps as the Defect case, reading requirements.
                case EntityCode.Requirement:
                    {
                        var captionContent = GetCaptionContent(fieldsInfo);
                        File.AppendAllText(fileName, captionContent);
                        Expression<Func<Requirement, bool>> filter = x => projIds.Contains(x.ProjectId);
                        var recCount = _requirementRepository.Count(filter);

                        _logger.LogDebug("[GetFileContent] The {0} table returned {1} rows.", "View_FunctionalSpecs", recCount);

                        if (recCount == 0)
                            return;

                        //processPacks
                        int position = 0;
                        while (recCount > 0)
                        {
                            var ppInfo = _pagingParamsFactory.CreatePagingParam(position, PageSize);
                            var requirements = _requirementRepository.GetCollectionNoLock(filter, ppInfo).ToList();

                            WriteEntitiesToFile<Requirement>(fileName, requirements, fieldsInfo, projAndTheirNameCache);
                            recCount -= PageSize;
                            position += PageSize;
                        }
                        break;
                    }
                // Same steps as the Defect case, reading contacts.
                case EntityCode.Contact:
                    {
                        var captionContent = GetCaptionContent(fieldsInfo);
                        File.AppendAllText(fileName, captionContent);
                        Expression<Func<Contact, bool>> filter = x => projIds.Contains(x.ProjectId);
                        var recCount = _contactRepository.Count(filter);

                        _logger.LogDebug("[GetFileContent] The {0} table returned {1} rows.", "View_Contacts", recCount);

                        if (recCount == 0)
                            return;

                        //processPacks
                        int position = 0;
                        while (recCount > 0)
                        {
                            var ppInfo = _pagingParamsFactory.CreatePagingParam(position, PageSize);
                            var contacts = _contactRepository.GetCollectionNoLock(filter, ppInfo).ToList();

                            WriteEntitiesToFile(fileName, contacts, fieldsInfo, projAndTheirNameCache);

                            recCount -= PageSize;
                            position += PageSize;
                        }
                        break;
                    }
                // Tests differ from the other entities: four step columns follow the metadata
                // columns, and each step becomes its own row.
                case EntityCode.Test:
                    {
                        // These four captions must stay in the same order as the four step values
                        // built in WriteTestFieldsValuesToFile.
                        var additionalCaptions = new List<string> { "Step_Seq", "Step_Critical", "Step_Steps", "Step_Expected Result" };
                        var captionContent = GetCaptionContent(fieldsInfo, additionalCaptions);
                        File.AppendAllText(fileName, captionContent);

                        Expression<Func<Test, bool>> filter = x => projIds.Contains(x.ProjectId);
                        var recCount = _testRepository.Count(filter);
                        _logger.LogDebug("[GetFileContent] The {0} table returned {1} rows.", "View_Tests", recCount);

                        if (recCount == 0)
                            return;

                        int position = 0;
                        while (recCount > 0)
                        {
                            var ppInfo = _pagingParamsFactory.CreatePagingParam(position, PageSize);
                            // Loads tests together with their steps so TestStep is filled for the
                            // row expansion; the two null arguments are passed as they are.
                            var tests = _testRepository.GetCollectionWithSteps(filter, ppInfo, null, null).ToList();
                            WriteEntitiesToFile<Test>(fileName, tests, fieldsInfo, projAndTheirNameCache);
                            recCount -= PageSize;
                            position += PageSize;
                        }
                        break;
                    }
                // Same steps as the Defect case, reading test sets.
                case EntityCode.TestSet:
                    {
                        var captionContent = GetCaptionContent(fieldsInfo);
                        File.AppendAllText(fileName, captionContent);

                        Expression<Func<TestSet, bool>> filter = x => projIds.Contains(x.ProjectId);
                        var recCount = _testSetRepository.Count(filter);

                        _logger.LogDebug("[GetFileContent] The {0} table returned {1} rows.", "View_TestSets", recCount);

                        if (recCount == 0)
                            return;

                        //processPacks
                        int position = 0;
                        while (recCount > 0)
                        {
                            var ppInfo = _pagingParamsFactory.CreatePagingParam(position, PageSize);
                            var testSets = _testSetRepository.GetCollectionNoLock(filter, ppInfo).ToList();

                            WriteEntitiesToFile(fileName, testSets, fieldsInfo, projAndTheirNameCache);
                            recCount -= PageSize;
                            position += PageSize;
                        }
                        break;
                    }
                // Same steps as the Defect case, reading test configurations.
                case EntityCode.TestConfiguration:
                    {
                        var captionContent = GetCaptionContent(fieldsInfo);
                        File.AppendAllText(fileName, captionContent);

                        Expression<Func<TestConfiguration, bool>> filter = x => projIds.Contains(x.ProjectId);
                        var recCount = _testConfigurationRepository.Count(filter);
                        _logger.LogDebug("[GetFileContent] The {0} table returned {1} rows.", "View_TestConfigurations", recCount);

                        if (recCount == 0)
                            return;

                        int position = 0;
                        while (recCount > 0)
                        {
                            var ppInfo = _pagingParamsFactory.CreatePagingParam(position, PageSize);
                            var testConfs = _testConfigurationRepository.GetCollectionNoLock(filter, ppInfo).ToList();

                            WriteEntitiesToFile(fileName, testConfs, fieldsInfo, projAndTheirNameCache);
                            recCount -= PageSize;
                            position += PageSize;
                        }
                        break;
                    }
                // Same steps as the Defect case, reading releases.
                case EntityCode.Release:
                    {
                        var captionContent = GetCaptionContent(fieldsInfo);
                        File.AppendAllText(fileName, captionContent);

                        Expression<Func<Release, bool>> filter = x => projIds.Contains(x.ProjectId);
                        var recCount = _releaseRepository.Count(filter);
                        _logger.LogDebug("[GetFileContent] The {0} table returned {1} rows.", "View_Releases", recCount);

                        if (recCount == 0)
                            return;

                        int position = 0;
                        while (recCount > 0)
                        {
                            var ppInfo = _pagingParamsFactory.CreatePagingParam(position, PageSize);
                            var releases = _releaseRepository.GetCollectionNoLock(filter, ppInfo).ToList();

                            WriteEntitiesToFile(fileName, releases, fieldsInfo, projAndTheirNameCache);

                            recCount -= PageSize;
                            position += PageSize;
                        }
                        break;
                    }
                case EntityCode.ProjectTask:
                    {
                        var captionContent = GetCaptionContent(fieldsInfo);
                        File.AppendAllText(fileName, captionContent);

                        // Unlike the other cases, only tasks whose TaskTypeCode is "ProjectTasks"
                        // are exported.
                        Expression<Func<ProjectTask, bool>> filter = x => projIds.Contains(x.ProjectId) && x.TaskTypeCode == "ProjectTasks";
                        var recCount = _taskRepository.Count(filter);

                        _logger.LogDebug("[GetFileContent] The {0} table returned {1} rows.", "View_Tasks", recCount);

                        if (recCount == 0)
                            return;

                        int position = 0;
                        while (recCount > 0)
                        {
                            var ppInfo = _pagingParamsFactory.CreatePagingParam(position, PageSize);
                            var tasks = _taskRepository.GetCollectionNoLock(filter, ppInfo).ToList();

                            WriteEntitiesToFile(fileName, tasks, fieldsInfo, projAndTheirNameCache);

                            recCount -= PageSize;
                            position += PageSize;
                        }
                        break;
                    }
                // Entity codes without a case produce no file content.
                default:
                    return;
            }
        }

        /// <summary>
        /// Builds the header line. Each caption is wrapped in double quotes and the captions are
        /// separated by commas; captions are not passed through the quote doubling that data rows
        /// get. For captions Project and Id the result is "Project","Id" followed by a newline.
        /// </summary>
        private string GetCaptionContent(List<Metadata> fieldsInfo, List<string> testStepFieldsCaptions = null)
        {
            var sb = new StringBuilder();
            var captions = fieldsInfo.Select(x => x.Caption).ToList();
            // Extra captions go after the metadata captions, the same place the step values take
            // in data rows.
            if (testStepFieldsCaptions != null)
            {
                captions.AddRange(testStepFieldsCaptions);
            }
            for (var i = 0; i < captions.Count; i++)
            {
                sb.Append("\"");
                sb.Append(captions[i]);
                sb.Append("\"");
                // Leaves out the comma after the last caption, so no empty trailing column
                // appears.
                if (i != captions.Count - 1)
                {
                    sb.Append(",");
                }
            }
            // Uses the platform's line ending; data rows use the same one.
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Turns each entity into one row (or one row per step for tests) and appends it. The
        /// dictionary passed as companyName is the project id to name map that GetValue uses for
        /// the ProjectId column.
        /// </summary>
        private void WriteEntitiesToFile<T>(string fileName,
            List<T> entities,
            List<Metadata> fieldsInfo,
            Dictionary<int,string> companyName)
            where T : IEntity
        {
            // The entity code is derived from the type argument, so Test rows are recognised by
            // the generic type and not by the runtime object.
            var entityName = EntityExtension.GetEntityCode<T>();
            // Deferred over fieldsInfo and enumerated again for each entity, always in the order
            // the header was built.
            var fields = fieldsInfo.Select(x => x.Name);
            foreach (var entity in entities)
            {
                var fieldsValuesList = new List<string>();
                foreach (var fieldName in fields)
                {
                    fieldsValuesList.Add(GetValue(entity, fieldName, companyName));
                }

                if (entityName == EntityCode.Test)
                {
                    // With T being Test the cast always succeeds here.
                    WriteTestFieldsValuesToFile(fileName, entity as Test, fieldsValuesList);
                }
                else
                {
                    WriteFieldsValuesToFile(fileName, fieldsValuesList);
                }
            }
        }



        /// <summary>
        /// Writes one row per test step, each repeating the test's own values followed by Seq, Y/N
        /// from IsStoppedOnFail, Steps and ExpectedResult. A test with 3 steps gives 3 rows; a test
        /// with none gives one row with four empty step columns, so every row has as many columns
        /// as the header.
        /// </summary>
        private void WriteTestFieldsValuesToFile(string fileName, Test test, List<string> testFieldsValues)
        {
            if (test.TestStep != null && test.TestStep.Any())
            {
                foreach (var testStep in test.TestStep)
                {
                    var stepFieldsValues = new List<string>
                    {
                        testStep.Seq.ToString(),
                        (testStep.IsStoppedOnFail ? "Y" : "N"),
                        testStep.Steps,
                        testStep.ExpectedResult
                    };

                    // A new list per step keeps the shared test values free of earlier steps'
                    // values.
                    var testAndTestStepFieldsValues = new List<string>();
                    testAndTestStepFieldsValues.AddRange(testFieldsValues);
                    testAndTestStepFieldsValues.AddRange(stepFieldsValues);

                    WriteFieldsValuesToFile(fileName, testAndTestStepFieldsValues);
                }
            }
            else
            {
                // Appends to the caller's list in place; WriteEntitiesToFile builds a fresh list
                // for every entity, so no other row sees the change.
                testFieldsValues.AddRange(new List<string> { "", "", "", "" });
                WriteFieldsValuesToFile(fileName, testFieldsValues);
            }
        }

        /// <summary>
        /// Returns the export columns of an entity: global metadata (ProjectId 0 and UserId 0)
        /// sorted by ColNbr, leaving out names that start with PlaceHolder, plus added columns.
        /// </summary>
        private List<Metadata> GetFieldsInfo(EntityCode entityCode)
        {
            var sorting = _sortingParamsFactory.CreateSortingParams<Metadata>(x => x.ColNbr, true).ToList();
            var fieldsInfo = _metadataRepository.GetCollection(x => x.EntityCode == entityCode.ToString() && x.ProjectId == 0 && x.UserId == 0 && (!x.Name.StartsWith("PlaceHolder")), sorting: sorting).ToList();

            // The empty result is returned without the added columns, which makes
            // BackupDbTableToCSV skip the entity.
            if (!fieldsInfo.Any()) return fieldsInfo;

            // Adds the 80 columns Custom11 through Custom90; an entity without a property of that
            // name gets "" from GetValue.
            for (var i = 11; i <= 90; i++)
            {
                fieldsInfo.Add(new Metadata
                {
                    Caption = $"Custom{i}",
                    FieldType = "TextBox",
                    Name = $"Custom{i}"
                });
            }

            // Placed first so the project name leads every row; GetValue turns this field's id
            // into the name.
            fieldsInfo.Insert(0, new Metadata { Caption = "Project", FieldType = "TextBox", Name = "ProjectId" });

            // Renaming happens after the added columns exist but changes only Name, never Caption,
            // so the header keeps the metadata captions.
            ReplaceFieldsForSearch(fieldsInfo, entityCode);

            return fieldsInfo;
        }

        /// <summary>
        /// Renames metadata in place so the names match real entity properties. Only the first
        /// entry found for each name is renamed.
        /// </summary>
        private void ReplaceFieldsForSearch(List<Metadata> metadata, EntityCode entityCode)
        {
            if (metadata == null) return;

            var replaceFolderMeta = metadata.FirstOrDefault(x => x.Name == _replaceFolder.First().Key);
            if (replaceFolderMeta != null)
            {
                replaceFolderMeta.Name = _replaceFolder.First().Value;
            }

            // An entity code without an entry leaves the metadata with only the folder rename
            // applied.
            var replaceForEntity = _replaceList.Find(x => x.Item1 == entityCode);
            if (replaceForEntity == null) return;

            foreach (var replace in replaceForEntity.Item2)
            {
                var meta = metadata.FirstOrDefault(x => x.Name == replace.Key);
                if (meta != null)
                {
                    meta.Name = replace.Value;
                }
            }
        }

        /// <summary>
        /// Returns the columns for one list form from global metadata sorted by ColNbrQuickEdit and
        /// then ColCaption. Names starting with Custom or Field are kept only when their caption
        /// differs from the name; every other name is kept.
        /// </summary>
        private List<FieldInfo> GetFieldsInfoForList(string formName)
        {
            var sorting = new Dictionary<string, bool> { { "ColNbrQuickEdit", true }, { "ColCaption", true } };

            List<ISortingParams<Metadata>> sortingList = _sortingParamsFactory.CreateSortingParams<Metadata>(sorting).ToList();

            var fieldsInfo = _metadataRepository.GetCollection(x => x.EntityCode == formName
                && x.ProjectId == 0
                && x.UserId == 0
                && ((x.Name.StartsWith("Custom") && x.Name != x.Caption)
                    || (x.Name.StartsWith("Field") && x.Name != x.Caption)
                    || (!x.Name.StartsWith("Custom") && !x.Name.StartsWith("Field"))), sorting: sortingList).ToList();

            var fieldsInfoForList = new List<FieldInfo>();

            foreach (var field in fieldsInfo)
            {
                // A ColNbr from 1 to 35 replaces the name with Field plus the number, so ColNbr 7
                // becomes Field7; 0 or 36 keeps the metadata name.
                fieldsInfoForList.Add(new FieldInfo
                {
                    Caption = field.Caption,
                    FieldType = field.FieldType,
                    Name = field.ColNbr >= 1 && field.ColNbr <= 35 ? $"Field{field.ColNbr}" : field.Name,
                });
            }

            return fieldsInfoForList;
        }

        /// <summary>
        /// Exports the lists of one list manager to a CSV file and returns its path. Unlike the
        /// entity export, the file is written even when no field metadata or no lists exist, in
        /// which case it is empty.
        /// </summary>
        private string BackupDbListToCSV(int listManagerId, string formName, int deptId)
        {
            _logger.LogDebug("[BackupDbListToCSV] FormName: {0}, DeptId: {1}.", formName, deptId);

            var fieldsInfo = GetFieldsInfoForList(formName);
            if (!fieldsInfo.Any())
            {
                _logger.LogDebug("[BackupDbListToCSV] No information about the fields of the {0} entity was found.", formName);
            }

            var sortingParamsForList = _sortingParamsFactory.CreateSortingParams<List>(x => x.Id, true).ToList();
            // Takes only the manager's lists whose IsNewList is "N", ordered by Id.
            var lists = _listRepository.GetCollectionNoLock(x => x.ListManagerId == listManagerId && x.IsNewList == "N", sorting: sortingParamsForList).ToList();

            // Collects the positive group ids of lists grouped by project, matching "ProjId"
            // without regard to case.
            var listsProjectsIds = lists.Where(x =>
                string.Equals(x.GroupType, "ProjId", StringComparison.CurrentCultureIgnoreCase)).Select(x => x.GroupId).Where(x => x > 0).ToArray();

            List<Project> projects = null;
            if (listsProjectsIds.Any())
            {
                // All the needed projects come from one query, and the Project column is added
                // only when at least one list is grouped by project.
                projects = _projectRepository.GetCollectionNoLock(x => listsProjectsIds.Contains(x.Id)).ToList();
                fieldsInfo.Insert(0, new FieldInfo { Name = "ProjectName", Caption = "Project", FieldType = "TextBox" });
            }

            var fileContent = string.Empty;
            if (!lists.Any())
            {
                _logger.LogDebug("[BackupDbListToCSV] The {0} table returned {1} rows.", "List", 0);
            }
            else
            {
                foreach (var list in lists)
                {
                    // Converts every string property of the list in place before export, so the
                    // exporter receives plain text.
                    HtmlToPlainTextAndUnicodeConvert(list);
                    if (string.Equals(list.GroupType, "ProjId", StringComparison.CurrentCultureIgnoreCase))
                        list.ProjectName = projects?.FirstOrDefault(x => x.Id == list.GroupId)?.ProjName;
                }
                // The trailing 0 is passed to the exporter unchanged.
                fileContent = ContentForExportToFileCreator.GetCSVFileContent(lists, fieldsInfo, DateFormatForValuesIntoFile, 0);
            }
            // No directory is created here; the working directory already exists once
            // BackupDbTableToCSV has got past its metadata check for some entity.
            var fileName = $"{BatchJobsDirectoryName}List-{formName}-{deptId}.csv";
            if (File.Exists(fileName))
            {
                _logger.LogDebug("Overwriting the existing file: {0}.", fileName);
                File.Delete(fileName);
            }

            _logger.LogDebug("[BackupDbListToCSV] Writing data to the file {0}.", fileName);
            File.WriteAllText(fileName, fileContent);

            return fileName;
        }

        /// <summary>
        /// Decides whether a frequency is due now using local time. "Daily" is always due, "Weekly"
        /// only on Mondays and "Monthly" only on day 2 of the month. Any other text, including
        /// different letter case, is never due.
        /// </summary>
        private bool IsNowBackup(string frequency)
        {
            var result = false;
            switch (frequency)
            {
                case "Daily":
                    result = true;
                    break;
                case "Weekly":
                    if (DateTime.Now.DayOfWeek == DayOfWeek.Monday)
                        result = true;
                    break;
                case "Monthly":
                    if (DateTime.Now.Day == 2)
                        result = true;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Eligible departments are those with a record for appCode whose CCNbr is not "Trial" and
        /// whose DateSubEnd is null; for each, their EmailBackups-Freq settings are returned.
        /// </summary>
        private List<Validation> GetEmailBackupsInfo(string appCode)
        {
            var deptIds = _deptAppRepository.GetCollection(x => x.AppCode == appCode
                                                                && x.CCNbr != "Trial" && x.DateSubEnd == null).Select(x => x.DeptId).ToArray();
            return _validationRepository.GetCollection
                (x => x.ValidationType == "EmailBackups-Freq" && deptIds.Contains(x.ProjectId))
                .ToList();
        }

        /// <summary>
        /// Returns the Code of the first matching password setting, or an empty string when there
        /// is none.
        /// </summary>
        private string GetFilePassword(int projId, string appCode)
        {
            var validation = _validationRepository.GetCollection(x => x.ValidationType == "EmailBackups-Password" && x.ProjectId == projId && x.AppCode == appCode).FirstOrDefault();
            if (validation != null)
            {
                return validation.Code;
            }
            return string.Empty;
        }

        /// <summary>
        /// Zips the CSV files into a file named after the department and today's date in yyyy_M_d
        /// form, without zero padding, and returns that name. A second run on the same day
        /// overwrites the zip. If ZipFiles throws, the CSV files stay on disk and the exception
        /// reaches the caller.
        /// </summary>
        private string CreateZipFileBackup(int deptId, List<string> fileNames, string password)
        {
            _logger.LogDebug("[CreateZipFileBackup] DeptId: {0}, Number of file names in list: {1}, Password: {2}.", deptId, fileNames.Count, "***");
            var zipFileName = $"{BatchJobsDirectoryName}Backups-{deptId}-{DateTime.Now.ToString("yyyy_M_d")}.zip";
            if (File.Exists(zipFileName))
            {
                _logger.LogDebug("[CreateZipFileBackup] Overwriting the existing file: {0}.", zipFileName);
                File.Delete(zipFileName);
            }

            _logger.LogDebug("[CreateZipFileBackup] Adding {0} files to the '{1}' archive. Archive password: '{2}'.", fileNames.Count, zipFileName, "***");
            _zipProvider.ZipFiles(fileNames, zipFileName, password);

            //Deleting the generated files
            foreach (var fileName in fileNames)
            {
                if (File.Exists(fileName))
                {
                    _logger.LogDebug("[CreateZipFileBackup] Deleting the file {0}.", fileName);
                    File.Delete(fileName);
                }
            }

            return zipFileName;
        }

        /// <summary>
        /// One entry per matching setting, taken from Description; blank entries are passed through
        /// and rejected by EmailBackups.
        /// </summary>
        private List<string> GetEmails(int projId, string appCode)
        {
            return _validationRepository.GetCollection
                (x => x.ValidationType == "EmailBackups-Emails" && x.ProjectId == projId && x.AppCode == appCode)
                .Select(x => x.Description).ToList();
        }


        /// <summary>
        /// Copies the zip into the EmailBackupPub directory under the web root read from the
        /// registry and records the copy as an EmailBackup row. It returns the http address of the
        /// copy. That row is what the same-day skip in EmailBackups and DeleteOldBackups read
        /// later.
        /// </summary>
        private string CopyFileToPublishingDirectory(string fileName, string appCode, int deptId)
        {
            string random;
            using (var rng = RandomNumberGenerator.Create())
            {
                var bytes = new byte[16];
                // Sixteen bytes from the cryptographic generator form the random suffix of the
                // published name.
                rng.GetBytes(bytes);
                // Turns sixteen random bytes into a 32-character lowercase hex suffix.
                random = string.Concat(bytes.Select(b => b.ToString("x2")));
            }
            // Every ".zip" in the path gets the suffix; the zip names built by CreateZipFileBackup
            // contain it only once, at the end.
            string publicFileName = fileName.Replace(".zip", $"-{random}.zip");

            // Removes the working directory prefix, leaving the bare file name.
            publicFileName = publicFileName.Replace($"{BatchJobsDirectoryName}", "");
            var inetpubRootDir = GetPathFromRegistry(appCode, "InetpubRootDir");
            var inetpubCommonDir = GetPathFromRegistry(appCode, "InetpubCommonDir");
            // GetPathFromRegistry ends both parts with a backslash, so the plain concatenation
            // with EmailBackupPub below forms a valid path.
            var pathPart = Path.Combine(inetpubRootDir, inetpubCommonDir);
            if (!Directory.Exists($@"{pathPart}EmailBackupPub"))
            {
                _logger.LogDebug($@"The directory '{pathPart}EmailBackupPub' does not exist. Creating the directory.");
                Directory.CreateDirectory($@"{pathPart}EmailBackupPub");
            }
            publicFileName = $@"{pathPart}EmailBackupPub\{publicFileName}";
            _logger.LogDebug("Copying the file {0} to {1}.", fileName, publicFileName);
            // Overwrites any file of the same name. The database record is added only after the
            // copy succeeds, so a failed copy leaves no record and the department is retried on a
            // later run.
            File.Copy(fileName, publicFileName, true);
            //Adding information about the generated file into a database
            _emailBackupRepository.Add(new EmailBackup
            {
                DateCreated = DateTime.Now,
                DeptId = deptId,
                IsActive = true,
                PrivateFileName = fileName,
                PublicFileName = publicFileName,
            });

            // The logged label says ServerURL, but the value comes from the registry key
            // IPAddress.
            var serverUrl = RegistryManager.GetInformationFromRegistry(appCode, "IPAddress");
            _logger.LogDebug($@"The value of the {"ServerURL"} parameter in the registry: {serverUrl}.");
            publicFileName = publicFileName.Replace(pathPart, $@"http://{serverUrl}/common/");
            // Turns the remaining backslashes into forward slashes so the whole address uses URL
            // separators.
            publicFileName = publicFileName.Replace(@"\", "/");

            return publicFileName;
        }

        /// <summary>
        /// Reads a registry value for appCode and makes sure it ends with a backslash, so "C:\web"
        /// becomes "C:\web\". An empty value makes Last() throw.
        /// </summary>
        private string GetPathFromRegistry(string appCode, string key)
        {
            var path = RegistryManager.GetInformationFromRegistry(appCode, key);
            _logger.LogDebug($@"The value of the {key} parameter in the registry: {path}.");
            if (path.Last() != '\\')
                path = $@"{path}\";
            return path;
        }

        /// <summary>
        /// Follows department to company; returns an empty string when either one is not found.
        /// </summary>
        private string GetCompanyName(int deptId)
        {
            var dept = _deptRepository.Get(deptId);
            if (dept != null)
            {
                var company = _companyRepository.Get(dept.CompanyId);
                if (company != null)
                {
                    return company.CompanyName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the HTML mail by inserting the four values unencoded. The frequency text appears
        /// as stored, for example Weekly, and the link is used both as the href and as visible
        /// text. The two-week availability stated in the text matches the 14 days used by
        /// DeleteOldBackups.
        /// </summary>
        private string GetEmailHTMLBody(string productName, string companyName, string frequency, string publicFileName)
        {
            return $@"
            <html>
                <head>
                    <meta http-equiv='Content-Language' content='en-us'>
                    <meta http-equiv='Content-Type' content='text/html; charset=windows-1252'>
                    <title>Automatic Email Backups</title>
                </head>
                <body bgcolor = '#728AAA'>
                    <div align = 'center'> 
                        <table width='610' bgColor='#00006c' border='0' cellspacing='0' cellpadding='6'>
                            <tr vAlign='center'>
                                <td align='middle' bgcolor='#00385D' width='70%'>
                                    <p align='left'>&nbsp;<font color='#FFFFFF' face='Arial Black'>{productName}<br> EMAIL BACKUPS for {companyName}</font>
                                </td>
                                <td align='middle' bgcolor='#00385D'>
                                    <img border='0' src='http://login.qacomplete.example/Common/Themes/Blue/images/EditionLogos/qacomplete_logo.png' align='right' height='45'>
                                </td>
                            </tr>
                            <tr vAlign='center'>
                                <td align='middle' bgcolor='#00385D' colspan='2'>
                                    <table width='100%' bgColor='#ffffff'>
                                        <tr vAlign='top'>
                                            <td>
                                                <font face='Verdana' size='2'><br>Hello!</font><p><font face='Verdana' size='2'>
                                                Below you will find a link to download your {frequency} backup file
                                                for your companies subscription to {productName}.
                                                <br><br>Please click <a href='{publicFileName}'><u>here</u></a> to download your file.
                                                If you have trouble with this link, you can also copy and paste the following address
                                                directly into your web browser:<br><i>
                                                {publicFileName}
                                                </i><br><br>The backup files are password protected, so you must know the
                                                **CASE SENSITIVE** password to open the individual files.  The link sent
                                                in this email will work for approximately two weeks, after that time the
                                                backup file will be deleted from the server.<br><br><b>Thank you,<br><br>
                                                <font color='navy'>QAComplete Support Team</font><br></b>
                                                <i><a href='http://www.qacomplete.example'>www.qacomplete.example</a></i><br><br><br>
                                                <i><font color='gray'>NOTE: If you wish to change the frequency of these backups (daily/weekly/monthly)
                                                or wish to change the password or discontinue backups,
                                                log into the application and click Administration/System Options/Automatic Backups. <br><br>
                                                By agreeing to email based backups, your company
                                                agrees to hold RalneRex Software blameless for the data contained in
                                                the backup files being opened, viewed or used by unauthorized personnel.</font></i><br>
                                            </td>
                                        </tr>
                                    </table>
                                </td>
                            </tr>
                            <tr>
                                <td bgcolor='#C8C530' colspan='2' align='center'><i><font face='Verdana' color='#00006C' size='2'>Copyright© RalneRex
                                    Software Co., Inc, 1992-Present</font></i>
                                </td>
                            </tr>
                        </table>
                    </div>
                </body>
            </html>
            ";
        }

        /// <summary>
        /// For every backup record created more than 14 days ago, across all departments and
        /// application codes, deletes the public and private files that still exist and marks the
        /// record inactive. Records that are already inactive are selected and updated again on
        /// each run.
        /// </summary>
        private void DeleteOldBackups()
        {
            // The cutoff includes the time of day, so a record counts as old 14 full days after it
            // was created.
            var twoWeeksAgo = DateTime.Now.AddDays(-14);
            var oldBackups = _emailBackupRepository.GetCollection(x => x.DateCreated < twoWeeksAgo).ToList();
            if (oldBackups.Any())
            {
                foreach (var backup in oldBackups)
                {
                    if (File.Exists(backup.PublicFileName))
                    {
                        _logger.LogDebug("Deleting the file {0}.", backup.PublicFileName);
                        File.Delete(backup.PublicFileName);
                    }
                    if (File.Exists(backup.PrivateFileName))
                    {
                        _logger.LogDebug("Deleting the file {0}.", backup.PrivateFileName);
                        File.Delete(backup.PrivateFileName);
                    }
                    backup.IsActive = false;
                    _emailBackupRepository.Update(backup);
                }
            }
        }

        /// <summary>
        /// Exports, in a fixed order, the nine entity types and then every list manager of the
        /// department, and returns the paths of the files written. It returns null when cancelled;
        /// the CSVs already written stay on disk and are not zipped.
        /// </summary>
        private List<string> BackupDbTables(int deptId, string appCode, CancellationToken cancellationToken)
        {
            var fileNames = new List<string>();

            var entityNames = new List<EntityCode>
            {
                EntityCode.Defect,
                EntityCode.TestCase,
                EntityCode.Requirement,
                EntityCode.ProjectTask,
                EntityCode.Contact,
                EntityCode.Test,
                EntityCode.TestSet,
                EntityCode.TestConfiguration,
                EntityCode.Release
            };
            foreach (var entityName in entityNames)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                    return null;
                }

                var fileName = BackupDbTableToCSV(entityName, deptId);
                // Entities without metadata return "" and are left out of the zip.
                if (!string.IsNullOrWhiteSpace(fileName)) fileNames.Add(fileName);
            }

            // List managers grouped by this department for appCode; each one's ListTypeCode serves
            // as the form name for metadata and for the file name.
            var lists = _listManagerRepository.GetCollection(x => x.GroupType == "DeptId" && x.GroupId == deptId && x.AppCode == appCode).ToList();
            if (lists.Any())
            {
                foreach (var list in lists)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                        return null;
                    }

                    var fileName = BackupDbListToCSV(list.Id, list.ListTypeCode, deptId);
                    if (!string.IsNullOrWhiteSpace(fileName)) fileNames.Add(fileName);
                }
            }
            return fileNames;
        }

        /// <summary>
        /// Sends one copy of the backup mail to backupEmail and does nothing when that address is
        /// blank. The subject gains the company name when one is known and always ends with the
        /// department id, for example "&lt;product&gt; Backup Files - &lt;company&gt; (DeptId:
        /// 42)".
        /// </summary>
        private void SendEmailToBackupEmail(string backupEmail, string body, int deptId, string companyName, string publicFileName, string subject)
        {
            if (!string.IsNullOrWhiteSpace(backupEmail))
            {
                // The body from GetEmailHTMLBody is never blank, so this replacement subject and
                // text apply only to a blank body passed by some other caller.
                if (string.IsNullOrWhiteSpace(body))
                {
                    subject = $"Department Information (DeptId: {deptId})";
                    body += $"The department (DeptId: {deptId}) does not have emails configured.";
                }
                if (!string.IsNullOrWhiteSpace(companyName))
                {
                    subject = $"{subject} - {companyName}";
                }
                // Line breaks, for example from a company name, are turned into spaces so the
                // subject stays on one line; replacing the platform newline first turns a CRLF
                // pair into one space rather than two.
                subject = subject.Replace(Environment.NewLine, " ").Replace("\n", " ").Replace("\r", " ");
                _logger.LogDebug("Sending an email message with the subject '{1}' to {0}.", backupEmail, subject);
                _sendEmailProvider.SendEmail(new SendEmailParameters
                {
                    SmtpServer = _smtpParameters.SmtpServer,
                    UserName = _smtpParameters.UserName,
                    Password = _smtpParameters.Password,
                    EmailDevSendTo = _smtpParameters.EmailDevSendTo,
                    EmailSendFrom = _smtpParameters.EmailSendFrom,
                    Subject = subject + $" (DeptId: {deptId})",
                    Body = body,
                    SendTo = backupEmail
                });
            }
        }

        /// <summary>
        /// Mails only the exception message to backupEmail, using the SMTP settings of the current
        /// run; nothing is sent when the address is blank.
        /// </summary>
        private void SendErrorEmail(string backupEmail, string exMessage)
        {
            if (!string.IsNullOrWhiteSpace(backupEmail))
            {
                var body = $"An error occurred in the EmailBackups job: {exMessage}";
                _sendEmailProvider.SendEmail(new SendEmailParameters
                {
                    SmtpServer = _smtpParameters.SmtpServer,
                    UserName = _smtpParameters.UserName,
                    Password = _smtpParameters.Password,
                    EmailDevSendTo = _smtpParameters.EmailDevSendTo,
                    EmailSendFrom = _smtpParameters.EmailSendFrom,
                    Subject = "Error in the EmailBackups job",
                    Body = body,
                    SendTo = backupEmail
                });
            }
        }

        /// <summary>
        /// Reads a property by name from the runtime type and returns its CSV text; a missing
        /// property gives "". Strings are converted from HTML to plain text and then decoded, dates
        /// are formatted, and booleans become Y or N. For ProjectId the value is looked up in the
        /// dictionary, so project 7 named Alpha prints Alpha.
        /// </summary>
        private string GetValue<T>(T entity, string fieldName, Dictionary<int,string> companyName) 
        {
            var field = entity.GetType()?.GetProperty(fieldName);
            var value = field?.GetValue(entity);
            var type = field?.PropertyType;
            if (type == typeof(string))
            {
                value = _htmlToPlainTextConverter.HtmlToPlainText((string)value);
                value = _unicodeConverter.Decode((string)value);
            }
            else if ((type == typeof(DateTime) || type == typeof(DateTime?)) && value != null)
            {
                // Strict comparisons print both DateTime.MinValue and DateTime.MaxValue as ""
                // rather than as a date.
                value = (DateTime) value > DateTime.MinValue && (DateTime) value < DateTime.MaxValue
                    ? ((DateTime) value).ToString(DateFormatForValuesIntoFile, CultureInfo.InvariantCulture)
                    : "";
            }
            else if ((type == typeof(bool) || type == typeof(bool?)) && value != null)
            {
                // A bool prints as "True" or "False", which lower-cases to "true" for Y and
                // anything else for N.
                value = value.ToString().ToLower() == "true" ? "Y" : "N";
            }
            // Runs after the type branches, which leave an int property unchanged. A null value or
            // a project id missing from the dictionary makes this step throw.
            if (fieldName == "ProjectId")
            {
                var projId = (int)value;
                value = companyName[projId];
            }
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// Appends one CSV row: each value is quoted, inner quotes are doubled and values are
        /// separated by commas, so He said "hi" becomes "He said ""hi""". An append failure is
        /// logged and not rethrown, which loses that row while the export goes on.
        /// </summary>
        private void WriteFieldsValuesToFile(string fileName, List<string> fieldsValuesList)
        {
            var sb = new StringBuilder();
            for (var i = 0; i < fieldsValuesList.Count; i++)
            {
                var fieldValue = fieldsValuesList[i] ?? "";
                // Removes the UTF-16 code units matched by the pattern: the high surrogate D83C
                // with a low surrogate from DF00 to DFFF, D83D with one from DC00 to DEFF, and
                // characters U+2600 to U+26FF. A listed high surrogate is removed even when no low
                // surrogate follows it.
                fieldValue = Regex.Replace(fieldValue, @"\uD83C[\uDF00-\uDFFF]?|\uD83D[\uDC00-\uDEFF]?|[\u2600-\u26FF]", string.Empty);
                sb.Append("\"");
                sb.Append(fieldValue.Contains("\"") ? fieldValue.Replace("\"", "\"\"") : fieldValue);
                sb.Append("\"");
                if (i != fieldsValuesList.Count - 1)
                {
                    sb.Append(",");
                }
            }
            sb.Append(Environment.NewLine);
            try
            {
                File.AppendAllText(fileName, sb.ToString());
            }
            catch (Exception e)
            {
                _logger.LogError(e);
            }
        }

        /// <summary>
        /// Rewrites in place every public readable and writable string property that the
        /// compile-time type T declares or inherits, applying the same two conversions that
        /// GetValue uses for strings.
        /// </summary>
        private void HtmlToPlainTextAndUnicodeConvert<T>(T entity)
        {
            var properties = GetStringProperties<T>();
            foreach (var prop in properties)
            {
                var value = (string)prop.GetValue(entity, null);
                value = _htmlToPlainTextConverter.HtmlToPlainText(value);
                value = _unicodeConverter.Decode(value);
                prop.SetValue(entity, value, null);
            }
        }

        /// <summary>
        /// Properties lacking a getter or a setter are left out, since the conversion above both
        /// reads and writes each one.
        /// </summary>
        private IEnumerable<PropertyInfo> GetStringProperties<T>()
        {
            return typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).
                Where(prop => prop.PropertyType == typeof(string) && prop.CanWrite && prop.CanRead);
        }

    }
}
