namespace ralbeRio.Service.Entity.UI.Config.AboutPage;

using System.Runtime.Serialization;
using System.ComponentModel;

using ServiceStack.ServiceHost;

using Common.Interfaces;

/// <summary>
/// A single value of about page information
/// </summary>
[DataContract]
[Api]
public class AboutPageValue : IResponseDto
{
  /// <summary>
  /// A value
  /// </summary>
  [DataMember(Name = nameof(Value))]
  [Description("A value of the item")]
  public string Value { get; set; }

  /// <summary>
  /// A caption
  /// </summary>
  [DataMember(Name = nameof(Caption))]
  [Description("A caption of the item")]
  public string Caption { get; set; }
}
