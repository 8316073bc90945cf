/*
 * Request DTO that sends a list of named field widths to the project-level steps/columns route by
 * PATCH. It needs only the ProjectId from the path and returns nothing.
 */
namespace ralbeRio.Service.Entity.UI.TestStep
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain;
    using ServiceStack.ServiceHost;

    [DataContract]
    [Api(Description = "TestStep service")]
    [Route("/ui/projects/{ProjectId}/tests/steps/columns", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.TestStep)]
    public class TestStepPatchWidthsRequest : IRequestPost, IProjectSpecificDto, IReturnVoid, IRelatedTo<TestStep>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Fields is not marked required, so it may be absent and then deserializes as null.
        /// </summary>
        [DataMember(Name = "Fields")]
        public TestStepFieldWidthItem[] Fields { get; set; }
    }

    /// <summary>
    /// A single pair of a field name and its integer width.
    /// </summary>
    public class TestStepFieldWidthItem : IRequestDto
    {
        public string Name { get; set; }

        public int Width { get; set; }
    }
}
