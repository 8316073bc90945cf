/*
 * PATCH request on the TestSchedule listing-config route that carries just the selectors-panel
 * position for one project. Like the Test and TestHost variants, it implements IConfigPatchRequest
 * and IReturnVoid.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config.TestSchedule
{
    /// <summary>
    /// TestScheduleConfigPatchRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/listing/config", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleConfigPatchRequest : IRequestDto, IProjectSpecificDto, IConfigPatchRequest, IReturnVoid
    {
        #region Members

        /// <summary>
        /// Required path value that names the project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so a body without it yields null rather than the enum's default value.
        /// </summary>
        [DataMember(Name="SelectorsPanelPosition")]
        public SelectorsPanelPosition? SelectorsPanelPosition { get; set; }
        #endregion
    }
}
