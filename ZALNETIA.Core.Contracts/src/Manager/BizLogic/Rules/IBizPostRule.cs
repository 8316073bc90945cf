/*
 * A rule given a new and old entity that returns nothing, shaped like IBizLogic.PostProcess.
 */
namespace ZALNETIA.Core.Contracts.Manager.BizLogic.Rules
{
    public interface IBizPostRule<T> : IBizRule
    {
        void Process(T newEntity, T oldEntity);
    }
}
