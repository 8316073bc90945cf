/*
 * Holds one assignment of a functional area to a user in a PATCH body. Instances arrive through
 * the Items array of DefectFunctionalAreaAssigneePatchRequest.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Defect.FunctionalArea
{
    public class DefectFunctionalAreaAssigneePatchItem : IRequestDto
    {
        [DataMember(Name = "FunctionalArea")]
        [System.ComponentModel.Description("FunctionalArea")]
        public string FunctionalArea { get; set; }

        /// <summary>
        /// Because this is an int, UserId is 0 when the body leaves it out.
        /// </summary>
        [DataMember(Name = "UserId")]
        [System.ComponentModel.Description("UserId")]
        public int UserId { get; set; }
    }
}
