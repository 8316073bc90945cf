/*
 * Links people to security groups and reads those links back. Add inserts through a stored
 * procedure on a write connection, then reloads the new table row by the returned id and maps it
 * to the domain type. The read methods filter the person-group view by user and department; the
 * list method can page, and Count applies the same filter without paging so it gives the total to
 * page against. DeleteUserGroups removes rows from the table directly, without a stored procedure.
 * Each method opens and disposes its own connection, so the injected provider and mapper are the
 * only shared state.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class PersonSecurityGroupRepository : DataRepositoryBaseWithIntIdWithMapping<PersonSecurityGroup, ViewPersonSecurityGroup, TablePersonSecurityGroup>,
        IPersonSecurityGroupRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public PersonSecurityGroupRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public override PersonSecurityGroup Add(PersonSecurityGroup entity)
        {
            PersonSecurityGroup pSecGroup = null;

            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The value from ExecuteReturnRetval is used as the id of the inserted row for the
                // lookup below.
                var id = connection.SpAddPersonSecurityGroups(entity.UserId, entity.ProjectId, entity.SecurityGroupId, entity.UpdateUserId)
                    .ExecuteReturnRetval();

                // An id of 0 is taken to mean nothing was inserted, so the method skips the lookup
                // and returns null.
                if (id != 0)
                    pSecGroup = _mapper.Map<TablePersonSecurityGroup, PersonSecurityGroup>(connection.GetById<TablePersonSecurityGroup>(id));

            }
            return pSecGroup;
        }

        public IEnumerable<PersonSecurityGroup> GetPersonSecurityGroups(int userId, int deptId, IPagingParams pagingParams)
        {
            using (var connection = _connectionProvider.GetReadConnection())
            {
                var sql = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewPersonSecurityGroup>();
                sql.Where(x => x.UserId == userId && x.DeptId == deptId);

                // With null paging every row matching user and department is returned.
                if (pagingParams != null)
                {
                    // Limit sets the page size and Offset the rows to skip; for example, Limit 20
                    // and Offset 40 return matches 41 to 60 in query order.
                    sql.Rows = pagingParams.Limit;
                    sql.Skip = pagingParams.Offset;
                }

                // The rows are read and mapped before the using block closes the connection.
                var dbGroups = connection.Select(sql).ToList();

                return _mapper.Map<IEnumerable<ViewPersonSecurityGroup>, IEnumerable<PersonSecurityGroup>>(dbGroups);
            }
        }

        public int Count(int userId, int deptId)
        {
            using (var connection = _connectionProvider.GetReadConnection())
            {
                var sql = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewPersonSecurityGroup>();
                sql.Where(x => x.UserId == userId && x.DeptId == deptId);
                // The store returns a long count, which is narrowed to int here.
                return (int)connection.Count(sql);
            }
        }

        public void DeleteUserGroups(int userId, int[] projectsIds)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                var sql = OrmLiteConfig.DialectProvider.ExpressionVisitor<TablePersonSecurityGroup>();
                // Only rows for this user whose project id is in the given array are deleted; the
                // array check becomes part of the SQL filter.
                sql.Where(x => x.UserId == userId && projectsIds.Contains(x.ProjId));
                connection.Delete(sql);
            }
        }
    }
}
