using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.Test
{
    #region TestFoldersFolderNameComboboxGetRequest

    /// <summary>
    /// Represents a request to acquire the list of Test folders
    /// </summary>
    [Route("/ui/projects/{ProjectId}/tests/editfields/FolderName/combobox", "GET")]
    [DataContract]
    [ApiAttribute()]
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    public class TestFoldersFolderNameComboboxGetRequest : IRequestDto, IReturn<ComboboxResponse>, IProjectSpecificDto
    {
        /// <summary>
        /// The ID of the product
        /// </summary>
        [ApiMember(Name="ProjectId", Description="The Id of the project", ParameterType="path", IsRequired=true)]
        [DataMember(Name="ProjectId", IsRequired=true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Used for cascading drop downs
        /// </summary>
        [ApiMember(Name="Filter", Description="Filters description", ParameterType="query")]
        [DataMember(Name="Filter")]
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets wether to show inactive folders/defects or not
        /// </summary>
        [ApiMember(Name="ShowInactive", Description="Show inactive", ParameterType="query")]
        [DataMember(Name="ShowInactive")]
        public bool ShowInactive { get; set; }
    }

    #endregion TestFoldersFolderNameComboboxGetRequest
}
