using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Folder;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.Folder.Test
{
    #region TestFolderGetAllRequest

    /// <summary>
    /// Represents a request to get all folders of the project
    /// </summary>
    [ApiAttribute(Description="Folder service")]
    [Route("/ui/projects/{ProjectId}/tests/folders", "GET")]
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    public class TestFolderGetAllRequest : IRequestDto, IReturn<ResponseFolderCollection>, IProjectSpecificDto
    {        
        /// <summary>
        /// Gets or sets the ProjectNum of the folder belongs to
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    #endregion TestFolderGetAllRequest
}
