/*
 * Asks, by GET on a path holding the project Id, for the project plans of one project that can be
 * offered for linking, and declares an ElementsForLinkingResponseCollection as the reply. The
 * request is tagged with the ProjectPlans entity code.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.ProjectPlan
{
    [DataContract]
	[Api(Description = "ProjectPlan service")]
    [Route("/ui/projects/{ProjectId}/projectplans/comboelementsforlinking", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ProjectPlans)]
    public class ProjectPlanComboElementsForLinkingGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ElementsForLinkingResponseCollection>
    {
        #region Properties
        /// <summary>
        /// Bound from the {ProjectId} path segment and marked required in both the data contract
        /// and the API docs.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project, to which the project plans belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Not nullable, so omitting it from the query means false.
        /// </summary>
        [DataMember(Name = "DontShowClosed")]
        [ApiMember(Name = "DontShowClosed", Description = "Specifies whether the project plans are closed", ParameterType = "query")]
        public bool DontShowClosed { get; set; }
        /// <summary>
        /// Null when the query string leaves it out.
        /// </summary>
        [DataMember(Name = "Search")]
        [ApiMember(Name = "Search", Description = "The search expression to apply to the returned list", ParameterType = "query")]
        public string Search { get; set; }
        #endregion
    }
}
