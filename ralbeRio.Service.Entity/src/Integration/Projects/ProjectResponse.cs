/*
 * Describes one project in the project list, with an int Id and per-entity sync flags.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Projects
{
    [DataContract]
    [Api]
    public class ProjectResponse : IResponseDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "Id")]
        [Description("The Id of the project")]
        public int Id { get; set; }

        [DataMember(Name = "Name")]
        [Description("The name of the project")]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so each flag can be true, false or null; null is distinct from false and needs
        /// its own check.
        /// </summary>
        [DataMember(Name = "BugsSynced")]
        [Description("Specifies whether bugs is synced")]
        public bool? BugsSynced { get; set; }

        [DataMember(Name = "RequirementsSynced")]
        [Description("Specifies whether requirements is synced")]
        public bool? RequirementsSynced { get; set; }
    }
}
