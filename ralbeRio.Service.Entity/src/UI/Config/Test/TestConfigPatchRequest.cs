/*
 * PATCH request on the Test listing-config route that carries only the selectors-panel position
 * for one project. It implements IConfigPatchRequest, the interface shared by the TestHost and
 * TestSchedule config PATCH requests, and returns no body.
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
    /// TestConfigPatchRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/tests/listing/config", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestConfigPatchRequest : IRequestDto, IProjectSpecificDto, IConfigPatchRequest, IReturnVoid
    {
        #region Members

        /// <summary>
        /// Taken from the {ProjectId} path segment and marked required.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so a body that omits it leaves null rather than the enum's default value.
        /// </summary>
        [DataMember(Name="SelectorsPanelPosition")]
        public SelectorsPanelPosition? SelectorsPanelPosition { get; set; }
        #endregion
    }
}
