using ServiceStack.Configuration;

namespace ZALNETIA.Common.Contracts
{
    /// <summary>
    /// Lets a ServiceStack host container (Funq) resolve services from the outer container
    /// through the scope support provider.
    /// </summary>
    public class OuterContainerAdapter : IContainerAdapter
    {
        private readonly IScopeSupportProvider _outerContainerProvider;

        public OuterContainerAdapter(IScopeSupportProvider outerContainerProvider)
        {
            _outerContainerProvider = outerContainerProvider;
        }

        public T TryResolve<T>()
        {
            // A null result from TryGetInstance casts to null for reference types but throws for
            // value types, so callers of TryResolve must use reference types.
            return (T)_outerContainerProvider.TryGetInstance(typeof(T));
        }

        public T Resolve<T>()
        {
            return (T)_outerContainerProvider.GetInstance(typeof(T));
        }
    }
}
