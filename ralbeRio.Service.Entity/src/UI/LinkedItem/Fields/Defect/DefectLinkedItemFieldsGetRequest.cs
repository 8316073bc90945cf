/*
 * Request DTO for a GET on the defect linked-item fields route. The path segment is bugs, the
 * attribute is EntityCode.Defect, and every member comes from LinkedItemsFieldsBaseGetRequest.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.Defect
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/bugs/linkeditems/fields", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.Defect )]
    public class DefectLinkedItemFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
    }
}
