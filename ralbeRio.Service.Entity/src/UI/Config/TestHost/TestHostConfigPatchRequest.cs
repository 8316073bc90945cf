/*
 * PATCH request on the TestHost listing-config route whose only setting is the selectors-panel
 * position. It shares IConfigPatchRequest with the Test and TestSchedule patch requests and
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
    /// TestHostConfigPatchRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testhosts/listing/config", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostConfigPatchRequest : IRequestDto, IProjectSpecificDto, IConfigPatchRequest, IReturnVoid
    {
        #region Members

        /// <summary>
        /// Bound from the {ProjectId} path segment and marked required.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Null when the body omits it, instead of the enum's default value.
        /// </summary>
        [DataMember(Name="SelectorsPanelPosition")]
        public SelectorsPanelPosition? SelectorsPanelPosition { get; set; }
        #endregion
    }
}
