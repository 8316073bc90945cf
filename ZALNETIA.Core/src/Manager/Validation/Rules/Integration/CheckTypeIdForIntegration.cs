using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Integration
{
    /// <summary>
    /// Class implements validation rule that checks value of the IntegrationTypeId.
    /// </summary>
    public class CheckTypeIdForIntegration : ValidationsBase<Common.Domain.Integration>
    {
        private readonly IIntegrationTypeRepository _integrationTypeRepository;

        /// <summary>
        /// Create a new instance of the QAC.Core.Manager.Validation.Rules.Integration.CheckTypeIdForIntegration class.
        /// </summary>
        public CheckTypeIdForIntegration(IIntegrationTypeRepository integrationTypeRepository)
        {
            _integrationTypeRepository = integrationTypeRepository;
        }

        /// <summary>
        /// Checks the TypeId field of the Integration entities.
        /// </summary>
        public override void Check(Common.Domain.Integration newEntity, Common.Domain.Integration oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // An update that keeps the same TypeId skips the lookup.
            if (oldEntity != null && newEntity.TypeId == oldEntity.TypeId)
            {
                return;
            }

            // An unknown type raises a validation error.
            if (_integrationTypeRepository.Count(x => x.Id == newEntity.TypeId) == 0)
            {
                throw new Exception(string.Format("Invalid integration type ID ('{0}'), please try again.", newEntity.TypeId));
            }
        }
    }
}
