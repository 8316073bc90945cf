/*
 * Holds the project ID that every release request shares. The value is bound from the {ProjectId}
 * path segment of each release route that derives from this class.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Releases
{
    [Api("Releases Service")]
    public class RequestReleaseBase : IRequestDto, IProjectSpecificDto
    {
        [ApiMember(Name = "ProjectId",
            Description = "The ID of the project that contains releases",
            ParameterType = "path",
            DataType = "int",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
