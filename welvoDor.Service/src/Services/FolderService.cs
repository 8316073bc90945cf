/*
 * Exposes load, update, add, delete and paged search of folders as separate requests. Each handler
 * runs through the shared ExecuteRequest, which, for requests carrying authentication data, checks
 * the caller and fills the request context before the handler's lambda runs. Each lambda times
 * itself with a profiler that is finished in a finally block. Handlers that change a folder set
 * the context's entity info from the folder's own entity code before calling the folder manager.
 * Load, update and delete treat a folder id of 0 as no folder and return without touching the
 * manager.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.DataObjects;
using welvoDor.Service.Entity.DTO.Folder;
using welvoDor.Service.Profiler;
using ZALNETIA.Common.Constants;
using Folder = welvoDor.Service.Entity.DataObjects.Folder;

namespace welvoDor.Service.Services
{
    public class FolderService : SecureRequestServiceBase
        
    {
        /// <summary>
        /// Also passed to the base class; kept here so handlers can set the entity info again after
        /// looking up the folder.
        /// </summary>
        private readonly IContextProvider _contextProvider;
        private readonly IPerfLogsManager _perfLogsManager;
        private readonly IDtoMapper _mapper;
        private readonly IFolderManager _folderManager;
        /// <summary>
        /// Builds query parameters for the criteria search.
        /// </summary>
        private readonly ILoadByCriteriaOperationHelper _loadByCriteriaOperationHelper;



        public FolderService(IBasicAuthenticator basicAuthenticator, IContextProvider contextProvider,
            IPerfLogsManager perfLogsManager, IDtoMapper mapper, IFolderManager folderManager, ILoadByCriteriaOperationHelper loadByCriteriaOperationHelper)
            : base(basicAuthenticator, contextProvider)
        {
            _contextProvider = contextProvider;
            _perfLogsManager = perfLogsManager;
            _mapper = mapper;
            _folderManager = folderManager;
            _loadByCriteriaOperationHelper = loadByCriteriaOperationHelper;
        }

        public Folders_LoadResponse Any(Folders_Load request)
        {
            const string webMethodName = "Folders_Load";


            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var profiler = new Profiler.Profiler("Service.Folders_Load", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        // An id of 0 yields an empty Folder object without a lookup, rather than
                        // an error.
                        if (r.FolderId == 0)
                        {
                            return new Folders_LoadResponse { Result = new Folder() };
                        }
                        var folder = _folderManager.Get(r.FolderId);
                        var result = _mapper.MapToSoapObject<ZALNETIA.Common.Domain.Folder, Folder>(folder);
                        return new Folders_LoadResponse { Result = result };

                    }
                    finally
                    {
                        profiler.Finish();
                    }
                });
            
        }

        public Folders_UpdateResponse Any(Folders_Update request)
        {
            const string webMethodName = "Folders_Update";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var profiler = new Profiler.Profiler("Service.Folders_Update", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        // An id of 0 returns an empty response, and nothing is updated.
                        if (r.Folder.FolderId == 0)
                        {
                            return new Folders_UpdateResponse();
                        }
                        // The stored folder is read first, so its owner and entity code come from
                        // the saved record and not from the request.
                        var existing = _folderManager.Get(r.Folder.FolderId);
                        var folder = _mapper.MapFromSoapObject<Folder, ZALNETIA.Common.Domain.Folder>(r.Folder);
                        // Copying the stored owner means any owner id sent in the request is
                        // ignored, so an update cannot move a folder to another owner.
                        folder.OwnerUserId = existing.OwnerUserId;
                        // The entity info is taken from the stored folder's entity code, converted
                        // by EntityCodeUtilities, not from the code in the request.
                        _contextProvider.SetEntityInfo(EntityCodeUtilities.ToEntityCode(existing.EntityCode));
                        _folderManager.Update(folder);

                    }
                    finally
                    {
                        profiler.Finish();
                    }
                    return new Folders_UpdateResponse();
                });
        }

        public Folders_AddResponse Any(Folders_Add request)
        {
            const string webMethodName = "Folders_Add";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var profiler = new Profiler.Profiler("Service.Folders_Add", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        var folder = _mapper.MapFromSoapObject<Folder, ZALNETIA.Common.Domain.Folder>(r.Folder);
                        // There is no stored record yet, so the entity code comes from the folder
                        // sent in the request.
                        _contextProvider.SetEntityInfo(EntityCodeUtilities.ToEntityCode(folder.EntityCode));
                        var returnValue = _folderManager.Add(folder);
                        // Only the new folder's id is returned, taken from the object that the
                        // manager's Add gives back.
                        return new Folders_AddResponse { Result = returnValue.Id };
                    }
                    finally
                    {
                        profiler.Finish();
                    }
                });
        }

        public Folders_DeleteResponse Any(Folders_Delete request)
        {
            const string webMethodName = "Folders_Delete";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var profiler = new Profiler.Profiler("Service.Folders_Delete", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        // A zero id returns an empty response without loading or removing
                        // anything.
                        if (r.FolderId == 0)
                        {
                            return new Folders_DeleteResponse();
                        }
                        // The folder is loaded only to learn its entity code for the context; the
                        // removal itself is by id.
                        var toDelete = _folderManager.Get(r.FolderId);
                        _contextProvider.SetEntityInfo(EntityCodeUtilities.ToEntityCode(toDelete.EntityCode));
                        _folderManager.Remove(r.FolderId);
                    }
                    finally
                    {
                        profiler.Finish();
                    }
                    return new Folders_DeleteResponse();
                });
        }

        public Folders_LoadByCriteriaResponse Any(Folders_LoadByCriteria request)
        {
            const string webMethodName = "Folders_LoadByCriteria";

            return ExecuteRequest(request, webMethodName,
                r =>
                {
                    var profiler = new Profiler.Profiler("Service.Folders_LoadByCriteria", r.AuthenticationData, _perfLogsManager);
                    profiler.Start();
                    try
                    {
                        // The helper converts the request's condition, sorting, page number and
                        // page size into a where expression, paging parameters and sorting
                        // parameters, which GetCollection receives together in one call.
                        var operationParams = _loadByCriteriaOperationHelper.
                            GetParams<ZALNETIA.Common.Domain.Folder, Folder>(r.Condition, r.Sorting, r.PageNumber, r.PageSize);
                        var notes = _folderManager.GetCollection(operationParams.WhereExpression, operationParams.PagingParams,
                                                             operationParams.SortingParams);
                        // The whole page of domain folders is mapped to data objects in one call.
                        var result = _mapper.MapToSoapObject<ZALNETIA.Common.Domain.Folder, Folder>(notes);
                        return new Folders_LoadByCriteriaResponse { Result = result };

                    }
                    finally
                    {
                        profiler.Finish();
                    }
                });
        }
    }
}
