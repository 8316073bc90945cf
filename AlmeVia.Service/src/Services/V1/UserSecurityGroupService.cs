/*
 * Lets a security admin read, replace and patch one user's security group assignments in a
 * department, with one group per project. Each public method runs its work inside ExecuteRequest
 * and first rejects callers without IsSecurityAdmin. The write methods then run three checks
 * before handing a ProjId-to-GroupName dictionary to the person security group manager. Every
 * project must be one the caller may access in that department, and every group name must exist
 * there. When the caller is editing their own account, they may not clear their own groups. Each
 * result is mapped together with a total taken from a separate count call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.UserSecurityGroup;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Common.Domain.Security;

namespace AlmeVia.Service.Services.V1
{
    /// <summary>
    /// Provides methods to work with user security groups.
    /// </summary>
    public class UserSecurityGroupService : SecureRequestServiceBase
    {
        private readonly IDtoMapper _mapper;
        private readonly IPersonSecurityGroupManager _personSecurityGroupManager;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly ISecurityGroupManager _securityGroupManager;
        /// <summary>
        /// Request context, also passed to the base class; supplies IsSecurityAdmin, the caller's
        /// UserId and AllowedProjects for the checks below.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;

        public UserSecurityGroupService(ISecurityByRequestProvider securityByRequestProvider, IDtoMapper mapper, IPersonSecurityGroupManager personPersonSecurityGroupManager,
            IPagingParamsFactory pagingParamsFactory, ISecurityGroupManager securityGroupManager, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _mapper = mapper;
            _personSecurityGroupManager = personPersonSecurityGroupManager;
            _pagingParamsFactory = pagingParamsFactory;
            _securityGroupManager = securityGroupManager;
            _requestContext = requestContext;
        }

        /// <summary>
        /// Get security groups for specific user
        /// </summary>
        /// <returns>List of security groups</returns>
        public CollectionResponseBase<ResponseSingleUserSecurityGroup> Get(RequestUserSecurityGroup request)
        {
            return ExecuteRequest(request, r =>
            {
                if (!_requestContext.IsSecurityAdmin)
                    throw new AccessDeniedException("You are not allowed to use this method.");

                var userId = r.Id;
                var deptId = r.DeptId;

                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                // Entries with SecurityGroupId 0 are dropped from the page the manager returns.
                // The total passed to the mapper comes from the separate
                // GetUserSecurityGroupsCount call.
                var collection =
                    _personSecurityGroupManager.GetUserSecurityGroups(userId, deptId, pagingParams)
                        .Where(x => x.SecurityGroupId != 0);

                return _mapper.MapToResponse<ResponseSingleUserSecurityGroup, PersonSecurityGroup>(
                    collection, pagingParams, _personSecurityGroupManager.GetUserSecurityGroupsCount(userId, deptId));
            });
        }

        /// <summary>
        /// Replaces security groups for specific user. You may specify an empty collection to clear all security groups.
        /// </summary>
        public CollectionResponseBase<ResponseSingleUserSecurityGroup> Put(RequestUserSecurityGroupPut request)
        {
            return ExecuteRequest(request, r =>
            {
                if (!_requestContext.IsSecurityAdmin)
                    throw new AccessDeniedException("You are not allowed to use this method.");

                var userId = r.Id;
                var deptId = r.DeptId;

                // All checks run before ReplaceSecurityGroups, so nothing is written when any of
                // them throws.
                CheckProjects(r.Groups.Select(x => x.ProjId), deptId);
                CheckSecurityGroups(r.Groups.Select(x => x.GroupName), deptId);
                // The self-edit check applies only when the caller targets their own account.
                if (_requestContext.UserId == userId)
                    CheckSecurityGroupsForUser(r.Groups, userId, deptId, false);

                // The dictionary is keyed by ProjId, so a repeated ProjId in the request makes
                // ToDictionary throw before the manager is called.
                var results = _personSecurityGroupManager.ReplaceSecurityGroups(request.Groups.ToDictionary(x => x.ProjId, x => x.GroupName), userId, deptId);

                // No paging is applied to the write result; the total is read again after the
                // replace.
                return _mapper.MapToResponse<ResponseSingleUserSecurityGroup, PersonSecurityGroup>(results, null,
                    _personSecurityGroupManager.GetUserSecurityGroupsCount(userId, deptId));
            });
        }

        /// <summary>
        /// Compares each group the user already has with the request entry for the same project.
        /// With Put (isPatch false), a project missing from the request would be dropped by the
        /// replace, so it is rejected. With Patch, a missing project is left alone. A matched entry
        /// with a null or empty name would clear the group and is rejected in both modes. Example:
        /// the user holds groups in projects 5 and 7. A Put of {5:"Dev"} throws because 7 is
        /// missing. A Patch of {7:null} throws. A Patch of {5:"QA"} passes.
        /// </summary>
        private void CheckSecurityGroupsForUser(UserSecurityGroup[] groups, int userId, int deptId, bool isPatch)
        {
            // Null paging params fetch all of the user's current assignments. A null result from
            // FirstOrDefault marks a project that is absent from the request.
            var checkExisting = _personSecurityGroupManager.GetUserSecurityGroups(userId, deptId, null).Select(ug =>
                groups.FirstOrDefault(
                gr => gr.ProjId == ug.ProjectId));

            foreach (var userSecurityGroup in checkExisting)
            {
                if (userSecurityGroup == null)
                {
                    //not present in request - clearing
                    if (!isPatch)
                        throw new ArgumentException("A user is not allowed to clear their own security groups.");
                }
                else if (string.IsNullOrEmpty(userSecurityGroup.GroupName))
                        throw new ArgumentException("A user is not allowed to clear their own security groups.");
            }
        }

        /// <summary>
        /// Patches security groups for specific user (add/update existing or remove if set to null).
        /// </summary>
        public CollectionResponseBase<ResponseSingleUserSecurityGroup> Patch(RequestUserSecurityGroupPatch request)
        {
            return ExecuteRequest(request, r =>
            {
                if (!_requestContext.IsSecurityAdmin)
                    throw new AccessDeniedException("You are not allowed to use this method.");

                var userId = r.Id;
                var deptId = r.DeptId;

                CheckProjects(r.Groups.Select(x => x.ProjId), deptId);
                CheckSecurityGroups(r.Groups.Select(x => x.GroupName), deptId);
                if (_requestContext.UserId == userId)
                    CheckSecurityGroupsForUser(r.Groups, userId, deptId, true);

                // Unlike ReplaceSecurityGroups, projects that are not in the dictionary are passed
                // on as given; the summary describes a null group name as removal.
                var results = _personSecurityGroupManager.UpdateSecurityGroups(request.Groups.ToDictionary(x => x.ProjId, x => x.GroupName), userId, deptId);

                return _mapper.MapToResponse<ResponseSingleUserSecurityGroup, PersonSecurityGroup>(results, null,
                    _personSecurityGroupManager.GetUserSecurityGroupsCount(userId, deptId));
            });
        }

        /// <summary>
        /// Every requested project must appear among the caller's allowed projects whose DeptId
        /// matches. Example: the caller may access projects 1 and 2 in dept 4 and project 3 in dept
        /// 9. With deptId 4, {1,2} passes and {1,3} throws. An empty sequence passes.
        /// </summary>
        private void CheckProjects(IEnumerable<int> projects, int deptId)
        {
            if (projects == null)
                throw new ArgumentNullException("projects");

            var allowedProjects = _requestContext.AllowedProjects.Where(x => x.DeptId == deptId)
                .Select(x => x.ProjectId).ToList();

            if (!projects.All(x => allowedProjects.Contains(x)))
                throw new ArgumentException("One or more projects do not belong to this department, or you are not allowed to access them.");
        }

        /// <summary>
        /// Every name must exactly match, case included, a GroupName of a security group in the
        /// department. Null and the literal text "null" are also accepted, so Patch can send
        /// removals. Example: with groups "Dev" and "QA", {"Dev", null} passes but {"dev"} throws.
        /// </summary>
        private void CheckSecurityGroups(IEnumerable<string> groups, int deptId)
        {
            if (groups == null)
                throw new ArgumentNullException("groups");

            // The department's groups are loaded once into a list, so each name is checked against
            // memory rather than by a new query.
            var securityGroups =
                _securityGroupManager.GetCollection(sg => sg.DeptId == deptId).ToList();

            if (!groups.All(x => securityGroups.Any(sg => sg.GroupName == x) || x == null || x == "null"))
                throw new ArgumentException("One or more security groups you specified are invalid or were not found.");
        }
    }
}
