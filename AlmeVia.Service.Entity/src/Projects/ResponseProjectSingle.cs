/*
 * Carries one project back to a client, both as the reply to the single-project GET and as each
 * element of the project list. Every field is a non-nullable value or a string, so counts, dates
 * and IsActive always serialize with a value, even when the source left them unset.
 */
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System;

namespace AlmeVia.Service.Entity.Projects
{
    [Api("Project Service")]
    public class ResponseProjectSingle : IAclGroupDto, IResponseDto
    {
        /// <summary>
        /// Id is the same number the project routes take as ProjectId.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The unique identifier of the project", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int Id { get; set; }
        [ApiMember(Name = "ProjName", Description = "The project name", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string ProjName { get; set; }
        [ApiMember(Name = "DeptId", Description = "The department ID", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int DeptId { get; set; }
        [ApiMember(Name = "DeptName", Description = "The department name", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string DeptName { get; set; }
        /// <summary>
        /// This is documented under the name AclPermissions while the property itself is
        /// __permissions, the same pairing as the task response.
        /// </summary>
        [ApiMember(Name = "AclPermissions", Description = "Permissions sum of Read, Update, Delete and Add.",
            ParameterType = "body", DataType = "PermissionsDto", IsRequired = true)]
        public Permissions __permissions { get; set; }
        [ApiMember(Name = "DateCreated", Description = "The date and time when the project was created", ParameterType = "body", DataType = "Date", IsRequired = true)]
        public DateTime DateCreated { get; set; }
        [ApiMember(Name = "DateUpdated", Description = "The date and time when the project was last updated", ParameterType = "body", DataType = "Date", IsRequired = true)]
        public DateTime DateUpdated { get; set; }
        /// <summary>
        /// IsActive false marks a hidden or archived project; access filtering on the list is a
        /// separate matter.
        /// </summary>
        [ApiMember(Name = "IsActive", Description = "Specifies whether the project is active or hidden (archived)", ParameterType = "body", DataType = "bool", IsRequired = true)]
        public bool IsActive { get; set; }
        /// <summary>
        /// NbrFiles and NbrNotes are plain ints here, whereas the task response makes its counts
        /// nullable.
        /// </summary>
        [ApiMember(Name = "NbrFiles", Description = "The number of files attached to the project", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int NbrFiles { get; set; }
        [ApiMember(Name = "NbrNotes", Description = "The number of notes attached to the project", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int NbrNotes { get; set; }
    }
}
