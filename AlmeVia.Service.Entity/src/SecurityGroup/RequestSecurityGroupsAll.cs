using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.SecurityGroup
{
    /// <summary>
    /// Identifies the request to retrieve list of SG     
    /// </summary>
    [Api("Security groups service")]
    [Route("/api/v1/depts/{DeptId}/securitygroups", "GET", Summary = "Returns list with names of security groups in the specified department", Notes = "")]
    public class RequestSecurityGroupsAll : IRequestAll, IDeptSpecificDto, IReturn<ResponseSecurityGroupsNamesCollection>
    {
        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of security groups to skip before counting the returned security groups", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }

        /// <summary>
        /// Gets or sets the limit.
        /// </summary>
        [ApiMember(Name = "Limit", Description = "The maximum number of security groups to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }

        /// <summary>
        /// Gets or sets the dept id.
        /// </summary>
        [ApiMember(Name = "DeptId", 
            DataType = "int", 
            Description = "The ID of the department that includes security groups", 
            IsRequired = true, 
            ParameterType = "path")]
        public int DeptId { get; set; }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of security groups", ParameterType = "query", DataType = "string", IsRequired = false)]
        public string Filter { get; set; }
    }
}
