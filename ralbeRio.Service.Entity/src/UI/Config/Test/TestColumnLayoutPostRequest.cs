/*
 * Request object that ServiceStack binds to a PATCH on the Test editor's column-layout route. The
 * {ProjectId} path segment fills ProjectId, LayoutColumns comes from the request data, and no
 * response body is returned (IReturnVoid).
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.Test
{
    /// <summary>
    /// TestColumnLayoutPostRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/tests/editor/columnlayout", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestColumnLayoutPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        #region Members

        /// <summary>
        /// Column count for the editor layout. It is a plain int and not marked required, so it is
        /// 0 when the client leaves it out.
        /// </summary>
        [DataMember(Name = "LayoutColumns")]
        public int LayoutColumns { get; set; }

        /// <summary>
        /// Marked required for both the data contract and the API docs. It is read from the path
        /// segment, so every request on this route carries it.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
