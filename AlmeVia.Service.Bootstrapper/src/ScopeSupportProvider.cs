/*
 * Adapts a SimpleInjector container to the IScopeSupportProvider contract: the resolve calls
 * forward to the container, and the Try variants return null instead of throwing when the
 * container has no registration. Creating a scope is refused.
 */
using ZALNETIA.Common.Contracts;
using System;
using SimpleInjector;

namespace AlmeVia.Service.Bootstrapper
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
            // Every call throws, so callers of this provider cannot open a scope.
            throw new NotSupportedException("We don't use execution scope in this solution.");
        }

        public T GetInstance<T>() where T : class
        {
            return _container.GetInstance<T>();
        }

        public T TryGetInstance<T>() where T : class
        {
            // The pattern match fails on a null registration, so execution falls through to return
            // null.
            if (_container.GetRegistration(typeof(T)) is InstanceProducer reg)
                return (T)reg.GetInstance();
            return default(T);
        }

        public object TryGetInstance(Type type)
        {
            if (_container.GetRegistration(type) is InstanceProducer reg)
                return reg.GetInstance();
            return null;
        }

        public object GetInstance(Type type)
        {
            return _container.GetInstance(type);
        }
    }
}
