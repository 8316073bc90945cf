/*
 * Row types for the sync entities GET. Each ProjectSynchronizeEntityResponse gives an entity code
 * and name, four booleans naming the configuration kinds (workflows, folders, choice lists, custom
 * fields), and an array of per-field rows. Each ProjectSynchronizeEntityCustomFieldResponse row
 * holds a number, name, type and an Error string.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Project.Synchronize
{
    [DataContract]
    [Api("... related to sync projects")]
    public class ProjectSynchronizeEntityResponse : IResponseDto
    {
        [DataMember(Name = "EntityCode")]
        public string EntityCode { get; set; }
        [DataMember(Name = "EntityName")]
        public string EntityName { get; set; }
        [DataMember(Name = "Workflows")]
        public bool Workflows { get; set; }
        [DataMember(Name = "Folders")]
        public bool Folders { get; set; }
        [DataMember(Name = "ChoiceLists")]
        public bool ChoiceLists { get; set; }
        [DataMember(Name = "CustomFields")]
        public bool CustomFields { get; set; }
        /// <summary>
        /// An array that may be null; it is a separate member from the CustomFields bool above, and
        /// nothing in this type keeps the two consistent.
        /// </summary>
        [DataMember(Name = "CustomFieldsList")]
        public ProjectSynchronizeEntityCustomFieldResponse[] CustomFieldsList { get; set; }
    }
    [DataContract]
    public class ProjectSynchronizeEntityCustomFieldResponse : IResponseDto
    {
        /// <summary>
        /// Stored as short, so field numbers range from -32768 to 32767.
        /// </summary>
        [DataMember(Name = "FieldNumber")]
        public short FieldNumber { get; set; }
        [DataMember(Name = "FieldName")]
        public string FieldName { get; set; }
        [DataMember(Name = "FieldType")]
        public string FieldType { get; set; }
        /// <summary>
        /// Error belongs to each row, so one field can report a problem while the other rows in the
        /// same response stay normal.
        /// </summary>
        [DataMember(Name = "Error")]
        public string Error { get; set; }
    }
}
