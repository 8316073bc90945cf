// ReSharper disable once CheckNamespace

namespace ZALNETIA.Core.Manager.Validation.Rules.TestRunItem
{
    using System;
    using System.Collections.Generic;

    using Common.Contracts;
    using Common.Domain;

    using Contracts.Manager.Validation;
    using Contracts.Repository;

    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// The check status code for test run item.
    /// </summary>
    public class CheckStatusCodeForTestRunItem : CommonValidationsBase, IValidationRule<Domain.TestRunItem>
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckStatusCodeForTestRunItem"/> class.
        /// </summary>
        /// <param name="validationRepository">
        /// The validation repository.
        /// </param>
        /// <param name="globalSettingsProvider">
        /// The global settings provider.
        /// </param>
        public CheckStatusCodeForTestRunItem(IValidationRepository validationRepository, IGlobalSettingsProvider globalSettingsProvider)
            : base(validationRepository, globalSettingsProvider)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The check.
        /// </summary>
        /// <param name="newEntity">
        /// The new entity.
        /// </param>
        /// <param name="oldEntity">
        /// The old entity.
        /// </param>
        /// <exception cref="Exception">
        /// On any violation.
        /// </exception>
        public void Check(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // An unchanged status code on update passes even if it is no longer a valid code.
            if (oldEntity != null && newEntity.StatusCode == oldEntity.StatusCode)
            {
                return;
            }

            // The code must be a valid "TestRunItemStatus" code for the entity's own project,
            // unlike the fixed list used for test run results.
            if (!this.IsValidValidationCode(newEntity.ProjectId, "TestRunItemStatus", newEntity.StatusCode, null))
            {
                throw new Exception($"Invalid Status Code ('{newEntity.StatusCode}'), please try again.");
            }
        }

        /// <summary>
        /// The list of other new entities is not used.
        /// </summary>
        public void Check(Domain.TestRunItem newEntity, Domain.TestRunItem oldEntity, List<Domain.TestRunItem> newEntities)
        {
            this.Check(newEntity, oldEntity);
        }
        #endregion
    }
}
