/*
 * Lets ServiceStack resolve dependencies by type from the outer scope provider, casting each
 * returned object to the requested type.
 */
using ZALNETIA.Common.Contracts;
using ServiceStack.Configuration;

namespace evsaRio.WebHooks
{
    public class OuterContainerAdapter : IContainerAdapter
    {
        private readonly IScopeSupportProvider _outerContainerProvider;

        public OuterContainerAdapter(IScopeSupportProvider outerContainerProvider)
        {
            _outerContainerProvider = outerContainerProvider;
        }

        public T TryResolve<T>()
        {
            // Uses the provider's try-lookup, while Resolve uses the plain one.
            return (T)_outerContainerProvider.TryGetInstance(typeof(T));
        }

        public T Resolve<T>()
        {
            return (T)_outerContainerProvider.GetInstance(typeof(T));
        }
    }
}
