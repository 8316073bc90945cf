/*
 * Answers per-entity requests for the list of searchable fields and returns them as combobox
 * items. Each Get overload wraps a lambda in the inherited ExecuteRequest. The lambda picks an
 * EntityCode and a project id and calls GetSearchFields, except for lists, which go through
 * GetSearchFieldsForLists with a list manager id. Both paths fetch Metadata from IServiceHelpers
 * and pass it to CreateGetSearchFieldsResponse, which maps each field to a combobox item and runs
 * the Unicode helper over the finished response.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Field.Search;
using ServiceStack.ServiceInterface;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Every public endpoint here is a Get that returns a ComboboxResponse built from field
    /// metadata.
    /// </summary>
    public class SearchFieldService : SecureRequestServiceBase
    {
        private readonly IMetadataManager _metadataManager;
        /// <summary>
        /// Applied once to each finished response in CreateGetSearchFieldsResponse.
        /// </summary>
        private readonly IUnicodeHelper _unicodeHelper;
        /// <summary>
        /// Source of the field lists: both GetSearchFields and GetSearchFieldsForLists delegate the
        /// lookup to it.
        /// </summary>
        private readonly IServiceHelpers _serviceHelpers;
        private readonly ILorbevelRequestContext _requestContext;

        public SearchFieldService(ISecurityByRequestProvider securityByRequestProvider,
            IMetadataManager metadataManager,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IUnicodeHelper unicodeHelper,
            IQacServiceCache qacServiceCache, ICachingContext cachingContext,
            IServiceHelpers serviceHelpers)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _metadataManager = metadataManager;
            _unicodeHelper = unicodeHelper;
            _serviceHelpers = serviceHelpers;
            _requestContext = requestContext;
        }

        public ComboboxResponse Get(DeptPersonSearchFieldGetRequest request)
        {
            // DeptPerson and, below, Project pass 0 as the project id instead of reading one from
            // the request, so no request project reaches the lookup for these two entities.
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.DeptPerson, 0));
        }

        public ComboboxResponse Get(ProjectSearchFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.Project, 0));
        }

        public ComboboxResponse Get(DefectSearchFieldGetRequest request)
        {
            // From here on, each lambda forwards the ProjectId of its request argument together
            // with the entity code.
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.Defect, r.ProjectId));
        }

        public ComboboxResponse Get(ReleaseSearchFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.Release, r.ProjectId));
        }

        public ComboboxResponse Get(RequirementSearchFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.Requirement, r.ProjectId));
        }

        public ComboboxResponse Get(TestSearchFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.Test, r.ProjectId));
        }

        public ComboboxResponse Get(TestSetSearchFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.TestSet, r.ProjectId));
        }

        public ComboboxResponse Get(TestRunSearchFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.TestRun, r.ProjectId));
        }

        public ComboboxResponse Get(TestConfigurationSearchFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.TestConfiguration, r.ProjectId));
        }

        public ComboboxResponse Get(TestScheduleSearchFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.TestSchedule, r.ProjectId));
        }

        public ComboboxResponse Get(TestHostSearchFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.TestHost, r.ProjectId));
        }

        public ComboboxResponse Get(ProjectTaskSearchFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.ProjectTask, r.ProjectId));
        }

        public ComboboxResponse Get(ListSearchFieldGetRequest request)
        {
            // Lists are the one case keyed by both project id and list manager id, and they use a
            // separate helper method instead of an EntityCode.
            return ExecuteRequest(request, r => GetSearchFieldsForLists(r.ProjectId, r.ListManagerId));
        }

        public ComboboxResponse Get(ListManagerSearchFieldGetRequest request)
        {
            return ExecuteRequest(request, r => GetSearchFields(EntityCode.ListManager, r.ProjectId));
        }

        private ComboboxResponse GetSearchFields(EntityCode entityCode, int projId)
        {
            var fields = _serviceHelpers.GetSearchFields(entityCode, projId);
            return CreateGetSearchFieldsResponse(fields);
        }

        private ComboboxResponse GetSearchFieldsForLists(int projId, int listId)
        {
            var fields = _serviceHelpers.GetSearchFieldsForLists(projId, listId);
            return CreateGetSearchFieldsResponse(fields);
        }

        /// <summary>
        /// Total and Count are both set to fields.Count, so the response is not paged. For example,
        /// 3 fields give Total 3, Count 3 and 3 items, and an empty list gives zeros with an empty
        /// Items list. A null list would throw at fields.Count.
        /// </summary>
        private ComboboxResponse CreateGetSearchFieldsResponse(IList<Metadata> fields)
        {
            // Each Metadata becomes one ComboboxItem, in the same order, with Name as Value,
            // Caption as Caption and FieldType as Type.
            var resp = new ComboboxResponse
            {
                Total = fields.Count,
                Count = fields.Count,
                Items = fields.Select(x => new ComboboxItem
                {
                    Value = x.Name,
                    Caption = x.Caption,
                    Type = x.FieldType
                }).ToList()
            };
            // The whole assembled response, with all items already built, is passed to the Unicode
            // helper's Decode before it is returned.
            _unicodeHelper.Decode(resp);
            return resp;
        }
    }
}
