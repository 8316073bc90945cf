/*
 * Declares the ServiceStack request types for custom fields on test sets. There are five types:
 * get by id, add, update, editor workflow and the full list. Each type is tagged with
 * EntityCode.TestSet and inherits its payload from a shared base request. The add and update types
 * implement IProjectSpecificDto and take ProjectId from the URL.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.TestSet
{
    /// <summary>
    /// GET .../testsets/customfields/11 binds Id = 11. PATCH on the same URL reaches the update
    /// type instead.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testsets/customfields/{Id}", "GET", Summary = "Get custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]

    public class TestSetCustomFieldGetByIdRequest : CustomFieldGetByIdRequestBase
    {

    }

    /// <summary>
    /// Shares .../testsets/customfields with the list GET at the end of the file. POST selects this
    /// type.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testsets/customfields", "POST", Summary = "Add custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]

    public class TestSetCustomFieldPostRequest : CustomFieldPostRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// ServiceStack fills this from {ProjectId}, so POST /ui/projects/5/testsets/customfields
        /// gives ProjectId = 5. ApiMember marks it as a required path parameter.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testsets/customfields/{Id}", "PATCH", Summary = "Update custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]

    public class TestSetCustomFieldPatchRequest : CustomFieldPatchRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// PATCH /ui/projects/5/testsets/customfields/11 gives ProjectId = 5 and Id = 11.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// editor/workflow puts two segments after customfields, so the one-segment {Id} GET route
    /// above does not match it.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testsets/customfields/editor/workflow", "GET", Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]

    public class TestSetCustomFieldEditorWorkflowGetRequest : CustomFieldEditorWorkflowGetRequestBase
    {

    }

    /// <summary>
    /// Has no {Id}, so this GET lists all test set custom fields for the project in the path.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testsets/customfields", "GET", Summary = "Returns the list of custom fields")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]

    public class TestSetCustomFieldGetRequest : CustomFieldRequestCollectionBase
    {

    }
}
