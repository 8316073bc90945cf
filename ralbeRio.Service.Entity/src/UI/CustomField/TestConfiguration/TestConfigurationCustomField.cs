/*
 * Declares the ServiceStack request types for custom fields on test configurations. They cover
 * delete, get by id, add, update, listing config, editor config, editor workflow and the full
 * list. Each empty class only binds a route and verb to a shared base request and tags it with
 * EntityCode.TestConfiguration. The add and update types also implement IProjectSpecificDto and
 * declare ProjectId, which ServiceStack fills from the {ProjectId} path segment.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.TestConfiguration
{
    /// <summary>
    /// DELETE, GET and PATCH all use .../testconfigurations/customfields/{Id}, so the verb alone
    /// decides which of the three types a call becomes.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/customfields/{Id}", "DELETE", Summary = "Delete custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]

    public class TestConfigurationCustomFieldDeleteRequest : CustomFieldDeleteRequestBase
    {

    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/customfields/{Id}", "GET", Summary = "Get custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]

    public class TestConfigurationCustomFieldGetByIdRequest : CustomFieldGetByIdRequestBase
    {

    }

    /// <summary>
    /// Shares the /customfields path with the list request at the end of the file. A POST lands
    /// here, and a GET lands on the collection type.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/customfields", "POST", Summary = "Add custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]

    public class TestConfigurationCustomFieldPostRequest : CustomFieldPostRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// Comes from the path, not the body. POST /ui/projects/4/testconfigurations/customfields
        /// yields ProjectId = 4. The DataMember name pins the serialized name to ProjectId, and
        /// IsRequired marks it as mandatory for the data contract.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/customfields/{Id}", "PATCH", Summary = "Update custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]

    public class TestConfigurationCustomFieldPatchRequest : CustomFieldPatchRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// Filled from the path as on the post type. PATCH
        /// /ui/projects/4/testconfigurations/customfields/9 yields ProjectId = 4, and 9 goes to the
        /// {Id} placeholder.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// Two literal segments after customfields keep this URL from matching the one-segment {Id}
    /// routes above.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/customfields/listing/config", "GET", Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]

    public class TestConfigurationCustomFieldListingConfigGetRequest : CustomFieldListingConfigGetRequestBase
    {

    }

    /// <summary>
    /// Like listing/config, this route is one segment longer than .../customfields/{Id}, so
    /// "editor" is never read as an Id.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/customfields/editor/config", "GET", Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]

    public class TestConfigurationCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase
    {

    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/customfields/editor/workflow", "GET", Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]

    public class TestConfigurationCustomFieldEditorWorkflowGetRequest : CustomFieldEditorWorkflowGetRequestBase
    {

    }

    /// <summary>
    /// Without an {Id} segment, this GET returns the list of test configuration custom fields for
    /// the project in the path.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/customfields", "GET", Summary = "Returns the list of custom fields")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]

    public class TestConfigurationCustomFieldGetRequest : CustomFieldRequestCollectionBase
    {

    }
}
