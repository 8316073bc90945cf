/*
 * Declares the GET request that a ServiceStack host maps from the path
 * /ui/projects/{ProjectId}/bugs/recent and answers with a ResponseRecentItemCollection; its only
 * input is the project ID taken from the path.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Recent.Defect
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/bugs/recent", "GET", Summary = "Returns a list of recent defects", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectRecentGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// Filled from the {ProjectId} route segment; because it is an int, it reads 0 when never
        /// set.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
