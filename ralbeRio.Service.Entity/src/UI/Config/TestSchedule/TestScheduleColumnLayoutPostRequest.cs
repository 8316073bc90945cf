/*
 * PATCH request that sets the column count of the TestSchedule editor layout for a project. It has
 * the same two fields as the other entities' column-layout requests, is tagged
 * EntityCode.TestSchedule and returns nothing.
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
    /// TestScheduleColumnLayoutPostRequest.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/editor/columnlayout", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleColumnLayoutPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        #region Members

        /// <summary>
        /// A plain int, so an omitted value arrives as 0.
        /// </summary>
        [DataMember(Name = "LayoutColumns")]
        public int LayoutColumns { get; set; }

        /// <summary>
        /// Required, and it comes from the route path.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired=true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
