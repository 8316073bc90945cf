/*
 * Describes the GET request for the combobox of items that can be linked to a requirement in a
 * project, returning a ComboboxResponse. Only ProjectId is taken from the route; Filter and
 * ShowInactive are optional query values that narrow the list.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;


namespace ralbeRio.Service.Entity.UI.LinkedItem.Requirement
{
    /// <summary>
    /// The route has no {Id}, so the candidate list depends on the project and query values only.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/tobelinked/combobox",
        "GET", Summary = "Returns the list of available entities to be linked to requirement", Notes = "The project with the specified ID must exist.")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementToBeLinkedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, Description = "The Id of the project", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Null when the query leaves it out.
        /// </summary>
        [DataMember(Name = DataMemberName.Filter), ApiMember(ParameterType = "query", Name = DataMemberName.Filter,
             Description = "Filter description")]
        public string Filter { get; set; }

        /// <summary>
        /// A plain bool, so omitting it from the query leaves it false.
        /// </summary>
        [DataMember(Name = DataMemberName.ShowInactive), ApiMember(ParameterType = "query", Name = DataMemberName.ShowInactive, Description = "Show inactive")]
        public bool ShowInactive { get; set; }
    }
}
