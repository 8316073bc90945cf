/*
 * Stores and reads traceability links between two entities. Generic CRUD comes from the base
 * class, which writes `TableTraceabilityLink` rows and reads `ViewLinkedItem`. This class adds a
 * filtered read over a richer view, an `Add` that inserts and then re-reads the row through the
 * view, a `Get` that chooses among several rows sharing one id, an existence check built on
 * `Count`, and a bulk insert done by stored procedure. Each method opens its own read or write
 * connection and disposes it before returning.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.DataAnnotations;
using ServiceStack.Logging;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class LinkedItemRepository : DataRepositoryBaseWithMapping<LinkedItem, ViewLinkedItem, TableTraceabilityLink, int>, ILinkedItemRepository
    {
        /// <summary>
        /// Kept here as well as passed to the base, because the overrides below open their own read
        /// and write connections.
        /// </summary>
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public LinkedItemRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public IEnumerable<LinkedItemWithInfo> GetLinkedItemsWithInfo(Expression<System.Func<LinkedItemWithInfo, bool>> expression)
        {
            // The filter is written against the domain type, so it is translated to the view's
            // columns before OrmLite can turn it into SQL.
            var newTableExpression = _mapper.MapExpression<LinkedItemWithInfo, ViewLinkedItemsWithInfo>(expression);
            using (var connection = _connectionProvider.GetReadConnection())
            {
                var query = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewLinkedItemsWithInfo>();
                // When the mapped expression is null, no Where clause is added and every row of
                // the view is returned.
                if (newTableExpression != null)
                    query = query.Where(newTableExpression);
                var result = connection.Select(query);
                return _mapper.Map<IEnumerable<ViewLinkedItemsWithInfo>, IEnumerable<LinkedItemWithInfo>>(result);
            }
        }

        public override LinkedItem Add(LinkedItem entity)
        {
            var tableObject = _mapper.Map<LinkedItem, TableTraceabilityLink>(entity);
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The insert and `GetLastInsertId` must share one connection so the id read back
                // is the one this insert produced.
                connection.Insert(tableObject);
                var newId = connection.GetLastInsertId();
                // The row is re-read through the view rather than returning the inserted table
                // object, so fields that only the view supplies are filled. The match also
                // requires the entity code and FK id to equal those of the input.
                var newObject = connection.Select<ViewLinkedItem>(x => x.Id == newId && x.EntityCode == entity.EntityCode && x.FKId == entity.FKId)
                    ?.FirstOrDefault();
                // Reached when the view shows no row for the new id with that code and FK id.
                if (newObject == null)
                    throw new NotFoundException($"The entity {EntityExtension.GetEntityName<LinkedItem>().RemoveS()} with the ID {newId} was not found.");

                return _mapper.Map<ViewLinkedItem, LinkedItem>(newObject);
            }
        }

        public override LinkedItem Get(int entityId)
        {
            using (var connection = _connectionProvider.GetReadConnection())
            {
                // Get the links
                var linkedItems = connection.Select<ViewLinkedItem>(x => x.Id == entityId)
                    .ToList();
                if (!linkedItems.Any())
                    throw new NotFoundException($"The entity {EntityExtension.GetEntityName<LinkedItem>().RemoveS()} with the ID {entityId} was not found.");

                // The view can yield several rows for one id. With exactly two rows the second one
                // is returned; otherwise the first is returned. For example, rows [a, b] give b,
                // [a] gives a, and [a, b, c] gives a.
                if (linkedItems.Count == 2)
                    return _mapper.Map<ViewLinkedItem, LinkedItem>(linkedItems[1]);
                return _mapper.Map<ViewLinkedItem, LinkedItem>(linkedItems.FirstOrDefault());
            }
        }

        /// <summary>
        /// Enum codes are compared by their names, since the view holds codes as strings. The
        /// result is true when at least one row matches all five values.
        /// </summary>
        public bool IsLinkExists(int projectId, int fkId, EntityCode entityCode, int linkedFkId, EntityCode linkedEntityCode)
            => Count(x => x.ProjectId == projectId && x.FKId == fkId && x.EntityCode == entityCode.ToString() &&
                          x.LinkedFkId == linkedFkId && x.LinkedEntityCode == linkedEntityCode.ToString())  != 0;

        public void  SpAddTraceabilityLinksBulk(int projectId, string entityCode, int fkId, string linkedEntityCode, string linkedFkIds, int updateUserId, string linkType)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // All linked ids travel in the single `linkedFkIds` string. The stored procedure
                // takes `linkType` before `updateUserId`, the reverse of this method's parameter
                // order.
                var spResponse = StoredProcedures.StoredProcedures.SpAddTraceabilityLinksBulk(connection, projectId, entityCode, fkId, linkedEntityCode, linkedFkIds, linkType,updateUserId);
                // The timeout must be set on the command before it executes; nothing the procedure
                // returns is read.
                spResponse.DbCommand.CommandTimeout = 900; // 15 minutes
                spResponse.DbCommand.ExecuteNonQuery();
            }
        }
    }
}
