/*
 * Single-mapping response that adds IResponseDto to ProjectMappingEntity and inherits all of its
 * data members unchanged.
 */
#region

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.ProjectMapping
{
    [DataContract]
    [Api]
    public class InstancesByIdProjectMappingByIdResponse : ProjectMappingEntity, IResponseDto
    {
    }
}
