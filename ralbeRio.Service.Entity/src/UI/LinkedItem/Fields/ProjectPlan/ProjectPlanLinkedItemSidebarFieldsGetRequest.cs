/*
 * Request DTO for a GET on the projectplans sidebarfields route. It is scoped to
 * EntityCode.ProjectPlans and reuses LinkedItemsFieldsBaseGetRequest, so only the route separates
 * it from the fields GET.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.ProjectPlan
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/projectplans/linkeditems/sidebarfields", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.ProjectPlans )]
    public class ProjectPlanLinkedItemSidebarFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
    }
}
