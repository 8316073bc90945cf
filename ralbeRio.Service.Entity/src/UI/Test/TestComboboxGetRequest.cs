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
    /// Gets tests to show in the combobox control
    /// </summary>
    [DataContract]
    [Api(Description = "Test service")]
    [Route("/ui/projects/{ProjectId}/tests/combobox", "GET", Summary = "Returns tests for combobox",
        Notes = "The project with the specified ID must exist.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestComboboxGetRequest : IRequestCombobox, IReturn<ComboboxResponse>, IProjectSpecificDto, IFolderIdDto, IFilterIdDto, IRelatedTo<ZALNETIA.Common.Domain.Test>
    {
        /// <summary>
        /// Identifier of the project the test belongs to.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test belongs to",
            ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The Id of the folder to get tests for.
        /// </summary>
        [DataMember(Name = "FolderId", IsRequired = true)]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the test", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// The identifier of a filter to get tests for.
        /// </summary>
        /// <value>
        /// The identifier of the filter.
        /// </value>
        [DataMember(Name = "FilterId", IsRequired = true)]
        [ApiMember(Name = "FilterId", Description = "", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// The queryString used to filter tests
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Determines whether include inactive tests to the response
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "", ParameterType = "query")]
        public bool ShowInactive { get; set; }

        /// <summary>
        /// The number of entries to skip
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", Description = "The number of entries to skip before return", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// No more than the Limit of entries will be returned
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", Description = "The maximum number of entries to return", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Determines whether to save test step filters used to view tests
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }
    }
}
