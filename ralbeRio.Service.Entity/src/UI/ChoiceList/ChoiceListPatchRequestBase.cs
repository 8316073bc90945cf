namespace ralbeRio.Service.Entity.UI.ChoiceList;

using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using Common.Interfaces;

/// <inheritdoc cref="IRequestDto" />
/// <inheritdoc cref="IReturnVoid" />
/// <summary>
/// A request to update choice lists
/// </summary>
public class ChoiceListPatchRequestBase : IRequestDto, IReturnVoid
{
  /// <summary>
  /// An array of items to update
  /// </summary>
  [DataMember(Name = nameof(Items))]
  [Description("Items to update")]
  public ChoiceListUpdateItem[] Items { get; set; }
}
