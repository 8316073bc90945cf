/*
 * Holds one test schedule as sent to clients: its timing (days, begin and end dates, run time),
 * its host and agents, its ownership and audit fields, counts of attached files and notes, custom
 * fields and ACL permissions. Each property carries an ApiMember attribute, which only feeds the
 * generated API metadata. The class has no logic and implements the ICustomFieldsDto,
 * IProjectSpecificDto, IAclGroupDto, IResponseDto and IIdentifiableDto interfaces.
 */
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Attributes;


namespace AlmeVia.Service.Entity.TestSchedules
{
    public class ResponseTestScheduleSingle : ICustomFieldsDto, IProjectSpecificDto, IAclGroupDto, IResponseDto, IIdentifiableDto
    {
        /// <summary>
        /// Id, ProjectId and the audit user IDs are plain ints and default to 0 when unset.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The Id of the test schedule", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int Id { get; set; }
        /// <summary>
        /// Nullable, so a schedule without a host sends null; the IsRequired flag on ApiMember only
        /// documents the field and enforces nothing.
        /// </summary>
        [ApiMember(Name = "HostId", Description = "The HostId of the test schedule", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int? HostId { get; set; }
        [ApiMember(Name = "Agents", Description = "The Agents of the test schedule", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Agents { get; set; }

        /// <summary>
        /// Declared as object, so its serialized shape follows the runtime type of the value
        /// assigned to it.
        /// </summary>
        [ApiMember(Name = "DaysRun", Description = "The DaysRun of the test schedule", ParameterType = "body", DataType = "string", IsRequired = true)]
        public object DaysRun { get; set; }

        /// <summary>
        /// DateBegin and DateEnd are both nullable, so a schedule may lack either bound.
        /// </summary>
        [ApiMember(Name = "DateBegin", Description = "The DateBegin of the test schedule", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
        public DateTime? DateBegin { get; set; }

        [ApiMember(Name = "DateEnd", Description = "The DateEnd of the test schedule", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
        public DateTime? DateEnd { get; set; }

        /// <summary>
        /// Kept as a string apart from the date range; this class does not parse or check the time
        /// of day.
        /// </summary>
        [ApiMember(Name = "TimeRun", Description = "The TimeRun of the test schedule", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string TimeRun { get; set; }

        [ApiMember(Name = "IsActive", Description = "The IsActive of the test schedule", ParameterType = "body", DataType = "bool", IsRequired = true)]
        public bool IsActive { get; set; }
        [ApiMember(Name = "ProjectId", Description = "The ProjectId of the test schedule", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "CreateUserId", Description = "The CreateUserId of the test schedule", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int CreateUserId { get; set; }
        [ApiMember(Name = "UpdateUserId", Description = "The UpdateUserId of the test schedule", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// DateUpdated and DateCreated are non-nullable and default to DateTime.MinValue when
        /// unset. LastScheduleDate below is nullable and stays null until a value is assigned.
        /// </summary>
        [ApiMember(Name = "DateUpdated", Description = "The DateUpdated of the test schedule", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
        public DateTime DateUpdated { get; set; }
        [ApiMember(Name = "DateCreated", Description = "The DateCreated of the test schedule", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
        public DateTime DateCreated { get; set; }
        [ApiMember(Name = "LastScheduleDate", Description = "The LastScheduleDate of the test schedule", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
        public DateTime? LastScheduleDate { get; set; }
        [ApiMember(Name = "Title", Description = "The title of the test schedule", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Title { get; set; }

        /// <summary>
        /// OwnerUserId holds an ID, while OwnerName, OpenedByName, HostName and UserName hold names
        /// sent alongside the IDs.
        /// </summary>
        [ApiMember(Name = "OwnerUserId", Description = "The OwnerUserId of the test schedule", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int OwnerUserId { get; set; }

        [ApiMember(Name = "OwnerName", Description = "The OwnerName of the test schedule", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string OwnerName { get; set; }

        [ApiMember(Name = "OpenedByName", Description = "The OpenedByName of the test schedule", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string OpenedByName { get; set; }

        [ApiMember(Name = "DateOpened", Description = "The DateOpened of the test schedule", ParameterType = "body", DataType = "DateTime", IsRequired = true)]
        public DateTime DateOpened { get; set; }

        [ApiMember(Name = "HostName", Description = "The HostName of the test schedule", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string HostName { get; set; }

        [ApiMember(Name = "UserName", Description = "The UserName of the test schedule", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string UserName { get; set; }

        /// <summary>
        /// NbrFiles and NbrNotes are plain counts that default to 0.
        /// </summary>
        [ApiMember(Name = "NbrFiles", Description = "The NbrFiles of the test schedule", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int NbrFiles { get; set; }

        [ApiMember(Name = "NbrNotes", Description = "The NbrNotes of the test schedule", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int NbrNotes { get; set; }

        /// <summary>
        /// Stays null when no custom fields are assigned; the CustomFields attribute tags the
        /// property in addition to the ApiMember documentation.
        /// </summary>
        [ApiMember(Name = "CustomFields",
            Description = "An array of objects that describe the test configuration's custom fields and their values",
            ParameterType = "body",
            DataType = "Array",
            IsRequired = false)]
        [CustomFields]
        public IEnumerable<CustomField> CustomFields { get; set; }

        /// <summary>
        /// Documented as AclPermissions, but ApiMember does not rename the property, so its
        /// serialized name follows __permissions.
        /// </summary>
        [ApiMember (Name="AclPermissions", Description="Permissions sum of Read, Update, Delete and Add.", ParameterType = "body", DataType = "PermissionsDto", IsRequired = true)]
        public Permissions __permissions { get; set; }
    }
}
