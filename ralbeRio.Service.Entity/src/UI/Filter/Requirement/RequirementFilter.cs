using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.Filter.Requirement
{
    #region BaseClasses

    /// <summary>
    /// Class RequirementFilterPatchRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/filters/{Id}", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFilterPatchRequest : BaseFilterPatchRequest, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
       
    }

    /// <summary>
    /// Class RequirementFilterPostRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/filters", "POST")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFilterPostRequest : BaseFilterPostRequest, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion

    #region DeleteFilter

    /// <summary>
    /// Class RequirementFilterDeleteRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/filters/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFilterDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [ApiMember(Name = "Id", Description = "The ID of the filter to delete", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
    }

    #endregion

    #region GetFilter

    /// <summary>
    /// Class RequirementFilterGetByIdRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/filters/{Id}", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFilterGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<FilterResponse>
    {
        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        [ApiMember(Name = "Id", Description = "The ID of the filter to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
    }

    /// <summary>
    /// Class RequirementFilterGetRequest.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/filters", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFilterGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFilterCollection>
    {
        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>The project identifier.</value>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
    #endregion

}
