/*
 * Describes the GET call for the project task listing configuration, and all its fields come from
 * ListingConfigRequestBase. The route notes require an existing project and Read privilege for
 * ProjectTasks.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.ProjectTask
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks/listing/config", "GET",
       Summary = @"Returns a list of configurations",
       Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for ProjectTasks.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
    public class ProjectTaskConfigGetRequest : ListingConfigRequestBase
    {
        
    }
  
}
