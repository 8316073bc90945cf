/*
 * Request DTO for a PUT on the projecttasks sidebarfields route. It is scoped to
 * EntityCode.ProjectTask despite its ProjectPlan namespace, and its payload comes from
 * LinkedItemsFieldsBasePutRequest.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.ProjectPlan
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/projecttasks/linkeditems/sidebarfields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.ProjectTask )]
    public class ProjectTaskLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
