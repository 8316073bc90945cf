/*
 * Adapts a SimpleInjector container to the scope support contract, offering throwing and
 * non-throwing resolution either by generic parameter or by runtime Type.
 */
using System;
using ZALNETIA.Common.Contracts;
using SimpleInjector;

namespace Bootstrapper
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
         throw new NotSupportedException();
      }

      public T GetInstance<T>() where T : class
      {
         return _container.GetInstance<T>();
      }

      public T TryGetInstance<T>() where T : class
      {
         // GetRegistration returns null when the container has no producer for the type, letting
         // TryGetInstance return null where GetInstance would throw.
         var instance = _container.GetRegistration(typeof(T));
         return instance != null ? (T)instance.GetInstance() : null;
      }

      public object TryGetInstance(Type type)
      {
         var instance = _container.GetRegistration(type);
         return instance != null ? instance.GetInstance() : null;
      }

      public object GetInstance(Type type)
      {
         return _container.GetInstance(type);
      }
   }
}
