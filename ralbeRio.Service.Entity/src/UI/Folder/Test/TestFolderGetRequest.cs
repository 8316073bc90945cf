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
    #region TestFolderGetRequest

    /// <summary>
    /// Represents a request to get test folders by ID
    /// </summary>
    [ApiAttribute(Description="Folder service")]
    [Route("/ui/projects/{ProjectId}/tests/folders/{Id}", "GET")]
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    public class TestFolderGetRequest : IRequestDto, IReturn<FolderResponseFull>, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        
        /// <summary>
        /// Gets or sets the Id of the folder to get
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the folder to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id {get;set;}

        /// <summary>
        /// Gets or sets the ProjectId of the folder belongs to
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]        
        public int ProjectId { get; set; }
    }

    #endregion TestFolderGetRequest
}
