/*
 * Wraps the linked-entity rows with collection metadata and is the declared reply of the
 * get-all-by-test request.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.EntityLinkedToTest
{
    [DataContract]
    [Api]
    public class TestOwnEntityCollectionResponse : IResponseDto
    {
        [DataMember(Name = "Metadata")]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Results has no initializer, so it stays null unless the producer assigns it.
        /// </summary>
        [DataMember(Name = "Results")]
        [Description("An array of test steps")]
        public List<EntityLinkedToTestResponseSingle> Results { get; set; }
    }
}
