namespace ralbeRio.Service.Entity.UI.Person.DeptPerson
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain.Security;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Изменить сотрудника
    /// </summary>
    [DataContract]
    [Api]
    [Route(path: "/ui/persons/{Id}", verbs: "PATCH")]
    [EntityCodeSpecificRequest(entityCode: EntityCode.Person)]
    public class DeptPersonPatchRequest :
        IRequestPatch<int>, ISecurityAdminDto, IReturn<DeptPersonResponseSingle>, ICustomSpecificDto, IRelatedTo<DeptPerson>
    {
        /// <inheritdoc />
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Password")]
        public string Password { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "FirstName")]
        public string FirstName { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "MI")]
        public string MI { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "LastName")]
        public string LastName { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "HomePhone")]
        public string HomePhone { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "WorkPhone")]
        public string WorkPhone { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "CellPhone")]
        public string CellPhone { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "OtherPhone")]
        public string OtherPhone { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Pager")]
        public string Pager { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Fax")]
        public string Fax { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Title")]
        public string Title { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Email")]
        public string Email { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "IsSecurityAdmin")]
        public bool? IsSecurityAdmin { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "IsActive")]
        public bool? IsActive { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "TimeZoneCode")]
        public string TimeZoneCode { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom1")]
        public string Custom1 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom2")]
        public string Custom2 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom3")]
        public string Custom3 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom4")]
        public string Custom4 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom5")]
        public string Custom5 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom6")]
        public string Custom6 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom7")]
        public string Custom7 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom8")]
        public string Custom8 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom9")]
        public string Custom9 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom10")]
        public string Custom10 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom11")]
        public string Custom11 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom12")]
        public string Custom12 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom13")]
        public string Custom13 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom14")]
        public string Custom14 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom15")]
        public string Custom15 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom16")]
        public string Custom16 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom17")]
        public string Custom17 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom18")]
        public string Custom18 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom19")]
        public string Custom19 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom20")]
        public string Custom20 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom21")]
        public string Custom21 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom22")]
        public string Custom22 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom23")]
        public string Custom23 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom24")]
        public string Custom24 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom25")]
        public string Custom25 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom26")]
        public string Custom26 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom27")]
        public string Custom27 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom28")]
        public string Custom28 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom29")]
        public string Custom29 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom30")]
        public string Custom30 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom31")]
        public string Custom31 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom32")]
        public string Custom32 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom33")]
        public string Custom33 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom34")]
        public string Custom34 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom35")]
        public string Custom35 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom36")]
        public string Custom36 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom37")]
        public string Custom37 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom38")]
        public string Custom38 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom39")]
        public string Custom39 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom40")]
        public string Custom40 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom41")]
        public string Custom41 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom42")]
        public string Custom42 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom43")]
        public string Custom43 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom44")]
        public string Custom44 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom45")]
        public string Custom45 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom46")]
        public string Custom46 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom47")]
        public string Custom47 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom48")]
        public string Custom48 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom49")]
        public string Custom49 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom50")]
        public string Custom50 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom51")]
        public string Custom51 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom52")]
        public string Custom52 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom53")]
        public string Custom53 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom54")]
        public string Custom54 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom55")]
        public string Custom55 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom56")]
        public string Custom56 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom57")]
        public string Custom57 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom58")]
        public string Custom58 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom59")]
        public string Custom59 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom60")]
        public string Custom60 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom61")]
        public string Custom61 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom62")]
        public string Custom62 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom63")]
        public string Custom63 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom64")]
        public string Custom64 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom65")]
        public string Custom65 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom66")]
        public string Custom66 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom67")]
        public string Custom67 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom68")]
        public string Custom68 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom69")]
        public string Custom69 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom70")]
        public string Custom70 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom71")]
        public string Custom71 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom72")]
        public string Custom72 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom73")]
        public string Custom73 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom74")]
        public string Custom74 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom75")]
        public string Custom75 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom76")]
        public string Custom76 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom77")]
        public string Custom77 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom78")]
        public string Custom78 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom79")]
        public string Custom79 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom80")]
        public string Custom80 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom81")]
        public string Custom81 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom82")]
        public string Custom82 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom83")]
        public string Custom83 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom84")]
        public string Custom84 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom85")]
        public string Custom85 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom86")]
        public string Custom86 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom87")]
        public string Custom87 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom88")]
        public string Custom88 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom89")]
        public string Custom89 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Custom90")]
        public string Custom90 { get; set; }
    }
}
