using ZALNETIA.Core.Contracts.Repository;
using System;

namespace ZALNETIA.Core.Manager.Validation.Rules.ValidationEntity
{
    using Validation = ZALNETIA.Common.Domain.Validation;

    /// <summary>
    /// Checks if a security entity with the same name already exists in validation
    /// </summary>
    /// <seealso cref="ZALNETIA.Core.Contracts.Manager.Validation.IValidationRule{Validation}" />
    public class CheckDuplicateSecurityEntityValidationType : ValidationsBase<Validation>
    {
        private readonly IValidationRepository _validationRepository;
        public CheckDuplicateSecurityEntityValidationType(IValidationRepository validationRepository)
        {
            _validationRepository = validationRepository;
        }

        /// <summary>
        /// Checks the specified new entity.
        /// </summary>
        /// <param name="newEntity">The new entity.</param>
        /// <param name="oldEntity">The old entity.</param>
        /// <exception cref="System.Exception"></exception>
        public override void Check(Validation newEntity, Validation oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            //check only for security entity validation type
            if (newEntity.ValidationType != "SecurityEntity")
            {
                return;
            }

            //no need to check if its the same code
            if (oldEntity != null && oldEntity.Code == newEntity.Code)
            {
                return;
            }

            var count =
                _validationRepository.Count(x => x.ValidationType == "SecurityEntity" && x.ProjectId == 0
                && x.AppCode == newEntity.AppCode && x.Code == newEntity.Code);
            // Any match at all, including one in another project's context, rejects the new code.
            if (count != 0)
            {
                throw new Exception(string.Format("{0} is the name of an existing security entity.", newEntity.Code));
            }
        }
    }
}
