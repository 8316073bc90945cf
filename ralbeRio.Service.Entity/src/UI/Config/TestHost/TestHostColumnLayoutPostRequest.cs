/*
 * PATCH request that stores the column count of the TestHost editor layout for a project. It has
 * the same shape as the other column-layout requests but is tagged EntityCode.TestHost, and it
 * returns no body.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.TestHost
{
    /// <summary>
    /// TestHostColumnLayoutPostRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testhosts/editor/columnlayout", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostColumnLayoutPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        #region Members

        /// <summary>
        /// Number of layout columns. It is not nullable, so it is 0 if the client leaves it out.
        /// </summary>
        [DataMember(Name = "LayoutColumns")]
        public int LayoutColumns { get; set; }

        /// <summary>
        /// Required, and taken from the path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
