using System.ComponentModel;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.TestParams;

namespace AlmeVia.Service.Entity.TestSetItems
{
    /// <summary>
    /// Defines a call, which posts/updates a collection of test set items
    /// </summary>
    [Api("TestSetItem Service")]
    [Route("/api/v1/projects/{ProjectId}/testsets/{Id}/items", ApiVerb.Put, Summary = "Updates a list of test set items (tests)", Notes = "The authenticating user must have the <i>Update</i> privilege for the <i>Test Sets</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class RequestTestSetItemPut : IRequestDto, IIdentifiableDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Gets or sets the test set ID
        /// </summary>
        [ApiMember(Name="Id", Description = "The ID of the test set you want to update items in", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The project ID
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test set", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// A list of the test set items to add
        /// </summary>
        [Description("A list of the test set items to add")]
        public TestSetItemEntity[] Items { get; set; }
    }
}
