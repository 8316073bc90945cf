/*
 * Binds GET requests for the stored information on one test set attachment, answered with a
 * FileResponse as its IReturn marker declares. All three values are path segments. With the path
 * ending at {FileId}, it matches only URLs that stop at the attachment ID; a further name segment
 * reaches the download request instead.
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
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/files/{FileId}", "GET",
       Summary = @"Returns information on an attachment",
       Notes = @"The project with the specified ID must exist. The test set with the specified ID must exist. The authenticating user must have the Read privilege for the TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFileGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<FileResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project the test set belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
     
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test set to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Picks one attachment within the test set given by Id; the list request has no such field
        /// and asks for the test set's attachments as a whole.
        /// </summary>
        [DataMember(Name = "FileId", IsRequired = true)]
        [ApiMember(Name = "FileId", Description = "The ID of the attachment to get", ParameterType = "path", IsRequired = true)]
        public int FileId { get; set; }
    }
}
