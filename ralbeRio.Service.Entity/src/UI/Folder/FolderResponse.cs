using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Folder;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Folder
{
    #region FolderResponse

    /// <summary>
    /// Folder response
    /// </summary>
    [ApiAttribute(Description = "Folder service")]
    [DataContract()]
    public class FolderResponse : IEntityIdSpecificDto<int>, IResponseDto
    {
        /// <summary>
        /// The ID of the folder
        /// </summary>
        [DataMember(Name = "Id")]
        [Description("The ID of the folder")]
        public int Id { get; set; }

        /// <summary>
        /// The name of the folder
        /// </summary>
        [DataMember(Name = "Name")]
        [Description("The name of the folder")]
        public string Name { get; set; }

        /// <summary>
        /// The description of the folder
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The description of the folder")]
        public string Description { get; set; }

        /// <summary>
        /// An array of child folders
        /// </summary>
        [DataMember(Name = "Children")]
        [Description("An array of child folders")]
        public List<FolderResponse> Children { get; set; }

        /// <summary>
        /// IsActive
        /// </summary>
        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }
    }

    #endregion FolderResponse

    #region FolderResponseFull

    /// <summary>
    /// Folder response
    /// </summary>
    [ApiAttribute()]
    [DataContract()]
    public class FolderResponseFull : IEntityIdSpecificDto<int>, IResponseDto
    {
        /// <summary>
        /// Id
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        /// <summary>
        /// Folder name
        /// </summary>
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Folder description
        /// </summary>
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Parent ID
        /// </summary>
        [DataMember(Name = "ParentId")]
        public int ParentId { get; set; }

        /// <summary>
        /// IsActive
        /// </summary>
        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }
    }

    #endregion FolderResponseFull

    #region ResponseFolderCollection

    /// <summary>
    /// Represents a collection of folder resources
    /// </summary>
    [DataContract()]
    [ApiAttribute()]
    public class ResponseFolderCollection : IResponseDto
    {
        /// <summary>
        /// Contains information about the paged query
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// An array of folders
        /// </summary>
        [DataMember(Name="Results", IsRequired=true)]
        [Description("An array of folders")]
        public List<FolderResponse> Results { get; set; }
    }

    #endregion ResponseFolderCollection
}
