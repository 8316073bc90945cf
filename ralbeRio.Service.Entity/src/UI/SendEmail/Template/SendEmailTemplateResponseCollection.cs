#region Using

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.UI.SendEmail.Template
{
    /// <summary>
    /// Template GetAll response
    /// </summary>
    [Api]
    [DataContract]
    public class SendEmailTemplateResponseCollection : IResponseDto
    {


        /// <summary>
        /// The collection metadata
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }


        /// <summary>
        /// The collection of Templates associated with the specified request parameters
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of notes")]
        public List<SendEmailTemplateResponseSingle> Results { get; set; }
    }
}
