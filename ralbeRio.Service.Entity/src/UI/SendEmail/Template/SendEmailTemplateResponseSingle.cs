#region Using

using System;
using ralbeRio.Service.Entity.Common.Interfaces;

#endregion

namespace ralbeRio.Service.Entity.UI.SendEmail.Template
{
    /// <summary>
    /// Represents a single item response
    /// </summary>
    public class SendEmailTemplateResponseSingle : IResponseDto
    {
        /// <summary>
        /// The unique Id for this template
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// TemplateName
        /// </summary>
        public string TemplateName { get; set; }

        /// <summary>
        /// IsPublic
        /// </summary>
        public bool IsPublic { get; set; }

        /// <summary>
        /// EmailSubject
        /// </summary>
        public string EmailSubject { get; set; }

        /// <summary>
        /// EmailBody
        /// </summary>
        public string EmailBody { get; set; }

        /// <summary>
        /// DateCreated
        /// </summary>
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// DateUpdated
        /// </summary>
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// UpdateUserId
        /// </summary>
        public int UpdateUserId { get; set; }

        /// <summary>
        /// UpdateUserName
        /// </summary>
        public string UpdateUserName { get; set; }
    }
}
