using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestSet
{
    /// <summary>
    /// Test set collection response from the API
    /// </summary>
    [DataContract]
    [Api]
    public class TestSetResponseCollection : IResponseDto
    {
        /// <summary>
        /// Gets or sets the metadata for the request.
        /// </summary>
        /// <value>The metadata for the request.</value>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Gets or sets the results collection.
        /// </summary>
        /// <value>The results collection.</value>
        [DataMember(Name = "Results", IsRequired = true)]
        public List<TestSetResponseSingle> Results { get; set; }
    }
}
