/*
 * Describes the GET call that fetches one grid field of a project's test hosts by name, with the
 * reply typed as GridFieldResponse. Unlike the defect and test configuration by-name Notes, its
 * Notes ask only for the Read privilege on Test Hosts and say nothing about the project existing.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.TestHost
{
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/testhosts/gridfields/{Name}", "GET",
		Summary = "Returns the field of the test host for grid by field's name",
		Notes = "The authenticating user must have the Read privilege for Test Hosts.")]
	[EntityCodeSpecificRequest(EntityCode.TestHost)]
	public class TestHostFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IReturn<GridFieldResponse>
	{
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Filled from {Name}, the last route segment.
		/// </summary>
		[DataMember(Name = "Name", IsRequired = true)]
		[ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
		public string Name { get; set; }
	}
}
