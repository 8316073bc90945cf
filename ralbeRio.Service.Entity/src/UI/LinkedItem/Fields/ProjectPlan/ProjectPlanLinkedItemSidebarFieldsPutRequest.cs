/*
 * Request DTO for a PUT on the projectplans sidebarfields route. It is scoped to
 * EntityCode.ProjectPlans and takes its payload unchanged from LinkedItemsFieldsBasePutRequest.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.ProjectPlan
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/projectplans/linkeditems/sidebarfields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.ProjectPlans )]
    public class ProjectPlanLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
