/*
 * Binds DELETE /ui/projects/{Id} to a request carrying the Id of the project to remove, tagged
 * with the Project entity code.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.Project
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectDeleteRequest : IRequestDelete<int>, ISecurityAdminDto, IRelatedTo<ZALNETIA.Common.Domain.Project>
    {
        #region Properties

        /// <summary>
        /// Filled from the path segment; ProjectGetByIdRequest uses the same template, so the HTTP
        /// verb decides which of the two is bound.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        #endregion
    }
}
