/*
 * Request shape for deleting one custom field, addressed by project id and field id. It carries no
 * route of its own, so subclasses such as the test and test-set delete requests add the route and
 * entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    public class CustomFieldDeleteRequestBase : IRequestDelete<int>, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs",ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the custom field you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

    }
}
