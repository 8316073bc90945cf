/*
 * Wraps the base Integration manager so that passwords are encrypted through the injected strategy
 * before Add and Update pass the entity on, and decrypted after a single-entity Get. Only Get
 * decrypts; the other read methods are inherited unchanged.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class IntegrationManager : ManagerDecoratorBase<Integration, Guid>, IIntegrationManager
    {
        #region Fields

        private readonly IEncryptStrategy _encryptStrategy;

        #endregion Fields

        #region Constructors

        public IntegrationManager(IManagerContract<Integration, Guid> baseManager,
            IEncryptStrategy encryptStrategy
            ) : base(baseManager)
        {
            _encryptStrategy = encryptStrategy;
        }

        #endregion Constructors

        protected override Expression<Func<Integration, bool>> Filter => null;

        public override Integration Get(Guid entityId)
        {
            var integration = base.Get(entityId);
            var decryptedPassword = _encryptStrategy.Decrypt(integration.Password);
            // The plain value overwrites Password on the entity returned by the base manager.
            integration.Password = decryptedPassword;
            return integration;
        }

        public override Integration Add(Integration integration)
        {
            // The caller's object is modified in place, so after the call its Password holds the
            // encrypted value.
            integration.Password = _encryptStrategy.Encrypt(integration.Password);
            return base.Add(integration);
        }

        public override Integration Update(Integration integration)
        {
            integration.Password = _encryptStrategy.Encrypt(integration.Password);
            return base.Update(integration);
        }
    }
}
