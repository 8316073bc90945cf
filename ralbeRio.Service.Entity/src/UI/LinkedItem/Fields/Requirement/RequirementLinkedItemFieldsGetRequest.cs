/*
 * Request DTO for a GET on the requirement linked-item fields route. The path segment is
 * functionalspecs while the attribute is EntityCode.Requirement, and all members come from
 * LinkedItemsFieldsBaseGetRequest.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.Requirement
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/functionalspecs/linkeditems/fields", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.Requirement )]
    public class RequirementLinkedItemFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
    }
}
