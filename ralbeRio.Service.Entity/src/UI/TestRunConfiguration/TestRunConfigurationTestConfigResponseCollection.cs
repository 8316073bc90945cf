/*
 * Wraps test configuration rows with collection metadata, using the same Metadata and Results
 * shape as the other collection responses.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.TestRunConfiguration
{
    public class TestRunConfigurationTestConfigResponseCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Results is marked IsRequired like Metadata, so both names are expected in the payload.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of test configurations")]
        public List<TestRunConfigurationTestConfigResponse> Results { get; set; }
    }
}
