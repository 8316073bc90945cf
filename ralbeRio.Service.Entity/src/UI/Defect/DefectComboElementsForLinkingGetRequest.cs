using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Defect
{
    /// <summary>
    /// This GET request is scoped to a project, and ProjectId is the only required member, taken
    /// from the route path. FolderId can narrow the results but may be left null. The contract
    /// carries no Offset or Limit, so the response collection cannot be paged by the caller.
    /// DontShowClosed is a plain bool, which means leaving it out defaults to false and closed
    /// defects are included. Callers must send true to hide them.
    /// </summary>
    [DataContract]
    [Api(Description = "Defect service")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    [Route("/ui/projects/{ProjectId}/bugs/comboelementsforlinking", "GET")]
    public class DefectComboElementsForLinkingGetRequest : IRequestComboForLinking,
                                                            IProjectSpecificDto,
                                                            IFolderIdDto,
                                                            IReturn<ElementsForLinkingResponseCollection>,
                                                            IRelatedTo<ZALNETIA.Common.Domain.Defect>
    {
        /// <summary>
        /// Gets or sets the Project Id.
        /// </summary>        
        [DataMember(Name = "ProjectId",  IsRequired = true)]
        [ApiMember(Name="ProjectId", Description = "Id of the project the defect belongs to", ParameterType = "path", IsRequired=true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Gets or sets the <see cref="DefectComboElementsForLinkingGetRequest.FolderId">folder id</see>
        /// </summary>
        /// <remarks>the ID of the folder containing the defect</remarks>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Gets or sets a flag that specifies that closed defects are included in the result /if false/ or not /if true/.
        /// </summary>
        [DataMember(Name = "DontShowClosed")]
        [ApiMember(Name = "DontShowClosed", Description = "", ParameterType = "query")]
        public bool DontShowClosed { get; set; }

        /// <summary>
        /// Gets or sets Search term(s). Unlike Search of regular GET all Defects, this one is optional
        /// If this field is null, set or left to empty, this function will interpret this as 
        /// wanting to just fill up the control out by date and/or read-only defects that
        /// are, for some reason, not contained in the result of this call
        /// </summary>
        [DataMember(Name = "Search")]
        [ApiMember(Name = "Search", Description = "", ParameterType = "query")]
        public string Search { get; set; }
    }
}
