/*
 * Describes the HTTP GET request that fetches a single exploratory test by its id within a
 * project. ServiceStack fills ProjectId and Id from the route placeholders, and
 * IReturn<ExploratoryTestResponseSingle> tells typed clients which response type to deserialize.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Test
{
    /// <summary>
    /// Uses the same path as the DELETE and PATCH requests, and a GET to it is routed here. Both
    /// ids are ints, so they stay 0 if nothing binds them.
    /// </summary>
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    [DataContract]
    [Api(Description = "Test service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}", "GET", Summary = "Get test",
        Notes = "*test service notes*")]
    public class ExploratoryTestGetByIdRequest : IRequestById<int>, IReturn<ExploratoryTestResponseSingle>, IRelatedTo<ExploratoryTest>, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        #region DataMembers
        /// <summary>
        /// Gets or sets the id of this test
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the id of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion
    }
}
