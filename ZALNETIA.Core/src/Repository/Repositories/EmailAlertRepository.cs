/*
 * Maps email alert view rows to EmailAlert objects keyed by int; the view type fills the model
 * slot of the generic base, and the class only forwards its dependencies.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class EmailAlertRepository : DataRepositoryBaseWithMapping<EmailAlert, ViewEmailAlert, int>, IEmailAlertRepository
    {
        public EmailAlertRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
