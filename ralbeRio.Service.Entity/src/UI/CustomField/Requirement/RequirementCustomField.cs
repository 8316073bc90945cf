/*
 * Declares the ServiceStack request types for custom fields on requirements. Their URLs use the
 * functionalspecs segment while the entity code is Requirement. Each class pairs one route and
 * verb with a shared base request. The post and patch types also implement IProjectSpecificDto and
 * declare a required ProjectId taken from the path. Types that share a path, such as get-by-id,
 * patch and delete on .../customfields/{Id}, are told apart only by the HTTP verb.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Requirement
{
    /// <summary>
    /// A client deletes a requirement custom field through functionalspecs, not a requirements
    /// segment. Changing this path changes the public URL.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/customfields/{Id}", "DELETE", Summary = "Delete custom field")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]

    public class RequirementCustomFieldDeleteRequest : CustomFieldDeleteRequestBase
    {

    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/customfields/{Id}", "GET", Summary = "Get custom field")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]

    public class RequirementCustomFieldGetByIdRequest : CustomFieldGetByIdRequestBase
    {

    }

    /// <summary>
    /// Shares .../functionalspecs/customfields with the list request at the end of the file. POST
    /// selects this type and GET selects the collection type.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/customfields", "POST", Summary = "Add custom field")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]

    public class RequirementCustomFieldPostRequest : CustomFieldPostRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// ServiceStack fills this from the {ProjectId} placeholder, so POST
        /// /ui/projects/7/functionalspecs/customfields gives ProjectId = 7. ApiMember lists it as a
        /// required path parameter in the API description.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/customfields/{Id}", "PATCH", Summary = "Update custom field")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]

    public class RequirementCustomFieldPatchRequest : CustomFieldPatchRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// Bound the same way as on the post type. PATCH
        /// /ui/projects/7/functionalspecs/customfields/3 gives ProjectId = 7, and 3 goes to the
        /// {Id} placeholder.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/customfields/listing/config", "GET", Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]

    public class RequirementCustomFieldListingConfigGetRequest : CustomFieldListingConfigGetRequestBase
    {

    }

    /// <summary>
    /// listing/config and editor/config each add two literal segments after customfields. That
    /// keeps them apart from the single-segment {Id} routes, so neither binds an Id.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/customfields/editor/config", "GET", Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]

    public class RequirementCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase
    {

    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/customfields/editor/workflow", "GET", Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]

    public class RequirementCustomFieldEditorWorkflowGetRequest : CustomFieldEditorWorkflowGetRequestBase
    {

    }

    /// <summary>
    /// Has no {Id} placeholder, so this GET addresses the project's whole set of requirement custom
    /// fields rather than one field.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/customfields", "GET", Summary = "Returns the list of custom fields")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]

    public class RequirementCustomFieldGetRequest : CustomFieldRequestCollectionBase
    {

    }
}
