/*
 * Defect-specific custom field requests, each pairing EntityCode.Defect with a route under
 * /ui/projects/{ProjectId}/bugs/customfields, so the URL segment is bugs while the entity code is
 * Defect. The payload members come from the shared bases, and post and patch add ProjectId.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Defect
{
    /// <summary>
    /// Editor config for defect custom fields, reached through the literal editor/config segments.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/bugs/customfields/editor/config", "GET", Summary = "Returns config for editor")]
    public class DefectCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase
    {
    }

    /// <summary>
    /// Shares the {Id} path with the get-by-id and patch requests; the DELETE verb selects this
    /// one.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/bugs/customfields/{Id}", "DELETE", Summary = "Delete custom field")]
    public class DefectCustomFieldDeleteRequest : CustomFieldDeleteRequestBase
    {
    }

    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/bugs/customfields/{Id}", "GET", Summary = "Get custom field")]
    public class DefectCustomFieldGetByIdRequest : CustomFieldGetByIdRequestBase
    {
    }

    /// <summary>
    /// Lists custom fields on the collection path, which the POST request also uses.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/bugs/customfields", "GET", Summary = "Returns the list of custom fields")]
    public class DefectCustomFieldGetRequest : CustomFieldRequestCollectionBase
    {
    }

    /// <summary>
    /// Post and patch declare ProjectId themselves and implement IProjectSpecificDto alongside
    /// their base.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/bugs/customfields", "POST", Summary = "Add custom field")]
    public class DefectCustomFieldPostRequest : CustomFieldPostRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// Required, bound from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// Updates by {Id} through the PATCH verb on the same path as delete and get-by-id.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/bugs/customfields/{Id}", "PATCH", Summary = "Update custom field")]
    public class DefectCustomFieldPatchRequest : CustomFieldPatchRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// Same required, path-bound ProjectId as the post request.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
