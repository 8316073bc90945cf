namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Untyped marker shared by every manager, so a manager resolved by type at run time can be
    /// checked and wrapped without knowing its entity type.
    /// </summary>
    public interface IManagerContract
    {
    }
}
