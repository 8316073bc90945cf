/*
 * Typed reply for attachment list requests: Results holds ResponseFileSingle items and Metadata
 * describes the returned list.
 */
using AlmeVia.Service.Entity.Common;
namespace AlmeVia.Service.Entity.Files
{
    using System.ComponentModel;
    using ServiceStack.ServiceHost;

    public class ResponseFilesCollection : CollectionResponseBase<ResponseFileSingle>
    {
        /// <summary>
        /// The overrides add ApiMember documentation to properties declared in
        /// CollectionResponseBase without changing their types.
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the attachment list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name = "Results", Description = "An array of attachments", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseFileSingle[] Results { get; set; }
    }
}
