namespace ralbeRio.Service.Entity.UI.Field.GroupBy.Defect
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// The defect group by fields request
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/bugs/groupfields", "GET", Summary = "Returns a list of fields of the defect for group by operation", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Defect)]
    public class DefectGroupByFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGroupByFieldCollection>
    {
        /// <summary>
        /// Gets or sets the Id of the project to get a list of groug by fields
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
