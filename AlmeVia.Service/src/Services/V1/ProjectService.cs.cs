/*
 * Serves project reads: a single project by id, and a paged list of all projects. Each handler
 * passes its request and a lambda to ExecuteRequest from SecureRequestServiceBase. The lambda gets
 * domain Project objects from IProjectManager and has IDtoMapper turn them into response DTOs. The
 * list handler first builds paging parameters from the request's Offset and Limit, then reuses
 * that same object for the query and for the mapped response.
 */
using System;
using AlmeVia.Service.Contracts;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Projects;

namespace AlmeVia.Service.Services.V1
{
    public class ProjectService : SecureRequestServiceBase
    {
        private readonly IProjectManager _projectManager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;

        public ProjectService(IProjectManager projectManager, IDtoMapper mapper,
            IPagingParamsFactory pagingParamsFactory, ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _projectManager = projectManager.CheckNullDependency();
            _mapper = mapper.CheckNullDependency();
            _pagingParamsFactory = pagingParamsFactory.CheckNullDependency();
        }

        /// <summary>
        /// Needed to view project from the project overview.
        /// </summary>
        public ResponseProjectSingle Get(RequestProjectById requestProject)
            => ExecuteRequest(requestProject,
                r =>
                {
                    var id = r.ProjectId;
                    // The manager's result goes straight to the mapper, so the manager's handling
                    // of an unknown id decides what the response holds.
                    var project = _projectManager.Get(id);
                    var response = _mapper.MapToResponse<ResponseProjectSingle, ZALNETIA.Common.Domain.Project>(project);
                    return response;
                });

        /// <summary>
        /// This function was added to enable the Project tool to initially build a dictionary
        /// for the project list.
        /// </summary>
        public CollectionResponseBase<ResponseProjectSingle> Get(RequestProjectsAll requestProjects)
            => ExecuteRequest(requestProjects,
                r =>
                {
                    var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                    var projects = _projectManager.GetAll(pagingParams);
                    // Count takes no filter or paging, so n is the total of all projects, not the
                    // size of the returned page. It travels with pagingParams into the collection
                    // response, so the caller can see how many projects exist beyond the current
                    // page.
                    var n = _projectManager.Count();
                    var response = _mapper.MapToResponse<ResponseProjectSingle, ZALNETIA.Common.Domain.Project>(
                        projects, pagingParams, n);
                    return response;
                });
    }
}
