using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Test
{
    /// <summary>
    /// Saves test step filters to use when viewing tests
    /// </summary>
    [DataContract]
    [Api(Description = "Test service")]
    [Route("/ui/projects/{ProjectId}/tests/stepsfilters", "POST", Summary = "Add test",
        Notes = "*test service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestStepsFilterSettingsPostRequest : IRequestPost, IReturnVoid, IProjectSpecificDto, 
        IRelatedTo<ZALNETIA.Common.Domain.Test>
    {
        /// <summary>
        /// Identifier of the project.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Identifier of the folder.
        /// </summary>
        [DataMember(Name = "FolderId", IsRequired = true)]
        public int FolderId { get; set; }

        /// <summary>
        /// Identifier of the filter.
        /// </summary>
        [DataMember(Name = "FilterId", IsRequired = true)]
        public int FilterId { get; set; }

        /// <summary>
        /// Identifier of the test.
        /// </summary>
        [DataMember(Name = "TestId", IsRequired = true)]
        public int TestId { get; set; }
    }
}
