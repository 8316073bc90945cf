/*
 * Column update entry sent in the Fields list of the grid PUT and PATCH requests, carrying only a
 * field's Name and its new Width.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid
{
  [DataContract]
  [Api]
  public class UpdateFieldItem
  {
    [DataMember(Name = "Name")]
    [Description("A name of field")]
    public string Name { get; set; }

    [DataMember(Name = "Width")]
    [Description("A width of field")]
    public int Width { get; set; }
  }
}
