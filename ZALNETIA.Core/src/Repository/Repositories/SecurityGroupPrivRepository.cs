namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain.Security;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity.DbModels;
    using ServiceStack.OrmLite;
    using StoredProcedures;

    /// <summary>
    ///     Provides CRUD access to security group privileges.
    /// </summary>
    public class SecurityGroupPrivRepository : DataRepositoryBaseWithIntIdWithMapping<SecurityGroupPriv, TableSecurityGroupPriv>, ISecurityGroupPrivRepository
    {
        /// <summary>The connection provider</summary>
        private readonly IConnectionProvider _connectionProvider;

        /// <summary>The domain mapper</summary>
        private readonly IDomainMapper _mapper;

        /// <summary>Initializes a new instance of the <see cref="SecurityGroupPrivRepository" /> class.</summary>
        /// <param name="connectionProvider">The connection provider.</param>
        /// <param name="mapper">The domain mapper.</param>
        /// <param name="qacRepositoryCache">The QAC repository cache.</param>
        public SecurityGroupPrivRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        /// <summary>Adds an entity.</summary>
        /// <param name="entity">The entity to add</param>
        /// <returns>The added entity with the primary key field populated</returns>
        public override SecurityGroupPriv Add(SecurityGroupPriv entity)
        {
            // Goes through the table-level Add so that the stored procedure, not a plain insert,
            // creates the row, then maps the result back to the domain type.
            return _mapper.Map<TableSecurityGroupPriv, SecurityGroupPriv>(
                   this.Add(
                   _mapper.Map<SecurityGroupPriv, TableSecurityGroupPriv>(entity)));
        }

        /// <summary>Verify security group priveleges</summary>
        /// <param name="secGroupId">The sec group id.</param>
        /// <param name="allowAll">if set to <c>true</c> [allow all].</param>
        public void VerifySecurityGroupPrivs(int secGroupId, bool allowAll)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                // The procedure takes the flag as a "Y" or "N" string rather than a bool.
                db.SpVerifySecurityGroupPrivs(secGroupId, allowAll ? "Y" : "N").DbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>Adds an entity.</summary>
        /// <param name="entity">The entity to add</param>
        /// <returns>The added entity with the primary key field populated</returns>
        public override TableSecurityGroupPriv Add(TableSecurityGroupPriv entity)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                // The procedure's return value is the new row's id; zero is taken to mean nothing
                // was added.
                int id = db.SpAddSecurityGroupPrivs(entity.SecurityGroupId, entity.EntityCode, entity.CanRead, entity.CanAdd, entity.CanUpdate, entity.CanDelete, entity.UpdateUserId).ExecuteReturnRetval();
                if (id != 0)
                {
                    // Rereads the row by id so the caller gets the values as stored, including any
                    // the procedure filled in.
                    return db.GetById<TableSecurityGroupPriv>(id);
                }
            }
            // Reached when the id is zero; callers must handle a null result.
            return null;
        }
    }
}
