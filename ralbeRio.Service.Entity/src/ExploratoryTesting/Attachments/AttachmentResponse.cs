using System;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.ComponentModel;


namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments
{
    /// <summary>
    /// Describes one attachment of an exploratory test. The same type serves as an item in
    /// ResponseAttachmentCollection.Results, as the reply to a fetch by file name, and as the
    /// declared return of the add-collection request. A change to any member therefore affects all
    /// three endpoints together. Every member is optional in the data contract, so a client must
    /// tolerate any of them being absent from the reply.
    /// </summary>
    [DataContract]
    [Api]
    public class AttachmentResponse : IResponseDto
    {
        /// <summary>
        /// Id of attachment
        /// </summary>
        [DataMember(Name = "Id")]
        [Description("Id of attachment")]
        public int Id { get; set; }

        /// <summary>
        /// The name of the attachment
        /// </summary>
        [DataMember(Name="Name")]
        [Description("The name of the attachment")]
        public string Name { get; set; }

        /// <summary>
        /// The type of the attachment
        /// </summary>
        [DataMember(Name="Type")]
        [Description("The type of the attachment")]
        public string Type { get; set; }

        /// <summary>
        /// Thumbnail
        /// </summary>
        [DataMember(Name = "Thumbnail")]
        [Description("Thumbnail")]
        public string Thumbnail { get; set; }

        /// <summary>
        /// The link to the attachment
        /// </summary>
        [DataMember(Name="Link")]
        [Description("The link to the attachment")]
        public string Link { get; set; }        
    }
}
