/*
 * Fetches the entities that can be linked to tests in a project, shaped as combobox entries.
 * ProjectId comes from the path, and the optional Filter and ShowInactive come from the query
 * string. It names no single test, so the same list serves any test in the project.
 */
using ServiceStack;
using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Test
{
    /// <summary>
    /// The tobelinked/combobox path sits under the tests collection rather than under a test Id, so
    /// no Id property is bound. ShowInactive is a plain bool and reads false when the query omits
    /// it.
    /// </summary>
    [DataContract]
    [ApiAttribute(Description = @"LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/tests/tobelinked/combobox", "GET",
        Summary = @"Returns the list of available entities to be linked to tests",
        Notes = @"The project with the specified ID must exist.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestToBeLinkedGetRequst : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// The ID of the project, to which the tests belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project, to which the tests belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The filter expression to apply to the returned list
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the returned list", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Specifies whether the tests is enabled (active)
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Specifies whether the tests is enabled (active)", ParameterType = "query")]
        public bool ShowInactive { get; set; }
    }
}
