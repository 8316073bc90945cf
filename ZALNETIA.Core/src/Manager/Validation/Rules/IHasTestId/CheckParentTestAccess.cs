/*
 * Validation rule that enforces Test permissions for entities that carry a TestId. When both
 * entities are null, or the entity type is exactly Automation or TestRunItem, only View access on
 * Test is required. Otherwise the owning test is loaded from the repository and Modify access is
 * demanded. If Modify is denied, Add access is accepted instead when the helper approves it for
 * that loaded test. The loaded test is kept on the instance, so repeated calls on one instance for
 * the same TestId reuse it.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.Validation.Rules.IHasTestId
{
    using Test = ZALNETIA.Common.Domain.Test;

    /// <summary>
    /// Class implements validation rule that checks access for parent Test entity.
    /// </summary>
    public class CheckParentTestAccess<TEntity> : ValidationsBase<TEntity>
        where TEntity : class, ZALNETIA.Common.Contracts.IEntity, ZALNETIA.Common.Domain.Interface.IHasTestId
    {
        private readonly ISecurityProvider _securityProvider;
        private readonly ITestRepository _testRepository;
        private readonly ICheckAccessValidationRuleHelper _checkAccessValidationRuleHelper;
        /// <summary>
        /// Cache pair used by GetParentEntity. parentTestId is written only after a successful
        /// load, so it always describes the test held in parentTest.
        /// </summary>
        private Test parentTest;
        private int parentTestId;

        /// <summary>
        /// Create a new instance of the QAC.Core.Manager.Validation.Rules.IHasTestId.CheckParentTestAccess class.
        /// </summary>
        public CheckParentTestAccess(ISecurityProvider securityProvider, ITestRepository testRepository, ICheckAccessValidationRuleHelper checkAccessValidationRuleHelper)
        {
            _securityProvider = securityProvider;
            _testRepository = testRepository;
            _checkAccessValidationRuleHelper = checkAccessValidationRuleHelper;
        }

        /// <summary>
        /// Checks the user has got access to the Test entity.
        /// </summary>
        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            // With no entity at all, as for a list or read operation, viewing tests is enough.
            if (newEntity == null && oldEntity == null)
            {
                _securityProvider.CheckAccess<Test>(AccessType.View);
                return;
            }
            
            // The types are compared exactly with typeof, so derived types do not match. These two
            // types skip the parent lookup and need only View.
            if (typeof(TEntity) == typeof(ZALNETIA.Common.Domain.Automation )|| typeof(TEntity) == typeof(ZALNETIA.Common.Domain.TestRunItem))
            {
                _securityProvider.CheckAccess<Test>(AccessType.View);
                return;
            }

            // The new entity's TestId is used when present; on deletion only the old entity
            // exists, so its TestId is used.
            int testId = 0;
            if (newEntity != null)
            {
                testId = newEntity.TestId;
            }
            else if (oldEntity != null)
            {
                testId = oldEntity.TestId;
            }

            // The test is loaded before any access check, so a missing test raises the not-found
            // Exception even for a user without Modify rights.
            Test testEntity = GetParentEntity(testId);

            try
            {
                _securityProvider.CheckAccess<Test>(AccessType.Modify);
            }
            catch (AccessDeniedException e)
            {
                // Add access is tried only after Modify is denied, and only when the helper
                // approves it for this test; otherwise the original denial propagates.
                if (_checkAccessValidationRuleHelper.NeedCheckAddAccess<Test>(testEntity))
                {
                    _securityProvider.CheckAccess<Test>(AccessType.Add);
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Gets the parent entity for the entity to check.
        /// </summary>
        private Test GetParentEntity(int testId)
        {
            // The parent test is cached on the instance and reused on later calls for the same
            // testId.
            if (parentTest != null && parentTestId == testId)
            {
                return parentTest;
            }
            // Assigning the result before the null check means a failed lookup empties the cache.
            // The next call then queries again, because the cache test requires a non-null
            // parentTest.
            parentTest = _testRepository.Get(testId);
            if (parentTest == null)
            {
                throw new Exception(string.Format("The entity of the {0} type with ID={1} not found.",
                    EntityCode.Test, testId));
            }
            parentTestId = testId;
            return parentTest;
        }
    }
}
