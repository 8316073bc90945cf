using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Manager.BizLogic
{
    /// <summary>
    /// Builds HTML alert bodies for one entity or for a bulk change.
    /// </summary>
    public interface IAlertBodyGenerator
    {
        /// <summary>
        /// Generates an HTML formatted string based on the provided entity.
        /// </summary>
        /// <param name="entity">The entity to use for the body text.</param>
        /// <param name="recipientUserId">The ID of the alert recipient.</param>
        /// <param name="isDeleted">Optional parameter defining if the entity is deleted or not.</param>
        /// <param name="skipHistory">Optional parameter defining if history needs to be collected.</param>
        /// <returns>HTML-formatted alert body</returns>
        string GetBody(IEntity entity, int recipientUserId, bool isDeleted = false, bool skipHistory = false);

        /// <summary>
        /// Generates an HTML formatted string based on the provided entity.
        /// </summary>
        /// <param name="entities">The entities to use for the body text.</param>
        /// <param name="recipientUserId">The ID of the alert recipient.</param>
        /// <returns>HTML-formatted alert body</returns>
        string GetBodyForBulkOperation(IEnumerable<IEntity> entities, int recipientUserId);
    }
}
