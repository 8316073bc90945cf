/*
 * Implements generic REST endpoints for one kind of domain entity: get by id, a filtered listing
 * with optional CSV or XML output, lookups for linking and comboboxes, sync items, delete, patch
 * and post. Each public handler runs its work through ExecuteRequest from the base class, uses
 * TManager for storage and uses IDtoMapper to convert between domain entities and response DTOs. A
 * listing request becomes a chain of LINQ predicates, parsed against the response type or built by
 * hand as expression trees, mapped to the domain type and joined with And before the manager
 * query. When SaveSettings is set, most builders also store the user's choices through the
 * preference manager, so a listing call both reads and writes per-user, per-project settings. The
 * alias maps _forwardReplace and _backReplace translate between field names used in requests and
 * responses and the names in field metadata.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Extensions;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Test;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Common;
using ServiceStack.Common.Web;
using ServiceStack.OrmLite;
using ServiceStack.ServiceHost;
using ServiceStack.Text;

namespace ralbeRio.Service.Common {
 public abstract partial class CommonRestService<
  TDomainEntity,
  TManager,
  TSingleResponse,
  TGetByIdRequest,
  TGetAllRequest,
  TDeleteRequest,
  TPatchRequest,
  TPostRequest,
  TComboForLinkingRequest,
  TSyncItemsRequest,
  TRequestCombobox
 > : SecureRequestServiceBase, IRelatedTo<TDomainEntity>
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
   where TRequestCombobox : class, IRequestCombobox, IReturn<ComboboxResponse>, IRelatedTo<TDomainEntity> {
  /// <summary>
  /// Storage gateway for TDomainEntity; every handler below reads or writes entities only through
  /// it.
  /// </summary>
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
  private readonly ILinkedItemManager _linkedItemManager;
  private readonly IFieldsParamsFactory _fieldsParamsFactory;

  /// <summary>
  /// Code of TDomainEntity, worked out once in the constructor; it keys preferences, metadata,
  /// linked items, sync items and saved filters for this service.
  /// </summary>
  protected readonly EntityCode _entityCode;
  /// <summary>
  /// Reverse alias map, from metadata name to response name, used to rename metadata fields and the
  /// SearchWhere value.
  /// </summary>
  protected readonly Dictionary<string, string> _backReplace;
  /// <summary>
  /// Alias map from response field name to metadata name, used when grouping looks up a field's
  /// metadata.
  /// </summary>
  protected readonly Dictionary<string, string> _forwardReplace;

  /// <summary>
  /// Aliases shared by every service; with the constructor's aliases they form _forwardReplace.
  /// </summary>
  static readonly Dictionary<string, string> _commonReplace = new Dictionary<string, string> {
   {"FolderName", "FolderId"},
  };

  /// <summary>
  /// Largest number of ids put into one Contains query when GetCollection loads full entities by
  /// id.
  /// </summary>
  private const int countOfEntitiesForOneGetOperation = 10000;

  /// <summary>
  /// Swaps keys and values; for example {"FolderName":"FolderId"} becomes
  /// {"FolderId":"FolderName"}. If two keys share a value, the key enumerated last wins; a null
  /// source gives null.
  /// </summary>
  protected static Dictionary<string, string> Invert(Dictionary<string, string> source) {
   if (source == null) {
    return null;
   }

   var target = new Dictionary<string, string>();
   foreach (var pair in source) {
    target[pair.Value] = pair.Key;
   }

   return target;
  }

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
   Dictionary<string, string> aliases,
   ILinkedItemManager linkedItemManager,
   IQacServiceCache qacServiceCache,
   ICachingContext cachingContext,
   IFieldsParamsFactory fieldsParamsFactory)
   : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext) {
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
   // Entity code and alias maps are fixed per closed generic type, so they are computed once here
   // rather than on each request.
   _entityCode = EntityExtension.GetEntityCode<TDomainEntity>();
   _forwardReplace = _commonReplace.CombineWith(aliases);
   // _backReplace must be built from the combined map so that the per-service aliases can be
   // reversed as well.
   _backReplace = Invert(_forwardReplace);
  }

  #region Get request by Id

  /// <summary>
  ///   Gets the entity of type <typeparamref name="TSingleResponse" /> by <paramref name="request" /> with <paramref name="request.Id" />
  /// </summary>
  /// <param name="request">The request serialized from url</param>
  /// <returns>The entity of type <typeparamref name="TSingleResponse" /> by <paramref name="request" /> with <paramref name="request.Id" /></returns>
  public TSingleResponse Get(TGetByIdRequest request) {
   // Loads the entity by id, maps it to the response DTO, then decodes its text fields before
   // returning it.
   return ExecuteRequest(request, rq => {
    TDomainEntity entity = _manager.Get(rq.Id);
    TSingleResponse result = _mapper.MapToResponse<TSingleResponse, TDomainEntity>(entity);
    _unicodeHelper.Decode(result);

    return result;
   });
  }

  #endregion


  #region Get request all

  /// <summary>
  /// Folds the given predicates left to right with the And extension, starting from null, so a call
  /// with no expressions returns null. GetCollection passes the raw results of its builders, and
  /// several of them return null when they do not apply.
  /// </summary>
  protected static System.Linq.Expressions.Expression<Func<T, bool>> AND<T>(
   params System.Linq.Expressions.Expression<Func<T, bool>>[] expressions) where T : class {
   System.Linq.Expressions.Expression<Func<T, bool>> result = null;
   foreach (System.Linq.Expressions.Expression<Func<T, bool>> expression in expressions) {
    result = result.And(expression);
   }
   return result;
  }

  /// <summary>
  ///   Saves user showInactive preference for all listings
  /// </summary>
  /// <param name="request">The request serialized from url. Can be null</param>
  private void SaveListingShowInactive(IShowInactiveDto request, int userId, int projId, int deptId) {
   // A request without show-inactive support leaves every stored preference as it is.
   if (request == null) {
    return;
   }
   // The same flag, with null read as false, is stored for four listings: entity, folder and
   // release preferences are keyed by project, while the project listing preference is keyed by
   // department.
   _preferenceManager.SaveListingShowInactive(_entityCode, request.ShowInactive ?? false, userId, projId);
   _preferenceManager.SaveFoldersShowInactive(_entityCode, request.ShowInactive ?? false, userId, projId);
   _preferenceManager.SaveProjectsShowInactive(_entityCode, request.ShowInactive ?? false, userId, deptId);
   _preferenceManager.SaveReleasesShowInactive(_entityCode, request.ShowInactive ?? false, userId, projId);
  }

  /// <summary>
  /// Works out the page window; with no request there are no paging params at all.
  /// </summary>
  private IPagingParams GetPagingParams(IRequestAll request) {
   if (request == null) {
    return null;
   }

   // File output keeps the request's offset and limit as they are, so an export neither reads nor
   // saves the stored page size.
   if (!string.IsNullOrEmpty((request as IOutputFormatDto)?.OutputFormat)) {
    return new PagingParams {Offset = request.Offset, Limit = request.Limit};
   }

   // A missing limit falls back to the user's stored page size for the current entity and project.
   int limit =
    request.Limit == null
     ? _preferenceManager.GetPageSize(_context.EntityCode, _context.ProjId, _context.UserId)
     : request.Limit.Value;
   // Only an explicit limit can be saved: when Limit is null the lifted comparison is false, and
   // limits above SavePagingThreshold are never stored.
   if (request.SaveSettings && request.Limit <= Paging.SavePagingThreshold) {
    _preferenceManager.SavePageSize(_context.EntityCode, limit, _context.ProjId, _context.UserId);
   }

   return _pagingParamsFactory.CreatePagingParam(request.Offset, limit);
  }

  /// <summary>
  /// Turns entries such as "Title desc" into sorting params on the domain entity, optionally
  /// storing them as the user's sort order.
  /// </summary>
  private IEnumerable<ISortingParams<TDomainEntity>> GetSortingParams(ISortingDto request, bool saveSettings) {
   if (request == null) {
    return null;
   }

   // No sort keys returns null; with saveSettings it also stores an empty dictionary, so the saved
   // sort order is cleared.
   if (request.Sorting == null || request.Sorting.IsEmpty()) {
    if (saveSettings) {
     _preferenceManager.SaveSorting(new Dictionary<string, bool>(), _entityCode, _context.UserId,
      _context.ProjId);
    }

    return null;
   }

   var sortingDictionary = new Dictionary<string, bool>();
   foreach (string sorting in request.Sorting) {
    if (string.IsNullOrWhiteSpace(sorting)) {
     continue;
    }

    // Each entry is split on spaces: the first word is the field, the second decides the
    // direction.
    var fieldDescription = sorting.Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries);
    if (fieldDescription.IsEmpty()) {
     continue;
    }

    // Descending only when a second word contains "desc" in any case: "Title DESC" gives false,
    // while "Title" and "Title asc" give true. A repeated field keeps the direction of its last
    // entry.
    bool ascending = fieldDescription.Length <= 1 || !fieldDescription[1].ToLower().Contains("desc");
    sortingDictionary[fieldDescription[0]] = ascending;
   }

   // Sort keys use response field names, so the params are built on TSingleResponse first and then
   // mapped to domain properties.
   IEnumerable<ISortingParams<TSingleResponse>> sortingParamsOfTSingleResponse =
    _sortingParamsFactory.CreateSortingParams<TSingleResponse>(sortingDictionary);
   IEnumerable<ISortingParams<TDomainEntity>> sortingParamsOfTDomainEntity =
    _mapper.MapSorting<TSingleResponse, TDomainEntity>(sortingParamsOfTSingleResponse);

   // The mapped domain params are what gets stored, not the raw strings from the request.
   if (saveSettings) {
    _preferenceManager.SaveSorting(sortingParamsOfTDomainEntity.ToDictionary(), _entityCode, _context.UserId,
     _context.ProjId);
   }

   return sortingParamsOfTDomainEntity;
  }

  /// <summary>
  /// Parses the free-text filter against the response type's properties, then maps the resulting
  /// predicate onto the domain entity.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> GetFilterExpression(IFilterDto request) {
   if (string.IsNullOrWhiteSpace(((IFilterDto)request)?.Filter)) {
    return null;
   }

   Expression<Func<TSingleResponse, bool>> filterExpression =
    _expressionParser.Parse<TSingleResponse>(((IFilterDto)request)?.Filter);

   return _mapper.MapExpression<TSingleResponse, TDomainEntity>(filterExpression);
  }

  /// <summary>
  /// Turns a stored filter id into a raw SQL where clause; saveSettings defaults to true, so
  /// callers that omit it also record the filter as the user's last one.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> GetFilterIdExpression(
   IFilterIdDto request, bool saveSettings = true) {
   if (request?.FilterId == null) {
    return null;
   }

   int id = request.FilterId.Value;
   // Negative ids are treated as 0, meaning no filter.
   if (id < 0) {
    id = 0;
   }

   Expression<Func<TDomainEntity, bool>> result = null;
   if (id > 0) {
    // The stored filter is looked up as a SQL string for this entity, project, department and
    // user, and OrmLite's Sql.CustomWhere inserts it into the query as it is.
    string filterString = _filterManager.GetFilterString(id, _entityCode.ToString(), _context.ProjId, _context.DeptId, _context.UserId);
    result = x => Sql.CustomWhere(filterString);
   }

   // Id 0 is saved too, which records that no filter is selected.
   if (saveSettings) {
    _preferenceManager.SaveLastFilter(id, _entityCode, _context.UserId, _context.ProjId);
   }

   return result;
  }

  /// <summary>
  /// Applies only to entities that implement IHasFolder; all other entities get no folder
  /// condition.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> GetFolderIdExpression(IFolderIdDto request, bool saveSettings) {
   if (!typeof(TDomainEntity).HasInterface(typeof(IHasFolder))) {
    return null;
   }

   if (request == null) {
    return null;
   }

   // A missing FolderId means 0 (all folders); a negative id gives no condition and is not saved.
   int folderId = request.FolderId ?? 0;
   if (folderId < 0) {
    return null;
   }

   // Whether inactive folders are shown comes from the same request when it also carries
   // ShowInactive.
   bool showInactive = (request as IShowInactiveDto)?.ShowInactive ?? false;

   if (saveSettings) {
    _preferenceManager.SaveLastFolder(folderId, _entityCode, _context.UserId, _context.ProjId);
   }

   return GetFolderIdExpression(folderId, showInactive);
  }

  /// <summary>
  /// The release condition and the saving of its preference are both handled by the service
  /// helpers.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> GetReleaseExpression(IReleaseDto request, bool saveSettings) {
   return _serviceHelpers.GetReleaseExpression<TDomainEntity>(request, _entityCode, _context.ProjId, _context.DeptId,
    _context.UserId, saveSettings);
  }

  /// <summary>
  /// Builds the folder predicate. Folder 0 means all folders, minus those that are inactive unless
  /// showInactive is set; a positive id means that folder and all of its subfolders.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> GetFolderIdExpression(int folderId, bool showInactive) {
   if (folderId < 0) {
    return null;
   }

   var ids = new List<int>();

   // For all folders with inactive ones shown, no predicate is needed.
   if (folderId == 0) {
    if (showInactive) {
     return null;
    }

    List<int> inactiveFolderIds =
     _folderManager.GetCollection(f => !f.IsActive)
      .Select(f => f.Id)
      .ToList();
    // If no folder is inactive there is nothing to exclude, so no predicate is returned.
    if (inactiveFolderIds.Count == 0) {
     return null;
    }

    ids.AddRange(inactiveFolderIds);

    // Build the following expression:
    // (TDomainEntity x) => !ids.Contains(x.FolderId)

    ParameterExpression parameter = Expression.Parameter(typeof(TDomainEntity), "x");
    MemberExpression member = Expression.Property(parameter, "FolderId");

    ConstantExpression constant = Expression.Constant(ids);
    return Expression.Lambda<Func<TDomainEntity, bool>>(
     Expression.Not(Expression.Call(typeof(Enumerable), "Contains", new[] {member.Type}, constant,
      member)), parameter);
   }

   // An id with no matching folder record still filters by exact FolderId, which matches nothing
   // if no item uses that id.
   Folder folder = _folderManager.Get(folderId);
   if (folder == null) {
    return CreateIHasFolderExpression(folderId);
   }

   //(TDomainEntity x) => {
   //  x.FolderId == id ||
   //  x.FolderName.StartsWith($"{folder.FullFolderName}/")
   // }

   ParameterExpression parameterX = Expression.Parameter(typeof(TDomainEntity), "x");
   MemberExpression memberFolderId = Expression.Property(parameterX, "FolderId");
   MemberExpression memberFolderName = Expression.Property(parameterX, "FolderName");

   BinaryExpression equalExpression = Expression.Equal(memberFolderId, Expression.Constant(folderId));

   MethodInfo startsWith = typeof(string).GetMethod("StartsWith", new[] {typeof(string)});
   MethodCallExpression startsWithExpression = Expression.Call(memberFolderName, startsWith,
    Expression.Constant(string.Format("{0}/", folder.FullFolderName)));

   return Expression.Lambda<Func<TDomainEntity, bool>>(Expression.Or(equalExpression, startsWithExpression),
    parameterX);
  }

  /// <summary>
  /// Builds x =&gt; foldersIds.Contains(x.FolderId) with the id sequence embedded as a constant.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> CreateIHasFolderExpression(
   IEnumerable<int> foldersIds) {
   //(TDomainEntity x) => {
   //  foldersIds.Contains(x.FolderId)
   // }
   ParameterExpression paramX = Expression.Parameter(typeof(TDomainEntity), "x");
   MemberExpression folderIdExpression = Expression.Property(paramX, "FolderId");
   ConstantExpression constant = Expression.Constant(foldersIds);
   return Expression.Lambda<Func<TDomainEntity, bool>>(
    Expression.Call(typeof(Enumerable), "Contains", new[] {folderIdExpression.Type}, constant,
     folderIdExpression), paramX);
  }

  private Expression<Func<TDomainEntity, bool>> CreateIHasFolderExpression(int folderId) {
   return CreateIHasFolderExpression(new[] {folderId});
  }

  /// <summary>
  /// Builds x =&gt; x.Title.Contains(title), finding Contains by reflection on the type of
  /// IHasTitle.Title; returns null if no such method is found.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> CreateIHasTitleExpressionForSearchByTitle(string title) {
   //   (TDomainEntity x) => {
   //x.Title.Contains(title)
   //}
   ParameterExpression paramX = Expression.Parameter(typeof(TDomainEntity), "x");
   MemberExpression titleExpression = Expression.Property(paramX, "Title");
   MethodInfo titleContains =
    typeof(IHasTitle).GetProperty("Title")?.PropertyType.GetMethod("Contains");
   if (titleContains == null) {
    return null;
   }

   return Expression.Lambda<Func<TDomainEntity, bool>>(
    Expression.Call(titleExpression, titleContains, Expression.Constant(title)), paramX);
  }

  /// <summary>
  /// Selector for the Title property, boxed to object, so it can be passed as a field list to load
  /// only that column.
  /// </summary>
  private Expression<Func<TDomainEntity, object>> CreateIHasTitleExpression() {
   //(TDomainEntity x) => {
   //  x.Title
   // }
   ParameterExpression paramX = Expression.Parameter(typeof(TDomainEntity), "x");
   return Expression.Lambda<Func<TDomainEntity, object>>(Expression.Property(paramX, "Title"),
    paramX);
  }

  /// <summary>
  /// Builds x =&gt; x.StatusCode.Contains(statusCode), negated when inverse is true; the linking
  /// lookup uses "Closed" with inverse to drop every status containing that word.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> CreateIHasStatusCodeExpression(string statusCode, bool inverse) {
   //(TDomainEntity x) => {
   //x.StatusCode.Contains(statusCode)
   //}
   ParameterExpression paramX = Expression.Parameter(typeof(TDomainEntity), "x");
   MemberExpression statusExpression = Expression.Property(paramX, "StatusCode");
   MethodInfo titleContains =
    typeof(IHasStatusCode).GetProperty("StatusCode")?.PropertyType.GetMethod("Contains");
   if (titleContains == null) {
    return null;
   }

   MethodCallExpression containsExpression = Expression.Call(statusExpression, titleContains,
    Expression.Constant(statusCode));

   if (!inverse) {
    return Expression.Lambda<Func<TDomainEntity, bool>>(containsExpression, paramX);
   }

   UnaryExpression not = Expression.Not(containsExpression);
   return Expression.Lambda<Func<TDomainEntity, bool>>(not, paramX);
  }

  /// <summary>
  /// true gives x =&gt; x.IsActive and false gives x =&gt; !x.IsActive.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> CreateIHasIsActiveExpression(bool value) {
   //(TDomainEntity x) => {
   //  x.IsActive == value
   // }
   ParameterExpression paramX = Expression.Parameter(typeof(TDomainEntity), "x");
   MemberExpression isActiveExpression = Expression.Property(paramX, "IsActive");

   Expression expression;
   if (value) {
    expression = isActiveExpression;
   }
   else {
    expression = Expression.Not(isActiveExpression);
   }

   return Expression.Lambda<Func<TDomainEntity, bool>>(expression, paramX);
  }

  /// <summary>
  /// Renames metadata fields in place from metadata names to response names using _backReplace, for
  /// example FolderId to FolderName, so field names match the DTO properties. Only the first field
  /// with each name is renamed.
  /// </summary>
  private void ReplaceFieldsForSearch(IEnumerable<Metadata> metadata) {
   if (metadata == null) {
    return;
   }

   foreach (KeyValuePair<string, string> replace in _backReplace) {
    Metadata field = metadata.FirstOrDefault(x => x.Name == replace.Key);
    if (field != null) {
     field.Name = replace.Value;
    }
   }
  }

  /// <summary>
  /// Translates a SearchWhere name the same way, for example "FolderId" to "FolderName"; names with
  /// no alias pass through unchanged.
  /// </summary>
  private string GetReplacedSearchWhere(string searchWhere) {
   string result;
   if (_backReplace.TryGetValue(searchWhere, out result)) {
    return result;
   }

   return searchWhere;
  }

  /// <summary>
  /// The keyword search is saved before validation, so an empty search also overwrites the stored
  /// one.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> GetSearchExpression(ISearchDto request, bool saveSettings) {
   if (saveSettings && request != null) {
    _preferenceManager.SaveSearchByKeyword(
     new ZALNETIA.Common.Domain.SearchByKeyword {SearchWhat = request.SearchWhat, SearchWhere = request.SearchWhere}, _entityCode,
     _context.UserId, _context.ProjId);
   }

   // Both the text and the target field are needed; if either is blank there is no search
   // condition.
   if (string.IsNullOrWhiteSpace(request?.SearchWhat) || string.IsNullOrWhiteSpace(request?.SearchWhere)) {
    return null;
   }

   // Only project fields whose type is allowed for keyword search are offered, and they are
   // renamed so that SearchWhere can be matched by response name.
   IEnumerable<Metadata> fields =
    _metadataManager.GetProjectFields(_entityCode, _context.ProjId)
     .Where(x => FieldsForSearchByKeyword.AllowedFieldTypes.Contains(x.FieldType));
   ReplaceFieldsForSearch(fields);
   string searchWhere = GetReplacedSearchWhere(request.SearchWhere);
   Metadata field = fields.FirstOrDefault(x => x.Name == searchWhere);
   if (field != null) {
    // For SQL lookup comboboxes the searched text is rewritten by the filter manager before the
    // expression is built; this changes request.SearchWhat itself.
    switch (field.FieldType) {
     case "ComboBoxSQLLookUp":
      request.SearchWhat = _filterManager.CorrectValueForComboBoxSQLLookUpField(request.SearchWhat, searchWhere,
       "contains", _entityCode.ToString(), _context.ProjId);
      break;
     case "ComboBoxSQLLookUpSub":
      request.SearchWhat = _filterManager.CorrectValueForComboBoxSQLLookUpSubField(request.SearchWhat, searchWhere,
       "contains", _entityCode.ToString(), _context.ProjId);
      break;
    }
   }

   return SearchByKeywordHelper<TDomainEntity>.GetExpression(searchWhere, request.SearchWhat,
    fields.ToList(), _context.ProjId);
  }

  /// <summary>
  /// Applies only to entities with a creation date, and only when at least one bound is given.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> GetPeriodExpression(IPeriodDto request) {
   if (!typeof(TDomainEntity).HasInterface(typeof(IHasDateCreated))) {
    return null;
   }

   if (request == null || (!request.DateFrom.HasValue && !request.DateTo.HasValue)) {
    return null;
   }

   Expression<Func<TDomainEntity, bool>> result = null;
   if (request.DateFrom.HasValue) {
    //x => ((IHasDateCreated)x).DateCreated >= from
    var from = request.DateFrom;
    result = result.And(x => ((IHasDateCreated)x).DateCreated >= from);
   }

   if (request.DateTo.HasValue) {
    //x => ((IHasDateCreated)x).DateCreated <= to
    var to = request.DateTo;
    result = result.And(x => ((IHasDateCreated)x).DateCreated <= to);
   }

   return result;
  }

  /// <summary>
  /// Stores up to three grouping levels in order. A level is kept when either its field or its
  /// value is non-blank, so blank levels are dropped and an all-blank request saves an empty list.
  /// The request must not be null.
  /// </summary>
  private void SaveGrouping(IGroupingDto request) {
   var grouping = new List<GroupingItem>();
   if (!string.IsNullOrWhiteSpace(request.GroupingField1) || !string.IsNullOrWhiteSpace(request.GroupingValue1)) {
    grouping.Add(new GroupingItem {Name = request.GroupingField1, Value = request.GroupingValue1});
   }

   if (!string.IsNullOrWhiteSpace(request.GroupingField2) || !string.IsNullOrWhiteSpace(request.GroupingValue2)) {
    grouping.Add(new GroupingItem {Name = request.GroupingField2, Value = request.GroupingValue2});
   }

   if (!string.IsNullOrWhiteSpace(request.GroupingField3) || !string.IsNullOrWhiteSpace(request.GroupingValue3)) {
    grouping.Add(new GroupingItem {Name = request.GroupingField3, Value = request.GroupingValue3});
   }

   _preferenceManager.SaveGrouping(grouping, _entityCode, _context.UserId, _context.ProjId);
  }

  /// <summary>
  /// Turns each grouping level into an equality condition written in the expression parser's text
  /// syntax, then parses and maps it like a free-text filter.
  /// </summary>
  private Expression<Func<TDomainEntity, bool>> GetGroupingExpression(IGroupingDto request, bool saveSettings) {
   if (request == null) {
    return null;
   }

   Expression<Func<TDomainEntity, bool>> result = null;

   IEnumerable<Metadata> fields =
    _metadataManager.GetProjectFields(_entityCode, _context.ProjId);

   // Finds the field's metadata by name, ignoring case, after any forward alias (FolderName is
   // looked up as FolderId); an unknown field yields null.
   Func<string, string, Expression<Func<TDomainEntity, bool>>> createGroupingExpression =
    (fieldName, fieldValue) => {
     //x => x.Field == fieldValue
     Metadata field = fields.FirstOrDefault(x =>
      String.Equals(x.Name, _forwardReplace.ContainsKey(fieldName) ? _forwardReplace[fieldName] : fieldName,
       StringComparison.CurrentCultureIgnoreCase));
     if (field != null) {
      var expressionString = "";
      if (!string.IsNullOrWhiteSpace(fieldValue)) {
       // Single quotes are doubled because the value is placed inside quoted literals; "O'Neil"
       // becomes 'O''Neil'.
       fieldValue = fieldValue.Replace("'", "''");
      }

      // Built-in yes/no and checkbox fields are booleans: "Yes" becomes true, any other non-empty
      // value becomes false.
      if (!field.Name.StartsWith("Custom") &&
          (field.FieldType.IndexOf("yesno", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
           field.FieldType.IndexOf("checkbox", StringComparison.CurrentCultureIgnoreCase) >= 0)) {
       if (!string.IsNullOrEmpty(fieldValue)) {
        if (fieldValue == "Yes") {
         fieldValue = "true";
        }
        else {
         fieldValue = "false";
        }

        expressionString = $"{fieldName}={fieldValue}";
       }
       else {
        //Grouping value is "", but group has only items with field  = true
        expressionString = $"{fieldName}=true";
       }
      }
      else if (field.FieldType.IndexOf("numeric", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
               field.FieldType.IndexOf("percentage", StringComparison.CurrentCultureIgnoreCase) >= 0) {
       // Numeric fields check the response property's type: an empty group means "is empty" for
       // nullable or string properties and "= 0" for others, and string properties get their value
       // quoted.
       Type type = typeof(TSingleResponse)?.GetProperty(fieldName)?.PropertyType;
       if (string.IsNullOrEmpty(fieldValue)) {
        if ((System.Nullable.GetUnderlyingType(type) != null) || type == typeof(string)) {
         expressionString = $"{fieldName} is empty";
        }
        else {
         expressionString = $"{fieldName} = 0";
        }
       }
       else {
        if (type == typeof(string)) {
         expressionString = $"{fieldName}='{fieldValue}'";
        }
        else {
         expressionString = $"{fieldName}={fieldValue}";
        }
       }
      }
      else if (field.Name.StartsWith("Custom") &&
               field.FieldType.IndexOf("checkbox", StringComparison.CurrentCultureIgnoreCase) >= 0 &&
               (string.IsNullOrEmpty(fieldValue) || fieldValue == "No")) {
       expressionString = $"{fieldName}='{fieldValue}' Or {fieldName}='' Or {fieldName} is empty";
      }
      else if (field.FieldType.IndexOf("date", StringComparison.CurrentCultureIgnoreCase) >= 0) {
       // Date fields skip the parser: the helper returns a SQL condition that is injected directly
       // as raw SQL.
       expressionString = _serviceHelpers.GetDateFieldWhereCondition(fieldName, fieldValue);
       return x => Sql.CustomWhere(expressionString);
      }
      else {
       // Any other field compares as quoted text; an empty group value also matches empty fields.
       if (!string.IsNullOrEmpty(fieldValue)) {
        expressionString = $"{fieldName}='{fieldValue}'";
       }
       else {
        expressionString = $"{fieldName}='{fieldValue}' Or {fieldName} is empty";
       }
      }

      Expression<Func<TSingleResponse, bool>> filterExpression =
       _expressionParser.Parse<TSingleResponse>(expressionString);
      return _mapper.MapExpression<TSingleResponse, TDomainEntity>(filterExpression);
     }

     return null;
    };

   // A level with no field, or with the value "(All)", adds no condition.
   if (!string.IsNullOrWhiteSpace(request.GroupingField1) && request.GroupingValue1 != "(All)") {
    result = result.And(createGroupingExpression(request.GroupingField1, request.GroupingValue1));
   }

   if (!string.IsNullOrWhiteSpace(request.GroupingField2) && request.GroupingValue2 != "(All)") {
    result = result.And(createGroupingExpression(request.GroupingField2, request.GroupingValue2));
   }

   if (!string.IsNullOrWhiteSpace(request.GroupingField3) && request.GroupingValue3 != "(All)") {
    result = result.And(createGroupingExpression(request.GroupingField3, request.GroupingValue3));
   }

   // Saving happens after the conditions are built and uses the request values as they came in.
   if (saveSettings) {
    SaveGrouping(request);
   }

   return result;
  }

  /// <summary>
  /// Runs the listing query. It saves preferences, builds paging, sorting and the combined
  /// predicate, loads entities in two passes, counts the total, attaches linked-item counts and
  /// prepares each DTO for output.
  /// </summary>
  private CollectionResponseBase<TSingleResponse> GetCollection(TGetAllRequest request) {
   bool saveSettings = request.SaveSettings;
   if (saveSettings) {
    // Show-inactive preferences are stored first, before any other builder runs.
    SaveListingShowInactive(request as IShowInactiveDto, _context.UserId, _context.ProjId, _context.DeptId);
   }

   IPagingParams pagingParams = GetPagingParams(request);
   var sortingParams = GetSortingParams(request as ISortingDto, saveSettings)?.ToList();

   // Each builder is called only with the request interface it understands; a request that lacks
   // that interface gets null, and that part adds no condition.
   Expression<Func<TDomainEntity, bool>> predicate = AND(
    GetFilterExpression(request as IFilterDto),
    GetFilterIdExpression(request as IFilterIdDto, saveSettings),
    GetFolderIdExpression(request as IFolderIdDto, saveSettings),
    GetReleaseExpression(request as IReleaseDto, saveSettings),
    GetSearchExpression(request as ISearchDto, saveSettings),
    GetGroupingExpression(request as IGroupingDto, saveSettings),
    GetPeriodExpression(request as IPeriodDto));

   // Unless the request asks for inactive items, entities that have IsActive are limited to active
   // ones.
   if (request is IShowInactiveDto &&
       typeof(TDomainEntity).HasInterface(typeof(IHasIsActive)) &&
       !(((IShowInactiveDto)request).ShowInactive ?? false)) {
    predicate = predicate.And(CreateIHasIsActiveExpression(true));
   }

   // The first pass applies the predicate, paging and sorting but loads only the Id column, to
   // find which rows belong on this page.
   IEnumerable<TDomainEntity> entities = _manager.GetCollection(predicate,
    pagingParams, sortingParams,
    _fieldsParamsFactory.CreateFieldsParams<TDomainEntity>(x => x.Id));
   var ids = entities.Select(c => c.Id).ToArray();
   var dEntities = new List<TDomainEntity>();
   // The second pass loads full entities for those ids with the same sort order. Up to
   // countOfEntitiesForOneGetOperation ids are queried in one go; a longer list is queried in
   // slices of that size, and each slice is removed from ids with Except.
   do {
    if (ids.Count() <= countOfEntitiesForOneGetOperation) {
     dEntities = _manager.GetCollection(x => ids.Contains(x.Id), sortingParams).ToList();
     break;
    }

    var idsForSearch = ids.Take(countOfEntitiesForOneGetOperation).ToArray();
    dEntities.AddRange(_manager.GetCollection(x => idsForSearch.Contains(x.Id), sortingParams));

    ids = ids.Except(idsForSearch).ToArray();
   } while (ids.Count() != 0);

   // The total count uses the predicate without paging, so it covers every matching row, not just
   // this page.
   int count = _manager.Count(predicate);

   // Retrive linked items
   var linkedItems = new List<LinkedItem>();
   // Linked items are fetched in a single query for all loaded ids, and only when the request asks
   // for them.
   bool includeLinkedItems = request is IIncludeLinkedItemsDto && ((IIncludeLinkedItemsDto)request).IncludeLinkedItems;
   bool resultIncludeLinkedItems = typeof(TSingleResponse).HasInterface(typeof(ILinkedItemsDto));
   if (includeLinkedItems && dEntities.Any()) {
    var itemsIds = dEntities.Select(x => x.Id);
    linkedItems = _linkedItemManager.GetCollection(
     x => x.EntityCode == _entityCode.ToString() &&
          itemsIds.Contains(x.FKId)).ToList();
   }

   CollectionResponseBase<TSingleResponse> result =
    _mapper.MapToResponse<TSingleResponse, TDomainEntity>(dEntities, pagingParams, count);

   if (result?.Results != null) {
    bool containsRichFields = false;
    bool testStepEnabled = false;
    // Rich text is converted for Csv, Xml and None output when the department's rich-text editor
    // preference is on; for the Test entity, steps are converted when the TestStep preference is
    // on.
    if (request is IOutputFormatDto) {
     switch (((IOutputFormatDto)request).OutputFormat.ToOutputFormat()) {
      case OutputFormat.Csv:
      case OutputFormat.Xml:
      case OutputFormat.None: {
       containsRichFields =
        _preferenceManager.GetRichTextEditorEnabled(_entityCode, _context.DeptId);
       if (_entityCode == EntityCode.Test) {
        testStepEnabled = _preferenceManager.GetRichTextEditorEnabled(EntityCode.TestStep, _context.DeptId);
       }

       break;
      }
     }
    }

    // Each result is converted for HTML if needed, then its text is decoded, then linked items are
    // counted.
    foreach (TSingleResponse res in result.Results) {
     if (containsRichFields) {
      _htmlConverterHelper.Convert(res);
     }

     if (testStepEnabled) {
      var testResult = res as TestResponseSingle;
      if (testResult.TestStep != null && testResult.TestStep.Any()) {
       foreach (var step in testResult.TestStep) {
        _htmlConverterHelper.Convert(step);
       }
      }
     }

     _unicodeHelper.Decode(res);

     if (resultIncludeLinkedItems) {
      var responseWithLinksDto = (ILinkedItemsDto)res;

      // Links of this item are grouped by linked entity code, and each code is stored with its
      // count, for example {"Defect": 2}.
      List<IGrouping<string, LinkedItem>>
       group = linkedItems.Where(x => x.FKId == res.Id).GroupBy(x => x.LinkedEntityCode).ToList();
      if (group.Any()) {
       if (responseWithLinksDto.LinkedItems == null) {
        responseWithLinksDto.LinkedItems = new Dictionary<string, int>();
       }

       foreach (var g in group) {
        responseWithLinksDto.LinkedItems.Add(g.Key, g.Count());
       }
      }
     }
    }
   }

   return result;
  }

  /// <summary>
  /// Builds a CSV or XML file from the listing. Csv and Xml use the fields the user has saved;
  /// ExportCsv and ExportXml use every project field. Any other format returns null.
  /// </summary>
  private HttpResult GetResult(CollectionResponseBase<TSingleResponse> data, OutputFormat format) {
   if (data.Results == null) {
    return null;
   }

   IEnumerable<Metadata> fieldsForResult = null;
   switch (format) {
    case OutputFormat.Csv:
    case OutputFormat.Xml: {
     fieldsForResult = _metadataManager.GetUserSavedFields(_entityCode, _context.UserId, _context.ProjId,
      _context.DeptId,
      true);
     break;
    }
    case OutputFormat.ExportCsv:
    case OutputFormat.ExportXml: {
     fieldsForResult = _metadataManager.GetProjectFields(_entityCode, _context.ProjId);
     break;
    }
   }

   if (fieldsForResult == null) {
    return null;
   }

   // Metadata names are switched to response names so that the columns line up with DTO
   // properties.
   ReplaceFieldsForSearch(fieldsForResult);

   string resultContent = string.Empty;
   string ext = string.Empty;
   switch (format) {
    case OutputFormat.Csv:
    case OutputFormat.ExportCsv: {
     // Test results have their own CSV and XML writers; the XML writer also receives the TestStep
     // field metadata.
     if (_entityCode == EntityCode.Test) {
      resultContent = ContentForExportToFile.GetCSVFileContentForTestEntity(
       data.Results.ToList() as List<TestResponseSingle>,
       fieldsForResult, _context.UserDateFormat, _serviceHelpers.GetTzOffset());
     }
     else {
      resultContent = ContentForExportToFile.GetCSVFileContent(data.Results.ToList(), fieldsForResult,
       _context.UserDateFormat, _serviceHelpers.GetTzOffset());
     }

     ext = "csv";
     break;
    }
    case OutputFormat.Xml:
    case OutputFormat.ExportXml: {
     if (_entityCode == EntityCode.Test) {
      IEnumerable<Metadata> testStepMetadata =
       _metadataManager.GetProjectFields(EntityCode.TestStep, _context.ProjId);

      resultContent = ContentForExportToFile.GetXMLFileContentForTestEntity(
       data.Results.ToList() as List<TestResponseSingle>,
       fieldsForResult, testStepMetadata);
     }
     else {
      resultContent = ContentForExportToFile.GetXMLFileContent(_entityCode, data.Results.ToList(), fieldsForResult,
       _context.UserDateFormat, _serviceHelpers.GetTzOffset());
     }

     ext = "xml";
     break;
    }
   }

   // The text is encoded as UTF-8 and returned in an HttpResult together with the ext value.
   var stream = new MemoryStream(Encoding.UTF8.GetBytes(resultContent));
   if (stream == null) {
    return null;
   }

   return new HttpResult(stream, ext);
  }

  /// <summary>
  ///   Gets the collection of entities of type <typeparamref name="TSingleResponse" /> by <paramref name="request" />
  /// </summary>
  /// <param name="request">The request serialized from url</param>
  /// <returns>The collection of entities of type <typeparamref name="TSingleResponse" /> by <paramref name="request" /></returns>
  public object Get(TGetAllRequest request) {
   // Only the query runs inside ExecuteRequest; file building happens afterwards on the returned
   // data.
   CollectionResponseBase<TSingleResponse> data = ExecuteRequest(request, rq => { return GetCollection(rq); });
   if (request is IOutputFormatDto) {
    OutputFormat format = ((IOutputFormatDto)request).OutputFormat.ToOutputFormat();
    // Format None returns the collection DTO; any other format returns the file result, which may
    // be null.
    if (format != OutputFormat.None) {
     return GetResult(data, format);
    }
   }

   return data;
  }

  #endregion

  #region Get request ComboElementsForLinking

  /// <param name="request">The request serialized from url</param>
  /// <returns>The collection of <see cref="ElementsForLinkingResponse" /> for selected folderId</returns>
  public ElementsForLinkingResponseCollection Get(TComboForLinkingRequest request) {
   // Lists entities that can be linked, optionally limited to a folder, to open items and to a
   // title search, with no paging.
   ElementsForLinkingResponseCollection result = ExecuteRequest(request, r => {
    Expression<Func<TDomainEntity, bool>> predicate = null;
    if (typeof(TDomainEntity).HasInterface(typeof(IHasFolder))) {
     // A missing FolderId means 0; a positive id must refer to an existing folder, and a negative
     // id adds no folder condition.
     int folderId = request.FolderId ?? 0;
     if (folderId >= 0) {
      if (folderId > 0) {
       _serviceHelpers.CheckingExistenceOfFolder(folderId);
      }

      // Inactive folders are shown unless DontShowClosed is set, so with folder 0 the closed
      // option also hides items in inactive folders.
      predicate = GetFolderIdExpression(folderId, !request.DontShowClosed);
     }
    }

    // DontShowClosed also drops statuses that contain "Closed" and inactive entities, where the
    // entity supports them.
    if (request.DontShowClosed) {
     if (typeof(TDomainEntity).HasInterface(typeof(IHasStatusCode))) {
      predicate = predicate.And(CreateIHasStatusCodeExpression("Closed", true));
     }

     if (typeof(TDomainEntity).HasInterface(typeof(IHasIsActive))) {
      predicate = predicate.And(CreateIHasIsActiveExpression(true));
     }
    }

    if (typeof(TDomainEntity).HasInterface(typeof(IHasTitle)) && !string.IsNullOrWhiteSpace(request.Search)) {
     predicate = predicate.And(CreateIHasTitleExpressionForSearchByTitle(request.Search));
    }

    List<TDomainEntity> entities = _manager.GetCollection(predicate).ToList();

    CollectionResponseBase<ElementsForLinkingResponse> response =
     _mapper.MapToResponse<ElementsForLinkingResponse, TDomainEntity>(entities, null, entities.Count);

    foreach (ElementsForLinkingResponse element in response.Results) {
     _unicodeHelper.Decode(element);
    }

    // Results are ordered by Title in memory, after decoding, rather than by the query.
    var sortedResults = response.Results.OrderBy(x => x.Title).ToList();
    var elementResponseCollection = new ElementsForLinkingResponseCollection {
     Metadata = response.Metadata, Results = sortedResults
    };

    return elementResponseCollection;
   });

   return result;
  }

  #endregion

  #region Get request SyncItems

  public SyncItemsReponseCollection Get(TSyncItemsRequest request) {
   // Returns the sync records for this entity code, with the given id, in the current project.
   return ExecuteRequest(request, r => {
    int id = r.Id;
    int projectId = _context.ProjId;
    List<SyncItem> entities =
     _syncItemManager.GetCollection(x => x.ProjectId == projectId && x.Id == id && x.EntityCode == _entityCode.ToString(), null).ToList();

    CollectionResponseBase<SyncItemResponse> response =
     _mapper.MapToResponse<SyncItemResponse, SyncItem>(
      entities, null, entities.Count);

    return new SyncItemsReponseCollection {Metadata = response.Metadata, Results = response.Results.ToList()};
   });
  }

  #endregion

  #region Delete request

  /// <summary>
  ///   Removes entity of type <typeparamref name="TDomainEntity" /> with
  ///   <paramref name="request.Id" /> from collection of <typeparamref name="TManager" />
  /// </summary>
  /// <param name="request">The request serialized from url</param>
  public void Delete(TDeleteRequest request) {
   // Removes the entity with the request's id through the manager.
   ExecuteRequest(request, r => { _manager.Remove(r.Id); });
  }

  #endregion

  #region Patch request

  /// <summary>
  ///   Patchs entity of type <typeparamref name="TDomainEntity" /> with
  ///   <paramref name="request.Id" /> from collection of <typeparamref name="TManager" />
  /// </summary>
  public TSingleResponse Patch(TPatchRequest request) {
   return ExecuteRequest(request, r => {
    // The stored entity is loaded first so that the mapper can apply only the changed values on
    // top of it.
    TDomainEntity oldEntity = _manager.Get(r.Id);
    // A patch with no changes returns the stored entity without updating it and without the
    // Unicode decoding used below.
    if (!r.HasChanges()) {
     return _mapper.MapToResponse<TSingleResponse, TDomainEntity>(oldEntity);
    }

    TDomainEntity d = _mapper.MapFromRequest<TDomainEntity, TPatchRequest>(r, oldEntity);
    TDomainEntity entity = _manager.Update(d);
    TSingleResponse result = _mapper.MapToResponse<TSingleResponse, TDomainEntity>(entity);
    _unicodeHelper.Decode(result);

    return result;
   });
  }

  #endregion

  #region Post request

  /// <summary>
  ///   Adds entity of type <typeparamref name="TDomainEntity" /> from
  ///   <paramref name="request" /> to <typeparamref name="TManager" />
  ///   collection and returns it
  /// </summary>
  /// <param name="request">The request serialized from url</param>
  /// <returns>The added entity of type <typeparamref name="TDomainEntity" /></returns>
  public TSingleResponse Post(TPostRequest request) {
   return ExecuteRequest(request, r => {
    // The new entity is built from the request alone, and entities that record an updating user
    // get the current user's id before they are added.
    TDomainEntity d = _mapper.MapFromRequest<TDomainEntity, TPostRequest>(r);
    if (d is IHasUpdateUser) {
     ((IHasUpdateUser)d).UpdateUserId = _context.UserId;
    }

    TDomainEntity entity = _manager.Add(d);
    TSingleResponse result = _mapper.MapToResponse<TSingleResponse, TDomainEntity>(entity);
    _unicodeHelper.Decode(result);

    return result;
   });
  }

  #endregion

  #region Get request Combobox

  public ComboboxResponse Get(TRequestCombobox request) {
   // Builds combobox items of id and decoded title, filtered by folder, saved filter, title text
   // and active state.
   return ExecuteRequest(request, r => {
    Expression<Func<TDomainEntity, bool>> predicate = null;
    if (typeof(TDomainEntity).HasInterface(typeof(IHasFolder))) {
     // Only a positive folder id filters here, together with its subfolders; 0 means no folder
     // condition at all.
     int folderId = request.FolderId ?? 0;
     if (folderId > 0) {
      _serviceHelpers.CheckingExistenceOfFolder(folderId);
      predicate = predicate.And(GetFolderIdExpression(folderId, false));
     }
    }

    // The saved filter uses the default saveSettings, so opening a combobox also stores it as the
    // user's last filter.
    predicate = predicate.And(GetFilterIdExpression(request as IFilterIdDto));

    var hasTitleEntity = false;
    Expression<Func<TDomainEntity, object>> expressionForFieldsForCollection = null;
    if (typeof(TDomainEntity).HasInterface(typeof(IHasTitle))) {
     hasTitleEntity = true;
     // In this request, Filter is a title search text, not a filter expression.
     if (!string.IsNullOrWhiteSpace(request.Filter)) {
      predicate = predicate.And(CreateIHasTitleExpressionForSearchByTitle(request.Filter));
     }

     expressionForFieldsForCollection = CreateIHasTitleExpression();
    }

    if (typeof(TDomainEntity).HasInterface(typeof(IHasIsActive)) && !request.ShowInactive) {
     predicate = predicate.And(CreateIHasIsActiveExpression(true));
    }

    // Only Id and, when present, Title are loaded; the title selector is null for entities without
    // a title.
    IEnumerable<IFieldParam<TDomainEntity>> fieldsForCollection =
     _fieldsParamsFactory.CreateFieldsParams<TDomainEntity>(
      x => x.Id, expressionForFieldsForCollection
     );

    List<TDomainEntity> entities = _manager.GetCollection(predicate, null, null, fieldsForCollection).ToList();

    // There is no paging, so Total and Count both equal the number of loaded items; entities
    // without a title get an empty caption.
    return new ComboboxResponse {
     Total = entities.Count,
     Count = entities.Count,
     Items = entities.Select(x => new ComboboxItem {
      Value = x.Id.ToString(),
      Caption = hasTitleEntity ? _unicodeHelper.Decode(((IHasTitle)x).Title) : string.Empty
     }).ToList()
    };
   });
  }

  #endregion
 }
}
