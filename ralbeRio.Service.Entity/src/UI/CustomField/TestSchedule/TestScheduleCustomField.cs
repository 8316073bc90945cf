/*
 * Declares the ServiceStack request types for custom fields on test schedules. Each empty class
 * binds one URL and HTTP verb to a shared base request and tags it with EntityCode.TestSchedule.
 * The add and update types implement IProjectSpecificDto and declare ProjectId, which ServiceStack
 * fills from the path. Requests on the same path, such as get-by-id, patch and delete, are
 * distinguished only by verb.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.CustomField;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.TestSchedule
{
    /// <summary>
    /// DELETE .../testschedules/customfields/6 binds Id = 6. The same URL with GET or PATCH reaches
    /// the next types instead.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testschedules/customfields/{Id}", "DELETE", Summary = "Delete custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]

    public class TestScheduleCustomFieldDeleteRequest : CustomFieldDeleteRequestBase
    {

    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testschedules/customfields/{Id}", "GET", Summary = "Get custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]

    public class TestScheduleCustomFieldGetByIdRequest : CustomFieldGetByIdRequestBase
    {

    }

    /// <summary>
    /// Shares .../testschedules/customfields with the list request at the end of the file. POST
    /// selects this type.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testschedules/customfields", "POST", Summary = "Add custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]

    public class TestScheduleCustomFieldPostRequest : CustomFieldPostRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// Taken from the {ProjectId} segment: POST /ui/projects/3/testschedules/customfields gives
        /// ProjectId = 3. IsRequired marks it mandatory in the data contract.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testschedules/customfields/{Id}", "PATCH", Summary = "Update custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]

    public class TestScheduleCustomFieldPatchRequest : CustomFieldPatchRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// Bound from the path like the post type's ProjectId. PATCH
        /// /ui/projects/3/testschedules/customfields/6 gives ProjectId = 3 and Id = 6.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the custom field belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// The two literal segments listing/config keep this GET apart from the single-segment {Id}
    /// route.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testschedules/customfields/listing/config", "GET", Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]

    public class TestScheduleCustomFieldListingConfigGetRequest : CustomFieldListingConfigGetRequestBase
    {

    }

    /// <summary>
    /// editor/config and editor/workflow share the editor prefix and differ only in the last
    /// segment.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testschedules/customfields/editor/config", "GET", Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]

    public class TestScheduleCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase
    {

    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testschedules/customfields/editor/workflow", "GET", Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]

    public class TestScheduleCustomFieldEditorWorkflowGetRequest : CustomFieldEditorWorkflowGetRequestBase
    {

    }

    /// <summary>
    /// With no {Id} placeholder, this GET returns every test schedule custom field of the project
    /// named in the path.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/testschedules/customfields", "GET", Summary = "Returns the list of custom fields")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]

    public class TestScheduleCustomFieldGetRequest : CustomFieldRequestCollectionBase
    {

    }
}
