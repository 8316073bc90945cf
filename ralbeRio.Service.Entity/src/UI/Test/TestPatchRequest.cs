/*
 * Holds the path values and body of an HTTP PATCH request that changes one test inside one
 * project. ServiceStack matches the route on the class, binds the ProjectId and Id path segments
 * to the two required integer properties, and fills the other properties from the request body by
 * their data-member names. Value fields are nullable and text fields are strings, so each one can
 * stay null instead of taking 0 or false. The class has only attributes and auto-properties and no
 * logic. Its interfaces and the IReturn marker tell the framework and typed clients how to treat
 * it, and that TestResponseSingle is the response type.
 */
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Test
{
    /// <summary>
    /// DataContract makes the data-contract serializers consider only members that carry
    /// DataMember, and every property below carries one, so all of them are serialized. The route
    /// ties this class to PATCH on the given path. For a call to /ui/projects/7/tests/42,
    /// ServiceStack sets ProjectId to 7 and Id to 42 by matching the placeholder names.
    /// EntityCodeSpecificRequest tags the request with EntityCode.Test. The Api description and the
    /// route's Summary and Notes feed ServiceStack's generated metadata pages.
    /// </summary>
    [DataContract, Api(Description = "Test service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}", "PATCH", Summary = "Update test", Notes = "*test service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestPatchRequest : IRequestPatch<int>, IRequestById<int>, IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturn<TestResponseSingle>, IReturn, ICustomSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.Test>
    {
        /// <summary>
        /// Every DataMember here spells out its key, and each key equals its property name. Because
        /// the key is explicit, renaming the C# property would not change the serialized key under
        /// data-contract serializers. Version is an int?, so a request without it leaves the value
        /// null rather than 0.
        /// </summary>
        [DataMember(Name="Version")]
        [Description("The version of the test")]
        public int? Version { get; set; }
        /// <summary>
        /// A request without a folder value leaves FolderId null, which the DTO keeps apart from a
        /// folder ID of 0.
        /// </summary>
        [DataMember(Name="FolderId")]
        [Description("The ID of the folder to which the test belongs")]
        public int? FolderId { get; set; }
        /// <summary>
        /// Strings need no ? because they already accept null; Title, like the other string fields,
        /// stays null when the body leaves it out.
        /// </summary>
        [DataMember(Name="Title")]
        [Description("The title of the test")]
        public string Title { get; set; }
        /// <summary>
        /// IsActive has three states: true, false, or null when the body omits it. This lets a
        /// request turn a test off without being confused with one that says nothing about
        /// activity.
        /// </summary>
        [DataMember(Name="IsActive")]
        [Description("Specifies whether the test is enabled (active)")]
        public bool? IsActive { get; set; }
        /// <summary>
        /// StatusCode, ExecutionType, TestType and Priority are plain strings in this class, and
        /// nothing here limits them to a fixed set of codes.
        /// </summary>
        [DataMember(Name="StatusCode")]
        [Description("The status of the test")]
        public string StatusCode { get; set; }
        [DataMember(Name="ExecutionType")]
        [Description("Specifies how the test will run")]
        public string ExecutionType { get; set; }
        [DataMember(Name="TestType")]
        [Description("Type of the test")]
        public string TestType { get; set; }
        [DataMember(Name="Priority")]
        [Description("Specifies the test priority")]
        public string Priority { get; set; }
        [DataMember(Name="Description")]
        [Description("The test description")]
        public string Description { get; set; }
        /// <summary>
        /// AssigneeUserId and OwnerUserId further down are separate nullable user IDs, so a request
        /// can set either one, both, or neither.
        /// </summary>
        [DataMember(Name="AssigneeUserId")]
        [Description("The ID of the user to whom the test is assigned")]
        public int? AssigneeUserId { get; set; }
        /// <summary>
        /// OriginalId holds the test's ID as it appeared in the external file it was imported from.
        /// ImportId identifies the import operation. Both are optional.
        /// </summary>
        [DataMember(Name="OriginalId")]
        [Description("The original ID of the test as it was specified in an external file before the test was imported in QAComplete")]
        public int? OriginalId { get; set; }
        [DataMember(Name="ImportId")]
        [Description("The ID of the operation that imported the test from an external file to the Test Library")]
        public int? ImportId { get; set; }
        [DataMember(Name="ScriptSourceId")]
        public int? ScriptSourceId { get; set; }
        /// <summary>
        /// IsTokenized, IterationCnt, TokenFileTitle and TestTokens are independent fields, and
        /// this class enforces no link between them. For example, TestTokens may be set while
        /// IsTokenized is null or false.
        /// </summary>
        [DataMember(Name="IsTokenized")]
        [Description("Specifies whether the test is tokenized")]
        public bool? IsTokenized { get; set; }
        /// <summary>
        /// IterationCnt is an int?, so an explicit count of 0 can be sent and stays distinct from
        /// leaving the count out.
        /// </summary>
        [DataMember(Name="IterationCnt")]
        [Description("Count of iteration")]
        public int? IterationCnt { get; set; }
        [DataMember(Name="TokenFileTitle")]
        [Description("The title of the token file")]
        public string TokenFileTitle { get; set; }
        [DataMember(Name="TestTokens")]
        [Description("Test tokens")]
        public string TestTokens { get; set; }
        [DataMember(Name="DefaultHostId")]
        [Description("The ID of the default host")]
        public int? DefaultHostId { get; set; }
        [DataMember(Name="OwnerUserId")]
        [Description("The ID of the user who owns the test")]
        public int? OwnerUserId { get; set; }
        /// <summary>
        /// Custom1 through Custom90 are ninety string slots with the same shape. Each maps to the
        /// key of the same name, and its Description only repeats that name. They stay null unless
        /// the body names them, so a request can carry any subset, such as only Custom3 and
        /// Custom41.
        /// </summary>
        [DataMember(Name="Custom1")]
        [Description("Custom1 field value")]
        public string Custom1 { get; set; }
        [DataMember(Name="Custom2")]
        [Description("Custom2 field value")]
        public string Custom2 { get; set; }
        [DataMember(Name="Custom3")]
        [Description("Custom3 field value")]
        public string Custom3 { get; set; }
        [DataMember(Name="Custom4")]
        [Description("Custom4 field value")]
        public string Custom4 { get; set; }
        [DataMember(Name="Custom5")]
        [Description("Custom5 field value")]
        public string Custom5 { get; set; }
        [DataMember(Name="Custom6")]
        [Description("Custom6 field value")]
        public string Custom6 { get; set; }
        [DataMember(Name="Custom7")]
        [Description("Custom7 field value")]
        public string Custom7 { get; set; }
        [DataMember(Name="Custom8")]
        [Description("Custom8 field value")]
        public string Custom8 { get; set; }
        [DataMember(Name="Custom9")]
        [Description("Custom9 field value")]
        public string Custom9 { get; set; }
        [DataMember(Name="Custom10")]
        [Description("Custom10 field value")]
        public string Custom10 { get; set; }
        [DataMember(Name="Custom11")]
        [Description("Custom11 field value")]
        public string Custom11 { get; set; }
        [DataMember(Name="Custom12")]
        [Description("Custom12 field value")]
        public string Custom12 { get; set; }
        [DataMember(Name="Custom13")]
        [Description("Custom13 field value")]
        public string Custom13 { get; set; }
        [DataMember(Name="Custom14")]
        [Description("Custom14 field value")]
        public string Custom14 { get; set; }
        [DataMember(Name="Custom15")]
        [Description("Custom15 field value")]
        public string Custom15 { get; set; }
        [DataMember(Name="Custom16")]
        [Description("Custom16 field value")]
        public string Custom16 { get; set; }
        [DataMember(Name="Custom17")]
        [Description("Custom17 field value")]
        public string Custom17 { get; set; }
        [DataMember(Name="Custom18")]
        [Description("Custom18 field value")]
        public string Custom18 { get; set; }
        [DataMember(Name="Custom19")]
        [Description("Custom19 field value")]
        public string Custom19 { get; set; }
        [DataMember(Name="Custom20")]
        [Description("Custom20 field value")]
        public string Custom20 { get; set; }
        [DataMember(Name="Custom21")]
        [Description("Custom21 field value")]
        public string Custom21 { get; set; }
        [DataMember(Name="Custom22")]
        [Description("Custom22 field value")]
        public string Custom22 { get; set; }
        [DataMember(Name="Custom23")]
        [Description("Custom23 field value")]
        public string Custom23 { get; set; }
        [DataMember(Name="Custom24")]
        [Description("Custom24 field value")]
        public string Custom24 { get; set; }
        [DataMember(Name="Custom25")]
        [Description("Custom25 field value")]
        public string Custom25 { get; set; }
        [DataMember(Name="Custom26")]
        [Description("Custom26 field value")]
        public string Custom26 { get; set; }
        [DataMember(Name="Custom27")]
        [Description("Custom27 field value")]
        public string Custom27 { get; set; }
        [DataMember(Name="Custom28")]
        [Description("Custom28 field value")]
        public string Custom28 { get; set; }
        [DataMember(Name="Custom29")]
        [Description("Custom29 field value")]
        public string Custom29 { get; set; }
        [DataMember(Name="Custom30")]
        [Description("Custom30 field value")]
        public string Custom30 { get; set; }
        [DataMember(Name="Custom31")]
        [Description("Custom31 field value")]
        public string Custom31 { get; set; }
        [DataMember(Name="Custom32")]
        [Description("Custom32 field value")]
        public string Custom32 { get; set; }
        [DataMember(Name="Custom33")]
        [Description("Custom33 field value")]
        public string Custom33 { get; set; }
        [DataMember(Name="Custom34")]
        [Description("Custom34 field value")]
        public string Custom34 { get; set; }
        [DataMember(Name="Custom35")]
        [Description("Custom35 field value")]
        public string Custom35 { get; set; }
        [DataMember(Name="Custom36")]
        [Description("Custom36 field value")]
        public string Custom36 { get; set; }
        [DataMember(Name="Custom37")]
        [Description("Custom37 field value")]
        public string Custom37 { get; set; }
        [DataMember(Name="Custom38")]
        [Description("Custom38 field value")]
        public string Custom38 { get; set; }
        [DataMember(Name="Custom39")]
        [Description("Custom39 field value")]
        public string Custom39 { get; set; }
        /// <summary>
        /// Like the slots around it, this value passes through the DTO as raw text. Any type,
        /// format or length rule for a custom field is applied outside this class.
        /// </summary>
        [DataMember(Name="Custom40")]
        [Description("Custom40 field value")]
        public string Custom40 { get; set; }
        [DataMember(Name="Custom41")]
        [Description("Custom41 field value")]
        public string Custom41 { get; set; }
        [DataMember(Name="Custom42")]
        [Description("Custom42 field value")]
        public string Custom42 { get; set; }
        [DataMember(Name="Custom43")]
        [Description("Custom43 field value")]
        public string Custom43 { get; set; }
        [DataMember(Name="Custom44")]
        [Description("Custom44 field value")]
        public string Custom44 { get; set; }
        [DataMember(Name="Custom45")]
        [Description("Custom45 field value")]
        public string Custom45 { get; set; }
        [DataMember(Name="Custom46")]
        [Description("Custom46 field value")]
        public string Custom46 { get; set; }
        [DataMember(Name="Custom47")]
        [Description("Custom47 field value")]
        public string Custom47 { get; set; }
        [DataMember(Name="Custom48")]
        [Description("Custom48 field value")]
        public string Custom48 { get; set; }
        [DataMember(Name="Custom49")]
        [Description("Custom49 field value")]
        public string Custom49 { get; set; }
        [DataMember(Name="Custom50")]
        [Description("Custom50 field value")]
        public string Custom50 { get; set; }
        [DataMember(Name="Custom51")]
        [Description("Custom51 field value")]
        public string Custom51 { get; set; }
        [DataMember(Name="Custom52")]
        [Description("Custom52 field value")]
        public string Custom52 { get; set; }
        [DataMember(Name="Custom53")]
        [Description("Custom53 field value")]
        public string Custom53 { get; set; }
        [DataMember(Name="Custom54")]
        [Description("Custom54 field value")]
        public string Custom54 { get; set; }
        [DataMember(Name="Custom55")]
        [Description("Custom55 field value")]
        public string Custom55 { get; set; }
        [DataMember(Name="Custom56")]
        [Description("Custom56 field value")]
        public string Custom56 { get; set; }
        [DataMember(Name="Custom57")]
        [Description("Custom57 field value")]
        public string Custom57 { get; set; }
        [DataMember(Name="Custom58")]
        [Description("Custom58 field value")]
        public string Custom58 { get; set; }
        [DataMember(Name="Custom59")]
        [Description("Custom59 field value")]
        public string Custom59 { get; set; }
        [DataMember(Name="Custom60")]
        [Description("Custom60 field value")]
        public string Custom60 { get; set; }
        [DataMember(Name="Custom61")]
        [Description("Custom61 field value")]
        public string Custom61 { get; set; }
        [DataMember(Name="Custom62")]
        [Description("Custom62 field value")]
        public string Custom62 { get; set; }
        [DataMember(Name="Custom63")]
        [Description("Custom63 field value")]
        public string Custom63 { get; set; }
        [DataMember(Name="Custom64")]
        [Description("Custom64 field value")]
        public string Custom64 { get; set; }
        [DataMember(Name="Custom65")]
        [Description("Custom65 field value")]
        public string Custom65 { get; set; }
        [DataMember(Name="Custom66")]
        [Description("Custom66 field value")]
        public string Custom66 { get; set; }
        [DataMember(Name="Custom67")]
        [Description("Custom67 field value")]
        public string Custom67 { get; set; }
        [DataMember(Name="Custom68")]
        [Description("Custom68 field value")]
        public string Custom68 { get; set; }
        [DataMember(Name="Custom69")]
        [Description("Custom69 field value")]
        public string Custom69 { get; set; }
        [DataMember(Name="Custom70")]
        [Description("Custom70 field value")]
        public string Custom70 { get; set; }
        [DataMember(Name="Custom71")]
        [Description("Custom71 field value")]
        public string Custom71 { get; set; }
        [DataMember(Name="Custom72")]
        [Description("Custom72 field value")]
        public string Custom72 { get; set; }
        [DataMember(Name="Custom73")]
        [Description("Custom73 field value")]
        public string Custom73 { get; set; }
        [DataMember(Name="Custom74")]
        [Description("Custom74 field value")]
        public string Custom74 { get; set; }
        [DataMember(Name="Custom75")]
        [Description("Custom75 field value")]
        public string Custom75 { get; set; }
        [DataMember(Name="Custom76")]
        [Description("Custom76 field value")]
        public string Custom76 { get; set; }
        [DataMember(Name="Custom77")]
        [Description("Custom77 field value")]
        public string Custom77 { get; set; }
        [DataMember(Name="Custom78")]
        [Description("Custom78 field value")]
        public string Custom78 { get; set; }
        [DataMember(Name="Custom79")]
        [Description("Custom79 field value")]
        public string Custom79 { get; set; }
        [DataMember(Name="Custom80")]
        [Description("Custom80 field value")]
        public string Custom80 { get; set; }
        [DataMember(Name="Custom81")]
        [Description("Custom81 field value")]
        public string Custom81 { get; set; }
        [DataMember(Name="Custom82")]
        [Description("Custom82 field value")]
        public string Custom82 { get; set; }
        [DataMember(Name="Custom83")]
        [Description("Custom83 field value")]
        public string Custom83 { get; set; }
        [DataMember(Name="Custom84")]
        [Description("Custom84 field value")]
        public string Custom84 { get; set; }
        [DataMember(Name="Custom85")]
        [Description("Custom85 field value")]
        public string Custom85 { get; set; }
        [DataMember(Name="Custom86")]
        [Description("Custom86 field value")]
        public string Custom86 { get; set; }
        [DataMember(Name="Custom87")]
        [Description("Custom87 field value")]
        public string Custom87 { get; set; }
        [DataMember(Name="Custom88")]
        [Description("Custom88 field value")]
        public string Custom88 { get; set; }
        [DataMember(Name="Custom89")]
        [Description("Custom89 field value")]
        public string Custom89 { get; set; }
        /// <summary>
        /// Custom90 is the last slot. The class has no collection for custom values, so adding
        /// another slot would need a new property with its own DataMember name.
        /// </summary>
        [DataMember(Name="Custom90")]
        [Description("Custom90 field value")]
        public string Custom90 { get; set; }
        /// <summary>
        /// Id is a plain int, not nullable, and is bound from the {Id} path segment. IsRequired
        /// marks it as mandatory both for the data contract and in the API metadata. If nothing
        /// sets it, the property keeps int's default of 0. It names the test being patched.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name="Id", ParameterType="path", IsRequired=true)]
        public int Id { get; set; }
        /// <summary>
        /// ProjectId is filled from the {ProjectId} segment in the same way and scopes the test to
        /// a project; in /ui/projects/7/tests/42 it is 7. Declaring it after the body fields has no
        /// effect on route binding, which matches by placeholder name.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId { get; set; }
    }
}
