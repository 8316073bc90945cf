/*
 * Request DTO for a PUT on the testconfigurations linked-item fields route. Its payload comes
 * entirely from LinkedItemsFieldsBasePutRequest, and the EntityCode.TestConfiguration attribute
 * selects the entity it applies to.
 */
namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields.TestConfiguration
{
    using System.Runtime.Serialization;

    using ZALNETIA.Common.Constants;

    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;

    [DataContract]
    [Api( Description = "LinkedItem service" )]
    [Route( "/ui/projects/{ProjectId}/testconfigurations/linkeditems/fields", "PUT" )]
    [EntityCodeSpecificRequest( EntityCode.TestConfiguration )]
    public class TestConfigurationLinkedItemFieldsPutRequest : LinkedItemsFieldsBasePutRequest
    {
    }
}
