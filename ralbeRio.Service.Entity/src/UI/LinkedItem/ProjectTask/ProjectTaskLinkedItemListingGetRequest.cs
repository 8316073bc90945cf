/*
 * Registers the project-task GET route for the linked-items listing on a request type whose
 * members all come from LinkedItemsListingBaseGetRequest. The {ProjectId} and {Id} placeholders
 * therefore bind to properties of that base type.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask
{   
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/linkeditems/listing", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ProjectTask)]
    public class ProjectTaskLinkedItemListingGetRequest : LinkedItemsListingBaseGetRequest
    {
    }
}
