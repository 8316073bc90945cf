/*
 * Wraps parameter rows with collection metadata and is the declared reply of both the test and
 * test-set parameter requests.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestParams
{
    [DataContract]
    [Api]
    public class TestParamsResponseCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Both members are marked IsRequired, so the DataContract serializer expects both names to
        /// be present when it deserializes this type.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of parameters")]
        public List<TestParamsResponse> Results { get; set; }
    }
}
