using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.LinkedItems
{
  /// <summary>
  /// Base class for Linked items requests
  /// </summary>
  [Api("Linked items service")]
  public class RequestLinkedItemBase : IRequestDto, IProjectSpecificDto
  {
    /// <summary>
    /// The ID of the project that contains the item
    /// </summary>
    [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the item", ParameterType = "path",
    DataType = "int", IsRequired = true)]
    public int ProjectId { get; set; }
  }
}
