/*
 * Typed reply for department list requests: Results holds ResponseDeptSingle items and Metadata
 * describes the returned list.
 */
using AlmeVia.Service.Entity.Common;
namespace AlmeVia.Service.Entity.Depts
{
    using ServiceStack.ServiceHost;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class ResponseDeptsCollection : CollectionResponseBase<ResponseDeptSingle>
    {
        /// <summary>
        /// The overrides only add ApiMember documentation to properties declared in
        /// CollectionResponseBase.
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the depts list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name = "Results", Description = "An array of depts", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseDeptSingle[] Results { get; set; }
    }
}
