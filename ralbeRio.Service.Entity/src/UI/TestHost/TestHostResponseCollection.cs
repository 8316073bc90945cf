/*
 * Returns a list of single test host results together with collection metadata, as one response.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestHost
{
    [DataContract]
    [Api]
    public class TestHostResponseCollection : IResponseDto

    {
        /// <summary>
        /// Both members are flagged required in the data contract.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Each element has the same shape as a single test host response.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        
        public List<TestHostResponseSingle> Results { get; set; }
        
       }
}
