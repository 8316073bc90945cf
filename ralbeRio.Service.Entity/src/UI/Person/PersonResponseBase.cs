/*
 * Defines the full person record that person responses carry: name parts, contact numbers and
 * addresses, logon statistics, audit fields, per-person counts, a security group, and ninety
 * free-form Custom string slots. PersonResponseSingle derives from this class and adds the
 * IRelatedTo<Person> marker, and PersonResponseCollection carries a list of those. Every member is
 * a DataMember whose Name equals its property name, so the serialized keys match the C# names
 * exactly. Renaming a property without also changing its Name leaves the wire format as it was.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Person
{
    [DataContract]
    [Api]
    public class PersonResponseBase : IResponseDto, IEntityIdSpecificDto<Int32>, IEntityIdSpecificDto, ICustomSpecificDto
    {
        /// <summary>
        /// Id is Int32 rather than Int32?, so a record built without an id serializes 0 instead of
        /// leaving the key out. Its type matches the generic argument of
        /// IEntityIdSpecificDto&lt;Int32&gt;.
        /// </summary>
        [DataMember(Name = "Id")]
        public Int32 Id { get; set; }

        [DataMember(Name = "FirstName")]
        public String FirstName { get; set; }

        /// <summary>
        /// MI is a String, not a char, so it can hold more than one character, and this class puts
        /// no length limit on it.
        /// </summary>
        [DataMember(Name = "MI")]
        public String MI { get; set; }

        [DataMember(Name = "LastName")]
        public String LastName { get; set; }

        /// <summary>
        /// The contact numbers from HomePhone through Fax are free strings with no format check
        /// here, so any separators or extensions in the source pass through unchanged.
        /// </summary>
        [DataMember(Name = "HomePhone")]
        public String HomePhone { get; set; }

        [DataMember(Name = "WorkPhone")]
        public String WorkPhone { get; set; }

        [DataMember(Name = "CellPhone")]
        public String CellPhone { get; set; }

        [DataMember(Name = "OtherPhone")]
        public String OtherPhone { get; set; }

        [DataMember(Name = "Pager")]
        public String Pager { get; set; }

        [DataMember(Name = "Fax")]
        public String Fax { get; set; }

        [DataMember(Name = "Title")]
        public String Title { get; set; }

        [DataMember(Name = "CompanyName")]
        public String CompanyName { get; set; }

        /// <summary>
        /// Grouping and SubGrouping are plain strings on the record. Nothing here links them to the
        /// GroupingField/GroupingValue parameters of DeptPersonDragtAll.
        /// </summary>
        [DataMember(Name = "Grouping")]
        public String Grouping { get; set; }

        [DataMember(Name = "SubGrouping")]
        public String SubGrouping { get; set; }

        [DataMember(Name = "Email")]
        public String Email { get; set; }

        [DataMember(Name = "Email2")]
        public String Email2 { get; set; }

        [DataMember(Name = "WebSite")]
        public String WebSite { get; set; }

        [DataMember(Name = "WebSite2")]
        public String WebSite2 { get; set; }

        /// <summary>
        /// IsLoggedOn, IsSecurityAdmin and IsActive are non-nullable, so a flag that was never set
        /// reports false rather than being absent.
        /// </summary>
        [DataMember(Name = "IsLoggedOn")]
        public Boolean IsLoggedOn { get; set; }

        [DataMember(Name = "IsSecurityAdmin")]
        public Boolean IsSecurityAdmin { get; set; }

        [DataMember(Name = "IsActive")]
        public Boolean IsActive { get; set; }

        /// <summary>
        /// Both logon dates are nullable, so a person who has never logged on can carry null for
        /// them. NbrTimesLogon is a plain Int32 and defaults to 0.
        /// </summary>
        [DataMember(Name = "DateFirstLogon")]
        public DateTime? DateFirstLogon { get; set; }

        [DataMember(Name = "DateLastLogon")]
        public DateTime? DateLastLogon { get; set; }

        [DataMember(Name = "NbrTimesLogon")]
        public Int32 NbrTimesLogon { get; set; }

        [DataMember(Name = "Newsletters")]
        public String Newsletters { get; set; }

        [DataMember(Name = "ContactPerson")]
        public String ContactPerson { get; set; }

        [DataMember(Name = "SpouseName")]
        public String SpouseName { get; set; }

        /// <summary>
        /// DateOfAnniv is nullable like the logon dates, so null and a real date stay distinct.
        /// </summary>
        [DataMember(Name = "DateOfAnniv")]
        public DateTime? DateOfAnniv { get; set; }

        /// <summary>
        /// IsSelected is typed as String, so clients receive text rather than a JSON boolean and
        /// must compare it as a string.
        /// </summary>
        [DataMember(Name = "IsSelected")]
        public String IsSelected { get; set; }

        [DataMember(Name = "Comments")]
        public String Comments { get; set; }

        /// <summary>
        /// TimeZoneCode is a plain code string. This class does no conversion of its DateTime
        /// members to or from it.
        /// </summary>
        [DataMember(Name = "TimeZoneCode")]
        public String TimeZoneCode { get; set; }

        /// <summary>
        /// UpdateUserId is non-nullable, so a record with no updater set reports 0.
        /// </summary>
        [DataMember(Name = "UpdateUserId")]
        public Int32 UpdateUserId { get; set; }

        /// <summary>
        /// DateCreated and DateUpdated are non-nullable DateTime, so a record that never had them
        /// set serializes DateTime.MinValue (year 1) rather than null.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// Discount is decimal?, which keeps base-10 values exact: 0.15 stays 0.15, where a double
        /// could drift. Null marks that no value is present.
        /// </summary>
        [DataMember(Name = "Discount")]
        public decimal? Discount { get; set; }

        /// <summary>
        /// ImportId, PrimaryDeptId and LogonAttempts are Int32?, so unlike NbrTimesLogon they can
        /// be null instead of 0.
        /// </summary>
        [DataMember(Name = "ImportId")]
        public Int32? ImportId { get; set; }

        [DataMember(Name = "PrimaryDeptId")]
        public Int32? PrimaryDeptId { get; set; }

        [DataMember(Name = "LogonAttempts")]
        public Int32? LogonAttempts { get; set; }

        /// <summary>
        /// IsADAccount and ADSearchValue are independent members. Nothing here requires
        /// ADSearchValue to be set when IsADAccount is true.
        /// </summary>
        [DataMember(Name = "IsADAccount")]
        public Boolean IsADAccount { get; set; }

        [DataMember(Name = "ADSearchValue")]
        public String ADSearchValue { get; set; }

        [DataMember(Name = "GlobalID")]
        public String GlobalID { get; set; }

        /// <summary>
        /// PersonName is separate from FirstName, MI and LastName. The class does not compose it
        /// from them; it carries whatever the producer puts there.
        /// </summary>
        [DataMember(Name = "UserName")]
        public String UserName { get; set; }

        [DataMember(Name = "PersonName")]
        public String PersonName { get; set; }

        /// <summary>
        /// The five Nbr counts are Int32?, so null and a real 0 stay distinguishable on the wire.
        /// </summary>
        [DataMember(Name = "NbrAddresses")]
        public Int32? NbrAddresses { get; set; }

        [DataMember(Name = "NbrVariables")]
        public Int32? NbrVariables { get; set; }

        [DataMember(Name = "NbrNotes")]
        public Int32? NbrNotes { get; set; }

        [DataMember(Name = "NbrEvents")]
        public Int32? NbrEvents { get; set; }

        [DataMember(Name = "NbrFiles")]
        public Int32? NbrFiles { get; set; }

        /// <summary>
        /// SecurityGroupId is non-nullable, so a person with no group set reads as 0.
        /// SecurityGroupName sits beside it and is not derived from the id here.
        /// </summary>
        [DataMember(Name = "SecurityGroupId")]
        public Int32 SecurityGroupId { get; set; }

        [DataMember(Name = "SecurityGroupName")]
        public String SecurityGroupName { get; set; }

        /// <summary>
        /// Custom1 to Custom90 are 90 string slots that the class gives no meaning, declared next
        /// to the ICustomSpecificDto interface. The set is fixed at compile time, so adding a
        /// Custom91 needs a new property with its own DataMember.
        /// </summary>
        [DataMember(Name = "Custom1")]
        public String Custom1 { get; set; }

        [DataMember(Name = "Custom2")]
        public String Custom2 { get; set; }

        [DataMember(Name = "Custom3")]
        public String Custom3 { get; set; }

        [DataMember(Name = "Custom4")]
        public String Custom4 { get; set; }

        [DataMember(Name = "Custom5")]
        public String Custom5 { get; set; }

        [DataMember(Name = "Custom6")]
        public String Custom6 { get; set; }

        [DataMember(Name = "Custom7")]
        public String Custom7 { get; set; }

        [DataMember(Name = "Custom8")]
        public String Custom8 { get; set; }

        [DataMember(Name = "Custom9")]
        public String Custom9 { get; set; }

        [DataMember(Name = "Custom10")]
        public String Custom10 { get; set; }

        [DataMember(Name = "Custom11")]
        public String Custom11 { get; set; }

        [DataMember(Name = "Custom12")]
        public String Custom12 { get; set; }

        [DataMember(Name = "Custom13")]
        public String Custom13 { get; set; }

        [DataMember(Name = "Custom14")]
        public String Custom14 { get; set; }

        [DataMember(Name = "Custom15")]
        public String Custom15 { get; set; }

        [DataMember(Name = "Custom16")]
        public String Custom16 { get; set; }

        [DataMember(Name = "Custom17")]
        public String Custom17 { get; set; }

        [DataMember(Name = "Custom18")]
        public String Custom18 { get; set; }

        [DataMember(Name = "Custom19")]
        public String Custom19 { get; set; }

        [DataMember(Name = "Custom20")]
        public String Custom20 { get; set; }

        [DataMember(Name = "Custom21")]
        public String Custom21 { get; set; }

        [DataMember(Name = "Custom22")]
        public String Custom22 { get; set; }

        [DataMember(Name = "Custom23")]
        public String Custom23 { get; set; }

        [DataMember(Name = "Custom24")]
        public String Custom24 { get; set; }

        [DataMember(Name = "Custom25")]
        public String Custom25 { get; set; }

        [DataMember(Name = "Custom26")]
        public String Custom26 { get; set; }

        [DataMember(Name = "Custom27")]
        public String Custom27 { get; set; }

        [DataMember(Name = "Custom28")]
        public String Custom28 { get; set; }

        [DataMember(Name = "Custom29")]
        public String Custom29 { get; set; }

        [DataMember(Name = "Custom30")]
        public String Custom30 { get; set; }

        [DataMember(Name = "Custom31")]
        public String Custom31 { get; set; }

        [DataMember(Name = "Custom32")]
        public String Custom32 { get; set; }

        [DataMember(Name = "Custom33")]
        public String Custom33 { get; set; }

        [DataMember(Name = "Custom34")]
        public String Custom34 { get; set; }

        [DataMember(Name = "Custom35")]
        public String Custom35 { get; set; }

        [DataMember(Name = "Custom36")]
        public String Custom36 { get; set; }

        [DataMember(Name = "Custom37")]
        public String Custom37 { get; set; }

        [DataMember(Name = "Custom38")]
        public String Custom38 { get; set; }

        [DataMember(Name = "Custom39")]
        public String Custom39 { get; set; }

        [DataMember(Name = "Custom40")]
        public String Custom40 { get; set; }

        [DataMember(Name = "Custom41")]
        public String Custom41 { get; set; }

        [DataMember(Name = "Custom42")]
        public String Custom42 { get; set; }

        [DataMember(Name = "Custom43")]
        public String Custom43 { get; set; }

        [DataMember(Name = "Custom44")]
        public String Custom44 { get; set; }

        [DataMember(Name = "Custom45")]
        public String Custom45 { get; set; }

        [DataMember(Name = "Custom46")]
        public String Custom46 { get; set; }

        [DataMember(Name = "Custom47")]
        public String Custom47 { get; set; }

        [DataMember(Name = "Custom48")]
        public String Custom48 { get; set; }

        [DataMember(Name = "Custom49")]
        public String Custom49 { get; set; }

        [DataMember(Name = "Custom50")]
        public String Custom50 { get; set; }

        [DataMember(Name = "Custom51")]
        public String Custom51 { get; set; }

        [DataMember(Name = "Custom52")]
        public String Custom52 { get; set; }

        [DataMember(Name = "Custom53")]
        public String Custom53 { get; set; }

        [DataMember(Name = "Custom54")]
        public String Custom54 { get; set; }

        [DataMember(Name = "Custom55")]
        public String Custom55 { get; set; }

        [DataMember(Name = "Custom56")]
        public String Custom56 { get; set; }

        [DataMember(Name = "Custom57")]
        public String Custom57 { get; set; }

        [DataMember(Name = "Custom58")]
        public String Custom58 { get; set; }

        [DataMember(Name = "Custom59")]
        public String Custom59 { get; set; }

        [DataMember(Name = "Custom60")]
        public String Custom60 { get; set; }

        [DataMember(Name = "Custom61")]
        public String Custom61 { get; set; }

        [DataMember(Name = "Custom62")]
        public String Custom62 { get; set; }

        [DataMember(Name = "Custom63")]
        public String Custom63 { get; set; }

        [DataMember(Name = "Custom64")]
        public String Custom64 { get; set; }

        [DataMember(Name = "Custom65")]
        public String Custom65 { get; set; }

        [DataMember(Name = "Custom66")]
        public String Custom66 { get; set; }

        [DataMember(Name = "Custom67")]
        public String Custom67 { get; set; }

        [DataMember(Name = "Custom68")]
        public String Custom68 { get; set; }

        [DataMember(Name = "Custom69")]
        public String Custom69 { get; set; }

        [DataMember(Name = "Custom70")]
        public String Custom70 { get; set; }

        [DataMember(Name = "Custom71")]
        public String Custom71 { get; set; }

        [DataMember(Name = "Custom72")]
        public String Custom72 { get; set; }

        [DataMember(Name = "Custom73")]
        public String Custom73 { get; set; }

        [DataMember(Name = "Custom74")]
        public String Custom74 { get; set; }

        [DataMember(Name = "Custom75")]
        public String Custom75 { get; set; }

        [DataMember(Name = "Custom76")]
        public String Custom76 { get; set; }

        [DataMember(Name = "Custom77")]
        public String Custom77 { get; set; }

        [DataMember(Name = "Custom78")]
        public String Custom78 { get; set; }

        [DataMember(Name = "Custom79")]
        public String Custom79 { get; set; }

        [DataMember(Name = "Custom80")]
        public String Custom80 { get; set; }

        [DataMember(Name = "Custom81")]
        public String Custom81 { get; set; }

        [DataMember(Name = "Custom82")]
        public String Custom82 { get; set; }

        [DataMember(Name = "Custom83")]
        public String Custom83 { get; set; }

        [DataMember(Name = "Custom84")]
        public String Custom84 { get; set; }

        [DataMember(Name = "Custom85")]
        public String Custom85 { get; set; }

        [DataMember(Name = "Custom86")]
        public String Custom86 { get; set; }

        [DataMember(Name = "Custom87")]
        public String Custom87 { get; set; }

        [DataMember(Name = "Custom88")]
        public String Custom88 { get; set; }

        [DataMember(Name = "Custom89")]
        public String Custom89 { get; set; }

        /// <summary>
        /// This is the last custom slot. Like the others it is a nullable string, so an unused slot
        /// defaults to null rather than empty text.
        /// </summary>
        [DataMember(Name = "Custom90")]
        public String Custom90 { get; set; }
    }
}
