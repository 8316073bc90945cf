/*
 * Pairs an internal and an external email under a Guid Id and InstanceId, with no format checks.
 */
using System;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
    public class UserMapping : IEntity, IIdentifiableEntity<Guid>
    {
        public Guid Id { get; set; }

        public Guid InstanceId { get; set; }

        public string InternalUserEmail { get; set; }

        public string ExternalUserEmail { get; set; }
    }
}
