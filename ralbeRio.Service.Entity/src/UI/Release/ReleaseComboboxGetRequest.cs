/*
 * Declares the query for a GET that returns a project's releases as a ComboboxResponse; the route
 * notes require an existing project and Read privilege on Releases.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Release
{
    /// <summary>
    /// Carries only a project id, a filter string and an inactive flag, and unlike the linking
    /// request has no folder or IRelatedTo marker.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/releases/combobox", "GET", Summary = "Returns a list of releases",
        Notes =
            "The project with the specified ID must exist. " +
            "The authenticating user must have the Read privilege for Releases.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Release)]
    public class ReleaseComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Free text from the query string, null when not sent.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filter description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Plain bool, so leaving it out gives false and cannot be told apart from an explicit
        /// false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool ShowInactive { get; set; }
    }
}
