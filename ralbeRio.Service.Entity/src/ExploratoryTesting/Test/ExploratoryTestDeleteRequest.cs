/*
 * Describes the HTTP DELETE request for one exploratory test, addressed by project id and test id
 * in the URL path. It holds no logic: the Route attribute maps the path placeholders onto the two
 * integer properties, and IReturnVoid declares that no typed response body comes back.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Test
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Interfaces;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Shares its route template with the GET and PATCH request types; the DELETE verb alone
    /// selects this type.
    /// </summary>
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    [DataContract]
    [Api(Description = "Test service")]
    [Route("/ui/projects/{ProjectId}/exploratorytests/{Id}", "DELETE", Summary = "Delete test", Notes = "*test service notes*")]
    public class ExploratoryTestDeleteRequest : IRequestDelete<int>, IRequestById<int>, IReturnVoid, IRelatedTo<ExploratoryTest>, IEntityIdSpecificDto<int>, IProjectSpecificDto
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
