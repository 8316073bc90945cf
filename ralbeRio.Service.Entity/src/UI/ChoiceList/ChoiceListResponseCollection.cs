namespace ralbeRio.Service.Entity.UI.ChoiceList;

using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using Entity.Common;
using Common.Interfaces;

/// <inheritdoc cref="IResponseDto"/>
/// <summary>
/// A response containing results for a collection of choice lists
/// </summary>
[DataContract]
[Api]
public class ChoiceListResponseCollection : IResponseDto
{
  /// <summary>
  /// Metadata about the results
  /// </summary>
  [DataMember(Name = nameof(Metadata), IsRequired = true)]
  public CollectionResponseMetadata Metadata { get; set; }

  /// <summary>
  /// An array of results
  /// </summary>
  [DataMember(Name = nameof(Results), IsRequired = true)]
  [Description("An array of results")]
  public List<ChoiceListResponseSingle> Results { get; set; }
}
