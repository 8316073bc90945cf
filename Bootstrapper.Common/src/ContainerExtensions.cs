/*
 * Extension overloads that register services on a SimpleInjector container with the Scoped
 * lifestyle, so each scope shares one instance; the container must have a default scoped lifestyle
 * configured.
 */
namespace Bootstrapper.Common;
using System;
using global::SimpleInjector;

public static class ContainerExtensions
{
    public static void RegisterForScope<TContract, TRealization>(this Container container)
        where TContract : class
        where TRealization : class, TContract
    {
        container.Register<TContract, TRealization>(Lifestyle.Scoped);
    }
    /// <summary>
    /// The container calls the delegate to build the instance, once per scope.
    /// </summary>
    public static void RegisterForScope<TContract>(this Container container, Func<TContract> instanceCreator)
        where TContract : class
    {
        container.Register<TContract>(instanceCreator, Lifestyle.Scoped);
    }
    /// <summary>
    /// Registers the concrete type as its own service.
    /// </summary>
    public static void RegisterForScope<TRealization>(this Container container)
        where TRealization : class
    {
        container.Register<TRealization>(Lifestyle.Scoped);
    }
}
