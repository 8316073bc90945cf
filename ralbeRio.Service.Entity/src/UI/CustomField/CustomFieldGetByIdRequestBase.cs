/*
 * Shared request for reading one custom field by project id and field id, both bound from path
 * segments, with CustomFieldResponseSingle as the reply. Subclasses such as the test get-by-id
 * request add the route, whose {ProjectId} and {Id} placeholders fill these two properties.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    public class CustomFieldGetByIdRequestBase : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<CustomFieldResponseSingle>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs",ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the custom field you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        
    }
}
