/*
 * Response shapes returned for DeptPersonProjectsGetRequest: a collection wrapper carries the
 * shared CollectionResponseMetadata plus a list of single entries, each pairing a project Id and
 * name with a security group Id and name. All members are serialized under explicit DataMember
 * names, so renaming a property keeps the wire format, while changing a Name value changes it for
 * clients.
 */
namespace ralbeRio.Service.Entity.UI.Person.DeptPerson
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Коллекция проектов сотрудника
    /// </summary>
    [DataContract]
    [Api]
    public class DeptPersonProjectsResponseCollection : IResponseDto
    {
        /// <inheritdoc />
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Marked required like Metadata, so the member is expected in every payload, as an empty
        /// list when there are no projects.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        public List<DeptPersonProjectsResponseSingle> Results { get; set; }
    }

    /// <summary>
    /// Проект сотрудника
    /// </summary>
    [DataContract]
    [Api]
    public class DeptPersonProjectsResponseSingle : IResponseDto
    {
        /// <inheritdoc />
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "ProjectName")]
        public string ProjectName { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "SecurityGroupId")]
        public int SecurityGroupId { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "SecurityGroupName")]
        public string SecurityGroupName { get; set; }
    }
}
