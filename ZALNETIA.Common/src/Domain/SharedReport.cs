using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Report link that can be shared publicly through its Guid Token. LastAccess is null until the
    /// first access, AccessCount counts accesses, and IsActive decides whether the link can be
    /// published. Unlike SharedChart, the creator id here is not nullable.
    /// </summary>
    public class SharedReport: IEntity, IIdentifiableEntity<int>, IHasCreator, IHasDateCreated
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Token used for public sharing
        /// </summary>
        public Guid Token{ get; set; }
        /// <summary>
        /// Report Id
        /// </summary>
        public int ReportId{ get; set; }

        /// <summary>
        /// Report Name
        /// </summary>
        public string ReportName{ get; set; }

        /// <summary>
        /// Create User Id
        /// </summary>
        public int CreateUserId { get; set; }

        /// <summary>
        /// Create User Name
        /// </summary>
        public string CreateUserName { get; set; }

        /// <summary>
        /// Date/Time the shared report link was created
        /// </summary>
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Date/Time the shared report link was last accessed
        /// </summary>
        public DateTime? LastAccess { get; set; }
        /// <summary>
        /// How many times has this shared report link been accessed
        /// </summary>
        public int AccessCount { get; set; }
        /// <summary>
        /// Shared report link available for publishing; otherwise false
        /// </summary>
        public bool IsActive { get; set; }
    }
}
