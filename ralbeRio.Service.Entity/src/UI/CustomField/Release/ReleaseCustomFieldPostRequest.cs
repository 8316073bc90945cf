/*
 * Declares the POST request that adds a release custom field, adding the owning project ID to the
 * members of the post base class.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Edit;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Release {
    /// <summary>
    /// IProjectSpecificDto marks it as project-scoped; the route has ProjectId but no field ID,
    /// because the field is being created.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/releases/customfields", "POST",
        Summary = "Add custom field")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseCustomFieldPostRequest : CustomFieldPostRequestBase, IProjectSpecificDto {
        /// <summary>
        /// Required value bound from the {ProjectId} path segment; being an int, it holds 0 until
        /// the binder sets it.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true), ApiMember(Name = "ProjectId",
            Description = "The ID of the project to which the custom field belongs", ParameterType = "path",
            IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
