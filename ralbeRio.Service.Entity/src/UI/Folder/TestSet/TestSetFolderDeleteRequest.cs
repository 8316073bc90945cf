using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.TestSet
{
    #region TestSetFolderDeleteRequest

    /// <summary>
    /// Represents a request to delete a folder by ID
    /// </summary>
    [ApiAttribute(Description="Folder service")]
    [Route("/ui/projects/{ProjectId}/testsets/folders/{Id}", "DELETE")]
    [DataContract]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSet)]
    public class TestSetFolderDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IReturnVoid, IProjectSpecificDto
    {
        
        /// <summary>
        /// Gets or sets the {Id} of the folder to delete
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the folder to delete", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id {get;set;}

        /// <summary>
        /// Gets or sets the ProjectNum of the folder belongs to
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        
        public int ProjectId { get; set; }
    }

    #endregion TestSetFolderDeleteRequest
}
