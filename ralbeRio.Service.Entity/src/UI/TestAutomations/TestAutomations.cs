/*
 * Defines the request shapes for getting, listing, deleting and updating the automation entries
 * that sit under a test, as ServiceStack DTOs. Each class takes the route placeholders
 * {ProjectId}, {Id} and {AutomationId} into the properties with the same names, so the request URL
 * fills those fields before the service sees them. The single-item GET, DELETE and PATCH share one
 * path template and differ only by HTTP verb. IReturn names the response type a typed client
 * expects: TestAutomationsResponse for the single-item requests and
 * TestAutomationsResponseCollection for the list request.
 */
using System;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.TestAutomations
{
    #region Request DTOs

    /// <summary>
    /// Used to Get an existing Test Automation item
    /// </summary>
    [ApiAttribute(Description = "TestAutomations service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/automations/{AutomationId}", "GET",
        Summary = "Returns information about the automation",
        Notes = "*test service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [DataContract]
    public class TestAutomationsGetByIdByTestIdRequest : IRequestDto
                                                       , IEntityIdSpecificDto<int> 
                                                       , IProjectSpecificDto
                                                       , IReturn<TestAutomationsResponse>
    {
        /// <summary>
        /// Route placeholders bind to properties by name, so the placeholder in the Route template
        /// and this property name must stay identical.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId" , ParameterType = "path", IsRequired =true)]
        public Int32 ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]  // Id is the Test's primary key
        [ApiMemberAttribute(Name = "Id" , ParameterType = "path", IsRequired =true)]
        public Int32 Id { get; set; }
        
        /// <summary>
        /// Picks one automation within the test given by Id, so both keys are needed to reach a
        /// single item.
        /// </summary>
        [DataMember(Name = "AutomationId", IsRequired = true)]
        [ApiMemberAttribute(Name = "AutomationId" , ParameterType = "path", IsRequired =true)]
        public Int32 AutomationId { get; set; }
    }

    /// <summary>
    /// Used to Get all existing Test's Automation items
    /// </summary>
    [ApiAttribute(Description = "TestAutomations service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/automations", "GET",
        Summary = "Returns the list of automations in a test",
        Notes = "*test service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [DataContract]
    public class TestAutomationsGetAllByTestIdRequest : IRequestDto
                                                      , IRequestAll
                                                      , IEntityIdSpecificDto<int>
                                                      , IProjectSpecificDto
                                                      , IReturn<TestAutomationsResponseCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId" , ParameterType = "path", IsRequired =true)]
        public Int32 ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]  // Id is the Test's primary key
        [ApiMemberAttribute(Name = "Id" , ParameterType = "path", IsRequired =true)]
        public Int32 Id { get; set; }
        
        /// <summary>
        /// Nullable, so a request without an Offset query value arrives as null rather than 0, and
        /// a handler can tell "not given" from an explicit zero. For example,
        /// automations?Offset=20&amp;Limit=10 sets Offset to 20 and Limit to 10.
        /// </summary>
        [DataMember(Name = "Offset", IsRequired = false)]
        [ApiMemberAttribute(Name = "Offset" , ParameterType = "query")]
        public Int32? Offset { get; set; }

        [DataMember(Name = "Limit", IsRequired = false)]
        [ApiMemberAttribute(Name = "Limit" , ParameterType = "query")]
        public Int32? Limit { get; set; }

        /// <summary>
        /// A plain Boolean, so an omitted query value reads as false and only an explicit true sets
        /// it.
        /// </summary>
        [DataMember(Name = "SaveSettings", IsRequired = false)]
        [ApiMemberAttribute(Name = "SaveSettings" , ParameterType = "query")]
        public Boolean SaveSettings { get; set; }
    }
    #endregion

    #region Delete Request DTOs

    /// <summary>
    /// Stucture for the Test Automation Delete request
    /// </summary>
    [ApiAttribute(Description = "TestAutomations service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/automations/{AutomationId}", "DELETE",
              Summary = "Deletes the automation",
              Notes = "*test service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [DataContract]
    public class TestAutomationsDeleteRequest : IRequestDto
                                              , IEntityIdSpecificDto<int>
                                              , IProjectSpecificDto
                                              , ISequentialDto
                                                               // DELETE does not return anything, but is working with the response
                                              , IReturn<TestAutomationsResponse>
    {
        /// <summary>
        /// The DELETE uses the same path as the single-item GET and PATCH. ProjectId, Id and
        /// AutomationId together pick the automation to remove.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public Int32 ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]  // Id is the Test's primary key
        [ApiMemberAttribute(Name = "Id", ParameterType = "path", IsRequired = true)]
        public Int32 Id { get; set; }

        [DataMember(Name = "AutomationId", IsRequired = true)]
        [ApiMemberAttribute(Name = "AutomationId", ParameterType = "path", IsRequired = true)]
        public Int32 AutomationId { get; set; }

        #region ISequentialDto implementation

        /// <summary>
        /// Comes from the query string, not the path, and stays false when the caller leaves it
        /// out.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest", IsRequired =false)]
        [ApiMemberAttribute(Name = "IsSequentialRequest" , ParameterType = "query")]
        public Boolean IsSequentialRequest { get; set; }

        #endregion
    }
    #endregion

    #region Patch Requests DTOs

    /// <summary>
    /// Used to Edit an existing Test Automation item
    /// </summary>
    [ApiAttribute(Description = "TestAutomations service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/automations/{AutomationId}", "PATCH",
    Summary = "Updates the automation",
    Notes = "*test service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    [DataContract]
    public class TestAutomationsPatchRequest : IRequestDto
                                             , IEntityIdSpecificDto<int>
                                             , IProjectSpecificDto
                                             , IReturn<TestAutomationsResponse>
    {
        #region Request Fields

        /// <summary>
        /// The editable fields below carry no ApiMember attribute and are not route placeholders,
        /// so they are not filled from the path. Their Description attributes only document them.
        /// </summary>
        [DataMember(Name = "Agent", IsRequired = false)]
        [Description("The URL-encoded or the short name of the automation agent (test runner)")]
        public string Agent { get; set; }

        /// <summary>
        /// Nullable like IsActive, UseMaven and RunInplace, so a PATCH that omits it leaves null,
        /// which differs from an explicit 0 or false.
        /// </summary>
        [DataMember(Name = "TimeOut", IsRequired = false)]
        [Description("The test timeout in seconds")]
        public int? TimeOut { get; set; }

        [DataMember(Name = "EntryPoint", IsRequired = false)]
        [Description("The point of entry")]
        public string EntryPoint { get; set; }

        [DataMember(Name = "IsActive", IsRequired = false)]
        public bool? IsActive { get; set; }

        [DataMember(Name = "Title", IsRequired = false)]
        public string Title { get; set; }

        [DataMember(Name = "StartClass", IsRequired = false)]
        public string StartClass { get; set; }

        [DataMember(Name = "UseMaven", IsRequired = false)]
        public bool? UseMaven { get; set; }

        /// <summary>
        /// Under a DataContract only members marked DataMember are serialized, so a new field added
        /// without DataMember never reaches the wire.
        /// </summary>
        [DataMember(Name = "TestFixture", IsRequired = false)]
        public string TestFixture { get; set; }

        [DataMember(Name = "RunInplace", IsRequired = false)]
        public int? RunInplace { get; set; }

        [DataMember(Name = "TestSuite", IsRequired = false)]
        public string TestSuite { get; set; }

        [DataMember(Name = "TestCase", IsRequired = false)]
        public string TestCase { get; set; }

        [DataMember(Name = "ReportType", IsRequired = false)]
        public string ReportType { get; set; }

        [DataMember(Name = "CustomArgs", IsRequired = false)]
        public string CustomArgs { get; set; }

        #endregion

        #region IEntityRequestDto implementation

        /// <summary>
        /// Only these three members carry IsRequired = true. Every editable field above, and the
        /// file fields below, are optional.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId" , ParameterType = "path", IsRequired =true)]
        public Int32 ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]  // Id is the Test's primary key
        [ApiMemberAttribute(Name = "Id" , ParameterType = "path", IsRequired =true)]
        public int Id { get; set; }

        [DataMember(Name = "AutomationId", IsRequired = true)]
        [ApiMemberAttribute(Name = "AutomationId", ParameterType = "path", IsRequired = true)]
        public int AutomationId { get; set; }

        /// <summary>
        /// DataMember without IsRequired defaults to optional, so these file fields may be absent
        /// and then stay null.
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


        #endregion
    }

    #endregion
}
