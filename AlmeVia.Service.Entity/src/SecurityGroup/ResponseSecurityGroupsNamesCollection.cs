/*
 * Response body for the list of security group names: a paged collection whose items each carry
 * just a group name.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.Service.Entity.SecurityGroup
{
    /// <summary>
    /// The generic base fixes the item type; Metadata and Results are overridden only so that each
    /// can carry its own ApiMember text for the metadata pages.
    /// </summary>
    public class ResponseSecurityGroupsNamesCollection : CollectionResponseBase<ResponseSingleSecurityGroupName>
    {
        /// <summary>
        /// Gets or sets the metadata.
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the security groups list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        [ApiMember(Name = "Results", Description = "An array of security group names", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseSingleSecurityGroupName[] Results { get; set; }
    }
}
