/*
 * Exposes an entity manager whose entity and key types are known only at run time. Each method
 * finds the matching public method on the wrapped manager's concrete type by reflection, invokes
 * it with the untyped arguments and casts the result back. Arguments must already have the runtime
 * types the real method expects, or Invoke throws ArgumentException. The lookup is repeated on
 * every call and nothing is cached. Each method unwraps TargetInvocationException so callers see
 * the real manager's own exception rather than the reflection wrapper.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace ZALNETIA.Core.Manager
{
    public class DynamicManager : IDynamicManagerContract
    {
        /// <summary>
        /// The only state. Its concrete type is searched by method name on every call, so its
        /// public method names must match the ones used here.
        /// </summary>
        private readonly IManagerContract _realManager;

        public DynamicManager(IManagerContract realManager)
        {
            _realManager = realManager;
        }

        public int Count(LambdaExpression whereExpression = null)
        {
            try
            {
                // GetMethod by name alone needs exactly one public Count on the real type; with
                // overloads, reflection throws AmbiguousMatchException, which this catch does not
                // handle. The boxed result is unboxed to int.
                return (int)_realManager.GetType().GetMethod(nameof(Count)).Invoke(_realManager, new object[] { whereExpression });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    // Rethrows the inner exception with its original stack trace kept, so handlers
                    // see the real manager's own exception type. Throw never returns, so the throw
                    // that follows only runs when there is no inner exception and rethrows the
                    // wrapper itself.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(LambdaExpression whereExpression = null)
        {
            try
            {
                // The cast succeeds only if the real method returns a List<FolderEntitiesCount> or
                // null.
                return (List<FolderEntitiesCount>)_realManager.GetType().GetMethod(nameof(GetCountsOfEntitiesInFolders)).Invoke(_realManager, new object[] { whereExpression });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public string GetSqlWhere(LambdaExpression expression)
        {
            try
            {
                // The expression is passed as a plain LambdaExpression, so its parameter type must
                // match what the real GetSqlWhere accepts, or Invoke rejects it.
                return (string)_realManager.GetType().GetMethod(nameof(GetSqlWhere)).Invoke(_realManager, new object[] { expression });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public TKey Max<TKey>(LambdaExpression maxExpression, LambdaExpression filterExpression)
        {
            // If the real type has no generic two-parameter Max, First throws
            // InvalidOperationException, which passes through unchanged because only
            // TargetInvocationException is caught.
            try
            {
                // The real manager's generic Max is closed over TKey; its entity type comes from the
                // expressions, which must be typed for that manager's entity.
                var method = _realManager.GetType().GetMethods()
                    .First(mi => mi.Name == nameof(Max) && mi.IsGenericMethodDefinition && mi.GetParameters().Length == 2)
                    .MakeGenericMethod(typeof(TKey));
                // The boxed result is cast back to TKey; when TKey is a value type, the boxed
                // value must be exactly that type for the unboxing to succeed.
                return (TKey)method.Invoke(_realManager, new object[] { maxExpression, filterExpression });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public object Add(object entity)
        {
            try
            {
                // Picks the single-entity overload: the first Add with a parameter whose type is
                // not a constructed generic. For a Defect manager, Add(Defect) qualifies and
                // Add(IEnumerable<Defect>) does not. GetMethods returns methods in no fixed order,
                // so the choice is arbitrary if two such Add methods exist.
                var method = _realManager.GetType().GetMethods()
                    .FirstOrDefault(mi => mi.Name == nameof(Add) &&
                                          mi.GetParameters().Any(param => !param.ParameterType.IsConstructedGenericType));

                if (method == null)
                {
                    // Thrown inside the try but not a TargetInvocationException, so it passes
                    // through the catch unchanged.
                    throw new ArgumentException("RealManager does not have the correct Add method.");
                }

                return method.Invoke(_realManager, new object[] { entity });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public void Add(IEnumerable<object> entities)
        {
            try
            {
                // The mirror test picks the first Add with a constructed-generic parameter, such
                // as Add(IEnumerable<Defect>). The runtime sequence must be assignable to that
                // parameter: a List<Defect> is, but a List<object> is not.
                var method = _realManager.GetType().GetMethods()
                    .FirstOrDefault(mi => mi.Name == nameof(Add) &&
                                          mi.GetParameters().Any(param => param.ParameterType.IsConstructedGenericType));

                if (method == null)
                {
                    throw new ArgumentException("RealManager does not have the correct Add method.");
                }

                method.Invoke(_realManager, new object[] { entities });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public void Remove(object entityId)
        {
            try
            {
                // Same selection rule as Add. The boxed key must be the real key type, e.g. an int
                // for an int-keyed manager, since reflection does not convert between numeric
                // types.
                var method = _realManager.GetType().GetMethods()
                    .FirstOrDefault(mi => mi.Name == nameof(Remove) &&
                                          mi.GetParameters().Any(param => !param.ParameterType.IsConstructedGenericType));

                if (method == null)
                {
                    throw new ArgumentException("RealManager does not have the correct Remove method.");
                }

                method.Invoke(_realManager, new object[] { entityId });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public void Remove(IEnumerable<object> entityIds)
        {
            try
            {
                // Chooses the Remove whose parameter is a constructed generic type, which is the
                // collection-of-keys overload.
                var method = _realManager.GetType().GetMethods()
                    .FirstOrDefault(mi => mi.Name == nameof(Remove) &&
                                          mi.GetParameters().Any(param => param.ParameterType.IsConstructedGenericType));

                if (method == null)
                {
                    throw new ArgumentException("RealManager does not have the correct Remove method.");
                }

                method.Invoke(_realManager, new object[] { entityIds });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public bool IsExist(object entityId, LambdaExpression filter = null)
        {
            try
            {
                // Both arguments are passed even when filter is null, because reflection needs one
                // array slot per declared parameter. new[] infers object[] from the mixed element
                // types.
                return (bool)_realManager.GetType().GetMethod("IsExist").Invoke(_realManager, new[] { entityId, filter });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public void CheckIsExist(object entityId, LambdaExpression filter = null)
        {
            try
            {
                // Any return value is discarded, so the outcome reaches the caller only as an
                // exception from the real method.
                _realManager.GetType().GetMethod("CheckIsExist").Invoke(_realManager, new[] { entityId, filter });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public object Update(object entity)
        {
            try
            {
                // Single-entity Update, chosen by the same non-generic-parameter test as Add. Its
                // return value is handed back still typed as object.
                var method = _realManager.GetType().GetMethods()
                    .FirstOrDefault(mi => mi.Name == nameof(Update) &&
                                          mi.GetParameters().Any(param => !param.ParameterType.IsConstructedGenericType));

                if (method == null)
                {
                    throw new ArgumentException("RealManager does not have the correct Update method.");
                }

                return method.Invoke(_realManager, new object[] { entity });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public void Update(IEnumerable<object> entities)
        {
            try
            {
                // Collection Update; as for Add, the runtime sequence must be assignable to the
                // real method's generic parameter type.
                var method = _realManager.GetType().GetMethods()
                    .FirstOrDefault(mi => mi.Name == nameof(Update) &&
                                          mi.GetParameters().Any(param => param.ParameterType.IsConstructedGenericType));

                if (method == null)
                {
                    throw new ArgumentException("RealManager does not have the correct Update method.");
                }

                method.Invoke(_realManager, new object[] { entities });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public object Get(object entityId)
        {
            try
            {
                // Returns whatever the real Get returns, boxed as object, or null if it returns
                // null.
                return _realManager.GetType().GetMethod("Get").Invoke(_realManager, new[] { entityId });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public IEnumerable<object> GetCollection(LambdaExpression whereExpression)
        {
            // The shorter overloads all funnel into the three-argument version, passing null for
            // whatever the caller omitted.
            return GetCollection(whereExpression, null, null);
        }

        public IEnumerable<object> GetCollection(LambdaExpression whereExpression, IPagingParams queryParams)
        {
            return GetCollection(whereExpression, queryParams, null);
        }

        public IEnumerable<object> GetCollection(LambdaExpression whereExpression, IEnumerable<ISortingParams<object>> sorting)
        {
            // An IEnumerable<ISortingParams<object>> converts to IEnumerable<object> through
            // interface covariance, which is how it reaches the three-argument overload.
            return GetCollection(whereExpression, null, sorting);
        }

        public IEnumerable<object> GetCollection(LambdaExpression whereExpression, IPagingParams queryParams, IEnumerable<object> sorting)
        {
            try
            {
                // Matches by parameter count alone, so the first three-parameter GetCollection
                // found is used. The sorting argument must then be assignable to that method's own
                // sorting parameter type.
                var method = _realManager.GetType().GetMethods()
                    .FirstOrDefault(mi => mi.Name == nameof(GetCollection) && mi.GetParameters().Length == 3);

                if (method == null)
                {
                    throw new ArgumentException("RealManager does not have the correct GetCollection method.");
                }

                // The cast holds through IEnumerable<T> covariance when the real method returns a
                // sequence of a reference type.
                return (IEnumerable<object>)method.Invoke(_realManager, new object[] { whereExpression, queryParams, sorting });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public IEnumerable<object> GetCollectionWithCustomWhere(string customWhere)
        {
            try
            {
                // The string is forwarded unchanged for the real manager to apply.
                return (IEnumerable<object>)_realManager.GetType().GetMethod(nameof(GetCollectionWithCustomWhere)).Invoke(_realManager, new object[] { customWhere });
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }

        public LambdaExpression GetBizLogicFilter()
        {
            try
            {
                // Invoked with an empty argument array, which only matches a parameterless method.
                // A null filter comes back as null.
                return (LambdaExpression)_realManager.GetType().GetMethod(nameof(GetBizLogicFilter)).Invoke(_realManager, new object[]{});
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                throw;
            }
        }
    }
}
