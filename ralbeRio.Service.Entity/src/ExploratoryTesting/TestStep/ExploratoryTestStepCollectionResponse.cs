/*
 * Collection response for exploratory test steps. Metadata describes the collection and Results
 * holds one ExploratoryTestStepResponseSingle per step.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.ExploratoryTesting.TestStep
{
    [DataContract]
    [Api]
    public class ExploratoryTestStepCollectionResponse : IResponseDto
    {
        [DataMember(Name = "Metadata")]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Not marked IsRequired, unlike the integration collections, so a payload without Results
        /// still reads and leaves the list null.
        /// </summary>
        [DataMember(Name = "Results")]
        [Description("An array of test steps")]
        public List<ExploratoryTestStepResponseSingle> Results { get; set; }
    }
}
