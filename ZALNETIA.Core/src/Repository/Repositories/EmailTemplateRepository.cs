/*
 * Repository for EmailTemplate objects with no members of its own. All of its behaviour comes from
 * the int-keyed generic base, which is given ViewEmailTemplate and TableEmailTemplate as its extra
 * type arguments.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class EmailTemplateRepository : DataRepositoryBaseWithIntIdWithMapping<EmailTemplate, ViewEmailTemplate, TableEmailTemplate>,
                                        IEmailTemplateRepository
    {
        /// <summary>
        /// The connection provider, mapper and cache are only handed to the base; this class keeps
        /// none of them.
        /// </summary>
        public EmailTemplateRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
