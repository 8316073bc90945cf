/*
 * Request DTO for a GET on the projectplans linked-item fields route. It is scoped to
 * EntityCode.ProjectPlans and declares no members beyond those of LinkedItemsFieldsBaseGetRequest.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.ProjectPlan
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/projectplans/linkeditems/fields", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.ProjectPlans )]
    public class ProjectPlanLinkedItemFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
    }
}
