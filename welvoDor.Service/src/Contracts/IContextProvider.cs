using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;

namespace welvoDor.Service.Contracts
{
    /// <summary>
    /// Supplies the request and notification contexts of the current SOAP request; implemented by
    /// ContextProvider.
    /// </summary>
    public interface IContextProvider
    {
        ILorbevelRequestContext RequestContext { get; }

        INotificationSendContext NotificationSendContext { get; }

        /// <summary>
        /// Fills the context for the given user and project.
        /// </summary>
        void FillContext(int userId, int projectId);

        void SetEntityInfo(EntityCode entityCode, int? id = null);

        /// <summary>
        /// Add appends to the current required roles. Set replaces them.
        /// </summary>
        void AddRequiredRoles(List<string> requiredRoles);

        void SetRequiredRoles(List<string> requiredRoles);
    }
}
