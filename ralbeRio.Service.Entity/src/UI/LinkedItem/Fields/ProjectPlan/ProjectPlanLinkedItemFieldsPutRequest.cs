/*
 * Request DTO for a PUT on the projectplans linked-item fields route. It is scoped to
 * EntityCode.ProjectPlans, and its body follows LinkedItemsFieldsBasePutRequest with nothing
 * added.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.ProjectPlan
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/projectplans/linkeditems/fields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.ProjectPlans )]
    public class ProjectPlanLinkedItemFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
