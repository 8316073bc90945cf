/*
 * Describes the query for a project picker list: a GET to /ui/projects/combobox binds these
 * optional query parameters into one object and declares a ComboboxResponse as its reply.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Project
{
    [DataContract]
    [Api]
    [Route("/ui/projects/combobox", "GET", Summary = "Returns project", Notes = "Returns only the projects to which the user has access.")]
    public class ProjectComboboxGetRequest : IRequestDto, IReturn<ComboboxResponse>
    {
        #region Properties

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filter projects by name", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Nullable, so an absent parameter stays null and can be told apart from an explicit
        /// false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive projects", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Holds one project Id to leave out of the list, or null when the query string omits it.
        /// </summary>
        [DataMember(Name = "Skip")]
        [ApiMember(Name = "Skip", Description = "Do not include project with this Id", ParameterType = "query")]
        public int? Skip { get; set; }

        /// <summary>
        /// Not nullable, so leaving it out of the query reads as false.
        /// </summary>
        [DataMember(Name = "IncludeAllProjects")]
        [ApiMember(Name = "IncludeAllProjects", Description = "Include 'All Projects' to response", ParameterType = "query")]
        public bool IncludeAllProjects { get; set; }

        #endregion
    }
}
