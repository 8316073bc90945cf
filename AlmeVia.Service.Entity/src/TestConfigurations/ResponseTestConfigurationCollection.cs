/*
 * Response body for a list of test configurations, shared by the GET listing and the POST search
 * requests.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.Service.Entity.TestConfigurations
{
    /// <summary>
    /// Metadata and Results are overridden only to attach ApiMember text; Results holds the same
    /// single-configuration DTOs that the PUT update returns.
    /// </summary>
    public class ResponseTestConfigurationCollection : CollectionResponseBase<ResponseTestConfigurationSingle>
    {
        /// <summary>
        /// Gets or sets the metadata.
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the test configuration list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        [ApiMember(Name = "Results", Description = "An array of test configurations", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseTestConfigurationSingle[] Results { get; set; }
    }
}
