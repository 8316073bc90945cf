/*
 * Reads and replaces the user mappings of one integration instance, running each call through the
 * secured ExecuteRequest pipeline of the base class. Both operations first ask the integration
 * storage helper for the instance by id and discard the result. They then work on mappings keyed
 * by that instance id. Put replaces the mappings: it removes the instance's mappings, adds the
 * mapped request items and returns those items as the response.
 */
#region Using

using System;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Instances.ById.UserMapping;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

#endregion

namespace ralbeRio.Service.Integration
{
    public class UserMappingService : SecureRequestServiceBase
    {
        #region Dependencies

        private readonly IDtoMapper _mapper;
        private readonly IUserMappingManager _userMappingManager;
        private readonly IIntegrationStorageHelper _integrationStorageHelper;

        #endregion

        #region Constructors

        public UserMappingService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper,
            IUserMappingManager userMappingManager, IIntegrationStorageHelper integrationStorageHelper,
            ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _mapper = mapper;
            _userMappingManager = userMappingManager;
            _integrationStorageHelper = integrationStorageHelper;
        }

        #endregion

        #region Service Methods

        public CollectionResponseBase<InstancesByIdUserMappingResponse> Get(InstanceByIdUserMappingGetRequest request)
        {
            return ExecuteRequest(
                request,
                r =>
                {
                    var instanceId = r.Id;

                    // The returned value is ignored. Whatever this lookup does happens before any
                    // mapping is read.
                    _integrationStorageHelper.Get(instanceId);

                    var userMappings = _userMappingManager.GetCollection(x => x.InstanceId == instanceId);
                    // The count passed is the number of all matched mappings and the second
                    // argument is null, so nothing here narrows the collection to a page.
                    return _mapper.MapToResponse<InstancesByIdUserMappingResponse, ZALNETIA.Common.Domain.UserMapping>(
                        userMappings, null, userMappings.Count());
                });
        }

        public CollectionResponseBase<InstancesByIdUserMappingResponse> Put(InstanceByIdUserMappingPutRequest request)
        {
            return ExecuteRequest(
                request,
                r =>
                {
                    var instanceId = r.Id;

                    _integrationStorageHelper.Get(instanceId);

                    // RemoveAll runs before Add on the same instance id. With an empty Items list,
                    // Add receives an empty list.
                    _userMappingManager.RemoveAll(instanceId);

                    // Select is deferred. ToList maps the items once for Add, and the response
                    // call enumerates userMappings again, mapping every item anew. The objects in
                    // the response are therefore not the ones handed to Add.
                    var userMappings =
                        r.Items.Select(x => _mapper.MapFromRequest<ZALNETIA.Common.Domain.UserMapping, ralbeRio.Service.Entity.Integration.SaveMapping.UserMapping>(x));
                    _userMappingManager.Add(instanceId, userMappings.ToList());

                    return _mapper.MapToResponse<InstancesByIdUserMappingResponse, ZALNETIA.Common.Domain.UserMapping>(
                        userMappings, null, userMappings.Count());
                });
        }

        #endregion
    }
}
