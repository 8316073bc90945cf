/*
 * Describes a GET for the list of project grid fields, answered with a
 * ResponseGridFieldCollection. The route carries no project id, and the four flags come only from
 * the query string.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.Project
{
    using System.Runtime.Serialization;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using Service.Entity.UI.Project;

    #region API model

    [DataContract]
    [Api(Description = "Grid field service")]
    [Route("/ui/projects/gridfields", Verbs = "GET", Summary = "Returns a list of fields of the project for grid")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectFieldGetRequest : IRequestDto, IReturn<ResponseGridFieldCollection>
    {
        /// <summary>
        /// Like the three flags below, this bool keeps its default of false when the query string
        /// leaves it out, so a bare GET sends all four as false.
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
