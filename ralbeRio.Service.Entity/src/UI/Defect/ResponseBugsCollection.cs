/*
 * Defines the response for a list of bugs: CollectionResponseMetadata plus a list of
 * DefectDataResponse entries, both required in the data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceInterface.ServiceModel;
using Defect = ZALNETIA.Common.Domain.Defect;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Defect
{
    [DataContract]
    [Api]
    public class ResponseBugsCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Results has the same Metadata/Results layout as
        /// DefectFunctionalAreaAssigneeResponseCollection, with DefectDataResponse as the element
        /// type.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [System.ComponentModel.Description("An array of bugs")]
        public List<DefectDataResponse> Results { get; set; }
    }
}
