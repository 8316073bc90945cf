namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain.Security;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity.DbModels;
    using ServiceStack.OrmLite;
    using StoredProcedures;

    /// <summary>
    ///     Provides CRUD access to security groups.
    /// </summary>
    public class SecurityGroupRepository : DataRepositoryBaseWithIntIdWithMapping<SecurityGroup, TableSecurityGroup>, ISecurityGroupRepository
    {
        /// <summary>The connection provider</summary>
        private readonly IConnectionProvider _connectionProvider;

        /// <summary>The domain mapper</summary>
        private readonly IDomainMapper _mapper;

        /// <summary>Initializes a new instance of the <see cref="SecurityGroupRepository" /> class.</summary>
        /// <param name="connectionProvider">The connection provider.</param>
        /// <param name="mapper">The domain mapper.</param>
        /// <param name="qacRepositoryCache">The QAC repository cache.</param>
        public SecurityGroupRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        /// <summary>Adds the specified security group.</summary>
        /// <param name="entity">The security group.</param>
        /// <returns>The newly added <see cref="SecurityGroup" />.</returns>
        public override SecurityGroup Add(SecurityGroup entity)
        {
            SecurityGroup result = null;
            using (var db = _connectionProvider.GetWriteConnection())
            {
                // The group is created by stored procedure; its return value is the new id, with
                // zero meaning no row was added.
                var id = db.SpAddSecurityGroups(entity.AppCode, entity.DeptId, entity.GroupName, entity.Description, entity.UpdateUserId).ExecuteReturnRetval();
                if (id != 0)
                {
                    // Reloads the stored row so the returned group reflects the database, not the
                    // input entity.
                    result = _mapper.Map<TableSecurityGroup, SecurityGroup>(
                           db.GetById<TableSecurityGroup>(id));
                }
            }
            // Null when the procedure returned zero.
            return result;
        }
    }
}
