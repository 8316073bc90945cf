/*
 * Request DTO for a GET on the testconfigurations linked-item fields route. It adds no members to
 * LinkedItemsFieldsBaseGetRequest, and its attribute scopes it to EntityCode.TestConfiguration for
 * the shared fields handling.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestConfiguration
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/testconfigurations/linkeditems/fields", "GET" )]
    [EntityCodeSpecificRequest( EntityCode.TestConfiguration )]
    public class TestConfigurationLinkedItemFieldsGetRequest : LinkedItemsFieldsBaseGetRequest
    {
    }
}
