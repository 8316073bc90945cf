using System;
using System.ComponentModel;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.LinkedItems
{
  /// <summary>
  /// One link between two items. EntityCode and EntityId identify the item that owns the link.
  /// LinkedEntityCode and LinkedEntityId identify the item it points to. The remaining members
  /// describe the linked item and record who last changed the link and when.
  /// </summary>
  [Api("Linked items service")]
  public class ResponseLinkedItemSingle : IResponseDto
  {
    /// <summary>
    /// The link’s identifier
    /// </summary>
    [Description("The link’s identifier")]
    public int LinkId { get; set; }

    /// <summary>
    /// The type of the item (Defect, Release and so on), to which the link belongs
    /// </summary>
    [Description("The type of the item (Defect, Release and so on), to which the link belongs")]
    public string EntityCode { get; set; }

    /// <summary>
    /// The identifier of the entity (item), to which the link belongs
    /// </summary>
    [Description("The identifier of the entity (item), to which the link belongs")]
    public int EntityId { get; set; }

    /// <summary>
    /// The type of the item (Defect, Release and so on), to which the link belongs
    /// </summary>
    [Description("The type of the item (Defect, Release and so on), to which the link belongs")]
    public string LinkedEntityCode { get; set; }

    /// <summary>
    /// The identifier of the entity (item), to which the link belongs
    /// </summary>
    [Description("The identifier of the entity (item), to which the link belongs")]
    public int LinkedEntityId { get; set; }

    /// <summary>
    /// The title of the linked item
    /// </summary>
    [Description("The title of the linked item")]
    public string Title { get; set; }

    /// <summary>
    /// Specifies whether the link is enabled (active)
    /// </summary>
    [Description("Specifies whether the link is enabled (active)")]
    public bool IsActive { get; set; }

    /// <summary>
    /// The status of the linked item
    /// </summary>
    [Description("The status of the linked item")]
    public string Status { get; set; }

    /// <summary>
    /// The date and time of the last update of the link
    /// </summary>
    [Description("The date and time of the last update of the link")]
    public DateTime DateUpdated { get; set; }

    /// <summary>
    /// The identifier of the last user, who updated the link
    /// </summary>
    [Description("The identifier of the last user, who updated the link")]
    public int UpdateUserId { get; set; }

    /// <summary>
    /// The name of the last user, who updated the note (Last Name, First Name)
    /// </summary>
    [Description("The name of the last user, who updated the note (Last Name, First Name)")]
    public string UpdatedUserName { get; set; }
  }
}
