using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.Requirement
{
    /// <summary>
    /// Defines a request to update an attachment with the specified ID of a requirement with the specified ID and belongs to the project with the specified ID.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/files/{FileId}", "PATCH")]
    [Api(Description = "File service")]
    [EntityCodeSpecificRequest(EntityCode.FunctionalSpecs)]
    public class RequirementFilePatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FileResponse>, ISequentialDto
    {
        /// <summary>
        /// The temporary file name
        /// </summary>
        [DataMember(Name="TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }
        /// <summary>
        /// The user-friendly name (title) of the attachment
        /// </summary>
        [DataMember(Name="Title")]
        [Description("The user-friendly name (title) of the attachment")]
        public string Title { get; set; }
        /// <summary>
        /// The file type
        /// </summary>
        [DataMember(Name="FileType")]
        [Description("The file type")]
        public string FileType { get; set; }
        /// <summary>
        /// Comments for the attachment
        /// </summary>
        [DataMember(Name="Comments")]
        [Description("Comments for the attachment")]
        public string Comments { get; set; }
        /// <summary>
        /// The filename component of the attachment URL
        /// </summary>
        [DataMember(Name = "FileName")]
        [Description("The file name")]
        public string FileName { get; set; }
        /// <summary>
        /// ID of the project to which the requirement belongs
        /// </summary>
        [DataMember(Name="ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// ID of the requirement whose attachment to access
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        /// <summary>
        /// ID of the attachment to get
        /// </summary>
        [DataMember(Name="FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// Determines whether to execute the request sequentially or not.
        /// Default value: false.
        /// If true, the request handler will wait until all lockable resources are unlocked before executing the request and will lock all lockable resources right before the execution.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
