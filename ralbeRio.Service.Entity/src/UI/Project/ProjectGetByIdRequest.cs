/*
 * Binds GET /ui/projects/{Id} to a single-project lookup that declares a ProjectResponseSingle
 * reply.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.Project
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{Id}", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectGetByIdRequest : IRequestById<int>, IReturn<ProjectResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.Project>
    {
        #region Properties

        /// <summary>
        /// Taken from the path; unlike the delete request it is not marked required, and an unbound
        /// int stays 0.
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", ParameterType = "path")]
        public int Id { get; set; }

        #endregion
    }
}
