/*
 * Declares the request that adds an automation to a test and the shapes returned for automations.
 * TestAutomationsPostRequest is posted to a route under one test, takes ProjectId and Id from that
 * path and the automation settings and file details from the body, and names
 * TestAutomationsResponse as its reply. The response repeats most of the posted settings and adds
 * identity, audit, user-name and file fields. TestAutomationsResponseCollection wraps several
 * responses together with shared metadata.
 */
namespace ralbeRio.Service.Entity.UI.TestAutomations
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Common;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain.Interface;
    using ServiceStack.ServiceHost;

    [DataContract]
    [Api(Description = "TestAutomations service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/automations", "POST", Summary = "Adds the automation", Notes = "*test service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestAutomationsPostRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestAutomationsResponse>, ISequentialDto
    {
        /// <summary>
        /// Documented as a query parameter, and false when omitted.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest {get; set;}
        [DataMember(Name = "Agent")]
        [Description("The URL-encoded or the short name of the automation agent (test runner)")]
        public string Agent { get; set; }

        [DataMember(Name = "TimeOut")]
        [Description("The test timeout in seconds")]
        public int TimeOut { get; set; }

        [DataMember(Name = "EntryPoint")]
        [Description("The point of entry")]
        public string EntryPoint { get; set; }

        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// These settings have no ApiMember or Description and appear only in the data contract;
        /// the response carries the same names back.
        /// </summary>
        [DataMember(Name = "StartClass")]
        public string StartClass { get; set; }

        [DataMember(Name = "UseMaven")]
        public bool UseMaven { get; set; }

        [DataMember(Name = "TestFixture")]
        public string TestFixture { get; set; }

        /// <summary>
        /// An int code here and in the response, where a separate RunInplaceDescription string
        /// accompanies it.
        /// </summary>
        [DataMember(Name = "RunInplace")]
        public int RunInplace { get; set; }

        [DataMember(Name = "TestSuite")]
        public string TestSuite { get; set; }

        [DataMember(Name = "TestCase")]
        public string TestCase { get; set; }

        [DataMember(Name = "ReportType")]
        public string ReportType { get; set; }

        [DataMember(Name = "CustomArgs")]
        public string CustomArgs { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from the {Id} segment after tests/ in the route, so it identifies the test the
        /// automation is added to, not the automation itself.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The request carries names and a type for a file but no content or file id; the response
        /// reports a FileId instead.
        /// </summary>
        [DataMember(Name = "TemporaryFileName")]
        [Description("The temporary file name")]
        public string TemporaryFileName { get; set; }

        [DataMember(Name = "FileName")]
        [Description("The file name")]
        public string FileName { get; set; }

        [DataMember(Name = "FileType")]
        [Description("The file type")]
        public string FileType { get; set; }
    }

    [DataContract]
    [Api]
    public class TestAutomationsResponse :
        IResponseDto,
        IEntityIdSpecificDto<int>,
        IHasCreator,
        IHasDateCreated,
        IHasDateOpened,
        IHasDateUpdated,
        IHasTitle
    {
        /// <summary>
        /// The automation's own key, separate from TestId, which links it to its test.
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "TestId")]
        public int TestId { get; set; }

        [DataMember(Name = "Agent")]
        public string Agent { get; set; }

        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }

        [DataMember(Name = "EntryPoint")]
        public string EntryPoint { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "TimeOut")]
        public int TimeOut { get; set; }

        /// <summary>
        /// The date members are non-nullable DateTime, so an unset date serializes as
        /// DateTime.MinValue and is never absent.
        /// </summary>
        [DataMember(Name = "DateUpdated")]
        public System.DateTime DateUpdated { get; set; }

        [DataMember(Name = "DateCreated")]
        public System.DateTime DateCreated { get; set; }

        [DataMember(Name = "CreateUserId")]
        public int CreateUserId { get; set; }

        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "StartClass")]
        public string StartClass { get; set; }

        [DataMember(Name = "UseMaven")]
        public bool UseMaven { get; set; }

        [DataMember(Name = "TestFixture")]
        public string TestFixture { get; set; }

        [DataMember(Name = "RunInplace")]
        public int RunInplace { get; set; }

        [DataMember(Name = "TestSuite")]
        public string TestSuite { get; set; }

        [DataMember(Name = "TestCase")]
        public string TestCase { get; set; }

        [DataMember(Name = "ReportType")]
        public string ReportType { get; set; }

        [DataMember(Name = "CustomArgs")]
        public string CustomArgs { get; set; }

        [DataMember(Name = "DateOpened")]
        public System.DateTime DateOpened { get; set; }

        [DataMember(Name = "OpenedByName")]
        public string OpenedByName { get; set; }

        [DataMember(Name = "UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// A plain int, so 0 is what an automation without a file id carries.
        /// </summary>
        [DataMember(Name = "FileId")]
        public int FileId { get; set; }

        [DataMember(Name = "FileType")]
        public string FileType { get; set; }

        [DataMember(Name = "FileName")]
        public string FileName { get; set; }

        [DataMember(Name = "FileFormatCode")]
        public string FileFormatCode { get; set; }

        [DataMember(Name = "RunInplaceDescription")]
        public string RunInplaceDescription { get; set; }

        [DataMember(Name = "LinkName")]
        public string LinkName { get; set; }
    }

    [DataContract]
    [Api]
    public class TestAutomationsResponseCollection : IResponseDto
    {
        /// <summary>
        /// Unlike the team task board collection, neither member is marked required here.
        /// </summary>
        [DataMember(Name = "Metadata")]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results")]
        [Description("An array of automations in a test")]
        public List<TestAutomationsResponse> Results { get; set; }
    }
}
