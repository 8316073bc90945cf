namespace ralbeRio.Service.Entity.UI.ChoiceList;

using System.Runtime.Serialization;
using System.ComponentModel;

using ServiceStack.ServiceHost;

using Common.Interfaces;

/// <inheritdoc cref="IResponseDto"/>
/// <summary>
/// A response containing results for a single choice list
/// </summary>
[DataContract]
[Api]
public class ChoiceListResponseSingle : IResponseDto
{
  /// <summary>
  /// The field name
  /// </summary>
  [DataMember(Name = nameof(Name))]
  [Description("Name of field")]
  public string Name { get; set; }

  /// <summary>
  /// The field caption
  /// </summary>
  [DataMember(Name = nameof(Caption))]
  [Description("Caption of field")]
  public string Caption { get; set; }


  /// <summary>
  /// The values for the choice list
  /// </summary>
  [DataMember(Name = nameof(Values))]
  [Description("Array of values")]
  public string[] Values { get; set; }

  /// <summary>
  /// Whether or not to sort values alphabetically
  /// </summary>
  [DataMember(Name = nameof(Sort))]
  [Description("Sort alphabetically")]
  public bool Sort { get; set; }
}
