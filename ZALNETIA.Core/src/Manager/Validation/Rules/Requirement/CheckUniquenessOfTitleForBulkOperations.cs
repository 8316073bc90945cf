/*
 * Blocks bulk Create, Clone, Merge and Split operations from adding a requirement whose Title
 * already exists in the same project. The bulk action comes from the request context and the count
 * comes from the requirement repository. Any other action, or no bulk action at all, skips the
 * rule.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.Requirement
{
    public class CheckUniquenessOfTitleForBulkOperations : ValidationsBase<Common.Domain.Requirement>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IRequirementRepository _requirementRepository;

        public CheckUniquenessOfTitleForBulkOperations(ILorbevelRequestContext lorbevelRequestContext,
            IRequirementRepository requirementRepository)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
            _requirementRepository = requirementRepository;
        }

        /// <summary>
        /// oldEntity is not consulted, so the lookup runs even when the Title is unchanged.
        /// </summary>
        public override void Check(Common.Domain.Requirement newEntity, Common.Domain.Requirement oldEntity)
        {
            bool isRelevantSituation =
            (_lorbevelRequestContext.BulkAction == BulkAction.Create) ||
            (_lorbevelRequestContext.BulkAction == BulkAction.Clone) ||
            (_lorbevelRequestContext.BulkAction == BulkAction.Merge) ||
            (_lorbevelRequestContext.BulkAction == BulkAction.Split);

            if (!isRelevantSituation) return;
            if ((newEntity == null)) return;
                
            // For example, a newEntity with ProjectId 7 and Title 'Login', with one stored
            // requirement matching both, gives a count of 1 and triggers the exception below.
            var existingRequirement = _requirementRepository.Count(x => x.ProjectId == newEntity.ProjectId && x.Title == newEntity.Title);

            if (existingRequirement > 0)
            {
                throw new Exception($"The requirement '{newEntity.Title}' already exists in the project with the ID '{newEntity.ProjectId}'");
            }
        }
    }
}
