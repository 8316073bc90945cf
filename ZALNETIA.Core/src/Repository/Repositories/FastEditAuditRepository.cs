/*
 * Int-keyed FastEditAudit repository that takes every operation from the generic base,
 * parameterised with ViewFastEditAudit and TableFastEditAudit. It implements the same
 * IFastEditAuditRepository contract as FastEditAuditNewRepository.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// This class differs from FastEditAuditNewRepository only in the second type argument given to
    /// the base.
    /// </summary>
    public class FastEditAuditRepository : DataRepositoryBaseWithIntIdWithMapping<FastEditAudit, ViewFastEditAudit, TableFastEditAudit>,
                                        IFastEditAuditRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;
        /// <summary>
        /// The provider and mapper are stored locally in addition to going to the base.
        /// </summary>
        public FastEditAuditRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }        
    }
}
