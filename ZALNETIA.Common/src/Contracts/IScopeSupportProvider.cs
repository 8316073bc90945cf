/*
 * Resolves service instances by generic type or by Type, with Try variants, and opens a disposable
 * scope through GetScope.
 */
using System;

namespace ZALNETIA.Common.Contracts
{
    public interface IScopeSupportProvider
    {
        IDisposable GetScope();
        T GetInstance<T>() where T : class;
        T TryGetInstance<T>() where T : class;
        object TryGetInstance(Type type);
        object GetInstance(Type type);
    }
}
