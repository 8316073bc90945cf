/*
 * Stores audit records and reads them back by calling ServiceStack OrmLite directly instead of
 * using the generic repository base. Writes map domain audits to the table model and insert them
 * over a write connection. Reads translate a domain predicate into one on the view model and build
 * an OrmLite SQL expression on a read connection. The rows are then mapped back to domain audits.
 * The domain namespace is aliased, so its Audit type is written through the alias.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using pgrac = ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class AuditRepository :  IAuditRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public AuditRepository(IConnectionProvider connectionProvider, IDomainMapper mapper)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public void Add(pgrac.Audit audit)
        {
            var entityToAdd = _mapper.Map<pgrac.Audit, TableAudit>(audit);

            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // Each call opens and disposes its own connection, so no connection state is
                // shared between calls.
                connection.Insert(entityToAdd);
            }
        }

        public void Add(IEnumerable<pgrac.Audit> audits)
        {
            var entityToAdd = _mapper.Map<IEnumerable<pgrac.Audit>, IEnumerable<TableAudit>>(audits);

            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // InsertAll writes the whole mapped sequence through the one connection opened for
                // this call.
                connection.InsertAll(entityToAdd);
            }
        }

        public IEnumerable<pgrac.Audit> GetCollection(Expression<Func<pgrac.Audit, bool>> query = null, IPagingParams paging = null)
        {
            var expression = _mapper.MapExpression<pgrac.Audit, ViewAudit>(query);

            IList<ViewAudit> auditEntities;
            using (var connection = _connectionProvider.GetReadConnection())
            {
                // The visitor comes from the global dialect provider, so the generated SQL follows
                // the dialect OrmLite is configured with.
                SqlExpressionVisitor<ViewAudit> sqlExpressionVisitor = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewAudit>();

                // When the mapped expression is null no Where clause is added, so every row of the
                // view is selected.
                if (expression != null)
                {
                    sqlExpressionVisitor = sqlExpressionVisitor.Where(expression);
                }

                // Every branch orders by DateCreated when no ordering is set yet, so results come
                // back in creation order unless the visitor already has an ordering. Only the
                // branch with a limit or offset sets Rows and Skip.
                if (paging != null)
                {
                    if (paging.Limit.HasValue || paging.Offset.HasValue)
                    {
                        // Paging needs a stable order, which is why DateCreated is applied before
                        // Rows and Skip are set.
                        if(string.IsNullOrEmpty(sqlExpressionVisitor.OrderByExpression))
                        {
                            sqlExpressionVisitor.OrderBy(x => x.DateCreated);
                        }
                        // With Limit 50 and Offset 100, the select returns the 101st to 150th rows
                        // by creation date.
                        sqlExpressionVisitor.Rows = paging.Limit;
                        sqlExpressionVisitor.Skip = paging.Offset;

                        auditEntities = connection.Select(sqlExpressionVisitor);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(sqlExpressionVisitor.OrderByExpression))
                        {
                            sqlExpressionVisitor.OrderBy(x => x.DateCreated);
                        }
                        auditEntities = connection.Select(sqlExpressionVisitor);
                    }

                }
                else
                {
                    if (string.IsNullOrEmpty(sqlExpressionVisitor.OrderByExpression))
                    {
                        sqlExpressionVisitor.OrderBy(x => x.DateCreated);
                    }
                    auditEntities = connection.Select(sqlExpressionVisitor);
                }
            }
            // Mapping happens after the connection is disposed; Select has already read the rows
            // into a list, so no open reader is needed.
            return _mapper.Map<IEnumerable<ViewAudit>, IEnumerable<pgrac.Audit>>(auditEntities);
        }
    }
}
