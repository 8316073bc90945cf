/*
 * Carries a POST request that copies a folder, named by an entity code and folder id under
 * ProjectId, into a target folder under a target project and entity code. ServiceStack fills each
 * property from the matching placeholder segment of the route, and IReturnVoid marks the call as
 * returning no response body.
 */
namespace ralbeRio.Service.Entity.UI.Folder
{
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    #region CopyFolderRequest

    /// <summary>
    /// Represents a request to copy the folder
    /// </summary>
    [ApiAttribute(Description="Folder service")]
    [Route("/ui/projects/{ProjectId}/copyfolder/{SourceEntityCode}/{SourceFolderId}/to/{TargetProjectId}/{TargetEntityCode}/{TargetFolderId}", "POST")]
    [DataContract()]
    public class CopyFolderRequest : IRequestDto, IReturnVoid, ralbeRio.Service.Entity.Common.Interfaces.IProjectSpecificDto
    {

        /// <summary>
        /// The current ProductId, should be injected by IDependencyRequestFilterAttribute
        /// </summary>
        [DataMember(Name="ProjectId", IsRequired=true)]
        [ApiMemberAttribute(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Target product id
        /// </summary>
        [DataMember(Name="TargetProjectId", IsRequired=true)]
        [ApiMemberAttribute(Name="TargetProjectId", ParameterType="path", IsRequired=true)]
        public int TargetProjectId
        {
            // Bound from its own route segment, so the copy can land in a different project than
            // ProjectId.
            get;
            set;
        }

        /// <summary>
        /// Source folder id
        /// </summary>
        [DataMember(Name="SourceFolderId")]
        [ApiMemberAttribute(Name="SourceFolderId", ParameterType="path", IsRequired=true)]
        public int SourceFolderId
        {
            // Unlike the two project ids, the DataMember here is not marked required, so a
            // serialized body that omits it leaves the value at 0.
            get;
            set;
        }

        /// <summary>
        /// Target folder id
        /// </summary>
        [DataMember(Name="TargetFolderId")]
        [ApiMemberAttribute(Name="TargetFolderId", ParameterType="path", IsRequired=true)]
        public int TargetFolderId
        {
            get;
            set;
        }

        /// <summary>
        /// Source entity code
        /// </summary>
        [DataMember(Name="SourceEntityCode")]
        [ApiMemberAttribute(Name="SourceEntityCode", ParameterType="path", IsRequired=true)]
        public string SourceEntityCode
        {
            // Taken from the segment right after copyfolder: a path like
            // .../copyfolder/T/5/to/2/TS/9 gives SourceEntityCode T, SourceFolderId 5,
            // TargetProjectId 2, TargetEntityCode TS and TargetFolderId 9.
            get;
            set;
        }

        /// <summary>
        /// Target entity code
        /// </summary>
        [DataMember(Name="TargetEntityCode")]
        [ApiMemberAttribute(Name="TargetEntityCode", ParameterType="path", IsRequired=true)]
        public string TargetEntityCode
        {
            // Stays null when no value is bound.
            get;
            set;
        }
    }

    #endregion CopyFolderRequest
}
