/*
 * Describes GET on the lists tobelinked/combobox route, tagged with EntityCode.List. It returns a
 * ComboboxResponse of entities that can be linked to a list, and only the project ID is required.
 */
using System.Runtime.Serialization;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.List
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route(
        "/ui/projects/{ProjectId}/lists/tobelinked/combobox",
        Verbs = "GET",
        Summary = "Returns the list of available entities to be linked to list",
        Notes = "The project with the specified ID must exist.")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListToBeLinkedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Optional query text that is null when omitted; its format is not parsed here.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filter description", ParameterType = "query")]
        public string Filter { get; set; }
        /// <summary>
        /// Plain bool, so omitting it from the query binds false, and there is no separate unset
        /// state.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool ShowInactive { get; set; }
    }
}
