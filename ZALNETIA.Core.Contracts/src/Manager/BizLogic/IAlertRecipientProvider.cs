/*
 * Resolves the alert recipients for an alert rule, either for an entity type or for a test run;
 * userId defaults to zero when the caller gives none.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Core.Contracts.Manager.BizLogic
{
    public interface IAlertRecipientProvider
    {
        List<AlertRecipient> GetRecipients<TEntity>(AlertRule rule, int userId = 0)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle;

        List<AlertRecipient> GetTestRunRecipients(AlertRule rule, int userId = 0);
    }
}
