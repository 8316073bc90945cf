/*
 * Describes a POST that shares a named dashboard in a project with a list of person ids;
 * IReturnVoid marks that typed clients expect no response body.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Dashboard
{
	[DataContract]
	[Api(Description = "Dashboard service")]
	[Route("/ui/projects/{ProjectId}/dashboards/shareto", "POST")]
	public class DashboardShareToPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		[DataMember(Name = nameof(ProjectId), IsRequired = true)]
		[ApiMember(Name = nameof(ProjectId), ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// With no ApiMember or IsRequired, this array is an optional body field and is null when
		/// omitted.
		/// </summary>
		[DataMember(Name = nameof(ShareToPersons))]
		public Int32[] ShareToPersons { get; set; }

		[DataMember(Name = nameof(DashboardName))]
		public String DashboardName { get; set; }
	}
}
