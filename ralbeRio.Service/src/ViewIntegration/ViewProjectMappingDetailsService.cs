/*
 * Lists a connect's mapping as rows pairing internal items with Jira issues. It loads the
 * connect's top-level links, fetches all Jira issues through a provider built from the connect's
 * integration, and collects the ids of the project's defects or requirements. Each link becomes a
 * row flagged by whether its internal and external items still exist. Rows follow for Jira issues
 * and then for internal items that no link mentions. Unlike the stats service, a Jira failure here
 * aborts the request.
 */
using ServiceStack;

using System;
using System.Collections.Generic;
using System.Linq;

using evsaRio.Jira.Contracts;
using evsaRio.Models.Jira;

using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.ViewIntegration.Details;

namespace ralbeRio.Service.ViewIntegration
{
  public class ViewProjectMappingDetailsService : SecureRequestServiceBase
  {
    private readonly IDtoMapper _mapper;
    private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
    private readonly IEncryptStrategy _encryptStrategy;
    private readonly IIntegrationManager _integrationManager;
    private readonly IConnectManager _connectManager;
    private readonly IIntegrationLinkManager _integrationLinkManager;
    private readonly IDefectManager _defectManager;
    private readonly IRequirementManager _requirementManager;

    public ViewProjectMappingDetailsService(
      ISecurityByRequestProvider securityByRequestProvider,
      IDtoMapper mapper,
      IIntegrationLinkManager integrationLinkManager,
      IJiraDataProviderFactory jiraDataProviderFactory,
      IIntegrationManager integrationManager,
      IConnectManager connectManager,
      IDefectManager defectManager,
      IRequirementManager requirementManager,
      IEncryptStrategy encryptStrategy,
      ILorbevelRequestContext requestContext,
      INotificationSendContext notificationSendContext,
      IQacServiceCache zalnetiaServiceCache,
      ICachingContext cachingContext)
      : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
    {
      _mapper = mapper;
      _integrationLinkManager = integrationLinkManager;
      _jiraDataProviderFactory = jiraDataProviderFactory;
      _integrationManager = integrationManager;
      _connectManager = connectManager;
      _defectManager = defectManager;
      _requirementManager = requirementManager;
      _encryptStrategy = encryptStrategy;
    }

    /// <summary>
    /// The result has linked rows first, then Jira-only rows, then internal-only rows; an unlinked
    /// row has an empty string on the side it lacks.
    /// </summary>
    public CollectionResponseBase<ProjectMappingDetailsResponse> Get(ProjectMappingDetailsGetRequest request)
    {
      return ExecuteRequest(
        request,
        r =>
        {
          // Sorted descending by ForeignId, which fixes the order of the linked rows in the
          // result.
          var collection =
            _integrationLinkManager.GetCollection(
              l =>
                l.ConnectId == request.ConnectId &&
                l.SubEntityCode == null,
                new ISortingParams<IntegrationLink>[] { new SortingParams<IntegrationLink>
                {
                  Ascending = false,
                  Key = link => link.ForeignId
                } });

          var resultItems = new List<ProjectMappingDetailsResponse>();

          var connect = _connectManager.Get(request.ConnectId);
          var integration = _integrationManager.Get(connect.IntegrationId);

          // Filled from Jira below; a failed fetch fails the request instead of reporting every
          // link's external item as missing.
          Issue[] issues = new Issue[0];

          #region Jira Issues

          try
          {
            // Decryption sits inside the try, so a decryption failure is also reported as a Jira
            // read error.
            integration.Password = _encryptStrategy.Decrypt(integration.Password);

            var jiraProvider = _jiraDataProviderFactory.CreateProvider(integration);

            jiraProvider.Connect = connect;

            // Materialized to an array because it is scanned once per link and again when unlinked
            // issues are collected.
            issues = jiraProvider.GetIssues(new DateTime(1970, 1, 1)).ToArray();

          }
          catch (Exception ex)
          {
            // The wrapper repeats the inner message so it shows at top level, and keeps the
            // original as InnerException.
            throw new Exception("Unable to read the Jira issues of the connect. " + ex.Message, ex);
          }

          #endregion

          #region ZALNETIA Entities

          var zalnetiaEntityIds = new HashSet<int>();

          // The project comes from the connect itself, whereas the stats service takes it from the
          // request.
          var projectId = connect.ProjectId;

          // Any other entity code leaves the set empty, so every link shows InternalItemExists
          // false and no internal-only rows are added.
          switch (connect.InternalEntityCode)
          {
            case "Bugs":
              foreach (var id in _defectManager.GetCollection(d => d.ProjectId == projectId).Select(d => d.Id))
              {
                zalnetiaEntityIds.Add(id);
              }
              break;
            case "FunctionalSpecs":
              foreach (var id in _requirementManager.GetCollection(d => d.ProjectId == projectId).Select(d => d.Id))
              {
                zalnetiaEntityIds.Add(id);
              }
              break;
          }

          #endregion

          // ExternalItemExists scans the issue array once per link, so the cost grows with links
          // times issues; InternalId is stored as a string, and the later set comparison relies on
          // that form.
          resultItems.AddRange(collection
            .Select(l => new ProjectMappingDetailsResponse
            {
              Id = l.Id,
              InternalId = l.InternalId.ToString(),
              InternalItemExists = zalnetiaEntityIds.Contains(l.InternalId),
              ExternalId = l.ForeignId,
              ExternalItemExists = issues.Any(i => i.IssueKey == l.ForeignId),
              SubEntityCode = l.SubEntityCode,
              LastSyncTime = l.LastSyncTime.ToString()
            }));

          // Both sets are built before any unmatched rows are appended, so they hold only ids that
          // appear on links.
          var syncedIssues =
            resultItems
              .Where(i => !string.IsNullOrWhiteSpace(i.ExternalId))
              .Select(i => i.ExternalId)
              .ToHashSet();

          var syncedZalnetiaEntities =
            resultItems
              .Where(i => !string.IsNullOrWhiteSpace(i.InternalId))
              .Select(i => i.InternalId)
              .ToHashSet();

          // For a link A-1↔10, issues A-1 and A-2, and entities 10 and 11, this adds a Jira-only
          // row for A-2, and the next step adds an internal-only row for 11.
          resultItems.AddRange(
            issues.Where(i => !syncedIssues.Contains(i.IssueKey))
            .Select(i => new ProjectMappingDetailsResponse
            {
              ExternalId = i.IssueKey,
              ExternalItemExists = true,
              InternalId = string.Empty,
              LastSyncTime = string.Empty
            }));

          // Internal-only rows come out in HashSet enumeration order, which has no defined sort.
          resultItems.AddRange(zalnetiaEntityIds.Where(id => !syncedZalnetiaEntities.Contains(id.ToString()))
            .Select(id => new ProjectMappingDetailsResponse
            {
              InternalId = id.ToString(),
              InternalItemExists = true,
              ExternalId = string.Empty,
              LastSyncTime = string.Empty
            }));

          return new CollectionResponseBase<ProjectMappingDetailsResponse>
          {
            Results = resultItems.ToArray()
          };
        });
    }
  }
}
