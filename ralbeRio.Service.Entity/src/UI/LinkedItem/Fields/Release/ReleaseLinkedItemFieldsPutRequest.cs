/*
 * Request DTO for a PUT on the releases linked-item fields route. Its body is whatever
 * LinkedItemsFieldsBasePutRequest declares, and the attribute scopes it to EntityCode.Release.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.Release
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/releases/linkeditems/fields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.Release )]
    public class ReleaseLinkedItemFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
