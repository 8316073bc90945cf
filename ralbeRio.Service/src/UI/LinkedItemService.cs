/*
 * ServiceStack request handlers for linked items, grouped by entity type (lists, defects,
 * requirements, releases, tests, test sets, test configurations, hosts, schedules and project
 * tasks). Each handler passes its request to the inherited ExecuteRequest together with a lambda
 * that does the actual work. Save requests are mapped into a domain LastSelectedLinkedItem and
 * handed to a shared save helper. Read requests call a shared getter, and linked-item listings
 * pass Offset, Limit and Filter through unchanged. Lists use their own ForList helpers at every
 * step. The constructor stores the injected collaborators and builds the lookup tables those
 * helpers depend on.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.UI.LinkedItem;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.LinkedItem.Defect;
using ralbeRio.Service.Entity.UI.LinkedItem.List;
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask;
using ralbeRio.Service.Entity.UI.LinkedItem.Release;
using ralbeRio.Service.Entity.UI.LinkedItem.Requirement;
using ralbeRio.Service.Entity.UI.LinkedItem.Test;
using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ralbeRio.Service.Entity.UI.LinkedItem.TestHost;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSet;
using ralbeRio.Service.Entity.UI.Test;
using ralbeRio.Service.Entity.UI.TestSet;
using ralbeRio.Service.Entity.UI.Defect;
using ralbeRio.Service.Entity.UI.List;
using ralbeRio.Service.Entity.UI.ProjectPlan;
using ralbeRio.Service.Entity.UI.Release;
using ralbeRio.Service.Entity.UI.Requirement;
using ralbeRio.Service.Entity.UI.TestConfiguration;
using ralbeRio.Service.Entity.UI.TestHost;
using ralbeRio.Service.Entity.UI.TestSchedule;
using ralbeRio.Service.Entity.UI.Task;
using ralbeRio.Service.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ServiceStack;
using System;
using System.Collections.Generic;

namespace ralbeRio.Service.UI
{
    public partial class LinkedItemService : SecureRequestServiceBase
    {
        /// <summary>
        /// Holds reference to linked items manager
        /// </summary>
        private readonly ILinkedItemManager _linkedItemsManager;

        /// <summary>
        /// Converts incoming request DTOs into domain objects, for example turning each
        /// *PostLastSelectedRequest into a LastSelectedLinkedItem before it is saved.
        /// </summary>
        private readonly IDtoMapper _mapper;

        /// <summary>
        /// Builds paging parameters from the offset and limit values that arrive with the listing
        /// requests.
        /// </summary>
        private readonly IPagingParamsFactory _pagingParamsFactory;

        private readonly IUnicodeHelper _unicodeHelper;

        private readonly ISecurityProvider _securityProvider;

        /// <summary>
        /// Maps a source entity code to the entity codes it may be linked with. It is filled from
        /// AllowedEntityCodeLinks.AllowedLinks when the service is constructed.
        /// </summary>
        private readonly Dictionary<EntityCode, List<EntityCode>> _allowedEntityCodeLinks;

        /// <summary>
        /// Entity codes that may be linked to a list, filled from
        /// AllowedEntityCodeLinks.AllowedToLinkLists in the constructor.
        /// </summary>
        private readonly List<EntityCode> _entitiesThatCanLinksWithList;

        private readonly ILorbevelRequestContext _requestContext;

        private readonly INotificationSendContext _notificationSendContext;

        private readonly IListManagerEntityManager _listManagerEntityManager;

        private readonly IListManager _listManager;

        private readonly IPreferenceManager _preferenceManager;

        private readonly IExpressionParser _expressionParser;

        private readonly INotificationSender _notificationSender;

        private readonly IMetadataManager _metadataManager;

        private readonly IDynamicManagerFactory _dynamicManagerFactory;

        private readonly IServiceHelpers _serviceHelpers;

        /// <summary>
        /// Position in a string just past the text of EntityCode.Lists and one more character; it
        /// is computed once in the constructor.
        /// </summary>
        private readonly int _listTypeCodeStartIndex;

        /// <summary>
        /// Response type to use for each linked entity code when linked items are listed; it is
        /// built in the constructor.
        /// </summary>
        private readonly Dictionary<EntityCode, Type> _linkedEntitiesListingResponses;

        public LinkedItemService(
            ILinkedItemManager manager,
            IDtoMapper mapper,
            IPagingParamsFactory pagingParamsFactory,
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IUnicodeHelper unicodeHelper,
            ISecurityProvider securityprovider,
            IListManagerEntityManager listManagerEntityManager,
            IListManager listManager,
            IPreferenceManager preferenceManager,
            IExpressionParser expressionParser,
            INotificationSender notificationSender,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IMetadataManager metadataManager,
            IDynamicManagerFactory dynamicManagerFactory,
            IServiceHelpers serviceHelpers
            )
            : base(
                securityByRequestProvider,
                requestContext,
                notificationSendContext,
                qacServiceCache,
                cachingContext)
        {
            // Each injected collaborator is kept in a field. The request context and notification
            // send context are also passed to the base constructor; qacServiceCache and
            // cachingContext go only to the base and are not kept here.
            _linkedItemsManager = manager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
            _unicodeHelper = unicodeHelper;
            _securityProvider = securityprovider;
            _requestContext = requestContext;
            _notificationSendContext = notificationSendContext;
            _listManagerEntityManager = listManagerEntityManager;
            _listManager = listManager;
            _preferenceManager = preferenceManager;
            _expressionParser = expressionParser;
            _notificationSender = notificationSender;
            _metadataManager = metadataManager;
            _dynamicManagerFactory = dynamicManagerFactory;
            _serviceHelpers = serviceHelpers;

            // The two link-rule tables are read once per service instance from the static
            // AllowedEntityCodeLinks configuration rather than being defined in this class.
            _allowedEntityCodeLinks = AllowedEntityCodeLinks.AllowedLinks;
            _entitiesThatCanLinksWithList = AllowedEntityCodeLinks.AllowedToLinkLists;
            // The enum name "Lists" has 5 characters, so the value is 5 + 1 = 6, which skips the
            // name plus one following character.
            _listTypeCodeStartIndex = EntityCode.Lists.ToString().Length + 1;

            // Collection-initializer syntax calls Add for each entry, so listing the same entity
            // code twice would throw ArgumentException when the service is constructed. Most codes
            // map to a *ResponseSingle type, but Bugs maps to DefectDataResponse and Lists maps to
            // ListDataResponse. An entity code missing from this table has no listing response
            // type.
            _linkedEntitiesListingResponses = new Dictionary<EntityCode, Type>
            {
                { EntityCode.Tests,  typeof(TestResponseSingle) },
                { EntityCode.TestSets,  typeof(TestSetResponseSingle) },
                { EntityCode.TestConfigurations,  typeof(TestConfigurationResponseSingle) },
                { EntityCode.TestSchedules,  typeof(TestScheduleResponseSingle) },
                { EntityCode.TestHosts,  typeof(TestHostResponseSingle) },
                { EntityCode.Bugs,  typeof(DefectDataResponse) },
                { EntityCode.Releases,  typeof(ReleaseResponseSingle) },
                { EntityCode.FunctionalSpecs,  typeof(RequirementResponseSingle) },
                { EntityCode.Lists, typeof(ListDataResponse) },
                { EntityCode.ProjectTasks, typeof(TaskResponseSingle) },
                { EntityCode.ProjectPlans, typeof(ProjectPlanResponseSingle) }
            };
        }

        /// <summary>
        /// Only the list variant saves through SaveLastSelectedLinkedItemForList; every other
        /// entity type below shares SaveLastSelectedLinkedItem.
        /// </summary>
        public LastSelectedLinkedItemResponse Post(ListLinkedItemPostLastSelectedRequest request)
        {
            // The base class's ExecuteRequest receives the request and a lambda; r is the same
            // request handed back to the lambda, and the helper's return value becomes the
            // response.
            return this.ExecuteRequest(request,
                r =>
                {
                    // The mapper copies the request's fields into the domain object, so the save
                    // helper never sees the request type.
                    var domainLastSelectedLinkedItem =
                        _mapper.MapFromRequest<LastSelectedLinkedItem, ListLinkedItemPostLastSelectedRequest>(r);
                    return SaveLastSelectedLinkedItemForList(domainLastSelectedLinkedItem);
                });
        }

        /// <summary>
        /// From here on, each entity-specific save follows the same steps and differs only in the
        /// request type given to the mapper.
        /// </summary>
        public LastSelectedLinkedItemResponse Post(DefectLinkedItemPostLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r =>
                {
                    var domainLastSelectedLinkedItem =
                        _mapper.MapFromRequest<LastSelectedLinkedItem, DefectLinkedItemPostLastSelectedRequest>(r);
                    // Defects, requirements, releases, tests and the other entities all reach this
                    // same helper. Any per-entity difference therefore has to be carried in the
                    // mapped object, because the helper is given nothing else.
                    return SaveLastSelectedLinkedItem(domainLastSelectedLinkedItem);
                });
        }

        public LastSelectedLinkedItemResponse Post(RequirementLinkedItemPostLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r =>
                {
                    var domainLastSelectedLinkedItem =
                        _mapper.MapFromRequest<LastSelectedLinkedItem, RequirementLinkedItemPostLastSelectedRequest>(r);
                    return SaveLastSelectedLinkedItem(domainLastSelectedLinkedItem);
                });
        }

        public LastSelectedLinkedItemResponse Post(ReleaseLinkedItemPostLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r =>
                {
                    var domainLastSelectedLinkedItem =
                        _mapper.MapFromRequest<LastSelectedLinkedItem, ReleaseLinkedItemPostLastSelectedRequest>(r);
                    return SaveLastSelectedLinkedItem(domainLastSelectedLinkedItem);
                });
        }

        /// <summary>
        /// Test requests follow the same mapping and save path as defects.
        /// </summary>
        public LastSelectedLinkedItemResponse Post(TestLinkedItemPostLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r =>
                {
                    var domainLastSelectedLinkedItem =
                        _mapper.MapFromRequest<LastSelectedLinkedItem, TestLinkedItemPostLastSelectedRequest>(r);
                    return SaveLastSelectedLinkedItem(domainLastSelectedLinkedItem);
                });
        }

        public LastSelectedLinkedItemResponse Post(TestSetLinkedItemPostLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r =>
                {
                    var domainLastSelectedLinkedItem =
                        _mapper.MapFromRequest<LastSelectedLinkedItem, TestSetLinkedItemPostLastSelectedRequest>(r);
                    return SaveLastSelectedLinkedItem(domainLastSelectedLinkedItem);
                });
        }

        /// <summary>
        /// Test configuration requests follow the same mapping and save path.
        /// </summary>
        public LastSelectedLinkedItemResponse Post(TestConfigurationLinkedItemPostLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r =>
                {
                    var domainLastSelectedLinkedItem =
                        _mapper.MapFromRequest<LastSelectedLinkedItem, TestConfigurationLinkedItemPostLastSelectedRequest>(r);
                    return SaveLastSelectedLinkedItem(domainLastSelectedLinkedItem);
                });
        }

        public LastSelectedLinkedItemResponse Post(TestHostLinkedItemPostLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r =>
                {
                    var domainLastSelectedLinkedItem =
                        _mapper.MapFromRequest<LastSelectedLinkedItem, TestHostLinkedItemPostLastSelectedRequest>(r);
                    return SaveLastSelectedLinkedItem(domainLastSelectedLinkedItem);
                });
        }

        public LastSelectedLinkedItemResponse Post(TestScheduleLinkedItemPostLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r =>
                {
                    var domainLastSelectedLinkedItem =
                        _mapper.MapFromRequest<LastSelectedLinkedItem, TestScheduleLinkedItemPostLastSelectedRequest>(r);
                    return SaveLastSelectedLinkedItem(domainLastSelectedLinkedItem);
                });
        }

        /// <summary>
        /// Project task requests follow the same mapping and save path as the other non-list
        /// entities.
        /// </summary>
        public LastSelectedLinkedItemResponse Post(ProjectTaskLinkedItemPostLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r =>
                {
                    var domainLastSelectedLinkedItem =
                        _mapper.MapFromRequest<LastSelectedLinkedItem, ProjectTaskLinkedItemPostLastSelectedRequest>(r);
                    return SaveLastSelectedLinkedItem(domainLastSelectedLinkedItem);
                });
        }

        /// <summary>
        /// Reading the last selected item also splits list requests from the rest: lists use
        /// GetLastSelectedLinkedItemForList.
        /// </summary>
        public LastSelectedLinkedItemResponse Get(ListLinkedItemGetLastSelectedRequest request)
        {
            // The lambda ignores r, because the list getter takes no arguments.
            return this.ExecuteRequest(request,
                r => GetLastSelectedLinkedItemForList());
        }

        /// <summary>
        /// GetLastSelectedLinkedItem takes no arguments, so the request type only selects the
        /// route; none of its fields are read here.
        /// </summary>
        public LastSelectedLinkedItemResponse Get(DefectLinkedItemGetLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLastSelectedLinkedItem());
        }

        public LastSelectedLinkedItemResponse Get(RequirementLinkedItemGetLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLastSelectedLinkedItem());
        }

        public LastSelectedLinkedItemResponse Get(ReleaseLinkedItemGetLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLastSelectedLinkedItem());
        }

        /// <summary>
        /// Test requests share the same argument-free getter as defects.
        /// </summary>
        public LastSelectedLinkedItemResponse Get(TestLinkedItemGetLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLastSelectedLinkedItem());
        }

        public LastSelectedLinkedItemResponse Get(TestSetLinkedItemGetLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLastSelectedLinkedItem());
        }

        public LastSelectedLinkedItemResponse Get(TestConfigurationLinkedItemGetLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLastSelectedLinkedItem());
        }

        public LastSelectedLinkedItemResponse Get(TestScheduleLinkedItemGetLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLastSelectedLinkedItem());
        }

        /// <summary>
        /// Test host requests use the same argument-free getter.
        /// </summary>
        public LastSelectedLinkedItemResponse Get(TestHostLinkedItemGetLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLastSelectedLinkedItem());
        }

        /// <summary>
        /// Project task requests use the same argument-free getter.
        /// </summary>
        public LastSelectedLinkedItemResponse Get(ProjectTaskLinkedItemGetLastSelectedRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLastSelectedLinkedItem());
        }

        /// <summary>
        /// Listing the items linked to a list goes through GetLinkedItemsForList with the request's
        /// Offset, Limit and Filter. None of these values are checked or defaulted here.
        /// </summary>
        public ResponseLinkedItemCollection Get(ListLinkedItemGetRequest request)
        {
            // Offset, Limit and Filter are passed exactly as the request carries them, so any
            // range or empty-filter handling happens in the helper.
            return this.ExecuteRequest(request,
                r => GetLinkedItemsForList(r.Offset, r.Limit, r.Filter));
        }

        /// <summary>
        /// Defect listings use the shared GetLinkedItems helper with the same three paging and
        /// filter values.
        /// </summary>
        public ResponseLinkedItemCollection Get(DefectLinkedItemGetRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLinkedItems(r.Offset, r.Limit, r.Filter));
        }

        /// <summary>
        /// Release listings share the defect listing path, including its paging arguments.
        /// </summary>
        public ResponseLinkedItemCollection Get(ReleaseLinkedItemGetRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLinkedItems(r.Offset, r.Limit, r.Filter));
        }

        /// <summary>
        /// Requirement listings also share GetLinkedItems, so a change to that helper affects
        /// defects, releases and requirements together.
        /// </summary>
        public ResponseLinkedItemCollection Get(RequirementLinkedItemGetRequest request)
        {
            return this.ExecuteRequest(request,
                r => GetLinkedItems(r.Offset, r.Limit, r.Filter));
        }
    }
}
