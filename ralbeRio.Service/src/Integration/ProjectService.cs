/*
 * Returns projects ordered by name. Inactive projects are kept only while at least one active link
 * still references them. Each result also carries flags showing whether the project has the bug or
 * functional-spec syncing preference.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Projects;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;

namespace ralbeRio.Service.Integration
{
    public class ProjectService : SecureRequestServiceBase
    {
        private readonly IProjectManager _projectManager;
        private readonly IDtoMapper _mapper;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IConnectManager _connectManager;

        public ProjectService(ISecurityByRequestProvider securityByRequestProvider, IProjectManager projectManager, IDtoMapper mapper, IPreferenceManager preferenceManager, IConnectManager connectManager, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _projectManager = projectManager;
            _mapper = mapper;
            _preferenceManager = preferenceManager;
            _connectManager = connectManager;
        }

        /// <summary>
        /// An active project passes without a query. An inactive project needs one Connect query,
        /// so the cost grows with the number of inactive projects.
        /// </summary>
        private bool ActiveProjectOrActiveConnectsFilter(Project project)
        {
            if(project.IsActive)
            {
                return true;
            }

            int projectId = project.Id;

            Expression<Func<Connect, bool>> predicate =
                x => x.IsActive && x.ProjectId == projectId;

            return _connectManager.GetCollection(predicate).Any();
        }

        public CollectionResponseBase<ProjectResponse> Get(ProjectGetRequest request) => ExecuteRequest(
            request, r =>
            {
                // A method group cannot become an expression tree, so this Where runs in memory
                // over the fetched projects and calls the filter once per project.
                var projects = _projectManager.GetCollection()
                    .Where(ActiveProjectOrActiveConnectsFilter)
                    .OrderBy(p => p.ProjName)
                    .ToList();

                // Fetches only the two syncing preference codes, and only for the projects kept
                // above.
                var preferences = _preferenceManager.GetCollection(x => projects.Select(p => p.Id).Contains(x.ProjectId) && (x.Code == "Syncing-ExternalMask-Bugs" || x.Code == "Syncing-ExternalMask-FunctionalSpecs")).ToList();

                var response = _mapper.MapToResponse<ProjectResponse, Project>(projects, null, projects.Count);

                foreach (var responseProject in response.Results)
                {
                    // The flag is true when a matching preference row exists and null otherwise,
                    // never false. The value stored in the row is not read.
                    responseProject.BugsSynced = preferences.Any(x => x.ProjectId == responseProject.Id && x.Code == "Syncing-ExternalMask-Bugs") ? true : (bool?) null;
                    responseProject.RequirementsSynced = preferences.Any(x => x.ProjectId == responseProject.Id && x.Code == "Syncing-ExternalMask-FunctionalSpecs") ? true : (bool?) null;
                }

                return response;

            }
        );
    }
}
