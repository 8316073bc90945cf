using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Common
{
    /// <summary>
    /// A single custom field value for an entity (test case, release, etc.)
    ///
    /// Provide a string value on update. The API will take care of translating standard and
    /// custom field value types into their native format on the server.
    /// </summary>
    public class CustomField
    {
        /// <summary>
        /// Id is a string in the CustomN form, for example "Custom12", even though the ApiMember
        /// attribute declares its DataType as int.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The unique identifier of the custom field. Must be in the CustomN format, where N is the custom field's number (index)", ParameterType = "body", DataType = "int", IsRequired = true)]
        public string Id { get; set; }

        [ApiMember(Name = "Name", Description = "The custom field name", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Name { get; set; }

        /// <summary>
        /// The value always travels as a string, whatever the native type of the field.
        /// </summary>
        [ApiMember(Name = "Value", Description = "The custom field value", ParameterType = "body", DataType = "string", IsRequired = true)]
        public string Value { get; set; }
    }
}
