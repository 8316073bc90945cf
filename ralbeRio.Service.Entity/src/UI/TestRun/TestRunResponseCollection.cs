/*
 * Wraps the reply to TestRunGetAllRequest: Results holds one TestRunResponseSingle per test run,
 * and Metadata holds a CollectionResponseMetadata for the whole list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestRun
{
    [DataContract]
    [Api]
    public class TestRunResponseCollection : IResponseDto
    {
        /// <summary>
        /// Both members are marked required in the data contract.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }
        
        [DataMember(Name = "Results", IsRequired = true)]
        public List<TestRunResponseSingle> Results { get; set; }
    }
}
