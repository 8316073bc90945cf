/*
 * Builds a one-row summary of a single connect: the connect's own fields, the Jira issue type
 * name, and an HTML statistics line with three counts. The counts are the project's defects or
 * requirements, the Jira issues reached through a provider built from the connect's integration,
 * and the connect's top-level integration links. The Jira part runs inside a scope and swallows
 * any exception, so the response still comes back with placeholder values when Jira cannot be
 * read.
 */
using System;
using System.Linq;

using evsaRio.Jira.Contracts;

using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.ViewIntegration.ProjectMapping;

namespace ralbeRio.Service.ViewIntegration
{
  public class ProjectMappingStatService : SecureRequestServiceBase
  {
    private readonly IDtoMapper _mapper;
    private readonly IJiraDataProviderFactory _jiraDataProviderFactory;
    private readonly IConnectManager _connectManager;
    private readonly IProjectManager _projectManager;
    private readonly IEncryptStrategy _encryptStrategy;
    private readonly IIntegrationManager _integrationManager;
    private readonly IDefectManager _defectManager;
    private readonly IRequirementManager _requirementManager;
    private readonly IIntegrationLinkManager _integrationLinkManager;
    private readonly IScopeSupportProvider _scopeSupportProvider;

    public ProjectMappingStatService(
      ISecurityByRequestProvider securityByRequestProvider,
      IDtoMapper mapper,
      IConnectManager connectManager,
      IProjectManager projectManager,
      IDefectManager defectManager,
      IRequirementManager requirementManager,
      IIntegrationLinkManager integrationLinkManager,
      IJiraDataProviderFactory jiraDataProviderFactory,
      IIntegrationManager integrationManager,
      IEncryptStrategy encryptStrategy,
      ILorbevelRequestContext requestContext,
      IScopeSupportProvider scopeSupportProvider,
      INotificationSendContext notificationSendContext,
      IQacServiceCache zalnetiaServiceCache,
      ICachingContext cachingContext)
      : base(securityByRequestProvider, requestContext, notificationSendContext, zalnetiaServiceCache, cachingContext)
    {
      _mapper = mapper;
      _connectManager = connectManager;
      _projectManager = projectManager;
      _defectManager = defectManager;
      _requirementManager = requirementManager;
      _integrationLinkManager = integrationLinkManager;
      _integrationManager = integrationManager;
      _jiraDataProviderFactory = jiraDataProviderFactory;
      // Of all the injected dependencies, only the encrypt strategy goes through
      // CheckNullDependency; the rest are stored as given.
      _encryptStrategy = encryptStrategy.CheckNullDependency();

      _scopeSupportProvider = scopeSupportProvider;
    }

    public ProjectMappingStatResponse Get(ProjectMappingStatGetRequest request)
    {
      return ExecuteRequest(
        request,
        r =>
        {
          var connectId = request.ConnectId;
          var connect = _connectManager.Get(connectId);
          var integrationId = connect.IntegrationId;
          var integration = _integrationManager.Get(integrationId);
          // Decrypts the password in place on the loaded integration object, so the Jira provider
          // created below receives the plain value.
          integration.Password = _encryptStrategy.Decrypt(integration.Password);
          var projectId = request.ProjectId;
          // The project comes from request.ProjectId, not connect.ProjectId, and the same id
          // selects the defects or requirements counted below; a null project only blanks
          // InternalProjectName.
          var project = _projectManager.Get(projectId);

          // Holds the Jira issue count shown as "Total in Jira"; if the Jira block fails, -1
          // stays, and issueType keeps its empty value.
          var numberInZalnetia = -1;
          var issueType = string.Empty;

          #region External
          // Any exception from building the provider, looking up issue types or reading issues is
          // caught and ignored.
          try
          {
            using (_scopeSupportProvider.GetScope())
            {
              var provider = _jiraDataProviderFactory.CreateProvider(integration);
              provider.Connect = connect;

              // The lookup runs only when ExternalIssueType parses as an integer, and it matches
              // on the parsed value's string form, so "042" looks for id "42"; no match sets
              // issueType to null.
              if (int.TryParse(connect.ExternalIssueType, out var externalIssueType))
              {
                issueType = provider.GetIssueTypes(connect.ExternalProject)
                  .FirstOrDefault(it => it.Id == externalIssueType.ToString())
                  ?.Name;
              }

              // Passes the Unix epoch as the lower time bound and counts whatever the provider
              // returns.
              numberInZalnetia = provider.GetIssues(new DateTime(1970, 1, 1)).Count();
            }
          }
          catch (Exception)
          {

          }
          #endregion

          // Synchronized counts only top-level links of this connect, those with no SubEntityCode.
          var countItems = _integrationLinkManager.Count(il => il.ConnectId == connectId &&
            il.SubEntityCode == null);

          int numberInInternal;

          // Entity codes other than Bugs and FunctionalSpecs report 0 internal items.
          switch (connect.InternalEntityCode)
          {
            case "Bugs":
              numberInInternal = _defectManager.Count(d => d.ProjectId == projectId);
              break;
            case "FunctionalSpecs":
              numberInInternal = _requirementManager.Count(d => d.ProjectId == projectId);
              break;
            default:
              numberInInternal = 0;
              break;
          }

          // With 12 defects, a failed Jira read and 5 links, Statistics reads "Total in ZALNETIA:
          // 12<br/>Total in Jira: -1<br/>Synchronized: 5".
          return new ProjectMappingStatResponse
          {
            Id = connect.Id,
            IsActive = connect.IsActive,
            LastSyncTime = connect.LastSyncTime,
            DateUpdated = connect.DateUpdated,
            ExternalEntityTypeId = connect.ExternalIssueType,
            InternalEntityTypeName = connect.InternalEntityCode,
            ExternalEntityTypeName = issueType,
            ExternalProjectId = connect.ExternalProject,
            InternalProjectId = connect.ProjectId,
            InternalProjectName = project?.ProjName,
            Statistics = string.Format("Total in ZALNETIA: {0}<br/>Total in Jira: {1}<br/>Synchronized: {2}", numberInInternal, numberInZalnetia, countItems)
          };
        });
    }
  }
}
