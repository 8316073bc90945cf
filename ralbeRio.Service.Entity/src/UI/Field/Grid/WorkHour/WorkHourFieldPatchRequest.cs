/*
 * Carries a PATCH of work hour grid fields for one project, with ProjectId from the path and the
 * Fields list from the request; IReturnVoid declares no typed response.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.WorkHour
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
    [Route("/ui/projects/{ProjectId}/workhours/gridfields", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.WorkHour)]
    public class WorkHourFieldPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Left null when the body has no Fields entry, since it has no initializer and is not
        /// marked required.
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
