/*
 * Int-keyed FastEditAudit repository that inherits all operations from the generic base with
 * ViewFastEditAuditsNew as its second type argument. It implements the same
 * IFastEditAuditRepository contract as FastEditAuditRepository.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// This class differs from FastEditAuditRepository only in the second type argument given to
    /// the base.
    /// </summary>
    public class FastEditAuditNewRepository : DataRepositoryBaseWithIntIdWithMapping<FastEditAudit, ViewFastEditAuditsNew, TableFastEditAudit>,
                                        IFastEditAuditRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;
        /// <summary>
        /// The provider and mapper are kept in fields as well as being passed to the base.
        /// </summary>
        public FastEditAuditNewRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

    }
}
