/*
 * Validates saved field mappings between an internal project and entity and a Jira project and
 * issue type, and produces messages with HTML markup describing each problem. The public overloads
 * find the mapping record or the Jira provider and then call one private check. That check
 * compares every mapping against the live Jira field list and the internal project's field
 * metadata, covering both fields and lookup values. CheckAllMapings runs this check for each
 * active mapping of an integration, caching the projects and issue types it looks up, and wraps
 * each outcome in a ProjectMappingCheckResult. While the private check runs, it switches the
 * shared request context's project id to the mapped project and restores it afterwards.
 */
using evsaRio.Jira.Contracts;
using evsaRio.Models.Jira;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Integration.Entities;
using ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace ralbeRio.Service.Integration
{
    public class FieldMappingChecker : IFieldMappingChecker
    {
        private readonly IMetadataManager _metadataManager;
        private readonly IIntegrationStorageHelper _integrationStorageHelper;
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        /// <summary>
        /// Shared per-request state; the private check overwrites its ProjId while it runs and
        /// restores it in a finally block.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ILogger _logger;
        private readonly IConnectManager _connectManager;
        private readonly IProjectManager _projectManager;
        private readonly IDtoMapper _mapper;

        public FieldMappingChecker(IMetadataManager metadataManager,
            IDtoMapper mapper,
            IIntegrationStorageHelper integrationStorageHelper,
            IJiraDataProviderFactory jiraDataProviderFactory,
            IConnectManager connectManager,
            IProjectManager projectManager,
            ILogManager logManager,
            ILorbevelRequestContext requestContext)
        {
            _metadataManager = metadataManager;
            _integrationStorageHelper = integrationStorageHelper;
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _connectManager = connectManager;
            _projectManager = projectManager;
            // The logger is named after the runtime type name, so a subclass logs under its own
            // name.
            _logger = logManager.GetLogger(GetType().Name);
            _mapper = mapper;
            _requestContext = requestContext;
        }

        public string[] CheckFieldsAndLookups(Guid instanceId, string extProjectKey, string extIssueTypeId, int intProjId, string intEntity)
        {
            // A mapping record is found only by matching all five keys together; if several
            // records match, only the first is used.
            var c = _connectManager.GetCollection(x =>
                                    x.IntegrationId == instanceId
                                    && x.ProjectId == intProjId
                                    && x.InternalEntityCode == intEntity
                                    && x.ExternalProject == extProjectKey
                                    && x.ExternalIssueType == extIssueTypeId).FirstOrDefault();
            if (c == null)
            {
                // When no mapping record exists, an empty array is returned rather than null, so
                // the caller sees no errors and no check runs.
                return new string[0];
            }
            // Stored mapping items are converted to FieldMappingEntity and materialised as a list,
            // because the private check enumerates them several times.
            var fmes = _mapper.Map<IEnumerable<MappingItem>, IEnumerable<FieldMappingEntity>>(c.FieldMappings).ToList();
            return CheckFieldsAndLookups(instanceId, extProjectKey, extIssueTypeId, intProjId, intEntity, fmes);
        }

        public string[] CheckFieldsAndLookups(Guid instanceId, string extProjectKey, string extIssueTypeId, int intProjId, string intEntity, IList<FieldMappingEntity> fieldMappingEntities)
        {
            // Builds a Jira provider for this integration on each call; CheckAllMapings builds one
            // provider and reuses it for all of its mappings.
            var integration = _integrationStorageHelper.Get(instanceId);
            var jiraProvider = _jiraDataProviderFactory.CreateProvider(integration);
            return CheckFieldsAndLookups(jiraProvider, extProjectKey, extIssueTypeId, intProjId, intEntity, fieldMappingEntities);
        }

        /// <summary>
        /// Returns one result per mapping that could be resolved. It throws the same "configure
        /// your integration" exception for three cases: an empty id, no active mappings, or every
        /// mapping being skipped.
        /// </summary>
        public List<ProjectMappingCheckResult> CheckAllMapings(Guid instanceId)
        {
            if (instanceId == Guid.Empty)
            {
                throw new Exception("No data to validate. Please configure your integration first.");
            }
            var integration = _integrationStorageHelper.Get(instanceId);
            var connectMappings = _connectManager.GetCollection(c => c.IntegrationId == instanceId && c.IsActive)
                .OrderBy(c => c.ExternalProject).ToArray();

            if (!connectMappings.Any())
            {
                throw new Exception("No data to validate. Please configure your integration first.");
            }
            var jiraProvider = _jiraDataProviderFactory.CreateProvider(integration);
            // extProjectKey and extProject act as a one-entry cache that holds the last Jira
            // project fetched successfully.
            string extProjectKey = string.Empty;
            evsaRio.Models.Jira.Project extProject = null;
            var extIssueTypes = new Dictionary<string, IssueType>();
            var qacProjects = new Dictionary<int, string>();
            var results = new List<ProjectMappingCheckResult>();
            // i counts the results that were added. If it is still zero after the loop, every
            // mapping was skipped.
            int i = 0;
            foreach (var cm in connectMappings)
            {
                var log = new List<string>();
                if (extProjectKey != cm.ExternalProject)
                {
                    try
                    {
                        extProject = jiraProvider.GetProject(cm.ExternalProject);
                        // The key is updated only after a successful fetch. If a fetch fails, the
                        // next mapping with the same key tries it again.
                        extProjectKey = cm.ExternalProject;
                    }
                    catch (Exception ex)
                    {
                        string error = $"Jira: the <b>{cm.ExternalProject}</b> project was not found.";
                        _logger.Error(ex, error);
                        // When the Jira project is missing, the error is only logged and the
                        // mapping is skipped, so no result is produced for it.
                        continue;
                    }
                }
                string qacProject;
                if (qacProjects.ContainsKey(cm.ProjectId))
                {
                    qacProject = qacProjects[cm.ProjectId];
                }
                else
                {
                    try
                    {
                        qacProject = _projectManager.GetProjectName(cm.ProjectId);
                        // An empty project name counts as a failure and skips the mapping; only
                        // names that are found go into the cache.
                        if (string.IsNullOrEmpty(qacProject))
                        {
                            _logger.Error("Cannot get QAComplete project '{0}'", cm.ExternalProject);
                            continue;
                        }
                        qacProjects.Add(cm.ProjectId, qacProject);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Cannot get QAComplete project '{0}'", cm.ExternalProject);
                        continue;
                    }
                }
                IssueType extIssueType = null;
                if (extIssueTypes.ContainsKey(cm.ExternalIssueType))
                {
                    extIssueType = extIssueTypes[cm.ExternalIssueType];
                }
                else
                {
                    try
                    {
                        // The issue type id is stored as a string, so int.Parse can throw. That
                        // failure is handled like a missing issue type in the catch below.
                        extIssueType = jiraProvider.GetIssueType(int.Parse(cm.ExternalIssueType));
                        extIssueTypes.Add(cm.ExternalIssueType, extIssueType);
                    }
                    catch (Exception ex)
                    {
                        var error = $"Jira: the <b>{WebUtility.HtmlEncode(cm.ExternalIssueType)}</b> issue type was not found.";
                        // Unlike a missing project, a missing issue type still produces a result.
                        // The error is recorded in its log, and the field check is skipped.
                        log.Add(error);
                        _logger.Error(ex, error);
                    }
                }
                // When the issue type could not be loaded, the raw id is shown instead of its
                // name.
                string extIssueTypeName = extIssueType?.Name ?? cm.ExternalIssueType;
                string entityTypeName = EntityCodeUtilities.GetUserFriendlyEntityNameSingular(cm.InternalEntityCode);
                var fmes = _mapper.Map<IEnumerable<MappingItem>, IEnumerable<FieldMappingEntity>>(cm.FieldMappings).ToList();
                var extFieldErrors = new string[0];
                if (extIssueType != null)
                {
                    extFieldErrors = CheckFieldsAndLookups(jiraProvider, cm.ExternalProject, cm.ExternalIssueType, cm.ProjectId, cm.InternalEntityCode, fmes);
                }
                // The private check returns null when it finds no errors, so a null result has to
                // be guarded before AddRange.
                if (extFieldErrors != null)
                {
                    log.AddRange(extFieldErrors);
                }
                var projectMappingCheckResult = new ProjectMappingCheckResult
                {
                    InternalProjectName = qacProject,
                    ExternalProjectName = extProject?.Name,
                    InternalEntityTypeName = entityTypeName,
                    ExternalEntityTypeName = extIssueTypeName
                };
                // HasErrors depends only on the log, which holds issue-type errors and field-check
                // errors. Errors is filled only when the log is not empty.
                if (log.IsEmpty())
                {
                    projectMappingCheckResult.HasErrors = false;
                }
                else
                {
                    projectMappingCheckResult.HasErrors = true;
                    projectMappingCheckResult.Errors = log.ToArray();
                }
                results.Add(projectMappingCheckResult);
                i++;
            }
            if (i == 0)
            {
                throw new Exception("No data to validate. Please configure your integration first.");
            }
            return results;
        }

        /// <summary>
        /// Returns null when nothing is wrong, otherwise one HTML message per problem. An empty
        /// mapping list or an unknown entity code throws instead, and the exception reaches the
        /// caller after ProjId is restored.
        /// </summary>
        private string[] CheckFieldsAndLookups(IJiraDataProvider jiraProvider, string extProjectKey, string extIssueTypeId, int intProjId, string intEntity, IList<FieldMappingEntity> fieldMappingEntities)
        {
            int oldProjectId = _requestContext.ProjId;
            // The internal metadata lookups below run against the request context's project, so it
            // is pointed at intProjId for the duration of the check.
            _requestContext.ProjId = intProjId;
            var errors = new List<string>();
            try
            {
                if (fieldMappingEntities.IsEmpty())
                    throw new ArgumentException("No field mappings.");

                var jiraFields = jiraProvider.GetIssueFields(extProjectKey, extIssueTypeId);

                // The filtered list is used for the status fill-in and the Jira required-field
                // check. Mapping lookups search the unfiltered jiraFields, so a mapping to
                // issuetype or project can still be found.
                var externalFields = FilterJiraFields(jiraFields).ToArray();
                var jiraStatusField = externalFields.FirstOrDefault(f => f.Id.Equals("status", StringComparison.CurrentCultureIgnoreCase));
                if (jiraStatusField != null)
                {
                    // Counts as having no statuses when TypeInfo or AllowedValues is null or
                    // empty. Only in that case are the project's statuses fetched.
                    bool nostatuses = jiraStatusField.TypeInfo?.AllowedValues?.Any() != true;
                    if (nostatuses)
                    {
                        if (jiraStatusField.TypeInfo == null) jiraStatusField.TypeInfo = new FieldTypeInfo();
                        // Status ids are turned into strings so they can be compared with the
                        // string ExternalValue of lookups.
                        jiraStatusField.TypeInfo.AllowedValues = jiraProvider.GetStatuses(extProjectKey, extIssueTypeId)
                            .Select(s => new FieldAllowedValue { Id = s.Id.ToString(), Name = s.Name })
                            .ToList();
                    }
                }

                // Both a name that fails to parse and EntityCode.None are rejected.
                if (!Enum.TryParse(intEntity, out EntityCode entityCode) || entityCode == EntityCode.None)
                {
                    throw new Exception("Unknown QAC entity code.");
                }
                var qacFields = _metadataManager.GetProjectFieldsWithAllowedValues(entityCode, intProjId).ToList();
                IntegrationConstants.SetFieldsNotRequired(qacFields);
                EntityCodeUtilities.ConvertFields(entityCode.ToString(), qacFields);
                // The list that results from these three transforms is used for the field-name
                // lookups and for the internal required-field check.
                qacFields = IntegrationServiceHelper.FilterFields(intEntity, qacFields);

                foreach (var fieldMappingEntity in fieldMappingEntities)
                {
                    // Jira fields are matched by id and internal fields by name, both without
                    // regard to case under the current culture.
                    var externalField = jiraFields.FirstOrDefault(f => f.Id.Equals(fieldMappingEntity.ExternalField, StringComparison.CurrentCultureIgnoreCase));
                    if (externalField == null)
                    {
                        errors.Add($"Jira: the <b>{WebUtility.HtmlEncode(fieldMappingEntity.ExternalField)}</b> field was not found.");
                        continue;
                    }
                    var internalField = qacFields.FirstOrDefault(f => f.Name.Equals(fieldMappingEntity.InternalField, StringComparison.CurrentCultureIgnoreCase));
                    if (internalField == null)
                    {
                        errors.Add($"QAComplete: the <b>{WebUtility.HtmlEncode(fieldMappingEntity.InternalField)}</b> field was not found.");
                        continue;
                    }
                    string type = fieldMappingEntity.FieldType.ToLower();
                    // For example, FieldType "LookupArray" lowercases to "lookuparray" and is
                    // treated as a lookup. Every other type needs only both fields to exist.
                    bool lookupOrLookupArray = type == "lookup" || type == "lookuparray";
                    if (lookupOrLookupArray
                        && (fieldMappingEntity.FieldLookups == null
                            || !fieldMappingEntity.FieldLookups.Any()))
                    {
                        errors.Add($"Invalid synchronization settings for the lookup fields <b>{WebUtility.HtmlEncode(internalField.Caption)}</b> <i class=\"fa fa-exchange\" aria-hidden=\"true\"></i> <b>{WebUtility.HtmlEncode(externalField.Name)}</b>.<br/>Make sure that every QAComplete value has an appropriate Jira value specified.");
                        continue;
                    }
                    if (!lookupOrLookupArray)
                    {
                        continue;
                    }

                    var notSyncedInternalFlaues = new List<string>();
                    var notSyncedExternalValues = new List<string>();

                    foreach (var fieldLookupEntity in fieldMappingEntity.FieldLookups)
                    {
                        // Forward check: each lookup pair must point at values that exist. The
                        // internal value is compared with the Key of the internal allowed values.
                        if (internalField.AllowedValues.All(v => v.Key != fieldLookupEntity.InternalValue))
                        {
                            notSyncedInternalFlaues.Add(fieldLookupEntity.InternalValue); // QAC value for mapping does not exist in QAC value list
                        }
                        // The "!= false" means a missing TypeInfo or AllowedValues also counts as
                        // not found. For example, Jira ids {"1","2"} with lookup values "2" and
                        // "5" report only "5", while null allowed values report every external
                        // value.
                        if (externalField.TypeInfo?.AllowedValues?.All(v => v.Id != fieldLookupEntity.ExternalValue) != false)
                        {
                            notSyncedExternalValues.Add(fieldLookupEntity.ExternalValue); // Jira value for mapping does not exist in Jira value list
                        }
                    }

                    if (notSyncedInternalFlaues.Any())
                    {
                        string values = WebUtility.HtmlEncode(notSyncedInternalFlaues.Join(", "));
                        errors.Add($"Not all QAComplete <b>{WebUtility.HtmlEncode(internalField.Caption)}</b> <i class=\"fa fa-exchange\" aria-hidden=\"true\"></i> <b>{WebUtility.HtmlEncode(externalField.Name)}</b> field values were found: <b>{values}</b>");
                    }

                    if (notSyncedExternalValues.Any())
                    {
                        string values = WebUtility.HtmlEncode(notSyncedExternalValues.Join(", "));
                        errors.Add($"Not all Jira <b>{WebUtility.HtmlEncode(internalField.Caption)}</b> <i class=\"fa fa-exchange\" aria-hidden=\"true\"></i> <b>{WebUtility.HtmlEncode(externalField.Name)}</b> field values were found: <b>{values}</b>");
                    }

                    var qacUnmappedValues = new List<string>();
                    var jiraUnmappedValues = new List<string>();

                    // Reverse check: each allowed value that no lookup uses is collected. These
                    // are reported by display value or name, not by key or id.
                    foreach (var internalLookupValue in internalField.AllowedValues)
                    {
                        if (fieldMappingEntity.FieldLookups.All(fl => fl.InternalValue != internalLookupValue.Key))
                        {
                            qacUnmappedValues.Add(internalLookupValue.Value);
                        }
                    }

                    // Without Jira allowed values there is nothing to check on this side, so no
                    // Jira unmapped values are reported.
                    if (externalField.TypeInfo?.AllowedValues != null)
                    {
                        foreach (var externalLookupValue in externalField.TypeInfo.AllowedValues)
                        {
                            // Ids are turned into strings so they can be compared with
                            // ExternalValue, matching the conversion used when statuses were
                            // filled in.
                            if (fieldMappingEntity.FieldLookups.All(fl => fl.ExternalValue != externalLookupValue.Id.ToString()))
                            {
                                jiraUnmappedValues.Add(externalLookupValue.Name);
                            }
                        }
                    }

                    if (qacUnmappedValues.Any())
                    {
                        string values = WebUtility.HtmlEncode(qacUnmappedValues.Join(", "));
                        errors.Add($"Not all QAComplete <b>{WebUtility.HtmlEncode(internalField.Caption)}</b> <i class=\"fa fa-exchange\" aria-hidden=\"true\"></i> <b>{WebUtility.HtmlEncode(externalField.Name)}</b> field values were mapped: <b>{values}</b>");
                    }

                    if (jiraUnmappedValues.Any())
                    {
                        string values = WebUtility.HtmlEncode(jiraUnmappedValues.Join(", "));
                        errors.Add($"Not all Jira <b>{WebUtility.HtmlEncode(internalField.Caption)}</b> <i class=\"fa fa-exchange\" aria-hidden=\"true\"></i> <b>{WebUtility.HtmlEncode(externalField.Name)}</b> field values were mapped: <b>{values}</b>");
                    }
                }

                foreach (var externalField in externalFields)
                {
                    // A required Jira field passes if any mapping names its id. Because the
                    // filtered list is used here, issuetype, project and the QAC Links field are
                    // never reported.
                    if (externalField.Required && fieldMappingEntities.FirstOrDefault(f => f.ExternalField.Equals(externalField.Id, StringComparison.CurrentCultureIgnoreCase)) == null)
                    {
                        errors.Add($"The <b>{WebUtility.HtmlEncode(externalField.Name)}</b> field is required in <b>Jira</b>.");
                    }
                }

                foreach (var internalField in qacFields)
                {
                    // The internal required check uses IsRequired after SetFieldsNotRequired and
                    // the other transforms have run on qacFields.
                    if (internalField.IsRequired && fieldMappingEntities.FirstOrDefault(f => f.InternalField.Equals(internalField.Name, StringComparison.CurrentCultureIgnoreCase)) == null)
                    {
                        errors.Add($"The <b>{WebUtility.HtmlEncode(internalField.Caption)}</b> field is required in <b>QAComplete</b>.");
                    }
                }
            }
            finally
            {
                // Restored even when the check throws, so later work in the same request sees the
                // original project.
                _requestContext.ProjId = oldProjectId;
            }
            if (errors.Any())
            {
                return errors.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Excludes any field whose name is on the name list or whose id is on the id list, without
        /// regard to case.
        /// </summary>
        private IEnumerable<IssueField> FilterJiraFields(IEnumerable<IssueField> jiraFields)
        {
            return jiraFields.Where(x => !FilterJiraFieldsNameList.Contains(x.Name, StringComparer.CurrentCultureIgnoreCase) &&
                                         !FilterJiraFieldsIdList.Contains(x.Id, StringComparer.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// The name list and id list that FilterJiraFields uses to drop fields from the
        /// required-field check.
        /// </summary>
        private static readonly string[] FilterJiraFieldsNameList = { "QAC Links" };
        private static readonly string[] FilterJiraFieldsIdList = { "issuetype", "project" };
    }
}
