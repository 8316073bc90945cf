/*
 * Lists the connects of one integration instance, filled in with display names. Connects are
 * loaded by instance id. Each one whose QAC project can be read is kept and its project name
 * cached, while one whose project access is denied is logged and dropped. The kept connects are
 * mapped to response items. Then each item with an external issue type gets that type's name from
 * Jira, or the raw value if the lookup fails, and each item with a nonzero internal project id
 * gets its project name from the cache.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Jira.Contracts;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Instances.ById.Connects;
using System;
using System.Collections.Generic;
using System.Linq;
using ILogger = ZALNETIA.Common.Contracts.ILogger;
using evsaRio.Models.Jira;
using ZALNETIA.Common.Exceptions;

namespace ralbeRio.Service.Integration
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0051:Remove unused private members", Justification = "<Pending>")]
    class ConnectsService
    : SecureRequestServiceBase
    {
        readonly IDtoMapper _mapper;
        readonly IConnectManager _connectManager;
        readonly IProjectManager _projectManager;
        private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly ILogger _logger;

        public ConnectsService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IConnectManager connectManager,
            IDtoMapper mapper,
            IProjectManager projectManager,
            IJiraDataProviderFactory jiraDataProviderFactory,
            IScopeSupportProvider scopeSupportProvider,
            ILogManager logManager,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext)
        : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _connectManager = connectManager;
            _mapper = mapper;
            _projectManager = projectManager;
            _jiraDataProviderFactory = jiraDataProviderFactory;
            _scopeSupportProvider = scopeSupportProvider;
            // The logger is named after the runtime type, so messages carry the concrete class
            // name.
            _logger = logManager.GetLogger(GetType().Name);
        }

        public CollectionResponseBase<InstancesByIdConnectsGetAllResponseItem> Get(InstancesByIdConnectsGetAllRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // ToArray runs the query once, before the loop below calls the project manager for
                // each connect.
                var connects = _connectManager.GetCollection(c => c.IntegrationId == r.InstanceId).ToArray();
                var filteredConnects = new List<ZALNETIA.Common.Domain.Connector.Connect>();
                // Keyed by project id; connects sharing a project simply overwrite the same entry.
                // The value is null when the project manager returns null.
                Dictionary<int, string> projectNames = new Dictionary<int, string>();
                foreach (var connect in connects)
                {
                    try
                    {
                        projectNames[connect.ProjectId] = _projectManager.Get(connect.ProjectId)?.ProjName;
                        // Reached only if the project lookup did not throw, so every kept connect
                        // has its project id in projectNames.
                        filteredConnects.Add(connect);
                    }
                    catch(AccessDeniedException)
                    {
                        // there is no rights to access QAC project
                        _logger.Error("No rights to access QAC project with ProjId: {0}. The Connect with Id '{1}' will not be added to the list.", connect.ProjectId, connect.Id);
                    }
                }

                // Only the filtered connects are mapped, and their count is passed as the total,
                // so dropped connects are not counted.
                var result = _mapper.MapToResponse<InstancesByIdConnectsGetAllResponseItem, ZALNETIA.Common.Domain.Connector.Connect>(filteredConnects, null, filteredConnects.Count());
                foreach (var item in result.Results)
                {
                    if (!string.IsNullOrWhiteSpace(item.ExternalIssueType))
                    {
                        // A new scope is opened for each item and disposed after its Jira lookup.
                        using (_scopeSupportProvider.GetScope())
                        {
                            // The connect is fetched again by the item's ConnectId to build a
                            // provider for that connect's Jira server. This call sits outside the
                            // try, so a failure here is not caught by the fallback below.
                            var jiraDataProvider = _jiraDataProviderFactory.CreateProvider(_connectManager.Get(item.ConnectId));
                            try
                            {
                                // ExternalIssueType is stored as text. A non-numeric value makes
                                // Int32.Parse throw, which lands in the catch below like a Jira
                                // error.
                                IssueType dtIssueType = jiraDataProvider.GetIssueType(Int32.Parse(item.ExternalIssueType));
                                item.ExternalIssueTypeName = dtIssueType.Name;
                            }
                            catch (Exception ex)
                            {
                                // On any failure the raw id text is shown as the name; for example
                                // "10001" stays "10001".
                                item.ExternalIssueTypeName = item.ExternalIssueType;
                                _logger.Error(ex, "Could not get Issue Type Name from Jira server at '{0}'", jiraDataProvider?.Integration?.URL);
                            }
                        }
                    }

                    // Zero is treated as no internal project, and the name is left unset.
                    if (item.InternalProjectId != 0)
                    {
                        // The indexer throws for a key that is missing, so this relies on
                        // InternalProjectId matching a ProjectId cached in the first loop.
                        item.InternalProjectName = projectNames[item.InternalProjectId];
                    }
                }
                return result;
            });
        }
    }
}
