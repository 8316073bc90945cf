using System;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.Validation.Rules.LinkedItem
{
    /// <summary>
    /// Class implements validation rule that checks existing of the linked entity
    /// identified by the LinkedEntityCode and LinkedFkId properties of the LinkedItem instance.
    /// No checks if the LinkedEntityCode is Undefined.
    /// </summary>
    public class LinkedEntityExists : ValidationsBase<Common.Domain.LinkedItem>
    {
        private readonly IDynamicManagerFactory _dynamicManagerFactory;

        /// <summary>
        /// Create a new instance of the QAC.Core.Manager.Validation.Rules.LinkedItem.LinkedEntityExists class.
        /// </summary>
        public LinkedEntityExists(IDynamicManagerFactory dynamicManagerFactory)
        {
            _dynamicManagerFactory = dynamicManagerFactory;
        }

        /// <summary>
        /// Checks if the value of the LinkedEntityCode of the linkedItem is defined
        /// and there is an entity of the such type in the database with id specified by the
        /// LinkedFkId property.
        /// </summary>
        public override void Check(Common.Domain.LinkedItem newEntity, Common.Domain.LinkedItem oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            var linkedEntityId = newEntity.LinkedFkId;
            // Only the new entity's link is checked; when it is being removed there is nothing to
            // look up.
            var linkedEntityCode = newEntity.LinkedEntityCode.ToEntityCode();
            // Undefined means the link points at no typed entity, so no existence lookup is done.
            if (linkedEntityCode == EntityCode.Unknown)
            {
                return;
            }

            var dynamicManager = _dynamicManagerFactory.Create(linkedEntityCode);
            // A code with no matching manager is raised as a general error, distinct from the
            // argument error for a missing record.
            if (dynamicManager == null)
            {
                throw new Exception(string.Format("Failed to get DynamicManager for EntityCode '{0}'.",
                    linkedEntityCode));
            }

            // The lookup is by ID only through the manager for that code; the shown code adds no
            // project filter here.
            if (!dynamicManager.IsExist(linkedEntityId))
            {
                throw new ArgumentException(string.Format("No entity with EntityCode {0} and ID {1}.",
                    linkedEntityCode, linkedEntityId));
            }
        }
    }
}
