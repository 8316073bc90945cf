/*
 * Defaults a test set's ExecutionType to "Manual" when it arrives null, empty or whitespace, for
 * single and bulk saves. Any other value is kept, the old entities are ignored, and the entities
 * are changed in place and returned.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestSet.Pre
{
    using Common = ZALNETIA.Common;

    public class SetExecutionTypeForTestSet : IBizPreRule<Common.Domain.TestSet>, IBizPreBulkRule<Common.Domain.TestSet>
    {
        public Common.Domain.TestSet Process(Common.Domain.TestSet newEntity, Common.Domain.TestSet oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }
            ProcessEntity(newEntity);
            return newEntity;
        }

        public List<Common.Domain.TestSet> Process(List<Common.Domain.TestSet> newEntities, List<Common.Domain.TestSet> oldEntities)
        {
            if (newEntities == null)
            {
                return null;
            }
            // A null list returns null, but null items inside the list are not checked.
            foreach (var newEntity in newEntities)
            {
                ProcessEntity(newEntity);
            }
            return newEntities;
        }

        private void ProcessEntity(Common.Domain.TestSet newEntity)
        {
            if (string.IsNullOrWhiteSpace(newEntity.ExecutionType))
            {
                newEntity.ExecutionType = "Manual";
            }
        }
    }
}
