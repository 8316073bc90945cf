/*
 * Request DTO for a PUT on the defect sidebarfields route under bugs. It is scoped to
 * EntityCode.Defect and uses the payload that LinkedItemsFieldsBasePutRequest declares.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.Defect
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/bugs/linkeditems/sidebarfields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.Defect )]
    public class DefectLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
