namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Report view manager whose base manager filters by the application code.
    /// </summary>
    public interface ICrViewManagerFA : ICrViewManager
    {
    }
}
