/*
 * Defines the test run UI configuration requests under /ui/projects/{ProjectId}/testruns, each
 * tagged with the TestRun entity code. Only three endpoints are declared here: the fast-edit
 * config GET, the listing config PATCH for the selectors panel position, and the listing config
 * GET. None of them has an editor config or column layout request.
 */
using ZALNETIA.Common.Constants;
using System;
using System.Runtime.Serialization;

using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Config.RunHistory
{
    #region FastEdit Config

    #region TestRunFastEditConfigGetRequest

    /// <summary>
    /// Fast-edit configuration GET for test runs, typed to return ListingConfigResponse.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/testruns/fastedit/config", "GET")]
    [EntityCodeSpecificRequest((int)EntityCode.TestRun)]
    public class TestRunFastEditConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ListingConfigResponse>
    {
        /// <summary>
        /// Bound from the route's {ProjectId} segment and marked required.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    #endregion TestRunFastEditConfigGetRequest

    #endregion FastEdit Config
    #region Listing Config

    #region TestRunConfigPatchRequest


    /// <summary>
    /// Listing configuration patch at the same path as TestRunConfigGetRequest. The PATCH verb
    /// distinguishes it from the GET, and it returns no body.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/testruns/listing/config", "PATCH")]
    [EntityCodeSpecificRequest((int)EntityCode.TestRun)]
    public class TestRunConfigPatchRequest : IRequestDto, IProjectSpecificDto, IConfigPatchRequest, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so an omitted position stays null and is not mistaken for any enum member.
        /// </summary>
        [DataMember(Name = "SelectorsPanelPosition")]
        public Nullable<SelectorsPanelPosition> SelectorsPanelPosition { get; set; }
    }

    #endregion TestRunConfigPatchRequest

    #region TestRunConfigGetRequest

    /// <summary>
    /// Adds nothing beyond ListingConfigRequestBase except the testruns route, its notes and the
    /// TestRun entity code.
    /// </summary>
    [DataContract]
    [Api]
    [RouteAttribute("/ui/projects/{ProjectId}/testruns/listing/config", "GET",
        Summary = "Returns a list of configurations",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestRuns.")]
    [EntityCodeSpecificRequest((int)EntityCode.TestRun)]
    public class TestRunConfigGetRequest : ListingConfigRequestBase
    {
    }

    #endregion TestRunConfigGetRequest

    #endregion Listing Config
}
