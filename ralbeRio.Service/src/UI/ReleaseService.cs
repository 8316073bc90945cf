/*
 * Serves release records over REST: combobox lists, link-type lists, child creation, and
 * tree-shaped listings rebuilt from flat query results. Most endpoints wrap their work in the
 * inherited ExecuteRequest and read project, department and user ids from the request context. The
 * root listing and the combo endpoints first fetch a flat set of releases with a reduced field
 * list, then rebuild nesting in memory from ParentId by recursing through GetChildReleases or
 * CreateComboItemForRelease. The release combo tree is also placed under folder nodes parsed from
 * the text before ':' in FullReleaseNameWithFolder, and its size is capped by limitOfItems.
 * Release responses mapped here are decoded with the unicode helper before they are returned.
 */
#region references

using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Comparers;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Release;
using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Defect;
using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.ProjectPlan;
using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Requirement;
using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Task;
using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Test;
using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.TestSet;
using ServiceStack.Common.Web;
using ServiceStack.ServiceInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

#endregion references

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Провайдер операций над объектом "Релиз"
    /// </summary>
    [ClientCanSwapTemplates]
    public class ReleaseService : CommonRestService<Release, IReleaseManager, ReleaseResponseSingle, ReleaseGetByIdRequest, ReleaseGetAllRequest, ReleaseDeleteRequest, ReleasePatchRequest,
        ReleasePostRequest, ReleaseComboElementsForLinkingGetRequest, ReleaseSyncItemsGetRequest, NoComboboxReleaseRequest, ReleaseDragAll>
    {
        #region private field
        /// <summary>
        /// Assigned from the constructor's manager parameter; the separate releaseManager parameter
        /// is only passed on to the base constructor.
        /// </summary>
        private readonly IReleaseManager _releaseManager;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IServiceHelpers _serviceHelpers;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly IComboboxManager _comboboxManager;
        /// <summary>
        /// Static so that the static SortedItems can use it; every constructor call overwrites the
        /// shared value. It orders captions and titles that mix text and numbers.
        /// </summary>
        private static IStringWithNumbersComparer _stringWithNumbersComparer;
        private readonly int limitOfItems = 1500; // Ограничиваем только дочерние элементы. Тоесть контейнеры (плоские папки) не учитываем.
        #endregion

        #region constructor
        /// <summary>
        /// Создать экземпляр общего провайдера операций над объектом "Релиз"
        /// </summary>
        public ReleaseService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IReleaseManager manager,
            IDtoMapper mapper, IUnicodeHelper unicodeHelper, IHtmlConverterHelper htmlConverterHelper, IServiceHelpers serviceHelpers, IPreferenceManager preferenceManager,
            IPagingParamsFactory pagingParamsFactory, ISortingParamsFactory sortingParamsFactory, IFilterManager filterManager, IFolderManager folderManager, IReleaseManager releaseManager,
            IMetadataManager metadataManager, IFieldsParamsFactory fieldsParamsFactory, IIntegrationManager integrationManager, ISyncItemManager syncItemManager, IComboboxManager comboboxManager,
            IExpressionParser expressionParser, ILinkedItemManager linkedItemManager, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IStringWithNumbersComparer stringWithNumbersComparer) : base(securityByRequestProvider, requestContext, notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, preferenceManager,
            pagingParamsFactory, sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager, syncItemManager, expressionParser, linkedItemManager, qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
        {
            _releaseManager = manager;
            _preferenceManager = preferenceManager;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
            _requestContext = requestContext;
            _serviceHelpers = serviceHelpers;
            _fieldsParamsFactory = fieldsParamsFactory;
            _comboboxManager = comboboxManager;
            _stringWithNumbersComparer = stringWithNumbersComparer;
        }
        #endregion
        /// <summary>
        /// DragAll
        /// </summary>
        public object Post(ReleaseDragAll request)
        {
            return GetAllField(request);
        }
        /// <summary>
        /// Сортировка объекта.
        /// </summary>
        public void Post(ReleaseSortingPostRequest request)
        {
            // The sorting parameters returned here are not used; the call passes true for the
            // save-settings argument that the listing methods otherwise take from the request.
            ExecuteRequest(request, r =>
            {
                _serviceHelpers.GetSortingParams<ReleaseResponseSingle, Release>(r, true, EntityCode.Release, _requestContext.ProjId, _requestContext.UserId);
            });
        }
        /// <summary>
        /// Получить список VersInfo для сериала выбранного релиза
        /// </summary>
        public ComboboxResponse Get(ReleaseGetIterationsRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The iteration list is built around the root release: the requested release's
                // ReleaseId points to that root, and every Iteration sharing the same ReleaseId is
                // listed after it.
                var currentId = r.Id;
                var model = _releaseManager.Get(currentId);
                var rootItem = _releaseManager.Get(model.ReleaseId);
                var childs = _releaseManager.GetCollection(x => x.ReleaseId == model.ReleaseId && x.ReleaseType == ReleaseType.Iteration.ToString()).ToList();
                // The root is always the first entry, so the list holds at least one item; Count
                // and Total are equal because nothing is paged.
                var items = new List<ComboboxItem>() { new ComboboxItem { Value = rootItem.Id.ToString(), Caption = rootItem.Title } };
                items.AddRange(childs.Select(x => new ComboboxItem { Value = x.Id.ToString(), Caption = x.Title }));
                return new ComboboxResponse { Count = items.Count, Total = items.Count, Items = items };
            });
        }

        /// <summary>
        /// Returns one page of root releases with their matching descendants nested under them, or
        /// an export stream when an output format is requested.
        /// </summary>
        public object Get(ReleaseGetAllRootRequest request)
        {
            // Declared outside the lambda so the export branch after ExecuteRequest can reuse the
            // ids read from the request context inside it.
            var projectId = 0;
            var deptId = 0;
            var userId = 0;

            var result = ExecuteRequest(request, r =>
            {
                projectId = _requestContext.ProjId;
                deptId = _requestContext.DeptId;
                userId = _requestContext.UserId;
                var saveSettings = r.SaveSettings;

                // The show-inactive preference and the grouping are stored only when the request
                // asks to save settings.
                if (saveSettings)
                {
                    _preferenceManager.SaveListingShowInactive(EntityCode.Release, r.ShowInactive == true, userId, projectId);
                }

                var pagingParams = _serviceHelpers.GetPagingParams(r, EntityCode.Release, projectId, userId);
                Expression<Func<Release, bool>> predicate = null;
                predicate = predicate.And(_serviceHelpers.GetFilterExpression<ReleaseResponseSingle, Release>(r));
                predicate = predicate.And(_serviceHelpers.GetReleaseExpression<Release>(r, EntityCode.Release, projectId, deptId, userId, saveSettings));
                predicate = predicate.And(_serviceHelpers.GetSearchExpression<Release>(r, EntityCode.Release, projectId, saveSettings));
                var sortingParams = _serviceHelpers.GetSortingParams<ReleaseResponseSingle, Release>(r, saveSettings, EntityCode.Release, projectId, userId)?.ToList();
                predicate = predicate.And(_serviceHelpers.GetGroupingExpression<ReleaseResponseSingle, Release>(r, projectId));

                if (saveSettings)
                {
                    _serviceHelpers.SaveGrouping(r, EntityCode.Release, userId, projectId);
                }

                // The first query needs only Id, ParentId and ReleaseId, because it serves to find
                // which roots have matching releases beneath them and which releases those are.
                var fieldsParams = _fieldsParamsFactory.CreateFieldsParams<Release>(x => x.Id, x => x.ParentId, x => x.ReleaseId);

                var flatReleased =
                    _releaseManager.GetCollection(predicate, null, null, fieldsParams).ToList();

                // Each matching release contributes its root id, so a root appears on the page
                // when it or any release under it passes the filters.
                var rootReleasesIds = flatReleased.Select(x => x.ReleaseId);

                var rootPredicate = _serviceHelpers.GetFilterIdExpression<Release>(r, EntityCode.Release, projectId, deptId, userId, saveSettings)
                    .And(_serviceHelpers.GetFolderIdExpression<Release>(r, EntityCode.Release, userId, projectId, saveSettings, r.ShowInactive ?? true, true))
                    .And(x => rootReleasesIds.Contains(x.Id));

                // A null ShowInactive counts as false here, so inactive roots are dropped unless
                // the request sets it to true.
                if (r.ShowInactive == null || r.ShowInactive == false)
                {
                    rootPredicate = rootPredicate.And(x => x.IsActive);
                }

                fieldsParams = _fieldsParamsFactory.CreateFieldsParams<Release>(x => x.Id);

                // Paging and sorting apply to roots only; descendants are attached afterwards and
                // are not counted against the page size.
                var pagedRootReleases = _releaseManager.GetCollection(rootPredicate, pagingParams, sortingParams, fieldsParams).Select(x => x.Id).ToArray();

                // The total uses the same root predicate without paging, so the metadata reports
                // the number of roots across all pages.
                var totalRootReleases = _releaseManager.Count(rootPredicate);

                var rootReleases = _releaseManager.GetCollection(x => pagedRootReleases.Contains(x.Id), null, sortingParams).ToList();

                // Keeps the flat matches that belong to a root on this page, excluding the roots
                // themselves. For example, with page roots {1, 2}, a match with ReleaseId 1 and Id
                // 7 is kept while a match with Id 2 is not.
                var pageFilteredReleases = flatReleased
                    .Where(x => pagedRootReleases.Contains(x.ReleaseId) && !pagedRootReleases.Contains(x.Id)).ToList();

                var pageFilteredReleasesIds = pageFilteredReleases.Select(x => x.Id);

                // Parents of those matches are collected unless they are page roots, so the tree
                // has its intermediate level; a null ParentId becomes 0 through the default value.
                var parentReleasesIds =
                    pageFilteredReleases.Where(x => !pagedRootReleases.Contains(x.ParentId ?? default)).Select(x => x.ParentId ?? default).ToList();

                // Loads full records for the matched descendants and their collected parents, both
                // of which may be needed to link children to their root.
                var inParentReleases = _releaseManager.GetCollection(x => pageFilteredReleasesIds.Contains(x.Id) || parentReleasesIds.Contains(x.Id));

                var totalResult = _mapper.MapToResponse<ReleaseResponseSingle, Release>(rootReleases, pagingParams, totalRootReleases);

                //Декодируем результаты
                if (totalResult.Results != null)
                {
                    foreach (var releaseResponse in totalResult.Results)
                    {
                        _unicodeHelper.Decode(releaseResponse);
                    }

                    // A release that is both a match and a parent would otherwise be listed twice,
                    // so records are reduced to one per Id before the tree is built.
                    var items = inParentReleases.GroupBy(x => x.Id).Select(x => x.First()).ToList();

                    foreach (var rootItem in totalResult.Results)
                    {
                        // GetChildReleases walks down from each root by ParentId; children whose
                        // parent is not in the loaded set are not reached.
                        rootItem.Children = GetChildReleases(rootItem.Id, items)
                            .OrderBy(x => x.SeqNum).ToList();
                    }
                }

                return totalResult;
            });

            var releasesWithParentInfoRequest = request as ReleaseGetAllRootRequest;

            // Any non-None output format returns an HTTP result with the export stream instead of
            // the JSON collection; only CSV and XML formats set a format string.
            if (releasesWithParentInfoRequest?.OutputFormat != null && releasesWithParentInfoRequest.OutputFormat.ToOutputFormat() != OutputFormat.None)
            {
                var format = "";
                if (releasesWithParentInfoRequest.OutputFormat.ToOutputFormat() == OutputFormat.ExportCSV ||
                    releasesWithParentInfoRequest.OutputFormat.ToOutputFormat() == OutputFormat.GetCSV)
                {
                    format = "csv";
                }

                if (releasesWithParentInfoRequest.OutputFormat.ToOutputFormat() == OutputFormat.ExportXML ||
                    releasesWithParentInfoRequest.OutputFormat.ToOutputFormat() == OutputFormat.GetXML)
                {
                    format = "xml";
                }

                var stream = _serviceHelpers.GetExportStream<ReleaseResponseSingle, ReleaseGetAllRootRequest>(result, request, EntityCode.Release, projectId, deptId, userId);
                // An absent export stream produces a null response rather than an empty file.
                if (stream == null) return null;
                return new HttpResult(stream, format);
            }

            return new ResponseReleasesCollection
            {
                Metadata = result.Metadata,
                Results = result.Results.ToList()
            };
        }

        public ComboboxResponse Get(DefectReleaseLinkTypesGetRequest request)
        {
            // Each link-type endpoint differs only in the validation code passed to
            // GetReleaseLinkTypes, which selects the combobox list for one kind of linked entity.
            return ExecuteRequest(request, r => GetReleaseLinkTypes("BugReleaseLinkTypes"));
        }

        public ComboboxResponse Get(RequirementReleaseLinkTypesGetRequest request)
        {
            return
                ExecuteRequest(
                    request,
                    r =>
                        GetReleaseLinkTypes("FunctionalSpecReleaseLinkTypes"));
        }

        public ComboboxResponse Get(ProjectPlanReleaseLinkTypesGetRequest request)
        {
            return
                ExecuteRequest(
                    request,
                    r =>
                        GetReleaseLinkTypes("ProjPlanReleaseLinkTypes"));
        }

        public ComboboxResponse Get(ProjectTaskReleaseLinkTypesGetRequest request)
        {
            return
                ExecuteRequest(
                    request,
                    r =>
                        GetReleaseLinkTypes("ProjectTaskReleaseLinkTypes"));
        }

        public ComboboxResponse Get(TestReleaseLinkTypesGetRequest request)
        {
            return
                ExecuteRequest(
                    request,
                    r =>
                        GetReleaseLinkTypes("TestReleaseLinkTypes"));
        }

        public ComboboxResponse Get(TestSetReleaseLinkTypesGetRequest request)
        {
            return
                ExecuteRequest(
                    request,
                    r =>
                        GetReleaseLinkTypes("TestSetReleaseLinkTypes"));
        }

        private ComboboxResponse GetReleaseLinkTypes(string code)
        {
            // The combobox entries are read for the current project from the request context;
            // Count and Total both equal the full list size because no paging is applied.
            var items = _comboboxManager.GetComboboxByValidationsCode(code, _requestContext.ProjId).ToList();

            return new ComboboxResponse
            {
                Items = _mapper.MapToResponse<ComboboxItem, Combobox>(items).ToList(),
                Count = items.Count,
                Total = items.Count
            };
        }
        /// <summary>
        /// Получить список дочерних сущностей
        /// </summary>
        public ResponseReleasesCollection Get(ReleaseGetChildrenRequest request)
        {
            // GetChildRequest does the querying; here its paged result is only repacked into the
            // collection response type.
            var result = ExecuteRequest(request, GetChildRequest);
            return new ResponseReleasesCollection
            {
                Metadata = result.Metadata,
                Results = result.Results.ToList()
            };
        }
        /// <summary>
        /// Добавить дочернюю сущность
        /// </summary>
        public ReleaseResponseSingle Post(ReleasePostChildRequest request)
        {
            var response = ExecuteRequest(request, r =>
            {
                // The request is mapped straight into a new entity and added; the stored result,
                // not the request, is mapped back so the response carries what the manager
                // returned.
                var entity = _mapper.MapFromRequest<Release, ReleasePostChildRequest>(r);
                var result = _releaseManager.Add(entity);
                var response1 = _mapper.MapToResponse<ReleaseResponseSingle, Release>(result);
                _unicodeHelper.Decode(response1);
                return response1;
            });
            return response;
        }
        /// <summary>
        /// Получить список релизов для combo в формате name, value
        /// </summary>
        public ComboboxResponse Get(ReleaseComboboxGetRequest request)
        {
            // SortedComboboxResults builds the whole folder and release tree inside
            // ExecuteRequest.
            return ExecuteRequest(request, SortedComboboxResults);
        }
        /// <summary>
        /// Получить список дочерних сущностей
        /// </summary>
        private CollectionResponseBase<ReleaseResponseSingle> GetChildRequest(ReleaseGetChildrenRequest request)
        {

            var projectId = _requestContext.ProjId;
            var deptId = _requestContext.DeptId;
            var userId = _requestContext.UserId;
            var saveSettings = request.SaveSettings;

            // Unlike the root listing, the show-inactive preference is stored on every call, and
            // the grouping is saved unconditionally further down as well.
            _preferenceManager.SaveListingShowInactive(EntityCode.Release, request.ShowInactive, userId, projectId);

            var pagingParams = _serviceHelpers.GetPagingParams(request, EntityCode.Release, projectId, userId);

            var parentReleaseId = request.ParentReleaseId;
            // The base condition limits results to releases under the given root that have a
            // positive parent id, so the root itself, with no parent, is excluded.
            Expression<Func<Release, bool>> predicate = x => x.ReleaseId == parentReleaseId && x.ParentId != null && x.ParentId > 0;
            predicate = predicate.And(_serviceHelpers.GetFilterExpression<ReleaseResponseSingle, Release>(request));
            predicate = predicate.And(_serviceHelpers.GetFilterIdExpression<Release>(request, EntityCode.Release, projectId, deptId, userId, saveSettings));
            predicate = predicate.And(_serviceHelpers.GetFolderIdExpression<Release>(request, EntityCode.Release, userId, projectId, saveSettings, request.ShowInactive, true));
            predicate = predicate.And(_serviceHelpers.GetReleaseExpression<Release>(request, EntityCode.Release, projectId, deptId, userId, saveSettings));
            predicate = predicate.And(_serviceHelpers.GetSearchExpression<Release>(request, EntityCode.Release, projectId, saveSettings));
            var sortingParams = _serviceHelpers.GetSortingParams<ReleaseResponseSingle, Release>(request, saveSettings, EntityCode.Release, projectId, userId);
            predicate = predicate.And(_serviceHelpers.GetGroupingExpression<ReleaseResponseSingle, Release>(request, projectId));
            _serviceHelpers.SaveGrouping(request, EntityCode.Release, userId, projectId);

            var releases = _releaseManager.GetCollection(predicate, pagingParams, sortingParams).ToList();

            // The count uses the same predicate without paging, so Total covers every matching
            // child while Results holds one page.
            var totalResult = _mapper.MapToResponse<ReleaseResponseSingle, Release>(releases, pagingParams, _releaseManager.Count(predicate));

            //Декодируем результаты
            if (totalResult.Results != null)
            {
                foreach (var result in totalResult.Results)
                {
                    _unicodeHelper.Decode(result);
                }
            }

            return totalResult;
        }

        /// <summary>
        /// Builds the DTO subtree below releaseId by scanning the whole list for direct children
        /// and recursing into each one; every level is ordered by SeqNum. With records 5 (parent 1)
        /// and 9 (parent 5), calling it for 1 returns 5 with 9 nested under it.
        /// </summary>
        private List<ReleaseResponseSingle> GetChildReleases(int releaseId, List<Release> childReleases)
        {
            var resChildReleases = new List<ReleaseResponseSingle>();
            foreach (var childRelease in childReleases.Where(x => x.ParentId == releaseId))
            {
                var childRelease4Dto = _mapper.MapToResponse<ReleaseResponseSingle, Release>(childRelease);
                _unicodeHelper.Decode(childRelease4Dto);
                childRelease4Dto.Children = GetChildReleases(childRelease4Dto.Id, childReleases)
                    .OrderBy(x => x.SeqNum).ToList();
                resChildReleases.Add(childRelease4Dto);
            }
            return resChildReleases;
        }

        /// <summary>
        /// Builds one combo node for parentRelease and, recursively, its Iteration and Build
        /// children. foundedReleasesCount is increased by one for this node and by the total of its
        /// subtree, and the caller uses it to stop at limitOfItems.
        /// </summary>
        private ComboboxItem CreateComboItemForRelease(Release parentRelease, ref int foundedReleasesCount, List<Release> releases, string filter)
        {
            var parentItem = new ComboboxItem
            {
                Value = parentRelease.Id.ToString(),
                Caption = parentRelease.Title,
                Type = parentRelease.ReleaseType,
                IsActive = parentRelease.IsActive
            };

            List<Release> childReleases;
            {
                var releaseCurrent = parentRelease;
                childReleases = releases
                    .Where(x => x.ParentId == releaseCurrent.Id).ToList();
            }

            // Обрезаем потомков (exclusive: лимит на потомков текущего элемента, 1) - потомок сверху однако есть)
            if ((foundedReleasesCount + childReleases.Count) >= limitOfItems)
            {
                childReleases = childReleases.Take(limitOfItems - foundedReleasesCount - 1).ToList();
            }

            foundedReleasesCount++;

            // A release without children is a leaf: it is counted but gets no Items list.
            if (!childReleases.Any()) return parentItem;

            // Only Iteration children are treated as folders and only Build children as files, so
            // children of any other type are not placed under this node.
            var folders = childReleases.Where(x => x.ReleaseType == ReleaseType.Iteration.ToString()).ToList();
            var files = childReleases.Where(x => x.ReleaseType == ReleaseType.Build.ToString()).ToList();

            var childRequiredReleases = new List<Release>();

            if (folders.Any())
            {
                if (!string.IsNullOrEmpty(filter))
                {
                    // An iteration survives the filter when its own full name matches or when any
                    // direct child of it matches, so a matching build still shows the iteration
                    // that holds it.
                    folders = folders.Where(x =>
                        x.FullReleaseNameWithFolder.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0 ||
                        releases.Any(
                            c =>
                                c.ParentId == x.Id &&
                                c.FullReleaseNameWithFolder.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >
                                -1)).ToList();
                }

                // Iterations come before builds, and each group is ordered by SeqNum and then
                // ReleaseName.
                childRequiredReleases.AddRange(folders.OrderBy(x => x.SeqNum).ThenBy(x => x.ReleaseName).ToList());
            }

            if (files.Any())
            {
                if (!string.IsNullOrEmpty(filter))
                {
                    files = files.Where(
                        x => x.FullReleaseNameWithFolder.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0)
                        .ToList();
                }

                childRequiredReleases.AddRange(files.OrderBy(x => x.SeqNum).ThenBy(x => x.ReleaseName).ToList());
            }

            // The recursion for the children counts from zero in its own variable, so the cap
            // inside the subtree is measured against the subtree's tally rather than the caller's
            // running count; the tally is added back afterwards.
            var outFoundedReleasesCount = 0;
            parentItem.Items =
                childRequiredReleases.Select(childRelease => CreateComboItemForRelease(childRelease, ref outFoundedReleasesCount, releases, filter))
                    .ToList();

            // Храним количество найденных релизов
            foundedReleasesCount += outFoundedReleasesCount;

            return parentItem;
        }

        /// <summary>
        /// Orders a combo tree level: folder nodes sorted by caption with the number-aware
        /// comparer, followed by Release items in their existing order. Entries of any other type
        /// are not carried into the result, and the recursion only descends into folder nodes.
        /// </summary>
        private static List<ComboboxItem> SortedItems(List<ComboboxItem> items)
        {
            if (items == null) return null;

            var folders = items.Where(x => x.Type == "Folder");
            var files = items.Where(x => x.Type == ReleaseType.Release.ToString());

            var res = new List<ComboboxItem>();

            {
                // The folder query is materialised once, so the recursive sorting and the ordering
                // work on the same item objects.
                var foldersList = folders as List<ComboboxItem> ?? folders.ToList();
                if (foldersList.Any())
                {
                    foldersList.ToList().ForEach(x => x.Items = SortedItems(x.Items));
                    res.AddRange(foldersList.OrderBy(x => x.Caption, _stringWithNumbersComparer).ToList());
                }
            }

            {
                var filesList = files as List<ComboboxItem> ?? files.ToList();
                if (filesList.Any())
                {
                    res.AddRange(filesList);
                }
            }

            return res;
        }

        private static Release GetParentRelease(int parentId, List<Release> releases)
        {
            // Walks up ParentId links until it reaches a release with no parent and returns that
            // root. If a parent is not in the list, the highest ancestor found so far is returned,
            // or null if none was found. A ParentId cycle makes the loop run forever.
            Release lastFound = null;
            while (true)
            {
                var parentRelease = releases.Find(x => x.Id == parentId);

                if (parentRelease == null)
                {
                    return lastFound;
                }

                if (!parentRelease.ParentId.HasValue)
                {
                    return parentRelease;
                }

                parentId = parentRelease.ParentId.Value;
                lastFound = parentRelease;
            }
        }

        public ReleasesForLinkingResponseCollection Get(ReleaseComboElementsForLinkingGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                Expression<Func<Release, bool>> predicate = null;

                // A missing FolderId becomes 0, which adds no folder condition; a positive one is
                // checked for existence before it is used.
                var folderId = request.FolderId ?? default;
                if (folderId > 0)
                {
                    _serviceHelpers.CheckingExistenceOfFolder(folderId);
                    predicate = predicate.And(x => x.FolderId == folderId);
                }

                if (request.DontShowClosed)
                {
                    // Excludes releases whose status code contains "Closed", and inactive releases
                    // as well.
                    predicate = predicate.And(x => !x.StatusCode.Contains("Closed") && x.IsActive);
                }

                if (!string.IsNullOrWhiteSpace(request.Search))
                {
                    // An all-digit search also matches on the id text; for example, "12" finds a
                    // release whose Id is 112 as well as titles containing "12".
                    if (request.Search.All(char.IsDigit))
                    {
                        // Copied into a local so the expression captures the string value rather
                        // than the request object.
                        var srch = request.Search;
                        predicate = predicate.And(x => x.Title.Contains(srch) || x.Id.ToString().Contains(srch));
                    }
                    else
                    {
                        predicate = predicate.And(x => x.Title.Contains(request.Search));
                    }
                }

                // Only the fields needed to build and order the tree are loaded.
                var fieldsParams = _fieldsParamsFactory.CreateFieldsParams<Release>(x => x.Id, x => x.ParentId, x => x.Title, x => x.StatusCode, x => x.FullReleaseName, x => x.SeqNum, x => x.ReleaseType);

                var releases =
                    _releaseManager.GetCollection(predicate, null, null, fieldsParams).ToList();

                var combosResult = _mapper.MapToResponse<ReleasesForLinkingResponse, Release>(releases, null, releases.Count);
                var items = combosResult.Results.ToList();

                // Each item receives its direct children, ordered by SeqNum and then by title;
                // since children are the same objects, deeper levels are nested through these
                // shared references.
                foreach (var result in items)
                {
                    _unicodeHelper.Decode(result);

                    var childItems =
                        items.Where(x => x.ParentId != null && x.ParentId == result.Id)
                            .OrderBy(x => x.SeqNum)
                            .ThenBy(x => x.Title, _stringWithNumbersComparer)
                            .ToList();

                    if (childItems.Count != 0)
                    {
                        result.Items = childItems;
                    }
                }

                // Only parentless items stay at the top level, ordered by title; everything else
                // is reachable through its parent's Items.
                items = items.Where(x => x.ParentId == null).OrderBy(x => x.Title, _stringWithNumbersComparer).ToList();
                return new ReleasesForLinkingResponseCollection { Metadata = combosResult.Metadata, Results = items };
            });
        }

        /// <summary>
        /// Builds the release combobox as a tree of folder nodes, root releases and their
        /// iterations and builds. With a filter, each matching release is replaced by its root so
        /// the root's branch is shown; without one, every root release is used.
        /// </summary>
        private ComboboxResponse SortedComboboxResults(ReleaseComboboxGetRequest request)
        {
            Expression<Func<Release, bool>> predicate = null;
            if (!request.ShowInactive)
            {
                predicate = predicate.And(x => x.IsActive);
            }

            // Field names passed as strings limit the query to the columns that the tree building,
            // filtering and ordering below read.
            var fieldsParams = new List<string>()
            {
                "Id", "ReleaseId", "FolderId", "ParentId", "FullReleaseName", "FullReleaseNameWithFolder", "ReleaseType", "Title", "FolderName", "IsActive", "SeqNum", "ReleaseName"
            };

            var releasesParams = _fieldsParamsFactory.CreateFieldsParams<Release>(fieldsParams);

            var releases = _releaseManager.GetCollection(predicate, null, null, releasesParams).ToList();

            var filteredreleases = new List<Release>();
            var filter = request.Filter;
            var foundedReleasesCount = 0;

            if (!string.IsNullOrEmpty(filter))
            {
                // The filter is a case-insensitive substring match on FullReleaseNameWithFolder
                // using the current culture.
                foreach (var releaseTmp in releases.FindAll(x => x.FullReleaseNameWithFolder.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    // A match is lifted to the topmost ancestor GetParentRelease can find; when
                    // none is found, the match itself is used.
                    var relaseForSet = releaseTmp.ParentId.HasValue
                        ? GetParentRelease(releaseTmp.ParentId.Value, releases) ?? releaseTmp
                        : releaseTmp;
                    // Several matches in one branch lead to the same root, which is added only
                    // once.
                    if (filteredreleases.All(x => x.Id != relaseForSet.Id))
                    {
                        filteredreleases.Add(relaseForSet);
                    }
                }
            }
            else
            {
                filteredreleases = releases.FindAll(x => !x.ParentId.HasValue);
            }

            // Groups roots by the folder path before the first ':' in the full name; names without
            // ':' fall into the empty key and stay at the top level. For "A/B:R1" the key is
            // "A/B".
            var groupedReleases = filteredreleases.GroupBy(
                x =>
                    x.FullReleaseNameWithFolder.Contains(':')
                    ? x.FullReleaseNameWithFolder.Split(':')[0]
                    : string.Empty);

            var items = new List<ComboboxItem>();

            foreach (var releaseTmp in groupedReleases)
            {
                // Checked before each group and after each root, so once the running count reaches
                // limitOfItems no further roots are added; the root that crossed the limit keeps
                // its subtree.
                if (foundedReleasesCount >= limitOfItems) break;
                var itemsForFolder = new List<ComboboxItem>();
                foreach (var parent in releaseTmp.OrderBy(x => x.SeqNum).ThenBy(x => x.ReleaseName, _stringWithNumbersComparer))
                {
                    var outFoundedReleasesCount = 0;
                    var parentItem = CreateComboItemForRelease(parent, ref outFoundedReleasesCount, releases, filter);
                    itemsForFolder.Add(parentItem);
                    foundedReleasesCount += outFoundedReleasesCount;

                    if (foundedReleasesCount >= limitOfItems) break;
                }

                if (string.IsNullOrWhiteSpace(releaseTmp.Key))
                {
                    items.AddRange(itemsForFolder);
                    continue;
                }

                // The key is split on '/' into nested folder names; "A/B" yields folder A holding
                // folder B, and this group's items are added under B.
                var folders = releaseTmp.Key.Split('/');
                // A wrapper around the top-level list lets the loop treat the top level like any
                // folder's Items, so adding to target.Items at the first step adds to items
                // itself.
                var target = new ComboboxItem { Items = items };
                foreach (var folder in folders)
                {
                    // An existing folder node with the same caption is reused, so groups sharing a
                    // path prefix merge under one node.
                    var existComboItem = target.Items.Find(x => x.Caption == folder && x.Type == "Folder");
                    if (existComboItem == null)
                    {
                        existComboItem = new ComboboxItem { Caption = folder, Type = "Folder", Value = "", Items = new List<ComboboxItem>(), IsActive = true };
                        target.Items.Add(existComboItem);
                    }

                    target = existComboItem;
                }

                target.Items.AddRange(itemsForFolder);
            }

            items = SortedItems(items);

            // Total is the number of releases fetched before filtering, while Count is the number
            // of nodes counted while building the tree.
            var result = new ComboboxResponse { Total = releases.Count, Count = foundedReleasesCount, Items = items };
            _unicodeHelper.Decode(result);

            return result;
        }
    }
}
