/*
 * Binds PATCH requests that change selected fields of one test set attachment and return the
 * resulting FileResponse. The five string fields come from the body, ProjectId, Id and FileId come
 * from the path, and IsSequentialRequest comes from the query string. It shares its path with the
 * GET, PUT and DELETE requests for a single attachment, and only the HTTP method tells them apart.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.File.TestSet
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/files/{FileId}", "PATCH",
      Summary = @"Updates the specified fields of an attachment",
      Notes = @"The project with the specified ID must exist. The test set with the specified ID must exist. The authenticating user must have the Update privilege for the TestSets.")
    ]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFilePatchRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<FileResponse>, ISequentialDto
    {
        /// <summary>
        /// Any of these body fields the caller leaves out deserializes as null. The type cannot
        /// tell an omitted field from one sent as an explicit null, so that distinction is not
        /// available to whatever applies the patch.
        /// </summary>
        [DataMember(Name = "TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "Title")]
        [Description("The user-friendly name (title) of the attachment")]
        public string Title { get; set; }

        [DataMember(Name = "FileType")]
        [Description("The file type")]
        public string FileType { get; set; }

        [DataMember(Name = "Comments")]
        [Description("Comments for the attachment")]
        public string Comments { get; set; }

        [DataMember(Name = "FileName")]
        [Description("The file name")]
        public string FileName { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test set belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test set to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Required in both attributes; together with Id it confines the change to one attachment
        /// of one test set.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to update", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        /// <summary>
        /// Taken from the query string; absent means false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
