/*
 * PATCH request that stores the TestSet editor's column count for a project. It has the same shape
 * as the other column-layout requests, is tagged EntityCode.TestSet and has no response body.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.TestSet
{
    /// <summary>
    /// TestSetColumnLayoutPostRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/editor/columnlayout", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetColumnLayoutPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        #region Members

        /// <summary>
        /// A non-nullable int, so it is 0 when the client leaves it out.
        /// </summary>
        [DataMember(Name = "LayoutColumns")]
        public int LayoutColumns { get; set; }

        /// <summary>
        /// Required, and taken from the route path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
