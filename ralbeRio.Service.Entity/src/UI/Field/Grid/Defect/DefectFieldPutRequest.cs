/*
 * Carries an HTTP PUT on a project's defect grid fields. Its members match the PATCH request on
 * the same route, so ServiceStack tells the two handlers apart only by verb, and IReturnVoid
 * declares no typed response.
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
    [Route("/ui/projects/{ProjectId}/bugs/gridfields", "PUT", Summary = "Updates the fields", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFieldPutRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        [DataMember(Name = "Fields")]
        [Description("A list of fields")]
        public List<UpdateFieldItem> Fields { get; set; }

        /// <summary>
        /// Filled from the {ProjectId} segment of the route; the route template has no form without
        /// it.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    #endregion API model
}
