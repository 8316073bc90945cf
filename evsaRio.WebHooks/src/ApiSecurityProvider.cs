/*
 * Looks up the caller's roles for each authenticated request and stores them on the shared request
 * context, where later checks read them. SecureRequestServiceBase calls SetupSecurity only after
 * it has confirmed that a user id is present.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.WebHooks.DTO.Interfaces;

namespace evsaRio.WebHooks
{
    public class ApiSecurityProvider : ISecurityByRequestProvider
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IMembershipManager _membershipManager;
        private readonly IProjectManager _projectManager;

        public ApiSecurityProvider(
            ILorbevelRequestContext lorbevelRequestContext,
            IMembershipManager membershipManager,
            IProjectManager projectManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
            _membershipManager = membershipManager;
            _projectManager = projectManager;
        }

        public void SetupSecurity<TRequest>(TRequest request) where TRequest : class, IRequestDto
        {
            // The request is not inspected, and roles are always fetched for project 0.
            SetUserPrivs(0);
        }

        private void SetUserPrivs(int projectId)
        {
            var roles = _membershipManager.GetRoles(_lorbevelRequestContext.UserId, projectId);

            // Overwrites any roles already held on the context.
            _lorbevelRequestContext.Roles = roles;
        }
    }
}
