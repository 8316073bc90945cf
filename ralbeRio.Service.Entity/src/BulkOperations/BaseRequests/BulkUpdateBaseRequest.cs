/*
 * Describes a bulk update: the project, the entity ids, and a list of rules, each naming a field
 * and an operation to run on it. Each Operation pairs an action type from BulkOperationActions
 * with Search and Value strings. The copy and move requests derive from this class, so Rules and
 * KeepFoldersStructure travel with them too.
 */
using ralbeRio.Service.Entity.BulkOperations.Response;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.ServiceModel;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.BaseRequests
{
    [DataContract]
    public class BulkUpdateBaseRequest : IRequestDto, IReturn<BulkOperationsResponse>, IBulkDto, IProjectSpecificDto, IIdsDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the entity belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Ids")]
        [Description("An array of entity's Id")]
        public Int32[] Ids { get; set; }

        /// <summary>
        /// This member is not marked required; when it is omitted it stays null rather than
        /// becoming an empty array.
        /// </summary>
        [DataMember(Name = "Rules")]
        [Description("An array of rules to update")]
        public Rule[] Rules { get; set; }
        /// <summary>
        /// As a bool it is false when the payload omits it.
        /// </summary>
        [DataMember(Name = "KeepFoldersStructure")]
        [Description("Keep the folders structure on copy or move")]
        public bool KeepFoldersStructure { get; set; }
    }

    /// <summary>
    /// Pairs one field name with the operation to apply to that field.
    /// </summary>
    public class Rule: IRequestDto
    {
        [DataMember(Name = "Field")]
        [Description("A name of field to update")]
        public string Field { get; set; }

        [DataMember(Name = "Operation")]
        [Description("Information about operation")]
        public Operation Operation { get; set; }
    }

    /// <summary>
    /// Type picks the action, while Search and Value are its string operands.
    /// </summary>
    public class Operation : IRequestDto
    {
        [DataMember(Name = "Type")]
        [Description("A type of operation")]
        public ZALNETIA.Common.Domain.BulkOperations.BulkOperationActions Type { get; set; }

        [DataMember(Name = "Search")]
        [Description("A phrase to be used for replacement")]
        public string Search { get; set; }

        [DataMember(Name = "Value")]
        [Description("A phrase to be replaced")]
        public string Value { get; set; }
    }
}
