/*
 * Serializable entry for a combo box, with contract member names that match the property names.
 * Entries can nest through the Items list, so one reply can carry a tree of entries, each with its
 * own actions and count.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Common
{
    [DataContract]
    [Api]
    public class ComboboxItem : IResponseDto
    {
        [DataMember(Name = "Value")]
        [Description("A value of the item")]
        public string Value { get; set; }

        [DataMember(Name = "Caption")]
        [Description("A caption of the item")]
        public string Caption { get; set; }

        [DataMember(Name = "Description")]
        [Description("A description of the item")]
        public string Description { get; set; }

        [DataMember(Name = "SingularItemName")]
        [Description("Singular item name")]
        public string SingularItemName { get; set; }

        [DataMember(Name = "Type")]
        [Description("A type of the item")]
        public string Type { get; set; }

        /// <summary>
        /// Nullable, so the flag can be left unset, which is distinct from false; HasFolder follows
        /// the same rule.
        /// </summary>
        [DataMember(Name = "IsActive")]
        [Description("A flag that shows if item is active")]
        public bool? IsActive { get; set; }

        [DataMember(Name = "HasFolder")]
        [Description("A flag that shows if item has folder")]
        public bool? HasFolder { get; set; }

        [DataMember(Name = "Actions")]
        [Description("An array of actions")]
        public List<ComboboxItemAction> Actions { get; set; }

        [DataMember(Name = "ItemsCount")]
        [Description("A count of entities that this item have")]
        public int ItemsCount { get; set; }

        /// <summary>
        /// Child entries of the same type, so an item can hold a nested list; ItemsCount is a
        /// separate field and is not computed from this list.
        /// </summary>
        [DataMember(Name = "Items")]
        [Description("An array of items")]
        public List<ComboboxItem> Items { get; set; }
    }
}
