/*
 * Defines the wire contract for saving and reading a list's title layout within a project and list
 * manager. The POST request binds the project id and list manager id from the route path. It
 * carries seven layout parts as plain strings: a prefix, three field slots, the two separators
 * between those slots, and a suffix. The response echoes the same parts but returns each field
 * slot as a ComboboxItem. It also adds AllFields, an array of that same ComboboxItem type, and a
 * Saved flag.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.List.TitleSetup
{
    /// <summary>
    /// Request for manage list
    /// </summary>
    [DataContract]
    [Api("List service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/titlesetup", "POST",
        Summary = @"Save List Title Setup",
        Notes = @"The project with the specified ID must exist. The authenticating user must have the Add privilege for Lists.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.List)]
    public class ListTitleSetupPostRequest : IRequestPost, IProjectSpecificDto, IListManagerIdDto, IRelatedTo<ZALNETIA.Common.Domain.List>
    {
        /// <summary>
        /// Id of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The Id of the project")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id of the list manager the current list belongs to
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", ParameterType = "path", IsRequired = true, Description = "ListManager Id the current list belongs to")]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Prefix
        /// </summary>
        [DataMember(Name = "Prefix")]
        [Description("Prefix")]
        public string Prefix { get; set; }

        /// <summary>
        /// Field1
        /// </summary>
        [DataMember(Name = "Field1")]
        [Description("Field1")]
        public string Field1 { get; set; }

        /// <summary>
        /// Separator1
        /// </summary>
        [DataMember(Name = "Separator1")]
        [Description("Separator1")]
        public string Separator1 { get; set; }

        /// <summary>
        /// Field2
        /// </summary>
        [DataMember(Name = "Field2")]
        [Description("Field2")]
        public string Field2 { get; set; }

        /// <summary>
        /// Separator2
        /// </summary>
        [DataMember(Name = "Separator2")]
        [Description("Separator2")]
        public string Separator2 { get; set; }

        /// <summary>
        /// Field3
        /// </summary>
        [DataMember(Name = "Field3")]
        [Description("Field3")]
        public string Field3 { get; set; }

        /// <summary>
        /// Suffix
        /// </summary>
        [DataMember(Name = "Suffix")]
        [Description("Suffix")]
        public string Suffix { get; set; }
    }

    /// <summary>
    /// Update List Title Setup response.
    /// </summary>
    public class ListTitleSetupResponse : IResponseDto
    {
        /// <summary>
        /// Array of ComboboxItem, the same type as Field1 to Field3 below.
        /// ListTitleSetupPostRequest has no matching member and sends its slots as strings, so the
        /// ComboboxItem form of the fields exists only in the reply.
        /// </summary>
        [DataMember(Name = "AllFields")]
        [Description("AllFields")]
        public ComboboxItem[] AllFields { get; set; }

        /// <summary>
        /// Prefix
        /// </summary>
        [DataMember(Name = "Prefix")]
        [Description("Prefix")]
        public string Prefix { get; set; }

        /// <summary>
        /// Field1
        /// </summary>
        [DataMember(Name = "Field1")]
        [Description("Field1")]
        public ComboboxItem Field1 { get; set; }

        /// <summary>
        /// Separator1
        /// </summary>
        [DataMember(Name = "Separator1")]
        [Description("Separator1")]
        public string Separator1 { get; set; }

        /// <summary>
        /// Field2
        /// </summary>
        [DataMember(Name = "Field2")]
        [Description("Field2")]
        public ComboboxItem Field2 { get; set; }

        /// <summary>
        /// Separator2
        /// </summary>
        [DataMember(Name = "Separator2")]
        [Description("Separator2")]
        public string Separator2 { get; set; }

        /// <summary>
        /// Field3
        /// </summary>
        [DataMember(Name = "Field3")]
        [Description("Field3")]
        public ComboboxItem Field3 { get; set; }

        /// <summary>
        /// Suffix
        /// </summary>
        [DataMember(Name = "Suffix")]
        [Description("Suffix")]
        public string Suffix { get; set; }

        /// <summary>
        /// Only member of the reply that reports the outcome of the save. As a bool it is false
        /// unless something sets it, so a response built without touching it reads as not saved.
        /// </summary>
        [DataMember(Name = "Saved")]
        [Description("Saved")]
        public bool Saved { get; set; }
    }
}
