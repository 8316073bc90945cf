/*
 * Describes a GET under the test set route, at testfields rather than gridfields, returning a
 * ResponseGridFieldCollection for a project. It takes no query flags, so ProjectId from the path
 * is its only input.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.TestSet
{
    using System.Runtime.Serialization;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using Service.Entity.UI.TestSet;

    #region API model

    [DataContract]
    [Api(Description = "Grid field service")]
    [Route("/ui/projects/{ProjectId}/testsets/testfields", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetTestsFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion API model
}
