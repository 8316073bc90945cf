/*
 * Carries a PUT of test set grid fields. Its members and path equal those of the PATCH request, so
 * only the HTTP verb decides which one a call binds to, and IReturnVoid declares no typed
 * response.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.TestSet
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;

    #region API model

    [DataContract]
    [Api(Description = "Grid field service")]
    [Route("/ui/projects/{ProjectId}/testsets/gridfields", "PUT", Summary = "Updates the fields", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Test Sets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFieldPutRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        [DataMember(Name = "Fields")]
        [Description("A list of fields")]
        public List<UpdateFieldItem> Fields { get; set; }

        /// <summary>
        /// Bound from the {ProjectId} path segment; Fields is the only member read from elsewhere.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    #endregion API model
}
