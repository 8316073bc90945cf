/*
 * Declares the conversions the services rely on between domain entities (IEntity) and wire objects
 * (ISoapObject). Both type parameters must be classes with a public parameterless constructor.
 * FileService, for example, maps stored attachments out for a list response, and maps an incoming
 * attachment in, with the caller's project id, before storing it.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Contracts
{
    /// <summary>
    /// Maps between domain entities and SOAP objects, and between expressions over them;
    /// implemented by welvoDor.Service.Entity.Mapping.DtoMapper.
    /// </summary>
    public interface IDtoMapper
    {
        TSoapObject MapToSoapObject<TEntity, TSoapObject>(TEntity entity)
            where TEntity : class, IEntity, new()
            where TSoapObject : class, ISoapObject, new();

        /// <summary>
        /// This is the sequence form of the single-object overload above. FileService materialises
        /// the result with ToList.
        /// </summary>
        IEnumerable<TSoapObject> MapToSoapObject<TEntity, TSoapObject>(IEnumerable<TEntity> entities)
            where TEntity : class, IEntity, new()
            where TSoapObject : class, ISoapObject, new();

        TEntity MapFromSoapObject<TSoapObject, TEntity>(TSoapObject soapObject)
            where TSoapObject : class, ISoapObject, new()
            where TEntity : class, IEntity, new();

        /// <summary>
        /// Sets the project id on entities that belong to a project.
        /// </summary>
        TEntity MapFromSoapObject<TSoapObject, TEntity>(TSoapObject soapObject, int projectId)
            where TSoapObject : class, ISoapObject, new()
            where TEntity : class, IEntity, new();

        /// <summary>
        /// Converts sorting parameters written against a SOAP object type into parameters for the
        /// matching entity type, so that a client can ask for ordering by wire fields.
        /// </summary>
        IEnumerable<ISortingParams<TEntity>> MapSorting<TSoapObject, TEntity>(IEnumerable<ISortingParams<TSoapObject>> sortingParams)
            where TSoapObject : class, ISoapObject, new()
            where TEntity : class, IEntity, new();

        /// <summary>
        /// Rewrites a lambda that selects a TKey from TFrom into one over TTo. The next overload
        /// does the same for boolean predicates.
        /// </summary>
        Expression<Func<TTo, TKey>> MapExpression<TFrom, TTo, TKey>(Expression<Func<TFrom, TKey>> expression);

        Expression<Func<TTo, bool>> MapExpression<TFrom, TTo>(Expression<Func<TFrom, bool>> expression);
    }
}
