/*
 * Declares the ServiceStack request types for custom fields on releases. Each empty class ties one
 * URL and HTTP verb to a shared base request and tags it with EntityCode.Release. The Route
 * attribute sends a matching call to the service that handles that type. ServiceStack fills
 * request properties named like the {ProjectId} and {Id} placeholders from the path.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.CustomField.Release
{
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/releases/customfields/{Id}", "DELETE", Summary = "Delete custom field")]
    [EntityCodeSpecificRequest(EntityCode.Release)]

    public class ReleaseCustomFieldDeleteRequest : CustomFieldDeleteRequestBase
    {

    }

    /// <summary>
    /// Shares its path with the DELETE type above, so only the verb picks which type a call
    /// becomes. For example, GET .../releases/customfields/12 binds Id = 12.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/releases/customfields/{Id}", "GET", Summary = "Get custom field")]
    [EntityCodeSpecificRequest(EntityCode.Release)]

    public class ReleaseCustomFieldGetByIdRequest : CustomFieldGetByIdRequestBase
    {

    }

    /// <summary>
    /// The literal segments listing/config put two segments after customfields, while
    /// .../customfields/{Id} allows only one. A GET to this URL therefore does not bind to the
    /// get-by-id type.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/releases/customfields/listing/config", "GET", Summary = "Returns config for listing")]
    [EntityCodeSpecificRequest(EntityCode.Release)]

    public class ReleaseCustomFieldListingConfigGetRequest : CustomFieldListingConfigGetRequestBase
    {

    }

    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/releases/customfields/editor/config", "GET", Summary = "Returns config for editor")]
    [EntityCodeSpecificRequest(EntityCode.Release)]

    public class ReleaseCustomFieldEditorConfigGetRequest : CustomFieldEditorConfigGetRequestBase
    {

    }

    /// <summary>
    /// Same shape as the editor/config route above, so editor/config and editor/workflow are told
    /// apart only by their last literal segment.
    /// </summary>
    [DataContract]
    [Api(Description = "Custom field service")]
    [Route("/ui/projects/{ProjectId}/releases/customfields/editor/workflow", "GET", Summary = "Returns workflow for editor")]
    [EntityCodeSpecificRequest(EntityCode.Release)]

    public class ReleaseCustomFieldEditorWorkflowGetRequest : CustomFieldEditorWorkflowGetRequestBase
    {

    }
}
