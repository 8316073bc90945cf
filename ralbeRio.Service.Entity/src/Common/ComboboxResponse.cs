/*
 * Reply holding a page of combo box entries in Items. Total and Count are plain fields set by
 * whoever builds the reply, so nothing here keeps Count equal to the length of Items.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Common
{
    [DataContract]
    [Api]
    public class ComboboxResponse : IResponseDto
    {
        [DataMember(Name = "Total")]
        [Description("The total number of items")]
        public int Total { get; set; }

        [DataMember(Name = "Count")]
        [Description("The number of returned items")]
        public int Count { get; set; }

        [DataMember(Name = "Items")]
        [Description("An array of items")]
        public List<ComboboxItem> Items { get; set; }
    }
}
