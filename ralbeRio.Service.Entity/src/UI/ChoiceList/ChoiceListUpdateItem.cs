namespace ralbeRio.Service.Entity.UI.ChoiceList;

using System.Runtime.Serialization;
using System.ComponentModel;

using Common.Interfaces;

/// <inheritdoc cref="IRequestDto"/>
/// <summary>
/// An item to update a single choice list
/// </summary>
public class ChoiceListUpdateItem : IRequestDto
{
  /// <summary>
  /// The field name
  /// </summary>
  [DataMember(Name = nameof(Name))]
  [Description("Name of field")]
  public string Name { get; set; }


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
