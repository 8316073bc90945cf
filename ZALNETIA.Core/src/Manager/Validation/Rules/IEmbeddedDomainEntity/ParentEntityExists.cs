/*
 * Confirms that the parent record named by the request context's FKId exists before an embedded
 * entity is saved; the entity snapshots are not read. The parent's entity code is the request's
 * own code, except that CarrierAddress maps to Carrier. A dynamic manager for that code answers
 * IsExist. The answer is stored per request, so a later call for the same request skips the lookup
 * once the parent has been found.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.Validation.Rules.IEmbeddedDomainEntity
{
    public class ParentEntityExists<TEntity> : ValidationsBase<TEntity> where TEntity : class, ZALNETIA.Common.Contracts.IEntity, ZALNETIA.Common.Domain.Interface.IEmbeddedDomainEntity
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDynamicManagerFactory _dynamicManagerFactory;
        /// <summary>
        /// Keyed by the request context's hash code; only a stored true value short-circuits later
        /// calls.
        /// </summary>
        private readonly Dictionary<int, bool> _resultsPerRequest = new Dictionary<int, bool>();

        public ParentEntityExists(ILorbevelRequestContext requestContext, IDynamicManagerFactory dynamicManagerFactory)
        {
            _requestContext = requestContext;
            _dynamicManagerFactory = dynamicManagerFactory;
        }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            int requestKey = _requestContext.GetHashCode();
            if (_resultsPerRequest.ContainsKey(requestKey) && _resultsPerRequest[requestKey])
            {
                return;
            }

            // Without a foreign key there is no parent to check, so the rule passes.
            if (_requestContext.FKId == null)
            {
                return;
            }

            int id = (int)_requestContext.FKId;
            EntityCode parentEntityCode = _requestContext.EntityCode == EntityCode.CarrierAddress
                ? EntityCode.Carrier
                : _requestContext.EntityCode;

            var managerContract = _dynamicManagerFactory.Create(parentEntityCode);
            if (managerContract == null)
            {
                throw new Exception($"Failed to get DynamicManager for EntityCode '{parentEntityCode}'.");
            }

            bool parentExists = managerContract.IsExist(id);
            _resultsPerRequest.Add(requestKey, parentExists);

            if (!parentExists)
            {
                throw new ArgumentException($"No entity with EntityCode {parentEntityCode} and ID {id}.");
            }
        }
    }
}
