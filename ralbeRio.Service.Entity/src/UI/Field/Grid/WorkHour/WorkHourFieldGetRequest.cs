/*
 * Describes a GET for the list of work hour grid fields in a project, answered with a
 * ResponseGridFieldCollection. ProjectId is read from the path and the four bool flags from the
 * query string, matching the project task list request.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.WorkHour
{
    using System.Runtime.Serialization;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using Service.Entity.UI.WorkHour;

    #region API model

    [DataContract]
    [Api(Description = "Grid field service")]
    [Route("/ui/projects/{ProjectId}/workhours/gridfields", Verbs = "GET")]
    [EntityCodeSpecificRequest(EntityCode.WorkHour)]
    public class WorkHourFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Like the flags below, this is false when the query omits it, so ?OnlyEditable=true binds
        /// that flag true and leaves GetAll, OnlyBaseFields and OnlyDefaultFields false.
        /// </summary>
        [DataMember(Name = "GetAll")]
        [ApiMember(Name = "GetAll", Description = "Specifies how fields must be returns", ParameterType = "query")]
        public bool GetAll { get; set; }

        [DataMember(Name = "OnlyEditable")]
        [ApiMember(Name = "OnlyEditable", ParameterType = "query")]
        public bool OnlyEditable { get; set; }

        [DataMember(Name = "OnlyBaseFields")]
        [ApiMember(Name = "OnlyBaseFields", ParameterType = "query")]
        public bool OnlyBaseFields { get; set; }

        [DataMember(Name = "OnlyDefaultFields")]
        [ApiMember(Name = "OnlyDefaultFields", ParameterType = "query")]
        public bool OnlyDefaultFields { get; set; }
    }

    #endregion API model
}
