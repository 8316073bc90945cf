/*
 * Defines the POST request for the /ui/projects/{ProjectId}/tests/{Id}/steps/checkrecursion route,
 * which submits a batch of steps to be checked for recursion. ServiceStack fills Id and ProjectId
 * from the path segments and Items from the body. The IReturn marker ties the request to a
 * CollectionResponseBase of TestStepCheckRecursionResponse, so typed clients know the reply shape.
 * Items is not marked required, so a body without it leaves the array null.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.TestStep
{
    /// <summary>
    /// The marker interfaces let shared code treat this DTO as a POST, entity-id and project-scoped
    /// request. Id and ProjectId must keep these names, or they no longer bind to the {Id} and
    /// {ProjectId} route placeholders.
    /// </summary>
    [DataContract()]
    [Api(Description = "TestStep service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/steps/checkrecursion", "POST", Summary = "Check recursion call test", Notes = "*TestStep service notes*")]
    [EntityCodeSpecificRequest(EntityCode.TestStep)]
    public class TestStepCheckRecursionRequest : IRequestPost, IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturn<CollectionResponseBase<TestStepCheckRecursionResponse>>, IReturn, IRelatedTo<ZALNETIA.Common.Domain.TestStep>
    {
        #region Fields
        /// <summary>
        /// Id of Test Verion to check
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Id of project where Test Verion is located
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The CHeck items array
        /// </summary>
        [DataMember(Name = "Items")]
        [Description("An array of the steps for Check operation")]
        public TestStepForCheckRecursion[] Items { get; set; }
        #endregion

    }
}
