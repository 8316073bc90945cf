/*
 * Request DTO for a GET on the testconfigurations sidebarfields route. It reuses
 * LinkedItemsFieldsBaseGetRequest, the same base as the fields GET, and differs only by route and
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
    [Route( "/ui/projects/{ProjectId}/testconfigurations/linkeditems/sidebarfields", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.TestConfiguration )]
    public class TestConfigurationLinkedItemSidebarFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
    }
}
