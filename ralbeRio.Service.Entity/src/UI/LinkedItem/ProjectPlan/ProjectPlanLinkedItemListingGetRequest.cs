namespace ralbeRio.Service.Entity.UI.LinkedItem.ProjectPlan
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Defines the <see cref="ProjectPlanLinkedItemListingGetRequest" />.
    /// </summary>
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/projectplans/{Id}/linkeditems/listing", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ProjectPlans)]
    [DataContract]
    public class ProjectPlanLinkedItemListingGetRequest : LinkedItemsListingBaseGetRequest
    {
    }
}
