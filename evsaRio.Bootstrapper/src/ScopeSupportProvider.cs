/*
 * Gives code outside the container a way to open scopes and resolve services. GetScope begins an
 * async scope that lasts until the returned object is disposed. GetInstance throws for
 * unregistered services, while both TryGetInstance overloads check GetRegistration first and
 * return null instead.
 */
using System;
using ZALNETIA.Common.Contracts;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace evsaRio.Bootstrapper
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
			return AsyncScopedLifestyle.BeginScope(_container);
		}

		public T GetInstance<T>() where T : class
		{
			return _container.GetInstance<T>();
		}

		public T TryGetInstance<T>() where T : class
		{
			var producer = _container.GetRegistration(typeof(T));

			return producer != null ? (T) producer.GetInstance() : null;
		}

		public object TryGetInstance(Type type)
		{
			var producer = _container.GetRegistration(type);

			return producer?.GetInstance();
		}

		public object GetInstance(Type type)
		{
			return _container.GetInstance(type);
		}
	}
}
