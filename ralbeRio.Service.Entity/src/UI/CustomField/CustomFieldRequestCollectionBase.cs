/*
 * Shared request for the list of custom fields in one project, keyed only by the path's project
 * id. Its reply is CustomFieldResponseCollection, and subclasses add the route.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.CustomField
{
    public class CustomFieldRequestCollectionBase : IRequestDto, IProjectSpecificDto, IReturn<CustomFieldResponseCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs",ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        
    }
}
