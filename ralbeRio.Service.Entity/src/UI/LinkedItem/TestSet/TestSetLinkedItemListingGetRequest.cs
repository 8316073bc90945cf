/*
 * Binds the test set variant of the linked-items listing to its URL; all request fields come from
 * LinkedItemsListingBaseGetRequest.
 */
using ServiceStack;
using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestSet
{
    /// <summary>
    /// Routed under testsets and tagged with the TestSet entity code.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = @"LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/linkeditems/listing", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetLinkedItemListingGetRequest : LinkedItemsListingBaseGetRequest
    {
    }
}
