using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Metadata
{
  /// <summary>
  /// Describes one field of an item: its name, its caption, its type, whether it is required, and
  /// the values it accepts. It is returned as a response DTO, and every member is documented as a
  /// required body parameter.
  /// </summary>
  public class ResponseMetadataSingle : IResponseDto
  {
    /// <summary>
    /// The name of the field
    /// </summary>
    [ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "body",
    DataType = "string", IsRequired = true)]
    public string Name { get; set; }

    /// <summary>
    /// The field caption as it appears in the product
    /// </summary>
    [ApiMember(Name = "Caption", Description = "The field caption as it appears in the product", ParameterType = "body",
    DataType = "string", IsRequired = true)]
    public string Caption { get; set; }

    /// <summary>
    /// The type of the field
    /// </summary>
    [ApiMember(Name = "FieldType", Description = "The type of the field", ParameterType = "body",
    DataType = "string", IsRequired = true)]
    public string FieldType { get; set; }

    /// <summary>
    /// Specifies whether the field is required
    /// </summary>
    [ApiMember(Name = "IsRequired", Description = "Specifies whether the field is required", ParameterType = "body",
    DataType = "bool", IsRequired = true)]
    public bool IsRequired { get; set; }

    /// <summary>
    /// An array of objects describing the values the field can take
    /// </summary>
    [ApiMember(Name = "AllowedValues", Description = "An array of objects describing the values the field can take", ParameterType = "body",
    DataType = "string", IsRequired = true)]
    public AllowedValue[] AllowedValues { get; set; }
  }

  /// <summary>
  /// A single choice in a field's list of accepted values. Key identifies the choice, and Value is
  /// the text the product shows for it, so a display change does not alter the Key.
  /// </summary>
  public class AllowedValue
  {
    /// <summary>
    /// The value's key
    /// </summary>
    [ApiMember(Name = "Key", Description = "The value's key", ParameterType = "body",
    DataType = "string", IsRequired = true)]
    public string Key { get; set; }

    /// <summary>
    /// The value the field can contain, as it appears in the product
    /// </summary>
    [ApiMember(Name = "Value", Description = "The value the field can contain, as it appears in the product", ParameterType = "body",
    DataType = "string", IsRequired = true)]
    public string Value { get; set; }
  }
}
