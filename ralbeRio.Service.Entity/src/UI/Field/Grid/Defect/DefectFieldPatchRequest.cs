/*
 * Defines the body of an HTTP PATCH on a project's defect grid fields. ServiceStack binds
 * ProjectId from the route path and Fields from the request, and the IReturnVoid marker declares
 * that the call sends back no typed response.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.Defect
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
    [Route("/ui/projects/{ProjectId}/bugs/gridfields", "PATCH", Summary = "Updates the specified fields", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFieldPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// No initializer and no IsRequired flag, so a request that omits Fields leaves this list
        /// null.
        /// </summary>
        [DataMember(Name = "Fields")]
        [Description("A list of fields")]
        public List<UpdateFieldItem> Fields { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    #endregion API model
}
