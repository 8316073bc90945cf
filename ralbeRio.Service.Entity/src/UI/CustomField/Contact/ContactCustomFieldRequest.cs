/*
 * Contact-specific custom field requests. Each class adds the Contact entity code and a
 * ServiceStack route under /ui/projects/{ProjectId}/contacts/customfields to a shared base, which
 * carries the payload. Delete, get-by-id and patch share the {Id} route and differ only by HTTP
 * verb, as do the list GET and the POST on the collection route.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Contact
{
    /// <summary>
    /// Subclass with no body; the entity code attribute is what sets it apart from the defect
    /// request built on the same base.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Contact)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/contacts/customfields/{Id}", "DELETE", Summary = "Delete custom field")]
    public class ContactCustomFieldDeleteRequest : CustomFieldDeleteRequestBase
    {
    }

    /// <summary>
    /// Uses the literal segments listing/config after customfields, as the editor requests below
    /// use editor/config and editor/workflow.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Contact)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/contacts/customfields/listing/config", "GET", Summary = "Returns config for listing")]
    public class ContactCustomFieldListingConfigGetRequest : CustomFieldListingConfigGetRequestBase
    {
    }

    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Contact)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/contacts/customfields/editor/config", "GET", Summary = "Returns config for editor")]
    public class ContactCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase
    {
    }

    /// <summary>
    /// Returns the editor workflow for contact custom fields; it adds nothing to its base besides
    /// the entity code and the route.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Contact)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/contacts/customfields/editor/workflow", "GET", Summary = "Returns workflow for editor")]
    public class ContactCustomFieldEditorWorkflowGetRequest : CustomFieldEditorWorkflowGetRequestBase
    {
    }
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Contact)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/contacts/customfields/{Id}", "GET", Summary = "Get custom field")]
    public class ContactCustomFieldGetByIdRequest : CustomFieldGetByIdRequestBase
    {
    }

    /// <summary>
    /// Collection GET on the bare customfields path, the same path that the POST request below
    /// uses.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Contact)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/contacts/customfields", "GET", Summary = "Returns the list of custom fields")]
    public class ContactCustomFieldGetRequest : CustomFieldRequestCollectionBase
    {
    }

    /// <summary>
    /// Unlike the request types above, the patch and post requests declare ProjectId themselves and
    /// implement IProjectSpecificDto directly.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Contact)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/contacts/customfields/{Id}", "PATCH", Summary = "Update custom field")]
    public class ContactCustomFieldPatchRequest : CustomFieldPatchRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// Required, bound from the {ProjectId} path segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Contact)]
    [ApiAttribute(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/contacts/customfields", "POST", Summary = "Add custom field")]
    public class ContactCustomFieldPostRequest : CustomFieldPostRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// Same required, path-bound ProjectId as the patch request.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
