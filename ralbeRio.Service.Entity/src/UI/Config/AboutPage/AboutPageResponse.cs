namespace ralbeRio.Service.Entity.UI.Config.AboutPage;

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using Common.Interfaces;

/// <inheritdoc cref="IResponseDto"/>
/// <summary>
/// A response containing about page information
/// </summary>
[DataContract]
[Api]
public class AboutPageResponse : IResponseDto
{
  /// <summary>
  /// An array of about page information
  /// </summary>
  [DataMember(Name = nameof(Values))]
  [Description("An array of About page values")]
  public List<AboutPageValue> Values { get; set; }
}
