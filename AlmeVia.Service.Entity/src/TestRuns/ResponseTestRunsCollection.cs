/*
 * Lists test runs for RequestTestRunGet. Metadata and Results override the CollectionResponseBase
 * members so that each one can carry its own ApiMember description.
 */
using AlmeVia.Service.Entity.Common;
using System.Collections.Generic;

using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.TestRuns
{
    public class ResponseTestRunsCollection : CollectionResponseBase<ResponseTestRunSingle> 
    {
        [ApiMember(Name = "Metadata", Description = "Metadata about the test runs list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name = "Results", Description = "An array of test runs", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseTestRunSingle[] Results { get; set; }
    }
}
