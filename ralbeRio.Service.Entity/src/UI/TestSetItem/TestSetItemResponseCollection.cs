using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestSetItem
{
    /// <summary>
    /// Represents test set item service request response collection
    /// </summary>
    [DataContract]
    [Api]
    public class TestSetItemResponseCollection : IResponseDto
    {
        /// <summary>
        /// Represents collection of the test set items
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        public List<TestSetItemResponseSingle> Results { get; set; }
        
        /// <summary>
        /// Represents collection response metadata
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }
    }
}
