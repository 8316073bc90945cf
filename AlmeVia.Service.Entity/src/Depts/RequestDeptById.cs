/*
 * Request DTO for fetching one department by ID: the route binds the DeptId path segment, and
 * IReturn ties the call to a ResponseDeptSingle reply.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Depts
{
    using ServiceStack.ServiceHost;

    /// <summary>
    /// The route has no ProjectId segment, and this type does not implement IProjectSpecificDto.
    /// </summary>
    [Api("Depts service")]
    [Route("/api/v1/depts/{DeptId}", "GET", Summary = "Returns a dept by its Id", Notes = "")]
    public class RequestDeptById : IRequestDto, IReturn<ResponseDeptSingle>
    {
        [ApiMember(Name = "DeptId", DataType = "int", Description = "The ID of the department you need to get", IsRequired = true, ParameterType = "path")]
        public int DeptId { get; set; }
    }

}
