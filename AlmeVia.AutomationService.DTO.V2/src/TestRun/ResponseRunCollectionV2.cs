using System.Collections.Generic;
using ServiceStack.ServiceHost;
using AlmeVia.AutomationService.DTO.V2.TestRunItem;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.AutomationService.DTO.V2.TestRun
{
      /// <summary>
    /// Represents a Response for a request regarding a collection of TestRun items.
    /// </summary>
    public class ResponseRunCollectionV2 : CollectionResponseBase<ResponseSingleRunV2> 
    {            
        /// <summary>
        /// The generic container that describes the result set.
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the test run list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// The array of single test run details.
        /// </summary>
        [ApiMember(Name="Results", Description="An array of tests awaiting run on the host", ParameterType="body", DataType="List", IsRequired=true)]
        public override  ResponseSingleRunV2[] Results { get; set; }

        
    }
}
