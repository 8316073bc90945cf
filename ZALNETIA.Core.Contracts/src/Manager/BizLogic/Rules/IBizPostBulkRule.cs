/*
 * A rule given lists of new and old entities that returns nothing, shaped like
 * IBizLogic.PostBulkProcess.
 */
using System.Collections.Generic;

namespace ZALNETIA.Core.Contracts.Manager.BizLogic.Rules
{
    public interface IBizPostBulkRule<T> : IBizRule
    {
        void Process(List<T> newEntities, List<T> oldEntities);
    }
}
