/*
 * Paged request for the test runs of one host. HostId comes from the path, and Offset and Limit
 * come from the query string. Both paging values are nullable, so omitting them leaves null and
 * keeps "not given" apart from an explicit 0. For example, Offset 20 with Limit 10 asks to skip 20
 * runs and return at most 10.
 */
using System.Diagnostics.CodeAnalysis;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.AutomationService.DTO.Common.TestRun
{
    [ExcludeFromCodeCoverage]
    public class RequestRunsAllBase : IRequestAll, ITestHostSpecificDto
    {
        [ApiMember(Name = "HostId", Description = "The ID of the host computer", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int HostId { get; set; }
        
        [ApiMember(Name = "Offset", Description = "The number of runs to skip before counting the returned runs", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }
        
        [ApiMember(Name = "Limit", Description = "The maximum number of runs to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }        
    }
}
