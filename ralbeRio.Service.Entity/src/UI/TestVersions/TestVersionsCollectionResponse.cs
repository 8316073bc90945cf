using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestVersions
{
    /// <summary>
    /// A response object for the request to get versions for a test 
    /// </summary>
    [DataContract]
    [Api]
    public class TestVersionsCollectionResponse : IResponseDto
    {
        /// <summary>
        /// Paging metadata for Results; the same class is a response type for the list-versions
        /// request, whose route takes only test and project ids with no paging or filter
        /// parameters.
        /// </summary>
        [DataMember(Name = "Metadata")]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// A collection of test versions
        /// </summary>
        [DataMember(Name = "Results")]
        [Description("An array of test versions")]
        public List<TestVersionsResponseSingle> Results { get; set; }
    }

    
}
