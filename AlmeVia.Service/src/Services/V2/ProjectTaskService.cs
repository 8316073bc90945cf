/*
 * Serves project tasks through the generic ServiceBase, whose type arguments bind the ProjectTask
 * entity, its request types and its response type. Only the collection Get is overridden here. It
 * turns offset and limit into paging parameters and parses an optional filter string against the
 * response DTO, then maps that filter to a ProjectTask expression. The same expression is used for
 * the paged query and for the total count.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.ProjectTask;

namespace AlmeVia.Service.Services.V2 {
    public class ProjectTaskService : ServiceBase<ProjectTask,
     RequestProjectTaskAll, RequestProjectTaskById, RequestProjectTaskPost,
     RequestProjectTaskPut, RequestProjectTaskPatch, RequestProjectTaskDelete, ResponseSingleProjectTask>
    {
        /// <summary>
        /// These copies of the constructor arguments are kept so that the overridden Get can call
        /// the manager, mapper and paging factory directly; the same instances also go to the base.
        /// </summary>
        private readonly ITaskManager _manager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;

        public ProjectTaskService(
            ITaskManager manager,
            IDtoMapper mapper,
            IPagingParamsFactory pagingParamsFactory,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            ISecurityByRequestProvider securityByRequestProvider = null)
            : base(manager, mapper, pagingParamsFactory, requestContext, notificationSendContext, securityByRequestProvider)
        {
            _manager = manager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
         }

        public override CollectionResponseBase<ResponseSingleProjectTask> Get(RequestProjectTaskAll request)
        {
            return ExecuteRequest(request, r => {
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                Expression<Func<ProjectTask, bool>> entFilter = null;

                // A null filter leaves entFilter null for both the query and the count.
                if (r.Filter != null)
                {
                    var exParser = new ExpressionParser(new Lexer());
                    var expression = exParser.Parse<ResponseSingleProjectTask>(r.Filter);
                    entFilter = _mapper.MapExpression<ResponseSingleProjectTask, ProjectTask>(expression);
                }

                var items = _manager.GetCollection(entFilter, pagingParams);
                // The count ignores paging, so with offset 20, limit 10 and 25 matches, items
                // holds 5 tasks while count is 25.
                var count = _manager.Count(entFilter);

                var dto = _mapper.MapToResponse<ResponseSingleProjectTask, ProjectTask>(items, pagingParams, count);

                return dto;
            });
        }
    }
}
