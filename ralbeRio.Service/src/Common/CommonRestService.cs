/*
 * Serves one domain entity type over ServiceStack-style handlers: fetch by id, paged listings,
 * linking and combobox lookups, sync-item lists, delete, patch, post and file export. A listing
 * request becomes one predicate. Builders for text filter, saved filter id, folder, release,
 * keyword search, grouping and period each return a part or null, and the parts are ANDed
 * together. When SaveSettings is set, the same builders store the user's paging, sorting, filter,
 * folder, search and grouping choices through the preference manager. A listing runs in two
 * phases: a paged query that returns only ids, then loads of full entities by those ids in batches
 * of 10000, plus a count over the same predicate. Each public handler wraps its work in
 * ExecuteRequest, and the entity code resolved once in the constructor picks the per-entity
 * preference and metadata calls.
 */
using ZALNETIA.Common;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Extensions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.PrintPageModels;
using Sql = ServiceStack.OrmLite.Sql;
using ServiceStack.Common;
using ServiceStack.ServiceHost;
using ZALNETIA.Core.Contracts.Business;
using ralbeRio.Service.Entity.UI.Test;
using ServiceStack.Text;
using System;
using System.Linq;
using ZALNETIA.Core.Contracts.Caching;
using System.Collections.Generic;
using System.Linq.Expressions;
using ServiceStack.Common.Web;
using System.IO;
using System.Text;
using ZALNETIA.Common.Domain.Integrations;

namespace ralbeRio.Service.Common
{
    public abstract partial class CommonRestService<TDomainEntity, TManager, TSingleResponse, TGetByIdRequest, TGetAllRequest, TDeleteRequest, TPatchRequest, TPostRequest, TComboForLinkingRequest, TSyncItemsRequest, TRequestCombobox, TDragAll>
        : SecureRequestServiceBase,
        IRelatedTo<TDomainEntity>
        where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
        where TManager : class, IManagerContract<TDomainEntity, int>
        where TSingleResponse : class, IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<TDomainEntity>, new()
        where TGetByIdRequest : class, IRequestById<int>, IReturn<TSingleResponse>, IRelatedTo<TDomainEntity>
        where TGetAllRequest : class, IRequestAll, IReturn, IRelatedTo<TDomainEntity>
        where TDeleteRequest : class, IRequestDelete<int>, IReturnVoid, IRelatedTo<TDomainEntity>
        where TPatchRequest : class, IRequestPatch<int>, IReturn<TSingleResponse>, IRelatedTo<TDomainEntity>
        where TPostRequest : class, IRequestPost, IReturn<TSingleResponse>, IRelatedTo<TDomainEntity>
        where TComboForLinkingRequest : class, IRequestComboForLinking, IReturn<ElementsForLinkingResponseCollection>, IRelatedTo<TDomainEntity>
        where TSyncItemsRequest : class, IRequestSyncItems, IReturn<SyncItemsReponseCollection>, IProjectSpecificDto, IEntityIdSpecificDto<int>, IRelatedTo<TDomainEntity>
        where TRequestCombobox : class, IRequestCombobox, IReturn<ComboboxResponse>, IRelatedTo<TDomainEntity>
        where TDragAll : class, IRequestAll, IReturn, IRelatedTo<TDomainEntity>
    {
        private readonly TManager _manager;
        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IHtmlConverterHelper _htmlConverterHelper;
        private readonly IServiceHelpers _serviceHelpers;
        private readonly ILorbevelRequestContext _context;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IFilterManager _filterManager;
        private readonly IFolderManager _folderManager;
        private readonly IReleaseManager _releaseManager;
        private readonly IMetadataManager _metadataManager;
        private readonly ISyncItemManager _syncItemManager;
        private readonly IExpressionParser _expressionParser;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly ILinkedItemManager _linkedItemManager;
        private readonly IIntegrationManager _integrationManager;
        // Caches integration base URLs by integration id for the lifetime of this service
        // instance. Misses and failed lookups are stored as null too, so each integration is
        // looked up at most once.
        private readonly Dictionary<Guid, string> IntegrationUrls = new Dictionary<Guid, string>();

        // Resolved once from TDomainEntity in the constructor. It chooses between the List,
        // Person, Project, Test and default branches in the preference, metadata and export calls
        // below.
        protected readonly EntityCode _entityCode;
        // Maps request field names to metadata field names for this entity. It is never null after
        // construction, so the grouping filter can call ContainsKey on it without a check.
        protected readonly Dictionary<string, string> _forwardReplace;

        // Batch size for the chunked id lookups in GetCollection. For example, 25000 ids are
        // loaded as 10000, 10000 and 5000.
        private const int countOfEntitiesForOneGetOperation = 10000;
        
        public CommonRestService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            TManager manager,
            IDtoMapper mapper,
            IUnicodeHelper unicodeHelper,
            IHtmlConverterHelper htmlConverterHelper,
            IServiceHelpers serviceHelpers,
            IPreferenceManager preferenceManager,
            IPagingParamsFactory pagingParamsFactory,
            ISortingParamsFactory sortingParamsFactory,
            IFilterManager filterManager,
            IFolderManager folderManager,
            IReleaseManager releaseManager,
            IMetadataManager metadataManager,
            ISyncItemManager syncItemManager,
            IExpressionParser expressionParser,
            ILinkedItemManager linkedItemManager,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IFieldsParamsFactory fieldsParamsFactory,
            IIntegrationManager integrationManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _manager = manager;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
            _htmlConverterHelper = htmlConverterHelper;
            _serviceHelpers = serviceHelpers;
            _context = requestContext;
            _preferenceManager = preferenceManager;
            _pagingParamsFactory = pagingParamsFactory;
            _sortingParamsFactory = sortingParamsFactory;
            _filterManager = filterManager;
            _folderManager = folderManager;
            _releaseManager = releaseManager;
            _metadataManager = metadataManager;
            _syncItemManager = syncItemManager;
            _expressionParser = expressionParser;
            _linkedItemManager = linkedItemManager;
            _fieldsParamsFactory = fieldsParamsFactory;
            _integrationManager = integrationManager;
            // Must be set before the replace lookup below and before any handler runs, because
            // every branch on entity type reads this value.
            _entityCode = EntityExtension.GetEntityCode<TDomainEntity>();
            // Only the first replace entry whose entity code matches is used. Any later entries
            // for the same code are ignored.
            var info = ReplaceFieldHelper.InformationForReplaceOperationsFromExternalValue
                .FirstOrDefault(x => x.CodeOfEntity == _entityCode);
            if (info != null && info.FieldsForReplace != null)
            {
                _forwardReplace = info.FieldsForReplace;
            }
            else
            {
                // Falls back to an empty map when there is no entry or the entry has no fields,
                // which keeps the non-null rule for _forwardReplace.
                _forwardReplace = new Dictionary<string, string>();
            }
        }
        #region Get

        // Loads one entity inside ExecuteRequest. The result is either an HTML print page or the
        // mapped and decoded response DTO, depending on the request's "View" item.
        public object Get(TGetByIdRequest request)
        {
            var entity = default(TDomainEntity);
            // ExecuteRequest is given an action here, so the entity is passed out through the
            // captured local rather than through a return value.
            this.ExecuteRequest(request, (rq) =>
            {
                entity = _manager.Get(rq.Id);
            });
            // The view check runs after the fetch, so the print page and the normal response both
            // go through the same wrapped load.
            if (Request.Items.ContainsKey("View"))
            {
                var view = Request.Items["View"];
                // The value is lowercased before comparing, so "Print" and "PRINT" also select the
                // print page.
                if (view != null && view.ToString().ToLower() == "print")
                {
                    var model = new EntityPrintPageModelBase();
                    // The print model gets the raw domain entity, so this path skips both DTO
                    // mapping and unicode decoding.
                    model.Entity = entity;
                    return new HttpResult(model) { View = "PrinterPage", ContentType = "text/html; charset=utf-8" };
                }
            }
            var response = _mapper.MapToResponse<TSingleResponse, TDomainEntity>(entity);
            // Decoding is applied to the mapped DTO before it is returned, the same step every
            // other single-entity handler in this class performs.
            _unicodeHelper.Decode(response);
            return response;
        }

        // Folds any number of predicates left to right with the And extension, starting from null.
        // Builders pass null for parts that do not apply, and how a null side is combined is left
        // to that extension.
        protected static Expression<Func<T, bool>> AND<T>(params Expression<Func<T, bool>>[] expressions) where T : class
        {
            Expression<Func<T, bool>> result = null;
            foreach (var expression in expressions)
            {
                result = result.And(expression);
            }
            return result;
        }

        // Stores the show-inactive flag as a preference. A null ShowInactive is treated as false
        // because of the == true comparison.
        private void SaveListingShowInactive(IShowInactiveDto request, int userId, int projId, int deptId)
        {
            if (request == null)
            {
                // Request types that do not implement IShowInactiveDto arrive here as null through
                // the caller's as-cast, and nothing is saved for them.
                return;
            }
            if (_entityCode == EntityCode.Person)
            {
                // Persons keep this preference per department and take the department from the
                // context.
                _preferenceManager.SaveListingShowInactiveForPersons(request.ShowInactive == true, userId, _context.DeptId);
            }
            else
            {
                // Every other entity writes the same flag to four preference slots: listing,
                // folders and releases keyed by project, and projects keyed by department.
                _preferenceManager.SaveListingShowInactive(_entityCode, request.ShowInactive == true, userId, projId);
                _preferenceManager.SaveFoldersShowInactive(_entityCode, request.ShowInactive == true, userId, projId);
                _preferenceManager.SaveProjectsShowInactive(_entityCode, request.ShowInactive == true, userId, deptId);
                _preferenceManager.SaveReleasesShowInactive(_entityCode, request.ShowInactive == true, userId, projId);
            }
        }

