using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Defects
{
    /// <summary>
    /// The base class for defect by ID resource.
    /// </summary>
	[Api(Description = "Defect Service")]
	public abstract class DefectByIdRequestBase : IProjectSpecificDto, IIdentifiableDto, IRequestDto
	{
		/// <summary>
		///  The ID of the project that contains the defect.
		/// </summary>
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the defect", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// The unique ID of the defect you need to work with.
		/// </summary>
		[ApiMember(Name = "Id", DataType = "int", Description = "The ID of the defect you need to get", IsRequired = true, ParameterType = "path", Verb = "GET")]
		[ApiMember(Name = "Id", DataType = "int", Description = "The ID of the defect you need to delete", IsRequired = true, ParameterType = "path", Verb = "DELETE")]
		public int Id { get; set; }
	}
}
