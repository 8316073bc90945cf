/*
 * Response body for one security group's privileges: a paged collection whose items pair an entity
 * code with read, add, update and delete flags.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.Service.Entity.SecurityGroup
{
    /// <summary>
    /// This has the same shape as the names collection; only the item type and the ApiMember text
    /// of the two overridden properties differ.
    /// </summary>
    public class ResponseSecurityGroupsPrivsCollection : CollectionResponseBase<ResponseSingleSecurityGroupPrivs>
    {
        /// <summary>
        /// Gets or sets the metadata.
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the security group privileges list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        [ApiMember(Name = "Results", Description = "An array of security group privileges", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseSingleSecurityGroupPrivs[] Results { get; set; }
    }
}
