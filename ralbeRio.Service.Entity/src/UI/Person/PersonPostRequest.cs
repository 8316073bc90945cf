/*
 * Carries the body of the POST that creates a person account at /ui/persons. Each property is an
 * opt-in DataMember whose wire name equals the property name, and none is marked required. The
 * route has no project segment and the class does not implement IProjectSpecificDto. IRelatedTo
 * links the request to the domain Person type, and IReturn declares a PersonResponseSingle result.
 * Strings, nullable numbers and nullable dates stay null when omitted, while IsActive, the only
 * bool, defaults to false.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain.Security;
using ServiceStack.ServiceHost;
using System;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Person
{
    /// <summary>
    /// The domain type in IRelatedTo is written out in full because, inside this namespace, the
    /// bare name Person would resolve to the enclosing ralbeRio.Service.Entity.UI.Person namespace
    /// rather than the class.
    /// </summary>
    [ApiAttribute]
    [Route("/ui/persons", "POST")]
    [DataContract]
    public class PersonPostRequest : IRequestPost, IReturn<PersonResponseSingle>, ICustomSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.Security.Person>
    {
        /// <summary>
        /// Received as an ordinary string member, and any hashing or strength rule lies outside
        /// this class.
        /// </summary>
        [DataMember(Name = "Password")]
        public string Password { get; set; }

        /// <summary>
        /// The name fields are free strings with no length or format limit at this layer, and an
        /// empty string and null arrive as different values.
        /// </summary>
        [DataMember(Name = "FirstName")]
        public string FirstName { get; set; }

        [DataMember(Name = "MI")]
        public string MI { get; set; }

        [DataMember(Name = "LastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Each phone number, like the pager and fax numbers, is a plain string, so formatting such
        /// as spaces or dashes passes through unchanged.
        /// </summary>
        [DataMember(Name = "HomePhone")]
        public string HomePhone { get; set; }

        [DataMember(Name = "WorkPhone")]
        public string WorkPhone { get; set; }

        [DataMember(Name = "CellPhone")]
        public string CellPhone { get; set; }

        [DataMember(Name = "OtherPhone")]
        public string OtherPhone { get; set; }

        [DataMember(Name = "Pager")]
        public string Pager { get; set; }

        [DataMember(Name = "Fax")]
        public string Fax { get; set; }

        /// <summary>
        /// Title and CompanyName are independent strings that this class does not link to any
        /// company record.
        /// </summary>
        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "CompanyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Grouping and SubGrouping are independent strings, and nothing here requires SubGrouping
        /// to belong to Grouping.
        /// </summary>
        [DataMember(Name = "Grouping")]
        public string Grouping { get; set; }

        [DataMember(Name = "SubGrouping")]
        public string SubGrouping { get; set; }

        /// <summary>
        /// Email and Email2 are separate members, and this class validates neither of them as an
        /// address.
        /// </summary>
        [DataMember(Name = "Email")]
        public string Email { get; set; }

        [DataMember(Name = "Email2")]
        public string Email2 { get; set; }

        /// <summary>
        /// WebSite and WebSite2 are not checked as URLs.
        /// </summary>
        [DataMember(Name = "WebSite")]
        public string WebSite { get; set; }

        [DataMember(Name = "WebSite2")]
        public string WebSite2 { get; set; }

        /// <summary>
        /// This flag is a string, unlike IsActive, so it carries whatever text the client sends, or
        /// null when omitted, instead of a true or false value.
        /// </summary>
        [DataMember(Name = "IsLoggedOn")]
        public string IsLoggedOn { get; set; }

        /// <summary>
        /// This is also a string flag, and the same null-when-omitted rule holds for IsSelected and
        /// IsADAccount further down.
        /// </summary>
        [DataMember(Name = "IsSecurityAdmin")]
        public string IsSecurityAdmin { get; set; }

        /// <summary>
        /// This is the only bool here, so a body without IsActive yields false and an omitted value
        /// cannot be told apart from an explicit false.
        /// </summary>
        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Nullable, so an omitted date stays null rather than DateTime.MinValue; for example, a
        /// body holding only FirstName leaves both logon dates null.
        /// </summary>
        [DataMember(Name = "DateFirstLogon")]
        public DateTime? DateFirstLogon { get; set; }

        /// <summary>
        /// DateLastLogon is nullable by the same rule, and nothing here requires it to fall after
        /// DateFirstLogon.
        /// </summary>
        [DataMember(Name = "DateLastLogon")]
        public DateTime? DateLastLogon { get; set; }

        /// <summary>
        /// A nullable count, so null means the value was not sent, while 0 is a real value the
        /// caller chose.
        /// </summary>
        [DataMember(Name = "NbrTimesLogon")]
        public int? NbrTimesLogon { get; set; }

        /// <summary>
        /// Custom1 through Custom10 are untyped string slots, and the numbering continues at
        /// Custom11 after the other contact fields.
        /// </summary>
        [DataMember(Name = "Custom1")]
        public string Custom1 { get; set; }

        [DataMember(Name = "Custom2")]
        public string Custom2 { get; set; }

        [DataMember(Name = "Custom3")]
        public string Custom3 { get; set; }

        [DataMember(Name = "Custom4")]
        public string Custom4 { get; set; }

        [DataMember(Name = "Custom5")]
        public string Custom5 { get; set; }

        [DataMember(Name = "Custom6")]
        public string Custom6 { get; set; }

        [DataMember(Name = "Custom7")]
        public string Custom7 { get; set; }

        [DataMember(Name = "Custom8")]
        public string Custom8 { get; set; }

        [DataMember(Name = "Custom9")]
        public string Custom9 { get; set; }

        [DataMember(Name = "Custom10")]
        public string Custom10 { get; set; }

        /// <summary>
        /// Holds a single string, and this class gives it no list structure.
        /// </summary>
        [DataMember(Name = "Newsletters")]
        public string Newsletters { get; set; }

        /// <summary>
        /// ContactPerson is a name string, not a reference to another Person record.
        /// </summary>
        [DataMember(Name = "ContactPerson")]
        public string ContactPerson { get; set; }

        [DataMember(Name = "SpouseName")]
        public string SpouseName { get; set; }

        /// <summary>
        /// Follows the same nullable date rule as the logon dates.
        /// </summary>
        [DataMember(Name = "DateOfAnniv")]
        public DateTime? DateOfAnniv { get; set; }

        [DataMember(Name = "IsSelected")]
        public string IsSelected { get; set; }

        /// <summary>
        /// Comments has no length limit at this layer.
        /// </summary>
        [DataMember(Name = "Comments")]
        public string Comments { get; set; }

        /// <summary>
        /// A code string that this class does not check against any list of time zones.
        /// </summary>
        [DataMember(Name = "TimeZoneCode")]
        public string TimeZoneCode { get; set; }

        /// <summary>
        /// A nullable decimal, so 0 and null differ: {"Discount":0} sets zero, while leaving
        /// Discount out leaves it null.
        /// </summary>
        [DataMember(Name = "Discount")]
        public decimal? Discount { get; set; }

        /// <summary>
        /// A nullable integer id, so an omitted value becomes null, which is distinct from 0.
        /// </summary>
        [DataMember(Name = "PrimaryDeptId")]
        public int? PrimaryDeptId { get; set; }

        /// <summary>
        /// Nullable like NbrTimesLogon, so a client may send a starting value or leave it null.
        /// </summary>
        [DataMember(Name = "LogonAttempts")]
        public int? LogonAttempts { get; set; }

        [DataMember(Name = "IsADAccount")]
        public string IsADAccount { get; set; }

        /// <summary>
        /// A free string kept beside IsADAccount, and the class does not link the two.
        /// </summary>
        [DataMember(Name = "ADSearchValue")]
        public string ADSearchValue { get; set; }

        /// <summary>
        /// A plain string identifier, and no format such as a GUID is enforced here.
        /// </summary>
        [DataMember(Name = "GlobalID")]
        public string GlobalID { get; set; }

        /// <summary>
        /// Custom11 through Custom90 follow the same pattern as Custom1 through Custom10: each is
        /// an optional string whose wire name equals the property name, so a client may send any
        /// subset of them.
        /// </summary>
        [DataMember(Name = "Custom11")]
        public string Custom11 { get; set; }

        [DataMember(Name = "Custom12")]
        public string Custom12 { get; set; }

        [DataMember(Name = "Custom13")]
        public string Custom13 { get; set; }

        [DataMember(Name = "Custom14")]
        public string Custom14 { get; set; }

        [DataMember(Name = "Custom15")]
        public string Custom15 { get; set; }

        [DataMember(Name = "Custom16")]
        public string Custom16 { get; set; }

        [DataMember(Name = "Custom17")]
        public string Custom17 { get; set; }

        [DataMember(Name = "Custom18")]
        public string Custom18 { get; set; }

        [DataMember(Name = "Custom19")]
        public string Custom19 { get; set; }

        [DataMember(Name = "Custom20")]
        public string Custom20 { get; set; }

        [DataMember(Name = "Custom21")]
        public string Custom21 { get; set; }

        [DataMember(Name = "Custom22")]
        public string Custom22 { get; set; }

        [DataMember(Name = "Custom23")]
        public string Custom23 { get; set; }

        [DataMember(Name = "Custom24")]
        public string Custom24 { get; set; }

        [DataMember(Name = "Custom25")]
        public string Custom25 { get; set; }

        [DataMember(Name = "Custom26")]
        public string Custom26 { get; set; }

        [DataMember(Name = "Custom27")]
        public string Custom27 { get; set; }

        [DataMember(Name = "Custom28")]
        public string Custom28 { get; set; }

        [DataMember(Name = "Custom29")]
        public string Custom29 { get; set; }

        [DataMember(Name = "Custom30")]
        public string Custom30 { get; set; }

        [DataMember(Name = "Custom31")]
        public string Custom31 { get; set; }

        [DataMember(Name = "Custom32")]
        public string Custom32 { get; set; }

        [DataMember(Name = "Custom33")]
        public string Custom33 { get; set; }

        [DataMember(Name = "Custom34")]
        public string Custom34 { get; set; }

        [DataMember(Name = "Custom35")]
        public string Custom35 { get; set; }

        [DataMember(Name = "Custom36")]
        public string Custom36 { get; set; }

        [DataMember(Name = "Custom37")]
        public string Custom37 { get; set; }

        [DataMember(Name = "Custom38")]
        public string Custom38 { get; set; }

        [DataMember(Name = "Custom39")]
        public string Custom39 { get; set; }

        [DataMember(Name = "Custom40")]
        public string Custom40 { get; set; }

        [DataMember(Name = "Custom41")]
        public string Custom41 { get; set; }

        [DataMember(Name = "Custom42")]
        public string Custom42 { get; set; }

        [DataMember(Name = "Custom43")]
        public string Custom43 { get; set; }

        [DataMember(Name = "Custom44")]
        public string Custom44 { get; set; }

        [DataMember(Name = "Custom45")]
        public string Custom45 { get; set; }

        [DataMember(Name = "Custom46")]
        public string Custom46 { get; set; }

        [DataMember(Name = "Custom47")]
        public string Custom47 { get; set; }

        [DataMember(Name = "Custom48")]
        public string Custom48 { get; set; }

        [DataMember(Name = "Custom49")]
        public string Custom49 { get; set; }

        [DataMember(Name = "Custom50")]
        public string Custom50 { get; set; }

        [DataMember(Name = "Custom51")]
        public string Custom51 { get; set; }

        [DataMember(Name = "Custom52")]
        public string Custom52 { get; set; }

        [DataMember(Name = "Custom53")]
        public string Custom53 { get; set; }

        [DataMember(Name = "Custom54")]
        public string Custom54 { get; set; }

        [DataMember(Name = "Custom55")]
        public string Custom55 { get; set; }

        [DataMember(Name = "Custom56")]
        public string Custom56 { get; set; }

        [DataMember(Name = "Custom57")]
        public string Custom57 { get; set; }

        [DataMember(Name = "Custom58")]
        public string Custom58 { get; set; }

        [DataMember(Name = "Custom59")]
        public string Custom59 { get; set; }

        [DataMember(Name = "Custom60")]
        public string Custom60 { get; set; }

        [DataMember(Name = "Custom61")]
        public string Custom61 { get; set; }

        [DataMember(Name = "Custom62")]
        public string Custom62 { get; set; }

        [DataMember(Name = "Custom63")]
        public string Custom63 { get; set; }

        [DataMember(Name = "Custom64")]
        public string Custom64 { get; set; }

        [DataMember(Name = "Custom65")]
        public string Custom65 { get; set; }

        [DataMember(Name = "Custom66")]
        public string Custom66 { get; set; }

        [DataMember(Name = "Custom67")]
        public string Custom67 { get; set; }

        [DataMember(Name = "Custom68")]
        public string Custom68 { get; set; }

        [DataMember(Name = "Custom69")]
        public string Custom69 { get; set; }

        [DataMember(Name = "Custom70")]
        public string Custom70 { get; set; }

        [DataMember(Name = "Custom71")]
        public string Custom71 { get; set; }

        [DataMember(Name = "Custom72")]
        public string Custom72 { get; set; }

        [DataMember(Name = "Custom73")]
        public string Custom73 { get; set; }

        [DataMember(Name = "Custom74")]
        public string Custom74 { get; set; }

        [DataMember(Name = "Custom75")]
        public string Custom75 { get; set; }

        [DataMember(Name = "Custom76")]
        public string Custom76 { get; set; }

        [DataMember(Name = "Custom77")]
        public string Custom77 { get; set; }

        [DataMember(Name = "Custom78")]
        public string Custom78 { get; set; }

        [DataMember(Name = "Custom79")]
        public string Custom79 { get; set; }

        [DataMember(Name = "Custom80")]
        public string Custom80 { get; set; }

        [DataMember(Name = "Custom81")]
        public string Custom81 { get; set; }

        [DataMember(Name = "Custom82")]
        public string Custom82 { get; set; }

        [DataMember(Name = "Custom83")]
        public string Custom83 { get; set; }

        [DataMember(Name = "Custom84")]
        public string Custom84 { get; set; }

        [DataMember(Name = "Custom85")]
        public string Custom85 { get; set; }

        [DataMember(Name = "Custom86")]
        public string Custom86 { get; set; }

        [DataMember(Name = "Custom87")]
        public string Custom87 { get; set; }

        [DataMember(Name = "Custom88")]
        public string Custom88 { get; set; }

        [DataMember(Name = "Custom89")]
        public string Custom89 { get; set; }

        /// <summary>
        /// Custom90 is the last slot, and another slot would need a new property with its own
        /// DataMember, since no collection backs these fields.
        /// </summary>
        [DataMember(Name = "Custom90")]
        public string Custom90 { get; set; }
    }
}
