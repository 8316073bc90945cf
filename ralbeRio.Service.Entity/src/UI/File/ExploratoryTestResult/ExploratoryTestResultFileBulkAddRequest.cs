/*
 * Request DTO for attaching several files at once to an exploratory test result. A POST to the
 * bulkadd path carries ProjectId and Id in the URL and a FileForAdd array as data. Typed clients
 * expect a ResponseFilesCollection back.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.File.ExploratoryTestResult
{
    [DataContract]
    [Api(Description = "File service")]
    [Route("/ui/projects/{ProjectId}/exploratorytestresults/{Id}/files/bulkadd", "POST", Summary = "Adds collection of the attachments",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Reed privilege for the Tests.")]
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTestResults)]
    public class ExploratoryTestResultFileBulkAddRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFilesCollection>, ISequentialDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the exploratory test step belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The array may hold zero or many FileForAdd entries; this class puts no bound on the
        /// count.
        /// </summary>
        [DataMember(Name = "Files", IsRequired = true)]
        public FileForAdd[] Files { get; set; }

        /// <summary>
        /// This is the same query flag as on the other POST requests; ISequentialDto expects it,
        /// and it is false when omitted.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
