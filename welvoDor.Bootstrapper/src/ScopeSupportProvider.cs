/*
 * Adapts a SimpleInjector container to IScopeSupportProvider. GetInstance calls resolve directly,
 * while TryGetInstance calls look up a registration first and return null when none is found.
 * Scopes are refused.
 */
using System;
using ZALNETIA.Common.Contracts;
using SimpleInjector;

namespace welvoDor.Bootstrapper
{
    public class ScopeSupportProvider : IScopeSupportProvider
    {
        private readonly Container _container;

        public ScopeSupportProvider(Container container)
        {
            _container = container;
        }

        public IDisposable GetScope()
        {
            // Any caller that asks for a scope fails here with NotSupportedException.
            throw new NotSupportedException("We don't use execution scope in this solution.");
        }

        public T GetInstance<T>() where T: class
        {
            return _container.GetInstance<T>();
        }

        public T TryGetInstance<T>() where T : class
        {
            // A null registration becomes a null result rather than a resolution exception.
            var reg = _container.GetRegistration(typeof(T));
            if (reg != null) return (T)reg.GetInstance();
            return null;
        }

        public object TryGetInstance(Type type)
        {
            var reg = _container.GetRegistration(type);
            if (reg != null) return reg.GetInstance();
            return null;
        }

        public object GetInstance(Type type)
        {
            // Unlike TryGetInstance, this lets the container throw when the type cannot be
            // resolved.
            return _container.GetInstance(type);
        }
    }
}
