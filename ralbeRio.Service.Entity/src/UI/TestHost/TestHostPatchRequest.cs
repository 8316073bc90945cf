/*
 * Describes the PATCH request that updates one test host, taking Id and ProjectId from the URL
 * path and new field values from the body. The scalar fields and the ninety custom strings are all
 * optional. An omitted string stays null, and the nullable int and bool fields behave the same
 * way, so a missing value can be told apart from a sent one. The route matches the single-item GET
 * and is distinguished only by the verb.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.TestHost
{
	/// <summary>
	/// IReturn names TestHostResponseSingle as the reply, and the entity-code attribute tags the
	/// request with EntityCode.TestHost. Besides the id and project interfaces it shares with the
	/// GET request, it also implements IRequestPatch and ICustomSpecificDto.
	/// </summary>
	[DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testhosts/{Id}", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostPatchRequest : IRequestPatch<int>, IRequestById<int>, IRequestDto, IReturn<TestHostResponseSingle>, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, ICustomSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.TestHost>
    {
		/// <summary>
		/// Nullable, so a body without DeptId leaves it null instead of 0. Unlike the id fields,
		/// none of the body fields carries an ApiMember attribute, so they have data-member names
		/// but no API-metadata entry.
		/// </summary>
		[DataMember(Name = "DeptId")]
		public int? DeptId { get; set; }
		/// <summary>
		/// Strings have no non-null default, so a body that omits HostName gives null, while an
		/// empty string sent explicitly stays empty and the two cases remain distinct.
		/// </summary>
		[DataMember(Name = "HostName")]
		public string HostName { get; set; }
		[DataMember(Name = "Description")]
		public string Description { get; set; }
		/// <summary>
		/// HostConfiguration, Agents and OS are free text, and nothing in this class checks their
		/// format or length.
		/// </summary>
		[DataMember(Name = "HostConfiguration")]
		public string HostConfiguration { get; set; }
		[DataMember(Name = "Agents")]
		public string Agents { get; set; }
		[DataMember(Name = "OS")]
		public string OS { get; set; }
		/// <summary>
		/// Nullable so the request can mark a host active or inactive, or leave the flag out
		/// entirely.
		/// </summary>
		[DataMember(Name = "IsActive")]
		public bool? IsActive { get; set; }
		/// <summary>
		/// Nullable like DeptId and IsActive, so an omitted AssigneeUserId reads as null and keeps
		/// the host's assignee.
		/// </summary>
		[DataMember(Name = "AssigneeUserId")]
		public int? AssigneeUserId { get; set; }
		/// <summary>
		/// Custom1 through Custom90 are ninety plain string slots, each mapped by its own
		/// data-member name. The numbering is contiguous, so a body key such as Custom91 has no
		/// property here.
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
		/// <summary>
		/// Each slot is independent, so a body carrying only Custom30 leaves the other eighty-nine
		/// null.
		/// </summary>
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
		/// This is the last custom slot, and the two id fields that follow come from the route
		/// rather than the body.
		/// </summary>
		[DataMember(Name = "Custom90")]
		public string Custom90 { get; set; }
		/// <summary>
		/// Taken from the {Id} path segment and required, like ProjectId below; it identifies which
		/// host the body's values are aimed at.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Comes from the {ProjectId} path segment, so the same Id under a different project is a
        /// different request URL.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
