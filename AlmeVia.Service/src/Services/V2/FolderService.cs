/*
 * Exposes CRUD and search endpoints for folders on top of IFolderManager, with every handler first
 * normalising the request's EntityCode through EntityCodeUtilities.PrepareEntityCode and then
 * running its work inside ExecuteRequest. The two collection handlers share one pattern: the
 * offset and limit become paging parameters, and an optional filter string is parsed against the
 * response DTO and mapped to a Folder expression. The same expression then drives both the paged
 * query and the total count. Put, Patch and Delete load the folder first and throw when it is
 * missing, while Get by id maps whatever the manager returns.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Folders;

namespace AlmeVia.Service.Services.V2 {
    /// <summary>
    /// No request context field is kept here; the request context goes only to the base class.
    /// </summary>
    public class FolderService : SecureRequestServiceBase {
        private readonly IFolderManager _folderManager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;

        public FolderService(
            ISecurityByRequestProvider securityByRequestProvider,
            IFolderManager folderManager,
            IDtoMapper mapper,
            IPagingParamsFactory pagingParamsFactory,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext) 
            : base(securityByRequestProvider, requestContext, notificationSendContext) {
            _folderManager = folderManager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
        }

        public CollectionResponseBase<ResponseFolderSingle> Get(RequestFolderAll request) {
            // Every handler in this class normalises EntityCode before ExecuteRequest runs, so the
            // callback and its error messages see the prepared value.
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r => {
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);

                Expression<Func<Folder, bool>> entFilter = null;
                // A null filter leaves entFilter null, and that null is passed to both
                // GetCollection and Count. The filter text is parsed against ResponseFolderSingle
                // property names and then translated into the Folder domain expression by the
                // mapper.
                if (r.Filter != null) {
                    var exParser = new ExpressionParser(new Lexer());
                    var expression = exParser.Parse<ResponseFolderSingle>(r.Filter);
                    entFilter = _mapper.MapExpression<ResponseFolderSingle, Folder>(expression);
                }

                var items = _folderManager.GetCollection(entFilter, pagingParams);
                // Count uses the filter without the paging parameters, so it gives the total
                // number of matches. For example, with limit 10 and 37 matches, items holds at
                // most 10 folders and count is 37.
                var count = _folderManager.Count(entFilter);

                var dto = _mapper.MapToResponse<ResponseFolderSingle, Folder>(items, pagingParams, count);

                return dto;
            });
        }

        public ResponseFolderSingle Get(RequestFolderById request) {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r => {
                // Unlike Put, Patch and Delete, this handler does not check for a missing folder
                // before mapping the result.
                var entity = _folderManager.Get(r.Id);
                var dto = _mapper.MapToResponse<ResponseFolderSingle, Folder>(entity);

                return dto;
            });
        }

        public ResponseFolderSingle Put(RequestFolderPut request) {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r => {
                // The stored folder must exist. It is passed to the mapper as the target, so the
                // mapping is applied to the loaded entity and not to a new one.
                var existingEntity = _folderManager.Get(r.Id);
                if (existingEntity == null) {
                    throw new Exception($"The folder with the ID '{r.Id}', projectId '{r.ProjectId}' and entityCode '{r.EntityCode}' does not exist.");
                }

                var entity = _mapper.MapFromRequest<Folder, RequestFolderPut>(r, existingEntity);
                var updatedEntity = _folderManager.Update(entity);

                var dto = _mapper.MapToResponse<ResponseFolderSingle, Folder>(updatedEntity);

                return dto;
            });
        }

        public ResponseFolderSingle Patch(RequestFolderPatch request) {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r => {
                // The body is the same as Put and differs only in the request type handed to
                // MapFromRequest. Which fields a patch leaves untouched therefore depends on that
                // mapping.
                var existingEntity = _folderManager.Get(r.Id);
                if (existingEntity == null) {
                    throw new Exception($"The folder with the ID '{r.Id}', projectId '{r.ProjectId}' and entityCode '{r.EntityCode}' does not exist.");
                }

                var entity = _mapper.MapFromRequest<Folder, RequestFolderPatch>(r, existingEntity);
                var updatedEntity = _folderManager.Update(entity);

                var dto = _mapper.MapToResponse<ResponseFolderSingle, Folder>(updatedEntity);

                return dto;
            });
        }

        public ResponseFolderSingle Post(RequestFolderPost request) {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r => {
                var entity = _mapper.MapFromRequest<Folder, RequestFolderPost>(r);
                // The response is mapped from the entity that Add returns.
                var addedEntity = _folderManager.Add(entity);

                var dto = _mapper.MapToResponse<ResponseFolderSingle, Folder>(addedEntity);

                return dto;
            });
        }

        /// <summary>
        /// Does the same filtering, paging and counting as the collection Get, but is bound to a
        /// POST search request type.
        /// </summary>
        public CollectionResponseBase<ResponseFolderSingle> Post(RequestFolderPostSearch request) {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            return ExecuteRequest(request, r => {
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);

                Expression<Func<Folder, bool>> entFilter = null;
                if (r.Filter != null)
                {
                    var exParser = new ExpressionParser(new Lexer());
                    var expression = exParser.Parse<ResponseFolderSingle>(r.Filter);
                    entFilter = _mapper.MapExpression<ResponseFolderSingle, Folder>(expression);
                }

                var items = _folderManager.GetCollection(entFilter, pagingParams);
                var count = _folderManager.Count(entFilter);

                var dto = _mapper.MapToResponse<ResponseFolderSingle, Folder>(items, pagingParams, count);

                return dto;
            });
        }
        public void Delete(RequestFolderDelete request) {
            request.EntityCode = EntityCodeUtilities.PrepareEntityCode(request.EntityCode);
            ExecuteRequest(request, r => {
                var id = r.Id;
                // Checking existence first turns a missing id into an Exception whose message
                // names the id, the project and the entity code, before Remove is called.
                if (_folderManager.Get(id) == null) {
                    throw new Exception($"The folder with the ID '{r.Id}', projectId '{r.ProjectId}' and entityCode '{r.EntityCode}' does not exist.");
                }

                _folderManager.Remove(id);
            });
        }
    }
}
