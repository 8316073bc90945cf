/*
 * Declares the ServiceStack request types for custom fields on test hosts, one empty class per
 * route and verb. Each class is tagged with EntityCode.TestHost and inherits its payload from a
 * shared base request. The post and patch types add a ProjectId taken from the URL and implement
 * IProjectSpecificDto. Routes that share a path differ only by verb.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.TestHost
{
    /// <summary>
    /// A DELETE to .../testhosts/customfields/5 binds Id = 5 and the project from the first
    /// placeholder.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testhosts/customfields/{Id}", "DELETE", Summary = "Delete custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]

    public class TestHostCustomFieldDeleteRequest : CustomFieldDeleteRequestBase
    {

    }

    /// <summary>
    /// Uses the same path as the delete and patch types, so only the GET verb routes a call here.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testhosts/customfields/{Id}", "GET", Summary = "Get custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]

    public class TestHostCustomFieldGetByIdRequest : CustomFieldGetByIdRequestBase
    {

    }

    /// <summary>
    /// POST and the list GET at the end of the file share .../testhosts/customfields. The verb
    /// decides whether a call adds a field or lists fields.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testhosts/customfields", "POST", Summary = "Add custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]

    public class TestHostCustomFieldPostRequest : CustomFieldPostRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// Filled from {ProjectId}: POST /ui/projects/2/testhosts/customfields gives ProjectId = 2.
        /// ApiMember documents it as a required path parameter.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testhosts/customfields/{Id}", "PATCH", Summary = "Update custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]

    public class TestHostCustomFieldPatchRequest : CustomFieldPatchRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// PATCH /ui/projects/2/testhosts/customfields/8 gives ProjectId = 2, and 8 goes to the
        /// {Id} placeholder, as with the other per-field routes.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testhosts/customfields/listing/config", "GET", Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]

    public class TestHostCustomFieldListingConfigGetRequest : CustomFieldListingConfigGetRequestBase
    {

    }

    /// <summary>
    /// editor/config adds two literal segments after customfields. It therefore cannot collide with
    /// the single-segment {Id} GET route.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testhosts/customfields/editor/config", "GET", Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]

    public class TestHostCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase
    {

    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testhosts/customfields/editor/workflow", "GET", Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]

    public class TestHostCustomFieldEditorWorkflowGetRequest : CustomFieldEditorWorkflowGetRequestBase
    {

    }

    /// <summary>
    /// Carries no {Id}, so this GET covers all test host custom fields for the project in the path.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testhosts/customfields", "GET", Summary = "Returns the list of custom fields")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]

    public class TestHostCustomFieldGetRequest : CustomFieldRequestCollectionBase
    {

    }
}