        // Resolves the paging for a listing. A null result means no paging.
        private IPagingParams GetPagingParams(IRequestAll request)
        {
            if (request == null)
            {
                return null;
            }
            // Export requests, which carry a non-empty OutputFormat, use Offset and Limit exactly
            // as sent. Page-size preferences are neither read nor saved on this path.
            if (!string.IsNullOrEmpty((request as IOutputFormatDto)?.OutputFormat))
            {
                return new PagingParams { Offset = request.Offset, Limit = request.Limit };
            }
            int pageSize;
            if (!request.Limit.HasValue)
            {
                // With no Limit, the stored page size is used. Persons look it up by department
                // and user; other entities use the context's entity code, project and user.
                if (_entityCode == EntityCode.Person)
                {
                    pageSize = _preferenceManager.GetPageSizeForPersons(_context.DeptId, _context.UserId);
                }
                else
                {
                    pageSize = _preferenceManager.GetPageSize(_context.EntityCode, _context.ProjId, _context.UserId);
                }
            }
            else
            {
                pageSize = request.Limit.Value;
                // An explicit Limit is stored as the new page size only when saving is requested
                // and it does not exceed Paging.SavePagingThreshold. A larger limit applies to
                // this request only.
                if ((request.SaveSettings) && (request.Limit <= Paging.SavePagingThreshold))
                {
                    if (_entityCode == EntityCode.Person)
                    {
                        _preferenceManager.SavePageSizeForPersons(pageSize, _context.DeptId, _context.UserId);
                    }
                    else
                    {
                        _preferenceManager.SavePageSize(_context.EntityCode, pageSize, _context.ProjId, _context.UserId);
                    }
                }
            }
            // Offset is passed through unchanged, and only the page size comes from the preference
            // or request logic above.
            return _pagingParamsFactory.CreatePagingParam(request.Offset, pageSize);
        }

        // Turns "Field [asc|desc]" strings into entity sorting parameters and optionally stores
        // them. Returns null when no sorting was sent.
        private IEnumerable<ISortingParams<TDomainEntity>> GetSortingParams(ISortingDto request, bool saveSettings, string listTypeCode)
        {
            if (request == null)
            {
                return null;
            }
            if ((request.Sorting == null) || request.Sorting.IsEmpty())
            {
                // Saving an empty dictionary clears the stored sorting. Lists are keyed by list
                // type and project, Persons and Projects by department, and everything else by
                // entity and project.
                if (saveSettings)
                {
                    switch (_entityCode)
                    {
                        case EntityCode.List:
                            _preferenceManager.SaveSortingForList(new Dictionary<string, bool>(), listTypeCode, _context.UserId, _context.ProjId);
                            break;
                        case EntityCode.Person:
                            _preferenceManager.SaveSortingForPersons(new Dictionary<string, bool>(), _context.UserId, _context.DeptId);
                            break;
                        case EntityCode.Project:
                            _preferenceManager.SaveSortingForProjects(new Dictionary<string, bool>(), _context.UserId, _context.DeptId);
                            break;
                        default:
                            _preferenceManager.SaveSorting(new Dictionary<string, bool>(), _entityCode, _context.UserId, _context.ProjId);
                            break;
                    }
                }
                return null;
            }
            // The value is true for ascending. For example, ["Title desc", "Priority"] yields
            // {Title: false, Priority: true}.
            var sortingFields = new Dictionary<string, bool>();
            foreach (var sortValue in request.Sorting)
            {
                if (string.IsNullOrWhiteSpace(sortValue))
                {
                    continue;
                }
                // Splitting on spaces with empty entries removed means extra spaces between the
                // field and the direction are harmless.
                var sortingParams = sortValue.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (sortingParams.IsEmpty())
                {
                    continue;
                }
                // The second token only has to contain "desc", ignoring case. Any other second
                // token, or none, sorts ascending.
                var desc = (sortingParams.Length > 1) && sortingParams[1].ToLower().Contains("desc");
                // A field listed twice keeps its last direction, because the indexer overwrites
                // the earlier entry.
                sortingFields[sortingParams[0]] = !desc;
            }
            // Sorting is built against response DTO property names and then mapped to entity
            // fields, so the client sorts by the names it sees in responses.
            var paramFields = _sortingParamsFactory.CreateSortingParams<TSingleResponse>(sortingFields);
            var entitySortingFields = _mapper.MapSorting<TSingleResponse, TDomainEntity>(paramFields).ToList();
            // Preferences are saved before the Id tiebreaker is added, so the stored sorting holds
            // only the fields the user chose.
            if (saveSettings)
            {
                if (_entityCode == EntityCode.List)
                {
                    _preferenceManager.SaveSortingForList(entitySortingFields.ToDictionary(), listTypeCode, _context.UserId, _context.ProjId);
                }
                else if (_entityCode == EntityCode.Project)
                {
                    _preferenceManager.SaveSortingForProjects(entitySortingFields.ToDictionary(), _context.UserId, _context.DeptId);
                }
                else if (_entityCode == EntityCode.Person)
                {
                    _preferenceManager.SaveSortingForPersons(entitySortingFields.ToDictionary(), _context.UserId, _context.DeptId);
                }
                else
                {
                    _preferenceManager.SaveSorting(entitySortingFields.ToDictionary(), _entityCode, _context.UserId, _context.ProjId);
                }
            }
            // TSingleResponse is constrained to IEntityIdSpecificDto<int>, so this interface is
            // always found. Ascending Id is therefore added whenever it is not already a sort key,
            // which breaks ties between equal rows so paging stays consistent.
            var idInterface = typeof(TSingleResponse).GetInterfaces().FirstOrDefault(x => x.IsGenericType && (x.GetGenericTypeDefinition() == typeof(IEntityIdSpecificDto<>)));
            if (idInterface != null)
            {
                var idPropertyName = "Id";
                // The check ignores case, so a user-supplied "id desc" is kept as sent and no
                // second Id key is added.
                if (!sortingFields.Any(x => string.Equals(x.Key, idPropertyName, StringComparison.CurrentCultureIgnoreCase)))
                {
                    sortingFields.Add(idPropertyName, true);
                    // Both the parameters and the mapping are rebuilt, because the list mapped
                    // above was made before Id was added.
                    paramFields = _sortingParamsFactory.CreateSortingParams<TSingleResponse>(sortingFields);
                    entitySortingFields = _mapper.MapSorting<TSingleResponse, TDomainEntity>(paramFields).ToList();
                }
            }
            return entitySortingFields;
        }

        // Parses the free-text Filter against response DTO property names and maps the result onto
        // the entity. A blank filter or a null request gives null.
        private Expression<Func<TDomainEntity, bool>> GetFilterExpression(IFilterDto request)
        {
            if (string.IsNullOrWhiteSpace(request?.Filter))
            {
                return null;
            }
            var exp = _expressionParser.Parse<TSingleResponse>(request.Filter);
            return _mapper.MapExpression<TSingleResponse, TDomainEntity>(exp);
        }

        // Turns a saved filter id into a raw SQL condition and records it as the user's last
        // filter.
        private Expression<Func<TDomainEntity, bool>> GetFilterIdExpression(IFilterIdDto request, bool saveSettings = true, string listTypeCode = null)
        {
            // With no FilterId, nothing is built and nothing is saved, so the previously stored
            // last filter stays as it was.
            if ((request == null) || !request.FilterId.HasValue)
            {
                return null;
            }
            var filterId = request.FilterId.Value;
            // Negative ids are treated as 0, meaning no filter. For example, FilterId = -5 saves 0
            // and returns null.
            if (filterId < 0)
            {
                filterId = 0;
            }
            Expression<Func<TDomainEntity, bool>> queryableFilter = null;
            {
                if (filterId > 0)
                {
                    string filterEntityCode;
                    if (_entityCode != EntityCode.List)
                    {
                        filterEntityCode = _entityCode.ToString();
                    }
                    else
                    {
                        // List filters are looked up under "Lists-{listTypeCode}" so that each
                        // list type keeps its own filters.
                        filterEntityCode = $"Lists-{listTypeCode}";
                    }
                    var filter = _filterManager.GetFilterString(filterId, filterEntityCode, _context.ProjId, _context.DeptId, _context.UserId);
                    // The string "1=1" is treated as match-all. No predicate is added, and the id
                    // is saved as 0 instead of the requested one.
                    if (filter != "1=1")
                    {
                        // The filter text goes straight into the query as a raw SQL WHERE fragment
                        // through Sql.CustomWhere; it is not parsed into an expression.
                        queryableFilter = x => Sql.CustomWhere(filter);
                    }
                    else
                    {
                        filterId = 0;
                    }
                }
                // This save also runs when filterId is 0, so sending 0 or a negative id clears the
                // stored last filter.
                if (saveSettings)
                {
                    switch (_entityCode)
                    {
                        case EntityCode.List:
                            _preferenceManager.SaveLastFilterForList(filterId, listTypeCode, _context.UserId, _context.ProjId);
                            break;
                        case EntityCode.Person:
                            _preferenceManager.SaveLastFilterForPersons(filterId, _context.UserId, _context.DeptId);
                            break;
                        default:
                            _preferenceManager.SaveLastFilter(filterId, _entityCode, _context.UserId, _context.ProjId);
                            break;
                    }
                }
                return queryableFilter;
            }
        }

