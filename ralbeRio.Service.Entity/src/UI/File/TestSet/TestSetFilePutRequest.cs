/*
 * Binds PUT requests that replace the details of one test set attachment and return the updated
 * FileResponse. It carries the same body fields, path values and query flag as the PATCH request.
 * The members are declared in a different order, which does not change the wire format because
 * each is matched by its DataMember name. Only the HTTP method and the summary text separate the
 * two, so a field added to one usually belongs in the other as well.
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
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/files/{FileId}", "PUT",
      Summary = @"Updates the attachment",
      Notes = @"The project with the specified ID must exist. The test set with the specified ID must exist. The authenticating user must have the Update privilege for the TestSets.")
    ]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFilePutRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<FileResponse>, ISequentialDto
    {
        /// <summary>
        /// Each string left out of the body is null here; as with the PATCH request, the type
        /// itself does not record which fields were actually sent.
        /// </summary>
        [DataMember(Name = "TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "FileName")]
        [Description("The file name")]
        public string FileName { get; set; }

        [DataMember(Name = "Title")]
        [Description("The user-friendly name (title) of the attachment")]
        public string Title { get; set; }

        [DataMember(Name = "Comments")]
        [Description("Comments for the attachment")]
        public string Comments { get; set; }

        [DataMember(Name = "FileType")]
        [Description("The file type")]
        public string FileType { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test set belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test set to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Required in both attributes, as in the GET, PATCH and DELETE requests on this same path.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to update", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }

        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
