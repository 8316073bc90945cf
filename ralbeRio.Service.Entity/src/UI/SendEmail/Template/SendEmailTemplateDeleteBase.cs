#region Using

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.SendEmail.Template
{
    /// <summary>
    /// Delete Template
    /// </summary>
    public class SendEmailTemplateDeleteBase : IRequestDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, IReturnVoid
    {
        #region Implementation of IProjectSpecificDto

        /// <summary>
        /// ProjectId
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion

        /// <summary>
        /// Template Id
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the template", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

    }
}
