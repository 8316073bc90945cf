/*
 * Declares the helpers the services call to turn list requests into query parts: LINQ predicate
 * expressions over domain entities, sorting and paging parameters, and a typed collection response
 * that can then be written to an export stream. Most builders take the request together with an
 * entity code and the project, department or user ids, and several also take a saveSettings flag.
 * Search-field lookups return Metadata lists scoped by entity, project, list or department.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Test;
using System.Linq.Expressions;

namespace ralbeRio.Service.Contracts
{
    /// <summary>
    /// Request helpers the services share: filter, folder, search, grouping and sorting expressions,
    /// paging, collection responses, exports and search fields; implemented by
    /// ralbeRio.Service.Common.ServiceHelpers.
    /// </summary>
    public interface IServiceHelpers
    {
        /// <summary>
        /// It returns an expression tree rather than a compiled delegate, so the predicate can be
        /// combined with others or handed to a query provider.
        /// </summary>
        Expression<Func<TDomainEntity, bool>> CreateFilterExpressionFromRequest<TResponse, TDomainEntity>(
            IRequestDto request, bool expandFolders = true)
            where TResponse : class, IResponseDto
            where TDomainEntity : class, IEntity, IIdentifiableEntity<int>;

        List<Metadata> RemoveElementsWithNotAllowedFieldTypes(List<Metadata> list);

        void SaveGrouping(IGroupingDto groupingRequest, EntityCode entityCode, int userId, int projId,
            string listTypeCode = null);

        /// <summary>
        /// Unlike CreateFilterExpressionFromRequest, TDomainEntity here only has to implement
        /// IEntity, not IIdentifiableEntity&lt;int&gt;.
        /// </summary>
        Expression<Func<TDomainEntity, bool>> GetGroupingExpression<TResponse, TDomainEntity>(
            IGroupingDto groupingRequest, int projId, string listTypeCode = null)
            where TResponse : class, IResponseDto
            where TDomainEntity : class, IEntity;

        /// <summary>
        /// The entity code, project id and user id are all nullable and default to null, so paging
        /// can be requested from the request alone.
        /// </summary>
        IPagingParams GetPagingParams(IRequestAll request, EntityCode? entityCode = null, int? projectId = null,
            int? userId = null);

        Expression<Func<TDomainEntity, bool>> GetFilterExpression<TResponse, TDomainEntity>(IFilterDto request)
            where TResponse : class, IResponseDto
            where TDomainEntity : class, IEntity;

        /// <summary>
        /// A saveSettings flag and the entity, project, department and user ids must be passed with
        /// the id filter.
        /// </summary>
        Expression<Func<TDomainEntity, bool>> GetFilterIdExpression<TDomainEntity>(IFilterIdDto request,
            EntityCode entityCode, int projectId, int deptId, int userId, bool saveSettings, string listTypeCode = null)
            where TDomainEntity : class, IEntity;

        Expression<Func<TDomainEntity, bool>> GetReleaseExpression<TDomainEntity>(IReleaseDto request,
            EntityCode entityCode, int projectId, int deptId, int userId, bool saveSettings)
            where TDomainEntity : class, IEntity, IIdentifiableEntity<int>;

        /// <summary>
        /// The parameter order puts userId before projectId, which is the reverse of
        /// GetFilterIdExpression and GetReleaseExpression, so positional int arguments are easy to
        /// swap by mistake.
        /// </summary>
        Expression<Func<TDomainEntity, bool>> GetFolderIdExpression<TDomainEntity>(IFolderIdDto request,
            EntityCode entityCode, int userId, int projectId, bool saveSettings, bool showInactive = true,
            bool expandFolders = true)
            where TDomainEntity : class, IEntity;

        Expression<Func<TDomainEntity, bool>> CreateIHasIsActiveExpression<TDomainEntity>(bool value)
            where TDomainEntity : class, IEntity;

        Expression<Func<TDomainEntity, bool>> GetSearchExpression<TDomainEntity>(ISearchDto request,
            EntityCode entityCode, int projectId, bool saveSettings, string listTypeCode = null)
            where TDomainEntity : class, IEntity;

        /// <summary>
        /// It returns a sequence, so more than one sort key can come back. Every context argument
        /// after saveSettings is optional.
        /// </summary>
        IEnumerable<ISortingParams<TDomainEntity>> GetSortingParams<TResponse, TDomainEntity>(
            ISortingDto request, bool saveSettings, EntityCode? entityCode = null, int? projectId = null,
            int? userId = null, string listTypeCode = null)
            where TResponse : class, IResponseDto
            where TDomainEntity : class, IEntity;

        void CheckingExistenceOfFolder(int folderId);

        /// <summary>
        /// TDomainEntity must have a parameterless constructor and an int identity, which matches
        /// the int key of the manager contract.
        /// </summary>
        CollectionResponseBase<TResponseSingle> GetResponseCollection<TResponseSingle, TRequest,
                TDomainEntity>(IManagerContract<TDomainEntity, int> manager, TRequest request,
                EntityCode entityCode, int projectId, int deptId, int userId)
            where TResponseSingle : class, IResponseDto, new()
            where TRequest : class, IRequestDto
            where TDomainEntity : class, IEntity, IIdentifiableEntity<int>, new();

        /// <summary>
        /// It takes a collection of the kind GetResponseCollection returns. TRequest must also
        /// implement IOutputFormatDto.
        /// </summary>
        MemoryStream GetExportStream<TResponseSingle, TRequest>(
            CollectionResponseBase<TResponseSingle> collection, TRequest request,
            EntityCode entityCode, int projectId, int deptId, int userId)
            where TResponseSingle : class, IResponseDto, new()
            where TRequest : class, IRequestDto, IOutputFormatDto;

        double GetTzOffset();

        /// <summary>
        /// Both the field name and the value come in as strings and a string comes back, so this
        /// condition is built as text, not as an expression tree.
        /// </summary>
        string GetDateFieldWhereCondition(string fieldName, string fieldValue);

        List<Metadata> GetSearchFields(EntityCode entityCode, int projId);

        List<Metadata> GetSearchFieldsForLists(int projId, int listId);

        /// <summary>
        /// A call that passes only projId binds to this overload, because listTypeCode defaults to
        /// null. The overload above selects by list id instead.
        /// </summary>
        List<Metadata> GetSearchFieldsForLists(int projId, string listTypeCode = null);

        List<Metadata> GetSearchFieldsForProjects(int deptId);

        List<Metadata> GetSearchFieldsForPersons(int deptId);

        bool CanDoOperationWithFolder(EntityCode entityCode);

        /// <summary>
        /// Maps a TestStepsFilters object to a dictionary of ComboboxItem values keyed by string.
        /// </summary>
        Dictionary<string, ComboboxItem> ConvertTestStepsFiltersToDictionary(TestStepsFilters filters);
    }
}
