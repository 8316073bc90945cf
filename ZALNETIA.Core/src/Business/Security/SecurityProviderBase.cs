/*
 * Decides and enforces access by turning an operation and entity code into a lowercase role name,
 * then checking that name against the current principal or a supplied role list. GetRole builds
 * the name and the HasAccess overloads answer yes or no. Each CheckAccess overload calls the
 * matching check and throws AccessDeniedException on refusal. Subclasses supply IsInRole and
 * GetCurrentUserId, and service users, recognised by their id, pass every principal-based check.
 * Private access adds a second gate: users holding an entity's private role are held to a filter
 * on their own id in the owner, assignee or creator properties.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business.Security
{
    public abstract class SecurityProviderBase : ISecurityProvider
    {
        /// <summary>
        /// Implementations answer whether the current user holds the given role name as built by
        /// GetRole.
        /// </summary>
        protected abstract bool IsInRole(string role);

        /// <summary>
        /// This id drives the service-user bypass and the private filter; 0 turns the private
        /// filter off.
        /// </summary>
        protected abstract int GetCurrentUserId();

        /// <summary>
        /// Returns null for AccessType.None, which the principal-based HasAccess treats as granted.
        /// E.g. Read on Alert gives "alertsetup-read", and list type "Priority" with Update gives
        /// "lists-priority-update".
        /// </summary>
        private string GetRole(AccessType operation, EntityCode entityCode, AccessType specialOperation = AccessType.None, string listTypeCode = "")
        {
            if (operation == AccessType.None)
                return null;

            // A list type code takes precedence over any special operation, giving
            // "lists-{code}-{operation}" (the privileges of a list are kept as "Lists-{code}").
            if (entityCode == EntityCode.ItemSettingsList && !string.IsNullOrWhiteSpace(listTypeCode))
                return string.Format("{0}-{1}-{2}", EntityCode.Lists, listTypeCode, RoleWord(operation)).ToLower();

            // A special operation is checked before the Alert renaming, so an Alert role with a
            // special operation starts "alert-" rather than "alertsetup-", and any operation is
            // appended as is.
            if (specialOperation != AccessType.None)
                return string.Format("{0}-{1}-{2}", entityCode, RoleWord(specialOperation), RoleWord(operation)).ToLower();

            string entityName;
            if (entityCode == EntityCode.Alert || entityCode == EntityCode.ActivityAlert)
                entityName = "AlertSetup";
            else
                entityName = entityCode.ToString();

            // Only these five operations map to a two-part role (the form MembershipManager gives
            // the privileges: "bugs-read", "bugs-add" ...); every other operation gets a "-read" suffix.
            if (operation == AccessType.Read || operation == AccessType.Add || operation == AccessType.Delete || operation == AccessType.Update || operation == AccessType.Move)
                return string.Format("{0}-{1}", entityName, RoleWord(operation)).ToLower();

            // E.g. AllowAssign on Alert gives "alertsetup-allowassign-read".
            return string.Format("{0}-{1}-Read", entityName, RoleWord(operation)).ToLower();
        }

        /// <summary>
        /// The role word of an access type. Aliases (View, Edit, Create, Private ...) share the values
        /// of these members, so ToString() may give the alias name; roles keep the member's own name.
        /// </summary>
        private static string RoleWord(AccessType operation)
        {
            switch (operation)
            {
                case AccessType.Read: return "Read";
                case AccessType.Update: return "Update";
                case AccessType.Add: return "Add";
                case AccessType.AllowAssign: return "AllowAssign";
                case AccessType.AllowApprove: return "AllowApprove";
                case AccessType.AllowClose: return "AllowClose";
                case AccessType.AccessOwnOnly: return "AccessOwnOnly";
                case AccessType.Folders: return "Folders";
                default: return operation.ToString();
            }
        }

        public void CheckAccess<TEntity>(AccessType operation) where TEntity : class, IEntity
        {
            // The entity code comes from the type alone, so no private check applies here.
            var entityCode = EntityExtension.GetEntityCode<TEntity>();
            CheckAccess(operation, entityCode);
        }

        /// <summary>
        /// Checks against the passed role list, not the principal: matching is case-insensitive, a
        /// null list always denies, there is no service-user bypass, and a None operation passes
        /// only if the list holds a null entry.
        /// </summary>
        public void CheckAccess(string[] roles, AccessType operation, EntityCode entityCode, AccessType specialOperation)
        {
            var role = GetRole(operation, entityCode, specialOperation);

            if (!HasAccess(roles, role))
                throw new AccessDeniedException(string.Format(
                    "Access denied. You must have {0} access to {1}-{2} to perform this action.", operation, entityCode.GetUserFriendlyEntityNamePlural(), specialOperation));
        }

        public void CheckAccess<TEntity>(AccessType operation, TEntity entity) where TEntity : class, IEntity
        {
            // A null entity passes without any check.
            if (entity == null)
                return;

            var entityCode = entity.GetEntityCode();

            var folder = entity as Folder;

            // Non-folder items need both the entity role and private access; folders instead need
            // the Folder special role for the entity code stored on the folder, with no private
            // check.
            if (folder == null)
            {
                CheckAccess(operation, entityCode);

                if (!HasPrivateAccess(entity))
                    throw new AccessDeniedException("Access denied. You do not have private access to this item.");
            }
            else
            {
                // The folder's entity code is text, parsed into EntityCode by name.
                Enum.TryParse(folder.EntityCode, out EntityCode code);
                CheckAccess(operation, code, AccessType.Folder);
            }
        }

        /// <summary>
        /// Uses the overload without a special operation, which does not split CreateEdit into Add
        /// and Update.
        /// </summary>
        public void CheckAccess(AccessType operation, EntityCode entityCode)
        {
            if (!HasAccess(entityCode, operation))
                throw new AccessDeniedException(string.Format(
                    "Access denied. You must have {0} access to {1} to perform this action.", operation, entityCode.GetUserFriendlyEntityNamePlural()));
        }

        public void CheckAccess(string[] roles, AccessType operation, EntityCode entityCode)
        {
            var role = GetRole(operation, entityCode);

            if (!HasAccess(roles, role))
                throw new AccessDeniedException(string.Format(
                    "Access denied. You must have {0} access to {1} to perform this action.", operation, entityCode.GetUserFriendlyEntityNamePlural()));
        }

        public void CheckAccess(AccessType operation, EntityCode entityCode, AccessType specialOperation)
        {
            if (!HasAccess(entityCode, operation, specialOperation))
                throw new AccessDeniedException(string.Format(
                    "Access denied. You must have {0} access to {1}-{2} to perform this action.", operation, entityCode.GetUserFriendlyEntityNamePlural(), specialOperation));
        }

        public void CheckAccessForLists(string listTypeCode, AccessType operation)
        {
            if (!HasAccessForLists(listTypeCode, operation))
                throw new AccessDeniedException(string.Format(
                    "Access denied. You must have {0} access to {1} with ListTypeCode '{2}' to perform this action.", operation, EntityCode.ItemSettingsList, listTypeCode));
        }

        public bool HasAccess<TEntity>(AccessType operation) where TEntity : class, IEntity
        {
            var entityCode = EntityExtension.GetEntityCode<TEntity>();
            return HasAccess(entityCode, operation);
        }

        public bool HasAccess(EntityCode entityCode, AccessType operation)
        {
            var role = GetRole(operation, entityCode);
            return HasAccess(role);
        }

        public bool HasAccess(EntityCode entityCode, AccessType operation, AccessType specialOperation)
        {
            // CreateEdit names two rights at once (Add | Update): it is held when both are.
            if (operation == AccessType.CreateEdit)
                return HasAccess(entityCode, AccessType.Add, specialOperation) && HasAccess(entityCode, AccessType.Update, specialOperation);

            var role = GetRole(operation, entityCode, specialOperation);
            return HasAccess(role);
        }

        public bool HasAccessForLists(string listTypeCode, AccessType operation)
        {
            var role = GetRole(operation, EntityCode.ItemSettingsList, AccessType.None, listTypeCode);
            return HasAccess(role);
        }

        /// <summary>
        /// A null role (operation None) grants access, as does the principal holding the role or a
        /// service-user id.
        /// </summary>
        private bool HasAccess(string role)
        {
            return role == null || IsInRole(role) || ServiceUsers.IsServiceUser(GetCurrentUserId());
        }

        private bool HasAccess(string[] roles, string role)
        {
            if (roles == null)
                return false;

            return roles.Any(x => string.Equals(x, role, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Unlike CheckAccess with an entity, folders get no special handling here, and a null
        /// entity yields true.
        /// </summary>
        public bool HasAccess<TEntity>(AccessType operation, TEntity entity) where TEntity : class, IEntity
        {
            if (entity == null)
                return true;

            var entityCode = entity.GetEntityCode();

            return HasAccess(entityCode, operation) && HasPrivateAccess(entity);
        }

        public Expression<Func<TEntity, bool>> GetPrivateFilter<TEntity>() where TEntity : class, IEntity
        {
            var userId = GetCurrentUserId();
            // Id 0 returns null, which HasPrivateAccess treats as unrestricted.
            if (userId == 0)
                return null;

            Expression<Func<TEntity, bool>> result = null;
            // Each of these interfaces that TEntity implements adds a condition on that
            // interface's first reflected property; an entity implementing none leaves the result
            // null.
            var hasUserInterfaces = new[] { typeof(IHasOwner), typeof(IHasAssignee), typeof(IHasCreator) };

            foreach (var userInterface in hasUserInterfaces)
            {
                if (!typeof(TEntity).GetInterfaces().Contains(userInterface)) continue;

                var userProperty = userInterface.GetProperties().FirstOrDefault();
                if (userProperty == null) continue;

                result = result.Or(GetFilterByUser<TEntity>(userProperty.Name, userId));
            }

            return result;
        }

        /// <summary>
        /// Builds entity =&gt; entity.Prop == currentUserId; Expression.Equal throws unless the
        /// property is exactly int, so a nullable int property fails.
        /// </summary>
        private Expression<Func<TEntity, bool>> GetFilterByUser<TEntity>(string propertyName, int currentUserId)
        {
            var parameter = Expression.Parameter(typeof(TEntity), "");
            var accessor = Expression.Property(parameter, propertyName);
            var value = Expression.Constant(currentUserId, typeof(int));
            var equals = Expression.Equal(accessor, value);
            return Expression.Lambda<Func<TEntity, bool>>(equals, parameter);
        }


        /// <summary>
        /// Holding the entity's private role restricts rather than grants: users without it pass,
        /// as do service users, while users with it pass only when the compiled filter matches the
        /// item.
        /// </summary>
        private bool HasPrivateAccess<TEntity>(TEntity entity) where TEntity : class, IEntity
        {
            var entityCode = entity.GetEntityCode();

            if (!IsInRole(GetRole(AccessType.Private, entityCode)) || ServiceUsers.IsServiceUser(GetCurrentUserId()))
                return true;

            // No user id, or no owner, assignee or creator interface, means no filter, so the item
            // passes.
            var filter = GetPrivateFilter<TEntity>();
            if (filter == null)
                return true;

            // The expression is compiled again on each call.
            var func = filter.Compile();

            return func(entity);
        }

        public void CheckAccess<TEntity>(AccessType operation, AccessType specialOperation) where TEntity : class, IEntity
        {
            var entityCode = EntityExtension.GetEntityCode<TEntity>();
            CheckAccess(operation, entityCode, specialOperation);
        }

        public bool HasAccess<TEntity>(AccessType operation, AccessType specialOperation) where TEntity : class, IEntity
        {
            var entityCode = EntityExtension.GetEntityCode<TEntity>();
            return HasAccess(entityCode, operation, specialOperation);
        }

    }
}
