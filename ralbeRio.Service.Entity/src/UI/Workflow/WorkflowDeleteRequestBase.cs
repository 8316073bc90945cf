using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow
{
    /// <inheritdoc cref="IRequestDto" />
    /// <inheritdoc cref="IProjectSpecificDto" />
    /// <inheritdoc cref="IRequestById" />
    public class WorkflowDeleteRequestBase : IReturnVoid, IRequestDelete<int>, IProjectSpecificDto, IEntityIdSpecificDto<int>
    {
        /// <summary>
        ///     ProjectId
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the workflow belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        ///     Id
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the workflow you want to update", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
