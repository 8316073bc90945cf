/*
 * Exposes one query over entities linked to tests, handing the filter expression and paging
 * parameters straight to the repository.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class EntityLinkedToTestManager : IEntityLinkedToTestManager
    {
        private readonly IEntityLinkedToTestRepository _entityLinkedToTestRepository;

        public EntityLinkedToTestManager(IEntityLinkedToTestRepository entityLinkedToTestRepository)
        {
            _entityLinkedToTestRepository = entityLinkedToTestRepository;
        }

        /// <summary>
        /// Filtering and paging are done entirely by the repository, and its result is returned as
        /// is.
        /// </summary>
        public IEnumerable<EntityLinkedToTest> GetCollection(Expression<Func<EntityLinkedToTest, bool>> expression, IPagingParams pagingParams)
        {
            return _entityLinkedToTestRepository.GetCollection(expression, pagingParams);
        }
    }
}
