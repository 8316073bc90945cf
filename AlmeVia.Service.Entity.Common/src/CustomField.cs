/*
 * Name/value pair describing one custom field in a request or response body.
 */
using System.Diagnostics.CodeAnalysis;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Common
{
    [ExcludeFromCodeCoverage]
    public class CustomField
    {
        /// <summary>
        /// Held as a string in the CustomN form, for example Custom3 for field number 3.
        /// </summary>
        [ApiMember(
            Name = "Id",
            Description = "The unique identifier of the custom field. Must be in the CustomN format, where N is the custom field's " +
                        "number (index)",
            ParameterType = "body",
            DataType = "int",
            IsRequired = true)]
        public string Id { get; set; }
        [ApiMember(
            Name = "Name",
            Description = "The custom field name",
            ParameterType = "body",
            DataType = "string",
            IsRequired = true)]
        public string Name { get; set; }
        /// <summary>
        /// The value is plain text, and the class does no parsing or checking of Id, Name or Value.
        /// </summary>
        [ApiMember(
            Name = "Value",
            Description = "The custom field value",
            ParameterType = "body",
            DataType = "string",
            IsRequired = true)]
        public string Value { get; set; }
    }
}
