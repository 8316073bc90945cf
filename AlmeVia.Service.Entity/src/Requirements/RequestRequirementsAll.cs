using System.ComponentModel;
using ServiceStack;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Requirements
{
    /// <summary>
    /// GET form of the list. Offset and Limit are nullable, so a client may leave out either one
    /// and the handler picks the paging, and the filter travels in the query string.
    /// </summary>
    [Api("Requirements service")]
    [Route("/api/v1/projects/{ProjectId}/requirements", "GET",
        Summary = "Returns a list of requirements in a project",
        Notes = "The authenticating user must have the <i>Read</i> privilege for <i>Requirements</i>."
        )]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.RequirementXWork)]
    public class RequestRequirementsAll : IRequestAll, IProjectSpecificDto, IReturn<ResponseRequirementsCollection>, IRequestDto
    {
        #region IRequestAll Members

        /// <summary>
        /// The number of requirements to skip before we start counting the returned requirements
        /// </summary>
        [ApiMember(Name="Offset", Description = "The number of requirements to skip before counting the returned requirements", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }

        /// <summary>
        /// The maximum number of requirements to return
        /// </summary>
        [ApiMember(Name="Limit", Description = "The maximum number of requirements to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }

        #endregion

        #region IProjectSpecificDto Members

        /// <summary>
        /// The ID of the project that contains requirements
        /// </summary>
        [ApiMember(Name="ProjectId", Description = "The ID of the project that contains requirements", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion

        /// <summary>
        /// The filter expression to apply to the list of requirements
        /// </summary>
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of requirements", ParameterType = "query", DataType = "string", IsRequired = false)]
        public string Filter { get; set; }
    }

    /// <summary>
    /// POST form of the same list on a separate "/search" path, so that a long filter can go in the
    /// body rather than the URL. It has the same paging members and return type as the GET form,
    /// and the two should be changed together.
    /// </summary>
    [Api("Requirements service")]
    [Route("/api/v1/projects/{ProjectId}/requirements/search", "POST",
        Summary = "Returns a list of requirements in a project",
        Notes = "The authenticating user must have the <i>Read</i> privilege for <i>Requirements</i>. This method fully equivalent to GET method, "
            + "but this one allows you to send large filter string.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.RequirementXWork)]
    public class RequestRequirementsAllPost : IRequestAll, IProjectSpecificDto, IReturn<ResponseRequirementsCollection>, IRequestDto
    {
        #region IRequestAll Members

        /// <summary>
        /// The number of requirements to skip before we start counting the returned requirements
        /// </summary>
        [ApiMember(Name="Offset", Description = "The number of requirements to skip before counting the returned requirements", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }

        /// <summary>
        /// The maximum number of requirements to return
        /// </summary>
        [ApiMember(Name="Limit", Description = "The maximum number of requirements to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }

        #endregion

        #region IProjectSpecificDto Members

        /// <summary>
        /// The ID of the project that contains requirements
        /// </summary>
        [ApiMember(Name="ProjectId", Description = "The ID of the project that contains requirements", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion

        /// <summary>
        /// This has no ApiMember attribute, unlike the GET form, so the API documentation does not
        /// describe the filter for this route.
        /// </summary>
        public string Filter { get; set; }
    }
}
