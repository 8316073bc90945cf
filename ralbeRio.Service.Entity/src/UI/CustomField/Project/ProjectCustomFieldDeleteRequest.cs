/*
 * Declares the DELETE request that removes one project-level custom field by the integer ID in the
 * URL path.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Project {
    /// <summary>
    /// Mirrors the person delete request; the route sits under /ui/projects without a ProjectId, so
    /// fields are addressed by ID alone.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/customfields/{Id}", "DELETE",
        Summary = "Delete custom field")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectCustomFieldDeleteRequest : IRequestDelete<int> {
        /// <summary>
        /// Required path value shared with the project get-by-ID and patch routes; only the HTTP
        /// verb differs between them.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true),
         ApiMember(Name = "Id", Description = "The ID of the custom field you want to get",
             ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
