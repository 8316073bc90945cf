using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// One logged error row, tied to a user, an application code and a project.
    /// </summary>
    public class DbLog : IEntity, IProjectSpecificDomainEntity, IIdentifiableEntity<int>, IHasDateCreated
    {
        /// <summary>
        /// The user ID
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// The application code
        /// </summary>
        public string AppCode { get; set; }

        /// <summary>
        /// Project ID
        /// </summary>
        public int ProjectId { get; set; }

        /// <summary>
        /// Based on the severity codes
        /// </summary>
        public string SeverityCode { get; set; }

        /// <summary>
        /// Where did the error occur
        /// </summary>
        public string ErrorSource { get; set; }

        /// <summary>
        /// The error number information
        /// </summary>
        public int ErrorNumber { get; set; }

        /// <summary>
        /// The error description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// When did the error occur
        /// </summary>
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Unique ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Version is held as free text.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// UserName and ProjectName are display copies that sit alongside UserId and ProjectId.
        /// </summary>
        public string UserName { get; set; }

        public string ProjectName { get; set; }
    }
}