        // Validates the folder part of a listing request, saves the last folder and builds the
        // folder predicate.
        private Expression<Func<TDomainEntity, bool>> GetFolderIdExpression(IFolderIdDto request, bool saveSettings)
        {
            if (request == null)
            {
                return null;
            }
            // Entities without IHasFolder get no folder predicate, and their last folder is not
            // saved.
            if (!typeof(TDomainEntity).HasInterface(typeof(IHasFolder)))
            {
                return null;
            }
            if (request == null)
            {
                return null;
            }
            // Entity types for which folder operations are not allowed are skipped entirely, with
            // no predicate and no save.
            if (!_serviceHelpers.CanDoOperationWithFolder(_entityCode))
            {
                return null;
            }
            // A missing FolderId means 0, the root. A negative id returns null without saving.
            var folderId = request.FolderId ?? 0;
            if (folderId < 0)
            {
                return null;
            }
            // A null ShowInactive, or a request without that interface, counts as false, which
            // limits results to active folders.
            var showInactive = (request as IShowInactiveDto)?.ShowInactive ?? false;
            if (saveSettings)
            {
                _preferenceManager.SaveLastFolder(folderId, _entityCode, _context.UserId, _context.ProjId);
            }
            return GetFolderIdExpression(folderId, showInactive);
        }

        // Delegates the release predicate, and any saving of the release choice, to the service
        // helpers using the context's project, department and user.
        private Expression<Func<TDomainEntity, bool>> GetReleaseExpression(IReleaseDto request, bool saveSettings)
        {
            return _serviceHelpers.GetReleaseExpression<TDomainEntity>(request, _entityCode, _context.ProjId,
                _context.DeptId, _context.UserId, saveSettings);
        }

        // Builds the folder predicate by property name, so TDomainEntity must expose FolderId,
        // FolderIsActive and FolderName. Callers check for IHasFolder before calling.
        private Expression<Func<TDomainEntity, bool>> GetFolderIdExpression(int folderId, bool showInactive)
        {
            if (folderId < 0)
            {
                return null;
            }
            if (!_serviceHelpers.CanDoOperationWithFolder(_entityCode))
            {
                return null;
            }
            var hasFolderIdParamExpression = Expression.Parameter(typeof(TDomainEntity), "x");
            var hasFolderIdExpression = Expression.Property(hasFolderIdParamExpression, "FolderId");
            var hasFolderIsActiveExpression = Expression.Property(hasFolderIdParamExpression, "FolderIsActive");
            // Folder 0 is the root. It gives no restriction when inactive items are shown, and
            // otherwise x => x.FolderIsActive.
            if (folderId == 0)
            {
                return showInactive
                    ? null
                    : Expression.Lambda<Func<TDomainEntity, bool>>(hasFolderIsActiveExpression, hasFolderIdParamExpression);
            }
            // A folder id that does not resolve falls back to an exact FolderId match. The
            // show-inactive flag is not applied in that case.
            var folder = _folderManager.Get(folderId);
            if (folder == null)
            {
                return CreateIHasFolderExpression(folderId);
            }
            var hasFolderFullNameExpression = Expression.Property(hasFolderIdParamExpression, "FolderName");
            // This matches the folder itself and every folder below it. For folder 7 named "A/B",
            // it matches FolderId == 7 or FolderName starting with "A/B/", so "A/B/C" matches but
            // "A/BC" does not.
            var eqFolderIdExpression = Expression.Equal(hasFolderIdExpression, Expression.Constant(folderId));
            var startsFolderFullNameWithBackSlashMethod = typeof(string).GetMethod("StartsWith", new Type[] {typeof(string)});
            var methodCallExression = Expression.Call(
                hasFolderFullNameExpression,
                startsFolderFullNameWithBackSlashMethod,
                Expression.Constant($"{folder.FullFolderName}/"));
            var expressionFolder = Expression.Or(
                eqFolderIdExpression,
                methodCallExression
                );
            // When inactive items are hidden, the folder condition is further limited to rows
            // whose folder is active.
            if (!showInactive)
            {
                expressionFolder = Expression.And(expressionFolder, hasFolderIsActiveExpression);
            }
            return Expression.Lambda<Func<TDomainEntity, bool>>(expressionFolder, hasFolderIdParamExpression);
        }

        // Builds x => foldersIds.Contains(x.FolderId) through Enumerable.Contains. The generic
        // argument is taken from FolderId's type, so it must match the element type of foldersIds.
        private Expression<Func<TDomainEntity, bool>> CreateIHasFolderExpression(IEnumerable<int> foldersIds)
        {
            var hasFolderIdParamExpression = Expression.Parameter(typeof(TDomainEntity), "x");
            var hasFolderIdExpression = Expression.Property(hasFolderIdParamExpression, "FolderId");
            var idsExpression = Expression.Constant(foldersIds);
            return Expression.Lambda<Func<TDomainEntity, bool>>(
                Expression.Call(typeof(Enumerable), "Contains", (new[] { hasFolderIdExpression.Type }),
                idsExpression,
                hasFolderIdExpression),
                hasFolderIdParamExpression);

        }

        // Wraps a single folder id in a one-element array, giving an exact FolderId match.
        private Expression<Func<TDomainEntity, bool>> CreateIHasFolderExpression(int folderId)
        {
            return CreateIHasFolderExpression(new[] { folderId });
        }

        // Builds x => x.Title.Contains(search) using the Contains(string) method of Title's
        // declared type. Returns null if that type has no such method.
        private Expression<Func<TDomainEntity, bool>> CreateIHasTitleExpressionForSearchByTitle(string search)
        {
            var parameter = Expression.Parameter(typeof(TDomainEntity), "x");
            var downtimeProperty = Expression.Property(parameter, (typeof(IHasTitle).GetProperty("Title").Name));
            var containsMethod = typeof(IHasTitle).GetProperty("Title").PropertyType.GetMethod("Contains", new[] { typeof(string) });
            if (containsMethod == null)
            {
                return null;
            }
            var pattern = Expression.Constant(search);
            var containsExpression = Expression.Call(downtimeProperty, containsMethod, pattern);
            return Expression.Lambda<Func<TDomainEntity, bool>>(containsExpression, parameter);
        }

        // Matches when the id's text contains the search text. Id is boxed and ToString is called
        // on it, so "12" matches ids 12, 112 and 1203.
        private Expression<Func<TDomainEntity, bool>> CreateExpressionForSearchById(string search)
        {
            var parameter = Expression.Parameter(typeof(TDomainEntity), "x");
            var idProperty = Expression.Property(parameter, (typeof(IIdentifiableEntity<int>).GetProperty("Id").Name));
            var containsMethod = typeof(string).GetMethod("Contains", new[] { typeof(string) });
            if (null == typeof(IIdentifiableEntity<int>).GetProperty("Id").Name)
            {
                return null;
            }
            var toStringMethod = typeof(object).GetMethod("ToString");
            var toStringProperty = Expression.Convert(idProperty, typeof(object));
            var idString = Expression.Call(toStringProperty, toStringMethod);
            var pattern = Expression.Constant(search);
            var containsExpression = Expression.Call(idString, containsMethod, pattern);
            return Expression.Lambda<Func<TDomainEntity, bool>>(containsExpression, parameter);
        }

        // A selector that returns Title as object. The combobox handler uses it as the second
        // projected field next to Id.
        private Expression<Func<TDomainEntity, object>> CreateIHasTitleExpression()
        {
            var parameter = Expression.Parameter(typeof(TDomainEntity), "x");
            return Expression.Lambda<Func<TDomainEntity, object>>(Expression.Property(parameter, (typeof(IHasTitle).GetProperty("Title").Name)), parameter);
        }

        // Builds a substring test on StatusCode. With inverse set it becomes NOT contains, so
        // "Closed" excludes every status whose code includes that text.
        private Expression<Func<TDomainEntity, bool>> CreateIHasStatusCodeExpression(string statusCode, bool inverse)
        {
            var parameter = Expression.Parameter(typeof(TDomainEntity), "x");
            var statusCodeProperty = Expression.Property(parameter, (typeof(IHasStatusCode).GetProperty("StatusCode").Name));
            var containsMethod = typeof(IHasStatusCode).GetProperty("StatusCode").PropertyType.GetMethod("Contains", new[] { typeof(string) });
            if (containsMethod == null)
            {
                return null;
            }
            var containsExpression = Expression.Call(statusCodeProperty, containsMethod, Expression.Constant(statusCode));
            if (!inverse)
            {
                return Expression.Lambda<Func<TDomainEntity, bool>>(containsExpression, parameter);
            }
            return Expression.Lambda<Func<TDomainEntity, bool>>(Expression.Not(containsExpression), parameter);
        }

