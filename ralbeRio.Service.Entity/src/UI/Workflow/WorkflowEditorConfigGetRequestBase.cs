using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.Workflow
{
    /// <inheritdoc cref="IRequestDto" />
    /// <inheritdoc cref="IProjectSpecificDto" />
    public class WorkflowEditorConfigGetRequestBase : IRequestDto, IProjectSpecificDto, IReturn<EditorConfigResponse>
    {
        /// <summary>
        ///     ProjectId
        /// </summary>
        /// <value>ProjectId</value>
        /// <remarks>in path</remarks>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the workflow belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        ///     Id
        /// </summary>
        [DataMember(Name = "Id")]
        [ApiMember(Name = "Id", Description = "Id", ParameterType = "query")]
        public int? Id { get; set; }
    }
}
