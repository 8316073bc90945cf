/*
 * Requests the entries for a combobox that lists items that can be linked to a release within one
 * project, returned as a ComboboxResponse. ProjectId is taken from the path, and the optional
 * Filter and ShowInactive values come from the query string. No release Id is part of the route.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Release
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/releases/tobelinked/combobox", "GET", Summary = "Returns the list of available entities to be linked to release", Notes = "The project with the specified ID must exist.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Release)]
    public class ReleaseToBeLinkedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filter description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// When the query string omits it, the bool stays false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool ShowInactive { get; set; }
    }
}
