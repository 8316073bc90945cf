using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.CustomField.TestSet
{
    /// <summary>
    /// Test-set counterpart of the delete request. It differs from the test version only in its
    /// route and EntityCode.TestSet.
    /// </summary>
    [Api("Custom field service")]
    [Route("/ui/projects/{ProjectId}/testsets/customfields/{Id}", "DELETE", Summary = "Delete custom field")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetCustomFieldDeleteRequest : CustomFieldDeleteRequestBase
    {
        
    }
}
