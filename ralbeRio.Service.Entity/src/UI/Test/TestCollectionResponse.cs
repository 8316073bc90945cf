/*
 * Response that returns a list of tests, with one TestResponseSingle per item in Results, next to
 * a CollectionResponseMetadata object for the whole collection.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Test
{
    [DataContract]
    [Api]
    public class TestCollectionResponse : IResponseDto
    {
        [DataMember(Name = "Metadata")]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results")]
        [Description("An array of tests")]
        public List<TestResponseSingle> Results { get; set; }
    }
}