        // Gives x => x.IsActive for true and x => !x.IsActive for false.
        private Expression<Func<TDomainEntity, bool>> CreateIHasIsActiveExpression(bool value)
        {
            var parameter = Expression.Parameter(typeof(TDomainEntity), "x");
            var isActiveProperty = Expression.Property(parameter, (typeof(IHasIsActive).GetProperty("IsActive").Name));
            var expression = !value ? (Expression)Expression.Not(isActiveProperty) : (Expression)isActiveProperty;
            return Expression.Lambda<Func<TDomainEntity, bool>>(expression, parameter);
        }

        // Stores the keyword search and builds its predicate from field metadata.
        private Expression<Func<TDomainEntity, bool>> GetSearchExpression(ISearchDto request, bool saveSettings, string listTypeCode = null)
        {
            if (request == null)
            {
                return null;
            }
            // The save happens before the blank check, so clearing either search box is also
            // stored.
            if (saveSettings)
            {
                switch (_entityCode)
                {
                    case EntityCode.List:
                        _preferenceManager.SaveSearchByKeywordForList(
                            new SearchByKeyword { SearchWhat = request.SearchWhat, SearchWhere = request.SearchWhere },
                            listTypeCode, _context.UserId, _context.ProjId);
                        break;
                    case EntityCode.Person:
                        _preferenceManager
                            .SaveSearchByKeywordForPersons(
                                new SearchByKeyword { SearchWhat = request.SearchWhat, SearchWhere = request.SearchWhere },
                                _context.UserId, _context.DeptId);
                        break;
                    default:
                        _preferenceManager.SaveSearchByKeyword(
                            new SearchByKeyword { SearchWhat = request.SearchWhat, SearchWhere = request.SearchWhere },
                            _entityCode, _context.UserId, _context.ProjId);
                        break;
                }
            }
            // Both the search text and the target field must be non-blank, or no predicate is
            // built.
            if (string.IsNullOrWhiteSpace(request.SearchWhat) || string.IsNullOrWhiteSpace(request.SearchWhere))
            {
                return null;
            }
            var fields = GetFields(listTypeCode);
            // Only fields whose type is in FieldsForSearchByKeyword.AllowedFieldTypes can be
            // searched.
            fields = fields.Where(x => FieldsForSearchByKeyword.AllowedFieldTypes.Contains(x.FieldType)).ToList();
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(_entityCode, fields, true);
            // SearchWhere is translated to the internal field name so that it matches the metadata
            // names, which were renamed on the line above.
            var searchWhere = ReplaceFieldHelper.ReplaceInternalValueOfFieldName(_entityCode, request.SearchWhere);
            var metaData = fields.FirstOrDefault(x => x.Name == searchWhere);
            if (metaData != null)
            {
                // For SQL-lookup combobox fields, the filter manager rewrites the search text with
                // the "contains" operator. This changes request.SearchWhat in place on the request
                // object.
                switch (metaData.FieldType)
                {
                    case "ComboBoxSQLLookUp":
                        request.SearchWhat = _filterManager.CorrectValueForComboBoxSQLLookUpField(request.SearchWhat, searchWhere, "contains", _entityCode.ToString(), _context.ProjId);
                        break;
                    case "ComboBoxSQLLookUpSub":
                        request.SearchWhat = _filterManager.CorrectValueForComboBoxSQLLookUpSubField(request.SearchWhat, searchWhere, "contains", _entityCode.ToString(), _context.ProjId);
                        break;
                }
            }
            // The user's date format is converted before it is passed on, so date fields in the
            // search are handled with the .NET format.
            return SearchByKeywordHelper<TDomainEntity>.GetExpression(searchWhere, request.SearchWhat, fields.ToList(),
                _context.ProjId, _context.UserDateFormat.DateTimeFormatFromVbToNet());
        }

        // Limits results to DateCreated within [DateFrom, DateTo], both ends inclusive. Either end
        // may be missing.
        private Expression<Func<TDomainEntity, bool>> GetPeriodExpression(IPeriodDto request)
        {
            // Entities without IHasDateCreated ignore the period completely.
            if (!typeof(TDomainEntity).HasInterface(typeof(IHasDateCreated)))
            {
                return null;
            }
            if (request == null || (!request.DateFrom.HasValue && !request.DateTo.HasValue))
            {
                return null;
            }

            Expression<Func<TDomainEntity, bool>> queryableFilter = null;
            if (request.DateFrom.HasValue)
            {
                // The value is copied into a local, and the lambda captures that local rather than
                // reading the request property.
                var from = request.DateFrom;
                queryableFilter = queryableFilter.And(x => ((IHasDateCreated)x).DateCreated >= from);
            }
            if (request.DateTo.HasValue)
            {
                var to = request.DateTo;
                queryableFilter = queryableFilter.And(x => ((IHasDateCreated)x).DateCreated <= to);
            }
            return queryableFilter;
        }

        // Stores up to three grouping levels. A level is kept when either its field or its value
        // is non-blank.
        private void SaveGrouping(IGroupingDto request, string listTypeCode)
        {
            var entityGrouping = new List<GroupingItem>();
            if (!string.IsNullOrWhiteSpace(request.GroupingField1) || !string.IsNullOrWhiteSpace(request.GroupingValue1))
            {
                // Empty levels are skipped rather than stored as blanks, so a request with only
                // level 3 is saved as a single item.
                entityGrouping.Add(new GroupingItem { Name = request.GroupingField1, Value = request.GroupingValue1 });
            }
            if (!string.IsNullOrWhiteSpace(request.GroupingField2) || !string.IsNullOrWhiteSpace(request.GroupingValue2))
            {
                entityGrouping.Add(new GroupingItem { Name = request.GroupingField2, Value = request.GroupingValue2 });
            }
            if (!string.IsNullOrWhiteSpace(request.GroupingField3) || !string.IsNullOrWhiteSpace(request.GroupingValue3))
            {
                entityGrouping.Add(new GroupingItem { Name = request.GroupingField3, Value = request.GroupingValue3 });
            }
            // Lists keep grouping per list type and project, and every other entity keeps it per
            // entity code and project.
            if (_entityCode == EntityCode.List)
            {
                _preferenceManager.SaveGroupingForList(entityGrouping, listTypeCode, _context.UserId, _context.ProjId);
            }
            else
            {
                _preferenceManager.SaveGrouping(entityGrouping, _entityCode, _context.UserId, _context.ProjId);
            }
        }

