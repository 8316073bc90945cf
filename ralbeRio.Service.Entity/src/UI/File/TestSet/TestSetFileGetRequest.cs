/*
 * Binds GET requests that list the attachments of one test set, answered with a
 * ResponseFilesCollection as its IReturn marker declares. Only ProjectId and Id are carried, both
 * from path segments. There is no paging or filter field, so the request itself cannot narrow the
 * list.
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
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/files", "GET",
       Summary = @"Returns a list of attachments of the test set",
       Notes = @"The project with the specified ID must exist. The authenticating user must have the Read privilege for the TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFileGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<ResponseFilesCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test set belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// With no FileId segment after it, this path stays distinct from the single-attachment GET
        /// at files/{FileId}.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the test set to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
