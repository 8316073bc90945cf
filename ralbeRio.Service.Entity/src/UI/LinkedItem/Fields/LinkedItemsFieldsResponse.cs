/*
 * Shapes the reply to linked-item field requests as a list of grid column descriptions, each
 * carrying a name, source, type, caption, width and sortable flag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Fields
{
    [DataContract]
    [Api]
    public class LinkedItemsFieldsColumn : IResponseDto
    {
        [DataMember(Name = "Name")]
        [Description("A name of column")]
        public string Name { get; set; }

        [DataMember(Name = "Source")]
        [Description("A source of column")]
        public string Source { get; set; }
        [DataMember(Name = "Type")]
        [Description("A type of column")]
        public string Type { get; set; }
        [DataMember(Name = "Caption")]
        [Description("A caption of column")]
        public string Caption { get; set; }
        /// <summary>
        /// No unit or range is enforced here, and an omitted width deserializes as 0.
        /// </summary>
        [DataMember(Name = "Width")]
        [Description("A width of column")]
        public int Width { get; set; }
        [DataMember(Name = "Sortable")]
        [Description("Specifies whether the field is sortable")]
        public bool Sortable { get; set; }
    }

    [DataContract]
    [Api]
    public class LinkedItemsFieldsResponse : IResponseDto
    {
        /// <summary>
        /// Not marked required, so readers should allow for null as well as an empty list.
        /// </summary>
        [DataMember(Name = "Columns")]
        [Description("An array of columns")]
        public List<LinkedItemsFieldsColumn> Columns { get; set; }
    }
}
