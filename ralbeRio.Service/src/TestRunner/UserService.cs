/*
 * Returns the users of a project sorted by last name and then first name, with the calling user
 * moved to the top when present, mapped to a collection response.
 */
#region

using System;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.TestRunner.Users;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

#endregion

namespace ralbeRio.Service.TestRunner
{
    public class UserService : SecureRequestServiceBase
    {
        #region Private Properties

        private readonly IDtoMapper _mapper;
        private readonly IPersonManager _personManager;
        /// <summary>
        /// Kept to read the id of the user making the request.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;

        #endregion

        #region Constructor

        public UserService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper,
            IPersonManager personManager, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache,
            ICachingContext cachingContext) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _mapper = mapper;
            _personManager = personManager;
            _requestContext = requestContext;
        }

        #endregion

        #region Get

        public CollectionResponseBase<UserResponse> Get(UserGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;
                var result =
                    _personManager.GetUsersByProjId(projId).OrderBy(x => x.LastName).ThenBy(x => x.FirstName).ToList();

                // Move Current User to first record
                var currentUserId = _requestContext.UserId;
                // If the calling user is not among the project's users, the sorted order is left
                // as it is.
                var currentUser = result.FirstOrDefault(x => x.Id == currentUserId);
                if (currentUser != null)
                {
                    var currentUserIndex = result.IndexOf(currentUser);
                    // Index 0 means the user is already first, so nothing moves. At index 3, for
                    // example, the entry is removed and reinserted at 0, shifting the three users
                    // before it down by one.
                    if (currentUserIndex > 0)
                    {
                        result.RemoveAt(currentUserIndex);
                        result.Insert(0, currentUser);
                    }
                }

                // The full list's count is passed as the total count.
                return _mapper.MapToResponse<UserResponse, Person>(result, null, result.Count);
            });
        }

        #endregion
    }
}
