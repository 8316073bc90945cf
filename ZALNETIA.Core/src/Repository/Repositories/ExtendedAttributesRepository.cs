/*
 * Repository for ExtendedAttributes objects built on the int-keyed base. Only one database type,
 * TableExtendedAttribute, is supplied here, unlike sibling repositories that also pass a separate
 * view type.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ExtendedAttributesRepository : DataRepositoryBaseWithIntIdWithMapping<ExtendedAttributes, TableExtendedAttribute>,
                                        IExtendedAttributesRepository
    {
        /// <summary>
        /// Nothing is stored locally; every dependency goes to the base.
        /// </summary>
        public ExtendedAttributesRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
