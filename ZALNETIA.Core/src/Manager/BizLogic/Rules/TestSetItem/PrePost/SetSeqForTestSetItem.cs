/*
 * Appends a new test set item at the end of its test set when it arrives without a sequence. The
 * highest Seq among items of the same project and of the test set named by the request context's
 * foreign key is read from the repository and raised by one.
 */
using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.PrePost
{
    using Common = ZALNETIA.Common;

    public class SetSeqForTestSetItem : IBizPreRule<Common.Domain.TestSetItem>
    {
        private readonly ITestSetItemRepository _testSetItemRepository;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public SetSeqForTestSetItem(ITestSetItemRepository testSetItemRepository, ILorbevelRequestContext lorbevelRequestContext)
        {
            _testSetItemRepository = testSetItemRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        /// <summary>
        /// This is an explicit interface implementation, so Process is reachable only through an
        /// IBizPreRule&lt;TestSetItem&gt; reference.
        /// </summary>
        Common.Domain.TestSetItem IBizPreRule<Common.Domain.TestSetItem>.Process(Common.Domain.TestSetItem newEntity, Common.Domain.TestSetItem oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            // Call only on post, and sequence is not set
            if (oldEntity != null || newEntity.Seq > 0)
            {
                return newEntity;
            }

            if (_lorbevelRequestContext.EntityCode != EntityCode.TestSet)
            {
                return newEntity;
            }

            // Inside a TestSet-scoped request the parent key is required; if it is missing, the
            // save is stopped.
            if (!_lorbevelRequestContext.FKId.HasValue)
            {
                throw new Exception("The parent entity ID should be known."); 
            }

            var fkId = _lorbevelRequestContext.FKId.Value;

            // Set max sequence + 1
            var maxSeq = _testSetItemRepository.Max(
                a => a.Seq,
                a => a.ProjectId == newEntity.ProjectId &&
                     a.TestSetId == fkId
            );
            newEntity.Seq = maxSeq + 1;

            return newEntity;
        }
    }
}
