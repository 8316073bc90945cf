/*
 * Defines the response shapes for functional area assignees. The collection holds
 * CollectionResponseMetadata and a list of single entries. Each entry names a functional area and
 * gives the assigned user by both id and name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Defect.FunctionalArea
{
	[DataContract]
	public class DefectFunctionalAreaAssigneeResponseSingle : IResponseDto
	{
		[DataMember(Name = "FunctionalArea")]
		[System.ComponentModel.Description("FunctionalArea")]
		public string FunctionalArea { get; set; }
                
        /// <summary>
        /// UserName appears here but not in DefectFunctionalAreaAssigneePatchItem. A PATCH sends
        /// only user ids, while responses also return user names.
        /// </summary>
        [DataMember(Name = "UserName")]
		[System.ComponentModel.Description("UserName")]
		public string UserName { get; set; }

		[DataMember(Name = "UserId")]
		[System.ComponentModel.Description("UserId")]
		public int UserId { get; set; }
	}

    [DataContract]
    [ServiceStack.ServiceHost.Api]
    public class DefectFunctionalAreaAssigneeResponseCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Results is required in the data contract alongside Metadata, so both are expected in
        /// every serialized response.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [System.ComponentModel.Description("An array of functional area assignees")]
        public List<DefectFunctionalAreaAssigneeResponseSingle> Results { get; set; }
    }
}
