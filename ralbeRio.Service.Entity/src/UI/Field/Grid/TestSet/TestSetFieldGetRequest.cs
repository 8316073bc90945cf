/*
 * Describes a GET for the list of test set grid fields in a project, answered with a
 * ResponseGridFieldCollection. ProjectId comes from the path and three bool flags from the query
 * string; unlike the project, project task and work hour list requests, it has no OnlyEditable
 * flag.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.TestSet
{
    using System.Runtime.Serialization;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using Service.Entity.UI.TestSet;

    #region API model

    [DataContract]
    [Api(Description = "Grid field service")]
    [Route("/ui/projects/{ProjectId}/testsets/gridfields", "GET", Summary = "Returns a list of fields of the test set for grid", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test Sets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGridFieldCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// If absent from the query, this and the two flags below bind as false; an OnlyEditable
        /// query key has no property to bind to here.
        /// </summary>
        [DataMember(Name = "GetAll")]
        [ApiMember(Name = "GetAll", Description = "Specifies how fields must be returns", ParameterType = "query")]
        public bool GetAll { get; set; }

        [DataMember(Name = "OnlyBaseFields")]
        [ApiMember(Name = "OnlyBaseFields", ParameterType = "query")]
        public bool OnlyBaseFields { get; set; }

        [DataMember(Name = "OnlyDefaultFields")]
        [ApiMember(Name = "OnlyDefaultFields", ParameterType = "query")]
        public bool OnlyDefaultFields { get; set; }
    }

    #endregion API model
}
