/*
 * Binds the base get-by-id request to the tests path under GET with EntityCode.Test. The
 * {ProjectId} and {Id} segments fill the inherited properties.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.CustomField.Test
{
    [Api("Custom field service")]
    [Route("/ui/projects/{ProjectId}/tests/customfields/{Id}", "GET", Summary = "Get custom field")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [DataContract]
    public class TestCustomFieldGetByIdRequest : CustomFieldGetByIdRequestBase
    {

    }
}
