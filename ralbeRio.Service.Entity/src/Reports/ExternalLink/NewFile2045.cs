/*
 * Defines the request contracts for report external links under /ui/projects/{ProjectId}/reports.
 * The calls list all links in a project, list one report's links, fetch or delete one link, and
 * create a link. Every request takes its IDs from the route. All calls except creation answer with
 * a CollectionResponseBase of ReportExternalLinkResponseSingle, while creation returns a single
 * item. Each link records its token, URL, owning report, creation and last access times, an access
 * counter and an active flag.
 */
using ZALNETIA.Common;
using ServiceStack.ServiceHost;
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.Reports.ExternalLink
{
    [DataContract]
    [Api(Description = "Report service")]
    [Route("/ui/projects/{ProjectId}/reports/{Id}/externallink/{LinkId}", "DELETE", Summary = "Delete link")]
    public class ReportExternalLinkDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<CollectionResponseBase<ReportExternalLinkResponseSingle>>
    {
        //  PathParams
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id is the {Id} segment after reports and LinkId the last segment, so DELETE
        /// /ui/projects/3/reports/12/externallink/5 sets ProjectId = 3, Id = 12 and LinkId = 5.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        //  PathParams
        [DataMember(Name = "LinkId", IsRequired = true)]
        [ApiMember(Name = "LinkId", ParameterType = "path", IsRequired = true)]
        public int LinkId { get; set; }

    }

    /// <summary>
    /// Uses the same route template as the delete request; only the verb, GET or DELETE, tells the
    /// two apart.
    /// </summary>
    [DataContract]
    [Api(Description = "Report service")]
    [Route("/ui/projects/{ProjectId}/reports/{Id}/externallink/{LinkId}", "GET", Summary = "Get link by id")]
    public class ReportExternalLinkGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<CollectionResponseBase<ReportExternalLinkResponseSingle>>
    {
        //  PathParams
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        //  PathParams
        [DataMember(Name = "LinkId", IsRequired = true)]
        [ApiMember(Name = "LinkId", ParameterType = "path", IsRequired = true)]
        public int LinkId { get; set; }

    }

    /// <summary>
    /// Its path has five segments, against six for the per-report route, so
    /// /ui/projects/3/reports/externallink cannot bind to {Id}. It is also the only request here
    /// without an Id and without IEntityIdSpecificDto&lt;int&gt;.
    /// </summary>
    [DataContract]
    [Api(Description = "Report service")]
    [Route("/ui/projects/{ProjectId}/reports/externallink", "GET", Summary = "Get links for all reports")]
    public class ReportExternalLinkGetAllRequest : IRequestDto, IProjectSpecificDto, IReturn<CollectionResponseBase<ReportExternalLinkResponseSingle>>
    {
        //  PathParams
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

    }

    [DataContract]
    [Api(Description = "Report service")]
    [Route("/ui/projects/{ProjectId}/reports/{Id}/externallink", "GET", Summary = "Get links for report")]
    public class ReportExternalLinkGetRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<CollectionResponseBase<ReportExternalLinkResponseSingle>>
    {
        //  PathParams
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

    }

    /// <summary>
    /// Takes no body fields beyond the route IDs, and the created link comes back as a single item
    /// rather than a collection.
    /// </summary>
    [DataContract]
    [Api(Description = "Report service")]
    [Route("/ui/projects/{ProjectId}/reports/{Id}/externallink", "POST", Summary = "Create external link for report")]
    public class ReportExternalLinkPostRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<ReportExternalLinkResponseSingle>
    {
        //  PathParams
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

    }
    /// <summary>
    /// Has [Api] but no [DataContract] or DataMember attributes, so its properties serialize under
    /// their own names.
    /// </summary>
    [Api]
    public class ReportExternalLinkResponseSingle : IResponseDto
    {
        public int Id { get; set; }
        /// <summary>
        /// A Guid, so it is serialized as a GUID string rather than as a number like Id.
        /// </summary>
        public Guid Token { get; set; }
        public string Url { get; set; }
        public int ReportId { get; set; }
        public string ReportName { get; set; }
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Nullable, unlike DateCreated, so a link can report no last access; AccessCount and
        /// IsActive are plain value types that default to 0 and false.
        /// </summary>
        public DateTime? LastAccess { get; set; }
        public int AccessCount { get; set; }
        public bool IsActive { get; set; }
    }
}
