/*
 * Reads and writes Jira Cloud issues, comments, attachments, users and field metadata over REST
 * for one connection, translating between the server's flat field dictionaries and the JSON shapes
 * Jira expects. Remote operations run inside JiraCall, which builds a fresh client, signs each
 * request with an add-on JWT or an impersonating bearer token, and turns errors into
 * JiraServiceException. Connect or Integration must be set once before any call. Field metadata,
 * workflow arcs, boards, epics, sprints and auth info sit in locked caches with expiry timers,
 * while users are cached without expiry. Status is never sent as a field; it is applied through
 * transitions after the issue is saved.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using ModelServer = evsaRio.Models.Jira;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Jira.Contracts;
using evsaRio.Jira.Contracts.Exceptions;
using evsaRio.Jira.DTO.JiraRest;
using evsaRio.Jira.DTO.JiraRest.MetadataDTO;
using evsaRio.Jira.DTO.JiraRest.Requests;
using evsaRio.Jira.JiraCloud.JiraRestClient;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Text;
using ServiceStack.Common.Extensions;
using ServiceStack.Common.Web;
using ServiceStack.ServiceClient.Web;
using ZALNETIA.Common;
using evsaRio.Contracts;
using evsaRio.Contracts.Utils;
using SprintArrayDTO = evsaRio.Jira.DTO.JiraServer.SprintArrayDTO;
using evsaRio.Contracts.JiraWorkflow;
using evsaRio.Common.Utils;
using welnoVo.Authorization.Contracts;
using evsaRio.Common;
using evsaRio.Common.Extensions;
using evsaRio.Jira.DTO.CloudAddOn;
using welnoVo.Webhooks.DTO.AddonToQacDTO;
using GetBoardsRequest = evsaRio.Jira.DTO.Requests.GetBoardsRequest;
using GetEpicsRequest = evsaRio.Jira.DTO.Requests.GetEpicsRequest;
using GetSprintsRequest = evsaRio.Jira.DTO.Requests.GetSprintsRequest;

namespace evsaRio.Jira.JiraCloud
{
    /// <summary>
    /// One instance is bound to a single connection: Connect and Integration can each be set only
    /// once, and every cache below holds data for that connection, so a different connection needs
    /// a new instance.
    /// </summary>
    public class JiraRestDataProvider : IJiraRestDataProvider
    {
        private readonly IJiraMapper _mapper;

        /// <summary>
        /// Workflow arcs expire five minutes after their last load or assignment. The watcher
        /// object is also the lock for the cache and its timer, so a reload and an assignment
        /// through WorkflowNodes never interleave.
        /// </summary>
        private readonly ExpirationWatcher _workflowNodesExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(5 * 60));
        private IEnumerable<WorkflowNode> _cachedWorkflowNodes;

        /// <summary>
        /// Field metadata from GetFullMetadata for the connection's project and issue type, keyed
        /// by field id such as customfield_10010 and refreshed after two minutes; both custom field
        /// converters and ProcessChangeField read it through FieldsMetadata.
        /// </summary>
        private readonly ExpirationWatcher _fieldsMetadataExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(2 * 60));
        private Dictionary<string, FieldDTO> _cachedFieldsMetadata;

        /// <summary>
        /// Ids of scrum boards only, refreshed every five minutes; GetEpics and GetSprints send one
        /// request per board in this list.
        /// </summary>
        private readonly ExpirationWatcher _boardsExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(5 * 60));
        private IEnumerable<int> _cachedBoards;

        /// <summary>
        /// Epic choices merged from all scrum boards and sorted by name, refreshed every two
        /// minutes and offered as allowed values for epic fields in GetIssueFields.
        /// </summary>
        private readonly ExpirationWatcher _epicsExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(2 * 60));
        private IEnumerable<ModelServer.FieldAllowedValue> _cachedEpics;

        /// <summary>
        /// Sprint choices gathered the same way as epics, also refreshed every two minutes and used
        /// for sprint fields in GetIssueFields.
        /// </summary>
        private readonly ExpirationWatcher _sprintsExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(2 * 60));
        private IEnumerable<ModelServer.FieldAllowedValue> _cachedSprints;

        private const string _cultureInfoName = "en-US";

        /// <summary>
        /// Fixed en-US culture for parsing number custom fields, so the text 1,234.5 reads as
        /// 1234.5 whatever the culture of the host is.
        /// </summary>
        private readonly CultureInfo _qacServerCulture;

        /// <summary>
        /// Creates the JWT and bearer values that JiraCall and GetAuthorizationHeaderValue put into
        /// Authorization headers, using the key and secret from JwtAuthInfo.
        /// </summary>
        private readonly IJiraJWTAuthentificator _jiraJwtAuthentificator;
        private readonly IJiraCloudAddOnProviderFactory _cloudAddOnProviderFactory;

        private readonly ILogger _logger;
        private Connect _connect;
        private ZALNETIA.Common.Domain.Integration _integration;

        private readonly IJiraWorkflowProvider _jiraWorkflowProvider;
        private readonly IWorkflowNodeManager _workflowNodeManager;
        private readonly IEncryptStrategy _encryptStrategy;

        /// <summary>
        /// Receives transport errors per connection through WriteErrorToDbLog.
        /// </summary>
        private readonly IConnectLogManager _сonnectLogManager;
        

        /// <summary>
        /// Only stores dependencies and the number culture; nothing is fetched until Connect or
        /// Integration is set and a method runs.
        /// </summary>
        public JiraRestDataProvider(IJiraMapper mapper, IJiraWorkflowProvider jiraWorkflowProvider, IWorkflowNodeManager workflowNodeManager, IEncryptStrategy encryptStrategy, IJiraJWTAuthentificator jiraJwtAuthentificator, IJiraCloudAddOnProviderFactory cloudAddOnProviderFactory, ILogManager logManager, IConnectLogManager connectLogManager)
        {
            _mapper = mapper;
            _jiraWorkflowProvider = jiraWorkflowProvider;
            _workflowNodeManager = workflowNodeManager;
            _encryptStrategy = encryptStrategy;
            _jiraJwtAuthentificator = jiraJwtAuthentificator;
            _cloudAddOnProviderFactory = cloudAddOnProviderFactory;
            _logger = logManager.GetLogger("JiraRestDataProvider");
            _сonnectLogManager = connectLogManager;
            _qacServerCulture = CultureInfo.GetCultureInfo(_cultureInfoName);
        }

        /// <summary>
        /// Page size for issue search; GetIssues advances startAt by this amount after each page.
        /// </summary>
        private int MaxSearchPageSize => 50;

        public IEnumerable<WorkflowNode> WorkflowNodes
        {
            get
            {
                // The reload happens inside the lock, so concurrent readers cause one LoadWorkflow
                // and all get the same list. Reading this before Connect is set throws, because
                // the load needs Connect.Id.
                lock (_workflowNodesExpirationWatcher)
                {
                    if (_cachedWorkflowNodes == null || _workflowNodesExpirationWatcher.IsExpired)
                    {
                        _cachedWorkflowNodes = _workflowNodeManager.LoadWorkflow(Connect.Id);
                        _workflowNodesExpirationWatcher.Reset();
                        _logger.Trace("JiraWorkflowNodes loaded");
                    }
                    return _cachedWorkflowNodes;
                }
            }
            // Used by ApplyWorkflow after saving, so the next transition sees the new arcs at once
            // and the five-minute timer restarts from the assignment.
            internal set
            {
                lock (_workflowNodesExpirationWatcher)
                {
                    _cachedWorkflowNodes = value;
                    _workflowNodesExpirationWatcher.Reset();
                    _logger.Trace("JiraWorkflowNodes updated");
                }
            }
        }

        private AuthInfo _authInfo;
        /// <summary>
        /// Filled on the first GetUsers call and kept for the life of the instance; unlike the
        /// other caches it has no expiry and no lock.
        /// </summary>
        private IEnumerable<ModelServer.User> _usersCache;

        /// <summary>
        /// Page size for user listings; the project user listing also stops once more than this
        /// many users have been collected.
        /// </summary>
        private const int MaxUsers = 1000;

        /// <summary>
        /// Auth info is fetched again after five seconds, so bursts of calls share one lookup while
        /// changed credentials are picked up quickly.
        /// </summary>
        private readonly ExpirationWatcher _authInfoExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(5));

        /// <summary>
        /// Add-on credentials used to sign requests. JiraCall reads this on every call and again
        /// inside each request filter, so a reload can happen between the two reads if the five
        /// seconds run out.
        /// </summary>
        private AuthInfo JwtAuthInfo
        {
            get
            {
                lock (_authInfoExpirationWatcher)
                {
                    if (_authInfo == null || _authInfoExpirationWatcher.IsExpired)
                    {
                        _authInfo = GetAuthInfo();
                        _authInfoExpirationWatcher.Reset();
                        _logger.Trace("AuthInfo loaded.");
                    }
                    return _authInfo;
                }
            }
        }

        /// <summary>
        /// Asks a newly created add-on provider for the credentials of Integration; this works with
        /// only Integration set, before Connect exists.
        /// </summary>
        private AuthInfo GetAuthInfo()
        {
            return _cloudAddOnProviderFactory.CreateProvider().GetAuthInfo(Integration);
        }

        /// <summary>
        /// Searches issues of the connection's project and issue type, optionally only those
        /// updated after a given moment, pages through all results and maps them to server issues.
        /// A failed page stops the search without throwing, and the issues gathered so far are
        /// returned.
        /// </summary>
        public IEnumerable<ModelServer.Issue> GetIssues(DateTimeOffset? updatedAfter)
        {
            _logger.Trace("In GetIssues");
            var pageSize = MaxSearchPageSize;
            var startIndex = 0;
            var watch = new Stopwatch();
            watch.Start();
            var issues = JiraCall(serviceClient =>
            {
                var jql = new StringBuilder();

                // Project key and issue type id come from the connection and are placed in
                // single-quoted JQL literals.
                jql.AppendFormat("project = '{0}' AND type = '{1}'", Connect.ExternalProject, Connect.ExternalIssueType);

                if (updatedAfter.HasValue)
                {
                    // Only minute precision is sent, as yyyy-MM-dd HH:mm in the invariant culture,
                    // so the seconds of updatedAfter are dropped and issues updated earlier within
                    // that same minute are returned too.
                    jql.AppendFormat(" AND updated > '{0}'", updatedAfter.Value.ToString("yyyy-MM-dd HH:mm",CultureInfo.InvariantCulture));
                }

                if (!string.IsNullOrEmpty(Connect.ExternalFilter))
                {
                    // The connection's own filter is wrapped in parentheses so an OR inside it
                    // stays inside: a filter of a OR b becomes AND (a OR b) and cannot widen the
                    // project and type conditions.
                    jql.AppendFormat(" AND ({0})", Connect.ExternalFilter);
                }

                // Incremental searches get a fixed order by id; a full search keeps Jira's default
                // ordering.
                if (updatedAfter.HasValue)
                {
                    jql.Append(" ORDER BY Id");
                }

                var ret = new List<IssueDTO>();

                JqlSearchResponseDTO response;
                // Pages are requested until startIndex passes the reported total. With total 120
                // and page size 50, requests start at 0, 50 and 100, and startIndex 150 ends the
                // loop; with total 100 a third request at 100 returns no issues and the empty-page
                // check ends it.
                do
                {
                    response = null;
                    try
                    {
                        response = serviceClient.Post(new PostIssueSearchRequest { jql = jql.ToString(), startAt = startIndex, maxResults = pageSize });
                    }
                    catch (Exception ex)
                    {
                        // A failing request is logged and ends paging; the issues already
                        // collected are still parsed, mapped and returned.
                        _logger.Error(ex, "Issues loading error. StartIndex: {0}. PageSize: {1}. ConnectId: {2}", startIndex, pageSize, Connect.Id);
                        break;
                    }
                    // A missing or empty issue list also ends the loop, and because break skips
                    // the while condition, total is never read from a null response.
                    if (response?.issues == null || !response.issues.Any())
                        break;
                    ret.AddRange(response.issues);
                    startIndex += pageSize;
                }
                while (startIndex <= response.total);

                // Raw field JSON is copied onto typed properties and custom field values before
                // mapping; if one issue throws here it is logged and still mapped with whatever
                // was extracted.
                foreach (var issue in ret)
                {
                    try
                    {
                        ExtractValuesFromFieldsDictionary(issue);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Issue parsing error. ConnectId: {0}.", Connect.Id);
                    }
                }

                return _mapper.Map<IEnumerable<IssueDTO>, IEnumerable<ModelServer.Issue>>(ret);
            });
            watch.Stop();
            // The timing covers the whole JiraCall: JQL building, paging, field extraction and
            // mapping.
            _logger.Trace(string.Format("Loaded {0} JIRA items for {1} seconds.", issues.Count(),
                watch.Elapsed.TotalSeconds.ToString("#0", CultureInfo.InvariantCulture)));
            return issues;
         }

        /// <summary>
        /// Fetches one issue by key, fills its typed and custom fields from the raw field
        /// dictionary and maps it. Null comes back only when the client returns no body; an HTTP
        /// error such as 404 reaches the caller as JiraServiceException from JiraCall.
        /// </summary>
        public ModelServer.Issue GetIssue(string issueKey)
        {
            _logger.Trace("In GetIssue");

            return JiraCall(serviceClient =>
            {
                var issue = serviceClient.Get(new GetIssueRequest { IssueKey = issueKey });
                if (issue != null)
                {
                    ExtractValuesFromFieldsDictionary(issue);
                    return _mapper.Map<IssueDTO, ModelServer.Issue>(issue);
                }
                else
                    return null;
            });
        }

        /// <summary>
        /// Turns the raw Fields dictionary of an issue into values: a key matching a public
        /// IssueDTO property, ignoring case, is deserialized to that property's type with
        /// ServiceStack's JsonSerializer, and customfield_ keys go into CustomFieldValues under
        /// their numeric id. Each field has its own try block, so one bad value is logged and the
        /// rest still load.
        /// </summary>
        internal void ExtractValuesFromFieldsDictionary(IssueDTO issueDTO)
        {
            var type = typeof(IssueDTO);
            // CustomFieldValues is replaced on every call, so extracting the same DTO twice does
            // not add entries twice.
            issueDTO.CustomFieldValues = new Dictionary<long, object>();
            foreach (var pair in issueDTO.Fields)
            {
                try
                {
                    // The JSON key is used as the member name, so the attachment field fills the
                    // Attachment property that GetAttachments reads afterwards.
                    var prop = type.GetProperty(pair.Key, BindingFlags.Public | BindingFlags.IgnoreCase | BindingFlags.Instance);
                    if (prop != null)
                    {
                        try
                        {
                            // The raw value is turned back into text with ToString and parsed for
                            // the property type; when that fails the property keeps its previous
                            // value and only an error is logged.
                            var val = JsonSerializer.DeserializeFromString(pair.Value.ToString(), prop.PropertyType);
                            prop.SetValue(issueDTO, val);
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, "Cannot deserialize value '{0}' for field: '{1}' to object of type: {2}. ConnectId: {3}", pair.Value, pair.Key, prop.PropertyType, Connect.Id);
                        }
                    }
                    else
                    {
                        if (pair.Key.StartsWith("customfield_"))
                        {
                            // The id is the text after customfield_, so customfield_10010 is
                            // stored under key 10010 with the string chosen by
                            // DeserializeCustomFieldValue; a key whose suffix is not a number is
                            // skipped without a log entry.
                            if (long.TryParse(pair.Key.Replace("customfield_", ""), out long customFieldId))
                            {
                                issueDTO.CustomFieldValues.Add(customFieldId, DeserializeCustomFieldValue(pair.Key, pair.Value.ToString()));
                            }
                        }
                        else
                        {
                            _logger?.Warn("Cannot map field '{0}'. ConnectId: {1}", pair.Key, Connect.Id);
                        }
                    }
                }
                catch(Exception ex)
                {
                    _logger.Error(ex, "Cannot extract value '{0}' for field: '{1}'. ConnectId: {2}", pair.Value, pair.Key, Connect.Id);
                }
            }   
        }



        /// <summary>
        /// Reduces a custom field's raw JSON to the compact string the server stores, choosing the
        /// form by the schema type and item type in FieldsMetadata. Fields without metadata and
        /// unknown scalar types keep their raw text; unsupported array item types give null, which
        /// is stored as the field value.
        /// </summary>
        private string DeserializeCustomFieldValue(string customFieldName, string value)
        {
            if (value == null)
                return null;

            if (FieldsMetadata.TryGetValue(customFieldName, out var fieldMetadata))
            {
                switch (fieldMetadata.Schema?.Type)
                {
                    case "array":
                        switch (fieldMetadata.Schema?.Items)
                        {
                            case "option":
                                // Option arrays keep only the option ids, serialized as a JSON
                                // array: two options with ids 1 and 2 become ["1","2"].
                                return JsonSerializer.SerializeToString(JsonSerializer
                                    .DeserializeFromString<LookupArrayDTO>(value)
                                    ?.Select(i => i.id).ToArray());
                            case "string":
                                // String arrays that start with the sprint class name text are
                                // reduced by JiraCloudSprintInfoParser.ExtractSprintId; any other
                                // string array is kept as its raw JSON.
                                if (value.StartsWith("[\"com.atlassian.greenhopper.service.sprint.Sprint"))
                                {
                                    return JiraCloudSprintInfoParser.ExtractSprintId(value);
                                }
                                return value;
                            case "json":
                                switch (fieldMetadata.Schema?.Custom)
                                {
                                    default:
                                        break;
                                    // For the gh-sprint custom type only the first sprint in the
                                    // array is kept, as its Id text; an empty array, or any other
                                    // custom type with json items, falls back to the raw value.
                                    case "com.pyxis.greenhopper.jira:gh-sprint":
                                        var sprintIdArray =
                                            JsonSerializer.DeserializeFromString<SprintArrayDTO>(value);
                                        if (sprintIdArray != null && sprintIdArray.Any())
                                        {
                                            return sprintIdArray[0].Id.ToString();
                                        }

                                        break;
                                }

                                return value;
                            // Version arrays become a JSON array of the version ids.
                            case "version":
                                return JsonSerializer
                                    .DeserializeFromString<VersionArrayDTO>(value)
                                    ?.Select(i => i.id).ToArray()
                                    .ToJson();
                            default:
                                // The null returned here is still added to CustomFieldValues, so
                                // the field is present with no value.
                                _logger.Warn(
                                    $"Unsupported option type '{fieldMetadata.Schema?.Items}' with value '{value}'. ConnectId: '{Connect.Id}'.");
                                return null;
                        }
                    case "option":
                        return JsonSerializer.DeserializeFromString<LookupDTO>(value)?.id;
                    // A cascading option is flattened to its ids joined by a hyphen: id 10 with
                    // child 11 gives 10-11, and without a child just 10. The reverse conversion
                    // rebuilds parent and child from this string through
                    // OptionWithChildConvertHelper.
                    case "option-with-child":
                        var optionWithChildDTO = JsonSerializer.DeserializeFromString<LookupDTO>(value);
                        if (optionWithChildDTO != null)
                        {
                            if (optionWithChildDTO.child != null)
                            {
                                return $"{optionWithChildDTO.id}-{optionWithChildDTO.child.id}";
                            }
                            return optionWithChildDTO.id;
                        }
                        return null;
                        
                    // Users are stored by email address, or by account id when the email is null.
                    case "user":
                        var userDTO = JsonSerializer.DeserializeFromString<UserDTO>(value);
                        return userDTO?.emailaddress ?? userDTO?.accountId;
                    case "version":
                        return JsonSerializer.DeserializeFromString<VersionDTO>(value)?.id;
                    // Plain scalar types are passed through as the raw text.
                    case "number":
                    case "string":
                    case "date":
                    case "datetime":
                        return value;
                    default:
                        _logger.Warn(
                            $"Unsupported custom field type: '{fieldMetadata.Schema?.Type}'. Field '{customFieldName}', value: '{value}'. ConnectId: '{Connect.Id}'.");
                        return value;
                }
            }

            _logger.Warn($"Could not find metadata for field '{customFieldName}'. ConnectId: '{Connect.Id}'.");
            return value;
        }

        /// <summary>
        /// Wraps plain ids into REST DTOs: one string yields one DTO, a sequence of strings yields
        /// an array of DTOs, and an object that already is the DTO type passes through. Anything
        /// else, null included, leaves newValue null and returns false so the caller can drop the
        /// field. Example: ["10","11"] with the VersionDTO id setter gives two VersionDTO objects
        /// with ids 10 and 11.
        /// </summary>
        private bool ConvertFieldValuesToJiraRestFormat<TJiraRestDTO>(object value, Action<string, TJiraRestDTO> assignDTO, out object newValue) where TJiraRestDTO : new()
        {
            newValue = null;
            var strVal = value as string;
            var list = value as IEnumerable<string>;
            if (strVal != null)
            {
                var dto = new TJiraRestDTO();
                assignDTO(strVal, dto);
                newValue = dto;
            }
            else if (list != null)
            {
                var resList = new List<TJiraRestDTO>();
                foreach (var i in list)
                {
                    var dto = new TJiraRestDTO();
                    assignDTO(i, dto);
                    resList.Add(dto);
                }

                newValue = resList.ToArray();
            }
            else if(value is TJiraRestDTO targetType)
            {
                newValue = value;
            }

            return newValue != null;
        }


        /// <summary>
        /// Converts fields key and values from Server representation to Jira REST representation
        /// </summary>
        private Dictionary<string, object> ConvertValuesToJiraRestFormat(Dictionary<string, object> fields)
        {
            // Builds the REST fields object from the server's field dictionary, turning plain ids
            // into the nested objects Jira expects. A failed conversion uses continue to leave the
            // field out instead of sending null, status is always left out, and customFieldValues
            // is expanded into customfield_<id> keys. Dictionary.Add throws if an expanded custom
            // field key also appears as a top-level key.
            var newFields = new Dictionary<string, object>(fields.Count);
            foreach (var item in fields)
            {
                object val;
                switch (item.Key)
                {
                    case "issuetype":
                        // break keeps the converted value for the shared Add after the switch;
                        // continue skips that Add, so an issuetype that cannot be converted is not
                        // sent at all.
                        if (ConvertFieldValuesToJiraRestFormat<IssueTypeBaseDTO>(item.Value, (v, dto) => dto.id = v, out val))
                            break;
                        else
                            continue;
                    
                    case "priority":
                        if (ConvertFieldValuesToJiraRestFormat<PriorityDTO>(item.Value, (v, dto) => dto.id = v, out val))
                            break;
                        else
                            continue;
                    
                    case "project":
                        if (ConvertFieldValuesToJiraRestFormat<ProjectBaseDTO>(item.Value, (v, dto) => dto.key = v, out val))
                            break;
                        else
                            continue;
                    
                    // A user that is not found, or a value that is not a string, still adds the
                    // key with a null value, which clears assignee or reporter in the request.
                    case "assignee":
                    case "reporter":
                        val = ConvertUserInfoStrToUserDTO(item.Value as string);
                        break;
                    
                    case "resolution":
                        if (ConvertFieldValuesToJiraRestFormat<ResolutionDTO>(item.Value, (v, dto) => dto.id = v, out val))
                            break;
                        else
                            continue;
                    
                    case "versions":
                    case "fixVersions":
                        if (ConvertFieldValuesToJiraRestFormat<VersionDTO>(item.Value, (v, dto) => dto.id = v, out val))
                            break;
                        else
                            continue;
                    
                    case "components":
                        if (ConvertFieldValuesToJiraRestFormat<ComponentDTO>(item.Value, (v, dto) => dto.id = v, out val))
                            break;
                        else
                            continue;
                    
                    // Custom values arrive keyed by numeric id; key 10010 becomes
                    // customfield_10010 with a value converted by its schema. If the value is not
                    // a string-keyed dictionary the whole group is dropped.
                    case "customFieldValues":
                        var customFieldValues = item.Value as IDictionary<string, object>;
                        if (customFieldValues == null)
                            continue;
                        foreach (var customFieldValue in customFieldValues)
                        {
                            var customFieldName = "customfield_" + customFieldValue.Key;
                            var newValue = ConvertCustomFieldValueToJiraRestFormat(customFieldName, customFieldValue.Value);
                            newFields.Add(customFieldName, newValue);
                        }

                        continue;

                    // Status is never part of the field payload; UpdateIssue and AddIssue apply it
                    // through workflow transitions.
                    case "status":
                        continue;
                    
                    default:    // sample field: "summary"
                        val = item.Value;
                        break;
                }

                newFields.Add(item.Key, val);
            }

            return newFields;
        }

        /// <summary>
        /// Converts one stored custom field value back into the shape Jira expects for its schema:
        /// ids become option or version objects, number text becomes a double, blank dates become
        /// null and blank arrays become empty arrays. iterationsCount bounds the self-call that
        /// retries a single string as a one-element array; a depth of ten or more gives null.
        /// </summary>
        private object ConvertCustomFieldValueToJiraRestFormat(string customFieldName, object value, int iterationsCount = 0)
        {
            if (iterationsCount >= 10)
                return null;


            if (FieldsMetadata.TryGetValue(customFieldName, out var fieldMetadata))
            {
                switch (fieldMetadata.Schema?.Type)
                {
                    case "array":
                        // Sprint fields accept a single sprint id as text: 42 becomes the integer
                        // 42 and blank text becomes null, while non-numeric text goes on to the
                        // generic array handling below.
                        if (ModelServer.JiraModelUtils.IsSprint(fieldMetadata.Schema.Custom) && value is string)
                        {
                            var val = value as string;
                            if (string.IsNullOrEmpty(val))
                                return null;

                            if (int.TryParse(val, out var intSprintId))
                            {
                                return intSprintId;
                            }
                        }

                        // A string sequence is converted by item type: option ids become objects
                        // with an id, strings pass through and version ids become VersionDTO
                        // objects. Unsupported item types are logged and give an empty list, so an
                        // empty array is sent.
                        var strArr = value as IEnumerable<string>;
                        var contextValue = value as string;
                        var fieldValues = new List<object>(0);
                        if (strArr != null)
                        {
                            var arr = strArr.ToList();
                            switch (fieldMetadata.Schema?.Items)
                            {
                                case "option":
                                    fieldValues.AddRange(arr.Select(i => new LookupDTO() { id = i }));
                                    break;
                                case "string":
                                    fieldValues.AddRange(arr);
                                    break;
                                case "version":
                                    arr.ForEach(val=>
                                    {
                                        ConvertFieldValuesToJiraRestFormat<VersionDTO>(val, (v, dto) => dto.id = v, out var convertedVal);
                                        fieldValues.Add(convertedVal);
                                    });
                                    break;
                                default:
                                    _logger.Warn(
                                        $"Unsupported option type '{fieldMetadata.Schema?.Items}' with value '{arr.Join(",")}'. ConnectId: '{Connect.Id}'.");
                                    break;
                            }
                            return fieldValues;
                        }

                        // Blank text clears the field: option, cascading option and string arrays
                        // get an empty array, other item types get null after a warning. A value
                        // that is neither a string nor a string sequence also ends up here,
                        // because contextValue is then null.
                        if (string.IsNullOrWhiteSpace(contextValue))
                        {
                            switch (fieldMetadata.Schema?.Items)
                            {
                                case "option":
                                    return new string[0];
                                case "option-with-child":
                                    return new string[0];
                                case "string":
                                    return new string[0];
                                default:
                                    _logger.Warn(
                                        $"Unsupported option type '{fieldMetadata.Schema?.Items}'. ConnectId: '{Connect.Id}'.");
                                    break;
                            }
                            return null;
                        }
                        
                        // Non-blank single text is retried as a one-element array, so 10020 on an
                        // option array field is sent as one option object with id 10020.
                        _logger.Warn($"Value of field '{customFieldName}' is not IEnumerable<string>: {value}. ConnectId: '{Connect.Id}'. Trying to convert value to array.");
                        return ConvertCustomFieldValueToJiraRestFormat(customFieldName, new[] { contextValue }, iterationsCount++);
                    // A single option is sent as an object carrying only the id; any value that is
                    // not a string gives null and clears the field.
                    case "option":
                        var optionValue = value as string;
                        if (optionValue != null)
                        {
                            return new { id = optionValue };
                        }

                        return null;

                    // A stored parent-child pair is split by OptionWithChildConvertHelper, and the
                    // child object is sent only when a second-level value exists.
                    case "option-with-child":
                        var str = value as string;
                        if (!string.IsNullOrWhiteSpace(str))
                        {
                            var optionWithChild = OptionWithChildConvertHelper.ConvertSimpleStringPairToOptionWithChild(str);
                            return new LookupDTO()
                            {
                                id = optionWithChild.Level1Value,
                                child = string.IsNullOrEmpty(optionWithChild.Level2Value) ? null : new LookupDTO.LookupDTOChild()
                                {
                                    id = optionWithChild.Level2Value
                                }
                                
                            };

                        }

                        return null;
                    case "user":
                        return ConvertUserInfoStrToUserDTO(value);
                    // Number fields always send a number: blank text gives 0, text is parsed with
                    // the en-US culture so 1,234.5 gives 1234.5, double and whole-number values
                    // pass through, and unparseable text or other types such as decimal fall back
                    // to 0, with a warning only for text.
                    case "number":
                        if (value is string)
                        {
                            var text = value as string;
                            if (string.IsNullOrWhiteSpace(text))
                                return 0d;

                            if (double.TryParse(text, NumberStyles.Number, _qacServerCulture, out var doubleResult))
                                return doubleResult;

                            _logger.Warn($"Could not convert value '{value} to type Double for field {customFieldName}. ConnectId: '{Connect.Id}'.");
                        }
                        else if(value is double || value is Byte || value is Int16 || value is Int32 || value is Int64)
                        {
                            return value; 
                        }
                        return 0d;
                    case "string":
                        return value;
                    // Blank dates and datetimes are sent as null so the field is cleared; other
                    // values pass through unchanged.
                    case "date":
                        if (string.IsNullOrWhiteSpace(value as string))
                            return null;
                        return value;
                    case "datetime":
                        if (string.IsNullOrWhiteSpace(value as string))
                            return null;
                        return value;
                    case "version":
                        // The out argument overwrites value, so a value that cannot be wrapped
                        // into a VersionDTO comes back as null.
                        ConvertFieldValuesToJiraRestFormat<VersionDTO>(value, (v, dto) => dto.id = v, out value);
                        return value;
                    default:
                        _logger.Warn(
                            $"Unsupported custom field type: '{fieldMetadata.Schema?.Type}'. Field '{customFieldName}', value: '{value}'. ConnectId: '{Connect.Id}'.");
                        return value;
                }
            }

            _logger.Warn($"Could not find metadata for field '{customFieldName}'. ConnectId: '{Connect.Id}'.");
            return value;
        }

        /// <summary>
        /// Chooses the lookup by the shape of the text: what IsEmail accepts is searched as an
        /// email, anything else is read as an account id.
        /// </summary>
        private ModelServer.User GetUserByStrInfo(string userInfoStr)
        {
            if (userInfoStr.IsEmail())
                return GetUserByEmail(userInfoStr);

            return GetUserByAccountId(userInfoStr);
        }

        /// <summary>
        /// Builds the minimal user object for REST payloads, putting the found account id into both
        /// accountId and id. An empty string skips the lookup; it and an unknown user log one
        /// warning, other non-null values log another, and every such case returns null.
        /// </summary>
        private UserDTO ConvertUserInfoStrToUserDTO(object value)
        {
            if (value is string strValue)
            {
                var user = strValue == string.Empty ? null : GetUserByStrInfo(strValue);
                if (user != null)
                {
                    return new UserDTO() { name = user.Name, accountId = user.AccountId, id = user.AccountId };
                }
                _logger.Warn($"User with info '{strValue}' not found. ConnectId: '{Connect.Id}'.");
            }
            else if (value != null)
            {
                _logger.Warn($"Could not convert '{value}' to string. ConnectId: '{Connect.Id}'.");
            }
            return null;
        }

        /// <summary>
        /// Persists the arcs for this connection first, then replaces the cached copy so the next
        /// transition uses them without waiting for the cache to expire.
        /// </summary>
        public void ApplyWorkflow(IEnumerable<WorkflowNode> workflowNodes)
        {
            _workflowNodeManager.SaveWorkflow(Connect.Id, workflowNodes);
            WorkflowNodes = workflowNodes;
        }

        /// <summary>
        /// Finds the shortest chain of workflow arcs from existingStatus to newStatus with a
        /// breadth-first search, then walks back from the target to collect arc ids and reverses
        /// them into forward order. The result is empty when the target cannot be reached.
        /// needResolution is set when any chosen arc is named close issue or resolve issue,
        /// ignoring case.
        /// </summary>
        internal IEnumerable<string> GetActionArrayFromWorkflow(string existingStatus, int newStatus, ref bool needResolution)
        {
            // wMarks holds each status's distance from the start, -1 meaning not yet reached;
            // every arc end status gets an entry so the search can index it directly. Reading
            // WorkflowNodes here also loads _cachedWorkflowNodes, which the loops below read
            // directly.
            var wMarks = WorkflowNodes.Select(item => item.EndStatusId).Distinct().ToDictionary(s => s, s => -1);

            // The start status may appear only as an arc start, so it is added when missing.
            if (wMarks.All(item => item.Key != existingStatus))
            {
                wMarks.Add(existingStatus, -1);
            }

            var oldFront = new List<string> { existingStatus };
            var newFront = new List<string>();
            var count = 0;
            wMarks[existingStatus] = 0;

            while (oldFront.Any())
            {
                foreach (var strOldFrontMember in oldFront)
                {
                    // Each pass follows arcs leaving the current frontier and marks unreached end
                    // statuses with the next distance; a status is marked only once, so cycles in
                    // the workflow cannot loop forever.
                    foreach (var destinationId in _cachedWorkflowNodes.Where(arc => arc.StartStatusId == strOldFrontMember).Select(arc => arc.EndStatusId).Where(s1 => wMarks[s1] == -1))
                    {
                        wMarks[destinationId] = count + 1;
                        newFront.Add(destinationId);
                    }
                }

                // No newly reached status means the target is unreachable, and the empty action
                // list makes the callers send no transition.
                if (!newFront.Any())
                    return new string[] { };

                // The check runs after the whole level is marked, so every status at this distance
                // already has its mark for the walk back.
                if (newFront.Any(s => s == newStatus.ToString()))
                    break;

                oldFront = newFront;
                newFront = new List<string>();
                count += 1;
            }

            // Walk back: from the target, take an arc ending there whose start is one step closer.
            // Example: arcs A from 1 to 2 and B from 2 to 3, start 1 and target 3 give marks 1=0,
            // 2=1, 3=2; the walk picks B, then A, and the reversed result is [A, B].
            var arcIds = new List<string>();
            var current = newStatus.ToString();
            needResolution = false;
            while (current != existingStatus)
            {
                // TryGetValue guards arcs whose start status never got a mark; First finds an arc
                // because every reached status was marked through an arc from the previous level.
                var node = _cachedWorkflowNodes.First(arc => arc.EndStatusId == current && wMarks.TryGetValue(arc.StartStatusId, out var startMark) && startMark == wMarks[current] - 1);

                arcIds.Add(node.ArcId);
                current = node.StartStatusId;

                // Resolution is flagged by the arc name alone, compared after lower-casing.
                if (node.ArcName.ToLower() == "close issue" || node.ArcName.ToLower() == "resolve issue")
                {
                    needResolution = true;
                }
            }
            arcIds.Reverse();
            return arcIds.ToArray();
        }

        /// <summary>
        /// Permissions in the connection's project as seen by the given user; passing userKey makes
        /// JiraCall sign with a bearer token for that account instead of the add-on JWT.
        /// </summary>
        public object GetMyPermissions(string userKey)
        {
            return JiraCall(serviceClient => serviceClient.Get(new GetMyPermissionsRequest()
            {
                projectKey = Connect.ExternalProject
            }),userKey);
        }
        /// <summary>
        /// Details of the current user under the same impersonation by userKey.
        /// </summary>
        public object GetMySelf(string userKey)
        {
            return JiraCall(serviceClient => serviceClient.Get(new GetMySelfRequest()), userKey);
        }

        /// <summary>
        /// Only the first 30 matching users are returned, as startAt is fixed at 0.
        /// </summary>
        public object SearchUserPermission(string permissions, string projectKey)
        {
            return JiraCall(serviceClient => serviceClient.Get(new UserPermissionSearchRequest()
            {
                permissions = permissions,
                projectKey = projectKey,
                startAt = 0,
                maxResults = 30
            }));
        }

        /// <summary>
        /// Searches users by name within the project, again limited to the first 30 results.
        /// </summary>
        public object ViewIssueSearchPermission(string userName, string projectKey)
        {
            return JiraCall(serviceClient => serviceClient.Get(new ViewIssueSearchRequest()
            {
                query = userName,
                projectKey = projectKey,
                startAt = 0,
                maxResults = 30
            }));
        }


        /// <summary>
        /// Saves changed fields of an existing issue and returns it read back. status and qac_id
        /// are removed from changedFields, so the caller's dictionary changes; the remaining fields
        /// go in one PUT, qac_id is stored as an issue property, and status is applied by
        /// transitions only when it differs from the stored status.
        /// </summary>
        public ModelServer.Issue UpdateIssue(string issueKey, Dictionary<string, object> changedFields)
        {
            _logger.Trace("In UpdateIssue");
            // ExtractValue casts the status entry to string, so a non-string status throws
            // InvalidCastException before any request; without a status entry the result is empty
            // and no transition runs.
            var status = ExtractValue(changedFields, "status");
            object qacIdObj = null;
            if (changedFields.TryGetValue("qac_id", out qacIdObj))
            {
                changedFields.Remove("qac_id");
            }
            string resolution = string.Empty;
            JiraCall(client =>
            {
                // When only status or qac_id was given, no PUT is sent.
                if (changedFields.Any())
                {
                    var fields = ConvertValuesToJiraRestFormat(changedFields);
                    // Null values inside the fields dictionary are written into the JSON, so a
                    // field set to null is cleared in Jira instead of being left out of the
                    // request.
                    using (var scope = JsConfig.BeginScope())
                    {
                        scope.IncludeNullValuesInDictionaries = true;
                        client.Put(new PutIssueRequest() { key = issueKey, fields = fields });
                    }
                }
                return 0;
            });

            // The QAC id is written after the field update, as a separate issue property request.
            var qacId = qacIdObj != null ? qacIdObj.ToString() : null;
            if (qacId != null)
            {
                PutQacId(issueKey, qacId);
            }

            // The issue is read back to learn its current status, which is the starting point of
            // the transition path.
            var issue = GetIssue(issueKey);
            if (!string.IsNullOrEmpty(status) && issue.Status != status)
            {
                TransitIssueStatus(issueKey, issue.Status, status, resolution);
                issue = GetIssue(issueKey); //Requery due to possible custom workflow logic changes
            }
            return issue;
        }

        /// <summary>
        /// Property key for this connection's QAC id: QAC_Link_ followed by the GUID in its
        /// hyphenated form, upper-cased, so each connection keeps its own property on the same
        /// issue.
        /// </summary>
        private string GenerateQacInfoPropertyName(Guid id)
        {
            return "QAC_Link_" + id.ToString().ToUpper();
        }

        /// <summary>
        /// Removes the key while reading it, so the value is not sent with the other fields; an
        /// absent key gives an empty string.
        /// </summary>
        private static string ExtractValue(Dictionary<string, object> changedFields, string key)
        {
            object v = null;
            string res = string.Empty;
            if (changedFields.TryGetValue(key, out v))
            {
                res = (string)v;
                changedFields.Remove(key);
            }
            return res;
        }

        /// <summary>
        /// Jira Cloud REST API doesn't support required JIRA Workflow status transition (to some custom status)
        /// This is why here the status transition is executed in the way, that can apply the required JIRA Workflow status
        /// </summary>
        /// <param name="jiraKey"></param>
        /// <param name="oldStatus"></param>
        /// <param name="newStatus"></param>
        /// <param name="resolutionId"></param>
        public void TransitIssueStatus(string jiraKey, string oldStatus, string newStatus, string resolutionId)
        {
            // Stored workflow arcs allow paths of several steps; without any arcs only a
            // transition Jira offers directly from the current status can be used.
            if (WorkflowNodes.Any())
                TransitIssueStatusByWorkflow(jiraKey, oldStatus, newStatus, resolutionId);
            else
                TransitIssueStatusByPossibleTransitions(jiraKey, oldStatus, newStatus, resolutionId);
        }

        /// <summary>
        /// Runs every arc of the shortest workflow path as a separate transition, each with the
        /// same resolution id.
        /// </summary>
        internal void TransitIssueStatusByWorkflow(string jiraKey, string oldStatus, string newStatus, string resolutionId)
        {
            _logger.Trace("In TransitIssueStatus");
            if (oldStatus != newStatus)
            {
                var needResolution = false;

                // The target status must be numeric text, because int.Parse throws FormatException
                // otherwise.
                var actionArr = GetActionArrayFromWorkflow(oldStatus, int.Parse(newStatus), ref needResolution);
                foreach (var action in actionArr)
                {
                    TransitIssueStatusTo(jiraKey, action, resolutionId);
                }
            }
        }

        /// <summary>
        /// Uses only the transitions Jira currently offers for the issue; if none leads to the
        /// target status, a warning is logged and the status stays as it is.
        /// </summary>
        internal void TransitIssueStatusByPossibleTransitions(string jiraKey, string oldStatus, string newStatus, string resolutionId)
        {
            _logger.Trace("In TransitIssueStatus");
            if (oldStatus != newStatus)
            {
                if (GetPossibleIssueTransitions(jiraKey).TryGetValue(newStatus, out var transitionId))
                {
                    TransitIssueStatusTo(jiraKey, transitionId, resolutionId);
                }
                else
                {
                    _logger.Warn("Cannot set the '{1}' status for the '{0}' issue.", jiraKey, newStatus);
                }
            }
        }

        /// <summary>
        /// Posts one transition; a non-empty resolution id is added as a resolution object in the
        /// same request, otherwise the fields dictionary stays empty.
        /// </summary>
        internal void TransitIssueStatusTo(string jiraKey, string transitionId, string resolutionId)
        {
            JiraCall(client =>
            {
                var requestTransitionDTO = new PostTransitionRequest { issueKey = jiraKey, transition = transitionId };
                requestTransitionDTO.fields = new Dictionary<string, object>();

                if (!string.IsNullOrEmpty(resolutionId))
                {
                    requestTransitionDTO.fields.Add("resolution", new { id = resolutionId });
                }

                var response = client.Post(requestTransitionDTO);

                bool hadError = client.IsErrorResponse();
                return response;
            });
        }

        /// <summary>
        /// Deletes an issue and returns its state from before the delete, or null when it still
        /// exists afterwards or the re-read fails for a reason other than not found. The first read
        /// runs before the delete, so a missing issue throws from GetIssue and nothing is deleted.
        /// </summary>
        public ModelServer.Issue DeleteIssue(string issueKey)
        {
            _logger.Trace("In DeleteIssue");
            var initialIssue = GetIssue(issueKey);
            return JiraCall(client =>
            {
                client.Delete(new DeleteIssueRequest() { IssueKey = issueKey });
                try
                {
                    // The follow-up read is a nested JiraCall, so a 404 comes back as
                    // JiraServiceException wrapping the client's exception and is handled below.
                    if (GetIssue(issueKey) != null)
                        return null;
                    else
                       return initialIssue;
                }
                catch (JiraServiceException ex)
                {
                    // Not found is recognised by a 404 status on the inner service exception or by
                    // an inner message of exactly Not Found; either means the delete took effect.
                    if(ex.InnerException != null && 
                           (((ex.InnerException as ServiceStack.ServiceClient.Web.WebServiceException)?.StatusCode == 404) ||
                           (ex.InnerException.Message == "Not Found")))
                    {
                        return initialIssue;
                    }
                    return null;
                }          
            });
        }


        /// <summary>
        /// Creates an issue in the connection's project and issue type and returns it read back.
        /// qac_id is removed before sending and stored as a property afterwards; a status entry is
        /// skipped by the field conversion and then applied through UpdateIssue, which runs the
        /// transition logic and returns the final issue.
        /// </summary>
        public ModelServer.Issue AddIssue(Dictionary<string, object> addFields)
        {
            _logger.Trace("In AddIssue");
            NewIssueResponseDTO newIssueResponse = null;

            object qacIdObj = null;
            if (addFields.TryGetValue("qac_id", out qacIdObj))
            {
                addFields.Remove("qac_id");
            }

            JiraCall(client =>
            {
                // Project and issue type always come from Connect and override any values the
                // caller put in addFields, which is changed in place.
                SetDictValue(addFields, "issuetype", Connect.ExternalIssueType);
                SetDictValue(addFields, "project", Connect.ExternalProject);
                var fields = ConvertValuesToJiraRestFormat(addFields);
                // As in UpdateIssue, null field values are written into the JSON instead of being
                // left out.
                using (var scope = JsConfig.BeginScope())
                {
                    scope.IncludeNullValuesInDictionaries = true;
                    newIssueResponse = client.Post<NewIssueResponseDTO>(new PostIssueRequest() { fields = fields });
                }

                return 0;
            });
            // newIssueResponse stays null only when the POST returned no body; request failures
            // throw from JiraCall instead.
            if (newIssueResponse != null)
            {
                var qacId = qacIdObj as string;
                if (qacId != null)
                {
                    PutQacId(newIssueResponse.Key, qacId);
                }

                if (addFields.ContainsKey("status"))
                {
                    return UpdateIssue(newIssueResponse.Key, new Dictionary<string, object>() { { "status", addFields["status"] } });
                }
                else
                {
                    return GetIssue(newIssueResponse.Key);
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Overwrites the entry when present, adds it otherwise.
        /// </summary>
        private static void SetDictValue(Dictionary<string, object> addFields, string fieldName, string fieldValue)
        {
            if (addFields.ContainsKey(fieldName))
            {
                addFields[fieldName] = fieldValue;
            }
            else
            {
                addFields.Add(fieldName, fieldValue);
            }
        }

        /// <summary>
        /// Reads the issue's attachments through its raw field dictionary:
        /// ExtractValuesFromFieldsDictionary must run first because it is what fills the Attachment
        /// property. Each mapped attachment is stamped with the issue key.
        /// </summary>
        public IEnumerable<ModelServer.Attachment> GetAttachments(string issueKey)
        {
            _logger.Trace("In GetAttachments");
            return JiraCall(client =>
            {
                var response = client.Get(new GetAttachmentsRequest() { issueKey = issueKey });
                if (response != null)
                {
                    ExtractValuesFromFieldsDictionary(response);
                    var attachments = _mapper.Map<IEnumerable<AttachmentDTO>, IEnumerable<ModelServer.Attachment>>(response.Attachment);
                    foreach (var attachment in attachments)
                    {
                        attachment.IssueKey = issueKey;
                    }
                    return attachments;
                }
                else
                    return null;
            });

        }

        /// <summary>
        /// Returns attachment metadata with Id set from the argument; null when the client returns
        /// no body.
        /// </summary>
        public ModelServer.Attachment GetAttachment(int attachmentId)
        {
            _logger.Trace("In GetAttachment");
            return JiraCall(client =>
            {
                var response = client.Get(new GetAttachmentRequest() { Id = attachmentId });
                if (response != null)
                {
                    var attachment = _mapper.Map<AttachmentDTO, ModelServer.Attachment>(response);
                    attachment.Id = attachmentId;
                    return attachment;
                }
                else
                    return null;
            });
        }

        /// <summary>
        /// Downloads an attachment's bytes: the content URL from the metadata is fetched with a
        /// separate WebClient, outside the REST client's request filter, so the authorization
        /// header is built here for that exact URL. The whole file is read into memory and returned
        /// as a MemoryStream.
        /// </summary>
        public Stream GetAttachmentFile(string issueKey, int attachmentId)
        {
            _logger.Trace("In GetAttachmentFile");
            return JiraCall(client =>
            {
                var response = client.Get(new GetAttachmentRequest() { Id = attachmentId });
                if (response != null)
                {
                    // An attachment without a content URL throws, and JiraCall wraps it into
                    // JiraServiceException.
                    if (string.IsNullOrWhiteSpace(response.content))
                        throw new Exception($"No content URL for the attachment with the ID '{attachmentId}'.");

                    // The WebClient is disposed after the bytes are copied into the array, so the
                    // returned stream stays usable.
                    using (var webClient = new WebClient())
                    {
                        webClient.Headers[HttpRequestHeader.Authorization] = GetAuthorizationHeaderValue(response.content);

                        var content = webClient.DownloadData(response.content);

                        return new MemoryStream(content);
                    }
                }

                return null;
            });
        }

        /// <summary>
        /// Chooses the header for a direct download: a JWT for a GET on that URI when the add-on
        /// key and secret are known, otherwise Basic authentication with the integration login and
        /// decrypted password joined by a colon, taken as ASCII bytes and Base64-encoded.
        /// </summary>
        private string GetAuthorizationHeaderValue(string uri)
        {
            string retValue;
            if (!string.IsNullOrWhiteSpace(JwtAuthInfo.PluginKey) && !string.IsNullOrWhiteSpace(JwtAuthInfo.SharedSecret))
            {
                retValue = "JWT " + _jiraJwtAuthentificator.CreateJWT("GET", new Uri(uri), "", JwtAuthInfo.PluginKey, JwtAuthInfo.SharedSecret);
            }
            else
            {
                var byteAuthorization = Encoding.ASCII.GetBytes($"{Integration.Login}:{DecryptedPassword}");
                var apiAuthorization = Convert.ToBase64String(byteAuthorization);
                retValue = $"Basic {apiAuthorization}";
            }
            return retValue;
        }

        /// <summary>
        /// Reads the attachment first so it can be returned after deletion; when that read gives
        /// null, nothing is deleted and null is returned.
        /// </summary>
        public ModelServer.Attachment DeleteAttachment(int attachmentId)
        {
            _logger.Trace("In DeleteAttachment");
            var initialAttachment = GetAttachment(attachmentId);
            return JiraCall(client =>
            {
                if (initialAttachment != null)
                {
                    client.Delete(new DeleteAttachmentRequest() { Id = attachmentId });
                    return initialAttachment;
                }
                return null;
            });
        }

        /// <summary>
        /// Uploads a file as multipart form data under the field name file, acting as the author
        /// found from authorEmail; when no author is found the upload is signed by the add-on
        /// itself. Returns the first attachment Jira reports, or null when there is none.
        /// </summary>
        public ModelServer.Attachment AddAttachment(string issueKey, string fileName, string mimeType, string authorEmail, bool thumbnailable, Stream fileDataStream)
        {
            _logger.Trace("In AddAttachment");
            var author = GetUserByStrInfo(authorEmail);
            return JiraCall(client =>
            {
                // Jira rejects attachment uploads without the X-Atlassian-Token no-check header.
                client.Headers.Add("X-Atlassian-Token", "no-check");
                var request = new PostAttachmentRequest() { issueKey = issueKey, filename = fileName };

                var httpPostUrl = request.ToUrl("POST", client.Format);
                // The stream is rewound so data the caller already read is uploaded from the
                // start; setting Position needs a seekable stream.
                fileDataStream.Position = 0;

                var postAttachmentResult = client.PostFileWithRequest<IEnumerable<AttachmentDTO>>(httpPostUrl, fileDataStream,
                    fileName, "file", request);

                if (postAttachmentResult != null && postAttachmentResult.Any())
                {
                    return _mapper.Map<AttachmentDTO, ModelServer.Attachment>(postAttachmentResult.FirstOrDefault());
                }

                return null;

            }, author?.AccountId);
        }

        /// <summary>
        /// Maps every comment of the issue and stamps each with the issue key.
        /// </summary>
        public IEnumerable<ModelServer.Comment> GetComments(string issueKey)
        {
            _logger.Trace("In GetComments");
            return JiraCall(client =>
            {
                var response = client.Get(new GetCommentsRequest() { issueId = issueKey });
                var comments = _mapper.Map<IEnumerable<CommentDTO>, IEnumerable<ModelServer.Comment>>(response.comments);

                comments.ForEach(c => c.IssueKey = issueKey);
                return comments;
            });
        }

        public ModelServer.Comment GetComment(string issueKey, int commentId)
        {
            _logger.Trace("In GetComment");
            return JiraCall(client =>
            {
                var response = client.Get(new GetCommentRequest { issueKey = issueKey, commentId = commentId.ToString() });
                if (response != null)
                {
                    return _mapper.Map<CommentDTO, ModelServer.Comment>(response);
                }
                else
                    return null;
            });
        }

        /// <summary>
        /// Posts a comment as the author resolved from authorEmail, signed by a bearer token for
        /// that account; an unknown author falls back to the add-on's own JWT.
        /// </summary>
        public ModelServer.Comment AddComment(string issueKey, string authorEmail, string commentBody)
        {
            _logger.Trace("In AddComment");
            var author = GetUserByStrInfo(authorEmail);
            return JiraCall(client =>
            {
                var request = new PostCommentRequest { issueId = issueKey, body = commentBody };
                var postCommentResult = client.Post(request);

                var res = _mapper.Map<CommentDTO, ModelServer.Comment>(postCommentResult);
                if (res != null)
                    res.IssueKey = issueKey;
                return res;
            }, author?.AccountId);
        }

        /// <summary>
        /// Same as AddComment but takes the account id directly without a user lookup; an empty id
        /// signs as the add-on.
        /// </summary>
        public ModelServer.Comment AddCommentUsingAccountId(string issueKey, string authorAccountId, string commentBody)
        {
            _logger.Trace("In AddCommentUsingAccountId");
            return JiraCall(client =>
            {
                var request = new PostCommentRequest { issueId = issueKey, body = commentBody };
                var postCommentResult = client.Post(request);

                var res = _mapper.Map<CommentDTO, ModelServer.Comment>(postCommentResult);
                if (res != null)
                    res.IssueKey = issueKey;
                return res;
            }, authorAccountId);
        }

        /// <summary>
        /// Edits the body as the editor and returns the comment read back; the read is a nested
        /// JiraCall without impersonation, signed by the add-on.
        /// </summary>
        public ModelServer.Comment UpdateComment(string issueKey, int commentId, string editorEmail = null, string newCommentBody = null)
        {
            _logger.Trace("In UpdateComment");
            var editor = GetUserByStrInfo(editorEmail);
            return JiraCall(client =>
            {
                client.Put(new PutCommentRequest { issueKey = issueKey, commentId = commentId.ToString(), body = newCommentBody });
                return GetComment(issueKey, commentId);
            }, editor?.AccountId);
        }

        /// <summary>
        /// Reads the comment first; when it is null nothing is deleted and null is returned,
        /// otherwise the comment from before the delete is returned.
        /// </summary>
        public ModelServer.Comment DeleteComment(string issueKey, int commentId)
        {
            _logger.Trace("In DeleteComment");
            var comment = GetComment(issueKey, commentId);
            if(comment == null)
                return null;
            return JiraCall(client =>
            {
                client.Delete(new DeleteCommentRequest { issueKey = issueKey, commentId = commentId.ToString() });
                return comment;
            });
        }

        public IEnumerable<ModelServer.Link> GetLinks(string issueKey)
        {
            throw new NotImplementedException();
        }

        public ModelServer.Link GetLink(int linkId)
        {
            throw new NotImplementedException();
        }

        public ModelServer.Link AddLink(string issueKey, string title, string url, string iconUrl = null)
        {
            throw new NotImplementedException();
        }

        public ModelServer.Link UpdateLink(int linkId, string title, string url, string iconUrl = null)
        {
            throw new NotImplementedException();
        }

        public ModelServer.Link DeleteLink(int linkId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Searches users with the email as query text and returns the first match.
        /// </summary>
        public ModelServer.User GetUserByEmail(string email)
        {
            _logger.Trace("In GetUserByEmail");
            return JiraCall(client =>
            {
                var response = client.Get(new GetUserRequest() { query = email });
                if (response != null)
                    return _mapper.Map<IEnumerable<UserDTO>, IEnumerable<ModelServer.User>>(response).FirstOrDefault();
                else
                    return null;
            });
        }

        /// <summary>
        /// Uses the same query search as GetUserByEmail, so the key is matched as free text and the
        /// first hit is returned.
        /// </summary>
        public ModelServer.User GetUserByKey(string userKey)
        {
            _logger.Trace("In GetUserByKey");
            return JiraCall(client =>
            {
                var response = client.Get(new GetUserRequest() { query = userKey });
                if (response != null)
                    return _mapper.Map<IEnumerable<UserDTO>, IEnumerable<ModelServer.User>>(response).FirstOrDefault();
                else
                    return null;
            });
        }

        /// <summary>
        /// The account id lookup also answers with a list, and its first entry is returned.
        /// </summary>
        public ModelServer.User GetUserByAccountId(string accountId)
        {
            _logger.Trace("In GetUserByKey");
            return JiraCall(client =>
            {
                var response = client.Get(new GetUserByAccountIdRequest() { AccountId = accountId });
                if (response != null)
                    return _mapper.Map<IEnumerable<UserDTO>, IEnumerable<ModelServer.User>>(response).FirstOrDefault();
                else
                    return null;
            });
        }

        public IEnumerable<ModelServer.User> GetUsers()
        {
            _logger.Trace("In GetUsers");

            // To reduce user traffic, a full list of users is cached server-side
            // Please note the cached data is deleted when the server is unloaded
            if (_usersCache == null)
            {
                // Accounts of type app are removed before mapping and caching.
                _usersCache = _mapper.Map<IEnumerable<UserDTO>, IEnumerable<ModelServer.User>>(FilterPseudoUsers(GetUsersInternal()));
            }

            return _usersCache;
        }

        /// <summary>
        /// Drops accounts whose accountType equals app, ignoring case.
        /// </summary>
        private IEnumerable<UserDTO> FilterPseudoUsers(IEnumerable<UserDTO> users)
        {
            return users.Where(usr => !usr.accountType.Equals("app", StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Not cached: each call lists the project's users again and removes app accounts.
        /// </summary>
        public IEnumerable<ModelServer.User> GetUsersByProject(string projectKey)
        {
            var usersByProject = FilterPseudoUsers(GetUsersByProjectInternal(projectKey)).ToArray();
            return _mapper.Map<IEnumerable<UserDTO>, IEnumerable<ModelServer.User>>(usersByProject);
        }

        private IEnumerable<UserDTO> GetUsersInternal()
        {
            // To bypass users count limitations, we must load them page by page
            return JiraCall(client =>
            {
                var parsedData = new List<UserDTO>();
                try
                {
                    // Paging uses the number of users already collected as StartAt and ends on an
                    // empty page. Example: pages of 1000 and 340 users lead to requests at StartAt
                    // 0, 1000 and 1340, and the empty third page ends the loop.
                    var page = client.Get(new GetUsersMultiProjectRequest() { query = "", MaxResults = MaxUsers }).ToList();
                    while (page.Any())
                    {
                        parsedData = parsedData.Concat(page).ToList();
                        if (page.Count() > MaxUsers)
                            break;
                        page = client.Get(new GetUsersMultiProjectRequest() { query = "", StartAt = parsedData.Count, MaxResults = MaxUsers }).ToList();
                    }
                }
                catch (WebServiceException exception)
                {
                    // A service error stops paging, and the users gathered so far are still
                    // returned.
                    _logger.Error("StatusCode: {1} ({2})\n ResponseBody:\n {0}", exception.ResponseBody,
                        exception.StatusCode, exception.StatusDescription);
                }

                // Users without an email get their account id in the email field, so later
                // matching by EmailAddress still finds them.
                foreach (var userDTO in parsedData)
                {
                    if (string.IsNullOrWhiteSpace(userDTO.emailaddress))
                    {
                        userDTO.emailaddress = userDTO.accountId;
                    }
                }

                return parsedData;
            });
        }

        /// <summary>
        /// Lists a project's users page by page; a service error is logged and the users gathered
        /// so far are returned.
        /// </summary>
        private IEnumerable<UserDTO> GetUsersByProjectInternal(string projectKey)
        {
            _logger.Trace($"GetUsersByProject, project key {projectKey}");
            return JiraCall(client =>
            {
                var parsedData = new List<UserDTO>();
                try
                {
                    var page = client.Get(new GetUsersRequest() { Project = projectKey, MaxResults = MaxUsers }).ToList();
                    while (page.Any())
                    {
                        parsedData = parsedData.Concat(page).ToList();
                        // Paging stops on an empty page or once more than MaxUsers are collected:
                        // pages of 1000 and 1000 give 2000 users and no third request.
                        if (parsedData.Count > MaxUsers)
                            break;
                        page = client.Get(new GetUsersRequest() { Project = projectKey, StartAt = parsedData.Count, MaxResults = MaxUsers }).ToList();
                    }

                    return parsedData;
                }
                catch (WebServiceException exception)
                {
                    _logger.Error("StatusCode: {1} ({2})\n ResponseBody:\n {0}", exception.ResponseBody,
                        exception.StatusCode, exception.StatusDescription);
                    return parsedData;
                }
            });
        }

        /// <summary>
        /// Uses the connection's own project and issue type.
        /// </summary>
        internal Metadata GetFullMetadata()
        {
            return GetFullMetadata(Connect.ExternalProject, Connect.ExternalIssueType);
        }

        /// <summary>
        /// Requests expanded field metadata for one project key and issue type id.
        /// </summary>
        internal Metadata GetFullMetadata(string externalProject, string externalIssueType)
        {
            return JiraCall(client =>
                client.Get(new GetMetadataRequest(GetMetadataRequest.RequestType.Expand)
                {
                    projectKeys = externalProject,
                    issuetypeIds = externalIssueType
                }));
        }

        /// <summary>
        /// Takes the fields of the first issue type of the first project in the response; when
        /// either list is empty the result is an empty dictionary, and every field then counts as
        /// unknown to the converters.
        /// </summary>
        private Dictionary<string, FieldDTO> GetFieldMetadata()
        {
            _logger.Trace("In GetFieldMetadata");
            
            var metadata = GetFullMetadata();

            if (metadata.ProjectsList.Any() && metadata.ProjectsList[0].IssueTypesList.Any())
            {
                return metadata.ProjectsList[0].IssueTypesList[0].FieldsDictionary;
            }

            return new Dictionary<string, FieldDTO>();
        }

        /// <summary>
        /// Reloaded under lock at most every two minutes; an empty result is cached as well until
        /// it expires.
        /// </summary>
        private Dictionary<string, FieldDTO> FieldsMetadata
        {
            get
            {
                lock (_fieldsMetadataExpirationWatcher)
                {
                    if (_cachedFieldsMetadata == null || _fieldsMetadataExpirationWatcher.IsExpired)
                    {
                        _cachedFieldsMetadata = GetFieldMetadata();
                        _fieldsMetadataExpirationWatcher.Reset();
                        _logger.Trace("FieldsMetadata loaded");
                    }

                    return _cachedFieldsMetadata;
                }
            }
        }

        /// <summary>
        /// With getFullData the base list is followed by one GetProject request per project;
        /// without it only the base list is mapped.
        /// </summary>
        public IEnumerable<ModelServer.Project> GetProjects(bool getFullData = true)
        {
            _logger.Trace("In GetProjects");
            var projects = GetProjectsBaseDto();
            if (!getFullData)
            {
                return _mapper.Map<IEnumerable<ProjectBaseDTO>, IEnumerable<ModelServer.Project>>(projects);
            }
            else
            {
                var ret = new List<ModelServer.Project>();
                if (projects != null)
                {
                    ret.AddRange(projects.Select(project => GetProject(project.key)));
                }
                return ret;
            }
        }

        private IEnumerable<ProjectBaseDTO> GetProjectsBaseDto()
        {
            return JiraCall(client =>
                client.Get(new GetProjectsRequest()));
        }

        public ModelServer.Project GetProject(string projectKey)
        {
            _logger.Trace("In GetProject");
            return JiraCall(client =>
                {
                    var project = client.Get(new GetProjectRequest() { projectKey = projectKey });
                    return _mapper.Map<ProjectFullDTO, ModelServer.Project>(project);
                }
            );
        }

        /// <summary>
        /// The project statuses response lists statuses per issue type; the entry whose id equals
        /// issueTypeId is used, and an unknown issue type passes null to the mapper.
        /// </summary>
        public IEnumerable<ModelServer.Status> GetStatuses(string projectKey, string issueTypeId)
        {
            _logger.Trace("In GetStatuses");
            return JiraCall(client =>
                {
                    var statuses = client.Get(new GetProjectStatusesRequest() { projectKey = projectKey });
                    var statusesForSelectedProject = statuses.FirstOrDefault(i => i.id == issueTypeId);
                    return _mapper.Map<IEnumerable<StatusDTO>, IEnumerable<ModelServer.Status>>(statusesForSelectedProject?.Statuses);
                }
            );
        }

        /// <summary>
        /// Issue types are taken from the project details response.
        /// </summary>
        public IEnumerable<ModelServer.IssueType> GetIssueTypes(string projectKey)
        {
            _logger.Trace("In GetIssueTypes");
            return JiraCall(client =>
                {
                    var statuses = client.Get(new GetProjectRequest() { projectKey = projectKey });
                    return _mapper.Map<IEnumerable<IssueTypeBaseDTO>, IEnumerable<ModelServer.IssueType>>(statuses.IssueTypes);
                }
            );
        }
        
        public ModelServer.IssueType GetIssueType(int issueTypeId)
        {
            _logger.Trace("In GetIssueType");
            return JiraCall(client =>
                {
                    var issueType = client.Get(new GetIssueTypeRequest() { issueTypeId = issueTypeId.ToString() });
                    return _mapper.Map<IssueTypeBaseDTO, ModelServer.IssueType>(issueType);
                }
            );
        }

        /// <summary>
        /// Keeps only boards whose type is scrum in any letter case; returns null when the response
        /// has no values list, which the Boards cache treats as not loaded and retries on the next
        /// read.
        /// </summary>
        private IEnumerable<int> GetBoards()
        {
            return JiraCall(client =>
            {
                var boardsResult = client.Get(new GetBoardsRequest());
                if (boardsResult.Values == null)
                    return null;
                return boardsResult.Values.Where(x => x.Type.ToLower() == "scrum").Select(x => x.Id);
            });
        }

        /// <summary>
        /// Board ids, loaded under lock and reloaded after five minutes.
        /// </summary>
        private IEnumerable<int> Boards
        {
            get
            {
                lock (_boardsExpirationWatcher)
                {
                    if (_cachedBoards == null || _boardsExpirationWatcher.IsExpired)
                    {
                        _cachedBoards = GetBoards();
                        _boardsExpirationWatcher.Reset();
                        _logger.Trace("Boards data is loaded");
                    }
                    return _cachedBoards;
                }
            }
        }

        private IEnumerable<ModelServer.FieldAllowedValue> Epics
        {
            get
            {
                lock (_epicsExpirationWatcher)
                {
                    if (_cachedEpics == null || _epicsExpirationWatcher.IsExpired)
                    {
                        _cachedEpics = GetEpics();
                        _epicsExpirationWatcher.Reset();
                        _logger.Trace("Epics data is loaded");
                    }
                    return _cachedEpics;
                }
            }
        }

        /// <summary>
        /// Collects epics from every scrum board, one task per board handed to TaskQueueRunner.Run
        /// with the value 10, and merges them by epic id into a list ordered by name. A board whose
        /// request fails is logged and skipped, and the other boards' epics are kept.
        /// </summary>
        private IEnumerable<ModelServer.FieldAllowedValue> GetEpics()
        {
            return JiraCall(client =>
            {
                // A concurrent dictionary because the board tasks write into it; an epic found on
                // several boards is kept once, as the copy written last.
                var epicDictionary = new ConcurrentDictionary<string, ModelServer.FieldAllowedValue>();

                var taskList = new ConcurrentQueue<Task>();
                foreach (var boardId in Boards)
                {
                    // Tasks are created without being started and are handed to
                    // TaskQueueRunner.Run below.
                    taskList.Enqueue(new Task(() =>
                    {
                        try
                        {
                            var epicList = client.Get(new GetEpicsRequest() { BoardId = boardId });
                            if (epicList?.Values != null)
                            {
                                foreach (var epic in epicList.Values)
                                {
                                    var epicValue = new ModelServer.FieldAllowedValue()
                                    {
                                        Id = epic.Id,
                                        Name = epic.Name,
                                        Description = epic.Summary
                                    };

                                    epicDictionary.AddOrUpdate(epic.Id, epicValue,(i,v)=>epicValue);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, string.Format("Unexpected error in Epic data loading. BoardId={0}", boardId));
                        }
                    }));
                }
                TaskQueueRunner.Run(taskList, 10);
                // The ordered sequence is built lazily from the dictionary, so it is sorted again
                // each time the cached value is enumerated.
                return epicDictionary.OrderBy(i => i.Value.Name).Select(i => i.Value);
            });
        }

        private IEnumerable<ModelServer.FieldAllowedValue> Sprints
        {
            get
            {
                lock (_sprintsExpirationWatcher)
                {
                    if (_cachedSprints == null || _sprintsExpirationWatcher.IsExpired)
                    {
                        _cachedSprints = GetSprints();
                        _sprintsExpirationWatcher.Reset();
                        _logger.Trace("Sprints data is loaded");
                    }
                    return _cachedSprints;
                }
            }
        }

        /// <summary>
        /// Built like GetEpics: one task per scrum board, merged by sprint id, with the sprint goal
        /// used as the description.
        /// </summary>
        private IEnumerable<ModelServer.FieldAllowedValue> GetSprints()
        {
            return JiraCall(client =>
            {
                var sprintDictionary = new ConcurrentDictionary<string, ModelServer.FieldAllowedValue>();

                var taskList = new ConcurrentQueue<Task>();
                foreach (var boardId in Boards)
                {
                    taskList.Enqueue(new Task(() =>
                    {
                        try
                        {
                            var sprintList = client.Get(new GetSprintsRequest() { BoardId = boardId });
                            if (sprintList?.Values != null)
                            {
                                foreach (var sprint in sprintList.Values)
                                {
                                    var sprintValue = new ModelServer.FieldAllowedValue()
                                    {
                                        Id = sprint.Id,
                                        Name = sprint.Name,
                                        Description = sprint.Goal
                                    };

                                    sprintDictionary.AddOrUpdate(sprint.Id, sprintValue,(i,v)=>sprintValue);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, string.Format("Unexpected error in Sprint data loading. BoardId={0}", boardId));
                        }
                    }));
                }
                TaskQueueRunner.Run(taskList, 10);
                return sprintDictionary.OrderBy(i => i.Value.Name).Select(i => i.Value);
            });
        }

        /// <summary>
        /// Lists the fields of one project and issue type as server IssueFields, appends a status
        /// field when Jira reports none, and fills allowed values for epic and sprint fields from
        /// the cached epics and sprints. Returns null when the project or issue type is missing
        /// from the metadata.
        /// </summary>
        public IEnumerable<ModelServer.IssueField> GetIssueFields(string projectKey, string issueTypeId)
        {
            _logger.Trace("In GetIssueFields");
            var metadata = GetFullMetadata(projectKey, issueTypeId);

            var project = metadata.ProjectsList.FirstOrDefault(p => p.key == projectKey);
            if (project == null || project.IssueTypes == null)
                return null;

            var issueType = project.IssueTypes.FirstOrDefault(it => it.id.ToString() == issueTypeId);
            if (issueType == null || issueType.Fields == null)
                return null;

            // ToList fixes the field objects, so the later TypeInfo changes land on the same
            // instances that are returned; a lazy Select would create fresh objects on each
            // enumeration.
            IEnumerable<ModelServer.IssueField> ret = issueType.Fields.Select(fkvpair =>
            {
                var issueField = _mapper.Map<FieldDTO, ModelServer.IssueField>(fkvpair.Value);
                issueField.Id = fkvpair.Key;
                return issueField;
            }).ToList();

            // Without a status field in the metadata, a synthetic one with schema type status is
            // appended.
            if (ret.All(field => field.Id != "status"))
            {
                var statusIssueField = new ModelServer.IssueField()
                {
                    Id = "status",
                    Name = "Status",
                    TypeInfo = new ModelServer.FieldTypeInfo(),
                    Schema = new ModelServer.FieldSchema() { Type = "status" }
                };
                ret = ret.Concat(new List<ModelServer.IssueField>() { statusIssueField });
            }

            // The loop runs inside JiraCall for its auth check and error wrapping; a failure for
            // one field is logged and the next field is still processed.
            JiraCall<string>(client =>
            {
                foreach (var issueField in ret)
                {
                    try
                    {
                        if (ModelServer.JiraModelUtils.IsEpic(issueField.Schema?.Custom))
                        {
                            if (issueField.TypeInfo == null)
                                issueField.TypeInfo = new ModelServer.FieldTypeInfo();
                            // Reading Epics or Sprints may trigger board, epic or sprint loads,
                            // each made of nested JiraCalls.
                            issueField.TypeInfo.AllowedValues = new List<ModelServer.FieldAllowedValue>(Epics);
                        }
                        else if (ModelServer.JiraModelUtils.IsSprint(issueField.Schema?.Custom))
                        {
                            if (issueField.TypeInfo == null)
                                issueField.TypeInfo = new ModelServer.FieldTypeInfo();
                            issueField.TypeInfo.AllowedValues = new List<ModelServer.FieldAllowedValue>(Sprints);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, string.Format("Unexpected error in Sprint/Epic data loading."));
                    }
                }

                return null;
            });

            return ret;
        }

        /// <summary>
        /// Returns map with options for making workflow transition:
        /// Key = string representation of destination status id
        /// Value = string representation of transition id
        /// </summary>
        /// <param name="issueKey"></param>
        public IDictionary<string, string> GetPossibleIssueTransitions(string issueKey)
        {
            _logger.Trace("In GetIssuePossibleTransitions");
            // Transitions are grouped by destination status id and the first transition for each
            // destination is kept: transitions 21 and 31 both leading to status 3 give 3 mapped to
            // 21. A null response yields null.
            return JiraCall(client =>
                client.Get(new GetTransitionsRequest() {issueKey = issueKey})?
                        .transitions.GroupBy(s => s.to.id).ToDictionary(g => g.Key, g => g.First().id)
            );
        }


        /// <summary>
        /// Reads this connection's QAC id property on the issue and returns its value.
        /// </summary>
        public string GetQacId(string issueIdOrKey)
        {
            _logger.Trace("In GetQacId");
            return JiraCall(client =>
                    client.Get(new GetIssueQACInfoPropertyRequest()
                    {
                        issueIdOrKey = issueIdOrKey,
                        propertyKey = GenerateQacInfoPropertyName(Connect.Id)
                    }).value
            );
        }

        public void PutQacId(string issueIdOrKey, string qacId)
        {
            _logger.Trace("In PutQacId");
            string propertykey = GenerateQacInfoPropertyName(Connect.Id);
            PutIssueProperty(issueIdOrKey, propertykey, qacId);
        }

        /// <summary>
        /// Writes an issue property whose body is the plain value.
        /// </summary>
        private void PutIssueProperty(string issueIdOrKey, string propertyKey, string propertyValue)
        {
            JiraCall(client =>
            {
                // The converter hands back only the value for this request type and the request
                // itself for any other; the client is created per JiraCall, so the converter
                // applies to this request alone.
                client.DtoConverter = request =>
                {
                    var putRequest = request as PutIssueQACInfoPropertyRequest;
                    return putRequest != null ? putRequest.value : request;
                };
                client.Put(new PutIssueQACInfoPropertyRequest()
                {
                    issueIdOrKey = issueIdOrKey,
                    propertyKey = propertyKey,
                    value = propertyValue
                });

                return 0;
            });
        }

        public ModelServer.PluginVersion GetPluginVersion()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Connect is write-once: reading it before it is set logs a fatal entry and throws
        /// ArgumentException, and a second assignment throws even with the same object. Most calls
        /// read it for its id, project or issue type.
        /// </summary>
        public Connect Connect
        {
            get
            {
                if (_connect == null)
                {
                    _logger.Fatal("Connect is not set.");
                    throw new ArgumentException("Set the Connect property first.");
                }
                return _connect;
            }
            set
            {
                if (_connect == null)
                {
                    _connect = value;
                }
                else
                {
                    var msg = string.Format("The connection {0} is already set.", _connect.Id);
                    _logger.Fatal(msg);
                    throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// Normalizes one changed field from an incoming event into the field id and value form the
        /// server uses. Pair text in the Cloud format is converted to a simple pair first; custom
        /// fields are decoded on Add, epic values reduced to id and key on Update, and user fields
        /// rewritten to email or account id. A name that is not a field id is looked up as a
        /// display name and processed again under its id.
        /// </summary>
        private KeyValuePair<string, string> ProcessChangeField(KeyValuePair<string, string> arg, string eventType)
        {
            var fieldName = arg.Key;
            var strFieldValue = arg.Value;

            var strFieldPair = OptionWithChildConvertHelper.IsJiraCloudStringPair(strFieldValue);
            if(strFieldPair)
            {
                strFieldValue = OptionWithChildConvertHelper.ConvertJiraCloudStringPairToSimpleStringPair(strFieldValue);
            }

            if (FieldsMetadata.TryGetValue(fieldName, out var fieldMetadata))
            {
                // On Add the raw arg.Value, not the pair-converted text, is decoded by schema the
                // same way as a fetched issue's custom field.
                if (eventType == "Add" && fieldName.StartsWith("customfield_"))
                {
                    var newFieldValue = DeserializeCustomFieldValue(fieldName, arg.Value);
                    return new KeyValuePair<string, string>(fieldName, newFieldValue);
                }
                else if (eventType == "Update" && fieldName.StartsWith("customfield_") && strFieldValue.IsSingleJsonObject())
                {
                    // An epic given as one JSON object is reduced to its id and key and written
                    // back as EpicInfo JSON.
                    if (ModelServer.JiraModelUtils.IsEpic(fieldMetadata.Schema?.Custom))
                    {
                        var epic = strFieldValue.FromJson<EpicInfoDTO>();
                        var epicInfo = new evsaRio.Common.DataFields.EpicInfo() { Id = epic.Id, Key = epic.Key };
                        return new KeyValuePair<string, string>(fieldName, epicInfo.ToJson());
                    }
                }
                    
                // User fields are matched against the cached user list by email, account id, name
                // or key, then through GetUserByKey; the value becomes the user's email, else the
                // account id, else stays as given. An unknown user returns the original pair
                // unchanged.
                if (fieldMetadata.Schema?.Type != null && fieldMetadata.Schema.Type == "user")
                {
                    _logger.Trace("field {0} is a user field", fieldName);
                    var strValue = strFieldValue;
                    if (!string.IsNullOrWhiteSpace(strValue))
                    {

                        var user = GetUsers().FirstOrDefault(usr => usr.EmailAddress == strValue
                                                               || usr.AccountId == strValue
                                                               || usr.Name == strValue
                                                               || usr.Key == strValue);

                        if (user == null)
                        {
                            user = GetUserByKey(strValue);
                            if(user == null)
                            {
                                _logger.Warn("No user found for name or key {0}", strValue);
                                return arg;
                            }                            
                        }
                        var value = strValue;

                        if(!String.IsNullOrWhiteSpace(user.EmailAddress))
                        {
                            value = user.EmailAddress;
                        }
                        else if (!String.IsNullOrWhiteSpace(user.AccountId))
                        {
                            value = user.AccountId;
                        }

                        if(!string.Equals(strValue, value, StringComparison.InvariantCultureIgnoreCase))
                        {
                            _logger.Trace("change field value '{0}' to new value '{1}'", strValue, value);
                        }

                        return new KeyValuePair<string, string>(fieldName, value);
                    }
                }
                return arg;
            }
            else
            {
                _logger.Trace("Looking for custom field key for name {0}", fieldName);
                // The key was not a field id, so it is treated as a display name: an exact match
                // first, then a case-insensitive one, and with several matches the first wins.
                // Example: Story Points matching the entry customfield_10500 is processed again
                // under that key.
                var fieldMetadataCandidates = FieldsMetadata.Where(fdto => fdto.Value?.Name == fieldName).ToList();
                if (!fieldMetadataCandidates.Any())
                {
                    fieldMetadataCandidates = FieldsMetadata.Where(fdto => fdto.Value != null && string.Equals(fdto.Value.Name, fieldName, StringComparison.CurrentCultureIgnoreCase)).ToList();
                }

                if (fieldMetadataCandidates.Any())
                {
                    var fieldMetadataCandidate = fieldMetadataCandidates.First();
                    _logger.Trace("'{0}' is the name of '{1}'", fieldName, fieldMetadataCandidate.Key);
                    // The recursive call gets the found field id with the pair-converted value,
                    // not the original one.
                    return ProcessChangeField(new KeyValuePair<string, string>(fieldMetadataCandidate.Key, strFieldValue), eventType);

                }
                _logger.Warn("No field metadata found for field {0}", fieldName);
                return arg;
            }
        }

        /// <summary>
        /// Processes every changed field and keeps only the first pair for each resulting key,
        /// because a display name and its field id can map to the same key: Story Points and
        /// customfield_10500 arriving together give one entry, from whichever the input enumerates
        /// first.
        /// </summary>
        public Dictionary<string, string> PrepareChangedFields(Dictionary<string, string> changedFields, string eventType)
        {
            var convertedFields = changedFields.Select(changedField => ProcessChangeField(changedField, eventType));


            var distinct = convertedFields.GroupBy(kvp => kvp.Key).Select(kvpg => kvpg.First());
            return distinct.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        /// <summary>
        /// Listing projects is the probe; any failure, missing add-on credentials included, is
        /// logged and reported as false.
        /// </summary>
        public bool CheckConnection()
        {
            try
            {
                GetProjectsBaseDto();
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Connection check failed.");
                return false;
            }
        }

        /// <summary>
        /// Comes from Connect once one is set, otherwise from the separately assigned value, so
        /// CheckConnection and JiraCall work with only Integration set. Reading with neither set
        /// throws ArgumentException.
        /// </summary>
        public ZALNETIA.Common.Domain.Integration Integration
        {
            get
            {
                if (_connect != null)
                {
                    return _connect.Integration;
                }
                else
                {
                    if (_integration == null)
                    {
                        _logger.Fatal("Integration is not set.");
                        throw new ArgumentException("Set the Integration property first.");
                    }
                    else
                        return _integration;
                }
            }
            // Also write-once: a second assignment throws. After Connect is set, this stored value
            // is no longer read.
            set
            {
                if (_integration == null)
                {
                    _integration = value;
                }
                else
                {
                    var msg = string.Format("The Integration {0} is already set.", _integration.Id);
                    _logger.Fatal(msg);
                    throw new Exception(msg);
                }
            }
        }

        private string _decryptedPassword;

        /// <summary>
        /// Decrypted on first use and kept for the life of the instance; read only for Basic
        /// authorization on attachment downloads.
        /// </summary>
        private string DecryptedPassword
        {
            get
            {
                if (_decryptedPassword == null)
                {
                    _decryptedPassword = _encryptStrategy.Decrypt(Integration.Password);
                }

                return _decryptedPassword;
            }
        }



        /// <summary>
        /// Runs one REST operation with a fresh client for Integration.URL. Without an add-on
        /// plugin key and shared secret it throws ArgumentException before any request, outside the
        /// try block, so that exception is not wrapped. Failures inside innerFunc are logged and
        /// rethrown as JiraServiceException, and a JiraServiceException from a nested call is
        /// wrapped again by the general catch.
        /// </summary>
        private T JiraCall<T>(Func<JsonOverridedRestClient, T> innerFunc, string impersonateUserKey = "")
        {
            var jiraClient = new JsonOverridedRestClient(Integration.URL)
            {
                QACLogger = _logger
            };

            if (!string.IsNullOrWhiteSpace(JwtAuthInfo?.PluginKey) && !string.IsNullOrWhiteSpace(JwtAuthInfo?.SharedSecret))
            {
                // The filter runs for each request the client sends, so every request is signed
                // for its own method and URL.
                jiraClient.LocalHttpWebRequestFilter = wrClient =>
                {
                    var url = wrClient.RequestUri;
                    if (url == null)
                    {
                        throw new ArgumentException("RequestURI is null.");
                    }
                    string authorization;

                    // A non-empty impersonateUserKey switches to a bearer value from GetBearer for
                    // that account, so the request acts as that user; an empty or null key signs
                    // as the add-on with a JWT over the method and URL.
                    if(!string.IsNullOrWhiteSpace(impersonateUserKey))
                    {
                        authorization = "Bearer " + _jiraJwtAuthentificator.GetBearer(Integration.URL, impersonateUserKey, JwtAuthInfo.PluginKey, JwtAuthInfo.OAuthClientId, JwtAuthInfo.SharedSecret);
                    }
                    else
                    {
                        authorization = "JWT " + _jiraJwtAuthentificator.CreateJWT(wrClient.Method, url, "", JwtAuthInfo.PluginKey,
                            JwtAuthInfo.SharedSecret);
                    }

                    wrClient.Headers.Add("Authorization", authorization);
                    // The account-id header goes out with every request, next to whichever
                    // Authorization scheme was chosen.
                    wrClient.Headers.Add("x-atlassian-force-account-id", "true");
                };
            }
            else
            {
                // Without add-on credentials no request is attempted at all.
                throw new ArgumentException(
                    "Unable to access the JIRA REST API.<br />Possible reasons:<br /><ul><li>The specified Jira Secret key is invalid for this JIRA instance.</li><li>The specified URL is invalid.</li><li>The JIRA Cloud is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li><li>The QAComplete Connector Add-On is not installed in JIRA.</li></ul>");
            }

            try
            {
                var result = innerFunc(jiraClient);
                return result;
            }
            catch (WebServiceException webEx)
            {
                // Service errors carry a status code and response body; they go to the logger and,
                // once Connect is set, to the connection log.
                var errorString = string.Format("StatusCode: {1} ({2})\n ResponseBody:\n {0}", webEx.ResponseBody,
                    webEx.StatusCode, webEx.StatusDescription);
                _logger.Error(errorString);
                if(webEx.InnerException != null)
                {
                    _logger.Error(webEx.InnerException, "Jira call innerException exception. ");
                }
                WriteErrorToDbLog(errorString);

                throw new JiraServiceException($"Exception while calling Jira Rest.\n{errorString}", webEx);
            }
            catch (WebException webEx)
            {
                // Lower-level web errors are logged the same way, with status details taken from
                // the WebException.
                var errorString = string.Format("StatusCode: {0} ({1})\n ResponseBody:\n {2}", webEx.GetStatus(),
                    webEx.Status, webEx.GetResponseBody());
                _logger.Error(errorString);
                if (webEx.InnerException != null)
                {
                    _logger.Error(webEx.InnerException, "Jira call innerException exception. ");
                }
                WriteErrorToDbLog(errorString);

                throw new JiraServiceException($"Exception while calling Jira Rest.\n{errorString}", webEx);
            }
            catch (Exception ex)
            {
                // Any other error, a JiraServiceException from a nested JiraCall included, is
                // logged but not written to the connection log.
                _logger.Error(ex, "Jira call exception. ");
                if (ex.InnerException != null)
                {
                    _logger.Error(ex.InnerException, "Jira call innerException exception. ");
                }

                throw new JiraServiceException($"Exception while calling Jira Rest. See inner exception for details. {ex.InnerException?.Message}", ex);
            }
        }

        /// <summary>
        /// Nothing is written when only Integration is set, because the connection log needs a
        /// connection id.
        /// </summary>
        private void WriteErrorToDbLog(string errorString)
        {
            if (_connect != null)
                _сonnectLogManager.GetConnectLogger("JiraRestDataProvider", _connect.Id).Error(null, errorString);
        }
    }
}
