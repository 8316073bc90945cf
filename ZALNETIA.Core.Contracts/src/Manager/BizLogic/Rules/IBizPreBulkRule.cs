/*
 * A rule that takes new and old entity lists and returns a list, shaped like
 * IBizLogic.PreBulkProcess.
 */
using System.Collections.Generic;

namespace ZALNETIA.Core.Contracts.Manager.BizLogic.Rules
{
    public interface IBizPreBulkRule<T> : IBizRule
    {
        List<T> Process(List<T> newEntities, List<T> oldEntities);
    }
}
