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
    /// Defines a service call, which posts test set items
    /// </summary>
    [Api("TestSetItem Service")]
    [Route("/api/v1/projects/{ProjectId}/testsets/{Id}/items", ApiVerb.Post, Summary = "Adds test set items (tests) to a test set", Notes = "The authenticating user must have the <i>Update</i> privilege for the <i>Test Sets</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class RequestTestSetItemPost : IRequestDto, IIdentifiableDto, IProjectSpecificDto, IReturn<ResponseTestSetItemCollection>
    {
        /// <summary>
        /// Gets or sets the test set ID
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the test set you want to add an item to", ParameterType = "path", DataType = "int", IsRequired = true)]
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

    /// <summary>
    /// One item for the add and replace calls. Unlike the patch entity, every property is a plain
    /// auto-property, so an omitted field takes its type default (0, false, null) and cannot be
    /// told apart from one sent with that value. TestId is serialized here, while the patch entity
    /// ignores it.
    /// </summary>
    public class TestSetItemEntity : IRequestDto, IRequestTestSetItemWrite
    {
        /// <summary>
        /// The ID of the test to which the test set item corresponds
        /// </summary>
        [Description("The ID of the test to which the test set item corresponds")]
        public int TestId { get; set; }

        /// <summary>
        /// Specifies whether the test set item is enabled (active)
        /// </summary>
        [Description("Specifies whether the test set item is enabled (active)")]
        public bool? IsActive { get; set; }

        /// <summary>
        /// Specifies whether the test set run will stop when the item fails
        /// </summary>
        [Description("Specifies whether the test set run will stop when the item fails")]
        public bool IsStoppedOnFail { get; set; }

        /// <summary>
        /// The ID of the user to whom the item is assigned
        /// </summary>
        [Description("The ID of the user to whom the item is assigned")]
        public int AssigneeUserId { get; set; }

        /// <summary>
        /// The ID of the host to which the item is assigned
        /// </summary>
        [Description("The ID of the host to which the item is assigned")]
        public int DefaultHostId { get; set; }

        /// <summary>
        /// Represents a dictionary of parameter's values accessed by names
        /// </summary>
        [Description("Represents a dictionary of parameter's values accessed by names")]
        public TestParamsDto[] TestSetItemParams { get; set; }
    }
}
