/*
 * Builds what a listing request needs and then runs the listing or the export: filter predicates,
 * paging, sorting and search-field lists. GetResponseCollection is the main path. It reads and
 * saves preferences, builds paging and sorting, folds the filter-id, free filter, folder, release,
 * search and grouping predicates into one expression with And, loads and counts entities through
 * the manager passed in, and maps them to responses. CreateFilterExpressionFromRequest builds the
 * same predicate from the current request context. When a request's SaveSettings flag is set, each
 * builder also writes the user's choice to the preference manager, so building an expression has
 * side effects. GetExportStream turns a fetched collection into CSV or Excel XML text in a stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Test;
using ralbeRio.Service.Entity.UI.TestSchedule;
using ServiceStack.Common;
using ServiceStack.OrmLite;
using ServiceStack.Text;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Common.Security;

namespace ralbeRio.Service.Common
{
    public partial class ServiceHelpers : IServiceHelpers
    {
        /// <summary>
        /// Preference reads and writes go through this manager: page size, last filter, folder,
        /// release, search, sorting and grouping, each keyed by user and project.
        /// </summary>
        private readonly IPreferenceManager _preferenceManager;
        private readonly IMetadataManager _metadataManager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IFilterManager _filterManager;
        private readonly IReleaseManager _releaseManager;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IFolderManager _folderManager;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly IHtmlConverterHelper _htmlConverterHelper;
        private readonly ISecurityProvider _securityProvider;
        /// <summary>
        /// Supplies the entity code, project, department, user and user date format when a method
        /// reads them itself instead of taking them as arguments.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IValidationManager _validationManager;
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;
        /// <summary>
        /// Turns a filter string written against response-DTO property names into a lambda over the
        /// DTO; _mapper then maps it onto the domain entity.
        /// </summary>
        private readonly IExpressionParser _expressionParser;
        private readonly IGroupByFieldManager _groupByFieldManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ITestManager _testManager;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly IListManagerEntityManager _listManagerEntityManager;

        /// <summary>
        /// Only stores the injected collaborators; nothing is called on them here, so construction
        /// does no I/O.
        /// </summary>
        public ServiceHelpers(
            IPreferenceManager preferenceManager,
            IMetadataManager metadataManager,
            IDtoMapper mapper,
            IPagingParamsFactory pagingParamsFactory,
            IFilterManager filterManager,
            IReleaseManager releaseManager,
            ISortingParamsFactory sortingParamsFactory,
            IFolderManager folderManager,
            IUnicodeHelper unicodeHelper,
            IHtmlConverterHelper htmlConverterHelper,
            ISecurityProvider securityProvider,
            ILorbevelRequestContext requestContext,
            IValidationManager validationManager,
            IDateTimeFormattedHelper dateTimeFormattedHelper,
            IExpressionParser expressionParser,
            IGroupByFieldManager groupByFieldManager,
            IGlobalSettingsProvider globalSettingsProvider,
            ITestManager testManager,
            IFieldsParamsFactory fieldsParamsFactory,
            IListManagerEntityManager listManagerEntityManager)
        {
            _folderManager = folderManager;
            _preferenceManager = preferenceManager;
            _metadataManager = metadataManager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
            _filterManager = filterManager;
            _releaseManager = releaseManager;
            _sortingParamsFactory = sortingParamsFactory;
            _unicodeHelper = unicodeHelper;
            _htmlConverterHelper = htmlConverterHelper;
            _securityProvider = securityProvider;
            _requestContext = requestContext;
            _validationManager = validationManager;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
            _expressionParser = expressionParser;
            _groupByFieldManager = groupByFieldManager;
            _globalSettingsProvider = globalSettingsProvider;
            _testManager = testManager;
            _fieldsParamsFactory = fieldsParamsFactory;
            _listManagerEntityManager = listManagerEntityManager;
        }

        /// <summary>
        /// Combines any number of predicates with the And extension, left to right. The accumulator
        /// starts at null and the parts may themselves be null, because each Get*Expression builder
        /// returns null when its part of the request is absent or empty.
        /// </summary>
        protected static Expression<Func<T, bool>> AND<T>(params
            Expression<Func<T, bool>>[] expressions) where T : class
        {
            // Null is the starting value, so with no parts, or only null parts, the result is
            // whatever And yields for null operands.
            Expression<Func<T, bool>> expr = null;

            foreach (Expression<Func<T, bool>> e in expressions)
            {
                expr = expr.And(e);
            }

            return expr;
        }

        /// <summary>
        /// Builds the full predicate for the current request from the request context rather than
        /// from arguments. expandFolders is passed on to GetFolderIdExpression, so a false value
        /// changes how folder id 0 is treated.
        /// </summary>
        public Expression<Func<TDomainEntity, bool>> CreateFilterExpressionFromRequest<TResponse, TDomainEntity>(
            IRequestDto request, bool expandFolders = true)
            where TResponse : class, IResponseDto
            where TDomainEntity : class, IEntity, IIdentifiableEntity<int>
        {
            // Default is true, which means inactive records stay visible. This holds when the
            // request does not implement IShowInactiveDto and also when its ShowInactive is null.
            bool showInactive = true;
            if (request is IShowInactiveDto requestIShowInactiveDto)
            {
                showInactive = requestIShowInactiveDto.ShowInactive ?? true;
            }

            // Only IRequestAll requests can ask for preferences to be saved; every other request
            // builds its expressions without writing anything.
            var saveSettings = (request as IRequestAll)?.SaveSettings ?? false;
            // An empty string unless the request names a list-manager entry, in which case the
            // list type code decides which list fields and preferences apply.
            var listTypeCode = GetListTypeCode(request);

            // Each builder receives the request cast to its own DTO interface, so any interface
            // the request lacks becomes a null argument and a null part. Several builders save
            // preferences as a side effect when saveSettings is true.
            Expression<Func<TDomainEntity, bool>> expression = AND<TDomainEntity>(
                GetFilterExpression<TResponse, TDomainEntity>(request as IFilterDto),
                GetFilterIdExpression<TDomainEntity>(request as IFilterIdDto, _requestContext.EntityCode,
                    _requestContext.ProjId, _requestContext.DeptId, _requestContext.UserId, saveSettings,
                    listTypeCode),
                GetFolderIdExpression<TDomainEntity>(request as IFolderIdDto, _requestContext.EntityCode,
                    _requestContext.UserId, _requestContext.ProjId, saveSettings, showInactive, expandFolders),
                GetReleaseExpression<TDomainEntity>(request as IReleaseDto, _requestContext.EntityCode,
                    _requestContext.ProjId, _requestContext.DeptId, _requestContext.UserId, saveSettings),
                GetSearchExpression<TDomainEntity>(request as ISearchDto, _requestContext.EntityCode,
                    _requestContext.ProjId, saveSettings, listTypeCode),
                GetGroupingExpression<TResponse, TDomainEntity>(request as IGroupingDto, _requestContext.ProjId,
                    listTypeCode)
            );

            // Adds x => x.IsActive only when inactive records were explicitly hidden and the
            // entity implements IHasIsActive. Otherwise CreateIHasIsActiveExpression would fail to
            // find an IsActive property.
            if (!showInactive && typeof(TDomainEntity).HasInterface(typeof(IHasIsActive)))
            {
                expression = expression.And(CreateIHasIsActiveExpression<TDomainEntity>(true));
            }

            return expression;
        }

        /// <summary>
        /// Resolves the list type code from the request's ListManagerId. For example, an id of 7
        /// loads that list-manager entity and returns its ListTypeCode, while a missing, zero or
        /// negative id returns an empty string without any lookup.
        /// </summary>
        private string GetListTypeCode(IRequestDto request)
        {
            var result = string.Empty;
            int listId = (request as IListManagerIdDto)?.ListManagerId ?? 0;
            if (listId > 0)
            {
                result = _listManagerEntityManager.Get(listId).ListTypeCode;
            }

            return result;
        }

        /// <summary>
        /// Keeps only metadata whose FieldType is listed in
        /// FieldsForSearchByKeyword.AllowedFieldTypes, preserving order. The input list is not
        /// changed, because FindAll returns a new list.
        /// </summary>
        public List<Metadata> RemoveElementsWithNotAllowedFieldTypes(List<Metadata> list)
        {
            return list.FindAll(x => FieldsForSearchByKeyword.AllowedFieldTypes.Contains(x.FieldType));
        }

        /// <summary>
        /// Saves the grouping selection as up to three name/value pairs. A slot is stored only when
        /// both its field and its value are non-blank. For example, Field1="Status", Value1="Open"
        /// and Field2="Priority" with an empty Value2 saves only the Status pair.
        /// </summary>
        public void SaveGrouping(IGroupingDto groupingRequest, EntityCode entityCode, int userId, int projId,
            string listTypeCode = null)
        {
            var groupingItems = new List<GroupingItem>();
            if (!string.IsNullOrWhiteSpace(groupingRequest.GroupingField1) &&
                !string.IsNullOrWhiteSpace(groupingRequest.GroupingValue1))
            {
                groupingItems.Add(new GroupingItem()
                {
                    Name = groupingRequest.GroupingField1,
                    Value = groupingRequest.GroupingValue1
                });
            }

            if (!string.IsNullOrWhiteSpace(groupingRequest.GroupingField2) &&
                !string.IsNullOrWhiteSpace(groupingRequest.GroupingValue2))
            {
                groupingItems.Add(new GroupingItem()
                {
                    Name = groupingRequest.GroupingField2,
                    Value = groupingRequest.GroupingValue2
                });
            }

            if (!string.IsNullOrWhiteSpace(groupingRequest.GroupingField3) &&
                !string.IsNullOrWhiteSpace(groupingRequest.GroupingValue3))
            {
                groupingItems.Add(new GroupingItem()
                {
                    Name = groupingRequest.GroupingField3,
                    Value = groupingRequest.GroupingValue3
                });
            }

            // List entities store grouping per list type code; all other entities store it per
            // entity code.
            if (entityCode == EntityCode.List)
            {
                _preferenceManager.SaveGroupingForList(groupingItems, listTypeCode, userId, projId);
            }
            else
            {
                _preferenceManager.SaveGrouping(groupingItems, entityCode, userId, projId);
            }
        }

        /// <summary>
        /// Turns up to three grouping field/value pairs into one predicate over the domain entity.
        /// The value "(All)" skips a slot. Each field's metadata type chooses how its value is
        /// compared.
        /// </summary>
        public Expression<Func<TDomainEntity, bool>> GetGroupingExpression<TResponse, TDomainEntity>(
            IGroupingDto groupingRequest, int projId, string listTypeCode = null)
            where TResponse : class, IResponseDto
            where TDomainEntity : class, IEntity
        {
            Expression<Func<TDomainEntity, bool>> expression = null;
            if (groupingRequest == null)
            {
                return expression;
            }

            // The entity code comes from the entity type, not from the request context, so the
            // field metadata always matches TDomainEntity.
            EntityCode entityCode = EntityExtension.GetEntityCode<TDomainEntity>();
            List<Metadata> fields = GetFields(entityCode, projId, listTypeCode);

            // Builds the condition for one field/value pair. It returns null when the field has no
            // metadata, and that null part is then combined with And like any other.
            var getGroupByExpression = new Func<string, string, Expression<Func<TDomainEntity, bool>>>((fieldName, fieldValue) =>
            {

                // Looks up an optional entity-specific map from external field names to internal
                // metadata names. When the entity has no entry, an empty map makes the lookup
                // below use the name as given.
                var informationForReplaceOperation =
                    ReplaceFieldHelper.InformationForReplaceOperationsFromExternalValue.FirstOrDefault(x =>
                        x.CodeOfEntity == entityCode);
                var valuesForReplace = informationForReplaceOperation != null &&
                                       informationForReplaceOperation.FieldsForReplace != null
                    ? informationForReplaceOperation.FieldsForReplace
                    : new Dictionary<string, string>();

                // The metadata match is case-insensitive and uses the mapped name, but the
                // expression strings below still use the original fieldName, because they are
                // parsed against TResponse properties.
                var field = fields.FirstOrDefault(x => string.Equals(x.Name,
                    valuesForReplace.ContainsKey(fieldName) ? valuesForReplace[fieldName] : fieldName,
                    StringComparison.CurrentCultureIgnoreCase));

                if (field == null)
                {
                    return null;
                }

                string expressionString;
                if (!string.IsNullOrWhiteSpace(fieldValue))
                {
                    // Doubles single quotes so the value can sit inside the quoted literals built
                    // below. For example, O'Neil becomes O''Neil, and a blank value is left as it
                    // is.
                    fieldValue = fieldValue.Replace("'", "''");
                }

                // Yes/no and checkbox fields that are not custom fields are compared as booleans.
                // Custom checkbox fields skip this block and are handled as strings further down.
                if (!field.Name.StartsWith("Custom"))
                {
                    if (field.FieldType.IndexOf("yesno", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
                        field.FieldType.IndexOf("checkbox", StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        if (!string.IsNullOrEmpty(fieldValue))
                        {
                            // Only the exact text "Yes" maps to true; "No", "yes" and any other
                            // text map to false. For example, "Yes" gives "IsClosed=true".
                            fieldValue = fieldValue == "Yes" ? "true" : "false";
                            expressionString = string.Format("{0}={1}", fieldName, fieldValue);
                        }
                        else
                        {
                            // An empty grouping value on a boolean field selects the true records.
                            expressionString = string.Format("{0}=true", fieldName);
                        }

                        Expression<Func<TResponse, bool>> expressionResponse = _expressionParser.Parse<TResponse>(expressionString);
                        return _mapper.MapExpression<TResponse, TDomainEntity>(expressionResponse);
                    }
                }

                // Numeric and percentage fields are compared according to the CLR type of the
                // matching TResponse property.
                if ((field.FieldType.IndexOf("numeric", StringComparison.CurrentCultureIgnoreCase) >= 0) ||
                    (field.FieldType.IndexOf("percentage", StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    // This is null when TResponse has no public property named fieldName. In that
                    // case both type checks below are false, so an empty value becomes "= 0".
                    Type type = typeof(TResponse)?.GetProperty(fieldName)?.PropertyType;

                    if (string.IsNullOrEmpty(fieldValue))
                    {
                        // An empty value means no value. A nullable or string property becomes "X
                        // is empty"; a non-nullable number becomes "X = 0", because it can't be
                        // empty.
                        if (Nullable.GetUnderlyingType(type) != null || type == typeof(string))
                        {
                            expressionString = string.Format("{0} is empty", fieldName);
                        }
                        else
                        {
                            expressionString = string.Format("{0} = 0", fieldName);
                        }
                    }
                    else if (type == typeof(string))
                    {
                        // The numeric text is quoted for string-typed properties, as in
                        // Estimate='12', and left bare otherwise, as in Estimate=12.
                        expressionString = string.Format("{0}='{1}'", fieldName, fieldValue);
                    }
                    else
                    {
                        expressionString = string.Format("{0}={1}", fieldName, fieldValue);
                    }
                }

                //Обработка грида "Grouping Fields And Values" для типов полей префиксов Custom#CKB[ALPHA]
                else if (field.Name.StartsWith("Custom") && field.FieldType.IndexOf("checkbox", StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    if (string.IsNullOrEmpty(fieldValue) || (fieldValue == "No"))
                    {
                        // An empty value or "No" matches the stored text, an empty string, or no
                        // value at all. For example, "No" on Custom1 gives "Custom1='No' Or
                        // Custom1='' Or Custom1 is empty".
                        expressionString = string.Format("{0}='{1}' Or {2}='' Or {3} is empty", fieldName, fieldValue, fieldName, fieldName);
                    }
                    else
                    {
                        expressionString = string.Format("{0}='{1}'", fieldName, fieldValue);
                    }
                }
                else if (field.FieldType.IndexOf("date", StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    // Date fields go straight to SQL through Sql.CustomWhere using the condition
                    // from the group-by field manager. Unlike the other branches, they bypass the
                    // expression parser and the DTO-to-entity mapping.
                    expressionString = GetDateFieldWhereCondition(fieldName, fieldValue);
                    return x => Sql.CustomWhere(expressionString);
                }
                else
                {
                    // All other field types are compared as quoted text. An empty value also
                    // matches records where the field has no value.
                    if (!string.IsNullOrEmpty(fieldValue))
                    {
                        expressionString = string.Format("{0}='{1}'", fieldName, fieldValue);
                    }
                    else
                    {
                        expressionString = string.Format("{0}='{1}' Or {2} is empty", fieldName, fieldValue, fieldName);
                    }
                }

                // The grouping string is parsed against TResponse and then mapped to the domain
                // entity, the same path GetFilterExpression uses for user filters.
                Expression<Func<TResponse, bool>> parsedExpression = _expressionParser.Parse<TResponse>(expressionString);
                return _mapper.MapExpression<TResponse, TDomainEntity>(parsedExpression);
            });

            // Slot 1 sets the expression directly and slots 2 and 3 are combined with And. Each
            // slot counts only when its field is non-blank and its value is not the "(All)"
            // sentinel; a null value still counts and is handled as empty.
            if (!string.IsNullOrWhiteSpace(groupingRequest.GroupingField1) &&
                groupingRequest.GroupingValue1 != "(All)")
            {
                expression = getGroupByExpression(groupingRequest.GroupingField1, groupingRequest.GroupingValue1);
            }

            if (!string.IsNullOrWhiteSpace(groupingRequest.GroupingField2) &&
                groupingRequest.GroupingValue2 != "(All)")
            {
                expression = expression.And(getGroupByExpression(groupingRequest.GroupingField2,
                    groupingRequest.GroupingValue2));
            }

            if (!string.IsNullOrWhiteSpace(groupingRequest.GroupingField3) &&
                groupingRequest.GroupingValue3 != "(All)")
            {
                expression = expression.And(getGroupByExpression(groupingRequest.GroupingField3,
                    groupingRequest.GroupingValue3));
            }

            return expression;
        }

        /// <summary>
        /// Decides the page size. Export requests get exactly the offset and limit sent; other
        /// requests fall back to the saved page size and can save a new one.
        /// </summary>
        public IPagingParams GetPagingParams(IRequestAll request, EntityCode? entityCode = null, int? projectId = null,
            int? userId = null)
        {
            var outputFormat = (request as IOutputFormatDto)?.OutputFormat;

            // With any output format present, the request's own Offset and Limit are used as they
            // are, even when null, and no preference is read or saved.
            if (!string.IsNullOrEmpty(outputFormat))
            {
                return new PagingParams { Offset = request.Offset, Limit = request.Limit };
            }

            int limit;
            if (request.Limit == null)
            {
                // The saved per-entity page size needs entity, project and user all present; if
                // any is missing, the global default limit is used.
                limit = entityCode.HasValue && projectId.HasValue && userId.HasValue
                    ? _preferenceManager.GetPageSize(entityCode.Value, projectId.Value, userId.Value)
                    : _globalSettingsProvider.DefaultLimit;
            }
            else
            {
                limit = request.Limit.Value;

                // The requested limit is saved as the new preference only when SaveSettings is
                // set, the limit is at most Paging.SavePagingThreshold, and entity, project and
                // user are all known. A larger limit still applies to this request but is not
                // remembered.
                if (request.SaveSettings && ((request.Limit <= Paging.SavePagingThreshold) && (entityCode.HasValue && projectId.HasValue && userId.HasValue)))
                {
                    _preferenceManager.SavePageSize(entityCode.Value, limit, projectId.Value, userId.Value);
                }
            }

            return _pagingParamsFactory.CreatePagingParam(request.Offset, limit);
        }

        /// <summary>
        /// Parses the free-text filter against the response DTO and maps it to the domain entity. A
        /// null request or a null Filter gives no condition; an empty but non-null Filter is still
        /// handed to the parser.
        /// </summary>
        public Expression<Func<TDomainEntity, bool>> GetFilterExpression<TResponse, TDomainEntity>(IFilterDto request)
            where TResponse : class, IResponseDto
            where TDomainEntity : class, IEntity
        {
            if (request == null || request.Filter == null)
            {
                return null;
            }

            Expression<Func<TResponse, bool>> expression = _expressionParser.Parse<TResponse>(request.Filter);
            return _mapper.MapExpression<TResponse, TDomainEntity>(expression);
        }

        /// <summary>
        /// Resolves a saved filter id to a raw SQL condition. When saving settings, it also records
        /// the id that was actually applied as the user's last filter.
        /// </summary>
        public Expression<Func<TDomainEntity, bool>> GetFilterIdExpression<TDomainEntity>(IFilterIdDto request,
            EntityCode entityCode, int projectId, int deptId, int userId, bool saveSettings, string listTypeCode)
            where TDomainEntity : class, IEntity
        {
            Expression<Func<TDomainEntity, bool>> expression = null;
            if (request == null)
            {
                return expression;
            }

            // A missing or negative id is treated as 0, which means no saved filter.
            int filterId = request.FilterId ?? 0;
            if (filterId < 0)
            {
                filterId = 0;
            }

            if (filterId > 0)
            {
                // List entities register filters under a "Lists-" name plus the list type code,
                // for example "Lists-ABC"; other entities use the enum name of their entity code.
                string entityName = entityCode == EntityCode.List
                    ? string.Format("Lists-{0}", listTypeCode)
                    : entityCode.ToString();
                string filterString = _filterManager.GetFilterString(filterId, entityName, projectId, deptId, userId);
                // "1=1" is a condition that is always true, so no expression is added. filterId is
                // reset to 0 so the saved preference records that no filter is in force.
                if (filterString != "1=1")
                {
                    expression = x => Sql.CustomWhere(filterString);
                }
                else
                {
                    filterId = 0;
                }
            }

            // Saving happens even when filterId is 0, which clears the user's last filter.
            if (saveSettings)
            {
                if (entityCode == EntityCode.List)
                {
                    _preferenceManager.SaveLastFilterForList(filterId, listTypeCode, userId, projectId);
                }
                else
                {
                    _preferenceManager.SaveLastFilter(filterId, entityCode, userId, projectId);
                }
            }

            return expression;
        }

        /// <summary>
        /// Returns an expression with the records linked to the release chosen in the release selector (or to
        /// one of its sub-releases). A release id of -1 means "(No Releases)": records linked to no release.
        /// Zero or any other non-positive value means "(All Releases)": no condition.
        /// </summary>
        public Expression<Func<TDomainEntity, bool>> GetReleaseExpression<TDomainEntity>(IReleaseDto request,
            EntityCode entityCode, int projectId, int deptId, int userId, bool saveSettings)
            where TDomainEntity : class, IEntity, IIdentifiableEntity<int>
        {
            // A request without release selection adds no condition and saves nothing.
            if (request == null)
            {
                return null;
            }

            // Ids below -1 become 0 ("All Releases"), while -1 itself is kept. For example, -5
            // becomes 0 and -1 stays -1.
            int releaseId = request.ReleaseId ?? 0;
            if (releaseId < -1)
            {
                releaseId = 0;
            }

            // The release choice is saved before the filter is built, so "All Releases" (0) is
            // also remembered.
            if (saveSettings)
            {
                _preferenceManager.SaveLastRelease(releaseId, entityCode, userId, projectId);
            }

            // The release manager returns the id list that Sql.CustomIn uses against the entity
            // Id. A blank result means no restriction, for example with "All Releases".
            string releaseFilter = _releaseManager.GetFilterByReleases<TDomainEntity>(releaseId, request.ReleaseType,
                userId, projectId, deptId);
            if (string.IsNullOrWhiteSpace(releaseFilter))
            {
                return null;
            }

            // For "(No Releases)" the id list is negated, so only records outside the returned set
            // match.
            if (releaseId == -1)
            {
                return x => !Sql.CustomIn(x.Id, releaseFilter);
            }

            return x => Sql.CustomIn(x.Id, releaseFilter);
        }

        /// <summary>
        /// Returns an expression with folders. If the user specifies a folderId in the query, the expression will look for records belonging to specified folder and all nested folders. If folderId is not specified and expandFolders is set, records from inactive folders are excluded unless showInactive is set.
        /// </summary>
        public Expression<Func<TDomainEntity, bool>> GetFolderIdExpression<TDomainEntity>(IFolderIdDto request,
            EntityCode entityCode, int userId, int projectId, bool saveSettings, bool showInactive = true,
            bool expandFolders = true)
            where TDomainEntity : class, IEntity
        {
            // A request without folder information, an entity without IHasFolder, or a user
            // without folder access all mean no folder condition. Nothing is saved in these cases.
            if (request == null)
            {
                return null;
            }

            if (!typeof(TDomainEntity).HasInterface(typeof(IHasFolder)))
            {
                return null;
            }

            // The access check runs before the preference save below, so a user without folder
            // rights never has a last folder stored.
            if (!CanDoOperationWithFolder(entityCode))
            {
                return null;
            }

            // A missing or negative folder id becomes 0, meaning the root or all folders.
            int folderId = request.FolderId ?? 0;
            var ids = new List<int>();
            if (folderId < 0)
            {
                folderId = 0;
            }

            if (saveSettings)
            {
                _preferenceManager.SaveLastFolder(folderId, entityCode, userId, projectId);
            }

            // The predicate is built by hand over the properties FolderId, FolderIsActive and
            // FolderName, so TDomainEntity must expose them by those names. Expression.Property
            // throws when a name is missing.
            ParameterExpression parameterExpr = Expression.Parameter(typeof(TDomainEntity), "x");
            MemberExpression memberExpr = Expression.Property(parameterExpr, "FolderId");
            MemberExpression memberExprFolderIsActive = Expression.Property(parameterExpr, "FolderIsActive");

            // Root with expansion gives no condition when inactive folders are shown, and x =>
            // x.FolderIsActive when they are hidden. Root without expansion falls through: it is
            // not positive and no ids are collected, so it also yields null.
            if (folderId == 0 & expandFolders)
            {
                if (showInactive)
                {
                    return null;
                }

                return Expression.Lambda<Func<TDomainEntity, bool>>(memberExprFolderIsActive, parameterExpr);
            }

            if (folderId > 0)
            {
                // An unknown folder id still filters, by exact FolderId through the Contains
                // expression below. A known folder also matches its whole subtree by name.
                Folder folder = _folderManager.Get(folderId);
                if (folder == null)
                {
                    ids.Add(folderId);
                }
                else
                {
                    MemberExpression memberExprFolderName =
                        Expression.Property(parameterExpr, "FolderName");
                    BinaryExpression andExpr =
                        Expression.Equal(memberExpr, Expression.Constant(folderId));
                    MethodInfo miStartsWith =
                        typeof(string).GetMethod("StartsWith", new Type[] { typeof(string) });
                    // The slash keeps sibling folders out. For example, with FullFolderName
                    // "Root/Sub", "Root/Sub/Child" matches but "Root/Subway" does not; the folder
                    // itself matches through FolderId equality.
                    MethodCallExpression startsWithExpr = Expression.Call(memberExprFolderName, miStartsWith,
                        Expression.Constant(string.Format("{0}/", folder.FullFolderName)));
                    BinaryExpression andExpression = Expression.Or(andExpr, startsWithExpr);

                    // Hiding inactive records also requires FolderIsActive, using a
                    // non-short-circuit And of booleans.
                    if (!showInactive)
                    {
                        andExpression = Expression.And(andExpression, memberExprFolderIsActive);
                    }

                    return Expression.Lambda<Func<TDomainEntity, bool>>(andExpression, parameterExpr);
                }
            }

            // Reached when there is no positive id; then there is nothing to filter on.
            if (!ids.Any())
            {
                return null;
            }

            var idsExpr = Expression.Constant(ids);

            // Builds x => ids.Contains(x.FolderId) through Enumerable.Contains. With the single
            // unknown id 42, this becomes x => {42}.Contains(x.FolderId).
            return Expression.Lambda<Func<TDomainEntity, bool>>(Expression.Call(typeof(System.Linq.Enumerable),
                "Contains", new[] { memberExpr.Type }, idsExpr, memberExpr), new[] { parameterExpr });
        }

        /// <summary>
        /// Builds x =&gt; x.IsActive for true and x =&gt; !x.IsActive for false. The entity needs a
        /// bool IsActive property, or Expression.Property throws.
        /// </summary>
        public Expression<Func<TDomainEntity, bool>> CreateIHasIsActiveExpression<TDomainEntity>(bool value) where TDomainEntity : class, IEntity
        {
            ParameterExpression parameterExpr =
                            Expression.Parameter(typeof(TDomainEntity), "x");
            MemberExpression memberExpression =
                Expression.Property(parameterExpr, "IsActive");
            Expression body = !value
               ? (Expression)Expression.Not(memberExpression)
               : memberExpression;
            return Expression.Lambda<Func<TDomainEntity, bool>>(
               body, parameterExpr);
        }

        /// <summary>
        /// Builds the keyword-search predicate from the SearchWhere field selector and the
        /// SearchWhat text. The search is saved whenever SaveSettings is set, even when it is
        /// blank.
        /// </summary>
        public Expression<Func<TDomainEntity, bool>> GetSearchExpression<TDomainEntity>(ISearchDto request,
            EntityCode entityCode, int projectId, bool saveSettings, string listTypeCode = null) where TDomainEntity : class, IEntity
        {
            if (request == null)
            {
                return null;
            }

            // Saving comes before the blank check, so clearing the search box also clears the
            // stored search.
            if (saveSettings)
            {
                if (entityCode == EntityCode.List)
                {
                    _preferenceManager.SaveSearchByKeywordForList(new SearchByKeyword()
                    {
                        SearchWhat = request.SearchWhat,
                        SearchWhere = request.SearchWhere
                    },
                    listTypeCode,
                    _requestContext.UserId,
                    _requestContext.ProjId);
                }
                else
                {
                    _preferenceManager.SaveSearchByKeyword(new SearchByKeyword()
                    {
                        SearchWhat = request.SearchWhat,
                        SearchWhere = request.SearchWhere
                    },
                    entityCode,
                    _requestContext.UserId,
                    _requestContext.ProjId);
                }
            }

            // Both the field selector and the search text must be non-blank for a condition to be
            // built.
            if (string.IsNullOrWhiteSpace(request.SearchWhere) ||
                string.IsNullOrWhiteSpace(request.SearchWhat))
            {
                return null;
            }

            // Search uses the same field source as grouping, trimmed to field types allowed for
            // keyword search.
            List<Metadata> listMetadata = GetFields(entityCode, projectId, listTypeCode);
            listMetadata = RemoveElementsWithNotAllowedFieldTypes(listMetadata);

            // ReplaceFieldHelper adjusts the metadata field names for this entity. SearchWhere
            // goes through the same helper below and falls back to its raw value when the helper
            // returns null.
            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, listMetadata, true);

            // The user's date format is converted to a .NET format so date values typed in
            // SearchWhat can be read in the user's own format.
            return
                SearchByKeywordHelper<TDomainEntity>.GetExpression(ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, request.SearchWhere) ?? request.SearchWhere,
                request.SearchWhat,
                listMetadata,
                projectId,
                _requestContext.UserDateFormat.DateTimeFormatFromVbToNet());
        }

        /// <summary>
        /// Turns "Field [asc|desc]" strings into sorting params over the domain entity. Entities
        /// with an Id-specific DTO get Id as an extra key after the requested ones. The request
        /// must not be null, because Sorting is read directly.
        /// </summary>
        public IEnumerable<ISortingParams<TDomainEntity>> GetSortingParams<TResponse, TDomainEntity>(
            ISortingDto request, bool saveSettings, EntityCode? entityCode = null, int? projectId = null,
            int? userId = null, string listTypeCode = null)
            where TResponse : class, IResponseDto
            where TDomainEntity : class, IEntity
        {
            // No sorting requested returns null, which lets the caller use the manager's unsorted
            // overload. With saving enabled it also stores an empty sorting preference.
            if (request.Sorting == null || request.Sorting.IsEmpty())
            {
                if (saveSettings && entityCode.HasValue && projectId.HasValue && userId.HasValue)
                {
                    if (entityCode == EntityCode.List)
                    {
                        _preferenceManager.SaveSortingForList(new Dictionary<string, bool>(), listTypeCode, userId.Value,
                            projectId.Value);
                    }
                    else
                    {
                        _preferenceManager.SaveSorting(new Dictionary<string, bool>(), entityCode.Value, userId.Value,
                            projectId.Value);
                    }
                }

                return null;
            }

            Dictionary<string, bool> sorting = new Dictionary<string, bool>();
            // Blank entries are skipped. Each entry is split on spaces; the first token is the
            // field and the second, if present, gives the direction.
            foreach (string s in request.Sorting)
            {
                if (string.IsNullOrWhiteSpace(s))
                {
                    continue;
                }

                string[] parts = s.Split(new[] { " " },
                    StringSplitOptions.RemoveEmptyEntries);
                if (parts.IsEmpty())
                {
                    continue;
                }

                // The flag is true when the second token contains "desc" in any case. The
                // dictionary stores its negation, so a stored true means ascending. For example,
                // "Title DESC" stores Title→false and "Title" alone stores Title→true.
                bool isAscending =
                    parts.Length > 1 && parts[1].ToLower().Contains("desc");
                // When a field repeats, the first occurrence wins. For example, "Title desc"
                // followed by "Title" stays descending.
                if (!sorting.ContainsKey(parts[0]))
                {
                    sorting.Add(parts[0], !isAscending);
                }
            }

            // Sorting keys are resolved against the response DTO and then mapped to the domain
            // entity, so the request uses DTO property names.
            IEnumerable<ISortingParams<TResponse>> sortingParams =
                _sortingParamsFactory.CreateSortingParams<TResponse>(sorting);
            List<ISortingParams<TDomainEntity>> sortingResult =
                _mapper.MapSorting<TResponse, TDomainEntity>(sortingParams).ToList();

            // The preference is saved before the Id key is added, so the stored sorting holds only
            // what the user asked for.
            if (saveSettings && entityCode.HasValue && projectId.HasValue && userId.HasValue)
            {
                if (entityCode == EntityCode.List)
                {
                    _preferenceManager.SaveSortingForList(sortingResult.ToDictionary(),
                        listTypeCode,
                        userId.Value,
                        projectId.Value);
                }
                else
                {
                    _preferenceManager.SaveSorting(sortingResult.ToDictionary(),
                        entityCode.Value, userId.Value, projectId.Value);
                }
            }

            // The check is whether TResponse implements any closed form of IEntityIdSpecificDto<>.
            var found =
                typeof(TResponse).GetInterfaces().FirstOrDefault(x =>
                    x.IsGenericType &&
                    x.GetGenericTypeDefinition() ==
                    typeof(IEntityIdSpecificDto<>));

            if (found != null)
            {
                string idFieldName = "Id";
                // Id ascending is added after the requested keys, unless the caller already sorted
                // by Id. The params are then built and mapped again from the extended dictionary.
                if (!sorting.ContainsKey(idFieldName))
                {
                    sorting.Add(idFieldName, true);
                    sortingParams =
                        _sortingParamsFactory.CreateSortingParams<TResponse>(sorting);
                    sortingResult =
                        _mapper.MapSorting<TResponse, TDomainEntity>(sortingParams).ToList();
                }
            }

            return sortingResult;
        }

        /// <summary>
        /// Throws NotFoundException with a readable entity name when the folder id does not
        /// resolve; otherwise it returns without doing anything.
        /// </summary>
        public void CheckingExistenceOfFolder(int folderId)
        {
            Folder notFoundFolder = _folderManager.Get(folderId);
            if (notFoundFolder == null)
            {
                throw new NotFoundException(string.Format("The entity {0} with the ID {1} was not found.",
                    EntityCodeUtilities.GetUserFriendlyEntityNameSingular(EntityCode.Folder),
                    folderId));
            }
        }

        /// <summary>
        /// Runs a full listing. It builds paging, sorting and the combined predicate from whichever
        /// DTO interfaces the request implements, then fetches, counts and maps the result.
        /// Preferences are saved along the way when the request asks for it.
        /// </summary>
        public CollectionResponseBase<TResponseSingle> GetResponseCollection<TResponseSingle, TRequest,
                TDomainEntity>(IManagerContract<TDomainEntity, int> manager, TRequest request,
                EntityCode entityCode, int projectId, int deptId, int userId)
            where TResponseSingle : class, IResponseDto, new()
            where TRequest : class, IRequestDto
            where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new()
        {
            var saveSettings = (request as IRequestAll)?.SaveSettings ?? false;
            // Kept nullable: only an explicit value is saved, while null still means show inactive
            // when building the folder predicate below.
            var showInactive = (request as IShowInactiveDto)?.ShowInactive;

            // Save listing "Show inactive" value when user specify it in request.
            if (showInactive.HasValue)
            {
                _preferenceManager.SaveListingShowInactive(entityCode, showInactive.Value, userId, projectId);
            }

            // get paging
            IPagingParams pagingParams = null;
            // Requests that do not implement IRequestAll are not paged, and so they fetch every
            // matching row.
            if (request is IRequestAll iRequestAll)
            {
                pagingParams =
                    GetPagingParams(iRequestAll, entityCode, projectId, userId);
            }

            // Computed once and shared by sorting, filter-id, search and grouping, so list
            // entities use one list type throughout.
            var listTypeCode = GetListTypeCode(request as IRequestDto);

            // get sorting
            IEnumerable<ISortingParams<TDomainEntity>> sortingParams = null;
            if (request is ISortingDto)
            {
                sortingParams =
                    GetSortingParams<TResponseSingle, TDomainEntity>(request as ISortingDto,
                        saveSettings,
                        entityCode,
                        projectId,
                        userId,
                        listTypeCode);
            }

            // Unlike CreateFilterExpressionFromRequest, the folder part here always uses the
            // default expandFolders, and inactive records are hidden only through the folder
            // predicate, not through IsActive.
            Expression<Func<TDomainEntity, bool>> expression = null;

            if (request is IFilterDto)
            {
                expression = expression.And(
                    GetFilterExpression<TResponseSingle, TDomainEntity>(request as IFilterDto)
                );
            }

            if (request is IFilterIdDto)
            {
                expression = expression.And(
                    GetFilterIdExpression<TDomainEntity>(request as IFilterIdDto, entityCode, projectId,
                        deptId, userId, saveSettings, listTypeCode)
                );
            }

            if (request is IFolderIdDto)
            {
                expression = expression.And(
                    GetFolderIdExpression<TDomainEntity>(request as IFolderIdDto, entityCode, userId,
                        projectId, saveSettings, showInactive ?? true)
                );
            }

            if (request is IReleaseDto releaseDto)
            {
                expression = expression.And(
                    GetReleaseExpression<TDomainEntity>(releaseDto, entityCode,
                        projectId, deptId, userId, saveSettings)
                );
            }

            if (request is ISearchDto)
            {
                expression = expression.And(
                    GetSearchExpression<TDomainEntity>(request as ISearchDto, entityCode, projectId,
                        saveSettings, listTypeCode)
                );
            }

            // Grouping is saved whether or not SaveSettings is set, unlike the other preferences.
            if (request is IGroupingDto groupingDto)
            {
                expression = expression.And(
                    GetGroupingExpression<TResponseSingle, TDomainEntity>(groupingDto, projectId, listTypeCode)
                );

                SaveGrouping(groupingDto, entityCode, userId, projectId, listTypeCode);
            }

            List<TDomainEntity> entityCollection;
            // Picks the manager overload that matches whether paging and sorting exist; a null
            // sortingParams from GetSortingParams selects the unsorted overloads.
            if (pagingParams == null)
            {
                entityCollection =
                    sortingParams == null
                        ? manager.GetCollection(expression).ToList()
                        : manager.GetCollection(expression, sortingParams).ToList();
            }
            else
            {
                entityCollection =
                    sortingParams == null
                        ? manager.GetCollection(expression, pagingParams).ToList()
                        : manager.GetCollection(expression, pagingParams, sortingParams).ToList();
            }

            // The count uses the same predicate without paging, so it gives the total number of
            // matches for the pager, not the size of this page.
            var count = manager.Count(expression);

            CollectionResponseBase<TResponseSingle> collection =
                _mapper.MapToResponse<TResponseSingle, TDomainEntity>(entityCollection,
                    pagingParams, count);

            // Each mapped result is decoded in place before it is returned.
            if (collection.Results != null)
            {
                foreach (TResponseSingle single in collection.Results)
                {
                    //декодирование
                    _unicodeHelper.Decode(single);
                }
            }

            return collection;
        }

        /// <summary>
        /// Builds the export file for an already fetched collection. Each result is changed in
        /// place first, then the field list is chosen by output format and the content is rendered.
        /// Results must be non-null, because the loop reads them directly.
        /// </summary>
        public MemoryStream GetExportStream<TResponseSingle, TRequest>(
            CollectionResponseBase<TResponseSingle> collection, TRequest request,
            EntityCode entityCode, int projectId, int deptId, int userId)
            where TResponseSingle : class, IResponseDto, new()
            where TRequest : class, IRequestDto, IOutputFormatDto
        {
            foreach (TResponseSingle single in collection.Results)
            {
                //декодирование
                _unicodeHelper.Decode(single);

                //Корректировка описания теста/проблемы если есть текст форматирования (были HTML тэги или как минимум символы < и >)
                _htmlConverterHelper.Convert(single);
            }

            IEnumerable<Metadata> metadata = null;

            // Csv and Excel use the columns the user saved for this entity; CsvAll and ExcelAll
            // use every project field. Any other format leaves the metadata null.
            OutputFormat outputFormat = request.OutputFormat.ToOutputFormat();
            switch (outputFormat)
            {
                case OutputFormat.Csv:
                case OutputFormat.Excel:
                    metadata = _metadataManager.GetUserSavedFields(entityCode, userId, projectId, deptId, true);
                    break;
                case OutputFormat.CsvAll:
                case OutputFormat.ExcelAll:
                    metadata = _metadataManager.GetProjectFields(entityCode, projectId);
                    break;
            }

            // Null metadata means the output format is neither CSV nor Excel, and the caller
            // receives no stream.
            if (metadata == null)
            {
                // unsupported OutputFormat
                return null;
            }

            ReplaceFieldHelper.ReplaceInternalValueOfFieldName(entityCode, metadata, true);

            var content = string.Empty;
            switch (outputFormat)
            {
                case OutputFormat.Csv:
                case OutputFormat.CsvAll:
                    // Test and TestSchedule use their own CSV writers. The collection is cast to
                    // the concrete response list type, so for these entity codes TResponseSingle
                    // must be that type; otherwise the cast yields null.
                    if (entityCode == EntityCode.Test)
                    {
                        content = ContentForExportToFile.GetCSVFileContentForTestEntity(collection.Results.ToList() as List<TestResponseSingle>, metadata, _requestContext.UserDateFormat, GetTzOffset());
                    }
                    else if (entityCode == EntityCode.TestSchedule)
                    {
                        content = ContentForExportToFile.GetCSVFileContentForTestScheduleEntity(collection.Results.ToList() as List<TestScheduleResponseSingle>, metadata, _requestContext.UserDateFormat, GetTzOffset());
                    }
                    else
                    {
                        content = ContentForExportToFile.GetCSVFileContent(collection.Results.ToList(), metadata, _requestContext.UserDateFormat, GetTzOffset());
                    }
                    break;
                case OutputFormat.Excel:
                case OutputFormat.ExcelAll:
                    // The Test Excel export also receives the project's TestStep fields, so test
                    // steps can be written with their own columns; other entities use the generic
                    // writer with the date format and time-zone offset.
                    content = entityCode == EntityCode.Test
                        ? ContentForExportToFile.GetXMLFileContentForTestEntity(collection.Results.ToList() as List<TestResponseSingle>, metadata, _metadataManager.GetProjectFields(EntityCode.TestStep, projectId))
                        : ContentForExportToFile.GetXMLFileContent(entityCode,
                            collection.Results.ToList(),
                            metadata,
                            _requestContext.UserDateFormat,
                            GetTzOffset());
                    break;
            }

            // The text is encoded as UTF-8 into a new stream positioned at 0, ready to read.
            return new MemoryStream(Encoding.UTF8.GetBytes(content));
        }

        /// <summary>
        /// Passes the offset from the date-time helper through unchanged; both export writers take
        /// it with the user's date format.
        /// </summary>
        public double GetTzOffset()
        {
            return _dateTimeFormattedHelper.GetTzOffset();
        }

        /// <summary>
        /// Passes the call through to the group-by field manager; the grouping expression's date
        /// branch uses the result as raw SQL.
        /// </summary>
        public string GetDateFieldWhereCondition(string fieldName, string fieldValue)
        {
            return _groupByFieldManager.GetDateFieldWhereCondition(fieldName, fieldValue);
        }

        /// <summary>
        /// Returns the fields offered in the search UI for an entity: the base fields with some
        /// entity-specific additions and removals, trimmed to keyword-searchable types, sorted and
        /// headed by the pseudo-fields.
        /// </summary>
        public List<Metadata> GetSearchFields(EntityCode entityCode, int projId)
        {
            List<Metadata> result = GetFields(entityCode, projId);

            // Requirements get an extra "ReleaseId" field that the entity's field metadata does
            // not include. It is added before the type filter, so it must pass that filter to
            // appear.
            if (entityCode == EntityCode.Requirement)
            {
                result.Add(new Metadata()
                {
                    Name = "ReleaseId",
                    Caption = "Release Id",
                    FieldType = "TextBoxNumeric"
                });
            }

            if (entityCode == EntityCode.ApplicationArea)
            {
                // The name match is case-insensitive here, while the Person removals below match
                // names exactly.
                result.RemoveAll(x => string.Equals(x.Name, "AppCode", StringComparison.CurrentCultureIgnoreCase));
            }

            if (entityCode == EntityCode.Person)
            {
                //удаляем поле "ADAccount" из search интерфейса, обсуждали с заказчиком
                result.RemoveAll(x => x.Name == "IsADAccount");
                //удаляем поле "ADSearchValue" из search интерфейса, обсуждали с заказчиком
                result.RemoveAll(x => x.Name == "ADSearchValue");
                //удаляем поле "Password" из search интерфейса, обсуждали с заказчиком
                result.RemoveAll(x => x.Name == "Password");
            }

            result = RemoveElementsWithNotAllowedFieldTypes(result);
            result = SortInputList(entityCode, result);
            return result;
        }

        /// <summary>
        /// Chooses the metadata source by entity. Lists use the list type code, Project and Person
        /// have their own field sets, and everything else uses the entity's project fields. Every
        /// source is copied into a new List so callers can change it freely.
        /// </summary>
        private List<Metadata> GetFields(EntityCode entityCode, int projectId, string listTypeCode = "")
        {
            List<Metadata> result;

            switch (entityCode)
            {
                case EntityCode.List:
                    result = _metadataManager.GetProjectFieldsForList(projectId, listTypeCode).ToList();
                    break;

                case EntityCode.Project:
                    result = _metadataManager.GetFieldsForProjects().ToList();
                    break;

                case EntityCode.Person:
                    result = _metadataManager.GetFieldsForPersons().ToList();
                    break;

                default:
                    result = _metadataManager.GetProjectFields(entityCode, projectId).ToList();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Loads list fields by list id rather than by list type code; both overloads then filter
        /// and sort the same way.
        /// </summary>
        public List<Metadata> GetSearchFieldsForLists(int projId, int listId)
        {
            List<Metadata> fields = _metadataManager.GetProjectFieldsForList(projId, listId).ToList();
            return GetSearchFieldsForListsInternal(projId, fields);
        }

        public List<Metadata> GetSearchFieldsForLists(int projId, string listTypeCode = null)
        {
            List<Metadata> fields = _metadataManager.GetProjectFieldsForList(projId, listTypeCode).ToList();
            return GetSearchFieldsForListsInternal(projId, fields);
        }

        /// <summary>
        /// Project fields are not project-scoped, so the search list is built from the global
        /// project field set.
        /// </summary>
        public List<Metadata> GetSearchFieldsForProjects(int deptId)
        {
            var result = _metadataManager.GetFieldsForProjects().ToList();
            result = RemoveElementsWithNotAllowedFieldTypes(result);
            result = SortInputList(EntityCode.Project, result);
            return result;
        }

        /// <summary>
        /// Person fields are also global; the removals that GetSearchFields applies to persons are
        /// not applied here.
        /// </summary>
        public List<Metadata> GetSearchFieldsForPersons(int deptId)
        {
            var result = _metadataManager.GetFieldsForPersons().ToList();
            result = RemoveElementsWithNotAllowedFieldTypes(result);
            result = SortInputList(EntityCode.Person, result);
            return result;
        }

        /// <summary>
        /// Shared tail of the list overloads: drop field types that are not allowed, then prepend
        /// the list pseudo-fields and sort by caption.
        /// </summary>
        private List<Metadata> GetSearchFieldsForListsInternal(int projId, List<Metadata> fields)
        {
            List<Metadata> result = RemoveElementsWithNotAllowedFieldTypes(fields);
            result = SortInputList(EntityCode.List, result);
            return result;
        }

        /// <summary>
        /// Folder features require both Read and CreateFolder access to the entity; both access
        /// types are passed to one HasAccess check.
        /// </summary>
        public bool CanDoOperationWithFolder(EntityCode entityCode)
        {
            return _securityProvider.HasAccess(entityCode,
                AccessType.Read, AccessType.CreateFolder);
        }

        /// <summary>
        /// Puts synthetic search options before the real fields. Release, ApplicationArea, Project
        /// and Person get "All" and then "Ids"; every other entity gets "All (including Notes)",
        /// "All (excluding Notes)", "Notes", "Linkages: Title" and then "Ids".
        /// </summary>
        private List<Metadata> SortInputList(EntityCode entityCode, List<Metadata> list)
        {
            var arr = new List<Metadata>();

            if (entityCode == EntityCode.Release || entityCode == EntityCode.ApplicationArea ||
                entityCode == EntityCode.Project || entityCode == EntityCode.Person)
            {
                arr.Add(new Metadata()
                {
                    Caption = "All",
                    Name = "AllFields",
                    FieldType = FieldTypes.Combobox.ToString(),
                });
            }
            else
            {
                arr.Add(new Metadata()
                {
                    Caption = "All (including Notes)",
                    Name = "AllFieldsWithNotes",
                    FieldType = FieldTypes.Combobox.ToString(),
                });
                arr.Add(new Metadata()
                {
                    Caption = "All (excluding Notes)",
                    Name = "AllFields",
                    FieldType = FieldTypes.Combobox.ToString(),
                });
                arr.Add(new Metadata()
                {
                    Caption = "Notes",
                    Name = "Notes",
                    FieldType = FieldTypes.Combobox.ToString(),
                });
                arr.Add(new Metadata()
                {
                    Caption = "Linkages: Title",
                    Name = "LinkagesTitle",
                    FieldType = FieldTypes.Combobox.ToString(),
                });
            }

            arr.Add(new Metadata()
            {
                Caption = "Ids",
                Name = "Ids",
                FieldType = FieldTypes.Combobox.ToString(),
            });

            // The real fields follow the pseudo-fields, ordered by Caption; fields with equal
            // captions keep their input order.
            arr.AddRange(list.OrderBy(x => x.Caption));
            return arr;
        }

        /// <summary>
        /// Resolves the saved folder, filter and test ids into value/caption pairs for combo boxes,
        /// fetching only the id and the display field of each. A missing or not found item gives
        /// Value "0" and a null Caption.
        /// </summary>
        public Dictionary<string, ComboboxItem> ConvertTestStepsFiltersToDictionary(TestStepsFilters filters)
        {
            // Without read and create-folder rights on tests, the folder is never looked up and
            // always comes out as "0" with no caption.
            var checkingHasAccessFolder = _securityProvider.HasAccess<Test>(AccessType.Read, AccessType.CreateFolder);
            Folder folder = null;
            if (checkingHasAccessFolder)
            {
                folder = _folderManager.GetCollection(x => x.Id == filters.FolderId, null, null,
                        _fieldsParamsFactory.CreateFieldsParams<Folder>(x => x.FullFolderName, x => x.Id))
                    .FirstOrDefault();
            }

            var filter = _filterManager.GetCollection(x => x.Id == filters.FilterId, null, null,
                    _fieldsParamsFactory.CreateFieldsParams<Filter>(x => x.Title, x => x.Id))
                .FirstOrDefault();

            var test = _testManager.GetCollection(x => x.Id == filters.TestId, null, null,
                    _fieldsParamsFactory.CreateFieldsParams<Test>(x => x.Title, x => x.Id))
                .FirstOrDefault();

            // The keys "FolderId", "FilterId" and "TestId" are fixed, so every call returns
            // exactly these three entries.
            var ret = new Dictionary<string, ComboboxItem>
            {
                {
                    "FolderId",
                    new ComboboxItem()
                    {
                        Value = (folder?.Id ?? 0).ToString(),
                        Caption = folder?.FullFolderName
                    }
                },
                {
                    "FilterId",
                    new ComboboxItem()
                    {
                        Value = (filter?.Id ?? 0).ToString(),
                        Caption = filter?.Title
                    }
                },
                {
                    "TestId",
                    new ComboboxItem()
                    {
                        Value = (test?.Id ?? 0).ToString(),
                        Caption = test?.Title
                    }
                }
            };
            return ret;
        }
    }
}
