/*
 * Carries a bulk delete: the project taken from the route path and the ids to remove, answered
 * with a BulkOperationsResponse. Unlike the update request, it has no rules, folder flag or target
 * project.
 */
using System;
using System.ComponentModel;
using ralbeRio.Service.Entity.BulkOperations.Response;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using ServiceStack.ServiceInterface.ServiceModel;

namespace ralbeRio.Service.Entity.BulkOperations.BaseRequests
{
    [DataContract]
    public class BulkDeleteBaseRequest : IRequestDto, IReturn<BulkOperationsResponse>, IBulkDto, IProjectSpecificDto, IIdsDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the entity belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// This member is not marked required, so a payload may leave it out and it stays null.
        /// </summary>
        [DataMember(Name = "Ids")]
        [Description("An array of entity's Id")]
        public Int32[] Ids { get; set; }
    }
}
