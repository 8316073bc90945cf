/*
 * Checks permissions against the parent entity named by the request context rather than against
 * TEntity itself. The context's EntityCode gives the parent type and FKId gives its ID; a zero
 * EntityCode means there is no parent and nothing is checked. Read on the parent type is always
 * required. When either entity version is present, the parent is loaded and Update on its type is
 * demanded, with Create accepted instead if the helper approves the loaded parent.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IEntity
{
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Exceptions;
    using ZALNETIA.Common.Security;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Manager;
    using ZALNETIA.Core.Contracts.Manager.Helpers;

    public class CheckParentAccess<TEntity>
        : ValidationsBase<TEntity>
        where TEntity : class, IEntity
    {
        private readonly ISecurityProvider _securityProvider;
        private readonly ILorbevelRequestContext _context;
        private readonly IDynamicManagerFactory _dynamicManagerFactory;
        private readonly ICheckAccessValidationRuleHelper _checkAccessValidationRuleHelper;
        /// <summary>
        /// Parent loaded by GetParentEntity, kept for the life of this instance so later calls
        /// reuse it instead of querying again.
        /// </summary>
        private object parentEntity;

        public CheckParentAccess(
            ILorbevelRequestContext context,
            ISecurityProvider securityProvider,
            IDynamicManagerFactory dynamicManagerFactory,
            ICheckAccessValidationRuleHelper checkAccessValidationRuleHelper)
        {
            _context = context;
            _securityProvider = securityProvider;
            _dynamicManagerFactory = dynamicManagerFactory;
            _checkAccessValidationRuleHelper = checkAccessValidationRuleHelper;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (_context.EntityCode == 0)
            {
                return;
            }

            _securityProvider.CheckAccess(AccessType.Read, _context.EntityCode);

            if (newEntity == null && oldEntity == null)
            {
                return;
            }

            // Loading the parent here fails early with an exception when FKId is missing or the
            // parent cannot be found, before any Update check.
            var parentEntity = GetParentEntity();

            try
            {
                _securityProvider.CheckAccess(AccessType.Update, _context.EntityCode);
            }
            catch (AccessDeniedException e)
            {
                // The parent is passed as dynamic, so the helper overload is picked at run time
                // from the parent's actual type.
                if (this._checkAccessValidationRuleHelper.NeedCheckAddAccess((dynamic)parentEntity))
                {
                    _securityProvider.CheckAccess(AccessType.Create, _context.EntityCode);
                }
                else
                {
                    throw e;
                }
            }
        }

        private object GetParentEntity()
        {
            if (this.parentEntity != null)
            {
                return this.parentEntity;
            }

            if (!_context.FKId.HasValue)
            {
                throw new System.Exception("The parent entity ID should be known.");
            }

            // ReqTest parents are loaded through the Requirement manager; every other code is used
            // as it stands.
            var entityCode = _context.EntityCode == Common.Constants.EntityCode.ReqTest
                ? Common.Constants.EntityCode.Requirement
                : _context.EntityCode;

            var parentManager = this._dynamicManagerFactory.Create(entityCode);

            if (parentManager == null)
            {
                throw new System.Exception($"Failed to get DynamicManager for EntityCode '{entityCode}'.");
            }

            this.parentEntity = parentManager.Get(_context.FKId.Value);
            if (this.parentEntity == null)
            {
                throw new System.Exception($"The entity of the {entityCode} type with ID={_context.FKId.Value} not found.");
            }

            return this.parentEntity;
        }
    }
}
