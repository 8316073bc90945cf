/*
 * Declares the GET request for one project-level custom field, selected by the integer ID in the
 * path and answered with CustomFieldResponseSingle.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Project {
    /// <summary>
    /// IEntityIdSpecificDto&lt;int&gt; exposes Id through a shared interface; the verb separates it
    /// from the delete and patch requests on the same path.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/customfields/{Id}", "GET",
        Summary = "Get custom field")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectCustomFieldGetByIdRequest :
        IRequestDto,
        IEntityIdSpecificDto<int>,
        IReturn<CustomFieldResponseSingle> {
        /// <summary>
        /// Required path value; as an int it stays 0 if the binder never sets it.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true),
         ApiMember(Name = "Id", Description = "The ID of the custom field you want to get",
             ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
