using System;
using System.Linq.Expressions;
using System.Linq;
using System.Security;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Filter
{
    /// <summary>
    /// Restricts a query to records owned by the current user when one of the user's roles for this
    /// entity grants only own-record access. A null filter means no restriction.
    /// </summary>
    public class IsOwnerFilter<TEntity> : IBizFilterRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IHasOwner
    {
        private readonly ILorbevelRequestContext _context;

        public IsOwnerFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<TEntity, bool>> Filter()
        {
            // System and service users are never restricted.
            if (_context.IsSystemUser || ServiceUsers.IsServiceUser(_context.UserId))
            {
                return null;
            }

            // This filter is bypassed for the "SendEmailNotifications" job.
            if (_context.IsEmailGenerationProcess)
            {
                return null;
            }

            if (_context.Roles == null)
            {
                throw new SecurityException(ErrorMessages.ContectRolesAreNull);
            }

            // Same role test as IsAssigneeFilter: an "accessownonly" role for this entity limits
            // the list to the user's own records.
            var entityCodeName = EntityExtension.GetEntityName<TEntity>().ToLower();
            if (_context.Roles.Where(role => role.StartsWith(entityCodeName)).Any(role => role.Contains("accessownonly")))
            {
                var userId = _context.UserId;
                return entity => entity.OwnerUserId == userId;
            }

            return null;
        }
    }
}
