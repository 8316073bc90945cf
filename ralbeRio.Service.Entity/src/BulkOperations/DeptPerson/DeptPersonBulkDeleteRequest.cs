/*
 * Handles bulk deletion of persons through POST /ui/persons/bulkdelete and answers with a
 * BulkOperationsResponse. It implements the bulk interfaces directly instead of extending
 * BulkDeleteBaseRequest, so it carries no ProjectId and its route has no project segment.
 */
using ralbeRio.Service.Entity.BulkOperations.Response;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.BulkOperations.DeptPerson
{
    [DataContract]
    [Api(Description = "PersonsBulkOperations service")]
    [ServiceStack.ServiceHost.Route("/ui/persons/bulkdelete", Summary = "Deletes multiple persons", Verbs = "POST")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonBulkDeleteRequest : IRequestDto, IReturn<BulkOperationsResponse>, IBulkDto, IIdsDto
    {
        [DataMember(Name = "Ids")]
        [Description("An array of entity's Id")]
        public Int32[] Ids { get; set; }
    }
}
