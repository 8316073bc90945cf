/*
 * Defines the POST request that finishes one exploratory test, with both route values read from
 * the URL path and an ExploratoryTestFinishResponse declared as its reply.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.ExploratoryTesting
{
    /// <summary>
    /// Finishes an exploratory test; tagged with the exploratory testing entity code, unlike the
    /// start, stop and reset requests.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}/finish", "POST")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTest)]
    public class ExploratoryTestFinishPostRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ExploratoryTestFinishResponse>
    {
        /// <summary>
        /// Bound from the {ProjectId} route segment and marked required for both serialization and
        /// the API description.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from the {Id} route segment; it names the exploratory test to finish.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
