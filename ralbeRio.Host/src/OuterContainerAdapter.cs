/*
 * Lets ServiceStack resolve dependencies from an outer provider by asking it for an instance of
 * each requested type and casting the result to that type.
 */
using ZALNETIA.Common.Contracts;
using ServiceStack.Configuration;

namespace ralbeRio.Host
{
    public class OuterContainerAdapter : IContainerAdapter
    {
        private readonly IScopeSupportProvider _outerContainerProvider;

        public OuterContainerAdapter(IScopeSupportProvider outerContainerProvider)
        {
            _outerContainerProvider = outerContainerProvider;
        }
        
        public T  TryResolve<T>()
        {
            // Uses the provider's try-style lookup, while Resolve uses its plain lookup.
            return (T)_outerContainerProvider.TryGetInstance(typeof(T));
        }

        public T Resolve<T>()
        {
            return (T)_outerContainerProvider.GetInstance(typeof(T));
        }
    }
}
