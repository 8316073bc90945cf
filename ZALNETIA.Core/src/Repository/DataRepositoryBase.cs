/*
 * Lets repositories name fewer type parameters by filling in the rest for the fuller generic base.
 * With a single entity type, it serves as both the view and the table type. With view and table
 * types, the view type is passed twice to the four-parameter base. Both constructors only forward
 * the connection provider and repository cache.
 */
using System;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite.SqlServer;
using System.Data.SqlClient;
using ServiceStack.OrmLite;
using ServiceStack.OrmLite.SqlServer.Converters;
using AutoMapper.QueryableExtensions;

namespace ZALNETIA.Core.Repository
{
    /// <summary>
    /// Single-entity form: TEntity is passed as both the view and the table type, so reads and
    /// writes use the same class.
    /// </summary>
    public abstract class DataRepositoryBase<TEntity, TId> : DataRepositoryBase<TEntity, TEntity, TId>, IDataRepository<TEntity, TId>
        where TEntity : class, IIdentifiableEntity<TId>, new()
        where TId : IEquatable<TId>
    {
        protected DataRepositoryBase(
                        IConnectionProvider connectionProvider, IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, zalnetiaRepositoryCache)
        {
        }
    }
    /// <summary>
    /// TViewEntity fills the first two slots of the four-parameter base, and TTableEntity stays
    /// separate for the table type.
    /// </summary>
    public abstract class DataRepositoryBase<TViewEntity, TTableEntity, TId> : DataRepositoryBase<TViewEntity, TViewEntity, TTableEntity, TId>, IDataRepository<TViewEntity, TTableEntity, TId>
        where TViewEntity : class, IIdentifiableEntity<TId>, new()
        where TTableEntity : class, IIdentifiableEntity<TId>, new()
        where TId : IEquatable<TId>
    {
        protected DataRepositoryBase(
                    IConnectionProvider connectionProvider, IQacRepositoryCache zalnetiaRepositoryCache)
            : base(connectionProvider, zalnetiaRepositoryCache)
        {
        }
    }
}
