/*
 * Request DTO for reading the privileges of one security group, found by name within a department.
 * Both route values, DeptId and Name, come from the URL path, and the reply is typed as a
 * privileges collection.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.SecurityGroup
{
    /// <summary>
    /// The request is scoped by department rather than by project, hence IDeptSpecificDto and the
    /// {DeptId} segment in place of a project ID.
    /// </summary>
    [Api("Security groups service")]
    [Route("/api/v1/depts/{DeptId}/securitygroups/{Name}", "GET", Summary = "Returns list of priveleges for specified security group", Notes = "")]
    public class RequestSecurityGroupByName : IRequestDto, IDeptSpecificDto, IReturn<ResponseSecurityGroupsPrivsCollection>
    {
        /// <summary>
        /// Gets or sets the dept id.
        /// </summary>
        [ApiMember(Name = "DeptId",
            DataType = "int",
            Description = "The ID of the department that includes the security group",
            IsRequired = true,
            ParameterType = "path")]
        public int DeptId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [ApiMember(Name = "Name", DataType = "int", Description = "The name of the security group you need to get", IsRequired = true, ParameterType = "path")]
        public string Name { get; set; }
    }
}
