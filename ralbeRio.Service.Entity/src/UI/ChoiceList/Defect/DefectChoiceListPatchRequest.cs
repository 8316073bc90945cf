/*
 * Request DTO for updating defect choice lists. It uses the same path as the GET and is
 * distinguished by the PATCH verb.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.ChoiceList.Defect
{
    /// <summary>
    /// Declares ProjectId itself and implements IProjectSpecificDto, layered over
    /// ChoiceListPatchRequestBase.
    /// </summary>
    [DataContract]
    [Api(Description = "Choice list service")]
    [Route("/ui/projects/{ProjectId}/bugs/choicelist", "PATCH", Summary = "Updates choice lists")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectChoiceListPatchRequest : ChoiceListPatchRequestBase, IProjectSpecificDto
    {
        /// <summary>
        /// Bound from {ProjectId}; the project whose defect choice lists change.
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "Id of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
