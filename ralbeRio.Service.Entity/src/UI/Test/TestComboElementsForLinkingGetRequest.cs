using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.Test
{
    /// <summary>
    /// Test combo elements request class
    /// </summary>
    [DataContract()]
    [Api(Description = "Test service")]
    [Route("/ui/projects/{ProjectId}/tests/comboelementsforlinking", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestComboElementsForLinkingGetRequest : IRequestComboForLinking, IFolderIdDto, IReturn<ElementsForLinkingResponseCollection>, IRelatedTo<ZALNETIA.Common.Domain.Test>, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets ProjectId of the test.
        /// </summary>
        /// <values>
        /// ProjectId of the test.
        /// </values>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets folder id.
        /// </summary>
        /// <value>
        /// The folder id.
        /// </value>
        [DataMember(Name = "FolderId", IsRequired = false)]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the test", ParameterType = "query", IsRequired = false)]
        public int? FolderId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether closed tests are hidden.
        /// </summary>
        [DataMember(Name = "DontShowClosed")]
        [ApiMember(Name = "DontShowClosed", Description = "", ParameterType = "query")]
        public bool DontShowClosed { get; set; }

        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        [DataMember(Name = "Search")]
        [ApiMember(Name = "Search", Description = "", ParameterType = "query")]
        public string Search { get; set; }
    }
}
