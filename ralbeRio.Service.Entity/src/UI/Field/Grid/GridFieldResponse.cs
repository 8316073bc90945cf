/*
 * Defines the data-contract shape of grid column metadata for the grid field endpoints.
 * Single-field GET requests declare IReturn<GridFieldResponse>, and list GET requests declare
 * IReturn<ResponseGridFieldCollection>, which wraps the same items together with collection
 * metadata.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Field.Grid
{
  [DataContract]
  [Api(Description = "Grid field service")]
  public class GridFieldResponse : IResponseDto
  {
    [DataMember(Name = "Name")]
    [Description("A name of field")]
    public string Name { get; set; }

    [DataMember(Name = "Caption")]
    [Description("A caption of field")]
    public string Caption { get; set; }

    /// <summary>
    /// UpdateFieldItem has an int Width of the same name, so a width sent through PUT or PATCH uses
    /// the same units as the width read back here.
    /// </summary>
    [DataMember(Name = "Width")]
    [Description("A width of field")]
    public int Width { get; set; }

    [DataMember(Name = "Type")]
    [Description("A type of field")]
    public string Type { get; set; }

    [DataMember(Name = "Source")]
    [Description("A source of field")]
    public string Source { get; set; }

    [DataMember(Name = "Editable")]
    [Description("A editable of field")]
    public bool Editable { get; set; }

    [DataMember(Name = "Length")]
    [Description("A length of field")]
    public int Length { get; set; }

      /// <summary>
      /// Like the other bool members, Fixed deserializes as false when it is absent from the
      /// payload.
      /// </summary>
      [DataMember(Name = "Fixed")]
      public bool Fixed { get; set; }
  }

  /// <summary>
  /// List form of the grid field response, returned by the list GET requests. Results holds the
  /// GridFieldResponse items in whatever order the service produces them, and Metadata travels with
  /// them in the same payload.
  /// </summary>
  [DataContract]
  [Api]
    public class ResponseGridFieldCollection : IResponseDto
  {
    [DataMember(Name = "Metadata", IsRequired = true)]
    public CollectionResponseMetadata Metadata { get; set; }

    [DataMember(Name = "Results", IsRequired = true)]
    [Description("An array of fields")]
    public List<GridFieldResponse> Results { get; set; }
  }
}
