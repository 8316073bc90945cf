/*
 * Describes the PATCH request that updates a project's list of defect functional area assignees.
 * ProjectId comes from the route path and Items from the body. The response is typed as
 * DefectFunctionalAreaAssigneeResponseCollection.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Defect.FunctionalArea
{
	[DataContract]
	[Api(Description = "FunctionalArea assignee service")]
	[Route("/ui/projects/{ProjectId}/bugs/functionalareaassignees", "PATCH", Summary = "Update the list of functional area assignees")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectFunctionalAreaAssigneePatchRequest : Common.Interfaces.IRequestDto, Common.Interfaces.IProjectSpecificDto,
		ServiceStack.ServiceHost.IReturn<DefectFunctionalAreaAssigneeResponseCollection>
	{			
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", Description = "The ID of the project to which the FunctionalArea belongs", IsRequired = true)]
		public int ProjectId { get; set; }		
						
		/// <summary>
		/// Items is not marked required, so it can be null when the body leaves it out. Each
		/// element pairs one functional area name with one user id.
		/// </summary>
		[DataMember(Name = "Items")]
		[System.ComponentModel.Description("Items")]
		public DefectFunctionalAreaAssigneePatchItem[] Items { get; set; }
	}
}
