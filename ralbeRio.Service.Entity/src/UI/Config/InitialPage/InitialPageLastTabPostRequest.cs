/*
 * Describes the POST call that records which top tab and sub-item were selected last in a project.
 * It returns no body.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.InitialPage
{
	[DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/initialpage/lasttab", "POST",
       Summary = @"Saves last selected top tab")]
	public class InitialPageLastTabPostRequest : IReturnVoid, IRequestDto, IProjectSpecificDto
	{
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// A string, like the Id of InitialPageConfigTab. LastSubItem below is a string like the Id
        /// of InitialPageConfigTabItem.
        /// </summary>
        [DataMember(Name = "LastTab")]
        public string LastTab { get; set; }

        [DataMember(Name = "LastSubItem")]
        public string LastSubItem { get; set; }
    }
}
