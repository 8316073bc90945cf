/*
 * Wraps a set of test configurations for a list reply: Metadata describes the collection as a
 * whole, and Results holds one TestConfigurationResponseSingle per item. Both are marked required
 * in the data contract.
 */
namespace ralbeRio.Service.Entity.UI.TestConfiguration
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using ServiceStack.ServiceHost;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Interfaces;

    [ApiAttribute]
    [DataContract]
    public class TestConfigurationResponseCollection : IResponseDto
    {
        #region Properties

        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        public List<TestConfigurationResponseSingle> Results { get; set; }

        #endregion
    }
}
