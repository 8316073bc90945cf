/*
 * Request body for listing a project's send-email templates as combobox entries. It carries only
 * the ProjectId path value and names ComboboxResponse as its reply type.
 */
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SendEmail.Template
{
    /// <summary>
    /// It has no route of its own; the Test and TestSet subclasses add the route and the entity
    /// code.
    /// </summary>
    public class SendEmailTemplateGetComboboxBase : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        #region Implementation of IProjectSpecificDto

        /// <summary>
        /// ProjectId
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
