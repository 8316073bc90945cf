namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestSet.Pre
{
    using Common = ZALNETIA.Common;

    using System.Collections.Generic;
    using System.Linq;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using Contracts.Manager.BizLogic.Rules;
    using Contracts.Repository;

    /// <summary>
    /// Business logic rule for deleting TestSetItems of test sets
    /// </summary>
    public class DeleteTestSetItems : IBizPreRule<Common.Domain.TestSet>, IBizPreBulkRule<Common.Domain.TestSet>
    {
        private readonly ITestSetItemRepository _testSetItemRepository;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteTestSetItems"/> class.
        /// </summary>
        /// <param name="testSetItemRepository">The test set item repository.</param>
        /// <param name="fieldsParamsFactory">The fields params factory</param>
        public DeleteTestSetItems(
            ITestSetItemRepository testSetItemRepository,
            IFieldsParamsFactory fieldsParamsFactory
            )
        {
            _testSetItemRepository = testSetItemRepository;
            _fieldsParamsFactory = fieldsParamsFactory;
        }

        /// <summary>
        /// Process rule
        /// </summary>
        /// <param name="newEntity">Test Set entity</param>
        /// <param name="oldEntity">The old test set.</param>
        /// <returns></returns>
        public Common.Domain.TestSet Process(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            // Only a delete, with no new entity, removes items; adds and updates pass the entity
            // through unchanged.
            if (newEntity != null) // Add or Update operation
            {
                return newEntity;
            }

            if (oldEntity == null) // No entities provided
            {
                return null;
            }

            // Items are removed before the set, in the pre rule, so no item is left pointing at a
            // deleted set.
            ProcessEntities(new[] { oldEntity.Id });
            // A delete returns null, the same as when no entity was given.
            return null;
        }

        /// <summary>
        /// Process rule
        /// </summary>
        /// <param name="newEntities">Test Set entities</param>
        /// <param name="oldEntities">The old test set entities</param>
        /// <returns></returns>
        public List<Common.Domain.TestSet> Process(List<Common.Domain.TestSet> newEntities, List<Common.Domain.TestSet> oldEntities)
        {
            // As in the single form, a non-null new list means add or update, and nothing is
            // removed.
            if (newEntities != null) // Add or Update operation
            {
                return newEntities;
            }

            if (oldEntities == null) // No entities provided
            {
                return null;
            }

            ProcessEntities(oldEntities.Select(x => x.Id));

            return null;
        }

        private void ProcessEntities(IEnumerable<int> testSetIds)
        {
            // Only item IDs are fetched, since the remove call takes IDs alone.
            var ids = this._testSetItemRepository.GetCollection(
                x => testSetIds.Contains(x.TestSetId),
                null,
                null,
                _fieldsParamsFactory.CreateFieldsParams<TestSetItem>(x => x.Id)).Select(x => x.Id);
            // The ID sequence is lazy and is enumerated by the remove call; an empty set of items
            // passes an empty sequence.
            this._testSetItemRepository.Remove(ids);
        }
    }
}
