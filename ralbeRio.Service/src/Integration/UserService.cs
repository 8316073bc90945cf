/*
 * Lists the users of the current request's department, ordered by last name and then first name,
 * through the secured ExecuteRequest pipeline of the base class.
 */
#region Using

using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Users;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

#endregion

namespace ralbeRio.Service.Integration
{
    public class UserService : SecureRequestServiceBase
    {
        #region Dependencies

        private readonly IDtoMapper _mapper;
        private readonly IPersonManager _personManager;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        #endregion

        #region Constructors

        public UserService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper, IPersonManager personManager,
            ILorbevelRequestContext lorbevelRequestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache,
            ICachingContext cachingContext)
            : base(securityByRequestProvider, lorbevelRequestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _mapper = mapper;
            _personManager = personManager;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        #endregion

        #region Services

        public CollectionResponseBase<UsersResponse> Get(UsersGetRequest request)
        {
            return ExecuteRequest(
                request,
                r =>
                {
                    // ToList runs the manager query once, so the sort and the Count below both
                    // work on the same in-memory list.
                    var users = _personManager.GetUsersByDeptId(_lorbevelRequestContext.DeptId, null, null).ToList();
                    // Sorting happens in memory after loading. OrderBy is stable, so users with
                    // identical names keep the manager's order. The count is of all loaded users,
                    // so no paging is applied here.
                    return _mapper.MapToResponse<UsersResponse, ZALNETIA.Common.Domain.Security.Person>(
                        users.OrderBy(x => x.LastName).ThenBy(x => x.FirstName), null, users.Count());
                });
        }
        #endregion
    }
}