        // Builds an equality-style predicate for each grouping level and ANDs them together. Each
        // level is parsed from a generated filter string, except dates, which become a raw SQL
        // condition.
        private Expression<Func<TDomainEntity, bool>> GetGroupingExpression(IGroupingDto request, bool saveSettings, string listTypeCode = null)
        {
            if (request == null)
            {
                return null;
            }

            Expression<Func<TDomainEntity, bool>> queryableFilter = null;
            // Metadata is loaded once and shared by all three levels through the closure below.
            var fields = GetFields(listTypeCode);

            Func<string, string, Expression<Func<TDomainEntity, bool>>> actionCreateFilter = ((fieldName, fieldValue) =>
            {
                // The requested name is first translated through _forwardReplace, then matched to
                // metadata ignoring case. An unknown field produces a null part.
                var field = fields
                    .FirstOrDefault(x => string.Equals(x.Name, _forwardReplace.ContainsKey(fieldName) ? _forwardReplace[fieldName] : fieldName, StringComparison.CurrentCultureIgnoreCase));
                if (field != null)
                {
                    string expressionString = null;
                    if (!string.IsNullOrWhiteSpace(fieldValue))
                    {
                        // Single quotes are doubled before the value is placed inside quoted
                        // literals in the filter text.
                        fieldValue = fieldValue.Replace("'", "''");
                    }

                    // Built-in yes/no and checkbox fields, meaning names not starting with
                    // "Custom", compare as booleans.
                    if (field.Name.StartsWith("Custom") == false && (
                        field.FieldType.IndexOf("yesno", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
                        field.FieldType.IndexOf("checkbox", StringComparison.CurrentCultureIgnoreCase) >= 0
                        ))
                    {
                        if (!string.IsNullOrEmpty(fieldValue))
                        {
                            // Only "Yes" maps to true. Any other non-empty value, such as "No",
                            // gives "Field=false", and an empty value gives "Field=true".
                            fieldValue = fieldValue == "Yes" ? "true" : "false";
                            expressionString = $"{fieldName}={fieldValue}";
                        }
                        else
                        {
                            expressionString = $"{fieldName}=true";
                        }
                    }
                    else if (field.FieldType.IndexOf("numeric", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
                        field.FieldType.IndexOf("percentage", StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        // The property type is read from the response DTO using the requested
                        // field name, not the translated metadata name.
                        var propertyType = typeof(TSingleResponse)?.GetProperty(fieldName)?.PropertyType;
                        if (string.IsNullOrEmpty(fieldValue))
                        {
                            // An empty numeric value matches empty when the property is nullable
                            // or a string, and 0 otherwise.
                            if ((Nullable.GetUnderlyingType(propertyType) != null) || (propertyType == typeof(string)))
                            {
                                expressionString = $"{fieldName} is empty";
                            }
                            else
                            {
                                expressionString = $"{fieldName} = 0";
                            }
                        }
                        else
                        {
                            // String-typed numeric properties are compared as quoted text, and
                            // real numbers are compared without quotes.
                            if (propertyType == typeof(string))
                            {
                                expressionString = $"{fieldName}='{fieldValue}'";
                            }
                            else
                            {
                                expressionString = $"{fieldName}={fieldValue}";
                            }
                        }
                    }
                    else if ((field.Name.StartsWith("Custom") && (field.FieldType.IndexOf("checkbox", StringComparison.CurrentCultureIgnoreCase) >= 0)) &&
                        (string.IsNullOrEmpty(fieldValue) || fieldValue == "No"))
                    {
                        expressionString = $"{fieldName}='{fieldValue}' Or {fieldName}='' Or {fieldName} is empty";
                    }
                    else if (field.FieldType.IndexOf("date", StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        // Date fields skip the parser. The helper's WHERE fragment is returned
                        // directly as a raw SQL condition.
                        expressionString = _serviceHelpers.GetDateFieldWhereCondition(fieldName, fieldValue);
                        return x => Sql.CustomWhere(expressionString);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(fieldValue))
                        {
                            expressionString = $"{fieldName}='{fieldValue}'";
                        }
                        else
                        {
                            // An empty value also matches empty, so blank and unset values fall
                            // into the same group.
                            expressionString = $"{fieldName}='{fieldValue}' Or {fieldName} is empty";
                        }
                    }
                    // The generated text is parsed against DTO property names and mapped to the
                    // entity, in the same way as the free-text filter.
                    var exp = _expressionParser.Parse<TSingleResponse>(expressionString);
                    return _mapper.MapExpression<TSingleResponse, TDomainEntity>(exp);
                }

                return null;
            });
            // A level is applied only when its field is set and its value is not "(All)". "(All)"
            // means no restriction for that level.
            if (!string.IsNullOrWhiteSpace(request.GroupingField1) && request.GroupingValue1 != "(All)")
            {
                queryableFilter = queryableFilter.And(actionCreateFilter(request.GroupingField1, request.GroupingValue1));
            }
            if (!string.IsNullOrWhiteSpace(request.GroupingField2) && request.GroupingValue2 != "(All)")
            {
                queryableFilter = queryableFilter.And(actionCreateFilter(request.GroupingField2, request.GroupingValue2));
            }
            if (!string.IsNullOrWhiteSpace(request.GroupingField3) && request.GroupingValue3 != "(All)")
            {
                queryableFilter = queryableFilter.And(actionCreateFilter(request.GroupingField3, request.GroupingValue3));
            }
            // Grouping is saved after the predicates are built, and even when every level is
            // "(All)".
            if (saveSettings)
            {
                SaveGrouping(request, listTypeCode);
            }
            return queryableFilter;
        }
        
        // Runs a full listing: it resolves preferences, builds the combined predicate, fetches ids
        // and then entities in batches, counts, and post-processes each mapped result.
        protected CollectionResponseBase<TSingleResponse> GetCollection(TGetAllRequest request, string listTypeCode = null)
        {
            var saveSettings = request.SaveSettings;
            if (saveSettings)
            {
                SaveListingShowInactive(request as IShowInactiveDto, _context.UserId, _context.ProjId, _context.DeptId);
            }
            // Paging and sorting are resolved before the filters. Both may store preferences as a
            // side effect.
            var pagingParams = GetPagingParams(request);
            var sortingParams = GetSortingParams(request as ISortingDto, saveSettings, listTypeCode)?.ToList();
            // Arguments are evaluated left to right, and each builder may save its own preference
            // before the predicates are combined.
            Expression<Func<TDomainEntity, bool>> queryableFilter = AND(
                GetFilterExpression(request as IFilterDto),
                GetFilterIdExpression(request as IFilterIdDto, saveSettings, listTypeCode),
                GetFolderIdExpression(request as IFolderIdDto, saveSettings),
                GetReleaseExpression(request as IReleaseDto, saveSettings),
                GetSearchExpression(request as ISearchDto, saveSettings, listTypeCode),
                GetGroupingExpression(request as IGroupingDto, saveSettings, listTypeCode),
                GetPeriodExpression(request as IPeriodDto)
            );
            // Entities with IsActive hide inactive rows unless ShowInactive is true. A null value
            // counts as hidden.
            if (request is IShowInactiveDto && typeof(TDomainEntity).HasInterface(typeof(IHasIsActive)))
            {
                if (!(((IShowInactiveDto)request).ShowInactive ?? false))
                {
                    queryableFilter = queryableFilter.And(CreateIHasIsActiveExpression(true));
                }
            }
            // Phase one applies the filter, paging and sorting but projects only Id, so that the
            // page is chosen by a light query.
            var entities = _manager
                .GetCollection(queryableFilter, pagingParams, sortingParams, new IFieldParam<TDomainEntity>[] { new FieldParam<TDomainEntity> { Field = x => x.Id } })
                .Select(c => c.Id)
                .ToArray();
            // Phase two loads full entities for those ids in chunks of
            // countOfEntitiesForOneGetOperation. Each chunk is sorted again with the same sorting
            // parameters.
            var domainEntities = new List<TDomainEntity>();
            var outputFormat = (request as IOutputFormatDto)?.OutputFormat?.ToOutputFormat() ?? OutputFormat.Unknown;
            do
            {
                // The loop always runs at least once. Even an empty id array makes one load with
                // an empty Contains list.
                if (entities.Length <= countOfEntitiesForOneGetOperation)
                {
                    // The truncated load is used for normal multi-row listings. Single-row pages
                    // (Limit 1) and export formats load full entities.
                    domainEntities.AddRange((pagingParams?.Limit != 1 && outputFormat == OutputFormat.Unknown)
                        ? _manager.GetCollectionTruncated(x => entities.Contains(x.Id), null, sortingParams, null)
                        : _manager.GetCollection(x => entities.Contains(x.Id), null, sortingParams, null));
                    break;
                }
                var idsForSearch = entities.Take(countOfEntitiesForOneGetOperation).ToArray();
                domainEntities.AddRange((pagingParams?.Limit != 1 && outputFormat == OutputFormat.Unknown)
                    ? _manager.GetCollectionTruncated(x => idsForSearch.Contains(x.Id), null, sortingParams, null)
                    : _manager.GetCollection(x => idsForSearch.Contains(x.Id), null, sortingParams, null));
                // Except removes the ids just loaded. For example, 25000 ids take three passes of
                // 10000, 10000 and 5000.
                entities = entities.Except(idsForSearch).ToArray();
            } while (entities.Length != 0);
            // The count uses the whole predicate without paging, so it reports the total number of
            // matches and not the page size.
            var count = _manager.Count(queryableFilter);
            var linkedItems = new List<LinkedItem>();
            // Linked items are fetched only when the request asks for them. They are attached only
            // if the response DTO implements ILinkedItemsDto.
            var isIncludeLinkedItems = (request is IIncludeLinkedItemsDto) && ((request as IIncludeLinkedItemsDto).IncludeLinkedItems);
            var hasLinkedItems = typeof(TSingleResponse).HasInterface(typeof(ILinkedItemsDto));
            var hasIntegrationKeys = typeof(TSingleResponse).HasInterface(typeof(IIntegrationKeysDto));
            if (isIncludeLinkedItems)
            {
                if (domainEntities.Any())
                {
                    var itemsIds = domainEntities.Select(x => x.Id).ToArray();
                    var filterEntityCode = _entityCode.ToString();
                    // For Lists, linked items are stored under "List-{ListTypeCode}", so a missing
                    // list type in the context raises an ArgumentException.
                    if (_entityCode == EntityCode.List)
                    {
                        if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
                        {
                            throw new ArgumentException("ListTypeCode is missing in the request context.");
                        }
                        filterEntityCode = $"{EntityCode.List}-{_context.ListTypeCode}";
                    }
                    // Linked items are loaded in the same 10000-id chunks, matched by FKId.
                    do
                    {
                        if (itemsIds.Length <= countOfEntitiesForOneGetOperation)
                        {
                            linkedItems.AddRange(_linkedItemManager.GetCollection(x => x.EntityCode == filterEntityCode && itemsIds.Contains(x.FKId)));
                            break;
                        }
                        var idsForSearch = itemsIds.Take(countOfEntitiesForOneGetOperation).ToArray();
                        linkedItems.AddRange(_linkedItemManager.GetCollection(x => x.EntityCode == filterEntityCode && idsForSearch.Contains(x.FKId)));
                        itemsIds = itemsIds.Except(idsForSearch).ToArray();
                    }
                    while (itemsIds.Length != 0);
                    
                }
            }
            // The paging and total count are passed to the mapper together with the loaded
            // entities.
            var response = _mapper.MapToResponse<TSingleResponse, TDomainEntity>(domainEntities, pagingParams, count);
            if (response?.Results != null)
            {
                var isToHtmlConvert = false;
                var isTestStepToHtmlConvert = false;
                // HTML conversion is considered only for output formats other than Unknown, Xml
                // and PdfPrint, and it happens only when the rich-text editor is enabled for the
                // entity in this department.
                switch (outputFormat)
                {
                    case OutputFormat.Unknown:
                    case OutputFormat.Xml:
                    case OutputFormat.PdfPrint:
                        break;
                    default:
                        isToHtmlConvert = _preferenceManager.GetRichTextEditorEnabled(_entityCode, _context.DeptId);
                        // Test listings also convert their steps when the rich-text editor is
                        // enabled for TestStep.
                        if (_entityCode == EntityCode.Test)
                        {
                            isTestStepToHtmlConvert = _preferenceManager.GetRichTextEditorEnabled(EntityCode.TestStep, _context.DeptId);
                        }
                        break;
                }
                foreach (var res in response.Results)
                {
                    if (isToHtmlConvert)
                    {
                        _htmlConverterHelper.Convert(res);
                    }
                    if (isTestStepToHtmlConvert)
                    {
                        // This relies on Test responses being TestResponseSingle, because the
                        // as-cast result is dereferenced with no null check.
                        var testResponseSingle = res as TestResponseSingle;
                        if (testResponseSingle.TestStep != null && testResponseSingle.TestStep.Any())
                        {
                            foreach (var testStep in testResponseSingle.TestStep)
                            {
                                _htmlConverterHelper.Convert(testStep);
                            }
                        }
                    }
                    // Decoding runs after HTML conversion for every result.
                    _unicodeHelper.Decode(res);
                    if (hasLinkedItems)
                    {
                        var linkedItemsDto = (ILinkedItemsDto)res;
                        // The result's linked items are counted per linked entity code. For
                        // example, three links in group A and one in group B give {A: 3, B: 1}.
                        var linkedGroups = linkedItems
                            .Where(x => x.FKId == res.Id)
                            .GroupBy(x => x.LinkedEntityCode)
                            .ToList();
                        if (linkedGroups.Any())
                        {
                            if (linkedItemsDto.LinkedItems == null)
                            {
                                // The dictionary is created only when there is at least one group,
                                // so results without links keep a null LinkedItems.
                                linkedItemsDto.LinkedItems = new Dictionary<string, int>();
                            }
                            foreach (var linkedGroup in linkedGroups)
                            {
                                linkedItemsDto.LinkedItems.Add(linkedGroup.Key, linkedGroup.Count());
                            }
                        }
                    }
                    if (hasIntegrationKeys)
                    {
                        var queryResultDto = (IIntegrationKeysDto)res;
                        var integrationKeys = queryResultDto.IntegrationKeys;
                        if (!string.IsNullOrEmpty(integrationKeys))
                        {
                            // Raw integration keys are replaced with the serialized link list, or
                            // with null if conversion fails.
                            queryResultDto.IntegrationKeys = ConvertIntegrationKeysToLinks(integrationKeys);
                        }
                    }
                }
            }
            return response;
        }

        // Converts stored integration-key JSON into a JSON array of {Url, Title} entries. Keys
        // whose integration has no URL are dropped.
        private string ConvertIntegrationKeysToLinks(string integrationKeys)
        {
            var jsonSerializer = new JsonSerializer<IntegrationKeys>();
            var linkSerializer = new JsonSerializer<IntegrationRef[]>();
            try
            {
                // GetIntegrationLink runs twice for each key. The URL cache makes the second
                // lookup a dictionary read.
                var links = jsonSerializer.DeserializeFromString(integrationKeys).Data
                    .Where((IntegrationKey key) => !string.IsNullOrEmpty(GetIntegrationLink(key)))
                    .Select((IntegrationKey key) => new IntegrationRef()
                    {
                        Url = GetIntegrationLink(key),
                        Title = key.Key
                    })
                    .ToArray();
                return linkSerializer.SerializeToString(links);
            }
            catch { }
            return null;
        }

        // Builds "{base}/browse/{key}". A trailing slash on the base is not doubled, so both "X"
        // and "X/" give "X/browse/K".
        private string GetIntegrationLink(IntegrationKey key)
        {
            var url = GetIntegrationUrl(key.IntegrationId);
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            return url.EndsWith("/") ? $"{url}browse/{key.Key}" : $"{url}/browse/{key.Key}";
        }

        // Looks up an integration's URL, consulting the per-instance cache first.
        private string GetIntegrationUrl(Guid integrationId)
        {
            if (IntegrationUrls.ContainsKey(integrationId))
            {
                return IntegrationUrls[integrationId];
            }
            string url = null;
            try
            {
                // Exceptions from the manager are swallowed, and null is stored and returned for
                // that id, so a failing integration is not looked up again by this instance.
                url = _integrationManager.Get(integrationId)?.URL;
            }
            catch { }
            IntegrationUrls[integrationId] = url;
            return url;
        }

        // Returns all field metadata for this entity. Lists need a list type, Projects and Persons
        // use global field sets, and the rest use project fields.
        private List<Metadata> GetFields(string listTypeCode = null)
        {
            switch (_entityCode)
            {
                case EntityCode.List:
                    return _metadataManager.GetProjectFieldsForList(_context.ProjId, listTypeCode).ToList();
                case EntityCode.Project:
                    return _metadataManager.GetFieldsForProjects().ToList();
                case EntityCode.Person:
                    return _metadataManager.GetFieldsForPersons().ToList();
                default:
                    return _metadataManager.GetProjectFields(_entityCode, _context.ProjId).ToList();
            }
        }

        // Returns the user's saved column set with its last argument set to true. Lists use the
        // default branch, keyed by entity code and not by list type.
        private List<Metadata> GetUserSavedFields()
        {
            switch (_entityCode)
            {
                case EntityCode.Project:
                    return _metadataManager.GetUserSavedFieldsForProjects(_context.UserId, _context.DeptId, true).ToList();
                case EntityCode.Person:
                    return _metadataManager.GetUserSavedFieldsForPersons(_context.UserId, _context.DeptId, true).ToList();               
                default:
                    return _metadataManager.GetUserSavedFields(_entityCode, _context.UserId, _context.ProjId, _context.DeptId, true).ToList();   
            }
        }

        // Renders a listing as a CSV or XML file. It returns null when there are no results or the
        // format is not one of the four handled here.
        protected HttpResult GetResult(CollectionResponseBase<TSingleResponse> data, OutputFormat format)
        {
            if (data.Results == null)
            {
                return null;
            }
            IEnumerable<Metadata> metadata = null;
            // CSV and XML use the user's saved columns, while the two PDF variants use every field
            // of the entity.
            switch (format)
            {
                case OutputFormat.Csv:
                case OutputFormat.Xml:
                    metadata = GetUserSavedFields();
                    break;
                case OutputFormat.PdfAll:
                case OutputFormat.PdfPrint:
                    metadata = GetFields();    
                    break;
            }
            if (metadata == null)
            {
                return null;
            }
            // Field names are converted to their internal values before export, as in keyword
            // search.
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(_entityCode, metadata, true);
            string content = string.Empty;
            string resultFormat = string.Empty;
            switch (format)
            {
                // Csv and PdfAll both produce CSV text. Test and TestSchedule use dedicated
                // writers that expect their concrete response types.
                case OutputFormat.Csv:
                case OutputFormat.PdfAll:
                    if (_entityCode == EntityCode.Test)
                    {
                        content = ContentForExportToFile.GetCSVFileContentForTestEntity(data.Results.ToList() as List<TestResponseSingle>, metadata, _context.UserDateFormat, _serviceHelpers.GetTzOffset());
                    }
                    else if (_entityCode == EntityCode.TestSchedule)
                    {
                        content = ContentForExportToFile.GetCSVFileContentForTestScheduleEntity(data.Results.ToList() as List<ralbeRio.Service.Entity.UI.TestSchedule.TestScheduleResponseSingle>, metadata, _context.UserDateFormat, _serviceHelpers.GetTzOffset());
                    }
                    else
                    {
                        content = ContentForExportToFile.GetCSVFileContent(data.Results.ToList(), metadata, _context.UserDateFormat, _serviceHelpers.GetTzOffset());
                    }
                    resultFormat = "csv";
                    break;
                // Xml and PdfPrint both produce XML. Test exports also receive TestStep field
                // metadata for their steps.
                case OutputFormat.Xml:
                case OutputFormat.PdfPrint:
                    if (_entityCode == EntityCode.Test)
                    {
                        var testStepsMetadata =
                            _metadataManager.GetProjectFields(EntityCode.TestStep, _context.ProjId);
                        content = ContentForExportToFile.GetXMLFileContentForTestEntity(data.Results.ToList() as List<TestResponseSingle>, metadata, testStepsMetadata);
                    }
                    else
                    {
                        content = ContentForExportToFile.GetXMLFileContent(_entityCode, data.Results.ToList(), metadata, _context.UserDateFormat, _serviceHelpers.GetTzOffset());
                    }
                    resultFormat = "xml";
                    break;
            }
            
            // The text is UTF-8 encoded into a memory stream. "csv" or "xml" is passed as the
            // HttpResult's second argument.
            return new HttpResult(new MemoryStream(Encoding.UTF8.GetBytes(content)), resultFormat);
        }

        // Runs the listing, then returns an HTML print page, an exported file, or the collection
        // itself.
        public object Get(TGetAllRequest request)
        {
            // GetCollection is called without a list type here, so List-specific preferences are
            // keyed with a null list type.
            var domainEntities = ExecuteRequest(request, rq => GetCollection(rq));
            if (Request.Items.ContainsKey("View"))
            {
                var view = Request.Items["View"];
                if (view != null && view.ToString().ToLower() == "print")
                {
                    var metadata = _metadataManager.GetUserSavedFields(_entityCode, _context.UserId, _context.ProjId, _context.DeptId, true).ToList();
                    if (_entityCode == EntityCode.Test)
                    {
                        // Test print pages drop the Steps and ExpectedResult columns.
                        metadata.RemoveAll(x =>
                           (x.Name == "Steps") ||
                           (x.Name == "ExpectedResult")
                           );
                    }
                    if (_entityCode == EntityCode.TestRun)
                    {
                        // TestRun start and finish columns are shown as read-only date-time values
                        // on the print page.
                        foreach (var metadataRow in metadata.Where(x => (x.Name == "DateStarted") || (x.Name == "DateFinished")))
                        {
                            metadataRow.IntFieldType = (int)FieldTypes.DateTimeReadOnly;
                            metadataRow.FieldType = FieldTypes.DateTimeReadOnly.ToString();
                        }
                    }
                    var folderIdField = metadata.FirstOrDefault(x => x.Name == "FolderId");
                    if (folderIdField != null)
                    {
                        // The FolderId column is renamed so that the print page shows folder names
                        // instead of ids.
                        folderIdField.Name = "FolderName";
                    }

                    // This rename is called with false, unlike the export and search paths, which
                    // pass true.
                    ReplaceFieldHelper.ReplaceInternalValueOfFieldName(_entityCode, metadata, false);

                    var folderIdServiceRequestModel = request as IFolderIdDto;
                    var releaseIdServiceRequestModel = request as IReleaseDto;
                    
                    var model = new ListingPrintModel
                    {
                        EntityCode = _entityCode,
                        Columns = metadata,
                        Entities = domainEntities.Results,
                        Metadata = domainEntities.Metadata,
                        FolderId = folderIdServiceRequestModel?.FolderId,
                        ReleaseId = releaseIdServiceRequestModel?.ReleaseId,
                        ProjectId = _context.ProjId
                    };
                    return new HttpResult(model) { View = "ListingPrinterPage", ContentType = "text/html; charset=utf-8" };
                }
            }
            // A recognized output format returns a file, while an unknown format falls through to
            // the plain collection.
            if (request is IOutputFormatDto)
            {
                var format = ((IOutputFormatDto)request).OutputFormat.ToOutputFormat();
                if (format != OutputFormat.Unknown)
                {
                    return GetResult(domainEntities, format);
                }
            }
            return domainEntities;
        }

        // Lists candidate entities for linking: at most 1000 rows, newest first, optionally
        // narrowed by folder, closed state and a search term.
        public ElementsForLinkingResponseCollection Get(TComboForLinkingRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                Expression<Func<TDomainEntity, bool>> queryableFilter = null;
                Expression<Func<TDomainEntity, bool>> searchQueryableFilter = null;
                if (typeof(TDomainEntity).HasInterface(typeof(IHasFolder)))
                {
                    // A missing folder means the root. Positive ids are checked for existence
                    // first, and negative ids skip the folder restriction.
                    var folderId = r.FolderId ?? 0;
                    if (folderId >= 0)
                    {
                        if (folderId > 0)
                        {
                            _serviceHelpers.CheckingExistenceOfFolder(folderId);
                        }
                        // Inactive folders are shown only when closed items are not hidden.
                        queryableFilter = GetFolderIdExpression(folderId, !r.DontShowClosed);
                    }
                }
                // Hiding closed items removes statuses containing "Closed" and, where the entity
                // has IsActive, inactive rows.
                if (r.DontShowClosed)
                {
                    if (typeof(TDomainEntity).HasInterface(typeof(IHasStatusCode)))
                    {
                        queryableFilter = queryableFilter.And(CreateIHasStatusCodeExpression("Closed", true));
                    }
                    if (typeof(TDomainEntity).HasInterface(typeof(IHasIsActive)))
                    {
                        queryableFilter = queryableFilter.And(CreateIHasIsActiveExpression(true));
                    }
                }
                // The search applies only to the fetched rows. The count below uses the filter
                // without the search, so it reports all linkable items.
                searchQueryableFilter = queryableFilter;
                if (typeof(TDomainEntity).HasInterface(typeof(IHasTitle)))
                {
                    if (!string.IsNullOrWhiteSpace(r.Search))
                    {
                        // A search made only of digits also matches ids containing those digits,
                        // so "42" finds titles containing "42" and ids such as 142.
                        if (r.Search.All(char.IsDigit))
                        {
                            searchQueryableFilter = queryableFilter.And(CreateIHasTitleExpressionForSearchByTitle(r.Search)
                                .Or(CreateExpressionForSearchById(r.Search)));
                        }
                        else
                        {
                            searchQueryableFilter = queryableFilter.And(CreateIHasTitleExpressionForSearchByTitle(r.Search));

                        }
                    }
                }

                var pagingParams = new PagingParams { Offset = 0, Limit = 1000 };
                var sortedFields = new Dictionary<string, bool>();
                // Keys set to false sort descending, giving newest updated first, or highest Id
                // first when there is no DateUpdated.
                if (typeof(TDomainEntity).HasInterface(typeof(IHasDateUpdated)))
                {
                    sortedFields.Add("DateUpdated", false);
                }
                else
                {
                    sortedFields.Add("Id", false);
                }
                // Sorting is built directly on entity field names, with no mapping from response
                // DTO names.
                var sortingParams = _sortingParamsFactory.CreateSortingParams<TDomainEntity>(sortedFields);
                var entities = _manager.GetCollection(searchQueryableFilter, pagingParams, sortingParams).ToList();
                var count = _manager.Count(queryableFilter);
                var result = _mapper.MapToResponse<ElementsForLinkingResponse, TDomainEntity>(entities, null, count);
                foreach (var res in result.Results)
                {
                    _unicodeHelper.Decode(res);
                }
                var response = new ElementsForLinkingResponseCollection
                {
                    Metadata = result.Metadata,
                    Results = result.Results.ToList()
                };
                return response;
            });
        }

        public SyncItemsReponseCollection Get(TSyncItemsRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var id = r.Id;
                var projectId = _context.ProjId;
                
                // Returns the sync items in the current project for this entity type whose Id
                // equals the requested id.
                var items = _syncItemManager.GetCollection(x => x.ProjectId == projectId && x.Id == id && x.EntityCode == _entityCode.ToString(), null).ToList();
                // The total passed to the mapper is just the number of items returned.
                var bugTrackStatusInfo = _mapper.MapToResponse<SyncItemResponse, SyncItem>(items, null, items.Count);
                return new SyncItemsReponseCollection
                {
                    Metadata = bugTrackStatusInfo.Metadata,
                    Results = bugTrackStatusInfo.Results.ToList()
                };
            });
        }
        
        #endregion

        #region Delete

        public void Delete(TDeleteRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // Removes by id alone. The request is cast to IRequestById<int> to read it.
                _manager.Remove(((IRequestById<int>)r).Id);
            });
        }

        #endregion

        #region Patch

        // Applies a partial update onto the stored entity and returns the updated DTO.
        public TSingleResponse Patch(TPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var entityFromDatabase = _manager.Get(r.Id);
                // A request without changes returns the stored entity mapped as it is, with no
                // update and no unicode decoding.
                if (!r.HasChanges<int>())
                {
                    return _mapper.MapToResponse<TSingleResponse, TDomainEntity>(entityFromDatabase);
                }
                // The mapper merges the request's values onto the entity loaded from the database,
                // so fields that are not sent keep their stored values.
                var entity = _mapper.MapFromRequest<TDomainEntity, TPatchRequest>(r, entityFromDatabase);
                var domainEntity = _manager.Update(entity);
                var response = _mapper.MapToResponse<TSingleResponse, TDomainEntity>(domainEntity);
                _unicodeHelper.Decode(response);
                return response;
            });
        }

        #endregion

        #region Post

        // Virtual so that derived services can replace creation. The base version maps, stamps the
        // updating user where supported, adds and returns the result.
        public virtual TSingleResponse Post(TPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var entity = _mapper.MapFromRequest<TDomainEntity, TPostRequest>(r);
                if (entity is IHasUpdateUser)
                {
                    ((IHasUpdateUser)entity).UpdateUserId = _context.UserId;
                }
                var domainEntity = _manager.Add(entity);
                var response = _mapper.MapToResponse<TSingleResponse, TDomainEntity>(domainEntity);
                _unicodeHelper.Decode(response);
                return response;
            });
        }

        #endregion

        #region Get Combobox

        // Returns id/title pairs for a combobox, with a total count over the same filter.
        public ComboboxResponse Get(TRequestCombobox request)
        {
            return ExecuteRequest(request, r =>
            {
                Expression<Func<TDomainEntity, bool>> queryableFilter = null;
                if (typeof(TDomainEntity).HasInterface(typeof(IHasFolder)))
                {
                    var folderId = r.FolderId ?? 0;
                    // Only a positive folder id restricts results. Such a folder must exist, and
                    // only active folders are matched.
                    if (folderId > 0)
                    {
                        _serviceHelpers.CheckingExistenceOfFolder(folderId);
                        queryableFilter = queryableFilter.And(GetFolderIdExpression(folderId, false));
                    }
                }

                // saveSettings keeps its default of true, so a FilterId on a combobox request is
                // also stored as the user's last filter.
                queryableFilter = queryableFilter.And(GetFilterIdExpression(r as IFilterIdDto, listTypeCode: null));
                bool hasTitleEntity = false;
                Expression<Func<TDomainEntity, object>> selectExpression = null;
                if (typeof(TDomainEntity).HasInterface(typeof(IHasTitle)))
                {
                    hasTitleEntity = true;
                    // Here Filter is a title substring and not a filter expression.
                    if (!string.IsNullOrWhiteSpace(r.Filter))
                    {
                        queryableFilter = queryableFilter.And(CreateIHasTitleExpressionForSearchByTitle(r.Filter));
                    }
                    selectExpression = CreateIHasTitleExpression();
                }
                if ((typeof(TDomainEntity).HasInterface(typeof(IHasIsActive))) && (!r.ShowInactive))
                {
                    queryableFilter = queryableFilter.And(CreateIHasIsActiveExpression(true));
                }

                // Only Id and, for entities with titles, Title are loaded.
                var fieldParams = _fieldsParamsFactory.CreateFieldsParams(x => x.Id, selectExpression);
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                var entities = _manager.GetCollection(queryableFilter, pagingParams, null, fieldParams).ToList();
                // Total counts every match, while Count is the size of the returned page.
                var total = _manager.Count(queryableFilter);

                return new ComboboxResponse
                {
                    Total = total,
                    Count = entities.Count,
                    Items = entities.Select(x => new ComboboxItem
                    {
                        Value = x.Id.ToString(),
                        Caption = hasTitleEntity ? _unicodeHelper.Decode(((IHasTitle)x).Title) : string.Empty
                    }).ToList()
                };
            });
        }

        #endregion

        #region Get All Fields

        // Serves TDragAll requests with the same listing pipeline, with no print view or export
        // handling.
        public object GetAllField(TDragAll request)
        {
            return ExecuteRequest(request, rq => GetCollection(rq));
        }

        // Follows the same steps as the TGetAllRequest overload, including preference saving,
        // id-first paging, batched loads, linked items and integration links.
        protected CollectionResponseBase<TSingleResponse> GetCollection(TDragAll request, string listTypeCode = null)
        {
            var saveSettings = request.SaveSettings;
            if (saveSettings)
            {
                SaveListingShowInactive(request as IShowInactiveDto, _context.UserId, _context.ProjId, _context.DeptId);
            }
            var pagingParams = GetPagingParams(request);
            var sortingParams = GetSortingParams(request as ISortingDto, saveSettings, listTypeCode)?.ToList();
            // Each builder may store its preference before the parts are ANDed, exactly as in the
            // other overload.
            Expression<Func<TDomainEntity, bool>> queryableFilter = AND(
                GetFilterExpression(request as IFilterDto),
                GetFilterIdExpression(request as IFilterIdDto, saveSettings, listTypeCode),
                GetFolderIdExpression(request as IFolderIdDto, saveSettings),
                GetReleaseExpression(request as IReleaseDto, saveSettings),
                GetSearchExpression(request as ISearchDto, saveSettings, listTypeCode),
                GetGroupingExpression(request as IGroupingDto, saveSettings, listTypeCode),
                GetPeriodExpression(request as IPeriodDto)
            );
            // Inactive rows are hidden unless ShowInactive is true, for entities that have
            // IsActive.
            if (request is IShowInactiveDto && typeof(TDomainEntity).HasInterface(typeof(IHasIsActive)))
            {
                if (!(((IShowInactiveDto)request).ShowInactive ?? false))
                {
                    queryableFilter = queryableFilter.And(CreateIHasIsActiveExpression(true));
                }
            }
            // Only ids are fetched for the requested page, and the full entities are loaded below.
            var entities = _manager
                .GetCollection(queryableFilter, pagingParams, sortingParams, new IFieldParam<TDomainEntity>[] { new FieldParam<TDomainEntity> { Field = x => x.Id } })
                .Select(c => c.Id)
                .ToArray();
            var domainEntities = new List<TDomainEntity>();
            var outputFormat = (request as IOutputFormatDto)?.OutputFormat?.ToOutputFormat() ?? OutputFormat.Unknown;
            // Loads entities in chunks of countOfEntitiesForOneGetOperation, with at least one
            // pass even when there are no ids.
            do
            {
                if (entities.Length <= countOfEntitiesForOneGetOperation)
                {
                    // Single-row pages and export formats load full entities, and other listings
                    // use the truncated load.
                    domainEntities.AddRange((pagingParams?.Limit != 1 && outputFormat == OutputFormat.Unknown)
                        ? _manager.GetCollectionTruncated(x => entities.Contains(x.Id), null, sortingParams, null)
                        : _manager.GetCollection(x => entities.Contains(x.Id), null, sortingParams, null));
                    break;
                }
                var idsForSearch = entities.Take(countOfEntitiesForOneGetOperation).ToArray();
                domainEntities.AddRange((pagingParams?.Limit != 1 && outputFormat == OutputFormat.Unknown)
                    ? _manager.GetCollectionTruncated(x => idsForSearch.Contains(x.Id), null, sortingParams, null)
                    : _manager.GetCollection(x => idsForSearch.Contains(x.Id), null, sortingParams, null));
                entities = entities.Except(idsForSearch).ToArray();
            } while (entities.Length != 0);
            // The total ignores paging and reflects every match for the pager.
            var count = _manager.Count(queryableFilter);
            var linkedItems = new List<LinkedItem>();
            var isIncludeLinkedItems = (request is IIncludeLinkedItemsDto) && ((request as IIncludeLinkedItemsDto).IncludeLinkedItems);
            var hasLinkedItems = typeof(TSingleResponse).HasInterface(typeof(ILinkedItemsDto));
            var hasIntegrationKeys = typeof(TSingleResponse).HasInterface(typeof(IIntegrationKeysDto));
            if (isIncludeLinkedItems)
            {
                if (domainEntities.Any())
                {
                    var itemsIds = domainEntities.Select(x => x.Id).ToArray();
                    var filterEntityCode = _entityCode.ToString();
                    // List entities need a ListTypeCode in the context before linked items can be
                    // looked up.
                    if (_entityCode == EntityCode.List)
                    {
                        if (string.IsNullOrWhiteSpace(_context.ListTypeCode))
                        {
                            throw new ArgumentException("ListTypeCode is missing in the request context.");
                        }
                        filterEntityCode = $"{EntityCode.List}-{_context.ListTypeCode}";
                    }
                    // Linked items are fetched in the same 10000-id chunks, matched by FKId.
                    do
                    {
                        if (itemsIds.Length <= countOfEntitiesForOneGetOperation)
                        {
                            linkedItems.AddRange(_linkedItemManager.GetCollection(x => x.EntityCode == filterEntityCode && itemsIds.Contains(x.FKId)));
                            break;
                        }
                        var idsForSearch = itemsIds.Take(countOfEntitiesForOneGetOperation).ToArray();
                        linkedItems.AddRange(_linkedItemManager.GetCollection(x => x.EntityCode == filterEntityCode && idsForSearch.Contains(x.FKId)));
                        itemsIds = itemsIds.Except(idsForSearch).ToArray();
                    }
                    while (itemsIds.Length != 0);
                }
            }
            var response = _mapper.MapToResponse<TSingleResponse, TDomainEntity>(domainEntities, pagingParams, count);
            if (response?.Results != null)
            {
                var isToHtmlConvert = false;
                var isTestStepToHtmlConvert = false;
                // HTML conversion happens only for formats other than Unknown, Xml and PdfPrint,
                // and only with the rich-text editor enabled.
                switch (outputFormat)
                {
                    case OutputFormat.Unknown:
                    case OutputFormat.Xml:
                    case OutputFormat.PdfPrint:
                        break;
                    default:
                        isToHtmlConvert = _preferenceManager.GetRichTextEditorEnabled(_entityCode, _context.DeptId);
                        if (_entityCode == EntityCode.Test)
                        {
                            isTestStepToHtmlConvert = _preferenceManager.GetRichTextEditorEnabled(EntityCode.TestStep, _context.DeptId);
                        }
                        break;
                }
                foreach (var res in response.Results)
                {
                    if (isToHtmlConvert)
                    {
                        _htmlConverterHelper.Convert(res);
                    }
                    if (isTestStepToHtmlConvert)
                    {
                        // This relies on Test responses being TestResponseSingle.
                        var testResponseSingle = res as TestResponseSingle;
                        if (testResponseSingle.TestStep != null && testResponseSingle.TestStep.Any())
                        {
                            foreach (var testStep in testResponseSingle.TestStep)
                            {
                                _htmlConverterHelper.Convert(testStep);
                            }
                        }
                    }
                    _unicodeHelper.Decode(res);
                    if (hasLinkedItems)
                    {
                        var linkedItemsDto = (ILinkedItemsDto)res;
                        // Links are counted per linked entity code for this result.
                        var linkedGroups = linkedItems
                            .Where(x => x.FKId == res.Id)
                            .GroupBy(x => x.LinkedEntityCode)
                            .ToList();
                        if (linkedGroups.Any())
                        {
                            if (linkedItemsDto.LinkedItems == null)
                            {
                                linkedItemsDto.LinkedItems = new Dictionary<string, int>();
                            }
                            foreach (var linkedGroup in linkedGroups)
                            {
                                linkedItemsDto.LinkedItems.Add(linkedGroup.Key, linkedGroup.Count());
                            }
                        }
                    }
                    if (hasIntegrationKeys)
                    {
                        var queryResultDto = (IIntegrationKeysDto)res;
                        var integrationKeys = queryResultDto.IntegrationKeys;
                        if (!string.IsNullOrEmpty(integrationKeys))
                        {
                            // Integration keys are replaced by link JSON, or by null when
                            // conversion fails.
                            queryResultDto.IntegrationKeys = ConvertIntegrationKeysToLinks(integrationKeys);
                        }
                    }
                }
            }
            return response;
        }

        #endregion
    }
}
