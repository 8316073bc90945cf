/*
 * Posts a workflow update for one instance to /integration/instances/{Id}/updateworkflow. Id comes
 * from the path, while the external project, external issue type, login and password travel as
 * optional body members. IReturnVoid declares no reply body, so callers learn of success only from
 * the HTTP status.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Workflow
{
    [DataContract]
    [Route("/integration/instances/{Id}/updateworkflow", HttpMethods.Post,
        Summary = "Updates workflow for the specified instance",
        Notes = "The instance with the specified ID must exist. The authenticating user must have the Read " +
                "privilege for the instance.")]
    [Api]
    public class InstancesByIdWorkflowPostRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturnVoid
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
            Name = "Id",
            Description = "The unique identifier of the instance",
            ParameterType = RouteParameterType.Path,
            IsRequired = true)]
        public Guid Id { get; set; }

        /// <summary>
        /// The external identifiers are strings, unlike the int internal project Ids used
        /// elsewhere. None of them is marked required, so an absent value arrives as null.
        /// </summary>
        [DataMember(Name = "ExternalProjectId")]
        [Description("The unique identifier of the external project")]
        public string ExternalProjectId { get; set; }
        
        [DataMember(Name = "ExternalIssueTypeId")]
        [Description("The unique identifier of the external issue type")]
        public string ExternalIssueTypeId { get; set; }

        [DataMember(Name = "Login")]
        [Description("Login")]
        public string Login { get; set; }

        [DataMember(Name = "Password")]
        [Description("Password")]
        public string Password { get; set; }
    }
}
