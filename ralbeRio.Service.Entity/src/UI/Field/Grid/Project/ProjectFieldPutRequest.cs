/*
 * Carries a PUT of project grid fields with the same single Fields list as the PATCH request on
 * this route, so only the HTTP verb tells the two apart; IReturnVoid declares no typed reply.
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
    [Route("/ui/projects/gridfields", "PUT", Summary = "Updates the fields")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectFieldPutRequest : IRequestDto, IReturnVoid
    {
        [DataMember(Name = "Fields")]
        [Description("A list of fields")]
        public List<UpdateFieldItem> Fields { get; set; }
    }

    #endregion API model
}
