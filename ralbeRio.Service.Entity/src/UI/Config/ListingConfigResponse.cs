using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Config
{
    /// <summary>
    /// ListingConfigResponse.
    /// </summary>
    [DataContract]
    [Api]
    public class ListingConfigResponse : IResponseDto
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        [DataMember(Name="Type")]
        [Description("A type of an item")]
        public string Type { get; set; }
        /// <summary>
        /// Gets or sets the entity code.
        /// </summary>
        /// <value>The entity code.</value>
        [DataMember(Name="EntityCode")]
        [Description("An entity code of an item")]
        public string EntityCode { get; set; }
        /// <summary>
        /// Gets or sets the name of the entity.
        /// </summary>
        /// <value>The name of the entity.</value>
        [DataMember(Name="EntityName")]
        [Description("An entity name of an item")]
        public string EntityName { get; set; }
        /// <summary>
        /// Gets or sets the list type code.
        /// </summary>
        /// <value>The list type code.</value>
        [DataMember(Name="ListTypeCode")]
        [Description("A name of a List Manager")]
        public string ListTypeCode { get; set; }
        /// <summary>
        /// Gets or sets the selectors panel position.
        /// </summary>
        /// <value>The selectors panel position.</value>
        [DataMember(Name="SelectorsPanelPosition")]
        public SelectorsPanelPosition SelectorsPanelPosition { get; set; }
        /// <summary>
        /// Gets or sets the tool bars.
        /// </summary>
        /// <value>The tool bars.</value>
        [DataMember(Name="ToolBars")]
        [Description("An array of Toolbars")]
        public List<ListingConfigToolbar> ToolBars { get; set; }
        /// <summary>
        /// Gets or sets the columns.
        /// </summary>
        /// <value>The columns.</value>
        [DataMember(Name="Columns")]
        [Description("An array of columns")]
        public List<ListingConfigColumn> Columns { get; set; }
        /// <summary>
        /// Gets or sets the actions.
        /// </summary>
        /// <value>The actions.</value>
        [DataMember(Name="Actions")]
        [Description("An array of actions")]
        public List<ListingConfigAction> Actions { get; set; }
        /// <summary>
        /// Gets or sets the sorting.
        /// </summary>
        /// <value>The sorting.</value>
        [DataMember(Name="Sorting")]
        [Description("An array of sorting")]
        public List<ListingConfigSorting> Sorting { get; set; }
        /// <summary>
        /// Gets or sets the paging.
        /// </summary>
        /// <value>The paging.</value>
        [DataMember(Name="Paging")]
        public ListingConfigPaging Paging { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [show inactive].
        /// </summary>
        /// <value><c>true</c> if [show inactive]; otherwise, <c>false</c>.</value>
        [DataMember(Name = "ShowInactive")]
        public bool? ShowInactive { get; set; }
    }

    /// <summary>
    /// ListingConfigSorting.
    /// </summary>
    [DataContract]
    [Api]
    public class ListingConfigSorting : IResponseDto
    {
        /// <summary>
        /// Gets or sets the name of the col.
        /// </summary>
        /// <value>The name of the col.</value>
        [DataMember(Name="ColName")]
        [Description("A name of column")]
        public string ColName { get; set; }
        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>The direction.</value>
        [DataMember(Name="Direction")]
        public SortingDirection Direction { get; set; }
    }

    /// <summary>
    /// ListingConfigToolbar.
    /// </summary>
    [DataContract]
    [Api]
    public class ListingConfigToolbar
    {
        /// <summary>
        /// Gets or sets the type of the Toolbar.
        /// </summary>
        /// <value>The type of the Toolbar.</value>
        [DataMember(Name = "Type")]
        [Description("A type of Toolbar")]
        public string Type { get; set; }
        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>The items.</value>
        [DataMember(Name = "Items")]
        [Description("An array of Toolbar's items")]
        public List<ListingConfigToolbarItem> Items { get; set; }
    }

    /// <summary>
    /// ListingConfigToolbarItem.
    /// </summary>
    [DataContract]
    [Api]
    public class ListingConfigToolbarItem
    {
        /// <summary>
        /// Gets or sets the type of the Toolbar's item.
        /// </summary>
        /// <value>The type.</value>
        [DataMember(Name = "Type")]
        [Description("A type of Toolbar's item")]
        public string Type { get; set; }
        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        [DataMember(Name = "Position")]
        [Description("A position of Toolbar's item")]
        public string Position { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [show inactive].
        /// </summary>
        /// <value><c>true</c> if [show inactive]; otherwise, <c>false</c>.</value>
        [DataMember(Name = "ShowInactive")]
        public bool? ShowInactive { get; set; }
        /// <summary>
        /// Gets or sets the config.
        /// </summary>
        /// <value>The config.</value>
        [DataMember(Name = "Config")]
        [Description("An array of Toolbar's item configuration")]
        public List<ListingConfigToolbarItemConfig> Config { get; set; }
        /// <summary>
        /// Gets or sets the actions.
        /// </summary>
        /// <value>The actions.</value>
        [DataMember(Name="Actions")]
        public ConfigEntityAllowedActions Actions { get; set; }
    }

    /// <summary>
    /// ListingConfigToolbarItemConfig.
    /// </summary>
    [DataContract]
    [Api]
    public class ListingConfigToolbarItemConfig : IResponseDto
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember(Name = "Name")]
        [Description("A name of Toolbar's item configuration")]
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>The caption.</value>
        [DataMember(Name = "Caption")]
        [Description("A caption of Toolbar's item configuration")]
        public string Caption { get; set; }
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        [DataMember(Name = "Value")]
        [Description("A value of Toolbar's item configuration")]
        public string Value { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
        [DataMember(Name = "IsActive")]
        public bool? IsActive { get; set; }
    }
}
