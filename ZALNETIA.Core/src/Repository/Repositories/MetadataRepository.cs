/*
 * Repository for metadata stored in `TableGrid` with int ids. Besides the base CRUD, it runs one
 * stored procedure that takes a source project, a destination project and an entity code.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class MetadataRepository : DataRepositoryBaseWithIntIdWithMapping<Metadata, TableGrid>, IMetadataRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public MetadataRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        public void SpCreateProjectGrids(int sourceProjectId, int destinationProjectId, EntityCode entityCode)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The entity code is passed as its enum name. The procedure's statement runs on a
                // write connection, and no result is read back.
                var storedProcedure = StoredProcedures.StoredProcedures.SpCreateProjectGrids(connection, sourceProjectId, destinationProjectId, entityCode.ToString());
                storedProcedure.Statement.ExecuteNonQuery();
            }
        }
    }
}
