using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.FastEditAudit
{
    /// <summary>
    /// Wrapper for Fast Edit Audit records
    /// </summary>
    [DataContract]
    [Api]
    public class FastEditAuditResponse : IResponseDto
    {
        /// <summary>
        /// Date and time when this record was created
        /// </summary>
        [DataMember(Name = "DateCreated")]
        [Description("The date and time when the record about the entity was created")]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Description of the entity
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("Description of the entity")]
        public string Description { get; set; }

        /// <summary>
        /// The unique identifier of the source
        /// </summary>
        [DataMember(Name = "SourceId")]
        [Description("The unique identifier of the source")]
        public int SourceId { get; set; }

        /// <summary>
        /// The unique identifier of the source project
        /// </summary>
        [DataMember(Name = "SourceProjectId")]
        [Description("The unique identifier of the source project")]
        public int SourceProjectId { get; set; }

        /// <summary>
        /// The name of the source project
        /// </summary>
        [DataMember(Name = "SourceProject")]
        [Description("The name of the source project")]
        public string SourceProject { get; set; }

        /// <summary>
        /// The unique identifier of the source folder
        /// </summary>
        [DataMember(Name = "SourceFolderId")]
        [Description("The unique identifier of the source folder")]
        public int SourceFolderId { get; set; }

        /// <summary>
        /// The name of the source folder
        /// </summary>
        [DataMember(Name = "SourceFolder")]
        [Description("The name of the source folder")]
        public string SourceFolder { get; set; }

        /// <summary>
        /// The unique identifier of the destination
        /// </summary>
        [DataMember(Name = "DestinationId")]
        [Description("The unique identifier of the destination")]
        public int DestinationId { get; set; }

        /// <summary>
        /// The unique identifier of the destination project
        /// </summary>
        [DataMember(Name = "DestinationProjectId")]
        [Description("The unique identifier of the destination project")]
        public int DestinationProjectId { get; set; }

        /// <summary>
        /// The name of the destination project
        /// </summary>
        [DataMember(Name = "DestinationProject")]
        [Description("The name of the destination project")]
        public string DestinationProject { get; set; }

        /// <summary>
        /// The unique identifier of the destination folder
        /// </summary>
        [DataMember(Name = "DestinationFolderId")]
        [Description("The unique identifier of the destination folder")]
        public int DestinationFolderId { get; set; }

        /// <summary>
        /// The name of the destination folder
        /// </summary>
        [DataMember(Name = "DestinationFolder")]
        [Description("The name of the destination folder")]
        public string DestinationFolder { get; set; }

        /// <summary>
        /// The unique identifier of the user who update the fast edit audit
        /// </summary>
        [DataMember(Name = "UpdateUserId")]
        [Description("The unique identifier of the user who last updated the entity")]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// The name of the user who update the fast edit audit
        /// </summary>
        [DataMember(Name = "UserName")]
        [Description("The name of the user who last updated the entity")]
        public string UserName { get; set; }
    }
}
