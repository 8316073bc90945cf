/*
 * Serves user account requests through the generic ServiceBase for Person. It adds
 * department-scoped reads limited to security admins and project-scoped reads for callers allowed
 * on that project. The CheckRequest overrides hold the checks for post, put, patch and delete
 * requests. All of them except post share one routine: the caller must be admin, and the target
 * must belong to the department and have it as primary. List reads may parse a text filter into an
 * expression written against ResponseSingleUser. That expression is mapped onto Person and used
 * for both the page and its total count.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Users;
using AlmeVia.Service.Services.V1;

namespace AlmeVia.Service.Services.V1
{
    /// <summary>
    /// Provides methods to work with information about users.
    /// </summary>
    public class UserService : ServiceBase<Person, RequestUserAll, RequestUserById, RequestUserPost, RequestUserPut, RequestUserPatch, RequestUserDelete, ResponseSingleUser>
    {
        private readonly IPersonManager _personManager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IValidationManager _validationManager;
        /// <summary>
        /// Request context, also passed to the base class; supplies IsSecurityAdmin, the caller's
        /// UserId and AllowedProjects.
        /// </summary>
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public UserService(ISecurityByRequestProvider securityByRequestProvider, IPersonManager personManager, IDtoMapper mapper, IPagingParamsFactory pagingParamsFactory, IValidationManager validationManager, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext)
            : base(personManager, mapper, pagingParamsFactory, requestContext, notificationSendContext, securityByRequestProvider)
        {
            _personManager = personManager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
            _validationManager = validationManager;
            _lorbevelRequestContext = requestContext;
        }

        #region CheckRequest Methods

        /// <summary>
        /// Runs three checks in order: the caller is a security admin, the user belongs to the
        /// department, and that department is the user's primary one. The loaded user is returned
        /// through out, so callers can compare stored flags without a second lookup. Example: a
        /// user in depts 3 and 8 with primary dept 3 passes membership for dept 8 but fails the
        /// primary check.
        /// </summary>
        private void CheckRequestCommon(int userId, int deptId, out Person user)
        {
            if(!_lorbevelRequestContext.IsSecurityAdmin)
                throw new AccessDeniedException("You are not allowed to use this method.");

            if (!_personManager.IsUserInDept(userId, deptId))
                throw new Exception($"The user does not belong to the department with the ID {deptId}.");

            user = _personManager.Get(userId);

            if(user.PrimaryDeptId != deptId)
                throw new Exception("Changes to user accounts can be made in the primary department only.");
        }

        /// <summary>
        /// The self check applies only when the patch carries IsSecurityAdmin. The flag is compared
        /// with the stored value, so a self-patch that repeats the current flag passes. Example:
        /// admin caller 12 patching user 12 with false throws; with true it passes.
        /// </summary>
        protected override void CheckRequest(RequestUserPatch request)
        {
            var userId = request.Id;
            var deptId = request.DeptId;

            Person user;
            CheckRequestCommon(userId, deptId, out user);

            if (request.IsSecurityAdminHasValue && _lorbevelRequestContext.UserId == userId &&
                user.IsSecurityAdmin != request.IsSecurityAdmin)
                throw new ArgumentException("You are not allowed to remove your own SecurityAdmin privilege.");
        }

        /// <summary>
        /// A put always carries the flag, so the self comparison is made without a has-value test.
        /// </summary>
        protected override void CheckRequest(RequestUserPut request)
        {
            var userId = request.Id;
            var deptId = request.DeptId;

            Person user;
            CheckRequestCommon(userId, deptId, out user);

            if (_lorbevelRequestContext.UserId == userId && user.IsSecurityAdmin != request.IsSecurityAdmin)
                throw new ArgumentException("You are not allowed to remove your own SecurityAdmin privilege.");
        }

        /// <summary>
        /// Only the caller's admin flag is checked; no department or primary-department checks
        /// apply to creation.
        /// </summary>
        protected override void CheckRequest(RequestUserPost request)
        {
            if (!_lorbevelRequestContext.IsSecurityAdmin)
                throw new AccessDeniedException("You are not allowed to use this method.");
        }

        /// <summary>
        /// Deletion needs only the shared admin, membership and primary-department checks.
        /// </summary>
        protected override void CheckRequest(RequestUserDelete request)
        {
            var userId = request.Id;
            var deptId = request.DeptId;

            Person user;
            CheckRequestCommon(userId, deptId, out user);
        }

        #endregion

        #region User management overrides

        /// <summary>
        /// Gets all users.
        /// </summary>
        public override CollectionResponseBase<ResponseSingleUser> Get(RequestUserAll request)
        {
            return ExecuteRequest(request, r =>
            {
                if (!_lorbevelRequestContext.IsSecurityAdmin)
                    throw new AccessDeniedException("You are not allowed to use this method.");

                // A null filter leaves the query unfiltered. The same expression is passed to both
                // the page query and the count, so the total reflects the filter.
                Expression<Func<Person, bool>> filterExpr = null;
                if (r.Filter != null)
                {
                    // The filter text is parsed against ResponseSingleUser, so it uses response
                    // field names. MapExpression then rewrites it onto Person for the manager.
                    var parser = new ExpressionParser(new Lexer());
                    var filterByResponse = parser.Parse<ResponseSingleUser>(r.Filter);
                    filterExpr = _mapper.MapExpression<ResponseSingleUser, Person>(filterByResponse);
                }
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                var collection = _personManager.GetUsersByDeptId(r.DeptId, filterExpr, pagingParams);

                return _mapper.MapToResponse<ResponseSingleUser, Person>(collection, pagingParams, _personManager.GetDeptUsersCount(r.DeptId, filterExpr));
            });
        }

        /// <summary>
        /// Gets a user.
        /// </summary>
        /// <exception cref="Exception">The user was not found OR the operation failed.</exception>
        public override ResponseSingleUser Get(RequestUserById request)
        {
            return ExecuteRequest(request, r =>
            {
                if (!_lorbevelRequestContext.IsSecurityAdmin)
                    throw new AccessDeniedException("You are not allowed to use this method.");

                var userId = r.Id;
                var deptId = r.DeptId;

                // Only membership is checked here, so a user can be read from any department they
                // belong to, not just the primary one.
                if (!_personManager.IsUserInDept(userId, deptId))
                    throw new Exception($"The user does not belong to the department with the ID {deptId}.");


                var u = _personManager.Get(userId); //entity

                if (u != null)
                    return _mapper.MapToResponse<ResponseSingleUser, Person>(u);
                else
                    throw new Exception($"The user '{userId}' does not exist.");
            });
        }

        /// <summary>
        /// This read does not require security admin. Access is denied when no AllowedProjects
        /// entry has the requested ProjectId, which includes an empty list.
        /// </summary>
        public ResponseSingleUser Get(RequestProjectUserById request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;
                var userId = r.Id;

                if (_lorbevelRequestContext.AllowedProjects.All(x => x.ProjectId != projId))
                    throw new AccessDeniedException("You are not allowed to use this method.");

                // The lookup runs only over the project's users with no paging. A user who exists
                // but is not in the project also ends in NotFoundException.
                var user = _personManager.GetUsersByProjId(projId, u => u.Id == userId, null).FirstOrDefault();
                if (user == null)
                    throw new NotFoundException($"The user '{userId}' does not exist.");

                return _mapper.MapToResponse<ResponseSingleUser, Person>(user);
                    
            });
        }

        /// <summary>
        /// Lists a project's users, gated by AllowedProjects rather than by the admin flag.
        /// </summary>
        public CollectionResponseBase<ResponseSingleUser> Get(RequestProjectUserAll request)
        {
            return ExecuteRequest(request, r =>
            {
                var projId = r.ProjectId;
                
                if (_lorbevelRequestContext.AllowedProjects.All(x => x.ProjectId != projId))
                    throw new AccessDeniedException("You are not allowed to use this method.");

                Expression<Func<Person, bool>> filterExpr = null;
                if (r.Filter != null)
                {
                    var parser = new ExpressionParser(new Lexer());
                    var filterByResponse = parser.Parse<ResponseSingleUser>(r.Filter);
                    filterExpr = _mapper.MapExpression<ResponseSingleUser, Person>(filterByResponse);
                }

                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);
                var collection = _personManager.GetUsersByProjId(projId, filterExpr, pagingParams);

                // The total uses the same project and filter expression as the page query.
                return _mapper.MapToResponse<ResponseSingleUser, Person>(collection, pagingParams, _personManager.GetProjectUsersCount(projId, filterExpr));
            });
        }

        #endregion
    }
}
