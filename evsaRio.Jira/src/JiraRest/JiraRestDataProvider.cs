/*
 * Wraps the Jira REST API for one configured connection: it searches and reads issues, creates,
 * updates and deletes them, moves them between statuses, and handles attachments, comments, users,
 * projects, statuses, issue types, field metadata and one per-connection issue property. Every
 * remote request goes through JiraCall, which gets a fresh client from JiraClient; that client
 * signs each request with a JWT, or with a bearer token for an impersonated user, using the
 * AuthInfo cached for five seconds, and turns failures into JiraServiceException. Connect, or
 * ExternalInstance alone, must be set once before any call, and a second set throws. Field values
 * are converted in both directions using field metadata cached for 120 seconds. Workflow nodes are
 * cached for 300 seconds, and the user list stays cached once loaded. Updates write the plain
 * fields first and change status afterwards, either by walking the stored workflow graph or by
 * using a transition Jira offers directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;

using evsaRio.Common;
using evsaRio.Common.Utils;
using evsaRio.Contracts.JiraWorkflow;
using evsaRio.Jira.Contracts;
using evsaRio.Jira.Contracts.Exceptions;
using evsaRio.Jira.DTO;
using evsaRio.Jira.DTO.CloudAddOn;
using evsaRio.Jira.DTO.JiraRest;
using evsaRio.Jira.DTO.JiraRest.MetadataDTO;
using evsaRio.Jira.DTO.JiraRest.Requests;
using evsaRio.Jira.DTO.Requests;
using evsaRio.Jira.JiraRest.JiraRestClient;
using evsaRio.Jira.JiraWebhook.DTO;
using evsaRio.Models;
using evsaRio.Models.Jira;

using welnoVo.Authorization.Contracts;

using ServiceStack.Common;
using ServiceStack.Common.Extensions;
using ServiceStack.Common.Web;
using ServiceStack.ServiceClient.Web;
using ServiceStack.Text;

using JsonSerializer = ServiceStack.Text.JsonSerializer;
using StringExtensions = ServiceStack.Common.Extensions.StringExtensions;
using WebRequestExtensions = ServiceStack.Text.WebRequestExtensions;

namespace evsaRio.Jira.JiraRest
{
    ///<summary>
    /// Class for the specific Jira v7.0 - v7.2 Rest API implementation
    ///</summary>
    public class JiraRestDataProvider : IJiraRestDataProvider
    {
        #region Fields and Properties
        #region Constructor
        /// <summary>
        /// Only stores the collaborators; no remote call happens until a public method runs, and
        /// those first need Connect or ExternalInstance to be assigned.
        /// </summary>
        public JiraRestDataProvider(
            IJiraMapper mapper, IJiraWorkflowProvider jiraWorkflowProvider,
            IWorkflowNodeManager workflowNodeManager, IEncryptStrategy encryptStrategy, IJiraJWTAuthentificator jiraJwtAuthentificator,
            IJiraCloudAddOnProviderFactory cloudAddOnProviderFactory,
            ILogManager logManager)
        {
            _mapper = mapper;

            _jiraWorkflowProvider = jiraWorkflowProvider;
            _workflowNodeManager = workflowNodeManager;

            _encryptStrategy = encryptStrategy;
            _jiraJwtAuthentificator = jiraJwtAuthentificator;

            _cloudAddOnProviderFactory = cloudAddOnProviderFactory;

            _logger = logManager.GetLogger("JiraRestDataProvider");
            // _cultureInfoName is set by a field initializer, and initializers run before this
            // body, so the value is ready here. This culture parses number custom field strings,
            // so "1,234.5" becomes 1234.5.
            _qacServerCulture = CultureInfo.GetCultureInfo(_cultureInfoName);
        }
        #endregion

        #region Fields and Properties
        #region Fields
        private readonly IJiraMapper _mapper;
        private readonly IJiraJWTAuthentificator _jiraJwtAuthentificator;
        private readonly IJiraCloudAddOnProviderFactory _cloudAddOnProviderFactory;
        private readonly ILogger _logger;

        /// <summary>
        /// Assigned once through the Connect setter; almost every method reads Connect.Id,
        /// ExternalProject or ExternalIssueType from it.
        /// </summary>
        private Connect _connect;
        /// <summary>
        /// Only consulted when no Connect is set, which allows auth and client creation before a
        /// Connect exists.
        /// </summary>
        private ExternalInstance _externalInstance;

        /// <summary>
        /// Keeps the workflow node cache valid for 300 seconds, and also serves as the lock object
        /// for that cache.
        /// </summary>
        private readonly ExpirationWatcher _workflowNodesExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(300));
        private readonly IJiraWorkflowProvider _jiraWorkflowProvider;
        private readonly IWorkflowNodeManager _workflowNodeManager;
        /// <summary>
        /// GetActionArrayFromWorkflow reads this field directly, so it depends on WorkflowNodes
        /// having been read just before to load or refresh it.
        /// </summary>
        private IEnumerable<WorkflowNode> _cachedWorkflowNodes;
        /// <summary>
        /// Keyed by Jira field id, either a system id or "customfield_" plus a number, and
        /// refreshed through FieldsMetadata every 120 seconds.
        /// </summary>
        private Dictionary<string, FieldDTO> _cachedFieldsMetadata;
        private readonly ExpirationWatcher _fieldsMetadataExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(120));

        private readonly CultureInfo _qacServerCulture;
        readonly string _cultureInfoName = "en-US";

        private readonly IEncryptStrategy _encryptStrategy;

        /// <summary>
        /// The short five-second window means a long run fetches auth info again through a new
        /// cloud add-on provider at least every few seconds of use.
        /// </summary>
        private readonly ExpirationWatcher _authInfoExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(5));
        private AuthInfo _authInfo;
        /// <summary>
        /// Page size used by GetIssues for each JQL search request.
        /// </summary>
        private int MaxSearchPageSize { get { return 50; } }

        /// <summary>
        /// Filled on the first GetUsers call and never refreshed for the life of this instance, so
        /// users added later are not seen by ProcessChangeField.
        /// </summary>
        private IEnumerable<User> _usersCache;
        /// <summary>
        /// Used as MaxResults for each user page and as the stop threshold in
        /// GetUsersByProjectInternal.
        /// </summary>
        private const int MaxUsers = 1000;

        // The constants allow to find the Jira 7 and up Epics and Sprints
        // as the custom fields (see customfield_10008 and customfield_10180)
        private const string EPIC_MARK = "com.pyxis.greenhopper.jira:gh-epic-link";
        /// <summary>
        /// Custom fields whose schema Custom equals this mark get sprint values from boards in
        /// GetIssueFields, and a numeric string for them is sent as a bare integer.
        /// </summary>
        private const string SPRINT_MARK = "com.pyxis.greenhopper.jira:gh-sprint";

        /// <summary>
        /// Filled lazily by DecryptedPassword and kept afterwards.
        /// </summary>
        private string _decryptedPassword;

        #endregion

        #region Properties

        /// <summary>
        /// The getter loads nodes for Connect.Id when nothing is cached or the 300-second watcher
        /// has expired, then restarts the watcher. The internal setter replaces the cache and
        /// restarts the timer. Both run under the same lock, so readers never see a half-updated
        /// value.
        /// </summary>
        public IEnumerable<WorkflowNode> WorkflowNodes
        {
            get
            {
                lock (_workflowNodesExpirationWatcher)
                {
                    // A null cache means the first read, and an expired watcher means the cached
                    // copy is older than 300 seconds; either case reloads from the node manager.
                    if (null == _cachedWorkflowNodes || _workflowNodesExpirationWatcher.IsExpired)
                    {
                        _cachedWorkflowNodes = _workflowNodeManager.LoadWorkflow(Connect.Id);
                        _workflowNodesExpirationWatcher.Reset();
                        _logger.Trace("JiraWorkflowNodes loaded");
                    }
                    return _cachedWorkflowNodes;
                }
            }
            // ApplyWorkflow uses this setter right after saving, so later reads see the new nodes
            // without waiting for expiry.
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

        /// <summary>
        /// Provides the plugin key, shared secret and client id used for signing. It is reloaded
        /// when missing or after five seconds, under a lock so concurrent callers share one load.
        /// </summary>
        private AuthInfo JwtAuthInfo
        {
            get
            {
                lock (_authInfoExpirationWatcher)
                {
                    if (null == _authInfo || _authInfoExpirationWatcher.IsExpired)
                    {
                        // Each refresh creates a new provider and asks it for the auth info of
                        // ExternalInstance.
                        _authInfo = GetAuthInfo();
                        _authInfoExpirationWatcher.Reset();
                        _logger.Trace("AuthInfo loaded.");
                    }
                    return _authInfo;
                }
            }
        }

        /// <summary>
        /// Uses ExternalInstance, so it works with a Connect or with a bare ExternalInstance.
        /// </summary>
        private AuthInfo GetAuthInfo()
        {
            return _cloudAddOnProviderFactory.CreateProvider().GetAuthInfo(ExternalInstance);
        }
        #endregion
        #endregion

        #region Methods
        #region IJiraDataProvider Members

        #region Get Methods

        /// <summary>
        /// Builds a JQL query from the Connect project, issue type, an optional update cutoff and
        /// an optional extra filter. It pages through the results, fills typed and custom values on
        /// each issue, and maps them. The call passes "admin" as the impersonated user key, so the
        /// client sends a bearer token for that key instead of the app JWT.
        /// </summary>
        public IEnumerable<Issue> GetIssues(DateTimeOffset? updatedAfter)
        {
            _logger.Trace("In GetIssues");
            var pageSize = MaxSearchPageSize;
            var startIndex = 0;

            // Timing is used only for the trace line written after the call.
            var sw = new Stopwatch();
            sw.Start();

            var result = JiraCall(serviceClient =>
            {
                // Project and issue type are placed inside single quotes exactly as they are
                // stored on Connect.
                var jqlFilter = new StringBuilder(String.Format("project = '{0}' AND type = '{1}'",
                                                                    Connect.ExternalProject, Connect.ExternalIssueType));
                if (updatedAfter.HasValue)
                {
                    // The cutoff is formatted to the minute with its own clock time. Seconds and
                    // the offset are dropped, so a value at 09:05:59 is sent as 09:05.
                    jqlFilter.AppendFormat(" AND updated > '{0}'", updatedAfter.Value.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
                }
                if (!string.IsNullOrEmpty(Connect.ExternalFilter))
                {
                    // The extra filter is wrapped in parentheses so that any OR inside it stays
                    // grouped and cannot widen the AND chain before it.
                    jqlFilter.AppendFormat(" AND ({0})", Connect.ExternalFilter);
                }
                // A fixed order is added only for incremental loads that have a cutoff; full loads
                // use the server's default order.
                if (updatedAfter.HasValue)
                {
                    jqlFilter.Append(" ORDER BY Id");
                }

                var itemsTotal = new List<IssueDTO>();
                JqlSearchResponseDTO jqlResults;
                // Loop trace with total 120 and page size 50: requests start at 0, 50 and 100,
                // then startIndex 150 exceeds 120 and the loop stops. With total 100, a fourth
                // request at 100 returns no issues and hits the break.
                do
                {
                    jqlResults = null;
                    try
                    {
                        jqlResults = serviceClient.Get(new GetIssuesRequest
                        {
                            Jql = jqlFilter.ToString(),
                            StartAt = startIndex,
                            MaxResults = pageSize
                        });
                    }
                    catch (Exception e)
                    {
                        // A failed page ends paging, but the issues already collected are still
                        // returned, so the caller gets a partial list and no exception.
                        _logger.Error(e,
                            "Issues loading error. StartIndex: {0}. PageSize: {1}. ConnectId: {2}", startIndex, pageSize,
                            Connect.Id);
                        break;
                    }
                    // An empty or missing page also ends paging, which guards against a total that
                    // is larger than what the server actually returns.
                    if (jqlResults == null || jqlResults.issues == null || !jqlResults.issues.Any())
                    {
                        break;
                    }
                    itemsTotal.AddRange(jqlResults.issues);
                    startIndex += pageSize;
                } while (startIndex <= jqlResults.total);

                // A parsing error on one issue is logged, and that issue is still mapped with
                // whatever values were extracted before the error.
                foreach (var iDto in itemsTotal)
                {
                    try
                    {
                        ExtractValuesFromFieldsDictionary(iDto);
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Issue parsing error. ConnectId: {0}.", Connect.Id);
                    }
                }

                return _mapper.Map<IEnumerable<IssueDTO>, IEnumerable<Issue>>(itemsTotal);
            }, "admin");

            sw.Stop();
            // Count() runs over the mapped result only to report how many items were loaded.
            _logger.Trace(
                string.Format("Loaded {0} JIRA items for {1} seconds.",
                    result.Count(),
                    sw.Elapsed.TotalSeconds.ToString("#0", CultureInfo.InvariantCulture)));
            return result;
        }

        /// <summary>
        /// Returns null when the response is null. Otherwise it fills typed properties and custom
        /// values before mapping. Request failures surface as JiraServiceException from JiraCall,
        /// which DeleteIssue relies on to detect a removed issue.
        /// </summary>
        public Issue GetIssue(string issueKey)
        {
            _logger.Trace("In GetIssue");

            return JiraCall(serviceClient =>
            {
                var response = serviceClient.Get(new GetIssueRequest { IssueKey = issueKey });
                if (response == null)
                {
                    return null;
                }
                ExtractValuesFromFieldsDictionary(response);

                return _mapper.Map<IssueDTO, Issue>(response);
            });
        }

        /// <summary>
        /// Sorts each raw field of the issue into one of three places. A field whose name matches a
        /// public IssueDTO property, ignoring case, is deserialized from JSON into that property. A
        /// "customfield_&lt;number&gt;" field is converted by DeserializeCustomFieldValue and
        /// stored under its number in CustomFieldValues. Anything else is logged as unmapped.
        /// Errors are logged per field, so one bad field does not stop the others.
        /// </summary>
        internal void ExtractValuesFromFieldsDictionary(IssueDTO issueDTO)
        {
            Type tIssue = typeof(IssueDTO);
            // A new dictionary is created on every call, so values from an earlier extraction on
            // the same DTO are discarded and not merged.
            issueDTO.CustomFieldValues = new Dictionary<long, object>();

            foreach (var field in issueDTO.Fields)
            {
                try
                {

                    // Case-insensitive lookup, so a raw key "summary" fills a property named
                    // Summary.
                    var pi = tIssue.GetProperty(field.Key,
                        BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
                    if (pi != null)
                    {
                        // field with dedicated property
                        try
                        {
                            // The raw value's text is parsed as JSON into the property's declared
                            // type, then assigned by reflection.
                            var value = JsonSerializer.DeserializeFromString(field.Value.ToString(), pi.PropertyType);
                            pi.SetValue(issueDTO, value);
                            continue;
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e,
                                "Cannot deserialize value '{0}' for field: '{1}' to object of type: {2}. ConnectId: {3}",
                                field.Value, field.Key, pi?.PropertyType, Connect.Id);
                            // After a failed deserialization the property keeps its previous
                            // value, and the field is not tried as a custom field.
                            continue;
                        }

                    }
                    if (field.Key.StartsWith("customfield_"))
                    {
                        // custom field
                        var customFieldId = 0L;
                        // "customfield_10008" gives the id 10008. A suffix that is not a number is
                        // skipped without a warning. If two keys reduce to the same id, Add throws
                        // and the outer catch logs it.
                        if (Int64.TryParse(field.Key.Replace("customfield_", ""), out customFieldId))
                        {
                            issueDTO.CustomFieldValues.Add(customFieldId,
                                DeserializeCustomFieldValue(field.Key, field.Value.ToString()));
                        }
                    }
                    else
                    {
                        _logger.Warn("Cannot map field '{0}'. ConnectId: {1}", field.Key, Connect.Id);
                    }
                }
                catch (Exception e)
                {
                    // Catches per-field failures such as a null raw value or a duplicate custom
                    // id, so extraction continues with the next field.
                    _logger.Error(e,
                        "Cannot extract value '{0}' for field: '{1}'. ConnectId: {2}",
                        field.Value, field.Key, Connect.Id);
                }
            }
        }

        /// <summary>
        /// Turns a custom field's JSON text into a flat string, based on the schema type in
        /// FieldsMetadata. Arrays of options or versions become a JSON array of their ids. A single
        /// option or version becomes its id. A user becomes its email. Plain scalars pass through
        /// unchanged. Reading FieldsMetadata may trigger a metadata request when the cache is
        /// stale.
        /// </summary>
        private string DeserializeCustomFieldValue(string customFieldName, string value)
        {
            if (value == null)
                return null;

            if (FieldsMetadata.TryGetValue(customFieldName, out var customfieldDTO))
            {
                var fieldType = customfieldDTO.Schema?.Type;
                var fieldTypeItems = customfieldDTO.Schema?.Items;

                switch (fieldType)
                {
                    case "array":
                        {
                            switch (fieldTypeItems)
                            {
                                case "option":
                                    // Example: [{"id":"1"},{"id":"2"}] becomes ["1","2"],
                                    // serialized again as a JSON string.
                                    var optionsArrayDTO = JsonSerializer.DeserializeFromString<LookupArrayDTO>(value);
                                    var idArray = optionsArrayDTO?.Select(i => i.id).ToArray();
                                    var optionsArray = JsonSerializer.SerializeToString(idArray);
                                    return optionsArray;
                                case "string":
                                    // Sprint values that arrive as serialized sprint objects are
                                    // reduced to a sprint id by JiraCloudSprintInfoParser. Any
                                    // other string array keeps its JSON text.
                                    if (value.StartsWith("[\"com.atlassian.greenhopper.service.sprint.Sprint"))
                                    {
                                        return JiraCloudSprintInfoParser.ExtractSprintId(value);
                                    }
                                    return value;
                                case "version":
                                    var versionArrayDTO = JsonSerializer.DeserializeFromString<VersionArrayDTO>(value);
                                    if (versionArrayDTO != null)
                                    {
                                        var idArr = versionArrayDTO.Select(i => i.id).ToArray();
                                        var idArrayVersion = JsonSerializer.SerializeToString(idArr);
                                        return idArrayVersion;
                                    }
                                    // A version array that cannot be deserialized gives null
                                    // rather than the raw text.
                                    return null;
                                default:
                                    _logger.Warn(string.Format("Unsupported option type '{0}' with value '{1}'. ConnectId: '{2}'.", fieldTypeItems, value, Connect.Id));
                                    // Unsupported array item types give null, unlike unsupported
                                    // scalar types below, which keep the raw value.
                                    return null;
                            }
                        }
                    case "option":
                        {
                            var lookupDTO = JsonSerializer.DeserializeFromString<LookupDTO>(value);
                            // A single option object becomes its id, or null when the text does
                            // not deserialize.
                            return lookupDTO?.id;
                        }
                    case "user":
                        {
                            var userDTO = JsonSerializer.DeserializeFromString<UserDTO>(value);
                            // A user object becomes its email address, which is null if Jira does
                            // not expose it.
                            return userDTO?.emailaddress;
                        }
                    case "version":
                        {
                            var versionDTO = JsonSerializer.DeserializeFromString<VersionDTO>(value);
                            return versionDTO?.id;
                        }
                    case "number":
                    case "string":
                    case "date":
                    case "datetime":
                        // Scalar types keep their raw text, so a number stays in its JSON
                        // spelling, for example "3.0".
                        return value;
                    default:
                        _logger.Warn(string.Format("Unsupported custom field type: '{0}'. Field '{1}', value: '{2}'. ConnectId: '{3}'.", fieldType, customFieldName, value, Connect.Id));
                        // Unknown scalar types are logged and passed through unchanged, as are
                        // fields missing from the metadata below.
                        return value;
                }
            }
            else
            {
                _logger.Warn(string.Format("Could not find metadata for field '{0}'. ConnectId: '{1}'.", customFieldName, Connect.Id));
            }
            return value;
        }

        /// <summary>
        /// Wraps a value into the Jira reference DTO: a string becomes one DTO, a sequence of
        /// strings becomes an array of DTOs, and an existing DTO is kept. Returns false with a null
        /// result for anything else, including null. Example: "10001" with PriorityDTO gives
        /// {id:"10001"}, and ["1","2"] with VersionDTO gives two DTOs. An empty sequence gives an
        /// empty array and still returns true.
        /// </summary>
        private bool ConvertFieldValuesToJiraRestFormat<TJiraRestDTO>(object value, Action<string, TJiraRestDTO> assignDTO, out object newValue)
            where TJiraRestDTO : new()
        {
            newValue = null;
            var stringValue = value as string;
            var arrayValue = value as IEnumerable<string>;
            // The string case is checked first, so a plain id is never treated as a sequence.
            if (stringValue != null)
            {
                var res = new TJiraRestDTO();
                assignDTO(stringValue, res);
                newValue = res;
            }
            else if (arrayValue != null)
            {
                var arrayValues = new List<TJiraRestDTO>();
                foreach (var cnvValue in arrayValue)
                {
                    var res = new TJiraRestDTO();
                    assignDTO(cnvValue, res);
                    arrayValues.Add(res);
                }
                newValue = arrayValues.ToArray();
            }
            else if (value is TJiraRestDTO)
            {
                newValue = value;
            }
            return newValue != null;
        }

        /// <summary>
        /// Builds a new dictionary in the shape Jira's REST API expects for issue fields, without
        /// changing the input. Reference fields are wrapped into id or key objects. Assignee and
        /// reporter emails are turned into user names. Custom values are expanded into customfield_
        /// entries. Status is dropped, and every other field is copied unchanged.
        /// </summary>
        private Dictionary<string, object> ConvertValuesToJiraRestFormat(Dictionary<string, object> fields)
        {
            // Sized to the input count; custom fields can make the result larger or smaller than
            // that.
            var transformedDictionary =
                new Dictionary<string, object>(fields.Count); // that will be modified below.

            foreach (var field in fields)
            {
                object newValue;
                switch (field.Key)
                {
                    case "issuetype": // maps to the Jira metadata string *label* rather than the ID of a field
                        if (
                            ConvertFieldValuesToJiraRestFormat<IssueTypeBaseDTO>(field.Value,
                                (v, dto) => dto.id = v,
                                out newValue))
                            break; // replace with {"issuetype" : {"id": <issuetype_id>}} 
                        // continue skips the Add at the end of the loop, so a value that is
                        // neither a string, a string sequence nor an IssueTypeBaseDTO removes the
                        // field from the request.
                        continue;

                    case "priority":
                        if (
                            ConvertFieldValuesToJiraRestFormat<PriorityDTO>(field.Value,
                                (v, dto) => dto.id = v,
                                out newValue))
                            break; // replace with {"priority" : {"id": <priority_id>}} 
                        continue;

                    case "project":
                        if (
                            ConvertFieldValuesToJiraRestFormat<ProjectBaseDTO>(field.Value,
                                (v, dto) => dto.key = v,
                                out newValue))
                            break; // replace with {"project" : {"key": <project_key>}} 
                        continue;

                    // Only values that are email strings are used, and each one costs a separate
                    // user lookup request. A non-email value or an unknown user leaves the field
                    // out of the request.
                    case "assignee":
                    case "reporter":
                        {
                            var strValue = field.Value as string;
                            if (strValue == null || !strValue.IsEmail()) continue;

                            var usr = GetUserByEmail(strValue);
                            if (usr == null) continue;

                            newValue = new UserDTO { name = usr.Name };
                        }
                        break; // replace with {"assignee" : {"name": <user_name>}} 

                    case "resolution":
                        if (
                            ConvertFieldValuesToJiraRestFormat<ResolutionDTO>(field.Value,
                                (v, dto) => dto.id = v,
                                out newValue))
                            break; // replace with {"resolution" : {"id": <resolution_id>}} 
                        continue;

                    case "versions":
                    case "fixVersions":
                        if (
                            ConvertFieldValuesToJiraRestFormat<VersionDTO>(field.Value,
                                (v, dto) => dto.id = v,
                                out newValue))
                            break; // replace with [{"id":<version_id>}] 
                        continue;

                    case "components":
                        if (
                            ConvertFieldValuesToJiraRestFormat<ComponentDTO>(field.Value,
                                (v, dto) => dto.id = v,
                                out newValue))
                            break; // replace with [{"id":<component_id>}]; 
                        continue;

                    // Custom values arrive keyed by bare id, for example {"10008": "5"}, and are
                    // added as "customfield_10008" with a converted value. If the same
                    // customfield_ key already came from an earlier top-level entry, Add throws
                    // ArgumentException.
                    case "customFieldValues":
                        var customValues = field.Value as IDictionary<string, object>;
                        if (customValues == null) continue;

                        foreach (var cVal in customValues)
                        {
                            var customFieldFullName = "customfield_" + cVal.Key;
                            var transRes = ConvertCustomFieldValueToJiraRestFormat(customFieldFullName, cVal.Value, 0);
                            transformedDictionary.Add(customFieldFullName, transRes);
                        }
                        continue;

                    // UpdateIssue removes status before calling this method. AddIssue still
                    // carries it, so it is dropped here and applied afterwards through the
                    // follow-up UpdateIssue.
                    case "status":
                        continue; // ignore it (we need to make status request specifically)

                    default:
                        // Unknown system fields such as summary or description are sent exactly as
                        // the caller gave them.
                        newValue = field.Value; // propagate without changes
                        break;
                }

                transformedDictionary.Add(field.Key, newValue); // !!! Order is important !!!
            }
            return transformedDictionary;
        }

        /// <summary>
        /// The reverse of DeserializeCustomFieldValue: it turns an internal value into the JSON
        /// shape Jira expects for the field's schema type. It calls itself once to retry a single
        /// string as an array, and iterationsCount caps that recursion at 10, returning null at the
        /// cap. Fields without metadata, or with an unknown type, are returned unchanged.
        /// </summary>
        private object ConvertCustomFieldValueToJiraRestFormat(string customFieldName, object value,
            int iterationsCount = 0)
        {
            if (iterationsCount >= 10)
                return null;

            if (FieldsMetadata.TryGetValue(customFieldName, out var customfieldDTO))
            {
                var fieldType = customfieldDTO.Schema?.Type;

                switch (fieldType)
                {
                    case "array":
                        // A sprint field given as a string is sent as a bare integer, so "42"
                        // becomes 42. An empty string gives null, and a non-numeric string
                        // continues to the array handling below.
                        if (customfieldDTO.Schema.Custom == SPRINT_MARK && value is string)
                        {
                            var str = value as string;
                            if (string.IsNullOrEmpty(str))
                                return null;
                            if (int.TryParse(str, out int i))
                                return i;
                        }

                        var arrayValue = value as IEnumerable<string>;
                        var strValue = value as string;
                        var optionType = customfieldDTO.Schema?.Items;

                        // The result is always a list, possibly empty, so Jira receives an
                        // explicit array even when the input sequence is empty.
                        var resultValues = new List<object>(0); // Add explicitly required array !!! It may be NULL or EMPTY as well !!!
                        if (arrayValue != null)
                        {
                            // Option ids become {id} objects, string items pass through, and
                            // version ids become VersionDTOs. An unsupported item type is logged
                            // and an empty list is returned.
                            var convertedValues = arrayValue.ToList();
                            switch (optionType)
                            {
                                case "option":
                                    resultValues.AddRange(convertedValues.Select(i => new LookupDTO { id = i }));
                                    break;
                                case "string":
                                    resultValues.AddRange(convertedValues);
                                    break;
                                case "version":
                                    convertedValues.ForEach(val =>
                                    {
                                        ConvertFieldValuesToJiraRestFormat<VersionDTO>(val,
                                            (v, dto) => dto.id = v,
                                            out var res);
                                        resultValues.Add(res);
                                    });
                                    break;
                                default:
                                    _logger.Warn(string.Format("Unsupported option type '{0}' with value '{1}'. ConnectId: '{2}'.", optionType, convertedValues.Join(","), Connect.Id));
                                    break;
                            }

                            return resultValues;
                        }
                        // A value that is neither a string sequence nor a string, such as a number
                        // or null, also reaches this point with a null strValue and is treated as
                        // an empty value.
                        if (string.IsNullOrWhiteSpace(strValue))
                        {
                            switch (optionType)
                            {
                                case "option":
                                case "string":
                                    // For option and string arrays an empty array is returned, so
                                    // the field is explicitly sent empty; other item types give
                                    // null.
                                    return new string[]
                                    {
                                    }; // return an empty array (valid case for JIRA Cloud per https://jira.atlassian.com/browse/JRACLOUD-50147).
                                default:
                                    _logger.Warn(string.Format("Unsupported option type '{0}'. ConnectId: '{1}'.", optionType, Connect.Id));
                                    return null;
                            }
                        }
                        else
                        {
                            _logger.Warn(string.Format("Value of field '{0}' is not IEnumerable<string>: {1}. ConnectId: '{2}'. Trying to convert value to array.", customFieldName, value, Connect.Id));
                            // A non-empty single string is retried as a one-element array, so "7"
                            // on an option array becomes a list holding {id:"7"}.
                            return ConvertCustomFieldValueToJiraRestFormat(customFieldName, new[] { strValue }, iterationsCount++);
                        }

                    case "option":
                        var strValOption = value as string;
                        if (strValOption != null)
                        {
                            // A single option is sent as an anonymous {id} object; any value that
                            // is not a string gives null.
                            return new { id = strValOption };
                        }
                        return null;
                    // Only an email that resolves to a Jira user becomes {name}. A non-email
                    // string, an unknown email or a non-string value gives null, which is sent as
                    // null because nulls are kept in the request dictionary.
                    case "user":
                        var strValUser = value as string;
                        if (strValUser != null)
                        {
                            if (!strValUser.IsEmail())
                            {
                                _logger.Warn(string.Format("User into string is not Email: '{0}'. ConnectId: '{1}'.", strValUser, Connect.Id));
                                return null;
                            }
                            var user = GetUserByEmail(strValUser);
                            if (user != null)
                            {
                                return new UserDTO { name = user.Name };
                            }
                            _logger.Warn(string.Format("User with Email '{0}' not found. ConnectId: '{1}'.", strValUser, Connect.Id));
                        }
                        else if (value != null)
                        {
                            _logger.Warn(string.Format("Could not convert '{0}' to string. ConnectId: '{1}'.", value, Connect.Id));
                        }
                        return null; // We Cannot convert to user so we nullify it.
                    // A blank string gives 0.0. Other strings are parsed with the en-US culture,
                    // so "1,234.5" gives 1234.5. Unparseable text is logged and gives 0.0. double,
                    // byte, short, int and long values pass through, and any other type, for
                    // example decimal, becomes 0.0.
                    case "number":
                        var strVal = value as string;
                        if (strVal != null)
                        {
                            if (string.IsNullOrWhiteSpace(strVal))
                            {
                                return 0.0;
                            }
                            if (double.TryParse(strVal, NumberStyles.Number, _qacServerCulture, out var dResult))
                            {
                                return dResult;
                            }
                            _logger.Warn(string.Format("Could not convert value '{0} to type Double for field {1}. ConnectId: '{2}'.", value, customFieldName, Connect.Id));
                        }
                        else if (value is double
                                 || value is byte
                                 || value is short
                                 || value is int
                                 || value is long)
                        {
                            return value;
                        }
                        return 0.0;
                    case "string":
                        // String fields are returned exactly as given, including null.
                        return value;
                    case "date":
                        // Blank date strings become null, and so does any value that is not a
                        // string, because the cast yields null.
                        if (string.IsNullOrWhiteSpace(value as string))
                        {
                            return null;
                        }
                        return value;
                    case "datetime":
                        if (string.IsNullOrWhiteSpace(value as string))
                        {
                            return null;
                        }
                        return value;
                    case "version":
                        // The out argument overwrites value, so a value that cannot be wrapped
                        // into a VersionDTO is returned as null.
                        ConvertFieldValuesToJiraRestFormat<VersionDTO>(value,
                            (v, dto) => dto.id = v,
                            out value);
                        return value;
                    default:
                        _logger.Warn(string.Format("Unsupported custom field type: '{0}'. Field '{1}', value: '{2}'. ConnectId: '{3}'.", fieldType, customFieldName, value, Connect.Id));
                        // Unknown types are logged and fall through to return the value unchanged.
                        break;
                }
            }
            else
            {
                _logger.Warn(string.Format("Could not find metadata for field '{0}'. ConnectId: '{1}'.", customFieldName, Connect.Id));
            }
            return value;
        }

        /// <summary>
        /// Saves the nodes for this connection first, then replaces the in-memory cache so the next
        /// status change uses them without waiting for expiry.
        /// </summary>
        public void ApplyWorkflow(IEnumerable<WorkflowNode> workflowNodes)
        {
            _workflowNodeManager.SaveWorkflow(Connect.Id, workflowNodes);
            WorkflowNodes = workflowNodes;
        }

        /// <summary>
        /// Finds the shortest chain of workflow arcs from existingStatus to newStatus with a
        /// breadth-first search that gives each status its distance. It then walks back from the
        /// target, picking an arc whose start sits one step closer. Example: arcs A→B (t1), B→C
        /// (t2) and A→D (t3), going from A to C, give marks B=1, D=1 and C=2, and the result [t1,
        /// t2]. needResolution becomes true if any chosen arc is named close or resolve issue,
        /// ignoring case.
        /// </summary>
        internal IEnumerable<string> GetActionArrayFromWorkflow(string existingStatus, int newStatus, ref bool needResolution)
        {
            #region Initialize verifying dictionary
            // Every arc end status starts unvisited at -1. Reading WorkflowNodes here also
            // refreshes _cachedWorkflowNodes, which the search below reads directly.
            var wMarks = WorkflowNodes.Select(item => item.EndStatusId).Distinct().ToDictionary(s => s, s => -1);
            // The start status may not be the end of any arc, so it is added to keep the indexing
            // below from throwing KeyNotFoundException.
            if (wMarks.All(item => item.Key != existingStatus))
                wMarks.Add(existingStatus, -1);
            #endregion

            #region Workflow seeking
            var wFront = new List<string> { existingStatus }; // Initial workflow node
            var wNextFront = new List<string>();

            var wIteration = 0;
            wMarks[existingStatus] = 0;
            while (wFront.Any())
            {
                foreach (var strOldFrontMember in wFront)
                {
                    // Find the next level of the states
                    foreach (var nextStatus in _cachedWorkflowNodes.Where(arc => arc.StartStatusId == strOldFrontMember)
                        .Select(arc => arc.EndStatusId).Where(s1 => wMarks[s1] == -1))
                    {
                        // The Where filter runs lazily while marks are being set, so a status
                        // reached twice, even in the same level, joins the next front only once,
                        // and workflow cycles cannot loop forever.
                        wMarks[nextStatus] = wIteration + 1;
                        wNextFront.Add(nextStatus);
                    }
                }

                if (!wNextFront.Any())
                {
                    // The target cannot be reached, so no transition is attempted and
                    // needResolution keeps its incoming value.
                    return new string[0];
                }
                // Status ids are compared as strings, so newStatus 3 matches the arc end status
                // "3".
                if (wNextFront.Any(s => s == newStatus.ToString()))
                {
                    break;
                }

                wFront = wNextFront;
                wNextFront = new List<string>();

                wIteration++;
            }
            #endregion

            var actions = new List<string>();
            var current = newStatus.ToString();
            // Reset only when a path exists, because the early return above leaves the caller's
            // flag untouched.
            needResolution = false;
            while (current != existingStatus)
            {
                // A matching arc always exists, because current got its mark from an arc whose
                // start had exactly one less.
                var fromArc = _cachedWorkflowNodes.First(arc => (arc.EndStatusId == current) && wMarks.TryGetValue(arc.StartStatusId, out var startMark) && (startMark == wMarks[current] - 1));
                actions.Add(fromArc.ArcId);
                current = fromArc.StartStatusId;
                if (fromArc.ArcName.ToLower() == "close issue"
                    | fromArc.ArcName.ToLower() == "resolve issue")
                {
                    needResolution = true;
                }
            }

            // The walk collects arcs from target back to start, so reversing gives the order in
            // which the transitions must be posted.
            actions.Reverse();
            return actions.ToArray();
        }

        /// <summary>
        /// Calls the permissions endpoint for the Connect project as the given user key, which
        /// makes the client send a bearer token for that user. The raw response DTO is returned
        /// without mapping.
        /// </summary>
        public object GetMyPermissions(string userKey)
        {
            return JiraCall(serviceClient =>
            {
                var request = new GetMyPermissionsRequest() { projectKey = Connect.ExternalProject };
                var permissions = serviceClient.Get(request);
                return permissions;
            }, userKey);
        }
        #endregion

        #region Set Methods
        /// <summary>
        /// Removes status and qac_id from the caller's dictionary, then PUTs the remaining fields
        /// with null values kept. It then writes the qac_id as an issue property and reads the
        /// issue back. If the requested status differs from the current one, it transitions the
        /// issue and reads it again, so the returned issue reflects every change.
        /// </summary>
        public Issue UpdateIssue(string issueKey, Dictionary<string, object> changedFields)
        {
            _logger.Trace("In UpdateIssue");
            // ExtractValue also removes status, so it is never sent as a plain field. A status
            // that is not a string makes the cast throw InvalidCastException.
            var newStatus = ExtractValue(changedFields, "status");

            // Will be used first if Jira is running under an impersonation value authorization and will have no effect if no impersonation is given.
            // There will be no `qac_id` field changed and we should not try to set it like a Jira v7.x Issue field.
            object idValue = null;
            // Removing the key changes the caller's dictionary as well.
            if (changedFields.TryGetValue("qac_id", out idValue))
            {
                changedFields.Remove("qac_id");
            }

            /* 
             * For Jiras 7.0 - 7.2 there is a mistake in that it prohibites to reopen the issue when we apply the transistions from the workflow.
             * We need to change the issue after transition has taken place.
             * Too bad, but we need to apply the resolutionID earlier
            */
            string resolutionId = string.Empty;

            // PUT to /issue/{issueIdOrKey}
            JiraCall<int>(serviceClient =>
            {
                // When only status or qac_id were given, no PUT is sent at all.
                if (changedFields.Any())
                {
                    var updatedFields = ConvertValuesToJiraRestFormat(changedFields);
                    using (var i = JsConfig.BeginScope())
                    {
                        // Keeps null entries in the serialized fields map, so a field set to null
                        // is sent explicitly instead of being omitted. The setting ends when the
                        // scope is disposed.
                        i.IncludeNullValuesInDictionaries = true;
                        serviceClient.Put(new PutIssueRequest
                        {
                            key = issueKey,
                            fields = updatedFields
                        });
                    }
                }
                return default(int);
            });

            // Any qac_id value is written using its ToString text, after the field update has been
            // sent.
            string idVal = idValue?.ToString();
            if (idVal != null)
            {
                PutQacId(issueKey, idVal);
            }

            // The issue is read again to learn its current status, because the PUT does not return
            // it.
            var issue = GetIssue(issueKey);
            // POST to /issue/{issueIdOrKey}/transitions[?expand]
            if (!string.IsNullOrEmpty(newStatus) && issue.Status != newStatus)
            {
                // resolutionId is still empty here, so transitions from this method never carry a
                // resolution. The second read returns the issue in its new status.
                TransitIssueStatus(issueKey, issue.Status, newStatus, resolutionId);
                issue = GetIssue(issueKey);
            }
            return issue;
        }

        /// <summary>
        /// Builds the per-connection property key: "QAC_Link_" followed by the Connect GUID in its
        /// hyphenated form in upper case. Different connections linking the same issue therefore
        /// keep separate values.
        /// </summary>
        private string GenerateQacInfoPropertyName(Guid id)
        {
            return "QAC_Link_" + id.ToString().ToUpper();
        }

        /// <summary>
        /// Returns the value of key as a string and removes it from the dictionary. A missing key
        /// gives an empty string, a null value gives null, and a non-string value throws
        /// InvalidCastException.
        /// </summary>
        private static string ExtractValue(Dictionary<string, object> changedFields, string key)
        {
            object value = null;
            var assignedValue = string.Empty;
            if (changedFields.TryGetValue(key, out value))
            {
                assignedValue = (string)value;
                changedFields.Remove(key);
            }
            return assignedValue;
        }

        /// <summary>
        /// Uses the stored workflow graph whenever any nodes exist; otherwise it only tries a
        /// direct transition that Jira currently offers for the issue.
        /// </summary>
        public void TransitIssueStatus(string jiraKey, string oldStatus, string newStatus, string resolutionId)
        {
            if (WorkflowNodes.Any())
            {
                TransitIssueStatusByWorkflow(jiraKey, oldStatus, newStatus, resolutionId);
            }
            else
            {
                TransitIssueStatusByPossibleTransitions(jiraKey, oldStatus, newStatus, resolutionId);
            }
        }

        internal void TransitIssueStatusByWorkflow(string jiraKey, string oldStatus, string newStatus, string resolutionId)
        {
            _logger.Trace("In TransitIssueStatus");
            if (oldStatus != newStatus)
            {
                var needResolution = false;
                // newStatus must be a numeric id, or int.Parse throws FormatException. Transitions
                // are posted one at a time, so a failure partway leaves the issue in an
                // intermediate status and the exception propagates.
                var transitionsArray = GetActionArrayFromWorkflow(oldStatus, int.Parse(newStatus), ref needResolution);
                foreach (var transitionId in transitionsArray)
                {
                    TransitIssueStatusTo(jiraKey, transitionId, resolutionId);
                }
            }
        }

        /// <summary>
        /// Supports only a single step: if no transition available from the current state leads to
        /// newStatus, a warning is logged and nothing changes.
        /// </summary>
        internal void TransitIssueStatusByPossibleTransitions(string jiraKey, string oldStatus, string newStatus, string resolutionId)
        {
            _logger.Trace("In TransitIssueStatus");
            if (oldStatus != newStatus)
            {
                string transitionId;
                if (GetPossibleIssueTransitions(jiraKey).TryGetValue(newStatus, out transitionId))
                {
                    TransitIssueStatusTo(jiraKey, transitionId, resolutionId);
                    return;
                }

                // The placeholders are numbered, so the status is printed first and then the issue
                // key, even though the arguments are in the other order.
                _logger.Warn("Cannot set the '{1}' status for the '{0}' issue.", jiraKey, newStatus);
            }
        }

        /// <summary>
        /// Posts one transition for the issue with an empty fields map. When resolutionId is given,
        /// the map gets a resolution object holding that id.
        /// </summary>
        internal void TransitIssueStatusTo(string jiraKey, string transitionId, string resolutionId)
        {
            JiraCall(client =>
            {
                var postRequest = new PostTransitionRequest
                {
                    issueKey = jiraKey,
                    transition = transitionId,
                    fields = new Dictionary<string, object>() // Equivalent to the 'no changes' in the standard.
                };

                if (!string.IsNullOrEmpty(resolutionId))
                {
                    ((Dictionary<string, object>)postRequest.fields).Add("resolution", new { id = resolutionId });
                }

                // POST to /issue/{issueIdOrKey}/transitions
                var responseInfo = client.Post(postRequest);

                var isErrorResponse = client.IsErrorResponse();
                return responseInfo;
            });
        }
        /// <summary>
        /// Takes a snapshot, deletes the issue, and reads it again. If the read returns null or
        /// fails with an inner "Not Found" message, the snapshot is returned as proof of deletion;
        /// otherwise null. The nested GetIssue wraps its failure in JiraServiceException, so the
        /// check looks at the inner exception. Other failures are wrapped again by the outer
        /// JiraCall.
        /// </summary>
        public Issue DeleteIssue(string issueKey)
        {
            _logger.Trace("In DeleteIssue");
            // If this read throws, nothing is deleted, because the DELETE request comes
            // afterwards.
            var initialIssue = GetIssue(issueKey); // Note: may be null.
            return JiraCall(serviceClient =>
            {
                serviceClient.Delete(new DeleteIssueRequest { IssueKey = issueKey });
                try
                {
                    if (GetIssue(issueKey) == null)
                        return initialIssue;
                }
                catch (JiraServiceException ex)
                {
                    if (ex.InnerException != null && ex.InnerException.Message == "Not Found")
                        return initialIssue; //idiotic situation, but it works
                }
                return null;
            });
        }
        /// <summary>
        /// Removes qac_id and forces issuetype and project from Connect. It converts the fields,
        /// POSTs them with nulls kept, and writes qac_id as a property of the new issue. A
        /// requested status is then applied through UpdateIssue, which transitions after creation;
        /// otherwise the new issue is read back. The caller's dictionary is modified, and null is
        /// returned when no creation response arrives.
        /// </summary>
        public Issue AddIssue(Dictionary<string, object> addFields)
        {
            _logger.Trace("In AddIssue");
            NewIssueResponseDTO newIssueResponse = null;
            // Will be used if Jira is running under an impersonation value Authorization and will have no effect if no impersonation is given
            // There will be no `qac_id` field changed and we should not try to set it like a Jira v7.x Issue field.
            object idValue = null;
            if (addFields.TryGetValue("qac_id", out idValue))
            {
                addFields.Remove("qac_id");
            }
            JiraCall(client =>
            {
                // Force connect parameters for a new issue
                SetDictValue(addFields, "issuetype", Connect.ExternalIssueType);
                SetDictValue(addFields, "project", Connect.ExternalProject);

                var convertedFields = ConvertValuesToJiraRestFormat(addFields);
                using (var i = JsConfig.BeginScope())
                {
                    i.IncludeNullValuesInDictionaries = true;
                    newIssueResponse = client.Post(new PostIssueRequest
                    {
                        fields = convertedFields
                    });
                }
                return default(int);
            });
            if (newIssueResponse != null)
            {
                // Only a string qac_id is written here, while UpdateIssue writes any value through
                // ToString.
                var idString = idValue as string;
                if (idString != null)
                {
                    PutQacId(newIssueResponse.Key, idString);
                }
                // The conversion does not change addFields, so status is still present here even
                // though it was left out of the POST.
                if (addFields.ContainsKey("status"))
                {
                    return UpdateIssue(newIssueResponse.Key, new Dictionary<string, object> { { "status", addFields["status"] } });
                }
                return GetIssue(newIssueResponse.Key);
            }
            return null;
        }

        /// <summary>
        /// Inserts or overwrites a single entry; this has the same effect as assigning through the
        /// indexer.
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
        #endregion
        #region Attachments
        /// <summary>
        /// Reads the issue's attachments, then maps them and stamps each one with the issue key,
        /// because the mapped attachment does not carry it.
        /// </summary>
        public IEnumerable<Attachment> GetAttachments(string issueKey)
        {
            _logger.Trace("In GetAttachments");
            return JiraCall(client =>
            {
                var responseDto = client.Get(new GetAttachmentsRequest { issueKey = issueKey });
                if (responseDto != null)
                {
                    // The response is an issue DTO, and extraction fills typed properties such as
                    // Attachment whenever the raw fields contain a matching key, so it has to run
                    // before the mapping.
                    ExtractValuesFromFieldsDictionary(responseDto);
                    var result = _mapper.Map<IEnumerable<AttachmentDTO>, IEnumerable<Attachment>>(responseDto.Attachment);
                    foreach (var attachment in result) { attachment.IssueKey = issueKey; }
                    return result;
                }
                return null;
            });
        }

        /// <summary>
        /// The mapped attachment gets the requested id assigned explicitly. A null response gives
        /// null.
        /// </summary>
        public Attachment GetAttachment(int attachmentId)
        {
            _logger.Trace("In GetAttachment");
            return JiraCall(client =>
            {
                var responseDto = client.Get(new GetAttachmentRequest { Id = attachmentId });
                if (responseDto != null)
                {
                    var result = _mapper.Map<AttachmentDTO, Attachment>(responseDto);
                    result.Id = attachmentId;
                    return result;
                }
                return null;
            });
        }

        /// <summary>
        /// Reads the attachment metadata, then downloads its content URL with a separate WebClient
        /// rather than the REST client. The whole file is held in a MemoryStream positioned at the
        /// start, and the caller owns that stream. A missing content URL throws, and JiraCall wraps
        /// the error.
        /// </summary>
        public Stream GetAttachmentFile(string issueKey, int attachmentId)
        {
            _logger.Trace("In GetAttachmentFile");
            return JiraCall(client =>
            {
                var responseDto = client.Get(new GetAttachmentRequest { Id = attachmentId });
                MemoryStream fileStream;
                if (responseDto != null)
                {
                    if (string.IsNullOrWhiteSpace(responseDto.content))
                    {
                        throw new Exception(string.Format("No content URL for the attachment with the ID '{0}'.", attachmentId));
                    }

                    using (var wc = new WebClient())
                    {
                        // The header is built for this exact URL because a JWT is signed over the
                        // method and the URI.
                        wc.Headers[HttpRequestHeader.Authorization] = GetAuthorizationHeaderValue(responseDto.content);
                        fileStream = new MemoryStream(wc.DownloadData(responseDto.content));
                    }
                }
                else
                {
                    return null;
                }
                return fileStream;
            });
        }

        /// <summary>
        /// Uses a JWT signed for a GET of the given URI when both plugin key and shared secret are
        /// present; otherwise Basic auth from the instance username and the decrypted password. For
        /// example, user "u" with password "p" encodes "u:p" in ASCII and gives "Basic dTpw".
        /// </summary>
        private string GetAuthorizationHeaderValue(string uri)
        {
            string authValue;
            if (!string.IsNullOrWhiteSpace(JwtAuthInfo.PluginKey) && !string.IsNullOrWhiteSpace(JwtAuthInfo.SharedSecret))
            {
                authValue = "JWT " + _jiraJwtAuthentificator.CreateJWT("GET", new Uri(uri), // NOTE: May throw exception.
                    "", JwtAuthInfo.PluginKey, JwtAuthInfo.SharedSecret);
            }
            else
            {
                var combinedUserNamePass = System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(ExternalInstance.Username + ":" + DecryptedPassword));
                authValue = string.Format("Basic {0}", combinedUserNamePass);
            }

            return authValue;
        }

        /// <summary>
        /// Takes a snapshot first; if the attachment cannot be found, nothing is deleted and null
        /// is returned. Otherwise it sends the DELETE and returns the snapshot without reading it
        /// back.
        /// </summary>
        public Attachment DeleteAttachment(int attachmentId)
        {
            _logger.Trace("In DeleteAttachment");
            var initialAttachment = GetAttachment(attachmentId);
            return JiraCall(client =>
            {
                if (initialAttachment == null)
                {
                    // If there is no such issue nothing to do.
                    return null;
                }
                client.Delete(new DeleteAttachmentRequest { Id = attachmentId });
                return initialAttachment; //idiotic situation, but it works
            });
        }

        /// <summary>
        /// Looks up the author by email so the upload runs under that user's key. If the author is
        /// not found, the null key makes the client fall back to the app JWT. The file is sent as a
        /// multipart form field named "file" to the URL built from the request DTO, and only the
        /// first returned attachment is mapped.
        /// </summary>
        public Attachment AddAttachment(string issueKey, string fileName, string mimeType, string authorEmail, bool thumbnailable, Stream fileDataStream)
        {
            _logger.Trace("In AddAttachment");
            var author = GetUserByEmail(authorEmail); // requirement of the new header declared above.
            return JiraCall(client =>
            {
                client.Headers.Add("X-Atlassian-Token", "no-check"); // requirement of the new header declared.
                var requestDTO = new PostAttachmentRequest { issueKey = issueKey, filename = fileName };
                var url = requestDTO.ToUrl("POST", client.Format); // Extracting of the request url from the ServiceStack request DTO
                // Rewinding needs a seekable stream; a stream that cannot seek throws, and
                // JiraCall wraps the error.
                fileDataStream.Position = 0;
                var response = client.PostFileWithRequest<IEnumerable<AttachmentDTO>>(url, fileDataStream, fileName,
                    "file", requestDTO);
                if (response?.Any() == true)
                {
                    var postAttachmentResponse = response.FirstOrDefault();
                    return _mapper.Map<AttachmentDTO, Attachment>(postAttachmentResponse);
                }

                return null;
            }, author?.Key);
        }

        #endregion
        #region Comments
        public IEnumerable<Comment> GetComments(string issueKey)
        {
            _logger.Trace("In GetComments");
            return JiraCall(client =>
            {
                // The issue key goes into the issueId field of the request, so either an id or a
                // key is passed through as given.
                var responseList = client.Get(new GetCommentsRequest { issueId = issueKey });
                var comments = _mapper.Map<IEnumerable<CommentDTO>, IEnumerable<Comment>>(responseList.comments);
                // The mapped comments do not carry their issue, so each one is stamped with the
                // requested key.
                comments.ForEach(c => c.IssueKey = issueKey);
                return comments;
            });
        }

        public Comment GetComment(string issueKey, int commentId)
        {
            _logger.Trace("In GetComment");
            return JiraCall(client =>
            {
                // The numeric comment id is sent as text in the request path fields.
                var responseDto = client.Get(new GetCommentRequest { issueKey = issueKey, commentId = commentId.ToString() });
                if (responseDto != null)
                {
                    return _mapper.Map<CommentDTO, Comment>(responseDto);
                }
                return null;
            });
        }

        /// <summary>
        /// Posts the comment under the author's key when the email resolves to a user; otherwise it
        /// uses the app identity. A mapped result gets the issue key stamped on it.
        /// </summary>
        public Comment AddComment(string issueKey, string authorEmail, string commentBody)
        {
            _logger.Trace("In AddComment");
            var author = GetUserByEmail(authorEmail); // requirement of the new header declared above.
            return JiraCall(client =>
            {
                var requestDTO = new PostCommentRequest { issueId = issueKey, body = commentBody };

                var response = client.Post(requestDTO);
                var res = _mapper.Map<CommentDTO, Comment>(response);
                if (res != null) res.IssueKey = issueKey;
                return res;
            }, author?.Key);
        }

        /// <summary>
        /// Sends the PUT under the editor's key when the email resolves, then reads the comment
        /// back through GetComment, which uses its own non-impersonated client.
        /// </summary>
        public Comment UpdateComment(string issueKey, int commentId, string editorEmail = null, string newCommentBody = null)
        {
            _logger.Trace("In UpdateComment");
            var author = GetUserByEmail(editorEmail); // requirement of the new header declared above.
            return JiraCall(client =>
            {
                client.Put(new PutCommentRequest { issueKey = issueKey, commentId = commentId.ToString(), body = newCommentBody });
                return GetComment(issueKey, commentId);
            }, author?.Key);
        }

        /// <summary>
        /// Takes a snapshot first so that a missing comment returns null without a DELETE, and a
        /// deleted one returns its last known state.
        /// </summary>
        public Comment DeleteComment(string issueKey, int commentId)
        {
            _logger.Trace("In DeleteComment");
            var comment = GetComment(issueKey, commentId);
            if (comment == null)
            {
                return null;
            }
            return JiraCall(client =>
            {
                client.Delete(new DeleteCommentRequest { issueKey = issueKey, commentId = commentId.ToString() });
                return comment;
            });
        }
        #endregion

        #region Links
        // The linking facility is available as a plugin component
        // A separate component could be used for the web-based management of link data (naturally, using the plugin itself).
        public IEnumerable<Link> GetLinks(string issueKey)
        {
            // Every link operation in this region throws NotSupportedException, so callers must
            // not use links through this provider.
            throw new NotSupportedException();
        }
        public Link GetLink(int linkId)
        {
            throw new NotSupportedException();
        }
        public Link AddLink(string issueKey, string title, string url, string iconUrl = null)
        {
            throw new NotSupportedException();
        }
        public Link UpdateLink(int linkId, string title, string url, string iconUrl = null)
        {
            throw new NotSupportedException();
        }
        public Link DeleteLink(int linkId)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Users
        /// <summary>
        /// Sends the email as the username query of the user search and returns the first mapped
        /// match, or null when the response is null or empty.
        /// </summary>
        public User GetUserByEmail(string email)
        {
            _logger.Trace("In GetUserByEmail");
            return JiraCall(client =>
            {
                var responseList = client.Get(new GetUserByEmailRequest() { Username = email });
                if (responseList != null)
                {
                    return _mapper.Map<IEnumerable<UserDTO>, IEnumerable<User>>(responseList).FirstOrDefault();
                }
                return null;
            });
        }

        /// <summary>
        /// Loads every user once, removes service accounts and maps the rest; later calls return
        /// the same cached sequence without any request.
        /// </summary>
        public IEnumerable<User> GetUsers()
        {
            _logger.Trace("In GetUsers");
            if (_usersCache == null)
                _usersCache = _mapper.Map<IEnumerable<UserDTO>, IEnumerable<User>>(FilterPseudoUsers(GetUsersInternal()));
            return _usersCache;
        }

        /// <summary>
        /// Keeps users without an email and drops the two service address patterns written here, so
        /// only real accounts reach the caches.
        /// </summary>
        private IEnumerable<UserDTO> FilterPseudoUsers(IEnumerable<UserDTO> users) => users.Where(usr => usr.emailaddress == null || (usr.emailaddress != "noreply@mailer.atlassian.com" && !usr.emailaddress.Contains("@connect.atlassian.com")));

        /// <summary>
        /// Not cached; the filtered users are materialised with ToArray before mapping, so the
        /// project query runs exactly once.
        /// </summary>
        public IEnumerable<User> GetUsersByProject(string projectKey) =>
            _mapper.Map<IEnumerable<UserDTO>, IEnumerable<User>>(FilterPseudoUsers(GetUsersByProjectInternal(projectKey)).ToArray());

        /// <summary>
        /// Pages through all users with a "%" search, MaxUsers per page, starting each page at the
        /// number already collected. For example, pages of 1000, 1000 and 300 followed by an empty
        /// page give 2300 users after four requests. A web service error is logged and the users
        /// collected so far are returned.
        /// </summary>
        private IEnumerable<UserDTO> GetUsersInternal() => JiraCall(client =>
        {
            var responseList = new List<UserDTO>();
            try
            {
                var usersList = client.Get(new GetUsersMultiProjectRequest() { Username = "%", MaxResults = MaxUsers }).ToList();
                while (usersList.Any())
                {
                    responseList = responseList.Concat(usersList).ToList();
                    if (usersList.Count() > MaxUsers) break;
                    usersList = client.Get(new GetUsersMultiProjectRequest() { Username = "%", StartAt = responseList.Count, MaxResults = MaxUsers }).ToList();
                }
            }
            catch (WebServiceException webServiceExc)
            {
                _logger.Error("StatusCode: {1} ({2})\n ResponseBody:\n {0}", webServiceExc.ResponseBody.ToString(),
                    webServiceExc.StatusCode, webServiceExc.StatusDescription);
            }
            return responseList;
        });

        /// <summary>
        /// Stops as soon as more than MaxUsers users are collected. For example, a first page of
        /// 1000 is followed by a page of 500, and the total of 1500 ends the loop. A web service
        /// error is logged and the partial list is returned.
        /// </summary>
        private IEnumerable<UserDTO> GetUsersByProjectInternal(string projectKey)
        {
            _logger.Trace("GetUsersByProject, project key " + projectKey);

            return JiraCall(client =>
            {
                var responseList = new List<UserDTO>();
                try
                {
                    var usersList = client.Get(new GetUsersRequest { Project = projectKey, MaxResults = MaxUsers }).ToList();
                    while (usersList.Any())
                    {
                        responseList = responseList.Concat(usersList).ToList();
                        if (responseList.Count > MaxUsers) break;
                        usersList = client.Get(new GetUsersRequest { Project = projectKey, StartAt = responseList.Count, MaxResults = MaxUsers }).ToList();
                    }

                    return responseList;
                }
                catch (WebServiceException webServiceExc)
                {
                    _logger.Error("StatusCode: {1} ({2})\n ResponseBody:\n {0}", webServiceExc.ResponseBody.ToString(),
                        webServiceExc.StatusCode, webServiceExc.StatusDescription);
                    return responseList;
                }
            });
        }
        #endregion

        #region Projects
        /// <summary>
        /// Reads the full (detail) metadata information for the JIRA instance. Not to be used in normal sync.
        /// </summary>
        internal Metadata GetFullMetadata()
        {
            // Uses the project and issue type of the current Connect, so Connect must be set
            // first.
            return GetFullMetadata(Connect.ExternalProject, Connect.ExternalIssueType);
        }

        /// <summary>
        /// Reads the full (detail) metadata information for the JIRA instance. Not to be used in normal sync.
        /// </summary>
        /// <param name="externalProject">External JIRA project key or ID</param>
        /// <param name="externalIssueType">External JIRA issue type (ID or name) to be used as a filter for the request</param>
        /// <returns>The JIRA metadata (projects, issue types and fields) for a specific project and issue type</returns>
        internal Metadata GetFullMetadata(string externalProject, string externalIssueType)
        {
            // Requests create-issue metadata filtered to one project and one issue type through
            // the request type built for id-based lookups.
            return JiraCall(client =>
                client.Get(new GetMetadataRequest(GetMetadataRequest.RequestType.fullRequestByIds)
                {
                    projectKeys = externalProject,
                    issuetypeIds = externalIssueType
                })
            );
        }

        /// <summary>
        /// Only the first project and its first issue type are used; when either is missing, an
        /// empty dictionary is returned, so every custom field then takes the no-metadata path.
        /// </summary>
        private Dictionary<string, FieldDTO> GetFieldMetadata()
        {
            _logger.Trace("In GetFieldMetadata");
            Metadata metadata = GetFullMetadata();
            if (metadata.ProjectsList.Any() && metadata.ProjectsList[0].IssueTypesList.Any())
            {
                return metadata.ProjectsList[0].IssueTypesList[0].FieldsDictionary;
            }
            return new Dictionary<string, FieldDTO>();
        }

        /// <summary>
        /// Reloads the metadata after 120 seconds. The request runs while the lock is held, so
        /// concurrent readers wait for that one load instead of starting their own.
        /// </summary>
        private Dictionary<string, FieldDTO> FieldsMetadata
        {
            get
            {
                lock (_fieldsMetadataExpirationWatcher)
                {
                    if (null == _cachedFieldsMetadata || _fieldsMetadataExpirationWatcher.IsExpired)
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
        /// Gets the projects.
        /// </summary>
        /// <param name="getFullData">if set to <c>true</c> [get full data].</param>
        /// <returns>The returned project DTOs.</returns>
        public IEnumerable<Project> GetProjects(bool getFullData = true)
        {
            _logger.Trace("In GetProjects");
            // With full data requested, each project costs one extra GetProject request, so the
            // number of calls grows with the number of projects.
            var projectsDto = GetProjectsBaseDto();
            if (!getFullData)
            {
                return _mapper.Map<IEnumerable<ProjectBaseDTO>, IEnumerable<Project>>(projectsDto);
            }
            var projects = new List<Project>();
            if (projectsDto != null)
            {
                projects.AddRange(projectsDto.Select(project => GetProject(project.key)));
            }
            return projects;
        }

        /// <summary>
        /// Returns the project list without details; GetProjects either maps it directly or uses
        /// its keys.
        /// </summary>
        private IEnumerable<ProjectBaseDTO> GetProjectsBaseDto()
        {
            return JiraCall(client =>
                client.Get(new GetProjectsRequest())
            );
        }

        /// <summary>
        /// Reads one project with its details and maps it.
        /// </summary>
        public Project GetProject(string projectKey)
        {
            _logger.Trace("In GetProject");
            return JiraCall(client =>
            {
                var response = client.Get(new GetProjectRequest { projectKey = projectKey });
                return _mapper.Map<ProjectFullDTO, Project>(response);
            });
        }
        #endregion

        #region Statuses
        /// <summary>
        /// The response lists statuses per issue type of the project. The entry whose id equals
        /// issueTypeId is chosen, and if none matches, the mapper receives null.
        /// </summary>
        public IEnumerable<Status> GetStatuses(string projectKey, string issueTypeId)
        {
            _logger.Trace("In GetStatuses");
            return JiraCall(client =>
            {
                var response = client.Get(new GetProjectStatusesRequest { projectKey = projectKey });
                var issueTypeResponse = response.FirstOrDefault(i => i.id == issueTypeId);
                return _mapper.Map<IEnumerable<StatusDTO>, IEnumerable<Status>>(issueTypeResponse?.Statuses);
            });
        }
        #endregion

        #region IssueTypes
        /// <summary>
        /// Issue types come from the project's detail response, not from a separate issue type
        /// request.
        /// </summary>
        public IEnumerable<IssueType> GetIssueTypes(string projectKey)
        {
            _logger.Trace("In GetIssueTypes");
            return JiraCall(client =>
            {
                var response = client.Get(new GetProjectRequest { projectKey = projectKey });
                return _mapper.Map<IEnumerable<IssueTypeBaseDTO>, IEnumerable<IssueType>>(response.IssueTypes);
            });
        }
        /// <summary>
        /// The numeric id is sent as text.
        /// </summary>
        public IssueType GetIssueType(int issueTypeId)
        {
            _logger.Trace("In GetIssueType");
            return JiraCall(client =>
            {
                var response = client.Get(new GetIssueTypeRequest { issueTypeId = issueTypeId.ToString() });
                return _mapper.Map<IssueTypeBaseDTO, IssueType>(response);
            });
        }
        #endregion

        #region Epics and Sprints

        /// <summary>
        /// Keeps only boards whose type is scrum, ignoring case, and returns their ids lazily over
        /// the already loaded response. Returns null when the response has no board list.
        /// </summary>
        private IEnumerable<int> GetBoards(JsonOverridedRestClient client, string projectKey)
        {
            var response = client.Get(new GetBoardsRequest { ProjectKeyOrId = projectKey });
            if (response.Values == null)
                return null;

            return response.Values.Where(x => x.Type.ToLower() == "scrum").Select(x => x.Id);
        }

        /// <summary>
        /// Collects the epics of every scrum board into one list and sets it as the field's allowed
        /// values. The board ids are loaded on the first call and passed back by ref, so the next
        /// epic or sprint field reuses them. A null board list makes the loop throw, and
        /// GetIssueFields catches that for each field.
        /// </summary>
        private void GetEpics(JsonOverridedRestClient client, IssueField dto, string projectKey, ref IEnumerable<int> boards)
        {
            if (boards == null)
            {
                boards = GetBoards(client, projectKey);
            }

            // Grab all epics from all available boards
            var epicValues = new List<FieldAllowedValue> { };
            foreach (var boardId in boards)
            {
                var response = client.Get(new GetEpicsRequest { BoardId = boardId });
                if (response?.Values != null)
                {
                    // TypeInfo is only created once a board answers with values, so a field whose
                    // boards return nothing keeps its original TypeInfo.
                    if (dto.TypeInfo == null)
                        dto.TypeInfo = new FieldTypeInfo();

                    // The allowed values are collected from every board that answers.
                    dto.TypeInfo.AllowedValues = epicValues;

                    foreach (var row in response.Values)
                    {
                        // The epic's summary becomes the description shown next to its name.
                        dto.TypeInfo.AllowedValues.Add(new FieldAllowedValue
                        {
                            Id = row.Id,
                            Name = row.Name,
                            Description = row.Summary
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Same approach as GetEpics but for sprints: sprints from every scrum board accumulate in
        /// one list, the board ids are reused through ref, and the sprint goal becomes the
        /// description.
        /// </summary>
        private void GetSprints(JsonOverridedRestClient client, IssueField dto, string projectKey, ref IEnumerable<int> boards)
        {
            if (boards == null)
            {
                boards = GetBoards(client, projectKey);
            }

            // Grab all sprints from all available boards
            var sprintValues = new List<FieldAllowedValue> { };
            foreach (var boardId in boards)
            {
                var response = client.Get(new GetSprintsRequest { BoardId = boardId });
                if (response?.Values != null)
                {
                    if (dto.TypeInfo == null)
                        dto.TypeInfo = new FieldTypeInfo();

                    dto.TypeInfo.AllowedValues = sprintValues;

                    foreach (var row in response.Values)
                    {
                        dto.TypeInfo.AllowedValues.Add(new FieldAllowedValue
                        {
                            Id = row.Id,
                            Name = row.Name,
                            Description = row.Goal
                        });
                    }
                }
            }
        }

        #endregion

        #region Fields
        /// <summary>
        /// Returns null when the project or issue type is missing from the metadata. Otherwise
        /// every metadata field is mapped with its key as Id, and a status field is appended when
        /// the metadata has none. Epic and sprint fields then get their allowed values from the
        /// project's scrum boards. Errors are caught for each field, so one failing board query
        /// does not lose the other fields.
        /// </summary>
        public IEnumerable<IssueField> GetIssueFields(string projectKey, string issueTypeId)
        {
            // this request should use the new issue metadata API here 
            // (returns all data required by the endpoint to create correct issue creation/view metadata screen for write operations)
            // returns json that differs from the given JIRA element model, so 2 steps: retrieve full metadata, then filter it
            _logger.Trace("In GetIssueFields");
            var projectDm = GetFullMetadata(projectKey, issueTypeId).ProjectsList.FirstOrDefault(p => p.key == projectKey);
            if (projectDm?.IssueTypes == null)
                return null;

            // The issue type is matched by comparing its id as a string with issueTypeId.
            var fieldsDm = projectDm.IssueTypes.FirstOrDefault(it => it.id.ToString() == issueTypeId);
            if (fieldsDm?.Fields == null)
                return null;

            // Mapping the metadata DTO to the Jira Issue Fields
            var ret = fieldsDm.Fields.Select(fkvpair =>
            {
                var fDto = _mapper.Map<FieldDTO, IssueField>(fkvpair.Value);
                // The metadata key becomes the field id, for example "customfield_10008", since
                // the mapped DTO does not carry it.
                fDto.Id = fkvpair.Key;
                return fDto;
            }).ToList();

            // add system field missed in metadata
            if (ret.All(field => field.Id != "status"))
            {
                // JIRA cloud issues this type for status field
                var statusField = new IssueField()
                {
                    Id = "status",
                    Name = "Status",
                    TypeInfo = new FieldTypeInfo { },
                    Schema = new FieldSchema()
                    {
                        Type = "status"
                    }
                };
                // The synthetic status field is appended last, after all metadata fields.
                ret = ret.Concat(new List<IssueField>(new[] { statusField })).ToList();
            }

            // call detailed request for array field types, so they could contain allowedValues
            JiraCall<string>(client =>
            {
                // Starts as null so the first epic or sprint field loads the boards and later
                // fields reuse them; if loading gives null, the next such field tries again.
                IEnumerable<int> boards = null;
                foreach (var field in ret) // outer field foreach should continue on exceptions inside.
                {
                    try // inner try .. catch should be surrounded briefly for the cause.
                    {
                        if (field.Schema?.Custom == EPIC_MARK)
                        {
                            GetEpics(client, field, projectKey, ref boards);
                        }
                        else if (field.Schema?.Custom == SPRINT_MARK)
                        {
                            GetSprints(client, field, projectKey, ref boards);
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, "Unexpected error in Sprint/Epic data loading.");
                    }
                }
                return null;
            });

            return ret;
        }
        #endregion
        #region IssueTransitions
        /// <summary>
        /// Returns a map from target status id to transition id for the transitions currently
        /// available on the issue. TransitIssueStatusByPossibleTransitions uses it for one-step
        /// status changes. A null response gives null.
        /// </summary>
        public IDictionary<string, string> GetPossibleIssueTransitions(string issueKey)
        {
            _logger.Trace("In GetIssuePossibleTransitions");
            return JiraCall(client =>
            {
                var transitionsDTO = client.Get(new GetTransitionsRequest { issueKey = issueKey });
                // The transitions are keyed by target status id; of two transitions leading to the
                // same status the first is kept.
                return transitionsDTO?.transitions.GroupBy(s => s.to.id).ToDictionary(g => g.Key, g => g.First().id);
            });
        }
        #endregion
        #region QacId
        /// <summary>
        /// Reads the property named for this connection on the given issue and returns its value.
        /// </summary>
        public string GetQacId(string issueIdOrKey)
        {
            _logger.Trace("In GetQacId");

            // GET to /issue/{issueIdOrKey}/properties/{propertyKey}
            return JiraCall(client =>
            {
                var propertyDTO = client.Get(new GetIssueQACInfoPropertyRequest
                {
                    issueIdOrKey = issueIdOrKey,
                    propertyKey = GenerateQacInfoPropertyName(Connect.Id)
                });
                return propertyDTO.value;
            });
        }

        /// <summary>
        /// Writes the value under the property name derived from Connect.Id, so each connection
        /// stores its own value on the issue.
        /// </summary>
        public void PutQacId(string issueIdOrKey, string qacId)
        {
            _logger.Trace("In PutQacId");
            var propertyKey = GenerateQacInfoPropertyName(Connect.Id);
            PutIssueProperty(issueIdOrKey, propertyKey, qacId);
        }

        /// <summary>
        /// PUTs a single issue property. The DTO's key fields build the URL, while the body carries
        /// only the value.
        /// </summary>
        private void PutIssueProperty(string issueIdOrKey, string propertyKey, string propertyValue)
        {
            // PUT to /issue/{issueIdOrKey}/properties/{propertyKey}
            JiraCall<int>(client =>
            {
                // The converter replaces the serialized body with the bare value, so the DTO
                // object itself is not sent as the body. It stays on this client, and each
                // JiraCall creates a new client, so other requests are not affected.
                client.DtoConverter = (request) =>
                {
                    var pDto = (request as PutIssueQACInfoPropertyRequest);
                    if (pDto == null)
                    {
                        return request;
                    }
                    return pDto.value;
                };
                client.Put(new PutIssueQACInfoPropertyRequest
                {
                    issueIdOrKey = issueIdOrKey,
                    propertyKey = propertyKey,
                    value = propertyValue
                });
                return default(int);
            });
        }
        #endregion
        #region Servicerelated 
        public PluginVersion GetPluginVersion()
        {
            // Always throws NotSupportedException.
            throw new NotSupportedException();
        }
        #endregion
        #endregion

        /// <summary>
        /// Write-once. Reading it before assignment throws ArgumentException, and assigning a
        /// second time throws, even with the same value. Assigning null while it is unset leaves it
        /// unset.
        /// </summary>
        public Connect Connect
        {
            get
            {
                if (null == _connect)
                {
                    _logger.Fatal("Connect is not set.");
                    throw new ArgumentException("Set the Connect property first.");
                }
                return _connect;
            }
            set
            {
                if (null == _connect)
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
        /// Handle conversions  for the readable values of the changed fields (for Jira Cloud at least)
        /// </summary>
        /// <returns>KeyValuePair: fieldId: machine readable value</returns>
        private KeyValuePair<string, string> ProcessChangeField(KeyValuePair<string, string> arg, string eventType)
        {
            // Resolves a webhook change to a field id and a machine-readable value. An exact id
            // match in the metadata is handled directly. Otherwise the key is treated as a display
            // name and looked up, first exactly and then ignoring case, and the result is
            // processed again under the id it maps to.
            var key = arg.Key;
            var value = arg.Value;

            // check the exact name match
            if (FieldsMetadata.TryGetValue(key, out var fDTO))
            {
                // in this case "ADD" event will not have all the field names we need, so we need to map the values here:
                if (eventType == "Add" && key.StartsWith("customfield_"))
                {
                    // For Add events, a custom field's raw JSON value is converted to the same
                    // flat form that issue reads produce.
                    var deserializedValue = DeserializeCustomFieldValue(key, arg.Value);
                    return new KeyValuePair<string, string>(key, deserializedValue);
                }

                // the value of the particular field should be handled separately
                if (fDTO.Schema?.Type != null && fDTO.Schema.Type == "user")
                {
                    _logger.Trace("field {0} is a user field", key);
                    var strValue = value;
                    // The value is matched against the cached user list by name or key and
                    // replaced with that user's email; a user created after the cache was filled
                    // is not found and the value stays as it was.
                    var user = GetUsers().FirstOrDefault(usr => (usr.Name == strValue || usr.Key == strValue));
                    if (user == null)
                    {
                        _logger.Warn("No user found for name or key {0}", strValue);
                        return arg;
                    }
                    _logger.Trace("change field value '{0}' to new value '{1}'", strValue, user.EmailAddress);
                    return new KeyValuePair<string, string>(key, user.EmailAddress);
                }
                return arg; // there are no changes for the another fields
            }

            _logger.Trace("Looking for custom field key for name {0}", key);

            // An exact title match is tried first. If several fields share the title, the first
            // entry in enumeration order wins.
            var fieldsMetadata = FieldsMetadata
                .Where(fdto => fdto.Value?.Name == key).ToList(); // try custom fields titles
            if (!fieldsMetadata.Any())
            {
                fieldsMetadata = FieldsMetadata
                    .Where(fdto => fdto.Value != null && string.Equals(fdto.Value.Name, key, StringComparison.CurrentCultureIgnoreCase)).ToList(); // try all system field titles
            }
            if (fieldsMetadata.Any())
            {
                var fidtofnamePair = fieldsMetadata.First();
                _logger.Trace("'{0}' is the name of '{1}'", key, fidtofnamePair.Key);
                // The recursion ends on the next call, because the key passed in is now an id that
                // exists in the metadata.
                return ProcessChangeField(new KeyValuePair<string, string>(fidtofnamePair.Key, value), eventType);
            }

            _logger.Warn("No field metadata found for field {0}", key);

            return arg;
        }

        /// <summary>
        /// Converts every change, then keeps only the first entry for each resulting id, because a
        /// display name and a field id can both resolve to the same field; first means first in the
        /// input's enumeration order.
        /// </summary>
        public Dictionary<string, string> PrepareChangedFields(Dictionary<string, string> changedFields, string eventType)
        {
            return changedFields.Select(changedField => ProcessChangeField(changedField, eventType))
                .GroupBy(kvp => kvp.Key).Select(kvpg => kvpg.First())
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        /// <summary>
        /// A set Connect always wins and supplies its own instance. The separately assigned
        /// instance is used only before Connect exists, and it is write-once like Connect.
        /// </summary>
        public ExternalInstance ExternalInstance
        {
            get
            {
                if (_connect != null) return _connect.ExternalInstance;
                if (null == _externalInstance)
                {
                    _logger.Fatal("ExternalInstance is not set.");
                    throw new ArgumentException("Set the ExternalInstance property first.");
                }
                return _externalInstance;
            }

            set
            {
                if (null == _externalInstance)
                {
                    _externalInstance = value;
                }
                else
                {
                    var msg = string.Format("The External Instance {0} is already set.", _externalInstance.Id);
                    _logger.Fatal(msg);
                    throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// Decrypted on first use and then kept, so a later change to the stored password is not
        /// picked up by this instance.
        /// </summary>
        private string DecryptedPassword
        {
            get
            {
                if (_decryptedPassword == null)
                {
                    _decryptedPassword = _encryptStrategy.Decrypt(ExternalInstance.Password);
                }
                return _decryptedPassword;
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Runs one remote operation with a new client. Web service and network errors are logged
        /// with status and response body and rethrown as JiraServiceException. Any other exception
        /// is wrapped as well, so nested JiraCalls wrap an inner JiraServiceException a second
        /// time.
        /// </summary>
        private T JiraCall<T>(Func<JsonOverridedRestClient, T> innerFunc, string impersonateUserKey = "")
        {
            // The client is built outside the try block, so an ArgumentException from JiraClient
            // reaches the caller unwrapped.
            var client = JiraClient(impersonateUserKey);
            try
            {
                return innerFunc(client);
            }
            catch (WebServiceException webServiceExc)
            {
                var logMessage = string.Format("StatusCode: {1} ({2})\n ResponseBody:\n {0}",
                    webServiceExc.ResponseBody, webServiceExc.StatusCode, webServiceExc.StatusDescription);
                _logger.Error(logMessage);
                throw new JiraServiceException("Exception while calling Jira Rest.\n" + logMessage, webServiceExc);
            }
            catch (WebException netExc)
            {
                var logMessage = string.Format("StatusCode: {0} ({1})\n ResponseBody:\n {2}", netExc.GetStatus(),
                    netExc.Status, netExc.GetResponseBody());
                _logger.Error(logMessage);
                throw new JiraServiceException("Exception while calling Jira Rest.\n" + logMessage, netExc);
            }
            catch (Exception ex)
            {
                // The message includes only the inner exception's text, and is empty when the
                // caught exception has no inner exception.
                throw new JiraServiceException(string.Format("Exception while calling Jira Rest. See inner exception for details. {0}", ex.InnerException?.Message), ex);
            }
        }

        /// <summary>
        /// Creates a client for the instance URL and requires both plugin key and shared secret;
        /// without them it throws "No connection to Jira Cloud." The installed filter runs before
        /// every HTTP request this client sends and adds the Authorization header.
        /// </summary>
        private JsonOverridedRestClient JiraClient(string impersonateUserKey = "")
        {
            var client = new JsonOverridedRestClient(ExternalInstance.Url) { QACLogger = _logger };
            if (!string.IsNullOrWhiteSpace(JwtAuthInfo?.PluginKey))
            {
                if (!string.IsNullOrWhiteSpace(JwtAuthInfo?.SharedSecret))
                {
                    // The filter runs for each request, so every request is signed for its own
                    // method and URL, and JwtAuthInfo is read again, which may refresh it.
                    client.LocalHttpWebRequestFilter = (wrClient) =>
                    {
                        var url = wrClient.RequestUri;
                        if (url == null)
                            throw new ArgumentException("RequestURI is null.");


                        string assignedHeaderValue;
                        // A blank or null user key signs the request as the app with a JWT; a
                        // non-blank key requests a bearer token so the call acts as that user.
                        if (!string.IsNullOrWhiteSpace(impersonateUserKey))
                            assignedHeaderValue = "Bearer " + _jiraJwtAuthentificator.GetBearer(ExternalInstance.Url,
                                                                   impersonateUserKey, JwtAuthInfo.PluginKey,
                                                                    JwtAuthInfo.OAuthClientId, JwtAuthInfo.SharedSecret);
                        else
                            assignedHeaderValue = "JWT " + _jiraJwtAuthentificator.CreateJWT(wrClient.Method, url, // NOTE: May throw exception.
                                    "", JwtAuthInfo.PluginKey, JwtAuthInfo.SharedSecret);

                        wrClient.Headers.Add("Authorization", assignedHeaderValue);
                    };
                    return client;
                }
            }
            throw new ArgumentException("No connection to Jira Cloud.");

        }

        #endregion
        #endregion
    }
}
