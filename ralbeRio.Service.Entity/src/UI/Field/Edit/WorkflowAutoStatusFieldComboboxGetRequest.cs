/*
 * GET request for the auto-status combobox of a workflow, tagged with EntityCode.Workflow. The
 * project ID comes from the path, while the entity code, the current status and an optional list
 * manager ID come from the query string.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Field.Edit
{
    [DataContract]
    [Api(Description = "Edit Field service")]
    [Route("/ui/projects/{ProjectId}/workflows/editfields/autostatus/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Workflow)]
    public class WorkflowAutoStatusFieldComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from the query string into the typed EntityCode, so the text sent must convert to
        /// that type.
        /// </summary>
        [DataMember(Name = "EntityCode")]
        [ApiMember(Name = "EntityCode", ParameterType = "query", IsRequired = true)]
        public EntityCode EntityCode { get; set; }

        /// <summary>
        /// Documented as required, but as a string it stays null when the query omits it.
        /// </summary>
        [DataMember(Name = "CurrentStatus")]
        [ApiMember(Name = "CurrentStatus", ParameterType = "query", IsRequired = true)]
        public string CurrentStatus { get; set; }

        /// <summary>
        /// Optional; a plain int, so leaving it out yields 0.
        /// </summary>
        [DataMember(Name = "ListManagerId")]
        [ApiMember(Name = "ListManagerId", ParameterType = "query", IsRequired = false)]
        public int ListManagerId { get; set; }

    }
}
