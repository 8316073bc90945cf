/*
 * Produces URL strings for login, entity pages, list items, attachments and report engine tokens.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Core.Contracts.Manager.BizLogic
{
    public interface ILinkGenerator
    {
        string GetLoginUrl();
        string GetEntityLink<TEntity>(TEntity entity)
            where TEntity : class, IEntity, IIdentifiableEntity<int>;

        /// <summary>
        /// Overload for when only an entity code and an id string are at hand; projectId defaults
        /// to zero and appCode to empty.
        /// </summary>
        string GetEntityLink(string entityCode, string entityId, int projectId = 0, string appCode = "");

        string GetListLink(int listManagerId, string entityId, int projectId = 0, string appCode = "");

        /// <summary>
        /// Keys the link by entity id and code; the ForLists variant takes a list manager id and
        /// list id instead.
        /// </summary>
        string GetAttachmentLink(int attachmentId, string fileName, bool inline, int entityId, string entityCode, int projectId);

        string GetAttachmentLinkForLists(int attachmentId, string fileName, bool inline, int listManagerId, int listId, int projectId);

        string GetReportEngineLink(string token);

        string GetReportEngineExternalLink(string externalToken);
    }
}
