using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Defect
{
	/// <summary>
	///     The request object for copying file(s) from test run item to defect temp folder.
	/// </summary>
	[DataContract]
	[Api(Description = "Defect service")]
	[EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
	[Route("/ui/projects/{ProjectId}/bugs/copyfilesfromtest", "POST")]
	public class DefectCopyFilesFromTestPostRequest : IRequestDto, IProjectSpecificDto, IReturn<DefectCopyFilesFromTestResponse>, IRelatedTo<ZALNETIA.Common.Domain.Defect>
	{
		/// <summary>Gets or sets the project id.</summary>
		[DataMember(Name = "ProjectId",  IsRequired = true)]
		[ApiMember(Name="ProjectId", Description = "Id of the project the defect belongs to", ParameterType = "path", IsRequired=true)]
		public int ProjectId { get; set; }

		/// <summary>Gets or sets the id of the item to copy from.</summary>
		[DataMember(Name = "TestRunItemId")]
		public int TestRunItemId { get; set; }
	}
}
