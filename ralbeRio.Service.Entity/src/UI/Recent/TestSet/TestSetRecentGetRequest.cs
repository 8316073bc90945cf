/*
 * Declares the GET request for recent test sets at /ui/projects/{ProjectId}/testsets/recent,
 * tagged with the TestSet entity code and answered with a ResponseRecentItemCollection.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Recent.TestSet
{
    #region Requests

    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/recent", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetRecentGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseRecentItemCollection>
    {
        #region Properties
        /// <summary>
        /// Bound from the path; because it is an int, it reads 0 if never set.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }

    #endregion
}
