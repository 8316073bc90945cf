/*
 * Defines the request body and route binding for adding a test under a project with an HTTP POST
 * to /ui/projects/{ProjectId}/tests, and declares through IReturn that the reply is a
 * TestResponseSingle. ProjectId is filled from the URL path and IsSequentialRequest is documented
 * as a query-string value. Every other value comes from the body under a DataMember name equal to
 * its property name. The class holds no logic and no shared state: it only carries values, plus
 * the route, API and entity-code attributes and the marker interfaces that other parts of the
 * service can read.
 */
using ServiceStack.ServiceHost;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.Test
{
	/// <summary>
	/// Test service
	/// </summary>
	[DataContract]
	[Api(Description = "Test service")]
	[Route("/ui/projects/{ProjectId}/tests", "POST", Summary = "Add test", Notes = "*test service notes*")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	public class TestPostRequest : IRequestPost, IProjectSpecificDto, IReturn<TestResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.Test>, ICustomSpecificDto, ISequentialDto
	{

		/// <summary>
		/// The ApiMember attribute lists this value as a query-string parameter rather than a body
		/// field. Because it is a plain bool, a request that does not set it arrives as false.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name="IsSequentialRequest", ParameterType="query")]
		public bool IsSequentialRequest { get; set; }

		/// <summary>
		/// A plain int, so an omitted FolderId deserializes to 0. A request that leaves it out
		/// cannot be told apart from one that sends 0.
		/// </summary>
		[DataMember(Name = "FolderId")]
		[Description("The ID of the folder to which the test belongs")]
		public int FolderId { get; set; }

		/// <summary>
		/// Nothing in this class checks the title. An omitted title stays null, and an empty or
		/// whitespace string is kept as sent.
		/// </summary>
		[DataMember(Name = "Title")]
		[Description("The title of the test")]
		public string Title { get; set; }

		/// <summary>
		/// Unlike the plain bools in this class, this is a nullable bool, so it can hold three
		/// states: true, false, or null when the client did not send it. Code reading it can tell
		/// "not specified" apart from "disabled".
		/// </summary>
		[DataMember(Name = "IsActive")]
		[Description("Specifies whether the test is enabled (active)")]
		public bool? IsActive { get; set; }

		/// <summary>
		/// StatusCode is a free-form string, as are ExecutionType, TestType and Priority after it.
		/// This class does not limit them to any set of allowed values.
		/// </summary>
		[DataMember(Name = "StatusCode")]
		[Description("The status of the test")]
		public string StatusCode { get; set; }

		/// <summary>
		/// An omitted execution type is null rather than any default mode.
		/// </summary>
		[DataMember(Name = "ExecutionType")]
		[Description("Specifies how the test will run")]
		public string ExecutionType { get; set; }

		/// <summary>
		/// Kept as sent, with no parsing or case change in this class.
		/// </summary>
		[DataMember(Name = "TestType")]
		[Description("Type of the test")]
		public string TestType { get; set; }

		/// <summary>
		/// Priority is text, not a number, so any ordering of priorities is not expressed by this
		/// type.
		/// </summary>
		[DataMember(Name = "Priority")]
		[Description("Specifies the test priority")]
		public string Priority { get; set; }

		/// <summary>
		/// Kept as sent; this class sets no length limit.
		/// </summary>
		[DataMember(Name = "Description")]
		[Description("The test description")]
		public string Description { get; set; }

		/// <summary>
		/// Like FolderId, an omitted assignee deserializes to 0 rather than null.
		/// </summary>
		[DataMember(Name = "AssigneeUserId")]
		[Description("The ID of the user to whom the test is assigned")]
		public int AssigneeUserId { get; set; }

		/// <summary>
		/// A plain int that defaults to 0 when the client sends nothing, so 0 also marks a test
		/// that was not imported.
		/// </summary>
		[DataMember(Name = "OriginalId")]
		[Description("The original ID of the test as it was specified in an external file before the test was imported in QAComplete")]
		public int OriginalId { get; set; }

		/// <summary>
		/// A plain int with a default of 0 when absent.
		/// </summary>
		[DataMember(Name = "ImportId")]
		[Description("The ID of the operation that imported the test from an external file to the Test Library")]
		public int ImportId { get; set; }

		/// <summary>
		/// It carries a DataMember but no Description, so generated API metadata shows this field
		/// without explanatory text. It still binds like the others and defaults to 0.
		/// </summary>
		[DataMember(Name = "ScriptSourceId")]
		public int ScriptSourceId { get; set; }

		/// <summary>
		/// A plain bool that is false when omitted. The class does not tie it to the token fields
		/// below, so each of them binds on its own whatever this flag holds.
		/// </summary>
		[DataMember(Name = "IsTokenized")]
		[Description("Specifies whether the test is tokenized")]
		public bool IsTokenized { get; set; }

		/// <summary>
		/// A plain int, so an omitted count arrives as 0. No lower or upper bound is enforced here,
		/// and negative values are accepted by the type.
		/// </summary>
		[DataMember(Name = "IterationCnt")]
		[Description("Count of iteration")]
		public int IterationCnt { get; set; }

		/// <summary>
		/// Null when omitted. It binds independently of IsTokenized.
		/// </summary>
		[DataMember(Name = "TokenFileTitle")]
		[Description("The title of the token file")]
		public string TokenFileTitle { get; set; }

		/// <summary>
		/// All tokens arrive as one string. Any structure inside it is not parsed or checked by
		/// this class.
		/// </summary>
		[DataMember(Name = "TestTokens")]
		[Description("Test tokens")]
		public string TestTokens { get; set; }

		/// <summary>
		/// A nullable int, so null means no host was supplied. By contrast, the plain int ids in
		/// this class turn a missing value into 0.
		/// </summary>
		[DataMember(Name = "DefaultHostId")]
		[Description("The ID of the default host")]
		public int? DefaultHostId { get; set; }

		/// <summary>
		/// A plain int that defaults to 0 when absent, the same as AssigneeUserId.
		/// </summary>
		[DataMember(Name = "OwnerUserId")]
		[Description("The ID of the user who owns the test")]
		public int OwnerUserId { get; set; }

		/// <summary>
		/// This opens a run of ninety string slots, Custom1 through Custom90, each bound by the
		/// exact key in its DataMember. For example, a body key "Custom7" fills Custom7 only. A new
		/// slot needs both a matching DataMember name and a property, or it is not carried.
		/// </summary>
		[DataMember(Name = "Custom1")]
		[Description("Custom1 field value")]
		public string Custom1 { get; set; }

		[DataMember(Name = "Custom2")]
		[Description("Custom2 field value")]
		public string Custom2 { get; set; }

		[DataMember(Name = "Custom3")]
		[Description("Custom3 field value")]
		public string Custom3 { get; set; }

		[DataMember(Name = "Custom4")]
		[Description("Custom4 field value")]
		public string Custom4 { get; set; }

		[DataMember(Name = "Custom5")]
		[Description("Custom5 field value")]
		public string Custom5 { get; set; }

		[DataMember(Name = "Custom6")]
		[Description("Custom6 field value")]
		public string Custom6 { get; set; }

		[DataMember(Name = "Custom7")]
		[Description("Custom7 field value")]
		public string Custom7 { get; set; }

		[DataMember(Name = "Custom8")]
		[Description("Custom8 field value")]
		public string Custom8 { get; set; }

		[DataMember(Name = "Custom9")]
		[Description("Custom9 field value")]
		public string Custom9 { get; set; }

		[DataMember(Name = "Custom10")]
		[Description("Custom10 field value")]
		public string Custom10 { get; set; }

		[DataMember(Name = "Custom11")]
		[Description("Custom11 field value")]
		public string Custom11 { get; set; }

		[DataMember(Name = "Custom12")]
		[Description("Custom12 field value")]
		public string Custom12 { get; set; }

		[DataMember(Name = "Custom13")]
		[Description("Custom13 field value")]
		public string Custom13 { get; set; }

		[DataMember(Name = "Custom14")]
		[Description("Custom14 field value")]
		public string Custom14 { get; set; }

		[DataMember(Name = "Custom15")]
		[Description("Custom15 field value")]
		public string Custom15 { get; set; }

		[DataMember(Name = "Custom16")]
		[Description("Custom16 field value")]
		public string Custom16 { get; set; }

		[DataMember(Name = "Custom17")]
		[Description("Custom17 field value")]
		public string Custom17 { get; set; }

		[DataMember(Name = "Custom18")]
		[Description("Custom18 field value")]
		public string Custom18 { get; set; }

		[DataMember(Name = "Custom19")]
		[Description("Custom19 field value")]
		public string Custom19 { get; set; }

		[DataMember(Name = "Custom20")]
		[Description("Custom20 field value")]
		public string Custom20 { get; set; }

		/// <summary>
		/// Every custom slot is typed as string, so numbers or dates sent for these fields reach
		/// the server as text. Any conversion has to happen in the code that reads them.
		/// </summary>
		[DataMember(Name = "Custom21")]
		[Description("Custom21 field value")]
		public string Custom21 { get; set; }

		[DataMember(Name = "Custom22")]
		[Description("Custom22 field value")]
		public string Custom22 { get; set; }

		[DataMember(Name = "Custom23")]
		[Description("Custom23 field value")]
		public string Custom23 { get; set; }

		[DataMember(Name = "Custom24")]
		[Description("Custom24 field value")]
		public string Custom24 { get; set; }

		[DataMember(Name = "Custom25")]
		[Description("Custom25 field value")]
		public string Custom25 { get; set; }

		[DataMember(Name = "Custom26")]
		[Description("Custom26 field value")]
		public string Custom26 { get; set; }

		[DataMember(Name = "Custom27")]
		[Description("Custom27 field value")]
		public string Custom27 { get; set; }

		[DataMember(Name = "Custom28")]
		[Description("Custom28 field value")]
		public string Custom28 { get; set; }

		[DataMember(Name = "Custom29")]
		[Description("Custom29 field value")]
		public string Custom29 { get; set; }

		[DataMember(Name = "Custom30")]
		[Description("Custom30 field value")]
		public string Custom30 { get; set; }

		[DataMember(Name = "Custom31")]
		[Description("Custom31 field value")]
		public string Custom31 { get; set; }

		[DataMember(Name = "Custom32")]
		[Description("Custom32 field value")]
		public string Custom32 { get; set; }

		[DataMember(Name = "Custom33")]
		[Description("Custom33 field value")]
		public string Custom33 { get; set; }

		[DataMember(Name = "Custom34")]
		[Description("Custom34 field value")]
		public string Custom34 { get; set; }

		[DataMember(Name = "Custom35")]
		[Description("Custom35 field value")]
		public string Custom35 { get; set; }

		[DataMember(Name = "Custom36")]
		[Description("Custom36 field value")]
		public string Custom36 { get; set; }

		[DataMember(Name = "Custom37")]
		[Description("Custom37 field value")]
		public string Custom37 { get; set; }

		[DataMember(Name = "Custom38")]
		[Description("Custom38 field value")]
		public string Custom38 { get; set; }

		[DataMember(Name = "Custom39")]
		[Description("Custom39 field value")]
		public string Custom39 { get; set; }

		[DataMember(Name = "Custom40")]
		[Description("Custom40 field value")]
		public string Custom40 { get; set; }

		/// <summary>
		/// The slots are independent of one another. Leaving one null does not shift values into
		/// the next, because binding is by name and not by position.
		/// </summary>
		[DataMember(Name = "Custom41")]
		[Description("Custom41 field value")]
		public string Custom41 { get; set; }

		[DataMember(Name = "Custom42")]
		[Description("Custom42 field value")]
		public string Custom42 { get; set; }

		[DataMember(Name = "Custom43")]
		[Description("Custom43 field value")]
		public string Custom43 { get; set; }

		[DataMember(Name = "Custom44")]
		[Description("Custom44 field value")]
		public string Custom44 { get; set; }

		[DataMember(Name = "Custom45")]
		[Description("Custom45 field value")]
		public string Custom45 { get; set; }

		[DataMember(Name = "Custom46")]
		[Description("Custom46 field value")]
		public string Custom46 { get; set; }

		[DataMember(Name = "Custom47")]
		[Description("Custom47 field value")]
		public string Custom47 { get; set; }

		[DataMember(Name = "Custom48")]
		[Description("Custom48 field value")]
		public string Custom48 { get; set; }

		[DataMember(Name = "Custom49")]
		[Description("Custom49 field value")]
		public string Custom49 { get; set; }

		[DataMember(Name = "Custom50")]
		[Description("Custom50 field value")]
		public string Custom50 { get; set; }

		[DataMember(Name = "Custom51")]
		[Description("Custom51 field value")]
		public string Custom51 { get; set; }

		[DataMember(Name = "Custom52")]
		[Description("Custom52 field value")]
		public string Custom52 { get; set; }

		[DataMember(Name = "Custom53")]
		[Description("Custom53 field value")]
		public string Custom53 { get; set; }

		[DataMember(Name = "Custom54")]
		[Description("Custom54 field value")]
		public string Custom54 { get; set; }

		[DataMember(Name = "Custom55")]
		[Description("Custom55 field value")]
		public string Custom55 { get; set; }

		[DataMember(Name = "Custom56")]
		[Description("Custom56 field value")]
		public string Custom56 { get; set; }

		[DataMember(Name = "Custom57")]
		[Description("Custom57 field value")]
		public string Custom57 { get; set; }

		[DataMember(Name = "Custom58")]
		[Description("Custom58 field value")]
		public string Custom58 { get; set; }

		[DataMember(Name = "Custom59")]
		[Description("Custom59 field value")]
		public string Custom59 { get; set; }

		[DataMember(Name = "Custom60")]
		[Description("Custom60 field value")]
		public string Custom60 { get; set; }

		/// <summary>
		/// An omitted slot stays null, while a slot sent as an empty string stays empty. This lets
		/// later code tell "not sent" apart from "sent blank".
		/// </summary>
		[DataMember(Name = "Custom61")]
		[Description("Custom61 field value")]
		public string Custom61 { get; set; }

		[DataMember(Name = "Custom62")]
		[Description("Custom62 field value")]
		public string Custom62 { get; set; }

		[DataMember(Name = "Custom63")]
		[Description("Custom63 field value")]
		public string Custom63 { get; set; }

		[DataMember(Name = "Custom64")]
		[Description("Custom64 field value")]
		public string Custom64 { get; set; }

		[DataMember(Name = "Custom65")]
		[Description("Custom65 field value")]
		public string Custom65 { get; set; }

		[DataMember(Name = "Custom66")]
		[Description("Custom66 field value")]
		public string Custom66 { get; set; }

		[DataMember(Name = "Custom67")]
		[Description("Custom67 field value")]
		public string Custom67 { get; set; }

		[DataMember(Name = "Custom68")]
		[Description("Custom68 field value")]
		public string Custom68 { get; set; }

		[DataMember(Name = "Custom69")]
		[Description("Custom69 field value")]
		public string Custom69 { get; set; }

		[DataMember(Name = "Custom70")]
		[Description("Custom70 field value")]
		public string Custom70 { get; set; }

		[DataMember(Name = "Custom71")]
		[Description("Custom71 field value")]
		public string Custom71 { get; set; }

		[DataMember(Name = "Custom72")]
		[Description("Custom72 field value")]
		public string Custom72 { get; set; }

		[DataMember(Name = "Custom73")]
		[Description("Custom73 field value")]
		public string Custom73 { get; set; }

		[DataMember(Name = "Custom74")]
		[Description("Custom74 field value")]
		public string Custom74 { get; set; }

		[DataMember(Name = "Custom75")]
		[Description("Custom75 field value")]
		public string Custom75 { get; set; }

		[DataMember(Name = "Custom76")]
		[Description("Custom76 field value")]
		public string Custom76 { get; set; }

		[DataMember(Name = "Custom77")]
		[Description("Custom77 field value")]
		public string Custom77 { get; set; }

		[DataMember(Name = "Custom78")]
		[Description("Custom78 field value")]
		public string Custom78 { get; set; }

		[DataMember(Name = "Custom79")]
		[Description("Custom79 field value")]
		public string Custom79 { get; set; }

		[DataMember(Name = "Custom80")]
		[Description("Custom80 field value")]
		public string Custom80 { get; set; }

		[DataMember(Name = "Custom81")]
		[Description("Custom81 field value")]
		public string Custom81 { get; set; }

		[DataMember(Name = "Custom82")]
		[Description("Custom82 field value")]
		public string Custom82 { get; set; }

		[DataMember(Name = "Custom83")]
		[Description("Custom83 field value")]
		public string Custom83 { get; set; }

		[DataMember(Name = "Custom84")]
		[Description("Custom84 field value")]
		public string Custom84 { get; set; }

		[DataMember(Name = "Custom85")]
		[Description("Custom85 field value")]
		public string Custom85 { get; set; }

		[DataMember(Name = "Custom86")]
		[Description("Custom86 field value")]
		public string Custom86 { get; set; }

		[DataMember(Name = "Custom87")]
		[Description("Custom87 field value")]
		public string Custom87 { get; set; }

		[DataMember(Name = "Custom88")]
		[Description("Custom88 field value")]
		public string Custom88 { get; set; }

		[DataMember(Name = "Custom89")]
		[Description("Custom89 field value")]
		public string Custom89 { get; set; }

		/// <summary>
		/// This is the last custom slot. The class declares no member named Custom91 or higher, so
		/// such a key has no property to land in.
		/// </summary>
		[DataMember(Name = "Custom90")]
		[Description("Custom90 field value")]
		public string Custom90 { get; set; }

		/// <summary>
		/// This value is taken from the {ProjectId} segment of the route, and both the DataMember
		/// and ApiMember attributes mark it as required. Under data-contract deserialization, a
		/// required member that is missing from the input causes an error instead of quietly
		/// becoming 0.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
		public int ProjectId { get; set; }

	}
}
