/*
 * Removes user mappings in bulk. Mappings are keyed by a Guid and use the same TableItgUserMapping
 * type as both view and table model. RemoveAll deletes every mapping of one instance in a single
 * statement on a write connection; all other operations are inherited.
 */
using System;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// UserMapping Data Repository 
    /// </summary>
    public class UserMappingRepository : DataRepositoryBaseWithMapping<UserMapping, TableItgUserMapping, TableItgUserMapping, Guid>, IUserMappingRepository
    {
        #region [Fields]

        private readonly IConnectionProvider _connectionProvider;

        #endregion [Fields]
        #region [Constructor]        

        /// <summary>
        /// Creates an instance of <see cref="UserMappingRepository"/>.
        /// </summary>
        public UserMappingRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        #endregion [Constructor]
        #region [Insert Methods]

        /// <summary>
        /// Deletes every TableItgUserMapping row with the given InstanceId. If no row has that id,
        /// the delete removes nothing.
        /// </summary>
        public void RemoveAll(Guid instanceId)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                connection.Delete<TableItgUserMapping>(x => x.InstanceId == instanceId);
            }
        }

        #endregion [Insert Methods]
    }
}
