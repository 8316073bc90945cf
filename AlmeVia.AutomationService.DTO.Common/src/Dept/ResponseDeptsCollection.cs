/*
 * Department list reply built on CollectionResponseBase. Metadata and Results are overridden only
 * to attach ServiceStack API documentation, and each result is a ResponseSingleDept.
 */
using System.Diagnostics.CodeAnalysis;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.AutomationService.DTO.Common.Dept
{
    [ExcludeFromCodeCoverage]
    public class ResponseDeptsCollection : CollectionResponseBase<ResponseSingleDept>
    {
        [ApiMember(Name = "Metadata", Description = "Metadata about the dept list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name = "Results", Description = "An array of depts", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseSingleDept[] Results { get; set; }
    }
}
