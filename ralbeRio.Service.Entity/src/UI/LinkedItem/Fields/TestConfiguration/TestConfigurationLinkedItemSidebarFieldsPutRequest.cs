/*
 * Request DTO for a PUT on the testconfigurations sidebarfields route. It reuses
 * LinkedItemsFieldsBasePutRequest, the same base as the fields PUT, and differs only by route and
 * by the EntityCode.TestConfiguration attribute.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestConfiguration
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/testconfigurations/linkeditems/sidebarfields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.TestConfiguration )]
    public class TestConfigurationLinkedItemSidebarFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
