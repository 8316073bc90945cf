/*
 * Builds a query filter that limits IHasAssignee entities to those assigned to the current user.
 * The filter applies when the user holds a role for this entity type that contains
 * "accessownonly". A null return means no filter is applied, as happens for system users, service
 * users, the email generation process, and users without such a role. A null Roles list throws.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using AutoMapper;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Filter
{
    public class IsAssigneeFilter<TEntity> : IBizFilterRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IHasAssignee
    {
        private readonly ILorbevelRequestContext _context;
        
        public IsAssigneeFilter(ILorbevelRequestContext context)
        {
            this._context = context;
        }
        
        public Expression<Func<TEntity, bool>> Filter()
        {
            if (this._context.IsSystemUser || ServiceUsers.IsServiceUser(this._context.UserId))
                return null;
            
            string entityCodeName = EntityExtension.GetEntityName<TEntity>().ToLower();
            // Because of the order of checks, a null Roles list throws even during email
            // generation, but not for system or service users.
            if (this._context.Roles == null)
                throw new SecurityException("The context property 'Roles' is NULL.");

            // This filter should be bypassed for the "SendEmailNotifications" job.
            if (this._context.IsEmailGenerationProcess)
            {
                return null;
            }

            var roles = _context.Roles.ToList();
            // Roles are matched by prefix against the lowercased entity name. For example, for
            // "defect", the role "defect.accessownonly" applies, while "task.accessownonly" is
            // ignored.
            if (roles.Where(role => role.StartsWith(entityCodeName)).Any(ur => ur.Contains("accessownonly")))
            {
                // The user Id is copied to a local so the expression captures its value at build
                // time.
                var userId = this._context.UserId;
                
                Expression<Func<TEntity, bool>> filterExpression =
                    entity => entity.AssigneeUserId == userId;
                return filterExpression;
            }
            return null;
        }
        
    }
}
