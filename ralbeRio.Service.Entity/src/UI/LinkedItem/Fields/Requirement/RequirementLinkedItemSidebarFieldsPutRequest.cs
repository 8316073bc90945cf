/*
 * Request DTO for a PUT on the requirement sidebarfields route under functionalspecs. It is scoped
 * to EntityCode.Requirement, and its body follows LinkedItemsFieldsBasePutRequest with nothing
 * added.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.Requirement
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/functionalspecs/linkeditems/sidebarfields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.Requirement )]
    public class RequirementLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
