/*
 * Declares the body of the POST that adds a defect to a project. The route template fills
 * ProjectId, IsSequentialRequest is documented as a query parameter, and the other DataMember
 * properties carry the defect itself. Under DataContract only members marked DataMember are bound,
 * so a property without that attribute would never receive a value. The class holds data only and
 * checks nothing. Its value-typed fields cannot signal absence, while its string fields arrive as
 * null when the client leaves them out.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Defect
{
    /// <summary>
    /// Request body for adding a defect to a project, posted to the project's bugs route. The
    /// DataMember names fix the wire field names, so renaming a property in C# is harmless but
    /// changing a Name breaks existing clients. The response type is declared through IReturn,
    /// which typed ServiceStack clients rely on.
    /// </summary>
    [DataContract]
    [Api(Description = "Defect service")]
    [Route("/ui/projects/{ProjectId}/bugs", "POST", Summary = "Add new defect", Notes = "The project with the specified ID must exist. The authenticating user must have the Add privilege for Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectPostRequest : IRequestPost, IRequestDto, IProjectSpecificDto, IReturn<DefectDataResponse>, ISequentialDto, IRelatedTo<ZALNETIA.Common.Domain.Defect>, ICustomSpecificDto
    {
        /// <summary>
        /// Must be non-empty per its description; nothing in this class enforces that, so checks
        /// belong to whoever handles the request.
        /// </summary>
        [DataMember(Name = "Title")]
        [System.ComponentModel.Description("The defect title (subject). Cannot be empty")]
        public string Title { get; set; }

        /// <summary>
        /// Also required to be non-empty, and expected to hold a code from the status choice list
        /// rather than free text.
        /// </summary>
        [DataMember(Name = "StatusCode")]
        [System.ComponentModel.Description("The defect status based on a choice list. Cannot be empty")]
        public string StatusCode { get; set; }

        /// <summary>
        /// DateTime is a value type, so an omitted date arrives as DateTime.MinValue rather than
        /// null; handlers cannot tell "not sent" from that minimum value.
        /// </summary>
        [DataMember(Name = "ActFinish")]
        [System.ComponentModel.Description("Actual date when the defect was fixed")]
        public DateTime ActFinish { get; set; }

        /// <summary>
        /// Float, so an omitted value reads as 0 and is indistinguishable from zero hours actually
        /// spent.
        /// </summary>
        [DataMember(Name = "ActHrs")]
        [System.ComponentModel.Description("Actual hours spent fixing the defect")]
        public float ActHrs { get; set; }

        /// <summary>
        /// Like the other dates, defaults to DateTime.MinValue when the client leaves it out.
        /// </summary>
        [DataMember(Name = "ActStart")]
        [System.ComponentModel.Description("Actual start date for defect fixing")]
        public DateTime ActStart { get; set; }

        /// <summary>
        /// May carry HTML markup, so anything rendering it must treat it as markup rather than
        /// plain text.
        /// </summary>
        [DataMember(Name = "ActualResults")]
        [System.ComponentModel.Description("Actual outcome of the actions performed when the defect was found. Can include HTML markup")]
        public string ActualResults { get; set; }

        /// <summary>
        /// Zero is the agreed value for "not assigned", which is also what an omitted field
        /// deserializes to.
        /// </summary>
        [DataMember(Name = "AssigneeUserId")]
        [System.ComponentModel.Description("The ID of the user to whom the defect is assigned. 0 if the defect is not assigned to anyone")]
        public int AssigneeUserId { get; set; }

        /// <summary>
        /// Holds the long text of the defect and, per its description, may contain HTML. Being a
        /// string, it arrives as null rather than empty when omitted, so a handler can tell a
        /// missing description from a blank one.
        /// </summary>
        [DataMember(Name = "Description")]
        [System.ComponentModel.Description("Long description of the defect. Can include HTML markup")]
        public string Description { get; set; }

        /// <summary>
        /// Estimated dates share the DateTime.MinValue default when absent.
        /// </summary>
        [DataMember(Name = "EstFinish")]
        [System.ComponentModel.Description("Estimated finish date for defect fixing")]
        public DateTime EstFinish { get; set; }

        /// <summary>
        /// Estimate fields are floats; omitted values become 0.
        /// </summary>
        [DataMember(Name = "EstHrs")]
        [System.ComponentModel.Description("Estimated hours to fix the defect")]
        public float EstHrs { get; set; }

        /// <summary>
        /// A float separate from EstHrs, and nothing here ties the two. A remaining figure above
        /// the estimate, or a negative one, passes through as sent, and an omitted value is 0.
        /// </summary>
        [DataMember(Name = "EstHrsRemaining")]
        [System.ComponentModel.Description("Estimated remaining hours for defect fixing")]
        public float EstHrsRemaining { get; set; }

        /// <summary>
        /// No check orders EstStart before EstFinish, and either may be DateTime.MinValue when
        /// omitted. A comparison of the two should first rule out that default, or a missing start
        /// will always look earlier than any finish.
        /// </summary>
        [DataMember(Name = "EstStart")]
        [System.ComponentModel.Description("Estimated start date for working on the defect")]
        public DateTime EstStart { get; set; }

        /// <summary>
        /// Pairs with ActualResults to describe the gap between intended and observed behaviour. It
        /// is a string, so it stays null when the client does not send it.
        /// </summary>
        [DataMember(Name = "ExpectedResults")]
        [System.ComponentModel.Description("Expected results of the software if it did not have this defect")]
        public string ExpectedResults { get; set; }

        /// <summary>
        /// Zero means the defect sits in no folder, and is also the default when the field is
        /// omitted.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [System.ComponentModel.Description("The ID of the folder containing the defect, or 0 if the defect is not in any folder")]
        public int FolderId { get; set; }

        /// <summary>
        /// Holds a functional area code from a choice list; the same codes are used by the
        /// functional area assignee requests.
        /// </summary>
        [DataMember(Name = "FunctionalAreaCode")]
        [System.ComponentModel.Description("The functional area where the defect was found. This value is based on a choice list")]
        public string FunctionalAreaCode { get; set; }

        /// <summary>
        /// A code string from its choice list rather than a display label. Unlike the numeric
        /// fields it stays null when omitted, so a missing code can be told apart from any real
        /// one.
        /// </summary>
        [DataMember(Name = "HowFoundCode")]
        [System.ComponentModel.Description("How the defect was found. This value is based on a choice list")]
        public string HowFoundCode { get; set; }

        /// <summary>
        /// The defect type code, passed on exactly as sent; this class does no lookup against the
        /// choice list, so an unknown code binds without complaint.
        /// </summary>
        [DataMember(Name = "IssueCode")]
        [System.ComponentModel.Description("The defect type based on a choice list")]
        public string IssueCode { get; set; }

        /// <summary>
        /// Another choice-list code, independent of FunctionalAreaCode; a request can carry both,
        /// either or neither, and nothing here relates them.
        /// </summary>
        [DataMember(Name = "ModuleCode")]
        [System.ComponentModel.Description("The module where the defect was found. This value is based on a choice list")]
        public string ModuleCode { get; set; }

        /// <summary>
        /// Plain int with no range check here; omitted means 0 percent.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        [System.ComponentModel.Description("Percentage complete of defect fixing")]
        public int PctComplete { get; set; }

        /// <summary>
        /// Its description names no choice list, but it is a free string like the coded fields.
        /// Binding accepts any value, including an empty one, and leaves null when it is omitted.
        /// </summary>
        [DataMember(Name = "PriorityCode")]
        [System.ComponentModel.Description("The defect priority")]
        public string PriorityCode { get; set; }

        /// <summary>
        /// Free text, possibly HTML, explaining how the defect was resolved, while ResolutionCode
        /// holds the coded outcome. The two are set independently, so either can be present without
        /// the other.
        /// </summary>
        [DataMember(Name = "Resolution")]
        [System.ComponentModel.Description("The defect's resolution details. Can include HTML markup")]
        public string Resolution { get; set; }

        /// <summary>
        /// A choice-list code; nothing in this class requires it to agree with StatusCode or with
        /// the Resolution text.
        /// </summary>
        [DataMember(Name = "ResolutionCode")]
        [System.ComponentModel.Description("The defect's resolution status based on a choice list")]
        public string ResolutionCode { get; set; }

        /// <summary>
        /// Severity is a separate code from PriorityCode; both are plain strings and either can be
        /// sent without the other.
        /// </summary>
        [DataMember(Name = "SeverityCode")]
        [System.ComponentModel.Description("The defect severity based on a choice list")]
        public string SeverityCode { get; set; }

        /// <summary>
        /// Names the affected version by its choice-list code rather than by a version number; null
        /// when omitted.
        /// </summary>
        [DataMember(Name = "SoftwareVersionCode")]
        [System.ComponentModel.Description("The project version that the defect affects. This value is based on a choice list")]
        public string SoftwareVersionCode { get; set; }

        /// <summary>
        /// May carry HTML like the other long text fields, and arrives as null when the client
        /// leaves it out.
        /// </summary>
        [DataMember(Name = "StepsToRepro")]
        [System.ComponentModel.Description("Steps to reproduce the defect. Can include HTML markup")]
        public string StepsToRepro { get; set; }

        /// <summary>
        /// Only meaningful for imports, where it keeps the key the record had in its source;
        /// ordinary adds leave it 0.
        /// </summary>
        [DataMember(Name = "OriginalId")]
        [System.ComponentModel.Description("For importing: to retain the original key that was imported")]
        public int OriginalId { get; set; }

        /// <summary>
        /// Also an int defaulting to 0 when omitted. Unlike AssigneeUserId, its description gives 0
        /// no stated meaning, so an absent owner and a sent value of 0 look the same to a handler.
        /// </summary>
        [DataMember(Name = "OwnerUserId")]
        [System.ComponentModel.Description("The ID of the user who owns the defect")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// Custom1 to Custom90 are a fixed set of string slots, and the class implements
        /// ICustomSpecificDto alongside them. Adding or removing a slot changes the wire contract,
        /// so it must stay aligned with the server's custom field count.
        /// </summary>
        [DataMember(Name = "Custom1")]
        [System.ComponentModel.Description("Custom1 field value")]
        public string Custom1 { get; set; }

        /// <summary>
        /// Like every custom slot, a plain string with no length or format rule in this class. It
        /// is null when omitted, and an empty string when the client sends one.
        /// </summary>
        [DataMember(Name = "Custom2")]
        [System.ComponentModel.Description("Custom2 field value")]
        public string Custom2 { get; set; }

        [DataMember(Name = "Custom3")]
        [System.ComponentModel.Description("Custom3 field value")]
        public string Custom3 { get; set; }

        [DataMember(Name = "Custom4")]
        [System.ComponentModel.Description("Custom4 field value")]
        public string Custom4 { get; set; }

        [DataMember(Name = "Custom5")]
        [System.ComponentModel.Description("Custom5 field value")]
        public string Custom5 { get; set; }

        /// <summary>
        /// All slots are strings, so a number or date kept in a custom field travels as text and
        /// has to be parsed by whatever reads it.
        /// </summary>
        [DataMember(Name = "Custom6")]
        [System.ComponentModel.Description("Custom6 field value")]
        public string Custom6 { get; set; }

        [DataMember(Name = "Custom7")]
        [System.ComponentModel.Description("Custom7 field value")]
        public string Custom7 { get; set; }

        [DataMember(Name = "Custom8")]
        [System.ComponentModel.Description("Custom8 field value")]
        public string Custom8 { get; set; }

        [DataMember(Name = "Custom9")]
        [System.ComponentModel.Description("Custom9 field value")]
        public string Custom9 { get; set; }

        /// <summary>
        /// The DataMember name equals the property name, so a client sends this value under the key
        /// Custom10. The number in each name is the slot's only identity.
        /// </summary>
        [DataMember(Name = "Custom10")]
        [System.ComponentModel.Description("Custom10 field value")]
        public string Custom10 { get; set; }

        [DataMember(Name = "Custom11")]
        [System.ComponentModel.Description("Custom11 field value")]
        public string Custom11 { get; set; }

        [DataMember(Name = "Custom12")]
        [System.ComponentModel.Description("Custom12 field value")]
        public string Custom12 { get; set; }

        [DataMember(Name = "Custom13")]
        [System.ComponentModel.Description("Custom13 field value")]
        public string Custom13 { get; set; }

        [DataMember(Name = "Custom14")]
        [System.ComponentModel.Description("Custom14 field value")]
        public string Custom14 { get; set; }

        [DataMember(Name = "Custom15")]
        [System.ComponentModel.Description("Custom15 field value")]
        public string Custom15 { get; set; }

        [DataMember(Name = "Custom16")]
        [System.ComponentModel.Description("Custom16 field value")]
        public string Custom16 { get; set; }

        [DataMember(Name = "Custom17")]
        [System.ComponentModel.Description("Custom17 field value")]
        public string Custom17 { get; set; }

        [DataMember(Name = "Custom18")]
        [System.ComponentModel.Description("Custom18 field value")]
        public string Custom18 { get; set; }

        [DataMember(Name = "Custom19")]
        [System.ComponentModel.Description("Custom19 field value")]
        public string Custom19 { get; set; }

        /// <summary>
        /// Slots are independent: a client may fill Custom20 without filling Custom1 to Custom19.
        /// The gaps simply stay null.
        /// </summary>
        [DataMember(Name = "Custom20")]
        [System.ComponentModel.Description("Custom20 field value")]
        public string Custom20 { get; set; }

        [DataMember(Name = "Custom21")]
        [System.ComponentModel.Description("Custom21 field value")]
        public string Custom21 { get; set; }

        [DataMember(Name = "Custom22")]
        [System.ComponentModel.Description("Custom22 field value")]
        public string Custom22 { get; set; }

        [DataMember(Name = "Custom23")]
        [System.ComponentModel.Description("Custom23 field value")]
        public string Custom23 { get; set; }

        [DataMember(Name = "Custom24")]
        [System.ComponentModel.Description("Custom24 field value")]
        public string Custom24 { get; set; }

        [DataMember(Name = "Custom25")]
        [System.ComponentModel.Description("Custom25 field value")]
        public string Custom25 { get; set; }

        [DataMember(Name = "Custom26")]
        [System.ComponentModel.Description("Custom26 field value")]
        public string Custom26 { get; set; }

        [DataMember(Name = "Custom27")]
        [System.ComponentModel.Description("Custom27 field value")]
        public string Custom27 { get; set; }

        [DataMember(Name = "Custom28")]
        [System.ComponentModel.Description("Custom28 field value")]
        public string Custom28 { get; set; }

        [DataMember(Name = "Custom29")]
        [System.ComponentModel.Description("Custom29 field value")]
        public string Custom29 { get; set; }

        /// <summary>
        /// None of the slots is marked IsRequired, unlike ProjectId, so a request carrying no
        /// custom values at all is still complete.
        /// </summary>
        [DataMember(Name = "Custom30")]
        [System.ComponentModel.Description("Custom30 field value")]
        public string Custom30 { get; set; }

        [DataMember(Name = "Custom31")]
        [System.ComponentModel.Description("Custom31 field value")]
        public string Custom31 { get; set; }

        [DataMember(Name = "Custom32")]
        [System.ComponentModel.Description("Custom32 field value")]
        public string Custom32 { get; set; }

        [DataMember(Name = "Custom33")]
        [System.ComponentModel.Description("Custom33 field value")]
        public string Custom33 { get; set; }

        [DataMember(Name = "Custom34")]
        [System.ComponentModel.Description("Custom34 field value")]
        public string Custom34 { get; set; }

        [DataMember(Name = "Custom35")]
        [System.ComponentModel.Description("Custom35 field value")]
        public string Custom35 { get; set; }

        [DataMember(Name = "Custom36")]
        [System.ComponentModel.Description("Custom36 field value")]
        public string Custom36 { get; set; }

        [DataMember(Name = "Custom37")]
        [System.ComponentModel.Description("Custom37 field value")]
        public string Custom37 { get; set; }

        [DataMember(Name = "Custom38")]
        [System.ComponentModel.Description("Custom38 field value")]
        public string Custom38 { get; set; }

        [DataMember(Name = "Custom39")]
        [System.ComponentModel.Description("Custom39 field value")]
        public string Custom39 { get; set; }

        [DataMember(Name = "Custom40")]
        [System.ComponentModel.Description("Custom40 field value")]
        public string Custom40 { get; set; }

        [DataMember(Name = "Custom41")]
        [System.ComponentModel.Description("Custom41 field value")]
        public string Custom41 { get; set; }

        [DataMember(Name = "Custom42")]
        [System.ComponentModel.Description("Custom42 field value")]
        public string Custom42 { get; set; }

        [DataMember(Name = "Custom43")]
        [System.ComponentModel.Description("Custom43 field value")]
        public string Custom43 { get; set; }

        [DataMember(Name = "Custom44")]
        [System.ComponentModel.Description("Custom44 field value")]
        public string Custom44 { get; set; }

        [DataMember(Name = "Custom45")]
        [System.ComponentModel.Description("Custom45 field value")]
        public string Custom45 { get; set; }

        [DataMember(Name = "Custom46")]
        [System.ComponentModel.Description("Custom46 field value")]
        public string Custom46 { get; set; }

        [DataMember(Name = "Custom47")]
        [System.ComponentModel.Description("Custom47 field value")]
        public string Custom47 { get; set; }

        [DataMember(Name = "Custom48")]
        [System.ComponentModel.Description("Custom48 field value")]
        public string Custom48 { get; set; }

        [DataMember(Name = "Custom49")]
        [System.ComponentModel.Description("Custom49 field value")]
        public string Custom49 { get; set; }

        /// <summary>
        /// Because the slots are separate properties rather than a collection, reaching one by
        /// number means composing its name; for example, "Custom" + 50 gives this property.
        /// </summary>
        [DataMember(Name = "Custom50")]
        [System.ComponentModel.Description("Custom50 field value")]
        public string Custom50 { get; set; }

        [DataMember(Name = "Custom51")]
        [System.ComponentModel.Description("Custom51 field value")]
        public string Custom51 { get; set; }

        [DataMember(Name = "Custom52")]
        [System.ComponentModel.Description("Custom52 field value")]
        public string Custom52 { get; set; }

        [DataMember(Name = "Custom53")]
        [System.ComponentModel.Description("Custom53 field value")]
        public string Custom53 { get; set; }

        [DataMember(Name = "Custom54")]
        [System.ComponentModel.Description("Custom54 field value")]
        public string Custom54 { get; set; }

        [DataMember(Name = "Custom55")]
        [System.ComponentModel.Description("Custom55 field value")]
        public string Custom55 { get; set; }

        [DataMember(Name = "Custom56")]
        [System.ComponentModel.Description("Custom56 field value")]
        public string Custom56 { get; set; }

        [DataMember(Name = "Custom57")]
        [System.ComponentModel.Description("Custom57 field value")]
        public string Custom57 { get; set; }

        [DataMember(Name = "Custom58")]
        [System.ComponentModel.Description("Custom58 field value")]
        public string Custom58 { get; set; }

        [DataMember(Name = "Custom59")]
        [System.ComponentModel.Description("Custom59 field value")]
        public string Custom59 { get; set; }

        [DataMember(Name = "Custom60")]
        [System.ComponentModel.Description("Custom60 field value")]
        public string Custom60 { get; set; }

        [DataMember(Name = "Custom61")]
        [System.ComponentModel.Description("Custom61 field value")]
        public string Custom61 { get; set; }

        [DataMember(Name = "Custom62")]
        [System.ComponentModel.Description("Custom62 field value")]
        public string Custom62 { get; set; }

        [DataMember(Name = "Custom63")]
        [System.ComponentModel.Description("Custom63 field value")]
        public string Custom63 { get; set; }

        [DataMember(Name = "Custom64")]
        [System.ComponentModel.Description("Custom64 field value")]
        public string Custom64 { get; set; }

        [DataMember(Name = "Custom65")]
        [System.ComponentModel.Description("Custom65 field value")]
        public string Custom65 { get; set; }

        [DataMember(Name = "Custom66")]
        [System.ComponentModel.Description("Custom66 field value")]
        public string Custom66 { get; set; }

        [DataMember(Name = "Custom67")]
        [System.ComponentModel.Description("Custom67 field value")]
        public string Custom67 { get; set; }

        [DataMember(Name = "Custom68")]
        [System.ComponentModel.Description("Custom68 field value")]
        public string Custom68 { get; set; }

        [DataMember(Name = "Custom69")]
        [System.ComponentModel.Description("Custom69 field value")]
        public string Custom69 { get; set; }

        /// <summary>
        /// Code that walks every slot by number has to run from 1 to 90 inclusive, which is 90
        /// values, not from 0 to 89.
        /// </summary>
        [DataMember(Name = "Custom70")]
        [System.ComponentModel.Description("Custom70 field value")]
        public string Custom70 { get; set; }

        [DataMember(Name = "Custom71")]
        [System.ComponentModel.Description("Custom71 field value")]
        public string Custom71 { get; set; }

        [DataMember(Name = "Custom72")]
        [System.ComponentModel.Description("Custom72 field value")]
        public string Custom72 { get; set; }

        [DataMember(Name = "Custom73")]
        [System.ComponentModel.Description("Custom73 field value")]
        public string Custom73 { get; set; }

        [DataMember(Name = "Custom74")]
        [System.ComponentModel.Description("Custom74 field value")]
        public string Custom74 { get; set; }

        [DataMember(Name = "Custom75")]
        [System.ComponentModel.Description("Custom75 field value")]
        public string Custom75 { get; set; }

        [DataMember(Name = "Custom76")]
        [System.ComponentModel.Description("Custom76 field value")]
        public string Custom76 { get; set; }

        [DataMember(Name = "Custom77")]
        [System.ComponentModel.Description("Custom77 field value")]
        public string Custom77 { get; set; }

        [DataMember(Name = "Custom78")]
        [System.ComponentModel.Description("Custom78 field value")]
        public string Custom78 { get; set; }

        [DataMember(Name = "Custom79")]
        [System.ComponentModel.Description("Custom79 field value")]
        public string Custom79 { get; set; }

        /// <summary>
        /// Each slot needs three matching pieces: the property, a DataMember whose Name equals it,
        /// and the Description text shown in the API metadata.
        /// </summary>
        [DataMember(Name = "Custom80")]
        [System.ComponentModel.Description("Custom80 field value")]
        public string Custom80 { get; set; }

        [DataMember(Name = "Custom81")]
        [System.ComponentModel.Description("Custom81 field value")]
        public string Custom81 { get; set; }

        [DataMember(Name = "Custom82")]
        [System.ComponentModel.Description("Custom82 field value")]
        public string Custom82 { get; set; }

        [DataMember(Name = "Custom83")]
        [System.ComponentModel.Description("Custom83 field value")]
        public string Custom83 { get; set; }

        [DataMember(Name = "Custom84")]
        [System.ComponentModel.Description("Custom84 field value")]
        public string Custom84 { get; set; }

        [DataMember(Name = "Custom85")]
        [System.ComponentModel.Description("Custom85 field value")]
        public string Custom85 { get; set; }

        [DataMember(Name = "Custom86")]
        [System.ComponentModel.Description("Custom86 field value")]
        public string Custom86 { get; set; }

        [DataMember(Name = "Custom87")]
        [System.ComponentModel.Description("Custom87 field value")]
        public string Custom87 { get; set; }

        [DataMember(Name = "Custom88")]
        [System.ComponentModel.Description("Custom88 field value")]
        public string Custom88 { get; set; }

        [DataMember(Name = "Custom89")]
        [System.ComponentModel.Description("Custom89 field value")]
        public string Custom89 { get; set; }

        /// <summary>
        /// The last slot. A value meant for a 91st custom field has no property here to land in.
        /// </summary>
        [DataMember(Name = "Custom90")]
        [System.ComponentModel.Description("Custom90 field value")]
        public string Custom90 { get; set; }

        /// <summary>
        /// Bound from the route path, so it comes from the URL segment rather than the body, and
        /// the request is marked as project-specific through IProjectSpecificDto.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect will be added", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Read from the query string; false when absent. It exists to satisfy ISequentialDto.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
