/*
 * Adapts the Simple Injector container to IScopeSupportProvider, so callers can open thread scopes
 * and resolve services by type or generic parameter. Scoped registrations resolve only while a
 * scope from GetScope is active on the current thread.
 */
using ZALNETIA.Common.Contracts;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using System;

namespace Lorbevel.Bootstrapper
{
    /// <summary>
    /// Allow to communicate with DI container (get instance + get scope etc.)
    /// </summary>
    public class LifetimeSupportProvider : IScopeSupportProvider
    {
        private readonly Container _container;

        public LifetimeSupportProvider(Container container)
        {
            _container = container;
        }

        /// <summary>
        /// Disposing the returned scope ends it and disposes the scoped instances created within
        /// it.
        /// </summary>
        public IDisposable GetScope()
        {
            return ThreadScopedLifestyle.BeginScope(_container);
        }

        public T GetInstance<T>() where T : class
        {
            return _container.GetInstance<T>();
        }

        public T TryGetInstance<T>() where T : class
        {
            // GetRegistration gives null for a type it cannot resolve, so this returns null where
            // GetInstance would throw.
            var registration = _container.GetRegistration(typeof(T));

            return (T)registration?.GetInstance();
        }

        public object TryGetInstance(Type type)
        {
            var registration = _container.GetRegistration(type);

            return registration?.GetInstance();
        }

        public object GetInstance(Type type)
        {
            return _container.GetInstance(type);
        }
    }
}
