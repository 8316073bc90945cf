using System;
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

// ReSharper disable once CheckNamespace

namespace AlmeVia.Service.Entity.TestConfigurations
{
    /// <summary>
    /// The response to a request to retrieve one or more test configuration from the Test Library.
    /// </summary>
    public class ResponseTestConfigurationSingle : ICustomFieldsDto, IProjectSpecificDto, IAclGroupDto, IResponseDto, IIdentifiableDto, IHasFolderDto
    {
        /// <summary>
        /// Gets or sets the unique identifier of the test configuration.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The unique identifier of the test configuration", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the ID of the folder to which the test configuration belongs.
        /// </summary>
        [ApiMember(Name = "FolderId", Description = "The ID of the folder to which the test configuration belongs", ParameterType = "body", DataType = "int", IsRequired = false)]
        public int? FolderId { get; set; }

        /// <summary>
        /// Gets or sets the title of the test configuration.
        /// </summary>
        [ApiMember(Name = "Title", Description = "The title of the test configuration", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the description of the test configuration.
        /// </summary>
        [ApiMember(Name = "Description", Description = "The test configuration description", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the status of the test configuration.
        /// </summary>
        [ApiMember(Name = "IsActive", Description = "Is test configuration active or not", ParameterType = "body", DataType = "bool", IsRequired = true)]
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the ID of the user who created the test configuration.
        /// </summary>
        [ApiMember(Name = "CreateUserId", Description = "The ID of the user who created the test configuration", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int CreateUserId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the last user who modified the test configuration.
        /// </summary>
        [ApiMember(Name = "UpdateUserId", Description = "The ID of the last user who modified the test configuration", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// Gets or sets the date the test configuration was created.
        /// </summary>
        [ApiMember(Name = "DateCreated", Description = "The date when the test configuration was created", ParameterType = "body", DataType = "Date", IsRequired = true)
        ]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Gets or sets the date the test configuration was last modified.
        /// </summary>
        [ApiMember(Name = "DateUpdated", Description = "The date when the test configuration was last modified", ParameterType = "body", DataType = "Date", IsRequired = true)]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// Gets or sets the ID of the user who owns the test configuration.
        /// </summary>
        [ApiMember(Name = "OwnerUserId", Description = "The ID of the user who owns the test configuration", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// Gets or sets the name of the user who owns the test configuration.
        /// </summary>
        [ApiMember(Name = "OwnerName", Description = "The name of the user, who owns the test configuration, in the Last name, First name format.", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string OwnerName { get; set; }

        /// <summary>
        /// Gets or sets the Number of Files not Secured.
        /// </summary>
        [ApiMember(Name = "NbrFilesNotSecured", Description = "NbrFilesNotSecured", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int NbrFilesNotSecured { get; set; }

        /// <summary>
        /// Gets or sets the name of the folder to which the test configuration belongs.
        /// </summary>
        [ApiMember(Name = "FolderName", Description = "The name of the folder to which the test configuration belongs", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string FolderName { get; set; }

        /// <summary>
        /// Gets or sets the name of the last user who updated the test configuration.
        /// </summary>
        [ApiMember(Name = "UserName", Description = "The name of the last user, who updated the test configuration, in the Last name, First name format", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the number of files attached to the test configuration.
        /// </summary>
        [ApiMember(Name = "NbrFiles", Description = "The number of files attached to the test configuration", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int NbrFiles { get; set; }

        /// <summary>
        /// Gets or sets the number of notes attached to the test configuration.
        /// </summary>
        [ApiMember(Name = "NbrNotes", Description = "The number of notes attached to the test configuration", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int NbrNotes { get; set; }

        /// <summary>
        /// Gets or sets the description of the latest note attached to the test configuration.
        /// </summary>
        [ApiMember(Name = "NotesDescription", Description = "The latest note attached to the test configuration", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string NotesDescription { get; set; }

        /// <summary>
        /// Gets or sets the original ID of the test configuration as it was specified in an external file before the test configuration was imported to the product. If the test configuration was not imported, is 0.
        /// </summary>
        [ApiMember(Name = "OriginalId", Description = "The original ID of the test configuration as it was specified in an external file before the test configuration was imported to the product. If the test configuration was not imported, 0", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int OriginalId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the operation that imported the test configuration from an external file to the Test Library. If the test configuration was not imported, is 0.
        /// </summary>
        [ApiMember(Name = "ImportId", Description = "The ID of the operation that imported the test configuration from an external file to the Test Library. If the test configuration was not imported, is 0", ParameterType = "body", DataType = "int", IsRequired = true)]
        public int ImportId { get; set; }

        /// <summary>
        /// Gets or sets the ID of the project that contains the test configuration.
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "Id of a project the test configuration belongs to.", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Cross Browser Testing is the test configuration enabled ... or not.
        /// </summary>
        [ApiMember(Name = "IsCBT", Description = "Is CrossBrowserTesting", ParameterType = "body", DataType = "bool", IsRequired = true)]
        public bool IsCBT { get; set; } 

        /// <summary>
        /// OperatingSystem
        /// </summary>
        [ApiMember(Name = "OperatingSystem", Description = "Operating system", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string OperatingSystem { get; set; }

        /// <summary>
        /// Browser
        /// </summary>
        [ApiMember(Name = "Browser", Description = "Browser", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Browser { get; set; }

        /// <summary>
        /// Resolution
        /// </summary>
        [ApiMember(Name = "Resolution", Description = "Resolution", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Resolution { get; set; }

        /// <summary>
        /// Gets or sets the custom fields associated with the test configuration.
        /// </summary>
        [ApiMember(Name = "CustomFields", Description = "An array of objects that describe the test configuration's custom fields and their values", ParameterType = "body", DataType = "Array", IsRequired = false)]
        [CustomFields]
        public IEnumerable<CustomField> CustomFields
        {
            // Marked with [CustomFields], so the property carries that attribute's handling and
            // reports as optional in the API docs.
            get; 
            set;
        }

        /// <summary>
        /// Gets or sets the ACL permissions (sum of Read, Update, Delete and Add) of specific security group (customer must specify group id parameters and type in request) or default customer privileges if rule is satisfied.
        /// </summary>
        [ApiMember(Name = "AclPermissions", Description = "Permissions sum of Read, Update, Delete and Add.", ParameterType = "body", DataType = "PermissionsDto", IsRequired = true)]
        public Permissions __permissions
        {
            // Exposed in the API docs as "AclPermissions" but declared as __permissions; any
            // change to the property name must keep the two consistent. The value is the
            // permission sum described in the summary above.
            get; 
            set;
        }
    }
}
