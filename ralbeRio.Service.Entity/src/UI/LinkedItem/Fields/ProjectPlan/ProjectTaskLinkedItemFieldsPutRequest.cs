/*
 * Request DTO for a PUT on the projecttasks fields route. It lives in the ProjectPlan namespace
 * but is scoped to EntityCode.ProjectTask, with its body taken from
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
    [Route( "/ui/projects/{ProjectId}/projecttasks/linkeditems/fields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.ProjectTask )]
    public class ProjectTaskLinkedItemFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
