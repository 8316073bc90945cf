using ZALNETIA.Common.Contracts;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using System;

namespace ralbeRio.Bootstrapper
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
            // Disposing the returned object ends the scope and disposes the scoped instances
            // created in it.
            return AsyncScopedLifestyle.BeginScope(_container);
        }

        /// <summary>
        /// Создает экземпляр типа T, используя текущий scoping container.
        /// </summary>
        /// <typeparam name="T">Container component T.</typeparam>
        /// <returns>Экземпляр типа T.</returns>
        public T GetInstance<T>() where T : class
        {
            // в общем случае "GetCurrentScope" необходимо делать при переходах внутрь scope для каждого компонента интеграции
            // т.к. хелпер делегат зарегистрирован через BeginExecutionScopeFactory и врапер регистрируется именно в той области которая является текущей в этот момент. При последующих переходах уже нет такого механизма. 
            // Обязательно это проверяем при каждом изменении данного класса!     
            var container = Lifestyle.Scoped.GetCurrentScope(_container);
            // Resolution goes through the container, not the scope returned above, so a scoped
            // component resolves only while a scope is active on the current async flow.
            return _container.GetInstance<T>();
        }

        /// <summary>
        /// Создает экземпляр типа T (если был зарегистрирован), используя текущий scoping container.
        /// </summary>
        /// <typeparam name="T">Container component T.</typeparam> 
        /// <returns>Экземпляр типа T (если был зарегистрирован) иначе null.</returns>
        public T TryGetInstance<T>() where T : class
        {
            // GetRegistration returns null for an unregistered type, so this yields null instead
            // of the exception GetInstance would throw.
            var instance = _container.GetRegistration(typeof(T));

            return (T)instance?.GetInstance();
        }

        /// <summary>
        /// Создает экземпляр типа type, используя текущий scoping container.
        /// </summary>
        /// <param name="type">Тип компонента контейнера.</param>
        /// <returns>Экземпляр типа type (если был зарегистрирован) иначе null.</returns>
        public object TryGetInstance(Type type)
        {
            var instance = _container.GetRegistration(type);

            return instance?.GetInstance();
        }

        /// <summary>
        /// Unlike TryGetInstance, this throws when the type cannot be resolved.
        /// </summary>
        public object GetInstance(Type type)
        {
            return _container.GetInstance(type);
        }
    }
}
