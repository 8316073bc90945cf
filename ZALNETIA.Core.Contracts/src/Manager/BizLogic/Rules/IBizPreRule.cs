/*
 * A rule that takes a new and old entity and returns a T, shaped like IBizLogic.PreProcess.
 */
namespace ZALNETIA.Core.Contracts.Manager.BizLogic.Rules
{
    public interface IBizPreRule<T> : IBizRule
    {
        T Process(T newEntity, T oldEntity);
    }
}
