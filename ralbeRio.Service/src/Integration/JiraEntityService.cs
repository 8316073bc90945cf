/*
 * Answers two lookups against a stored issue tracker instance: the issue types of a project, and
 * the fields of one issue type with their selectable values. Each handler runs inside
 * ExecuteRequest, loads the integration by id, asks the factory for a data provider built from it,
 * and maps the provider's results into response objects ordered by name or caption. The field
 * handler first drops hidden fields, then applies fixed required-flag rules and fills value lists
 * from project users, statuses or the tracker's allowed values.
 */
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Entities;
using ralbeRio.Service.Entity.Integration.Instances.ById.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using evsaRio.Jira.Contracts;
using evsaRio.Models.Jira;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ServiceStack.Common;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Integration
{
    public class JiraEntityService : SecureRequestServiceBase
    {
        /// <summary>
        /// CreateProvider is called inside each request, so no provider instance is kept on the
        /// service between calls.
        /// </summary>
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;

        private readonly IIntegrationStorageHelper _integrationStorageHelper;

        /// <summary>
        /// The logger is named after the runtime type, so trace and warning lines carry the service
        /// class name.
        /// </summary>
        private readonly ILogger _logger;

        public JiraEntityService(ISecurityByRequestProvider securityByRequestProvider
            , IJiraDataProviderFactory jiraDataProviderFactory
            , IIntegrationStorageHelper integrationStorageHelper
            , IEncryptStrategy encryptStrategy, ILogManager logManager
            , ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _integrationStorageHelper = integrationStorageHelper;
            _logger = logManager.GetLogger(GetType().Name);
        }


        /// <summary>
        /// Lists the project's issue types, excluding subtasks and sorted by name.
        /// </summary>
        public CollectionResponseBase<EntitiesResponse> Get(InstancesByIdEntitiesGetRequest request)
        {
            _logger.Trace("InstancesByIdEntitiesGetRequest Get");

            return ExecuteRequest(request, r =>
            {
                var instanceId = r.Id;
                var instance = _integrationStorageHelper.Get(instanceId);
                // This null check only controls logging; a null instance still goes to
                // CreateProvider.
                if (instance != null)
                    _logger.Trace("instance {0} is not null", instanceId);
                // Where is lazy: the subtask filter runs only when the Select below enumerates the
                // issue types.
                var issueTypes = _jiraDataProviderFactory.CreateProvider(instance).GetIssueTypes(r.Project).Where(it => !it.Subtask);

                // Ordering happens after mapping, so it sorts by the response Name with the
                // default string comparer; ids are turned into strings and do not affect the
                // order.
                return new CollectionResponseBase<EntitiesResponse>
                {
                    Results = issueTypes.Select(x => new EntitiesResponse
                    {
                        Id = x.Id.ToString(),
                        Name = x.Name,
                    }).OrderBy(it => it.Name).ToArray(),
                };
            });
        }

        /// <summary>
        /// Returns one entry per visible field of the given issue type in the project, sorted by
        /// caption; for example a field with id "summary" and Required false comes back with
        /// IsRequired true.
        /// </summary>
        public CollectionResponseBase<EntityFieldsResponse> Get(InstancesByIdEntityFieldsGetRequest request)
        {
            _logger.Trace("InstancesByIdEntityFieldsGetRequest Get");

            return ExecuteRequest(request, r =>
            {
                // Users are fetched once, on the first user-typed field, and reused for every
                // later field of this request.
                IEnumerable<User> users = null;
                var instanceId = r.Id;
                var instance = _integrationStorageHelper.Get(instanceId);
                var project = r.Project;
                var entity = r.Entity;
                // This single provider serves the issue fields, the project users and every status
                // lookup for the rest of the request.
                var jiraProvider = _jiraDataProviderFactory.CreateProvider(instance);
                var jiraFields = jiraProvider.GetIssueFields(project, entity);
                // Filtering comes before mapping, so hidden fields never trigger user or status
                // fetches.
                jiraFields = FilterJiraFields(jiraFields);
                return new CollectionResponseBase<EntityFieldsResponse>
                {
                    Results = jiraFields.Select(jf =>
                    {
                        // Name carries the tracker's field id and Caption its display name;
                        // IsRequired keeps its default unless a rule below sets it.
                        var field = new EntityFieldsResponse
                        {
                            Name = jf.Id,
                            Caption = jf.Name,
                        };
                        // A field without an id is still returned, but only with its caption,
                        // because every check below calls methods on the id.
                        if (jf.Id == null)
                        {
                            _logger.Warn("IssueField {0} has null id!", jf.Name);
                            return field;
                        }
                        // Summary and reporter are always marked required, whatever the tracker
                        // reports.
                        if (jf.Required ||
                            jf.Id.ToLower().Equals("summary", StringComparison.OrdinalIgnoreCase) ||
                            jf.Id.ToLower().Equals("reporter", StringComparison.OrdinalIgnoreCase))
                            field.IsRequired = true;
                        // This runs after the required check, so issuetype and project end up not
                        // required even when the tracker flags them.
                        if (jf.Id.ToLower().Equals("issuetype", StringComparison.OrdinalIgnoreCase) ||
                            jf.Id.ToLower().Equals("project", StringComparison.OrdinalIgnoreCase))
                            field.IsRequired = false;
                        // Type is copied as the tracker sends it, but the switch lowercases it, so
                        // "User" and "user" both match; other types get no value list from this
                        // switch.
                        if (jf.Schema?.Type != null)
                        {
                            field.Type = jf.Schema.Type;
                            switch (jf.Schema.Type.ToLower())
                            {
                                case "user":
                                    if (users == null)
                                        users = jiraProvider.GetUsersByProject(project);
                                    // Each option shows the display name but submits the user key
                                    // as its value.
                                    field.Values = users.Select(x => new EntityFieldValue
                                    {
                                        Caption = x.DisplayName,
                                        Value = x.Key,

                                    }).ToList();
                                    break;
                                // Unlike users, statuses are fetched again for every status-typed
                                // field of the request.
                                case "status":
                                    field.Values = jiraProvider.GetStatuses(project, entity).Select(x => new EntityFieldValue
                                    {
                                        Caption = x.Name,
                                        Value = x.Id.ToString(),

                                    }).ToList();
                                    break;
                            }
                        }
                        // Allowed values from the tracker override any user or status lists set
                        // above, but only when at least one entry has a name and an id other than
                        // empty or "0".
                        if (jf.TypeInfo?.AllowedValues != null && jf.TypeInfo.AllowedValues.Any())
                        {
                            // For example, allowed values {Name "None", Id "0"} and {Name "High",
                            // Id "2"} leave only "High" with value "2"; if nothing survives, any
                            // earlier user or status list is kept.
                            var allowedValues = jf.TypeInfo.AllowedValues.Where(x => x.Name != null && !x.Id.IsNullOrEmpty() && x.Id != "0")
                                .ToList();
                            if (allowedValues.Any())
                            {
                                field.Values = allowedValues.Select(x => new EntityFieldValue
                                {
                                    Caption = x.Name,
                                    Value = x.Id.ToString(),

                                }).ToList();
                            }
                        }
                        // The field is returned even when no value list was set, leaving Values at
                        // its default.
                        return field;
                    }).OrderBy(x => x.Caption).ToArray(),
                };
            });
        }

        /// <summary>
        /// A field captioned "qac links" is also hidden, because the filter ignores case.
        /// </summary>
        private static readonly string[] FilterJiraFieldsNameList = new[] { "QAC Links" };
        private static readonly string[] FilterJiraFieldsIdList = new string[] { };

        /// <summary>
        /// Hides fields by caption or id using a case-insensitive, culture-sensitive comparison;
        /// the id list is currently empty, so it removes nothing.
        /// </summary>
        private IEnumerable<IssueField> FilterJiraFields(IEnumerable<IssueField> jiraFields)
        {
            return jiraFields.Where(x => !FilterJiraFieldsNameList.Contains(x.Name, StringComparer.CurrentCultureIgnoreCase)
                                         && !FilterJiraFieldsIdList.Contains(x.Id, StringComparer.CurrentCultureIgnoreCase));
        }
    }
}
