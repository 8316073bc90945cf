/*
 * A generic OrmLite repository: writes take the table entity type, reads return the view entity
 * type, and GetCollectionTruncated reads a third, truncated view type. Each read builds an OrmLite
 * SQL expression and looks it up in IQacRepositoryCache under its SQL text or serialized form. On
 * a miss it runs the query, times it and stores the result. Writes run on a write connection and
 * then invalidate the cache for the ids they touched; single-row Add and Update also re-read the
 * view row and cache it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using ServiceStack.Text;

namespace ZALNETIA.Core.Repository
{
    /// <summary>
    /// All three entity types must expose an Id of type TId. Every cache call and every Id filter
    /// built in this class relies on that Id.
    /// </summary>
    public abstract class DataRepositoryBase<TTruncatedViewEntity, TViewEntity, TTableEntity, TId> :
        IDataRepository<TTruncatedViewEntity, TViewEntity, TTableEntity, TId>, IDataRepository
        where TTruncatedViewEntity : class, IIdentifiableEntity<TId>, new()
        where TViewEntity : class, IIdentifiableEntity<TId>, new()
        where TTableEntity : class, IIdentifiableEntity<TId>, new()
        where TId : IEquatable<TId>
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IQacRepositoryCache _qacRepositoryCache;

        /// <summary>
        /// One Stopwatch serves every method of the instance. Each method restarts it just before
        /// its command and stops it after the command or in the catch, so Elapsed reflects the
        /// command that just ran.
        /// </summary>
        private readonly Stopwatch _sw;

        protected DataRepositoryBase(IConnectionProvider connectionProvider, IQacRepositoryCache qacRepositoryCache)
        {
            _qacRepositoryCache = qacRepositoryCache;
            _connectionProvider = connectionProvider.CheckNullDependency();
            _sw = new Stopwatch();
        }

        /// <summary>
        /// The cache is keyed by the generated COUNT statement, so two expressions that render to
        /// the same SQL share one entry. A cached value is returned before any command runs, though
        /// the read connection has already been opened.
        /// </summary>
        public virtual int Count(Expression<Func<TViewEntity, bool>> expression = null)
        {
            int cnt;
            using (var con = _connectionProvider.GetReadConnection())
            {
                var sqlExp = OrmLiteConfig.DialectProvider.ExpressionVisitor<TViewEntity>();
                sqlExp.Where(expression);
                var c = _qacRepositoryCache.GetCount<TViewEntity>(sqlExp.ToCountStatement());
                if (c.HasValue)
                {
                    return c.Value;
                }

                try
                {
                    _sw.Restart();
                    // OrmLite returns the count as a long; it is narrowed to int here.
                    cnt = (int) con.Count(sqlExp);
                    _sw.Stop();

                    // A threshold of -1 or lower turns slow-query logging off. Otherwise any
                    // command slower than the threshold, in seconds, is logged with the last SQL
                    // run on this connection. The same check follows every command in this class.
                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                        {
                            _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // The stopwatch is stopped here too, so the time passed to HandleSqlException
                    // covers the failed command. The exception is then rethrown unchanged and
                    // nothing is cached.
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    throw;
                }

                // Only a successful query reaches this point, so the value saved under the COUNT
                // statement is always a database result.
                _qacRepositoryCache.SaveCount<TViewEntity>(sqlExp.ToCountStatement(), cnt);
            }

            return cnt;
        }

        /// <summary>
        /// Number of records per FolderId (null FolderId for the records in no folder).
        /// </summary>
        public virtual List<FolderEntitiesCount> GetCountsOfEntitiesInFolders(Expression<Func<TViewEntity, bool>> expression = null)
        {
            // The key alias comes from nameof, so it stays equal to FolderEntitiesCount's FolderId
            // property, which is where SqlList puts the grouped value.
            return GetCountsGroupedBy<FolderEntitiesCount>("FolderId", nameof(FolderEntitiesCount.FolderId), expression);
        }

        /// <summary>
        /// Number of records per value of the field idFieldName (a view-entity field).
        /// </summary>
        public virtual List<EntitiesCountById> GetCountsOfEntitiesById(string idFieldName, Expression<Func<TViewEntity, bool>> whereExpression)
        {
            // idFieldName is first looked up as a view-entity field. If no such field exists it is
            // used as a raw column name. Each group's value is returned in EntitiesCountById.Id.
            return GetCountsGroupedBy<EntitiesCountById>(idFieldName, nameof(EntitiesCountById.Id), whereExpression);
        }

        /// <summary>
        /// Builds SELECT column AS keyAlias, COUNT(*) AS Count ... GROUP BY column over the view
        /// type, with the optional filter as the WHERE clause. Example: fieldName FolderId yields
        /// one row per distinct FolderId, each with its row count. TCount needs members named
        /// keyAlias and Count for SqlList to fill them.
        /// </summary>
        private List<TCount> GetCountsGroupedBy<TCount>(string fieldName, string keyAlias,
            Expression<Func<TViewEntity, bool>> whereExpression)
            where TCount : class, new()
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                var dialect = OrmLiteConfig.DialectProvider;
                var sqlExp = dialect.ExpressionVisitor<TViewEntity>();
                if (whereExpression != null)
                {
                    sqlExp = sqlExp.Where(whereExpression);
                }

                // The field definition maps a property name to its database column name, which an
                // Alias attribute can change. When no field of that name exists, the given text is
                // quoted and used as the column name as is.
                var fieldDef = sqlExp.GetModelDefinition().GetFieldDefinition(fieldName);
                var column = dialect.GetQuotedColumnName(fieldDef != null ? fieldDef.FieldName : fieldName);
                sqlExp = sqlExp.Select($"{column} AS {dialect.GetQuotedColumnName(keyAlias)}, COUNT(*) AS {dialect.GetQuotedColumnName("Count")}")
                    .GroupBy(column);
                // The full SELECT text serves both as the command to run and as the cache key.
                var sql = sqlExp.ToSelectStatement();

                var l = _qacRepositoryCache.GetCollection<TCount>(sql);
                if (l != null)
                {
                    // ToList hands back a new list instance rather than the cached sequence
                    // itself.
                    return l.ToList();
                }

                List<TCount> ret;
                try
                {
                    _sw.Restart();
                    ret = con.SqlList<TCount>(sql);
                    _sw.Stop();

                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                        {
                            _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    throw;
                }

                _qacRepositoryCache.SaveCollection<TCount>(sql, ret);
                return ret;
            }
        }

        /// <summary>
        /// Renders the expression as SQL condition text without the leading WHERE keyword. No
        /// connection is opened and nothing is cached.
        /// </summary>
        public string GetSqlWhere(Expression<Func<TViewEntity, bool>> expression)
        {
            var exp = OrmLiteConfig.DialectProvider.ExpressionVisitor<TViewEntity>();
            exp.WhereStatementWithoutWhereString = true;
            exp.Where(expression);
            return exp.WhereExpression;
        }

        /// <summary>
        /// Returns the MAX of the selected member over the rows matching filterExpression, using
        /// the same cache-then-query pattern as the other reads.
        /// </summary>
        public virtual TKey Max<TKey>(Expression<Func<TViewEntity, TKey>> maxExpression,
            Expression<Func<TViewEntity, bool>> filterExpression = null)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                var param = maxExpression.Parameters[0];
                // Rewrites x => x.Member as x => Sql.Max(x.Member) so that OrmLite renders the
                // select as MAX(column). The generic argument is the body's type, so TKey must
                // match that type.
                var mxExp = Expression.Lambda<Func<TViewEntity, TKey>>(
                    Expression.Call(typeof(Sql), "Max", new[] {maxExpression.Body.Type}, maxExpression.Body), param);
                var sqlExp = OrmLiteConfig.DialectProvider.ExpressionVisitor<TViewEntity>()
                    .Select(mxExp).Where(filterExpression);
                // A cached value equal to default(TKey), such as 0 for an int key, is treated as a
                // miss and the database is queried again. A null reference is treated the same
                // way.
                var maxId = _qacRepositoryCache.GetMax<TViewEntity, TKey>(sqlExp.SerializeToString());
                if (maxId != null && !EqualityComparer<TKey>.Default.Equals(maxId, default(TKey)))
                {
                    return maxId;
                }

                TKey ret;
                try
                {
                    _sw.Restart();
                    ret = con.GetScalar(mxExp, filterExpression);
                    _sw.Stop();

                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                        {
                            _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    throw;
                }

                // For a value-type TKey this test is always true, so a result of 0 is still saved,
                // even though the cache check above ignores it on the next read.
                if (ret != null)
                {
                    _qacRepositoryCache.SaveMax<TViewEntity, TKey>(sqlExp.SerializeToString(), ret);
                }

                return ret;
            }
        }

        /// <summary>
        /// Inserts the table entity and returns the stored row as the view entity, read back on the
        /// same write connection.
        /// </summary>
        public virtual TViewEntity Add(TTableEntity entity)
        {
            TViewEntity ret;
            using (var con = _connectionProvider.GetWriteConnection())
            {
                try
                {
                    _sw.Restart();
                    con.Insert(entity);
                    _sw.Stop();

                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                        {
                            _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        }
                    }

                    // GetLastInsertId gives the identity generated by the insert, which is used to
                    // read the row back; an insert that generates 57 reads view row 57. When it
                    // yields 0, the entity's own Id is used instead.
                    var id = con.GetLastInsertId();
                    ret = id == 0 ? con.GetById<TViewEntity>((object) entity.Id) : con.GetById<TViewEntity>((object) id);
                }
                catch (SqlException ex)
                {
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    throw;
                }
            }

            // Invalidating first and then saving replaces whatever was cached under this id with
            // the freshly read view row.
            _qacRepositoryCache.Invalidate<TViewEntity, TId>(ret.Id);
            _qacRepositoryCache.Save<TViewEntity, TId>(ret);
            return ret;
        }

        /// <summary>
        /// Empty input opens no connection and leaves the cache alone. The inserted rows are not
        /// read back, and the cache is invalidated once, with the first entity's Id.
        /// </summary>
        public virtual void Add(IEnumerable<TTableEntity> entities)
        {
            var aEntities = entities.ToList();

            if (aEntities.Any())
            {
                using (var con = _connectionProvider.GetWriteConnection())
                {
                    try
                    {
                        _sw.Restart();
                        con.InsertAll(aEntities);
                        _sw.Stop();

                        if (_connectionProvider.SlowDbQueriesThreshold > -1)
                        {
                            if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                            {
                                _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        _sw.Stop();
                        _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        throw;
                    }
                }

                _qacRepositoryCache.Invalidate<TViewEntity, TId>(aEntities[0].Id);
            }
        }

        /// <summary>
        /// Deletes through an Id == entityId expression built for the table type. The cache entry
        /// for the id is invalidated only after the delete returns, because a failing delete
        /// rethrows first.
        /// </summary>
        public virtual void Remove(TId entityId)
        {
            using (var con = _connectionProvider.GetWriteConnection())
            {
                try
                {
                    _sw.Restart();
                    con.Delete(GetEqualExpression<TTableEntity>(entityId));
                    _sw.Stop();

                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                        {
                            _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    throw;
                }
            }

            _qacRepositoryCache.Invalidate<TViewEntity, TId>(entityId);
        }

        public virtual void Remove(IEnumerable<TId> entityIds)
        {
            var lEntityIds = entityIds.ToList();

            if (lEntityIds.Any())
            {
                using (var con = _connectionProvider.GetWriteConnection())
                {
                    // CommandTimeout is a static OrmLite setting. It is raised to 900 seconds for
                    // the bulk delete and put back once the delete returns.
                    var original = OrmLiteConfig.CommandTimeout;
                    OrmLiteConfig.CommandTimeout = 900;
                    try
                    {
                        _sw.Restart();
                        con.DeleteByIds<TTableEntity>(lEntityIds);
                        _sw.Stop();

                        if (_connectionProvider.SlowDbQueriesThreshold > -1)
                        {
                            if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                            {
                                _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        _sw.Stop();
                        _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        throw;
                    }

                    OrmLiteConfig.CommandTimeout = original;
                }

                // Each id is invalidated separately, after the connection has been disposed.
                foreach (var id in lEntityIds)
                {
                    _qacRepositoryCache.Invalidate<TViewEntity, TId>(id);
                }
            }
        }

        /// <summary>
        /// Goes through Count, so the answer can come from the cached COUNT statement for that id
        /// without touching the database.
        /// </summary>
        public bool IsExist(TId entityId)
        {
            return Count(GetEqualExpression<TViewEntity>(entityId)) != 0;
        }

        /// <summary>
        /// Unlike the single-entity Update, the rows are not read back. Each id is only
        /// invalidated, so the next Get reloads it from the view.
        /// </summary>
        public virtual void Update(IEnumerable<TTableEntity> entities)
        {
            var aEntities = entities.ToList();

            if (aEntities.Any())
            {
                using (var con = _connectionProvider.GetWriteConnection())
                {
                    try
                    {
                        _sw.Restart();
                        con.UpdateAll(aEntities);
                        _sw.Stop();

                        if (_connectionProvider.SlowDbQueriesThreshold > -1)
                        {
                            if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                            {
                                _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        _sw.Stop();
                        _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        throw;
                    }
                }

                foreach (var entity in aEntities)
                {
                    _qacRepositoryCache.Invalidate<TViewEntity, TId>(entity.Id);
                }
            }
        }

        /// <summary>
        /// Checks the per-id cache first. On a miss it runs GetCollection with an Id equality
        /// filter, which caches the query result and each row, and then saves the result again
        /// here. When no row matches, ret is null and that null is what is passed to Save.
        /// </summary>
        public virtual TViewEntity Get(TId entityId)
        {
            var c = _qacRepositoryCache.Get<TViewEntity, TId>(entityId);
            if (c != null)
            {
                return c;
            }

            var ret = GetCollection(GetEqualExpression<TViewEntity>(entityId)).FirstOrDefault();
            _qacRepositoryCache.Save<TViewEntity, TId>(ret);
            return ret;
        }

        /// <summary>
        /// All three public collection reads share GetCollectionInternal. GetCollectionTruncated
        /// runs it with T set to the truncated view type, and GetCollectionNoLock runs it inside a
        /// READ UNCOMMITTED transaction.
        /// </summary>
        public virtual IEnumerable<TViewEntity> GetCollection(Expression<Func<TViewEntity, bool>> query = null,
            IPagingParams paging = null, IEnumerable<ISortingParams<TViewEntity>> sorting = null,
            IEnumerable<IFieldParam<TViewEntity>> selectFields = null)
        {
            return GetCollectionInternal(query, paging, sorting, selectFields);
        }

        /// <summary>
        /// This method is not virtual, unlike its siblings, so subclasses can't change how
        /// truncated rows are read.
        /// </summary>
        public IEnumerable<TTruncatedViewEntity> GetCollectionTruncated(
            Expression<Func<TTruncatedViewEntity, bool>> query = null, IPagingParams paging = null,
            IEnumerable<ISortingParams<TTruncatedViewEntity>> sorting = null,
            IEnumerable<IFieldParam<TTruncatedViewEntity>> selectFields = null)
        {
            return GetCollectionInternal(query, paging, sorting, selectFields);
        }

        public virtual IEnumerable<TViewEntity> GetCollectionNoLock(
            Expression<Func<TViewEntity, bool>> query = null,
            IPagingParams paging = null, IEnumerable<ISortingParams<TViewEntity>> sorting = null,
            IEnumerable<IFieldParam<TViewEntity>> selectFields = null)
        {
            return GetCollectionInternal(query, paging, sorting, selectFields, true);
        }

        /// <summary>
        /// The table name is the view type's Alias attribute name, or the type name when there is
        /// no alias, and customWhere is placed verbatim after WHERE. Example: a customWhere of Id
        /// &gt; 5 gives SELECT * FROM name WHERE Id &gt; 5. That whole text is also the cache key.
        /// </summary>
        public virtual IEnumerable<TViewEntity> GetCollectionWithWhereString(string customWhere)
        {
            var type = typeof(TViewEntity);
            var alias = type.FirstAttribute<AliasAttribute>();
            var tName = alias != null ? alias.Name : type.Name;
            using (var con = _connectionProvider.GetReadConnection())
            {
                // The timeout is raised to 600 seconds for this read. It is restored on the
                // cache-hit path and after a successful query.
                var original = OrmLiteConfig.CommandTimeout;
                OrmLiteConfig.CommandTimeout = 600;

                string sql = $"SELECT * FROM {tName} WHERE {customWhere}";
                var l = _qacRepositoryCache.GetCollection<TViewEntity>(sql);
                if (l != null)
                {
                    OrmLiteConfig.CommandTimeout = original;
                    return l;
                }

                List<TViewEntity> ret;
                try
                {
                    _sw.Restart();
                    ret = con.SqlList<TViewEntity>(sql);
                    _sw.Stop();

                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                        {
                            _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    throw;
                }

                OrmLiteConfig.CommandTimeout = original;
                _qacRepositoryCache.SaveCollection<TViewEntity>(sql, ret);
                // Every row is also stored under its own id, so later Get calls for these ids are
                // answered from the cache.
                foreach (var fl in ret)
                {
                    _qacRepositoryCache.Save<TViewEntity, TId>(fl);
                }

                return ret;
            }
        }

        /// <summary>
        /// Applies an optional Where and an optional Select. When fields is given, the returned
        /// view entities have only the selected columns filled. Such partial rows are still saved
        /// under the serialized expression key, though not per id.
        /// </summary>
        public virtual IEnumerable<TViewEntity> GetFields<TKey>(Expression<Func<TViewEntity, bool>> query = null,
            Expression<Func<TViewEntity, TKey>> fields = null)
        {
            List<TViewEntity> ret;

            using (var con = _connectionProvider.GetReadConnection())
            {
                var sqlExp = OrmLiteConfig.DialectProvider.ExpressionVisitor<TViewEntity>();
                if (query != null)
                {
                    sqlExp = sqlExp.Where(query);
                }

                if (fields != null)
                {
                    sqlExp = sqlExp.Select(fields);
                }

                var l = _qacRepositoryCache.GetCollection<TViewEntity>(sqlExp.SerializeToString());
                if (l != null)
                {
                    return l;
                }

                try
                {
                    _sw.Restart();
                    ret = con.Select(sqlExp);
                    _sw.Stop();

                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                        {
                            _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    throw;
                }

                _qacRepositoryCache.SaveCollection<TViewEntity>(sqlExp.SerializeToString(), ret);
            }

            return ret;
        }

        /// <summary>
        /// Runs the given SQL text with spParams on a write connection and maps the rows to the
        /// view type. The result is neither read from nor written to the cache.
        /// </summary>
        [Obsolete("We need to replace these procedure calls with new, ormlite-generated calls")]
        protected IEnumerable<TViewEntity> CallProcedure(string procedure, object spParams)
        {
            IEnumerable<TViewEntity> enumerable;
            using (var con = _connectionProvider.GetWriteConnection())
            {
                try
                {
                    _sw.Restart();
                    enumerable = con.SqlList<TViewEntity>(procedure, spParams);
                    _sw.Stop();

                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                        {
                            _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        }
                    }
                }
                catch (SqlException ex)
                {
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    throw;
                }
            }

            return enumerable;
        }

        /// <summary>
        /// Updates the row, then reads the view row back on the same connection and replaces the
        /// id's cache entry with it. The returned view therefore shows the stored state after the
        /// update.
        /// </summary>
        public virtual TViewEntity Update(TTableEntity entity)
        {
            using (var con = _connectionProvider.GetWriteConnection())
            {
                TViewEntity ret;
                try
                {
                    _sw.Restart();
                    con.Update(entity);
                    _sw.Stop();

                    if (_connectionProvider.SlowDbQueriesThreshold > -1)
                    {
                        if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                        {
                            _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        }
                    }

                    ret = con.GetById<TViewEntity>((object) entity.Id);
                }
                catch (SqlException ex)
                {
                    _sw.Stop();
                    _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                    throw;
                }

                _qacRepositoryCache.Invalidate<TViewEntity, TId>(entity.Id);
                _qacRepositoryCache.Save<TViewEntity, TId>(ret);
                return ret;
            }
        }

        /// <summary>
        /// Builds entity =&gt; entity.Id == entityId for T. The Id property is looked up on T
        /// itself, and the constant is typed as TId so that Equal sees matching operand types. The
        /// same helper serves table deletes and view reads.
        /// </summary>
        private Expression<Func<T, bool>> GetEqualExpression<T>(TId entityId)
            where T : IIdentifiableEntity<TId>
        {
            var pe = Expression.Parameter(typeof(T), "entity");
            return Expression.Lambda<Func<T, bool>>(Expression.Equal(
                Expression.Property(pe, typeof(T), "Id"), Expression.Constant(entityId, typeof(TId))), pe);
        }

        /// <summary>
        /// Combines filter, field list, sorting and paging into one OrmLite select. It looks the
        /// select up in the cache under its serialized expression and, on a miss, runs it with a
        /// 600 second timeout.
        /// </summary>
        private IEnumerable<T> GetCollectionInternal<T>(Expression<Func<T, bool>> query = null,
            IPagingParams paging = null, IEnumerable<ISortingParams<T>> sorting = null,
            IEnumerable<IFieldParam<T>> selectFields = null, bool readUncommitted = false)
            where T : class, IIdentifiableEntity<TId>, new()
        {
            List<T> ret;

            using (var con = _connectionProvider.GetReadConnection())
            {
                var sqlExp = OrmLiteConfig.DialectProvider.ExpressionVisitor<T>();
                if (query != null)
                {
                    sqlExp = sqlExp.Where(query);
                }

                var aFields = selectFields == null ? null : selectFields.ToList();
                if (aFields?.Any() == true)
                {
                    // The projection lambda returns new object[] { field1, field2, ... } and
                    // reuses the first field's parameter name for its new parameter, so OrmLite
                    // selects only those columns.
                    var param = Expression.Parameter(typeof(T), aFields.First().Field.Parameters[0].Name);
                    var exps = new List<Expression>();
                    foreach (var f in aFields)
                    {
                        exps.Add(f.Field.Body);
                    }

                    var newExp = Expression.Lambda<Func<T, object>>(Expression.NewArrayInit(typeof(object), exps),
                        param);

                    sqlExp = sqlExp.Select(newExp);
                }

                var aSorting = sorting == null ? null : sorting.ToList();
                if (aSorting?.Any() == true)
                {
                    foreach (var s in aSorting)
                    {
                        // The first sort key goes to OrderBy and every later one to ThenBy,
                        // depending on whether an ORDER BY has been built yet. CustomNumeric wins
                        // over CustomDate when both are set. Example: Name ascending, then a
                        // CustomDate key descending, gives OrderBy(Name) followed by
                        // ThenByDateDescending(key).
                        if (string.IsNullOrWhiteSpace(sqlExp.OrderByExpression))
                        {
                            if (s.CustomNumeric)
                            {
                                sqlExp = s.Ascending
                                    ? sqlExp.OrderByNumeric(s.Key)
                                    : sqlExp.OrderByNumericDescending(s.Key);
                            }
                            else if (s.CustomDate)
                            {
                                sqlExp = s.Ascending
                                    ? sqlExp.OrderByDate(s.Key)
                                    : sqlExp.OrderByDateDescending(s.Key);
                            }
                            else
                            {
                                sqlExp = s.Ascending ? sqlExp.OrderBy(s.Key) : sqlExp.OrderByDescending(s.Key);
                            }
                        }
                        else
                        {
                            if (s.CustomNumeric)
                            {
                                sqlExp = s.Ascending
                                    ? sqlExp.ThenByNumeric(s.Key)
                                    : sqlExp.ThenByNumericDescending(s.Key);
                            }
                            else if (s.CustomDate)
                            {
                                sqlExp = s.Ascending ? sqlExp.ThenByDate(s.Key) : sqlExp.ThenByDateDescending(s.Key);
                            }
                            else
                            {
                                sqlExp = s.Ascending ? sqlExp.ThenBy(s.Key) : sqlExp.ThenByDescending(s.Key);
                            }
                        }
                    }
                }

                if (paging != null && (paging.Limit.HasValue || paging.Offset.HasValue))
                {
                    // Paging needs a defined row order. Without caller sorting, the rows are
                    // ordered by Id, which keeps pages stable across calls.
                    if (string.IsNullOrEmpty(sqlExp.OrderByExpression))
                    {
                        var pe = Expression.Parameter(typeof(T), "x");
                        sqlExp = sqlExp.OrderBy(Expression.Lambda<Func<T, TId>>(
                            Expression.Property(pe, typeof(IIdentifiableEntity<TId>).GetMethod("get_Id")), pe));
                    }

                    // A Limit of 0 or below returns an empty list at once, with no query and no
                    // cache access.
                    if (paging.Limit.HasValue && paging.Limit <= 0)
                    {
                        return new List<T>();
                    }

                    // Rows and Skip take Limit and Offset directly; either may be null when only
                    // the other was given.
                    sqlExp.Rows = paging.Limit;
                    sqlExp.Skip = paging.Offset;
                }

                // The cache key is the serialized expression, so filter, projection and sorting
                // all distinguish cache entries.
                var l = _qacRepositoryCache.GetCollection<T>(sqlExp.SerializeToString());
                if (l != null)
                {
                    ret = l.ToList();
                }
                else
                {
                    // The original timeout is captured before the 600 second override and restored
                    // after a successful select.
                    var original = OrmLiteConfig.CommandTimeout;

                    try
                    {
                        _sw.Restart();
                        if (readUncommitted)
                        {
                            // READ UNCOMMITTED lets the select read rows that other transactions
                            // hold locked, including uncommitted changes. The transaction is only
                            // disposed, never committed, since it performs no writes.
                            using (con.BeginTransaction(IsolationLevel.ReadUncommitted))
                            {
                                OrmLiteConfig.CommandTimeout = 600;
                                ret = con.Select(sqlExp);
                            }
                        }
                        else
                        {
                            OrmLiteConfig.CommandTimeout = 600;
                            ret = con.Select(sqlExp);
                        }

                        _sw.Stop();

                        if (_connectionProvider.SlowDbQueriesThreshold > -1)
                        {
                            if (_sw.Elapsed.TotalSeconds > _connectionProvider.SlowDbQueriesThreshold)
                            {
                                _connectionProvider.LogSlowQuery(con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                            }
                        }
                    }
                    catch (SqlException ex)
                    {
                        _sw.Stop();
                        _connectionProvider.HandleSqlException(ex, con.GetLastSql(), _sw.Elapsed.TotalSeconds);
                        throw;
                    }

                    OrmLiteConfig.CommandTimeout = original;

                    // Results with a field list hold only some columns, so they are not cached.
                    // Storing them per id would let Get return incomplete entities.
                    if (aFields?.Any() != true)
                    {
                        _qacRepositoryCache.SaveCollection<T>(sqlExp.SerializeToString(), ret);
                        foreach (var fl in ret)
                        {
                            _qacRepositoryCache.Save<T, TId>(fl);
                        }
                    }
                }

                // When neither sorting nor paging produced an ORDER BY, the rows are sorted by Id
                // in memory, whether they came from the database or from the cache.
                if (string.IsNullOrEmpty(sqlExp.OrderByExpression) && aSorting?.Any() != true)
                {
                    return ret.OrderBy(x => x.Id);
                }
            }

            return ret;
        }
    }
}
