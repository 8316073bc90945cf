namespace ralbeRio.Service.Entity.UI.Field.GroupBy.Release
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// The release group by fields request
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/releases/groupfields", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Release)]
    public class ReleaseGroupByFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGroupByFieldCollection>
    {
        /// <summary>
        /// Gets or sets the Id of the project to get a list of groug by fields
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
