/*
 * Carries a PATCH of project grid fields. The route has no {ProjectId} and the class lacks
 * IProjectSpecificDto, so the Fields list in the body is its only data, and IReturnVoid declares
 * no typed reply.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.Project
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
    [Route("/ui/projects/gridfields", "PATCH", Summary = "Updates the specified fields")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectFieldPatchRequest : IRequestDto, IReturnVoid
    {
        [DataMember(Name = "Fields")]
        [Description("A list of fields")]
        public List<UpdateFieldItem> Fields { get; set; }
    }

    #endregion API model
}
