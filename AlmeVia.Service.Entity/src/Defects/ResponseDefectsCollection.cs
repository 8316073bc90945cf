/*
 * Typed reply for defect list requests: a collection response whose Results array holds
 * ResponseSingleDefect items and whose Metadata describes the returned list.
 */
using AlmeVia.Service.Entity.Common;
namespace AlmeVia.Service.Entity.Defects
{
    using System.ComponentModel;
    using ServiceStack.ServiceHost;

    public class ResponseDefectsCollection : CollectionResponseBase<ResponseSingleDefect>
    {
        /// <summary>
        /// Overriding the inherited property lets the ApiMember attribute document it in the
        /// service metadata; the property type is unchanged from the base.
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the defect list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name = "Results", Description = "An array of defects", ParameterType = "body", DataType = "List", IsRequired = true)]
        public override ResponseSingleDefect[] Results { get; set; }
    }
}
